//帮会简单信息
public class GangSimpleInfo
{
	/// <summary>
	/// Short form of GangInfo: it adds presidentName and apply but has no notice.
	/// </summary>
	public int id;								//帮会ID
	public string gangName;//帮会名字
	public int cash;							//帮会现金
	public int level;						//帮会等级
    public int bossLevel;				//城主府等级
    public int shopLevel;				//商铺等级
    public int menberNum;			//帮会人数
	 public string presidentName;//会长名字
    public int apply;//申请状态
}

//帮会信息
public class GangInfo
{
	public int id;								//帮会ID
	public string gangName;//帮会名字
	public int cash;							//帮会现金
	public int level;						//帮会等级
    public int bossLevel;				//城主府等级
    public int shopLevel;				//商铺等级
    public int menberNum;			//帮会人数
	public string notice;	//帮会公告
}

//帮会成员信息
public class GangMenberInfo
{
	/// <summary>
	/// Member and applicant records both key on playerId. An applicant carries vip instead of job
	/// and contribute.
	/// </summary>
	public int playerId;		//成员
	public string nickName;//玩家昵称
	public int job;						//职位
	public int level;				//玩家等级
	public int power;					//战斗力
	public int contribute;		//贡献值
	public int pvpScore;		//pvp
	/// <summary>
	/// Held as a long, unlike the int fields around it.
	/// </summary>
	public long logoutTime;			//下线时间
}

//帮会申请信息
public class GangApplyInfo
{
	public int playerId;		//成员
	public string nickName;//玩家昵称
	public int vip;				//VIP等级
	public int level;				//玩家等级
	public int power;					//战斗力
}


//帮会商店商品信息
public class GangGoodInfo
{
	public int type;						//类型
	public int id;							//道具id
	public int num;					//数量
	public int gangType;				//帮会商品等级类型
	/// <summary>
	/// overTime is a long end time. gangType marks the gang level a good belongs to.
	/// </summary>
	public long overTime;				//结束时间
}
