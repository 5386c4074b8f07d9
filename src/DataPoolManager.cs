/*
 * Plain data holders for game state, nearly all public fields with no behaviour: battle results
 * and rewards, store and lottery offers, ladder and arena records, mail, chat, tasks, friends,
 * guild, world tree, team instances and event boxes. The types share no state, and other code
 * fills and reads them. Several types implement the non-generic IComparable so that a List of them
 * can be put in display order with Sort. Each CompareTo casts its argument to its own type, so a
 * different type throws InvalidCastException and a null argument throws NullReferenceException at
 * its first field read. Only BagItemInfo calls other classes while comparing: it fetches item
 * templates from XMLManager and reads the UIManager state.
 */
using System.Collections.Generic;

/// <summary>
/// CompareTo orders entries by ascending site and nothing else. Two entries on the same site
/// compare equal, and List.Sort is not stable, so such entries may end up in either order.
/// </summary>
public class OtcSkillInfo : System.IComparable
{
    public int site;
    public int skillId;
    public int initSkillId;
    public int heroRank;
    public int heroId;
    public int CompareTo(object right)
    {
        return site.CompareTo(((OtcSkillInfo)right).site);
    }
}

/// <summary>
/// Both lists and openInstance stay null until they are assigned, so readers should check them
/// before looping or dereferencing.
/// </summary>
public class BattleEndInfo
{
    public List<Reward> battleRewardList;
    public int exp;
    public int gold;
    public int result;
    public List<HeroBattleReward> heroRewardList;
    public int challegeTimes;
    public InstacneInfo openInstance;
    public int sweepTimes;
    public int type;
}

/// <summary>
/// Keeps level and experience from before and after the battle next to the gain. The experience
/// totals are long, while addexp is an int.
/// </summary>
public class HeroBattleReward
{
    public long uId;
    public int addexp;
    public int beforeLv;
    public long beforeExp;
    public int nowLv;
    public long nowExp;
}

public class Reward
{
    public int itemId;
    public int num;
    public int type;
}

/// <summary>
/// uId here is an int, unlike the long uId used by FightInfo and HeroBattleReward.
/// </summary>
public class InstacneInfo
{
    public int uId;
    public int id;
    public int challengeTimes;
    public int state;
    public int buyChallengeTimes;
    public int guideFlag;
    public int scoreStar;
}

/// <summary>
/// All three lists start null. ArenaFightInfo has the same three lists but no type field, and adds
/// otcSkillList.
/// </summary>
public class SingleInstanceInfo
{
    public int type;
    public List<HeroFightInfo> heroList;
    public List<ArmyFightInfo> armyList;
    public List<PositionInfo> posList;
}

public class ArmyFightInfo
{
    public FightInfo fightInfo;
    public int playerId;
    public int x;
    public int y;
}

public class HeroFightInfo
{
    public FightInfo fightInfo;
}

public class PositionInfo
{
    public int x;
    public int y;
    public int type;
}

/// <summary>
/// Stat block of one fighter. Id, Lv, life, attact, playerId and the two type fields are ints, uId
/// is long and the remaining stats are floats. skillInfo and inbornSkillInfo are separate lists,
/// and both start null.
/// </summary>
public class FightInfo
{
    public int Id;
    public int Lv;
    public float moveSpeed;
    public int life;
    public int attact;
    public float defCutHurtPer;
    public float arp;
    public float hit;
    public float dodge;
    public float critical;
    public float criticalHurt;
    public float parry;
    public float attackFreq;
    public float tenacity;
    public float restore;
    public float reduceHurt;
    public float hitHestore;
    public float resistControl;
    public float filchLife;
    public float reflectHurt;
    public float assimilateHurt;
    public float attactDis;
    public long uId;
    public int type;
    public int attactType;
    public List<SkillInfo> skillInfo;
    public int playerId;
    public List<SkillInfo> inbornSkillInfo;
}

