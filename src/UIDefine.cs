using System;
using System.Collections.Generic;
using UnityEngine;

#if DUPLICATE_COPY // a second copy of this enum; the build keeps the one in FriendView.cs
public enum FriendUIState
{
	None,
	Main,
	Add,
	Delete,
	Request
}
#endif

/// <summary>
/// No member has an explicit value, so each state's number is its position from Ready = 0. Insert
/// new states at the end if these numbers are stored or compared as ints.
/// </summary>
public enum GameState
{
	Ready,
	Login,
	Loading,
	Hall,
	Ladder,
	Arena,
	Mine,
	FuBen_ShaMo,
	FuBen_HuoShan,
	FuBen_ZhaoZe,
	FuBen_SenLin,
	FuBen_PingYuan,
	FuBen_BingXue,
	FuBen_HaiDao,
	JingYing_DiLao,
	JingYing_KuangDong,
	JingYing_HuanJing,
	JingYing_YiJi,
	JingYing_YouLin,
	JingYing_ShenDian,
	JingYing_BuLuo,
	Virtual,
	Battle3_1,
	Battle_2,
	FuBen_HuoShan_QuXian,
	FuBen_BingXue_QuXian,
	FuBen_HaiDao_QuXian,
	FuBen_PingYuan_QuXian,
	FuBen_SenLin_QuXian,
	FuBen_ShaMo_QuXian,
	FuBen_ZhaoZe_QuXian,
	FuBen_HuoShan_FangXing,
	FuBen_BingXue_FangXing,
	FuBen_HaiDao_FangXing,
	FuBen_PingYuan_FangXing,
	FuBen_SenLin_FangXing,
	FuBen_ShaMo_FangXing,
	FuBen_ZhaoZe_FangXing,
	FuBen_KuangDong_QuXian,
	Boss_AbyssExplore,
	juqing01
}

/// <summary>
/// Numbering starts at 1, so 0 is not a valid slot. A default(EquipType) holds 0 and matches no
/// member.
/// </summary>
public enum EquipType
{
	Weapon = 1,
	Head,
	Clothes,
	Necklace,
	Ring,
	Shoes,
	God,
	Core,
	GodEquip = God,
	Godequip = God
}

/// <summary>
/// Starts at 1, as with EquipType. A zero-initialised field is not a bag type.
/// </summary>
public enum BackpackType
{
	Backpack_Material = 1,
	Backpack_Card,
	Backpack_Exp,
	Backpack_Other,
	Backpack_Compound
}

/// <summary>
/// Starts at 1, so an unset value of 0 matches no show type.
/// </summary>
public enum BagItemShowType
{
	BagShowGeneral = 1,
	BagShowUse,
	BagShowSell,
	BagCompound,
	StoneCompound
}

#if DUPLICATE_COPY // a second copy of this enum; the build keeps the one in HeroDetailView.cs
public enum HeroTrainShowType
{
	HeroMsg,
	LevelUp,
	StarUp,
	Detail,
	Skill,
	Advance,
	TalentSkill,
	Halos
}
#endif

public enum HeroActivityState
{
	Active,
	CanActive,
	NotEnoughGold,
	NotTurn,
	NotEnoughNum
}

public enum HalosButtonType
{
	HaloInactive,
	HaloActive,
	GoldNotEnough
}

/// <summary>
/// Ranks rise from White = 1 to Orange = 7. Comparing qualities as ints depends on this order.
/// </summary>
public enum HeroQuality
{
	White = 1,
	Green,
	Blue,
	DeepBlue,
	Purple,
	Red,
	Orange
}

public enum EquipItemState
{
	EquipBagView,
	EquipStrengthenView
}

public enum Gender
{
	UNKNOW,
	MALE,
	FEMALE
}

public enum LoginUI
{
	Login,
	Register,
	Traveller,
	EnterGame,
	SelectService
}

