/*
 * Collects the integer command numbers the game exchanges with its server as named fields on one
 * class, so other code refers to a command by name rather than by its raw number. Ids are grouped
 * by game feature, usually as a PUSH or G_ value next to a BACK or C_ value of the same topic. In
 * many groups the two differ by exactly 5000 (6500 and 1500, 9000 and 4000), but several groups
 * use other gaps, so a partner id is found by name, never computed. Some names are aliases defined
 * from another field, and a few separate names carry the same number. Earlier fields are const;
 * from CMD_PUSH_SUPER_REBATE_ACTIVITY onward they are mutable static ints shared by all code.
 */
using UnityEngine;

/// <summary>
/// Holds only fields, with no methods or instance state; const members are implicitly static, so
/// every member is read as Cmd.NAME without creating an instance.
/// </summary>
public class Cmd {
	/// <summary>
	/// 9999 is used by no other field in the class; keep it that way so this id stays
	/// distinguishable from every feature id below.
	/// </summary>
	public const int CMD_PUSH_GM_ORDER = 9999;
    public const int CMD_PUSH_GET_BASE_CONFIG = 5027; //取得base配置
    public const int CMD_BACK_GET_BASE_CONFIG = 40; //取得base配置
    /// <summary>
    /// Alias: defined from CMD_BACK_GET_BASE_CONFIG, so both names read 40, and changing that one
    /// number moves both names together.
    /// </summary>
    public const int CMD_BACK_CONFIG_INFO_SEND = CMD_BACK_GET_BASE_CONFIG;
	/// <summary>
	/// The login ids pair 15001 with 1 and 15002 with 6, so no fixed offset links a PUSH id to its
	/// BACK id in this group.
	/// </summary>
	public const int CMD_LOGIN = 15001;
	public const int CMD_RECEIVE_LOGIN = 1;
	public const int CMD_BACK_LOGIN_OTHER = 102; 
	public const int CMD_BACK_PLAYER_RELOAD = 5;
	public const int CMD_PUSH_PLAYER_LOGIN = 5002;
	public const int CMD_PUSH_BIND_USER = 15002;
	public const int CMD_BACK_BIND_USER = 6;
	public const int CMD_BACK_BAG_LOGIN = 21;
	
	public const int CMD_PUSH_UPDATE_NICK_NAME = 5018;
	public const int CMD_BACK_UPDATE_NICK_NAME = 23;
	
	public const int CMD_BACK_GATEWAY_INPUT_NAME = 24;
	/// <summary>
	/// 5024 is exactly 5000 above its BACK partner 24, the same gap as 5007/7, 5008/8 and 5103/103
	/// further down, but 5018 just above pairs with 23, so the offset cannot be relied on.
	/// </summary>
	public const int CMD_PUSH_GATEWAY_INPUT_NAME = 5024;
	
	public const int CMD_BACK_PLAYER_EQUIP_BAG = 33;
	
	// 跑马灯新英雄提示
	public const int GET_NEW_HERO_NOTICE = 5025;
	
	public const int C_LOGIN_BEFORE_ERROR = 35;
	
	/// <summary>
	/// Shares the topic of GET_NEW_HERO_NOTICE, yet 34 is not that value minus 5000; 5025 minus
	/// 5000 gives 25, which is CMD_BACK_UPDATE_PLAYER_BATTLEPOW.
	/// </summary>
	public const int C_NEW_HERO_NOTICE = 34; 
	
	public const int C_LOGIN_MAIL_INFO = 37;
	public const int C_LOGIN_FRIEND_INFO = 38;
	public const int C_SYNC_RED_POINT = 136;
	/// <summary>
	/// Alias of C_SYNC_RED_POINT; both resolve to 136, so handlers registered under either name
	/// receive the same command.
	/// </summary>
	public const int CMD_BACK_SYN_RED_POINT = C_SYNC_RED_POINT;
	
	public const int G_BIND_PHONE = 5026;
	public const int C_BIND_PHONE = 137;
	/// <summary>
	/// Alias of C_BIND_PHONE (137), while the matching G_BIND_PHONE is 5026, a gap of 4889 rather
	/// than 5000.
	/// </summary>
	public const int CMD_BACK_BIND_PHONE = C_BIND_PHONE;
	
	public const int CMD_PUSH_ENTER_PVE = 6000;
	
	/// <summary>
	/// 1000 is exactly 5000 below CMD_PUSH_ENTER_PVE (6000); the battle-end pair 6001/1001 below
	/// follows the same gap.
	/// </summary>
	public const int CMD_BACK_ENTER_PVE = 1000;
	
	public const int CMD_PUSH_BATTLE_END = 6001;
	
	public const int CMD_BACK_BATTLE_END = 1001;
	
	public const int CMD_PUSH_HERO_ARMY_LIST = 15003;
	
	public const int CMD_BACK_PLAYER_INFO = 4;
	
	public const int CMD_PUSH_HERO_EMBATTLE = 6002;
	public const int CMD_PUSH_ARMY_EMBATTLE = 6003;
	
	public const int CMD_PUSH_PARTNER_EMBATTLE = 6004;

	public const int CMD_PUSH_CAPTAIN_EMBATTLE = 6005;
	
	public const int CMD_PUSH_HERO_UP_QUALITY = 6101;
	public const int CMD_PUSH_HERO_UP_STAR = 6102;
	public const int CMD_PUSH_CALL_HERO = 6103;
	
	public const int CMD_PUSH_ARMY_ACTIVATE = 6201;
	public const int CMD_PUSH_ARMY_BREAK = 6202;
	
	public const int CMD_BACK_HERO_UPDATE = 1104;
	
	public const int CMD_BACK_HEROS_UPDATE = 1105;
	public const int CMD_PUSH_HERO_UP_SKILL = 6106;
	
	/// <summary>
	/// 6106 and 1106 keep the 5000 gap, but CMD_BACK_HERO_UPDATE (1104) and CMD_BACK_HEROS_UPDATE
	/// (1105) have no PUSH id 6104 or 6105 beside them.
	/// </summary>
	public const int CMD_BACK_HERO_UP_SKILL = 1106;
	
	public const int CMD_BACK_HERO_LEVEL_UP = 1107;
	
	public const int CMD_PUSH_GET_SKILL_POINT = 5007;
	
	public const int CMD_BACK_GET_SKILL_POINT = 7;
	
	public const int CMD_PUSH_BUY_SKILL_POINT = 5016;
	
	public const int CMD_PUSH_ACTIVE_INFO = 7001;
	/// <summary>
	/// In this block the gap is 4999, not 5000: 7001 pairs with 2002 and 7002 with 2003, and the
	/// super-active ids 7003/7004 below pair with 2004/2005 the same way.
	/// </summary>
	public const int CMD_BACK_ACTIVE_INFO = 2002;
	public const int CMD_PUSH_GET_ACTIVE_AWARD = 7002;
	public const int CMD_BACK_ACTIVE_AWARD = 2003;
	
	public const int G_GET_SUPER_ACTIVE_INFO = 7003;
	public const int G_GET_SUPER_ACTIVE_AWARD = 7004;
	public const int C_GET_SUPER_ACTIVE_INFO = 2004;
	public const int C_GET_SUPER_ACTIVE_AWARD = 2005;

	public const int CMD_PUSH_HERO_UP_LEVEL = 6107;
	
	public const int CMD_PUSH_USE_ITEM = 6300;
	
	public const int CMD_BACK_REFRESH_ITEM = 1301;
	
	public const int CMD_PUSH_SELL_ITEM = 6302;
	
	public const int CMD_BACK_UPDATE_PLAYER_MONEY = 9;
	
	public const int CMD_BACK_UPDATE_PLAYER_BATTLEPOW = 25;
	
	public const int CMD_BACK_UPDATE_PLAYER_ENERGY = 10;
	
	public const int CMD_PUSH_STORE_BUY = 8000;
	
	/// <summary>
	/// Store ids 8000 through 8004 line up with 3000 through 3004 at a gap of 5000, with
	/// CMD_BACK_STORE_INFO taking 3004 for CMD_PUSH_STORE_GET_INFO.
	/// </summary>
	public const int CMD_BACK_STORE_BUY = 3000;

	public const int CMD_PUSH_STORE_GET_FREE_TIME = 8001;
	
	public const int CMD_PUSH_STORE_LOTTERY = 8002;
	
	public const int CMD_PUSH_STORE_TEN_LOTTERY = 8003;

