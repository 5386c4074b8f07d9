/*
 * Drives the knockout-tournament bracket page. It works out which stage is shown (1 to 4, from the
 * size of the match player list), whether that stage is past, and whether the local player is a
 * competitor. From these it lays out the match items, the right-hand reward or bet panel, the
 * ticket count and two countdowns. InitPage runs these steps in a fixed order because later steps
 * read the IsCompetitor, isHistory and selectType values set by earlier ones. Clicks on match
 * items come back through HandleClickItem and HandlePlayBack. While a stage runs, a three-second
 * repeating invoke raises the static isRefreshTicket flag; OnDisable cancels it and resets the
 * static state.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
public class ArenaPlayCheck : View {
	/// <summary>
	/// One button per stage, indexed by stage minus one. Each needs a child named tip, which Awake
	/// gathers into battleTips; battleTips has room for four.
	/// </summary>
	public UISprite[] battleType;
	public UILabel starTimeL;
	public UILabel battleTimeL;
	public UILabel leftTimeL;
	public UILabel reward1L;
	public UILabel reward2L;
	public UILabel leftTicketL;
	public UILabel battleTIp;
	public List<ArenaTourItem> allMatchItem;
	/// <summary>
	/// Single item used only in stage 4 to show the final pair; Awake finds it by the child name
	/// totalItem.
	/// </summary>
	ArenaTourItem totoalMatacItem;
	public ArenaTourBetDetail betDetailView;
	public ArenaTourReward tourRewardView;
	public GameObject rewardView;

	/// <summary>
	/// Set by CheckPlayerType from the tournament competitor flag. Competitors get the reward panel
	/// instead of bet details, and no ticket count.
	/// </summary>
	bool IsCompetitor;
	/// <summary>
	/// Set in SetBattleState: true when the shown stage is before the running one, when no stage
	/// runs, or when the battle is over.
	/// </summary>
	public bool isHistory;
	/// <summary>
	/// Raised by UpdateAllTicket while the shown stage is the running one. Cleared on disable, on
	/// title clicks and when the battle countdown ends.
	/// </summary>
	public static bool isRefreshTicket;
	/// <summary>
	/// Stage shown, 1 to 4, or -1 after the page is disabled.
	/// </summary>
	public static int selectType = -1;
	const int repeateTime = 3;
	/// <summary>
	/// Pair index last passed to HandleClickItem or SetRightPanel; BetUpdate replays it.
	/// </summary>
	int selectItem;
	/// <summary>
	/// Position of the local player in matchPlayer, or -1 when absent.
	/// </summary>
	int myIndex = -1;
	ArenaTourItem lastItem;
	/// <summary>
	/// Parent positions per layout row: row 0 for stage 1 (four pairs), row 1 for stage 2 (two
	/// pairs), row 2 for stage 3 (one pair). RefreshMatch picks a column for every second shown
	/// item.
	/// </summary>
	Vector3[,] vPos = new Vector3[,] {
		{new Vector3(0,2.77f,0),new Vector3(0,-220.4f,0),new Vector3(0,-370.9f,0),new Vector3(0,-600,0)},
		{new Vector3(0,-220.4f,0),new Vector3(0,-370.9f,0),Vector3.zero,Vector3.zero},
		{new Vector3(0,-300,0),new Vector3(0,-300,0),Vector3.zero,Vector3.zero}
	};
	private GameObject[] battleTips = new GameObject[4];


	void Awake(){
		totoalMatacItem = transform.FindChild ("totalItem").GetComponent<ArenaTourItem> ();
		for (int i = 0; i < battleType.Length; i++) {
			battleTips [i] = battleType [i].transform.FindChild ("tip").gameObject;
		}
	}

	void Start () {
		for (int i  = 0; i < battleType.Length; i++) {
			UIEventListener.Get(battleType [i].gameObject).onClick = ClickTitle;
		}
		UIEventListener.Get (transform.FindChild ("Reward/CompitorReward/startBtn").gameObject).onClick = ClickStartBtn;
	}
	void OnDisable () {
		// Stops the repeating ticket check and resets the static state, so the next open starts
		// again from GetBattleState.
		CancelInvoke ("UpdateAllTicket");
		isRefreshTicket = false;
		lastItem = null;
		selectType = -1;
	}

	#region 页面刷新数据
	public override void InitPage () {
		UIManager.instance.hallView.BackBtn.SetActive (true);
		// Stops any running countdown before ShowBattleTime starts a new one.
		StopAllCoroutines ();
		battleTimeL.gameObject.SetActive (false);
		starTimeL.gameObject.SetActive (true);
		SetBattleState ();
		CheckPlayerType ();
		ShowBattleTime ();
		succList.Clear ();
		ShowMatchInfo (selectType);
		SetRightPanel ();
		UpdateTicket ();
	}
	public Dictionary<string,PlayerBetInfo> succList = new Dictionary<string, PlayerBetInfo>();

	/// <summary>
	/// Replays the last selection with no new item, so the current selection flag is kept, then
	/// redraws the matches and the ticket.
	/// </summary>
	public void BetUpdate () {
		HandleClickItem (selectItem,null);
		ShowMatchInfo (selectType);
		UpdateTicket ();
	}

	/// <summary>
	/// 刷新门票
	/// </summary>
	public void UpdateTicket () {
		// Competitors and viewers of a past stage get no ticket count.
		if (IsCompetitor || isHistory) {
			leftTicketL.gameObject.SetActive (false);
		} else {
			leftTicketL.gameObject.SetActive (true);
			leftTicketL.text = GameManager.Tournament.leftTicket.ToString ();
		}
	}

	//更新历史面板上对应比赛的门票
	void UpdateAllTicket () {
		// Raises the flag only while the shown stage is the running one. Once no stage runs, the
		// repeat cancels itself.
		if (GameManager.Tournament.currentType != 0 && selectType == GameManager.Tournament.currentType) {
			isRefreshTicket = true;
		} else {
			if (GameManager.Tournament.currentType == 0) {
				CancelInvoke ("UpdateAllTicket");
			}
		}
	}

	/// <summary>
	/// true restarts the repeat, first after three seconds and then every three; false only cancels
	/// it.
	/// </summary>
	void RepeateUpdateTicket (bool isCancel) {
		if (isCancel) {
			CancelInvoke ("UpdateAllTicket");
			InvokeRepeating ("UpdateAllTicket", repeateTime, repeateTime);
		} else {
			CancelInvoke ("UpdateAllTicket");
			Debug.Log ("cane22");
		}
	}
	#endregion

	#region 数据处理与请求

	void SetBattleState () {
		selectType = GetBattleState ();
		lastItem = null;
		int tState = GameManager.Tournament.currentType;
		// Example: with 8 players the shown stage is 2. If the running stage is 3, then 2 < 3, so
		// the page is history.
		if (selectType < tState || tState == 0 || GameManager.Tournament.battleOver == 1) {
			isHistory = true;
			starTimeL.gameObject.SetActive (false);
			// When the battle is over, the ticket check keeps running. Otherwise the tip 6044 is
			// shown and the check stops.
			if (GameManager.Tournament.battleOver == 1) {
				battleTIp.gameObject.SetActive (false);
				RepeateUpdateTicket (true);
			} else {
				battleTIp.text = XMLManager.GetContentDSTplt (6044);
				battleTIp.gameObject.SetActive (true);
				RepeateUpdateTicket (false);
			}
		} else {
			isHistory = false;
			RepeateUpdateTicket (true);
		}
		for (int i = 0; i < battleType.Length; i++) {
			// Marks the running stage's tip and disables the shown stage's button so it cannot be
			// picked again.
			if (i == tState - 1) {
				battleTips [i].gameObject.SetActive (true);
			} else {
				battleTips [i].gameObject.SetActive (false);
			}
			if (i == selectType - 1) {
				battleType [i].GetComponent<UIButton> ().isEnabled = false;
			} else {
				battleType [i].GetComponent<UIButton> ().isEnabled = true;
			}
		}
		GameManager.arenaData.isPlayBack = false;
	}
	//获取当前比赛选择状态
	int GetBattleState () {
        
		// Remaining players give the stage: 16, 8, 4 and 2 map to 1 to 4. Any other count falls
		// back to stage 1.
		if (GameManager.Tournament.matchPlayer.Count == 16) {
			return 1;
		} else if (GameManager.Tournament.matchPlayer.Count == 8) {
			return 2;
		} else if (GameManager.Tournament.matchPlayer.Count == 4) {
			return 3;
		} else if (GameManager.Tournament.matchPlayer.Count == 2) {
			return 4;
		} else {
			return 1;
		}
	}
	/// <summary>
	/// 获取比赛的时间
	/// </summary>
	void ShowBattleTime () {
		string tTime = MyTool.GetSystemTime (GameManager.Tournament.startTime, 2);
		// Drops the first and last characters of the formatted start time.
		tTime = tTime.Substring (1, tTime.Length - 2);

		starTimeL.text  = tTime;
		// A countdown runs only while a stage is current. The left-time label shows only when that
		// stage is the one shown.
		if (GameManager.Tournament.currentType != 0) {
			if (GameManager.Tournament.currentType == selectType) {
				leftTimeL.gameObject.SetActive (true);
				battleTIp.gameObject.SetActive (false);		
			} else {
				leftTimeL.gameObject.SetActive (false);
				battleTIp.gameObject.SetActive (true);
			}
			StartCoroutine (CountDown ());  
		} else {
			leftTimeL.gameObject.SetActive (false);
		}
	}
	//获取玩家名并显示
	void ShowMatchInfo (int tType) {
		// Values outside 1 to 4 draw nothing. Stage 4 hides every pair item and shows the final
		// item for pair 0.
		switch (tType) {
		case 1:
			RefreshMatch (0, 0);
			break;
		case 2:
			RefreshMatch (2, 1);
			break;
		case 3:
			RefreshMatch (2, 2, 2);
			break;
		case 4:
			RefreshMatch (8, 3, 0);
			totoalMatacItem.gameObject.SetActive (true);
			totoalMatacItem.Init (0, IsCompetitor, this);
			break;
		}
		// Restores the selection flag on the item picked before the redraw.
		if (lastItem != null) {
			lastItem.OpenSelectFlag (true);
		}
	}
	/// <summary>
	/// Shows items from startIndex up to Count minus startIndex minus endIndex, and hides the rest
	/// of the first eight. With eight items, stage 1 shows 0 to 7, stage 2 shows 2 to 5 and stage 3
	/// shows 2 and 3. Each shown item gets pair start 0, 2, 4 and so on into matchPlayer.
	/// </summary>
	void RefreshMatch (int startIndex, int tType, int endIndex = 0) {
		int summyIndex = 0;
		int allTypeNum = allMatchItem.Count - startIndex - endIndex;
		totoalMatacItem.gameObject.SetActive (false);
		int j = 0;
		for (int i = 0; i < 8; i++) {
			if (i < startIndex) {
				allMatchItem [i].gameObject.SetActive (false);
			} else if (i < allTypeNum) {
				// Every second shown item moves its parent; for stage 2, items 2 and 4 go to
				// vPos[1,0] and vPos[1,1]. vPos has no row 3, so the stage 4 case skips
				// positioning.
				if (j % 2 == 0 && tType != 3) {
					allMatchItem [i].transform.parent.localPosition = vPos [tType, j / 2];
				}
				j++;
				allMatchItem [i].gameObject.SetActive (true);
				allMatchItem [i].Init (summyIndex, IsCompetitor, this);
				summyIndex += 2;
			} else {
				allMatchItem [i].gameObject.SetActive (false);
			}
		}
	}
	#endregion

	#region 消息处理事件
	public override void RefreshPage (params object[] args) {
		// Only a first argument of 0 redraws.
		int tState = (int)args [0];
		if (tState == 0) {
			ShowMatchInfo (selectType);
		}
	}

	/// <summary>
	/// 处理赛程点击事件的页面关联处理
	/// </summary>
	public void HandleClickItem (int tIndex, ArenaTourItem tLastItem) {
		// A negative index only hides the bet detail.
		if (tIndex < 0) {
			betDetailView.gameObject.SetActive (false);
			return;
		}
		selectItem = tIndex;
		// The old flag is cleared only when a new item comes in; a null item keeps the current
		// selection.
		if (lastItem != null && tLastItem != null) {
			lastItem.OpenSelectFlag (false);
		}
		if (tLastItem != null) {
			lastItem = tLastItem;
		}
		// Before any stage runs, nothing more happens.
		if (GameManager.Tournament.currentType == 0) {//淘汰赛没开始
			return;
		} else {
			if (!IsCompetitor && !isHistory) {
				betDetailView.gameObject.SetActive (true);
				betDetailView.Init (tIndex);
			}
			// The ticket check keeps running for the current stage or after the battle is over,
			// and stops for other past stages.
			if (!isHistory || GameManager.Tournament.battleOver == 1) {
				RepeateUpdateTicket (true);
			} else {
				RepeateUpdateTicket (false);
			}
		}
	}
	/// <summary>
	/// 处理观战播放事件
	/// </summary>
	public void HandlePlayBack () {
		int tIndex = -1;
		if (lastItem == null) {
			UIManager.instance.CreateFlyText (XMLManager.GetContentDSTplt (6045));
			return;
		} else {
			// startIndex is the first of the pair in matchPlayer; the pair is tIndex and tIndex +
			// 1.
			tIndex = lastItem.startIndex;
			//目标应该观看战局，参战的方式有三种，轮空，没参战，参战
			if (GameManager.Tournament.matchPlayer [tIndex].isWaiver == 1 && GameManager.Tournament.matchPlayer [tIndex + 1].isWaiver != 1) {
				UIManager.instance.CreateFlyText (GameManager.Tournament.matchPlayer [tIndex].name + XMLManager.GetContentDSTplt (6208));
			} else if (GameManager.Tournament.matchPlayer [tIndex].isWaiver != 1 && GameManager.Tournament.matchPlayer [tIndex + 1].isWaiver == 1) {
				UIManager.instance.CreateFlyText (GameManager.Tournament.matchPlayer [tIndex + 1].name + XMLManager.GetContentDSTplt (6209));
			} else if (GameManager.Tournament.matchPlayer [tIndex].isWaiver == 1 && GameManager.Tournament.matchPlayer [tIndex + 1].isWaiver == 1) {
				string tName = string.Empty;
				if (GameManager.Tournament.matchPlayer [tIndex].state == 1) {
					tName = GameManager.Tournament.matchPlayer [tIndex].name;
				} else {
					tName = GameManager.Tournament.matchPlayer [tIndex + 1].name;
				}
				UIManager.instance.CreateFlyText (XMLManager.GetContentDSTplt (6210) + tName + XMLManager.GetContentDSTplt (6046));
			} else {
				TcpSend.ReqGetArenaBattleData (selectType, GameManager.Tournament.matchPlayer [tIndex].group);
			}
		}
	}
	/// <summary>
	/// 设置右边面板的面板
	/// </summary>
	void SetRightPanel (int tIndex = -1) {
        
		// InitPage passes -1, so no bet detail opens.
		selectItem = tIndex;
        
		betDetailView.gameObject.SetActive (false);
		tourRewardView.CloseAll ();
		// Competitors in the list see their result (state 1 counts as a win) for a past stage, or
		// the ready view otherwise. Competitors not in the list see a no-entry tip, plus a watch
		// option for a past stage. Others see the bet result for a past stage, or the bet detail
		// when an index is given.
		if (IsCompetitor) {
			if (myIndex != -1) {
				if (isHistory) {
					//历史
					int tState = 0;
					foreach (var item in GameManager.Tournament.matchPlayer) {
						if (item.playerId == GameManager.uInfo.playerId) {
							tState = item.state;
							break;
						}
					}
					tourRewardView.SetPlayerResult (tState == 1 ? true : false, selectType, this);
				} else {
					tourRewardView.SetPlayerReady (GameManager.Tournament.currentType, this);
				}
			} else {
				tourRewardView.CloseAll ();
				tourRewardView.SetNoEnterTIp ();
				if (isHistory) {
					tourRewardView.setPlayerWatch (this);
				}
			}
		} else {
			if (isHistory) {
				tourRewardView.SetBetResult (this);
			} else {
				if (tIndex != -1) {
					betDetailView.gameObject.SetActive (true);
					betDetailView.Init (tIndex);
				}
			}
		}
	}

	void ClickStartBtn (GameObject obj) {
		TcpSend.ReqReadyArenaMatch (0);
	}
	/// <summary>
	/// 进入比赛时候要考虑当前的淘汰赛的状态与选择的赛制一致
	/// </summary>
	/// <param name="obj">Object.</param>
	void ClickTitle (GameObject obj) {
		// Button names must be stage numbers, since int.Parse throws on any other name. Stages
		// after the running one are refused with a tip.
		int index = int.Parse (obj.name);
		if (GameManager.Tournament.currentType < index && GameManager.Tournament.currentType != 0) {
            
			UIManager.instance.CreateFlyText (XMLManager.GetContentDSTplt (6047));
		} else {
			RepeateUpdateTicket (false);
			isRefreshTicket = false;
		}
	}
	/// <summary>
	/// 检测玩家身份并做相应的处理
	/// </summary>
	bool CheckPlayerType () {
		// Also recomputes myIndex on each call; the first matching player wins.
		IsCompetitor = GameManager.Tournament.compititor == 0 ? false : true;
		myIndex = -1;
		for (int i = 0; i < GameManager.Tournament.matchPlayer.Count; i++) {
			if (GameManager.uInfo.playerId == GameManager.Tournament.matchPlayer [i].playerId) {
				myIndex = i;
				break;
			}
		}
		return IsCompetitor;
	}
	#endregion
	#region 协成处理
	IEnumerator CountDown () {
		// mleftTime is start time minus current time. Example: a start 100 s ahead gives 100
		// seconds, counted down frame by frame. Both times are read once, so the count then
		// follows Time.deltaTime only.
		int useTime = (int)(GameManager.Tournament.sysCurTime - GameManager.Tournament.startTime);
		float mleftTime = 0 - useTime;
		// Already started and still within the configured rest interval: show the tip unless the
		// battle is over.
		if (mleftTime <= 0 && Mathf.Abs (mleftTime) <= XMLManager.GetBaseConfigDSTplt ("knockoutRestIntervals").config_value [0]) {
			if (GameManager.Tournament.battleOver != 1) {
				battleTIp.gameObject.SetActive (true);
			}
		} else {
			if (selectType == GameManager.Tournament.currentType && GameManager.Tournament.currentType != 0 || GameManager.Tournament.currentType == 0) {
				battleTIp.gameObject.SetActive (false);
			}
		}
		for (float i = mleftTime; i > 0; i -= Time.deltaTime) {
			string ss = MyTool.TimeFormat ((int)i, 2);
			leftTimeL.text = ss;
			yield return i;
		}
		// Once the start time passes, shows text 6048, hides the bet button and runs the battle
		// countdown.
		leftTimeL.text = XMLManager.GetContentDSTplt (6048);
		betDetailView.HideBetBtn ();
		yield return StartCoroutine (RefreshCountDown ());
	}
	IEnumerator RefreshCountDown () {
		bool isSend = false;
		battleTimeL.gameObject.SetActive (true);
		starTimeL.gameObject.SetActive (false);
		if (selectType != GameManager.Tournament.currentType) {
			battleTIp.gameObject.SetActive (false);
		}
		// Counts 180 seconds from the start. Example: 30 s after the start leaves 150. At 0 the
		// ticket flag is cleared and the loop ends.
		int overLeftTime = 180 - (int)Mathf.Abs (GameManager.Tournament.sysCurTime - GameManager.Tournament.startTime);
		for (float i = overLeftTime; i >= 0 && !isSend; i -= Time.deltaTime) {
			if ((int)i <= 0) {
				isRefreshTicket = false;
				isSend = true;
			}
			battleTimeL.text = MyTool.TimeFormat ((int)i, 2);
			yield return i;
		}
	}
	#endregion

}