public enum FunctionAction
{
	Action_UseUpdateItem,
	Action_ShowHero,
	Action_HeroChangeUI,
	Action_HeroStarUp,
	Action_HeroActive,
	Action_HeroStarUpPoint,
	Action_HeroRefreshHalo,
	Action_HeroShowNextAttr,
	Action_HeroSkillUp,
	Action_HeroTalentSkillUp,
	Action_HeroTalentActive,
	Action_HeroHalosChange,
	Action_HeroRefreshHalos,
	Action_ShowArmy,
	Action_ShowLadderRankTeamInfo,
	Action_HideSoulTag,
	Action_ShowLadderRank,
	Action_ShowExchangeGold,
	Action_ArmySelectUpdateItem,
	Action_ArmyLevelUpItem,
	Action_ArmyActive,
	Action_ArmyLevelUpTime,
	Action_ArmyShowNextAttr,
	Action_BagChangeMsgShow,
	Action_BagShowItemMsg,
	Action_EquipChangeUI,
	Action_EquipRefreshSelectItem,
	Action_EquipAddStrengthenItem,
	Action_EquipStrengthenSuccess,
	Action_EquipClickBag,
	Action_EquipShowInfo,
	Action_EquipCloseUI,
	Action_EquipOpenHeroModel,
	Action_EquipSetBgDepth,
	Action_EquipShowOneType,
	Action_EquipCompareFresh,
	Action_EquipStoneFresh,
	Action_EquipBookShowAttr,
	Action_EquipChangeGodEquip,
	Action_MailOpen,
	Action_MailRefresh,
	Action_MailMenu,
	Action_MapOpenFBDetail,
	Action_MapOpenFBAccount,
	Action_SoulStoneOpenFBAccount,
	Action_SoulStoneOpenBuySweepTimes,
	Action_MapOpenSupplementTimes,
	Action_MapUpdateChallegeTims,
	Action_MapUpdateSweepTimes,
	Action_MapCloseMask,
	Action_VipUp,
	Action_LoginResult,
	Action_BindUserResult,
	Action_LoginUserName,
	Action_LoginTip,
	Action_RegisterTip,
	Action_BindTip,
	Action_LoginNoticeTip,
	Action_LoginMaintenanceTip,
	Action_OtcSkillUp,
	Action_OtcSkillDown,
	Action_OtcSkillUpdate,
	Action_OtcSkillDesp,
	Action_OtcSkillUpgrade,
	Action_OtcSkillItem,
	Action_SetMapPosition,
	Action_SetMapName,
	Action_ShowStarAward,
	Action_RefreshAward,
	Action_RefreshArenaView,
	Action_RefreshArenaMyself,
	Action_ShowRank,
	Action_SetDownTimer,
	Action_AddFriend,
	Action_ChatInfoReFresh,
	Action_UpdateHeadIcon,
	Action_UpdateHeadName,
	Action_GetGift,
	Action_UpdateEnergyTime,
	Action_Copter_Award,
	Action_Copter_RefreshAttribte,
	Action_Copter_Rank,
	Action_ButtonTip,
	Action_OtcSkillBtn,
	Action_GetPower,
	Action_BagLotteryTip,
	Action_BagSkillBook,
	Action_SetScrollValue,
	Action_SpawnerArea,
	Action_UpdateArmyAttribute,
	Action_ShopDiamodItem,
	Action_ShopReputation,
	Action_ShopLotteryBack,
	Action_ShopLotteryGoldUpdate,
	Action_ShopLotteryDiamondUpdate,
	Action_ShowFriendMail,
	Action_RefreshRecommendFriend,
	Action_OpenFriendWorldTree,
	Action_RefreshFriendWorldTree,
	Action_CloseFriendMask,
	Action_SwichArenaReady,
	Action_ArenaReadyQuit,
	Action_MineSetPunishData,
	Action_MineUpdatePlayerTime,
	Action_MineBeLoopedEvent,
	Action_MineCountDown,
	Action_CheckInReward,
	Action_ShowEliteMsg,
	Action_RefreeElitChallegeTime,
	Action_RefreeGetEnergyBtn,
	Action_ShowCornucopia,
	Action_CornucopiaAddMsg,
	Action_TaskShowReward,
	Action_ShowStarEffect,
	Action_ChangeUI,
	Action_CheckActiveTips,
	Action_OpenTweenMask,
	Action_UpdateActiveData,
	Action_CloseActiveUi,
	Action_StartLuckyAnim,
	Action_ShowLuckyScoreRank,
	Action_GoldUpdate,
	Action_HeroGoldUpdate,
	Action_GameNoticeText,
	Action_RefreshGameNotice,
	Action_RefreshNoticeTip,
	Action_RefreshExchange,
	Action_RefreshSoulStoneExchange,
	Action_RefreshDailyRecharge,
	Action_RefreshSevenChallege,
	Action_RefreshSevenChallegeShopRed,
	Action_RefreshSevenChallegeShop,
	Action_RefreshActiveLevelUpData,
	Action_RefreshFriendChat,
	Action_RecruitShowSearchPlayerMsg,
	Action_RecruitRefreshData,
	Action_BuyMonthCard,
	Action_UpdateLevelUpEnergy,
	Action_WorldTreeLvUp,
	Action_WorldTreeBless,
	Action_MapAnimtionOver,
	Action_RefreshVipEnjoyble,
	Action_FBHideEvent,
	Action_FBParentHideEvent,
	Action_ChatTipsReFresh,
	Action_ShowRewardAnim,
	Action_ForgetTalentSkill,
	Action_RefreshGangBossData,
	Action_CallBoss,
	Action_OpenGangSecondUI,
	Action_CloseGangSecondUI,
	Action_BuyUnionShop,
	Action_UpdateUnionBuild,
	Action_OpenRedPacket,
	Action_BossEndKill,
	Action_RefreshData,
	Action_RefreshGodEuqip,
	Action_RefreshEquipBagArrow,
	Action_RefreshRank,
	Action_RefreshShop,
	Action_RefreshCheckInData,
	Action_StopWaitBuy,
	Action_RelicCloseBossPanel,
	Action_RelicShowEmptyRelic,
	Action_RelicAutoSquadRelic,
	Action_RelicAddOccupyTime,
	Action_HeroColShowItemMsg,
	Action_HeroColActivitySuccess,
	Action_HeroColUpdateGold,
	Action_CampApply,
	Action_CampCanclApply,
	Action_CampShopItem,
	Action_BenefitItemRefresh,
	Action_SurpriseItemRefresh,
	Action_ActiveMoneyTreeUpdate,
	Action_ActiveMoneyTreeShowReward,
	Action_ActiveTreasureBoxUpdate,
	Action_ActiveTreasureBoxUpdateNew,
	Action_AbyssSecondView,
	Action_UnionChatInfoReFresh,
	Action_CampBattleCheckTypeState,
	Action_SevenRechargeUpdate,
	Action_GetHalfPriceReward,
	Action_UpdateHalfPrice,
	Action_GetVitalityReward,
	Action_UpdateVitality,
	Action_UpdateVitalityTask,
	Action_UpdateTargetTask,
	Action_FBChapterSweepTimes,
	Action_UpdateGoblinData,
	Action_EquipCheckGodRedPoint,
	Action_FBRefreshTimes,
	Action_AllSnath,
	Action_IndianRefresh,
	Action_CheckLuckyDetail,
	Action_IndeianCompare,
	Action_RefreshCompare,
	Action_RefreshCompareTip,
	Action_OpenBoxBack,
	Action_OneRewardBack,
	Action_ALLRewardBack,
	Action_NoIndeiAwardTip,
	Action_RefreshChargeConsumeRankData,
	Action_VipDailyRewardBack,
	Action_BuyTimesPanelClose,
	Action_ChooseInsType,
	Action_SoulMarkSelect,
	Action_SoulMarkEffectEvent,
	Action_SoulMarkUpEvent,
	Action_GetSoulEvent,
	Action_RefreshSoulPoint,
	Action_RefreshSoulActive,
	Action_RefreshScore,
	Action_RefreshCasionScror,
	Action_TeamComposeMapSelect,
	Action_TeamComposeMapBack,
	Action_AddHand,
	Action_TeamCoolDowmTime,
	Action_TeamInviteClose,
	Action_AllUpSucc,
	Action_NextLuckDraw,
	Action_NewConsumeAward,
	Action_GetConsumeAward,
	Action_DailyDrawBack,
	Action_DailyDrawGetRewardBack,
	Action_DailyDrawSelectRewardBack,
	Action_DailyDrawSelectItem,
	Action_ArmyUpPracticeTime,
	Action_GetEvaluateReward,
	Action_InitEvaluate,
	Action_InitTimeScaleAfterTips
}