public class BagItemInfo : System.IComparable
{
    public int uId;
    public int id;
    public int type;
    public int num;
    /// <summary>
    /// A negative result puts this item first. Which rules apply depends on whether a UIManager
    /// instance exists and which panel is showing, so the same bag can sort differently on
    /// different screens. Every path ends at the ascending id tie-break.
    /// </summary>
    public int CompareTo(object right)
    {
        // Both templates are fetched on every comparison before any branch needs them. A sort of n
        // items calls this roughly n log n times.
        T_base_item_Template rightBase = XMLManager.GetBaseItemSDTplt(((BagItemInfo)right).id);
        T_base_item_Template leftBase = XMLManager.GetBaseItemSDTplt(id);
        // With no UIManager instance, only quality and then id decide the order.
        if (null != UIManager.instance)
        {
            // Only these two panels add the gem rules. Every other UI state uses quality and then
            // id.
            if (UIManager.instance.uiState == UIState.UI_EquipPanel
                || UIManager.instance.uiState == UIState.UI_SquadPanel)
            {
                // Stone level only decides when both items have use_type 6. In a mixed pair the gem
                // sorts first, and two non-gems fall to the quality rule in the inner else branch.
                if (6 == leftBase.use_type && 6 == rightBase.use_type)
                {
                    T_base_stone_Template rightStone = XMLManager.GetBaseStone(((BagItemInfo)right).id);
                    T_base_stone_Template leftStone = XMLManager.GetBaseStone(id);
                    if (leftStone.level != rightStone.level)
                    {
                        // The reversed operands give descending level. Left level 3 against right
                        // level 5 returns 5.CompareTo(3) = 1, so the level 5 stone comes first.
                        return rightStone.level.CompareTo(leftStone.level);
                    }
                    else
                    {
                        if (leftBase.quality != rightBase.quality)
                        {
                            // Quality sorts ascending, the opposite direction of the level rule.
                            // Quality 2 against quality 4 returns -1, so the lower-quality stone
                            // comes first.
                            return leftBase.quality.CompareTo(rightBase.quality);
                        }
                    }
                }
                else
                {
                    // This is true only when exactly one of the two items has use_type 6.
                    if ((6 == leftBase.use_type) != (6 == rightBase.use_type))
                    {
                        // With the gem on the left and the non-gem on the right, this is
                        // false.CompareTo(true) = -1. With the items swapped it returns 1.
                        return (6 == rightBase.use_type).CompareTo(6 == leftBase.use_type);
                    }
                    if (leftBase.quality != rightBase.quality)
                    {
                        return leftBase.quality.CompareTo(rightBase.quality);
                    }
                }
            }
            else
            {
                if (leftBase.quality != rightBase.quality)
                {
                    return leftBase.quality.CompareTo(rightBase.quality);
                }
            }
        }
        else
        {
            if (leftBase.quality != rightBase.quality)
            {
                return leftBase.quality.CompareTo(rightBase.quality);
            }
        }

        // Reached whenever the chosen rules tie, including two gems of equal level and equal
        // quality. Ascending id gives distinct items a fixed order.
        return id.CompareTo(((BagItemInfo)right).id);
    }
}

public class DiamondStoreInfo
{
    public int sellType;
    public int sellPrice;
    public int contactId;
}

public class AppleChargeInfo
{
    public string name;
    public string productId;
    public int price;
    public int diamond;
    public string productPic;
    public string productDes;
    public int id;
}

public class GoldStoreInfo
{
    public int sellType;
    public int sellPrice;
    public int contactId;
    public int buyLimit;
    public int reputationNeed;
    public int maxBuyLimit;
}

public class BenefitStoreInfo
{
    public int sellType;
    public int sellPrice;
    public int contactId;
    public int index;
    public long endTime;
}

public class SurpriseStoreInfo
{
    public int sellType;
    public int sellPrice;
    public int contactId;
    public int index;
    public long endTime;
    public bool canBuy;
}

public class NormalLotteryInfo
{
    public int goldPrice;
    public int diamondPrice;
    public float goldFree;
    public float diamondFree;
    public int times;
}

public class TenLotteryInfo
{
    public int goldPrice;
    public int diamondPrice;
}

public class GetItemShowHero
{
    public int herId;
    public int itemId;
    public int itemNum;
    public string itemName;
}

public class PurchaseInfo
{
    public int id;
    public int numberOfDiamond;
    public int needRMB;
    public int extraDiamond;
}

/// <summary>
/// The six list fields start as empty lists, so callers can add to them or loop over them at once.
/// normalLotteryInfo, tenLotteryInfo and lottery start null.
/// </summary>
public class StoreInfo
{
    public List<DiamondStoreInfo> diamondStoreInfoList = new List<DiamondStoreInfo>();
    public List<GoldStoreInfo> goldStoreInfoList = new List<GoldStoreInfo>();
    public List<BenefitStoreInfo> benefitStoreInfoList = new List<BenefitStoreInfo>();
    public List<SurpriseStoreInfo> surpriseStoreInfoList = new List<SurpriseStoreInfo>();
    public bool surpriseOpen;
    public List<PurchaseInfo> purchaseInfoList = new List<PurchaseInfo>();
    public NormalLotteryInfo normalLotteryInfo;
    public TenLotteryInfo tenLotteryInfo;
    public selvavel.proto.message.LotteryInfoMsg lottery;
    public int countDownTime;
    public List<int> buyVipShopList = new List<int>();
}