	public const int CMD_BACK_STORE_FREE_TIME = 3001;
	
	public const int CMD_BACK_STORE_REWARD = 3002;
	
	public const int CMD_BACK_STORE_TEN_REWARD = 3003;
	
	public const int CMD_PUSH_STORE_GET_INFO = 8004;
	
	public const int G_BUY_VIP_SHOP = 8005;
	
	public const int G_VIP_LOTTERY = 8006;
	
	/// <summary>
	/// 3005 sits 5001 below G_VIP_LOTTERY (8006), because 3004 already belongs to
	/// CMD_BACK_STORE_INFO.
	/// </summary>
	public const int C_VIP_LOTTERY = 3005;
	
	public const int CMD_BACK_STORE_INFO = 3004;
	
	
	public const int CMD_BACK_ARMYS_INFO_UPDATE = 1203;
	
	public const int CMD_BACK_UPDATE_PLAYER_DIAMOND = 11;
	
	public const int CMD_BACK_UPDATE_PLAYER_EXP = 12;
	
	public const int CMD_PUSH_PLAYER_GOLD_EXCHANGE = 5009;
	
	public const int CMD_PUSH_PLAYER_BUY_ENERGY = 5010;
	
	public const int CMD_BACK_EQUIP_UPDATE = 1400;
	
	public const int CMD_PUSH_ARMY_TRAIN_STATUS = 6208;
	
	/// <summary>
	/// A single G_ id, 8106, sits beside three C_ ids, 1406, 1407 and 1408, so one-to-one pairing
	/// does not hold for this group.
	/// </summary>
	public const int G_GODEQUIP_OPERATE = 8106;
	
	public const int C_GODEQUIP_STAR = 1406;
	public const int C_GODEQUIP_STAGE = 1407;
	public const int C_GODEQUIP_RESOLVE = 1408;
	
	public const int C_ESSENCE_ADD = 36;
	
	public const int G_BUY_DISCOUNT = 8007;
	public const int G_REFRESH_DISCOUNT = 8008;
	
	public const int C_DISCOUNT_STORE_BUY = 3006;
	
	
	public const int G_BUY_INSTANT_DISCOUNT = 8009;
	public const int G_REFRESH_INSTANT = 8010;
	public const int C_INSTANT_DISCOUNT_STORE = 3007; 
	/// <summary>
	/// Two C_ ids, 3008 and 3009, both carry refresh in their names next to the one
	/// G_REFRESH_INSTANT (8010); keep them apart by exact name.
	/// </summary>
	public const int C_INSTANT_DISCOUNT_REFRESH = 3008;
	
	public const int C_INSTANT_REFRESH = 3009;
	
	//天梯赛

	public const int CMD_BACK_LADDER_APPLY = 1500;
	
	public const int CMD_BACK_LADDER_ENTER = 1501;
	
	public const int CMD_BACK_LADDER_MATCHING = 1502;

	public const int CMD_BACK_LADDER_READY = 1503;

	public const int CMD_PUSH_LADDER_APPLY = 6500;
	
	/// <summary>
	/// Battle-time PUSH ids in the 11000s pair with BACK ids in the 1500s at no single gap, for
	/// example 11100 with 1550 and 11102 with 1551.
	/// </summary>
	public const int CMD_PUSH_TIANTI_ENTER = 11001;
	
	public const int CMD_PUSH_LADDER_READY = 11002;
	
	public const int CMD_PUSH_LADDER_GET_INFO = 6501;
	
	public const int CMD_BACK_LADDER_GET_INFO = 1504;

	public const int CMD_PUSH_SYNC_MOVE = 11100;
	
	public const int CMD_BACK_SYNC_MOVE = 1550;
	
	public const int CMD_BACK_SYNC_POINT = 1552;
	
	public const int CMD_BACK_SYNV_POSTION = 1555;

	public const int CMD_PUSH_CONFIRM_CALL_ARMY = 11106;
	
	public const int CMD_BACK_QUIT_BATTLE = 1556;

	public const int CMD_BACK_WRONG_ATTACK = 1557;
	
	public const int CMD_BACK_BUFF_DEATH = 1561;
	
	public const int CMD_BACK_OTC_HURT = 1562;
	
	public const int CMD_BACK_SYNC_FIGHT_STATE = 1708;
	
	public const int CMD_BACK_RESP_PLAYER_FIGHT_OBJECT_INFO = 1709;
	
	public const int CMD_PUSH_REQ_PLAYER_FIGHT_OBJECT_IFNO = 11108;
	
	public const int CMD_PUSH_MOVE_POINT = 11101;
	
	public const int CMD_PUSH_CAPITULATE_LADDER = 11004;
	
	public const int CMD_PUSH_LADDER_RELINE = 11005;
	
	public const int CMD_BACK_LADDER_RELINE = 1511;

	/// <summary>
	/// Although named BACK, 5000 lies among the numbers that many PUSH ids use (5002, 5007, 5027),
	/// so classify an id by its name or by lookup, not by numeric range.
	/// </summary>
	public const int CMD_BACK_ERROR = 5000;
	
	public const int CMD_PUSH_FIVE_CHANGE_GOLD = 5013;
	
	public const int CMD_PUSH_SYNC_ATTACK = 11102;
	
	public const int CMD_BACK_SYNC_ATTACK = 1551;
	
	//签到 

	public const int CMD_PUSH_PLAYER_SIGN_INFO = 5011;

	public const int CMD_PUSH_PLAYER_SIGN = 5012;

	public const int CMD_BACK_PLAYER_SIGN_INFO = 15;
	/// <summary>
	/// Alias of CMD_BACK_PLAYER_SIGN_INFO, so both names read 15; the sign-result alias below does
	/// the same for 16.
	/// </summary>
	public const int CMD_BACK_GAME_SIGN_INFO = CMD_BACK_PLAYER_SIGN_INFO;
	
	public const int CMD_BACK_PLAYER_SIGN = 16;
	public const int CMD_BACK_GAME_SIGN_RESULT = CMD_BACK_PLAYER_SIGN;
	//end 
	
	public const int CMD_BACK_LADDER_SETTLE = 1505;
	
	public const int CMD_BACK_CANCEL_APPLY = 1506;
	
	public const int CMD_PUSH_CANCEL_APPLY = 6502;
	
	public const int CMD_BACK_HERO_NEXT_STAR = 1108;
	
	public const int CMD_BACK_HERO_NEXT_QUALITY = 1109;
	
	public const int CMD_PUSH_HERO_NEXT_STAR = 6108;
	/// <summary>
	/// 6108/1108 and 6109/1109 keep the 5000 gap, matching the next-star and next-quality pair by
	/// name.
	/// </summary>
	public const int CMD_PUSH_HERO_NEXT_QUALITY = 6109;
	
	public const int CMD_BACK_EQUIP_STONE = 1403;
	
	public const int CMD_PUSH_EQUIP_SELL = 8100;
	
	public const int CMD_PUSH_EQUIP_STRONG = 8101;
	
	/// <summary>
	/// 1402 is far from the 5000 gap to CMD_PUSH_EQUIP_STRONG (8101 minus 1402 is 6699); equipment
	/// ids pair only by name.
	/// </summary>
	public const int CMD_BACK_EQUIP_STRONG = 1402;
	
	public const int CMD_PUSH_EQUIP_WEAR = 8102;
	
	public const int CMD_PUSH_EQUIP_ONEKEY_WEAR = 8104;
	
	public const int CMD_PUSH_EQUIPE_ONEKEY_UNLOAD = 8105;
	
	public const int CMD_PUSH_LADDER_RANK = 6508;
	
	public const int CMD_BACK_LADDER_RANK = 1508;
	
	public const int CMD_PUSH_EQUIP_UNLOAD = 8103;
	
	public const int CMD_BACK_EQUIP_UNLOAD = 1405;
	
	public const int CMD_BACK_LADDER_READYFIGHT = 1509;
	
	/// <summary>
	/// A separate value from CMD_BACK_LADDER_READYFIGHT (1509) even though the two names differ
	/// only by an underscore; match names exactly when dispatching.
	/// </summary>
	public const int CMD_BACK_LADDER_READY_FIGHT = 1507;
	
	public const int CMD_BACK_LADDER_START_FIGHT = 1510;
	
	public const int CMD_PUSH_LADDER_READY_FIGHT = 11007;

	public const int CMD_PUSH_LADDER_RELINE_FIGHT = 11006;
	
	//邮件
	
	public const int CMD_BACK_MAIL_SEND_MAIL = 3100;