public enum BattleState
{
	During,
	Win,
	Lose,
	Fight = During,
	Init,
	NONE,
	NormalType = During,
	Playing = During,
	Prepare,
	Running = During
}

/// <summary>
/// Every member has an explicit number. Adding a member between two others will not shift the
/// existing ones.
/// </summary>
public enum InstanceType
{
	none = 0,
	instance_pve = 1,
	instance_ladder = 2,
	instance_pvp = 3,
	instance_corper = 4,
	instance_mineCapture = 5,
	instance_mineCapturePVE = 6,
	instance_tour = 7,
	instance_hardPve = 8,
	instance_relicWar = 9,
	instance_relicWarPVP = 10,
	instance_abyss = 11,
	instance_newLadder = 12,
	Null
}

public enum BattleUIAction
{
	clickSoliderBtn
}

public enum MapNodeState
{
	Lock,
	New,
	Star
}

public enum MapType
{
	Normal,
	Quartet,
	Maze,
	Camp,
	MainCity
}

public enum HeroLineUpBtnState
{
	None,
	LineUp,
	Rest,
	Call
}

public enum FightType
{
	PVE,
	PVP,
	Copter,
	Mine,
	NewLadder,
	Default = PVE,
	None,
	WorldLevel
}

public enum MatchState
{
	Rest,
	Matching
}

public enum InLineState
{
	Rest,
	InLine,
	Captain
}

public enum MapEnterState
{
	Hall,
	PVE,
	Drop
}

public enum ActivityRequestType
{
	None,
	Hall,
	Active,
	Casino,
	Welfare,
	NewCarnival,
	ReqNull
}

public enum CampApplyBtnState
{
	None,
	CanApply,
	HaseApply,
	CheckIn,
	OverApply,
	NotEnoughHero
}

public enum CampState
{
	None,
	CanApply,
	MatchTeam,
	QualifyDuring,
	RestDuring,
	FinalsDuring,
	BattleEnd,
	QualifyApplyEnd = MatchTeam
}

public enum AudioName
{
	Click,
	UnClick,
	DropItem,
	BattleWin,
	BattleLose
}

public enum AddDiamondType
{
	DIAMOND_GMD,
	DIAMOND_ONE_LOTTERY_DRAW,
	DIAMOND_TEN_LOTTERY_DRAW,
	DIAMOND_SHOPPING,
	DIAMOND_AREAN_BUY_COUNT,
	DIAMOND_ARMY_PRACTICE,
	DIAMOND_AREAN_REFURBISH,
	DIAMOND_COPTER,
	DIAMOND_RECRUIT,
	DIAMOND_CHALLENGE_COUNT,
	DIAMOND_RANDOM_ITEM_GIFT,
	DIAMOND_SIGN,
	DIAMOND_USE_ITEM,
	DIAMOND_MAIL,
	DIAMOND_FREE_ACTIVITY,
	DIAMOND_CHARGE,
	DIAMOND_BUY_ENERGY,
	DIAMOND_BUY_SWEEP_COUNT,
	DIAMOND_EXCHANGE_MONEY,
	DIAMOND_UPDATE_NAME,
	DIAMOND_BUY_SKILLPOINT,
	DIAMOND_TASK,
	DIAMOND_VIP_GIFT,
	DIAMOND_NOVICE_PROCESS,
	DIAMOND_WORLD_TREE,
	DIAMOND_GOLD_MINE,
	DIAMOND_ARENA_MATCH_ADD_BET,
	DIAMOND_SEVEN_ACTIVITY,
	DIAMOND_REBATE_ACTIVITY,
	DIAMOND_ACTIVITY_SAVE_BUY,
	DIAMOND_ACTIVITY_SAVE_MANUAL,
	DIAMOND_ACTIVITY_FUN_BUY,
	DIAMOND_ACTIVITY_FUN_REWARD,
	DIAMOND_SPEAKER,
	DIAMOND_REDEEM_CODE,
	DIAMOND_ONLINE_REWARD,
	DIAMOND_WORLD_TREE_BLESS,
	DIAMOND_EXCHANGE_CHAOS,
	DIAMOND_EXCHANGE_ESSENCE,
	DIAMOND_TASK_EXCHANGE,
	AtcDiamond,
	GM
}

