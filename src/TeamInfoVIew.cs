/*
 * Runs the team-map lobby, which has two tabs. The create tab lists the map items found in the
 * bag, shows the selected map's details and rewards, and offers room creation, map purchase and a
 * compose panel. The attend tab lists open rooms from the server and filters them by the map types
 * chosen in mapTypeList. Awake caches the widgets, wires the clicks, fills mapTypeList with every
 * team instance type and initialises the type toggles. InitPage opens the create tab and runs
 * init; RefreshPage without arguments rebuilds the room list, and with arguments reruns init.
 * OnEnable subscribes to item-selection and type-toggle notifications, and OnDisable unsubscribes
 * and recycles the pooled rows.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class TeamInfoVIew : View {
	#region private fields

	/// <summary>
	/// Pooled map rows; row i shows m_itemData[i], and any rows beyond the data count are hidden
	/// rather than recycled until cleanData runs.
	/// </summary>
	List<TeamMapItem> m_Items = new List<TeamMapItem> ();
	List<BagItemInfo> m_itemData = new List<BagItemInfo>();
	List<MailRewardItem> m_rewardList = new List<MailRewardItem>();
	UILabel m_insType;
	UILabel m_insDif;
	UILabel m_teamNum;
	UILabel m_mapLv;
	UILabel m_insTime;
	GameObject m_teamMsg;
	UISprite m_createRoomPanleBtn;
	UISprite m_createRoomBtn;
	UISprite m_buyMapBtn;
	UILabel m_needDiamondLab;
	Transform m_BagItemParent;
	UISprite m_refreshBtn;
	UISprite m_matchingBtn;
	UILabel m_noMapTip;

	T_base_team_map_type_Template mapType;

	T_base_team_map_diff_Template teamDiff;

	/// <summary>
	/// Currently selected map row; setInfo and createRoomFun read its uid, typeId and mapLv.
	/// </summary>
	TeamMapItem m_lastItem;
	Transform m_rewardTable;
	int soulNum;
	int itemNum;

	int m_needDiamond;

	UITable m_itemTable;
	UITable m_rewardTab;

	/// <summary>
	/// Map types sent with room-list and matching requests; it starts with every type and chooseFun
	/// adds or removes entries.
	/// </summary>
	List<int> mapTypeList = new List<int>();

	UISprite m_createPanelBtn;
	UISprite m_attendPanelBtn;

	GameObject m_createPanel;
	GameObject m_attendPanel;

	List<TeamRoomItem> m_roomItemList = new List<TeamRoomItem>();
	UITable m_roomItemTable;
	UISprite m_composeMapBtn;
	GameObject m_composeMapPanel;
	ComposeMapPanel m_composeMap;
	/// <summary>
	/// Cleared for 30 seconds after a manual refresh by beginCount.
	/// </summary>
	bool canRefresh;

	GameObject m_getMap;

	GameObject m_closeTip;

	UISprite m_goVitality;

	GameObject m_buyTip;

	#endregion


	#region private methods

	void Awake(){
		m_createPanel = transform.FindChild ("CreatePanel").gameObject;
		m_attendPanel = transform.FindChild ("AttendPanel").gameObject;

		m_BagItemParent = m_createPanel.transform.FindChild("RightPanel/BagList/Table");
		m_rewardTable = m_createPanel.transform.FindChild ("LeftPanel/RewardItemList");
		m_itemTable = m_BagItemParent.GetComponent<UITable>();

		m_rewardTab = m_rewardTable.GetComponent<UITable>();

		m_noMapTip = m_createPanel.transform.FindChild("RightPanel/NoMapTip").GetComponent<UILabel> ();

		m_teamMsg = m_createPanel.transform.FindChild("LeftPanel/TeamMsg").gameObject;
		
		m_insType = m_teamMsg.transform.FindChild("InsType").GetComponent<UILabel>();
		
		m_insDif = m_teamMsg.transform.FindChild("InsDif").GetComponent<UILabel>();
		
		m_teamNum = m_teamMsg.transform.FindChild("TeamNum").GetComponent<UILabel>();
		
		m_mapLv = m_teamMsg.transform.FindChild("MapLv").GetComponent<UILabel>();
		
		m_insTime = m_teamMsg.transform.FindChild("InsTime").GetComponent<UILabel>();

		m_buyMapBtn = m_createPanel.transform.FindChild("GetMapTip/TweenScale/BuyMapBtn").GetComponent<UISprite>();

		m_needDiamondLab = m_buyMapBtn.transform.FindChild("needDiamond").GetComponent<UILabel>();

		m_createRoomBtn = m_createPanel.transform.FindChild("RightPanel/CreateRoomBtn").GetComponent<UISprite>();

		m_createPanelBtn = transform.FindChild("CreateBtn").GetComponent<UISprite>();

		m_attendPanelBtn = transform.FindChild("AttendBtn").GetComponent<UISprite>();

		m_roomItemTable = m_attendPanel.transform.FindChild("LeftPanel/BagList").GetComponent<UITable>();

		m_refreshBtn = m_attendPanel.transform.FindChild("LeftPanel/RefreshBtn").GetComponent<UISprite>();

		m_matchingBtn = m_attendPanel.transform.FindChild("RightPanel/MatchingBtn").GetComponent<UISprite>();

		m_composeMapBtn = m_createPanel.transform.FindChild("LeftPanel/ComposeMapBtn").GetComponent<UISprite>();

		m_composeMapPanel = transform.FindChild("ComposeMapPanel").gameObject;

		m_composeMap = m_composeMapPanel.GetComponent<ComposeMapPanel>();

		m_buyTip = m_createPanel.transform.FindChild("GetMapTip").gameObject;

		m_getMap = m_createPanel.transform.FindChild("LeftPanel/GetMap").gameObject;

		m_closeTip = m_createPanel.transform.FindChild("GetMapTip/TweenScale/CloseBtn").gameObject;

		m_goVitality = m_createPanel.transform.FindChild("GetMapTip/TweenScale/Btn2").GetComponent<UISprite>();

		UIEventListener.Get(m_buyMapBtn.gameObject).onClick = buyMapFun;

		UIEventListener.Get(m_createRoomBtn.gameObject).onClick = createRoomFun;

		UIEventListener.Get(m_createPanelBtn.gameObject).onClick = createPanelFun;

		UIEventListener.Get(m_attendPanelBtn.gameObject).onClick = attendPanelFun;

		UIEventListener.Get(m_refreshBtn.gameObject).onClick = refreshFun;

		UIEventListener.Get(m_matchingBtn.gameObject).onClick = matchingFun;

		UIEventListener.Get(m_composeMapBtn.gameObject).onClick = EnterComposeMap;

		UIEventListener.Get ( m_getMap ).onClick = openGetMapTip;

		UIEventListener.Get (m_closeTip).onClick = closeTip;

		UIEventListener.Get (m_goVitality.gameObject).onClick = goVitality;

		Transform roomTypeTabe = m_attendPanel.transform.FindChild ("RightPanel/BagList");

		foreach ( var entry in XMLManager.baseTeamInstance.DataSet ){

			mapTypeList.Add(entry.Value.type);

			Debug.Log(entry.Key - 1);

			// Toggle children are named by key minus one, so key 1 maps to child "0".
			TeamRoomTypeItem tmp = roomTypeTabe.FindChild((entry.Key - 1).ToString()).GetComponent<TeamRoomTypeItem>();

			tmp.Init (entry.Value);

		}

	}

	void OnEnable(){

		NotifyManager.AddEventHandle (System.Enum.GetName (typeof(FunctionAction) , FunctionAction.Action_UseUpdateItem) , SetUid);


		NotifyManager.AddEventHandle( System.Enum.GetName(typeof(FunctionAction) , FunctionAction.Action_ChooseInsType) , chooseFun);
	}

	void OnDisable(){
		cleanData ();

		NotifyManager.RemoveEventHandle (System.Enum.GetName(typeof(FunctionAction) , FunctionAction.Action_UseUpdateItem) , SetUid);

		NotifyManager.RemoveEventHandle( System.Enum.GetName(typeof(FunctionAction) , FunctionAction.Action_ChooseInsType) , chooseFun);
	}

	public override void RefreshPage (params object[] args)
	{

		// No arguments means a room-list update. Existing rows are reused, surplus rows are hidden
		// and missing ones are taken from the pool; for example, 3 rows and 5 rooms re-init 3 rows
		// and add 2.
		if (args.Length == 0) {

			int dataNum = m_roomItemList.Count;

			int infoCount = GameManager.teamRoomInfoList.Count;

			if (dataNum >= infoCount) {

				for (int i = 0; i < dataNum; ++i) {

					if (i < infoCount) {

						m_roomItemList [i].Init (GameManager.teamRoomInfoList [i]);
						
						if (!m_roomItemList [i].gameObject.activeSelf) {

							m_roomItemList [i].gameObject.SetActive (true);
						} 
					} else {

						if (m_roomItemList [i].gameObject.activeSelf) {

							m_roomItemList [i].gameObject.SetActive (false);

						}


					}
				}
			} else {

				for (int i = 0; i < infoCount; ++i) {

					if (i < dataNum) {

						m_roomItemList [i].Init (GameManager.teamRoomInfoList [i]);

						if (!m_roomItemList [i].gameObject.activeSelf) {

							m_roomItemList [i].gameObject.SetActive (true);

						}

					} else {

						GameObject tmpObj = PoolManager.instrance.GetResource ("UI_TeamRoomItem" , m_roomItemTable.transform , LayerMask.NameToLayer("UI"));

						TeamRoomItem tmp = tmpObj.GetComponent<TeamRoomItem>();

						tmp.Init(GameManager.teamRoomInfoList[i]);

						m_roomItemList.Add(tmp);

					}

				}

			}

			m_roomItemTable.repositionNow = true;
		} else {
			
			// With arguments the bag maps are reloaded, and an open compose panel gets the same
			// refreshed list.
			init ();

			if (m_composeMapPanel.activeSelf) {

				m_composeMap.UpdateBagItem ( m_itemData );

			}
		}
	}

	public override void InitPage () {

		// This only switches tabs when the create panel is inactive; it also hides the compose
		// panel.
		createPanelFun (null);

		canRefresh = true;

		init ();

	}

	void init(){

		m_itemData.Clear ();

		teamDiff = XMLManager.GetTeamBrush (GameManager.teamInfo.chooseTypeId);

		// The first value of the TeamMapBuyTime config is used as the diamond price of a map.
		List<int> xmlList = MyTool.GetXmlChild (GameManager.ReceivedConfig ["TeamMapBuyTime"]);

		m_needDiamond = xmlList [0];

		m_needDiamondLab.text = xmlList [0].ToString ();

		// Gathers every bag entry whose id is a cost item of any team instance, so maps for all
		// types are listed.
		foreach ( var entry in XMLManager.baseTeamInstance.DataSet ){

			for( int i = 0 ; i < entry.Value.cost_item.Count ; ++ i ){

				List<BagItemInfo> itemInfoList 	= UIManager.instance.FindItemInfoFromBag(entry.Value.cost_item[i]);

				if( null != itemInfoList){

					for(int j = 0 ; j < itemInfoList.Count ; ++ j){

						m_itemData.Add( itemInfoList[j] );

					}
				}

			}

		}

		// Soul and item totals add up every round of the chosen difficulty; setInfo scales them by
		// the selected map level.
		soulNum = 0;

		for (int i = 0; i < teamDiff.award_soul.Count; ++i) {

			soulNum += teamDiff.award_soul[i];

		}

		itemNum = 0;
		
		for (int i = 0; i < teamDiff.award_item.Count; ++i) {
			
			itemNum += teamDiff.award_item[i];
			
		}

		int dataNum = m_Items.Count;

		int infoCount = m_itemData.Count;

		// With no maps, the details panel is hidden, the tip is shown, every row is hidden and the
		// selection is dropped.
		if (infoCount == 0) {
			m_teamMsg.SetActive(false);
			m_noMapTip.gameObject.SetActive(true);
			for (int i = 0; i < dataNum; ++i) {
				m_Items [i].gameObject.SetActive (false);
			}
			if (null != m_lastItem) {
				m_lastItem.IsSelect = false;
				m_lastItem = null;
			}
		} 
		else {

			m_noMapTip.gameObject.SetActive(false);

			// Ordered by BagItemInfo's own comparison before the rows are bound.
			m_itemData.Sort ();

			if (dataNum <= infoCount) {

				for (int i = 0; i < dataNum; ++i) {

					m_Items [i].Init (m_itemData [i]);
					
					if (!m_Items [i].gameObject.activeSelf) {
						m_Items [i].gameObject.SetActive (true);
					} 
				}

				for (int i = dataNum; i < infoCount; ++i) {

					GameObject tmpObj = PoolManager.instrance.GetResource ( "UI_TeamMapItem" , m_BagItemParent , LayerMask.NameToLayer("UI"));

					TeamMapItem tmp = tmpObj.GetComponent<TeamMapItem>();

					tmp.Init (m_itemData [i]);
					
					m_Items.Add (tmp);
				}
			} else {

				for (int i = 0; i < infoCount; ++i) {

					m_Items [i].Init (m_itemData [i]);
					
					if (!m_Items [i].gameObject.activeSelf) {
						m_Items [i].gameObject.SetActive (true);
					} 
				}

				for (int i = infoCount; i < dataNum; ++i) {
					
					m_Items [i].gameObject.SetActive (false);
				}
			}

			// A selection made earlier is kept while its map is still present. Otherwise row 0 is picked.
			if (null != m_lastItem) {

				// Rows are rebound after sorting, so the old selection is found again by uid
				// rather than by index.
				var lastUid = m_lastItem.uid;

				m_lastItem.IsSelect = false;

				m_lastItem = null;

				for (int i = 0; i < infoCount; ++i) {
					if (m_Items [i].uid == lastUid) {
						m_lastItem = m_Items [i];
						break;
					}
				}
			}

			if (null == m_lastItem) {

				// Reached only when infoCount is above zero, so row 0 exists and is active.
				m_lastItem = m_Items [0];

			}

			m_lastItem.IsSelect = true;

			m_teamMsg.SetActive(true);

			setInfo();

			m_itemTable.repositionNow = true;

		}



	}

	void cleanData(){
	
		// The row is deselected before recycling so that a pooled row does not come back
		// highlighted.
		if (null != m_lastItem) {
			m_lastItem.IsSelect = false;
			m_lastItem = null;
		}

		for (int i = 0; i < m_Items.Count; ++i) {

			PoolManager.instrance.RecycleResource(m_Items[i].gameObject, false);

		}

		for (int i = 0; i < m_rewardList.Count; ++i) {
			PoolManager.instrance.RecycleResource(m_rewardList[i].gameObject, false);
		}

		for (int i = 0; i < m_roomItemList.Count; ++i) {
			
			PoolManager.instrance.RecycleResource(m_roomItemList[i].gameObject, false);
			
		}

		m_rewardList.Clear ();

		m_Items.Clear ();

		m_itemData.Clear ();
		
		m_roomItemList.Clear ();

	}

	public void createPanelFun(GameObject go){

		if (!m_createPanel.activeSelf) {

			// Black marks the inactive tab button and white the active one.
			m_attendPanelBtn.color = Color.black;

			m_createPanelBtn.color = Color.white;

			m_attendPanel.SetActive (false);

			m_createPanel.SetActive (true);

			m_composeMapPanel.SetActive(false);

		}
	}

	void attendPanelFun(GameObject go){

		if (!m_attendPanel.activeSelf) {

			m_createPanelBtn.color = Color.black;

			m_attendPanelBtn.color = Color.white;

			m_createPanel.SetActive (false);

			m_attendPanel.SetActive (true);

			m_composeMapPanel.SetActive(false);

			// Requests rooms for the chosen types each time the attend tab is opened.
			TcpSend.ReqTeamRoomList (mapTypeList);

		}


	}

	void refreshFun(GameObject go){

		// Manual refreshes are throttled to one per 30 seconds; an earlier press only shows
		// message 2113.
		if (canRefresh) {

			TcpSend.ReqTeamRoomList (mapTypeList);

			canRefresh = false;

			StartCoroutine("beginCount");

		} else {

			UIManager.instance.CreateFlyText( XMLManager.GetContentDSTplt(2113));

		}

	}

	IEnumerator beginCount(){



		yield return new WaitForSeconds(30);
		
		canRefresh = true;

	}

	void matchingFun(GameObject go){



		// Matching uses the same chosen types as the room list.
		TcpSend.ReqTeamRoomMatch (mapTypeList);



	}

	void setInfo(){

		// Loads the instance template from the selected row's typeId; it supplies the item id for
		// the second reward.
		mapType = XMLManager.GetTeamInstance (m_lastItem.typeId);

		m_insType.text = XMLManager.GetContentDSTplt(2060) +m_lastItem.type_name;

		m_insDif.text = XMLManager.GetContentDSTplt(2061) + teamDiff.type;

		ComTool.SetReplaceLabel (m_teamNum, 2062, GameManager.ReceivedConfig["TeamPerson"]);

		ComTool.SetReplaceLabel (m_mapLv, 2064, m_lastItem.mapLv);

		ComTool.SetReplaceLabel (m_insTime, 2065, teamDiff.over_time);



		// Reward slots are reused by index, with slot 0 for soul and slot 1 for the item, so
		// m_rewardList grows to at most two entries here.
		int index = 0;

		if (index < m_rewardList.Count) {

			m_rewardList[index].gameObject.SetActive(true);

		} else {

			GameObject tmpObj = PoolManager.instrance.GetResource( "UI_MailRewardItem" , m_rewardTable , LayerMask.NameToLayer("UI"));

			m_rewardList.Add(tmpObj.GetComponent<MailRewardItem>());

		}

		// For example, a soulNum of 60 and a map level of 3 show 180.
		m_rewardList[index].Init (80000 , soulNum * m_lastItem.mapLv , RewardType.SoulMark);

		index ++;

		if (index < m_rewardList.Count) {
			
			m_rewardList[index].gameObject.SetActive(true);
			
		} else {
			
			GameObject tmpObj = PoolManager.instrance.GetResource( "UI_MailRewardItem" , m_rewardTable , LayerMask.NameToLayer("UI"));
			
			m_rewardList.Add(tmpObj.GetComponent<MailRewardItem>());
			
		}

		m_rewardList [index].Init (mapType.award_item, itemNum * m_lastItem.mapLv, RewardType.Item);

		index ++;

		m_rewardTab.repositionNow = true;

	}

	void createRoomFun(GameObject go){
		
		// Nothing is sent without a selected map.
		if(null != m_lastItem){

			TcpSend.ReqTeamRoomCreate( m_lastItem.uid , m_lastItem.typeId);

		}
		
	}

	void buyMapFun(GameObject go){

		// When diamonds are short, a dialog offers to open the recharge panel with entry target 0
		// instead of sending the purchase.
		if( GameManager.uInfo.diamond < m_needDiamond ){
			
			UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163) , ()=> {UIManager.instance.SetState(UIState.UI_RechargePanel , false);

				if(UIManager.instance.m_lastPanel.GetComponent<RechargeView>()){
					UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
				}

			} );
			return;
		}

		TcpSend.ReqTeamBuyMap(1);

		m_buyTip.SetActive (false);

	}

	void chooseFun(params object[] arg ){

		// arg[0] is the toggle's marker object and arg[1] is its map type; an active marker means
		// the type is chosen.
		GameObject chooseObj = (GameObject)arg [0];

		int mapType = (int)arg [1];

		// The last remaining type cannot be deselected; a message is shown instead.
		if (mapTypeList.Count == 1 && chooseObj.activeSelf) {

			UIManager.instance.CreateFlyText( XMLManager.GetContentDSTplt(2091) );

		} else if (chooseObj.activeSelf) {

			chooseObj.SetActive(false);

			for(int i = 0 ; i < mapTypeList.Count ; ++ i ){

				if(mapTypeList[i] == mapType){

					mapTypeList.RemoveAt(i);
					break;
				}

			}
		} else {
			mapTypeList.Add (mapType);

			chooseObj.SetActive(true);
		}

	}

	void SetUid(params object[] arg){

		// Selecting the row that is already current does nothing; otherwise the old row is
		// deselected and the details are rebuilt for the new one.
		if (null != m_lastItem && m_lastItem.uid == ((TeamMapItem)arg [0]).uid) {

			return;

		}

		if (null != m_lastItem) {
			m_lastItem.IsSelect = false;
		}

		m_lastItem = (TeamMapItem)arg [0] ;

		setInfo();
	}

	void EnterComposeMap(GameObject go){

		if (!m_composeMapPanel.activeSelf) {

			m_attendPanelBtn.color = Color.black;

			m_createPanelBtn.color = Color.white;

			m_attendPanel.SetActive (false);

			m_createPanel.SetActive (false);

			m_composeMapPanel.SetActive(true);

			// The compose panel receives this view and the same bag list that backs the map rows.
			m_composeMap.Init( this , m_itemData);

		}

	}

	void openGetMapTip(GameObject go){

		// The buy button is darkened when the player lacks the diamonds for one map.
		m_buyMapBtn.color = GameManager.uInfo.diamond < m_needDiamond ? Color.black : Color.white;

		m_buyTip.SetActive (true);

	}

	void closeTip(GameObject go){

		m_buyTip.SetActive (false);

	}

	void goVitality(GameObject go){

		UIManager.instance.SetState(UIState.UI_VitalityPanel , false);

	}

	#endregion
}
