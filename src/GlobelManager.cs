/*
 * Central holder of game-wide settings: asset-bundle paths and suffixes, script table names, UI
 * sprite and sound names, colours, timers and numeric limits, read wherever the game needs them.
 * Most values are compile-time constants, but many are public static fields whose values can be
 * changed at run time by any code. It also holds two helpers that keep no state of their own
 * beyond one shared dictionary. Monitor keeps a per-delegate countdown that fires an action on a
 * repeating interval when it is called every frame. GetAttributeType turns a configuration key
 * string into an AttackAttributeType value.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// All members are static or const and are read through the class name. Const values are copied
/// into callers at compile time, so changing one needs those callers rebuilt, while static fields
/// keep whatever value code last assigned.
/// </summary>
public class GlobelManager
{

    /// <summary>
    /// Ends with a slash so a name can be appended directly, e.g. AS_CreatePath + "ui" + CC_Suffix
    /// gives "Assets/StreamingAssets/ui.assetbundle".
    /// </summary>
    public const string AS_CreatePath = "Assets/StreamingAssets/";
    public const string CC_Suffix = ".assetbundle";
    public const string CC_Suffix2 = ".asset";

    public const string AS_XMLScripTableName = "XmlScripTable";
    public const string AS_XMLUpdateTableName = "XmlUpdateScriptTable";

    public const string As_ATLASScripTableName = "AtlasScripTable";

    public const string AS_AUDIOScriptTableName = "AudioScriptTable";

    /// <summary>
    /// The string value is spelled as it stands; any lookup by this table name must use exactly the
    /// same characters.
    /// </summary>
    public const string AS_MODELScriptTableName = "ModelScriptTabel";

    public const string CC_Meta = ".meta";


    public const float WAITTIME = 3f;
    /// <summary>
    /// Unlike the constants around it, this is a mutable static that starts at 0, so its value at
    /// any moment is whatever was last assigned.
    /// </summary>
    public static int MAX_SKILL_POINT = 0;

    public const int NAMELENGTH = 7;
    public const int maxAccountNum = 5;

    public const int uiWatiTimer = 30;
    public const int ChatContentNum = 2;
    public const int RankRefreshTime = 300;

    public const int DEFAULT_MAGIC_NUM = 0;
    public const int RESTORE_MAGIC_TIME = 6;

    public const float SKILL_TIME = 1;

    public const int GO_OUT_ARMY_MAX_NUM = 3;

    public const int FIGHT_ARMY_MAX_NUM = 10;

    public const int ALL_HERO_SKILL_INTERVAL = 5;

    public const int HERO_SKILL_INTERVAL = 1;

    public const int WALL_RANGE = 5;

    #region 弹出框
    public const string CLICK = "changeGbtn";
    public const string UNCLICK = "changeBtn";
    public const float PRESS_SHOW_TIP_TIME = 0.15f;
    public const string GREEN_CLICK = "enSkillBtn";
    public const string BLUE_CLICK = "blueBtn3";
    public const string BLUE_UN_CLICK = "unSkillBtn";
    public const string GOLD_ICON = "common_gold2";
    public const string DIAMOND_ICON_WITHOUT_BG = "common_diamond";
    public const string DIAMOND_ICON = "common_diamond2";
    public const string HONOR_ICON = "common_honor2";
    public const string MAGIC_STONE_ICON = "common_moshi";
    public const string EXP_ICON = "common_exp";
    public const string Essence_ICON = "common_jinghua";
    public const string HunDun_ICON = "common_hundun";
    public const string Vitality_Icon = "common_vitality";
    public const string Ticket_Icon = "common_ticket";
    public const string SoulMark_Icon = "common_soulmark";
    public const string Vip_Icon = "common_vip_icon";
    public const string Energy_Icon = "Common_Energy";
    /// <summary>
    /// The three-argument Color constructor sets alpha to 1. Each channel is divided by 255f to map
    /// 0–255 to 0–1, giving about (0.384, 0.8, 0.004) here; dividing by an int 255 would truncate
    /// every channel but 255/255 to 0.
    /// </summary>
    public static UnityEngine.Color COLOR_GREEN = new UnityEngine.Color(98 / 255f, 204 / 255f, 1 / 255f);
    public static UnityEngine.Color COLOR_GRAY = new UnityEngine.Color(153 / 255f, 153 / 255f, 153 / 255f);


    public static UnityEngine.Color COLOR_YELLOW = new UnityEngine.Color(255 / 255f, 255 / 255f, 2 / 255f);

    /// <summary>
    /// Channels here are written directly as 0–1 floats rather than as byte values over 255.
    /// </summary>
    public static UnityEngine.Color COLOR_BLUE = new UnityEngine.Color(0f, 0.584f, 0.988f);
    public static UnityEngine.Color COLOR_PURPLE = new UnityEngine.Color(255 / 255f, 0 / 255f, 222 / 255f);
    public static UnityEngine.Color COLOR_HEROGRREN = new UnityEngine.Color(0 / 255f, 222 / 255f, 37 / 255f);
    public static UnityEngine.Color COLOR_HEROGRAY = new UnityEngine.Color(114 / 255f, 117 / 255f, 118 / 255f);

    public static UnityEngine.Color COLOR_SERVER_NEW = new UnityEngine.Color(132 / 255f, 255 / 255f, 0 / 255f);
    public static UnityEngine.Color COLOR_SERVER_FULL = new UnityEngine.Color(255 / 255f, 96 / 255f, 0 / 255f);
    /// <summary>
    /// Opaque black, since the omitted alpha defaults to 1.
    /// </summary>
    public static UnityEngine.Color COLOR_SERVER_MAINTENANCE = new UnityEngine.Color(0, 0, 0);
    public static UnityEngine.Color COLOR_LADDER_WIN = new UnityEngine.Color(92 / 255f, 224 / 255f, 79 / 255f);
    public static UnityEngine.Color COLOR_LADDER_LOSE = new UnityEngine.Color(240 / 255f, 74 / 255f, 33 / 255f);
    /// <summary>
    /// Uses the four-argument constructor, so alpha is given explicitly.
    /// </summary>
    public static UnityEngine.Color OUTLINE_COLOR = new Color(0.85f, 0.91f, 0.18f, 1);

    /// <summary>
    /// These are hex RGB codes wrapped in square brackets, held as strings for embedding in text
    /// rather than as Color values.
    /// </summary>
    public static string YELLOWCOLOR = "[FFFF00]";
    public static string BACKCOLOR = "[959595]";
    public static string BULECOLOR = "[00FFFF]";

    /// <summary>
    /// Enemy and player hit colours hold the same RGB values, about (0.941, 0.125, 0.157).
    /// </summary>
    public static UnityEngine.Color FIGHT_EMENY_HIT_COLOR = new UnityEngine.Color(240 / 255f, 32 / 255f, 40 / 255f);
    public static UnityEngine.Color FIGHT_PLAYER_HIT_COLOR = new UnityEngine.Color(240 / 255f, 32 / 255f, 40 / 255f);

    /// <summary>
    /// Level thresholds kept as const, so they are fixed into any code that reads them at compile
    /// time.
    /// </summary>
    public const int battleShopOpenLv = 35;
    public const int oneKeyStoneOpenLv = 22;
    public const int diamondSwapOpenLv = 22;
    public const int recoinBookOpenLv = 4;

    #endregion

    #region 资源路径
    public static string CC_AssetPath = "file://" + Application.streamingAssetsPath + "/"; //资源路径

    public static string CC_AndroidAssetPath = Application.streamingAssetsPath + "/"; //资源路径
    public static string CC_IOSAssetPath = "file://" + Application.dataPath + "/Raw/"; //资源路径
    #endregion

    #region 战斗场景
    public const string DF_CIRCLE = "difang-yuanquan"; //敌方脚底圈
    public const string YF_CIRCLE = "youfang-yuanquan"; //友方脚底圈
    #endregion

    #region 音效
    public const string AUDIO_CLICK = "Anniu";          //通用点击
    public const string AUDIO_UNCLICK = "UnClick";      //禁止点击

    public const string AUDIO_PVPWIN = "Pvpshengli";    //Pvp胜利
    public const string AUDIO_PVPLOSE = "Pvpshibai";    //Pvp失败
    public const string AUDIO_PVEWIN = "Pveshengli";    //Pve胜利
    public const string AUDIO_PVELOSE = "Pveshibai";    //Pve失败
    public const string AUDIO_PVESTAR = "Pvexingxing";   //Pve摧毁要塞和斩首时播放
    public const string AUDIO_SKILLUP = "Jinengshangzhen"; //技能弹出/消失时撞击的音效
    public const string AUDIO_SKILLLVUP = "Jinengshengji"; //技能升级
    public const string AUDIO_LOTTERY = "Choujiang";       //抽卡
    public const string AUDIO_GETREWARD = "Huodewupin";    //获得物品
    public const string AUDIO_WORLDTREE_LVUP = "Shushengji"; //世界树升级
    public const string AUDIO_WORLDTREE_BLESS = "Shuzhufu"; //世界树祝福
    public const string AUDIO_HEROSKILL_LVUP = "Yingxiongjineng"; //英雄技能升级
    public const string AUDIO_STARUP = "Yingxiongshengxing"; //英雄和军团升星
    public const string AUDIO_HEROCALL = "Zhaohuan";  //召唤
    public const string AUDIO_EQUIPSTR = "Zhuangbeiqianghua"; //装备强化
    public const string AUDIO_CLOSE = "Guanbi"; //关闭界面音效
    public const string AUDIO_JINGYAN = "Jingyan"; //同步play1、play2里经验显示的音效
    public const string AUDIO_ZHANDOU = "Zhandou"; //点击战斗音效
    public const string AUDIO_Zhanghao = "Zhanghao"; //点击账号战斗音效

    public const string AUDIO_BAOSHI_XIANGQIAN = "Baoshixiangqian"; //宝石镶嵌
    public const string AUDIO_GUANGHUAN_JIHUO = "Guanghuanjihuo"; //光环卡牌进行激活成功时
    public const string AUDIO_GUANGHUAN_TIHUAN = "Guanghuantihuan"; //光环卡牌进行替换时
    public const string AUDIO_TALENT_SKILL_ACTIVE = "Tianfujineng"; //天赋技能点击激活时

    public const string AUDIO_JUBAOPEN_CIRCLE = "Jubaopen1"; //聚宝盆圈入袋中
    public const string AUDIO_JUBAOPEN_NUM = "Jubaopen2"; //聚宝盆数字出现音效
    public const string AUDIO_KAIQITUBIAO = "Kaiqitubiao";//开启图标出现
    public const string AUDIO_Soudijing = "Soudijing";//搜地精完成
    public const string AUDIO_Dadijing = "Dadijing";//打地精
    public const string AUDIO_Dijingshouji = "Dijingshouji";//地精收集
    public const string AUDIO_Dijingxuanyun = "Dijingxuanyun";//地精出现与消失

    public const string AUDIO_VIPHeroChuXian = "VIPchoujiang1";//VIP卡牌出现的音效
    public const string AUDIO_VIPHeroZhuanDong = "VIPchoujiang2";//VIP卡牌旋转的音效

    public const string AUDIO_GODEQUIPBREAK = "Shenqifenjie";//神器界面  心树突破
    public const string AUDIO_ShenYuanyidong = "Shenyuanyidong";//神远移动
    public const string AUDIO_Shenyuanshijian = "Shenyuanshijian";//神远时间
    public const string AUDIO_Shenyuanxiaoguai = "Shenyuanxiaoguai";//神远小怪
    public const string AUDIO_Shenyuanboss = "Shenyuanboss";//神远boss
    public const string AUDIO_Shenyuanbaoxiang = "Shenyuanbaoxiang";//神远宝箱
    public const string AUDIO_Shenyuanzhixin = "Shenyuanzhixin";//神远战信

    #endregion

    

    #region 界面图片
    public const string RANK_FIRST_ICON = "first";
    public const string RANK_SECOND_ICON = "second";
    public const string RANK_THIRD_ICON = "third";
    #endregion

    #region 游戏时间 
    public static float GameTime = 180; //游戏时间
    public static float LiveTime = 60; //单个角色死亡时间
    public static int FreshTime = 5; //角色移动更新时间
    public static int CopterTipTime = 3;//提示框移动时间
    #endregion

    #region 各种上限
    public static int MAX_INLINE_HERO_NUM = 3; //战斗上阵英雄上限
    public static int MAX_INLINE_ARMY_NUM = 3; //战斗上阵军团上限
    public static int MAX_OTCSKILL_NUM = 4; //主动技能上限
    public static float MAX_SKILL_REPLY_TIME = 900; //最大技能回复时长
    public static int MAX_PLAYER_ENARGY_TIME = 360; //最大体力恢复时长
    public static float AUTO_FIGHT_TIME = 5; //自动战时间
    /// <summary>
    /// Half of a 1920×1080 reference size, so 960 and 540 are the centre offsets along each axis.
    /// </summary>
    public static float HALF_SCREEN_WIDTH = 960;
    public static float HALF_SCREEN_HEIGHT = 540;
    public static float ChangeZPostion = -4; //角色存活时Z轴的高度设置
    public static int CHAPTERINDEX = 0; //战斗章节中间值
    public static int HERO_COUNT = 18; //英雄数量
    public static int ARMY_COUNT = 11; //军团数量
    public static float skillIntervalTime = 2f; //攻击间隔时间
    public static int CHAPTER_STAR = 30;    //一章节的最大星数
    public static int LADDER_MATCH_MAX_TIME = 180; //英雄竞技匹配等待最大时间
    public static int OTC_SKILL_ASSET_COUNT = 16;//主动技能资源
    public static string GAMEVERSION_IOS = "1.0.2.1";//IOS游戏版本
    public static string GAMEVERSION = "1.0.1.1";//游戏版本
    public static float RelicWarPVEGameTime = 65;//PVE游戏时间
    #endregion

    #region 各种最大显示量
    public static int MAX_RACE_NUM = 5;      // 军团最大种族个数
    public static int MAX_ARMY_STAR_RACE_NUM = 5; // 军团最大星级个数
    public static int MAX_ARMY_Max_NUM = 9; // 军团最大个数
    public static int MAX_ARMY_INSTAR_NUM = 9; //军团星级 最大数 也是 英雄技能星级的 最大数
    public static int MAX_ARMY_BREAK_LV = 10;    //军团 最大突破  级数
    public static int MAX_STAR_NUM = 5;      //宝石  最大星级
    public static int MAX_HERO_SKILL_NUM = 2; //英雄技能最大数
    public static int MAX_HERO_TALENT_SKILL_NUM = 3; //英雄天赋技能最大数
    public static int MAX_ARMY_SKILL_NUM = 0; //军团技能最大数
    public static int MAX_ARMY_NEED_CARD_NUM = 1; // 军团升星最大需要 军团卡片数量 
    public static int MAX_HERO_STAR_UP_NUM = 5;  // 英雄升星最大需要 英雄卡片数量
    public static int MAX_LV = 60; // 玩家初始最大Lv
    public static int MAX_EQUIP_STRENGTHEN_LV_BASE = 2; //装备强化 最大数据增量
    public static int MAX_QUALITY_NUM = 7; //装备品质 最大数 也是 英雄最大天赋技能数
    public static int MAX_EQUIP_NUM = 6;   //装备部位数
    public static int MAX_EQUIP_MOSAIC = 3; //装备最大可镶嵌数
    public static int MAX_ITEM_NUM = 7; //物品最大品质
    public static float PARRY_RESULT_PARAM = 0.6f; //格当结果系数
    public static int VIP_GIFT_REWARD_INIT_NUM = 5; //VIP礼包
    public static int VIP_PREROGATIVE_INIT_NUM = 6; //VIP特权
    public static int Arena_MAX_CHALLENGE_NUM = 10; //为恢复的竞技场挑战次数
    /// <summary>
    /// 1200 seconds is 20 minutes per restored challenge.
    /// </summary>
    public static int Arena_CHALLENGE_RESTORE_TIME = 1200; //每一次竞技场恢复时间，单位 s
    /// <summary>
    /// 2400 seconds, that is 40 minutes or two restore intervals.
    /// </summary>
    public static int Arena_CHALLENGE_RESET_TIME = 2400; //重置竞技场时间，单位 s

    /// <summary>
    /// 28800 seconds equals 8 hours.
    /// </summary>
    public static int CHAT_TIMER = 28800; //服务端和客户端相差的运行时间
    public static int CHAT_MAX_NUM = 40; //聊天世界传信最大数量
    public static int CHAT_UNION_MAX_NUM = 40; //联盟频道传信最大数量
    public static float CHAT_FROBITTIMER = 10f; //客户端传信禁止时间
    public static float CHAT_FROBITTIMER2 = 600f; //玩家私聊禁止时间
    public static float FLAY_SPEED = 20F; //文字飞行速度
    public static float ARENA_CHAT_INTERVAL = 2; //世界竞技场
    public static int NAME_LENGTH_MAX = 14; //用户名最大长度
    public static int MAX_FRIEND_CHAT_NUM = 20;//好友传信最大数量
    public static int MAX_UNION_MEMBER_JOB = 9;//联盟成员级别
    public static int MAX_UNION_NOTICE_LENGTH = 100;//联盟公告最大长度
    public static int MAX_UNION_NAME_LENGTH = 14; //联盟名字长度
    public static int MAX_UNION_NAME_CHINESE_LENGTH = 7; //联盟名字中文长度
    public static int MAX_HALOS_LENGTH = 3; //联盟光环数目
    public static int MAX_ACTIVE_NUM = 12; //最大活动数目
    public static int MAX_WELFARE_NUM = 11; //最大福利数目
    public static int MAX_NEWCARNIVAL_NUM = 6;//最大开心大狂欢数目
    public static int MAX_CASINO_NUM = 4; //最大活动聚宝盆数目
    public static int MAX_HEART_NUM = 20;//联盟祈福心数

    /// <summary>
    /// Uniform scale, so all three axes use the same factor; the elite size is larger, at 1.3.
    /// </summary>
    public static Vector3 MODEL_FIGHT_SIZE = new Vector3(1.1f, 1.1f, 1.1f); //模型在editor窗口中设置缩放以后,需要重新设置模型大小
    public static Vector3 MODEL_FIGHT_ELITE_SIZE = new Vector3(1.3f, 1.3f, 1.3f); //模型在editor窗口中设置缩放以后,需要重新设置模型大小
    /// <summary>
    /// A factor of 1.05 makes a model 5% larger on each axis while this scale is applied.
    /// </summary>
    public static float BE_ATTACK_SCALE = 1.05f; //模型被攻击以后会放大的比例

    public static int ZHANSHI_INIT_ID = 517; //战士最小的roleInit
    public static int FASHI_INIT_ID = 537;   //法师最小的roleInit
    public static int MAX_ID_NUM = 20;
    public static int MAX_INSTANCE_CHAPTER_NUM = 21; //远古遗迹章节数目
    public static int TEAM_MAP_INIT_ID = 606; //组队副本最小章节
    public static int TEAM_MAP_END_ID = 630; //组队副本最多章节

    /// <summary>
    /// A point 10000 units out on every axis, far outside any normal view.
    /// </summary>
    public static Vector3 HP_OUT_POSITION = new Vector3(10000, 10000, 10000); //隐藏血条的位置

    #endregion

    public static int LV_LADDER = 40;  //等级大于40才开启竞技

    public static float RED_TIME = 0.2f; //效果标红的间隔时间

    public static float CHECK_TARGET_TIME = 1.1f; //防止英雄死亡重寻的间隔时间


    #region 时间监控函数
    /// <summary>
    /// Shared countdown state for Monitor. Keys are delegates, which compare equal only when they
    /// wrap the same method and target, so a caller must pass an equal delegate each frame to keep
    /// one countdown. The shown code never removes an entry.
    /// </summary>
    public static Dictionary<Action, float> timeMonitorDic = new Dictionary<Action, float>();
    /// <summary>
    /// Runs action once every `second` seconds when called once per frame, using Time.deltaTime as
    /// the elapsed time. Example with second = 3 at 60 fps: the first call stores 3, and each call
    /// subtracts about 0.0167. After about 180 calls the value reaches 0 or below, so the action
    /// runs and 0 is stored. The next call reloads 3 and the cycle repeats. Calling it more than
    /// once in a frame for the same action makes the countdown run faster. If second is 0 or less,
    /// the action runs on every call.
    /// </summary>
    public static void Monitor(float second, Action action)
    {
        // The first call for a delegate seeds its countdown with the full interval.
        if (!timeMonitorDic.ContainsKey(action))
        {
            timeMonitorDic.Add(action, second);
        }
        // A later call with a different second does not change a countdown already running; the
        // new value only applies after the next reload.
        var time = timeMonitorDic[action];
        // A stored 0 means the action fired last time, so the countdown restarts from the full
        // interval before this frame's time is taken off.
        if (time <= 0)
        {
            time = second;
        }
        // Subtracting the frame time is the only way the countdown advances, so it only moves on
        // frames where Monitor is called.
        time -= Time.deltaTime;
        if (time <= 0)
        {
            action();
            // Stores 0 rather than the negative overshoot, so the next call takes the reload
            // branch above; any overshoot is dropped, not carried into the next interval.
            time = 0;
        }
        timeMonitorDic[action] = time;
    }

    #endregion

    /// <summary>
    /// Maps a configuration key to its enum value by exact, case-sensitive string match. Most keys
    /// equal the enum member name, but a few differ, as noted below. A name with no case, including
    /// null, falls through the switch without error and returns the enum's zero value. So an
    /// unknown key cannot be told apart from whichever member has value 0.
    /// </summary>
    public static AttackAttributeType GetAttributeType(string name)
    {

        // new on an enum gives its zero value, which is the fallback result when no case matches.
        AttackAttributeType type = new AttackAttributeType();
        switch (name)
        {
            case "apDefCutHurtPer":
                type = AttackAttributeType.apDefCutHurtPer;
                break;
            case "apRestore":
                type = AttackAttributeType.apRestore;
                break;
            case "unmove":
                type = AttackAttributeType.unmove;
                break;
            case "apMoveSpeed":
                type = AttackAttributeType.apMoveSpeed;
                break;
            case "dispelFriend":
                type = AttackAttributeType.dispelFriend;
                break;
            case "apHitRateCount":
                type = AttackAttributeType.apHitRateCount;
                break;
            case "remainHp":
                type = AttackAttributeType.remainHp;
                break;
            case "apAttackSpeedPer":
                type = AttackAttributeType.apAttackSpeedPer;
                break;
            case "apHitHestore":
                type = AttackAttributeType.apHitHestore;
                break;
            case "attack":
                type = AttackAttributeType.attack;
                break;
            case "immunityMagic":
                type = AttackAttributeType.immunityMagic;
                break;
            case "apReflectHurtPer":
                type = AttackAttributeType.apReflectHurtPer;
                break;
            case "unattact":
                type = AttackAttributeType.unattact;
                break;
            case "apCriticalRateCount":
                type = AttackAttributeType.apCriticalRateCount;
                break;
            case "ignoreDodge":
                type = AttackAttributeType.ignoreDodge;
                break;
            case "god":
                type = AttackAttributeType.god;
                break;
            // The key keeps its "ap" prefix, but the enum member does not.
            case "apResistControl":
                type = AttackAttributeType.resistControl;
                break;
            case "silent":
                type = AttackAttributeType.silent;
                break;
            case "stun":
                type = AttackAttributeType.stun;
                break;
            case "ignorControl":
                type = AttackAttributeType.ignorControl;
                break;
            case "dispelHarmful":
                type = AttackAttributeType.dispelHarmful;
                break;
            case "apAttackPer":
                type = AttackAttributeType.apAttackPer;
                break;
            case "apReduceHurt":
                type = AttackAttributeType.apReduceHurt;
                break;
            case "chaos":
                type = AttackAttributeType.chaos;
                break;
            case "undead":
                type = AttackAttributeType.undead;
                break;
            case "largen":
                type = AttackAttributeType.largen;
                break;
            // The key "sleep" maps to the member named slumber.
            case "sleep":
                type = AttackAttributeType.slumber;
                break;
            case "petrifaction":
                type = AttackAttributeType.petrifaction;
                break;
            case "revive":
                type = AttackAttributeType.revive;
                break;
            case "sheep":
                type = AttackAttributeType.sheep;
                break;
            case "shapeshifting":
                type = AttackAttributeType.shapeshifting;
                break;
            case "apParryRateCount":
                type = AttackAttributeType.apParryRateCount;
                break;
            case "apAssimilateHurt":
                type = AttackAttributeType.apAssimilateHurt;
                break;
            // The key "apAttackDis" maps to attactDis, so the spelling differs between the key and
            // the enum.
            case "apAttackDis":
                type = AttackAttributeType.attactDis;
                break;
            case "repulse":
                type = AttackAttributeType.repulse;
                break;
            case "hyalinize":
                type = AttackAttributeType.hyalinize;
                break;
            // The key has no "is" prefix, but the member isInterimHpMax does.
            case "interimHpMax":
                type = AttackAttributeType.isInterimHpMax;
                break;

        }

        // Returns either the matched member or the zero-value fallback.
        return type;
    }








}