public enum AccountType
{
	ANONYMOUS,
	REGISTERED,
	SINA_WEIBO,
	QQ,
	QQ_WEIBO,
	ND91,
	/// <summary>
	/// TYPE1 restarts at 11, so 6 to 10 have no name and TYPE10 is 20. A cast from an int in that
	/// gap still compiles but matches no member.
	/// </summary>
	TYPE1 = 11,
	TYPE2,
	TYPE3,
	TYPE4,
	TYPE5,
	TYPE6,
	TYPE7,
	TYPE8,
	TYPE9,
	TYPE10
}

public enum HeroColReqType
{
	None,
	GetData,
	OpenUI
}

public enum AddType
{
	itSelf,
	otherSelf,
	plus
}

internal enum JobType
{
	/// <summary>
	/// Starts at 1, from HuiZhang to HuiYuan = 5.
	/// </summary>
	HuiZhang = 1,
	FuHuiZhang,
	GuanYuan,
	JingYing,
	HuiYuan
}

/// <summary>
/// Starts at 1, so 0 is not a chat channel.
/// </summary>
public enum ChatType
{
	NormalSay = 1,
	Trumpet,
	System,
	FriendTalk,
	SystemRoll,
	UnionSay,
	UnionLog,
	TeamTalk,
	AllSay,
	gangLog
}

/// <summary>
/// Starts at 1, so an unset value of 0 is not a check-in state.
/// </summary>
public enum CheckInState
{
	Check = 1,
	unCheck,
	cantCheck
}

public enum EditMailState
{
	Reading,
	Writing
}

/// <summary>
/// None is -1 so the first real tag is 0. That lets the tags line up with zero-based positions
/// while still having a "no tag" value.
/// </summary>
public enum ActiveTag
{
	None = -1,
	RecycleRecharge,
	HalfPrice,
	MoneyTree,
	Discount,
	DaysRecharge,
	Consume,
	Exchange,
	SoulStoneExchange,
	ChargeRank,
	ConsumeRank,
	NewConsume,
	Recharge
}

/// <summary>
/// None is -1 and Indiana is 0, the same layout as CasinoTag but with a different number for
/// Indiana.
/// </summary>
public enum CasionTag
{
	None = -1,
	Indiana
}

/// <summary>
/// None is -1, so Lucky is 0 and Indiana is 3.
/// </summary>
public enum CasinoTag
{
	None = -1,
	Lucky,
	TreasureBox,
	OpenBox,
	Indiana
}

/// <summary>
/// None is -1, so Seven is 0 and Giftpacks is 5.
/// </summary>
public enum NewCarnivalTag
{
	None = -1,
	Seven,
	SevenCharge,
	LevelUp,
	SevenDaysChallege,
	Cornucopia,
	Giftpacks
}

/// <summary>
/// Starts at 1, from Hp up to Dodge = 6.
/// </summary>
public enum ArmyTraining
{
	Hp = 1,
	Att,
	Def,
	Parry,
	Crit,
	Dodge
}

public enum CrossType
{
	MoveToPoint,
	BeNeighbour,
	NotNeighbour,
	NotStandBy,
	OpenMap,
	OpenBox
}

public enum ChallegeRuleType
{
	Copter,
	Mine,
	Arena
}

public enum BuyActionType
{
	challegeType,
	energyType,
	exchangeGoldType
}

/// <summary>
/// Starts at 1, with one timer type per countdown.
/// </summary>
public enum CountTimeType
{
	GoldLottery = 1,
	DiamondLottery,
	WorldTree,
	Energy
}

/// <summary>
/// Starts at 1, so 0 means no data type.
/// </summary>
internal enum ActiveDataType
{
	EverydayRecharge = 1,
	Consume,
	Online,
	Roulette,
	SaveShop,
	Exchange,
	Charge,
	Energy,
	WorldTree,
	Mine,
	Arena,
	Recruit,
	ArenaMatch,
	Copter,
	Instance,
	Lottery,
	SoulStoneExchage
}

