/*
 * Drives the arena pre-match ready screen: Init fills both player panels from
 * GameManager.againstInfo, starts a countdown to the match start, and sets the back button and
 * title by whether an opponent has joined. Awake caches the hero and army sprites and wires the
 * emotion and back buttons. OnEnable and OnDisable pair the subscription to the ready-quit
 * notification, and OnDisable also resets the back button so the next Init starts from a known
 * state. Emotion clicks go to the server when the cooldown allows and are otherwise shown only
 * locally. ShowEmotion and RefreshTicket map a player id to a panel side through isLeft.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class ArenaPlayReady : MonoBehaviour
{
	public UILabel[] nameLab;
	public UILabel[] lvLab;
	public UILabel[] vipLab;
	public UILabel[] ticketLab;
	public UILabel[] emotionLab;
	public UILabel leftTimeLab;
	public UISprite[] iconSp;

	public GameObject backBtn;

	/// <summary>
	/// Sprite grids indexed by side (0 or 1) and slot (0 to 2), looked up by child path in Awake;
	/// for example, heroSp[1, 0] comes from "Player2/hero1".
	/// </summary>
	private UISprite[,] heroSp = new UISprite[2, 3];
	private UISprite[,] armySp = new UISprite[2, 3];

	/// <summary>
	/// Set to true by Init and back to false when the object is disabled.
	/// </summary>
	public bool isReading = false;

	private UISprite player1EmoBg;

	void Awake()
	{
		for(int i = 0; i < 2; i++)
		{
			for(int m = 0; m < 3; m++)
			{
				string str_01 = "Player" + (i+1) + "/hero" + (m+1);

				UISprite temp_01 = transform.FindChild(str_01).GetComponent<UISprite>();
				heroSp[i, m] = temp_01;

				string str_02 = "Player" + (i+1) + "/army" + (m+1);
				
				armySp[i, m] = transform.FindChild(str_02).GetComponent<UISprite>();
			}
		}

		// Only the first side's emotion label has a background sprite, taken from its first child,
		// and ShowEmotion resizes it to fit the text.
		player1EmoBg = emotionLab[0].transform.GetChild(0).GetComponent<UISprite>();
		// Emotion buttons are children named "1" to "5", and SendEmotion parses that name as the
		// chat template id.
		for(int i = 0; i < 5; i++)
		{
			GameObject go = transform.FindChild("emotion/" + (i + 1)).gameObject;

			UIEventListener.Get(go).onClick = SendEmotion;
		}

		UIEventListener.Get(backBtn).onClick = BackToCheck;
	}

	void OnEnable()
	{
		NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ArenaReadyQuit), BattleOver);
	}

	void OnDisable()
	{
		isReading = false;
		backBtn.SetActive(false);
		backBtn.GetComponent<UISprite>().enabled = true;

		NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ArenaReadyQuit), BattleOver);
	}
	
	/// <summary>
	/// Time of the last emotion actually sent to the server. It starts at 0, so the first click
	/// sends once the interval has passed since startup.
	/// </summary>
	float lastSendTime = 0;

	private void SendEmotion(GameObject obj)
	{
		int id = int.Parse(obj.name);
		int otherId = -1;
		// The opponent is the first listed player whose id differs from the local one; the value
		// stays -1 when the local player is alone.
		foreach (AgainstPlayerDetailinfo item in GameManager.againstInfo.playerList)
		{
			if (item.playerId != GameManager.uInfo.playerId)
			{
				otherId = item.playerId;
				break;
			}
		}
		// One of four lines of the chosen template is picked at random, since the integer Range
		// excludes its upper bound and so gives 0 to 3.
		string content = XMLManager.GetArenaChatDs(id).content[UnityEngine.Random.Range(0, 4)];
		// Sending to the server needs both the cooldown to have passed and two players present.
		// Otherwise the line is shown only on the local side, with toId 0.
		if (Time.time - lastSendTime > GlobelManager.ARENA_CHAT_INTERVAL && GameManager.againstInfo.playerList.Count == 2)
		{
			TcpSend.ReqReadyArenaPlayerChat(GameManager.uInfo.playerId, otherId, content);
			lastSendTime = Time.time;
		}
		else
		{
			ShowEmotion(GameManager.uInfo.playerId, 0, content);
		}

	}

	public void ShowEmotion(int fromId, int toId, string content)
	{
		for (int i = 0; i < GameManager.againstInfo.playerList.Count; i++)
		{
			if (GameManager.againstInfo.playerList[i].playerId == fromId)
			{
				// An isLeft of 0 maps to the first panel and any other value to the second, which
				// matches how Init assigns sides by comparing isLeft with 0 and 1.
				int index = (GameManager.againstInfo.playerList[i].isLeft == 0) ? 0 : 1;
				emotionLab[index].text = content;
				if (index == 0)
				{
					// The bubble is 86 wider than the text; for example, a 120-wide label gives a
					// 206-wide background.
					player1EmoBg.width = emotionLab[index].width + 86;
				}
				emotionLab[index].gameObject.SetActive(true);
				break;
			}
		}
	}

	public void RefreshTicket(int play1, int ticket1, int play2, int ticket2)
	{
		int count = GameManager.againstInfo.playerList.Count;
		// Both ids are checked against every entry, so one pass can update either ticket or both,
		// and ids not in the list are skipped.
		for (int i = 0; i < count; i++)
		{
			if (GameManager.againstInfo.playerList[i].playerId == play1)
			{
				int index = (GameManager.againstInfo.playerList[i].isLeft == 0) ? 0 : 1;

				ticketLab[index].text = ticket1.ToString();
			}

			if (GameManager.againstInfo.playerList[i].playerId == play2)
			{
				int index = (GameManager.againstInfo.playerList[i].isLeft == 0) ? 0 : 1;
				
				ticketLab[index].text = ticket2.ToString();
			}
		}
	}

	void BackToCheck(GameObject obj)
	{
		// The match request with argument 1 is sent only while fewer than two players are present;
		// once the pair is full, the click does nothing.
		if(GameManager.againstInfo != null &&
		   GameManager.againstInfo.playerList.Count < 2)
		{
			TcpSend.ReqReadyArenaMatch(1);
		}
	}

	void BattleOver(params object[] args)
	{
		// The notification is handled only while this screen is shown in the tournament state, and
		// the message appears only when args[0] equals the local player's id.
		if(this.gameObject.activeSelf && UIManager.instance.uiState == UIState.UI_ArenaTournament)
		{
			ArenaPlayCheck.isRefreshTicket = false;
			int qId = (int)args[0];
			
			if(qId == GameManager.uInfo.playerId)
			{
				UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1513));
			}
		}
	}

	public void Init()
	{
		isReading = true;
		backBtn.SetActive(true);

		//刷新下时间
		int betLastTime = (int)(GameManager.againstInfo.startTime - GameManager.againstInfo.sysCurTime);
		// The value is clamped so a start time already past gives 0; for example, a start of 1000
		// and a current time of 940 give 60 seconds.
		betLastTime = (betLastTime < 0) ? 0 : betLastTime;
		leftTimeLab.text = MyTool.TimeFormat(betLastTime, 2);
		

		// StartCoroutine cannot run on an inactive object. StopAllCoroutines runs first so
		// repeated Init calls never leave two countdowns writing the same label.
		if(this.gameObject.activeSelf)
		{
			StopAllCoroutines();
			StartCoroutine(CountDown(betLastTime));
		}
		
		//备战变色
		if(GameManager.againstInfo.playerList.Count < 2)
		{
			backBtn.GetComponent<UISprite>().enabled = true;
			HallView.instance.SetUITitle(UIState.none);
		}
		else
		{
			HallView.instance.SetUITitle(UIState.UI_ArenaTournament);
			backBtn.GetComponent<UISprite>().enabled = false;
		}

		//底部条

		UIManager.instance.hallView.BackBtn.SetActive(false);

		int count = GameManager.againstInfo.playerList.Count;

		// Each side is filled from the entry whose isLeft equals the side index. A side with no
		// such entry shows "???" and hides all its hero and army slots.
		for (int i = 0; i < 2; i++)
		{
			bool hasData = false;

			for(int j = 0; j < count; j++)
			{
				if(GameManager.againstInfo.playerList[j].isLeft == i)
				{
					nameLab[i].text = GameManager.againstInfo.playerList[j].name;
					lvLab[i].text = "LV" + GameManager.againstInfo.playerList[j].lv;
					vipLab[i].text = "VIP" + GameManager.againstInfo.playerList[j].vip;
					ticketLab[i].text = GameManager.againstInfo.playerList[j].ticket.ToString();

					iconSp[i].spriteName = GameManager.againstInfo.playerList[j].icon;

					SetPlayerHero(GameManager.againstInfo.playerList[j].heroIdList, i);
					SetPlayerArmy(GameManager.againstInfo.playerList[j].armyIdList, i);

					hasData = true;
				}
			}

			if(!hasData)
			{
				nameLab[i].text = "???";
				lvLab[i].text = "???";
				vipLab[i].text = "???";
				ticketLab[i].text = "???";

				SetPlayerHero(null, i);
				SetPlayerArmy(null, i);
			}
		}

		
	}

	IEnumerator CountDown(float leftTime)
	{
		float mleftTime = leftTime;
		
		//以真正的时间来算
		for(float i = mleftTime; i > 0; i -= Time.deltaTime)
		{
			leftTimeLab.text = MyTool.TimeFormat((int)i, 2);
			yield return i;
		}
	}

	private void SetPlayerHero(List<int> idList, int tIndex)
	{
		// Up to three heads are shown. A null or short list hides the remaining slots, and ids
		// past the third are ignored.
		int count = (idList == null) ? 0 : idList.Count;

		for(int i = 0; i < 3; i++)
		{
			if(i < count)
			{
				heroSp[tIndex, i].enabled = true;

				heroSp[tIndex, i].spriteName = XMLManager.GetHeroTplt(idList[i]).head_pic;
			}
			else
			{
				heroSp[tIndex, i].enabled = false;
			}
		}
	}

	private void SetPlayerArmy(List<int> idList, int tIndex)
	{
		// Army slots follow the same rule as SetPlayerHero but read army templates.
		int count = (idList == null) ? 0 : idList.Count;
		
		for(int i = 0; i < 3; i++)
		{
			if(i < count)
			{
				armySp[tIndex, i].enabled = true;
				
				armySp[tIndex, i].spriteName = XMLManager.GetArmyTplt(idList[i]).head_pic;
			}
			else
			{
				armySp[tIndex, i].enabled = false;
			}
		}
	}
}
