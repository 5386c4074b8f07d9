using System.Collections.Generic;



//展示赛程信息返回
public class ShowScheduleInfo
{
    //起始时间
    public long startTime;

    //当前进程是第几轮
    public int currentType;

    //每组中成员的详细信息
    public List<MatchPlayerInfo> matchPlayer;

    //剩余投注份数
    public int leftTicket;

    //当前是否能够对下单玩家投注
    public List<PlayerBetInfo> betInfos;

    //当前系统系统时间
    public long sysCurTime;

    //正在备战的玩家
    public int compititor;

    //当前是否结束
    public int battleOver;
}

//每组玩家信息
public class MatchPlayerInfo
{
    //当前是第几组
    public int group;

    //该组中玩家相关信息
    public int playerId;        //玩家Id

    public string name;             //玩家名字

    public int lv;                              //玩家等级

    public int vipLv;                       //vip等级

    public int ticket;                         //获得票数

    public string icon;

    public int state;						//是否已经领取过奖励

	public int isWaiver;					//是否已经放弃资格赛(1:已经放弃 拥有反扑的机会)

    /// <summary>
    /// The three id lists start empty, so a player with no fighters still has non-null lists.
    /// </summary>
    public List<int> heroidList = new List<int>();          //对战英雄集合

    public List<int> armyidList = new List<int>();             //对战军团集合

    public List<int> otcidList = new List<int>();
}

public class PlayerBetInfo
{
    /// <summary>
    /// One bet record. myTicket is the running total and myAddTicket only the latest addition: bets
    /// of 3 then 2 give 5 and 2.
    /// </summary>
    public int group;               //第几轮

    public int betPlayerId;     //下注玩家ID

    public int myTicket;        //总共下注几张票

    public int myAddTicket;     //最新下单几张票
}

public class TournamentFace
{
	public int type;		//(1;帮助 2:轮空 3:战斗 4:场次 5:赛程类型暂无赛程 6:赛程)
}

//两强对决时 返回玩家信息
public class TwoAgainstPlayerInfo
{
    //起始时间
    public long startTime;

    //用户详细信息
    public List<AgainstPlayerDetailinfo> playerList;

    //当前系统 时间
    public long sysCurTime;
}

public class AgainstPlayerDetailinfo
{

    public int playerId;//玩家id

    public string name;//玩家昵称

    public int lv;//玩家等级

    public int vip;//玩家vip
    
    public string icon;//玩家icon

    public int ticket;//该玩家收到的票数
    
    /// <summary>
    /// heroIdList and armyIdList start null, unlike the lists in MatchPlayerInfo.
    /// </summary>
    public List<int> heroIdList;//玩家k上阵的英雄的List

    public List<int> armyIdList;//玩家上阵的军阵的List

    // 是否为左边  1:左边 0：右边
    public int isLeft;

}

//进行投注消息请求
public class BetInfo
{
    // -1 投注列表；0 英雄军阵信息 1 进行投注 2获取当前投注份数
    public int type;

    //组数
    public int group;

    //投注玩家id
    public int playerId;


}