/// <summary>
/// Starts at 1. This list has more members than ActiveTag and numbers them differently, so the two
/// are not interchangeable.
/// </summary>
public enum ActiveName
{
	Fund = 1,
	SevenDay,
	Roulette,
	Treansure,
	Online,
	RecycleRecharge,
	Consume,
	Recruit,
	Exchange,
	DaysRecharge,
	SoulStoneExchange,
	Charge,
	SevenDaysChallege,
	LevelUp,
	MoneyTree,
	TreasureBox,
	SevenCharge,
	HalfPrice,
	DailyDouble,
	VipDailyWelfare,
	SuperCornucopia,
	ChargeRank,
	OpenBox,
	Indiana,
	NewConsume,
	ConsumeRank,
	DailyLottery
}

public enum CamEffectType
{
	UiCamEffect,
	MainCameEffect,
	BattleCameEffec
}

public enum BattleCameraAnim
{
	InitBattleAnim,
	ChangeBattleAnim
}

public enum CityState
{
	Camera_1_Animation,
	Camera_4_Animation,
	Camera_5_Animation
}

public enum CityShowType
{
	HeroModel,
	MapModel
}

#if DUPLICATE_COPY // a second copy of this enum; the build keeps the one in CityUIOpen.cs
public enum HallOpen
{
	EnterUpOtc,
	EnterFriend,
	EnterUnion,
	EnterLottery,
	EnterTask,
	EnterChallege,
	Active,
	EnterInform,
	EnterFirstRecharge,
	EnterGemHangup,
	EnterLadder,
	EnterVipLottery,
	EnterVitality,
	EnterLineUp,
	EnterArmyBag,
	EnterGain,
	EnterSoulMuse,
	NewCarnival,
	Casino,
	Welfare
}
#endif

public enum BagJumpType
{
	BagToNone,
	BagToBreak,
	BagToHeroUpStar,
	BagToAdvance,
	AddHeroExperience,
	BagToPower,
	BagChangeStone,
	BagToHeroSkill,
	Box,
	/// <summary>
	/// Box is 8, so 9 and 11 to 14 have no name. HangupDoubleItem and TeamInstance keep fixed
	/// numbers that do not depend on the lines above them.
	/// </summary>
	HangupDoubleItem = 10,
	TeamInstance = 15
}

public enum ClickType
{
	None,
	Copy2dBtn,
	Copy3dBtn,
	CopyChallegeBtn
}

public enum MineCollectType
{
	Normal,
	Special
}

/// <summary>
/// As a struct, each copy holds its own references to the same strings.
/// </summary>
public struct AccountInfo
{
	public string userName;

	public string password;

	public string user;
}

/// <summary>
/// A plain struct, so assigning it copies the fields but shares the loginSites list between the
/// copies.
/// </summary>
public struct LoginSendInfo
{
	public string user;

	public string userName;

	public string password;

	public string time;

	public string sign;

	public List<string> loginSites;

	public string uuid;

	public string channel;

	public string phone;

	public string os;

	public string mac;

	public string idfa;

	public string netType;

	public string site;
}

/// <summary>
/// Values are explicit where set, and every unset member is one more than the member above it. For
/// example, syios185 is 10025 because it follows new185, and qgame_mfjjc is 10010 because it
/// follows qgame_dyhjl. Moving a line without a value changes its number, so add explicit values
/// before reordering.
/// </summary>
public enum ChannelType
{
	android = 1,
	MinistryOfCulture,
	ios,
	Tencent,
	IOS2,
	/// <summary>
	/// Sales channels start at 10001, apart from the first few platform entries (1 to 5).
	/// </summary>
	sy185 = 10001,
	sy39,
	douyu,
	damai,
	pyw,
	qgame_blry,
	qgame_lmjq,
	qgame_dyhjl = 10009,
	qgame_mfjjc,
	/// <summary>
	/// Values here are out of source order (10009, 10010, then 10008), so do not assume the numbers
	/// rise down the list.
	/// </summary>
	qgame_sgys = 10008,
	qgame_srzbz = 10011,
	huanwen = 10013,
	aisi = 10017,
	sy39_rsyz = 10015,
	sy39_zzklz = 10018,
	yinhu_ios = 10019,
	haodong_yinhu = 10020,
	songshu_yinhu = 10022,
	new185 = 10024,
	syios185,
	sy39_android = 10023,
	quick = 10026,
	yijie = 10027,
	hanfeng_msyz = 10030,
	hanfeng_yhzj = 10031,
	hanfeng_msjsgl = 10032,
	hanfeng_zfzzr = 10033,
	hanfeng_tqzm = 10034,
	hanfeng_dddlb = 10035,
	songshuios_yinhu = 10028,
	hanfeng_slgl = 10037,
	hanfeng_chnsd = 10038,
	hanfeng_yyzg = 10039,
	hanfeng_sgzn = 10040,
	hanfeng_wzxms = 10041,
	hanfeng_ttzj = 10042,
	wzry_ios = 10073,
	wzry_android = 10074,
	tanwan = 10092,
	bradenex_msyz,
	bradenex_yhzj,
	bradenex_msjsgl,
	bradenex_zfzzr,
	bradenex_tqzm,
	bradenex_dddlb,
	bradenex_slgl,
	bradenex_chnsd,
	bradenex_yyzg,
	bradenex_sgzn,
	bradenex_wzxms,
	bradenex_ttzj,
	calsalia,
	dradera_yinhu,
	draderaios_jaltelin,
	haodong_jaltelin,
	jaltelin_ios,
	norvefen,
	prinelio_jaltelin,
	prinelio_yinhu,
	songshu_jaltelin,
	songshuios_jaltelin
}