public class EquipStoneInfo
{
    public int id;
    public int pos;
}

public class EquipInfo : System.IComparable
{
    public int id;
    public int uId;
    public int strengthenLv;
    public int type;
    public int position;
    public int combatPower;
    public int exp;
    public int equipType;
    /// <summary>
    /// Starts as an empty list, so stones can be added without a null check.
    /// </summary>
    public List<EquipStoneInfo> equipStones = new List<EquipStoneInfo>();
    public int quality;
    public enum EquipType { UseEquip = 1 }
    /// <summary>
    /// Best first: quality descending, then strengthenLv descending, then id descending. Two
    /// quality 4 items at strengthen levels 7 and 9 put the level 9 item first. The id tie-break
    /// runs opposite to EquipBaseInfo, which uses ascending id.
    /// </summary>
    public int CompareTo(object right)
    {
        if (((EquipInfo)right).quality != quality)
        {
            return ((EquipInfo)right).quality.CompareTo(quality);
        }
        else
        {
            if (((EquipInfo)right).strengthenLv != strengthenLv)
            {
                return ((EquipInfo)right).strengthenLv.CompareTo(strengthenLv);
            }
            else
            {
                return ((EquipInfo)right).id.CompareTo(id);
            }
        }
        
    }
}

public class EquipBaseInfo : System.IComparable
{
    public T_base_equip_Template equipTemplate;
    /// <summary>
    /// Quality descending through the reversed operands, then template id ascending. Both instances
    /// must have a non-null equipTemplate.
    /// </summary>
    public int CompareTo(object right)
    {
        if(equipTemplate.quality != ((EquipBaseInfo)right).equipTemplate.quality)
        {
            return ((EquipBaseInfo)right).equipTemplate.quality.CompareTo(equipTemplate.quality);
        }
        else
        {
            return equipTemplate.id.CompareTo(((EquipBaseInfo)right).equipTemplate.id);
        }
    }
}

public class SignInfo : System.IComparable
{
    public int id;
    public int itemId;
    public int itemType;
    public int itemQuality;
    public int needVIP;
    public int itemNum;
    public int isSign;

    /// <summary>
    /// Orders by ascending id only.
    /// </summary>
    public int CompareTo(object right)
    {
        return id.CompareTo(((SignInfo)right).id);
    }
}

public class HeroNextStarAttribute
{
    public int life;
    public int attack;
    public int armor;
}

public class HeroNextQualityAttribute
{
    public int life;
    public float armor;
    public int dps;
    public int attackFrequency;
    public float attackDis;
    public int moveSpeed;
}

/// <summary>
/// Movement sync carries only x and z coordinates and no height.
/// </summary>
public class SyncMove
{
    public long uid;
    public float x;
    public float z;
    public long aimid;
    public int increase;
    public int aimPlayerId;
    public int aimSiteId;
    public int siteId;
}

/// <summary>
/// status starts as an empty list. DefSkillPlayerInfo names the health field nowHp instead of hp,
/// and it lacks playerId and siteId.
/// </summary>
public class DefPlayerInfo
{
    public long defId;
    public int defX;
    public int defY;
    public int endX;
    public int endY;
    public int hurt;
    public int duration;
    public int hp;
    public int reflectHurt;
    public int filchLife;
    public List<int> status = new List<int>();
    public int playerId;
    public int siteId;
}

public class DefSkillPlayerInfo
{
    public long defId;
    public int defX;
    public int defY;
    public int endX;
    public int endY;
    public int hurt;
    public int duration;
    public int nowHp;
    public int reflectHurt;
    public int filchLife;
    public List<int> status = new List<int>();
}

public class SyncAttack
{
    public long atcId;
    public int atcX;
    public int atcY;
    public int type;
    public int atcHp;
    public int skillId;
    /// <summary>
    /// Unlike the status lists of the defender records, defList starts null.
    /// </summary>
    public List<DefPlayerInfo> defList;
    public int increase;

    public int playerId;
    public int siteId;
    public long nedDefId;
    public int index;

    public int defPlayerId;
    public int defSiteId;
}