	public const int CMD_BACK_MAIL_READ_MAIL = 3101;
	
	public const int CMD_BACK_RECEIE_ATTACHMENT = 3102;
	
	public const int CMD_BACK_MAIL_DELETE_MAIL = 3103;
	
	/// <summary>
	/// Mail PUSH ids 8200 through 8203 pair with BACK ids 3101 through 3104 at a gap of 5099, since
	/// 3100 is CMD_BACK_MAIL_SEND_MAIL, which has no PUSH partner.
	/// </summary>
	public const int CMD_PUSH_MAIL_READ_MAIL = 8200;
	
	public const int CMD_PUSH_MAIL_RECEIE_ATTACHMENT = 8201;

	public const int CMD_PUSH_MAIL_DELETE = 8202;
	
	public const int CMD_PUSH_MAIL_READ_ALL = 8203;
	
	public const int CMD_BACK_MAIL_READ_ALL = 3104;
	//end
	
	////////////////副本///////////////////////
	
	public const int CMD_PUSH_SINGLE_INSTANCE_SWEEP = 6006;
	
	public const int CMD_BACK_SINGLE_INSTANCE_SWEEP = 1006;
	
	public const int CMD_PUSH_BUY_SWEEP_TIMES = 5015;
	
	public const int CMD_BACK_BUY_SWEEP_TIMES = 18;
	
	public const int CMD_PUSH_GET_SWEEP_TIMES = 5008;
	
	public const int CMD_BACK_GET_SWEEP_TIMES = 8;
	
	public const int CMD_PUSH_CHAPTER_AWARD_RECEIVE = 6011;
	
	/// <summary>
	/// 6011 pairs with 1008 here, while 6006/1006 and 6007/1007 use the 5000 gap; 1009 and 1010 are
	/// taken by the instance-sweep ids.
	/// </summary>
	public const int CMD_BACK_CHAPTER_AWARD_RECEIVE = 1008;
	
	public const int G_ELITE_INSTANCE_SWEEP = 6012;
	
	public const int G_SWEEP_INSTANCE_CHAPTER = 6013;
	
	public const int C_SWEEP_INSTANCE_CHAPTER = 1010;
	
	/// <summary>
	/// A static int rather than const: it is read from the field at run time, any code can reassign
	/// it, and it cannot appear as a case label in a switch, unlike the const neighbours above.
	/// </summary>
	public static int G_ENTER_CHAPTER = 6014;
	
	/// <summary>
	/// Same static kind as G_ENTER_CHAPTER; the pair 6014/1011 is 5003 apart.
	/// </summary>
	public static int C_ENTER_CHAPTER = 1011;
	//////////副本结束/////////
	
	public const int CMD_PUSH_GATEWAY_HEART_BEAT = 16001;
	
	public const int CMD_BACK_GATEWAY_HEART_BEAT = 101;
	/// <summary>
	/// Alias of CMD_BACK_GATEWAY_HEART_BEAT, so both names read 101, which pairs with the PUSH id
	/// 16001 at no fixed offset.
	/// </summary>
	public const int CMD_BACK_HEART_BEAT = CMD_BACK_GATEWAY_HEART_BEAT;
	
	//挑战副本
	
	public const int CMD_PUSH_BUY_CHALLGE_TIMES = 6007;
	
	public const int CMD_BACK_BUY_CHALLGE_TIMES = 1007;
	
	//end
	
	public const int CMD_PUSH_BUY_VIP_GIFT = 5017;
	
	/// <summary>
	/// 5017 pairs with 19 and the VIP-level sync with 30, so this group does not follow the 5000
	/// gap of 5007/7.
	/// </summary>
	public const int CMD_BACK_BUY_VIP_GIFT = 19;
	
	public const int CMD_BACK_SYN_PLAYER_VIP_LV = 30;
	
	
	
	public const int CMD_PUSH_SUMMON_HELPER = 11104;
	
	/// <summary>
	/// 11104 pairs with 1553, another battle-time pair without a common gap to 11100/1550.
	/// </summary>
	public const int CMD_BACK_SUMMON_HELPER = 1553;
	
	//计培养
	
	public const int CMD_PUSH_ARMY_PRACTICE = 6203;
	
	public const int CMD_PUSH_ARMY_PRACTICE_QUICKEN = 6204;

	public const int CMD_PUSH_ARMY_PRACTICE_INTERRUPT = 6205;
	
	public const int CMD_BACK_ARMY_PRACTICE = 1204;
	
	/// <summary>
	/// Named for the ladder but placed among army-practice ids; its value 1512 falls between
	/// CMD_BACK_LADDER_RELINE (1511) and CMD_BACK_RANK_INFO (1513).
	/// </summary>
	public const int CMD_BACK_LADDER_POSTION = 1512;

	public const int CMD_PUSH_ARMY_PRACTICE_INFO = 6206;
	
	/// <summary>
	/// 6206 pairs with 1205 while 6203 pairs with 1204, so practice ids follow no single offset.
	/// </summary>
	public const int CMD_BACK_ARMYS_PRACTICE_INFO = 1205;
	
	//end
	
	//计进阶
	
	public const int CMD_BACK_SYN_ARMY_TRAIN = 1206;
	
	public const int CMD_BACK_ARMY_TRAIN = 1207;
	
	public const int CMD_PUSH_ARMY_TRAIN = 6207;
	
	//end
	
	public const int CMD_PUSH_CALL_REPLICATION = 11107;
	
	public const int CMD_BACK_CALL_REPLICATION = 1558;
	
	public const int CMD_BACK_SYN_DAILY_DATA = 20;
	////////// OTC 技能 //////////////////
	public const int CMD_BACK_OTC_SKILL = 1110;
	
	public const int CMD_PUSH_OTC_SKILL = 6008;

	public const int CMD_PUSH_Laddy_OTC_SKILL_ATTACK =11105;
	
	/// <summary>
	/// 11105 and 1554 continue the battle-time run alongside 11104/1553 and 11106 just before them.
	/// </summary>
	public const int CMD_BACK_Laddy_OTC_SKILL_ATTACK =1554;
	
	public const int CMD_PUSH_UP_OTC_SKILL = 6110;
	
	public const int CMD_BACK_SYN_OTC_SKILL = 1111;
	public const int CMD_BACK_UP_OTC_SKILL = 1112;
	
	public const int CMD_BACK_OTC_WALL = 1560;
	
	public const int CMD_PUSH_HERO_DOWN = 6009;
	/////////ARENA//////////
	public const int CMD_PUSH_ARENA_GET_INFO = 6600;
	
	/// <summary>
	/// Arena ids 6600, 6601, 6603 and 6604 pair with 1600, 1601, 1603 and 1604 at a gap of 5000.
	/// </summary>
	public const int CMD_BACK_ARENA_INFO = 1600;
	
	public const int CMD_PUSH_ARENA_GET_ENEMY = 6601;
	
	public const int CMD_BACK_ARENA_GET_ENEMY = 1601;
	
	public const int CMD_PUSH_ARENA_RESET_CHALLENGE = 6602;
	
	public const int CMD_PUSH_ARENA_CHALLENGE = 6603;
	
	public const int CMD_BACK_ARENA_CHALLENGE = 1603;
	
	public const int CMD_PUSH_ARENA_RESULT = 6604;
	
	public const int CMD_BACK_ARENA_RESULT = 1604;
	
	public const int CMD_PUSH_BUY_TIME = 6605;
	
	////////ARENA END///////
	
	public const int G_DEF_EMBATTLE = 5028;
	
	/// <summary>
	/// 5028 pairs with 41, a gap of 4987.
	/// </summary>
	public const int C_DEF_EMBATTLE = 41;
	
	/////  任务 /////////////
	
	public const int CMD_PUSH_PLAYER_TASKS = 7000;
	
	/// <summary>
	/// 7000 pairs with 2000 at the 5000 gap, while 2001 and 2006 sit beside it as further BACK ids.
	/// </summary>
	public const int CMD_BACK_PLAYER_TASKS = 2000;
	public const int CMD_BACK_SYN_PLAYER_TASKS = 2001;
	public const int CMD_BACK_PLAYER_REPUTATION = 22;
	
	public const int CMD_BACK_SYN_TASK_CHECK_DATA = 2006;
	
	/// 聊天////
	
	public const int CMD_PUSH_CHAT = 7101;
	
	public const int CMD_BACK_TRANSMIT_CHAT = 2101;
	
