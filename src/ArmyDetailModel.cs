/*
 * Orders the army icon list. OrderArmyInfo sorts each configured army into one of five groups by
 * checking GameManager.armyDic and the bag's card counts, then sorts each group. It fills the
 * reused icon items in this group order: armies in line, unexplored armies with cards, explored
 * armies ready to break up, other explored armies, then unexplored armies without cards. myAllIcon
 * is rebuilt along the way as a map from army id to item.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArmyDetailModel {

	/// <summary>
	/// Filled once, on first use, from the config and kept for later calls.
	/// </summary>
	List<T_base_army_Template> orderList = new List<T_base_army_Template> (); //游戏内兵种显示的排序值

	//根据拥有判断显示样式
	public void OrderArmyInfo(ref List<ArmyDetailIconItem> m_armyIconList, ref Dictionary<int, ArmyDetailIconItem> myAllIcon) {
		List<ArmyInfo> activateList = new List<ArmyInfo>(); //已激活的兵种
		List<ArmyInfo> haveList = new List<ArmyInfo>();		//已拥有的兵种
		List<ArmyInfo> canLvUpList = new List<ArmyInfo>();	//拥有并可以进化
		List<T_base_army_Template> haveCardList = new List<T_base_army_Template>();		//探索过但是未激活的兵种
		List<T_base_army_Template> noCardList = new List<T_base_army_Template>();		//未探索过的兵种
		if (orderList.Count == 0) {
			GetOrder ();
		}

		activateList.Clear ();
		haveList.Clear ();
		noCardList.Clear ();
		haveCardList.Clear ();
		canLvUpList.Clear ();
		myAllIcon.Clear ();
		int myAllIconNums = orderList.Count;
		// Each configured army lands in exactly one group. An army found in armyDic stops at its
		// first matching entry.
		for (int i = 0; i < myAllIconNums; i++) {
			bool isFind = false;
			foreach (var pair in GameManager.armyDic) { //遍历已探索兵种
				if (pair.Value.armyId == orderList[i].id) {
					if (pair.Value.inLine == 1) {
						activateList.Add(pair.Value);
					}else {
						int nCardNum = GameManager.instrance.GetItemNum(orderList[i].need_item);
						// Ready to break up means below MAX_ARMY_BREAK_LV and holding at least the
						// next break level's need_item_num cards. For example, breakNum 1 checks
						// the break-2 template.
						if( pair.Value.breakNum < GlobelManager.MAX_ARMY_BREAK_LV //小于进化上限,没装备
						   && nCardNum >= XMLManager.GetBaseArmyBreakDSTplt(pair.Value.breakNum + 1).need_item_num) {
							canLvUpList.Add(pair.Value);
						} else {
							haveList.Add (pair.Value);
						}
					}
					isFind = true;
					break;
				}
			}
			
			if (!isFind) { //未探索
				int nCardNum = GameManager.instrance.GetItemNum(orderList[i].need_item);
				if(nCardNum > 0){
					haveCardList.Add(orderList[i]);
				}else{
					noCardList.Add(orderList[i]);
				}
			}
		}
		// The ArmyInfo lists use the type's default comparer, while the template lists sort by
		// consume in ascending order.
		activateList.Sort ();
		haveList.Sort ();
		canLvUpList.Sort();

		noCardList.Sort (delegate(T_base_army_Template A, T_base_army_Template B) { return A.consume.CompareTo (B.consume); });
		haveCardList.Sort (delegate(T_base_army_Template A, T_base_army_Template B) { return A.consume.CompareTo (B.consume); });
		
		// index runs across all five calls, so m_armyIconList needs at least as many items as
		// orderList, and myAllIcon.Add throws if an id repeats.
		int index = 0;
		InitIconByList (activateList, ref index, ref m_armyIconList, ref myAllIcon);
		InitIconByList (haveCardList, ref index, ref m_armyIconList, ref myAllIcon);
		InitIconByList (canLvUpList, ref index, ref m_armyIconList, ref myAllIcon);
		InitIconByList (haveList, ref index, ref m_armyIconList, ref myAllIcon);
		InitIconByList (noCardList, ref index, ref m_armyIconList, ref myAllIcon);
	}
	//显示仓库内有的兵种
	void InitIconByList(List<ArmyInfo> infoList, ref int startIndex, ref List<ArmyDetailIconItem> m_armyIconList, ref Dictionary<int, ArmyDetailIconItem> myAllIcon) {
		for (int i = 0, count = infoList.Count; i < count; i ++) {
			// An empty template is passed because SetItemInfo ignores the template when the
			// ArmyInfo is non-null.
			m_armyIconList[startIndex].SetItemInfo(infoList[i], new T_base_army_Template(), ArmyDetailView.instance);
			myAllIcon.Add(infoList[i].armyId, m_armyIconList[startIndex]);
			startIndex ++;
		}
	}
	//显示未拥有兵种
	void InitIconByList(List<T_base_army_Template> infoList, ref int startIndex, ref List<ArmyDetailIconItem> m_armyIconList, ref Dictionary<int, ArmyDetailIconItem> myAllIcon) {
		for (int i = 0, count = infoList.Count; i < count; i ++) {
			m_armyIconList[startIndex].SetItemInfo(null, infoList[i], ArmyDetailView.instance);
			myAllIcon.Add(infoList[i].id, m_armyIconList[startIndex]);
			startIndex ++ ;
		}
	}

	//获取配置文件顺序加入orderList
	void GetOrder () {
		// Takes the first ARMY_COUNT entries in the data set's enumeration order. For example,
		// with ARMY_COUNT 20 and 30 entries, the first 20 are kept and the other 10 are still
		// enumerated but skipped.
		int nIndex = 0;
		foreach (var pair in XMLManager.armyDS.DataSet) {
			if (nIndex < GlobelManager.ARMY_COUNT) {
				nIndex ++;
				orderList.Add(pair.Value);
			} 
		}
	}
}
