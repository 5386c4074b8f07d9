/*
 * Fills one guild ranking row: the rank as a medal sprite or as text, the name, the score, and the
 * rank award found for that rank. The award's first reward goes into a fixed slot and the rest
 * into pooled table items.
 */
using UnityEngine;
using System.Collections.Generic;
using selvavel.proto.message;

public class UnionRankAwardItem : MonoBehaviour {

	private UISprite m_bg;
	private UISprite m_RankPic;
	private UILabel m_Ranking;
	private UILabel m_UnionName;
	private UILabel m_UnionIntegtal;
	private UITable m_Table;

	private List<LadderRewardItem> m_awardItemList = new List<LadderRewardItem>();
	T_base_rankaward_Template template = new T_base_rankaward_Template();
	private List<T_base_rankaward_Template> tempList = new List<T_base_rankaward_Template>();
	UISprite mbg;
	GameObject obj;
	LadderRewardItem m_PesonaReward;
	private void Awake(){
		m_bg = transform.FindChild("Bg").GetComponent<UISprite>();
		m_RankPic = transform.FindChild("RankIcon").GetComponent<UISprite>();
		m_Ranking = transform.FindChild("RankLab").GetComponent<UILabel>();
		m_UnionName = transform.FindChild("UnionName").GetComponent<UILabel>();
		m_UnionIntegtal = transform.FindChild("Integral").GetComponent<UILabel>();
		m_Table = transform.FindChild ("Parent/Table").GetComponent<UITable>();
		m_PesonaReward = transform.FindChild ("PesonaReward/UI_UnionRewardItem").GetComponent<LadderRewardItem>();
	}

	public void SetAwardItemData(GangRankMsg rankMsg,int tIndex,bool flag = false){
		// Self rows pass flag true and keep their background; list rows alternate, e.g. index 0
		// gets union_black_bg and index 1 gets union_black_bg2.
		if(!flag){
			m_bg.spriteName = tIndex % 2 == 0 ? "union_black_bg" : "union_black_bg2";
		}
		m_Ranking.text = rankMsg.rank.ToString();
		m_UnionName.text = rankMsg.name;
		m_UnionIntegtal.text = rankMsg.score.ToString();

		if (!tempList.Contains (template)) {
			// Picks the first type 8 award whose start_rank to end_rank range, inclusive, holds
			// the rank.
			foreach (var tem in XMLManager.baseRankAwardDS.DataSet) {
					if (tem.Value.type == 8) {
						if (rankMsg.rank >= tem.Value.start_rank) {
							if (rankMsg.rank <= tem.Value.end_rank) {
								template = tem.Value;
								break;
							}
						}
					}
			}
		}
		// Ranks 1 to 3 use medal sprites; above 99 the text comes from format template 1080 with
		// the award's start_rank, e.g. rank 150 in a range starting at 101 fills it with 101.
		if (rankMsg.rank > 3) {
			m_Ranking.enabled = true;
			m_RankPic.enabled = false;
			if (rankMsg.rank > 99) {
				m_Ranking.text = string.Format (XMLManager.GetContentDSTplt (1080), template.start_rank);
			} else {
				m_Ranking.text = rankMsg.rank.ToString ();
			}
		} else {
			m_Ranking.enabled = false;
			m_RankPic.enabled = true;
			if(rankMsg.rank == 1){
				m_RankPic.spriteName = "copter_rank_1";
			}else if(rankMsg.rank == 2){
				m_RankPic.spriteName = "copter_rank_2";
			}else if(rankMsg.rank == 3){
				m_RankPic.spriteName = "copter_rank_3";
			}
		}
		// The first reward fills m_PesonaReward and is removed, so e.g. four rewards give one
		// fixed slot plus three table items.
		List<ArenRewardItem> list = UIManager.instance.GetRewardItems(template);
		m_PesonaReward.InitData(list[0]);
		list.RemoveAt(0);
		int count = list.Count;
		// The loop runs over every remaining reward.
		for (int i = 0; i < count; i++) {
			if(i >= m_awardItemList.Count){
				obj = PoolManager.instrance.GetResource("UI_UnionRewardItem",m_Table.transform,LayerMask.NameToLayer("UI"));
				m_awardItemList.Add(obj.GetComponent<LadderRewardItem>());
			}else{
				m_awardItemList[i].gameObject.SetActive(true);
			}
			m_awardItemList[i].InitData(list[i]);
		}
		// When fewer rewards are needed than pooled items exist, the unused pooled items are hidden.
		if (count < m_awardItemList.Count) {
			// With five pooled items and three rewards, items 3 and 4 are hidden.
			count = m_awardItemList.Count;
			for(int j = list.Count;j < count; j++){
				m_awardItemList[j].gameObject.SetActive(false);
			}
		}
		m_Table.repositionNow = true;
	}
}