public enum IOSTYPE
{
	IOS1,
	IOS2
}

public enum NetType
{
	neiNet,
	msgl,
	msglOL,
	msglSDK,
	msgl_185_SDK,
	msgl_huanwen,
	szjl_yinhu,
	haodong_yinhu,
	songshu_yinhu,
	aisi_yinhu,
	yxgl_zyy,
	sy39_android,
	quick,
	hanfeng,
	songshuios,
	yijie,
	wzry,
	tanwan,
	msgl_calsalia,
	szjl_jaltelin,
	haodong_jaltelin,
	songshu_jaltelin,
	aisi_jaltelin,
	randomNet
}

public enum AttackStyle
{
	CloseSingle,
	SectorAttack,
	FollowAttack,
	LineNearAttack,
	LineFarAttackk,
	RoundFlyAttack,
	RoundnessAttack,
	RoundnessSelfAttack,
	DivergencyAttack,
	ParabolaAttack,
	Buffer,
	LineMoveAttack,
	RectangleAttack,
	CloseSelf,
	OutSide_RangeSkill,
	Otc_JudgeInRect,
	BothHurtAttack,
	Summon,
	ScopeSustainAttack,
	Otc_Lightning,
	Wall,
	Otc_Wall,
	LineAttackJude,
	SelfSkillLighting,
	MoveBackAttack,
	MoveForwardAttack,
	FlyFollow,
	Bumping
}

public enum FindMode
{
	RoundTargetHurt,
	RoundSelfHurt,
	RoundTargetHelpfull,
	RoundSelfHelpfull,
	SectorTargetHurt,
	SectorSelfHurt,
	SectorTargetHelpfull,
	SectorSelfHelpfull,
	JudgeInRectHelpfull,
	JudgeInRectHurt,
	NoFindModelHurt,
	NoFindModelpfull,
	LineInRectHelpfull,
	LineInRectHurt
}

public enum AttackAttributeType
{
	apDefCutHurtPer,
	apRestore,
	unmove,
	apMoveSpeed,
	dispelFriend,
	apHitRateCount,
	remainHp,
	apAttackSpeedPer,
	apHitHestore,
	attack,
	immunityMagic,
	apReflectHurtPer,
	unattact,
	apCriticalRateCount,
	ignoreDodge,
	god,
	resistControl,
	silent,
	stun,
	ignorControl,
	dispelHarmful,
	apReduceHurt,
	chaos,
	apAttackPer,
	undead,
	aphurt,
	resurgence,
	petrifaction,
	apParryRateCount,
	apAssimilateHurt,
	attactDis,
	liftType,
	dodgeType,
	largen,
	slumber,
	revive,
	sheep,
	shapeshifting,
	repulse,
	hyalinize,
	isInterimHpMax
}

public enum AIType
{
	Captain,
	Teammates,
	Soldier,
	Sumon,
	EnemyCaptain,
	EnemyTeammates,
	EnemySolider,
	Cure,
	EnemyCure,
	Monster = EnemyTeammates,
	TeammatesRange = Teammates,
	UserSolider = Soldier
}

public enum AttackDescript
{
	none,
	immunity_magic,
	god,
	parry,
	not_hit,
	dodge,
	critical,
	parryCritical,
	rebound,
	resurgence
}

public enum ShowType
{
}

public enum ChapterModel
{
	leftSide,
	left,
	middle,
	right,
	rightSide
}

public enum BuffPosition
{
	Top,
	CenterGravity,
	Bottom,
	HeadTop
}

public enum AbyssShowType
{
	backUpperView,
	bossView,
	buyActionView,
	getBoxView,
	outSideView,
	actionTime
}

/// <summary>
/// Each callback takes a params array, so the number and types of arguments are agreed between
/// caller and implementer, not checked by the compiler.
/// </summary>
public interface IAfterAnimPubAction
{
	void OnComplete(params object[] p);

	void OnStart(params object[] p);

	void OnUpdate(params object[] p);
}

public enum FightingTipsState
{
	enter,
	urge,
	recovery
}

public enum LabEffectColor
{
	Gray,
	Yellow,
	Blue
}

public enum EquipCompareType
{
	WearCompare,
	ReplaceCompare,
	BagCompare
}

/// <summary>
/// num is a long while pl is a float, so the two carry different kinds of amounts for the same
/// attribute.
/// </summary>
public struct AttackAttributeModel
{
	public AttackAttributeType type;

	public float pl;

	public long num;
}

/// <summary>
/// state is a bool alongside value, so a value is kept even when state is false.
/// </summary>
public struct LotteryAttrModel
{
	public AttackAttributeType type;

	public float value;

	public bool state;
}

public enum PetType
{
	ball,
	box,
	aoeBall,
	wall
}

public struct AccountData
{
	public bool newUser;

	public string userName;

	public string passWord;

	public string userId;
}

/// <summary>
/// Starts at 1, so 0 is neither form.
/// </summary>
public enum ArmyModelType
{
	SimpleAttribute = 1,
	FullAttribute
}

