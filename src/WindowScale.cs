/*
 * Plays a zoom-in each time a window is enabled, growing it from 0.3 to full scale with an
 * optional mask collider kept off until it finishes.
 */
using UnityEngine;

public class WindowScale : MonoBehaviour {
    bool m_start;
    public BoxCollider m_mask;
    void OnEnable(){
        transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        m_start = true;
        if (null != m_mask)
        {
            m_mask.enabled = false;
        }
    }

    void Update()
    {
        if (m_start)
        {
            if (transform.localScale.x >= 0.95)
            {
                transform.localScale = Vector3.one;
                if (Application.platform == RuntimePlatform.Android)
                {
                    // Toggling the object reruns OnEnable, which resets the scale, m_start and the
                    // mask; the lines below undo that reset.
                    gameObject.SetActive(false);
                    gameObject.SetActive(true);
                }
                if (null != m_mask)
                {
                    m_mask.enabled = true;
                }
                m_start = false;
                transform.localScale = Vector3.one;
            }
            else
            {
                // At 60 fps t is about 0.17, so from 0.3 the scale passes 0.95 after about 15
                // frames; Lerp clamps a t above 1.
                transform.localScale = Vector3.Lerp(transform.localScale, Vector3.one, Time.deltaTime * 10);
            }
        }
    }

}
