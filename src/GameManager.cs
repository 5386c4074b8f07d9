using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using System;
using selvavel.proto.message;

#if DUPLICATE_COPY // a second copy of this enum; the build keeps the one in UIDefine.cs
/// <summary>
/// 游戏状态
/// </summary>
public enum GameState 
{ 
	Login, 
	Hall, 
	Loading, 
	Battle,
    Battle_ZhuChengSaoDang,
    Battle_CopterPve,
    Battle_NewLadder,
    Battle_MineCaptureBattle,
    Battle_xuliseng,
    Battle_TeamRoomPVE,
    Battle_BiWu,
    Battle_TourRoomPVP,
    FuBen_ShaMo,
    FuBen_HuoShan,
    FuBen_ZhaoZe,
    FuBen_SenLin,
    FuBen_PingYuan,
    FuBen_BingXue,
    FuBen_HaiDao,
    Ladder,
}
#endif

public class GameManager : MonoBehaviour
{
    public delegate void SkillAction();

    public static GameManager instrance;

    public string BattleSceneName { get; set; }
    public int curChapterMapId { get; set; }
    public int instanceId { get; set; }
	public int PreInstanceId { get; set; }
    public int instance_Monster_id { get; set; }
    public int instanceStar { get; set; }            // 0：结束得1星，第三位为1 得2星， 第四位为1 得3星
    public int itemId { get; set; }
    public int loginType { get; set; }
    public int quitType { get; set; }
    [HideInInspector]
    public bool CopterNextLevel = false;             //攻打下一关(daily)
    
	public float skillReplyTime { get; set; }
	
	[HideInInspector]
	public bool hasCheckedIn = false;                    //本次游戏里有无签到过（控制日常奖弹框显示）

    [HideInInspector]
    public bool hasLoadXml;

    public int unionBossId { get; set; }

    public int unionBossLv { get; set; }

    public int unionBossHp { get; set; }

    public int unionBossCutHp { get; set; }

    public long unionBossCreateDate { get; set; }

    public int unionLv { get; set; }

    public int relicwarLv { get; set; }

    public int relicwarBossHp { get; set; }
    /// <summary>
    /// 1 在小兵内 2 在boss战内
    /// </summary>
    public int relicwarType { get; set; }

    public int cur_relicId { get; set; }

    public GameObject m_rewardObj { get; set; }           // 抽奖结果显示界面

    public int copterMonsterId { get; set; }                // 爬塔模块上一关的怪物id

    public int copterLastLv { get; set; }                   // 爬塔模块上一关的等级

    public bool againLogin { get; set; }

    public Transform testIPUI { get; set; }

    public bool isLog;

    public bool isOpenPyro;

    public int eliteFightNum { get; set; }

    [HideInInspector]
    public MapEnterState mapEnterState;

    [HideInInspector]
    public bool isMapBack;

    public bool isHeartbeat;

    [HideInInspector]
    public EquipItemState equipState;
    /// <summary>
    /// 新添加的好友提示
    /// </summary>
    [HideInInspector]
    public bool isNewFriendTip;

    public bool isOpenMask;

    [HideInInspector]
    public bool isOpenSound;

    [HideInInspector]
    public bool isOpenMusic;

    [HideInInspector]
    public bool isShowLevelUp;

    [HideInInspector]
    public int preLevel;

    [HideInInspector]
    public int upLevel;

    [HideInInspector]
    public int preEnergy;

    [HideInInspector]
    public int upEnergy;

    public bool isOpenWWWDownload;

    //func7 慌乱模式
    [HideInInspector]
    public bool isDetailUpHero;

    //单机禁言
    [HideInInspector]
    public bool isForbitChat;

    // 是否刷新
    [HideInInspector]
    public bool isEnemyOtcSkillUpdate;

    [HideInInspector]
    public bool isFirstEnterladder;

    [HideInInspector]
    public bool isCanGetEnargy;

    public AudioClip battleAudio;                  //战斗BG
    private AudioClip playBgAudioClip;

    //是否开启自动战斗的战斗动画表现
    public bool isOwnEffectOpen;

    //系统当前时间
    [HideInInspector]
    public int curSysTime;

    [HideInInspector]
    public float forbitChatTime;
    [HideInInspector]
    public ActivityRequestType activityReqType;
    [HideInInspector]
    public ActivityRequestType growFundReqType;

    [HideInInspector]
    public bool activityTips;
    [HideInInspector]
    public bool casinoTips;
    [HideInInspector]
    public bool welfareTips;
    [HideInInspector]
    public bool newCarnivalTips;
	[HideInInspector]
	public bool vitalityTips;
    [HideInInspector]
	public bool taskTips;
    [HideInInspector]
    public bool growFundTips;

    [HideInInspector]
    public List<int> activityRedPointFlag = new List<int>();
    [HideInInspector]
    public List<int> welfareRedPointFlag = new List<int>();
    [HideInInspector]
    public List<int> newCarnivalRedPointFlag = new List<int>();
    [HideInInspector]
    public List<int> casinoRedPointFlag = new List<int>();
    [HideInInspector]
    public FriendInfo recruitInfo;
    [HideInInspector]
    public GoldMineMess lootMineMess;

    public PVPResult pvpResult = new PVPResult();

    [HideInInspector]
    public PlayerArenaInfo mArenaInfo = new PlayerArenaInfo();
    public ArenaPlayerBaseInfo[] arenaBaseInfo = new ArenaPlayerBaseInfo[2];
    [HideInInspector]
	public List<ArenaHeroInfo> ArenaEnemy = new List<ArenaHeroInfo> ();
    [HideInInspector]
    public List<LadderRankPlayerInfo> ArenaRank = new List<LadderRankPlayerInfo>();

    public CopterInfo copterInfo = new CopterInfo();
    public List<AppleChargeInfo> appChargeList = new List<AppleChargeInfo>();
    public List<CornucopiaMsg> cornucopiaMsgList = new List<CornucopiaMsg>();
    public Dictionary<ActiveName, int> activeOverFlagList = new Dictionary<ActiveName, int>();
    public Dictionary<CasionTag, int> CasionOverFlagList = new Dictionary<CasionTag, int>();
    [HideInInspector]
    public List<int> hasShowedModelIdList = new List<int>();

    public List<ChapterStarRewardInfo> chapterStartRewardList = new List<ChapterStarRewardInfo>();
    [HideInInspector]
    public List<ChatInfo> ChatInfoList = new List<ChatInfo>();
    [HideInInspector]
    public List<ChatInfo> ChatTrumpertipList = new List<ChatInfo>();
    [HideInInspector]
    public List<ChatInfo> ChatUnionList = new List<ChatInfo>();
    [HideInInspector]
    public List<ChatInfo> ChatCurrentList = new List<ChatInfo>();
    [HideInInspector]
    public List<ChatInfo> ChatTeamList = new List<ChatInfo>();

    [HideInInspector]
    public List<RollNoticeInfo> mNoticList = new List<RollNoticeInfo>();
    
    [HideInInspector]
    public int fightChoose = 1;

    public List<ArmyTrainsInfo> armyTrainList = new List<ArmyTrainsInfo>();
   
    public NoticeInfo noticeInfo = new NoticeInfo();
    public ActivityInfo activityInfo = new ActivityInfo();

    [HideInInspector]
    public bool waiNet2 = true;

    private List<int> mEnergyTimeList = new List<int>();

	[HideInInspector]
	public List<int> EliteGrounds = new List<int>();
	[HideInInspector]
	public List<string> EliteRandomName = new List<string>();
	[HideInInspector]
	public int EliteArmyNum = 200;
    [HideInInspector]
    public string m_otherString = string.Empty;
    private string layerName = "UI";

    [HideInInspector]
    public bool unionSetComplete = true;
    //节点开启的条件     
    public CityUIOpen cityOpen = new CityUIOpen();

	public static Dictionary<string, string> ReceivedConfig = new Dictionary<string, string>();

    [HideInInspector]
    public Dictionary<int, int> m_BossIndex = new Dictionary<int, int>();

    [HideInInspector]
    public Dictionary<int, Texture> m_GameNoticeTexture = new Dictionary<int, Texture>();

    [HideInInspector]
    public UnionRedPoint m_unionRedPoints = new UnionRedPoint();

    #region 精英关卡数据

    public List<int> eliteFightlist = new List<int>();

    #endregion
    #region 排行榜数据

    public Dictionary<int, List<RankInfoMsg>> RankDic = new Dictionary<int, List<RankInfoMsg>>();
    public Dictionary<int, RankInfo> RankMyDic = new Dictionary<int, RankInfo>();

    #endregion

    #region 神器战

    public List<HeroInfo> m_relicAttackHeroUpList = new List<HeroInfo>();
    public List<ArmyInfo> m_relicAttackArmyUpList = new List<ArmyInfo>();
    public List<OtcSkillInfo> m_relicAttackOtcSkillUpList = new List<OtcSkillInfo>();

    public List<int> m_heros = new List<int>();
    public List<int> m_armys = new List<int>();
    public List<string> m_skills = new List<string>();

    public List<HeroInfo> m_relicDefHeroUpList = new List<HeroInfo>();
    public List<ArmyInfo> m_relicDefArmyUpList = new List<ArmyInfo>();
    public List<OtcSkillInfo> m_relicDefOtcSkillUpList = new List<OtcSkillInfo>();

    //竞技场防御队列
    public List<HeroInfo> m_arenaDefHeroUpList = new List<HeroInfo>();

    public List<ArmyInfo> m_arenaDefArmyUpList = new List<ArmyInfo>();

    public List<OtcSkillInfo> m_arenaDefOtcSkillUpList = new List<OtcSkillInfo>();

    public List<int> m_arenaEquipPower = new List<int>();

    //巅峰对决防御队列
    public List<HeroInfo> m_ladderDefHeroUpList = new List<HeroInfo>();

    public List<ArmyInfo> m_ladderDefArmyUpList = new List<ArmyInfo>();

    public List<OtcSkillInfo> m_ladderDefOtcSkillUpList = new List<OtcSkillInfo>();

    public List<int> m_ladderEquipPower = new List<int>();

    public List<ApplyInfo> m_ApplyInofList = new List<ApplyInfo>();

    public List<FBShopItem> m_FBShopItemList = new List<FBShopItem>();

    public Dictionary<BtnTipStyle, bool> redPointState = new Dictionary<BtnTipStyle, bool>();

    [HideInInspector]
    public PreventInfo m_Preventinfo = new PreventInfo();

    public static List<OtcSkillInfo> m_relicOtcSkillList = new List<OtcSkillInfo>();
    public static int m_relicFightCapacity = 0;

    public static NewLadderBattleInfo m_newladderBattleInfo = new NewLadderBattleInfo();

    #endregion


    #region 游戏数据

    public static UserInfo uInfo = new UserInfo();
    public static EnemyInfo enemyuInfo = new EnemyInfo();
    public static LadderUserInfo ladderInfo = new LadderUserInfo();

    //用于背包显示
    public static Dictionary<long, HeroInfo> heroDic = new Dictionary<long, HeroInfo>();
    public static Dictionary<long, ArmyInfo> armyDic = new Dictionary<long, ArmyInfo>();
    public static ArmyInfo armyLevelUpTimeDic = null;
    public static ArmyInfo armyPracticeInfo = null;

    //布阵需要
    public static List<HeroInfo> lineUpHeroList = new List<HeroInfo>();
    public static List<ArmyInfo> lineUpArmyList = new List<ArmyInfo>();
    public static List<OtcSkillInfo> lineUpOtcHeroList = new List<OtcSkillInfo>();

    //战斗用
    public static Dictionary<long, Attribute> fightHeroDic = new Dictionary<long, Attribute>();
    public static Dictionary<long, Attribute> fightArmyDic = new Dictionary<long, Attribute>();
    public static List<LadderArmyInfo> fightArmyUidList = new List<LadderArmyInfo>();
    public static List<OtcSkillInfo> otcSkillList = new List<OtcSkillInfo>();

    public static Dictionary<long, Attribute> ladderFightHeroDic = new Dictionary<long, Attribute>();
    public static Dictionary<long, Attribute> ladderFightArmyDic = new Dictionary<long, Attribute>();
    public static List<LadderArmyInfo> LadderFightArmyUidList = new List<LadderArmyInfo>();
    public static List<OtcSkillInfo> ladderOtcSkillList = new List<OtcSkillInfo>();

    public static LadderEnemyInfo enemyInfo = new LadderEnemyInfo();
    //副本
    public static Dictionary<int, InstacneInfo> instanceDic = new Dictionary<int, InstacneInfo>();

    //精英副本
    public static Dictionary<int, InstacneInfo> instanceEliteDic = new Dictionary<int, InstacneInfo>();
    //背包
    public static Dictionary<int, BagItemInfo> bagItemDic = new Dictionary<int, BagItemInfo>();
    public static Dictionary<int, EquipInfo> equipList = new Dictionary<int, EquipInfo>();
    public static Dictionary<int, List<EquipInfo>> EnEquipList = new Dictionary<int, List<EquipInfo>>();
    public static Dictionary<int, List<EquipInfo>> m_equipTypeEquipDic = new Dictionary<int, List<EquipInfo>>();

    public static Dictionary<int, MailData> mailList = new Dictionary<int, MailData>();

    public static StoreInfo storeInfo = new StoreInfo();
    public static List<SignInfo> checkInList = new List<SignInfo>();

    
    public static List<GameNoticeTitleInfo> gameNoticeTitlelList = new List<GameNoticeTitleInfo>();
    public static List<GameNoticeContent> gameNoticeContentList = new List<GameNoticeContent>();

    public static ShowScheduleInfo Tournament = new ShowScheduleInfo();

    //战斗组信息
    public static TwoAgainstPlayerInfo againstInfo = new TwoAgainstPlayerInfo();
    public static ArenaTourData arenaData = new ArenaTourData();

    //组队
    public static TeamInfo teamInfo = new TeamInfo();//组队状态
    public static List<TeamRoomInfo> teamRoomInfoList = new List<TeamRoomInfo>();//组队的队伍信息
    public static TeamRoomInfo teamRoomInfo = new TeamRoomInfo();//自己房间的队伍信息
    public static List<TeamMenberInfo> teamMenberInfo = new List<TeamMenberInfo>();//房间成员信息
    public static TeamMapInfo teamMapInfo = new TeamMapInfo();//玩家关卡信息信息
    public static bool isTeamCreator = false;//是否是队长
    public static Dictionary<int, string> teamMemberFlagList = new Dictionary<int, string>();
    public static List<TeamInviteInfo> teamInviteInfoList = new List<TeamInviteInfo>();

    //巅峰对决
    public static List<Vector3> mLaddderLeftPos = new List<Vector3>();
    public static List<Vector3> mLaddderRightPos = new List<Vector3>();
    public static Vector3[] leftPos = new Vector3[3];
    public static Vector3[] rightPos = new Vector3[3];
    public static int LadderChoosePlayerId = 0;

    //副本难度记录
    public static List<int> teamInstanceLv = new List<int>();

    public static bool m_setCheckInItemDataFlag = false;

    public static Dictionary<long, DefSkillPlayerInfo> ladderOtcHurtList = new Dictionary<long, DefSkillPlayerInfo>();

    //任务信息
    public static List<TaskInfo> TaskList = new List<TaskInfo>();
    //好友
    public static List<FriendInfo> friendList = new List<FriendInfo>();         //自己的好友
    public static List<FriendInfo> requestFriendList = new List<FriendInfo>();  //申请好友
    public static List<FriendInfo> findFriendList = new List<FriendInfo>();     //搜索好友
    public static Dictionary<int, ShowFriendInfo> friendMsgDic = new Dictionary<int, ShowFriendInfo>();
    public static Dictionary<int, Dictionary<int, MailData>> friendMailList = new Dictionary<int, Dictionary<int, MailData>>();