public class SyncLadderResult
{
    public int result = -1;              //-1对战开始 0对战结果 为0时需要弹出对战信息
	public int addReputation;            //声望
	public int addIntegral;              //积分
	public int instanceType;             //战斗类型
	public int awardId;                  //战斗结束后获得的奖励id
	public int winPlayerId;
}

public class LadderData
{
    public int group;                   //组名
    public int rank;                    //排名
    public int score;                   //分数
    public int winNum;                  //胜利次数
    public int loseNum;                 //失败次数
    public int isOpen;                  //是否开放
    public int countDown;               //倒计时
    /// <summary>
    /// Starts null, unlike helperInfo in LadderArmy, which starts as an empty list.
    /// </summary>
    public  List<LadderRecordData> recordList;    //战斗记录（最多10条）
}

public class LadderArmy   //战斗时需要用到此信息
{
    public int helperId;                        //召唤师id
    public int helperPosition;                  //召唤师位置
    public int playerId;
    public int siteId;
    public List<HelperInfo> helperInfo = new List<HelperInfo>();     //小兵信息
}

public class LadderRecordData
{
    public string name;                 //名字
    public int result;                  //胜利或失败  0是胜利，-1失败
    public int fightCapacity;           //战斗力
    public string headImg;              //头像
}

public class LadderRankInfo
{
    public List<LadderRankPlayerInfo> ranks;
	public LadderRankPlayerInfo mRank;
}

public class LadderRankPlayerInfo//天梯排行总览界面 信息
{
	public string name;              //天梯排行玩家名字           
	public int lv;                 //玩家的等级
	public int integral;        //玩家积分   
	public string icon;       //玩家头像id 
	public int id;                //玩家id
}

/// <summary>
/// All three lists start empty, so enemy entries can be added directly.
/// </summary>
public class LadderEnemyInfo
{
    public List<LadderHeroInfo> heroIdList = new List<LadderHeroInfo>(); 
    public List<int> armyIdList = new List<int>();
    public List<EnemyOtcSkillInfo> otcSkillIdList = new List<EnemyOtcSkillInfo>();
}

public class LadderHeroInfo
{
    public int heroId;
    public int battlePow;
    public int position;
}

public class EnemyOtcSkillInfo
{
    public int skillid;  //所有技能都放到这，客户端根据不同的技能id，来判断技能类型
    public int siteId;
}


public class EquipUnloadData
{
    public int uid;
    public int position;
}

public class MailData : System.IComparable
{
    public int mailId;                   //邮件id
    public string theme;              //邮件主题
    public string content;                //邮件内容
    public int haveAttachment;           //是否有附件 0有;1 没有
	public int haveReceiveAttachment;	//是否领取了附件 0未领取;1已领取
    /// <summary>
    /// Item ids, counts and types are held as strings and are not parsed here.
    /// </summary>
    public string[] itemId;                  //道具id
    public string[] itemNum;                 //道具数量
    public string[] itemType;                //道具类型
    public int state;                    //邮件状态，0代表未读,1代表已读
    public long receiveDate;             //接收日期
    public string senderName;             //发件人的名字
    public int senderId;                //发件人的id
    public int type;

    /// <summary>
    /// Lower state comes first. Within the same state, newer receiveDate comes first through the
    /// reversed operands: two mails received at 100 and 200 put the one at 200 first.
    /// </summary>
    public int CompareTo(object right)
    {
        if (((MailData)right).state != state)
        {
            return state.CompareTo(((MailData)right).state);
        }
        else
        {
            return ((MailData)right).receiveDate.CompareTo(receiveDate);
        }
    }
}

public class HelperInfo
{
    public long helperUId;
    public int x;
    public int y;
}

public class ArmyPowerInfo
{
	public int armyId;
	public int needPower;
	public int armyNum;
	public int armyMaxNum;
	/// <summary>
	/// percent is a stored value; nothing here computes it from armyNum and armyMaxNum.
	/// </summary>
	public float percent;
}

public class EquipCompareAttr
{
    public float dps;
    public float defAbility;
    public float life;
}

public class OtcSkillAttackInfo
{
    public int posX;
    public int posY;
    public int otcSkillId;
    public int myPlayerId;
    public int mySiteId;
    public int defPlayerId;
    public int defSiteId;
}

public class ArenaHeroInfo
{
    /// <summary>
    /// heroId and powers both start null.
    /// </summary>
    public List<int> heroId;
    public int site;
    public int heroFightPower;
    public string name;
    public ArenaRewardInfo rewardInfo;
    public int result;
    public List<int> powers;
}

