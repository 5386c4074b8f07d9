/*
 * Shows the result panel after a tournament battle. SetLResult picks one sub-panel: loss or second
 * place, win or champion, or a neutral line naming the winner. When a prize id is given it fills
 * reward slots from the rank-award template. Enabling the panel clears arena data and disabling it
 * clears battle data. Every quit button leads to DoEnterHall, which loads the Loading scene.
 */
using UnityEngine;

public class ArenaTourResult : MonoBehaviour {
	UITexture m_result;
	UILabel resultLab;
	GameObject promoteTrans;
	GameObject loseTrans;
	GameObject championTrans;
	GameObject secondTrans;
	GameObject commoTrans;
	UILabel loseTip;
	/// <summary>
	/// Five reward slots, filled in order: gold, then diamonds, then items. SetIcon's counter
	/// cannot go past five.
	/// </summary>
	UILabel[] rewardLab=new UILabel[5];
	UISprite[] rewardIcon=new UISprite[5];
	MsgTips mTips;
	UIGrid uGrid;
	/// <summary>
	/// All widgets are found by fixed child paths under "Middle", so the prefab layout must match
	/// these strings.
	/// </summary>
	void Awake(){
		rewardLab[1]=transform.FindChild("Middle/Other/Rewards/Money").GetComponent<UILabel>();
		rewardLab[0]=transform.FindChild("Middle/Other/Rewards/Gold").GetComponent<UILabel>();
		rewardLab[2]=transform.FindChild("Middle/Other/Rewards/Item").GetComponent<UILabel>();
		rewardLab[3]=transform.FindChild("Middle/Other/Rewards/Item1").GetComponent<UILabel>();
		rewardLab[4]=transform.FindChild("Middle/Other/Rewards/Item2").GetComponent<UILabel>();
		rewardIcon[1]=transform.FindChild("Middle/Other/Rewards/Money/Icon").GetComponent<UISprite>();
		rewardIcon[0]=transform.FindChild("Middle/Other/Rewards/Gold/Icon").GetComponent<UISprite>();
		rewardIcon[2]=transform.FindChild("Middle/Other/Rewards/Item/Icon").GetComponent<UISprite>();
		rewardIcon[3]=transform.FindChild("Middle/Other/Rewards/Item1/Icon").GetComponent<UISprite>();
		rewardIcon[4]=transform.FindChild("Middle/Other/Rewards/Item2/Icon").GetComponent<UISprite>();
		uGrid=transform.FindChild("Middle/Other/Rewards").GetComponent<UIGrid>();
		loseTip=transform.FindChild ("Middle/Other/Lose/tip").GetComponent<UILabel>();
		resultLab=transform.FindChild("Middle/ResultLabel").GetComponent<UILabel>();// 对应观战无胜负时信息表现
		promoteTrans = transform.FindChild ("Middle/WinLabel").gameObject;
		loseTrans = transform.FindChild ("Middle/Other/Lose").gameObject;
		championTrans = transform.FindChild ("Middle/Other/ChampionLabel").gameObject;
		secondTrans = transform.FindChild ("Middle/Other/SecondLabel").gameObject;
		commoTrans=transform.FindChild ("Middle/Other").gameObject;
		mTips = transform.FindChild ("Middle/Other/Rewards/Item/MsgTip").GetComponent<MsgTips> ();

		// All five quit buttons share one handler, so every result sub-panel leaves the same way.
		UIEventListener.Get(transform.FindChild ("Middle/WinLabel/QuitBtn").gameObject).onClick = DoEnterHall;
		UIEventListener.Get(transform.FindChild ("Middle/ResultLabel/QuitBtn").gameObject).onClick = DoEnterHall;
		UIEventListener.Get(transform.FindChild ("Middle/Other/Lose/QuitBtn").gameObject).onClick = DoEnterHall;
		UIEventListener.Get(transform.FindChild ("Middle/Other/ChampionLabel/QuitBtn").gameObject).onClick = DoEnterHall;
		UIEventListener.Get(transform.FindChild ("Middle/Other/SecondLabel/QuitBtn").gameObject).onClick = DoEnterHall;
	}
	/// <summary>
	/// Leaving the panel clears the battle data, and opening it (OnEnable) clears the rest of the
	/// arena data.
	/// </summary>
	void OnDisable(){
		GameManager.arenaData.ClearBattleData ();
		Debug.Log ("ClearBattleData");
	}
	void OnEnable(){
		GameManager.arenaData.ClearData ();
	}

