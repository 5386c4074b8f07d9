/*
 * Rule panel with two tabs, a rule text and a reward list; the two buttons enable each other so
 * only the inactive tab can be clicked. DoAwake caches the children and wires the buttons, and it
 * must run before OnEnable uses those fields. On its first enable the panel builds the reward rows
 * once from the rank award table. Closing hides the sibling Mask and then the panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class CopterRule : InnerView {
    private UIButton m_ruleBtn;
    private GameObject m_ruleView;
    private UIButton m_rewardBtn;
    private UIScrollView m_rewardScrollView;
    private UITable m_rewardTable;
    /// <summary>
    /// Stays empty until the first OnEnable and is never rebuilt afterwards, so the reward rows are
    /// created only once per panel instance.
    /// </summary>
    private List<LadderRankAwardItem> rankList = new List<LadderRankAwardItem>();
    public override void DoAwake() {
        m_ruleBtn = transform.FindChild("RuleDescBtn").GetComponent<UIButton>();
        m_ruleView = transform.FindChild("Desc").gameObject;
        m_rewardBtn = transform.FindChild("RewardDescBtn").GetComponent<UIButton>();
        m_rewardScrollView = transform.FindChild("RewardList").GetComponent<UIScrollView>();
        m_rewardTable = transform.FindChild("RewardList/UITable").GetComponent<UITable>();
        // Resets the scroll view after the table lays out its rows, so the list opens at its start
        // instead of a stale offset.
        m_rewardTable.onReposition = delegate() {
            m_rewardScrollView.ResetPosition();
        };
        rankList.Clear();
        UIEventListener.Get(m_ruleBtn.gameObject).onClick = ShowRuleDesc;
        UIEventListener.Get(m_rewardBtn.gameObject).onClick = ShowRewardView;
        UIEventListener.Get(transform.FindChild("SureBtn").gameObject).onClick = CloseUI;
    }

    void OnEnable() {
        // Every time the panel opens it starts on the rule tab.
        ShowRuleDesc(null);
        if (rankList.Count == 0) {
            int i = 0;
            foreach (var item in XMLManager.baseRankAwardDS.DataSet) {
                // Only rank award entries of type 5 become rows. i counts matching rows only, so
                // the row index passed to Init runs 0, 1, 2… without gaps.
                if (item.Value.type == 5) {
                    GameObject go = PoolManager.instrance.GetResource("UI_CpoterRankAwardItem", m_rewardTable.transform, LayerMask.NameToLayer("UI"));
                    LadderRankAwardItem rankItem = go.GetComponent<LadderRankAwardItem>();
                    rankItem.Init(item.Value, i);
                    rankList.Add(rankItem);
                    i++;
                }
            }
            // Requests a layout pass, which in turn fires the onReposition reset set in DoAwake.
            m_rewardTable.repositionNow = true;
        }
    }

    void ShowRuleDesc(GameObject obj) {
        m_ruleBtn.isEnabled = false;
        m_rewardBtn.isEnabled = true;
        m_rewardScrollView.gameObject.SetActive(false);
        m_ruleView.SetActive(true);
    }

    void ShowRewardView(GameObject obj) {
        m_ruleBtn.isEnabled = true;
        m_rewardBtn.isEnabled = false;
        m_ruleView.SetActive(false);
        m_rewardScrollView.gameObject.SetActive(true);
        m_rewardScrollView.ResetPosition();
    }

    void CloseUI(GameObject obj) {
        // The Mask is a sibling under the parent, the same object ChallegeView fades in when it
        // opens this panel.
        transform.parent.FindChild("Mask").gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
}