public class ArenaRankInfo
{
    public int heroId;
    public int rank;
    public int heroFightPower;
    public string name;
}

public class ArenaRewardInfo
{
    public int score;
    public int reputation;
}

public class PlayerArenaInfo
{
    public int fightCapacity;
    public int myRank;
    public int challengeLeftTime;
    public long challengeTime;
    public long resetTime;
    public int myScore;
    public int totalChallengeTimes;
}

public class PVPResult
{
    public int mRank;
    public int reputation;
    public int score;
    public int extraReputation;
    public int extraScore;
}

public class ArenaFightInfo
{
    public List<HeroFightInfo> heroList;
    public List<ArmyFightInfo> armyList;
    public List<PositionInfo> posList;
    public List<SkillInfo> otcSkillList;
}

public class ChatInfo
{
    public int playerId;
    public string playerName;
    public int vip;
    public int type;
    public string msg;
    public long chatTime;
    public int num;
    public long endTime;
    public int gangLogType;
	public int waitTime;
}

public class ChatPlayerInfo
{
    public int heroId1;
    public int heroId2;
    public int heroId3;
    public int fightCapacity;
    public int playerId;
    public string playerName;
    public int vip;
}

public class TaskInfo : System.IComparable
{
    public int playerId;
    public int taskId;
    public int taskType;
    /// <summary>
    /// doTimes and finishedTimes start as empty lists.
    /// </summary>
    public List<int> doTimes = new List<int>();
    public string data;
    public int repeatFinish;
    public List<int> finishedTimes = new List<int>();
    public int isExsit;
    public bool isComplete;
    /// <summary>
    /// Completed tasks go first. With this task complete and the other not, false.CompareTo(true) =
    /// -1. Otherwise the order falls back to ascending taskId.
    /// </summary>
    public int CompareTo(object right)
    {
        if (((TaskInfo)right).isComplete != isComplete)
        {
            return ((TaskInfo)right).isComplete.CompareTo(isComplete);
        }
        else
        {
            return taskId.CompareTo(((TaskInfo)right).taskId);
        }
    }
}

public class CopterInfo
{
    public int currentLevel;
    public int allowLevel;
    public CopterAttriInfo attribute;
    public int condition;
    public int myRank;
    public int myCopterCount;
    public int forwardCount;
    public int backCount;
    public int resetIsFirst;
    public int resetNeedVIP;
    public int resetNeedDiamond;
    public int sweepCanNot;
}

public class CopterAttriInfo
{
    /// <summary>
    /// param and rankAddParam start null, as does addFightParam.
    /// </summary>
    public List<FightParam> param;
    public FightParam addFightParam;
    public List<FightParam> rankAddParam;
}

public class FightParam
{
    public string name;
    public int value;
}

public class CopterAwardInfo
{
    public List<CopterItemAwardInfo> item;
    public int gold;
    public int diamond;
    public int reputation;
    public int sweepLevel;
    public int sweepCanNot;
}

public class CopterItemAwardInfo
{
    public int itemId;
    public int num;
    public int type;
}

public class ChapterStarInfo
{
    public int itemId;
    public int itemNum;
}

public class FriendInfo : System.IComparable
{
    public int id;
    public int playerIdA;
    public int playerIdB;
    public int presentB;
    public int presentA;
    public int recruitB;
    public int recruitA;
    public int state;
    public int friendLv;
    public string friendName;
    public int friendVipLv;
    public string friendHeadIcon;
    public int friendCharge;
    public int friendLoginDays;
    public int presentTimes;
    public int presentMTimes;
    public long lastOnlineTime;
    public long worldTreeTime;
    public int isHaveChatInfo;
    /// <summary>
    /// Highest friendLv comes first. Equal levels return 0 with no tie-break, so List.Sort may put
    /// such friends in any order.
    /// </summary>
    public int CompareTo(object right)
    {
        return ((FriendInfo)right).friendLv.CompareTo(friendLv);
    }
}

public class AgreeApplyInfo
{
    public List<int> ids;
    public int isAgree;
}

public class NoticeInfo
{
    public int energyFlag;               //能量领取状态
    public string energyTime;            //能量领取时间
    public int energyPrize;              //能量相关奖励
    public int daimondPrize;             //抽钻相关奖励领取状态
    /// <summary>
    /// These nested records all start null until they are assigned.
    /// </summary>
    public ActivityMarkInfo activity;    //购买基金获得的奖励其他活动不用管
    public SevenListInfo sevenDays;
    public OnlineInfo online;
    public ResRebateInfo rebate;
    public SaveData saveGoods;
    public string firstChargeGift;
}