    public static List<FriendInfo> myRecruitInfoList = new List<FriendInfo>();

    public static List<List<int>> recruitAwardList = new List<List<int>>();// ID 类型（0 徒弟 1 师傅）（1 8增 奖励id 是否已领取


    #endregion

    private bool isExit;
    public static Dictionary<string, Dictionary<string, Texture2D>> Texs = new Dictionary<string, Dictionary<string, Texture2D>>();
    public static Dictionary<string, AudioClip> Audios = new Dictionary<string, AudioClip>();
    public static Dictionary<string, GameObject> Map3dModel = new Dictionary<string, GameObject>();
    public static Dictionary<string, GameObject> Otcs = new Dictionary<string, GameObject>();
    public static Dictionary<string, GameObject> Model = new Dictionary<string, GameObject>();
    public static Dictionary<int, int> mapHasDoAnim = new Dictionary<int, int>();
   

    public bool getUIChange;

    public static System.DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0);

    public int arenaDefPower = 0;
    public int ladderDefPower = 0;

    public static Dictionary<string, UIAtlas> AtlasDictionary = new Dictionary<string, UIAtlas>();

    [HideInInspector]
    public int m_tipIndex { get; set; }
    public int abyssMonsterHp;
    public int abyssMonsterId;
    public int abyssChallengeId;
    public int abyssOutSiteId;
    public int actionCost;
    public int actionCostReason;
    public bool shallBossView;
    public bool isBossChallenge;
    public int lastBossSite = -1;

    public int storyId;                    //当前副本的剧情id
    public string nextBattleName;
    public bool isPlayJuQing;              //是否正在播放剧情

    [HideInInspector]
    public GameObject abyssModel;

    public ArmyInfo m_oldArmyInfo = null;

    public ReqFriendInfoType reqFriendType;

    [HideInInspector]
    public static int vipDailySignType = 0;

    [HideInInspector]
    public float reqHallFriendTime = 0;

    [HideInInspector]
    public static resActiveInfoMsg vitalityInfo;
    public static resActiveInfoMsg superVitalityInfo;

    public int friendGainWTNum;
    public int selectSiteId;
    public string selectSiteName;

    public int TeamMonsterHp { get; set; }
    public bool isTeamBossChallenge;
    public GameObject teamMonsterModel;
    public int TeamMonsterId;
    //活动开关
    public bool isOpenNewCarnival;

    public static bool gameNoticeShow = false;
    /// <summary>
    /// 用于违规战斗结算
    /// </summary>
    public static bool canSendMsg;
    public static int payMoney;

    [HideInInspector]
    public static int attactMonsterId;
    public static int attactMonsterUId;
    public static int nowRound;
    public static int myself;
    public static int other;
    public static int StrengthenNeedMoney;
    public int RestraintHeroId;

    /// <summary>
    /// 这是心跳相关
    /// </summary>
    public static int HeartBeatNum;
    public static GameObject HeartBeatTip;

    public static GameManager.SkillAction m_getOtcSkillAction;

    /// <summary>
    /// 关闭游戏期数
    /// </summary>
    public static int lastIntanceId;

    public int levelAlert;

    public static int Monter_Id;

    public static int deepExplore;
    public static int deepHeart;

    public bool isEquip;       //true指的已经选择了合适装备，然后对装备进行操作

    public static string MineNpcRestTime;
    [HideInInspector]
	public IOSTYPE iosType;
    public ChannelType channelNumber;
    public static string gameName = "魔兽归来";
	public string setAndroidVersion;
	public string setIOSVersion;
    public NetType neiNet;
	public ZyyType ZyyTd;
	[HideInInspector]
	public bool waiNet = false;

    [HideInInspector]
    public static string mainActivityClassName;

    public string codUrl;
    public int codeAwardNum;
    public int isEvaluation;
	
	/// <summary>
	/// 图集管理
	/// </summary>

	public List<UIAtlas> AllAtlas = new List<UIAtlas>();
    public Font blodFont;
    [HideInInspector]
    public GameState state;
    [HideInInspector]
    public GameState lastState;

    public ShopList m_ShopEnums;

    public ResRouletteMsg rouletteInfo = new ResRouletteMsg();

    /// <summary>
    /// 窃取资源后，返还战斗对上的资源数目
    /// </summary>
    public static int loadingIndex = 0;
    public static FightType enter_fight_state = FightType.None;
    [HideInInspector]
    public GameObject m_waitObj = null; //用于播放等待服务器回应

    [HideInInspector]
    public bool m_isPvpConnectAgain = false;  //用于跨战场战斗重新连接标志

    public static string ChargeConsumeRankNeedDiamond = "0";

    //竞技场通告开关
    public bool isShowArenaTip = false;

    //竞技场通告
    public ResArenaNotice arenaNotice = new ResArenaNotice();

    public AudioSource audioSource;

    public static GameObject m_flyTextObj;
    public static GameObject m_slowFlyTextObj;

    /// <summary>
    /// 重连成功事件
    /// </summary>
    public Action reconnectEvent = null;

    private string str = string.Empty;

    private long countTimer = 0;
    private int m_hours = 0;
    private int m_minute = 0;
    public bool hasShowBind;

    [HideInInspector]
    public int noticePlayNum = 0;

    [HideInInspector]
    public int EliteNum = 0;

    private float nowTime = 0;
    private float maxTime = 0;

    //网络是否断开
    [HideInInspector]
    public bool disconnectNet = false;
    public static bool needToBackLogin = false;
    [HideInInspector]
    public bool disconnectNetInHall = false;
    [HideInInspector]
    public bool isShowLadderRecord = false;
    #region 升级
    [HideInInspector]
    public GameObject m_LevelUpPanel = null;
    [HideInInspector]
    public GameObject m_ArmyTrainPanel = null;
    #endregion

    #region 沉迷
	public static bool noServerList = false;
    [HideInInspector]
    public GameObject m_PreventPanel = null;
    private GameObject m_QuitObj = null;
    [HideInInspector]
    public bool m_CamViewFlag = false;

    [HideInInspector]
    // 顶替登录标志
    public bool m_otherLogin = false;
    #endregion
    [HideInInspector]
    public int m_connectCount = 0;

    public static int ServerId = 0;

    private GameObject fightTipObj;
    [HideInInspector]
    public bool isWaitReceive = false;

    [HideInInspector]
    public string m_mineActiveTime = string.Empty; // 矿区活动开启时间
    public static int TeamRoomState = -1;
    public int practiceLevel = 40;
    public MapType BattleMapType;
    public SwitchView switchId;                   // 预开关，为了方便给不同版本传us_adroid字段

    Transform parent;
    #region 技能
    public static int strongPanelType = 0;
    private int count = 0;
    private int num = 0;
    #endregion

    #region XmlInfo
    private T_base_chapterinfo_Template chapterTplt;
    private T_base_task_Template taskTemplate;
    private InstacneInfo instanceInfo;
    private T_base_equip_Template equipTempl;
    private T_base_recruit_award_Template recruitAwardTempl;
    private T_base_vip_Template tempVip;
    private T_base_vip_Template tempLasteVip;
    #endregion

    [HideInInspector]
    public int maxHeartLost = 5;

    void Awake()
    {
        instrance = this;
        m_heros.Clear();
        m_armys.Clear();
        m_skills.Clear();
        for (int i = 0; i < 3; i++)
        {
            m_heros.Add(0);
            m_armys.Add(0);
            m_skills.Add("0");
        }

        if (PlayerPrefs.HasKey("SoundIsOpen"))
        {
            isOpenSound = PlayerPrefs.GetInt("SoundIsOpen") == 0 ? false : true;
        }
        else
        {
            PlayerPrefs.SetInt("SoundIsOpen", 1);
            isOpenSound = true;
        }

        if (PlayerPrefs.HasKey("MusicIsOpen"))
        {
            isOpenMusic = PlayerPrefs.GetInt("MusicIsOpen") == 0 ? false : true;
        }
        else
        {
            PlayerPrefs.SetInt("MusicIsOpen", 1);
            isOpenMusic = true;
        }


        if (isOpenMusic)
        {
            audioSource.Play();
        }


        if (PlayerPrefs.HasKey("PyroIsOpen"))
        {
            isOpenPyro = PlayerPrefs.GetInt("PyroIsOpen") == 0 ? false : true;
        }
        else
        {
            PlayerPrefs.SetInt("PyroIsOpen", 1);
            isOpenPyro = true;
        } 
        
        


        AtlasDictionary.Clear();
        foreach (UIAtlas ua in AllAtlas)
        {
            AtlasDictionary.Add(ua.name, ua);
        }
        
        for (int i = 0; i < GlobelManager.MAX_ACTIVE_NUM; i++)
        {
            activityRedPointFlag.Add(0);
        }
        for (int i = 0; i < GlobelManager.MAX_WELFARE_NUM; i++)
        {
            welfareRedPointFlag.Add(0);
        }
        for (int i = 0; i < GlobelManager.MAX_NEWCARNIVAL_NUM; i++)
        {
            newCarnivalRedPointFlag.Add(0);
        }
        for (int i = 0; i < GlobelManager.MAX_CASINO_NUM; i++)
        {
            casinoRedPointFlag.Add(0);
        }
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        
        // 刷新游戏版本号
        GlobelManager.GAMEVERSION = setAndroidVersion;
        GlobelManager.GAMEVERSION_IOS = setIOSVersion;

		CleanNotification();
        //获取程序包名
        AndroidJavaObject jo = new AndroidJavaObject("com.garbenix.msgl.AndroidState");
        
        mainActivityClassName = jo.Call<string>("GetMainActivityName");
    }

    /// <summary>
    /// 过渡版本 - 暂时游戏启动 主动添加登录界面
    /// </summary>
    void Start()
    {
        state = GameState.Login;
        lastState = state;
        Screen.orientation = ScreenOrientation.AutoRotation;
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;
    }

	private void SendHeartBeatAndCheckConnect()
    {
        if (uInfo.playerId == 0)
        {
            return;
        }

        TcpSend.ReqHeartBeat();
        HeartBeatNum++;
        if (HeartBeatNum >= maxHeartLost)
        {
            if (AIRun() && null != BattleManager.instrance && BattleState.NormalType == BattleManager.instrance.state)
            {
                disconnectNet = true;
                if ((instrance.instanceId == 999999) && (null != GuideManager.instance && (GuideManager.instance.pathIndex == 2 && GuideManager.instance.stepIndex == 1)))
                {
                    ShowReconnect(null);
                }
            }
            else if ((int)state > 1)
            {
                ShowReconnect(null);
            }
        }
	}
    /// <summary>
    /// 心跳测试连接
    /// </summary>
    void FixedUpdate()
    {
        Debugger.enableLog = isLog;
        if (isHeartbeat && state != GameState.Login && uInfo.playerId != 0)
        {
			GlobelManager.Monitor(15, SendHeartBeatAndCheckConnect);
        }
        if( Input.GetKey(KeyCode.Escape))
        {
            if (instrance.channelNumber != ChannelType.prinelio_yinhu)
            {
                
                if (!isExit)
                {
                    isExit = true;
                    StartCoroutine("SetExitTime");
                    Debug.LogWarning("开始推出");
                    if ((m_QuitObj == null) && (int)state > 2)
                    {
                        if (instrance.channelNumber == ChannelType.dradera_yinhu) 
                        {
                            NewSDKManager.Instance.SendMsg("exitGame");
                        }
                        else if (instrance.channelNumber == ChannelType.quick)
                        {
                            NewSDKManager.Instance.QuiExit();
                        }
                        else
                        {
                            QuiteGameTip();
                        }
                        
                    }
                }
            }
            else if (Application.platform == RuntimePlatform.Android)
            {
                using (AndroidJavaClass PlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject jo = PlayerClass.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        Debug.Log("android call SendExit");
                        if (!isExit)
                        {
                            isExit = true;
                            StartCoroutine("SetExitTime");
                            Debug.LogWarning("开始推出");
                            jo.Call("SendExit", "a");
                        }
                    }
                }
            }
        }
    }

    public void ShowGameTip()
    {
        isExit = true;
        StartCoroutine("SetExitTime");
        Debug.LogWarning("开始推出");
        if ((m_QuitObj == null) && (int)state > 2)
        {
            NewSDKManager.Instance.QuiExit();
        }
    }

    public void SetRelicAttackSquad(List<int> heros, List<int> armys, List<string> skills)
    {
        m_relicAttackHeroUpList.Clear();
        m_relicAttackArmyUpList.Clear();
        m_relicAttackOtcSkillUpList.Clear();

        instrance.m_heros = heros;
        instrance.m_armys = armys;
        instrance.m_skills = skills;

        int count = heros.Count;
        for (int i = 0; i < count; i++)
        {
            if (heros[i] > 0)
            {
                HeroInfo info = UITool.Copy(IsContain(heros[i], heroDic)) as HeroInfo;
                if (info != null)
                {
                    info.siteId = i;
                    m_relicAttackHeroUpList.Add(info);
                }
            }
        }

        count = armys.Count;
        for (int i = 0; i < count; i++)
        {
            if (armys[i] > 0)
            {
                ArmyInfo info = UITool.Copy(IsContain(armys[i], armyDic)) as ArmyInfo;
                if (info != null)
                {
                    info.siteId = i;
                    m_relicAttackArmyUpList.Add(info);
                }
            }
        }

        count = skills.Count;
        for (int i = 0; i < count; i++)
        {
            List<int> temp = MyTool.GetXmlChild(skills[i]);

            if (temp.Count > 1)
            {
                if (temp[0] > 0)
                {
                    OtcSkillInfo info = UITool.Copy(IsContain(temp[0], temp[1])) as OtcSkillInfo;
                    if (info != null)
                    {
                        info.site = i+1;
                        m_relicAttackOtcSkillUpList.Add(info);
                    }
                }
            }
        }
    }


    public void SetRelicDefenceSquad(List<int> heros,List<int> armys,List<string> skills)
    {
        int count = 0;
        m_relicDefHeroUpList.Clear();
        m_relicDefArmyUpList.Clear();
        m_relicDefOtcSkillUpList.Clear();

        instrance.m_heros = heros;
        instrance.m_armys = armys;
        instrance.m_skills = skills;

        count = heros.Count;
        for (int i = 0; i < count; i++)
        {
            if (heros[i] > 0)
            {
                HeroInfo info = UITool.Copy(IsContain(heros[i], heroDic)) as HeroInfo;
                if (info != null)
                {
                    info.siteId = i;
                    m_relicDefHeroUpList.Add(info);
                }
            }
        }

        count = armys.Count;
        for (int i = 0; i < count; i++)
        {
            if (armys[i] > 0)
            {
                ArmyInfo info = UITool.Copy(IsContain(armys[i], armyDic)) as ArmyInfo;
                if (info != null)
                {
                    info.siteId = i;
                    m_relicDefArmyUpList.Add(info);
                }
            }
        }

        count = skills.Count;
        for (int i = 0; i < count; i++)
        {
            List<int> temp = MyTool.GetXmlChild(skills[i]);

            if (temp.Count > 1)
            {
                if (temp[0] > 0)
                {
                    OtcSkillInfo info = UITool.Copy(IsContain(temp[0], temp[1])) as OtcSkillInfo;
                    if (info != null)
                    {
                        info.site = i + 1;
                        m_relicDefOtcSkillUpList.Add(info);
                    }
                }
            }
        }
    }


    public void SetArenaDefenceSquad(List<int> heros, List<int> armys, List<string> skills)
    {
        int count = 0;
        m_arenaDefHeroUpList.Clear();
        m_arenaDefArmyUpList.Clear();
        m_arenaDefOtcSkillUpList.Clear();

        m_heros = heros;
        m_armys = armys;
        m_skills = skills;

        initInLineList();

        count = heros.Count;
        for (int i = 0; i < count; i++)
        {
            if (heros[i] > 0)
            {
                HeroInfo info = UITool.Copy(IsContain(heros[i], heroDic)) as HeroInfo;
                if (info != null)
                {
                    info.siteId = i;
                    m_arenaDefHeroUpList.Add(info);
                }
            }
        }

        count = armys.Count;
        for (int i = 0; i < count; i++)
        {
            if (armys[i] > 0)
            {
                ArmyInfo info = UITool.Copy(IsContain(armys[i], armyDic)) as ArmyInfo;
                if (info != null)
                {
                    info.siteId = i;
                    m_arenaDefArmyUpList.Add(info);
                }
            }
        }

        count = skills.Count;
        for (int i = 0; i < count; i++)
        {
            List<int> temp = MyTool.GetXmlChild(skills[i]);

            if (temp.Count > 1)
            {
                if (temp[0] > 0)
                {
                    OtcSkillInfo info = UITool.Copy(IsContain(temp[0], temp[1])) as OtcSkillInfo;
                    if (info != null)
                    {
                        info.site = i + 1;
                        m_arenaDefOtcSkillUpList.Add(info);
                    }
                }
            }
        }
    }

    public void SetLadderDefenceSquad(List<int> heros, List<int> armys, List<string> skills)
    {
        int count = 0;
        m_ladderDefHeroUpList.Clear();
        m_ladderDefArmyUpList.Clear();
        m_ladderDefOtcSkillUpList.Clear();

        m_heros = heros;
        m_armys = armys;
        m_skills = skills;

        initInLineList();

        count = heros.Count;
        for (int i = 0; i < count; i++)
        {
            if (heros[i] > 0)
            {
                HeroInfo info = UITool.Copy(IsContain(heros[i], heroDic)) as HeroInfo;
                if (info != null)
                {
                    info.siteId = i;
                    m_ladderDefHeroUpList.Add(info);
                }
            }
        }

        count = armys.Count;
        for (int i = 0; i < count; i++)
        {
            if (armys[i] > 0)
            {
                ArmyInfo info = UITool.Copy(IsContain(armys[i], armyDic)) as ArmyInfo;
                if (info != null)
                {
                    info.siteId = i;
                    m_ladderDefArmyUpList.Add(info);
                }
            }
        }

        count = skills.Count;
        for (int i = 0; i < count; i++)
        {
            List<int> temp = MyTool.GetXmlChild(skills[i]);

            if (temp.Count > 1)
            {
                if (temp[0] > 0)
                {
                    OtcSkillInfo info = UITool.Copy(IsContain(temp[0], temp[1])) as OtcSkillInfo;
                    if (info != null)
                    {
                        info.site = i + 1;
                        m_ladderDefOtcSkillUpList.Add(info);
                    }
                }
            }
        }
    }

    private void initInLineList()
    {
        if (m_heros.Count == 0)
        {
            for (int i = 0; i < 3; i++)
            {
                m_heros.Add(0);
            }
        }
        if (m_armys.Count == 0)
        {
            for (int i = 0; i < 3; i++)
            {
                m_armys.Add(0);
            }
        }
        if (m_skills.Count == 0)
        {
            for (int i = 0; i < 3; i++)
            {
                m_skills.Add("0");
            }
        }

    }

    public OtcSkillInfo IsContain(int init_skillid, int hero_id)
    {
        for(int i=0;i<lineUpOtcHeroList.Count;i++)
        {
            if (lineUpOtcHeroList[i].initSkillId == init_skillid && lineUpOtcHeroList[i].heroId == hero_id)
            {
                return lineUpOtcHeroList[i];
            }
        }
        return null;
    }

    void OnDisable()
    {
        PlayerPrefs.SetFloat(ServerId + uInfo.playerId + "forbitChatTime", forbitChatTime);
    }

    IEnumerator SetExitTime()
    {
        yield return new WaitForSeconds(1);
        isExit = false;
    }

    public void AddInAtlasDic(UIAtlas ua)
    {
        AtlasDictionary.Add(ua.name, ua);
    }

    /// <summary>
    /// 注销/重置全局数据（在重新登录的时候可以使用)
    /// </summary>
    public void ResetData()
    {
		StopAllCoroutines();
        uInfo = new UserInfo();

        hasCheckedIn = false;
        isMapBack = false;
        isNewFriendTip = false;
        hasShowBind = false;
		switchId = SwitchView.None;
        loginType = 1;
        m_unionRedPoints = new UnionRedPoint();

        heroDic.Clear();
        armyDic.Clear();
        lineUpHeroList.Clear();
        lineUpArmyList.Clear();
        lineUpOtcHeroList.Clear();
        fightHeroDic.Clear();
        fightArmyDic.Clear();
        fightArmyUidList.Clear();
        otcSkillList.Clear();

        ladderFightHeroDic.Clear();
        ladderFightArmyDic.Clear();
        LadderFightArmyUidList.Clear();
        ladderOtcSkillList.Clear();

        checkInList.Clear();
        ladderOtcHurtList.Clear();
        TaskList.Clear();
        friendList.Clear();
        requestFriendList.Clear();
        myRecruitInfoList.Clear();
        findFriendList.Clear();

        m_isPvpConnectAgain = false;
        isShowArenaTip = false;
        arenaNotice = new ResArenaNotice();
        reconnectEvent = null;

        curChapterMapId = 0;
        instanceId = 0;

        ArenaEnemy.Clear();
        ArenaRank.Clear();

        SetNoticeBackControl(false);
        mNoticList.Clear();
        arenaData.ClearData();
        arenaData.ClearBattleData();
        hasShowedModelIdList.Clear();
        cornucopiaMsgList.Clear();
        SquadArmyView.tempArmyUpList.Clear();

        ChatCurrentList.Clear();
        ChatUnionList.Clear();
        ChatInfoList.Clear();
        ChatTrumpertipList.Clear();
        gameNoticeTitlelList.Clear();
        gameNoticeContentList.Clear();
        redPointState.Clear();
        TeamRoomState = -1;
        m_ShopEnums = ShopList.None;
        InitAbyss();
        InitTeam();
        for (int i = 0; i < activityRedPointFlag.Count; i++)
        {
            activityRedPointFlag[i] = 0;
        }
        for (int i = 0; i < welfareRedPointFlag.Count; i++)
        {
            welfareRedPointFlag[i] = 0;
        }
        for (int i = 0; i < newCarnivalRedPointFlag.Count; i++)
        {
            newCarnivalRedPointFlag[i] = 0;
        }
        for (int i = 0; i < casinoRedPointFlag.Count; i++)
        {
            casinoRedPointFlag[i] = 0;
        }
        m_unionRedPoints.reqApplyFlag = 0;
        m_unionRedPoints.bossFlag = 0;
        m_unionRedPoints.redPacketFlag = 0;
        // 强制关闭网络
        NetMgr.GetInstance().Close();
        isWaitReceive = false;
        instrance.reqHallFriendTime = 0f;
        PoolManager.instrance.ClearMap();
        if (null == UIManager.instance)
        {
            if (null != BattleControl.instrance && null != BattleControl.instrance.m_uiSettlement)
            {
                PoolManager.instrance.RecycleResource(BattleControl.instrance.m_uiSettlement,false);          
            }

            if (null != m_LevelUpPanel)
            {
                PoolManager.instrance.RecycleResource(m_LevelUpPanel);
            }
        }

        armyLevelUpTimeDic = null;
        armyPracticeInfo = null;
        
    }
    /// <summary>
    /// 弹出连接服务器失败
    /// </summary>
    public void ShowReconnect(Action tEvnet)
    {
        Debugger.Log("与服务器断开连接", "00ff00");
        parent = null;
        layerName = "UI";
        //检测当前的UI层级
        if (GuideManager.instance.m_cam.activeSelf && GuideManager.instance.OpenGuide)
        {
            layerName = "BlurTip";
            parent = GuideManager.instance.transform;//权重第一
            if (null == UIManager.instance)
            {
                disconnectNet = true;
            }else
            {
                disconnectNetInHall = true;
            }
        }
        else if (null != UIManager.instance)
        {
            parent = UIManager.instance.uiParent;
        }
        else
        {
            if (GuideManager.instance.m_cam.activeSelf)
            {
                layerName = "BlurTip";
                parent = GuideManager.instance.transform;
            }
            else
            {
                parent = BattleControl.instrance.transform;//权重第一
            }
            disconnectNet = true;
        }

        if (null == parent)
        {
            return;
        }

		if (null == HeartBeatTip  && !instrance.againLogin) 
		{
		    HeartBeatTip = PoolManager.instrance.GetResource("UI_TipOneBtn", GuideManager.instance.transform, LayerMask.NameToLayer("BlurTip"));
		}

        if (UIManager.instance != null && UIManager.instance.uiState == UIState.UI_ArenaTournament)
        {
            if (UIManager.instance.m_lastPanel.GetComponent<ArenaTournamentView>().playerReadyView.isReading)
            {
                reconnectEvent = () => UIManager.instance.SetState(UIState.UI_Citypanel);
                Debug.LogWarning("争霸赛准备阶段断线，返回主城界面");
            }
        }

        if (null != tEvnet)
        {
            reconnectEvent = tEvnet;
        }

    }
    /// <summary>
    /// 根据状态进行切换场景
    /// </summary>
    public void JumpScene(GameState state)
    {
        lastState = this.state;

		if (instrance.instanceId == 999999)
		{
			if (GuideManager.instance.pathIndex == 2 && GuideManager.instance.stepIndex == 1)
			{
				instrance.instanceId = 0;
                lastState = GameState.Login;
			}
		}
		if (lastState == GameState.Hall)
		{
			if (null != UIManager.instance)
			{
				UIManager.instance.HallBg.GetComponent<UITexture>().mainTexture = Resources.Load("NewUI/Hero/Fight") as Texture2D;
				UIManager.instance.HallBg.SetActive(true);
			}
		}
        Application.LoadLevelAsync(Enum.GetName(typeof(GameState), state));
        this.state = state;
     
        switch (state)
        {
            case GameState.Login: break;
            case GameState.Hall: break;

		    case GameState.Loading:

            case GameState.FuBen_BingXue:
            case GameState.FuBen_HaiDao:
                break;
            case GameState.Ladder:

            case GameState.FuBen_ShaMo:
            case GameState.FuBen_HuoShan:
            case GameState.FuBen_PingYuan:
            case GameState.FuBen_SenLin:
            case GameState.FuBen_ZhaoZe:       
                break;
            default:
                {
                    if (null != audioSource)
                    {
                        audioSource.Stop();
                    } 
                }             
                break;
        }
    }

	/// <summary>
	/// 检测已经激活的英雄
	/// </summary>
	/// <param name="id"></param>
	/// <returns></returns>
	public HeroInfo IsContain(int id,Dictionary<int,HeroInfo> dic)
	{
        foreach (KeyValuePair<int, HeroInfo> pair in dic)
		{
            if (pair.Value.heroId == id)
			{
                return pair.Value;
			}
		}
		return null;
	}

    public HeroInfo IsContain(int id, Dictionary<long, HeroInfo> dic)
    {
        foreach (KeyValuePair<long, HeroInfo> pair in dic)
        {
            if (pair.Value.heroId == id)
            {
                return pair.Value;
            }
        }
        return null;
    }

	/// <summary>
	/// 检测已经激活的兵种
	/// </summary>
	/// <param name="id"></param>
	/// <returns></returns>
	public ArmyInfo IsContain(int id,Dictionary<int,ArmyInfo> dic)
	{
        foreach (KeyValuePair<int, ArmyInfo> pair in dic)
		{
            if (pair.Value.armyId == id)
			{
                return pair.Value;
			}
		}
		return null;
	}

    public ArmyInfo IsContain(int id, Dictionary<long, ArmyInfo> dic)
    {
        foreach (KeyValuePair<long, ArmyInfo> pair in dic)
        {
            if (pair.Value.armyId == id)
            {
                return pair.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// 检测英雄基础属性
    /// </summary>
    /// <param name="id"></param>
    /// <param name="dic"></param>
    /// <returns></returns>
    public Attribute IsContain(int id, Dictionary<int, Attribute> dic)
    {
        foreach (KeyValuePair<int, Attribute> pair in dic)
        {
            if (pair.Value.heroId == id)
            {
                return pair.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// 检测英雄基础属性
    /// </summary>
    /// <param name="id"></param>
    /// <param name="dic"></param>
    /// <returns></returns>
    public Attribute IsContain(int id, Dictionary<long, Attribute> dic)
    {
        foreach (KeyValuePair<long, Attribute> pair in dic)
        {
            if (pair.Value.heroId == id)
            {
                return pair.Value;
            }
        }
        return null;
    }

    public HeroInfo IsContain(int uid)
    {
        count = lineUpHeroList.Count;
        for (int i = 0; i < count; i++)
        {
            if (lineUpHeroList[i].uId == uid)
            {
                return lineUpHeroList[i];
            }
        }
        return null;
    }

	public HeroInfo IsContain(long uid)
	{
		count = lineUpHeroList.Count;
		for(int i = 0;i < count;i++)
		{
			if (lineUpHeroList[i].uId == uid)
			{
				return lineUpHeroList[i];
			}
		}
		return null;
	}
	
    //检测任务完成

    public TaskInfo IsContainTask(int task_id)
    {
        count= TaskList.Count;
        for (int i = 0; i < count; i++)
        {
            if (task_id == TaskList[i].taskId)
            {
                return TaskList[i];
            }
        }
        return null;
    }

	/// <summary>
	/// 统计装备的个数
	/// </summary>
	/// <param name="id"></param>
	/// <returns></returns>
	public int GetEquipNum(int id, bool if_pass_equiped_str)
	{
        num = 0;
        foreach (KeyValuePair<int, EquipInfo> pair in equipList)
		{
            if (pair.Value.id == id)
			{
                if (!if_pass_equiped_str || (pair.Value.strengthenLv <= 0 && pair.Value.type == 0))
                {
				
				   num++;
                }
			}
		}
		return num;
	}
	/// <summary>
	/// 神装统计(只计算剩余可以用来分解的神装，排除已经在强化或精炼的装备，以及当前已经装备着的装备
	/// </summary>
	/// <param name="id"></param>
	/// <returns></returns>
	public int GetGodEquipNumExcept(EquipInfo info)
	{
		num = 0;
		T_base_godequip_Template godEquip = XMLManager.GetGodequip(info.id);
		T_base_equip_Template weaponTemp = XMLManager.GetBaseEquipDSTplt(godEquip.equip_type);
		foreach (KeyValuePair<int, EquipInfo> pair in equipList)
		{
			if (pair.Value.uId == info.uId || pair.Value.exp > 0 || pair.Value.strengthenLv >= 0 || pair.Value.type == 1)
				continue;
			if(pair.Value.id == weaponTemp.material_id)
			{
				num++;
			}
		}
		return num;
	}
    /// <summary>
    /// 统计道具的个数
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int GetItemNum(int id)
    {
        num = 0;
        foreach (KeyValuePair<int, BagItemInfo> pair in bagItemDic)
        {
            if (pair.Value.id == id)
            {
                num += pair.Value.num;
            }
        }
        return num;
    }

    /// <summary>
    /// 统计道具信息接口，如果拥有多种类型的道具(originalId是一样的），那么返回最多数量的那个物品的info信息
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public BagItemInfo GetItemInfo(int id)
    {
        BagItemInfo tempInfo = null;

        num = 0;
        foreach (KeyValuePair<int, BagItemInfo> pair in bagItemDic)
        {
            if (pair.Value.id == id)
            {
                if (pair.Value.num > num)
                {
                    tempInfo = pair.Value;
                    num = pair.Value.num;
                }
            }
        }
        return tempInfo;
    }

    /// <summary>
    /// 服务器数据出错处理
    /// </summary>
    /// <param name="isWait"></param>
    public void WaitServier(bool isWait = true)
    {
        if (isWaitReceive)
        {
            return;
        }

        isWaitReceive = false;
        if (isWait)
        {
            if (null != m_waitObj)
            {
                return;
            }
            
            if (null != GuideManager.instance)
            {
                m_waitObj = PoolManager.instrance.GetResource("UI_Wait", GuideManager.instance.transform, LayerMask.NameToLayer("BlurTip"));
            }
            else if (BattleControl.instrance)
            {
                m_waitObj = PoolManager.instrance.GetResource("UI_Wait", BattleControl.instrance.transform, LayerMask.NameToLayer("BlurTip"));
            }
            else if (null != UIManager.instance && null != UIManager.instance.uiParent)
            {
                m_waitObj = PoolManager.instrance.GetResource("UI_Wait", UIManager.instance.uiParent, LayerMask.NameToLayer("BlurTip"));
            }
        }
        else
        {
            if (null != m_waitObj)
            {
                PoolManager.instrance.RecycleResource(m_waitObj, true);
                m_waitObj = null;
            }
        }
    }

    /// <summary>
    /// 免除  提示等待通知界面  的创建
    /// </summary>
    /// <param name="isWait"></param>
    /// <param name="mTran"></param>
    public void WaitServier(bool isWait, Transform mTran)
    {
        if (isWait)
        {
            m_waitObj = PoolManager.instrance.GetResource("UI_Wait", mTran, LayerMask.NameToLayer("UI"));
        }
    }

    public void HideTip(ref GameObject obj)
    {
        if (null != obj)
        {
            PoolManager.instrance.RecycleResource(obj,false);
            obj = null;
        }
    }

    public bool TypePVP()
    {
        return instanceType == InstanceType.instance_pvp;
    }

    public bool TypeTour()
    {
        return instanceType == InstanceType.instance_tour;
    }

    public bool TypePVE()
    {
        return instanceType == InstanceType.instance_pve;
    }

    public bool TypeLadder()
    {
        return instanceType == InstanceType.instance_ladder;
    }
    public bool TypeCopter()
    {
        return instanceType == InstanceType.instance_corper;
    }
    public bool TypeMineCapture()
    {
        return instanceType == InstanceType.instance_mineCapture;
    }
    public bool TypeMineCapturePVE()
    {
        return instanceType == InstanceType.instance_mineCapturePVE;
    }
    public bool TypeRelicWar()
    {
        return instanceType == InstanceType.instance_relicWar;
    }
    public bool TypeRelicWarPVP()
    {
        return instanceType == InstanceType.instance_relicWarPVP;
    }
    public bool TypeBothRelicWar()
    {
        return instanceType == InstanceType.instance_relicWarPVP || instanceType == InstanceType.instance_relicWar;
    }
    public InstanceType instanceType { get; set; }

    public bool TypeRealTimeBattle()
    {
        return instanceType == InstanceType.instance_ladder || instanceType == InstanceType.instance_tour;
    }

    public bool BothPveCopter()
    {
        return instanceType == InstanceType.instance_pve || instanceType == InstanceType.instance_corper;
    }

    public bool BothPvpMine()
    {
        return instanceType == InstanceType.instance_mineCapture || instanceType == InstanceType.instance_pvp;
    }

    public bool AIRun()
    {
        return instanceType == InstanceType.instance_pvp || instanceType == InstanceType.instance_pve 
            || instanceType == InstanceType.instance_corper || instanceType == InstanceType.instance_mineCapture
            || instanceType == InstanceType.instance_relicWar || instanceType == InstanceType.instance_relicWarPVP 
			|| instanceType == InstanceType.instance_newLadder || instanceType == InstanceType.instance_mineCapturePVE;
    }

    public bool TypeNewLadder()
    {
        return instanceType == InstanceType.instance_newLadder;
    }

    public bool IsPreHurtType()
    {
        return instanceType == InstanceType.instance_newLadder || instanceType == InstanceType.instance_mineCapture || instanceType == InstanceType.instance_pvp || instanceType == InstanceType.instance_relicWarPVP;
    }

    public bool IsMySite(int playerId, int siteId)
    {
        return playerId == uInfo.playerId && siteId == uInfo.siteId;
    }

    /// <summary>
    /// 通过副本id得到对应的副本对象
    /// </summary>
    /// <param name="instance_id"></param>
    /// <returns></returns>

    public InstacneInfo GetInstanceInfo(int instance_id)
    {

        foreach (KeyValuePair<int, InstacneInfo> pair in instanceDic)
        {
            if (pair.Value.id == instance_id)
            {
                return pair.Value;
            }
        }
        
        return null;
    }

    /// <summary>
    /// 精英副本
    /// </summary>
    /// <param name="instance_id"></param>
    /// <returns></returns>
    public InstacneInfo GetEliteInstanceInfo(int instance_id)
    {
        
        foreach (KeyValuePair<int, InstacneInfo> pair in instanceEliteDic)
        {
            if (pair.Value.id == instance_id)
            {
                return pair.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// 判断章节是否开启
    /// </summary>
    /// <returns></returns>
    public bool IsChapterOpen(int chapter_id)
    {
        chapterTplt = XMLManager.GetBaseChapterInfoDSTplt(chapter_id);

        foreach (KeyValuePair<int, InstacneInfo> pair in instanceDic)
        {
            if (pair.Value.id == chapterTplt.instance_id[0])
            {
                return true;
            }
        }

        return false;
    }

    public FriendInfo IsContainsFriendInfo(int friend_id, List<FriendInfo> list)
    {
        count = list.Count;
        for (int i = 0; i < count; i++)
        {
            if (list[i].id == friend_id)
            {
                return list[i];
            }
        }

        return null;
    }

    //心跳检测计时器显示
    public void ReconectTimeCount(bool isOpen)
    {
        if(isOpen)
        {
			StopCoroutine("ReTimeCount");
            if (state != GameState.Login)
            {
                StartCoroutine("ReTimeCount");
            }
		}
		else
        {
            StopCoroutine("ReTimeCount");
            HideTip(ref HeartBeatTip);

            if (null != reconnectEvent)
            {
                loginType = 2;
                reconnectEvent();
                reconnectEvent = null;
            }
		}
    }
	/// <summary>
	/// 重连计时器
	/// </summary>
    /// <returns></returns>
	private IEnumerator ReTimeCount()
	{
		//心跳计时器
        nowTime = Time.time;
        while (Time.time - nowTime < 3)
        {
            yield return new WaitForFixedUpdate();
        }

        layerName = "UI";
        if (GuideManager.instance.m_cam.activeSelf && GuideManager.instance.OpenGuide)
        {
            layerName = "BlurTip";
            parent = GuideManager.instance.transform;//权重第一
            if (null == UIManager.instance)
            {
                disconnectNet = true;
            }
        }
        else if(null != UIManager.instance)
        {
            parent = UIManager.instance.uiParent;
        }
        else
        {
            if (GuideManager.instance.m_cam.activeSelf)
            {
                layerName = "BlurTip";
                parent = GuideManager.instance.transform;
            }
            else
            {
                parent = BattleControl.instrance.transform;//权重第一
            }
            disconnectNet = true;
        }

		if(null == HeartBeatTip)
		{
            if ((needToBackLogin && instrance.m_connectCount >= 5) || !needToBackLogin)
            {
                HeartBeatTip = PoolManager.instrance.GetResource("UI_TipOneBtn", GuideManager.instance.transform, LayerMask.NameToLayer("BlurTip"));
            }
			
		}
        instrance.WaitServier(false);
	}

	/// <summary>
	/// 创建等级提升界面
	/// </summary>
	public void ShowLevelUp()
	{
		layerName = "UI";
		//检测当前的UI层级
		if (null != UIManager.instance)
		{
			parent = UIManager.instance.uiParent;
		}
		else
		{
			parent = GuideManager.instance.transform;
			layerName = "Guide";
            disconnectNet = true;
		}

		GameObject obj = PoolManager.instrance.GetResource("UI_LevelUpPanel", parent, LayerMask.NameToLayer(layerName));
		LevelUpView view = obj.GetComponent<LevelUpView>();
		view.Init();
		m_LevelUpPanel = obj;
            
        GuideManager.instance.OpenSpecialGuideAction();
	}

	public void PlaySound(string name)
	{
        if (!isOpenSound||!Audios.ContainsKey(name))
		{
			return;
		}
		NGUITools.PlaySound(Audios[name]);
	}

	public void PlayBgSound(AudioClip clip)
	{
        if (null == audioSource || (audioSource.isPlaying && audio.clip == clip))
            return;

        playBgAudioClip = clip;
        if (isOpenMusic)
        {
            CancelInvoke("DelayPlayBgSound");
            Invoke("DelayPlayBgSound", 0.1f);
        }
        
	}

    void DelayPlayBgSound()
    {
        if (null != playBgAudioClip)
        {
            audio.clip = playBgAudioClip;
            audioSource.Play();
            playBgAudioClip = null;
        }
    }

    public void PlaySound(AudioClip audio_clip)
    {
        if (isOpenMusic)
        {
            audioSource.clip = audio_clip;
            audioSource.Play();
        }
    }

    //预读登录socket能力
    public void PrefetchSocket(bool isLogin)
    {
        string ip = string.Empty;
        int x = 0;
        
        if (!isLogin)
        {
            ip = Loginmanager.Instance.GetServiceInfo().site_ip;
            x = Loginmanager.Instance.GetServiceInfo().site_port;
        }

        Security.PrefetchSocketPolicy(ip, x, 30);
    }

    /// <summary>
    /// 变更箭头和粒子的层级
    /// </summary>
    /// <param name="mLayer"></param>
    public void SetLayer(List<Transform> m_LayerObjects, int mLayer)
    {
        count = m_LayerObjects.Count;
        if (count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                if (null != m_LayerObjects[i])
                {
                    m_LayerObjects[i].gameObject.layer = mLayer;
                }
            }
        }
    }

    /// <summary>
    /// 单机禁言时间
    /// </summary>
    /// <param name="timer"></param>
    public void ChatDownTimerAction(float timer)
    {
        StartCoroutine(ForbidSendChatTimer(timer));
    }

    public IEnumerator ForbidSendChatTimer(float second)
    {
        float surplusTime = second;
        while (surplusTime > 0)
        {
            forbitChatTime = surplusTime;
            if (!isForbitChat)
            {
                isForbitChat = true;
            }
            yield return surplusTime;
            surplusTime -= Time.deltaTime;
        }
    }

    public void CheckTaskComplete(ref TaskInfo info)
    {
        info.doTimes.Clear();
        info.finishedTimes.Clear();

        taskTemplate = XMLManager.GetBaseTaskDsTplt(info.taskId);

        List<List<int>> demand_array = null;
        if (taskTemplate.demand_list[0].Count > 1)
        {
            demand_array = taskTemplate.demand_list; 
        }
        else if (taskTemplate.daily_demand[0].Count > 1)
        {
            demand_array = taskTemplate.daily_demand;
        }
        
        
        bool test = true;
        if (demand_array != null && demand_array.Count > 0)
        {
            count = demand_array.Count;

            if (info.taskType == 3)
            {
                num = 0;
                for (int i = 0; i < count; ++i)
                {
                    num = int.Parse(info.data);
                    info.doTimes.Add(num);
                    info.finishedTimes.Add(demand_array[i][demand_array[i].Count - 1]);
                    if (num < demand_array[i][demand_array[i].Count - 1])
                    {
                        test = false;
                    }
                }
            }
            else
            {
                for (int i = 0; i < count; ++i)
                {
                    num = 0;
                    switch (demand_array[i][0])
                    {
                        case 1:
                            {
                                num = uInfo.level;
                            }
                            break;
                        case 2:
                            {
                                instanceInfo = GetInstanceInfo(demand_array[i][1]);
                                if (null != instanceInfo && instanceInfo.state == 2)
                                {
                                    num = 1;
                                }
                            }
                            break;
                        case 3:
                            {
                                num = heroDic.Count;
                            }
                            break;
                        case 4:
                            {
                                num = armyDic.Count;
                            }
                            break;
                        case 5:
                        case 6:
                        case 7:
                            {
                                num = int.Parse(info.data);
                            }
                            break;
                        case 8:
                            {
                                foreach (KeyValuePair<int, EquipInfo> pair in equipList)
                                {
                                    int equipId = pair.Value.strengthenLv >= 0 ? pair.Value.id : XMLManager.GetGodequip(pair.Value.id).equip_type;
                                    if (XMLManager.GetBaseEquipDSTplt(equipId).quality >= demand_array[i][1])
                                    {
                                        ++num;
                                    }
                                }
                            }
                            break;
                        case 9:
                            {
                                foreach (KeyValuePair<long, HeroInfo> pair in heroDic)
                                {
                                    if (pair.Value.level >= demand_array[i][1])
                                    {
                                        ++num;
                                    }
                                }
                            }
                            break;
                        case 10:
                            {
                                foreach (KeyValuePair<long, HeroInfo> pair in heroDic)
                                {
                                    if (pair.Value.quality >= demand_array[i][1])
                                    {
                                        ++num;
                                    }
                                }
                            }
                            break;
                        case 11:
                            {
                                foreach (KeyValuePair<long, HeroInfo> pair in heroDic)
                                {
                                    if (pair.Value.star >= demand_array[i][1])
                                    {
                                        ++num;
                                    }
                                }
                            }
                            break;
                        case 12:
                            {
                                ArmyInfo info4 = IsContain(demand_array[i][1], armyDic);
                                if (null != info4)
                                {
                                    num = info4.breakNum;
                                }
                            }
                            break;
                        case 13:
                            {
                                foreach (KeyValuePair<int, EquipInfo> pair in equipList)
                                {
                                    if (pair.Value.strengthenLv >= demand_array[i][1])
                                    {
                                        ++num;
                                    }
                                }
                            }
                            break;
                        case 14:
                            {
                                foreach (KeyValuePair<long, HeroInfo> pair in heroDic)
                                {
                                    int skillCount = pair.Value.skillList.Count;
                                    for (int index = 0; index < skillCount; ++index)
                                    {
                                        if ((pair.Value.skillList[index].skillId - pair.Value.skillList[index].skillId / 100 * 100) >= demand_array[i][1])
                                        {
                                            ++num;
                                        }
                                    }
                                }
                            }
                            break;
                        case 15:
                            {
                                int temCount = lineUpOtcHeroList.Count;
                                for (int index = 0; index < temCount; ++index)
                                {
                                    if (lineUpOtcHeroList[index].skillId % 100 >= demand_array[i][1])
                                    {
                                        ++num;
                                    }
                                }
                            }
                            break;
                        case 16:
                            {
                                foreach (KeyValuePair<long, ArmyInfo> pair in armyDic)
                                {
                                    if (pair.Value.armyLv >= demand_array[i][1])
                                    {
                                        ++num;
                                    }
                                }
                            }
                            break;
                        case 17:
                            {
                                int count1 = 0;
                                //检测完成了几个
                                for (int index = 0; index < TaskList.Count; index++)
                                {
                                    TaskInfo t_info = TaskList[index];
                                    if (demand_array[i].Contains(t_info.taskId))
                                    {
                                        if (t_info.repeatFinish == 1)
                                        {
                                            ++count1;
                                        }
                                    }
                                }
                                //  如果需要完成的任务都领取
                                if (count1 == demand_array[i].Count - 1)
                                {
                                    ++num;
                                }
                                else
                                {
                                    num = 0;
                                }
                            }
                            break;
                        case 18:
                            {
                                foreach (KeyValuePair<long, HeroInfo> pair in heroDic)
                                {
                                    if (pair.Value.soulStoneData.attackSoulLv >= demand_array[i][1])
                                    {
                                        ++num;
                                    }
                                }
                            }
                            break;
                        case 19:
                            {
                                foreach (KeyValuePair<long, HeroInfo> pair in heroDic)
                                {
                                    if (pair.Value.soulStoneData.defenseSoulLv >= demand_array[i][1])
                                    {
                                        ++num;
                                    }
                                }
                            }
                            break;
                        case 20:
                            {
                                foreach (KeyValuePair<long, ArmyInfo> pair in armyDic)
                                {
                                    if (pair.Value.soulStoneData.attackSoulLv >= demand_array[i][1])
                                    {
                                        ++num;
                                    }
                                }
                            }
                            break;
                        case 21:
                            {
                                foreach (KeyValuePair<long, ArmyInfo> pair in armyDic)
                                {
                                    if (pair.Value.soulStoneData.defenseSoulLv >= demand_array[i][1])
                                    {
                                        ++num;
                                    }
                                }
                            }
                            break;
                        case 22:
                            num = deepExplore;
                            break;
                        case 23:
                            num = deepHeart;
                            break;
                        case 24:
                            for (int index = 0; index < teamInstanceLv.Count; index++)
                            {
                                if (teamInstanceLv[index] == demand_array[i][1])
                                {
                                    ++num;
                                }
                            }
                            break;

                    }
                    info.doTimes.Add(num);
                    if (demand_array[i][0] == 2 || demand_array[i][0] == 17)  //是否完成副本的某一难度
                    {
                        info.finishedTimes.Add(1);
                    }
                    else
                    {
                        info.finishedTimes.Add(demand_array[i][demand_array[i].Count - 1]);
                    }
                    if (demand_array[i][0] == 2 || demand_array[i][0] == 17)  //是否完成副本的某一难度
                    {
                        if ( num == 0)
                        {
                            test = false;
                        }
                    }
                   else if (num < demand_array[i][demand_array[i].Count - 1])
                    {
                        test = false;
                    }
                }
            }
            info.isComplete = test;
        }
    }

    public bool CheckNameCount(string strName)
    {
        int count = strName.Length;
        if (count > 7)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public bool CheckEquipStrthenFlag(int line_index, int site)
    {
        //当所有装备全部开启以后，先判断是否有已经开孔并且镶嵌了符文的装备,再判断越阶强化上限以后的装备都不可以操作


        T_base_config_Template templ = XMLManager.GetBaseConfigDSTplt("openStrengthenEquip");
        int lvOpen = templ.config_value[0];
        if (uInfo.level < lvOpen)
        {
            return false;
        }

        if(!EnEquipList.ContainsKey(site))
        {
            return false;
        }

        T_base_equip_Template equipTemplate;
        count = EnEquipList[site].Count;

        int baseId = 0;
        for (int i = 0; i < count; ++i)
		{
            if (EnEquipList[site][i].strengthenLv >= 0)
			{
                baseId = EnEquipList[site][i].id;
			}
			else
			{
                T_base_godequip_Template godTempl = XMLManager.GetGodequip(EnEquipList[site][i].id);
                baseId = godTempl.equip_type;
			}

			//当对应装备类型（并且强化等级在上限以下）其中一个装备的强化经验大于0时就红点提示
            equipTemplate = XMLManager.GetBaseEquipDSTplt(baseId);
            if (equipTemplate.type == line_index)
			{
                if (EnEquipList[site][i].strengthenLv >= (uInfo.level * 2))
				{
					return false;
				}
				break;
			}
		}
		
		count = equipList.Count;
        foreach (KeyValuePair<int, EquipInfo> pair in equipList)
		{
            if (pair.Value.strengthenLv >= 0 && pair.Value.type == 0)
			{
                equipTemplate = XMLManager.GetBaseEquipDSTplt(pair.Value.id);
                if (equipTemplate.type == line_index)
				{
					return true;
				}
			}
		    
		}
		return false;
    }
    public bool CheckEquipGemFlag(int line_index, int site)
    {
        int lvOpen = XMLManager.GetBaseConfigDSTplt("GemMosaicOpenLv").config_value[0];

        if (uInfo.level < lvOpen)
        {
            return false;
        }

        T_base_config_Template temp = XMLManager.GetBaseConfigDSTplt("stoneHole");
        List<int> stoneList = temp.config_value;
        int num = 0;    //当前能镶嵌的符文数量

        EquipInfo selectInfo = null;

        int count = EnEquipList[site].Count;
        for (int i = 0; i < count; ++i)
        {
            if (EnEquipList[site][i].strengthenLv >= 0)
            {
                T_base_equip_Template eTemp = XMLManager.GetBaseEquipDSTplt(EnEquipList[site][i].id);
                if (eTemp.type == line_index)
                {
                    selectInfo = EnEquipList[site][i];

                    //计算当前能镶嵌的符文数量/"stoneProgressOpen": [10,20,30],
                    int count2 = stoneList.Count;
                    for (int index = 0; index < count2; ++index)
                    {
                        if (selectInfo.strengthenLv >= stoneList[index])
                        {
                            ++num;
                        }
                        else
                        {
                            break;
                        }
                    }

                    //镶嵌的符文数量大于可镶嵌的符文数量时,继续比较
                    if (EnEquipList[site][i].equipStones.Count >= num)
                    {
                        return false;
                    }
                    break;
                }
            }
        }

        if (null == selectInfo)
        {
            return false;
        }

        //2 当拥有的道具（符文，以后可能会有宝石）可镶嵌的符文数量大于未镶嵌的符文数量时,窗口也显示红点
        foreach (KeyValuePair<int, BagItemInfo> pair in bagItemDic)
        {
            bool flag = false;
            //选择是否拥有的是符文（use_fun = 8 符文）
            T_base_item_Template bTemp = XMLManager.GetBaseItemSDTplt(pair.Value.id);

            if (bTemp.use_fun == 8)
            {
                int count2 = selectInfo.equipStones.Count;
                for (int i = 0; i < count2; ++i)
                {
                    T_base_stone_Template sTemp = XMLManager.GetBaseStone(pair.Value.id);
                    int itemType = sTemp.type;

                    T_base_stone_Template sTemp2 = XMLManager.GetBaseStone(selectInfo.equipStones[i].id);
                    int stoneType = sTemp2.type;

                    if (itemType == stoneType)
                    {
                        flag = true;
                        break;
                    }
                }

                if (flag)
                {
                    continue;
                }
                else
                {
                    return true;
                }
            }
        }

        return false;

    }
    public bool CheckEquipSyntheticFlag(int line_index, int site)
    {
        if (uInfo.level < 7)
        {
            return false;
        }
        EquipInfo selectInfo = null;
        int count = EnEquipList[site].Count;
        for (int i = 0; i < count; ++i)
        {
            if (EnEquipList[site][i].strengthenLv >= 0)
            {
                if (XMLManager.GetBaseEquipDSTplt(EnEquipList[site][i].id).type == line_index)
                {
                    selectInfo = EnEquipList[site][i];
                    T_base_equip_Template eTemp = XMLManager.GetBaseEquipDSTplt(selectInfo.id);
                    int flag = 0;
                    if (eTemp.synthetic_id.Count == 1 && eTemp.synthetic_id[0] != 0)
                    {
                        flag = CheckEquipSyntheticRedPoint(eTemp.synthetic_id[0], flag);
                        if (flag == 1)
                        {
                            return true;
                        }
                    }
                    else if (eTemp.synthetic_id.Count == 2)
                    {
                        flag = CheckEquipSyntheticRedPoint(eTemp.synthetic_id[0], flag);
                        flag = CheckEquipSyntheticRedPoint(eTemp.synthetic_id[1], flag);
                        if (CheckEquipSyntheticRedPoint(eTemp.synthetic_id[0], flag) == 1 || CheckEquipSyntheticRedPoint(eTemp.synthetic_id[1], flag) == 1)
                        {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }

    public int CheckEquipSyntheticRedPoint(int id, int result)
    {
        if (uInfo.level < 7)
        {
            return 0;
        }
        List<T_base_synthetic_systemo_Template> first = new List<T_base_synthetic_systemo_Template>();
        List<T_base_synthetic_systemo_Template> second = new List<T_base_synthetic_systemo_Template>();
        List<T_base_synthetic_systemo_Template> third = new List<T_base_synthetic_systemo_Template>();

        if (!XMLManager.baseSyntheticSystem.HasTemplate(id))
        {
            return 0;
        }
        int target_id = XMLManager.baseSyntheticSystem.GetTemplate(id).target_id;
        if (XMLManager.baseSyntheticSystem.HasTemplateByTargetId(target_id))
        {
            T_base_synthetic_systemo_Template t = new T_base_synthetic_systemo_Template();
            t = XMLManager.baseSyntheticSystem.GetTemplateByTargetId(target_id);
            int NeedCount = 0;
            for (int i = 0; i < t.need_material.Count; i++)
            {
                if (t.need_material[i][0] == 1)
                {
                    if (instrance.GetItemNum(t.need_material[i][1]) >= t.need_material[i][2])
                    {
                        NeedCount++;
                    }
                }
                else
                {
                    if (instrance.GetEquipNum(t.need_material[i][1], false) >= t.need_material[i][2])
                    {
                        NeedCount++;
                    }
                }

            }
            if (NeedCount >= t.need_material.Count)
            {
                result = 1;
                return result;
            }
            for (int i = 0; i < first.Count; i++)
            {
                NeedCount = 0;
                for (int j = 0; j < first[i].need_material.Count; j++)
                {
                    if (instrance.GetItemNum(first[i].need_material[j][1]) >= first[i].need_material[j][2])
                    {
                        NeedCount++;
                    }
                }
                if (NeedCount >= first[i].need_material.Count)
                {
                    result = 1;
                    return result;
                }
            }
            NeedCount = 0;
            for (int i = 0; i < second.Count; i++)
            {
                for (int j = 0; j < second[i].need_material.Count; j++)
                {
                    if (instrance.GetItemNum(second[i].need_material[j][1]) >= second[i].need_material[j][2])
                    {
                        NeedCount++;
                    }
                }
                if (NeedCount >= second[i].need_material.Count)
                {
                    result = 1;
                    return result;
                }
            }
            NeedCount = 0;
            for (int i = 0; i < third.Count; i++)
            {
                for (int j = 0; j < third[i].need_material.Count; j++)
                {
                    if (instrance.GetItemNum(third[i].need_material[j][1]) >= third[i].need_material[j][2])
                    {
                        NeedCount++;
                    }
                }
                if (NeedCount >= third[i].need_material.Count)
                {
                    result = 1;
                    return result;
                }
            }
        }
        return 0;
    }


    /// <summary>
    /// 获取当前类型最强的装备
    /// </summary>
    public EquipInfo GetBestEquipByType(int type, EquipInfo weared_info)
    {
        if (!m_equipTypeEquipDic.ContainsKey(type) || type > 6)
        {
            return null;
        }
        EquipInfo bestInfo = weared_info;

        int count = m_equipTypeEquipDic[type].Count;
        for (int i = 0; i < count; ++i)
        {
            EquipInfo info = m_equipTypeEquipDic[type][i];
            if (info.position == -1 && XMLManager.GetBaseEquipDSTplt(info.id).shield != 1)
            {
                if (bestInfo == null)
                {
                    bestInfo = info;
                }
                else
                {
                    int count2 = XMLManager.GetBaseEquipDSTplt(bestInfo.id).attr_base_value.Count;
                    for (int j = 0; j < count2; ++j)
                    {
                        if (int.Parse(XMLManager.GetBaseEquipDSTplt(bestInfo.id).attr_base_value[j]) < int.Parse(XMLManager.GetBaseEquipDSTplt(info.id).attr_base_value[j]))
                        {
                            bestInfo = info;
                            break;
                        }
                        else if (int.Parse(XMLManager.GetBaseEquipDSTplt(bestInfo.id).attr_base_value[j]) == int.Parse(XMLManager.GetBaseEquipDSTplt(info.id).attr_base_value[j]) && info.combatPower > bestInfo.combatPower)
                        {
                            bestInfo = info;
                            break;
                        }
                    }
                }
            }
        }
        if (bestInfo == weared_info)
        {
            return null;
        }
        else
        {
            return bestInfo;
        }
    }

	public bool CheckIfBetterEquip(EquipInfo info)
    {
		int type = XMLManager.GetBaseEquipDSTplt(info.id).type;
        int pos = UIManager.instance.equipSelectHeroSite;
		bool hasSameType = false;

		if (EnEquipList.ContainsKey(UIManager.instance.equipSelectHeroSite))
		{
			count = EnEquipList[pos].Count;
			for (int i = 0; i < count; ++i)
			{
				if (EnEquipList[pos][i].strengthenLv < 0)
				{
					continue;
				}

				equipTempl = XMLManager.GetBaseEquipDSTplt(EnEquipList[pos][i].id);
                if (equipTempl.type == type)
				{
					int count2 = equipTempl.attr_base_value.Count;
					for (int j = 0; j < count2; ++j)
					{
                        if (int.Parse(equipTempl.attr_base_value[j]) < int.Parse(XMLManager.GetBaseEquipDSTplt(info.id).attr_base_value[j]))
						{
							return true;
						}
						else if (int.Parse(equipTempl.attr_base_value[j]) == int.Parse(XMLManager.GetBaseEquipDSTplt(info.id).attr_base_value[j]) && info.strengthenLv > EnEquipList[pos][i].strengthenLv)
						{
							return true;
						}
					}

					hasSameType = true;
				}
			}

			//有某个位置空缺的装备时
			return !hasSameType;
		}
        else
        {
            count = lineUpHeroList.Count;
            for (int i = 0; i < count; i++)
            {
                if (lineUpHeroList[i].siteId == UIManager.instance.equipSelectHeroSite)
                {
                    return true;
                }
            }
        }
		return false;
    }

    public bool CheckIfNewAwardInRecruit(int id)
    {
        recruitAwardTempl = XMLManager.GetRecruitAward(id);

        count = recruitAwardTempl.award.Count;
        for (int i = 0; i < count; ++i)
        {
            if (recruitAwardList.Count > 0)
            {
                int count2 = recruitAwardList.Count;
                bool flag = false;
                for (int j = 0; j < count2; j++)
                {
                    if (recruitAwardList[j][0] == recruitAwardTempl.id && recruitAwardList[j][1] == i + 1)
                    {
                        flag = true;
                        break;
                    }
                }
                if (flag)
                {
                    continue;
                }
            }
            int requireType = recruitAwardTempl.requirement[i][0];
            int require = recruitAwardTempl.requirement[i][1];

            int num = 0;
            int count3 = myRecruitInfoList.Count;
            for (int j = 0; j < count3; ++j)
            {
                if (requireType == 1 && myRecruitInfoList[j].friendLoginDays >= require)
                {
                    num++;
                }
                else if (requireType == 2 && myRecruitInfoList[j].friendLv >= require)
                {
                    num++;
                }
                else if (requireType == 3 && myRecruitInfoList[j].friendCharge >= require)
                {
                    num++;
                }
            }

            if (num >= id)
            {
                return true;
            }
        }

        return false;
    }

    public bool CheckIfRecruitAwardInActive()
    {
        foreach (KeyValuePair<int, T_base_recruit_award_Template> pair in XMLManager.baseRecruitAward.DataSet)
        {
            if (CheckIfNewAwardInRecruit(pair.Key))
            {
                return true;
            }
        }

        return false;
    }

    public InstacneInfo GetNewInstance()
    {
        instanceInfo = null;
        foreach (KeyValuePair<int, InstacneInfo> pair in instanceDic)
        {
            if (instanceInfo == null && pair.Value.id < 9000)
            {
                instanceInfo = pair.Value;
            }
            else if (instanceInfo != null && instanceInfo.id < pair.Value.id && pair.Value.id < 9000)
            {
                instanceInfo = pair.Value;
            }
        }

        return instanceInfo;
    }

    public void ControlCameraEffect(CamEffectType mTyp,bool flag)
    {
        switch (mTyp)
        {
            case CamEffectType.UiCamEffect:
                {
                    if (null != UIManager.instance)
                    {
                        UIManager.instance.SetUICamEffect(flag);
                    }
                }
                break;

            case CamEffectType.MainCameEffect:
                {
                    if (null != UIManager.instance)
                    {
                        UIManager.instance.SetMianCamEffect(flag);
                    }
                }
                break;

            case CamEffectType.BattleCameEffec:
                {
                    if (null != CameraControl.instrance)
                    {
                        CameraControl.instrance.SetBattleCamEffect(flag);
						BattleControl.instrance.SetBattle2DCamEffect(flag);
                    }
                }
                break;

        }
        
    }

    #region 时间倒计时
    private IEnumerator CountSysTime()
    {
        yield return new WaitForSeconds(1);

        uInfo.sysCurrentTime++;
        if (uInfo.isPreventing)
        {
            DoPrevent();
        }
        StartCoroutine("CountSysTime");

        //福利按钮红点显示
        if (GetEnergyEvent())
        {
            if (!instrance.welfareTips)
            {
                instrance.welfareTips = true;
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), BtnTipStyle.BtnWelfare);
            }
        }
        
        if(instrance.reqHallFriendTime == 0f || uInfo.sysCurrentTime - instrance.reqHallFriendTime >= 600f)
        {
            instrance.reqHallFriendTime = uInfo.sysCurrentTime;
            instrance.reqFriendType = ReqFriendInfoType.Hall;
            TcpSend.ReqShowFriendInfo();
        }
        if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_MinePanel && UIManager.instance.mineSearchWaitTime >= 0)
        {
            UIManager.instance.mineSearchWaitTime++;
            if (UIManager.instance.mineSearchWaitTime >= 3)
            {
                UIManager.instance.m_lastPanel.GetComponent<MineView>().ShowResultInit();
                UIManager.instance.mineSearchWaitTime = -1;
            }
        }
    }

    private void DoPrevent()
    {
        uInfo.online++;
        if (instrance.m_Preventinfo.Keys.Count > 0 && uInfo.online >= int.Parse(instrance.m_Preventinfo.Keys[0]) * 3600)
        {
            uInfo.preventTipTime++;
            instrance.m_Preventinfo.NowKey = getPreventHourKey(uInfo.online);
            int time = int.Parse(instrance.m_Preventinfo.Items[instrance.m_Preventinfo.NowKey].minute);
            
            if (uInfo.preventTipTime >= time * 60)
            {
                OpenPreventPanel(gameObject);
            }
        }
    }

    private string getPreventHourKey(int second)
    {
        int hour = second / 3600;
        string keyInfo = "0";
        count = instrance.m_Preventinfo.Keys.Count;
        for( int i = count - 1; i >= 0; i--)
        {
            int key = int.Parse(instrance.m_Preventinfo.Keys[i]);
            if (hour >= key)
            {
                keyInfo = key.ToString();
                break;
            }
        }
        return keyInfo;
    }

    public void SetStartCountSysTimeAction()
	{
		mEnergyTimeList.Clear();
		List<int> mList = XMLManager.GetBaseConfigDSTplt ("freeRecoverEneygy").config_value;
		count = mList.Count; 
		for (int i = 0; i < count; i++)
		{
			mEnergyTimeList.Add(mList[i]);
		}
        StopCoroutine("CountSysTime");
        StartCoroutine("CountSysTime");
        StopCoroutine("CoolDown");
        StartCoroutine("CoolDown");
    }
    
    public bool GetEnergyEvent()
    {
		countTimer = GlobelManager.CHAT_TIMER + uInfo.sysCurrentTime;
		str = MyTool.GetSystemTime(countTimer, 2);
		m_hours = int.Parse(str.Substring(1, 2));
		m_minute = int.Parse(str.Substring(4, 2));

		if (mEnergyTimeList.Count < 8)
		{
			Debug.LogError("时间段成员<8");
			return false;
		}

		//时间段一
		if (m_hours >= mEnergyTimeList[0] && m_hours <= mEnergyTimeList[2])
		{
			if (uInfo.freeEneygy1 == 0)
			{
				bool eventFlag = false;
				if (m_hours == mEnergyTimeList[0])
				{
					if (m_minute >= mEnergyTimeList[1])
					{
						eventFlag = true;
					}
				}
				else if (m_hours == mEnergyTimeList[2])
				{
					if (mEnergyTimeList[3] >= m_minute)
					{
						eventFlag = true;
					}
				}
				else
				{
					eventFlag = true;
				}
                if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_ActivePanel)
                {
		            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreeGetEnergyBtn), eventFlag);
                }
                return eventFlag;
			}
			else
            {
                if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_ActivePanel)
                {
                    NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreeGetEnergyBtn), false);
                }
                return false;
			}
		}
		//时间段二
		else if (m_hours >= mEnergyTimeList[4] && m_hours <= mEnergyTimeList[6])
		{
			if (uInfo.freeEneygy2 == 0)
			{
				bool eventFlag = false;
				if (m_hours == mEnergyTimeList[4])
				{
					if (m_minute >= mEnergyTimeList[5])
					{
						eventFlag = true;
					}
				}
				else if (m_hours == mEnergyTimeList[6])
				{
					if (mEnergyTimeList[7] >= m_minute)
					{
						eventFlag = true;
					}
				}
				else
				{
					eventFlag = true;
				}
                if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_ActivePanel)
                {
				    NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreeGetEnergyBtn), eventFlag);
                }
                return eventFlag;
			}
			else
			{
                if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_ActivePanel)
                {
                    NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreeGetEnergyBtn), false);
                }
                return false;
			}
		}
		else
		{
			return false;
		}
    }

    public void SetUpVipPlayerAttribute(int newLv, int oldLv)
    {
        tempVip = XMLManager.GetBaseVipDSTplt(newLv);
        count = tempVip.vip_right_type.Count;

        for (int i = 0; i < count; i++)
        {
            if (tempVip.vip_right_type[i] == 1)
            {
                if (tempVip.lv == 1)
				{
                    uInfo.buyEnargyTimes = uInfo.buyEnargyTimes + int.Parse(tempVip.vip_right_value[i]);
				}
				else
				{
					int old = 0;
					if (XMLManager.baseVipDS.HasTemplate (oldLv))
					{
						tempLasteVip = XMLManager.GetBaseVipDSTplt(oldLv);
						old = int.Parse(XMLManager.baseVipDS.GetVipRightValue(tempLasteVip.vip_right_type, tempLasteVip.vip_right_value, VipType.vipBuyEnergy));
					}
				

					uInfo.buyEnargyTimes = uInfo.buyEnargyTimes + int.Parse(tempVip.vip_right_value[i]) - old;
				}

            }
            else if (tempVip.vip_right_type[i] == 2)
            {

				if(tempVip.lv == 1)
				{
					uInfo.exchangeGoldTimes = uInfo.exchangeGoldTimes + int.Parse(tempVip.vip_right_value[i]);
				}
				else
				{
					int old = 0;

					if (XMLManager.baseVipDS.HasTemplate(oldLv))
					{
						tempLasteVip = XMLManager.GetBaseVipDSTplt(oldLv);
						string oldTimes = XMLManager.baseVipDS.GetVipRightValue(tempLasteVip.vip_right_type, tempLasteVip.vip_right_value, VipType.vipExchangeGlod);
						old = oldTimes != null ? int.Parse(oldTimes) : 0;
					}

					uInfo.exchangeGoldTimes = uInfo.exchangeGoldTimes + int.Parse(tempVip.vip_right_value[i]) - old;
				}
               
            }
        }
    }

    public void GetShowRewardUI(Transform parent, List<ArenRewardItem> rewardlist,Action action = null,string title_name = "",string conent = "")
    {
        if (rewardlist.Count == 0)
        {
            return;
        }

        GuideManager.instance.GuideCamSwitch(true, CamEffectType.UiCamEffect);

        if (null != m_rewardObj)
        {
            PoolManager.instrance.RecycleResource(m_rewardObj, false);
            m_rewardObj = null;
        }

        if (null != UIManager.instance && GuideManager.instance.m_OpebSpecialGuide)
        {
            m_rewardObj = PoolManager.instrance.GetResource("UI_ShowReward", UIManager.instance.uiParent, LayerMask.NameToLayer("UI"));
        }
        else
        {
            m_rewardObj = PoolManager.instrance.GetResource("UI_ShowReward", GuideManager.instance.transform, LayerMask.NameToLayer("Guide"));
        }
        m_rewardObj.GetComponent<RewardShowUI>().ShowRewardUI(rewardlist,action,title_name,conent);

    }

    /// <summary>
    /// 首次战斗第四关
    /// </summary>
    public void PrepareFirstBattle()
    {
		instrance.PreInstanceId = 999999;
        instrance.instanceType = InstanceType.instance_pve;
        instrance.instanceId = 999999;
        TalkingDataManager.instance.CustomEvent("引导第一次战斗", new string[]{ "ChannelId#" + instrance.instanceId });

        count = XMLManager.GetBaseConfigDSTplt("Hero").config_value.Count;
        for (int i = 0; i < 3; i++)
        {
            Attribute att = new Attribute();
            att.heroId = XMLManager.GetBaseConfigDSTplt("Hero").config_value[i];
            att.uId = i;

            T_base_hero_Template temp = XMLManager.GetHeroTplt(att.heroId);
            att.life = (int)temp.init_life;
            att.attact = (int)temp.init_attack;
            att.armor = (int)temp.init_armor;
            att.moveSpeed = temp.move_speed;
            att.attactDis = temp.attack_dis;
            att.attackFreq = 1f;

            for (int j = 0; j < 2; j++)
            {
                SkillInfo skill = new SkillInfo();
                skill.skillId = temp.skill[j];
                att.skillList.Add(skill);
            }
            fightHeroDic.Add(i, att);
        }
        leftPos[1] = new Vector3(-7.7f, 0, 11.9f);
        leftPos[0] = new Vector3(-5, 0, 13.39f);
        leftPos[2] = new Vector3(-10, 0, 13.39f);
        for (int i = 0; i < 3; i++)
        {
            OtcSkillInfo skill = new OtcSkillInfo();
            skill.skillId = XMLManager.GetBaseConfigDSTplt("OtcSkill").config_value[i];
            skill.site = 1;
            skill.initSkillId = skill.skillId;
            otcSkillList.Add(skill);
        }

        count = XMLManager.GetBaseConfigDSTplt("Army").config_value.Count;
        for (int i = 0; i < count; i++)
        {
            Attribute att = new Attribute();
            att.heroId = XMLManager.GetBaseConfigDSTplt("Army").config_value[i];
            att.uId = i;
            T_base_army_Template temp = XMLManager.GetArmyTplt(att.heroId);
            att.life = (int)temp.init_life;
            att.attact = (int)temp.init_attack;
            att.playerId = uInfo.playerId;
            att.type = 1;
            att.moveSpeed = temp.move_speed;
            att.attactDis = temp.attack_dis;
            att.attackFreq = 1f;
            fightArmyDic.Add(i, att);

        }
        instrance.JumpScene(GameState.Loading);
        instrance.lastState = GameState.Hall;
    }
    /// <summary>
    /// 一键扫荡奖励物品展示
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="rewardlist"></param>
    /// <param name="info"></param>
    public void GetSweepChapterRewardUI(Transform parent, List<ArenRewardItem> rewardlist, ResSweepChapterMsg info)
    {
        if (null != m_rewardObj)
        {
            PoolManager.instrance.RecycleResource(m_rewardObj, false);
            m_rewardObj = null;
        }
        
        m_rewardObj = PoolManager.instrance.GetResource("UI_ShowSweepReward", UIManager.instance.hallView.transform, LayerMask.NameToLayer("UI"));
        m_rewardObj.GetComponent<ShowChapterSweepReward>().ShowRewardUI(rewardlist, info);
    }

	private IEnumerator CoolDown()
	{
		while (uInfo.playerId > 0)
		{
			if (uInfo.freeMoneyLottery >= 0)
			{
				if (uInfo.freeMoneyLottery == 0)
				{
					TcpSend.ReqSysSyncTime(1);
				}
				uInfo.freeMoneyLottery--;
			}
			if (uInfo.freeDiamondLottery >= 0)
			{
				if (uInfo.freeDiamondLottery == 0)
				{
					TcpSend.ReqSysSyncTime(2);
				}
				uInfo.freeDiamondLottery--;
			}
            if (uInfo.gainTime >= 0)
            {
                if (uInfo.gainTime == 0)
                {
                    TcpSend.ReqSysSyncTime(3);
                }
                uInfo.gainTime--;
            }

			if (uInfo.enargyTime >= 0)
			{
				if (uInfo.enargyTime == 0)
				{
                    TcpSend.ReqSysSyncTime(4);
				}
				uInfo.enargyTime--;
				if (null != UIManager.instance && null != UIManager.instance.hallView)
				{
					NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_UpdateEnergyTime));
				}
			}
			yield return new WaitForSeconds(1);

            //走马矿穴
            if (null != UIManager.instance && UIManager.instance.m_goblinInfo != null)
            {
                int type = UIManager.instance.m_goblinInfo.type;

                if (type == 1 && UIManager.instance.m_goblinInfo.searchInfo.searchLeftTime > 0)
                {
                    UIManager.instance.m_goblinInfo.searchInfo.searchLeftTime--;
                }
                else if (type == 4 && UIManager.instance.m_goblinInfo.logInfo.nextSearchTime > 0)
                {
                    UIManager.instance.m_goblinInfo.logInfo.nextSearchTime--;
                }
                else if (type == 3 && UIManager.instance.m_goblinInfo.shopInfo.closeTime > 0)
                {
                    UIManager.instance.m_goblinInfo.shopInfo.closeTime--;
                }
				if(UIManager.instance.uiState == UIState.UI_MinePanel)
				{
					NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_MineCountDown));
				}
            }
		}
	}
	#endregion
    #region   升级经验计时器
    /// <summary>
    /// 重新 检验
    /// </summary>
    public void ResetCountLevelUpTime()
    {
        StopCoroutine("StartCountTime");
        StartCoroutine("StartCountTime");
    }
	private IEnumerator StartCountTime()
	{
		if (null != armyLevelUpTimeDic)
		{
			maxTime = 0;
            if (maxTime == 0)
            {
                maxTime = armyLevelUpTimeDic.armyLvTime;
            }
          else  if (maxTime <  armyLevelUpTimeDic.armyLvTime)
            {
              maxTime =   armyLevelUpTimeDic.armyLvTime;
            }
			bool isTimeOver = false;

            Debug.LogWarning("UI count "+  armyLevelUpTimeDic.uId);
            nowTime = Time.time;
            float enterLeftTIme = armyLevelUpTimeDic.armyLvTime;
            while (uInfo.playerId > 0 && armyLevelUpTimeDic.armyLvTime >= 0)
			{
				if (null != armyLevelUpTimeDic)
				{
					armyLevelUpTimeDic.armyLvTime = enterLeftTIme - (Time.time - nowTime);
                    armyDic[armyLevelUpTimeDic.uId].armyLvTime = armyLevelUpTimeDic.armyLvTime;
				    if (armyLevelUpTimeDic.armyLvTime <= 0)
				   {
                        armyDic[armyLevelUpTimeDic.uId].armyLvTime = 0;
					    armyLevelUpTimeDic.armyLvTime = 0f;
					    isTimeOver = true;
				    }
                }
				if (isTimeOver)
				{
                    TcpSend.RequestArmyPracticeInfo();//发送相关消息
					break;
				}
				yield return new WaitForFixedUpdate();
			}

			if (ArmyDetailView.instance != null && ArmyDetailView.instance.armyUpCd != null)
			{
				ArmyDetailView.instance.armyUpCd.fillAmount = 0;
			}
		}
		
	}
	#endregion
    #region 公告倒数时计时器
    private IEnumerator StartCountNotice()
    {
        count = mNoticList.Count;
        if (count > 0)
        {
            for (int i = noticePlayNum; i < 3; i++)
            {
                yield return new WaitForSeconds(60);
                if (i == 2)
                {
                    mNoticList.RemoveAt(0);
                    if (mNoticList.Count > 0)
                    {
                        noticePlayNum = 0;
                        StartCoroutine("StartCountNotice");
                    }
                }
            }
        }
    }

    public void SetNoticeBackControl(bool if_back)
    {
        StopCoroutine("StartCountNotice");
        if (if_back)
        {
            StartCoroutine("StartCountNotice");
        }
    }
    #endregion

    //累加强化结果
    public EquipInfo GetEquipByPosType(int position,EquipType type)
    {
        if (EnEquipList.ContainsKey(position))
        {
            count = EnEquipList[position].Count;
            for (int i = 0; i < count; ++i)
            {
                if (EnEquipList[position][i].strengthenLv >= 0)
                {
                    int id = EnEquipList[position][i].id;
                    if (XMLManager.GetBaseEquipDSTplt(id).type == (int) type)
                    {
                        return EnEquipList[position][i];
                    }
                }
            }
        }
        return null;
    }
    /// <summary>
    /// 获取最强的神装,举例是魔装
    /// </summary>
    /// <param name="hero_id"></param>
    /// <returns></returns>
    public EquipInfo GetBestGodEquipByHero(int hero_id)
    {
        if(!XMLManager.heroDs.HasTemplate(hero_id))
        {
            return null;
        }
        T_base_hero_Template templ = XMLManager.GetHeroTplt(hero_id);
        List<int> line_lot = new List<int>();
        for (int j = 0; j < templ.lot.Count; j++)
        {
            T_base_fatalism_Template t = XMLManager.GetBaseFatalismDSTplt(templ.lot[j]);
            if (t.type == 1)
            {
                for (int i = 0; i < t.equip_id.Count; i++)
                {
                    line_lot.Add(t.equip_id[i]);
                }
            }
        }
        EquipInfo returnInfo = null;
        foreach (KeyValuePair<int, EquipInfo> pair in equipList)
        {
            if (pair.Value.type == 1)
                continue;
            if (pair.Value.strengthenLv < 0)
            {
                if (returnInfo == null)
                {
                    returnInfo = pair.Value;
                }
                else
                {
                    T_base_godequip_Template tp = XMLManager.GetGodequip(pair.Value.id);
                    T_base_godequip_Template tp1 = XMLManager.GetGodequip(returnInfo.id);
                    if (line_lot.Contains(tp.equip_type) && !line_lot.Contains(tp1.equip_type))
                    {
                        returnInfo = pair.Value;
                    }
                    else if ((!line_lot.Contains(tp.equip_type) && !line_lot.Contains(tp1.equip_type)) || (line_lot.Contains(tp.equip_type) && line_lot.Contains(tp1.equip_type)))
                    {
                        if (XMLManager.GetBaseEquipDSTplt(tp.equip_type).quality > XMLManager.GetBaseEquipDSTplt(tp1.equip_type).quality
                            ||
                            tp.equip_stage > tp1.equip_stage || pair.Value.combatPower > returnInfo.combatPower)
                        {
                            returnInfo = pair.Value;
                        }
                    }
                }
            }
        }
        return returnInfo;
    }

    /// <summary>
    /// 获取最强的神装--不考虑排除的问题 去除自动填补的功能
    /// </summary>
    /// <returns></returns>
    public EquipInfo GetBestGodEquipInfo()
    {        
        EquipInfo returnInfo = null;
        foreach (KeyValuePair<int, EquipInfo> pair in equipList)
        {
            if (pair.Value.strengthenLv < 0)
            {
                if (pair.Value.type == 1)
                    continue;
                if (returnInfo == null)
                {
                    returnInfo = pair.Value;
                }
                else
                {
                    T_base_godequip_Template tp = XMLManager.GetGodequip(pair.Value.id);
                    T_base_godequip_Template tp1 = XMLManager.GetGodequip(returnInfo.id);
                  
                        if (XMLManager.GetBaseEquipDSTplt(tp.equip_type).quality > XMLManager.GetBaseEquipDSTplt(tp1.equip_type).quality
                            ||
                            tp.equip_stage > tp1.equip_stage || pair.Value.combatPower > returnInfo.combatPower)
                        {
                            returnInfo = pair.Value;
                        }
                    
                }
            }
        }
        return returnInfo;
    }

    public bool GetEquipGemmyFlag()
    {
        if (GetEquipByPosType(0,EquipType.Weapon) != null && EnEquipList.ContainsKey(0))
        {
            List<EquipInfo> lst = EnEquipList[0];
            for (int i = 0; i < lst.Count; ++i)
            {
                if (lst[i].equipStones.Count != 0)
                {
                    return false;
                }
            }
            return true;
        }
        return false;

    }
    /// <summary>
    /// 开始定时请求,当请求开始时发送
    /// </summary>
    public void StartInvoke()
    {
        loginType = 3;
        InvokeRepeating("SendRequest", 10f, 10f);
    }
    ///<summary>
    /// 结束定时请求
    /// </summary>
    public void StopInvoke()
    {
        CancelInvoke("SendRequest");
    }
    private void SendRequest()
    {
        UnityEngine.Debug.Log("重发15003");
        TcpSend.RequestPlayerLogin(uInfo.playerId);
    }
    public bool CheckIfRecruitFinish(int id,int type,int need_num)
    {
        int num = 0;
        count = myRecruitInfoList.Count;
        for (int i = 0; i < count; ++i)
        {
            if (type == 1 && myRecruitInfoList[i].friendLoginDays >= need_num)
            {
                num++;
            }
            else if (type == 2 && myRecruitInfoList[i].friendLv >= need_num)
            {
                num++;
            }
            else if (type == 3 && myRecruitInfoList[i].friendCharge >= need_num)
            {
                num++;
            }
        }

        if (num >= id)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 信息提示窗口
    /// </summary>
    public void QuiteGameTip()
    {
        UnityEngine.Debug.LogWarning("开始退出2");
        GuideManager.instance.GuideCamSwitch(true, CamEffectType.UiCamEffect);
        Time.timeScale = 0f;
        m_QuitObj = null;
        m_QuitObj = PoolManager.instrance.GetResource("UI_TipTwoBtn", GuideManager.instance.transform, LayerMask.NameToLayer("BlurTip"));
        m_QuitObj.transform.localPosition = Vector3.zero;
        m_QuitObj.transform.localEulerAngles = Vector3.zero;
        string mContent = XMLManager.GetContentDSTplt(1176);
        m_QuitObj.GetComponent<TwoButtonTip>().SetShowData(mContent, GameQuitAction, CancelGameQuitAction);
        m_QuitObj.GetComponent<UIPanel>().depth = 41;

        if (instrance.channelNumber == ChannelType.new185)
        {
            NewSDKManager.Instance.SendMsg("exit");
        }
        if (GuideManager.instance.m_OpenGuide || GuideManager.instance.m_OpebSpecialGuide)
        {
            CartoonManager.instance.SetBoxAble();
        }
    }
    /// <summary>
    /// 确认退出游戏
    /// </summary>
    private void GameQuitAction()
    {
		TalkingDataManager.instance.Close();

        if (instrance.channelNumber == ChannelType.sy39_android)
        {
            NewSDKManager.Instance.SendMsg("RecordExit");
        }
        if (instrance.channelNumber == ChannelType.dradera_yinhu)
        {
            NewSDKManager.Instance.SendMsg("exit", uInfo.siteId.ToString(), instrance.selectSiteName, uInfo.playerId.ToString(), uInfo.name, uInfo.level.ToString(),uInfo.gold.ToString(),uInfo.vipLv.ToString());
        }
        if (instrance.channelNumber == ChannelType.new185)
        {
            NewSDKManager.Instance.SendMsg("submitExtraData", NewSDKManager.Instance.encodeGameData("2", uInfo.playerId.ToString(), uInfo.name, uInfo.level.ToString(), instrance.selectSiteId.ToString(),instrance.selectSiteName, uInfo.diamond.ToString(), uInfo.createTime.ToString(), ""));
        }
        
        if (instrance.channelNumber == ChannelType.quick && (int)instrance.ZyyTd == 0 || instrance.channelNumber == ChannelType.yijie)
        {
            NewSDKManager.Instance.QuiExit();
        }
        if (instrance.channelNumber == ChannelType.norvefen)
        {
            NewSDKManager.Instance.SendMsg("twEventSubmit",5,uInfo.siteId.ToString(),Loginmanager.Instance.GetServiceInfo().site_name, uInfo.playerId.ToString(),uInfo.name,uInfo.level.ToString(),uInfo.gold); 
        }

        Application.Quit();
    }
    
    /// <summary>
    /// 关闭提示窗口
    /// </summary>
    private void CancelGameQuitAction()
    {
        GuideManager.instance.GuideCamSwitch(false, CamEffectType.UiCamEffect);
        if (null != m_QuitObj)
        {
            PoolManager.instrance.RecycleResource(m_QuitObj,false);
        }
        m_QuitObj = null;
    }


    //公会Boss信息
    public void InitUnionBossParam()
    {
        unionBossId = 0;
        unionBossHp = 0;
        unionBossCutHp = 0;
        unionBossLv = 0;
        unionLv = 0;
    }
	//组队
	public void InitTeam()
	{
		TeamMonsterHp = 0;
		isTeamBossChallenge = false;
		TeamMonsterId = 0;
	}
    //九幽
    public void InitAbyss()
    {
        abyssMonsterHp = 0;
        abyssMonsterId = 0;
        abyssChallengeId = 0;
        abyssOutSiteId = 0;
        actionCost = 0;
        actionCostReason = 0;
        lastBossSite = -1;
        shallBossView = false;
    }
    public void GetEnemySkillIndex()
    {
    }
	//获取兼容IOS,ANDROID的渠道号
	public string GetCodeId()
	{
#if UNITY_IPHONE
		if (instrance.channelNumber == ChannelType.xinwan_ios)
		{
			Debug.Log("获取IOS包名");
			return NewSDKManager.Instance.IOSBunderId;
		}
		else
		{
			Debug.LogWarning("获取的安卓包名"+NewSDKManager.Instance.AndroidBunderId);
			return NewSDKManager.Instance.AndroidBunderId;
		}
#else
		UnityEngine.Debug.Log("获取到的安卓包名 = " + NewSDKManager.Instance.AndroidBunderId);
		return NewSDKManager.Instance.AndroidBunderId;
#endif
	}

    public void WaitNextEnemySkill(bool isDeath = false)
    {
    }

    public void RemoveDeathOrder(Attribute att)
    {
    }


    public int GetStarNum(int star)
    {
        if (star == 0)
        {
            return 0;
        }
        else if (star == 1)
        {
            return 1;
        }
        else if (star == System.Convert.ToInt32("111", 2))
        {
            return 3;
        }
        return 2;
    }

    /// <summary>
    /// 显示竞技场战力变化UI
    /// </summary>
    /// <param name="old_power"></param>
    /// <param name="add_power"></param>
    public void ShowPowerChange(int old_power,int add_power)  
    {
        if (add_power <= 0)
        {
            return;
        }

        if (null != fightTipObj)
        {
            PoolManager.instrance.RecycleResource(fightTipObj,false);
            fightTipObj = null;
        }

        fightTipObj = PoolManager.instrance.GetResource("UI_FightTip", GuideManager.instance.transform, LayerMask.NameToLayer("BlurTip"));
        fightTipObj.GetComponent<FightTip>().InitInfo(old_power,add_power);

    }

    public bool IsConnectWifiNet()
    {
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            return true;
        }

        return false;
    }

    public bool IsConnectMobileNet()
    {
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            return true;
        }
        return false;
    }

	/// <summary>
	/// 根据数字生成汉字字符串
	/// </summary>
	/// <param name="num"></param>
	/// <returns></returns>
	public string NumToString(int num)
	{
		if (num >= 100 || num <= 0)
		{
			return "Error!Num must be 1 ~ 99!";
		}
		string mStr = string.Empty;
		int mInit = 0;
		mInit = num / 10;
		if (mInit > 0)
		{
			mStr += XMLManager.GetContentDSTplt(1225 + mInit);
			mStr += XMLManager.GetContentDSTplt(1235);
		}
		mInit = num % 10;
		if (mInit > 0)
		{
			mStr += XMLManager.GetContentDSTplt(1225 + mInit);
		}
		return mStr;
	}

    public void LoadGameTexture(GameNoticeContent noticeContent)
    {
        if(null != UIManager.instance && UIManager.instance.hallView.m_HallArenaNotice.activeSelf)
        {
            return;
        }
        m_GameNoticeTexture.Clear();
        List<string> url = MyTool.GetXmlChildToString(noticeContent.content);

        for (int i = 0; i < url.Count; i++)
        {
            StartCoroutine(GetImage(url[i], i, (p) => {
                HallView.instance.SetNoticeTipTexture(p, noticeContent.startTime, noticeContent.endTime);
            }));
        }
        url = null;
    }

    private IEnumerator GetImage(string url,int index,Action<int> action)
    {
        var www = new WWW(url);
        yield return www;
        if (www.error == null)
        {
            var mText = www.texture;
            if (null != mText)
            {
                m_GameNoticeTexture.Add(index, mText);
            }
            action(index);
        }
    }

    public void ChoosePlatformLogo(ChannelType mType, ref UITexture logo)
    {
        logo.GetComponent<UITexture>().mainTexture = Resources.Load("NewUI/Login/logo_norm") as Texture2D;
    }

    #region Everyday double count

    private T_base_activity_daily_double todayTemp;
    private float lastCountTime;
    private int dailyDoubleLeftTime;
    private float doubleStartTime;
    private float doubleEndTime;
    private float doubleCurrTime;

    /// <summary>
    /// 计算每日双倍任务
    /// </summary>
    public void CountDailyDouble()
    {
        if (UIManager.dailyDoubleInfo.currId != null && UIManager.dailyDoubleInfo.currId.Count > 0 && UIManager.dailyDoubleInfo.currId[0] > 0)
        {
            todayTemp = XMLManager.GetActivityDouble(UIManager.dailyDoubleInfo.currId[0]);
            StopCoroutine("CountLeft");
            StartCoroutine("CountLeft");
        }
    }

    /// <summary>
    /// 获取每日双倍剩余时间
    /// </summary>
    /// <returns></returns>
    public int GetDailyDoubleTime()
    {
        if (dailyDoubleLeftTime <= 0 && (Time.time - lastCountTime) >= 5)
        {
            if (uInfo.sysCurrentTime + GlobelManager.CHAT_TIMER >= doubleStartTime)
            {
                StopCoroutine("CountLeft");
                StartCoroutine("CountLeft");
            }
            lastCountTime = Time.time;
        }
        return dailyDoubleLeftTime;
    }

    /// <summary>
    /// 获取双倍活动中赠送的道具ID以及对应掉落数量
    /// </summary>
    /// <returns></returns>
    public T_base_activity_daily_double GetDouble()
    {
        return todayTemp;
    }

    /// <summary>
    /// 倒计时剩余时间
    /// </summary>
    /// <returns></returns>
    IEnumerator CountLeft()
    {
        if (todayTemp.open_parameter != null)
        {
            doubleStartTime = todayTemp.open_parameter[0][1] * 3600 + todayTemp.open_parameter[0][2] * 60;
            doubleEndTime = doubleStartTime + todayTemp.open_parameter[0][3] * 60;

            dailyDoubleLeftTime = 0;
            while ((uInfo.sysCurrentTime + GlobelManager.CHAT_TIMER) % 86400 >= doubleStartTime && (uInfo.sysCurrentTime + GlobelManager.CHAT_TIMER) % 86400 <= doubleEndTime)
            {
                dailyDoubleLeftTime = (int)(doubleEndTime - (uInfo.sysCurrentTime + GlobelManager.CHAT_TIMER) % 86400);
                yield return new WaitForSeconds(1);
            }

            dailyDoubleLeftTime = 0;
        }
    }

    #endregion

    #region SendHeart

    bool isPause = false;

    bool isFocus = false;

    private System.Timers.Timer t;
    private System.Timers.ElapsedEventHandler sendDelegate;

    void OnEnable()
    {
        isPause = false;
        isFocus = false;
        StopSendHeart();
    }

    void OnApplicationPause()
    {
        if (!isPause)
        {
            SendMessage();
        }
        else
        {
            isFocus = true;
        }
        isPause = true;
    }

    void OnApplicationFocus()
    {
        if (isFocus)
        {
            isPause = false;
            isFocus = false;
            StopSendHeart();
            CleanNotification();
        }
        else
        {
            UnityEngine.Debug.Log("gameManager.uInfo.level = " + uInfo.level);
            if (uInfo.level != 0)
            {
				int maxEnergyNum = XMLManager.GetBaseHeroexpDSTplt(uInfo.level).player_max_energy;
                int enargyTIme = uInfo.enargyTime + ((maxEnergyNum - uInfo.enargy - 1) * GlobelManager.MAX_PLAYER_ENARGY_TIME);
                if (enargyTIme > 0 && XMLManager.contentDS.HasTemplate(2016))
                {
                    timerNotification(1, 0, 0, enargyTIme, XMLManager.GetContentDSTplt(2016), false);
                }

                if (null != UIManager.instance && UIManager.instance.m_goblinInfo != null && UIManager.instance.m_goblinInfo.type == 4)
                {
                    int logInfoTime = (int)UIManager.instance.m_goblinInfo.logInfo.nextSearchTime;

                    if (logInfoTime > 0 && XMLManager.contentDS.HasTemplate(2125))
                    {
                        timerNotification(2, 0, 0, logInfoTime, XMLManager.GetContentDSTplt(2125), false);
                    }
                }
            }

            if (XMLManager.contentDS.HasTemplate(2020))
            {
                timerNotification(14, 10, 0,
                    0, XMLManager.GetContentDSTplt(2125), true);
                timerNotification(10, 12, 0,
                    0, XMLManager.GetContentDSTplt(2018), true);
                timerNotification(11, 18, 0,
                    0, XMLManager.GetContentDSTplt(2019), true);
                timerNotification(12, 18, 50,
                    0, XMLManager.GetContentDSTplt(2020), true);
            }
        }

        if (isPause)
        {
            isFocus = true;
        }
    }

    void SendMessage()
    {
        if (isHeartbeat && state != GameState.Login && uInfo.playerId != 0)
        {
			Loom.RunAsync(() =>
	        {
		        t = new System.Timers.Timer(60 * 1000);//每一分钟发送一次
                if (null == sendDelegate)
                {
                    sendDelegate = (p, q) =>
                   {
			           if (uInfo.playerId != 0)
			           {
				           UnityEngine.Debug.LogWarning("send sync heart beat!");
				           isSend = true;
				           TcpSend.ReqHeartBeat();
			           }
				   };
                }
		       t.Elapsed += sendDelegate;
		       t.AutoReset = true;//设置是执行一次（false）还是一直执行(true)；
		       t.Enabled = true;//是否执行System.Timers.Timer.Elapsed事件；
	        });
        }
    }

    bool isSend = false;
    public void StopSendHeart()
    {
		if(Loom.Current != null)
		{

			DestroyImmediate(Loom.Current.gameObject);
			if (Loom.Current == null)
			{
				Debug.LogWarning("Loom.Current  == null");
			}
		}

        if (null != t)
        {
            t.Stop();
            t.Dispose();
            t = null;
        }

        if (isSend)
        {
            isSend = false;
        }
        SendHeartBeatAndCheckConnect();
        Invoke("SendHeartBeatAndCheckConnect", 0.3f);
        Invoke("SendHeartBeatAndCheckConnect", 0.6f);
    }

    public bool CheckHadRecharge(string productId)
    {
        int count = uInfo.firstStr.Count;
        for (int i = 0; i < count; i++)
        {
            if (productId == uInfo.firstStr[i])
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 如果未发生改变则返回true
    /// </summary>
    /// <returns></returns>
    public bool CheckRechargeChange(string newRecharge)
    {
        List<string> list = MyTool.GetXmlChildToString(newRecharge);

        if (list.Count != uInfo.firstStr.Count)
        {
            return false;
        }
        for (int i = 0; i < uInfo.firstStr.Count; i++)
        {
            bool flag = false;
            for (int j = 0; j < list.Count; j++)
            {
                if (uInfo.firstStr[i] == list[j])
                {
                    flag = true;
                }
            }
            if (!flag)
            {
                return false;
            }
        }

        return true;
    }

    public void GetNewRecharge(string newRecharge)
    {
        uInfo.firstStr.Clear();
        if (newRecharge == string.Empty)
        {
            uInfo.firstStr = new List<string>();
        }
        else
        {
            uInfo.firstStr = MyTool.GetXmlChildToString(newRecharge);
        }
    }

    //灵魂石激活判定
    public bool SoulMarkActiveRedPointTip(bool isHero = true)
    {
        int needLevel = 0;
        T_base_config_Template t_SoulMark = XMLManager.GetBaseConfigDSTplt("SoulMarkOpenLv");
        needLevel = t_SoulMark.config_value[0];

        if (!isHero)
        {
            foreach (KeyValuePair<long, ArmyInfo> pair in GameManager.armyDic)
            {
                if (pair.Value.armyLv >= needLevel)
                {
                    T_base_army_Template t_army = XMLManager.GetArmyTplt(pair.Value.armyId);
                    if (t_army.prop_type_id[0] == 0)
                    {
                        if (pair.Value.soulStoneData.defenseSoulLv == 0)
                        {
                            return true;
                        }
                    }
                    else if (t_army.prop_type_id[1] == 0)
                    {
                        if (pair.Value.soulStoneData.attackSoulLv == 0)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        if (pair.Value.soulStoneData.attackSoulLv == 0 || pair.Value.soulStoneData.defenseSoulLv == 0)
                        {
                            return true;
                        }
                    }
                }
            }
        }
        else
        {
            foreach (KeyValuePair<long, HeroInfo> pair in GameManager.heroDic)
            {
                if (pair.Value.level >= needLevel)
                {
                    if (pair.Value.soulStoneData.attackSoulLv == 0 || pair.Value.soulStoneData.defenseSoulLv == 0)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }
    /// <summary>
    /// 星级达成出现灵魂石的概率
    /// </summary>
    /// <param name="starNum"></param>
    /// <returns></returns>
    public int SetGetSoul(int starNum)
    {
        List<int> rateList = new List<int>();
        List<int> starRateList = new List<int>();
        starRateList = XMLManager.GetBaseConfigDSTplt("StarTransformRange").config_value;
        rateList = XMLManager.GetBaseConfigDSTplt("StarTransformParams").config_value;
        int rate = 0;
        for (int i = 0; i < starRateList.Count; i++)
        {
            if (i == 0)
            {
                if (starRateList[0] >= starNum)
                {
                    rate = 0;
                    break;
                }
            }
            else
            {
                if (i == (starRateList.Count - 1))
                {
                    if (starRateList[i] <= starNum)
                    {
                        rate = rateList[i];
                        break;
                    }
                    else
                    {
                        rate = rateList[(i - 1)];
                        break;
                    }
                }
                else
                {
                    if (starRateList[(i - 1)] <= starNum && starNum <= starRateList[i])
                    {
                        rate = rateList[(i - 1)];
                        break;
                    }
                }
            }
        }

        rateList = null;
        starRateList = null;

        return rate;
    }

    void CleanNotification()
	{
		LocalNotification.CancelNotification(1);
		LocalNotification.CancelNotification(2);
		LocalNotification.CancelNotification(10);
		LocalNotification.CancelNotification(11);
		LocalNotification.CancelNotification(12);
		LocalNotification.CancelNotification(13);
		LocalNotification.CancelNotification(14);
	}

    public static void timerNotification(int id, int hour, int min,int sec, string msg, bool isRepeatDay)
    {
        if (msg != null)
        {
            if (isRepeatDay)//一天通知一次
            {
                long time_sec;
                if (System.DateTime.Now.Hour > hour)
                {
                    time_sec = 86400 - ((System.DateTime.Now.Hour - hour) * 60 * 60 + (System.DateTime.Now.Minute - min) * 60 + System.DateTime.Now.Second);
                }
                else if (System.DateTime.Now.Hour < hour)
                {
                    time_sec = ((hour - System.DateTime.Now.Hour) * 60 * 60 - (System.DateTime.Now.Minute - min) * 60 - System.DateTime.Now.Second);
                }
                else if (System.DateTime.Now.Minute > min)
                {
                    time_sec = 86400 - ((System.DateTime.Now.Minute - min) * 60 + System.DateTime.Now.Second);
                }
                else if (System.DateTime.Now.Minute < min)
                {
                    time_sec = ((min - System.DateTime.Now.Minute) * 60 - System.DateTime.Now.Second);
                }
                else
                {
                    time_sec = 24 * 60 * 60;
                }

                LocalNotification.SendRepeatingNotification(id, time_sec, 86400, gameName, msg, new Color32(0xff, 0x44, 0x44, 255),
                    true, true, true, string.Empty);
            }
            else
            {
                LocalNotification.SendNotification(id, sec, gameName, msg, new Color32(0xff, 0x44, 0x44, 255),
                    true, true, true, string.Empty, LocalNotification.NotificationExecuteMode.Inexact);
            }
        }
    }

    #endregion

    #region PrevntView
    public void OpenPreventPanel(GameObject go)
    {
        if(UIManager.instance != null && !GuideManager.instance.IsGuideing)
        {
            if(UIManager.instance.uiState == UIState.UI_Citypanel && !storeInfo.surpriseOpen)
            {
                if (HallView.instance.m_maskObj.activeSelf || HallView.instance.m_HallArenaNotice.activeSelf || HallView.instance.m_bindLoginNotice.activeSelf || HallView.instance.m_SysTemNotice.activeSelf || HallView.instance.m_growFunView.activeSelf || HallView.instance.m_SupplementChallegeTimesObj.activeSelf || HallView.instance.m_NotificationPanel.gameObject.activeSelf || HallView.instance.m_AddFriend.gameObject.activeSelf || (HallView.instance.m_EvaluatePanel != null))
                {
                    return;
                }

                Invoke("showPreventPanel", 1.0f);
            }
            if(m_PreventPanel == null)
            {
                if (UIManager.instance.uiState == UIState.UI_LadderPanel || UIManager.instance.uiState == UIState.UI_CopyPanel || UIManager.instance.uiState == UIState.UI_MapPanel_new || UIManager.instance.uiState == UIState.UI_RemanaWar || UIManager.instance.uiState == UIState.UI_ChallegePanel || UIManager.instance.uiState == UIState.UI_MinePanel || UIManager.instance.uiState == UIState.UI_CopterPanel || UIManager.instance.uiState == UIState.UI_Arena || UIManager.instance.uiState == UIState.UI_RelicEnterPanel || UIManager.instance.uiState == UIState.UI_CampBattle || UIManager.instance.uiState == UIState.UI_TeamTypePanel)
                {
                    Invoke("showPreventPanel", 1.0f);
                }
            }
        }
    }

    private void showPreventPanel()
    {
        if (UIManager.instance != null && !GuideManager.instance.IsGuideing)
        {
            if (m_PreventPanel == null)
            {
                if (uInfo.preventTipTime >= int.Parse(instrance.m_Preventinfo.Items[instrance.m_Preventinfo.NowKey].minute) * 60)
                {
                    if (UIManager.instance.uiState == UIState.UI_Citypanel && !storeInfo.surpriseOpen)
                    {
                        if (HallView.instance.m_maskObj.activeSelf || HallView.instance.m_HallArenaNotice.activeSelf || HallView.instance.m_bindLoginNotice.activeSelf || HallView.instance.m_SysTemNotice.activeSelf || HallView.instance.m_growFunView.activeSelf || HallView.instance.m_SupplementChallegeTimesObj.activeSelf || HallView.instance.m_NotificationPanel.gameObject.activeSelf || HallView.instance.m_AddFriend.gameObject.activeSelf || (HallView.instance.m_EvaluatePanel != null))
                        {
                            return;
                        }

                        HallView.instance.m_Prevent.SetActive(true);
                        m_PreventPanel = PoolManager.instrance.GetResource("UI_PreventPanel", UIManager.instance.m_lastPanel.transform, LayerMask.NameToLayer("UI"));
                        m_PreventPanel.GetComponent<PreventView>().Init();
                    }
                    if (UIManager.instance.uiState == UIState.UI_LadderPanel || UIManager.instance.uiState == UIState.UI_CopyPanel || UIManager.instance.uiState == UIState.UI_MapPanel_new || UIManager.instance.uiState == UIState.UI_RemanaWar || UIManager.instance.uiState == UIState.UI_ChallegePanel || UIManager.instance.uiState == UIState.UI_MinePanel || UIManager.instance.uiState == UIState.UI_CopterPanel || UIManager.instance.uiState == UIState.UI_Arena || UIManager.instance.uiState == UIState.UI_RelicEnterPanel || UIManager.instance.uiState == UIState.UI_CampBattle || UIManager.instance.uiState == UIState.UI_TeamTypePanel)
                    {
                        HallView.instance.m_Prevent.SetActive(true);
                        m_PreventPanel = PoolManager.instrance.GetResource("UI_PreventPanel", UIManager.instance.m_lastPanel.transform, LayerMask.NameToLayer("UI"));
                        m_PreventPanel.GetComponent<PreventView>().Init();
                    }
                }
            }
        }
    }

    public void OpenPreventBtn(GameObject go)
    {
        if (m_PreventPanel == null)
        {
            m_PreventPanel = PoolManager.instrance.GetResource("UI_PreventPanel", UIManager.instance.m_lastPanel.transform, LayerMask.NameToLayer("UI"));
            m_PreventPanel.GetComponent<PreventView>().Init();
        }
    }
    #endregion

    #region VAS17090320_30
    public static void CodeMixA_MSGL_111()
    {
        int count = 0;
        for (int i = 0; i < 100; ++i)
        {
            ++count;
        }
        UnityEngine.Debug.LogError("A code mix count:"+count);
    }

    public static void CodeMixB_MSGL_111()
    {
        int count = 0;
        for (int i = 0; i < 200; ++i)
        {
            ++count;
        }
        UnityEngine.Debug.LogError("B code mix count:"+count);
    }

    public static void CodeMixC_MSGL_111()
    {
        int count = 0;
        for (int i = 0; i < 300; ++i)
        {
            ++count;
        }
        UnityEngine.Debug.LogError("C code mix count:"+count);
    }

    public static void CodeMixD_MSGL_111()
    {
        int count = 0;
        for (int i = 0; i < 400; ++i)
        {
            ++count;
        }
        UnityEngine.Debug.LogError("D code mix count:"+count);
    }
    #endregion
}
