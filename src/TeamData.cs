using System;


public class PlayMineMess
{
	/// <summary>
	/// Both mine records carry the string mineKey as well as the numeric mineId.
	/// </summary>
	public String mineName;//矿主名
	public int mineId;//矿源id
	public int totalGold;//矿源总产量
	/// <summary>
	/// Guard and capture times are held as remaining amounts, not end times.
	/// </summary>
	public int overplusGuardTime;//守护剩余时间
	public int overplusCaptureTime;//争夺剩余时间
	public string mineKey;//Key
	public int totalDiamond;//获得总水晶数
	public int addTime;//叠加时间
    public String gangName; //帮会名
 
}


//金矿信息
public class GoldMineMess
{
	public string mineKey;//Key
	public int mineId;//矿源id
	public int playerId;//玩家id
	public string playerImg;//玩家头像
	public int overplusGuardTime;//守护剩余时间
	public string palyerName;//玩家名称
	public int overplusCaptureTime;//争夺剩余时间
	public int beforeWrestId;//上一个抢夺者id
	public string gangName;//帮会名字
	public int mineType;	//矿源类型
	public int totalOutput;	//总产量
}
