/*
 * Lists challenge-log entries in a scrolling grid, one LadderRecordItem per log in message order.
 * Rows are pooled and reused by index across calls. New rows come from the pool only when the list
 * is short, and rows beyond the current count are hidden. After each layout pass, the grid
 * callback resets the scroll view to its start.
 */
using UnityEngine;
using System.Collections.Generic;
using selvavel.proto.message;

public class LadderRecordPanel : MonoBehaviour
{
    UIScrollView m_scrollView;
    UIGrid m_grid;

    List<LadderRecordItem> m_recordItemList = new List<LadderRecordItem>();

    void Awake()
    {
        m_scrollView = transform.FindChild("ItemList").GetComponent<UIScrollView>();
        m_grid = m_scrollView.transform.FindChild("Grid").GetComponent<UIGrid>();
        m_grid.onReposition = ResetPosition;
        UIEventListener.Get(transform.FindChild("CloseBtn").gameObject).onClick = ClosePanel;
    }


    public void SetInfo(resChallengeLogMsg msg)
    {
        int count = msg.challengeLogs.Count;
        for (int i = 0; i < count; i++)
        {
            if (i >= m_recordItemList.Count)
            {
                GameObject obj = PoolManager.instrance.GetResource("UI_LadderRecordItem", m_grid.transform, -1);
                m_recordItemList.Add(obj.GetComponent<LadderRecordItem>());
            }
            else if (!m_recordItemList[i].gameObject.activeSelf)
            {
                m_recordItemList[i].gameObject.SetActive(true);
            }
            m_recordItemList[i].SetInfo(msg.challengeLogs[i]);
        }
        // Hides rows left from a longer earlier list. For example, with 8 rows built and 5 logs
        // now, rows 5 to 7 are hidden.
        if (count < m_recordItemList.Count)
        {
            for (int i = m_recordItemList.Count, j = count; j < i; j++)
            {
                m_recordItemList[j].gameObject.SetActive(false);
            }
        }
        m_grid.repositionNow = true;

    }

    void ResetPosition()
    {
        m_scrollView.ResetPosition();
    }

    void ClosePanel(GameObject go)
    {
        gameObject.SetActive(false);
    }
}
