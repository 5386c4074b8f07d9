/*
 * Shows the guild ranking rules and rewards as two tabs: Awake fills the rule text and builds the
 * reward rows once, and each enable resets the scroll and opens the rule tab.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 公会排行规则
/// </summary>
public class UnionRankRule : MonoBehaviour {
	UIButton m_ruleBtn;
	UIButton m_lastBtn;
	
	GameObject m_rulePanel;
	GameObject m_rewardPanel;
	UIScrollView m_scrollView;			//奖励滑动窗
	UIGrid m_grid;						//奖励
	UILabel conteng1Lab;				//第一段描述

	UITable m_ruleTable;

	static Dictionary<string, int> ty;
	void Awake () {
		m_ruleBtn = transform.FindChild ("RuleBtn").GetComponent<UIButton> ();
		m_rulePanel = transform.FindChild ("RulePanel").gameObject;
		m_rewardPanel = transform.FindChild ("RewardPanel").gameObject;
		m_scrollView = m_rewardPanel.transform.FindChild ("ItemList").GetComponent<UIScrollView> ();
		m_grid = m_scrollView.transform.FindChild ("Grid").GetComponent<UIGrid> ();

		m_ruleTable = m_rulePanel.transform.FindChild ("Table").GetComponent<UITable> ();
		conteng1Lab = m_rulePanel.transform.FindChild ("Table/3").GetComponent<UILabel> ();

		// The first config value becomes a weekday string, and the second fills the second slot of
		// content template 5127.
		List<int> tList = XMLManager.GetBaseConfigDSTplt ("gangRankAwardTime").config_value;
		string weeks = ComTool.WeekFromIntToString (tList [0].ToString ());

		ComTool.SetReplaceLabel (conteng1Lab, 5127, new object[]{ weeks, tList [1].ToString () });

		// One pooled reward row is created for each type 8 rank award, and only in Awake.
		foreach (var item in XMLManager.baseRankAwardDS.DataSet) {		//生成奖励描述
			if (item.Value.type == 8) {
				GameObject go = PoolManager.instrance.GetResource ("UI_UnionRandRuleReward", m_grid.transform);
				go.GetComponent<UnionRuleRewardItem> ().SetInfo (item.Value, m_scrollView);
			}
		}
		m_grid.repositionNow = true;
		
		UIEventListener.Get (m_ruleBtn.gameObject).onClick = ShowRule;
		UIEventListener.Get (transform.FindChild ("AwardBtn").gameObject).onClick = ShowRule;
		UIEventListener.Get (transform.FindChild ("CloseBtn").gameObject).onClick = CloseRulUI;
		UIEventListener.Get (transform.FindChild ("mask").gameObject).onClick = CloseRulUI;
	}

	void OnEnable(){
		
		m_scrollView.ResetPosition ();
		ShowRule (m_ruleBtn.gameObject);
	}

	void ShowRule(GameObject obj){
		// m_lastBtn holds the disabled tab; re-enabling it first means only the clicked tab stays
		// disabled.
		if (null != m_lastBtn) {
			m_lastBtn.isEnabled = true;
		}
		m_lastBtn = obj.GetComponent<UIButton> ();
		m_lastBtn.isEnabled = false;
		// Both tab buttons share this handler, so the branch is chosen by the clicked object's
		// name; any other name only swaps the disabled button.
		switch (obj.name) {
		case "RuleBtn":
			m_rulePanel.SetActive(true);
			m_rewardPanel.SetActive(false);
			m_ruleTable.repositionNow = true;
			break;
		case "AwardBtn":
			m_rulePanel.SetActive(false);
			m_rewardPanel.SetActive(true);
			break;
		}
	}

	void CloseRulUI(GameObject obj){
		gameObject.SetActive (false);
	}
}