	public const int CMD_PUSH_CHAT_INFO = 7102;
	
	public const int CMD_BACK_CHAT_INFO = 2102;
	
	public const int CMD_PUSH_GET_CHAT_INFO = 7103;
	
	public const int CMD_PUSH_READ_CHAT_INFO = 7104;
	
	public const int CMD_BACK_GET_CHAT_INFO = 2103;
	
	public const int G_GET_WORLD_CHAT_INFO = 7106;
	
	/// <summary>
	/// 7106 pairs with 2107, a gap of 4999, while the chat ids above pair 7101/2101 and 7102/2102
	/// at 5000.
	/// </summary>
	public const int C_GET_WORLD_CHAT_INFO = 2107;
	
	public const int CMD_PUSH_COPTER_GET_INFO = 6650;
	/// <summary>
	/// Copter ids 6650 through 6653 pair with 1650 through 1653 at a gap of 5000.
	/// </summary>
	public const int CMD_BACK_COPTER_GET_INFO = 1650;

	public const int CMD_PUSH_COPTER_UNAGSIGN_ATTRIBUTE = 6651;
	public const int CMD_BACK_COPTER_UNAGSIGN_ATTRIBUTE = 1651;

	public const int CMD_PUSH_COPTER_MOPUP = 6652;
	public const int CMD_BACK_COPTER_MOPUP = 1652;

	public const int CMD_PUSH_COPTER_RANK = 6655;
	public const int CMD_PUSH_COPTER_SELF = 6656;
	public const int CMD_BACK_COPTER_SELF = 1656;
	
	public const int CMD_PUSH_COPTER_CHALLENGE = 6653;
	public const int CMD_BACK_COPTER_CHALLENGE = 1653;

	public const int CMD_BACK_COPTER_RESULT = 1654;

	/// <summary>
	/// Same number, 6655, as CMD_PUSH_COPTER_RANK; code keyed by the number cannot tell the two
	/// names apart, and one switch cannot list both as case labels.
	/// </summary>
	public const int CMD_PUSH_COPTER_RANK_ADDATTR = 6655;
	public const int CMD_BACK_COPTER_RANK_ADDATTR = 1655;

	public const int CMD_PUSH_COPTER_SETTEL = 6654;

	public const int CMD_BACK_INSTANCE_SWEEP = 1009;
	
	/// <summary>
	/// Same 6656 as CMD_PUSH_COPTER_SELF, so both names reach whatever is registered for 6656.
	/// </summary>
	public const int G_COPTER_RESET_COPTER = 6656;
	/// <summary>
	/// Same 1656 as CMD_BACK_COPTER_SELF; a receiver keyed by number handles both names as one
	/// command.
	/// </summary>
	public const int C_COPTER_RESET_COPTER = 1656;
	
	public const int CMD_PUSH_APPLY_FRIEND = 7150;
	public const int CMD_PUSH_AGREE_FRIEND_APPLY = 7151;
	public const int CMD_PUSH_PRESENT_FRIEND_ENERGY = 7152;
	public const int CMD_PUSH_GET_PRESENT_ENERGY = 7153;
	
	/// <summary>
	/// Friend ids 7150 through 7155 pair with 2150 through 2155 at the 5000 gap.
	/// </summary>
	public const int CMD_BACK_C_APPLY_FRIEND = 2150;
	public const int CMD_BACK_C_AGREE_FRIEND_APPLY = 2151;
	public const int CMD_BACK_C_PRESENT_FRIEND_ENERGY = 2152;
	public const int CMD_BACK_C_GET_PRESENT_ENERGY = 2153;
	
	public const int CMD_PUSH_SEARCH_FRIEND = 7154;
	
	public const int CMD_BACK_SEARCH_FRIEND = 2154;
	
	public const int CMD_PUSH_DELETE_FRIEND = 7155;
	
	public const int CMD_BACK_DELETE_FRIEND = 2155;
	
	public const int CMD_BACK_SYN_FRIEND_INFO = 2156;
	
	public const int CMD_PUSH_SEND_FRIEND_MAIL = 7156;
	
	public const int CMD_PUSH_RECRUIT_FRIEND = 7157;
	
	/// <summary>
	/// After 7155 the 5000 gap stops: 7157 goes with 2159, 7158 with 2158, 7159 with 2160 and 7160
	/// with 2161.
	/// </summary>
	public const int CMD_BACK_RECRUIT_FRIEND = 2159;

	public const int CMD_PUSH_GET_RECRUIT_AWARD = 7158;

	public const int CMD_BACK_GET_RECRUIT_AWARD = 2158;
	
	public const int CMD_BACK_EMPTY_MONTH_RECRUIT_DATA = 27;
	
	public const int CMD_BACK_SHOW_FRIEND_INFO = 2161;
	
	public const int CMD_PUSH_SHOW_FRIEND_INFO = 7160;
	
	public const int CMD_PUSH_RECOMMEND_FRIEND = 7159;
	
	public const int CMD_BACK_RECOMMEND_FRIEND = 2160;
	
	/////////////公告 
	
	public const int CMD_BACK_GET_NOTICE_INFO = 103;
	
	public const int CMD_PUSH_GET_NOTICE_INFO = 5103;
	
	
	/////////////活动
	
	public const int CMD_PUSH_GETACTIVITY_INFO = 5106;
	
	public const int CMD_BACK_GETACTIVITY_INFO = 106;
	
	
	//7天活动
	public const int CMD_PUSH_SEVEN_ACTIVITY_INFO = 5107;
	
	public const int CMD_PUSH_SEVEN_AVTIVITY_AWARD = 5108;
	
	//在线活动
	public const int CMD_PUSH_ONLINE_ACTIVITY_INFO = 5109;
	
	//翻牌活动
	public const int CMD_PUSH_ROULETTE_ACTIVITY_INFO = 5110;
	public const int CMD_PUSH_ROULRTTE_ACTIVITY_RESULT = 5111;
	
	public const int CMD_BACK_SEVEN_ACTIVITY_INFO = 107;
	
	public const int CMD_BACK_SEVEN_ACTIVITY_RESULT = 108;
	
	public const int CMD_BACK_ONLINE_ACTIVITY_SHOW = 109;
	
	public const int CMD_BACK_ONLINE_ACTIVITY_RESULT = 110;
	
	/// <summary>
	/// 5110 goes with 111 and 5111 with 112, since 110 already belongs to
	/// CMD_BACK_ONLINE_ACTIVITY_RESULT; earlier activity pairs such as 5107/107 kept the 5000 gap.
	/// </summary>
	public const int CMD_BACK_ROULETTE_ACTIVITY_INFO = 111;
	
	public const int CMD_BACK_TOULETTE_ACTIVITY_RESULT = 112;
	
	//返利活动
	public const int CMD_PUSH_REBATE_ACTIVITY_INFO = 5117;
	public const int CMD_BACK_REBATE_ACTIVITY_INFO = 117;
	public const int CMD_BACK_REBATE_RESULT_MESSAGE = 119;
	
	//永久投资和基金活动
	public const int CMD_PUSH_SAVE_ACTIVITY = 5112;
	public const int CMD_PUSH_SAVE_ACTIVITY_BUY = 5113;
	public const int CMD_PUSH_FUND_GET_INFO = 5114;
	public const int CMD_PUSH_FUND_BUY = 5115;
	public const int CMD_PUSH_FUN_REWARD = 5116;
	
	/// <summary>
	/// Save and fund PUSH ids 5112 through 5116 line up with BACK ids 113 through 116, a gap of
	/// 4999 for 5112/113.
	/// </summary>
	public const int CMD_BACK_SAVE_ACTIVITY_INOF = 113;
	public const int CMD_BACK_SAVE_ACTIVITY_RESULT = 114;
	public const int CMD_BACK_FUN_ACTIVITY_DATA_RESULT = 115;
	public const int CMD_BACK_FUN_ACTIVITY_BUY = 116;
	
	// 9.26 功能优化
	public const int CMD_PUSH_ACTIVITY_MARK = 5118;
	public const int CMD_BACK_ACTIVITY_MARK = 120;
	
	public const int CMD_PUSH_CIRCULATION_ACTIVITY = 5123;
	
	public const int G_SOUL_STONE_EXCHANGE = 5124;
	
	public const int CMD_BACK_SYN_PLAYER_ACTIVITY = 130;
	
	// 9.30 
	public const int CMD_PUSH_DAILY_RECHARGE_SHOW = 5119;
	public const int CMD_PUSH_DAILY_RECHARGE_AWARD = 5120;
	
