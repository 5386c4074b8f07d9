/// <summary>
/// Field-only records with no behavior. They cover guide progress, stone exchange counts,
/// idle-reward status and items, next army break stats, added items, a maintenance notice and
/// delivery sync values.
/// </summary>
public class RecordNoviceProcess
{
    public int pathIndex;
    public int stepIndex;
    public int type;
}


public class SwapStoneInfo
{
    public int id; //id

    public int num;//数量
}

public class ResHangUpShowInfo
{
    public long itemEndTime;//不怒而威结束时间
    public int hangUpCount;//挂机累计时间

    public long sysCurTime;
    
    public int itemItemes;//不怒而威次数

    public int autoGainTimes;//自动领取时间

    public int buyOrdinaryStone;//普通石头兑换次数
    public int buyRareStone;//稀有石头兑换次数
    public int buyLegendStone; //传说石头兑换次数
    
}

public class HangUpItemInfo
{
    public int itemUid;

    public int itemNum;

    public int itemType;
}

public class NextArmyBreak
{
    public int power;

    public int dps;

    public float attackFreg;

    public int life;
}

public class AddItemInfo 
{
    /// <summary>
    /// New instances start at 1, 2 and 3 rather than 0 until the fields are overwritten.
    /// </summary>
    public int itemId = 1;
    public int num = 2;
	public int type = 3;
}

//维护提示
public class MaintenanceTip
{
    public int result;
    /// <summary>
    /// Title and content start as empty strings, not null.
    /// </summary>
    public string title = string.Empty;
    public string content = string.Empty;
}

//同步运送数据结构
public class SyncPlayerDetailInfo
{
	public int type;						//运送（1：资源矿运送 2：大剑运送）
	public int leftTime;				//倒计时剩余时间
	public int costFatePower;		//采集费神
}
