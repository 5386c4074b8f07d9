/*
 * Runs the persistent top bar and hall overlay of the UI. Awake caches child widgets, wires their
 * clicks and fills the labels from GameManager.uInfo and the level templates in XMLManager. The
 * back and home buttons walk or reset UIManager.instance.lastStateList, with special cases per
 * panel, before asking UIManager to change state. Popups (player detail, gold exchange, energy
 * refill, notices, bind prompts, surprise panel) open over a shared mask whose depth OpenMask
 * picks from which panels are already active. Gold and diamond changes count up or down in
 * coroutines, and the notice play count is saved to GameManager on disable and restored in
 * InitPage.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class HallView : View
{
	/// <summary>
	/// Set in Awake to the most recently awoken HallView, so other code and this class's own checks
	/// reach the hall through this static.
	/// </summary>
	public static HallView instance = null;
	UILabel m_lvLab			= null;
	UILabel m_nameLab		= null;
	UISprite m_head			= null;
	UISprite m_exp			= null;
	/// <summary>
	/// Shown by UpdateInfo only when the player is flagged as preventing and has been online long
	/// enough; its click goes straight to GameManager.instrance.OpenPreventBtn.
	/// </summary>
	[HideInInspector]public GameObject m_Prevent				= null;

	UILabel m_vipIcon		= null;
	UILabel m_fight			= null;
	UILabel m_goldLab		= null;
	UILabel m_diamondLab	= null;
	/// <summary>
	/// Shows energy as "current/max", with the current value wrapped in an NGUI colour tag when it
	/// is above the level's maximum.
	/// </summary>
	UILabel m_enargyLab		= null;
	
	public GameObject m_detail				= null;
	[HideInInspector]public GameObject m_exchangeGold			= null;
	[HideInInspector]public GameObject m_supplementEnergy		= null;
	/// <summary>
	/// Shared backdrop behind popups; OpenMask chooses its UIPanel depth each time, and CloseMask
	/// keeps it up while any of four panels is still open.
	/// </summary>
	[HideInInspector]public GameObject m_maskObj					= null;

	GameObject m_playinfoObj	= null;
	GameObject m_topMenuObj		= null;
	GameObject m_homeBtn		= null;

	[HideInInspector]public GameObject m_AddDynamicBtn			= null;
	[HideInInspector]public GameObject m_AddGoldBtn				= null;
	[HideInInspector]public GameObject m_Add						= null;
	[HideInInspector]public GameObject m_AddRecharge				= null;
	public GameObject BackBtn									= null;
	[HideInInspector]public AddFriend m_AddFriend				= null;
	[HideInInspector]public GameObject m_SysTemNotice			= null;

	[HideInInspector]public NotificationPanel m_NotificationPanel	= null;
    [HideInInspector]public GameObject m_SupplementChallegeTimesObj = null;//补充挑战次数
    
    UILabel m_UITypeTitle			= null;
    [HideInInspector]public GameObject m_MailUIObj					= null;
    
    public GameObject m_Bgs = null;
	GameObject m_Notice = null;
	GameObject m_CloseNoticeBtn = null;
	GameObject m_GoldEffect = null;
	[HideInInspector]public GameObject m_Anchor_Top = null;
	/// <summary>
	/// Gold and diamond count-up state: -1 means no effect has started yet, so ShowGoldEffect and
	/// ShowDiamondffect skip snapping to a previous target on the first call.
	/// </summary>
	int m_oldGold = -1;
	int m_newGold = -1;
	int m_oldDiamond = -1;
	int m_newDiamond = -1;
	/// <summary>
	/// Seconds StarDiamondChange waits before counting; it is consumed once and reset to zero.
	/// </summary>
	float m_delay = 0;
	[HideInInspector]public GameObject m_growFunView = null;//成长基金


	[HideInInspector]public GameObject m_HallsystemNotice		= null;
	[HideInInspector]public GameObject m_HallArenaNotice		= null;
	[HideInInspector]public GameObject m_bindLoginNotice		= null;
 
 	/// <summary>
 	/// Cleared by SetFirstPanel when a first-level popup opens over the city; nothing in this class
 	/// sets it back to true.
 	/// </summary>
 	public bool isInCityView = true;
	private UILabel m_maskTips;
	
    /// <summary>
    /// Never assigned here; OpenSurprisePanel and setSurprisePanel only test it for null and hold
    /// back while it is set.
    /// </summary>
    [HideInInspector]public GameObject m_EvaluatePanel = null;
    
	void Awake()
	{
		// Singleton assignment comes first so click handlers and UpdateInfo can already use
		// instance during InitPage at the end of Awake.
		instance = this;
		// Every lookup below uses a fixed child path; if a path is missing, FindChild returns null
		// and the chained gameObject or GetComponent access throws, so renaming prefab children
		// requires matching edits here.
		m_Anchor_Top = transform.FindChild("Anchor_Top").gameObject;
		m_playinfoObj = transform.FindChild("Anchor_Top/PlayerInfo").gameObject;
		m_topMenuObj = transform.FindChild("Anchor_Top/Table").gameObject;

		m_lvLab = m_playinfoObj.transform.FindChild("Lv").GetComponent<UILabel>();
		m_nameLab = m_playinfoObj.transform.FindChild("Name").GetComponent<UILabel>();
        m_vipIcon = m_playinfoObj.transform.FindChild("Vip").GetComponent<UILabel>();
        m_fight = m_playinfoObj.transform.FindChild("Fight").GetComponent<UILabel>();
		m_goldLab = m_topMenuObj.transform.FindChild("0_Gold").GetComponent<UILabel>();
		m_diamondLab = m_topMenuObj.transform.FindChild("1_Diamond").GetComponent<UILabel>();
		m_enargyLab = m_topMenuObj.transform.FindChild("2_Dynamic").GetComponent<UILabel>();
		
		m_head = m_playinfoObj.transform.FindChild("Icon").GetComponent<UISprite>();
		m_exp = m_playinfoObj.transform.FindChild("Exp").GetComponent<UISprite>();
		m_Prevent = m_playinfoObj.transform.FindChild("Prevent").gameObject;
		
		m_detail = transform.FindChild("Detail").gameObject;
		m_exchangeGold = transform.FindChild("ExchangeGold").gameObject;
		m_supplementEnergy = transform.FindChild("SupplementEnergy").gameObject;
		m_maskObj = transform.FindChild("Mask").gameObject;
		m_maskTips = m_maskObj.transform.FindChild("Tips").GetComponent<UILabel>();
		m_AddFriend = transform.FindChild("AddFriend").gameObject.GetComponent<AddFriend>();
		m_AddDynamicBtn = m_topMenuObj.transform.FindChild("2_Dynamic/AddDynamic").gameObject;
		m_AddGoldBtn = m_topMenuObj.transform.FindChild("0_Gold/AddGold").gameObject;
		m_AddRecharge = transform.FindChild("Anchor_Top/Table/1_Diamond/AddDiamond").gameObject;
		m_SysTemNotice = transform.FindChild("GameNotice").gameObject;

		m_CloseNoticeBtn = transform.FindChild("GameNotice/ColoseNotice").gameObject;
		m_NotificationPanel = transform.FindChild("NotificationPanel").GetComponent<NotificationPanel>();
        m_SupplementChallegeTimesObj = transform.FindChild("SupplementChallegeTimes").gameObject;
		m_UITypeTitle = transform.FindChild("Anchor_Top/UItypeTitle").GetComponent<UILabel>();
		m_homeBtn = transform.FindChild("Anchor_Top/Home").gameObject;
		m_MailUIObj = transform.FindChild("UI_MailPanel").gameObject;
		m_Notice = transform.FindChild("Anchor_Top/UI_Notice").gameObject;
		// Initialises the scrolling notice before InitPage, which may call SetNotice on this same
		// component.
		m_Notice.GetComponent<Notice>().DoAwake();
        m_growFunView = transform.FindChild("GrowFund").gameObject;//成长基金
        
        m_HallsystemNotice = transform.FindChild("SystemNoticeTip").gameObject;
        m_HallArenaNotice = transform.FindChild("ArenaNoticeTip").gameObject;
		m_bindLoginNotice = transform.FindChild("BindLoginPanel").gameObject;
		// The three "Add" buttons and the player info block share DoOpenInterface, which tells
		// them apart by GameObject name, so these object names must not change.
		UIEventListener.Get(m_playinfoObj).onClick = DoOpenInterface;
		UIEventListener.Get(m_AddGoldBtn).onClick = DoOpenInterface;
		UIEventListener.Get(m_AddRecharge).onClick = DoOpenInterface;
		UIEventListener.Get(m_AddDynamicBtn).onClick = DoOpenInterface;
		UIEventListener.Get(m_CloseNoticeBtn).onClick = CloseSystemNotice;
		UIEventListener.Get(m_homeBtn).onClick = BackToHall;
		UIEventListener.Get(m_Prevent).onClick = GameManager.instrance.OpenPreventBtn;

		UIEventListener.Get(transform.FindChild("Anchor_Top/PlayerInfo/Vip/Bg").gameObject).onClick = DoEnterVip;

		UIEventListener.Get(transform.FindChild("Detail/CloseBtn").gameObject).onClick = DoCloseInterface;
		UIEventListener.Get(transform.FindChild("ExchangeGold/CloseBtn").gameObject).onClick = DoCloseInterface;
		UIEventListener.Get(transform.FindChild("ExchangeGold/CloseBtn1").gameObject).onClick = DoCloseInterface;
		UIEventListener.Get(transform.FindChild("SupplementEnergy/CloseBtn").gameObject).onClick = DoCloseInterface;
		UIEventListener.Get(transform.FindChild("SupplementEnergy/CloseBtn1").gameObject).onClick = DoCloseInterface;


		// Looked up after the close buttons are wired; InitPage runs last so all fields are cached
		// before labels are filled.
		BackBtn = transform.FindChild("Anchor_Top/BackBtn").gameObject;
		UIEventListener.Get(BackBtn).onClick = DoBack;

		InitPage();

	}

	public override void InitPage()
	{
		// Refreshes name and head, then level, currencies, energy and exp. If notices are queued,
		// it hands notice playback back to this view and resumes at the play count that OnDisable
		// saved.
		UpdateName();
		
		UpdateInfo();
		if(GameManager.instrance.mNoticList.Count > 0)
		{
			GameManager.instrance.SetNoticeBackControl(false);
			SetNotice(GameManager.instrance.noticePlayNum);
		}
		
	}

	void OnDisable()
	{
		// Saves the next play count (current + 1) so the next InitPage resumes the notice after
		// the one that was showing, and returns notice control to GameManager.
		if(GameManager.instrance.mNoticList.Count > 0 && null != m_Notice && null != m_Notice.GetComponent<Notice>())
		{
			GameManager.instrance.noticePlayNum = m_Notice.GetComponent<Notice>().PLAYNUM + 1;
			GameManager.instrance.SetNoticeBackControl(true);
		}
		// Stops only the gold counter; a diamond count still running keeps going until it reaches
		// its target or the object is disabled.
		StopCoroutine("StarGoldChange");
		StopCoroutine("StarGoldChange");
	}

	public void UpdateName()
	{
		m_nameLab.text = GameManager.uInfo.name;
		m_head.spriteName = GameManager.uInfo.headIcon;
	}

	public void UpdateInfo()
	{
		m_lvLab.text = GameManager.uInfo.level.ToString();
        m_vipIcon.text = GameManager.uInfo.vipLv.ToString();
		m_fight.text = GameManager.uInfo.fightCapacity.ToString();
		m_goldLab.text = GameManager.uInfo.gold.ToString();
		m_diamondLab.text = GameManager.uInfo.diamond.ToString();
        // Worked example: with max energy 120 and enargy 130 the label becomes
        // "[10A4E9]130[-]/120"; with 80 it is plainly "80/120".
        if (GameManager.uInfo.enargy > XMLManager.GetBaseHeroexpDSTplt(GameManager.uInfo.level).player_max_energy)
        {
            m_enargyLab.text = "[10A4E9]" + GameManager.uInfo.enargy + "[-]";
        }
        else
        {
			m_enargyLab.text = GameManager.uInfo.enargy.ToString();
        }
        m_enargyLab.text += "/" + XMLManager.GetBaseHeroexpDSTplt(GameManager.uInfo.level).player_max_energy;
        m_head.spriteName = GameManager.uInfo.headIcon;

		// Maps the exp ratio to an x position from 78 (no exp) to 275 (exp equals
		// player_need_exp); for example exp 50 of 100 gives 78 + 0.5 * 197 = 176.5.
		float exp_pct =  78f + ((float)GameManager.uInfo.exp / (float)XMLManager.GetBaseHeroexpDSTplt(GameManager.uInfo.level).player_need_exp) * 197;

		m_exp.transform.localPosition = new Vector3(exp_pct,m_exp.transform.localPosition.y,m_exp.transform.localPosition.z);

		// Below x = 150 the bar is narrowed by the shortfall: at x = 78, rf = 72 and width = 219 -
		// 72 = 147; at x = 176.5 rf stays 0 and width is 219.
		int rf = 0;
		if(m_exp.transform.localPosition.x < 150)
		{
			rf = 150 - (int)m_exp.transform.localPosition.x;
		}
		m_exp.width = 219 - rf;

		// The first key of m_Preventinfo is parsed as a number of hours and compared with online
		// seconds. Example: key "3" needs online >= 10800. int.Parse throws if that key is not an
		// integer string.
		if(instance != null && GameManager.instrance.m_Preventinfo.Keys.Count > 0)
		{
			instance.m_Prevent.SetActive(GameManager.uInfo.isPreventing && GameManager.uInfo.online >= int.Parse(GameManager.instrance.m_Preventinfo.Keys[0]) * 3600);
		}
	}

	public void HideTitle()
	{
		m_playinfoObj.SetActive(false);
		m_topMenuObj.SetActive(false);
	}

	/// <summary>
	/// Title and back button are mutually exclusive: showing player info hides BackBtn, and hiding
	/// it shows BackBtn.
	/// </summary>
	public void SetTitlelistActive(bool flag)
	{
		m_playinfoObj.SetActive(flag);
		BackBtn.SetActive(!flag);
	}

	public void RefreshVipLv()
	{
		m_vipIcon.text = GameManager.uInfo.vipLv.ToString();
	}

	public void ShowTitle()
	{
		m_playinfoObj.SetActive(true);
		m_topMenuObj.SetActive(true);
	}

	/// <summary>
	/// Back-button handler. With guide path 3 active, it first rewrites the back stack to City then
	/// ShopLottery so the steps below return into the lottery flow. At some guide steps it also
	/// closes the guide's last click before navigating.
	/// </summary>
	public void DoBack(GameObject go)
	{
		if(GuideManager.instance.m_OpebSpecialGuide && GuideManager.instance.SpecialpathIndex == 3)
		{
			UIManager.instance.lastStateList.Clear();
			UIManager.instance.lastStateList.Add(UIState.UI_Citypanel);
			UIManager.instance.lastStateList.Add(UIState.UI_ShopLotteryPanel);
		}
		//如果指引中
		if(null != GuideManager.instance && GuideManager.instance.m_OpebSpecialGuide)
		{
			if((GuideManager.instance.SpecialpathIndex == 2 && GuideManager.instance.SpecialstepIndex == 7) ||
				(GuideManager.instance.SpecialpathIndex == 3 && GuideManager.instance.SpecialstepIndex == 8)
				|| (GuideManager.instance.SpecialpathIndex == 3 && GuideManager.instance.SpecialstepIndex == 6))
			{
				GuideManager.instance.CloseLastClick(null);
			}
		}

		// A stack of zero or one entry has nothing to pop. On the city panel the title bar is
		// restored; elsewhere the stack is cleared and the city is opened directly.
		int length = UIManager.instance.lastStateList.Count;
		if(length <= 1)
		{
			if(UIManager.instance.uiState == UIState.UI_Citypanel)
			{
				SetTitlelistActive(true);
				UIManager.instance.UICam.SetActive(true);
				if(instance != null && instance.BackBtn != null)
				{
					instance.BackBtn.SetActive(false);
				}
			}
			else
			{
				UIManager.instance.lastStateList.Clear();
				UIManager.instance.SetState(UIState.UI_Citypanel);
			}

			return;
		}

		// Leaving the stronger panel resets GameManager.strongPanelType to 0 before the switch.
		if(UIManager.instance.lastStateList[length - 1] == UIState.UI_StrongerPanel)
		{
			GameManager.strongPanelType = 0;
		}

		// Decides from the top of lastStateList; because lengths of one or less returned above,
		// the length - 2 lookups in the cases below always have an entry.
		switch(UIManager.instance.lastStateList[length - 1])
		{
		    case UIState.UI_HeroDetailPanel:
			UIManager.instance.DoBack();
			UIManager.funcState = UIFunction.None;
			break;
		    case UIState.UI_ArmyDetailPanel:
			if(ArmyDetailView.instance != null)
			{
				// GoHall's result picks the path. For 1, DoBack runs only when CheckSendEmbattle
				// returns false. For 2, CheckSendEmbattle is called and DoBack always follows. Any
				// other value stays on the panel.
				int result = ArmyDetailView.instance.GoHall();
				if(result == 1)
				{
					if(!ArmyDetailView.instance.CheckSendEmbattle())
					{
						UIManager.instance.DoBack();
					}
				}
				else if(result == 2)
				{
					ArmyDetailView.instance.CheckSendEmbattle();
					UIManager.instance.DoBack();
				}
			}
			break;
		    case UIState.UI_SquadPanel:
			if(SquadView.Instance != null)
			{
				// When SendOtcEmbat returns true, navigation is deferred by setting funcState to
				// Back instead of calling DoBack here.
				if(SquadView.Instance.squadOtcskillView.SendOtcEmbat(false))
				{
					UIManager.funcState = UIFunction.Back;
				}
				else
				{
					UIManager.instance.DoBack();
				}			
			}
			break;
		    case UIState.UI_GangListPanel:
			// In a gang search, back first clears the search and requests the list again, and
			// stays on the panel.
			if (UIManager.instance.isUnionSearch)
			{
				UIManager.instance.isUnionSearch = false;
				TcpSend.ReqGangList(0,1,string.Empty);
			}
			else
			{
				UIManager.instance.DoBack();
			}
			break;
			case UIState.UI_RelicWarPanel:
			// Removes the enter panel beneath the war panel so the following DoBack skips past it.
			if(UIManager.instance.lastStateList[length - 2] == UIState.UI_RelicEnterPanel)
			{
				UIManager.instance.lastStateList.RemoveAt(length - 2);
			}
			UIManager.instance.DoBack();
			break;
			case UIState.UI_RemanaHeart:
			// Coming from the war map, both the war entry and the top entry are removed and
			// explore info is requested instead of calling DoBack. From the stronger or target
			// panel it goes back normally; from anywhere else nothing happens.
			if(UIManager.instance.lastStateList[length - 2] == UIState.UI_RemanaWar)
			{
				UIManager.instance.lastStateList.RemoveAt(length - 2);
				int restLen = UIManager.instance.lastStateList.Count;
				UIManager.instance.lastStateList.RemoveAt(restLen - 1);
				TcpSend.ReqExploreInfo(1);
			}
			else if(UIManager.instance.lastStateList[length - 2] == UIState.UI_StrongerPanel || UIManager.instance.lastStateList[length -2] == UIState.UI_TargetPanel)
			{
                UIManager.instance.DoBack();
            }
            break;
		    case UIState.UI_TeamRoomPanel:
			// The stack is rebuilt as City plus the current team panel, so DoBack has only the
			// city beneath it whatever history came before.
			UIManager.instance.lastStateList.Clear();
			UIManager.instance.SetLastStateList(UIState.UI_Citypanel);
			UIManager.instance.SetLastStateList(UIState.UI_TeamRoomPanel);
			UIManager.instance.DoBack();
			break;
		    case UIState.UI_TeamMapPanel:
			UIManager.instance.lastStateList.Clear();
			UIManager.instance.SetLastStateList(UIState.UI_Citypanel);
			UIManager.instance.SetLastStateList(UIState.UI_TeamMapPanel);
			UIManager.instance.DoBack();
			break;
		    default:
			UIManager.instance.DoBack();
			Debugger.Log("返回上一界面","#00ff00");
			break;
		}
	}

	public void DoOpenInterface(GameObject go)
	{
		// Ignores these clicks while the lucky animation plays.
		if(UIManager.instance.isLuckyAnimPlaying == true)
		{
			return;
		}

		if(go.name.Equals("PlayerInfo"))
		{//打开玩家信息
			SetFirstPanel(m_detail);
		}
		else if(go.name.Equals("AddGold"))
		{
			SetFirstPanel(m_exchangeGold);
		}		
		else if(go.name.Equals("AddDiamond") || go.name.Equals("FirstTopup"))
		{
			// Diamond and first-topup clicks reset instanceId to 0, open the recharge state, and
			// set its enter target to 0 if the new panel has a RechargeView.
			GameManager.instrance.instanceId = 0;
			UIManager.instance.SetState(UIState.UI_RechargePanel);
			if(UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
			{
				UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
			}
		}
		else 
		{
			// Any other name (the energy add button in Awake's wiring) opens the energy refill
			// panel.
			SetFirstPanel(m_supplementEnergy);
		}
	}

	public void BuyGoldView()
	{
		SetFirstPanel(m_exchangeGold);
	}

	/// <summary>
	/// The object must carry a View component. It is activated before OpenMask so that OpenMask can
	/// see m_supplementEnergy as active and place the mask one depth below it.
	/// </summary>
	public void SetFirstPanel(GameObject obj)
	{
		isInCityView = false;
		obj.SetActive(true);
		obj.GetComponent<View>().InitPage();
		OpenMask(false);
	}

	/// <summary>
	/// Hides all three first-level popups, lowers the mask unless the mail panel is open, then
	/// retries the surprise panel.
	/// </summary>
	public void DoCloseInterface(GameObject go)
	{
		m_detail.SetActive(false);
		m_exchangeGold.SetActive(false);
		m_supplementEnergy.SetActive(false);
		CloseMask();
		OpenSurprisePanel();
	}

	/// <summary>
	/// With show_tips, the tip label is shown and faded half a second later by CloseTipsShow. The
	/// mask alpha tween restarts from the beginning each call.
	/// </summary>
	public void OpenMask(bool show_tips = false)
	{
		m_maskTips.enabled = show_tips;
		if(show_tips)
		{
			Invoke("CloseTipsShow",0.5f);
		}
		m_maskObj.SetActive(true);
		m_maskObj.GetComponent<TweenAlpha>().ResetToBeginning();
		m_maskObj.GetComponent<TweenAlpha>().PlayForward();
		// Depth rules in order, later ones overriding: soul stone panel open gives 21; otherwise
		// the energy panel's depth minus one, or 13. The challenge-times panel forces mask 22 and
		// itself 23, and the shop state finally forces 16. Example: energy panel at depth 30 with
		// the shop open ends at 16.
		if(null != UIManager.SoulStonePanel)
		{
			m_maskObj.GetComponent<UIPanel>().depth = 21;
		}
		else if(m_supplementEnergy.activeSelf)
        {
            m_maskObj.GetComponent<UIPanel>().depth = m_supplementEnergy.GetComponent<UIPanel>().depth - 1;
        }else
        {
            m_maskObj.GetComponent<UIPanel>().depth = 13;
        }
        if(m_SupplementChallegeTimesObj.activeSelf)
        {
            m_maskObj.GetComponent<UIPanel>().depth = 22;
            m_SupplementChallegeTimesObj.GetComponent<UIPanel>().depth = 23; 
        }
		if (UIManager.instance.uiState == UIState.UI_ShopPanel) {
			m_maskObj.GetComponent<UIPanel> ().depth = 16;
		}
	}
	void CloseTipsShow()
	{
		// Fades the tip to transparent over 0.5 s, then disables it and restores alpha 1 so the
		// next OpenMask(true) shows it fully opaque.
		TweenAlpha ta = TweenAlpha.Begin(m_maskTips.gameObject,0.5f,0);
		ta.AddOnFinished(()=>
		{
			m_maskTips.enabled = false;
			m_maskTips.alpha = 1;
		});
	}

	public void CloseMask()
	{
        // The mask stays while mail, gold exchange, energy refill or player detail is open, so
        // closing one popup does not expose another.
        if (m_MailUIObj.activeSelf || m_exchangeGold.activeSelf || m_supplementEnergy.activeSelf || m_detail.activeSelf) return;
		m_maskObj.SetActive(false);
	}

	public void SetMaskActive(bool isOpen)
	{
		m_maskObj.SetActive(isOpen);
	}

	public bool IsOpenHallMask()
	{
		return m_maskObj.activeSelf;
	}
	
	/// <summary>
	/// True when the city chat is playing or the hall mask is up.
	/// </summary>
	public bool CanMoveActive()
	{
		if(UIManager.instance.uiState == UIState.UI_Citypanel && UIManager.instance.m_lastPanel.GetComponent<CityView>().ChatPlayActive())
		{//不屏蔽聊天
		    return true;
		}
		if(null != m_maskObj && m_maskObj.activeSelf)
		{
			return true;
		}
		return false;
	}

	void DoEnterVip(GameObject obj)
	{
		Debugger.Log("VIP界面","#00ff00");
		// Lowers the mask before switching state, and selects recharge enter target 1 when the new
		// panel has a RechargeView.
		UIManager.instance.hallView.CloseMask();
		UIManager.instance.SetState(UIState.UI_RechargePanel);
		if(UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
		{
			UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(1);
		}
	}
	
	/// <summary>
	/// Arena tip is suppressed during a guide, while the system notice tip or grow-fund panel is
	/// open, and outside the city panel. Otherwise it marks the tip as shown in GameManager and
	/// plays its scale-in tween from the start.
	/// </summary>
	public void OpenArenaNotice(string openTime)
	{
		if (GuideManager.instance.GetGuideOpen())
		{
			return;
		}
		//系统公告显示优先
		if (m_HallsystemNotice.gameObject.activeSelf || m_growFunView.activeSelf)
		{
			return;
		}
		if (UIManager.instance.uiState != UIState.UI_Citypanel)
		{
			return;
		}
		GameManager.instrance.isShowArenaTip = true;
        m_HallArenaNotice.SetActive(true);
        m_HallArenaNotice.GetComponent<ArenaNoticeTip>().SetTitle(openTime);
		m_HallArenaNotice.GetComponent<TweenScale>().enabled = true;
        m_HallArenaNotice.GetComponent<TweenScale>().ResetToBeginning();
        m_HallArenaNotice.GetComponent<TweenScale>().PlayForward();
	}

	public void OpenBingAccount()
	{
		// Deferred 0.1 s, so ShowBindPanel evaluates its conditions after the calling frame's
		// popups have been set up.
		Invoke("ShowBindPanel", 0.1f);
	}

	/// <summary>
	/// Hides an open bind panel and clears hasShowBind, which lets ShowBindPanel show it again
	/// later.
	/// </summary>
	void ResetBindPanel()
	{
		if (m_bindLoginNotice.activeSelf)
		{
			GameManager.instrance.hasShowBind = false;
			m_bindLoginNotice.SetActive(false);
		}
	}
	
	void ShowBindPanel()
	{
		//系统公告显示优先
		if (m_HallsystemNotice.gameObject.activeSelf || m_growFunView.activeSelf || m_HallArenaNotice.activeSelf || m_bindLoginNotice.gameObject.activeSelf)
		{
			return;
		}
		if (UIManager.instance != null && UIManager.instance.uiState != UIState.UI_Citypanel)
		{
			return;
		}
	
		//已绑定密保账号且不是游客账号时不弹出显示账号密码保护弹版
		if (GameManager.uInfo.bingPhone != 0 && GameManager.uInfo.isTourist == 1)
		{
			return;
		}

		//指引过程中，不弹框
		if (GuideManager.instance.m_OpebSpecialGuide)
		{
			return;
		}

		// hasShowBind limits the prompt to one showing until ResetBindPanel clears the flag.
		if (GameManager.instrance.hasShowBind)
		{
			return;
		}

		if (UIManager.instance.uiState != UIState.UI_Citypanel)
		{
			return;
		}
		//防止同时出现弹窗
		if (!GuideManager.instance.IsCloseGuide() && !GuideManager.instance.SetBindGuideFlag())
		{
			return;
		}
		// The flag is set before activation, so a second scheduled call finds it and returns.
		GameManager.instrance.hasShowBind = true;
		m_bindLoginNotice.SetActive(true);
		if (GameManager.uInfo.bindIc == 1)
		{
		}
		else
		{
			m_bindLoginNotice.GetComponent<LoginBindPanel>().ShowBind();
		}
		m_bindLoginNotice.GetComponent<TweenScale>().enabled = true;
		m_bindLoginNotice.GetComponent<TweenScale>().ResetToBeginning();
		m_bindLoginNotice.GetComponent<TweenScale>().PlayForward();
	}

	public void OpenBindIdentity()
	{
		Invoke("ShowBindIdentity",0.1f);
	}

	/// <summary>
	/// Deferred target of OpenBindIdentity; it skips players whose bindPhone is already true and
	/// all guide conditions, and uses the same panel object as the account bind prompt, calling
	/// ShowIdentity instead.
	/// </summary>
	void ShowBindIdentity()
	{
		//已经绑定了实名
		if (GameManager.uInfo.bindPhone)
		{
			return;
		}

		//指引时不弹框
		if (GuideManager.instance.m_OpebSpecialGuide)
		{
			return;
		}
		//防止同时出现弹窗
		if (!GuideManager.instance.IsCloseGuide() && !GuideManager.instance.SetBindGuideFlag())
		{
			return;
		}
		m_bindLoginNotice.SetActive(true);
		m_bindLoginNotice.GetComponent<LoginBindPanel>().ShowIdentity();
		m_bindLoginNotice.GetComponent<TweenScale>().enabled = true;
		m_bindLoginNotice.GetComponent<TweenScale>().ResetToBeginning();
		m_bindLoginNotice.GetComponent<TweenScale>().PlayForward();
	}

	public void OpenAddFriendUI(ChatPlayerInfo mGetPlayInfo)
	{
		m_AddFriend.OpenAddFriend(mGetPlayInfo);
	}
	/// <summary>
	/// Skipped during a guide or while the arena tip is open. Otherwise the mask comes up, any bind
	/// panel is hidden and reset, and the tip is filled with count before its tween replays.
	/// </summary>
	public void OpenSystemNoticeTip (int count)
	{
		if (GuideManager.instance.GetGuideOpen())
		{
			return;
		}
		if (m_HallArenaNotice.activeSelf)
		{
			return;
		}
		OpenMask(false);
		ResetBindPanel();
        m_HallsystemNotice.gameObject.SetActive(true);
        m_HallsystemNotice.GetComponent<GameSysNoticeTips>().InitData(count);
        m_HallsystemNotice.GetComponent<TweenScale>().ResetToBeginning();
        m_HallsystemNotice.GetComponent<TweenScale>().PlayForward();
	}

	public void SetNoticeTipTexture (int index ,string start , string end)
	{
		// Only updates the notice tip when neither guide is running and the city panel is current;
		// every UIManager and GuideManager reference is null-checked first.
		if (null != GuideManager.instance && !GuideManager.instance.m_OpenGuide && !GuideManager.instance.m_OpebSpecialGuide && null != UIManager.instance && UIManager.instance.uiState == UIState.UI_Citypanel)
		{
			m_HallsystemNotice.GetComponent<GameSysNoticeTips>().SetSingle(index, start, end);
		}
    }
	
	public void OpenSystemNotice()
    {
        OpenMask(false);
		m_SysTemNotice.gameObject.SetActive(true);
        m_SysTemNotice.GetComponent<GameNotice>().InitPage();
	}

	public bool IsOPenSystemNotice()
	{
		return m_NotificationPanel.gameObject.activeSelf;
	}

    public bool IsOpenMialUI()
    {
        return m_MailUIObj.gameObject.activeSelf;
    }
	
	/// <summary>
	/// Hides the game notice and then gives the surprise panel a chance to open, since
	/// OpenSurprisePanel refuses while m_SysTemNotice is active.
	/// </summary>
	void CloseSystemNotice(GameObject obj)
	{
		CloseMask();
		m_SysTemNotice.gameObject.SetActive(false);
		instance.OpenSurprisePanel();
	}

    public bool AddFriendFlag()
    {
        if (m_AddFriend.gameObject.activeSelf)
        {
            return true;
        } 
		return false;
	}

	public void ChangeBackPos(bool isLeft)
	{
		if(BackBtn == null)
		{
			return;
		}
	}

	public void CloseNotification()
	{
		CloseMask();
		m_NotificationPanel.gameObject.SetActive(false);
	}

	void DoEnterEmail(GameObject go)
	{
		Debugger.Log("邮件界面","#00ff00");
		UIManager.instance.SetState(UIState.UI_MailPanel);
	}

	/// <summary>
	/// Sets the army and hero flags before InitPage so the panel builds its content from them.
	/// </summary>
	public void DoOpenNotification(bool army_active, bool hero_active)
	{
		Debugger.Log("通知界面","#00ff00");
		OpenMask(false);
		m_NotificationPanel.gameObject.SetActive(true);
		m_NotificationPanel.SetArmyAndHeroActive(army_active, hero_active);
		m_NotificationPanel.InitPage();
	}

    //补充挑战次数
    public void GetChallegeTimeUI()
    {
        // Activated before OpenMask so that OpenMask sees it active and places mask and panel at
        // depths 22 and 23.
        m_SupplementChallegeTimesObj.SetActive(true);
        m_SupplementChallegeTimesObj.GetComponent<TweenScale>().ResetToBeginning();
        m_SupplementChallegeTimesObj.GetComponent<TweenScale>().PlayForward();
        m_SupplementChallegeTimesObj.GetComponent<View>().InitPage();
        OpenMask(false);
    }

	/// <summary>
	/// Each listed state sets the title from a fixed number through ComTool; states not listed
	/// leave b false and hide the title label.
	/// </summary>
	public void SetUITitle(UIState mCurrentUIState)
	{
		bool b = true;

		switch(mCurrentUIState)
		{
		    //全局
		    case UIState.UI_MailPanel:
			ComTool.SetLabel(m_UITypeTitle,1103);
			break;		
		    case UIState.UI_ShopPanel:
			ComTool.SetLabel(m_UITypeTitle,1104);
			break;		
		    case UIState.UI_ShopLotteryPanel:
			ComTool.SetLabel(m_UITypeTitle,1105);
			break;		
		    case UIState.UI_ShopDiamondPanel:
			ComTool.SetLabel(m_UITypeTitle,1106);
			break;		
		    case UIState.UI_ShopReputationPanel:
			ComTool.SetLabel(m_UITypeTitle,1107);
			break;		
		    case UIState.UI_SquadPanel:
			// The relic attack and defence squad states share one number, and arena defence gets
			// its own.
			if(UIManager.instance.m_squadState == SquadState.RelicAttack )
			{
				ComTool.SetLabel(m_UITypeTitle,681);
			}
			else if(UIManager.instance.m_squadState == SquadState.RelicDefence)
			{
				ComTool.SetLabel(m_UITypeTitle,681);	
			}
            else if (UIManager.instance.m_squadState == SquadState.ArenaDefence)
            {
                //判断是防守还是UI_Arena
                ComTool.SetLabel(m_UITypeTitle, 2187);
            }
            else
            {
				ComTool.SetLabel(m_UITypeTitle,1108);
			}
			break;		
		    case UIState.UI_HeroDetailPanel:
			ComTool.SetLabel(m_UITypeTitle,1109);
			break;		
		    case UIState.UI_ArmyDetailPanel:
			ComTool.SetLabel(m_UITypeTitle,1110);
			break;		

            case UIState.UI_OtcSkillPanel:
            ComTool.SetLabel(m_UITypeTitle, 421);
            break;		

		    case UIState.UI_Bag:
			ComTool.SetLabel(m_UITypeTitle,1111);
			break;		
            case UIState.UI_FriendPanel:
                ComTool.SetLabel(m_UITypeTitle, 786);
                break;
           

		    case UIState.UI_ChallegePanel:
			ComTool.SetLabel(m_UITypeTitle,117);
			break;		
		    case UIState.UI_ElitePlane:
			ComTool.SetLabel(m_UITypeTitle,1112);
			break;		
		    case UIState.UI_CopterPanel:
			ComTool.SetLabel(m_UITypeTitle,1113);
			break;		
		    case UIState.UI_MinePanel:
		    case UIState.UI_MineFightPanel:
			ComTool.SetLabel(m_UITypeTitle,1114);
			break;		
		    case UIState.UI_MineShopPanel:
			ComTool.SetLabel(m_UITypeTitle,132);
			break;		
		    case UIState.UI_LadderPanel:
			ComTool.SetLabel(m_UITypeTitle,600);
			break;		
		    case UIState.UI_Arena:
			ComTool.SetLabel(m_UITypeTitle,1115);
			break;		
		    case UIState.UI_ActivePanel:
			ComTool.SetLabel(m_UITypeTitle,1116);
			break;		
		    case UIState.UI_TaskPanel:
			ComTool.SetLabel(m_UITypeTitle,1117);
			break;
		    case UIState.UI_VitalityPanel:
			ComTool.SetLabel(m_UITypeTitle,2507);
			break;		
            case UIState.UI_RechargePanel:
			ComTool.SetLabel(m_UITypeTitle,773);
			break;		
		    case UIState.UI_EquipPanel:
			ComTool.SetLabel(m_UITypeTitle,630);
			break;		
		    case UIState.UI_WorldTreePanel:
			ComTool.SetLabel(m_UITypeTitle,1154); 
			break;		

		    case UIState.UI_MapPanel:
		    case UIState.UI_MapPanel_new:
		    case UIState.UI_CopyPanel:
			ComTool.SetLabel(m_UITypeTitle,1130); 
			break;		

		    case UIState.UI_ArenaTournament:
			ComTool.SetLabel(m_UITypeTitle,1175);
			break;		
			
			case UIState.UI_GemHangupPanel:
			ComTool.SetLabel(m_UITypeTitle,1225);
			break;

		    case UIState.UI_GangListPanel:
			ComTool.SetLabel(m_UITypeTitle,1505);
			break;		

		    case UIState.UI_RankPanel:
			ComTool.SetLabel(m_UITypeTitle,1296);
			break;		

		    case UIState.UI_VipLotteryPanel:
			ComTool.SetLabel(m_UITypeTitle,674);
			break;		

		    case UIState.UI_RelicShopPanel:
			ComTool.SetLabel(m_UITypeTitle,670);
			break;		
			
			case UIState.UI_RelicEnterPanel:
			ComTool.SetLabel(m_UITypeTitle,1475);
			break;
			
			case UIState.UI_RelicWarPanel:
			// m_relicEnterType 1 and 2 each get their own number; any other value falls to the
			// third.
			if(UIManager.instance.m_relicEnterType == 1)
			{
				ComTool.SetLabel(m_UITypeTitle,677);
			}
			else if(UIManager.instance.m_relicEnterType == 2)
			{
				ComTool.SetLabel(m_UITypeTitle,1476);
			}
			else
			{
				ComTool.SetLabel(m_UITypeTitle,1477);
			}
			break;
			
			case UIState.UI_GangExperise:
			ComTool.SetLabel(m_UITypeTitle,1714);
			break;
			
			case UIState.UI_UnionPanel:
			ComTool.SetLabel(m_UITypeTitle,1715);
			break;
			
			case UIState.UI_HeroCollectionPanel:
			ComTool.SetLabel(m_UITypeTitle,1482);
			break;
			
			case UIState.UI_CampBattle:
			case UIState.UI_CampWarPanel:
			ComTool.SetLabel(m_UITypeTitle,1488);
			break;
			case UIState.UI_CampShopPanel:
			ComTool.SetLabel(m_UITypeTitle,1630);
			break;
			
			case UIState.UI_RemanaWar:
			// Requires the current panel to carry AbyssExploreView; the map id minus 100 is
			// inserted into the text, so currMapId 105 shows "5".
			ComTool.SetReplaceLabel(m_UITypeTitle,1722,(UIManager.instance.m_lastPanel.GetComponent<AbyssExploreView>().currMapId - 100).ToString());
			break;
			
			case UIState.UI_RemanaHeart:
			ComTool.SetReplaceLabel(m_UITypeTitle,1723);
			break;
			
			case UIState.UI_TeamTypePanel:
			ComTool.SetReplaceLabel(m_UITypeTitle,2044);
			break;
			
			case UIState.UI_TeamInfoPanel:
			// Team info uses the type string of the chosen team template directly instead of a
			// ComTool lookup.
			T_base_team_map_diff_Template tp = XMLManager.GetTeamBrush(GameManager.teamInfo.chooseTypeId);
			m_UITypeTitle.text = tp.type;
			break;
			
			case UIState.UI_TeamRoomPanel:
			ComTool.SetReplaceLabel(m_UITypeTitle,2044);
			break;
        case UIState.UI_CasinoPanel:
            ComTool.SetReplaceLabel(m_UITypeTitle, 5368);
            break;
        case UIState.UI_IntegralShopPanel: 
			ComTool.SetReplaceLabel(m_UITypeTitle,5375);
			break;
        case UIState.UI_SoulMarkPanle:
	        ComTool.SetReplaceLabel(m_UITypeTitle, 5410);
            break;
        case UIState.UI_WelfarePanel:
            ComTool.SetReplaceLabel(m_UITypeTitle, 2560);
            break;
        case UIState.UI_NewCarnivalPanel:
            ComTool.SetReplaceLabel(m_UITypeTitle, 2561);
            break;
        case UIState.UI_TeamEndPanel:
            ComTool.SetReplaceLabel(m_UITypeTitle, 2164);
            break;
        case UIState.UI_StrongerPanel:
            ComTool.SetReplaceLabel(m_UITypeTitle, 2591);
            break;
		//优惠狂欢
		case UIState.UI_SuperVitalityPanel:
            ComTool.SetReplaceLabel(m_UITypeTitle,2593);    
            break;
        //每日神秘目标
        case UIState.UI_TargetPanel:
           ComTool.SetReplaceLabel(m_UITypeTitle,2597);            
            break;
        default:
				b = false;
			break;
		}
		m_UITypeTitle.gameObject.SetActive(b);
	}

	public void OpenMailUI()
    {
        m_MailUIObj.gameObject.SetActive(true);
        // Opens mail with InitPage(true) and then raises the mask; CloseMask will keep the mask
        // while mail stays active.
        m_MailUIObj.GetComponent<View>().InitPage(true);
        OpenMask(false);
    }
    
	public void ShowHome()
	{
		m_homeBtn.SetActive(true);
	}

	public void HideHome()
	{
		m_homeBtn.SetActive(false);
	}

	/// <summary>
	/// Resets the back stack to the city alone, clears the object pool, opens the city and hides
	/// the home button.
	/// </summary>
	public void BackToHall(GameObject obj)
	{
		UIManager.instance.lastStateList.Clear();
		UIManager.instance.SetLastStateList(UIState.UI_Citypanel);
		PoolManager.instrance.ClearPool();
		UIManager.instance.SetState(UIState.UI_Citypanel);
		m_homeBtn.SetActive(false);
	}

	public void SetNotice(int playnum)
	{
		// PLAYNUM is set before ShowText so the notice starts from the restored count.
		m_Notice.GetComponent<Notice>().PLAYNUM = playnum;
		m_Notice.GetComponent<Notice>().ShowText();
	}
	
	public int GetNoticePlayNum()
	{
		return m_Notice.GetComponent<Notice>().PLAYNUM;
	}
	
	public void SetNoticeLabActive(bool active)
	{
		// Changes text visibility only while the notice object is active.
		if(m_Notice.activeSelf)
		{
			m_Notice.GetComponent<Notice>().SetTextActive(active);
		}
	}

	public void ShowGoldEffect(int old_gold, int new_gold)
	{

		// If a count from an earlier call was pending, it is stopped and the label jumps to that
		// earlier target before counting from old_gold. Back-to-back changes therefore never leave
		// a stale value.
		m_goldLab.GetComponent<Animation>().Play();
		if(m_newGold >=0)
		{
			StopCoroutine("StarGoldChange");
			m_goldLab.text = m_newGold.ToString();
		}
		m_oldGold = old_gold;
		m_newGold = new_gold;
		StartCoroutine("StarGoldChange");

	}

	public void ShowDiamondffect(int old_diamond, int new_diamond, float delay)
	{
		m_diamondLab.GetComponent<Animation>().Play();
		if(m_newDiamond >=0)
		{
			StopCoroutine("StarDiamondChange");
			m_diamondLab.text= m_newDiamond.ToString();
		}
		m_oldDiamond = old_diamond;
		m_newDiamond = new_diamond;
		m_delay = delay;
		StartCoroutine("StarDiamondChange");
	}

	public void ShowFirstRecharge()
	{
		if(GuideManager.instance.m_OpebSpecialGuide)
		{
			return;
		}
		// The mask and panel are activated only when closed; an open panel is just reinitialised
		// and its scale tween replayed.
		if(!m_growFunView.activeSelf)
		{//首次充值区分
			m_maskObj.SetActive(true);
			m_growFunView.SetActive(true);
		}
		m_growFunView.GetComponent<View>().InitPage();
		m_growFunView.GetComponent<TweenScale>().ResetToBeginning();
		m_growFunView.GetComponent<TweenScale>().PlayForward();
	}

	IEnumerator  StarGoldChange()
	{

		// Step size aims to finish in about 0.7 s at the current frame time. Example: 1000 to 2000
		// with deltaTime 0.02 gives 35 steps of 28, about 36 frames. A gap of 10 would give 0, so
		// the step becomes 1 or -1.
		int interval = (int)((m_newGold - m_oldGold) / (0.7f / Time.deltaTime));
		if(interval == 0)
		{
			interval = m_newGold > m_oldGold ? 1 : -1;
		}
		bool add = m_newGold > m_oldGold? true : false;
		while(m_oldGold != m_newGold)
		{
			m_oldGold += interval;
			// Clamps an overshoot to the target so the loop condition m_oldGold != m_newGold ends.
			if((add && m_oldGold > m_newGold) || (!add && m_oldGold < m_newGold))
			{
				m_oldGold = m_newGold;
			}
			m_goldLab.text = m_oldGold.ToString();
			yield return new WaitForSeconds(Time.deltaTime) ;
		}
	
		
	}
	
	IEnumerator  StarDiamondChange()
	{
		// Waits the requested delay once, then clears it so a later call without delay starts at
		// once.
		if(m_delay > 0)
		{
			yield return new WaitForSeconds(m_delay);
			m_delay = 0;
		}
		
		// Same step rule as StarGoldChange, applied to the diamond values.
		int interval = (int)((m_newDiamond - m_oldDiamond) / (0.7f / Time.deltaTime));
		if(interval == 0)
		{
			interval = m_newDiamond > m_oldDiamond ? 1 : -1;
		}
		bool add = m_newDiamond > m_oldDiamond? true : false;

		while(m_oldDiamond != m_newDiamond)
		{
			m_oldDiamond += interval;
			if((add && m_oldDiamond > m_newDiamond) || (!add && m_oldDiamond < m_newDiamond))
			{
				m_oldDiamond = m_newDiamond;
			}
			m_diamondLab.text= m_oldDiamond.ToString();
			yield return new WaitForSeconds(Time.deltaTime) ;
		}
	}

    public void OpenSurprisePanel()
    {
		
		// Re-initialises the surprise panel if it is already current. On the city with
		// surpriseOpen set and no blocking popup, guide or panel, it schedules setSurprisePanel
		// after one second.
		if(UIManager.instance != null)
		{
			if(UIManager.instance.uiState == UIState.UI_SurprisePanel)
			{
				UIManager.instance.m_lastPanel.GetComponent<SurpriseView>().InitPage();
				return;
			}
			if(UIManager.instance.uiState == UIState.UI_Citypanel && GameManager.storeInfo.surpriseOpen)
			{
				if(m_maskObj.activeSelf ||m_HallArenaNotice.activeSelf || m_bindLoginNotice.activeSelf || m_SysTemNotice.activeSelf || m_growFunView.activeSelf || m_SupplementChallegeTimesObj.activeSelf
            || m_NotificationPanel.gameObject.activeSelf || m_AddFriend.gameObject.activeSelf || GuideManager.instance.IsGuideing || m_EvaluatePanel != null || GameManager.instrance.m_PreventPanel != null)
				{
					return;
				}

				Invoke("setSurprisePanel",1.0f);
			}
			
		}
    }
    
    void setSurprisePanel()
    {
    	if(UIManager.instance != null)
		{
    	  if(UIManager.instance.uiState == UIState.UI_SurprisePanel)
			{
				UIManager.instance.m_lastPanel.GetComponent<SurpriseView>().InitPage();
				return;
			}
			if(UIManager.instance.uiState == UIState.UI_Citypanel && GameManager.storeInfo.surpriseOpen)
			{
				// Repeats the same blocking checks after the delay, since a popup may have opened
				// during that second. surpriseOpen is cleared before the switch so the panel opens
				// only once per flag.
				if(m_maskObj.activeSelf ||m_HallArenaNotice.activeSelf || m_bindLoginNotice.activeSelf || m_SysTemNotice.activeSelf || m_growFunView.activeSelf || m_SupplementChallegeTimesObj.activeSelf
            || m_NotificationPanel.gameObject.activeSelf || m_AddFriend.gameObject.activeSelf || GuideManager.instance.IsGuideing || m_EvaluatePanel != null || GameManager.instrance.m_PreventPanel != null)
				{
					return;
				}
				GameManager.storeInfo.surpriseOpen = false;
				UIManager.instance.SetState(UIState.UI_SurprisePanel);
			}
			
		}
    }

	public void OpenEvaluatePanel()
    {
		// Only the draderaios_jaltelin channel continues.
		if (GameManager.instrance.channelNumber != ChannelType.draderaios_jaltelin)
		{
			return;
		}
  		
		if(UIManager.instance != null && UIManager.instance.uiState == UIState.UI_Citypanel )
		{
			if(m_maskObj.activeSelf ||m_HallArenaNotice.activeSelf || m_bindLoginNotice.activeSelf || m_SysTemNotice.activeSelf || m_growFunView.activeSelf || m_SupplementChallegeTimesObj.activeSelf
            || m_NotificationPanel.gameObject.activeSelf || m_AddFriend.gameObject.activeSelf|| GameManager.instrance.m_PreventPanel != null)
            {
            	return;
            }
            // Waits for the surprise panel to be dealt with first: the evaluation is scheduled
            // only when surpriseOpen is false.
            if(!GameManager.storeInfo.surpriseOpen){
				Invoke("ShowEvaluatePanel", 0.1f);
            }
			
		}
    }

	private void ShowEvaluatePanel()
    {
    }
}
