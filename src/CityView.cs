/*
 * Runs the main city hall screen. Awake looks up every hall button and panel by hierarchy path,
 * wires the click handlers and collects the red-dot "TipPoint" children in a fixed order. Each
 * time the screen is shown, OnEnable and InitPage refresh button visibility from player state and
 * send server requests. A coroutine then waits for the cameras before placing pooled hero or army
 * models on the slot transforms. m_GameObj, mChildYingYing and mChild are parallel per-slot arrays
 * indexed by siteId. The hero path, the army path and RecycleCityModel all share them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CityView : View
{
    /// <summary>
    /// Set in Awake, so it stays null until a CityView has woken, and then points at the most
    /// recently woken one.
    /// </summary>
    public static CityView instance;

    GameObject m_chatPanel;
    [HideInInspector]
    public Transform[] m_PosParent = new Transform[GlobelManager.MAX_INLINE_HERO_NUM];
    [HideInInspector]
    public GameObject[] m_GameObj = new GameObject[GlobelManager.MAX_INLINE_HERO_NUM];
    /// <summary>
    /// Shadow plane per slot. It is taken from the pool the first time a model fills the slot.
    /// After that it is only hidden and re-shown, never recycled in this class.
    /// </summary>
    private GameObject[] mChildYingYing = new GameObject[GlobelManager.MAX_INLINE_HERO_NUM];
    /// <summary>
    /// Name and level label object per slot, found in Awake under
    /// "Panel/ModelName/UI_HeroNameLevel" plus the slot number.
    /// </summary>
    private GameObject[] mChild = new GameObject[GlobelManager.MAX_INLINE_HERO_NUM];
    /// <summary>
    /// Buffer reused by GetRedPoint: it is cleared and refilled on each call, so a caller holding
    /// the returned list sees it change on the next call.
    /// </summary>
    private List<NoticeListState> m_redPointList = new List<NoticeListState>();
    /// <summary>
    /// Red-dot objects in the exact order they are added in Awake. GetRedPoint casts each position
    /// to NoticeListState, so reordering the Add calls changes which notice each dot reports.
    /// </summary>
    private List<GameObject> m_redPointGoInNotice = new List<GameObject>();

    GameObject sendChatBtn;

    GameObject m_heroNameObj;

    GameObject m_battleBtn;
    GameObject m_bagBtn;
    [HideInInspector]
    public GameObject m_lineUpBtn;
    GameObject m_emailBtn;
    [HideInInspector]
    public GameObject m_shareBtn;
    [HideInInspector]
    public GameObject m_shareRedPoint;
    GameObject m_heroBagBtn;
    [HideInInspector]
    public GameObject m_armyBagBtn;
    GameObject m_equipBagBtn;
    [HideInInspector]
    public GameObject m_taskBtn;
    GameObject m_chatBtn;
    [HideInInspector]
    public GameObject m_friendBtn;
    [HideInInspector]
    public GameObject m_shopBtn;
    [HideInInspector]
    public GameObject m_activeBtn;
    [HideInInspector]
    public GameObject m_worldTreeBtn;
    [HideInInspector]
    public GameObject m_challegeBtn;
    GameObject m_SystemNoticeBtn;
    [HideInInspector]
    public GameObject m_NoticeBtn;
    [HideInInspector]
    public GameObject m_firstRechargeBtn;
    [HideInInspector]
    public GameObject m_gemHangupBtn;
    [HideInInspector]
    public GameObject m_unionBtn;
    GameObject m_RankBtn;
    [HideInInspector]
    public GameObject m_VipLotteryBtn;
    [HideInInspector]
    public GameObject m_LotteryBtn;
    [HideInInspector]
    public GameObject m_LadderBtn;
    [HideInInspector]
    public GameObject m_vitalityBtn;
    [HideInInspector]
    public GameObject m_gainBtn;
    [HideInInspector]
    public GameObject m_gainPanel;
    [HideInInspector]
    public GameObject m_soulMuseBtn;
    [HideInInspector]
    public GameObject m_taskPanel;
    [HideInInspector]
    public GameObject m_newCarnival;
    [HideInInspector]
    public GameObject m_Casino;
    [HideInInspector]
    public GameObject m_Welfare;
    [HideInInspector]
    public GameObject m_newTaskBtn;
    [HideInInspector]
    public GameObject m_strongerBtn;
    [HideInInspector]
    public GameObject m_targetButton;

    private TweenScale m_gainTweenScale;
    private TweenScale m_taskTweenScale;
    private GameObject m_ShowBtn;
    [HideInInspector]
    public GameObject m_uiHallObj;

    /// <summary>
    /// Toggled only by DoShowCityBtn, where it decides which way the hide button is mirrored.
    /// </summary>
    private bool m_isOpen;

    ChatView m_ChatView;

    GameObject m_firstRechargeEffect;
    /// <summary>
    /// Refreshed in OnEnable from cityOpen.ShowHallBtn(); InitPage uses it as the final condition
    /// for showing the first-recharge button.
    /// </summary>
    bool isOpenFirst = true;
    UILabel m_OpenLadderTip;
    /// <summary>
    /// Loaded once in Awake from config; both OpenLadderTip and DoEnterLadder compare the player
    /// level against it.
    /// </summary>
    private int m_OpenLadderLevel = 0;
    [HideInInspector]
    public UILabel m_teamRoomTips;
    /// <summary>
    /// Read by ShowHallBtn: isUp4 gates the world tree button, while isUp6 gates the lottery, task,
    /// union and challenge buttons.
    /// </summary>
    public bool isUp4;
    public bool isUp6;
    public bool isChapter1Open;
    private int m_openWorldTreeLv;

    void Awake()
    {
        instance = this;
        // Must be found before the other lookups, because almost every later FindChild is relative
        // to it. Each FindChild(...).gameObject throws a NullReferenceException if the path is
        // missing, so renaming a node in the prefab stops Awake at that line.
        m_uiHallObj = transform.FindChild("Panel/UIHall").gameObject;

        m_ChatView = transform.FindChild("Panel/UI_ChatPlanel").GetComponent<ChatView>();

       
        m_chatPanel = transform.FindChild("Panel/UI_ChatPlanel/Panel/ChatList").gameObject;

        m_heroNameObj = transform.FindChild("Panel/ModelName").gameObject;
        // One label per slot; the loop bound matches the length of the per-slot arrays, so a
        // missing UI_HeroNameLevel child throws here.
        for (int i = 0; i < GlobelManager.MAX_INLINE_HERO_NUM; i++ )
        {
            string pathTemp = "Panel/ModelName/UI_HeroNameLevel" + i;
            mChild[i] = transform.FindChild(pathTemp).gameObject;
        }
        m_targetButton = m_uiHallObj.transform.FindChild("Anchor_RightTop/TopTable/EnterTarget").gameObject;
        m_strongerBtn = m_uiHallObj.transform.FindChild("Anchor_RightTop/TopTable/EnterStronger").gameObject;
        m_newTaskBtn = m_uiHallObj.transform.FindChild("Anchor_RightTop/Table/EnterTask").gameObject;
        m_Welfare = m_uiHallObj.transform.FindChild("Anchor_RightTop/TopTable/Welfare").gameObject;
        m_Casino = m_uiHallObj.transform.FindChild("Anchor_RightTop/TopTable/Casino").gameObject;
        m_newCarnival = m_uiHallObj.transform.FindChild("Anchor_RightTop/TopTable/NewCarnival").gameObject;
        m_taskPanel = m_uiHallObj.transform.FindChild("Anchor_RightTop/TaskPanel").gameObject;
        m_soulMuseBtn = m_uiHallObj.transform.FindChild("Anchor_LeftBottom/Table/EnterSoulMuse").gameObject;
        m_gainPanel = m_uiHallObj.transform.FindChild("Anchor_LeftBottom/GainPanel").gameObject;
        m_gainBtn = m_uiHallObj.transform.FindChild("Anchor_LeftBottom/Table/EnterGain").gameObject;
        m_gainTweenScale = m_uiHallObj.transform.FindChild("Anchor_LeftBottom/GainPanel").GetComponent<TweenScale>();
        m_taskTweenScale = m_uiHallObj.transform.FindChild("Anchor_RightTop/TaskPanel").GetComponent<TweenScale>();
        // The same TweenScale plays forward to open the panel and in reverse to close it. The
        // callback treats a local scale of exactly zero at the end as the closed state and only
        // then deactivates the panel, so a finished opening play leaves it active.
        m_taskTweenScale.AddOnFinished(() => 
        { 
            if(m_taskPanel.transform.localScale == Vector3.zero)
            {
                m_taskPanel.SetActive(false);
            }
        });
        // Same close-on-zero-scale rule for the gain panel, paired with DoEnterGain.
        m_gainTweenScale.AddOnFinished(() => 
        {
            if (m_gainPanel.transform.localScale == Vector3.zero)
            {
                m_gainPanel.SetActive(false);
            }
        });
        m_ShowBtn = m_uiHallObj.transform.FindChild("Anchor_LeftBottom/hideBtn").gameObject;
        m_battleBtn = m_uiHallObj.transform.FindChild("Anchor_RightBottom/Table/EnterBattle").gameObject;
        m_bagBtn = m_uiHallObj.transform.FindChild("Anchor_LeftBottom/Table/EnterBag").gameObject;
        m_lineUpBtn = m_uiHallObj.transform.FindChild("Anchor_LeftBottom/Table/EnterLineUp").gameObject;
        m_emailBtn = m_uiHallObj.transform.FindChild("Anchor_LeftTop/Table/EnterEmial").gameObject;
        m_shareBtn = m_uiHallObj.transform.FindChild("Anchor_LeftTop/Table/Share").gameObject;
        m_shareRedPoint = m_uiHallObj.transform.FindChild("Anchor_LeftTop/Table/Share/TipPoint").gameObject;
        m_heroBagBtn = m_uiHallObj.transform.FindChild("Anchor_LeftBottom/Table/EnterHeroBag").gameObject;
        m_armyBagBtn = m_uiHallObj.transform.FindChild("Anchor_LeftBottom/Table/EnterArmyBag").gameObject;
        m_equipBagBtn = m_uiHallObj.transform.FindChild("Anchor_LeftBottom/Table/EnterEquipBag").gameObject;
        m_taskBtn = m_uiHallObj.transform.FindChild("Anchor_RightTop/TaskPanel/table/EnterTask").gameObject;
        m_vitalityBtn = m_uiHallObj.transform.FindChild("Anchor_RightTop/TaskPanel/table/EnterVitality").gameObject;
        m_chatBtn = m_uiHallObj.transform.FindChild("Anchor_LeftBottom/EnterChat").gameObject;
        m_SystemNoticeBtn = m_uiHallObj.transform.FindChild("Anchor_LeftTop/Table/EnterSystemNotice").gameObject;
        m_RankBtn = m_uiHallObj.transform.FindChild("Anchor_LeftTop/Table/EnterRank").gameObject;
        m_VipLotteryBtn = m_uiHallObj.transform.FindChild("Anchor_RightTop/TopTable/EnterVipLottery").gameObject;
        m_friendBtn = m_uiHallObj.transform.FindChild("Anchor_RightTop/TopTable/EnterFriend").gameObject;
        m_shopBtn = m_uiHallObj.transform.FindChild("Anchor_RightTop/Table/EnterShop").gameObject;
        m_activeBtn = m_uiHallObj.transform.FindChild("Anchor_RightTop/TopTable/Active").gameObject;
        m_worldTreeBtn = m_uiHallObj.transform.FindChild("Anchor_LeftBottom/GainPanel/table/EnterUpOtc").gameObject;
        m_challegeBtn = m_uiHallObj.transform.FindChild("Anchor_RightBottom/Table/EnterChallege").gameObject;
        m_firstRechargeBtn = m_uiHallObj.transform.FindChild("Anchor_RightTop/TopTable/EnterFirstRecharge").gameObject;
        m_LotteryBtn = m_uiHallObj.transform.FindChild("Anchor_RightTop/Table/EnterLottery").gameObject;
		m_unionBtn = m_uiHallObj.transform.FindChild("Anchor_LeftBottom/Table/EnterUnion").gameObject;
        m_gemHangupBtn = m_uiHallObj.transform.FindChild("Anchor_LeftBottom/GainPanel/table/EnterGemHangup").gameObject;
        
        // The effect is a child of the first-recharge button, so it can only be visible while that
        // button is active, whatever SetFirstRechargeEffect does.
        m_firstRechargeEffect = m_firstRechargeBtn.transform.FindChild("Effect").gameObject;
        m_LadderBtn = m_uiHallObj.transform.FindChild("Anchor_RightBottom/Table/EnterLadder").gameObject;
       
        m_OpenLadderTip = m_uiHallObj.transform.FindChild("Anchor_RightBottom/Tip").GetComponent<UILabel>();

        m_teamRoomTips = m_uiHallObj.transform.FindChild("Anchor_RightBottom/TeamRoomTip").GetComponent<UILabel>();

        // Reads element 0 of the config list, so the config entry must exist and hold at least one
        // value or Awake throws.
        m_OpenLadderLevel = XMLManager.GetBaseConfigDSTplt("LadderLevel").config_value[0];

        m_openWorldTreeLv = XMLManager.GetBaseConfigDSTplt("openWorldTreeLevel").config_value[0];

        // UIEventListener.Get attaches or returns the listener on the object. Assigning onClick
        // with = replaces any handler set earlier instead of adding to it.
        UIEventListener.Get(m_targetButton).onClick = DoEnterTargetPanel;
        UIEventListener.Get(m_strongerBtn).onClick = DoEnterStrongerPanel;

        UIEventListener.Get(m_battleBtn).onClick = DoEnterBattle;
        UIEventListener.Get(m_bagBtn).onClick = DoEnterBag;
        UIEventListener.Get(m_lineUpBtn).onClick = DoEnterLineUp;
        UIEventListener.Get(m_shopBtn).onClick = DoEnterShop;
        UIEventListener.Get(m_emailBtn).onClick = DoEnterEmail;
        UIEventListener.Get(m_shareBtn).onClick = DoEnterShare;
        UIEventListener.Get(m_heroBagBtn).onClick = DoEnterHeroBag;
        UIEventListener.Get(m_armyBagBtn).onClick = DoEnterArmyBag;
        UIEventListener.Get(m_equipBagBtn).onClick = DoEnterEquipBag;
        UIEventListener.Get(m_taskBtn).onClick = DoEnterTask;
        UIEventListener.Get(m_vitalityBtn).onClick = DoEnterVitaliy;
        UIEventListener.Get(m_chatBtn).onClick = DoEnterChat;
        UIEventListener.Get(m_friendBtn).onClick = DoEnterFriend;
        UIEventListener.Get(m_activeBtn).onClick = DoEnterActive;
        UIEventListener.Get(m_worldTreeBtn).onClick = DoEnterWorldTree;
        UIEventListener.Get(m_challegeBtn).onClick = DoEnterChallege;
        UIEventListener.Get(m_SystemNoticeBtn).onClick = OpenSystemNotice;
        UIEventListener.Get(m_RankBtn).onClick = OpenRank;
        UIEventListener.Get(m_VipLotteryBtn).onClick = OpenVipLottery;
        UIEventListener.Get(m_firstRechargeBtn).onClick = DoEnterFirstRecharge;
        UIEventListener.Get(m_LotteryBtn).onClick = DoEnterLottery;
        UIEventListener.Get(m_gemHangupBtn).onClick = DoEnterGemHangup;
		UIEventListener.Get(m_unionBtn).onClick = DoEnterUnion;
        UIEventListener.Get(m_LadderBtn).onClick = DoEnterLadder;
        UIEventListener.Get(m_gainBtn).onClick = DoEnterGain;
        UIEventListener.Get(m_newTaskBtn).onClick = DoEnterNewTask;
        UIEventListener.Get(m_soulMuseBtn).onClick = DoEnterSoulMuse;
        UIEventListener.Get(m_newCarnival).onClick = DoEnterNewCarnival;
        UIEventListener.Get(m_Casino).onClick = DoEnterCasino;
        UIEventListener.Get(m_Welfare).onClick = DoEnterWelfare;

        GameManager.instrance.cityOpen.SaveAllPos();

        // The order below is the NoticeListState order used by GetRedPoint: index 0 is the active
        // button's dot, 1 the lottery, 2 the task and so on to 11 for vitality. Each button must
        // have a "TipPoint" child or this throws.
        m_redPointGoInNotice.Add(m_activeBtn.transform.FindChild("TipPoint").gameObject);
        m_redPointGoInNotice.Add(m_LotteryBtn.transform.FindChild("TipPoint").gameObject);
        m_redPointGoInNotice.Add(m_taskBtn.transform.FindChild("TipPoint").gameObject);
        m_redPointGoInNotice.Add(m_worldTreeBtn.transform.FindChild("TipPoint").gameObject);
        m_redPointGoInNotice.Add(m_armyBagBtn.transform.FindChild("TipPoint").gameObject);
        m_redPointGoInNotice.Add(m_heroBagBtn.transform.FindChild("TipPoint").gameObject);
        m_redPointGoInNotice.Add(m_gemHangupBtn.transform.FindChild("TipPoint").gameObject);
        m_redPointGoInNotice.Add(m_emailBtn.transform.FindChild("TipPoint").gameObject);
        m_redPointGoInNotice.Add(m_equipBagBtn.transform.FindChild("TipPoint").gameObject);
        m_redPointGoInNotice.Add(m_friendBtn.transform.FindChild("TipPoint").gameObject);
		m_redPointGoInNotice.Add(m_unionBtn.transform.FindChild("TipPoint").gameObject);
        m_redPointGoInNotice.Add(m_vitalityBtn.transform.FindChild("TipPoint").gameObject);

        TcpSend.RequestStoreMsg();
    }

    void OnEnable()
    {
        // Resets the squad state so that UpdateHeroModel and UpdateArmyModel pick the player's own
        // lineup lists while the hall is shown.
        UIManager.instance.m_squadState = SquadState.Normal;

        // Cached here because InitPage reads it when deciding whether the first-recharge button
        // appears.
        isOpenFirst = GameManager.instrance.cityOpen.ShowHallBtn();

        // Both calls run by method name after OnEnable returns: the button refresh after 0.2 s and
        // the recharge effect after 0.5 s.
        Invoke("DelayOpenButton", 0.2f);
        Invoke("SetFirstRechargeEffect", 0.5f);

        // Zero is taken to mean "not yet loaded this session", so the stored value is read from
        // PlayerPrefs. The key combines the server id, the player id and a suffix, giving each
        // player on each server a separate value; the default is 0.
        if (GameManager.instrance.forbitChatTime == 0)
        {
            GameManager.instrance.forbitChatTime = PlayerPrefs.GetFloat(GameManager.ServerId + GameManager.uInfo.playerId + "forbitChatTime", 0);
        }

        // A positive remaining time restarts the chat countdown with that value.
        if (GameManager.instrance.forbitChatTime > 0)
        {
            GameManager.instrance.ChatDownTimerAction(GameManager.instrance.forbitChatTime);
        }

        // Records the current level as the baseline in upLevel each time the hall is shown.
        GameManager.instrance.upLevel = GameManager.uInfo.level;

        // With the main guide closed, the special guide is opened unless its path and step pair is
        // (14, 5) or (21, 9).
        if(GuideManager.instance.IsCloseGuide())
        {
            if (GuideManager.instance.SpecialpathIndex != 14 || GuideManager.instance.SpecialstepIndex != 5)
            {
                if (GuideManager.instance.SpecialpathIndex != 14 || GuideManager.instance.SpecialstepIndex != 5)
                {
                    if (GuideManager.instance.SpecialpathIndex != 21 || GuideManager.instance.SpecialstepIndex != 9)
                    {
                        GuideManager.instance.OpenSpecialGuideAction();
                    }
                }
            }
        }
        // Puts the hand pointer on the battle button for these guide path indices; SetTips repeats
        // this check and also includes index 7.
        if(GuideManager.instance.pathIndex == 19 || GuideManager.instance.pathIndex == 11 || GuideManager.instance.pathIndex == 17)
        {
            GuideManager.instance.AddHandTip(m_battleBtn);
        }
    }

    /// <summary>
    /// Called at the end of InitPage, so the hand tip is also placed when the page is rebuilt
    /// without a fresh OnEnable.
    /// </summary>
    public void SetTips()
    {
        if (GuideManager.instance.pathIndex == 7 || GuideManager.instance.pathIndex == 19 || GuideManager.instance.pathIndex == 11 || GuideManager.instance.pathIndex == 17)
        {
            GuideManager.instance.AddHandTip(m_battleBtn);
        }
    }

    void OnDisable()
    {
        // Hides the recharge effect on leaving, so it stays off until the next delayed
        // SetFirstRechargeEffect call.
        CancelInvoke("SetEffectActive");
		if (null != m_firstRechargeEffect)
		{
			m_firstRechargeEffect.SetActive(false);
		}
        // Closes any open speech tip on label slots 0 to 2, checking that both the label and its
        // HeroNameLevel exist.
        for (int i = 0; i < 3; i++)
        {
            if (null != mChild[i] && null != mChild[i].GetComponent<HeroNameLevel>())
            {
                mChild[i].GetComponent<HeroNameLevel>().CloseTip();
            }
        }
        // Both slide-out panels are deactivated directly, without their tween, so the hall reopens
        // with them closed.
        if(m_gainPanel.activeSelf)
        {
            m_gainPanel.SetActive(false);
        }
        if (m_taskPanel.activeSelf)
        {
            m_taskPanel.SetActive(false);
        }
        GuideManager.instance.HideTipGuide();
        if (GuideManager.instance.pathIndex == 7)
        {
            GuideManager.instance.HideTipGuide();
        }
    }

    /// <summary>
    /// Runs 0.2 s after OnEnable and only re-lays out the hall buttons when cityOpen reports a
    /// change.
    /// </summary>
    void DelayOpenButton()
    {
        if (GameManager.instrance.cityOpen.hasChange)
        {
            GameManager.instrance.cityOpen.SetShow();
        }
    }

    /// <summary>
    /// Builds nothing when UIManager.instance is null, because UpdateHeroModel reads slot
    /// transforms and state from it.
    /// </summary>
    void CreateModel()
    {
        if (null == UIManager.instance)
        {
            return;
        }
        UpdateHeroModel();
    }

    /// <summary>
    /// Started by name from InitPage and InitModel. On platforms other than iPhone it waits frame
    /// by frame, with no time limit, until both Camera.main and UICamera.currentCamera exist. On
    /// iPhone it waits only for Camera.main, in 0.2 s steps, for about one second, then builds the
    /// models anyway.
    /// </summary>
    IEnumerator InvokeCreateModel()
    {
        if (Application.platform != RuntimePlatform.IPhonePlayer)
        {
            while ((Camera.main == null || UICamera.currentCamera == null))
            {
                Debug.Log("11111");
                yield return new WaitForEndOfFrame();
            }

            CreateModel();
        }
        else
        {
            float maxTime = 1;
            float startTime = Time.time;
            // Example: if no main camera ever appears, the loop yields after checks at about 0,
            // 0.2, 0.4, 0.6 and 0.8 s. The check near 1.0 s fails the time test, and CreateModel
            // runs without a camera.
            while (Camera.main == null && (Time.time - startTime) < maxTime)
            {
                GameObject cameraObj = GameObject.Find("HallCity/Main Camera");
                if (cameraObj != null)
                {

                }
                yield return new WaitForSeconds(0.2f);
            }
            Debug.Log("get main camera");
            CreateModel();
        }
    }


    /// <summary>
    /// Rebuilds the hall each time the page is opened. It updates button visibility and resets the
    /// tip flags, fires the server requests whose answers drive red dots and panels, and restarts
    /// model creation.
    /// </summary>
    public override void InitPage()
    {
		// The VIP lottery button needs three things: a VIP level at least vipLottery[0], the main
		// guide closed, and OpenState[11] false.
		if (GameManager.uInfo.vipLv >= GameManager.uInfo.vipLottery[0] && GuideManager.instance.IsCloseGuide() && !GameManager.instrance.cityOpen.OpenState[11])
        {
            m_VipLotteryBtn.SetActive(true);
        }
        else
        {
            m_VipLotteryBtn.SetActive(false);
        }

        // Null and empty are treated the same: without a code URL there is nothing to share, so
        // the button is hidden.
        if (GameManager.instrance.codUrl == null || GameManager.instrance.codUrl == string.Empty)
        {
            m_shareBtn.SetActive(false);
        }
        else
        {
            m_shareBtn.SetActive(true);
        }

        OpenLadderTip();

        // && binds tighter than ||, so this reads (recharge <= 0 and mark == 0) or
        // (falseFirstCharge <= 0 and mark == 1), all ANDed with isOpenFirst. Example: mark 1,
        // falseFirstCharge 0 and recharge 50 shows the button if isOpenFirst is true; mark 0 with
        // recharge 50 hides it.
        m_firstRechargeBtn.SetActive((GameManager.uInfo.recharge <= 0 && GameManager.uInfo.falseFirstChargeMark == 0 || GameManager.uInfo.falseFirstCharge <= 0 && GameManager.uInfo.falseFirstChargeMark == 1) && isOpenFirst);

        // All labels start hidden; ShowModel re-enables only the slots that get a model.
        for (int i = 0; i < GlobelManager.MAX_INLINE_HERO_NUM; i++)
        {
            mChild[i].SetActive(false);
        }


        ShowHeroModel();

        // All three flags are cleared, but only the welfare flag is recomputed here; the other two
        // are left false for other code to set.
        GameManager.instrance.welfareTips = false;
        GameManager.instrance.newCarnivalTips = false;
        GameManager.instrance.activityTips = false;

        // The welfare tip is raised when an energy event is on or signDate is still 0, and a
        // button-tip event is broadcast for the welfare button.
        if (GameManager.instrance.GetEnergyEvent() || GameManager.uInfo.signDate == 0)
        {
            GameManager.instrance.welfareTips = true;
            NotifyManager.RaiseEventHandle(FunctionAction.Action_ButtonTip.ToString(),new object[]{BtnTipStyle.BtnWelfare});
        }

        // Several buttons share ReqActiveGetOpenMask, and each sets activityReqType to its own
        // value just before sending it; Hall marks this request as coming from page setup.
        GameManager.instrance.activityReqType = ActivityRequestType.Hall;
        TcpSend.ReqActiveGetOpenMask();
        TcpSend.ReqPlayerSkillPointMsg(0);
        // Started by string name; InitModel starts the same coroutine by the same name.
        StartCoroutine("InvokeCreateModel");

        if (null != UIManager.instance)
        {
            // The hang-up data is requested with type None and false here, whereas a click on the
            // button uses Hall and true.
            if (GameManager.uInfo.level >= XMLManager.GetBaseConfigDSTplt("openAutoOutput").config_value[0])
            {
                UIManager.instance.m_gemHangUpReqType = ActivityRequestType.None;
                TcpSend.ReqGameHangUpShow(false);
            }
        }

        UIManager.instance.m_worldTreeRedFlag = false;
        // The world tree state is fetched only from level 28, using this literal rather than
        // m_openWorldTreeLv. The red-dot flag was cleared just above and the button tip is
        // broadcast either way.
        if (GameManager.uInfo.level >= 28)
        {
            TcpSend.RequestWorldTreeShow(0, false, ActivityRequestType.None);
        }
        NotifyManager.RaiseEventHandle(FunctionAction.Action_ButtonTip.ToString(),new object[]{BtnTipStyle.BtnWorldTree});

        NotifyManager.RaiseEventHandle(FunctionAction.Action_ButtonTip.ToString(), new object[] { BtnTipStyle.BtnGainPanel });

        // The team room tip is shown only when TeamRoomState is exactly 1.
        if (GameManager.TeamRoomState == 1)
        {
            m_teamRoomTips.gameObject.SetActive(true);
        }
        else
        {
            m_teamRoomTips.gameObject.SetActive(false);
        }
        m_ChatView.InitData();
        SetTips();
        StartCoroutine("SetSharePoint");
        HallView.instance.OpenSurprisePanel();
    }
    /// <summary>
    /// Waits 1.5 s, then shows the share red dot while codeAwardNum is below the configured share
    /// count. Example: "ShareOfTimes" = "3" and codeAwardNum 2 turns the dot on; 3 turns it off.
    /// Nothing changes if the share button is hidden or the key yields null.
    /// </summary>
    IEnumerator SetSharePoint()
    {
        yield return new WaitForSeconds(1.5f);
        if(m_shareBtn.activeSelf && GameManager.ReceivedConfig["ShareOfTimes"] != null)
        {
            // int.Parse throws a FormatException if the config value is not a whole number.
            int m_maxLiftNum = int.Parse(GameManager.ReceivedConfig["ShareOfTimes"]);
            if (GameManager.instrance.codeAwardNum < m_maxLiftNum)
            {
                m_shareRedPoint.SetActive(true);
            }
            else
            {
                m_shareRedPoint.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Refreshes only the models, by hiding every label and restarting the creation coroutine,
    /// without the rest of InitPage.
    /// </summary>
    public void InitModel()
    {
        for (int i = 0; i < GlobelManager.MAX_INLINE_HERO_NUM; i++)
        {
            mChild[i].SetActive(false);
        }
        StartCoroutine("InvokeCreateModel");
    }

    public void OpenLadderTip()
    {
        // The tip covers the two levels just below the ladder's opening level. Example: with level
        // 20, levels 18 and 19 show it, and levels below 18 or from 20 up hide it. Inside that
        // window, while getUIChange is true, the label is left as it was.
        if (GameManager.uInfo.level >= (m_OpenLadderLevel - 2) && GameManager.uInfo.level < m_OpenLadderLevel)
        {
            if (!GameManager.instrance.getUIChange)
            {
                m_OpenLadderTip.text = string.Format(XMLManager.GetContentDSTplt(1664), m_OpenLadderLevel);

                m_OpenLadderTip.gameObject.SetActive(true);
            }
        }
        else
        {
            m_OpenLadderTip.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Turns on the name labels and the hall UI, plays the background sound and enables the UI
    /// camera.
    /// </summary>
    public void ShowHeroModel()
    {
        m_heroNameObj.SetActive(true);

        m_uiHallObj.SetActive(true);

        if (null != UIManager.instance)
        {
            GameManager.instrance.PlayBgSound(UIManager.instance.uiAudio);
        }

        // This line runs even when UIManager.instance is null, so it throws in that case.
        UIManager.instance.UICam.SetActive(true);
    }

    /// <summary>
    /// Hides the name labels and hall UI, the opposite of ShowHeroModel.
    /// </summary>
    public void InitHeroModel()
    {
        m_heroNameObj.SetActive(false);
        m_uiHallObj.SetActive(false);
    }

    public void UpdateHeroModel()
    {
        // Only slot 0 is checked, so all slot transforms are looked up together the first time and
        // kept afterwards.
        if (null == m_PosParent[0])
        {
            string path = "Model/Pos";
            for (int i = 0; i < GlobelManager.MAX_INLINE_HERO_NUM; i++)
            {
                m_PosParent[i] = UIManager.instance.HallDoorTran.FindChild(path + i);
            }
        }

        // Every slot is cleared first: the shadow is hidden, the model recycled to the pool and
        // its tip closed. As a result, ShowModel called from here always takes its "empty slot"
        // branch.
        for (int i = 0; i < GlobelManager.MAX_INLINE_HERO_NUM; i++)
        {
            Debug.Log("i = " + i);
            if (mChildYingYing[i] != null)
            {
                mChildYingYing[i].SetActive(false);
            }
            if (null != m_GameObj[i])
            {
                PoolManager.instrance.RecycleResource(m_GameObj[i]);
                m_GameObj[i] = null;
            }
            if (null != mChild[i])
            {
                mChild[i].GetComponent<HeroNameLevel>().CloseTip();
            }
        }


        // The squad state picks which hero list is shown; anything other than the four named
        // states falls back to lineUpHeroList.
        if (UIManager.instance.m_squadState == SquadState.RelicAttack)
        {
            ShowModel(GameManager.instrance.m_relicAttackHeroUpList);
        }
        else if (UIManager.instance.m_squadState == SquadState.RelicDefence)
        {
            ShowModel(GameManager.instrance.m_relicDefHeroUpList);
        }
        else if (UIManager.instance.m_squadState == SquadState.ArenaDefence)
        {
            ShowModel(GameManager.instrance.m_arenaDefHeroUpList);
        }
        else if (UIManager.instance.m_squadState == SquadState.LadderDefence)
        {
            ShowModel(GameManager.instrance.m_ladderDefHeroUpList);
        }
        else
        {
            ShowModel(GameManager.lineUpHeroList);
        }
    }

    void ShowModel(List<HeroInfo> hero)
    {
        int i = 0;
        int index = hero.Count;
        // Picks one list position to carry a speech tip. Random.Range with ints excludes the upper
        // bound, and with an empty list it returns 0 while the loop never runs.
        int randomIndex = Random.Range(0, index);
        for (int m = 0; m < index; m++)
        {
            T_base_hero_Template temp = XMLManager.GetHeroTplt(hero[m].heroId);
            // siteId is used directly as the slot index, so it must lie within 0 to
            // MAX_INLINE_HERO_NUM - 1 or the array access throws.
            i = hero[m].siteId;

            if (m_GameObj[i] == null)
            {
                m_GameObj[i] = PoolManager.instrance.GetResource(temp.model_pic, m_PosParent[i], LayerMask.NameToLayer("Default"));
                // The shadow is created once per slot with a fixed 90 degree tilt and a scale of
                // 2; later fills only reactivate it.
                if (mChildYingYing[i] == null)
                {
                    mChildYingYing[i] = PoolManager.instrance.GetResource("Plane_yinying", m_PosParent[i], LayerMask.NameToLayer("Default"));
                    mChildYingYing[i].transform.localEulerAngles = new Vector3(90,0,0);
                    mChildYingYing[i].transform.localScale = new Vector3(2,2,2);
                }
                else
                {
                    mChildYingYing[i].SetActive(true);
                }
                m_GameObj[i].GetComponent<ModelDragController>().SetId(hero[m].heroId);
                m_GameObj[i].GetComponent<SpinWithMouse1>().SetRotateInfo();
                // Slot 1's parent is turned -10 degrees around Y and the other slots to 0, keeping
                // their X and Z angles.
                m_GameObj[i].transform.parent.localEulerAngles = new Vector3(m_GameObj[i].transform.parent.localEulerAngles.x, (i == 1) ? -10 : 0, m_GameObj[i].transform.parent.localEulerAngles.z);
                mChild[i].SetActive(true);
                // SetHeroShowInfo returns the position at which the label is placed for this
                // model.
                Vector3 pos = m_GameObj[i].GetComponent<SpinWithMouse1>().SetHeroShowInfo();
                mChild[i].GetComponent<HeroNameLevel>().SetInfo(temp.name, hero[m].level.ToString(), pos, hero[m].quality);
                
                // Only the hero at randomIndex gets a tip, and only on the city panel with no
                // guide running. The shared tip index then advances and wraps. Example: with 5
                // base tips, index 4 is shown, becomes 5 and resets to 0.
                if (m == randomIndex && UIManager.instance.uiState == UIState.UI_Citypanel && !GuideManager.instance.OpenGuide)
                {
                    mChild[i].GetComponent<HeroNameLevel>().SetTipInfo(XMLManager.GetBaseTips(GameManager.instrance.m_tipIndex).tips, i);
                    GameManager.instrance.m_tipIndex++;
                    if (GameManager.instrance.m_tipIndex >= XMLManager.baseTips.GetSize())
                    {
                        GameManager.instrance.m_tipIndex = 0;
                    }
                }
            }
            else if (m_GameObj[i].name != temp.model_pic)
            {
                PoolManager.instrance.RecycleResource(m_GameObj[i]);
                m_GameObj[i] = null;
                m_GameObj[i] = PoolManager.instrance.GetResource(temp.model_pic, m_PosParent[i], LayerMask.NameToLayer("Default"));
                // After a swap any hero selection in the squad view is cleared by setting selectId
                // to 0.
                if (SquadView.Instance != null && SquadView.Instance.squadHeroView.selectId != 0)
                {
                    SquadView.Instance.squadHeroView.selectId = 0;
                }
                m_GameObj[i].GetComponent<ModelDragController>().SetId(hero[m].heroId);
                m_GameObj[i].GetComponent<SpinWithMouse1>().SetRotateInfo();
                m_GameObj[i].transform.parent.localEulerAngles = new Vector3(m_GameObj[i].transform.parent.localEulerAngles.x, 0f, m_GameObj[i].transform.parent.localEulerAngles.z);
                mChild[i].SetActive(true);
                Vector3 pos = m_GameObj[i].GetComponent<SpinWithMouse1>().SetHeroShowInfo();
                mChild[i].GetComponent<HeroNameLevel>().SetInfo(temp.name, hero[m].level.ToString(), pos, hero[m].quality);
            }
            else
            {
                mChild[i].SetActive(true);
            }
        }
    }
    //回收模型
    public void RecycleCityModel()
    {
        // Recycles every occupied slot and hides its shadow; the label objects are not touched.
        for (int i = 0; i < m_GameObj.Length; i++)
        {
            if (null != m_GameObj[i])
            {
                PoolManager.instrance.RecycleResource(m_GameObj[i]);
                m_GameObj[i] = null;
                mChildYingYing[i].SetActive(false);
            }
        }
    }
    //小兵
    public void UpdateArmyModel()
    {
        // Same list selection as UpdateHeroModel, but the slots are not cleared first:
        // ShowArmyModel keeps, swaps or recycles each slot itself.
        if (UIManager.instance.m_squadState == SquadState.RelicAttack)
        {
            ShowArmyModel(GameManager.instrance.m_relicAttackArmyUpList);
        }
        else if (UIManager.instance.m_squadState == SquadState.RelicDefence)
        {
            ShowArmyModel(GameManager.instrance.m_relicDefArmyUpList);
        }
        else if (UIManager.instance.m_squadState == SquadState.ArenaDefence)
        {
            ShowArmyModel(GameManager.instrance.m_arenaDefArmyUpList);
        }
        else if (UIManager.instance.m_squadState == SquadState.LadderDefence)
        {
            ShowArmyModel(GameManager.instrance.m_ladderDefArmyUpList);
        }
        else
        {
            ShowArmyModel(GameManager.lineUpArmyList);
        }
    }

    void ShowArmyModel(List<ArmyInfo> list)
    {
        // Only slots 0 to 2 are handled. For each slot the whole list is scanned for entries with
        // that siteId, and if several match, each is applied in turn and the last one stays.
        for (int i = 0; i < 3; i++)
            {
                bool flag = false;
                for (int j = 0, length = list.Count; j < length; j++)
                {
                    ArmyInfo temp = list[j];
                    if (temp.siteId == i)
                    {
                        flag = true;

                        // The list entry supplies the uId, which is used to look up the army
                        // record in armyDic; armyId and breakNum come from that record.
                        ArmyInfo info = GameManager.instrance.IsContain(temp.uId, GameManager.armyDic);

                        T_base_army_Template template = XMLManager.GetArmyTplt(info.armyId);
                        // The slot already shows this army's model, so only the break-level
                        // display is updated, on the root or on a child SelectLeveArmy.
                        if (null != m_GameObj[i] && m_GameObj[i].name == template.model_pic)
                        {
                            if (m_GameObj[i].GetComponent<SelectLeveArmy>())
                            {
                                m_GameObj[i].GetComponent<SelectLeveArmy>().SetShowLvModel(info.breakNum);
                            }
                            else if (m_GameObj[i].GetComponentInChildren<SelectLeveArmy>())
                            {
                                m_GameObj[i].GetComponentInChildren<SelectLeveArmy>().SetShowLvModel(info.breakNum);
                            }
                        }
                        else
                        {
                            // A different model is in the slot. The slot is cleared before the old
                            // object goes back to the pool, then a new one is taken, and any army
                            // selection in the squad view is reset.
                            if (null != m_GameObj[i] && m_GameObj[i].name != template.model_pic)
                            {
                                GameObject temp_GameObj = m_GameObj[i];
                                m_GameObj[i] = null;
                                PoolManager.instrance.RecycleResource(temp_GameObj);
                                m_GameObj[i] = PoolManager.instrance.GetResource(template.model_pic, m_PosParent[i], LayerMask.NameToLayer("Default"));
                                if (SquadView.Instance != null && SquadView.Instance.squadArmyView.selectId != 0)
                                {
                                    SquadView.Instance.squadArmyView.selectId = 0;
                                }
                            }
                            else if (null == m_GameObj[i])
                            {
                                m_GameObj[i] = PoolManager.instrance.GetResource(template.model_pic, m_PosParent[i], LayerMask.NameToLayer("Default"));
                                if (mChildYingYing[i] == null)
                                {
                                    mChildYingYing[i] = PoolManager.instrance.GetResource("Plane_yinying", m_PosParent[i], LayerMask.NameToLayer("Default"));
                                    mChildYingYing[i].transform.localPosition = new Vector3(0,0,0);
                                    mChildYingYing[i].transform.localEulerAngles = new Vector3(90,0,0);
                                    mChildYingYing[i].transform.localScale = new Vector3(2,2,2);
                                }
                                else
                                {
                                    mChildYingYing[i].SetActive(true);
                                }
                            }
                            // Army models may lack a ModelDragController, so one is added before
                            // SetId is called with the uId and true.
                            if (m_GameObj[i].GetComponent<ModelDragController>() == null)
                            {
                                m_GameObj[i].AddComponent<ModelDragController>();
                            }
                            m_GameObj[i].GetComponent<ModelDragController>().SetId(info.uId, true);
                            m_GameObj[i].GetComponent<SpinWithMouse1>().SetRotateInfo();
                            if (m_GameObj[i].GetComponent<SelectLeveArmy>())
                            {
                                m_GameObj[i].GetComponent<SelectLeveArmy>().SetShowLvModel(info.breakNum);
                            }
                            else if (m_GameObj[i].GetComponentInChildren<SelectLeveArmy>())
                            {
                                m_GameObj[i].GetComponentInChildren<SelectLeveArmy>().SetShowLvModel(info.breakNum);
                            }
                            m_GameObj[i].transform.parent.localEulerAngles = new Vector3(m_GameObj[i].transform.parent.localEulerAngles.x, (i == 1) ? -10 : 0, m_GameObj[i].transform.parent.localEulerAngles.z);

                            mChild[i].SetActive(true);

                            // The label shows the template name and the break count in place of a
                            // hero level.
                            mChild[i].GetComponent<HeroNameLevel>().SetInfo(template.name, info.breakNum.ToString());
                        }
                    }
                }
                // No entry for this slot: any leftover model is recycled and the shadow hidden.
                if (!flag && null != m_GameObj[i])
                {
                    GameObject temp_GameObj = m_GameObj[i];
                    m_GameObj[i] = null;
                    PoolManager.instrance.RecycleResource(temp_GameObj);
                    if (mChildYingYing[i] != null)
                    {
                        mChildYingYing[i].SetActive(false);
                    }
                }
            }
    }

    /// <summary>
    /// Mirrors the hide button on X. Example: m_isOpen false sets the scale to (1, 1, 1) and flips
    /// the flag to true; the next call sets (-1, 1, 1) and flips it back.
    /// </summary>
    public void DoShowCityBtn()
    {
        if (!m_isOpen)
        {
            m_ShowBtn.transform.localScale = Vector3.one;
        }
        else
        {
            m_ShowBtn.transform.localScale = new Vector3(-1, 1, 1);
        }
        m_isOpen = !m_isOpen;
    }

    private void DoEnterBattle(GameObject btn)
    {
        UIManager.instance.SetState(UIState.UI_CopyPanel);
    }

    /// <summary>
    /// Does not open a panel itself. It tags the shop type as the main shop and requests store
    /// data; during the guide it also sets isWaitReceive.
    /// </summary>
    private void DoEnterShop(GameObject go)
    {
        Debugger.Log("商城界面", "#00ff00");

        GameManager.instrance.m_ShopEnums = ShopList.ShopView;

        TcpSend.RequestStoreMsg();

        if (GuideManager.instance.m_OpenGuide)
        {
            GameManager.instrance.isWaitReceive = true;
        }
    }

    private void DoEnterEmail(GameObject go)
    {
        Debugger.Log("邮件界面", "#00ff00");
        // With no mail a floating message is shown and the mail UI is not opened.
        if (GameManager.mailList.Count == 0)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1194));
			return;
        }
        HallView.instance.OpenMailUI();
    }

    private void DoEnterShare(GameObject obj)
    {
        // The share panel is taken from the pool under this view on the Guide layer and
        // initialised on every click.
        GameObject _prefab = PoolManager.instrance.GetResource("UI_SharePanel", transform, LayerMask.NameToLayer("Guide"));
        _prefab.GetComponent<Sharepanel>().Init();
    }
    //背包
    private void DoEnterBag(GameObject obj)
    {
        Debugger.Log("背包界面", "#00ff00");
        UIManager.instance.SetState(UIState.UI_Bag);
    }

    private void DoEnterLineUp(GameObject go)
    {
        // Clears the stronger, army and path selections and SelectTag so the squad panel opens
        // without a carried-over selection, in the Normal squad state.
        UIManager.instance.selectPath = string.Empty;
        UIManager.instance.strongerSelectId = 0;
        UIManager.instance.selectArmyId = 0;
        Debugger.Log("布阵界面", "#00ff00");
        if (SquadView.Instance != null)
        {
            SquadView.Instance.SelectTag = -1;
        }

        UIManager.instance.m_squadState = SquadState.Normal;
        UIManager.instance.SetState(UIState.UI_SquadPanel);
    }

    private void DoEnterHeroBag(GameObject go)
    {
        Debugger.Log("英雄背包界面", "#00ff00");
        UIManager.instance.selectPath = string.Empty;
        UIManager.instance.strongerSelectId = 0;
        // Sets funcState for the hero bag and requests skill points with argument 1; no UI state
        // is set here, unlike InitPage, which sends 0.
        UIManager.funcState = UIFunction.ChooseHeroBag;
        TcpSend.ReqPlayerSkillPointMsg(1);
    }

    private void DoEnterArmyBag(GameObject go)
    {
        Debugger.Log("小兵背包界面", "#00ff00");
        UIManager.instance.selectPath = string.Empty;
        UIManager.instance.selectArmyId = 0;
        UIManager.instance.strongerSelectId = 0;
        // The army panel state is set first, then the practice info is requested.
        UIManager.instance.SetState(UIState.UI_ArmyDetailPanel);
        TcpSend.RequestArmyPracticeInfo();
    }

    private void DoEnterEquipBag(GameObject go)
    {
        Debugger.Log("装备背包界面", "#00ff00");
        // Resets the equipment bag to show type 0 before the panel opens.
        UIManager.instance.equipBagShowType = 0;
        UIManager.instance.SetState(UIState.UI_EquipPanel);
    }

    private void DoEnterTargetPanel(GameObject go)
    {
        Debugger.Log("成长目标界面", "#00ff00");
		UIManager.instance.SetState(UIState.UI_TargetPanel);
	}
    private void DoEnterTask(GameObject go)
    {
		// Does nothing unless the "openRewards" guide condition passes.
		if (!UITool.CheckGuideIsOpen("openRewards"))
		{
			return;
		}
        Debugger.Log("任务界面", "#00ff00");
        UIManager.instance.SetState(UIState.UI_TaskPanel);
    }

    private void DoEnterVitaliy(GameObject go)
    {
        // Counts configured daily tasks with isExsit 0 and repeatFinish 1, and separately counts
        // how many of the five vitality awards are claimed.
        List<int> dailyTask = XMLManager.GetBaseConfigDSTplt("DailyActiveTask").config_value;
        int DailyFinish = 0;
        for (int i = 0; i < GameManager.TaskList.Count; i++)
        {
            TaskInfo task = GameManager.TaskList[i];
            if (dailyTask.Contains(task.taskId) && task.isExsit == 0 && task.repeatFinish == 1)
            {
                DailyFinish++;
            }
        }
        int Finish = 0;
        if (GameManager.vitalityInfo.getAward1 == 1)
        {
            Finish++;
        }
        if (GameManager.vitalityInfo.getAward2 == 1)
        {
            Finish++;
        }
        if (GameManager.vitalityInfo.getAward3 == 1)
        {
            Finish++;
        }
        if (GameManager.vitalityInfo.getAward4 == 1)
        {
            Finish++;
        }
        if (GameManager.vitalityInfo.getAward5 == 1)
        {
            Finish++;
        }
        // The super title is used only when every configured daily task counts as finished and all
        // five awards are claimed. Example: 4 configured tasks, 4 finished and 5 awards shows the
        // super title; 4 awards gives the normal panel.
        if (DailyFinish == dailyTask.Count && Finish == 5)
        {
            Debugger.Log("超级活跃界面", "#00ff00");
            UIManager.instance.SetState(UIState.UI_VitalityPanel);
            HallView.instance.SetUITitle(UIState.UI_SuperVitalityPanel);
        }
        else
        {
            Debugger.Log("活跃界面", "#00ff00");
            UIManager.instance.SetState(UIState.UI_VitalityPanel);
        }
    }
    private void DoEnterFriend(GameObject go)
    {
        Debugger.Log("好友界面", "#00ff00");

        // Tags the request as coming from the friend button before asking for friend data; no
        // panel is opened here.
        GameManager.instrance.reqFriendType = ReqFriendInfoType.EnterFriend;
        TcpSend.ReqShowFriendInfo();
    }
    private void DoEnterTopUp(GameObject go)
    {
        HallView.instance.DoOpenInterface(go);
    }

    private void DoEnterActive(GameObject go)
    {
        // Tags the request as Active, then asks for the open mask and the mysterious store with
        // argument 0.
        GameManager.instrance.activityReqType = ActivityRequestType.Active;
        TcpSend.ReqActiveGetOpenMask();
        TcpSend.RequestMysteriousStore(0);
    }

    void DoRefreshMail(params object[] args)
    {
        // Re-runs InitPage on m_lastPanel's View, but only while the mail panel is the current
        // state.
        if (UIManager.instance.uiState == UIState.UI_MailPanel)
        {
            UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
        }
    }

    private void DoEnterChat(GameObject go)
    {
        Debugger.Log("聊天界面", "#00ff00");

        // Opens the chat list and clears the chat red dot, broadcasting its new state. The chat
        // button is then hidden; SetChatPlayActive or SetChatBttonActive shows it again.
        m_chatPanel.SetActive(true);
        m_ChatView.InitPage(true);
        GameManager.instrance.redPointState[BtnTipStyle.BtnChat] = false;
        NotifyManager.RaiseEventHandle(FunctionAction.Action_ButtonTip.ToString(),new object[]{BtnTipStyle.BtnChat,GameManager.instrance.redPointState[BtnTipStyle.BtnChat]});
       
        m_chatBtn.SetActive(false);
    }

    private void DoEnterWorldTree(GameObject go)
    {
        // Blocked by the "openSkillsUpgrade" guide condition. Below m_openWorldTreeLv a floating
        // message gives the required level; otherwise the tree is requested with Hall and true.
        if (!UITool.CheckGuideIsOpen("openSkillsUpgrade"))
        {
            return;
        }
        Debugger.Log("世界之树界面", "#00ff00");

        if (GameManager.uInfo.level >= m_openWorldTreeLv)
        {
            TcpSend.RequestWorldTreeShow(0, true, ActivityRequestType.Hall);
        }
        else
        {
            UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(633), m_openWorldTreeLv));
        }
    }

    private void DoEnterChallege(GameObject go)
    {
        // Only sends the activity notice request.
        TcpSend.RequestActivityNotice();
    }

    private void DoEnterTour(GameObject go)
    {
        Debugger.Log("淘汰赛界面", "#00ff00");
    }

    private void OpenSystemNotice(GameObject obj)
    {
        // With no notice titles a floating message is shown instead of opening the notice UI.
        if (GameManager.gameNoticeTitlelList.Count == 0)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1161));
			return;
        }
        HallView.instance.OpenSystemNotice();
    }

    private void OpenRank(GameObject obj)
    {
        Debug.Log("进入排行榜");
        UIManager.instance.SetState(UIState.UI_RankPanel);
    }

    private void OpenVipLottery(GameObject obj)
    {
        Debug.Log("进入VIP抽奖");
        UIManager.instance.SetState(UIState.UI_VipLotteryPanel);
    }

    private void DoEnterFirstRecharge(GameObject obj)
    {
        UIManager.instance.hallView.ShowFirstRecharge();
        
    }

    private void DoEnterLottery(GameObject go)
    {
        Debug.Log("打开抽奖界面");
        // Uses the same store request as the shop button, but tags it as the lottery shop.
        GameManager.instrance.m_ShopEnums = ShopList.ShopLottery;
        TcpSend.RequestStoreMsg();
    }

    private void DoEnterGemHangup(GameObject obj)
    {
        // Sends the hang-up request with Hall and true only if the "openAutoOutput" guide
        // condition passes, and during the special guide also ends its forced click.
        if (UITool.CheckGuideIsOpen("openAutoOutput"))
        {
            UIManager.instance.m_gemHangUpReqType = ActivityRequestType.Hall;
            TcpSend.ReqGameHangUpShow(true);

            if(GuideManager.instance.m_OpebSpecialGuide)
            {
                GuideManager.instance.CloseNeedClick();
            }
        }
    }

	void DoEnterUnion(GameObject obj)
	{
        // The gang opening level comes from config on each click. A player without a gang (gangId
        // 0) gets the first gang list page; a player with one gets their gang info.
        int tempLevel = XMLManager.GetBaseConfigDSTplt("gangOpenLevel").config_value[0];
		if (GameManager.uInfo.level >= tempLevel)
		{
            if (GameManager.uInfo.gangId == 0)
            {
                TcpSend.ReqGangList(0, 1, string.Empty);
            }
            else
            {
                TcpSend.ReqGangInfo(GameManager.uInfo.playerId);
            }
		}
		else
		{
            UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1500), tempLevel));
		}
	}
    private void DoEnterLadder(GameObject obj)
    {
        // Below the configured level a floating message gives the opening level; at or above it
        // the ladder data is requested.
        if (GameManager.uInfo.level >= m_OpenLadderLevel)
        {
            TcpSend.ReqLadderData();
        }
        else
        {
            UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(633), m_OpenLadderLevel));
        }
    }

    private void DoEnterNewTask(GameObject obj)
    {
        // Toggles the task panel: if it is active the tween plays in reverse and Awake's callback
        // deactivates it at zero scale; otherwise it is activated and then played forward.
        if (m_taskPanel.activeSelf)
        {
            m_taskTweenScale.PlayReverse();
        }
        else
        {
            m_taskPanel.SetActive(true);
            m_taskTweenScale.Play();
        }
    }
    private void DoEnterGain(GameObject obj)
    {
        // Same open and close toggle for the gain panel.
        if (m_gainPanel.activeSelf)
        {
            m_gainTweenScale.PlayReverse();
        }
        else
        {
            m_gainPanel.SetActive(true);
            m_gainTweenScale.Play();
        }
    }

    private void DoEnterNewCarnival(GameObject obj)
    {
        Debug.Log("打开新人狂欢界面");
        // Each of these three buttons only tags activityReqType with its own value and requests
        // the open mask.
        GameManager.instrance.activityReqType = ActivityRequestType.NewCarnival;
        TcpSend.ReqActiveGetOpenMask();
    }

    private void DoEnterCasino(GameObject obj)
    {
        Debug.Log("打开娱乐场界面");
        GameManager.instrance.activityReqType = ActivityRequestType.Casino;
        TcpSend.ReqActiveGetOpenMask();
    }

    private void DoEnterWelfare(GameObject obj)
    {
        Debug.Log("打开福利界面");
        GameManager.instrance.activityReqType = ActivityRequestType.Welfare;
        TcpSend.ReqActiveGetOpenMask();
    }
    private void DoEnterSoulMuse(GameObject obj)
    {
        // Below the "SoulMarkOpenLv" config level a floating message gives the level; otherwise
        // the soul mark panel state is set.
        int specialIndex = XMLManager.GetBaseConfigDSTplt("SoulMarkOpenLv").config_value[0];
        if (GameManager.uInfo.level < specialIndex)
        {
            UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1642), specialIndex));
        }
        else
        {
            UIManager.instance.SetState(UIState.UI_SoulMarkPanle);
        }
    }
    private void DoEnterStrongerPanel(GameObject obj)
    {
        UIManager.instance.SetState(UIState.UI_StrongerPanel);
    }

    public void SetChatPlayActive()
    {
        // If the chat list is open, the chat view's close routine runs first; the chat button is
        // then always shown.
        if (ChatPlayActive())
        {
            m_ChatView.SetColoseChatListAttrubte();
        }
        SetChatBttonActive(true);
    }

    public void SetChatBttonActive(bool flag)
    {
        m_chatBtn.SetActive(flag);
    }
    /// <summary>
    /// Reports whether the chat list object itself is active.
    /// </summary>
    public bool ChatPlayActive()
    {
        if (m_chatPanel.activeSelf)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Called by name 0.5 s after OnEnable; OnDisable turns the effect off again.
    /// </summary>
    public void SetFirstRechargeEffect()
	{
        m_firstRechargeEffect.SetActive(true);
	}

    void ShowHallBtn()
    {
        // Level thresholds: the world tree button at 4 unless isUp4; lottery and task at 6; union
        // and challenge at 18. The last four are all hidden while isUp6 is true.
        m_worldTreeBtn.SetActive(GameManager.uInfo.level >= 4 && !isUp4 ? true : false);
        m_LotteryBtn.SetActive(GameManager.uInfo.level >= 6 && !isUp6 ? true : false);
        m_taskBtn.SetActive(GameManager.uInfo.level >= 6 && !isUp6 ? true : false);
        m_unionBtn.SetActive(GameManager.uInfo.level >= 18 && !isUp6 ? true : false);
        m_challegeBtn.SetActive(GameManager.uInfo.level >= 18 && !isUp6 ? true : false);
    }

    private void OpenBottomBtn(HallOpen openType)
    {
        // Finds the bottom-table button named after the enum value, clones it with its collider
        // disabled, places it at the world origin under the hall, then tweens it over 0.3 s to the
        // position from GetTarPos.
        GameObject btn = m_uiHallObj.transform.FindChild("Anchor_LeftBottom/Table/" + openType.ToString()).gameObject;
        Vector3 tarpos = GetTarPos(btn.transform.parent, btn.gameObject);
        GameObject child = UnityEngine.Object.Instantiate(btn) as GameObject;
        child.GetComponent<BoxCollider>().enabled = false;
        child.transform.position = Vector3.zero;
        child.transform.parent = m_uiHallObj.transform;
        TweenPosition.Begin(child, 0.3f, tarpos);
    }

    /// <summary>
    /// Counts the active siblings that come before tchild, then returns the localPosition of the
    /// child at that index. Example: children A (active), B (inactive), then tchild gives index 1,
    /// so B's position is returned. It returns Vector3.zero if tchild is not a child.
    /// </summary>
    Vector3 GetTarPos(Transform tParent, GameObject tchild)
    {
        int i = 0;
        for (int m = 0; m < tParent.childCount; m++)
        {
            if (tParent.GetChild(m).gameObject != tchild)
            {
                if (tParent.GetChild(m).gameObject.activeSelf)
                {
                    i++;
                }
            }
            else
            {
                return tParent.GetChild(i).localPosition;
            }
        }
        return Vector3.zero;
    }
    public List<NoticeListState> GetRedPoint()
    {
        m_redPointList.Clear();
        for (int i = m_redPointGoInNotice.Count, j = 0; j < i; j++)
        {
            // A dot counts only if the dot and its button are both active by activeSelf. Example:
            // an active task dot under an active task button adds NoticeListState value 2.
            if (m_redPointGoInNotice[j].activeSelf && m_redPointGoInNotice[j].transform.parent.gameObject.activeSelf)
            {
                m_redPointList.Add((NoticeListState)j);
            }
        }
        return m_redPointList;
    }
}