public class ResRebateInfo
{
    public int dayNum;
    public int putNum;
    public int result;
    public int gainDiamond;
}

public class ActivityMarkInfo
{
    public int fundMark;
    public int sevenMark;
    public int rouletteMark;             //钻牌活动结束标志，0：未领取，1：领取，2：已开启
    public int saveMark;
    public int treasureMark;
    public int onlineMark;
    public int chargeMark;
    public string chargeTime;
}

public class ActivityInfo
{
    public string eliteInstance;
    public int copterFlag;               //爬塔标志
    public int copterFlagLevel;          //爬塔标志等级
    public int copterSweepCount;
    public int ladderFlag;               //天梯
    public int ladderLevel;
    public string ladderOpenTime;
    public int goldMineFlag;             //金矿
    public int goldMineLevel;
    public int goldGainTime;
    public int arenaFlag;                //竞技场
    public int arenaFlagLevel;
    public int areanRank;
    public int arenaMatchFlag;
    public int relicwarOpenLevel;        //圣物吞噬
    public string knockoutStartTime;
    public long battlefieldStartTime;
}

/// <summary>
/// 星旅助理-章节星数对应
/// </summary>
public class ChapterStarRewardInfo
{
    public int chapterId;
    public string starIsReceive;
}

/// <summary>
/// 召唤师出生点
/// </summary>
public class SummonHelperPosInfo
{
	public int armyX;
	public int armyY;
}

public class ArmyTrainsInfo
{
    public int trainId;				//id
    public int lv;					//当前阶段
}

/// <summary>
/// 军衔升级
/// </summary>
public class ArmyTrainInfo
{
    public int currentUpArmy;	//当前升级兵种
    public float UpArmyLeftTime;	//剩余时间
    public int UpArmyTime;			//升级需要时间
}

/// <summary>
/// 军衔属性
/// </summary>
public class ArmyTrainAttributeInfo
{

}

public class WorldTreeInfo
{
	public int treeLv;			//等级
	public int transmigrate;	//转生等级
	public int blessCount;		//祝福次数
	public int gainTime;		//收获次数
	public int friendId;		//目前祝福友好id
	public int friendPower;		//友方加成
	public string activeTime;	//上次活跃时间
	/// <summary>
	/// These three counts start at 9, 10 and 10 and keep those values unless they are assigned. The
	/// other fields start at zero or null.
	/// </summary>
	public int gainDiamond = 9;	//钻石数量
	public int gainEssence = 10;//灵魂之精数量
	public int gainMagicStore = 10;//点金术数量
	public int isFreeBless;     //今天免费祝福是否同意 1 表示免费 
	public int autoLeftTime;    //自动世界树
	public string autoWorldtreeParameter;  //自动世界树参数
}

/// <summary>
/// 竞技场排行榜奖励规则
/// </summary>
public class ArenRankRewardRule
{
    public int key;
    public int startRank;
}

public class ArenRewardItem
{
    public RewardType type;
    public int id;
    public string strName;
    public int itemNum;
}

public class GrowFundData
{
    public int remainTime;    //         剩余时间
    public int status;       //0：未购买，1：购买
    public string reward;    //已领取的档次
    public List<int> lssList = new List<int>();
}

public class RouletteActivityInfo
{
    public int isFree;
    public int rouletteNum;   //        钻牌次数
    public string openTime;
    public string parameter;
    public List<RouletteItem> rouletteItemList = new List<RouletteItem>();
}

public class copyMonsterInfo
{
    public int id;                //怪物id
    public int num;              //怪物数量
}

/// <summary>
/// 滚动条信息类
/// </summary>
public class RollNoticeInfo : System.IComparable
{
    public string msg;
    public int type;
    public int rollNum;
    public float endTime;
    public float waitTime;
    /// <summary>
    /// When both endTime values are positive, the earlier end comes first, so 2 sorts before 5.
    /// Otherwise the order is by descending endTime, which puts a positive value before 0 or a
    /// negative one. Left 0 against right 5 returns 5.CompareTo(0) = 1, so the 5 comes first.
    /// </summary>
    public int CompareTo(object right)
    {
        if (endTime > 0 && ((RollNoticeInfo)right).endTime > 0)
        {
            return endTime.CompareTo(((RollNoticeInfo)right).endTime);
        }
        else
        {
            return ((RollNoticeInfo)right).endTime.CompareTo(endTime);
        }
    }
}