	public const int CMD_BACK_DAILY_RECHARGE_AWARD = 122;
	
	public const int C_SEVEN_CHALLENGE_AWARD = 123;
	public const int G_SEVEN_CHALLENGE_AWARD = 5121;
	
	public const int G_SEVEN_CHALLENGE_GOODS = 5125;
	public const int C_SEVEN_CHALLENGE_GOODS = 124;
	
	public const int CMD_BACK_SEVEN_RECHARGE_ACTIVITY = 138;
	public const int CMD_PUSH_SEVEN_RECHARGE_ACTIVITY = 5130;
	
	public const int CMD_BACK_DAILY_HALF_ACTIVITY = 139;
	public const int CMD_PUSH_DAILY_HALF_ACTIVITY = 5131;
	
	public const int CMD_PUSH_AWARD = 5126;
	public const int CMD_BACK_AWARD = 125;
	
	public const int PUSH_GETOPEN_ACTIVITY = 5100;
	public const int PUSH_BASEDATA_ACTIVITY = 5101;
	public const int PUSH_OPENDATA_ACTIVITY = 5102;
	
	/// <summary>
	/// The three PUSH ids 5100, 5101 and 5102 line up in order with 131, 132 and 133, a gap of
	/// 4969.
	/// </summary>
	public const int BACK_GETOPEN_ACTIVITY = 131;
	public const int BACK_BASEDATA_ACTIVITY = 132;
	public const int BACK_OPENDATA_ACTIVITY = 133;
	
	public const int PUSH_MONEY_TREE_ACTIVITY = 5127;
	public const int BACK_MONEY_TREE_ACTIVITY = 134;
	
	public const int PUSH_TREASURE_HOUSE_ACTIVITY = 5128;
	public const int BACK_TREASURE_HOUSE_ACTIVITY = 135;
    
    // 血瓶
    public const int CMD_PUSH_RESTORE_ENEGY = 5104;
    public const int CMD_BACK_RESTORE_ENEGY = 104;
    
    //头像修改
    public const int CMD_BACK_UPDATE_HEAD_ICON = 26;
    public const int CMD_PUSH_UPDATE_HEAD_ICON = 5105;
    
    // 物品合成
    public const int CMD_PUSH_COMPOUND_ITEM = 6303;
    /// <summary>
    /// 6303 and 1303 keep the 5000 gap; the 1300s also hold CMD_BACK_REFRESH_ITEM (1301) and
    /// C_ITEM_SYNTHITIC (1304).
    /// </summary>
    public const int CMD_BACK_SHOW_iTEM = 1303;
    
    // 新手引导过程
    public const int CMD_PUSH_RECORD_NOVICE_PROCESS = 5019;
    
    // 设置副本引导开启
    public const int CMD_PUSH_INSTANCE_GUIDE_FLAG = 6010;
    
    // 首冲资格
    public const int C_FALSE_FIRST_CHARGE = 140;
    /// <summary>
    /// Alias of C_FALSE_FIRST_CHARGE, so both read 140, while the G_ id for the same topic is 5132.
    /// </summary>
    public const int CMD_BACK_FALSE_FIRST_CHARGE = C_FALSE_FIRST_CHARGE;
    public const int G_FALSE_FIRST_CHARGE = 5132;
    
    //记录商城收据
    public const int CMD_PUSH_RECORD_STORE_RECEIPT = 5020;   
    public const int CMD_BACK_PLAYER_CHARGE = 29; // 广播充值 
    public const int CMD_PUSH_PLAYER_CHARGE = 5021; //请求充值
    
    //神奇宝库
    public const int CMD_BACK_UPDATE_MAGIC_STORE = 28;
    
    // 挂机
    
    public const int CMD_PUSH_WORLD_TREE_SHOW = 8300;
	public const int CMD_PUSH_WORLD_TREE_UP_LEVEL = 8301;
	public const int CMD_PUSH_WORLD_TREE_BLESS = 8302;
	public const int CMD_PUSH_WORLD_TREE_GAIN = 8303;
	public const int CMD_PUSH_WORLD_TREE_AUTO_GAIN = 8304;
	
	/// <summary>
	/// Five PUSH ids 8300 through 8304 sit beside four BACK ids 3200 through 3203; 8300/3200 are
	/// 5100 apart and 8303/3202 and 8304/3203 are 5101 apart.
	/// </summary>
	public const int CMD_BACK_WORLD_TREE_SHOW = 3200;
	public const int CMD_BACK_WORLD_TREE_OPERATION = 3201;
	public const int CMD_BACK_WORLD_TREE_GAIN = 3202;

	public const int CMD_BACK_WWORLD_TREE_AUTO_GAIN = 3203;

	//同步系统时间
	public const int CMD_PUSH_ATEWAY_SYS_CUR_TIME = 15005;
	public const int CMD_BACK_SYS_CUR_TIME = 105;
	/// <summary>
	/// Alias of CMD_BACK_SYS_CUR_TIME, so both spellings read 105, paired with the PUSH id 15005.
	/// </summary>
	public const int CMD_BACK_SYS_CURR_TIME = CMD_BACK_SYS_CUR_TIME;
	
	public const int CMD_BACK_PLAYER_RES_TIME = 31;
	/// <summary>
	/// Alias of CMD_BACK_PLAYER_RES_TIME, so both read 31.
	/// </summary>
	public const int CMD_BACK_SYN_COUNT_TIME = CMD_BACK_PLAYER_RES_TIME;
	public const int CMD_PUSH_PLAYER_REQ_TIME = 5022;
	
	//金银矿
	public const int CMD_PUSH_GOLD_MINE_SHOW = 8400;
	public const int CMD_PUSH_SILVER_MINE_CAPTURE = 8401;
	public const int CMD_PUSH_INCREASE_MINE_TIME = 8402;
	public const int CMD_PUSH_CAPTURE_MINE_RESULT = 8403;
	public const int CMD_PUSH_CAPTURE_MINE = 8404;
	
	/// <summary>
	/// Mine ids 8400 through 8404 and 3300 through 3304 share a 5100 gap only where the names line
	/// up, such as 8400 with 3300 and 8401 with 3301.
	/// </summary>
	public const int CMD_BACK_GOLD_MINE_SHOW = 3300;
	public const int CMD_BACK_SILVER_MINE_CAPTURE = 3301;
	public const int CMD_BACK_GOLD_MINT_CAPTURE = 3302;
	public const int CMD_BACK_INCREASE_MINT_TIME = 3303;
	public const int CMD_BACK_CAPTURE_MINE_SETTLE = 3304;
	
	public const int CMD_PUSH_REMOVE_GOLD_MINE = 8405;
	
	public const int CMD_BACK_CAPTURE_MINE_SEND = 3305;
	
	//排行榜
	#region 
	/*
	 #返回结果:
              1. #成功 2 #未报名 3 #没有稳健
	*/
	public const int CMD_PUSH_SHOW_SCHEDULE = 8500;
	
	/*
	 #返回结果:
             # 1.#建立成功 2.#没开始 3.#不符合建筑条件
   */
	public const int CMD_PUSH_READY_ARENA_MATCH = 8501;
	
	/*
	 * #返回结果:
             # 1.#成功 2.#没报名 3.#压注过了
   */
	public const int CMD_PUSH_ARENA_MATCH_BET = 8502;
	
	/*
	 #就是比赛的时候点击某个人出现对话框 然后点击后发送即可 广播发送给其他玩家
   */
	public const int CMD_PUSH_MATCH_PLAYER_CHAT = 8503;
	#endregion
	//排行榜
	//保存战报
	public const int CMD_PUSH_SAVE_ARENA_RECORD = 8505;
	//读取战报
	public const int CMD_PUSH_GET_ARENA_RECORD = 8506;
	
	//返回直播时间表
	public const int CMD_BACK_SHOW_SCHEDULE = 1700;
	
	
	#region 
	/*
 	 # 返回报名结果
     # 1. 成功 2.已经报名  3.限制报名时间  4.战贯不足
	*/
	public const int CMD_BACK_READY_ARENA_MATCH = 1701;
	
	/*
 	 * # 1. 保存成功 2.保存时间不对
	*/
	public const int CMD_BACK_ARENA_MATCH_BET = 1702;
	