/// <summary>
/// Holds NGUI labels directly, so a model outlives nothing it points to. The labels must still
/// exist when they are used.
/// </summary>
public class BtnTipModel
{
	public BtnTipStyle tipStyle;

	public ObjTipStyle objStyle;

	public string checkTime;

	public string btnName;

	public UILabel lblbtnTime;

	public UILabel lblTip;
}

public enum BtnTipStyle
{
	BtnEmail,
	BtnDayTask,
	BtnLineUp,
	BtnLadder,
	BtnHeroBg,
	BtnArmyBg,
	BtnEnerBg,
	BtnEquipBg,
	BtnTask,
	BtnRecruit,
	BtnFriend,
	BtnArea,
	BtnThrough,
	BtnChat,
	BtnShop,
	BtnCheckIn,
	BtnActive,
	BtnGameNotice,
	BtnWorldTree,
	BtnGemHangup,
	BtnUnion,
	BtnGodLottory,
	BtnGodResolve,
	BtnChallege,
	applyCount,
	envelope,
	gangBoss,
	practice,
	gangSign,
	BtnGain,
	BtnRelicwar,
	BtnChallenge,
	BtnElite,
	BtnVitality,
	BtnGainPanel,
	BtnSoulMuse,
	BtnTaskPanel,
	BtnNewCarnival,
	BtnWelfare,
	BtnCasino,
	BtnGangChat,
	BtnTeamIns,
	BtnStronger,
	BtnTarget,
	NONE
}

public struct BaseDetail
{
	public string file;
}

public enum ObjTipStyle
{
	None,
	Num,
	CheckIn,
	LightEff,
	StarActive
}

/// <summary>
/// A class rather than a struct, so every holder shares and sees changes to one instance.
/// </summary>
public class CrossState
{
	public CrossType TypeState;

	public ClickType ClickState;

	public int NeighborhoodId;

	public MapType MapType;

	public int ParameterID;
}

/// <summary>
/// PayNum is a float, so amounts here are not limited to whole numbers.
/// </summary>
public struct CopyItemModel
{
	public GameObject PayItem;

	public ObjType ItemType;

	public int PayId;

	public float PayNum;
}

/// <summary>
/// Marked Serializable so Unity can save it and show it in the inspector. All fields are ints, so
/// the percentages are whole numbers.
/// </summary>
[Serializable]
public struct FightSoulMark
{
	public int soulAttackType;

	public int soulDefenseType;

	public int attackSoulLv;

	public int attackSoulPercentage;

	public int defenseSoulLv;

	public int defenseSoulPercentage;
}

public enum DownLoadType
{
	sheetAtlas,
	sheetTexture,
	wenben,
	font,
	model,
	bgjpg,
	skill,
	effect,
	audio,
	story
}

/// <summary>
/// Counters for a bundle download queue. The fields are plain public ints with no checks, so
/// callers must keep currentCount and bundleInQueue non-negative for Percent to mean anything.
/// </summary>
public class BundleQueue
{
	public int totalCount;

	public int currentCount;

	public int bundleInQueue;

	/// <summary>
	/// Counted as an int, so a queue past about 2 GB of bytes overflows this field.
	/// </summary>
	public int byteInQueue;

	/// <summary>
	/// Percent is not a 0..1 fraction and does not use totalCount. Each finished bundle counts 1
	/// and each queued bundle counts 0.1, so currentCount 3 with bundleInQueue 5 gives 3.5. Divide
	/// by totalCount yourself if a ratio is needed.
	/// </summary>
	public float Percent => (float)currentCount + (float)bundleInQueue * 0.1f;
}

/// <summary>
/// Only these seven thresholds exist. A value such as 40 cast to this type matches no member.
/// </summary>
public enum DeepType
{
	Upper_10 = 10,
	Upper_20 = 20,
	Upper_25 = 25,
	Upper_30 = 30,
	Upper_50 = 50,
	Upper_70 = 70,
	Upper_90 = 90
}

/// <summary>
/// Every step from 0 to 36 is named, and each value equals its number. An int in that range casts
/// to a member directly.
/// </summary>
public enum DeepUnit
{
	Base = 0,
	Upper_1 = 1,
	Upper_2 = 2,
	Upper_3 = 3,
	Upper_4 = 4,
	Upper_5 = 5,
	Upper_6 = 6,
	Upper_7 = 7,
	Upper_8 = 8,
	Upper_9 = 9,
	Upper_10 = 10,
	Upper_11 = 11,
	Upper_12 = 12,
	Upper_13 = 13,
	Upper_14 = 14,
	Upper_15 = 15,
	Upper_16 = 16,
	Upper_17 = 17,
	Upper_18 = 18,
	Upper_19 = 19,
	Upper_20 = 20,
	Upper_21 = 21,
	Upper_22 = 22,
	Upper_23 = 23,
	Upper_24 = 24,
	Upper_25 = 25,
	Upper_26 = 26,
	Upper_27 = 27,
	Upper_28 = 28,
	Upper_29 = 29,
	Upper_30 = 30,
	Upper_31 = 31,
	Upper_32 = 32,
	Upper_33 = 33,
	Upper_34 = 34,
	Upper_35 = 35,
	Upper_36 = 36
}

/// <summary>
/// These handlers share the (sender, args) shape of .NET events. Disconnect reuses the
/// connected-args type.
/// </summary>
public delegate void DSCClientOnConnectedHandler(object sender, DSCClientConnectedEventArgs e);

