/*
 * Reveals this object's child points one at a time in a repeating loop, or shows or hides them all
 * at once. Init picks the mode from its state argument: 0 hides the whole object, 1 restarts the
 * timed reveal, and any other value shows every point. The loop is started and stopped by its
 * string name, so each StopCoroutine call can find it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MapLinesNode : MonoBehaviour
{
    /// <summary>
    /// Filled once in Awake from the direct children, so points are revealed in hierarchy order.
    /// </summary>
    List<GameObject> m_pointList = new List<GameObject>();
    private int m_index;
    void Awake()
    {
        foreach (Transform child in this.transform)
        {
            m_pointList.Add(child.gameObject);
        }
    }

    void OnDiable()
    {
        StopCoroutine("DoAnimation");
    }

    public void Init(int state)
    {
        // Stops any running loop first, so switching state never leaves two reveal loops running.
        StopCoroutine("DoAnimation");
        if (state == 0)
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            this.gameObject.SetActive(true);
            if (state == 1)
            {
                HidePoint();
                StartCoroutine("DoAnimation");
            }
            else
            {
                m_pointList.ForEach(p => p.SetActive(true));
            }
        }
    }

    IEnumerator DoAnimation()
    {
        while (true)
        {
            // After the last point has been shown, all points are hidden and the loop starts again
            // from 0. For example, with 4 children, points 0 to 3 appear 0.15s apart, and on the
            // fifth step all hide and point 0 reappears.
            if (m_index >= m_pointList.Count)
            {
                HidePoint();
            }
            m_pointList[m_index].SetActive(true);
            m_index++;
            yield return new WaitForSeconds(0.15f);
        }
    }

    void HidePoint()
    {
        m_pointList.ForEach(p => p.SetActive(false));
        m_index = 0;
    }
}
