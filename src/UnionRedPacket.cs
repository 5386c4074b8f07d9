/*
 * Shows the guild red packet list: SetInfo fills up to three top-richer labels and a grid of
 * pooled packet items. An open-packet event shows the packet content panel and refreshes the
 * matching item, and closing raises the shared close event. The open-packet handler is only
 * registered while the panel is enabled.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using selvavel.proto.message;

public class UnionRedPacket : MonoBehaviour {
	
	private UIScrollView m_scrollView;						//红包Item 的滑动视图
	private UIGrid m_grid;									//红包单子
	private UnionPacektContent m_packetContent;				//抢红包界面
	private GameObject m_richerRank;						//土气之王挑战排行榜界面;
	private UILabel m_noItemTips;							//当前没有红包

	List<UnionRedPacketItem> m_packetItemList = new List<UnionRedPacketItem> ();
	List<UILabel> m_rankNameList = new List<UILabel>();
	List<UILabel> m_rankRPNameList = new List<UILabel> ();
	int m_richerCount;
	private void Awake(){
		m_scrollView = transform.FindChild ("Center/ItemList").GetComponent<UIScrollView> ();
		m_grid = m_scrollView.transform.FindChild ("Grid").GetComponent<UIGrid> ();
		m_grid.onReposition = ResetPoition;
		m_packetContent = transform.FindChild ("Center/PacketContent").GetComponent<UnionPacektContent> ();
		m_richerRank = transform.FindChild ("Center/RicherRank").gameObject;
		m_noItemTips = transform.FindChild ("Center/Tips").GetComponent<UILabel> ();
		// Exactly three rank slots are cached, found under the RicherRank children named 0, 1 and
		// 2 together with their RPName labels.
		for (int i = 0; i < 3; i++) {
			m_rankNameList.Add(m_richerRank.transform.FindChild (i.ToString()).GetComponent<UILabel>());
			m_rankRPNameList.Add (m_richerRank.transform.FindChild (i + "/RPName").GetComponent<UILabel> ());
		}
		UIEventListener.Get (transform.FindChild ("Center/CloseBtn").gameObject).onClick = ClosePanel;
		UIEventListener.Get (transform.FindChild ("Mask").gameObject).onClick = ClosePanel;
		UIEventListener.Get (transform.FindChild ("Center/RicherBtn").gameObject).onClick = OpenRicherRank;
		UIEventListener.Get (m_richerRank.transform.FindChild ("Mask").gameObject).onClick = CloseRicherRank;
	}

	void OnEnable(){
		NotifyManager.AddEventHandle (Enum.GetName (typeof(FunctionAction), FunctionAction.Action_OpenRedPacket), DoOpenRedPacket);
	}

	void OnDisable(){
		NotifyManager.RemoveEventHandle (Enum.GetName (typeof(FunctionAction), FunctionAction.Action_OpenRedPacket), DoOpenRedPacket);
	}

	public void SetInfo(ResGangEnvelopeListMsg info){
		m_richerCount = info.randks.Count;
		// Slots beyond the ranking count are hidden, e.g. two ranked players hide slot 2; each
		// value is shown through content template 1320.
		for (int i = 0; i < m_rankNameList.Count; i++) {
			if(i < info.randks.Count){
				m_rankNameList[i].gameObject.SetActive(true);
				m_rankNameList[i].text = info.randks[i].name;
				ComTool.SetReplaceLabel(m_rankRPNameList[i],1320,new object[]{info.randks[i].value});
			}else{
				m_rankNameList[i].gameObject.SetActive(false);
			}
		}
		int count = info.envelopes.Count;
		m_noItemTips.enabled = count <= 0;
		m_scrollView.gameObject.SetActive (count > 0);
		// With no packets the tips label shows and the grid is hidden, but existing items are left
		// as they are.
		if (count == 0)
			return;
		for (int i = 0; i < count; i++) {
			// Items are reused by index: new ones come from the pool, hidden ones are shown again,
			// and each is re-initialised with its index and packet.
			if(i >= m_packetItemList.Count){
				UnionRedPacketItem rpItem= PoolManager.instrance.GetResource("UI_RedPacketItem",m_grid.transform,LayerMask.NameToLayer("UI")).GetComponent<UnionRedPacketItem>();
				m_packetItemList.Add(rpItem);
			}else if(!m_packetItemList[i].gameObject.activeSelf){
				m_packetItemList[i].gameObject.SetActive(true);
			}
			m_packetItemList[i].Init(i,info.envelopes[i]);
		}
		// Leftover items are hidden, e.g. with 5 cached items and 3 packets, items 3 and 4 are
		// hidden.
		if (count < m_packetItemList.Count) {
			for(int i = count;i < m_packetItemList.Count;i++){
				if(m_packetItemList[i].gameObject.activeSelf){
					m_packetItemList[i].gameObject.SetActive(false);
				}
			}
		}
		m_grid.repositionNow = true;
	}

	private void ResetPoition(){

		m_scrollView.ResetPosition ();
	}

	private void DoOpenRedPacket(params object[] args){
		ResGangEnvelopeAwardMsg info = (ResGangEnvelopeAwardMsg)args [0];
		m_packetContent.gameObject.SetActive (true);
		m_packetContent.SetInfo (info);
		for (int i = 0; i < m_packetItemList.Count; i++) {
			// Only the first item whose m_id matches the opened packet is refreshed.
			if(m_packetItemList[i].m_id == info.envelope.id){
				m_packetItemList[i].Init(i,info.envelope);
				break;
			}
		}
	}
	private void ClosePanel(GameObject obj){
		NotifyManager.RaiseEventHandle (Enum.GetName (typeof(FunctionAction), FunctionAction.Action_CloseGangSecondUI));
	}

	private void OpenRicherRank(GameObject Object){
		// m_richerCount comes from the last SetInfo; with zero ranked players, content template
		// 1356 is shown and the rank panel stays closed.
		if (m_richerCount == 0) {
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1356));
			return;
		}
		m_richerRank.SetActive (true);
	}

	private void CloseRicherRank(GameObject obj){
		m_richerRank.SetActive (false);
	}
}