	/*
		# 返回聊天结果
     # 1.成功 2.没有直播
	*/
	public const int CMD_BACK_MATCH_PLAYER_CHAT = 1703;
	
	
	#endregion
	//获取战报
	public const int CMD_BACK_GET_ARENA_RECORD = 1704;
	/// <summary>
	/// Carries the literal 1704 instead of referring to CMD_BACK_GET_ARENA_RECORD, so the two stay
	/// equal only while both numbers are edited together.
	/// </summary>
	public const int CMD_BACK_GET_ARENA_RECORD1 = 1704;
	public const int CMD_BACK_GET_ARENA_Result = 1705;
	
	//同步压注
	public const int CMD_BACK_SYN_BET_DATA = 1706;
	
	#region 系统公告
	public const int CMD_PUSH_GAME_NOTICE_TITLE_REQ = 8600;
	
	//客户端实际获取数据
	public const int CMD_PUSH_GAME_NOTICE_CONTENT_REQ = 8601;
	
	public const int CMD_PUSH_GAME_NOTICE_READ_REQ = 8602;
	
	/// <summary>
	/// Notice ids 8600 and 8601 pair with 3400 and 3401 at a gap of 5200.
	/// </summary>
	public const int CMD_BACK_GAME_NOTICE_TITLE_SEND = 3400;
	
	public const int CMD_BACK_GAME_NOTICE_CONTENT_SEND = 3401;
	
	public const int CMD_BACK_GAME_NOTICE_SYNC_SEND = 3402;
	#endregion
	//兑换码
	public const int CMD_PUSH_PLAYER_REDEEM_CODE = 5023;
	
	public const int CMD_BACK_PLAYER_REDEEM_CODE = 32;
	/// <summary>
	/// Alias of CMD_BACK_PLAYER_REDEEM_CODE, so both read 32.
	/// </summary>
	public const int CMD_BACK_REDEEM_CODE = CMD_BACK_PLAYER_REDEEM_CODE;
	
	
	//突破预览
	public const int CMD_PUSH_ARMY_NEXT_BREAK = 6209;
	
	public const int CMD_BACK_ARMY_NEXT_BREAK_INFO = 1208;
	
	//挂机产出
	public const int CMD_PUSH_GAME_HANG_UP_SHOW = 8651;
	public const int CMD_PUSH_GAME_HANG_UP_REWARD = 8652;
	public const int CMD_PUSH_GAME_HANG_UP_EXCHANGE = 8653;
	
	/// <summary>
	/// Hang-up ids 8651 through 8653 pair with 3500 through 3502, a gap of 5151.
	/// </summary>
	public const int CMD_BACK_GAME_HANG_UP_SHOW = 3500;
	
	public const int CMD_BACK_GAME_HANG_UP_REWARD = 3501;
	
	public const int CMD_BACK_GAME_HANG_UP_EXCHANGE = 3502;
	
	//宝石
	
	public const int CMD_BACK_GAME_STONE_INLAY = 3600;
	public const int CMD_BACK_GAME_STONE_DOWN = 3601;
	public const int CMD_BACK_GAME_STONE_SYNTHESIS = 3602;
	public const int CMD_BACK_GAME_STONE_SWAP = 3603;
	
	/// <summary>
	/// Stone PUSH ids 8700 through 8703 pair with BACK ids 3600 through 3603 at a gap of 5100.
	/// </summary>
	public const int CMD_PUSH_GAME_STONE_INLAY = 8700;
	public const int CMD_PUSH_GAME_STONE_DOWN = 8701;
	public const int CMD_PUSH_GAME_STONE_SYNTHESIS = 8702;
	public const int CMD_PUSH_GAME_STONE_SWAP = 8703;
	/// <summary>
	/// Same 8701 as CMD_PUSH_GAME_STONE_DOWN, written as its own literal; both names reach one
	/// handler when dispatch is by number.
	/// </summary>
	public const int G_GAME_STONE_DOWN = 8701;
	public static int G_GAME_STONE_ONE_KEY_SYNTHESIintS = 8704;
	//宝石更改名字
	public static int C_GAME_STONE_SYNTHESIS = CMD_BACK_GAME_STONE_SYNTHESIS;
	public static int C_GAME_ONE_KEY_STONE_SYNTHESIS = 3604;
	
   //天赋
    public const int CMD_PUSH_INBORN_SKILL_ACTIVITE = 6111;

    public const int CMD_PUSH_INBORN_SKILL_FORGET = 6112;

    /// <summary>
    /// 6111/1113 and 6112/1114 are 4998 apart, since 1110 through 1112 belong to the OTC skill ids.
    /// </summary>
    public const int CMD_BACK_INBORN_SKILL_ACTIVITE = 1113;

    public const int CMD_BACK_INBORN_SKILL_FORGET = 1114;

    // 公会

    public const int CMD_PUSH_GANG_LIST = 9000;

    public const int CMD_PUSH_GANG_CREATE = 9001;

    public const int CMD_PUSH_GANG_INFO = 9002;

    public const int CMD_PUSH_GANG_MENBER_LIST = 9003;

    public const int CMD_PUSH_GANG_APPLY_LIST = 9004;

    public const int CMD_PUSH_GANG_APPLY = 9005;

    public const int CMD_PUSH_GANG_AGREE = 9006;

    public const int CMD_PUSH_GANG_ALERT_NOTICE = 9007;

    public const int CMD_PUSH_GANG_UP = 9008;

    public const int CMD_PUSH_GANG_SET_JOB = 9009;

    public const int CMD_PUSH_GANG_QUIT = 9010;

    public const int CMD_PUSH_GANG_REMOVE = 9011;

    public const int CMD_PUSH_GANG_SIGN = 9012;

    public const int CMD_PUSH_GANG_CONTRIBUTION = 9013;

    public const int CMD_PUSH_GANG_SHOP_INFO = 9014;

    public const int CMD_PUSH_GANG_SHOP_BUY = 9015;

    public const int CMD_PUSH_GANG_ENVELOPE_LIST = 9016;

    public const int CMD_PUSH_GANG_ENVELOPE_INFO = 9017;

    public const int CMD_PUSH_GANG_ENVELOPE_AWARD = 9018;

    public const int CMD_PUSH_GANG_BOSS_INFO = 9019;

    public const int CMD_PUSH_GANG_BOSS_BATTLE = 9020;

    public const int CMD_PUSH_GANG_BOSS_BATTLE_END = 9021;

    public const int CMD_PUSH_GANG_BOSS_CALL = 9022;

    public const int CMD_PUSH_GANG_RANK = 9023;

    public const int CMD_PUSH_GANG_ENVELOPE_RANK = 9024;
    
    #region 公会聊天
    public const int CMD_PUSH_CHAT_GANG_INFO = 7105;
    public const int G_GANG_CHAT = 9027;
    public const int G_GANG_CHAT_LIST = 9028;
    public const int G_SEND_GANG_CHAT = 9029;
    public const int G_READ_GANG_CHAT = 9030;
    #endregion

    /// <summary>
    /// Guild ids 9000 through 9005 pair with 4000 through 4005 at the 5000 gap; from 9012/4013 on
    /// the gap is 4999, since 4006 and 4007 are sync-only ids.
    /// </summary>
    public const int CMD_BACK_GANG_LSIT = 4000;

    public const int CMD_BACK_GANG_CREATE = 4001;

    public const int CMD_BACK_GANG_INFO = 4002;

    public const int CMD_BACK_GANG_MENBER_LIST = 4003;

    public const int CMD_BACK_GANG_APPLY_LIST = 4004;

    public const int CMD_BACK_GANG_APPLY = 4005;

    public const int CMD_BACK_GANG_SYNC_APPLY_COUNT = 4006;

    public const int CMD_BACK_GANG_SYNC_INFO = 4007;

    public const int CMD_BACK_GANG_UP = 4008;

    public const int CMD_BACK_GANG_SET_JOB = 4009;

    public const int CMD_BACK_GANG_REMOVE_MENBER = 4010;

    public const int CMD_BACK_GANG_UPDATE_MENBER_INFO = 4011;

    public const int CMD_BACK_GANG_SYNCMD_BACK_GANGID = 4012;

    public const int CMD_BACK_GANG_SIGN = 4013;

    public const int CMD_BACK_GANG_CONTRIBUTION = 4014;

    public const int CMD_BACK_GANG_SHOP_INFO = 4015;

    public const int CMD_BACK_GANG_SHOP_BUY = 4016;

    public const int CMD_BACK_GANG_ENVELOPE_LIST = 4017;

    public const int CMD_BACK_GANG_ENVELOPE_INFO = 4018;