public class CornucopiaMsg
{
    public string playerName;          //玩家名字
    public int putinDiamond;          //今日投入的钻石 有的玩家没投入所以需要判断
    public int gainDiamond;          //可获得的钻石数量
}

public class UnionPlayerInfo : System.IComparable
{
    public int playerId;           //玩家id
    public string nickName;         //玩家名称
    public int job;                //玩家职位
    public int level;              //玩家等级
    public int power;
    public int contribute;         //玩家贡献
    public int pvpScore;           //玩家pvp积分
    public long logoutTime;        //玩家最后一次下线时间
    public int totalContribute;    //跨赛季的历史总贡献

    /// <summary>
    /// Orders by ascending job value only.
    /// </summary>
    public int CompareTo(object right)
    {
        return job.CompareTo(((UnionPlayerInfo)right).job);
    }
}

public class HalosSortData : System.IComparable
{
    public string iconStr;
    public string nameStr;
    public int quality;

    /// <summary>
    /// Shorter nameStr comes first, counting characters only. Names of equal length compare equal,
    /// and a null nameStr on either side throws.
    /// </summary>
    public int CompareTo(object right)
    {
        return nameStr.Length.CompareTo(((HalosSortData)right).nameStr.Length);
    }
}

public class SevenChallegeData
{
    public int curDay;
    public int dayRate;
    public List<selvavel.proto.message.PlayerActivityMsg> sevenDayChallegeMsg;
}

public class UnionRedPoint
{
    public int reqApplyFlag;		//申请列表红点标记
    public int bossFlag;			//世界Boss红点标记
    public int redPacketFlag;		//工会红包红点标记
    public int practiceFlag;		//修炼红点标记
}

public class SoulStoneData : System.IComparable
{
    public T_base_task_Template taskTemplate;
    public int isComplete;

    public int CompareTo(object right)
    {
        // The lower isComplete value comes first.
        if (isComplete != ((SoulStoneData)right).isComplete)
        {
            return isComplete.CompareTo(((SoulStoneData)right).isComplete);
        }
        else
        {
            // Takes the second character of task_id as a digit. For 1203, ToString gives "1203"
            // and Substring(1, 1) gives "2". A task_id shorter than two characters makes Substring
            // throw ArgumentOutOfRangeException.
            int type = int.Parse(taskTemplate.task_id.ToString().Substring(1, 1));
            int rightType = int.Parse(((SoulStoneData)right).taskTemplate.task_id.ToString().Substring(1, 1));
            if (type != rightType)
            {
                // The larger digit comes first. Digits 2 and 5 return 5.CompareTo(2) = 1, so the
                // task whose second digit is 5 sorts first.
                return rightType.CompareTo(type);
            }
            else
            {
                // When the digits match, the full task_id decides, in ascending order.
                return taskTemplate.task_id.CompareTo(((SoulStoneData)right).taskTemplate.task_id);
            }
        }

    }
}

public class RankInfo
{
    public int myRank;				//我的排名
    public int myValue;				//我的数值
}

public class armyCreate
{
    public int id;
    public int lor;
    public int siteId;
    public int playerId;
    /// <summary>
    /// uidList and posList start empty. posList names UnityEngine.Vector3 in full because this file
    /// imports only System.Collections.Generic.
    /// </summary>
    public List<HelperInfo> uidList = new List<HelperInfo>();
    public List<UnityEngine.Vector3> posList = new List<UnityEngine.Vector3>();
}

public class SoulMarkInfoa
{
	public int attackSoulLv;       //玄灵 攻击系 等级
	public int attackCultureTimes;  //玄灵 攻击系 培养次数
	public int attackSoulPercentage;  //玄灵 攻击系 培养概率
	public int defenseSoulLv;  //玄灵 防御系 等级
	public int defenseCultureTimes;  //玄灵 防御系 培养次数
	public int defenseSoulPercentage;  //玄灵 防御系 培养概率   百分比

	public int dailyCultureTimes;  //每日培养次数
	public int dailyDiamondCultureTimes;  //距离下次出现钻石培养的次数
}

/// <summary>
/// 服务器加载xml text
/// </summary>
public class MyTextAsset
{
    public string name;
    public string text;
}