	/// <summary>
	/// Pressing shows the panel's own MsgTips for the item id stored in the icon's name by SetIcon;
	/// releasing hides it.
	/// </summary>
	void ShowTip(GameObject obj,bool isPress){
		if (isPress) {
			mTips.gameObject.SetActive (true);
			mTips.SetTipsText (int.Parse(obj.name), false, 0, false, 0, string.Empty, 1, 0, false);
		} else {
			mTips.gameObject.SetActive (false);
		}
	}
	/// <summary>
	/// Entry point after a battle. result picks win or loss, winnderId is used only for the neutral
	/// message, and prizieId picks the rank-award row (0 means no reward shown).
	/// </summary>
	public void SetLResult (int result,int winnderId,int prizieId) {
		// The detailed win or loss panels are used only outside the select round and while
		// arenaData.isOver is false. Any other case falls to the neutral winner message.
		if (GameManager.Tournament.currentType != (int)ArenaTourType.select && !GameManager.arenaData.isOver) {
			// Results 0, 3 and 5 count as a loss. In the champion round a loss shows the
			// second-place panel instead of the lose panel.
			if (result == 0 || result == 3 || result == 5) {
				commoTrans.SetActive (true);
				if (GameManager.Tournament.currentType == (int)ArenaTourType.champion) {
					secondTrans.SetActive (true);
				}else{
					loseTrans.SetActive (true);
				}
				if(prizieId!=0){
					Debug.Log("arena  prizieId == "+prizieId);
					T_base_rankaward_Template tbase= XMLManager.GetBaseRankAwardDSTplt (prizieId);
					SetIcon (tbase);
				}
				// Puts the number from GetOrder into content template 1089. For example,
				// currentType 2 inserts "8".
				ComTool.SetReplaceLabel (loseTip, 1089, new object[]{ GetOrder (GameManager.Tournament.currentType) });

			} else {

				if (GameManager.Tournament.currentType == (int)ArenaTourType.champion) {
					championTrans.SetActive (true);
					commoTrans.SetActive (true);
					if(prizieId!=0){
						T_base_rankaward_Template tbase= XMLManager.GetBaseRankAwardDSTplt (prizieId);
						SetIcon (tbase);
					}
				}else{
					promoteTrans.SetActive (true);
				}
				// Sent only on the win path.
				GameManager.arenaData.SendData ();
				}
		} else {
			// Looks up the winner's name in arenaBaseInfo. If no entry matches, only the template
			// 6054 text is shown.
			resultLab.gameObject.SetActive (true);
			string name=string.Empty;
			foreach (ArenaPlayerBaseInfo baseInfo in GameManager.instrance.arenaBaseInfo) {
				if(baseInfo.playerId == winnderId)
					name=baseInfo.name;
			}
			resultLab.text = name+ XMLManager.GetContentDSTplt (6054);

		}
		// Runs on every path: resets the ladder result to -1, recycles the army area if one
		// exists, and stops morale gain.
		BattleManager.LadderResult.result = -1;
		if(BattleManager.m_armyAreaObj!=null)
			BattleManager.m_armyAreaObj.GetComponent<SpawnerAreaControl>().SetRecyclemArmyArea();
		BattleControl.instrance.battleView.StopAddMorale();
	}

	/// <summary>
	/// Maps the round type to a number for the loss text: 1 to 4 give "16", "8", "4", "1". Any
	/// other value gives an empty string.
	/// </summary>
	string GetOrder(int tType){
		string orderStr=string.Empty;
		switch (tType) {
		case 1:
			orderStr= "16";
			break;
		case 2:
			orderStr="8";
			break;
		case 3:
			orderStr="4";
			break;
		case 4:
			orderStr="1";
			break;
		default:
		
			break;
		}
		return orderStr;
	}

	void DoEnterHall(GameObject go)
	{
		MyBattleTool.ClearAllGameDelegate ();
		// Outside playback, switchId is set to ArenaTour before loading so the Loading scene knows
		// where to go next. Playback loads without setting it.
		if (!GameManager.arenaData.isPlayBack) {
			GameManager.instrance.switchId = SwitchView.ArenaTour;
			GameManager.instrance.JumpScene(GameState.Loading);
		} else {
			GameManager.instrance.JumpScene(GameState.Loading);
		}
	}
	public void SetIcon(T_base_rankaward_Template tt){
		// order counts filled slots, so rewards take the lowest free slot. Diamonds only go into
		// slot 0 when there is no gold.
		int order = 0;
		if (tt.award_money != 0) {
			rewardLab[order].text = "X"+tt.award_money.ToString ();
			rewardIcon [order].atlas = GameManager.AtlasDictionary ["Atlas_Common"];
			rewardIcon [order].spriteName = "common_gold";
			order++;
		}
		if (tt.award_diamond != 0) {
			rewardLab[order].text = "X"+tt.award_diamond.ToString ();
			rewardIcon [order].atlas = GameManager.AtlasDictionary ["Atlas_Common"];
			rewardIcon [order].spriteName = "common_diamond";
			order++;
		}
		// Each award_item entry is read as [item id, count]: the id picks the icon, and the count
		// is shown after "X".
		if (tt.award_item.Count != 0) {
			for (int i = 0; i < tt.award_item.Count; i++) {
				rewardLab[order].gameObject.SetActive(true);
				rewardLab[order].text = "X"+tt.award_item [i] [1].ToString ();
				rewardIcon [order].atlas = GameManager.AtlasDictionary ["Atlas_IconAtlas"];
				rewardIcon [order].spriteName = XMLManager.GetBaseItemSDTplt (tt.award_item [i] [0]).pic_id;
				// The icon object is renamed to the item id so ShowTip can read it back with
				// int.Parse(obj.name).
				rewardIcon[order].gameObject.name=tt.award_item[i][0].ToString();
				// A 106x106 collider is needed for the icon to receive the press events that open
				// the tip.
				BoxCollider tCol=rewardIcon[order].gameObject.AddComponent<BoxCollider>();
				tCol.size = new Vector3(106,106,0);
				UIEventListener.Get(rewardIcon[order].gameObject).onPress=ShowTip;
				order++;
			}
		}
		// Lays out the grid again after the slots are filled.
		uGrid.Reposition ();
	}

	/// <summary>
	/// Press shows the shared UIManager tip for the item id in the object's name; release hides it
	/// through GameManager.HideTip.
	/// </summary>
	void ShowRewardTip(GameObject obj,bool isPressed){
		if (isPressed) {
			UIManager.instance.ShowMsgTips (int.Parse(obj.name), false, 0, false, 0, string.Empty, 1, 0, false);
		} else {
			GameManager.instrance.HideTip (ref UIManager.msgTipsObj);
		}
	}
}
