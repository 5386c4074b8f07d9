/*
 * Builds a two-tab panel of rules text and a reward table, where the reward tab lists one row per
 * type 1 rank-award template. Rows are created once in Awake, in the table's enumeration order,
 * and later calls do not rebuild them. SetInfo opens the rules tab. Each tab button disables
 * itself and enables the other, so the disabled button marks the open tab.
 */
using System.Collections.Generic;
using UnityEngine;

public class LadderRulePanel : MonoBehaviour
{
    UIButton m_ruleBtn;
    UIButton m_rewardBtn;

    GameObject m_ruleContent;
    UIScrollView m_rewardScrollView;
    UIGrid m_rewardGrid;

    void Awake()
    {
        m_ruleBtn = transform.FindChild("0").GetComponent<UIButton>();
        m_rewardBtn = transform.FindChild("1").GetComponent<UIButton>();
        m_ruleContent = transform.FindChild("TextPanel").gameObject;
        m_rewardScrollView = transform.FindChild("RewardPanel").GetComponent<UIScrollView>();
        m_rewardGrid = m_rewardScrollView.transform.FindChild("Grid").GetComponent<UIGrid>();
        m_rewardGrid.onReposition = ResetPosition;
        UIEventListener.Get(m_ruleBtn.gameObject).onClick = DoShowRulePanel;
        UIEventListener.Get(m_rewardBtn.gameObject).onClick = DoShowRewardPanel;
        UIEventListener.Get(transform.FindChild("CloseBtn").gameObject).onClick = ClosePanel;

        foreach (KeyValuePair<int, T_base_rankaward_Template> temKeyVal in XMLManager.baseRankAwardDS.DataSet)
		{
			if (temKeyVal.Value.type != 1)
				continue;
			// The pooled prefab is looked up for a LadderRuleRewardItem. Each row receives the
			// outer reward scroll view along with its template.
			GameObject obj = PoolManager.instrance.GetResource("UI_LadderRewardItem", m_rewardGrid.transform, -1);
			LadderRuleRewardItem rewardItem = obj.GetComponent<LadderRuleRewardItem>();
			rewardItem.SetInfo(temKeyVal.Value, m_rewardScrollView);
        }
    }

    public void SetInfo()
    {
        DoShowRulePanel(null);
    }

    void DoShowRulePanel(GameObject obj)
    {
        m_ruleBtn.isEnabled = false;
        m_rewardBtn.isEnabled = true;
        m_rewardScrollView.gameObject.SetActive(false);
        m_ruleContent.SetActive(true);
    }

    void DoShowRewardPanel(GameObject obj)
    {
        m_ruleBtn.isEnabled = true;
        m_rewardBtn.isEnabled = false;
        m_ruleContent.SetActive(false);
        m_rewardScrollView.gameObject.SetActive(true);
        // Snaps the reward list back to its start each time the reward tab opens.
        m_rewardScrollView.ResetPosition();
    }

    void ResetPosition()
    {
        m_rewardScrollView.ResetPosition();
    }

    void ClosePanel(GameObject go)
    {
        gameObject.SetActive(false);
    }
}
