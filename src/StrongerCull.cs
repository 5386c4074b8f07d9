using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hides the widgets of the rows of the Stronger list that lie outside the clipping panel, and
/// shows them again when scrolled back in. CollectChild takes the rows as they are laid out now.
/// </summary>
public class StrongerCull : MonoBehaviour
{
    private UIPanel m_panel;
    private List<Transform> m_children = new List<Transform>();

    public void CollectChild()
    {
        if (null == m_panel)
        {
            m_panel = NGUITools.FindInParents<UIPanel>(gameObject);
        }
        m_children.Clear();
        foreach (Transform child in transform)
        {
            m_children.Add(child);
        }
    }

    protected virtual bool Culling
    {
        get { return true; }
    }

    void LateUpdate()
    {
        if (!Culling || null == m_panel)
        {
            return;
        }
        // corners[0] is the bottom left and corners[2] the top right of the clipped area.
        Vector3[] corners = m_panel.worldCorners;
        for (int i = 0; i < m_children.Count; i++)
        {
            float y = m_children[i].position.y;
            bool inside = y >= corners[0].y && y <= corners[2].y;
            foreach (UIWidget w in m_children[i].GetComponentsInChildren<UIWidget>())
            {
                w.enabled = inside;
            }
        }
    }
}
