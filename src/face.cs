using UnityEngine;

public class face : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        Camera camera = Camera.main;
        // Turns the object's forward axis toward the main camera each frame. Camera.main is null
        // when no camera is tagged MainCamera.
        transform.LookAt(camera.transform.position);
	}
}
