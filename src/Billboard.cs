/*
 * Each frame, turns the object to match the main camera's rotation, with its starting local
 * rotation applied on top as a fixed offset.
 */
using UnityEngine;

public class Billboard : MonoBehaviour {
    
    private Camera m_camera;
    private Quaternion direction = new Quaternion();

    // Use this for initialization
    void Start () {
        direction.x = transform.localRotation.x;
        direction.y = transform.localRotation.y;
        direction.z = transform.localRotation.z;
        direction.w = transform.localRotation.w;
    }

    // Update is called once per frame
    void Update () {
        // Camera.main is looked up once and cached. If there is no main camera, the frame is
        // skipped and the lookup is retried next frame.
        if (null == m_camera) {
            m_camera = Camera.main;
            if (!m_camera) {
                return;
            }
        }
        transform.rotation = m_camera.transform.rotation * direction;
    }
}
