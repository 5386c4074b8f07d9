/*
 * Shows the results screen after a team map run: the rewards earned, each member's damage ranked
 * from highest to lowest, their level, friend-request buttons, the time used, the difficulty and
 * the member count. Awake caches five fixed member slots and wires the buttons. InitPage reads
 * GameManager.teamMapInfo, loads the map templates, builds the rewards through setReward and fills
 * the slots. It then starts rollNum, which counts each damage label up over m_rollCount
 * fixed-update steps. OnDisable returns the pooled reward items and clears the per-step
 * increments, so the next InitPage starts empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class TeamEndView : View {

	List<GameObject> m_teamMemberList = new List<GameObject>();
	List<UILabel> m_playerNameList = new List<UILabel>();
	List<UILabel> m_levelList = new List<UILabel>();
	List<UILabel> m_hurtList = new List<UILabel>();
	List<GameObject> m_addBtnList = new List<GameObject>();
	List<GameObject> m_isFriendList = new List<GameObject>();
	List<MailRewardItem> m_rewardList = new List<MailRewardItem>();
	List<UISprite> m_BgList = new List<UISprite>();
	UITable m_rewardTable;
	UILabel m_userTime;
	UILabel m_diff;
	UILabel m_num;
	GameObject m_back;
	GameObject m_again;
	T_base_team_map_diff_Template mapDiff;
	T_base_team_map_type_Template mapType;
	UILabel m_myHurt;
	UISprite m_myBg;

	/// <summary>
	/// Number of counting steps in rollNum, and also the divisor that turns each member's damage
	/// into a per-step increment.
	/// </summary>
	int m_rollCount = 110;
	List<int> addNumList = new List<int>();

	void Awake(){

		m_rewardTable = transform.FindChild ("RewardTable").GetComponent<UITable> ();
		m_userTime = transform.FindChild ("Bottom/Time").GetComponent<UILabel> ();
		m_diff = transform.FindChild ("Bottom/Diff").GetComponent<UILabel> ();
		m_num = transform.FindChild ("Bottom/Num").GetComponent<UILabel> ();
		m_back = transform.FindChild ("Back").gameObject;
		m_again = transform.FindChild ("Again").gameObject;

		Transform tf = transform.FindChild ("TeamMember");

		for (int i = 0; i < 5; ++i) {

			m_teamMemberList.Add( tf.FindChild(i.ToString()).gameObject);

			m_playerNameList.Add( tf.FindChild(i+"/MemberName").GetComponent<UILabel>());

			m_levelList.Add(tf.FindChild(i+"/Level").GetComponent<UILabel>());

			m_hurtList.Add(tf.FindChild(i+"/HurtNum").GetComponent<UILabel>());

			GameObject tmpObj = tf.FindChild(i+"/TeamInfoBtn").gameObject;

			m_addBtnList.Add(tmpObj);

			// This stores the same TeamInfoBtn object that m_addBtnList holds for the slot, so
			// whichever SetActive call on the two lists runs last decides whether it shows.
			m_isFriendList.Add(tf.FindChild(i+"/TeamInfoBtn").gameObject);

			m_BgList.Add(tf.FindChild(i+"/Bg").GetComponent<UISprite>());

			UIEventListener.Get(tmpObj).onClick = addFriend;
		}

		UIEventListener.Get (m_again).onClick = againFun;

		UIEventListener.Get (m_back).onClick = backFun;

	}



	void OnDisable(){

		for (int i = 0; i < m_rewardList.Count; ++i) {
			PoolManager.instrance.RecycleResource(m_rewardList[i].gameObject, false);
		}

		m_rewardList.Clear ();

		addNumList.Clear ();
	}

	public override void InitPage () {

		mapDiff  = XMLManager.GetTeamBrush(GameManager.teamMapInfo.mapDiffId);

		mapType = XMLManager.GetTeamInstance (GameManager.teamMapInfo.mapTypeId);

		setReward ();

		// Sorting by damage, highest first, puts the top scorer in slot 0; addNumList and rollNum
		// rely on this same order.
		GameManager.teamMapInfo.hurts.Sort ( (TeamHurt p, TeamHurt q)  =>  q.hurt.CompareTo (p.hurt) );
			addNumList.Clear();
		for (int i = 0; i < 5; ++i) {

			if(i < GameManager.teamMapInfo.menberNum ){

				m_teamMemberList[i].SetActive(true);

				m_playerNameList[i].text = GameManager.teamMapInfo.hurts[i].name;

				// Falls back to level 1 when the player is not found in teamMenberInfo.
				int userLv = 1;

				for(int j = 0 ; j < GameManager.teamMenberInfo.Count ; ++j){

					if(GameManager.teamMenberInfo[j].playerId == GameManager.teamMapInfo.hurts[i].player_id){

						userLv = GameManager.teamMenberInfo[j].level;
						break;

					}

				}

				ComTool.SetReplaceLabel(m_levelList[i] , 980 , userLv);

				// Integer division: a damage of 1000 gives 9 per step, so the count reaches 990
				// after 110 steps, and rollNum then writes the exact 1000.
				addNumList.Add( GameManager.teamMapInfo.hurts[i].hurt/m_rollCount);

				if(GameManager.friendMsgDic.ContainsKey(GameManager.teamMapInfo.hurts[i].player_id)){

					m_addBtnList[i].SetActive(false);

					m_isFriendList[i].SetActive(true);

				}else{

					// The button's name carries the player id, which addFriend parses back when
					// the button is clicked.
					m_addBtnList[i].name = GameManager.teamMapInfo.hurts[i].player_id.ToString();

					m_addBtnList[i].SetActive(true);

					m_isFriendList[i].SetActive(false);

				}

				// Remembers the local player's damage label and background so that rollNum can
				// highlight them once counting ends.
				if(GameManager.uInfo.playerId == GameManager.teamMapInfo.hurts[i].player_id){

					m_myHurt = m_hurtList[i];

					m_myBg = m_BgList[i];

					m_isFriendList[i].SetActive(false);

					m_addBtnList[i].SetActive(false);

				}


			}else{

				m_teamMemberList[i].SetActive(false);
			}

		}


		// over_time is multiplied by 60 before overTime is subtracted; for example, an over_time
		// of 10 and an overTime of 150 give 450.
		long time = mapDiff.over_time * 60 - GameManager.teamMapInfo.overTime;

		string s = MyTool.GetSystemTime (time , 3);

		// Keeps the formatted string from index 4 up to, but not including, its last character.
		m_userTime.text = s.Substring( 4, s.Length - 5 );

		m_diff.text = mapDiff.type;

		m_num.text = GameManager.teamMapInfo.menberNum.ToString ();

		StartCoroutine ("rollNum");
	}

	void setReward(){

		m_rewardList.Clear ();

		int roundNum = 0;

		// State 3 leaves one round out of the sums below; for state 2 or any other state every
		// round counts.
		if (GameManager.TeamRoomState == 2) {

			roundNum = 0;

		} else if (GameManager.TeamRoomState == 3 ) {

			roundNum = 1;

		}

		int totalSoul = 0;

		// Sums award_soul over the first round minus roundNum entries; for example, round 3 in
		// state 3 adds entries 0 and 1.
		for (int i = 0; i < GameManager.teamMapInfo.round - roundNum; ++i) {

			totalSoul += mapDiff.award_soul[i];

		}

		// award_ratio is a per-mille bonus chosen by member count minus one: a value of 250 turns
		// 100 soul into 125, and the cast truncates any fraction.
		totalSoul = (int)( totalSoul * ( 1 + mapDiff.award_ratio[GameManager.teamMapInfo.menberNum - 1] / 1000f ) );

		int totalItem = 0;

		for (int i = 0; i < GameManager.teamMapInfo.round - roundNum; ++i) {
			
			totalItem += mapDiff.award_item[i] ;
			
		}

		int index = 0;

		GameObject tmpObj = PoolManager.instrance.GetResource("UI_MailRewardItem" , m_rewardTable.transform , LayerMask.NameToLayer("UI"));

		m_rewardList.Add(tmpObj.GetComponent<MailRewardItem>());

		// The soul reward and the item reward are both multiplied by the map level before they are
		// shown.
		m_rewardList[index].Init (80000 , totalSoul * GameManager.teamMapInfo.mapLevel , RewardType.SoulMark);

		++index;

		tmpObj = PoolManager.instrance.GetResource( "UI_MailRewardItem" , m_rewardTable.transform , LayerMask.NameToLayer("UI"));

		m_rewardList.Add(tmpObj.GetComponent<MailRewardItem>());

		m_rewardList[index].Init (mapType.award_item , totalItem * GameManager.teamMapInfo.mapLevel , RewardType.Item);

		// The item entry stays pooled and in m_rewardList, but it is hidden when its scaled amount
		// is below 1.
		if (totalItem * GameManager.teamMapInfo.mapLevel < 1) {

			m_rewardList [index].gameObject.SetActive (false);

		}

		m_rewardTable.repositionNow = true;
	}

	IEnumerator rollNum(){

		// Sized for the five slots; one accumulator per ranked member.
		int[] num = new int[5];

		for (int i = 0; i < m_rollCount; ++i) {

			for(int j = 0 ; j < GameManager.teamMapInfo.hurts.Count ; ++ j){

				num[j] += addNumList[j];

				m_hurtList[j].text = num[j].ToString();

			}

			// Advances one counting step per fixed update.
			yield return new WaitForFixedUpdate ();

		}

		// Overwrites the rounded-down running totals with the exact damage values.
		for(int i = 0 ; i < GameManager.teamMapInfo.hurts.Count ; ++ i){
			m_hurtList[i].text = GameManager.teamMapInfo.hurts[i].hurt.ToString();
		}
		
		// Plays an effect under the local player's damage label; the spawned object is not kept by
		// this view.
		GameObject tmpObj = PoolManager.instrance.GetResource ("Fx_UI_kaiqi_ui" , m_myHurt.transform , LayerMask.NameToLayer("Guide"));

		m_myBg.atlas = GameManager.AtlasDictionary ["Atlas_Common"];
		m_myBg.spriteName = "common_blue_btn2";

	}

	void addFriend(GameObject go){

		// The name holds the target player id; after a request it is set to "0", so further clicks
		// return early.
		int tmpId = int.Parse (go.name);

		if (tmpId != 0) {

			TcpSend.ReqApplyFriend (tmpId);

		} else {

			return;

		}

		go.name = "0";

		go.GetComponent<UISprite> ().color = Color.black;

	}

	void againFun(GameObject go){

		// Rebuilds the back-navigation stack as city then challenge panel before asking the server
		// to enter a team room.
		UIManager.instance.lastStateList.Clear ();

		UIManager.instance.SetLastStateList(UIState.UI_Citypanel);

		UIManager.instance.SetLastStateList(UIState.UI_ChallegePanel);

		TcpSend.ReqTeamRoomEnter ();

	}

	void backFun(GameObject go){

		UIManager.instance.DoBack ();

	}
	
}
