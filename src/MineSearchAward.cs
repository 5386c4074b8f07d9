/*
 * Fills a popup from UIManager.instance.m_goblinInfo.logInfo: the last search time, coins and,
 * when a reward exists, a rank line plus one pooled reward item in the grid. DoClose returns those
 * items to the pool and hides the popup.
 */
using UnityEngine;
using System.Collections.Generic;

public class MineSearchAward : MonoBehaviour {

    private UILabel m_time;
    private UILabel m_money;
    private UILabel m_rank;

    private GameObject m_cancel;
    private UIGrid m_grid;

    private List<MineSearchAwardItem> m_list = new List<MineSearchAwardItem>();
    // Use this for initialization

    void Awake()
    {
        m_time = transform.FindChild("time").GetComponent<UILabel>();
        m_money = transform.FindChild("gold").GetComponent<UILabel>();
        m_rank = transform.FindChild("rank").GetComponent<UILabel>();

        m_cancel = transform.FindChild("CloseBtn").gameObject;
        m_grid = transform.FindChild("Grid").GetComponent<UIGrid>();

        UIEventListener.Get(m_cancel).onClick = DoClose;
    }

    public void SetInfo()
    {
        // An empty time string falls back to text 136.
        if (UIManager.instance.m_goblinInfo.logInfo.lastSearchTime != string.Empty)
        {
            m_time.text = UIManager.instance.m_goblinInfo.logInfo.lastSearchTime;
        }
        else
        {
            m_time.text = XMLManager.GetContentDSTplt(136);
        }

        m_money.text = UIManager.instance.m_goblinInfo.logInfo.coin.ToString();

        // Without rewardMsg, no item is spawned and text 6123 is shown;
        // MineSearchAwardItem.SetInfo reads rewardMsg, so items are spawned only on this branch.
        if (UIManager.instance.m_goblinInfo.logInfo.rewardMsg != null)
        {
            m_rank.text = string.Format(XMLManager.GetContentDSTplt(440),  UIManager.instance.m_goblinInfo.logInfo.awardNum);
            // The loop runs exactly once, giving one item.
            for (int i = 0; i < 1; i++)
            {
                MineSearchAwardItem item = PoolManager.instrance.GetResource("UI_SearchAwardItem", m_grid.transform).GetComponent<MineSearchAwardItem>();
                m_list.Add(item);
                item.SetInfo();
            }
            m_grid.repositionNow = true;
        }
        else
        {
            m_rank.text = XMLManager.GetContentDSTplt(6123);
        }
    }

    public void DoClose(GameObject go)
    {
        // Items are tracked in m_list, so closing can recycle each one and empty the list.
        for (int i = 0; i < m_list.Count; i++)
        {
            PoolManager.instrance.RecycleResource(m_list[i].gameObject);
        }
        m_list.Clear();
        gameObject.SetActive(false);
    }
}
