/*
 * Shows the guild ranking list: SetAwardList fills reusable pooled rows and copies this player's
 * own guild into a separate row, and the close handlers hide the rows and raise a close event. A
 * rule description panel can be toggled over the list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using selvavel.proto.message;

public class UnionRank : MonoBehaviour {

	private GameObject m_RuleBtn;
	private GameObject m_CloseBtn;
	private UIGrid m_Table;
	private UIScrollView m_ScrollView;
	private GameObject m_RulDesp;
	UnionRankAwardItem m_SelfRankAwardItem;
	List<GameObject> m_rankItemList = new List<GameObject>();
	UILabel m_OutRankTip;
	UILabel m_noRankTips;
	GameObject m_titlePanel;

	private void Awake(){
		m_RuleBtn = transform.FindChild ("RuleBtn").gameObject;
		m_CloseBtn = transform.FindChild ("CloseBtn").gameObject;
		m_Table = transform.FindChild ("RankScrollView/Table").GetComponent<UIGrid>();
		m_ScrollView = transform.FindChild ("RankScrollView").GetComponent<UIScrollView> ();
		m_RulDesp = transform.FindChild ("RulDesp").gameObject;
		UIEventListener.Get (m_CloseBtn).onClick = CloseUI;
		UIEventListener.Get (transform.FindChild ("mask").gameObject).onClick = CloseUI;
		UIEventListener.Get (m_RuleBtn).onClick = OpenUnionRuleUI;
		UIEventListener.Get (m_RulDesp.transform.FindChild ("mask").gameObject).onClick = CloseRulUI;
		m_Table.onReposition = RestScort;
		m_SelfRankAwardItem = transform.FindChild ("UI_SelfRankAwardItem").GetComponent<UnionRankAwardItem>();
		m_OutRankTip = transform.FindChild ("OutRankTip").GetComponent<UILabel> ();
		m_noRankTips = transform.FindChild ("Tips").GetComponent<UILabel> ();
		m_titlePanel = transform.FindChild ("UnionDesp").gameObject;
	}

	public void SetAwardList(ResGangRankMsg rInfo){
		m_noRankTips.enabled = 0 == rInfo.randks.Count;
		m_titlePanel.SetActive (rInfo.randks.Count > 0);

		// Rows are reused by index; the pool supplies a new row only when the cached list is
		// shorter than the ranking.
		for (int i = 0; i < rInfo.randks.Count; i++) {
			if(i < m_rankItemList.Count){
				m_rankItemList[i].SetActive(true);
				m_rankItemList[i].GetComponent<UnionRankAwardItem>().SetAwardItemData(rInfo.randks[i],i);
			}else{
				GameObject rankItemGo = PoolManager.instrance.GetResource("UI_UnionRankAwardItem",m_Table.transform);
				rankItemGo.GetComponent<UnionRankAwardItem>().SetAwardItemData(rInfo.randks[i],i);
				m_rankItemList.Add(rankItemGo);
			}
			// A rank of -1 means the own guild is unranked; otherwise the row whose gangId matches
			// is copied into the self row, with flag true so that its background is kept.
			if(rInfo.selfRandk.rank != -1 && rInfo.randks[i].gangId == rInfo.selfRandk.gangId){
				m_OutRankTip.enabled = false;
				m_SelfRankAwardItem.gameObject.SetActive(true);
				m_SelfRankAwardItem.SetAwardItemData(rInfo.randks[i],i,true);
			}
		}
		// Unranked: the self row is hidden and the tip shows the guild name followed by content
		// template 1404.
		if (rInfo.selfRandk.rank == -1) {
			m_SelfRankAwardItem.gameObject.SetActive(false);
			m_OutRankTip.enabled = true;
			m_OutRankTip.text = rInfo.selfRandk.name.ToString () + XMLManager.GetContentDSTplt (1404);
		}
		m_Table.repositionNow = true;
	}

	private void CloseUI(GameObject obj){
		// Rows are only hidden, not recycled, so the next SetAwardList reactivates them.
		for (int i = 0; i < m_rankItemList.Count; i++) {
			m_rankItemList[i].SetActive(false);
		}
		NotifyManager.RaiseEventHandle (Enum.GetName (typeof(FunctionAction), FunctionAction.Action_CloseGangSecondUI));
	}

	private void CloseRulUI(GameObject obj){
		m_RulDesp.gameObject.SetActive (false);
	}

	private void OpenUnionRuleUI(GameObject obj){
		m_RulDesp.gameObject.SetActive (true);
	}

	/// <summary>
	/// Called after each grid reposition to reset the scroll view.
	/// </summary>
	private void RestScort(){
		m_ScrollView.ResetPosition ();
	}
}
