/*
 * Controls the tournament status panel: own win or loss, watching, the reward preview before a
 * match, bet results, and the no-entry notice. Each is a sub-panel GameObject turned on by its Set
 * method, and CloseAll turns all of them off. The Set methods store the ArenaPlayCheck that the
 * back buttons later call for playback. The loss and preview screens fill reward slots in order:
 * gold, diamonds, then items. They add prefab copies when the items need more slots than exist and
 * hide slots left over.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArenaTourReward : MonoBehaviour {
	public UISprite rewardItem;

	public GameObject playerWin;
	public GameObject playerLose;
	public GameObject playerWatch;
	public GameObject playerNoEnter;
	public GameObject championWatch;
	public GameObject playerReady;
	public GameObject playCommon;
	public GameObject betFail;
	public GameObject betSucc;

	GameObject rewardPrefab;
	GameObject rewardPrefab2;

	public UILabel rewardLevelTip;
	public UILabel[] befContentName;
	public UILabel[] befContent;
	UILabel orderLab;
	public UISprite loseItem;

	/// <summary>
	/// Buttons assigned in the inspector. Each one runs BackBattle.
	/// </summary>
	public GameObject[] BackBtn;
	/// <summary>
	/// Reward-preview labels. Awake expects at least three assigned in the inspector, and
	/// SetPlayerReady appends more from rewardPrefab.
	/// </summary>
	public System.Collections.Generic.List<UILabel> rewards = new System.Collections.Generic.List<UILabel>();
	System.Collections.Generic.List<UISprite> playerRewardIcon = new System.Collections.Generic.List<UISprite>(3);
	public System.Collections.Generic.List<UILabel> playerLoseLabel = new System.Collections.Generic.List<UILabel>(3);
	System.Collections.Generic.List<UISprite> playerLoseIcon = new System.Collections.Generic.List<UISprite>(3);

	UILabel loseTip;
	UILabel[] betSuccesReward=new UILabel[3];
	UISprite betSuccesItem;
	Transform betSuccesMailTip;
	/// <summary>
	/// Time of the last accepted back click, used to ignore quick repeat clicks.
	/// </summary>
	float clickTime;
	ArenaPlayCheck mPlayerCheck;
	UIGrid uGrid;
	UIGrid compitorLoseGrid;
	/// <summary>
	/// Awake takes the icon of each of the first three labels in playerLoseLabel and rewards from
	/// its sibling "Icon". Both lists therefore need at least three labels assigned in the
	/// inspector.
	/// </summary>
	void Awake(){
		for (int i = BackBtn.Length, j = 0; j < i; j++)
					UIEventListener.Get(BackBtn[j]).onClick = this.BackBattle;
		loseTip = playerLose.transform.FindChild ("Label").GetComponent<UILabel>();
		for(int i=0;i<3;i++){
			betSuccesReward[i]=betSucc.transform.FindChild("Sprite/reward"+(i+1).ToString()+"/Label").GetComponent<UILabel>();
		}
		betSuccesItem = betSucc.transform.FindChild ("Sprite/reward3/Icon").GetComponent<UISprite> ();
		betSuccesMailTip = betSucc.transform.FindChild ("mailTip");
		playerLoseIcon.Add(playerLoseLabel[0].transform.parent.FindChild ("Icon").GetComponent<UISprite>());
		playerLoseIcon.Add(playerLoseLabel[1].transform.parent.FindChild ("Icon").GetComponent<UISprite>());
		playerLoseIcon.Add(playerLoseLabel[2].transform.parent.FindChild ("Icon").GetComponent<UISprite>());
		playerRewardIcon.Add(rewards[0].transform.parent.FindChild ("Icon").GetComponent<UISprite>());
		playerRewardIcon.Add(rewards[1].transform.parent.FindChild ("Icon").GetComponent<UISprite>());
		playerRewardIcon.Add(rewards[2].transform.parent.FindChild ("Icon").GetComponent<UISprite>());
		// Hidden template rows copied when item rewards need more slots than the panel has.
		rewardPrefab = transform.FindChild ("rewardPrefab1").gameObject;
		rewardPrefab2 = transform.FindChild ("rewardPrefab2").gameObject;
		uGrid = transform.FindChild ("CurrRankReward/UIGrid").GetComponent<UIGrid>();
		compitorLoseGrid = transform.FindChild ("backTip/Compitorlose/prize/Panel/UIGrid").GetComponent<UIGrid>();
		orderLab=transform.FindChild ("backTip/Compitorlose/prize/na").GetComponent<UILabel>();
		UIEventListener.Get (rewardItem.gameObject).onPress = ShowRewardTip;
	}
	void BackBattle(GameObject obj){
		// Accepts one click per 1.5 seconds. Example: a click at 10.0 runs, one at 11.0 is
		// ignored, and one at 11.6 runs.
		if((Time.time - clickTime) >= 1.5f)
		{
			mPlayerCheck.HandlePlayBack ();
			clickTime = Time.time;
		}
	}

	void ShowRewardTip(GameObject obj,bool isPressed){
		if (isPressed) {
			UIManager.instance.ShowMsgTips (int.Parse(obj.name), false, 0, false, 0, string.Empty, 1, 0, false);
		} else {
			GameManager.instrance.HideTip (ref UIManager.msgTipsObj);
		}
	}

	/// <summary>
	/// Turns off every sub-panel except rewardItem and the reward grids. The Set methods only turn
	/// panels on.
	/// </summary>
	public void CloseAll(){
		playerLose.SetActive (false);
		playerWin.SetActive (false);
		playerReady.SetActive (false);
		playCommon.SetActive (false);
		betFail.SetActive (false);
		betSucc.SetActive (false);
		playerWatch.SetActive (false);
		championWatch.SetActive (false);
		playerNoEnter.SetActive (false);
	}

	/// <summary>
	/// selectType is the current round. A win shows championWatch in the champion round and
	/// playerWin otherwise.
	/// </summary>
	public void SetPlayerResult(bool isWin,int selectType,ArenaPlayCheck tCheck){
		mPlayerCheck = tCheck;
		if (isWin) {
			if(selectType==(int)ArenaTourType.champion)
				championWatch.SetActive(true);
			else
				playerWin.SetActive (true);
		} else {
			// The loss reward comes from the rank-award row for the previous stage. Example:
			// selectType 2 gives GetTarget(1), which is 64.
			T_base_rankaward_Template tbase= XMLManager.GetBaseRankAwardDSTplt (GetTarget(selectType-1));
			playerLose.SetActive (true);
			
			if(selectType==(int)ArenaTourType.champion){
				ComTool.SetLabel (loseTip, 1169);
				ComTool.SetLabel (playerLose.GetComponent<UILabel>(), 1167);
			}
			else{
				ComTool.SetLabel (loseTip, 1170);
				ComTool.SetLabel (playerLose.GetComponent<UILabel>(), 1168);
			}
			// The content template holds a literal backslash-n. Replacing it gives a real line
			// break.
			playerLose.GetComponent<UILabel>().text = playerLose.GetComponent<UILabel>().text.Replace("\\n", "\n");
			ComTool.SetReplaceLabel (orderLab, 1171, new object[]{GetOrder(selectType)});
			// Gold and diamonds take the first slots, which always exist after Awake. Items that
			// go past the list add a rewardPrefab2 copy to compitorLoseGrid. Example: gold plus
			// three items with three slots uses slots 0 to 2, then adds slot 3.
			int order = 0;
			if (tbase.award_money != 0) {
				playerLoseLabel [order].text = "X" + tbase.award_money.ToString ();
				playerLoseIcon [order].atlas = GameManager.AtlasDictionary ["Atlas_Common"];
				playerLoseIcon [order].spriteName = "common_gold";
				order++;
			}
			if (tbase.award_diamond != 0) {
				playerLoseLabel [order].text = "X" + tbase.award_diamond.ToString ();
				playerLoseIcon [order].atlas = GameManager.AtlasDictionary ["Atlas_Common"];
				playerLoseIcon [order].spriteName = "common_diamond2";
				order++;
			}
			if (tbase.award_item.Count != 0) {
				for (int i = 0; i < tbase.award_item.Count; i++) {
					if(playerLoseLabel.Count<=order){
						GameObject tLoseReward=NGUITools.AddChild(compitorLoseGrid.gameObject,rewardPrefab2);
						
						tLoseReward.SetActive(true);
						playerLoseLabel.Add(tLoseReward.transform.FindChild("Label").GetComponent<UILabel>());
						playerLoseIcon.Add(tLoseReward.transform.FindChild("Icon").GetComponent<UISprite>());
					}
					playerLoseLabel [order].text = "X" + tbase.award_item [i] [1].ToString ();
					playerLoseIcon [order].atlas = GameManager.AtlasDictionary ["Atlas_IconAtlas"];
					playerLoseIcon [order].spriteName = XMLManager.GetBaseItemSDTplt (tbase.award_item [i] [0]).pic_id;
					// The item id is stored as the object name for ShowRewardTip, and a 106x106
					// collider lets the icon receive presses.
					playerLoseIcon[order].gameObject.name=tbase.award_item[i][0].ToString();	
					BoxCollider tCol=playerLoseIcon[order].gameObject.AddComponent<BoxCollider>();
					tCol.size = new Vector3(106,106,0);
					UIEventListener.Get(playerLoseIcon[order].gameObject).onPress=ShowRewardTip;
					order++;
				}
			}

			// Slots at order or above are hidden, so rewards from an earlier, larger call do not
			// stay visible.
			for (int j = 0; j < playerLoseLabel.Count; j++)
				playerLoseLabel [j].transform.parent.gameObject.SetActive (j < order);
			compitorLoseGrid.Reposition();
		}
	}

	/// <summary>
	/// Maps a stage number to a rank-award id. Stages outside 0 to 4 give 0.
	/// </summary>
	int GetTarget(int cState){
		int tResult=0;
		switch (cState) {
		case 1:
				tResult=64;		// 16强
			break;
		case 2:
			tResult=63;         // 8强
				break;
		case 3:
			tResult=62;         // 4强
			break;
		case 4:
			tResult=61;         // 冠军
			break;
		case 0:
			tResult=65;			// 预选赛
			break;
		default:
		
			break;
		}

		return tResult;
	}

	public void setPlayerWatch(ArenaPlayCheck tCheck){
		mPlayerCheck = tCheck;
		playerWatch.SetActive (true);
	}

	/// <summary>
	/// Previews what the player gets for finishing in tTarget's rank range. The award row again
	/// comes from GetTarget(tTarget - 1).
	/// </summary>
	public void SetPlayerReady(int tTarget,ArenaPlayCheck tCheck){
		T_base_rankaward_Template tbase= XMLManager.GetBaseRankAwardDSTplt (GetTarget(tTarget-1));
		mPlayerCheck = tCheck;
		// For example, tTarget 3 shows "3-4" followed by the text from template 6055.
		rewardLevelTip.text = GetOrder (tTarget) + XMLManager.GetContentDSTplt (6055);
		playerReady.SetActive (true);
		playCommon.SetActive (true);
		int order = 0;
		if (tbase.award_money != 0) {
			rewards [order].text = "X" + tbase.award_money.ToString ();
			playerRewardIcon [order].atlas = GameManager.AtlasDictionary ["Atlas_Common"];
			playerRewardIcon [order].spriteName = "common_gold2";
			order++;
		}
		if (tbase.award_diamond != 0) {
			rewards [order].text = "X" + tbase.award_diamond.ToString ();
			playerRewardIcon [order].atlas = GameManager.AtlasDictionary ["Atlas_Common"];
			playerRewardIcon [order].spriteName = "common_diamond2";
			order++;
		}
		if(tbase.award_item.Count!=0){
			for(int i=0;i<tbase.award_item.Count;i++){
				// Same slot growth as the loss screen, but copying rewardPrefab into uGrid and
				// adding to the rewards lists.
				if(rewards.Count<=order){
					GameObject tRewards=NGUITools.AddChild (uGrid.gameObject,rewardPrefab);

					tRewards.SetActive(true);
					rewards.Add(tRewards.transform.FindChild("Label").GetComponent<UILabel>());
					playerRewardIcon.Add(tRewards.transform.FindChild("Icon").GetComponent<UISprite>());
				}
				rewards [order].text = "X" + tbase.award_item [i] [1].ToString ();
				playerRewardIcon [order].atlas = GameManager.AtlasDictionary ["Atlas_IconAtlas"];
				playerRewardIcon [order].spriteName = XMLManager.GetBaseItemSDTplt (tbase.award_item [i] [0]).pic_id;
				playerRewardIcon[order].gameObject.name=tbase.award_item[i][0].ToString();	
				BoxCollider tCol=playerRewardIcon[order].gameObject.AddComponent<BoxCollider>();
				tCol.size = new Vector3(106,106,0);
				UIEventListener.Get(playerRewardIcon[order].gameObject).onPress=ShowRewardTip;
				order++;
			}
		}

		// Hides preview slots beyond this round's rewards, then lays out the grid again.
		for (int j = 0; j < rewards.Count; j++)
			rewards [j].transform.parent.gameObject.SetActive (j < order);
		uGrid.Reposition ();
	}
	public void SetBetResult(ArenaPlayCheck mCheck){
		mPlayerCheck = mCheck;
		// succList is filled by ArenaTourItem for bets on entrants with state 1. When it is empty,
		// the fail panel is shown.
		if (mCheck.succList.Count == 0) {
			betFail.SetActive (true);
				} else {
			betSucc.SetActive (true);
			int index = 0;
			int succNums=0;
			// One row per successful bet, in the dictionary's order. There must be at least as
			// many befContentName and befContent entries as succList entries.
			foreach(KeyValuePair<string,PlayerBetInfo> succPair in mCheck.succList){
				befContentName [index].gameObject.SetActive (true);
				befContentName [index].text = succPair.Key;
				befContent [index].text = succPair.Value.myTicket.ToString()+ XMLManager.GetContentDSTplt (6056) +succPair.Value.myAddTicket.ToString()+ XMLManager.GetContentDSTplt (6057);
				// Total tickets used on the winning bets, own plus added, which scales every
				// reward below. Example: entries 2+1 and 1+0 give 4, so a success_money of 10
				// shows "X40".
				succNums += succPair.Value.myTicket + succPair.Value.myAddTicket;
				index++;
					}
			// Rows after the last filled one, up to index 3, are hidden. The arrays therefore need
			// at least four entries.
			for(int i=index;i<4;i++){
				befContentName[i].gameObject.SetActive(false);
			}
			// The bet template is chosen by the static ArenaPlayCheck.selectType.
			T_base_bet_Template mBetInfo=	XMLManager.GetBetTplt (ArenaPlayCheck.selectType);
			this.betSuccesReward[0].text="X"+(mBetInfo.success_money*succNums).ToString();
			this.betSuccesReward[1].text="X"+(mBetInfo.success_equip*succNums).ToString();
			// The item row is shown only when the template's first success_item has a nonzero id.
			// Its count is multiplied by succNums like the other rewards.
			if(mBetInfo.success_item.Count>0&&mBetInfo.success_item[0][0]!=0){
				betSuccesReward[2].transform.parent.gameObject.SetActive(true);
				this.betSuccesReward[2].text="X"+(mBetInfo.success_item[0][1]*succNums).ToString();
				betSuccesItem.spriteName=XMLManager.GetBaseItemSDTplt(mBetInfo.success_item[0][0]).pic_id;
				// The mail tip moves down when the item row is shown and back up when it is
				// hidden.
				betSuccesMailTip.localPosition=new Vector3(751,-351,0);
			}else{
				betSuccesReward[2].transform.parent.gameObject.SetActive(false);
				betSuccesMailTip.localPosition=new Vector3(751,-229.3f,0);
			}

		}
	}

	public void SetNoEnterTIp(){
		playerNoEnter.SetActive (true);
	}
	/// <summary>
	/// Gives rank ranges for the preview and loss texts: 1 to 4 give "9-16", "5-8", "3-4", "2". Any
	/// other value gives an empty string.
	/// </summary>
	string GetOrder(int tType){
		string orderStr=string.Empty;
		switch (tType) {
		case 1:
			orderStr= "9-16";
			break;
		case 2:
			orderStr="5-8";
			break;
		case 3:
			orderStr="3-4";
			break;
		case 4:
			orderStr="2";
			break;
		default:
			
			break;
		}
		return orderStr;
	}
}
