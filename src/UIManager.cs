/*
 * Runs the hall UI as one shared controller: it keeps a back stack of UIState values, swaps pooled
 * panel prefabs in and out, and stores activity, reward and selection data that other panels read
 * through the static instance. Awake and the ShowUIPanel coroutine decide which panel to reopen
 * after a battle or a load. They read GameManager's last state, instance type and switchId, and
 * seed the stack through JumpPanelBySwitchId and SetLastPanel. SetState opens a panel and pushes
 * or pops the stack, while DoBack picks the previous entry, often by sending a TcpSend request
 * instead. The remaining helpers cover tips, fly text, 3D preview models, reward lists, colors,
 * sorting and daily PlayerPrefs flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using selvavel.proto.message;

/// <summary>
/// Awake stores the component in the static instance, so one copy is expected per scene. Other code
/// reaches its fields and methods through UIManager.instance rather than through a held reference.
/// </summary>
public class UIManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake. Code running before that Awake, or in a scene without this component,
    /// sees whatever value it held before.
    /// </summary>
    public static UIManager instance;
    /// <summary>
    /// DoBack resets this to UIFunction.None when it leaves the squad panel through its plain back
    /// paths.
    /// </summary>
    public static UIFunction funcState;
    [HideInInspector]
    public Dictionary<int, LadderRankInfo> ladderRankDataList = new Dictionary<int, LadderRankInfo>();
    [HideInInspector]
    public Dictionary<int, List<BagItemInfo>> m_bagItemTypeDic = new Dictionary<int, List<BagItemInfo>>();
    [HideInInspector]
    public List<GoldMineMess> m_goldMineInfoList = new List<GoldMineMess>();
    [HideInInspector]
    public List<ChatInfo> friendChatMsgList = new List<ChatInfo>();
    [HideInInspector]
    public SevenListInfo sevenListInfo = new SevenListInfo();
    [HideInInspector]
    public GrowFundData growFundData = new GrowFundData();
    [HideInInspector]
    public SaveData saveData = new SaveData();
    [HideInInspector]
    public SaveGood buyGood = new SaveGood();
    [HideInInspector]
    public List<int> chargeGiftRewardFlagList = new List<int>();
    [HideInInspector]
    public List<int> cycleRechargeRewardFlagList = new List<int>();
    [HideInInspector]
    public List<int> consumeFlagList = new List<int>();
    [HideInInspector]
    public List<int> exchangeTypeList = new List<int>();
    [HideInInspector]
    public List<PlayerActivityMsg> exchangeMsgList = new List<PlayerActivityMsg>();
    [HideInInspector]
    public List<PlayerActivityMsg> soulStoneExchangeMsgList = new List<PlayerActivityMsg>();
    [HideInInspector]
    public List<DailyHalfDataMsg> dailyHalfDataList = new List<DailyHalfDataMsg>();
    public OnlineInfo onlineInfo = new OnlineInfo();
    public UnityEngine.GameObject UICam;
    [HideInInspector]
    public List<T_base_task_Template> soulStoneDataList = new List<T_base_task_Template>();
    [HideInInspector]
    public List<T_base_rankaward_Template> luckyRankRewardList = new List<T_base_rankaward_Template>();
    [HideInInspector]
    public List<T_base_activity_recharge_Template> consumeData = new List<T_base_activity_recharge_Template>();
    [HideInInspector]
    public List<T_base_activity_recharge_Template> rechargeData = new List<T_base_activity_recharge_Template>();
    [HideInInspector]
    public List<OpenBoxInfo> openBoxBoxDataList = new List<OpenBoxInfo>();
    [HideInInspector]
    public List<OpenBoxBoxRewardInfo> openBoxBoxRewardDataList = new List<OpenBoxBoxRewardInfo>();
    [HideInInspector]
    public List<OpenBoxRewardPackInfo> openBoxRewardDataList = new List<OpenBoxRewardPackInfo>();
    [HideInInspector]
    public List<IndianaDataInfo> baseIndianaDataInfoList = new List<IndianaDataInfo>();
    [HideInInspector]
    public List<BackpackDataMsg> backpackDataMsgList = new List<BackpackDataMsg>();
    [HideInInspector]
    public List<OpenIndianaDataInfo> openIndianaList = new List<OpenIndianaDataInfo>();
    [HideInInspector]
    public List<IndianaActivityDataInfo> indianaAward = new List<IndianaActivityDataInfo>();
    [HideInInspector]
    public List<int> indianaNoticeList = new List<int>();
    [HideInInspector]
    public List<CasinoAwardDataMsg> casinoAwardDataMsgList = new List<CasinoAwardDataMsg>();
    [HideInInspector]
    public List<BaseDialyDrawDataMsg> dialyDrawBaseDataList = new List<BaseDialyDrawDataMsg>();
    [HideInInspector]
    public ResDailyDrawMsg dialyDrawActiveData = new ResDailyDrawMsg();

    [HideInInspector]
    public ResHangUpShowInfo gemHangUpShowInfo = new ResHangUpShowInfo();

    public UnityEngine.GameObject mMainCam;
    /// <summary>
    /// One tip object is shared by every ShowXxxTips method. Whatever prefab is already held is
    /// reused, and a new one is fetched from the pool only while this is null.
    /// </summary>
    public static UnityEngine.GameObject msgTipsObj;
    /// <summary>
    /// Cached two-button dialog used by ShowButtonTips, fetched from the pool on first use and
    /// reused afterwards.
    /// </summary>
    public static UnityEngine.GameObject showTip;

    [HideInInspector]
    public static UnityEngine.GameObject SoulStonePanel;
    public UnityEngine.Transform uiParent;
    public UnityEngine.GameObject HallBg;
    public UnityEngine.GameObject EquipBg;
    public UnityEngine.Transform HallDoorTran;
    public UnityEngine.Transform HallCityTran;
    public AudioClip uiAudio;
    public AudioClip mapAudio;
    public AudioClip abyssAudio;
    [HideInInspector]
    public UnityEngine.GameObject m_modelObj;
    [HideInInspector]
    public HallView hallView;
    /// <summary>
    /// Holds the state most recently passed to SetState. SetState overwrites it only partway
    /// through, so its earlier checks can still react to the panel being left.
    /// </summary>
    [HideInInspector]
    public UIState uiState;
    /// <summary>
    /// Back stack of UI states. The last entry is the panel on screen, and the entry before it is
    /// where DoBack returns. ShowUIPanel pushes UI_Citypanel as the bottom entry, and several
    /// SetState and DoBack checks read the top one or two entries directly.
    /// </summary>
    [HideInInspector]
    public List<UIState> lastStateList;
    [HideInInspector]
    public int selectArmyId;
    /// <summary>
    /// The panel GameObject currently shown. SetState recycles it before loading the next one, and
    /// several DoBack branches call view components on it, so it has to belong to the top stack
    /// entry.
    /// </summary>
    [HideInInspector]
    public UnityEngine.GameObject m_lastPanel;
    [HideInInspector]
    public int selectId;
    [HideInInspector]
    public int selectSite;
    [HideInInspector]
    public EquipInfo selectEquipInfo;
    [HideInInspector]
    public int equipSelectHeroSite;
    [HideInInspector]
    public int equipBagShowType;
    [HideInInspector]
    public LadderData ladderUserData;
    [HideInInspector]
    public int ladderCurRankId;
    [HideInInspector]
    public UnityEngine.GameObject showItemMsgObj;
    public static int active_heroId = 0;
    public static int active_armyId = 0;
    public static int skillUp_id = 0;
    public static int equipUp_uid = 0;
    public static int starUp_index = -1;
    [HideInInspector]
    public int heroDetailRightPanelShowType;
    [HideInInspector]
    public HeroBattleReward heroLevelUpInfo;
    [HideInInspector]
    public double shopRefreshTime;
    [HideInInspector]
    public ResGangShopInfoMsg gangShopMsg;
    [HideInInspector]
    public FriendInfo selectFriendInfo;
    [HideInInspector]
    public WorldTreeInfo worldTreeInfo;
    [HideInInspector]
    public PlayMineMess m_playerMineMess;
    [HideInInspector]
    public GoldMineInfo m_playerNormalMineInfo;
    /// <summary>
    /// Static flag that is written here only through SetTouchUI.
    /// </summary>
    public static bool TouchUI = false;
    [HideInInspector]
    public bool isArenaBack = false;
    [HideInInspector]
    public bool isBackToMine = false;
    [HideInInspector]
    public int recruitAwardId;
    [HideInInspector]
    public int activeLevelAwardId;
    [HideInInspector]
    public int soulSelectHeroId;
    [HideInInspector]
    public int soulSelectArmyId;
    [HideInInspector]
    public int soulStoneNum;
    [HideInInspector]
    public int m_sevenCountTime;
    [HideInInspector]
    public int sevenItemRewardIndex;
    [HideInInspector]
    public int growUpRewardId;
    [HideInInspector]
    public int cornucopiaRemainDay;
    [HideInInspector]
    public int cornucopiaPutNum;
    [HideInInspector]
    public CornucopiaMsg m_myCornucopiaPutIn;
    /// <summary>
    /// While this is true, SetState returns at once, so no panel switch, including the ones DoBack
    /// makes, happens during the animation.
    /// </summary>
    [HideInInspector]
    public bool isLuckyAnimPlaying;
    [HideInInspector]
    public string chargeOpenTimeStr;
    [HideInInspector]
    public string consumeOpenTimeStr;
    [HideInInspector]
    public long exchangeOverTime;
    [HideInInspector]
    public long soulStoneExchangeOverTime;

    [HideInInspector]
    public ActivityRequestType m_gemHangUpReqType;
    [HideInInspector]
    public bool m_gemHangUpRedFlag;
    [HideInInspector]
    public ActivityRequestType m_worldTreeReqType;
    [HideInInspector]
    public bool m_worldTreeRedFlag;
    //每日充值奖励领取情况
    [HideInInspector]
    public int dailyRechargeGetReward;
    [HideInInspector]
    public ResDailyRechargeMsg dailyRechargeMsg;
    //七日挑战活动
    [HideInInspector]
    public SevenChallegeData sevenDayChallegeData;
    [HideInInspector]
    public int sevenDayChallegeAwardId;
    //更多成长活动
    [HideInInspector]
    public ResFundDataReultMsg activeLevelUpMsg;
    [HideInInspector]
    public ResMoneyTreeAwardMsg moneyTreeMsg;
    [HideInInspector]
    public int moneyTreeId;
    [HideInInspector]
    public int moneyTreeType;

    //新嘉年华活动
    [HideInInspector]
    public ResTreasureHouseMsg treasureHouseMsg;
    [HideInInspector]
    public ResSevenRechargeMsg sevenRechargeMsg;
    [HideInInspector]
    public ResDailyHalfMsg dailyHalfMsg;
    [HideInInspector]
    public ResOpenBoxMsg openBoxData;
    [HideInInspector]
    public resChargeConsumeRankMsg chargeConsumeRankList;
    [HideInInspector]
    public long backIndianEndTime;
    [HideInInspector]
    public int vipDailySign;

    /// <summary>
    /// 当前战斗背后的UI是Copy
    /// </summary>
    private GameObject m_copyMapObj;

    [HideInInspector]
    public ActiveTag m_activeTag;
    [HideInInspector]
    public WelfareTag m_welfareTag;
    [HideInInspector]
    public NewCarnivalTag m_newCarnivalTag;
    [HideInInspector]
    public CasinoTag m_casinoTag;

    [HideInInspector]
    public bool isUnionSearch;
    /// <summary>
    /// Debounce flag for going back to the shop. DoBack sets it, and LastSetShopBackBtn clears it
    /// 1.5 seconds later, so a second back press inside that window is ignored.
    /// </summary>
    private bool lateBackShopBtn;

    /// <summary>
    /// Single reusable buffer returned by FindNumFromBag. Every call overwrites it, so a caller
    /// that keeps the result across another call sees the newer totals.
    /// </summary>
    BagItemInfo info = new BagItemInfo();

    public string selectHeadIconName = string.Empty;

    public bool m_goToEquipResolve = false;
    [HideInInspector]
    public bool godEquipUpstarOrStage = false;

    /// <summary>
    /// 出阵界面来自哪里状态
    /// </summary>
    [HideInInspector]
    public SquadState m_squadState;
    /// <summary>
    /// 当前编对于的文物ID
    /// </summary>
    [HideInInspector]
    public int m_relicSquadRelicId;
    /// <summary>
    /// 请求的是哪场战斗 0防守  1挑战
    /// </summary>
    [HideInInspector]
    public int m_relicReqBattleType;
    /// <summary>
    /// 入口类型 0界面开启  1结束战斗界面
    /// </summary>
    [HideInInspector]
    public int m_relicEnterType;
    public ResGoblinInfoMsg m_goblinInfo { get; set; }
    /// <summary>
    /// 上一次请求的英雄图鉴类型
    /// </summary>
    [HideInInspector]
    public HeroColReqType m_reqHeroColType;

    [HideInInspector]
    public long m_campApplyStartTime;
    [HideInInspector]
    public long m_campApplyEndTime;
    public int m_relicPower { get; set; }
    public bool relicWarChetui { get; set; }

    [HideInInspector]
    public List<int> m_relicEquipPower = new List<int>();
    [HideInInspector]
    public List<HeroInfo> m_relicDefenceHeroUpList = new List<HeroInfo>();
    [HideInInspector]
    public List<ArmyInfo> m_relicDefenceArmyUpList = new List<ArmyInfo>();
    [HideInInspector]
    public List<SkillInfo> m_relicDefenceSkillUpList = new List<SkillInfo>();
    public int selectGodEquipHeroSite = -1;
    public float mineSearchWaitTime = -1f;
    [HideInInspector]
    public int BuyRelicItem = 2;

    [HideInInspector]
    public resActiveInfoMsg vitalityInfo;

    void Awake()
    {
        // The hall music starts before the singleton is assigned and before any routing happens.
        GameManager.instrance.PlayBgSound(uiAudio);
        // With multi-touch off, Unity reports only one touch at a time to the UI.
        Input.multiTouchEnabled = false;
        // Assigned before JumpPanelBySwitchId and ShowUIPanel run, because both of them reach this
        // object through UIManager.instance.
        instance = this;
        selectArmyId = 0;

        // hallView is found by a fixed child path under uiParent, so renaming Hallpanel/UIHall
        // would stop every hallView call from finding its target.
        hallView = uiParent.FindChild("Hallpanel/UIHall").GetComponent<HallView>();
        // For guide path 8, unless the player is already returning from an instance, the game
        // state is rewritten to look like a return from a PVE instance on chapter map 1. This
        // makes ShowUIPanel take its after-battle branch.
        if (GuideManager.instance.pathIndex == 8 && GameManager.instrance.lastState != GameState.FuBen_ShaMo)
        {
            GameManager.instrance.curChapterMapId = 1;
            GameManager.instrance.instanceType = InstanceType.instance_pve;
            GameManager.instrance.lastState = GameState.FuBen_ShaMo;
        }

        // Guide path 10 opens army detail by setting switchId to ArmyDetail. JumpPanelBySwitchId
        // then resets the stack to the city panel and clears switchId again.
        if (GuideManager.instance.pathIndex == 10)
        {
            GameManager.instrance.switchId = SwitchView.ArmyDetail;
            JumpPanelBySwitchId();
        }

        // ShowUIPanel first waits a frame, so the rest of Awake finishes before any post-battle
        // routing happens.
        this.StartCoroutine(ShowUIPanel());


        // Restores the player id kept in arena data when that id is non-zero and differs from the
        // current one.
        if (GameManager.arenaData.OriPlayerId != GameManager.uInfo.playerId && GameManager.arenaData.OriPlayerId != 0)
        {
            GameManager.uInfo.playerId = GameManager.arenaData.OriPlayerId;
        }

        GameManager.instrance.quitType = 0;

        // Both cameras get a BlurEffect here. SetMianCamEffect and SetUICamEffect only toggle it,
        // so they depend on Awake having run first.
        mMainCam.AddComponent<BlurEffect>();
        UICam.AddComponent<BlurEffect>();

        // When the name equals the player id followed by $, the guide check is skipped. Any other
        // name lets GuideManager decide from the player level whether a guide opens.
        if (GameManager.uInfo.name.Equals(GameManager.uInfo.playerId + "$"))
        {
        }

        else if (null != GuideManager.instance)
        {
            GuideManager.instance.CheckToOpenGuide(GameManager.uInfo.level);
        }

        // The city view stays hidden on guide path 10, which is the army-detail path opened above.
        if (GuideManager.instance.pathIndex == 10)
        {
            HallCityTran.gameObject.SetActive(false);
        }
        else
        {
            HallCityTran.gameObject.SetActive(true);
        }
        m_hallPanel.SetActive(true);
    }

    public GameObject m_3dModel;
    public GameObject m_platform;
    public GameObject m_hallPanel;

    [HideInInspector]
    public bool m_showPowerChange = true;
    IEnumerator ShowUIPanel()
    {
        //等主城按钮出来后（手机上的检测移动距离会卡住，主城界面会有微弱的滑动）再加载UI界面UI_Citypanel
        yield return (null != UICamera.currentCamera);
        // Seeds the back stack with the city panel as its base entry. The routing below and DoBack
        // build on top of it.
        UIManager.instance.SetLastStateList(UIState.UI_Citypanel);

        // Caches the first value of the skillMaxPoint config as the global skill point cap.
        GlobelManager.MAX_SKILL_POINT = XMLManager.GetBaseConfigDSTplt("skillMaxPoint").config_value[0];
        // Returning from the ladder only requests ladder info here; no panel is opened.
        if (GameManager.instrance.lastState == GameState.Ladder && GameManager.instrance.TypeLadder())
        {
            TcpSend.RequestLadderInfo();
        }
        else if (GameManager.instrance.lastState == GameState.FuBen_ShaMo)//战斗后：副本/塔/竞技场/公会
        {
            // After a battle, the top bar is shown and the instance type selects how the stack is
            // rebuilt. Most branches hand off to JumpPanelBySwitchId, which reads switchId.
            HallView.instance.m_Anchor_Top.SetActive(true);
            if (GameManager.instrance.instanceType == InstanceType.instance_pve)
            {
                GameManager.instrance.instanceType = InstanceType.none;
                JumpPanelBySwitchId();
            }
            else if (GameManager.instrance.instanceType == InstanceType.instance_pve && GameManager.instrance.instanceId - GameManager.instrance.instanceId % 10 * 10 == 1)
            {
                JumpPanelBySwitchId();
            }
            else if (GameManager.instrance.instanceType == InstanceType.instance_pvp && GameManager.instrance.switchId != SwitchView.None)
            {
                JumpPanelBySwitchId();
            }
            else if (GameManager.instrance.instanceType == InstanceType.instance_corper && GameManager.instrance.switchId != SwitchView.None)
            {
                JumpPanelBySwitchId();
            }
            else if (GameManager.instrance.instanceType == InstanceType.instance_ladder)
            {
                // Ladder battles push the challenge panel and mark it as current before requesting
                // ladder info.
                UIManager.instance.SetLastStateList(UIState.UI_ChallegePanel);
                UIManager.instance.uiState = UIState.UI_ChallegePanel;
                TcpSend.RequestLadderInfo();
            }
            else if (GameManager.instrance.instanceId == 999999)
            {
                // This instance id is consumed here and sends the player back to the city panel
                // without any further routing.
                GameManager.instrance.instanceId = 0;
                this.SetState(UIState.UI_Citypanel, false);
            }
            else if (GameManager.instrance.instanceType == InstanceType.instance_mineCapture || GameManager.instrance.instanceType == InstanceType.instance_mineCapturePVE)
            {
                // Mine battles either follow a pending switchId or reopen the mine view through a
                // server request.
                if (GameManager.instrance.switchId != SwitchView.None)
                {
                    JumpPanelBySwitchId();
                }
                else
                {
                    TcpSend.ReqGodeMineShow();
                }
            }
            else if (GameManager.instrance.instanceType == InstanceType.instance_tour)
            {
                //不等协议直接赋值，比协议回来的快就界面刷新不出来了             
                if (GameManager.arenaData.isPlayBack)
                {
                    // Only playback is handled for tournaments. It opens the tournament panel with
                    // the equip bag type reset to 0.
                    UIManager.instance.SetLastPanel();
                    UIManager.instance.equipBagShowType = 0;
                    this.SetState(UIState.UI_ArenaTournament, false);
                }
            }
            else if (GameManager.instrance.instanceType == InstanceType.instance_relicWar || GameManager.instrance.instanceType == InstanceType.instance_relicWarPVP)
            {
                // Relic war PVP is folded into the relicWar type before jumping.
                GameManager.instrance.instanceType = InstanceType.instance_relicWar;
                JumpPanelBySwitchId();
            }
            else if (GameManager.instrance.instanceType == InstanceType.instance_newLadder)
            {
                GameManager.instrance.instanceType = InstanceType.instance_newLadder;
                JumpPanelBySwitchId();
            }
            // Marks the return as handled, so later checks of lastState see the hall.
            GameManager.instrance.lastState = GameState.Hall;
        }
        // When entering from loading with a uInfo.type other than 1, DoBack on the single city
        // entry reopens the city panel through SetState's back path. That path pops the entry, so
        // the city panel is pushed again afterwards.
        if (GameManager.instrance.lastState == GameState.Loading && GameManager.uInfo.type != 1)
        {
            UIManager.instance.DoBack();
            UIManager.instance.SetLastStateList(UIState.UI_Citypanel);
        }
        // Type 1 resumes the ladder 0.3 seconds later; Invoke finds ContinueLadder by its name.
        if (GameManager.uInfo.type == 1)
            Invoke("ContinueLadder", 0.3f);
        // Cleared last, after every branch above has read the battle's instance type.
        GameManager.instrance.instanceType = InstanceType.none;
    }

    //战斗后的跳转
    void JumpPanelBySwitchId()
    {
        // Routes on GameManager.switchId, the post-battle destination. Each branch pushes the
        // states that DoBack should return through, then calls SetState or sends a request. None
        // means going back to where the battle started.
        if (GameManager.instrance.switchId == SwitchView.None)
        {
            GameManager.instrance.mapEnterState = MapEnterState.PVE;
            SetLastPanel();
            // During the special guide at step 17, the stack is reset to the city panel and the
            // city panel is opened.
            if (GuideManager.instance.m_OpebSpecialGuide && GuideManager.instance.SpecialpathIndex == 17)
            {
                UIManager.instance.lastStateList.Clear();
                UIManager.instance.SetLastStateList(UIState.UI_Citypanel);
                UIManager.instance.SetState(UIState.UI_Citypanel, false);
            }
            else if (GameManager.instrance.unionBossId == 0)
            {
                // An instance id whose last two digits are 11 goes to the elite panel, and every
                // other id goes to the map. For example, 1011 % 100 = 11 picks UI_ElitePlane,
                // while 1012 picks UI_MapPanel.
                if (GameManager.instrance.instanceId % 100 == 11)
                {
                    SetState(UIState.UI_ElitePlane, false);
                }
                else
                {
                    SetState(UIState.UI_MapPanel, false);
                }
            }
            else
            {
                // With a union boss set, its parameters are reset and gang info is requested
                // instead of opening a panel.
                GameManager.instrance.InitUnionBossParam();
                TcpSend.ReqGangInfo(GameManager.uInfo.playerId);
            }
        }
        else if (GameManager.instrance.switchId == SwitchView.RaiseHero)
        {
            SetLastPanel();
            if (GameManager.instrance.instanceType == InstanceType.instance_pve && GameManager.instrance.instanceId % 100 == 11)
            {
                SetLastStateList(UIState.UI_ElitePlane);
            }
            // The first lined-up hero becomes the selection, so lineUpHeroList must hold at least
            // one hero here.
            UIManager.instance.selectId = GameManager.lineUpHeroList[0].heroId;
            TcpSend.ReqPlayerSkillPointMsg(1);
        }
        else if (GameManager.instrance.switchId == SwitchView.AbyssRaiseHero)
        {
            // The abyss variants push the copy and remnant-war entries instead of calling
            // SetLastPanel, so going back leads through those panels.
            SetLastStateList(UIState.UI_CopyPanel);
            SetLastStateList(UIState.UI_RemanaWar);
            UIManager.instance.selectId = GameManager.lineUpHeroList[0].heroId;
            TcpSend.ReqPlayerSkillPointMsg(1);
        }
        else if (GameManager.instrance.switchId == SwitchView.RaiseArmy)
        {
            SetLastPanel();
            if (GameManager.instrance.instanceType == InstanceType.instance_pve && GameManager.instrance.instanceId % 100 == 11)
            {
                SetLastStateList(UIState.UI_ArmyDetailPanel);
            }
            // The army selection is reset to 0 before army detail opens.
            UIManager.instance.selectArmyId = 0;
            UIManager.instance.SetState(UIState.UI_ArmyDetailPanel, false);
        }
        else if (GameManager.instrance.switchId == SwitchView.AbyssRaiseArmy)
        {
            SetLastStateList(UIState.UI_CopyPanel);
            SetLastStateList(UIState.UI_RemanaWar);
            if (GameManager.instrance.instanceType == InstanceType.instance_pve && GameManager.instrance.instanceId % 100 == 11)
            {
                SetLastStateList(UIState.UI_ArmyDetailPanel);
            }
            UIManager.instance.selectArmyId = 0;
            UIManager.instance.SetState(UIState.UI_ArmyDetailPanel, false);
        }
        else if (GameManager.instrance.switchId == SwitchView.StrengEquip)
        {
            SetLastPanel();
            if (GameManager.instrance.instanceType == InstanceType.instance_pve && GameManager.instrance.instanceId % 100 == 11)
            {
                SetLastStateList(UIState.UI_ElitePlane);
            }
            UIManager.instance.equipBagShowType = 0;
            SetState(UIState.UI_EquipPanel, false);
        }
        else if (GameManager.instrance.switchId == SwitchView.AbyssStrengEquip)
        {
            SetLastStateList(UIState.UI_CopyPanel);
            SetLastStateList(UIState.UI_RemanaWar);
            UIManager.instance.equipBagShowType = 0;
            SetState(UIState.UI_EquipPanel, false);
        }
        else if (GameManager.instrance.switchId == SwitchView.eembattle)
        {
            SetLastPanel();
            if (GameManager.instrance.instanceType == InstanceType.instance_pve && GameManager.instrance.instanceId % 100 == 11)
            {
                SetLastStateList(UIState.UI_ElitePlane);
            }
            // The squad panel is opened in Normal mode for an embattle return.
            UIManager.instance.m_squadState = SquadState.Normal;
            SetState(UIState.UI_SquadPanel, false);
        }
        else if (GameManager.instrance.switchId == SwitchView.SkillPanel)
        {
            SetLastPanel();
            if (GameManager.instrance.instanceType == InstanceType.instance_pve && GameManager.instrance.instanceId % 100 == 11)
            {
                SetLastStateList(UIState.UI_ElitePlane);
            }
            UIManager.instance.m_squadState = SquadState.Normal;
            SetState(UIState.UI_SquadPanel, false);
            // SetState has just set m_lastPanel to the squad panel, so its SquadView can be
            // switched to the skill tab.
            instance.m_lastPanel.GetComponent<SquadView>().SetTag(SquadTag.OtcSkill);
        }
        else if (GameManager.instrance.switchId == SwitchView.Abysseembattle)
        {
            SetLastStateList(UIState.UI_CopyPanel);
            SetLastStateList(UIState.UI_RemanaWar);
            UIManager.instance.m_squadState = SquadState.Normal;
            SetState(UIState.UI_SquadPanel, false);
        }
        else if (GameManager.instrance.switchId == SwitchView.Back)
        {
            // Back after PVP requests arena info with isArenaBack false. Back after mines requests
            // the mine view. Both push the challenge panel first.
            instance.SetLastStateList(UIState.UI_ChallegePanel);
            if (GameManager.instrance.instanceType == InstanceType.instance_pvp)
            {
                UIManager.instance.isArenaBack = false;
                TcpSend.ReqMyArenaInfo();
            }
            else if (GameManager.instrance.instanceType == InstanceType.instance_mineCapture || GameManager.instrance.instanceType == InstanceType.instance_mineCapturePVE)
            {
                TcpSend.ReqGodeMineShow();
            }
        }
        else if (GameManager.instrance.switchId == SwitchView.EnterCopter)
        {
            UIManager.instance.SetLastStateList(UIState.UI_ChallegePanel);
            TcpSend.ReqCopterInfo();
        }
        else if (GameManager.instrance.switchId == SwitchView.TeamMapPanel)
        {
            this.SetLastStateList(UIState.UI_Citypanel);
            TcpSend.ReqTeamRoomEnter();
        }
        else if (GameManager.instrance.switchId == SwitchView.TeamEndPanel)
        {
            this.SetLastStateList(UIState.UI_Citypanel);
            this.SetState(UIState.UI_TeamEndPanel, false);
        }
        else if (GameManager.instrance.switchId == SwitchView.EnterSign)
        {
            TcpSend.RequestSignInfo();
        }
        else if (GameManager.instrance.switchId == SwitchView.NextCustom)
        {
            GameManager.instrance.mapEnterState = MapEnterState.PVE;
            SetLastPanel();
            SetState(UIState.UI_MapPanel, false);
            // If the next instance needs a higher level than the player has, the map is shown but
            // no sweep opens. This return also skips the switchId reset at the end.
            int mLevel = XMLManager.GetbaseInstanceDSTplt(GameManager.instrance.instanceId).level;
            if (mLevel > GameManager.uInfo.level)
            {
                return;
            }
            // Opening the sweep is delayed by 0.25 seconds through Invoke, after the map panel has
            // been set up.
            Invoke("OpenInstanceSweep", 0.25f);
        }
        else if (GameManager.instrance.switchId == SwitchView.Shop)
        {
            // In the special guide, the shop's back target is the city panel instead of the
            // pre-battle panel.
            if (GuideManager.instance.m_OpebSpecialGuide)
            {
                SetLastStateList(UIState.UI_Citypanel);
            }
            else
            {
                SetLastPanel();
            }
            // The shop is reached by requesting store data with the lottery list selected.
            GameManager.instrance.m_ShopEnums = ShopList.ShopLottery;
            TcpSend.RequestStoreMsg();
        }
        else if (GameManager.instrance.switchId == SwitchView.WorldTreePanel)
        {
            // The world tree is requested only at player level 28 or higher. Below that, nothing
            // opens.
            if (GameManager.uInfo.level >= 28)
            {
                TcpSend.RequestWorldTreeShow(0, true, ActivityRequestType.Hall);
            }
        }
        else if (GameManager.instrance.switchId == SwitchView.hall)
        {
            // The hall, HeroDetail, ArmyDetail, NewLadder and Bag branches reset the stack to just
            // the city panel before opening their target.
            UIManager.instance.lastStateList.Clear();
            UIManager.instance.SetLastStateList(UIState.UI_Citypanel);
            UIManager.instance.SetState(UIState.UI_Citypanel, false);
        }
        else if (GameManager.instrance.switchId == SwitchView.HeroDetail)
        {
            UIManager.instance.lastStateList.Clear();
            UIManager.instance.SetLastStateList(UIState.UI_Citypanel);
            SetState(UIState.UI_HeroDetailPanel, false);
        }
        else if (GameManager.instrance.switchId == SwitchView.ArmyDetail)
        {
            UIManager.instance.lastStateList.Clear();
            UIManager.instance.SetLastStateList(UIState.UI_Citypanel);
            SetState(UIState.UI_ArmyDetailPanel, false);
        }
        else if (GameManager.instrance.switchId == SwitchView.ArenaTour)
        {
            instance.SetLastStateList(UIState.UI_ChallegePanel);
            TcpSend.ReqMyArenaInfo();
        }
        else if (GameManager.instrance.switchId == SwitchView.MinePanel)
        {
            instance.SetLastStateList(UIState.UI_ChallegePanel);
            TcpSend.ReqGodeMineShow();
        }
        else if (GameManager.instrance.switchId == SwitchView.RelicWar)
        {
            instance.SetLastStateList(UIState.UI_ChallegePanel);
            TcpSend.ReqRelicwarList(0);
        }
        else if (GameManager.instrance.switchId == SwitchView.AbyssExploration)
        {
            instance.SetLastStateList(UIState.UI_CopyPanel);
            TcpSend.ReqExploreInfo(1);
        }
        else if (GameManager.instrance.switchId == SwitchView.NewLadder)
        {
            UIManager.instance.lastStateList.Clear();
            UIManager.instance.SetLastStateList(UIState.UI_Citypanel);
            TcpSend.ReqLadderData();
        }
        else if (GameManager.instrance.switchId == SwitchView.Bag)
        {
            UIManager.instance.lastStateList.Clear();
            UIManager.instance.SetLastStateList(UIState.UI_Citypanel);
            SetState(UIState.UI_Bag, false);
        }
        else if (GameManager.instrance.switchId == SwitchView.RechargePanel)
        {
            SetLastPanel();
            SetState(UIState.UI_RechargePanel, false);
            // SetState has just marked the recharge view with enter target 0, and this changes it
            // to 1 for a post-battle entry.
            if (instance.m_lastPanel.GetComponent<RechargeView>() != null)
            {
                instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(1);
            }
        }

        // Consumed here so the same jump is not repeated on the next return.
        GameManager.instrance.switchId = SwitchView.None;
    }
    void OpenInstanceSweep()
    {
        // Sends the sweep request unless the id ends in 1 and that instance's state is 1 or lower.
        // For example, id 1021 needs state 2 or more, while 1022 always sends the request.
        if ((GameManager.instrance.instanceId % 10 != 1) || ((GameManager.instrance.GetInstanceInfo(GameManager.instrance.instanceId).state > 1)))
        {
            TcpSend.RequestInstanceSweepMsg();
        }
    }

    //设置之前界面
    void SetLastPanel()
    {
        // Pushes the one state to return to after a fight. Tournament goes to the challenge panel.
        // Default fights go to the new map, the union panel, or the city panel in the special
        // guide. Copter, PVP, mine and new ladder fights go to their own panels. Any other fight
        // type pushes nothing.
        if (GameManager.instrance.instanceType == InstanceType.instance_tour)
        {
            UIManager.instance.SetLastStateList(UIState.UI_ChallegePanel);
        }
        else if (GameManager.enter_fight_state == FightType.Default)
        {
            if (GameManager.instrance.unionBossId == 0)
            {
                if (GuideManager.instance.m_OpebSpecialGuide)
                {
                    SetLastStateList(UIState.UI_Citypanel);
                }
                else
                {
                    SetLastStateList(UIState.UI_MapPanel_new);
                }
            }
            else
            {
                SetLastStateList(UIState.UI_UnionPanel);
            }

        }
        else if (GameManager.enter_fight_state == FightType.Copter)
        {
            UIManager.instance.SetLastStateList(UIState.UI_CopterPanel);
        }
        else if (GameManager.enter_fight_state == FightType.PVP)
        {
            UIManager.instance.SetLastStateList(UIState.UI_Arena);
        }
        else if (GameManager.enter_fight_state == FightType.Mine)
        {
            UIManager.instance.SetLastStateList(UIState.UI_ChallegePanel);
        }
        else if (GameManager.enter_fight_state == FightType.NewLadder)
        {
            UIManager.instance.SetLastStateList(UIState.UI_Citypanel);
        }
        

    }

    void ContinueLadder()
    {
        // Called by name through Invoke from ShowUIPanel.
        TcpSend.RequestRelineLadder();
    }

    public void SetLastStateList(UIState state)
    {
        // Appends without any duplicate check, unlike the forward path of SetState, so callers can
        // stack the same state twice.
        lastStateList.Add(state);
    }

    /// <summary>
    /// Switches to state. It adjusts the shared hall visuals, recycles the current panel, and
    /// updates lastStateList, pushing when back is false and popping when it is true. It then loads
    /// the panel from the pool by enum name and calls InitPage, passing args when any are given.
    /// Several back targets send a request and return without loading a panel.
    /// </summary>
    public void SetState(UIState state, bool back = false, params object[] args)
    {
        if (isLuckyAnimPlaying)
        {
            return;
        }
        // Reopening the current state is ignored unless args are passed, so args can be used to
        // re-initialize the same panel.
        if (state == uiState && args.Length == 0)
        {
            return;
        }
        // While charging is closed, a fly text is shown and nothing else changes.
        if (state == UIState.UI_RechargePanel && GameManager.uInfo.isOpenCharge == 0)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1186));
            return;
        }

        if (null != EquipBg)
        {
            EquipBg.SetActive(false);
        }
        if (null != HallBg)
        {
            HallBg.SetActive(false);
        }
        // City, squad and recharge keep the city scene visible, but recharge hides the door part.
        if (state == UIState.UI_Citypanel || state==UIState.UI_SquadPanel||state==UIState.UI_RechargePanel)
        {
            HallCityTran.gameObject.SetActive(true);
            if(state==UIState.UI_RechargePanel)
            {
                HallDoorTran.gameObject.SetActive(false);
            }
            else
            {
            HallDoorTran.gameObject.SetActive(true);
            }
        }
        else
        {
            HallCityTran.gameObject.SetActive(false);
            HallDoorTran.gameObject.SetActive(false);
        }
        // The 3D model stage is active only on hero detail and army detail.
        if (state == UIState.UI_HeroDetailPanel||state==UIState.UI_ArmyDetailPanel)
        {
            m_3dModel.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            m_3dModel.transform.parent.gameObject.SetActive(false);
        }
        // Entering the city panel marks the hall as in city view and hides the top anchor, the
        // backgrounds and the back button. Every other state shows the backgrounds.
        if (state == UIState.UI_Citypanel)
        {
            HallView.instance.isInCityView = true;
            HallView.instance.m_Anchor_Top.SetActive(false);
            HallView.instance.m_Bgs.SetActive(false);
            HallView.instance.SetNoticeLabActive(true);
            HallView.instance.BackBtn.SetActive(false);
        }
        else
        {
            HallView.instance.m_Bgs.SetActive(true);
        }

        if (state == UIState.UI_TeamMapPanel)
        {
            HallView.instance.m_Anchor_Top.SetActive(false);
        }

        if (state == UIState.UI_TeamEndPanel)
        {
            HallView.instance.m_Anchor_Top.SetActive(true);
        }

        if (HallView.instance != null && HallView.instance.BackBtn != null)
        {
            HallView.instance.BackBtn.SetActive(true);
        }

        // Opening the equip or bag panel clears the selected equip and shows EquipBg.
        if (state == UIState.UI_EquipPanel || state == UIState.UI_Bag)
        {
            instance.selectEquipInfo = null;
            EquipBg.SetActive(true);
        }

        // These shop, challenge and union states get the Fight background, loaded with
        // Resources.Load on every switch. All other states reset the texture to the login image
        // and leave HallBg hidden.
        if (state == UIState.UI_ShopLotteryPanel || state == UIState.UI_ShopDiamondPanel || state == UIState.UI_ShopReputationPanel
            || state == UIState.UI_ChallegePanel || state == UIState.UI_ShopPanel || state == UIState.UI_ElitePlane
            || state == UIState.UI_CampBattle || state == UIState.UI_CampShopPanel || state == UIState.UI_RelicWarPanel
            || state == UIState.UI_GangExperise || state== UIState.UI_UnionPanel || state == UIState.UI_MineShopPanel || state == UIState.UI_IntegralShopPanel)
        {
            HallBg.GetComponent<UITexture>().mainTexture = Resources.Load("NewUI/Hero/Fight") as Texture2D;
            HallBg.SetActive(true);
        }
        else
        {
            HallBg.GetComponent<UITexture>().mainTexture = Resources.Load("NewUI/Login/load") as Texture2D;
        }


        // The squad and tournament panels move the back button to their alternate position, and
        // every other state moves it back.
        if (state == UIState.UI_SquadPanel)
        {
                UIManager.instance.hallView.ChangeBackPos(true);
        }

        else if (state == UIState.UI_ArenaTournament)
        {
            UIManager.instance.hallView.ChangeBackPos(true);
        }
        
        else
        {
            UIManager.instance.hallView.ChangeBackPos(false);
        }

        // uiState still holds the previous state here, so isMapBack records that the map panel is
        // being left.
        if (uiState == UIState.UI_MapPanel)
        {
            GameManager.instrance.isMapBack = true;
        }
        else
        {
            GameManager.instrance.isMapBack = false;
        }
        // The home button is shown only on the two map panels.
        if (state == UIState.UI_MapPanel || state == UIState.UI_MapPanel_new)
        {         
            instance.hallView.ShowHome();
        }
        else
        {
            instance.hallView.HideHome();
        }
        

        // Going from the squad panel to the map switches the enter state to Drop and requests the
        // sweep data.
        if (state == UIState.UI_MapPanel && (uiState == UIState.UI_SquadPanel))
        {
            GameManager.instrance.mapEnterState = MapEnterState.Drop;
            TcpSend.RequestInstanceSweepMsg();
        }
        // Map panels switch to the map music, and the remnant war switches to the abyss music.
        // Other states keep the current track.
        if (state == UIState.UI_MapPanel_new || state == UIState.UI_MapPanel)
        {
            GameManager.instrance.PlayBgSound(mapAudio);
        }

        if (state == UIState.UI_SquadPanel)
        {
            instance.hallView.HideTitle();
        }
        else if (state == UIState.UI_RemanaWar)
        {
            GameManager.instrance.PlayBgSound(abyssAudio);
            instance.hallView.ShowTitle();
        }
        else
        {
            instance.hallView.ShowTitle();
        }

        // Also looks at the previous state: the power change display is turned off only when the
        // squad panel is being left.
        if (uiState == UIState.UI_SquadPanel)
        {
            m_showPowerChange = false;
        }
        else
        {
            m_showPowerChange = true;
        }

        // From here on, uiState is the new state; the checks above relied on the old value.
        uiState = state;
        // The old panel is faded with SetPanelAlpha and returned to the pool. Leaving the city
        // panel refreshes its chat; leaving any other panel hides the title list.
        if (null != m_lastPanel)
        {
            if (m_lastPanel.name == System.Enum.GetName(typeof(UIState), UIState.UI_Citypanel))
            {
                m_lastPanel.GetComponent<CityView>().SetChatPlayActive();
            }
            else
            {

                HallView.instance.SetTitlelistActive(false);
            }

            m_lastPanel.GetComponent<View>().SetPanelAlpha();
            PoolManager.instrance.RecycleResource(m_lastPanel);
            m_lastPanel = null;
        }
        // None only tears down the old panel. No panel is loaded and the stack is left untouched.
        if (state != UIState.None)
        {
            if (!back)
            {
                #region 添加进lastStateList,根据结构嵌套

                // Union and gang list replace each other on top of the stack, as do mine fight and
                // mine shop under the mine panel, so switching between them does not grow the
                // stack. These checks read the top entry, so the stack must not be empty when
                // these states open.
                if (state == UIState.UI_UnionPanel && lastStateList[lastStateList.Count - 1] == UIState.UI_GangListPanel)
                {
                    lastStateList.Remove(UIState.UI_GangListPanel);
                }
                else if (state == UIState.UI_GangListPanel && lastStateList[lastStateList.Count - 1] == UIState.UI_UnionPanel)
                {
                    lastStateList.Remove(UIState.UI_UnionPanel);
                }
                else if(state == UIState.UI_MinePanel && lastStateList[lastStateList.Count - 1] == UIState.UI_MineFightPanel)
                {
                    lastStateList.Remove(UIState.UI_MineFightPanel);
                }
                else if(state == UIState.UI_MinePanel && lastStateList[lastStateList.Count - 1] == UIState.UI_MineShopPanel)
                {
                    lastStateList.Remove(UIState.UI_MineShopPanel);
                }

                // Any earlier copy of state is moved to the top, so a pushed state appears only
                // once. For example, [City, Map, Squad] plus Map becomes [City, Squad, Map].
                if (lastStateList.Contains(state))
                {
                    lastStateList.Remove(state);
                }

                // In the special guide, a recharge entry at index 1 is dropped, so going back from
                // the guided panel skips recharge.
                if (null != GuideManager.instance && GuideManager.instance.m_OpebSpecialGuide && lastStateList.Count >= 2)
                {
                    if (lastStateList[1] == UIState.UI_RechargePanel)
                    {
                        lastStateList.RemoveAt(1);
                    }
                }

                lastStateList.Add(state);

                #endregion
            }
            else
            {
                #region 返回最后一个界面,根据结构嵌套

                // 去掉末尾界面状态
                lastStateList.RemoveAt(lastStateList.Count - 1);
                // The first removal pops the panel being left, so the new top is the back target.
                // Union, gang list, relic war, hero collection, camp, ladder and shop lottery
                // targets are popped as well. uiState then takes the entry below, a request is
                // sent, and the method returns with the old panel recycled and no new one loaded.
                if (lastStateList.Count > 0)
                {
                    if (lastStateList[lastStateList.Count - 1] == UIState.UI_UnionPanel)
                    {
                        lastStateList.RemoveAt(lastStateList.Count - 1); // 去掉投票那个界面

                        if (lastStateList.Count > 0)
                        {
                            uiState = lastStateList[lastStateList.Count - 1];
                        }

                        // The player's gang decides the target: a player with a gang gets gang
                        // info, and a player without one gets the first page of the gang list.
                        if (GameManager.uInfo.gangId > 0)
                        {
                            TcpSend.ReqGangInfo(GameManager.uInfo.playerId);
                        }
                        else
                        {
                            TcpSend.ReqGangList(0, 1, string.Empty);
                        }
                        return;
                    }
                    else if (lastStateList[lastStateList.Count - 1] == UIState.UI_GangListPanel)
                    {
                        lastStateList.RemoveAt(lastStateList.Count - 1); // 去掉抢公会界面

                        if (lastStateList.Count > 0)
                        {
                            uiState = lastStateList[lastStateList.Count - 1];
                        }

                        if (GameManager.uInfo.gangId > 0)
                        {
                            TcpSend.ReqGangInfo(GameManager.uInfo.playerId);
                        }
                        else
                        {
                            TcpSend.ReqGangList(0, 1, string.Empty);
                        }
                        return;
                    }
                    else if (lastStateList[lastStateList.Count - 1] == UIState.UI_RelicWarPanel)
                    {
                        lastStateList.RemoveAt(lastStateList.Count - 1); // 去掉文物领取界面

                        if (lastStateList.Count > 0)
                        {
                            uiState = lastStateList[lastStateList.Count - 1];
                        }

                        TcpSend.ReqRelicwarList(0);
                        return;
                    }
                    else if (lastStateList[lastStateList.Count - 1] == UIState.UI_HeroCollectionPanel)
                    {
                        lastStateList.RemoveAt(lastStateList.Count - 1);

                        if (lastStateList.Count > 0)
                        {
                            uiState = lastStateList[lastStateList.Count - 1];
                        }
                        // The hero collection request type is set to OpenUI before the collection
                        // data is requested.
                        UIManager.instance.m_reqHeroColType = HeroColReqType.OpenUI;
                        TcpSend.ReqHeroCollection();
                        return;
                    }
                    else if (lastStateList[lastStateList.Count - 1] == UIState.UI_CampBattle)
                    {
                        lastStateList.RemoveAt(lastStateList.Count - 1); // 去掉阵营战主界面

                        if (lastStateList.Count > 0)
                        {
                            uiState = lastStateList[lastStateList.Count - 1];
                        }

                        TcpSend.ReqApplyInfos();
                        return;
                    }
                    else if (instance.lastStateList[lastStateList.Count - 1] == UIState.UI_CampWarPanel)
                    {
                        // Backing out of camp war pops that entry, and also pops a camp battle
                        // entry lying directly below it, before requesting apply info.
                        instance.lastStateList.RemoveAt(lastStateList.Count - 1);

                        if (instance.lastStateList[lastStateList.Count - 1] == UIState.UI_CampBattle)
                        {
                            lastStateList.RemoveAt(lastStateList.Count - 1);
                            if (lastStateList.Count > 0)
                            {
                                uiState = lastStateList[lastStateList.Count - 1];
                            }
                        }
                        TcpSend.ReqApplyInfos();
                        return;
                    }
                    else if (lastStateList[lastStateList.Count - 1] == UIState.UI_LadderPanel)
                    {
                        lastStateList.RemoveAt(lastStateList.Count - 1); //  去掉跨服天梯界面

                        if (lastStateList.Count > 0)
                        {
                            uiState = lastStateList[lastStateList.Count - 1];
                        }

                        TcpSend.ReqLadderData();
                        return;
                    }
                    else if (lastStateList[lastStateList.Count - 1] == UIState.UI_ShopLotteryPanel)
                    {
                        lastStateList.RemoveAt(lastStateList.Count - 1);

                        if (lastStateList.Count > 0)
                        {
                            uiState = lastStateList[lastStateList.Count - 1];
                        }

                        // Shop lottery is reopened by requesting store data with the lottery list
                        // selected.
                        GameManager.instrance.m_ShopEnums = ShopList.ShopLottery;
                        TcpSend.RequestStoreMsg();
                        return;
                    }
                    else if (lastStateList[lastStateList.Count - 1] == UIState.UI_Citypanel && state == UIState.UI_MapPanel_new)
                    {
                        // Going back to the new map over the city pushes the copy panel, so the
                        // next back lands there. The map itself is not pushed on this path.
                        SetLastStateList(UIState.UI_CopyPanel);
                        uiState = UIState.UI_MapPanel_new;
                    }
                }

                #endregion
            }
            // Panels are pooled prefabs named exactly like their UIState member, so a new state
            // needs a prefab with the same name.
            m_lastPanel = PoolManager.instrance.GetResource(System.Enum.GetName(typeof(UIState), state),
                                                            uiParent);
            // The city panel shows the top anchor and the title list and turns UICam off.
            if (m_lastPanel.name.Equals("UI_Citypanel"))
            {
                HallView.instance.m_Anchor_Top.SetActive(true);
                UIManager.instance.UICam.SetActive(false);
                HallView.instance.SetTitlelistActive(true);
            }
            else
            {
                //新手指引现实聊天界面
                if (GuideManager.instance.pathIndex == 10 && GuideManager.instance.stepIndex == 1)
                {
                    HallView.instance.m_Anchor_Top.SetActive(true);
                    HallView.instance.SetTitlelistActive(false);
                }
                else
                {
                    HallView.instance.SetTitlelistActive(false);
                }
            }
            // A panel without a View component is shown but not initialized.
            View panel = m_lastPanel.GetComponent<View>();
            if (null != panel)
            {
                if (args.Length == 0)
                {
                    panel.InitPage();
                }
                else
                {
                    panel.InitPage(args);
                }
                // Ordinary recharge openings get enter target 0. JumpPanelBySwitchId sets 1 after
                // this call for post-battle entries.
                if (state == UIState.UI_RechargePanel && m_lastPanel.GetComponent<RechargeView>() != null)
                {
                    m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                }
            }
        }
        // Any item tip that is still open is recycled on every switch.
        if (null != showItemMsgObj)
        {
            PoolManager.instrance.RecycleResource(showItemMsgObj);
            showItemMsgObj = null;
        }
        HallView.instance.SetUITitle(state);
        // Guide path 17 keeps the top anchor visible whatever the state.
        if (GuideManager.instance.pathIndex == 17)
        {
            HallView.instance.m_Anchor_Top.SetActive(true);
        }

        if (state == UIState.UI_RelicWarPanel)
        {
            UIManager.instance.HallBg.SetActive(false);
        }

        // The creator of a team room gets no back button.
        if (state == UIState.UI_TeamRoomPanel && GameManager.isTeamCreator == true)
        {
            HallView.instance.BackBtn.SetActive(false);
        }

        // Opening the map also requests chapter entry data, after the panel has been initialized.
        if (state == UIState.UI_MapPanel)
        {
            TcpSend.RequesEnterChapter();
        }
    }


    /// <summary>
    /// Goes back one step. An empty stack does nothing. Otherwise the branch is chosen by the
    /// previous entry (nCount-2) or the current one (nCount-1), in the written order. Earlier tests
    /// on the previous entry win, so squad over the challenge panel takes the challenge branch.
    /// </summary>
    public void DoBack()
    {
        int nCount = lastStateList.Count;
        if (nCount > 0)
        {
            if (nCount == 1)
            {
                // With a single entry, the back path pops it and loads the city panel, leaving the
                // stack empty until something pushes again. The back button is hidden afterwards.
                SetState(UIState.UI_Citypanel, true);

                if (HallView.instance != null && HallView.instance.BackBtn != null)
                {
                    HallView.instance.BackBtn.SetActive(false);
                }
            }
            else
            {
                if (lastStateList[nCount - 1] == UIState.UI_MineFightPanel)
                {
                    // Leaving mine fight is handed to its view, and the stack is not touched here.
                    m_lastPanel.GetComponent<MineFightView>().ReturnToMine();
                    return;
                }
                // The pool is cleared on every back with more than one entry, so pooled panels
                // load fresh afterwards.
                PoolManager.instrance.ClearPool();

                // 添加TeamMapPanel返回到Citypanel时，刷新头顶条
                if (lastStateList[nCount - 1] == UIState.UI_TeamMapPanel)
                {
                    HallView.instance.m_Anchor_Top.SetActive(true);
                }

                // Going back to the activity panel only requests its open mask; there is no
                // SetState here.
                if (lastStateList[nCount - 2] == UIState.UI_ActivePanel)
                {
                    GameManager.instrance.activityReqType = ActivityRequestType.Active;
                    TcpSend.ReqActiveGetOpenMask();
                }
                ////返回竞技场界面使用 isArenaBack
                else if (lastStateList[nCount - 2] == UIState.UI_Arena)
                {
                    // isArenaBack marks that the arena info request comes from a back press.
                    UIManager.instance.isArenaBack = true;
                    TcpSend.ReqMyArenaInfo();

                }
                else if (lastStateList[nCount - 2] == UIState.UI_ShopPanel)
                {
                    // Within 1.5 seconds of an earlier shop back, the press is ignored. Otherwise
                    // the stack collapses to its bottom entry and store data is requested in
                    // ShopView mode. For example, [City, Shop, Exchange] becomes [City].
                    if (!lateBackShopBtn)
                    {
                        lateBackShopBtn = true;
                        StartCoroutine(LastSetShopBackBtn(1.5f));
                    }
                    else
                    {
                        return;
                    }
                    //兑换翻牌、商店不需要删除界面
                    UIState tem = lastStateList[0];
                    lastStateList.Clear();
                    lastStateList.Add(tem);
                    GameManager.instrance.m_ShopEnums = ShopList.ShopView;
                    TcpSend.RequestStoreMsg();
                }
                else if (lastStateList[nCount - 2] == UIState.UI_ChallegePanel)
                {
                    // Going back to the challenge panel only requests the activity notice; the
                    // stack stays unchanged.
                    TcpSend.RequestActivityNotice();
                }
                else if (lastStateList[nCount - 1] == UIState.UI_SquadPanel)//出阵界面返回
                {
                    if (lastStateList[nCount - 2] == UIState.UI_RelicWarPanel)
                    {
                        if (UIManager.instance.m_squadState == SquadState.RelicDefence)
                        {
                            // Relic defence shows a confirm dialog. Confirming sends the
                            // embattle-sure request for the current relic and then goes back to
                            // the relic panel.
                            UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1459), () =>//退出出阵界面没编辑的情况直接发协议确定
                            {
                                TcpSend.ReqRelicEmbattleSure(UIManager.instance.m_relicSquadRelicId);
                                this.SetState(lastStateList[nCount - 2], true);
                            },
                            XMLManager.GetContentDSTplt(1460),
                            " ",
                            XMLManager.GetContentDSTplt(1461),
                            true);
                        }
                        else if (UIManager.instance.m_squadState == SquadState.AbyssExplore)
                        {
                            // Abyss explore drops the relic war entry under the squad and requests
                            // explore info.
                            lastStateList.RemoveAt(nCount - 2);
                            TcpSend.ReqExploreInfo(1);
                        }
                        else
                        {
                            // A plain squad back returns to the entry below and clears funcState.
                            this.SetState(lastStateList[nCount - 2], true);
                            UIManager.funcState = UIFunction.None;
                        }
                    }
                    else if (lastStateList[nCount - 2] == UIState.UI_RemanaWar)
                    {
                        // For example, [City, Copy, RemanaWar, Squad] loses RemanaWar and then
                        // Squad, leaving [City, Copy] before explore info is requested.
                        lastStateList.RemoveAt(nCount - 2);
                        nCount = lastStateList.Count;
                        lastStateList.RemoveAt(nCount - 1);
                        TcpSend.ReqExploreInfo(1);
                    }
                    else if (lastStateList[nCount - 2] == UIState.UI_TeamRoomPanel)
                    {
                        // Removing the top first makes nCount-2 the new top, so [City, TeamRoom,
                        // Squad] becomes [City] before the room is re-entered.
                        lastStateList.RemoveAt(nCount - 1);
                        lastStateList.RemoveAt(nCount - 2);
                        TcpSend.ReqTeamRoomEnter();
                    }
                    else
                    {
                        this.SetState(lastStateList[nCount - 2], true);
                        UIManager.funcState = UIFunction.None;
                    }
                }
                else if (lastStateList[nCount - 2] == UIState.UI_MinePanel)
                {
                    UIManager.instance.isBackToMine = true;
                    TcpSend.ReqGodeMineShow();
                }
                //从竞技场返回,如果满足规则,则返回天梯入口,否则返回竞技场PVP
                else if (lastStateList[nCount - 1] == UIState.UI_ChallegePanel)
                {
                    // Going back from the challenge panel happens only when the view's ladder rule
                    // check returns false; otherwise nothing is done here.
                    if (!m_lastPanel.GetComponent<ChallegeView>().CheckIfLadderRule())
                    {
                        this.SetState(lastStateList[nCount - 2], true);
                    }
                }
                else if (lastStateList[nCount - 2] == UIState.UI_MapPanel)//从出阵返回地图界面
                {
                    // A sweep is requested only for a non-zero instance id, and the map is
                    // reopened either way.
                    if (GameManager.instrance.instanceId != 0)
                    {
                        TcpSend.RequestInstanceSweepMsg();
                    }
                    SetState(lastStateList[nCount - 2], true);
                }
                else if (lastStateList[nCount - 2] == UIState.UI_GangExperise)
                {
                    // Without a gang, the two entries under the current one are removed and back
                    // goes to the entry below them. For example, [City, Union, GangExperise, X]
                    // becomes [City, X], and SetState(City, true) then pops X. With a gang, only
                    // the top is popped and practice info is requested.
                    if (GameManager.uInfo.gangId == 0)
                    {
                        lastStateList.RemoveAt(nCount - 2);
                        nCount = lastStateList.Count;
                        lastStateList.RemoveAt(nCount - 2);
                        nCount = lastStateList.Count;
                        SetState(lastStateList[nCount - 2], true);
                    }
                    else
                    {
                        lastStateList.RemoveAt(nCount - 1);
                        TcpSend.ReqGangPracticeInfo();
                    }
                }
                else if (lastStateList[nCount - 2] == UIState.UI_UnionPanel && GameManager.uInfo.gangId == 0)
                {
                    // Without a gang, the union entry is removed so that back goes past it.
                    lastStateList.RemoveAt(nCount - 2);
                    nCount = lastStateList.Count;
                    this.SetState(lastStateList[nCount - 2], true);

                    // After going back, the arena notice opens when it is flagged with ret 1, has
                    // not been shown yet, and no guide is running.
                    if (GameManager.instrance.arenaNotice.ret == 1 && !GameManager.instrance.isShowArenaTip
                        && !GuideManager.instance.m_OpenGuide && !GuideManager.instance.m_OpebSpecialGuide)
                    {
                        hallView.OpenArenaNotice(GameManager.instrance.arenaNotice.openTime);
                    }
                }
                else if (lastStateList[nCount - 1] == UIState.UI_RemanaHeart)
                {
                    // Remnant heart over remnant war goes to explore info. Over the stronger or
                    // target panels it goes straight back. Any other entry below leaves the stack
                    // as it is.
                    if (lastStateList[nCount - 2] == UIState.UI_RemanaWar)
                    {
                        lastStateList.RemoveAt(nCount - 2);
                        nCount = lastStateList.Count;
                        lastStateList.RemoveAt(nCount - 1);
                        TcpSend.ReqExploreInfo(1);
                    }
                    else if (lastStateList[nCount - 2] == UIState.UI_StrongerPanel || lastStateList[nCount - 2] == UIState.UI_TargetPanel)
                    {
                        SetState(lastStateList[nCount - 2], true);
                    }
                }
                else if (lastStateList[nCount - 2] == UIState.UI_RemanaWar)
                {
                    lastStateList.RemoveAt(nCount - 2);
                    nCount = lastStateList.Count;
                    lastStateList.RemoveAt(nCount - 1);
                    TcpSend.ReqExploreInfo(1);
                }
                else if (lastStateList[nCount - 2] == UIState.UI_VitalityPanel)
                {
                    SetState(lastStateList[nCount - 2], true);
                    // Counts the config's daily active tasks that are present and repeat-finished,
                    // plus the five claimed vitality awards. When every task is done and all five
                    // awards are claimed, the title switches to the super vitality panel. For
                    // example, with 6 configured tasks all done and only 4 awards claimed, the
                    // title stays UI_VitalityPanel.
                    List<int> list = XMLManager.GetBaseConfigDSTplt("DailyActiveTask").config_value;
                    int taskNum = 0;
                    for (int i = 0; i < GameManager.TaskList.Count; i++)
                    {
                        TaskInfo tempInfo = GameManager.TaskList[i];
                        if (list.Contains(tempInfo.taskId) && tempInfo.isExsit == 0 && tempInfo.repeatFinish == 1)
                        {
                            taskNum++;
                        }
                    }
                    int awardNum = 0;
                    if (GameManager.vitalityInfo.getAward1 == 1)
                    {
                        awardNum++;
                    }
                    if (GameManager.vitalityInfo.getAward2 == 1)
                    {
                        awardNum++;
                    }
                    if (GameManager.vitalityInfo.getAward3 == 1)
                    {
                        awardNum++;
                    }
                    if (GameManager.vitalityInfo.getAward4 == 1)
                    {
                        awardNum++;
                    }
                    if (GameManager.vitalityInfo.getAward5 == 1)
                    {
                        awardNum++;
                    }
                    if (taskNum == list.Count && awardNum == 5)
                    {
                        HallView.instance.SetUITitle(UIState.UI_SuperVitalityPanel);
                    }
                    else
                    {
                        HallView.instance.SetUITitle(UIState.UI_VitalityPanel);
                    }
                }
                else if (lastStateList[nCount - 2] == UIState.UI_RemanaHeart)
                {
                    // Back to the remnant heart pops both entries and requests heart info instead.
                    lastStateList.RemoveAt(nCount - 2);
                    nCount = lastStateList.Count;
                    lastStateList.RemoveAt(nCount - 1);
                    TcpSend.ReqExploreHeartInfo();
                }
                else if (lastStateList[nCount - 1] == UIState.UI_RemanaWar)
                {
                    SetState(lastStateList[nCount - 2], true);
                    if (GameManager.instrance.arenaNotice.ret == 1 && !GameManager.instrance.isShowArenaTip
                        && !GuideManager.instance.m_OpenGuide && !GuideManager.instance.m_OpebSpecialGuide)
                    {
                        hallView.OpenArenaNotice(GameManager.instrance.arenaNotice.openTime);
                    }
                    // Leaving the remnant war restores the hall music.
                    GameManager.instrance.PlayBgSound(uiAudio);
                }
                else if (lastStateList[nCount - 1] == UIState.UI_ShopPanel)
                {
                    // The shop and surprise views are cleared before SetState recycles them.
                    // Surprise is also marked closed in the store info.
                    instance.m_lastPanel.GetComponent<ShopView>().ClearAll();
                    SetState(lastStateList[nCount - 2], true);
                }
                else if (lastStateList[nCount - 1] == UIState.UI_SurprisePanel)
                {
                    instance.m_lastPanel.GetComponent<SurpriseView>().Allclear();
                    GameManager.storeInfo.surpriseOpen = false;
                    SetState(lastStateList[nCount - 2], true);
                }
                else
                {
                    SetState(lastStateList[nCount - 2], true);
                    if (GameManager.instrance.arenaNotice.ret == 1 && !GameManager.instrance.isShowArenaTip
                        && !GuideManager.instance.m_OpenGuide && !GuideManager.instance.m_OpebSpecialGuide)
                    {
                        hallView.OpenArenaNotice(GameManager.instrance.arenaNotice.openTime);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the lowest seat index from 0 to length-1 that no hero's siteId uses, or -1 when
    /// every seat is taken. For example, sites 0, 1 and 3 with length 4 give 2, and an empty list
    /// gives 0.
    /// </summary>
    public int GetSite(int length, List<HeroInfo> list)
    {
        bool isSite = false;
        for (int i = 0; i < length; i++)
        {
            isSite = false;
            list.ForEach(p =>
            {
                if (p.siteId == i)
                {
                    isSite = true;
                }
            });
            if (isSite == false)
            {
                return i;
            }
        }
        return -1;
    }



    /// <summary>
    /// Power estimate from the base template stats: 0.1×life + attack + 2×armor, truncated. For
    /// example, life 1000, attack 50 and armor 20 give 100 + 50 + 40 = 190.
    /// </summary>
    public int GetFightNum(int id)
    {
        T_base_hero_Template template = XMLManager.GetHeroTplt(id);
        int num = (int)(0.1f * template.init_life + template.init_attack + 2 * template.init_armor);
        return num;
    }

    /// <summary>
    /// Up to MAX_STAR_NUM stars, the first starNum slots show common_star1 and the rest are hidden.
    /// Above that, every slot is shown and a tier of starNum×0.2, truncated, picks the sprite: the
    /// first starNum % MAX_STAR_NUM slots use tier+1 and the others use tier. With a cap of 5,
    /// starNum 7 gives tier 1 and remainder 2, so two slots show common_star2 and three show
    /// common_star1.
    /// </summary>
    public void SetStar(UISprite[] m_stars, int starNum)
    {
        for (int i = 0; i < GlobelManager.MAX_STAR_NUM; i++)
        {
            if (starNum <= GlobelManager.MAX_STAR_NUM)
            {
                if (starNum > i)
                {
                    m_stars[i].gameObject.SetActive(true);
                    m_stars[i].spriteName = "common_star1";
                }
                else
                {
                    m_stars[i].spriteName = string.Empty;
                    m_stars[i].gameObject.SetActive(false);
                }
            }
            else
            {
                int index = (int)(starNum * 0.2f);
                m_stars[i].gameObject.SetActive(true);
                int temp = starNum % GlobelManager.MAX_STAR_NUM;
                if (temp > i)
                {
                    m_stars[i].spriteName = "common_star" + (index + 1);
                }
                else
                {
                    m_stars[i].spriteName = "common_star" + index;
                }
            }
        }
    }

    //用于排序战斗力最高
    public void SortListByCombatPower(List<HeroInfo> list)
    {
        // Sorts in place by combatPower, highest first. Equal powers compare as 0, and List.Sort
        // is unstable, so ties keep no fixed order.
        list.Sort(delegate(HeroInfo first, HeroInfo second)
        {
            if (first.combatPower == second.combatPower)
            {
                return 0;
            }
            else
            {
                if (first.combatPower > second.combatPower)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
        });
    }

    //用于排序精魂石可点亮百分比
    public void SortListBySoulStonePercentage(List<int> list)
    {
        // Sorts hero ids in place. Heroes whose needed stone is in the bag come first, ordered by
        // count over quality 1's get_need_stone, highest first, and heroes without their stone
        // follow. Both ratios share one divisor, so this order equals ordering by stone count.
        list.Sort(delegate(int first, int second)
        {
            T_base_hero_Template firstHero = XMLManager.GetHeroTplt(first);
            T_base_hero_Template secondHero = XMLManager.GetHeroTplt(second);
            BagItemInfo firstItem = FindNumFromBag(firstHero.need_item);
            // The count is read before the second lookup because both lookups return the same
            // shared info buffer.
            int firstNum = null != firstItem ? firstItem.num : 0;
            BagItemInfo secondItem = FindNumFromBag(secondHero.need_item);
            int secondNum = null != secondItem ? secondItem.num : 0;
            if (firstItem != null && secondItem != null)
            {
                float first1 = firstNum * 1.0f / XMLManager.GetBaseQualityDSTplt(1).get_need_stone;
                float second1 = secondNum * 1.0f / XMLManager.GetBaseQualityDSTplt(1).get_need_stone;
                if (first1 == second1)
                {
                    return 0;
                }
                else
                {
                    if (first1 > second1)
                    {
                        return -1;
                    }
                    else
                    {
                        return 1;
                    }
                }
            }
            else if (firstItem == null && secondItem != null)
            {
                return 1;
            }
            else if (firstItem != null && secondItem == null)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        });
    }


    /// <summary>
    /// Totals every bag entry with this item id into the shared info buffer. The first match copies
    /// id, type, uId and num, and later matches only add num. It returns null when nothing matches.
    /// For example, stacks of 30 and 12 give num 42 with the first stack's uId.
    /// </summary>
    public BagItemInfo FindNumFromBag(int id)
    {
        bool flag = false;
        foreach (KeyValuePair<int, BagItemInfo> pair in GameManager.bagItemDic)
        {
            if (pair.Value.id == id)
            {
                if (!flag)
                {
                    flag = true;
                    info.num = pair.Value.num;
                    info.id = pair.Value.id;
                    info.type = pair.Value.type;
                    info.uId = pair.Value.uId;
                }
                else
                {
                    info.num = info.num + pair.Value.num;
                }
            }
        }
        if (flag == false)
        {
            return null;
        }
        else
        {
            return info;
        }
    }

    /// <summary>
    /// Returns every bag entry with this id, or null instead of an empty list when none match.
    /// </summary>
    public List<BagItemInfo> FindItemInfoFromBag(int id)
    {
        List<BagItemInfo> list = new List<BagItemInfo>();
        foreach (KeyValuePair<int, BagItemInfo> pair in GameManager.bagItemDic)
        {
            if (pair.Value.id == id)
            {
                list.Add(pair.Value);
            }
        }
        if (list.Count == 0)
        {
            return null;
        }
        else
        {
            return list;
        }
    }


    /// <summary>
    /// Item qualities 1 to 5 each map to a fixed RGB color. Any other value, including 0, gives
    /// white.
    /// </summary>
    public Color getColor(int quality)
    {
        Color color = Color.white;
        if (quality == 2)
        {
            color = new Color(0f / 255, 174f / 255, 1f);
        }
        else if (quality == 3)
        {
            color = new Color(218f / 255, 66f / 255, 251f / 255);
        }
        else if (quality == 4)
        {
            color = new Color(252f / 255, 60 / 255f, 83f / 255);
        }
        else if (quality == 5)
        {
            color = new Color(255f / 255f, 216f / 255, 0);
        }
        else if (quality == 1)
        {
            color = new Color(109f / 255, 236 / 255f, 43f / 255);
        }

        return color;
    }

    /// <summary>
    /// Hero qualities 1 to 7 each map to a fixed RGB color, and anything else gives white.
    /// </summary>
    public Color getHeroColor(int quality)
    {
        Color color = Color.white;
        if (quality == 1)
        {
            color = new Color(205 / 255f, 205 / 255f, 205 / 255f);
        }
        else if (quality == 2)
        {
            color = new Color(109f / 255, 236 / 255f, 43f / 255);
        }
        else if (quality == 3)
        {
            color = new Color(0f / 255, 174f / 255, 1f);
        }
        else if (quality == 4)
        {
            color = new Color(30f / 255, 60 / 255f, 252f / 255);
        }
        else if (quality == 5)
        {
            color = new Color(218f / 255, 66f / 255, 251f / 255);
        }
        else if (quality == 6)
        {
            color = new Color(252f / 255, 60f / 255, 83f / 255);
        }
        else if (quality == 7)
        {
            color = new Color(255f / 255, 216f / 255, 0);
        }
        return color;
    }

    /// <summary>
    /// Maps hero quality to a sprite name. The suffixes are not in quality order: 4 gives quality6
    /// and 5 gives quality3. An unknown quality gives quality0.
    /// </summary>
    public string getHeroQuality(int quality)
    {
        int num = 0;
        if (quality == 1)
        {
            num = 0;
        }
        else if (quality == 2)
        {
            num = 1;
        }
        else if (quality == 3)
        {
            num = 2;
        }
        else if (quality == 4)
        {
            num = 6;
        }
        else if (quality == 5)
        {
            num = 3;
        }
        else if (quality == 6)
        {
            num = 4;
        }
        else if (quality == 7)
        {
            num = 5;
        }

        return "quality" + num;
    }

    /// <summary>
    /// Returns type_name and type joined by # for the first team map type, in dictionary order,
    /// whose cost_item list contains id. For example, type 3 named X gives X#3. No match gives an
    /// empty string.
    /// </summary>
    public string GetMapTypeNameById(int id)
    {
        foreach (KeyValuePair<int, T_base_team_map_type_Template> data in XMLManager.baseTeamInstance.DataSet)
        {
            for (int n = 0; n < data.Value.cost_item.Count; n++)
            {
                if (data.Value.cost_item[n] == id)
                {
                    return data.Value.type_name + "#" + data.Value.type;
                }
            }
        }
        return string.Empty;
    }
    /// <summary>
    /// Returns an NGUI color tag for the quality enum, and unknown values get the white tag.
    /// </summary>
    public string GetHexColor(int quality)
    {
        Quality q = (Quality)quality;
        switch (q)
        {
            case Quality.Green:
                return "[6DEC2B]";
            case Quality.Blue:
                return "[00AE01]";
            case Quality.Purple:
                return "[DA42FB]";
            case Quality.Red:
                return "[FC3C53]";
            case Quality.Orange:
                return "[FFD800]";
            default:
                return "[FFFFFF]";
        }
    }

    /// <summary>
    /// Stores the item id and the stone count for later reads, then requests the sweep data.
    /// </summary>
    public void OpenInstanceInfo(int itemid, int num = 0)
    {
        GameManager.instrance.itemId = itemid;
        soulStoneNum = num;
        TcpSend.RequestInstanceSweepMsg();
    }

    /// <summary>
    /// Shows a short floating text and hides any previous one. Outside the hall it goes under the
    /// battle controller when one exists. While the guide camera is on, it goes under the guide on
    /// the BlurTip layer instead. Otherwise it goes under uiParent.
    /// </summary>
    public void CreateFlyText(string name)
    {
        Transform parent = UIManager.instance.uiParent;
        if (GameManager.instrance.state != GameState.Hall && BattleControl.instrance != null)
        {
            parent = BattleControl.instrance.transform;
        }
        GameManager.instrance.HideTip(ref GameManager.m_flyTextObj);

        if(GuideManager.instance.IsOpenGuidCamera())
        {
            parent = GuideManager.instance.transform;
            GameManager.m_flyTextObj = PoolManager.instrance.GetResource("UI_BagFlyText", parent, LayerMask.NameToLayer("BlurTip"));
        }
        else
        {
            GameManager.m_flyTextObj = PoolManager.instrance.GetResource("UI_BagFlyText", parent, LayerMask.NameToLayer("UI"));
        }
        UILabel lab = GameManager.m_flyTextObj.transform.FindChild("Text").GetComponent<UILabel>();
        lab.text = name;
        // Text at least two font sizes tall, meaning two or more lines, is left-aligned, and
        // shorter text is centered.
        if (lab.localSize.y >= lab.fontSize * 2)
        {
            lab.pivot = UIWidget.Pivot.Left;
        }
        else
        {
            lab.pivot = UIWidget.Pivot.Center;
        }
        lab = null;
    }

    /// <summary>
    /// Works like CreateFlyText but keeps its own object, never changes the pivot, and outside the
    /// hall always uses the battle controller as parent unless the guide camera is on.
    /// </summary>
    public void CreateSlowFlyText(string name)
    {
        Transform parent = UIManager.instance.uiParent;
        if (GameManager.instrance.state != GameState.Hall)
        {
            parent = BattleControl.instrance.transform;
        }
        GameManager.instrance.HideTip(ref GameManager.m_slowFlyTextObj);

        if(GuideManager.instance.IsOpenGuidCamera())
        {
            parent = GuideManager.instance.transform;
            GameManager.m_slowFlyTextObj = PoolManager.instrance.GetResource("UI_SlowFlyText", parent, LayerMask.NameToLayer("BlurTip"));
        }
        else
        {
            GameManager.m_slowFlyTextObj = PoolManager.instrance.GetResource("UI_SlowFlyText", parent, LayerMask.NameToLayer("UI"));
        }
        GameManager.m_slowFlyTextObj.transform.FindChild("Text").GetComponent<UILabel>().text = name;
        // Half speed makes the FlyText animation take twice as long.
        GameManager.m_slowFlyTextObj.GetComponent<Animation>()["FlyText"].speed = 0.5f;
    }
    public void ChangeUIButtonSprite(ref UISprite ubtn, string spriteName)
    {
        ubtn.spriteName = spriteName;
    }

    /// <summary>
    /// 显示消息提示
    /// </summary>
    /// <param name="id"></param>
    public void ShowMsgTips(int id, bool is_halo = false, int hero_id = 0, bool is_boss_drop = false, int text_id = 0, string item_name = "", int quality = 1, int num = 0, bool isDailyLottery = false)
    {
        // In the hall, the tip goes under uiParent on the UI layer, or under the guide on BlurTip
        // while the guide camera is on. Outside the hall it always goes under the guide on
        // BlurTip. Every tip method below follows this placement rule.
        if (null == msgTipsObj)
        {
            if (GameManager.instrance.state == GameState.Hall)
            {
                if (GuideManager.instance.IsOpenGuidCamera())
                {
                    msgTipsObj = PoolManager.instrance.GetResource("UI_MsgTipsPanel", GuideManager.instance.transform, LayerMask.NameToLayer("BlurTip"));
                }
                else
                {
                    msgTipsObj = PoolManager.instrance.GetResource("UI_MsgTipsPanel", uiParent, LayerMask.NameToLayer("UI"));
                }
            }
            else
            {
                msgTipsObj = PoolManager.instrance.GetResource("UI_MsgTipsPanel", GuideManager.instance.transform, LayerMask.NameToLayer("BlurTip"));
            }
        }
        msgTipsObj.GetComponent<MsgTips>().SetTipsText(id, is_halo, hero_id, is_boss_drop, text_id, item_name, quality, num, isDailyLottery);
    }
    public void ShowItemTips(string itemName, string Desc)
    {
        if (null == msgTipsObj)
        {
            if (GameManager.instrance.state == GameState.Hall)
            {
                if (GuideManager.instance.IsOpenGuidCamera())
                {
                    msgTipsObj = PoolManager.instrance.GetResource("UI_MsgTipsPanel", GuideManager.instance.transform, LayerMask.NameToLayer("BlurTip"));
                }
                else
                {
                    msgTipsObj = PoolManager.instrance.GetResource("UI_MsgTipsPanel", uiParent, LayerMask.NameToLayer("UI"));
                }
            }
            else
            {
                msgTipsObj = PoolManager.instrance.GetResource("UI_MsgTipsPanel", GuideManager.instance.transform, LayerMask.NameToLayer("BlurTip"));
            }
        }
        msgTipsObj.GetComponent<MsgTips>().SetTipsText(itemName, Desc);
    }

    /// <summary>
    /// 显示消息提示
    /// </summary>
    /// <param name="id"></param>
    public void ShowMsgTips(string strDesc, string objName)
    {
        // objName picks the prefab, but only when no tip object is held yet.
        if (null == msgTipsObj)
        {
            if (GameManager.instrance.state == GameState.Hall)
            {
                if (GuideManager.instance.IsOpenGuidCamera())
                {
                    msgTipsObj = PoolManager.instrance.GetResource(objName, GuideManager.instance.transform, LayerMask.NameToLayer("BlurTip"));
                }
                else
                {
                    msgTipsObj = PoolManager.instrance.GetResource(objName, uiParent, LayerMask.NameToLayer("UI"));
                }
            }
            else
            {
                msgTipsObj = PoolManager.instrance.GetResource(objName, GuideManager.instance.transform, LayerMask.NameToLayer("BlurTip"));
            }
        }
        msgTipsObj.GetComponent<MsgTips>().SetTipsText(strDesc);
    }

    /// <summary>
    /// 显示装备消息提示
    /// </summary>
    /// <param name="id"></param>
    public void ShowEquipMsgTips(int id, int strengthenLv, int power, List<int> stone_ids)
    {
        // UI_EquipTips is fetched only when no tip is held, and the equip data is then pushed
        // through EquipTips.
        if (null == msgTipsObj)
        {
            if (GameManager.instrance.state == GameState.Hall)
            {
                if (GuideManager.instance.IsOpenGuidCamera())
                {
                    msgTipsObj = PoolManager.instrance.GetResource("UI_EquipTips", GuideManager.instance.transform, LayerMask.NameToLayer("BlurTip"));
                }
                else
                {
                    msgTipsObj = PoolManager.instrance.GetResource("UI_EquipTips", uiParent, LayerMask.NameToLayer("UI"));
                }
            }
            else
            {
                msgTipsObj = PoolManager.instrance.GetResource("UI_EquipTips", GuideManager.instance.transform, LayerMask.NameToLayer("BlurTip"));
            }
        }
        msgTipsObj.GetComponent<EquipTips>().SetInfo(id, strengthenLv, power, stone_ids);
    }
    /// <summary>
    /// 显示神器消息提示
    /// </summary>
    /// <param name="id"></param>
    public void ShowGodEquipMsgTips(int id)
    {
        // Same placement rule with UI_GodEquipTips; only the god equip id is passed on.
        if (null == msgTipsObj)
        {
            if (GameManager.instrance.state == GameState.Hall)
            {
                if (GuideManager.instance.IsOpenGuidCamera())
                {
                    msgTipsObj = PoolManager.instrance.GetResource("UI_GodEquipTips", GuideManager.instance.transform, LayerMask.NameToLayer("BlurTip"));
                }
                else
                {
                    msgTipsObj = PoolManager.instrance.GetResource("UI_GodEquipTips", uiParent, LayerMask.NameToLayer("UI"));
                }
            }
            else
            {
                msgTipsObj = PoolManager.instrance.GetResource("UI_GodEquipTips", GuideManager.instance.transform, LayerMask.NameToLayer("BlurTip"));
            }
        }
        msgTipsObj.GetComponent<GodEquipTips>().SetInfo(id);
    }


    public void ShowArmyMsgTips(int id, int lv, int break_num, float dps, float attack_time, float life)
    {
        // Same placement rule with UI_ArmyMsgTips; the level, break count and combat stats go to
        // ArmyMsgTips.
        if (null == msgTipsObj)
        {
            if (GameManager.instrance.state == GameState.Hall)
            {
                if (GuideManager.instance.IsOpenGuidCamera())
                {
                    msgTipsObj = PoolManager.instrance.GetResource("UI_ArmyMsgTips", GuideManager.instance.transform, LayerMask.NameToLayer("BlurTip"));
                }
                else
                {
                    msgTipsObj = PoolManager.instrance.GetResource("UI_ArmyMsgTips", uiParent, LayerMask.NameToLayer("UI"));
                }
            }
            else
            {
                msgTipsObj = PoolManager.instrance.GetResource("UI_ArmyMsgTips", GuideManager.instance.transform, LayerMask.NameToLayer("BlurTip"));
            }
        }
        msgTipsObj.GetComponent<ArmyMsgTips>().SetInfo(id, lv, break_num, dps, attack_time, life);
    }

    /// <summary>
    /// Reuses the cached two-button dialog and hands it the text, the confirm action, the button
    /// labels and an optional cancel action. It always goes under uiParent on the UI layer, unlike
    /// the tips above.
    /// </summary>
    public void ShowButtonTips(string strTip, Action m_action, string right_btn_name = "", string strTitle = "",
        string left_btn_name = "", bool show_cancel = true, Action mCancelFuntion = null)
    {
        if (null == showTip)
        {
            showTip = PoolManager.instrance.GetResource("UI_TipTwoBtn", uiParent, LayerMask.NameToLayer("UI"));
        }
        showTip.GetComponent<TwoButtonTip>().SetShowData(strTip, m_action, right_btn_name, strTitle, left_btn_name, show_cancel, mCancelFuntion);
    }

    /// <summary>
    /// Finds the current instance in the normal dictionary, then in the elite one. Returns true
    /// when its bought challenge count equals the VIP allowance for buying challenges. VIP level 0,
    /// or a missing VIP value, counts as 0, so zero purchases then return true. An instance found
    /// in neither dictionary returns false.
    /// </summary>
    public bool BuyChallengeTimes()
    {
        InstacneInfo mInfo = null;
        if (GameManager.instanceDic.ContainsKey(GameManager.instrance.instanceId))
        {
            mInfo = GameManager.instanceDic[GameManager.instrance.instanceId];
        }
        else if (GameManager.instanceEliteDic.ContainsKey(GameManager.instrance.instanceId))
        {
            mInfo = GameManager.instanceEliteDic[GameManager.instrance.instanceId];
        }
        if (mInfo != null)
        {
            int mBuyTimes = 0;
            if (GameManager.uInfo.vipLv != 0)
            {
                T_base_vip_Template mTemp = XMLManager.GetBaseVipDSTplt(GameManager.uInfo.vipLv);
                string mStr = XMLManager.baseVipDS.GetVipRightValue(mTemp.vip_right_type, mTemp.vip_right_value, VipType.vipBuyChallengTimes);
                if (mStr != null)
                {
                    mBuyTimes = mBuyTimes + int.Parse(mStr);
                }
            }
            if (mInfo.buyChallengeTimes == mBuyTimes)
            {
                return true;
            }
        }
        return false;
    }

    //保存时间判断是否是第二天
    bool SaveCurrentDataTime(int contenTextId)
    {
        // Keeps one date string in PlayerPrefs. On the first run or on a new day, it resets the
        // three buy counters, stores today and returns false. On the same day, it shows the given
        // content text as a fly text and returns true. Dates are compared as short date strings in
        // the current culture.
        if (!PlayerPrefs.HasKey("DataTime"))
        {
            PlayerPrefs.SetInt(BuyActionType.challegeType.ToString(), 0);
            PlayerPrefs.SetInt(BuyActionType.energyType.ToString(), 0);
            PlayerPrefs.SetInt(BuyActionType.exchangeGoldType.ToString(), 0);
            PlayerPrefs.SetString("DataTime", DateTime.Now.ToShortDateString());
        }
        else
        {
            if (DateTime.Now.ToShortDateString() == PlayerPrefs.GetString("DataTime"))
            {
                CreateFlyText(XMLManager.GetContentDSTplt(contenTextId));
                return true;
            }
            else
            {
                PlayerPrefs.SetInt(BuyActionType.challegeType.ToString(), 0);
                PlayerPrefs.SetInt(BuyActionType.energyType.ToString(), 0);
                PlayerPrefs.SetInt(BuyActionType.exchangeGoldType.ToString(), 0);
                PlayerPrefs.SetString("DataTime", DateTime.Now.ToShortDateString());
            }
        }
        return false;
    }

    //保存本地信息
    public bool SetBuyAction(int textId, BuyActionType mType)
    {
        // Only when SaveCurrentDataTime returns false, on the first run or on a new day, is
        // mType's counter checked; a counter of 0 is set to 1 and true is returned. Every other
        // case returns false.
        if (!SaveCurrentDataTime(textId))
        {
            if (PlayerPrefs.GetInt(mType.ToString()) == 0)
            {
                PlayerPrefs.SetInt(mType.ToString(), 1);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Replaces the preview model. It recycles the old model and its effects, loads model_name
    /// under m_3dModel, sets its id from selectId, turns the stage 180 degrees, shows it at 0.9
    /// scale and waits for the end of the frame. It does nothing unless started with
    /// StartCoroutine.
    /// </summary>
    public IEnumerator CreateModel(string model_name)
    {
        if (null != m_modelObj)
        {
            if (m_modelObj.GetComponentInChildren<GetPlayActionEffect>())
            {
                m_modelObj.GetComponentInChildren<GetPlayActionEffect>().RecycleFx();
            }
            PoolManager.instrance.RecycleResource(m_modelObj, true);
            m_modelObj = null;
        }
        m_modelObj = PoolManager.instrance.GetResource(model_name, instance.m_3dModel.transform, LayerMask.NameToLayer("Default"));
        m_modelObj.GetComponent<ModelDragController>().SetId(instance.selectId, false);
        m_modelObj.GetComponent<SpinWithMouse1>().SetRotateInfo();
        m_modelObj.transform.parent.localEulerAngles = new Vector3(0, 180, 0);
        m_3dModel.transform.parent.gameObject.SetActive(true);
        instance.m_3dModel.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Like CreateModel but without the id and rotation setup. It keeps the current model when that
    /// model's GameObject name already equals model_name.
    /// </summary>
    public IEnumerator CreateHideModel(string model_name)
    {
        if (null != m_modelObj)
        {
            if (m_modelObj.name != model_name)
            {
                m_modelObj.GetComponentInChildren<GetPlayActionEffect>().RecycleFx();
                PoolManager.instrance.RecycleResource(m_modelObj, true);
                m_modelObj = null;
                m_modelObj = PoolManager.instrance.GetResource(model_name, instance.m_3dModel.transform,
                                                               LayerMask.NameToLayer("Default"));
                m_modelObj.transform.parent.localEulerAngles = new Vector3(0, 180, 0);
                m_3dModel.transform.parent.gameObject.SetActive(true);
                instance.m_3dModel.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
                yield return new WaitForEndOfFrame();
            }
        }
        else
        {
            m_modelObj = PoolManager.instrance.GetResource(model_name, instance.m_3dModel.transform, LayerMask.NameToLayer("Default"));
            m_modelObj.transform.parent.localEulerAngles = new Vector3(0, 180, 0);
            m_3dModel.transform.parent.gameObject.SetActive(true);
            instance.m_3dModel.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Synchronous variant. It swaps the model, then shows break level breakLv through a
    /// SelectLeveArmy found on the root or on a child with the same name, and resets the scale to
    /// one.
    /// </summary>
    public void CreateModel(string model_name, int breakLv)
    {
        if (null != m_modelObj)
        {
            PoolManager.instrance.RecycleResource(m_modelObj, true);
            m_modelObj = null;
        }
        m_modelObj = PoolManager.instrance.GetResource(model_name, instance.m_3dModel.transform, LayerMask.NameToLayer("Default"));
        m_modelObj.GetComponent<SpinWithMouse1>().SetRotateInfo();
        m_modelObj.transform.parent.localEulerAngles = new Vector3(0, 180, 0);
        m_3dModel.transform.parent.gameObject.SetActive(true);

        SelectLeveArmy army = m_modelObj.GetComponent<SelectLeveArmy>();
        if (null != army)
        {
            army.SetShowLvModel(breakLv);
        }
        else
        {
            Transform tamp = m_modelObj.transform.FindChild(m_modelObj.name);
            army = null != tamp ? tamp.GetComponent<SelectLeveArmy>() : null;
            if (null != tamp && army)
            {
                army.SetShowLvModel(breakLv);
            }
            tamp = null;
        }
        instance.m_3dModel.transform.localScale = Vector3.one;
    }
    /// <summary>
    /// The effect currently shown by ShowActiveEffect, which RemoveActiveEffect recycles.
    /// </summary>
    private GameObject m_activeEffet;
    /// <summary>
    /// Types 0, 1 and 2 pick different pooled effect prefabs and offsets on the model stage. Any
    /// previous effect is recycled first, and RemoveActiveEffect runs 3 seconds later by name.
    /// </summary>
    public void ShowActiveEffect(int type)
    {
        if (null != m_activeEffet)
        {
            PoolManager.instrance.RecycleResource(m_activeEffet);
        }
        if (type == 0)
        {
            m_activeEffet = PoolManager.instrance.GetResource("FX_Ui_JiHuo", instance.m_3dModel.transform.parent, LayerMask.NameToLayer("Default"));
            m_activeEffet.transform.localPosition = Vector3.zero;
        }
        else if (type == 1)
        {
            m_activeEffet = PoolManager.instrance.GetResource("FX_Ui_XiaoBingTuPo", instance.m_3dModel.transform.parent, LayerMask.NameToLayer("Default"));
            m_activeEffet.transform.localPosition = new Vector3(0.37f, 1.34f, -2.15f);
        }
        else if (type == 2)
        {
            m_activeEffet = PoolManager.instrance.GetResource("FX_Ui_JinJie", instance.m_3dModel.transform.parent, LayerMask.NameToLayer("Default"));
            m_activeEffet.transform.localPosition = Vector3.zero;
        }
        Invoke("RemoveActiveEffect", 3f);
    }
    void RemoveActiveEffect()
    {
        if (null != m_activeEffet)
        {
            PoolManager.instrance.RecycleResource(m_activeEffet);
            m_activeEffet = null;
        }
    }

    /// <summary>
    /// Picks the atlas by reward type and uses strName as the sprite. Types without a case, such as
    /// Exp, Attribute or Score, leave the icon unchanged.
    /// </summary>
    public void SetRewardIcon(ArenRewardItem item, ref UISprite icon)
    {
        switch (item.type)
        {
            case RewardType.Item:
                icon.atlas = GameManager.AtlasDictionary["Atlas_IconAtlas"];
                icon.spriteName = item.strName;
                break;
            case RewardType.Equip:
                icon.atlas = GameManager.AtlasDictionary["Atlas_EquipAtlas"];
                icon.spriteName = item.strName;
                break;
            case RewardType.Honor:
            case RewardType.Gold:
            case RewardType.Diamond:
            case RewardType.MagicStone:
            case RewardType.Essence:
            case RewardType.SoulMark:
                icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                icon.spriteName = item.strName;
                break;
        }
    }

    /// <summary>
    /// Builds reward entries from a rank award template in a fixed order: diamond, gold, honor,
    /// equips, items, attribute, then gang score. Zero amounts are skipped.
    /// </summary>
    public List<ArenRewardItem> GetRewardItems(T_base_rankaward_Template temp)
    {
        List<ArenRewardItem> mList = new List<ArenRewardItem>();
        if (temp.award_diamond != 0)
        {
            ArenRewardItem item = new ArenRewardItem();
            item.type = RewardType.Diamond;
            item.id = 20000;
            item.strName = "common_diamond2";
            item.itemNum = temp.award_diamond;
            mList.Add(item);
        }
        if (temp.award_money != 0)
        {
            ArenRewardItem item = new ArenRewardItem();
            item.type = RewardType.Gold;
            item.id = 10000;
            item.strName = "common_gold2";
            item.itemNum = temp.award_money;
            mList.Add(item);
        }
        if (temp.add_reputation != 0)
        {
            ArenRewardItem item = new ArenRewardItem();
            item.type = RewardType.Honor;
            item.id = 30000;
            item.strName = "common_honor2";
            item.itemNum = temp.add_reputation;
            mList.Add(item);
        }
        for (int i = 0; i < temp.award_equip.Count; i++)
        {
            // Each award_equip entry is [id, count]. An id found only in the god equip table is
            // shown as its base equip_type, so item.id becomes that base id. Ids found in neither
            // table are skipped.
            int id = temp.award_equip[i][0];
            if (XMLManager.baseEquipDS.HasTemplate(id))
            {
                T_base_equip_Template mTemp = XMLManager.GetBaseEquipDSTplt(id);
                ArenRewardItem item = new ArenRewardItem();
                item.type = RewardType.Equip;
                item.id = mTemp.id;
                item.strName = mTemp.pic;
                item.itemNum = temp.award_equip[i][1];
                mList.Add(item);
            }
            else if (!XMLManager.baseEquipDS.HasTemplate(id) && XMLManager.baseGodequip.HasTemplate(id))
            {
                T_base_godequip_Template mGodequip = XMLManager.GetGodequip(id);

                id = mGodequip.equip_type;
                T_base_equip_Template mTemp = XMLManager.GetBaseEquipDSTplt(id);
                ArenRewardItem item = new ArenRewardItem();
                item.type = RewardType.Equip;
                item.id = mTemp.id;
                item.strName = mTemp.pic;
                item.itemNum = temp.award_equip[i][1];
                mList.Add(item);
            }
        }
        for (int i = 0; i < temp.award_item.Count; i++)
        {
            int id = temp.award_item[i][0];
            // Item ids without a template are skipped.
            if (XMLManager.baseItemDS.HasTemplate(id))
            {
                T_base_item_Template mTemp = XMLManager.GetBaseItemSDTplt(id);
                ArenRewardItem item = new ArenRewardItem();
                item.type = RewardType.Item;
                item.id = mTemp.id;
                item.strName = mTemp.pic_id;
                item.itemNum = temp.award_item[i][1];
                mList.Add(item);
            }
        }
        if (temp.award_attr.Count != 0)
        {
            // Only the first attribute entry is used. Its value is divided by 10 with integer
            // division, so 25 shows as 2.
            int num = int.Parse(temp.award_attr[0][0]);
            if (num != 0)
            {
                ArenRewardItem item = new ArenRewardItem();
                item.type = RewardType.Attribute;
                item.id = 0;
                item.strName = "common_att_add";
                item.itemNum = num / 10;
                if (num != 0)
                {
                    mList.Add(item);
                }
            }
        }
        if (temp.gang_score > 0)
        {
            ArenRewardItem item = new ArenRewardItem();
            item.type = RewardType.Score;
            item.id = 0;
            item.strName = "common_att_add";
            item.itemNum = temp.gang_score;
            mList.Add(item);
        }
        return mList;
    }

    //排行榜奖励
    public ArenRewardItem GetRewardItem(int id, int num, RewardType type)
    {
        // Builds one reward entry by type. For equips, the icon comes from a god equip's base
        // equip while item.id keeps the original id. A type without a case returns an entry
        // holding only default values.
        ArenRewardItem t = new ArenRewardItem();
        switch (type)
        {
            case RewardType.Item:
                T_base_item_Template temp;
                temp = XMLManager.GetBaseItemSDTplt(id);
                t.type = RewardType.Item;
                t.id = id;
                t.strName = temp.pic_id;
                t.itemNum = num;
                break;
            case RewardType.Equip:

                int idEquip = id;
                if (!XMLManager.baseEquipDS.HasTemplate(id))
                {
                    idEquip = XMLManager.GetGodequip(id).equip_type;
                }
                T_base_equip_Template equipTplt = XMLManager.GetBaseEquipDSTplt(idEquip);
                t.type = RewardType.Equip;
                t.id = id;
                t.strName = equipTplt.pic;
                t.itemNum = num;
                break;
            case RewardType.Honor:
                t.type = RewardType.Honor;
                t.id = id;
                t.strName = "common_honor2";
                t.itemNum = num;
                break;
            case RewardType.Gold:
                t.type = RewardType.Gold;
                t.id = id;
                t.strName = "common_gold2";
                t.itemNum = num;
                break;
            case RewardType.Diamond:
                t.type = RewardType.Diamond;
                t.id = id;
                t.strName = "common_diamond2";
                t.itemNum = num;
                break;
            case RewardType.MagicStone:
                t.type = RewardType.MagicStone;
                t.id = id;
                t.strName = "common_moshi";
                t.itemNum = num;
                break;
            case RewardType.Exp:
                t.type = RewardType.Exp;
                t.id = id;
                t.strName = "common_exp";
                t.itemNum = num;
                break;
            case RewardType.Essence:
                t.type = RewardType.Essence;
                t.id = id;
                t.strName = "common_jinghua";
                t.itemNum = num;
                break;
            case RewardType.SoulMark:
                t.type = RewardType.SoulMark;
                t.id = id;
                t.strName = "common_soulmark";
                t.itemNum = num;
                break;
        }
        return t;
    }

    public void OpenPartModel(bool shallOpen)
    {
        m_3dModel.SetActive(shallOpen);
        m_platform.SetActive(shallOpen);
    }

    public void SortOtcSkillList()//对主动技能按位置排序
    {
        // Sorts the shared active skill list by site, ascending. The comparison never returns 0,
        // so equal sites keep no defined order.
        GameManager.otcSkillList.Sort(delegate(OtcSkillInfo p, OtcSkillInfo q)
        {
            if (p.site < q.site)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        });
    }

    public string GetAttackTypeIcon(int type)
    {
        string icon = string.Empty;
        // Types 1 to 3 each have their own icon, and any other value gets skill_all.
        switch (type)
        {
            case 1:
                icon = "skill_def";
                break;
            case 2:
                icon = "skill_att";
                break;
            case 3:
                icon = "skill_heart";
                break;
            default:
                icon = "skill_all";
                break;
        }
        return icon;
    }

    public void SetMianCamEffect(bool flag)
    {
        if (null != mMainCam)
        {
            // Toggles the BlurEffect that Awake added to the main camera.
            mMainCam.GetComponent<BlurEffect>().enabled = flag;
        }
    }
    public void SetUICamEffect(bool flag)
    {
        UICam.GetComponent<BlurEffect>().enabled = flag;
    }
    public void SetTouchUI(bool flag)
    {
        TouchUI = flag;
    }

    /// <summary>
    /// Lets the label size itself to the message's natural width, then switches to height resizing
    /// and caps the width at maxwidth. Short messages stay narrow and long ones wrap.
    /// </summary>
    public void GetChatWidth(ref UILabel lab, string msg, int maxwidth)
    {
        lab.overflowMethod = UILabel.Overflow.ResizeFreely;
        lab.text = msg;
        lab.overflowMethod = UILabel.Overflow.ResizeHeight;
        lab.width = lab.width > maxwidth ? maxwidth : lab.width;
    }
    IEnumerator LastSetShopBackBtn(float second)
    {
        yield return new WaitForSeconds(second);
        // Ends the shop back debounce once the delay has passed.
        lateBackShopBtn = false;
    }

    /// <summary>
    /// 宝箱抽取展示面板
    /// arg[0]宝箱ID，arg[1]抽到的数量
    /// </summary>
    /// <param name="args">Arguments.</param>
    public void OpenDisplayPanel(params object[] args)
    {
        // args[0] is the item id and args[1] the count, both boxed ints, shown as a single Item
        // reward.
        List<ArenRewardItem> items = new List<ArenRewardItem>();
        ArenRewardItem item = new ArenRewardItem();
        item.id = (int)args[0];
        item.type = RewardType.Item;
        item.itemNum = (int)args[1];
        items.Add(item);
        GameManager.instrance.GetShowRewardUI(instance.hallView.transform, items, null, string.Empty, string.Empty);
        items.Clear();
        item = null;
    }

    /// <summary>
    /// 每日折扣宝箱
    /// arg[0]ID,arg[1]数量,arg[2]类型
    /// </summary>
    /// <param name="args"></param>
    public void OpenDisplayPanel2(params object[] args)
    {
        List<ArenRewardItem> items = new List<ArenRewardItem>();
        ArenRewardItem item = new ArenRewardItem();
        // args are the id, the count and the reward type as an int, in that order.
        item.id = (int)args[0];
        item.type = (RewardType)(int)args[2];
        item.itemNum = (int)args[1];
        items.Add(item);
        GameManager.instrance.GetShowRewardUI(instance.hallView.transform, items, null, string.Empty, string.Empty);
        items.Clear();
        item = null;
    }

    /// <summary>
    /// 成员议会投票
    /// args[0]type,args[1]num,args[2]回调
    /// </summary>
    /// <param name="args"></param>
    public void OpenDisplayPanel3(params object[] args)
    {
        List<ArenRewardItem> items = new List<ArenRewardItem>();
        ArenRewardItem item = new ArenRewardItem();
        // args[0] is the id, args[1] the count, args[2] the reward type and args[3] the Action
        // passed to the reward UI.
        item.id = (int)args[0];
        item.type = (RewardType)(int)args[2];
        item.itemNum = (int)args[1];
        items.Add(item);
        GameManager.instrance.GetShowRewardUI(instance.hallView.transform, items, (Action)args[3], string.Empty, string.Empty);
        items.Clear();
        item = null;
    }
        
    public void OpenDisplayPanel4(params object[] args)
    {
        // The hang-up reward panel sits under the guide transform on the Guide layer. args[0] is a
        // list of int lists and args[1] an int.
        GameManager.instrance.m_rewardObj = PoolManager.instrance.GetResource("UI_ShowHangUpReward", GuideManager.instance.transform,LayerMask.NameToLayer("Guide"));
        GameManager.instrance.m_rewardObj.GetComponent<GemHangupReward>().SetInitData((List<List<int>>)args[0], (int)args[1]);
    }

    /// <summary>
    /// Static, so the cached purchase panel outlives this component.
    /// </summary>
    public static GameObject buyMaterialPanel;

    public void ShowBuyMaterialPanel(Transform parent, string title, int cost, UIAtlas cost_atlas, string cost_icon, int material_num, UIAtlas material_atlas, string material_icon,
        int cur_buynum, int max_buynum, Action five_action, Action one_action)
    {
        // The panel is reused, so parent only applies when the panel is first created; depth 19 is
        // set on every call.
        if (null == buyMaterialPanel)
        {
            buyMaterialPanel = PoolManager.instrance.GetResource("UI_BuyMaterialPanel", parent);
        }
        buyMaterialPanel.GetComponent<BuyMaterialPanel>().SetInfo(title, cost, cost_atlas, cost_icon, material_num, material_atlas, material_icon,
            cur_buynum, max_buynum, five_action, one_action);
        buyMaterialPanel.GetComponent<UIPanel>().depth = 19;
    }

    /// <summary>
    /// 查看玩家信息
    /// 039协议
    /// </summary>
    /// <param name="player_id"></param>
    public void ShowPlayerMsg(int player_id, int defEmbattle = 0)
    {
        // Only sends the player message request; the reply decides what is shown.
        TcpSend.ReqPlayerMsg(player_id, defEmbattle);
    }

    /// <summary>
    /// 是否已经添加好友
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public bool CheckFriendList(int id)
    {
        // A friendship matches when the player id on either side equals id.
        int m_size = GameManager.friendList.Count;
        for (int i = 0; i < m_size; i++)
        {
            if (GameManager.friendList[i].playerIdA == id || GameManager.friendList[i].playerIdB == id)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 添加手指到UI上
    /// </summary>
    /// <param name="parentObj">路径</param>
    public void AddHandToUI(string parentObj)
    {
        // Any existing hand is removed first. A null, empty or "0" path shows nothing. Otherwise
        // the hand is placed only while isSelectStronger is set and the path resolves in the
        // scene, and HandTime removes it after three seconds.
        RemoveHandToUI();
        if (null == parentObj || "0" == parentObj || string.Empty == parentObj)
        {
            return;
        }//跳到其它界面的编辑英雄与技能没有选中
        if (instance.isSelectStronger && null != GameObject.Find(parentObj))
        {
            //取消使用GuideManager脚本中参数传递，避免手指出现error
            handTip = PoolManager.instrance.GetResource("UI_GuideType_1", GameObject.Find(parentObj).transform, LayerMask.NameToLayer("UI"));
            selectPathObj = GameObject.Find(parentObj);
            // Started by name, so RemoveHandToUI can stop it with StopCoroutine("HandTime").
            StartCoroutine("HandTime");
        }
    }


    /// <summary>
    /// Recycles the hand and stops the timer, and it can also be called when no hand is shown.
    /// </summary>
    public void RemoveHandToUI()
    {
        if (null != handTip)
        {
            PoolManager.instrance.RecycleResource(handTip, true);
        }
        handTip = null;
        StopCoroutine("HandTime");
    }

    IEnumerator HandTime()
    {
        // Three one-second waits, then the hand is removed.
        int time = 3;
        while (time > 0)
        {
            time--;
            yield return new WaitForSeconds(1.0f);
        }
        RemoveHandToUI();
    }

    [HideInInspector]
    public bool isHeroSoulMark;

    [HideInInspector]
    public GameObject handTip;//手指图标    
    [HideInInspector]
    public string selectPath;//路径
    /// <summary>
    /// AddHandToUI places a hand only while this is true.
    /// </summary>
    [HideInInspector]
    public bool isSelectStronger;//选择的战力
    [HideInInspector]
    public GameObject selectPathObj;
    [HideInInspector]
    public int strongerSelectId;//强化选择的id   

    [HideInInspector]
    public bool BuygemHangUp;

    [HideInInspector]
    public static DailyDoubleInfo dailyDoubleInfo = new DailyDoubleInfo();

}
