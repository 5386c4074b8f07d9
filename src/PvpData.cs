using System;
using System.Collections.Generic;


//英雄信息
public class BattleHeroFightInfo
{
	public int x;				//X 坐标
	public int y;				//Y坐标
	public int nowHp;		//当前血量
	public long uId;			//唯一ID
	public FightInfo fightInfo;		//战斗属性
	public int baseId;		//模型ID
	public int increase;			//士气产出
	public int combatPower;	//战斗力
}

/// <summary>
/// Same three fields as RouletteItem.
/// </summary>
public class RouletteItemInfo
{
    public int itemId;

    public int itemType;

    public int itemNum;
}


//八大麒麟之属性信息
public class AttributionInfo
{
    public int natureValue; //属性成员
    public String natureName;//属性名
}


public class GameNoticeTitleInfo
{
    public int id;

    public int statu;

    public string title;

    public int type;
}

public class GameNoticeContent
{
    public int id;

    public string content;

    public int type;

    //开始日期
    public string startTime;

    //结束日期
    public string endTime;

    //奖励发放时间
    public int days;

    /// <summary>
    /// A list of string lists. It starts null.
    /// </summary>
    public List<List<string>> itemList;

}

public class RouletteItem
{
    //物品ID
    public int itemId;

    //物品类型
    public int itemType;

    //物品数量
    public int itemNum;
} 


public class SaveData
{
	//刷新次数
	public int freshTime;

	//开启周期此日期到下一个开启周期日期
    public string openTime;
    
    public string parameter;

	//商品
	public List<SaveGood> goods = new List<SaveGood> ();
}

public class SaveGood:IComparable
{
    //商品ID
    public int id;

    //商品物ID；
    public int itemId;

    //保存几率
    public int save;

    //商品状态： 是否可购买
    public int statu;

    //价格
    public int price;

    //商品类型
    public int type;

    /// <summary>
    /// Sorts by save, highest first: saves 70, 20, 50 sort to 70, 50, 20. right must be a non-null
    /// SaveGood or a NullReferenceException follows. Equal saves compare as 0, so their order after
    /// List.Sort is not fixed.
    /// </summary>
    public int CompareTo(object right)
    {
        return (right as SaveGood).save.CompareTo(save);
    }
}

public class SevenListInfo
{
	//登录次数
	public int loginNum;
	//登录礼包状态
	public int loginGiftStatus;
	//购买礼包倒计时
	public int buyGiftCountDown;
	//7日礼包
	public string sevenGift;
	//开启时间
	public string openTime;

	/// <summary>
	/// sevenList starts empty, never null on a new object.
	/// </summary>
	public List<SevenData> sevenList = new List<SevenData>(); 
}

public class SevenData
{
	public int loginStatus;
}

public class OnlineInfo
{
	//开启时间戳
	public string openTime;
	//在线时长
	public int onlineTime;
	//在线礼包状态
	public int onlineStatus;
}

//返回战报信息
public class FightBack
{
	public int type;		//回放类型( 1:移动 2:攻击 3:召唤援军 4:结算 5:暗杀)
	public SyncMove move;						//普通移动
	public SyncAttack attack;					//普通攻击
	public SyncMove moveBack;			//攻击回归
	public LadderArmy summonFight;			//战斗中驶援
	public SyncLadderResult settle;				//结算
    public OtcSkillAttack otcSkill;             //多目标点星技能
    public CallReplication replication;         //召唤骷髅复制力量
    public OtcWall otcWall;      //多目标点星技能
    public BuffDeathInfo buffDeath;
    public int winnerId;        //濒死赢家
	public int time;

    /// <summary>
    /// Explicit empty constructor. Every reference field starts null and time starts at 0.
    /// </summary>
    public FightBack()
	{
	}
}

public class BuffDeathInfo
{
    public long modelUid;    //单位UID
    public int modelPlayerId;       //单位归属玩家ID
    public int siteId;       //战场位置
    public int rebirthHp;       //复活时血量
}

/// <summary>
/// 释放技能 选中多个单位
/// </summary>
public class OtcSkillAttack
{
    /// <summary>
    /// defList starts null. Unlike CallReplication.heroInfoList, it is not created here.
    /// </summary>
    public OtcSkillAttackInfo otcSkillAttack;
    public List<DefSkillPlayerInfo> defList;
    public int attackType;
}

/// <summary>
/// 召唤骷髅英雄复制诅咒和狂化
/// </summary>
public class CallReplication
{
    public int playerId = 1;//玩家ID
    /// <summary>
    /// heroInfoList starts empty, not null.
    /// </summary>
    public List<BattleHeroFightInfo> heroInfoList = new List<BattleHeroFightInfo>();//所有英雄数据
    public int siteId = 3;//召唤者战位
    public long atcId = 4;//召唤者UID
    public int skillId = 5;       //技能ID
}

/// <summary>
/// OTC技能创建墙 石墙
/// </summary>
public class OtcWall
{
    public int otcSkillId = 1;//OTC技能ID
    public int posX = 2;//X坐标
    public int posY = 3;//Y坐标
    public int myPlayerId = 4;//归属玩家ID
    public int mySiteId = 5;//战场位置
    /// <summary>
    /// UId is a long, like the unit uIds in BattleHeroFightInfo.
    /// </summary>
    public long UId = 6;       //唯一ID
    public int HP = 7;       //血量
}