    public const int CMD_BACK_GANG_ENVELOPE_AWARD = 4019;

    public const int CMD_BACK_GANG_BOSS_INFO_SYNC = 4020;

    public const int CMD_BACK_GANG_BOSS_BATTLE_END = 4021;

    public const int CMD_BACK_GANG_BOSS_CALL = 4022;

    public const int CMD_BACK_GANG_RANK = 4023;

    public const int CMD_BACK_GANG_BOSS_BATTLE = 4024;

    /// <summary>
    /// 4025 is also the value of C_GANG_CHAT; code keyed by the number receives both names as one
    /// command.
    /// </summary>
    public const int CMD_BACK_GANG_ENVELOPE_RANK = 4025;

	public const int CMD_BACK_GET_GANG_CHAT_INFO = 2104;

	/// <summary>
	/// Same 4025 as CMD_BACK_GANG_ENVELOPE_RANK, so the two cannot be told apart by number alone.
	/// </summary>
	public const int C_GANG_CHAT = 4025;

	public const int C_GANG_CHAT_LIST = 4026;

	public const int C_SEND_GANG_CHAT_INFO = 4027;

	public const int C_SEND_GANG_CHAT = 4028;

	public const int C_READ_GANG_CHAT = 4029;
	

    public const int CMD_PUSH_GAME_HERO_HALOS = 6113;

    public const int CMD_BACK_GAME_HERO_HALOS = 1115;

    public const int C_ITEM_SYNTHITIC = 1304;
    
    #region 遗迹
    public const int G_RELICWAR_lIST    = 9101;
    public const int G_RELICWAR_NODE_INFO   = 9102;
    public const int G_RELICWAR_BATTLE      = 9103;
    public const int G_RELICWAR_BATTLE_END  = 9104;
    public const int G_RELICWAR_EMBATTLE    = 9105;
    public const int G_RELICWAR_CANNEL_OCCUPY = 9106;
    public const int G_RELICWAR_ADD_OCCUPY_TIME = 9107;
    public const int G_RELICWAR_LOTTERY     = 9108;
    public const int G_RELICWAR_EMBATTLE_SURE = 9109;

    public const int C_RELICWAR_LIST        = 4050;
    /// <summary>
    /// Takes 4051, so from 9102/4052 onward each G_RELICWAR id is 5050 above its C_ namesake, while
    /// the list pair 9101/4050 is 5051 apart.
    /// </summary>
    public const int C_SYNC_RELICWAR      = 4051;
    public const int C_RELICWAR_NODE_INFO   = 4052;
    public const int C_RELICWAR_BATTLE      = 4053;
    public const int C_RELICWAR_BATTLE_END  = 4054;
    public const int C_RELICWAR_EMBATTLE    = 4055;
    public const int C_RELICWAR_CANNEL_OCCUPY = 4056;
    public const int C_RELICWAR_ADD_OCCUPY_TIME = 4057;
    public const int C_RELICWAR_LOTTERY     = 4058;
    public const int C_RELICWAR_EMBATTLE_SURE = 4059;
    #endregion

    public const int SYNC_HERO_STATE = 1120;

    public const int SYNC_ARMY_STATE = 1209;
    
    public const int CMD_PUSH_RANK_INFO = 6550;
    public const int CMD_BACK_RANK_INFO = 1513;
    
    //////////////////Gang function////////////////////////
    public const int G_PRACTICE_INFO         = 9024;
    public const int G_PRACTICE              = 9025;
    public const int G_PRACTICE_AWARD        = 9026;

    public const int C_GET_GANG_PRACTICE_INFO    = 2105;
    public const int C_GET_GANG_PRACTICE_AWARD   = 2106;
	
	public const int PUSH_HERO_COLLECTION = 6114; 
	public const int PUSH_HERO_COLLECTION_ACTIVITY = 6115;
	public const int BACK_HERO_COLLECTION = 1121;
	public const int BACK_HERO_COLLECTION_ACTIVITY = 1122;
    
    #region 无底迷宫
    public const int G_FB_APPLY                     = 9150;
    public const int G_FB_GET_APPLY_INFOS           = 9151;
    /// <summary>
    /// This group's ids are 5050 apart, 9150 with 4100 up to 9155 with 4105.
    /// </summary>
    public const int C_FB_APPLY                     = 4100;
    public const int C_FB_GET_APPLY_INFOS           = 4101;
    
    public const int G_FB_GET_BATTLE_DETAIL         = 9152;
    public const int G_FB_GET_RANK_LIST             = 9153;
    public const int C_FB_GET_BATTLE_DETAIL         = 4102;
    public const int C_FB_GET_RANK_LIST             = 4103;
    
    public const int G_FB_GET_SHOP_ITEMS            = 9154;
    public const int G_FB_BUY_SHOP_ITEM             = 9155;
    /// <summary>
    /// Spelled C_BF_, not C_FB_ like its neighbours, so a search for the FB prefix misses this id
    /// and the next one.
    /// </summary>
    public const int C_BF_GET_SHOP_ITEMS            = 4104;
    public const int C_BF_BUY_SHOP_ITEM             = 4105;
    #endregion
    
    //////////////////--End--////////////////////////
    
    public const int G_EXPLORE_INFO                 = 9200;
    public const int G_EXPLORE_NODE_OPEN            = 9201;
    public const int G_EXPLORE_BOX_OPEN             = 9202;
    public const int G_EXPLORE_BATTLE               = 9203;
    public const int G_EXPLORE_BATTLE_END           = 9204;
    public const int G_EXPLORE_ACTION_COST_AWARD    = 9205;
    public const int G_EXPLORE_ACTION_BUY           = 9206;
    public const int G_EXPLORE_HEART_INFO           = 9207;
    public const int G_EXPLORE_HEART_UP_LEVEL       = 9208;
    public const int G_EXPLORE_EVENT_BACK           = 9209;
    public const int G_EXPLORE_ACTION_RECOVERY      = 9210;
    
    /// <summary>
    /// 4209 is 5001 below G_EXPLORE_ACTION_RECOVERY (9210) and exactly 5000 below
    /// G_EXPLORE_EVENT_BACK (9209); pair these two by name, not by arithmetic.
    /// </summary>
    public const int C_EXPLORE_ACTION_REVOVERY      =   4209;
    public const int C_PLAYER_UPDATE_ACTION         = 39;
    public const int C_EXPLORE_INFO                 = 4200;
    public const int C_EXPLORE_NODE_OPEN            = 4201;
    public const int C_EXPLORE_BOX_OPEN             = 4202;
    public const int C_EXPLORE_BATTLE               = 4203;
    public const int C_EXPLORE_BATTLE_END           = 4204;
    public const int C_EXPLORE_ACTION_COST_AWARD    = 4205;
    public const int C_EXPLORE_ACTION_BUY           = 4206;
    public const int C_EXPLORE_HEART_INFO           = 4207;
    public const int C_EXPLORE_HEART_UP_LEVEL       = 4208;
    
    public const int PUSH_SHOW_EMBATTLE             = 6551;
    public const int BACK_SHOW_EMBATTLE             = 1514;
    
    public const int PUSH_TREASURE_HOUSE_LOG_ACTIVITY = 5129;
	
	#region 天梯赛
    public const int CMD_PUSH_GET_LADDER_INFO = 6509;

    /// <summary>
    /// Ladder ids 6509 through 6514 line up with 1515 through 1520 at a constant gap of 4994.
    /// </summary>
    public const int CMD_BACK_GET_LADDER_INFO = 1515;
    

    public const int G_LADDER_BATTLE_DATA = 6510;

    public const int C_LADDER_BATTLE_DATA = 1516;


    public const int G_LADDER_SETTLE_BATTLE = 6511;

    public const int C_LADDER_SETTLE_BATTLE = 1517;


    public const int CMD_PUSH_GET_ENEMY_LIST = 6512;

    public const int CMD_BACK_GET_ENEMY_LIST = 1518;

    public const int CMD_PUSH_GET_CHALLENGE_LOGS = 6513;

    public const int CMD_BACK_GET_CHALLENGE_LOGS = 1519;

    public const int CMD_PUSH_BUY_CHALLENGE_POINT = 6514;

    public const int CMD_BACK_BUY_CHALLENGE_POINT = 1520;
	#endregion
	#region 小偷来袭
    public const int CMD_PUSH_GOBLIN_SEARCH = 9217;
    public const int CMD_PUSH_GOBLIN_BOSS_BATTLE = 9218;
    public const int CMD_PUSH_GOBLIN_SHOP_BUY = 9219;
    /// <summary>
    /// The only static int among the const ids of this group, so it cannot serve as a case label
    /// beside them in one switch.
    /// </summary>
    public static int CMD_PUSH_GOBLIN_LIFE = 9220;
    
