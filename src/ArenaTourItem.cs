/*
 * Shows one bracket row of an arena tournament: the two entrants at startIndex and startIndex + 1
 * in GameManager.Tournament.matchPlayer, their names and vote percentages. Init sets the row's
 * background and each side's look, based on whether the local player is one of the pair or has bet
 * on one of them. SetItem then writes each side's labels. For bet-on entrants with state 1,
 * SetItem adds their bet to the owning ArenaPlayCheck's succList. Clicking the background reports
 * startIndex to that ArenaPlayCheck and shows the selection frame.
 */
using UnityEngine;

public class ArenaTourItem : MonoBehaviour {
	UILabel player1Text;
	UILabel player2Text;
	UILabel vsFlag;
	UILabel player2BackName;
	UISprite betFlag;
	UISprite mSprite;
	UISprite mBg;
	ArenaPlayCheck mCheckView;

	GameObject playBackBtn;

	GameObject selectFrame;
	[HideInInspector]
	public int startIndex;

	/// <summary>
	/// Percentage labels under player 1 and player 2, indexed by the same labType (0 or 1) that
	/// SetItem receives.
	/// </summary>
	UILabel[] ticketPerLab=new UILabel[2];
	/// <summary>
	/// Sum of both entrants' tickets. GetTicketCompare sets it, so it must run before SetItem,
	/// which divides by it.
	/// </summary>
	int totalTicket;
	/// <summary>
	/// Percentage already written for the first side; the second side shows 100 minus it, so the
	/// two sides add up to 100.
	/// </summary>
	float oneTicketPer;
	UISprite[] resultSp=new UISprite[2];

	/// <summary>
	/// Sprite names for the row background: rows are reset to blackBg in Init and switched to
	/// blueBg when the local player is in the pair.
	/// </summary>
	string blackBg="arenaTour_other_back";
	string blueBg="arenaTour_my_back";

	/// <summary>
	/// How one side is shown: the local player's own match, an entrant someone in betInfos bet on
	/// (yellow percentage), or plain.
	/// </summary>
	enum TourType {
		competitor = 0,
		beBet = 1,
		normal = 2,
	}

