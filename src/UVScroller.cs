using System.Collections;
using UnityEngine;

/// <summary>
/// Scrolls the texture of this effect's material. Play runs one pass of m_duration seconds on the
/// real clock, so the scroll keeps its pace while the battle plays in slow motion.
/// </summary>
public class UVScroller : MonoBehaviour
{
    public Vector2 m_speed = new Vector2(1f, 0f);   // UV per second
    public float m_duration = 1f;

    public IEnumerator Play()
    {
        Material mat = GetComponent<Renderer>().material;
        float start = Time.realtimeSinceStartup;
        float last = start;
        while (Time.realtimeSinceStartup - start < m_duration)
        {
            float now = Time.realtimeSinceStartup;
            mat.mainTextureOffset += m_speed * (now - last);
            last = now;
            yield return null;
        }
    }
}