/// <summary>
/// 公会杀意响应类
/// </summary>
public class AbyssInfo
{
    public int id;          //=公会id;
    public string gangName;      //=公会名称;
    public int cash;		//资金储量（钻石单位）
    public int level;       //=公会等级;
    public int bossLevel;		//=公会boss等级;
    public int shopLevel;		//=公会商店等级;
    public int menberNum;          //=成员数量;
    public string presidentName;       //=会长姓名;
    public int apply;       //=已申请数量
}

public class ArenaPlayerBaseInfo
{
    public string name;
    public int playerId;
    public int power;
}

public class ApplyInfo
{
    public int mGroud;
    public HeroInfo mInfo;
    public string mTeamUid;
    public int mIsPromotion;
    public int m_CampType;
    public int mFinalRank;
    public int mBattleType;
}

public class FBShopItem
{
    public int itemId;
    public int price;
}

/// <summary>
/// 跨服天梯战斗信息存储
/// </summary>
public class NewLadderBattleInfo
{
    public int targetId;
    public int battleType;
    public int currentRank;
}

/// <summary>
/// 多人副本战斗信息存储
/// </summary>
public class TeamInfo
{
    public int enterNum;	//剩余进入次数
    public int buyNum;		//扩充次数
    public List<int> mapDiff;
    public int chooseTypeId;
}

public class OpenBoxInfo
{
    public int id;
    public string name;
    public int openPrice;
    public int award;
    public string specialAward;
    public string specialMustAward;
}

public class OpenBoxBoxRewardInfo
{
    public int id;
    /// <summary>
    /// Except for id, every field is held as an unparsed string, including probability.
    /// </summary>
    public string awardId;
    public string awardType;
    public string awardNum;
    public string awardSpecialType;
    public string probability;
}

public class OpenBoxRewardPackInfo
{
    public int id;
    public int type;
    public int playerId;
    public int awardId;
    public int awardNum;
    public int awardType;
    public int state;
    public string update_time;
}

public class ChargeRankInfo
{
    public int rank;
    public string name;
    public int score;
}

//多人副本信息类

//房间信息
public class TeamRoomInfo
{
    public int roomId;
    public string name;
    public int mapTypeId;
    public int mapLevel;
    public int mapDiffId;
    public int menberNum;
    public int fight;
}

//房间活动成员信息
public class TeamMenberInfo
{
    public int playerId;
    public string name;
    public int job;
    public string gangName;
    public int level;
    public int vip;
    public int fight;
    public int online;
}

//地图数据
public class TeamMapInfo
{
    public int roomId;
    public int mapTypeId;
    public int mapLevel;
    public int mapDiffId;
    public int menberNum;
    public int round; //1：上半场，2：下半场，3：结束
    public long overTime;//结束时间
    public int runNum;   //走了几步
    public List<TeamMonsterInfo> monster;
    public List<TeamHurt> hurts;
}

public class TeamHurt
{
    public int player_id;
    public string name;
    public int hurt;
}

//怪物数据
public class TeamMonsterInfo
{
    public int mUid;		// 怪物ID
    public int mId;		// 表ID
    public int state;		// 状态 0：走路 1死亡未领胜利奖励 2：死亡已领胜利奖励
    public int life;		// 剩余血量
    public long runTime;	// 下次移动时间
    public List<int> joinPlayers;//参战玩家
    public int pos;
    public TeamHurt hurt; //怪物死亡时攻击者及生命值
    public int maxTime;//怪物死亡后才有，怕获奖励时间
}

public class TeamInviteInfo
{
    public int playerId;
    public string name;
    public int level;
    public int fight;
    public int type;//0:好友，1：公会成员
    public bool canInvite;
    public int coolDownTime;
}

//聚宝盆宝箱类
public class IndianaDataInfo
{
    public int id;
    public int awardId;		// 物品id
    public int awardType;	// 物品类型
    public int needCount;	// 需要的次数
}
//聚宝盆 玩家中奖类
public class OpenIndianaDataInfo
{
    public int id;
    public int indianaId;	// 聚宝盆id
    public int playerId;
    public string nickName;//玩家昵称
    public int probability; //概率
    public string openTime;//开奖时间
    public string log;// 开奖记录
    public int state;//状态
    public int num;//开了几次
}

//聚宝盆活动基础信息类
public class IndianaActivityDataInfo
{
    public int indianaId;
    public int InNum;
    public int InAllNum;
}


public class OpenBoxItemInfo
{
    public int itemId;
    public int num;
    public int type;
    public int spacialType;
}

public class DailyDoubleInfo
{
    public int nowWeekDay; //服务器使用
    /// <summary>
    /// Starts null until it is assigned.
    /// </summary>
    public List<int> currId;
}