	/// <summary>
	/// Looks up the child widgets by fixed hierarchy paths, so renaming children in the prefab
	/// breaks these lookups. It also hooks the background click.
	/// </summary>
	void Awake(){
		resultSp[0] = transform.FindChild ("result").GetComponent<UISprite> ();
		resultSp [1] = transform.FindChild ("result2").GetComponent<UISprite> ();
		mSprite = transform.FindChild ("bg").GetComponent<UISprite> ();
		betFlag = transform.GetComponent<UISprite> ();
		player1Text = transform.FindChild ("player1/player1").GetComponent<UILabel> ();
		player2Text = transform.FindChild ("player2/player2").GetComponent<UILabel> ();
		ticketPerLab[0]=transform.FindChild ("player1/ticketPer").GetComponent<UILabel>();
		ticketPerLab[1]=transform.FindChild ("player2/ticketPer").GetComponent<UILabel>();
		vsFlag = transform.FindChild ("Vs").GetComponent<UILabel> ();
		mBg = transform.FindChild ("bg").GetComponent<UISprite> ();

		selectFrame = transform.FindChild ("selectFlag").gameObject;

		UIEventListener.Get (mBg.gameObject).onClick = ClickItem;
	}
	// tIndex 匹配双方list中开始记录
	public void Init(int tIndex,bool isCompetitor,ArenaPlayCheck tView){
		// Rows can be reused, so the percentage, colour and background are reset before both sides
		// are set again.
		mCheckView = tView;
		startIndex = tIndex;
		oneTicketPer = 0;
		// Also fills totalTicket, which SetItem needs for the percentages.
		int tTicketCompare=GetTicketCompare ();
		mSprite.color = new Color (1f, 1f, 1f);
		mBg.spriteName = blackBg;

		// Competitor mode: the side whose playerId equals the local player's gets the competitor
		// look, and the other side is plain.
		if(isCompetitor){
			for (int n = 0; n < 2; n++) {
				if (GameManager.Tournament.matchPlayer [(tIndex + n)].playerId == GameManager.uInfo.playerId) {
					SetItem (GameManager.Tournament.matchPlayer [(tIndex + n)], TourType.competitor, n, tTicketCompare);
				} else {
					SetItem (GameManager.Tournament.matchPlayer [(tIndex + n)], TourType.normal, n, tTicketCompare);
				}
			}
		}else{
			for (int m = 0; m < 2; m++) {
				bool isBeBet=false;
				// Bet mode: a side counts as bet-on when any betInfos entry names its playerId.
				// The search stops at the first match.
				for (int i = 0; i < GameManager.Tournament.betInfos.Count; i++) {
					if (GameManager.Tournament.betInfos [i].betPlayerId == GameManager.Tournament.matchPlayer [(tIndex + m)].playerId) {
						isBeBet = true;
						break;
					}
				}

				if (isBeBet) {
					SetItem (GameManager.Tournament.matchPlayer [(tIndex + m)], TourType.beBet, m,tTicketCompare);
				} else {
					SetItem (GameManager.Tournament.matchPlayer [(tIndex + m)], TourType.normal, m,tTicketCompare);
				} 

							}

					}
	}
	// mInfo 匹配的双方数据类，tType 三种独立不同表现方式,labType主要加载显示那项可以salect，player1，player2
	void SetItem(MatchPlayerInfo mInfo,TourType tType,int labType,int ticketLarge){

		// The selection frame and this side's result sprite are hidden first, so a reused row
		// starts with neither shown.
		selectFrame.SetActive (false);

		resultSp [labType].gameObject.SetActive (false);
		UILabel tx=null;
		if (labType == 0) {
			tx= player1Text;
		}else{

			tx= player2Text;
		}
		string perColor=string.Empty;
		// "[ffff00]" is an NGUI colour tag put in front of the percentage text, turning a bet-on
		// entrant's percentage yellow.
		if (tType == TourType.beBet) {
			perColor="[ffff00]";
		}
		string tPer = string.Empty;
		// First side: share = ticket / total, rounded to two places, then turned into a whole
		// percent. Example: 25 of 100 tickets gives 0.25, then 25, shown as "25%".
		if (oneTicketPer == 0 && totalTicket != 0) {
			oneTicketPer = float.Parse (((float)mInfo.ticket / (float)totalTicket).ToString ("F2"));
			oneTicketPer = (int)(oneTicketPer * 100);
			tPer = oneTicketPer.ToString () + "%";
				}else if(totalTicket != 0 && totalTicket != 0){
			oneTicketPer = 100f - oneTicketPer;
			tPer=oneTicketPer.ToString()+"%";
		}
		// Live view shows names and percentages only. History view also shows the result sprite
		// for entrants whose state is 1.
		if (!mCheckView.isHistory) {
			tx.text = mInfo.name;
			ticketPerLab [labType].text = perColor + (totalTicket == 0 ? "0" : tPer);
			player2Text.gameObject.SetActive (true);
		} else {
			tx.text = mInfo.name;
			ticketPerLab [labType].text = perColor + (totalTicket == 0 ? "0" : tPer);
			resultSp [labType].gameObject.SetActive (mInfo.state == 1 ? true : false);
		}
		switch (tType) {
		case TourType.competitor:
			// Highlights the whole row because the local player is one of the pair.
			mBg.spriteName = blueBg;
				break;
		case TourType.beBet:
			// A bet-on entrant with state 1 is recorded in succList under its name, with the
			// matching bet info (or an empty PlayerBetInfo if none is found).
			// ArenaTourReward.SetBetResult later reads this list.
			foreach (MatchPlayerInfo playerInfo in GameManager.Tournament.matchPlayer) {
				if (playerInfo.playerId == mInfo.playerId && playerInfo.state == 1) {
					PlayerBetInfo tPInfo=new PlayerBetInfo();
					foreach (PlayerBetInfo betInfo in GameManager.Tournament.betInfos) {
						if (mInfo.playerId == betInfo.betPlayerId) {
							tPInfo = betInfo;
							break;
						}
					}
					// The key check keeps a name from being added twice when the same row is set
					// up again.
					if (!mCheckView.succList.ContainsKey (playerInfo.name)) {
						mCheckView.succList.Add (playerInfo.name, tPInfo);
					}
				}
			}
			break;
		case TourType.normal:
			break;
				default:
						break;
				}

	}
	/// <summary>
	/// Returns 0 if the first entrant has more tickets, 1 if the second does, and 2 on a tie. It
	/// needs startIndex + 1 to be a valid index in matchPlayer.
	/// </summary>
	int GetTicketCompare(){

		totalTicket = GameManager.Tournament.matchPlayer [startIndex].ticket + GameManager.Tournament.matchPlayer [startIndex + 1].ticket;
		if ((GameManager.Tournament.matchPlayer [startIndex].ticket) > GameManager.Tournament.matchPlayer [startIndex + 1].ticket) {
			return 0;
		}else if ((GameManager.Tournament.matchPlayer [startIndex].ticket) < GameManager.Tournament.matchPlayer [startIndex + 1].ticket) {
			return 1;
		}else{
			return 2;
				}
	}
	/// <summary>
	/// Maps the first entrant's state: 1 gives 0, 0 gives 2, and any other value gives 1.
	/// </summary>
	int GetWinCompare(){
		if (GameManager.Tournament.matchPlayer [startIndex].state == 1) {
			return 0;
				}else if (GameManager.Tournament.matchPlayer [startIndex].state == 0) {
			return 2;
		}else{
			return 1;
				}

	}

	/// <summary>
	/// Lets ArenaPlayCheck clear or set this row's selection frame, for example when another row is
	/// clicked.
	/// </summary>
	public void OpenSelectFlag(bool isOpen){
		selectFrame.SetActive (isOpen ? true : false);
	}
	/// <summary>
	/// Passes startIndex so the check view knows which pair was chosen, then marks this row as
	/// selected.
	/// </summary>
	void ClickItem(GameObject obj){
		mCheckView.HandleClickItem(startIndex,this);
		selectFrame.SetActive (true);
	}

	void ClickBackItem(GameObject obj){
	}
		}
