/*
 * Rank reward rules panel. In Awake it collects the rank-award entries that match the current UI
 * state and sorts them by starting rank. It then spawns one pooled row for each entry. Closing the
 * panel resets the tween, the rows and the scroll position.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArenRuleView : View
{
    private GameObject m_CloseBtn;
    private GameObject m_RuleListObj;
    private UITable m_RuleListTable;

    private TweenScale m_TwScale;

    /// <summary>
    /// The scroll view is turned on only when there are more rows than this.
    /// </summary>
    private int m_MinNum = 4;

    private List<ArenRankRewardRule> m_RewardList = new List<ArenRankRewardRule>();
    private List<GameObject> m_RuleList = new List<GameObject>();

    /// <summary>
    /// The list is built once, when the object first wakes. The UI state at that moment decides
    /// which reward type is shown.
    /// </summary>
    void Awake()
    {
        m_CloseBtn = transform.FindChild("CloseBtn").gameObject;
        m_RuleListObj = transform.FindChild("RuleList").gameObject;
        m_RuleListTable = m_RuleListObj.transform.FindChild("Table").GetComponent<UITable>();

        m_TwScale = transform.GetComponent<TweenScale>();
        GetSortRewarkList();
        CreatRankRewarkItem();
        UIEventListener.Get(m_CloseBtn).onClick = CloseRankRewarkUI;
    }

    // 取得奖励列表
    void GetSortRewarkList()
    {
        Debug.Log("count = " + XMLManager.baseRankAwardDS.DataSet.Count);
        foreach (var rankReward in XMLManager.baseRankAwardDS.DataSet)
        {
            // The Arena and challenge panel states take type 4 entries, and the tournament state
            // takes type 6 entries. In any other state the list stays empty.
            bool isArenaReward = (UIManager.instance.uiState == UIState.UI_Arena || UIManager.instance.uiState == UIState.UI_ChallegePanel) && rankReward.Value.type == 4;
            bool isTournamentReward = UIManager.instance.uiState == UIState.UI_ArenaTournament && rankReward.Value.type == 6;
            if (!isArenaReward && !isTournamentReward)
                continue;

            ArenRankRewardRule reward = new ArenRankRewardRule();
            reward.key = rankReward.Value.key;
            reward.startRank = rankReward.Value.start_rank;
            m_RewardList.Add(reward);
        }
        // Sorts in ascending order of start rank. For example, start ranks 11, 1, 4 become 1, 4,
        // 11.
        m_RewardList.Sort(delegate(ArenRankRewardRule p, ArenRankRewardRule q) {
            if (p.startRank < q.startRank)
                return -1;
            else
                return 1;
        });
    }

    void CreatRankRewarkItem()
    {
        m_RuleList.Clear();
        for (int i = 0; i < m_RewardList.Count; i++)
        {
            var ruleTemp = XMLManager.GetBaseRankAwardDSTplt(m_RewardList[i].key);
            var obj = PoolManager.instrance.GetResource("UI_RankRewardItem", m_RuleListTable.transform, LayerMask.NameToLayer("UI"));
            // Only the last row gets true, so that row can be told apart from the rest.
            if (i == m_RewardList.Count - 1)
            {
                obj.GetComponent<RankRewardItem>().InitData(ruleTemp, true);
            }
            else
            {
                obj.GetComponent<RankRewardItem>().InitData(ruleTemp, false);
            }

            m_RuleList.Add(obj);
        }
        m_RuleListTable.repositionNow = true;

        // With the default of 4, five rows make the list scrollable and four rows leave it fixed.
        if (m_RewardList.Count > m_MinNum)
        {
            m_RuleListObj.GetComponent<UIScrollView>().enabled = true;
        }
        else
        {
            m_RuleListObj.GetComponent<UIScrollView>().enabled = false;
        }
    }

    void CloseRankRewarkUI(GameObject obj)
    {
        m_TwScale.ResetToBeginning();

        for (int i = 0; i < m_RuleList.Count; i++)
        {
            // Rows that were deactivated are switched back on, so that all rows show the next time
            // the panel opens.
            if (m_RuleList[i].activeSelf == false)
            {
                m_RuleList[i].SetActive(true);
            }
        }

        m_RuleListObj.GetComponent<UIScrollView>().ResetPosition();
        // The sibling Mask is hidden only when the panel was opened from the challenge panel.
        if (UIManager.instance.uiState == UIState.UI_ChallegePanel)
            transform.parent.FindChild("Mask").gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    public void SetShow()
    {
        m_TwScale.PlayForward();
    }
}
