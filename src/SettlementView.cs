/*
 * Shows the result of a battle in an instance from instanceDic or instanceEliteDic. Awake caches
 * panels, star sprites and buttons and wires their clicks. InitPage then fills the win panel
 * (replay and next-stage buttons, exp, gold, hero and item rewards) or the lose panel, hides all
 * stars and plays BattleSettlement3. Stars appear later: the Action_ShowStarEffect event,
 * registered in OnEnable, starts the StartDoEffects coroutine. m_canAgain, m_nextChapterId and
 * m_nextId carry InitPage's decisions to the button handlers. Each handler writes the next scene
 * choice into GameManager, requests Loading and returns this view to the pool.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SettlementView : View
{
	private Animation m_animation;

	private UITable m_heroParent;

	private UITable m_itemParent;

	private GameObject m_obj;

	private GameObject m_winPanel;

	private GameObject m_losePanel;

	private UITable m_btnTable;

	private UISprite m_AgainButton;

	private UISprite m_NextButton;

	private UILabel m_NextBtnLab;

	/// <summary>
	/// Chapter and instance the next button jumps to, set by InitPage on a win; m_nextId 0 means
	/// there is no next stage.
	/// </summary>
	private int m_nextChapterId;

	private int m_nextId;

	/// <summary>
	/// Whether DoAgain may re-enter the stage. It is false when no challenges remain or energy is
	/// too low, and RefreshTimes sets it back to true.
	/// </summary>
	private bool m_canAgain;

	private bool m_canNext;

	/// <summary>
	/// Hidden by CheckLevelUp.
	/// </summary>
	private GameObject m_effectMask;

	/// <summary>
	/// Three star sprites and their effect objects, indexed 0 to 2 and filled in Awake from Stars/i
	/// and EffectStars/i.
	/// </summary>
	private List<UISprite> m_star = new List<UISprite>();

	private List<GameObject> m_heroList = new List<GameObject>();

	private List<GameObject> m_effectStar = new List<GameObject>();

	private GameObject mGuideMask;

	private bool isOnClick;

	private GameObject m_backButton;

	/// <summary>
	/// Guide hand placed on the back button for instance 999998; DoEnterHall returns it to the
	/// pool.
	/// </summary>
	private GameObject m_handObj;

	/// <summary>
	/// Panel that DoAgain opens when an instance id ending in 0 has no challenges left.
	/// </summary>
	private GameObject m_SupplementChallegeTimesObj;

	public SettlementView()
	{
	}

	private void Awake()
	{
		this.m_animation = base.transform.FindChild("Panel").GetComponent<Animation>();
		this.m_itemParent = base.transform.FindChild("Panel/ItemPanel/Table").GetComponent<UITable>();
		this.m_heroParent = base.transform.FindChild("Panel/HeroPanel/Table").GetComponent<UITable>();
		this.m_winPanel = base.transform.FindChild("Panel").gameObject;
		this.m_losePanel = base.transform.FindChild("FailPanel").gameObject;
		this.m_SupplementChallegeTimesObj = base.transform.FindChild("Panel/SupplementChallegeTimes").gameObject;
		this.m_btnTable = base.transform.FindChild("Panel/BtnPanel").GetComponent<UITable>();
		this.m_AgainButton = this.m_btnTable.transform.FindChild("AgainButton").GetComponent<UISprite>();
		this.m_NextButton = this.m_btnTable.transform.FindChild("NextButton").GetComponent<UISprite>();
		this.m_NextBtnLab = this.m_NextButton.transform.FindChild("Label").GetComponent<UILabel>();
		this.m_effectMask = base.transform.FindChild("Panel/EffectMask").gameObject;
		// StartDoEffects indexes these lists from 0, so the star count it uses must stay within
		// these three entries.
		for (int i = 0; i < 3; i++)
		{
			this.m_star.Add(base.transform.FindChild("Panel/Stars/" + i).GetComponent<UISprite>());
			this.m_effectStar.Add(base.transform.FindChild("Panel/EffectStars/" + i).gameObject);
		}
		this.m_backButton = this.m_btnTable.transform.FindChild("BackButton").gameObject;
		UIEventListener.Get(this.m_backButton).onClick = new UIEventListener.VoidDelegate(this.DoEnterHall);
		UIEventListener.Get(this.m_AgainButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.DoAgain);
		UIEventListener.Get(this.m_NextButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.DoNextGround);
		UIEventListener.Get(base.transform.FindChild("FailPanel/ThirdPanel/AgainButton").gameObject).onClick = new UIEventListener.VoidDelegate(this.DoAgain);
		UIEventListener.Get(base.transform.FindChild("FailPanel/ThirdPanel/BackButton").gameObject).onClick = new UIEventListener.VoidDelegate(this.DoEnterHall);
		UIEventListener.Get(base.transform.FindChild("FailPanel/SecondPanel/0").gameObject).onClick = new UIEventListener.VoidDelegate(this.ClickRaiseHero);
		UIEventListener.Get(base.transform.FindChild("FailPanel/SecondPanel/1").gameObject).onClick = new UIEventListener.VoidDelegate(this.ClickRaiseArmy);
		UIEventListener.Get(base.transform.FindChild("FailPanel/SecondPanel/2").gameObject).onClick = new UIEventListener.VoidDelegate(this.ClickRaiseOtcSkill);
		UIEventListener.Get(base.transform.FindChild("FailPanel/SecondPanel/3").gameObject).onClick = new UIEventListener.VoidDelegate(this.ClickStrengEquip);
		UIEventListener.Get(base.transform.FindChild("FailPanel/SecondPanel/4").gameObject).onClick = new UIEventListener.VoidDelegate(this.ClickReembattle);
		// Both panels start hidden; InitPage shows the one that matches the battle result.
		this.m_winPanel.SetActive(false);
		this.m_losePanel.SetActive(false);
	}

	/// <summary>
	/// Hides the effect mask and shows a pending level-up only once, by clearing isShowLevelUp
	/// before showing it.
	/// </summary>
	private void CheckLevelUp()
	{
		this.m_effectMask.SetActive(false);
		if (GameManager.instrance.isShowLevelUp)
		{
			GameManager.instrance.isShowLevelUp = false;
			GameManager.instrance.ShowLevelUp();
		}
	}

	private void ClickRaiseArmy(GameObject obj)
	{
		GameManager.instrance.switchId = SwitchView.RaiseArmy;
		GameManager.instrance.JumpScene(GameState.Loading);
		// Each fail-panel handler reports a custom event with a fixed name and the instance id,
		// e.g. happenTime#1203.
		TalkingDataManager.instance.CustomEvent("提升小兵", new string[]
		{
			"happenTime#" + GameManager.instrance.instanceId
		});
		PoolManager.instrance.RecycleResource(base.gameObject, false);
	}

	private void ClickRaiseHero(GameObject obj)
	{
		GameManager.instrance.switchId = SwitchView.RaiseHero;
		GameManager.instrance.JumpScene(GameState.Loading);
		TalkingDataManager.instance.CustomEvent("提升英雄", new string[]
		{
			"happenTime#" + GameManager.instrance.instanceId
		});
		PoolManager.instrance.RecycleResource(base.gameObject, false);
	}

	private void ClickRaiseOtcSkill(GameObject obj)
	{
		GameManager.instrance.switchId = SwitchView.SkillPanel;
		GameManager.instrance.JumpScene(GameState.Loading);
		TalkingDataManager.instance.CustomEvent("提升技能", new string[]
		{
			"happenTime#" + GameManager.instrance.instanceId
		});
		PoolManager.instrance.RecycleResource(base.gameObject, false);
	}

	private void ClickReembattle(GameObject obj)
	{
		GameManager.instrance.switchId = SwitchView.eembattle;
		GameManager.instrance.JumpScene(GameState.Loading);
		TalkingDataManager.instance.CustomEvent("重新布阵", new string[]
		{
			"happenTime#" + GameManager.instrance.instanceId
		});
		PoolManager.instrance.RecycleResource(base.gameObject, false);
	}

	private void ClickStrengEquip(GameObject obj)
	{
		GameManager.instrance.switchId = SwitchView.StrengEquip;
		GameManager.instrance.JumpScene(GameState.Loading);
		TalkingDataManager.instance.CustomEvent("提升强化装备", new string[]
		{
			"happenTime#" + GameManager.instrance.instanceId
		});
		PoolManager.instrance.RecycleResource(base.gameObject, false);
	}

	private void DoAgain(GameObject btn)
	{
		// While a guide is open, only clicks on objects in the Guide layer get through.
		if (GuideManager.instance.m_OpenGuide && btn.layer != LayerMask.NameToLayer("Guide"))
		{
			return;
		}
		// Instance 999998 never replays from this button.
		if (GameManager.instrance.instanceId == 999998)
		{
			return;
		}
		// When replay is blocked, the player is told why and nothing else happens. With no
		// challenges left, an id ending in 0 (e.g. 1030) opens the supplement panel, and any other
		// id shows text 1238. With too little energy for deduct_py, text 1248 is shown.
		if (!this.m_canAgain)
		{
			InstacneInfo instacneInfo = null;
			if (GameManager.instanceDic.ContainsKey(GameManager.instrance.instanceId))
			{
				instacneInfo = GameManager.instanceDic[GameManager.instrance.instanceId];
			}
			else if (GameManager.instanceEliteDic.ContainsKey(GameManager.instrance.instanceId))
			{
				instacneInfo = GameManager.instanceEliteDic[GameManager.instrance.instanceId];
			}
			if (instacneInfo != null && instacneInfo.challengeTimes == 0)
			{
				if (GameManager.instrance.instanceId % 10 == 0)
				{
					this.m_SupplementChallegeTimesObj.SetActive(true);
					this.m_SupplementChallegeTimesObj.GetComponent<TweenScale>().ResetToBeginning();
					this.m_SupplementChallegeTimesObj.GetComponent<TweenScale>().PlayForward();
					this.m_SupplementChallegeTimesObj.GetComponent<View>().InitPage();
				}
				else
				{
					GuideManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1238));
				}
			}
			else if (GameManager.uInfo.enargy < XMLManager.GetbaseInstanceDSTplt(GameManager.instrance.instanceId).deduct_py)
			{
				GuideManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1248));
			}
			return;
		}
		// Replays PreInstanceId by sending the enter request from the Hall state. isWaitReceive is
		// cleared before the send and set after it.
		GameManager.instrance.instanceId = GameManager.instrance.PreInstanceId;
		GameManager.instrance.state = GameState.Hall;
		GameManager.instrance.isWaitReceive = false;
		TcpSend.RequestEnterPVE(GameManager.instrance.instanceId);
		GameManager.instrance.isWaitReceive = true;
		PoolManager.instrance.RecycleResource(base.gameObject, false);
	}

	private void DoEnterHall(GameObject btn)
	{
		// An open tip is closed first, and the click then carries on.
		if (null != UIManager.showTip)
		{
			GameManager.instrance.HideTip(ref UIManager.showTip);
		}
		else
		{
			this.isOnClick = true;
		}
		// On guide path 7 the click moves the guide on and is always accepted; otherwise an open
		// guide only accepts clicks from the Guide layer.
		if (GuideManager.instance.pathIndex == 7)
		{
			GuideManager.instance.DoNextSetp(null);
		}
		else if (GuideManager.instance.m_OpenGuide && btn.layer != LayerMask.NameToLayer("Guide"))
		{
			return;
		}
		// Instance 999998 goes to the hall view and also returns the guide hand created in
		// InitPage.
		if (GameManager.instrance.instanceId == 999998)
		{
			NGUITools.StopSound();
			GameManager.instrance.switchId = SwitchView.hall;
			GameManager.instrance.JumpScene(GameState.Loading);
			if (null != this.m_handObj)
			{
				PoolManager.instrance.RecycleResource(this.m_handObj, false);
			}
			PoolManager.instrance.RecycleResource(base.gameObject, false);
		}
		else
		{
			GameManager.instrance.switchId = SwitchView.None;
			GameManager.instrance.fightChoose = 1;
			GameManager.instrance.JumpScene(GameState.Loading);
			// Instance 999999 sets the level to 1 and switches the guide off entirely; any other
			// instance only closes the guide's click requirement.
			if (GameManager.instrance.instanceId == 999999)
			{
				GameManager.uInfo.level = 1;
				GuideManager.instance.SetMaskSwitch(false);
				GuideManager.instance.CloseTipObj(null);
				GuideManager.instance.canGuide = false;
				GuideManager.instance.OpenGuide = false;
			}
			else if (null != GuideManager.instance)
			{
				GuideManager.instance.CloseNeedClick();
			}
			PoolManager.instrance.RecycleResource(base.gameObject, false);
		}
	}

	private void DoNextGround(GameObject btn)
	{
		if (GuideManager.instance.m_OpenGuide && btn.layer != LayerMask.NameToLayer("Guide"))
		{
			return;
		}
		if (GameManager.instrance.instanceId == 999998)
		{
			return;
		}
		if (null != UIManager.showTip)
		{
			GameManager.instrance.HideTip(ref UIManager.showTip);
		}
		else
		{
			this.isOnClick = true;
		}
		// Uses the chapter and instance that InitPage chose. fightChoose is 2 here, versus 1 when
		// going back to the hall.
		GameManager.instrance.switchId = SwitchView.NextCustom;
		GameManager.instrance.curChapterMapId = this.m_nextChapterId;
		GameManager.instrance.instanceId = this.m_nextId;
		GameManager.instrance.fightChoose = 2;
		GameManager.instrance.JumpScene(GameState.Loading);
		if (null != GuideManager.instance)
		{
			GuideManager.instance.CloseNeedClick();
		}
		PoolManager.instrance.RecycleResource(base.gameObject, false);
	}

	/// <summary>
	/// Switches the guide camera effect off and removes the star listener added in OnEnable.
	/// </summary>
	private void OnDisable()
	{
		GuideManager.instance.GuideCamSwitch(false, CamEffectType.BattleCameEffec);
		NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ShowStarEffect), new NotifyManager.standardDelegate(this.ShowStarEffect));
	}

	private void OnEnable()
	{
		// Listeners are keyed by the enum member's name string, so adding and removing must use
		// the same name.
		NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ShowStarEffect), new NotifyManager.standardDelegate(this.ShowStarEffect));
		NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_FBRefreshTimes), new NotifyManager.standardDelegate(this.RefreshTimes));
		GameManager.instrance.audioSource.Stop();
	}

	public override void InitPage()
	{
		if (GameManager.instrance.audioSource != null)
		{
			GameManager.instrance.audioSource.Stop();
		}
		// Looks in the normal dictionary first, then the elite one. If the instance is in neither,
		// it stays null and only energy decides whether replay is allowed.
		InstacneInfo instacneInfo = null;
		if (GameManager.instanceDic.ContainsKey(GameManager.instrance.instanceId))
		{
			instacneInfo = GameManager.instanceDic[GameManager.instrance.instanceId];
		}
		else if (GameManager.instanceEliteDic.ContainsKey(GameManager.instrance.instanceId))
		{
			instacneInfo = GameManager.instanceEliteDic[GameManager.instrance.instanceId];
		}
		if (BattleManager.instrance.state == BattleState.Win)
		{
			// Replay is blocked, and its button darkened, when no challenges remain or energy is
			// below the stage's deduct_py cost.
			if ((instacneInfo != null && instacneInfo.challengeTimes == 0) || GameManager.uInfo.enargy < XMLManager.GetbaseInstanceDSTplt(GameManager.instrance.instanceId).deduct_py)
			{
				this.m_canAgain = false;
				this.m_AgainButton.color = Color.black;
			}
			else
			{
				this.m_canAgain = true;
				this.m_AgainButton.color = Color.white;
			}
			// The search for the next stage starts from PreInstanceId in the current chapter.
			this.m_nextChapterId = GameManager.instrance.curChapterMapId;
			this.m_nextId = GameManager.instrance.PreInstanceId;
			// This runs only when that instance is in instanceDic with state 2 and the chapter has
			// a template. It takes the next id in the same chapter if listed and not ending in 11
			// (e.g. 1203 -> 1204, label 818). Otherwise it takes the first instance of the next
			// chapter (label 819), or 0 when there is none.
			if (GameManager.instanceDic.ContainsKey(this.m_nextId) && GameManager.instrance.GetInstanceInfo(this.m_nextId).state == 2 && XMLManager.baseChapterInfoDS.HasTemplate(GameManager.instrance.curChapterMapId))
			{
				if ((this.m_nextId + 1) % 100 != 11 && XMLManager.GetBaseChapterInfoDSTplt(GameManager.instrance.curChapterMapId).instance_id.Contains(this.m_nextId + 1))
				{
					this.m_nextId++;
					ComTool.SetLabel(this.m_NextBtnLab, 818);
				}
				else if (XMLManager.baseChapterInfoDS.HasTemplate(this.m_nextChapterId + 1))
				{
					this.m_nextChapterId++;
					this.m_nextId = XMLManager.GetBaseChapterInfoDSTplt(this.m_nextChapterId).instance_id[0];
					ComTool.SetLabel(this.m_NextBtnLab, 819);
				}
				else
				{
					this.m_nextChapterId = 0;
					this.m_nextId = 0;
				}
			}
			else if (XMLManager.baseChapterInfoDS.HasTemplate(this.m_nextChapterId) && this.m_nextId == XMLManager.GetBaseChapterInfoDSTplt(this.m_nextChapterId).instance_id[0])
			{
				ComTool.SetLabel(this.m_NextBtnLab, 819);
			}
			// Next is hidden when there is no next stage or the fought id ends in 11. It is shown
			// only if the next id is in instanceDic; otherwise its active state is left as it was.
			if (this.m_nextId == 0 || GameManager.instrance.instanceId % 100 == 11)
			{
				this.m_NextButton.gameObject.SetActive(false);
			}
			else if (GameManager.instanceDic.ContainsKey(this.m_nextId))
			{
				this.m_NextButton.gameObject.SetActive(true);
			}
			this.m_btnTable.repositionNow = true;
			this.m_winPanel.SetActive(true);
			if (BattleManager.instrance.battleSettlementInfo.exp > 0)
			{
				this.m_obj = PoolManager.instrance.GetResource("UI_MailRewardItem", this.m_itemParent.transform, LayerMask.NameToLayer("BlurTip"));
				this.m_obj.GetComponent<MailRewardItem>().Init(50000, BattleManager.instrance.battleSettlementInfo.exp, RewardType.Exp);
			}
			if (BattleManager.instrance.battleSettlementInfo.gold > 0)
			{
				this.m_obj = PoolManager.instrance.GetResource("UI_MailRewardItem", this.m_itemParent.transform, LayerMask.NameToLayer("BlurTip"));
				this.m_obj.GetComponent<MailRewardItem>().Init(10000, BattleManager.instrance.battleSettlementInfo.gold, RewardType.Gold);
			}
			int count = BattleManager.instrance.battleSettlementInfo.heroRewardList.Count;
			if (count > 0)
			{
				for (int i = 0; i < count; i++)
				{
					HeroBattleReward heroBattleReward = BattleManager.instrance.battleSettlementInfo.heroRewardList[i];
					this.m_obj = PoolManager.instrance.GetResource("UI_BattleSettlementHeroItem", this.m_heroParent.transform, LayerMask.NameToLayer("BlurTip"));
					this.m_obj.GetComponent<BattleSettlementHeroItem>().SetInfo(heroBattleReward, 1f);
					this.m_heroList.Add(this.m_obj);
				}
			}
			count = BattleManager.instrance.battleSettlementInfo.battleRewardList.Count;
			for (int j = 0; j < count; j++)
			{
				Reward reward = BattleManager.instrance.battleSettlementInfo.battleRewardList[j];
				this.m_obj = PoolManager.instrance.GetResource("UI_MailRewardItem", this.m_itemParent.transform, LayerMask.NameToLayer("BlurTip"));
				// No currency ids are checked here: an id is an Equip if the equipment table has
				// it, and an Item otherwise.
				RewardType type = RewardType.Item;
				if (XMLManager.baseEquipDS.HasTemplate(reward.itemId))
				{
					type = RewardType.Equip;
				}
				this.m_obj.GetComponent<MailRewardItem>().Init(reward.itemId, reward.num, type);
			}
			this.m_itemParent.repositionNow = true;
			this.m_heroParent.repositionNow = true;
			GameManager.instrance.PlaySound("Pveshengli");
		}
		else
		{
			this.m_losePanel.SetActive(true);
			// A loss always allows replay.
			this.m_canAgain = true;
			TalkingDataManager.instance.FailedBattle(GameManager.instrance.instanceType, GameManager.instrance.instanceId, "挑战失败");
			TalkingDataManager.instance.CustomEvent("失败统计", new string[]
			{
				"happenTime#" + GameManager.instrance.instanceId
			});
			GameManager.instrance.PlaySound("Pveshibai");
		}
		// Stars and their effects are hidden on every call; StartDoEffects reveals them once the
		// star event arrives.
		this.m_star.ForEach(delegate(UISprite p)
		{
			p.enabled = false;
		});
		this.m_effectStar.ForEach(delegate(GameObject p)
		{
			p.SetActive(false);
		});
		this.m_animation.Play("BattleSettlement3");
		if (GameManager.instrance.instanceId == 999998)
		{
			// Instance 999998 gets a guide hand on the back button.
			this.m_handObj = PoolManager.instrance.GetResource("UI_GuideType_1", this.m_backButton.transform, LayerMask.NameToLayer("Guide"));
		}
	}

	/// <summary>
	/// Runs on Action_FBRefreshTimes and re-enables replay whatever the arguments are.
	/// </summary>
	private void RefreshTimes(params object[] args)
	{
		this.m_AgainButton.color = Color.white;
		this.m_canAgain = true;
	}

	private IEnumerator StartDoEffects()
	{
		// GetStarNum turns instanceStar into the number of stars to reveal. Each star plays a
		// sound, waits 0.2 s, shows its sprite and waits 0.1 s, so three stars take 0.9 s before
		// BattleSettlement2 plays.
		int starCount = GameManager.instrance.GetStarNum(GameManager.instrance.instanceStar);
		for (int i = 0; i < starCount; i++)
		{
			// The effect object is shown only for indices below instanceStar.
			if (i < GameManager.instrance.instanceStar)
			{
				this.m_effectStar[i].SetActive(true);
			}
			GameManager.instrance.PlaySound("Pvexingxing");
			yield return new WaitForSeconds(0.2f);
			this.m_star[i].enabled = true;
			yield return new WaitForSeconds(0.1f);
		}
		this.m_animation.Play("BattleSettlement2");
	}

	private void ShowStarEffect(params object[] args)
	{
		// Stopping first means a repeated event restarts the reveal instead of running two copies.
		// Unity's StopCoroutine by string only stops coroutines started by string, so both calls
		// must use the name.
		base.StopCoroutine("StartDoEffects");
		base.StartCoroutine("StartDoEffects");
	}
}
