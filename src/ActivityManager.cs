/*
 * Keeps the client-side state of a spend-based lottery activity. InitNewConsumeActivity parses the
 * static config: the '#'-separated spend thresholds and the per-stage min and max lists. It must
 * run before InitNewConsumeInfo, because the CurrentConsume and CurrentLuckDrawStage setters index
 * those lists. InitNewConsumeInfo then loads the player's progress, sets derived targets through
 * those setters, and refreshes the main-screen red point from EnableGetReward and EnableLuckDraw.
 */
using System;
using System.Collections.Generic;
using selvavel.proto.message;

public class ActivityManager : SingletonObject<ActivityManager>
{
	public int CurrentId
	{
		get { return id; }
		set { id = value; }
	}
	//当前的累计消费
	public int CurrentConsume
	{
		get { return mConsume; }
		// Picks the first threshold the spend has not yet reached, or the last threshold once all
		// are passed. With stages [100,300,600]: spend 250 gives target 300, spend 100 also gives
		// 300 because 100 is not below 100, and spend 700 gives 600.
		set
		{
			mConsume = value;
			int index = lottery_stage.Count - 1;
			for (int i = 0; i < lottery_stage.Count; i++)
			{
				if (mConsume < lottery_stage[i])
				{
					index = i;
					break;
				}
			}
			TargetConsume = lottery_stage[index];
		}
	}
	//当前的抽奖阶段
	public int CurrentStage { get; set; }
	//是否领取了奖励
	public bool IsGetReward { get; set; }
	//抽奖次数
	public int LuckDrawNum { get; set; }
	//目标消费数量
	public int TargetConsume { get; set; }
	public int CurrentLuckDrawStage
	{
		get
		{
			return mCurrentLuckDrawStage;
		}
		set
		{
			mCurrentLuckDrawStage = value;
			// Clamps the stage to the last configured entry. With three entries, stage 5 reads
			// index 2 from both lists.
			if (mCurrentLuckDrawStage >= stageneed_min.Count)
			{
				int index = stageneed_min.Count - 1;
				StageNeedMin = stageneed_min[index];
				StageNeedMax = stageneed_max[index];
			}
			else
			{
				StageNeedMin = stageneed_min[mCurrentLuckDrawStage];
				StageNeedMax = stageneed_max[mCurrentLuckDrawStage];
			}
		}
	}
	//阶段抽奖所需下限
	public int StageNeedMin { get; set; }
	//阶段抽奖所需上限
	public int StageNeedMax { get; set; }
	//领取奖励需要消费的钻石数量
	public int RewardNeedDiamond { get; set; }
	//最大消费数
	public int MaxConsume { get; private set; }
	//活动开启时间
	public DateTime OpenTime { get; set; }
	//活动结束时间
	public DateTime CloseTime { get; set; }

	//抽奖活动静态数据==data
	public List<List<int>> awards = null;
	public List<int> lottery_stage = null;
	public List<int> stageneed_min =null;
	public List<int> stageneed_max = null;
	private int id;
    
	private int mConsume;
	private int mCurrentLuckDrawStage;
	//1970年
	private DateTime m_startDateTime = new DateTime(1970, 1, 1, 0, 0, 0);

	public void InitNewConsumeActivity(BaseNewConsumeDataMsg msgData)
	{
		if (msgData == null) return;
		CurrentId = msgData.id;
		RewardNeedDiamond = msgData.needDiamond;
		awards = MyTool.GetXmlSecondaryChild(msgData.awards);
		lottery_stage = new List<int>();
		stageneed_min = new List<int>();
		stageneed_max = new List<int>();
		// Each of the three strings is split on '#' and parsed into the list in the same position
		// order, so index i of each list describes the same stage.
		string[] timeStr = msgData.lotteryDiamond.Split('#');
		for (int i = 0; i < timeStr.Length; i++)
		{
			lottery_stage.Add(int.Parse(timeStr[i]));
		}
		timeStr = msgData.stageMin.Split('#');
		for (int i = 0; i < timeStr.Length; i++)
		{
			stageneed_min.Add(int.Parse(timeStr[i]));
		}
		timeStr = msgData.stageMax.Split('#');
		for (int i = 0; i < timeStr.Length; i++)
		{
			stageneed_max.Add(int.Parse(timeStr[i]));
		}

		// The last spend threshold is taken as the maximum, so the config is expected to list
		// thresholds in ascending order.
		MaxConsume = lottery_stage[lottery_stage.Count - 1];
	}

	public void InitNewConsumeInfo(NewConsumeDataMsg data)
	{
		if (data == null) return;
		CurrentConsume = data.consume;
		IsGetReward = data.sign == 1;
		// The setter also copies the matching StageNeedMin and StageNeedMax values.
		CurrentLuckDrawStage = data.stage;
		LuckDrawNum = data.count;
		// Runs before the time fields are set; the red-point checks read only the reward and draw
		// state.
		UpdateRedPoint();
		List<int> tm = MyTool.GetXmlChild(data.time);
		// The time list holds two second counts measured from 1970-01-01, the open time first and
		// the close time second.
		OpenTime = m_startDateTime.AddSeconds(tm[0]);
		CloseTime = m_startDateTime.AddSeconds(tm[1]);
	}

	//更新主界面图标红点提示
	public void UpdateRedPoint()
	{
		if (EnableGetReward() || EnableLuckDraw())
		{
			// Slot 10 of the shared flag array belongs to this activity. activityTips is only ever
			// set to true here, never cleared.
			GameManager.instrance.activityRedPointFlag[10] = 1;
			GameManager.instrance.activityTips = true;
		}
		else
		{
			GameManager.instrance.activityRedPointFlag[10] = 0;
		}
		// Listeners are keyed by the enum member's name string, not its value.
		NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CheckActiveTips));
	}

	/// <summary>
	/// 是否可领取奖励
	/// </summary>
	/// <returns></returns>
	public bool EnableGetReward()
	{
		// The reward can be claimed once, after cumulative spend reaches RewardNeedDiamond; for
		// example, need 500 with spend 520 and not yet claimed gives true.
		return !IsGetReward && CurrentConsume >= RewardNeedDiamond;
	}

	/// <summary>
	/// 是否可以抽奖
	/// </summary>
	/// <returns></returns>
	public bool EnableLuckDraw()
	{
		return LuckDrawNum > 0;
	}
}
