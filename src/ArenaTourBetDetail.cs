/*
 * Shows the betting panel for one tournament pairing. Init reads two adjacent entries of
 * GameManager.Tournament.matchPlayer and the local player's bet on each, then SetBetDetailBtn
 * decides for each side whether its button is clickable and what it shows. A side with no bet yet
 * can take a first bet while tickets remain, and a side already bet on can be raised until betMax
 * raises, with each raise priced from the betCost table. ClickBetBtn turns a click into a bet
 * request, a fly-text refusal or a recharge prompt, and tapping a player icon opens the shared
 * ArenaPlayerDetail popup.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ArenaTourBetDetail : MonoBehaviour
{
	public ArenaPlayerDetail playerDetatiView;


	public UILabel player1Name;
	public UILabel player1Lv;
	public UILabel player1Vip;
	public UISprite player1Icon;
	public UILabel player1Des;

	private UILabel player1BtnLab;
	private UILabel player1AddLab;

	/// <summary>
	/// isBet1 and isBet2 are true exactly when Init found pInfo1 and pInfo2, so code that checks
	/// the flag before reading myAddTicket never meets null.
	/// </summary>
	private bool isBet1 = false;
	private bool isBet2 = false;
	
	public UILabel player2Name;
	public UILabel player2Lv;
	public UILabel player2Vip;
	public UISprite player2Icon;
	public UILabel player2Des;

	private UILabel player2BtnLab;
	private UILabel player2AddLab;

	private UISprite player1BtnBg;
	private UISprite player2BtnBg;

	/// <summary>
	/// Holds the price of the next raise, indexed by the number of raises already made; after two
	/// raises the next one costs betCost[2]. It is loaded in Awake from the base config.
	/// </summary>
	List<int> betCost = new List<int>();
	private MatchPlayerInfo matchInfo1;
	private MatchPlayerInfo matchInfo2;
	private PlayerBetInfo pInfo1;
	private PlayerBetInfo pInfo2;
	/// <summary>
	/// The maximum number of raises per side, taken from the first value of its config entry.
	/// </summary>
	private int betMax;

	void Awake()
	{
		betCost = XMLManager.GetBaseConfigDSTplt("petDoubleCost").config_value;
		betMax = XMLManager.GetBaseConfigDSTplt("petDoubleMax").config_value[0];
		
		// The buttons are named "0" and "1", and ClickBetBtn parses those names to tell the sides
		// apart.
		player1BtnBg = transform.FindChild("player1/0").GetComponent<UISprite>();
		player2BtnBg = transform.FindChild("player2/1").GetComponent<UISprite>();
		player1BtnLab = transform.FindChild("player1/0/none").GetComponent<UILabel>();
		player2BtnLab = transform.FindChild("player2/1/none").GetComponent<UILabel>();

		player1AddLab = transform.FindChild("player1/0/num").GetComponent<UILabel>();
		player2AddLab = transform.FindChild("player2/1/num").GetComponent<UILabel>();
	}

	void Start()
	{
		UIEventListener.Get(player1BtnBg.gameObject).onClick = ClickBetBtn;
		UIEventListener.Get(player2BtnBg.gameObject).onClick = ClickBetBtn;
		UIEventListener.Get(player1Icon.gameObject).onClick = ShowPlayerInfo;
		UIEventListener.Get(player2Icon.gameObject).onClick = ShowPlayerInfo;
	}

	void OnEnable()
	{
		// The detail popup starts hidden each time this panel opens.
		playerDetatiView.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// These flags are set only by SetBetDetailBtn and cleared by HideBetBtn. A click on a side
	/// whose flag is false never sends a request.
	/// </summary>
	bool canClick1 = false;
	bool canClick2 = false;

	private void ClickBetBtn(GameObject obj)
	{
		int index = int.Parse(obj.name);
		if(index == 0)
		{
			if(!canClick1)
			{
				// The refusal message depends on why the button is off: raises at betMax is
				// checked first, then no tickets left. If neither holds, no message is shown.
				if(pInfo1 != null && pInfo1.myAddTicket >= betMax)
				{
					UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1514));
				}
				else if(GameManager.Tournament.leftTicket <= 0)
				{
					UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1516));
				}
				return;
			}
			
			// A raise costing more diamonds than the player has opens a two-button tip whose
			// confirm switches to the recharge panel. The tip is created from the pool once and
			// reused through UIManager.showTip.
			if(isBet1 && betCost[pInfo1.myAddTicket] > GameManager.uInfo.diamond)
			{
				if(UIManager.showTip == null)
				{
					UIManager.showTip = PoolManager.instrance.GetResource("UI_TipTwoBtn", transform.parent, LayerMask.NameToLayer("UI"));
				}
				
				string strTip = XMLManager.GetContentDSTplt(1163);
				UIManager.showTip.GetComponent<TwoButtonTip>().SetShowData(strTip, () => {
					UIManager.instance.SetState(UIState.UI_RechargePanel, false);
					
					if(UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
						UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
				}, XMLManager.GetContentDSTplt(6049), string.Empty,string.Empty, true);
			}
			else
			{
				// The first argument is 1 for a raise on an existing bet and 0 for a first bet.
				// The logged raise count is the raise about to be made, so it is 3 after two
				// raises.
				TcpSend.ReqReadyArenaMatchBet((isBet1 ? 1 : 0), matchInfo1.playerId);
				if (isBet1)
				{
					TalkingDataManager.instance.CustomEvent("争霸赛加注", new string[] { "加注次数#" + (pInfo1.myAddTicket + 1) });
				}	
			}
		}
		else
		{
			// This branch mirrors the first side using pInfo2, matchInfo2 and a different tip
			// button text.
			if(!canClick2)
			{
				if(pInfo2 != null && pInfo2.myAddTicket >= betMax)
				{
					UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1514));
				}
				else if(GameManager.Tournament.leftTicket <= 0)
				{
					UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1516));
				}
				return;
			}
			
			if(isBet2 && betCost[pInfo2.myAddTicket] > GameManager.uInfo.diamond)
			{
				if(UIManager.showTip == null)
				{
					UIManager.showTip = PoolManager.instrance.GetResource("UI_TipTwoBtn", transform.parent, LayerMask.NameToLayer("UI"));
				}
				
				string strTip = XMLManager.GetContentDSTplt(1163);
				UIManager.showTip.GetComponent<TwoButtonTip>().SetShowData(strTip, () => {
					UIManager.instance.SetState(UIState.UI_RechargePanel, false);
					
					if(UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
						UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
				}, XMLManager.GetContentDSTplt(6050), string.Empty,string.Empty, true);
			}
			else
			{
				TcpSend.ReqReadyArenaMatchBet((isBet2 ? 1 : 0), matchInfo2.playerId);
				if (isBet2)
				{
					TalkingDataManager.instance.CustomEvent("争霸赛加注", new string[] { "加注次数#" + (pInfo2.myAddTicket + 1) });
				}
			}
			
		}
	}

	public void Init(int tIndex)
	{
		// tIndex must point at the first player of a pair, because tIndex + 1 is read as the
		// opponent and must lie within matchPlayer.
		matchInfo1 = GameManager.Tournament.matchPlayer[tIndex];
		matchInfo2 = GameManager.Tournament.matchPlayer[tIndex + 1];

		pInfo1 = null;
		pInfo2 = null;
		isBet1 = false;
		isBet2 = false;
		
		// Every bet entry is checked against both players, and if several entries match the same
		// player, the last one wins.
		for(int k = 0; k < GameManager.Tournament.betInfos.Count; k++)
		{
			if(matchInfo1.playerId == GameManager.Tournament.betInfos[k].betPlayerId)
			{
				pInfo1 = GameManager.Tournament.betInfos[k];
				isBet1 = true;
			}
			
			if(matchInfo2.playerId == GameManager.Tournament.betInfos[k].betPlayerId)
			{
				pInfo2 = GameManager.Tournament.betInfos[k];
				isBet2 = true;
			}
		}


		player1Name.text = matchInfo1.name;
		player1Lv.text = matchInfo1.lv.ToString();
		player1Vip.text = (matchInfo1.vipLv > 0) ? "[ffff00]VIP" + matchInfo1.vipLv : string.Empty;
		player1Icon.spriteName = matchInfo1.icon;
		string ticket = "0", add = "0";
		if(pInfo1 != null)
		{
			ticket = pInfo1.myTicket.ToString();
			add = pInfo1.myAddTicket.ToString();
		}
		// A side without a bet shows 0 tickets and 0 raises alongside betMax.
		player1Des.text = string.Format(XMLManager.GetContentDSTplt(6211), ticket, add, betMax);

		player2Name.text = GameManager.Tournament.matchPlayer[tIndex+1].name;
		player2Lv.text = GameManager.Tournament.matchPlayer[tIndex+1].lv.ToString();
		player2Vip.text = (GameManager.Tournament.matchPlayer[tIndex+1].vipLv > 0) ?
			"[ffff00]VIP" + GameManager.Tournament.matchPlayer[tIndex+1].vipLv : string.Empty;
		player2Icon.spriteName = GameManager.Tournament.matchPlayer[tIndex+1].icon;
		ticket = "0";
		add = "0";
		if(pInfo2 != null)
		{
			ticket = pInfo2.myTicket.ToString();
			add = pInfo2.myAddTicket.ToString();
		}
		player2Des.text = string.Format(XMLManager.GetContentDSTplt(6212), ticket, add, betMax);

		SetBetDetailBtn(pInfo1, pInfo2);
	}
	
	public void HideBetBtn()
	{
		// Turns both buttons off regardless of bet state until SetBetDetailBtn runs again.
		canClick1 = false;
		canClick2 = false;

		player1BtnBg.color = Color.black;
		player2BtnBg.color = Color.black;
	}

	private void SetBetDetailBtn(PlayerBetInfo pInfo1, PlayerBetInfo pInfo2)
	{
		canClick1 = false;
		canClick2 = false;
		player1AddLab.gameObject.SetActive(false);
		player2AddLab.gameObject.SetActive(false);

		string ss = XMLManager.GetContentDSTplt(6051);
		player1BtnLab.text = ss;
		player2BtnLab.text = ss;

		if(isBet1)
		{
			player1BtnBg.color = Color.white;
			// While raises remain, the button shows the next raise price; for example, with betMax
			// 5 and 4 raises made it shows betCost[4]. At betMax the button turns black, shows the
			// max text and stays unclickable.
			if(pInfo1.myAddTicket < betMax)
			{
				player1AddLab.text = betCost[pInfo1.myAddTicket].ToString();
				player1AddLab.gameObject.SetActive(true);
				player1BtnLab.gameObject.SetActive(false);
				canClick1 = true;
			}
			else
			{
				player1BtnBg.color = Color.black;
				player1BtnLab.gameObject.SetActive(true);
				player1BtnLab.text = XMLManager.GetContentDSTplt(6052);
			}
		}
		else
		{
			player1BtnLab.gameObject.SetActive(true);
			// Without a bet, a side is clickable only while tournament tickets remain.
			if(GameManager.Tournament.leftTicket > 0)
			{
				player1BtnBg.color = Color.white;
				canClick1 = true;
			}
			else
			{
				player1BtnBg.color = Color.black;
			}
		}

		if(isBet2)
		{
			player2BtnBg.color = Color.white;
			if(pInfo2.myAddTicket < betMax)
			{
				player2AddLab.text = betCost[pInfo2.myAddTicket].ToString();
				player2AddLab.gameObject.SetActive(true);
				player2BtnLab.gameObject.SetActive(false);
				canClick2 = true;
			}
			else
			{
				player2BtnBg.color = Color.black;
				player2BtnLab.gameObject.SetActive(true);
				player2BtnLab.text = XMLManager.GetContentDSTplt(6053);
			}
		}
		else
		{
			player2BtnLab.gameObject.SetActive(true);
			if(GameManager.Tournament.leftTicket > 0)
			{
				player2BtnBg.color = Color.white;
				canClick2 = true;
			}
			else
			{
				player2BtnBg.color = Color.black;
			}
		}
	}

	void ShowPlayerInfo(GameObject obj)
	{
		playerDetatiView.gameObject.SetActive(true);

		// The icon's parent name decides the side: a name containing "1" selects the first player,
		// and any other name selects the second.
		MatchPlayerInfo matchInfo = (obj.transform.parent.name.Contains("1")) ? matchInfo1 : matchInfo2;

		playerDetatiView.ShowPlayerDetail(matchInfo);
	}
}