    public const int CMD_BACK_GOBLIN_SEARCH = 4217;
    public const int CMD_BACK_GOBLIN_SHOP_BUY = 4219;

    public const int CMD_BACK_GOBLIN_SYNC_SEARCH = 4220;
    public const int CMD_BACK_GOBLIN_SYNC_BOSS = 4221;
    public const int CMD_BACK_GOBLIN_SYNC_SHOP = 4222;
    #endregion
	/// <summary>
	/// From here to the end of the class every field is a static int rather than const: values are
	/// read at run time, any code may reassign them, and switch statements must compare them with
	/// if/else or a run-time lookup.
	/// </summary>
	public static int CMD_PUSH_SUPER_REBATE_ACTIVITY = 5134;
	public static int CMD_BACK_SYSTEM_NOTICE = 2110;
	
	#region 系统重构
    //技能书洗练
    public static int G_SKILL_BOOK_RECAST = 6304;
    //技能书洗练
    public static int C_ITEM_SKILL_BOOK_RECAST = 1305;
    
    // 英雄重生
    public static int G_HERO_REBIRTH = 6116;
    // 英雄重生
    public static int C_HERO_REBIRTH = 1123;
    
    //开宝箱
    public static int G_OPEN_BOX_ACTIVITY = 5135;
    public static int G_OPERATE_ONE_BACKPACK = 5136;
    public static int G_OPERATE_ALL_BACKPACK = 5137;
    
    public static int C_OPEN_BOX_ACTIVITY = 142;
    /// <summary>
    /// One C_ id, 143, sits beside both G_OPERATE_ONE_BACKPACK (5136) and G_OPERATE_ALL_BACKPACK
    /// (5137).
    /// </summary>
    public static int C_OPERATE_BACKPACK = 143;
    
    public static int G_OPEN_BOX_LOG_ACTIVITY = 5142;
    
    public static int G_CHARGE_CONSUME_RANK = 5150;
    /// <summary>
    /// 5150/150 keep the 5000 gap, unlike 5133/141 and 5151/156 nearby.
    /// </summary>
    public static int C_CHARGE_CONSUME_RANK = 150;
    
    // vip 每日福利
    public static int G_VIP_DAILY_WELFARE_ACTIVITY = 5133;
    
    public static int C_VIP_DAILY_WELFARE = 141;
    
    public static int C_NEW_CONSUME_ACTIVITY = 156;
    public static int G_NEW_CONSUME_ACTIVITY = 5151;
    
    public static int G_SHARE_CODE_AWARD = 5029;
    public static int C_SHARE_CODE_AWARD = 160;
    #endregion
    
    #region 终极试炼
    public static int G_TEAM_ROOM_ENTER 		= 9300;
    /// <summary>
    /// Team ids pair at no fixed gap: 9300/4300 and 9301/4301 are 5000 apart, but 9316 goes with
    /// 4309 and 9307 with 4332.
    /// </summary>
    public static int C_TEAM_ROOM_ENTER 		= 4300;
    
    public static int G_TEAM_ROOM_BUY 		= 9307;
    public static int C_TEAM_ROOM_NUM		= 4332;
    
    public static int G_TEAM_BUY				= 9316; 
    public static int C_TEAM_BUY 			= 4309; 
    
    public static int G_TEAM_ROOM_CREATE		= 9301;
    public static int C_TEAM_ROOM_CREATE		= 4301;
    
    public static int G_TEAM_ROOM_LIST		= 9302;
    public static int C_TEAM_ROOM_LIST		= 4302;
    
    /// <summary>
    /// Mixed case in this name differs from the upper-case G_TEAM_ names around it; refer to it
    /// exactly as written.
    /// </summary>
    public static int G_Team_Room_Join		= 9304;
    public static int C_TEAM_ROOM_JOIN		= 4304;
    public static int C_TEAM_ROOM_INFO		= 4331;
    
    public static int G_TEAM_ROOM_QUIT		= 9306;
    public static int C_TEAM_ROOM_STATE		= 4330;
    
    public static int G_TEAM_ROOM_MATCH		= 9314;
    public static int G_TEAM_ROOM_TICK		= 9305;
    
    public static int G_TEAM_ROOM_INVITE_LIST = 9308;
    public static int C_TEAM_ROOM_INVITE_LIST = 4305;
    
    public static int G_TEAM_ROOM_INVITE		= 9309;
    
    public static int G_TEAM_MAP_START		= 9310;
    public static int G_TEAM_MAP_INFO		= 9311;
    public static int C_TEAM_MAP_INFO		= 4334;
    public static int C_TEAM_MAP_MONSTER_INFO = 4335;
    
    public static int C_TEAM_ROOM_INVITE		= 4333;
    
    public static int G_TEAM_BATTLE			= 9312;
    public static int G_TEAM_SETTLE			= 9313;
    
    public static int C_TEAM_BATTLE			= 4306;
    public static int C_TEAM_SETTLE 			= 4307;
    
    public static int G_TEAM_SYNTHESIS		= 9315;
    public static int C_TEAM_SYNTHESIS		= 4308;
    
    /// <summary>
    /// 4997 is a value separate from CMD_BACK_ERROR (5000).
    /// </summary>
    public static int C_TEAM_ERROR 			= 4997;
    #endregion
    public static int G_GET_TEAM_CHAT_INFO = 7107;
	/// <summary>
	/// 7107/2108 repeat the 4999 gap of the world-chat pair 7106/2107.
	/// </summary>
	public static int C_GET_TEAM_CHAT_INFO = 2108;

#region 功能重构
	//灵魂值
	public static int G_GET_SOUL_POINT = 5300;
	public static int G_ACTIVATE_SOUL_MARK = 5301;
	public static int G_CULTURE_SOUL_MARK = 5302;
	
	public static int C_SOUL_POINT_ADD = 146;
	
	/// <summary>
	/// 5300 pairs with 145 while the two soul-mark G_ ids 5301 and 5302 sit beside
	/// C_SOUL_MARK_RESULT (154), and 146 has no G_ partner.
	/// </summary>
	public static int C_GET_SOUL_POINT = 145;
	
	public static int C_SOUL_MARK_RESULT = 154;
	
	//橙卡活动
	public static int G_INDIANA_ACTIVITY = 5138;
	public static int C_INDIANA_ACTIVITY = 144;
	//橙卡刷新
	public static int G_INDIANA_REFURBISH_ACTIVITY = 5143;
	public static int C_INDIANA_REFURBISH_ACTIVITY = 155;
	
	//幸运转盘
	public static int G_CASINO_BASE_DATA = 5141;
	public static int C_CASINO_BASE_DATA = 153;
	
	public static int G_CASINO_CHANGE_ACTIVITY = 5140;
	public static int C_CASINO_CHANGE_ACTIVITY = 152;
	
	/// <summary>
	/// In this stretch 5139 goes with 151, 5140 with 152 and 5141 with 153, while 5138 goes with
	/// 144 and 5143 with 155, so no arithmetic maps a G_ id to its C_ id.
	/// </summary>
	public static int G_BUY_TICKET_ACTIVITY = 5139;
	public static int C_BUY_TICKET_ACTIVITY = 151;
	
	public static int C_SYN_PLAYER_QUALITY_MAX = 42;

#endregion
	// 要链接不同功能每日签到;
	public static int G_DAILY_DRAW_ACTIVITY = 5152;


	//领取不同的每日签到的日历会调用
	public static int G_DAILY_DRAW_AWARD_ACTIVITY = 5153;
	
	//购买周卡之后获得不同的奖励
	public static int G_DAILY_DRAW_OPERATE_ACTIVITY = 5154;

	//链接每日签到的协议
	public static int C_DAILYDRAW_ACTIVITY = 157;

	//领取该日历的奖励
	public static int C_DAILYDRAW_AWARD_ACTIVITY = 158;
	
	//用于购买周卡之后,通知服务器
	public static int C_DAILYDRAW_OPERATE_ACTIVITY = 159;
	
	public static int G_EVALUATION_AWARD = 5030;

	/// <summary>
	/// 5030 pairs with 161, following neither the 5000 gap nor the order of the neighbouring pairs.
	/// </summary>
	public static int C_EVALUATION_AWARD = 161;

}
