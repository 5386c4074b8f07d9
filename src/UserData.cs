/*
 * Player records: friend summaries, the player profile, and a keyed store of PreventItem values.
 * The profile keeps most flags as ints, and its three bool properties derive from those ints.
 * PreventInfo keeps a dictionary and a key list in step through AddItem and AllClear, and holds a
 * current key beside them.
 */
using System.Collections.Generic;

public class ShowFriendInfo
{
    public int id;

    public int friendLv;

    public string friendName;

    public int friendVipLv;

    public long lastOnlineTime;

    public long worldTreeTime;

    public string friendHeadIcon;
}

/// <summary>
/// 玩家信息
/// </summary>
public class UserInfo
{

    public int playerId = 0;//玩家ID
    public int gold = 0;//玩家拥有的金币数量
    public int level = 0;//玩家的等级
    public int exp = 0;//玩家的经验值
    public string name = null;//玩家昵称
    public string headIcon = null;//玩家图标
    public int skillPoint = 0;//

    public int diamond = 0;//玩家拥有的钻石

    public int enargy = 0;//玩家体力

    public int vipLv = 0;//玩家v的等级

    public int buyEnargyTimes = 0;//购买体力次数

    public int exchangeGoldTimes = 0;//兑换金币次数

    public int signTimes = 0;//签到次数

    public int signDate = 0;//上次签到日期
    
    public int repairTimes = 0;//补签次数

    public int store = 0;//英雄仓库上限

    public int enargyTime = 0;//玩家体上次增加时间
    
    public int reputation = 0;//玩家的声望值
    public int recharge = 0;//充值金额
    /// <summary>
    /// Not created here, so it is null until assigned, like firstStr and vipLottery.
    /// </summary>
    public List<int> vipGiftIdList;//vip不可领取礼包集合 vipScore  增加就加入集合 可以领取就移除
    public int siteId;//位置

    public int type;  //性别

    //唯一ID
    public long uuID = 0;

    //玩家 战斗力
    public int fightCapacity = 0;

    //是否第一次登录 时间
    public int isFirstLogin = 0;

    //记录新手引导进度
    public string noviceProcess = null;

    //玩家是否完成的 保底名将
    public int isRecruit = 0;

    //系统时间
    public long sysCurrentTime = 0;

    //玩家的 魔晶
    public int magicStone = 0;

    public float freeMoneyLottery = 0;

    public float freeDiamondLottery = 0;

    //玩家下一波收入时间
    public int gainTime = 0;

    //是否有资格进入梯子赛
    public int isEnterLadder = 0;

    //第一种免体试炼次数
    public int freeEneygy1 = 0;

    //第二种免体试炼次数
    public int freeEneygy2 = 0;

    //是否已进入 排行榜之性格
    public int isRankNature = 0;

    //判断是否购买月卡
    public int isMonthCard = 0;

    public int overplusDay = 0;

    public int lotteryDiamond = 0;

    public List<string> firstStr = null;

    public string firstGift = null;

    public int activityRecharge = 0;

    public int activityRecycleRecharge = 0;

    public int isOpenCharge = 0;

    public int worldTreeLevel = 0;
    
    public int ladderState = 0;
    
    public int pvpState = 0;

    public long createTime;

    public int lotteryMoney;

    public int activityConsume = 0;
    //玩家所在帮会ID
    public int gangId = 0;

    //玩家体力领取次数
    public int getPresentTimes;

    //玩家购买魔神殿次数
    public int buyChaosTimes;

    //玩家购买精元次数
    public int buyEssenceTimes;

    //赛季第几天
    public int seasonDay;

    //赛季礼包id
    public string seasonGift;

    public int essence;

    //vip抽奖奖池
    public List<int> vipLottery;

    //体力恢复倒计时状态
    public int action = 0;
    //体力恢复倒计时状态  发送给服务器 上一次体力增加时间
    public int actionTime = 0;


    public int isCanOneKeyCompStone = 0; //判断是否能一键灌注宝石
    public int isFirstChangeName = 0; //判断是否修改过昵称
    public int alertName = 0; //名字不合适
    //实名认证
    public int bingPhone = 0;             //绑定手机号
    public int isTourist = 0;               //判断是否是游客
    public int bindIc = 0;                  //是否绑定过身份证
    public int age = 0;                     //玩家年龄

    public int online = 0;                  //在线时长
    public int preventTipTime = 0;          //创建玩家时间距离上次提示时间长
      
    public int skillBookPoint=0;//技能书
    public int diamondReviveNeed=0;//钻石复活消耗
    public string lifeMember=null;//职业等级奖励
    
    public int exploreHeardId=0;
    public int falseFirstChargeMark=0;
    public int falseFirstCharge=0;
    //玩家是否已创建角色命名 (0:未命名 1:已命名)
    public int isCreateRoleName=0;
    public int isPassFirstBattle=0;
    //灵魂点
    public int soulPoint=0;
    //是否已获得第一个灵魂碎片    0:没有 1:已获得
    public int isGetSoul=0;
    //玩家门票
    public int ticket=0;
    //玩家实力
    public int score=0;
    //判断是否是直充
    public int isWebPay=0;

    public int equipQualityMax=0;

    public int godEquipQualityMax=0;

    public int stoneQualityMax=0;

    public int heroQualityMax=0;


    /// <summary>
    /// True only when bingPhone is exactly 1; 0 or any other value reads false.
    /// </summary>
    public bool bindPhone
    {
        get
        {
            return bingPhone == 1 ? true : false;
        }
    }

    /// <summary>
    /// True only when bindIc is exactly 1.
    /// </summary>
    public bool openPrevent
    {
        get
        {
            return bindIc == 1 ? true : false;
        }
    }

    /// <summary>
    /// Needs both conditions. bindIc 1 with age 17 gives true; bindIc 1 with age 18, or bindIc 0 at
    /// any age, gives false.
    /// </summary>
    public bool isPreventing
    {
        get
        {
            return bindIc == 1 && age < 18 ? true : false;
        }
    }

}

public class PreventInfo
{
    /// <summary>
    /// Items and Keys are parallel: Keys records insertion order, which a Dictionary does not
    /// promise. Adding to either one directly breaks the pairing.
    /// </summary>
    public Dictionary<string, PreventItem> Items = new Dictionary<string, PreventItem>();

    public List<string> Keys = new List<string>();

    private string m_key;

    /// <summary>
    /// Nothing checks that this value is present in Keys, and AllClear does not reset it.
    /// </summary>
    public string NowKey{
        get { return m_key; }
        set { m_key = value;}
    }

    /// <summary>
    /// Dictionary.Add throws on a duplicate key before Keys.Add runs, so the two collections stay
    /// in step. The parameter shadows the field of the same name, so the field is left untouched.
    /// </summary>
    public void AddItem(string m_key, PreventItem m_value){
        Items.Add(m_key, m_value);
        Keys.Add(m_key);
    }

    /// <summary>
    /// Empties both collections together; NowKey keeps its old value.
    /// </summary>
    public void AllClear(){
        Items.Clear();
        Keys.Clear();
    }

}