public delegate void DSCClientOnDataInHandler(object sender, DSCClientDataInEventArgs e);

public delegate void DSCClientOnDisconnectedHandler(object sender, DSCClientConnectedEventArgs e);

public delegate void DSCClientOnErrorHandler(object sender, DSCClientErrorEventArgs e);

public enum ELoginSessionResult
{
	Success,
	SessionExpired,
	SessionServerMaintenance,
	SessionDenied,
	SessionOther
}

/// <summary>
/// 登录回应实体
/// </summary>
public class LoginSession
{
	public ELoginSessionResult Result;

	/// <summary>
	/// 用户id
	/// </summary>
	public string Id;

	/// <summary>
	/// 根据唯一id生成的独有随机数
	/// </summary>
	public string Sid;
}

public enum ELoginResult
{
	Success,
	Exception,
	ExceptionInner,
	BindSuccess,
	AlreadyBind,
	UserNameEmpty,
	PasswordEmpty,
	UserNameInvalid,
	PasswordInvalid,
	UserNameExist,
	UserNameForbiden,
	LoginMaintenance,
	LoginTip,
	LoginQueuing,
	LoginInvalid,
	LoginForbiden,
	Dissipation,
	PasswordInputError,
	AutomaticSealing,
	Replenish,
	Notice,
	emailVerifyError,
	emailVeriftQuickly,
	BindSuccessEmailError,
	chargeVerifyError,
	emailContentError,
	emailContentQuickly,
	EmailDateReadyOut,
	emailDateActiveLater,
	emailIsEmpty,
	emailBindEmail,
	ginfoRequestTimesOut,
	ginfoRechargeError,
	FreezeOne,
	FreezeServe,
	FreezeVip,
	FreezePermanent,
	NeedContact,
	ErrorChannel,
	ErrorConnectGPS,
	RepeatLogin,
	RedeemCodeNotExist,
	RedeemCodeCardReceive
}

public class PayParam
{
	public string tag;
}

public class LangData
{
	public string lang;

	public LangPack pack;
}

/// <summary>
/// pairs is not created here, so it is null until it is assigned.
/// </summary>
public class LangPack
{
	public Dictionary<string, string> pairs;
}

/// <summary>
/// Two levels of dictionaries keyed by string. Neither level is created by this class.
/// </summary>
public class LangDBPack
{
	public Dictionary<string, Dictionary<string, DataRecord>> records;
}

public enum TaskDesState
{
	sucessState,
	failedState,
	nameLenLimilState,
	wordLimiteState,
	emptyState,
	succse
}

public enum MailSateType
{
	Read,
	NotRread,
	SystemMail
}

/// <summary>
/// Groups a mail with its award and bag data. Any of the three can be null.
/// </summary>
public class MailDatas
{
	public MailItem mail;

	public AwardDetail aw;

	public ItemBag ib;
}

public enum DropType
{
	stone,
	copy,
	armyExp,
	heroExp,
	store4,
	store3,
	compose
}

/// <summary>
/// These numbers overlap InstanceType only in part. For example, Abyss is 11 in both, but ModeArean
/// is 4 here and instance_corper is 4 there, so cast between the two only where the numbers agree.
/// </summary>
public enum EnumInsType
{
	NormalPve = 1,
	HardPve = 2,
	ModeLadder = 3,
	ModeArean = 4,
	copter = 5,
	mine = 6,
	Abyss = 11
}

/// <summary>
/// This list runs the other way from HeroQuality: red is 0 and grey is 6, and there is an extra
/// grey entry. Do not cast between the two.
/// </summary>
public enum PlayerQualityType
{
	red,
	orange,
	purple,
	blue,
	green,
	white,
	grey
}

public struct AwardFakeData
{
	public int id;

	public object attr;
}

/// <summary>
/// awardList may be null until it is set, because no constructor fills it.
/// </summary>
public class AwardFakeDetail
{
	/// <summary>
	/// addValue is a float and rPoint an int, so only rPoint is a whole count.
	/// </summary>
	public int classId;

	public float addValue;

	public int rPoint;

	public List<AwardFakeData> awardList;
}

public enum ArmyModelInfo
{
	armyHeroHp,
	armyHeroAt,
	armyCounterAt,
	armyParryChance,
	armyParryCounter,
	armyCritChance,
	armyCritDamage,
	armyDamage,
	armyDodgeChance,
	undead,
	noSkillKill,
	cure
}

public enum ToggleState
{
	toggleOn,
	toggleOff
}

public enum HTTabToggleState
{
	Equip,
	Stone
}

public class CompareData
{
	public int baseId;

	public int level;

	public int baseAttack;

	public int starLevel;

	public int stoneLevel;

	/// <summary>
	/// Sets every field to 0, the same values a new class instance would already get. An untouched
	/// CompareData reads as all zeros.
	/// </summary>
	public CompareData()
	{
		baseId = 0;
		level = 0;
		baseAttack = 0;
		starLevel = 0;
		stoneLevel = 0;
	}
}

/// <summary>
/// tColor is a UnityEngine.Color and defaults to all zeros, which is transparent black.
/// </summary>
public class LotteryDatas
{
	public int count;

	public string text;

	public Color tColor;
}
