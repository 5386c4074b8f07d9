/*
 * Receives battle-related replies from the game server and turns them into client state and screen
 * changes for PVE instances, sweeps, arena, ladder replays, the copter mode, the tournament, mines
 * and the faction battle. The constructor binds each reply command code to one handler through
 * AddCommandHandler from TcpServer, and CancelServer removes the same 43 codes. A handler decodes
 * a protobuf message from the stream with the given RuntimeTypeModel into a freshly made message
 * object. It then copies the fields into static or singleton state on GameManager, UIManager and
 * BattleManager, opens, refreshes or loads a scene, and most handlers end by calling
 * WaitServier(false).
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using ProtoBuf.Meta;
using selvavel.proto.message;

/// <summary>
/// 战斗行为服务器
/// </summary>
public class BattleServer : TcpServer
{
	/// <summary>
	/// Set by GetSyncMove to the uid of the first move it converts whose uid is non-zero; once it
	/// is non-zero, nothing in this class writes it again.
	/// </summary>
	private long uiui;

	/// <summary>
	/// 构造战斗行为服务器 绑定行为请求
	/// </summary>
	public BattleServer()
	{
		// Each handler bound here takes (RuntimeTypeModel, MemoryStream) and is keyed only by its
		// command code. CancelServer removes exactly these 43 codes in a different order, so a
		// code added here needs a matching removal there to keep the two lists in step.
		AddCommandHandler(CMD_BACK_GOLD_MINE_SHOW, OnReceiveMineShow);
		AddCommandHandler(CMD_BACK_SILVER_MINE_CAPTURE, OnReceiveSliverCapture);
		AddCommandHandler(CMD_BACK_GOLD_MINT_CAPTURE, OnReceiveMineCapture);
		AddCommandHandler(CMD_BACK_INCREASE_MINT_TIME, OnReceiveMineTimeResult);
		AddCommandHandler(CMD_BACK_CAPTURE_MINE_SETTLE, OnReceiveCaptureMineSettle);
		AddCommandHandler(CMD_BACK_CAPTURE_MINE_SEND, OnReceiveCaptureSend);
		AddCommandHandler(CMD_BACK_SHOW_SCHEDULE, OnReceiveShowSchedule);
		AddCommandHandler(CMD_BACK_READY_ARENA_MATCH, OnReceiveReadyArenaMatch);
		AddCommandHandler(CMD_BACK_ARENA_MATCH_BET, OnReceiveReadyArenaMatchBet);
		AddCommandHandler(CMD_BACK_MATCH_PLAYER_CHAT, OnReceiveReadyArenaMatchChat);
		AddCommandHandler(CMD_BACK_GET_ARENA_RECORD, OnReceiveBattleData);
		AddCommandHandler(CMD_BACK_GET_ARENA_Result, OnReceiveReadyArenaResult);
		AddCommandHandler(CMD_BACK_SYN_BET_DATA, OnReceiveTicketSync);
		AddCommandHandler(CMD_BACK_COPTER_GET_INFO, OnReceiveCopterInfo);
		AddCommandHandler(CMD_BACK_COPTER_UNAGSIGN_ATTRIBUTE, OnReceiveCopterUnagsineAttribut);
		AddCommandHandler(CMD_BACK_COPTER_MOPUP, OnReceiveCopterMopUp);
		AddCommandHandler(CMD_BACK_INSTANCE_SWEEP, OnReceiveEliteMopUp);
		AddCommandHandler(CMD_BACK_COPTER_CHALLENGE, OnReceiveCopterEnterInfo);
		AddCommandHandler(CMD_BACK_COPTER_RESULT, OnReceiveCopterResult);
		AddCommandHandler(CMD_BACK_COPTER_RANK_ADDATTR, OnReceiveCopterRankAddAtt);
		AddCommandHandler(CMD_BACK_Laddy_OTC_SKILL_ATTACK, OnReceiveOtcSkill);
		AddCommandHandler(CMD_BACK_UP_OTC_SKILL, OnReceiveUpOtcSkill);
		AddCommandHandler(CMD_BACK_SYN_OTC_SKILL, OnReceiveSYNOtcSkill);
		AddCommandHandler(CMD_BACK_OTC_WALL, OnReceiveSYNOtcWall);
		AddCommandHandler(C_COPTER_RESET_COPTER, OnReceiveCopterReset);
		AddCommandHandler(CMD_BACK_ARENA_INFO, OnReceiveArenaMyInfo);
		AddCommandHandler(C_DEF_EMBATTLE, OnReceiveEmbattle);
		AddCommandHandler(CMD_BACK_ARENA_GET_ENEMY, OnReceiveArenaEnemyInfo);
		AddCommandHandler(CMD_BACK_ARENA_CHALLENGE, OnReceiveArenaDate);
		AddCommandHandler(CMD_BACK_ARENA_RESULT, OnReceiveArenaResult);
		AddCommandHandler(CMD_BACK_GET_SWEEP_TIMES, OnReceiveInstanceSweepMsg);
		AddCommandHandler(CMD_BACK_SINGLE_INSTANCE_SWEEP, OnReceiveInstanceSingleSweepMsg);
		AddCommandHandler(CMD_BACK_CHAPTER_AWARD_RECEIVE, OnRecriveInstanceStarReward);
		AddCommandHandler(CMD_BACK_ENTER_PVE, OnReceiveInstanceAttribute);
		AddCommandHandler(CMD_BACK_BATTLE_END, OnReceiveBattleEnd);
		//阵营战
		AddCommandHandler(C_FB_APPLY, OnReceiveFactionApply);
		AddCommandHandler(C_FB_GET_APPLY_INFOS, OnReceiveFactionInfo);
		AddCommandHandler(C_FB_GET_BATTLE_DETAIL, OnReceiveFBBattleDetail);
		AddCommandHandler(C_FB_GET_RANK_LIST, OnReceiveFBRankList);
		AddCommandHandler(C_BF_GET_SHOP_ITEMS, OnReceiveFBShopList);
		AddCommandHandler(C_BF_BUY_SHOP_ITEM, OnReceiveBuyShopItem);
		AddCommandHandler(C_SWEEP_INSTANCE_CHAPTER, OnReceiveAllInstanceSweepMsg);
		AddCommandHandler(Cmd.C_ENTER_CHAPTER, OnReceiveEnterChapterMsg);
	}

	/// <summary>
	/// 取消战斗服务器
	/// </summary>
	public void CancelServer()
	{
		// Removal goes by command code alone, so the order of these calls does not matter;
		// together they undo every registration made in the constructor.
		RemoveCommandHandler(CMD_BACK_GOLD_MINE_SHOW);
		RemoveCommandHandler(CMD_BACK_SILVER_MINE_CAPTURE);
		RemoveCommandHandler(CMD_BACK_GOLD_MINT_CAPTURE);
		RemoveCommandHandler(CMD_BACK_INCREASE_MINT_TIME);
		RemoveCommandHandler(CMD_BACK_CAPTURE_MINE_SETTLE);
		RemoveCommandHandler(CMD_BACK_CAPTURE_MINE_SEND);
		RemoveCommandHandler(CMD_BACK_SHOW_SCHEDULE);
		RemoveCommandHandler(CMD_BACK_READY_ARENA_MATCH);
		RemoveCommandHandler(CMD_BACK_ARENA_MATCH_BET);
		RemoveCommandHandler(CMD_BACK_MATCH_PLAYER_CHAT);
		RemoveCommandHandler(CMD_BACK_GET_ARENA_RECORD);
		RemoveCommandHandler(CMD_BACK_GET_ARENA_Result);
		RemoveCommandHandler(CMD_BACK_SYN_BET_DATA);
		RemoveCommandHandler(CMD_BACK_COPTER_GET_INFO);
		RemoveCommandHandler(CMD_BACK_COPTER_UNAGSIGN_ATTRIBUTE);
		RemoveCommandHandler(CMD_BACK_COPTER_MOPUP);
		RemoveCommandHandler(CMD_BACK_COPTER_CHALLENGE);
		RemoveCommandHandler(CMD_BACK_COPTER_RESULT);
		RemoveCommandHandler(CMD_BACK_COPTER_RANK_ADDATTR);
		RemoveCommandHandler(CMD_BACK_INSTANCE_SWEEP);
		RemoveCommandHandler(CMD_BACK_Laddy_OTC_SKILL_ATTACK);
		RemoveCommandHandler(CMD_BACK_UP_OTC_SKILL);
		RemoveCommandHandler(CMD_BACK_SYN_OTC_SKILL);
		RemoveCommandHandler(CMD_BACK_OTC_WALL);
		RemoveCommandHandler(CMD_BACK_ARENA_INFO);
		RemoveCommandHandler(CMD_BACK_ARENA_GET_ENEMY);
		RemoveCommandHandler(CMD_BACK_ARENA_CHALLENGE);
		RemoveCommandHandler(CMD_BACK_ARENA_RESULT);
		RemoveCommandHandler(CMD_BACK_GET_SWEEP_TIMES);
		RemoveCommandHandler(CMD_BACK_SINGLE_INSTANCE_SWEEP);
		RemoveCommandHandler(CMD_BACK_CHAPTER_AWARD_RECEIVE);
		RemoveCommandHandler(CMD_BACK_ENTER_PVE);
		RemoveCommandHandler(CMD_BACK_BATTLE_END);
		RemoveCommandHandler(C_COPTER_RESET_COPTER);
		RemoveCommandHandler(C_DEF_EMBATTLE);
		RemoveCommandHandler(C_FB_APPLY);
		RemoveCommandHandler(C_FB_GET_APPLY_INFOS);
		RemoveCommandHandler(C_FB_GET_BATTLE_DETAIL);
		RemoveCommandHandler(C_FB_GET_RANK_LIST);
		RemoveCommandHandler(C_BF_GET_SHOP_ITEMS);
		RemoveCommandHandler(C_BF_BUY_SHOP_ITEM);
		RemoveCommandHandler(C_SWEEP_INSTANCE_CHAPTER);
		RemoveCommandHandler(Cmd.C_ENTER_CHAPTER);
	}

	/// <summary>
	/// 接收副本属性
	/// </summary>
	void OnReceiveInstanceAttribute(RuntimeTypeModel ser, MemoryStream m)
	{
		// Only reply type 1 sets up a PVE battle; any other type just logs an error. Both paths
		// then clear the wait state, so a failed setup does not leave the client blocked.
		Debugger.Log("接收副本属性", "#00ff00");
		ResSingInstanceInfoMsg msg = new ResSingInstanceInfoMsg();
		ser.Deserialize(m, msg, msg.GetType());
		if (msg.type == 1)
		{
			// The last UI panel is returned to the pool before the scene jump at the end of this
			// branch, and the battle tables below are cleared and rebuilt so nothing from an
			// earlier battle stays in them.
			PoolManager.instrance.RecycleResource(UIManager.instance.m_lastPanel);
			//初始化进入战斗场景初始数据
			GameManager.myself = 0;
			GameManager.otcSkillList.Clear();
			// Out-of-combat skills are sorted ascending by site before copying, so otcSkillList
			// index order follows slot order; sites arriving as 3, 1, 2 are stored as 1, 2, 3.
			msg.otcSkillList.Sort(delegate(SkillInfoMsg p, SkillInfoMsg q) { return p.site < q.site ? -1 : 1; });
			int len0 = msg.otcSkillList.Count;
			for (int i = 0; i < len0; i++)
			{
				GameManager.otcSkillList.Add(new OtcSkillInfo
				{
					skillId = msg.otcSkillList[i].skillId,
					site = msg.otcSkillList[i].site,
					initSkillId = msg.otcSkillList[i].initSkillId,
					heroId = msg.otcSkillList[i].heroId
				});
			}
			//主角
			GameManager.fightHeroDic.Clear();
			len0 = msg.heroList.Count;
			for (int i = 0; i < len0; i++)
			{
				// fightHeroDic is keyed by each hero's uId; Dictionary.Add throws if two heroes in
				// the message share a uId, so the ids sent must be unique.
				GameManager.fightHeroDic.Add(msg.heroList[i].fightInfo.uId, GetHeroAttribute(msg.heroList[i].fightInfo));
			}
			//阵型
			GameManager.fightArmyDic.Clear();
			// Armies are ordered cheapest first by the consume value of their army template, which
			// fixes the insertion order of fightArmyDic; each comparison looks up both templates
			// through XMLManager.GetArmyTplt.
			msg.armyList.Sort(delegate(ArmyFightInfoMsg p, ArmyFightInfoMsg q) { return XMLManager.GetArmyTplt(p.fightInfo.Id).consume < XMLManager.GetArmyTplt(q.fightInfo.Id).consume ? -1 : 1; });
			len0 = msg.armyList.Count;
			for (int i = 0; i < len0; i++)
			{
				GameManager.fightArmyDic.Add(msg.armyList[i].fightInfo.uId, GetArmyAttribute(msg.armyList[i]));
			}
			//英雄位置
			float x = 0, y = 0;
			// Exactly three hero positions are read, so posList must hold at least three entries
			// and leftPos must have slots 0 to 2. Server coordinates are integers in thousandths
			// and the server's y becomes world z: x 1500, y -2000 gives Vector3(1.5, 0, -2.0).
			for (int i = 0; i < 3; i++)
			{
				x = msg.posList[i].x * 0.001f;
				y = msg.posList[i].y * 0.001f;
				GameManager.leftPos[i] = new Vector3(x, 0, y);
			}
			//准备PVE副本（保存当前的副本ID）
			GameManager.instrance.PreInstanceId = GameManager.instrance.instanceId;
			//重置战斗类型
			GameManager.instrance.instanceType = InstanceType.instance_pve;
			//十一副本为精英副本
			if (GameManager.instrance.instanceId % 100 == 11)
			{
				// An instance id whose last two decimal digits are 11 is reported as hard PVE:
				// 2011 % 100 == 11 takes this branch, 2010 takes the normal one.
				// OnReceiveBattleEnd uses the same test when reporting completion, so the two
				// checks must stay in step.
				TalkingDataManager.instance.BeginBattle(InstanceType.instance_hardPve, GameManager.instrance.instanceId);
				TalkingDataManager.instance.CustomEvent("挑战精英副本_PVE", new[] { "HardPve#" + GameManager.instrance.instanceId.ToString() });
			}
			else
			{
				TalkingDataManager.instance.BeginBattle(InstanceType.instance_pve, GameManager.instrance.instanceId);
				TalkingDataManager.instance.CustomEvent("挑战副本_PVE", new[] { "Pve#" + GameManager.instrance.instanceId.ToString() });
			}
			//隐藏副本UI
			NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_FBHideEvent));
			// The instance detail window is closed only when MapView.fbObj exists; that object
			// must carry an FBDetail component, whose DoClose is given null.
			if (MapView.fbObj != null)
			{
				MapView.fbObj.GetComponent<FBDetail>().DoClose(null);
			}
			//加载战斗所需资源
			GameManager.instrance.JumpScene(GameState.Loading);
		}
		else
		{
			Debugger.LogError("接收副本属性失败！！！(忘记布阵了吧)");
		}

		// The wait flag and WaitServier(false) run after both the success and the failure branch.
		if (GameManager.instrance.isWaitReceive)
		{
			GameManager.instrance.isWaitReceive = false;
		}
		GameManager.instrance.WaitServier(false);
		// Nulling msg and m only drops these local references; the caller's stream is not changed
		// by it. Most handlers in this class end the same way.
		msg = null;
		m = null;
	}

	/// <summary>
	/// 接收关卡结束返回数据 
	/// </summary>
	void OnReceiveBattleEnd(RuntimeTypeModel ser, MemoryStream m)
	{
		//关闭天幕
		GameManager.instrance.isWaitReceive = false;
		// The wait state is released before the message is read, so any result other than 1 still
		// unblocks the client; only result 1 changes instance or battle state, and other results
		// fall straight to the final cleanup.
		GameManager.instrance.WaitServier(false);
		Debugger.Log("接收战斗结束信息", "#00ff00");
		ResBattleEndMsg msg = new ResBattleEndMsg();
		ser.Deserialize(m, msg, msg.GetType());
		//胜利
		if (msg.result == 1)
		{
			//教学副本发射事件
			//战斗结果 result 0:pve失败 1：pve成功 2：pvp失败 3：pvp成功 4:ladder失败 5:ladder成功
			if (GameManager.instrance.instanceId == 999998)
			{
				// Instance id 999998 takes a short path: it stores the settlement info and ends
				// the battle as a win without touching instanceDic, completion reporting or
				// unlocked instances, then returns.
				if (BattleManager.instrance != null)
				{
					BattleManager.instrance.battleSettlementInfo = GetBattleEndInfo(msg);
				}
				BattleManager.instrance.state = BattleState.Win;
				BattleControl.instrance.DoOver();
				msg = null;
				m = null;
				return;
			}
			//Normal
			if (GameManager.instanceDic.ContainsKey(GameManager.instrance.instanceId))
			{
				// An instance counts as normal when instanceDic holds its id and as elite
				// otherwise, where instanceEliteDic is indexed directly, so the id must be in one
				// of the two. A stored state below 2 triggers cityOpen.CheckInstance, then the
				// state becomes 2, so a repeat win does not trigger it again from here.
				if (GameManager.instanceDic[GameManager.instrance.instanceId].state < 2)
				{
					GameManager.instrance.cityOpen.CheckInstance(GameManager.instrance.instanceId, 0);
				}
				GameManager.instanceDic[GameManager.instrance.instanceId].challengeTimes = msg.challegeTimes;
				GameManager.instanceDic[GameManager.instrance.instanceId].state = 2;
			}
			//Elite
			else
			{
				if (GameManager.instanceEliteDic[GameManager.instrance.instanceId].state < 2)
				{
					GameManager.instrance.cityOpen.CheckInstance(0, GameManager.instrance.instanceId);
				}
				GameManager.instanceEliteDic[GameManager.instrance.instanceId].challengeTimes = msg.challegeTimes;
				GameManager.instanceEliteDic[GameManager.instrance.instanceId].state = 2;
			}
			if (BattleManager.instrance != null)
			{
				// GetBattleEndInfo also writes nowLv and nowExp into GameManager.heroDic for each
				// rewarded hero it finds there, so this call updates hero data as well as filling
				// the settlement info.
				BattleManager.instrance.battleSettlementInfo = GetBattleEndInfo(msg);
			}
			//统计PVE副本普通和精英
			if (GameManager.instrance.instanceId % 100 != 11)
			{
				// Normal instances are reported with the current instanceType, ids ending in 11
				// with instance_hardPve.
				TalkingDataManager.instance.CompletedBattle(GameManager.instrance.instanceType, GameManager.instrance.instanceId);
			}
			else
			{
				TalkingDataManager.instance.CompletedBattle(InstanceType.instance_hardPve, GameManager.instrance.instanceId);
			}

			if (msg.openInstance != null)
			{
				// A newly unlocked normal instance is converted and added to instanceDic;
				// Dictionary.Add throws if that id is already held, so the server must send only
				// ids the client does not have yet.
				InstacneInfo openInfo = GetInstanceInfo(msg.openInstance);
				GameManager.instanceDic.Add(openInfo.uId, openInfo);
				GameManager.instrance.PreInstanceId = GameManager.instrance.instanceId;
				GameManager.instrance.cityOpen.CheckInstance(GameManager.instrance.instanceId, 0);
			}
			if (msg.openCreamInstance != null)
			{
				// A newly unlocked elite instance goes into instanceEliteDic and switches on the
				// elite button's red point; CheckInstance is then called with the just-finished id
				// in the normal slot, the same as for a normal unlock.
				InstacneInfo openCreamInfo = GetInstanceInfo(msg.openCreamInstance);
				GameManager.instanceEliteDic.Add(openCreamInfo.uId, openCreamInfo);
				GameManager.instrance.redPointState[BtnTipStyle.BtnElite] = true;
				GameManager.instrance.cityOpen.CheckInstance(GameManager.instrance.instanceId, 0);
			}
			// The win state is set before DoOver is called, in the same order as the short path
			// above.
			BattleManager.instrance.state = BattleState.Win;
			BattleControl.instrance.DoOver();
		}
		msg = null;
		m = null;
	}

	/// <summary>
	/// 接收副本扫荡信息
	/// </summary>
	void OnReceiveInstanceSweepMsg(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log("接收副本扫荡信息", "#00ff00");
		ResInstanceSweepMsg msg = new ResInstanceSweepMsg();
		ser.Deserialize(m, msg, msg.GetType());
		// Where the reply goes depends on the current screen: on the map panel, sweepTimes and
		// cdTime are raised as events; elsewhere, unless the special guide is running,
		// UIManager.SoulStonePanel is opened or refreshed with them.
		if (UIManager.instance != null)
		{
			//主城扫荡
			if (UIManager.instance.uiState == UIState.UI_MapPanel)
			{
				NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_MapOpenFBDetail), msg.sweepTimes, msg.cdTime);
				// 刷新精英副本扫荡次数
				NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_FBChapterSweepTimes),msg.sweepTimes);
			}
			//锻造扫荡
			else if (!GuideManager.instance.m_OpebSpecialGuide)
			{
				// A new UI_SoulStonePanel is taken from the pool only when none exists and the
				// city panel is not current; it is kept in the static UIManager.SoulStonePanel, so
				// later replies take the refresh branch instead of creating a second one.
				if (null == UIManager.SoulStonePanel && UIState.UI_Citypanel != UIManager.instance.uiState)
				{
					UIManager.SoulStonePanel = PoolManager.instrance.GetResource("UI_SoulStonePanel", UIManager.instance.hallView.transform, LayerMask.NameToLayer("UI"));
					UIManager.SoulStonePanel.GetComponent<View>().InitPage(msg.sweepTimes, msg.cdTime);
					// When the army detail view is open, its effect and the mXiaoBingJingYan
					// object are switched off while the new panel shows.
					if (null != ArmyDetailView.instance && ArmyDetailView.instance.m_armyDetail.gameObject.activeSelf)
					{
						ArmyDetailView.instance.m_armyDetail.EffectSwitch(false);
						ArmyDetailView.instance.mXiaoBingJingYan.SetActive(false);						
					}
				}
				else if (null != UIManager.SoulStonePanel)
				{
					UIManager.SoulStonePanel.GetComponent<SoulStoneView>().RefreshPanel(msg.sweepTimes, msg.cdTime);
				}
			}

		}
		//关闭天幕
		if (GameManager.instrance.isWaitReceive)
		{
			GameManager.instrance.isWaitReceive = false;
		}
		GameManager.instrance.WaitServier(false);
		msg = null;
		m = null;
	}


	/// <summary>
	/// 接收单次副本扫荡数据
	/// </summary>
	void OnReceiveInstanceSingleSweepMsg(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log("接收扫荡结果界面", "#00f0ff");
		ResBattleEndMsg msg = new ResBattleEndMsg();
		ser.Deserialize(m, msg, msg.GetType());

		// The reply reuses ResBattleEndMsg. Conversion runs before the type check, so hero level
		// and exp in GameManager.heroDic are updated whatever the type, but only type 0 leads to
		// any further update.
		BattleEndInfo info = GetBattleEndInfo(msg);
		//扫荡不顺利弹出开始战斗界面
		if (info.type == 0)
		{
			//挑战次数返回
			if (GameManager.instanceDic.ContainsKey(GameManager.instrance.instanceId))
			{
				GameManager.instanceDic[GameManager.instrance.instanceId].challengeTimes = msg.challegeTimes;
			}
			else if (GameManager.instanceEliteDic.ContainsKey(GameManager.instrance.instanceId))
			{
				GameManager.instanceEliteDic[GameManager.instrance.instanceId].challengeTimes = msg.challegeTimes;
			}

			//地图
			if (UIManager.instance.uiState == UIState.UI_MapPanel)
			{
				// On the map panel the converted info goes out through the map account event;
				// otherwise, if UIManager.SoulStonePanel exists, through the SoulStone account
				// event, and with neither it is not shown.
				NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_MapOpenFBAccount), info);

			}
			//锻造
			else if (null != UIManager.SoulStonePanel)
			{
				NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_SoulStoneOpenFBAccount), info);
			}
			//请求副本扫荡次数
			TcpSend.RequestInstanceSweepMsg();
			// 刷新精英副本扫荡次数
			if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_MapPanel)
			{
				NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_FBChapterSweepTimes), info.sweepTimes);
			}
		}
		msg = null;
		info = null;
		m = null;
	}

	/// <summary>
	/// 接收单次章节全部副本星星奖励
	/// </summary>
	void OnRecriveInstanceStarReward(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log("接收获取星星奖励界面", "#00f0ff");
		ResChapterStarMsg msg = new ResChapterStarMsg();
		ser.Deserialize(m, msg, msg.GetType());
		// The wait state is released right after decoding, before the reward lists are processed.
		if (GameManager.instrance.isWaitReceive)
		{
			GameManager.instrance.isWaitReceive = false;
		}
		GameManager.instrance.WaitServier(false);
		List<ChapterStarInfo> rewardList = new List<ChapterStarInfo>();
		//获取当前章节的星星数量
		int length = msg.posList.Count;
		for (int i = 0; i < length; i++)
		{
			ChapterStarInfo temp = new ChapterStarInfo();
			temp.itemId = msg.posList[i].itemId;
			temp.itemNum = msg.posList[i].num;
			rewardList.Add(temp);
			temp = null;
		}
		int length2 = msg.chapterStarReward.Count;
		// length1 is taken before the merge loop, so entries appended during this call are not
		// searched again, and two entries with the same new chapterId in one message both get
		// appended. With stored chapters 1 and 2 and incoming 2 and 3, chapter 2 has starIsReceive
		// overwritten and chapter 3 is appended.
		int length1 = GameManager.instrance.chapterStartRewardList.Count;
		for (int i = 0; i < length2; i++)
		{
			bool isExit = false;
			for (int k = 0; k < length1; k++)
			{
				//刷新数据
				if (GameManager.instrance.chapterStartRewardList[k].chapterId == msg.chapterStarReward[i].chapterId)
				{
					GameManager.instrance.chapterStartRewardList[k].starIsReceive = msg.chapterStarReward[i].starIsReceive;
					isExit = true;
					break;
				}
			}
			//添加新数据
			if (!isExit)
			{
				ChapterStarRewardInfo temp = new ChapterStarRewardInfo();
				temp.chapterId = msg.chapterStarReward[i].chapterId;
				temp.starIsReceive = msg.chapterStarReward[i].starIsReceive;
				GameManager.instrance.chapterStartRewardList.Add(temp);
				temp = null;
			}
		}

		// Listeners are told to refresh only after the stored list is fully merged.
		NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshAward));

		msg = null;
		m = null;
	}

	/// <summary>
	/// 接收副本扫荡信息
	/// </summary>
	void OnReceiveAllInstanceSweepMsg(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log("接收一章节副本扫荡信息", "#00ff00");
		ResSweepChapterMsg msg = new ResSweepChapterMsg();
		ser.Deserialize(m, msg, msg.GetType());


		// The new sweep count is broadcast only when the map panel is current.
		if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_MapPanel)
		{
			NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_FBChapterSweepTimes), msg.sweepTimes);
		}
		//给界面传送数据
		List<ArenRewardItem> itemTrans = new List<ArenRewardItem>();
		int count = msg.rewardMsg.Count;
		//默认前十为普通副本
		int firstInstanceId = GameManager.instrance.curChapterMapId * 100 + 1;
		int secondInstanceId = GameManager.instrance.curChapterMapId * 100 + 10;
		int j = 0;
		for (int i = firstInstanceId; i <= secondInstanceId; i++)
		{
			GameManager.instanceDic[i].challengeTimes = msg.challegeTimes[j];
			j++;
		}

		for (int i = 0; i < count; i++)
		{
			ArenRewardItem temp = new ArenRewardItem();
			temp.id = msg.rewardMsg[i].itemId;
			temp.itemNum = msg.rewardMsg[i].num;
			// Item id 10000 is forced to RewardType.Gold whatever type the server sent; other
			// items cast the server's numeric type straight to RewardType.
			if (temp.id == 10000)
			{
				temp.type = RewardType.Gold;
			}
			else
			{
				temp.type = (RewardType)msg.rewardMsg[i].type;
			}
			itemTrans.Add(temp);
		}

		// The popup gets both the converted list and the raw message and is parented under
		// hallView, so UIManager.instance and its hall view must exist here.
		GameManager.instrance.GetSweepChapterRewardUI(UIManager.instance.hallView.transform, itemTrans,msg);

		msg = null;
		m = null;
		GameManager.instrance.WaitServier(false);
	}


	void OnReceiveEnterChapterMsg(RuntimeTypeModel ser, MemoryStream m)
	{
		// Entering a chapter only stores the returned heroId in RestraintHeroId and releases the
		// wait state; the log text is the same as the chapter sweep handler's.
		Debugger.Log("接收一章节副本扫荡信息", "#00ff00");
		ResEnterChapterMsg msg = new ResEnterChapterMsg();
		ser.Deserialize(m, msg, msg.GetType());
		GameManager.instrance.RestraintHeroId = msg.heroId;
		msg = null;
		m = null;
		GameManager.instrance.WaitServier(false);
	}

	/// <summary>
	/// 接收天梯场外技能信息
	/// </summary>
	void OnReceiveOtcSkill(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log("接收天梯场外技能攻击", "#00f0ff");
		ResOtcSkillAttackMsg msg = new ResOtcSkillAttackMsg();
		ser.Deserialize(m, msg, msg.GetType());

		// In tour mode the raw message is also passed to arenaData.ChangeAction before it is
		// applied, as the wall handler does.
		if (GameManager.instrance.TypeTour())
		{
			GameManager.arenaData.ChangeAction(msg);
		}

		//回放或天梯回放
		if (msg.attackType == 0)
		{
			//场外技能伤害生成
			GameManager.ladderOtcHurtList.Clear();
			// Type 0 rebuilds ladderOtcHurtList from defList, keyed by defId; the first entry for
			// a defId wins and later duplicates only log a warning. The table is complete before
			// the callback or effect below runs.
			List<DefSkillPlayerInfo> skillInfo = new List<DefSkillPlayerInfo>();
			int lenSkill = msg.defList.Count;
			for (int i = 0; i < lenSkill; i++)
			{
				DefSkillPlayerInfo temp = new DefSkillPlayerInfo();
				temp.defId = msg.defList[i].defId;
				temp.defX = msg.defList[i].defX;
				temp.defY = msg.defList[i].defY;
				temp.endX = msg.defList[i].endX;
				temp.endY = msg.defList[i].endY;
				temp.hurt = msg.defList[i].hurt;
				int len = msg.defList[i].status.Count;
				for (int j = 0; j < len; j++)
				{
					temp.status.Add(msg.defList[i].status[j]);
				}
				temp.status = msg.defList[i].status;
				temp.duration = msg.defList[i].duration;
				temp.reflectHurt = msg.defList[i].reflectHurt;
				temp.filchLife = msg.defList[i].filchLife;
				temp.nowHp = msg.defList[i].nowHp;
				skillInfo.Add(temp);
			}
			for (int i = 0; i < skillInfo.Count; i++)
			{
				if (!GameManager.ladderOtcHurtList.ContainsKey(skillInfo[i].defId))
					GameManager.ladderOtcHurtList.Add(skillInfo[i].defId, skillInfo[i]);
				else
				{
					Debug.LogWarning("场外技能含有相同key " + skillInfo[i].defId);
				}
			}



			// The caster's player id decides the path: a cast by the local player runs the
			// registered m_getOtcSkillAction callback when one is set, while a cast by anyone else
			// spawns the skill effect object locally.
			if (GameManager.uInfo.playerId == msg.otcSkillAttack.myPlayerId)
			{
				//场外技能伤害生成
				if (GameManager.m_getOtcSkillAction != null)
				{
					GameManager.m_getOtcSkillAction();
				}
			}
			else
			{
				//敌人场放技能
				//释放动作
				string release_effect = XMLManager.GetSkillCommonDSTplt(msg.otcSkillAttack.otcSkillId / 100).release_effect;
				// The skill template is looked up by otcSkillId / 100, so 30105 gives 301, and its
				// release_effect names a pooled prefab with the Otc_ prefix. Position is in
				// thousandths: posX 2500, posY -800 places it at (2.5, 0, -0.8).
				GameObject obj = PoolManager.instrance.GetResource("Otc_" + release_effect, null);
				obj.transform.localPosition = new Vector3(msg.otcSkillAttack.posX / 1000f, 0, msg.otcSkillAttack.posY / 1000f);
				AttackTarget target = obj.GetComponent<AttackTarget>();
				if (target != null)
				{
					// false is passed as the second argument; the wall handler passes the wall uid
					// and HP as well.
					target.SetOutSideSkillInfos(msg.otcSkillAttack.otcSkillId, false);
				}
			}
		}
		//普通战斗回放
		else
		{
			// Any other attackType applies damage at once: each def entry is compared with every
			// model in BattleManager.allModels by its Controller's status uId, which costs defs
			// times models GetComponent calls, and a def with no matching model is skipped.
			List<DefSkillPlayerInfo> skillInfo = new List<DefSkillPlayerInfo>();
			int lenSkill = msg.defList.Count;
			for (int i = 0; i < lenSkill; i++)
			{
				DefSkillPlayerInfo temp = new DefSkillPlayerInfo();
				temp.defId = msg.defList[i].defId;
				temp.defX = msg.defList[i].defX;
				temp.defY = msg.defList[i].defY;
				temp.endX = msg.defList[i].endX;
				temp.endY = msg.defList[i].endY;
				temp.hurt = msg.defList[i].hurt;
				int len = msg.defList[i].status.Count;
				for (int j = 0; j < len; j++)
				{
					temp.status.Add(msg.defList[i].status[j]);
				}
				temp.status = msg.defList[i].status;
				temp.duration = msg.defList[i].duration;
				temp.reflectHurt = msg.defList[i].reflectHurt;
				temp.filchLife = msg.defList[i].filchLife;
				temp.nowHp = msg.defList[i].nowHp;
				skillInfo.Add(temp);
			}
			int totalLen = skillInfo.Count;
			for (int k = 0; k < totalLen; k++)
			{
				int length = BattleManager.instrance.allModels.Count;
				for (int j = 0; j < length; j++)
				{
					if (skillInfo[k].defId == BattleManager.instrance.allModels[j].GetComponent<Controller>().status.statusCal.uId)
					{
						BattleManager.instrance.allModels[j].GetComponent<Controller>().GetOtcContinueBuffDamage(skillInfo[k], AttackDescript.none);
					}
				}
			}
		}
		GameManager.instrance.WaitServier(false);
		msg = null;
		m = null;
	}

	/// <summary>
	/// 接收升级场外技能技能信息
	/// </summary>
	void OnReceiveUpOtcSkill(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log("接收升级场外技能返回", "#00f0ff");
		resUpOtcSkillTypeMsg msg = new resUpOtcSkillTypeMsg();
		ser.Deserialize(m, msg, msg.GetType());
		// level ends as the last two decimal digits of the last skill that matched
		// lineUpOtcHeroList, so skillId 30107 gives 7, and the fly text then reads the cost from
		// the hero exp template at level - 1, here 6.
		int level = 0;
		List<OtcSkillInfo> temp = new List<OtcSkillInfo>();
		int length = msg.otcSkillList.Count;
		for (int i = 0; i < length; i++)
		{
			OtcSkillInfo info = new OtcSkillInfo();
			info.skillId = msg.otcSkillList[i].skillInfo.skillId;
			info.site = msg.otcSkillList[i].skillInfo.site;
			info.initSkillId = msg.otcSkillList[i].skillInfo.initSkillId;
			// The lineup list and the battle skill list are both matched by initSkillId and only
			// their first match is updated; every received skill is still passed to listeners
			// through temp, matched or not.
			int len = GameManager.lineUpOtcHeroList.Count;
			for (int j = 0; j < len; j++)
			{
				if (GameManager.lineUpOtcHeroList[j].initSkillId == info.initSkillId)
				{
					GameManager.lineUpOtcHeroList[j].skillId = info.skillId;
					level = info.skillId % 100;
					break;
				}
			}
			int len1 = GameManager.otcSkillList.Count;
			for (int j = 0; j < len1; j++)
			{
				if (GameManager.otcSkillList[j].initSkillId == info.initSkillId)
				{
					GameManager.otcSkillList[j].skillId = info.skillId;
					break;
				}
			}
			temp.Add(info);
		}
		UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1078), XMLManager.GetBaseHeroexpDSTplt(level - 1).otc_skill_magic_stone));
		// HeartBeatTip is passed by ref so HideTip can change the stored field itself.
		GameManager.instrance.HideTip(ref GameManager.HeartBeatTip);

		NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_OtcSkillUpgrade), temp);
		NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_OtcSkillItem), temp);
		msg = null;
		GameManager.instrance.WaitServier(false);
		m = null;
	}

	/// <summary>
	/// 接收同步场外技能信息
	/// </summary>
	void OnReceiveSYNOtcSkill(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log("接收同步场外技能信息", "#00f0ff");
		OtcSkillListMsg msg = new OtcSkillListMsg();
		ser.Deserialize(m, msg, msg.GetType());
		int length = msg.skillList.Count;
		for (int i = 0; i < length; i++)
		{
			OtcSkillInfo info = new OtcSkillInfo();
			info.skillId = msg.skillList[i].skillId;
			info.site = msg.skillList[i].site;
			info.initSkillId = msg.skillList[i].initSkillId;
			info.heroId = msg.skillList[i].heroId;

			bool isExit = false;
			int lenHero = GameManager.lineUpOtcHeroList.Count;
			for (int j = 0; j < lenHero; j++)
			{
				// A lineup entry is replaced when both heroId and skill family match, the family
				// being skillId / 100: 30105 and 30106 are both 301, so an upgrade overwrites the
				// old entry, while a new family for the same hero is appended.
				if (GameManager.lineUpOtcHeroList[j].heroId == info.heroId && GameManager.lineUpOtcHeroList[j].skillId / 100 == info.skillId / 100)
				{
					GameManager.lineUpOtcHeroList[j] = info;
					isExit = true;
					break;
				}
			}
			if (!isExit)
			{
				GameManager.lineUpOtcHeroList.Add(info);
			}

			// CheckFirstOtcSkill runs once for each received skill, right after that skill is
			// merged.
			GameManager.instrance.cityOpen.CheckFirstOtcSkill();
		}
		GameManager.instrance.HideTip(ref GameManager.HeartBeatTip);

		GameManager.instrance.WaitServier(false);
		msg = null;
		m = null;

		//新手对战场外技能
		GuideManager.instance.CheckUpOtcGuide();
	}

	/// <summary>
	/// 接收石墙技能信息
	/// </summary>
	void OnReceiveSYNOtcWall(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log("石墙技能返回", "#00f0ff");
		ResOtcWallMsg msg = new ResOtcWallMsg();
		ser.Deserialize(m, msg, msg.GetType());

		if (GameManager.instrance.TypeTour())
		{
			GameManager.arenaData.ChangeAction(msg);
		}
		//判断是谁放技能
		if (GameManager.instrance.IsMySite(msg.myPlayerId, msg.mySiteId))
		{
			// IsMySite matches on player id and site id together; for the local side the wall's
			// uid and HP are stored on BattleManager first and the callback runs after that.
			BattleManager.instrance.myWallUId = msg.UId;
			BattleManager.instrance.myWallHP = msg.HP;

			//场外技能伤害生成
			if (GameManager.m_getOtcSkillAction != null)
			{
				GameManager.m_getOtcSkillAction();
			}
		}
		else
		{
			//释放动作
			string release_effect = XMLManager.GetSkillCommonDSTplt(msg.otcSkillId / 100).release_effect;
			// For the other side the effect is found and placed the same way as in
			// OnReceiveOtcSkill, but the wall uid and HP also go into SetOutSideSkillInfos.
			GameObject obj = PoolManager.instrance.GetResource("Otc_" + release_effect, null);
			obj.transform.localPosition = new Vector3(msg.posX / 1000f, 0, msg.posY / 1000f);
			AttackTarget target = obj.GetComponent<AttackTarget>();
			if (target != null)
			{
				target.SetOutSideSkillInfos(msg.otcSkillId, false, msg.UId, msg.HP);
			}
		}
		GameManager.instrance.WaitServier(false);
		msg = null;
		m = null;
	}

	/// <summary>
	/// 接收自身竞技场信息
	/// </summary>
	void OnReceiveArenaMyInfo(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log("接收自身竞技场信息 ", "#00f0ff");
		ResPlayerArenaMsg msg = new ResPlayerArenaMsg();
		ser.Deserialize(m, msg, msg.GetType());
		// All arena figures, the defence squad and the powers are overwritten before any screen
		// decision below.
		GameManager.instrance.mArenaInfo.fightCapacity = msg.fightCapacity;
		GameManager.instrance.mArenaInfo.myRank = msg.myRank;
		GameManager.instrance.mArenaInfo.challengeLeftTime = msg.challengeLeftTime;
		GameManager.instrance.mArenaInfo.challengeTime = msg.challengeTime;
		GameManager.instrance.mArenaInfo.resetTime = msg.resetTime;
		GameManager.instrance.mArenaInfo.myScore = msg.myScore;
		GameManager.instrance.mArenaInfo.totalChallengeTimes = msg.totalChallengeTimes;
		//防守阵容
		GameManager.instrance.SetArenaDefenceSquad(msg.heroids, msg.armyids, msg.skillids);
		GameManager.instrance.arenaDefPower = msg.power;
		GameManager.instrance.m_arenaEquipPower = msg.equipPowers;
		//没有对手时先请求对手信息
		if (GameManager.instrance.ArenaEnemy.Count == 0)
		{
			// With no enemies cached, enemies are requested with argument 0 and no screen is
			// changed here; ArenaEnemy is filled by OnReceiveArenaEnemyInfo in this class.
			TcpSend.ReqArenaEnemy(0);
		}
		else if (UIManager.instance.uiState != UIState.UI_Arena)
		{
			if (UIManager.instance.uiState != UIState.UI_ShopReputationPanel)
			{
				UIManager.instance.SetState(UIState.UI_Arena, UIManager.instance.isArenaBack);
			}
			else
			{
				// Coming back from the reputation shop uses the entry at lastStateList.Count - 2,
				// so that list must hold at least two states.
				UIManager.instance.SetState(UIManager.instance.lastStateList[UIManager.instance.lastStateList.Count - 2], true);
			}
		}
		else if (ArenaView.isSweep == 1)
		{
			// Already on the arena with ArenaView.isSweep set to 1, the panel is fully
			// re-initialised; otherwise only the player's own part is refreshed through an event.
			UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
		}
		else
		{
			NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshArenaMyself));
		}
		GameManager.instrance.WaitServier(false);
		msg = null;
		m = null;
	}

	/// <summary>
	/// 接收竞技场对手信息
	/// </summary>
	void OnReceiveArenaEnemyInfo(RuntimeTypeModel ser, MemoryStream m)
	{
		ResArenaEnemyMsg msg = new ResArenaEnemyMsg();
		ser.Deserialize(m, msg, msg.GetType());
		Debugger.Log(string.Format("接收竞技场对手信息 "), "#00f0ff");
		GameManager.instrance.mArenaInfo.resetTime = msg.resetTime;
		// ArenaEnemy is cleared and rebuilt in message order; hero ids and powers are copied
		// element by element into new lists, not shared with the message.
		GameManager.instrance.ArenaEnemy.Clear();
		int length = msg.heroInfo.Count;
		for (int i = 0; i < length; i++)
		{
			ArenaHeroInfo enemy = new ArenaHeroInfo();
			enemy.heroId = new List<int>();
			enemy.powers = new List<int>();
			int num = msg.heroInfo[i].heroId.Count;
			for (int j = 0; j < num; j++)
			{
				enemy.heroId.Add(msg.heroInfo[i].heroId[j]);
			}
			num = msg.heroInfo[i].powers.Count;
			for (int j = 0; j < num; j++)
			{
				enemy.powers.Add(msg.heroInfo[i].powers[j]);
			}
			enemy.site = msg.heroInfo[i].site;
			enemy.heroFightPower = msg.heroInfo[i].heroFightPower;
			enemy.name = msg.heroInfo[i].name;
			enemy.rewardInfo = new ArenaRewardInfo();
			enemy.rewardInfo.reputation = msg.heroInfo[i].rewardInfo.reputation;
			enemy.rewardInfo.score = msg.heroInfo[i].rewardInfo.score;
			enemy.result = msg.heroInfo[i].result;
			GameManager.instrance.ArenaEnemy.Add(enemy);
			enemy = null;
		}
		// Arriving from the challenge, task or active panel switches to the arena; uiState is read
		// again below, so the refresh event also fires whenever the state is UI_Arena at that
		// point.
		if (UIManager.instance.uiState == UIState.UI_ChallegePanel || UIManager.instance.uiState == UIState.UI_TaskPanel || UIManager.instance.uiState == UIState.UI_ActivePanel)
		{
			UIManager.instance.SetState(UIState.UI_Arena, false);
		}
		if (UIManager.instance.uiState == UIState.UI_Arena)
		{
			NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshArenaView));
		}
		GameManager.instrance.WaitServier(false);
		msg = null;
		m = null;
	}

	/// <summary>
	/// 接收竞技场布阵返回
	/// </summary>
	void OnReceiveEmbattle(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log("请求竞技场布阵返回", "#00ff00");
		ResDefEmbattleMsg msg = new ResDefEmbattleMsg();
		ser.Deserialize(m, msg, msg.GetType());
		int addPower = 0;
		// Only result 1 changes anything. Type 1 updates the arena defence and any other type the
		// ladder defence; addPower is the gain over the stored power, so stored 12000 and new
		// 12500 give 500, and a weaker squad gives a negative value.
		if (msg.result == 1)
		{
			//竞技场防守
			if (msg.type == 1)
			{
				addPower = msg.power - GameManager.instrance.arenaDefPower;
				GameManager.instrance.arenaDefPower = msg.power;
				GameManager.instrance.SetArenaDefenceSquad(msg.heroids, msg.armyids, msg.skillids);
			}
			//天梯防守
			else
			{
				addPower = msg.power - GameManager.instrance.ladderDefPower;
				GameManager.instrance.ladderDefPower = msg.power;
				GameManager.instrance.SetLadderDefenceSquad(msg.heroids, msg.armyids, msg.skillids);
			}
			// The squad panel is refreshed only when it is current and the current UI function is
			// not Back.
			if (UIManager.instance.uiState == UIState.UI_SquadPanel && UIManager.funcState != UIFunction.Back)
			{
				SquadView.Instance.UpdateCapacity(false, addPower);
				UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
			}
		}
		else
		{
			Debug.Log("布阵失败");
		}
		GameManager.instrance.WaitServier(false);
		msg = null;
		m = null;
	}

	/// <summary>
	/// 接收竞技场双方数据
	/// </summary>
	void OnReceiveArenaDate(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log("接收竞技场双方数据", "#00f0ff");
		ResChallegePlayer msg = new ResChallegePlayer();
		ser.Deserialize(m, msg, msg.GetType());
		// The challenger goes on the left as myself 0 and the opponent on the right as other 1;
		// left data fills the fight* tables and right data the ladder* tables.
		GameManager.myself = 0;
		GameManager.other = 1;
		GameManager.enemyuInfo.name = msg.rName;
		GameManager.enemyuInfo.fightCapacity = msg.rPower;
		//场外技能
		GameManager.otcSkillList.Clear();
		// Local skills are sorted by site and copied with heroId, the same as in the PVE path.
		msg.lPlayer.otcSkillList.Sort(delegate(SkillInfoMsg p, SkillInfoMsg q) { return p.site < q.site ? -1 : 1; });
		int len0 = msg.lPlayer.otcSkillList.Count;
		for (int j = 0; j < len0; j++)
		{
			GameManager.otcSkillList.Add(new OtcSkillInfo
			{
				skillId = msg.lPlayer.otcSkillList[j].skillId,
				site = msg.lPlayer.otcSkillList[j].site,
				initSkillId = msg.lPlayer.otcSkillList[j].initSkillId,
				heroId = msg.lPlayer.otcSkillList[j].heroId
			});
		}
		//主角
		GameManager.fightHeroDic.Clear();
		// Hero positions go into leftPos in the order heroList arrives, from index 0 up, so
		// leftPos needs a slot for each hero; unlike the PVE path, the count is not fixed at
		// three.
		int index = 0;
		len0 = msg.lPlayer.heroList.Count;
		for (int j = 0; j < len0; j++)
		{
			GameManager.fightHeroDic.Add(msg.lPlayer.heroList[j].fightInfo.uId, GetHeroAttribute(msg.lPlayer.heroList[j].fightInfo));
			GameManager.leftPos[index] = new Vector3(msg.lPlayer.heroList[j].x * 0.001f, 0, msg.lPlayer.heroList[j].y * 0.001f);
			index++;
		}
		//阵型
		GameManager.fightArmyDic.Clear();
		GameManager.fightArmyUidList.Clear();
		msg.lPlayer.armyList.Sort(delegate(ArmyFightInfoMsg p, ArmyFightInfoMsg q) { return XMLManager.GetArmyTplt(p.fightInfo.Id).consume < XMLManager.GetArmyTplt(q.fightInfo.Id).consume ? -1 : 1; });
		len0 = msg.lPlayer.armyList.Count;
		for (int j = 0; j < len0; j++)
		{
			GameManager.fightArmyDic.Add(msg.lPlayer.armyList[j].fightInfo.uId, GetArmyAttribute(msg.lPlayer.armyList[j]));
			// Besides the attribute dictionary, each army's raw x, y, uid and template id go into
			// fightArmyUidList, in the same consume order.
			LadderArmyInfo temp = new LadderArmyInfo();
			temp.x = msg.lPlayer.armyList[j].x;
			temp.y = msg.lPlayer.armyList[j].y;
			temp.uid = msg.lPlayer.armyList[j].fightInfo.uId;
			temp.id = msg.lPlayer.armyList[j].fightInfo.Id;
			GameManager.fightArmyUidList.Add(temp);
			temp = null;
		}

		//对手场外技能
		GameManager.ladderOtcSkillList.Clear();
		msg.rPlayer.otcSkillList.Sort(delegate(SkillInfoMsg p, SkillInfoMsg q) { return p.site < q.site ? -1 : 1; });
		len0 = msg.rPlayer.otcSkillList.Count;
		for (int j = 0; j < len0; j++)
		{
			// Opponent skills are copied without heroId, unlike the local player's list.
			GameManager.ladderOtcSkillList.Add(new OtcSkillInfo
			{
				skillId = msg.rPlayer.otcSkillList[j].skillId,
				site = msg.rPlayer.otcSkillList[j].site,
				initSkillId = msg.rPlayer.otcSkillList[j].initSkillId
			});
		}
		//对手主角
		GameManager.ladderFightHeroDic.Clear();
		int indexReserve = 0;
		len0 = msg.rPlayer.heroList.Count;
		for (int j = 0; j < len0; j++)
		{
			GameManager.ladderFightHeroDic.Add(msg.rPlayer.heroList[j].fightInfo.uId, GetHeroAttribute(msg.rPlayer.heroList[j].fightInfo));
			GameManager.rightPos[indexReserve] = new Vector3(msg.rPlayer.heroList[j].x * 0.001f, 0, msg.rPlayer.heroList[j].y * 0.001f);
			indexReserve++;
		}
		//对手阵型
		GameManager.ladderFightArmyDic.Clear();
		GameManager.LadderFightArmyUidList.Clear();
		msg.rPlayer.armyList.Sort(delegate(ArmyFightInfoMsg p, ArmyFightInfoMsg q) { return XMLManager.GetArmyTplt(p.fightInfo.Id).consume < XMLManager.GetArmyTplt(q.fightInfo.Id).consume ? -1 : 1; });
		len0 = msg.rPlayer.armyList.Count;
		for (int j = 0; j < len0; j++)
		{
			GameManager.ladderFightArmyDic.Add(msg.rPlayer.armyList[j].fightInfo.uId, GetArmyAttribute(msg.rPlayer.armyList[j]));
			LadderArmyInfo tempReserve = new LadderArmyInfo();
			tempReserve.x = msg.rPlayer.armyList[j].x;
			tempReserve.y = msg.rPlayer.armyList[j].y;
			tempReserve.uid = msg.rPlayer.armyList[j].fightInfo.uId;
			tempReserve.id = msg.rPlayer.armyList[j].fightInfo.Id;
			GameManager.LadderFightArmyUidList.Add(tempReserve);
			tempReserve = null;
		}
		// instanceId and instanceType are set before JumpScene(Loading); the battle-begin and
		// custom-event calls follow the jump.
		GameManager.instrance.instanceId = msg.instanceId;
		//定义副本为竞技场
		GameManager.instrance.instanceType = InstanceType.instance_pvp;
		//加载战斗所需资源
		GameManager.instrance.JumpScene(GameState.Loading);
		TalkingDataManager.instance.BeginBattle(GameManager.instrance.instanceType, GameManager.instrance.instanceId);
		TalkingDataManager.instance.CustomEvent("挑战竞技场_Arena", new[] { "Arena#" + GameManager.instrance.instanceId });
		GameManager.instrance.WaitServier(false);
		msg = null;
		m = null;
	}

	/// <summary>
	/// 接收竞技场结算信息
	/// </summary>
	void OnReceiveArenaResult(RuntimeTypeModel ser, MemoryStream m)
	{
		ResArenaAccount msg = new ResArenaAccount();
		ser.Deserialize(m, msg, msg.GetType());
		Debugger.Log(string.Format("接收竞技场结算信息 "), "#00f0ff");
		GameManager.instrance.pvpResult.score = msg.score;
		GameManager.instrance.pvpResult.mRank = msg.currentRank;
		GameManager.instrance.pvpResult.reputation = msg.reputation;
		GameManager.instrance.pvpResult.extraScore = msg.extraScore;
		GameManager.instrance.pvpResult.extraReputation = msg.extraReputation;
		// With a battle controller present, the running battle is closed as a win through PVPOver;
		// without one, the enemy at ArenaView.selectHeroIndex, which must be a valid index, gets
		// result 1 and a result panel opens over the last UI panel.
		if (null != BattleControl.instrance)
		{
			BattleManager.instrance.state = BattleState.Win;
			BattleControl.instrance.PVPOver();
		}
		else
		{
			GameManager.instrance.ArenaEnemy[ArenaView.selectHeroIndex].result = 1;
			Debug.Log("打开PVP结束面板");
			GameObject resultPanel = PoolManager.instrance.GetResource("UI_PVPResultPanel", UIManager.instance.m_lastPanel.transform, LayerMask.NameToLayer("UI"));
			resultPanel.GetComponent<View>().InitPage();
		}
		GameManager.instrance.WaitServier(false);
		msg = null;
		m = null;
	}

	/// <summary>
	/// 接收闯关信息
	/// </summary>
	void OnReceiveCopterInfo(RuntimeTypeModel ser, MemoryStream m)
	{
		ResCopterMsg msg = new ResCopterMsg();
		ser.Deserialize(m, msg, msg.GetType());
		// condition is capped at 2 before it is stored; OnReceiveCopterEnterInfo later reads
		// monster[condition - 1], so 3 from the server becomes 2 and picks monster entry 1.
		if (msg.condition > 2)
		{
			msg.condition = 2;
		}
		Debugger.Log(string.Format("接收闯关信息 "), "#00f0ff");
		// Each copter figure below is overwritten from the message; the capped condition is stored
		// only after the attribute block is rebuilt.
		GameManager.instrance.copterInfo.allowLevel = msg.allowLevel;
		GameManager.instrance.copterInfo.currentLevel = msg.currentLevel;
		GameManager.instrance.copterInfo.myRank = msg.myRank;
		GameManager.instrance.copterInfo.myCopterCount = msg.myCopterCount;
		GameManager.instrance.copterInfo.forwardCount = msg.forwardCount;
		GameManager.instrance.copterInfo.backCount = msg.backCount;
		GameManager.instrance.copterInfo.resetIsFirst = msg.resetIsFirst;
		GameManager.instrance.copterInfo.resetNeedVIP = msg.resetNeedVIP;
		GameManager.instrance.copterInfo.resetNeedDiamond = msg.resetNeedDiamond;
		GameManager.instrance.copterInfo.sweepCanNot = msg.sweepCanNot;
		//属性加成
		if (GameManager.instrance.copterInfo.attribute != null)
		{
			GameManager.instrance.copterInfo.attribute = null;
		}
		// The attribute block is replaced by a new object each time rather than merged; a
		// parameter list missing from the message leaves the matching new list empty.
		GameManager.instrance.copterInfo.attribute = new CopterAttriInfo();
		GameManager.instrance.copterInfo.attribute.param = new List<FightParam>();
		GameManager.instrance.copterInfo.attribute.rankAddParam = new List<FightParam>();
		int length = 0;
		if (msg.attribute.param != null)
		{
			length = msg.attribute.param.Count;
			for (int i = 0; i < length; i++)
			{
				//基础属性加成
				FightParam param = new FightParam();
				param.name = msg.attribute.param[i].name;
				param.value = msg.attribute.param[i].value;
				GameManager.instrance.copterInfo.attribute.param.Add(param);
				param = null;
			}
		}
		if (msg.attribute.rankAddParam != null)
		{
			length = msg.attribute.rankAddParam.Count;
			for (int i = 0; i < length; i++)
			{
				//排名属性加成
				FightParam param = new FightParam();
				param.name = msg.attribute.rankAddParam[i].name;
				param.value = msg.attribute.rankAddParam[i].value;
				GameManager.instrance.copterInfo.attribute.rankAddParam.Add(param);
				param = null;
			}
		}

		GameManager.instrance.copterInfo.condition = msg.condition;
		// addFightParam is created even when the message has none, so readers need no null check;
		// in that case its name and value keep their defaults.
		GameManager.instrance.copterInfo.attribute.addFightParam = new FightParam();
		if (msg.attribute.addFightParam != null)
		{
			GameManager.instrance.copterInfo.attribute.addFightParam.name = msg.attribute.addFightParam.name;
			GameManager.instrance.copterInfo.attribute.addFightParam.value = msg.attribute.addFightParam.value;
		}


		//判断当前面板是不是闯关面板
		if (UIManager.instance.uiState != UIState.UI_CopterPanel)
		{
			// Away from the copter panel, the panel is opened; on it, the current panel is
			// re-initialised with the new data.
			UIManager.instance.SetState(UIState.UI_CopterPanel, false);
		}
		else
		{
			//刷新闯关面板
			UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
		}

		GameManager.instrance.WaitServier(false);
		msg = null;
		m = null;
	}
	/// <summary>
	/// 接受闯关自动分配属性消息
	/// </summary>
	void OnReceiveCopterUnagsineAttribut(RuntimeTypeModel ser, MemoryStream m)
	{
		CopterAttriMsg msg = new CopterAttriMsg();
		ser.Deserialize(m, msg, msg.GetType());
		Debugger.Log(string.Format("接收分配属性信息 "), "#00f0ff");
		//属性加成
		if (GameManager.instrance.copterInfo.attribute != null)
		{
			GameManager.instrance.copterInfo.attribute = null;
		}
		// Same rebuild as the attribute part of OnReceiveCopterInfo, but read from the top level
		// of CopterAttriMsg, and listeners are told through an event carrying true instead of a
		// screen change.
		GameManager.instrance.copterInfo.attribute = new CopterAttriInfo();
		GameManager.instrance.copterInfo.attribute.param = new List<FightParam>();
		GameManager.instrance.copterInfo.attribute.rankAddParam = new List<FightParam>();
		int length = 0;
		if (msg.param != null)
		{
			length = msg.param.Count;
			for (int i = 0; i < length; i++)
			{
				//基础属性加成
				FightParam param = new FightParam();
				param.name = msg.param[i].name;
				param.value = msg.param[i].value;
				GameManager.instrance.copterInfo.attribute.param.Add(param);
				param = null;
			}
		}
		if (msg.rankAddParam != null)
		{
			length = msg.rankAddParam.Count;
			for (int i = 0; i < length; i++)
			{
				//排名属性加成
				FightParam param = new FightParam();
				param.name = msg.rankAddParam[i].name;
				param.value = msg.rankAddParam[i].value;
				GameManager.instrance.copterInfo.attribute.rankAddParam.Add(param);
				param = null;
			}
		}
		GameManager.instrance.copterInfo.attribute.addFightParam = new FightParam();
		if (msg.addFightParam != null)
		{
			GameManager.instrance.copterInfo.attribute.addFightParam.name = msg.addFightParam.name;
			GameManager.instrance.copterInfo.attribute.addFightParam.value = msg.addFightParam.value;
		}

		NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_Copter_RefreshAttribte), true);
		GameManager.instrance.WaitServier(false);
		msg = null;
		m = null;
	}
	/// <summary>
	/// 接收扫荡消息
	/// </summary>
	void OnReceiveCopterMopUp(RuntimeTypeModel ser, MemoryStream m)
	{
		CopterAwardMsg msg = new CopterAwardMsg();
		ser.Deserialize(m, msg, msg.GetType());
		Debugger.Log(string.Format("接收扫荡消息 "), "#00f0ff");
		CopterAwardInfo awardInfo = new CopterAwardInfo();
		awardInfo.gold = msg.gold;
		awardInfo.item = new List<CopterItemAwardInfo>();
		awardInfo.sweepLevel = msg.sweepLevel;
		awardInfo.sweepCanNot = msg.sweepCanNot;
		// sweepCanNot is stored both in the award sent to listeners and in copterInfo.
		GameManager.instrance.copterInfo.sweepCanNot = msg.sweepCanNot;
		int length = msg.item.Count;
		for (int i = 0; i < length; i++)
		{
			CopterItemAwardInfo itemAward = new CopterItemAwardInfo();
			itemAward.itemId = msg.item[i].itemId;
			itemAward.num = msg.item[i].num;
			itemAward.type = msg.item[i].type;
			awardInfo.item.Add(itemAward);
			itemAward = null;
		}
		// After a sweep, allowLevel goes back to 0 and currentLevel jumps to the swept level.
		GameManager.instrance.copterInfo.allowLevel = 0;
		GameManager.instrance.copterInfo.currentLevel = awardInfo.sweepLevel;
		NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_Copter_Award), awardInfo);
		GameManager.instrance.WaitServier(false);
		msg = null;
		m = null;
	}
	/// <summary>
	/// 精英扫荡消息
	/// </summary>
	void OnReceiveEliteMopUp(RuntimeTypeModel ser, MemoryStream m)
	{
		ResSweepEliteMsg msg = new ResSweepEliteMsg();
		ser.Deserialize(m, msg, msg.GetType());
		Debugger.Log(string.Format("接收精英扫荡消息 "), "#00f0ff");
		// The elite fight counter and list are reset before the rewards are read.
		GameManager.instrance.eliteFightNum = 0;
		GameManager.instrance.eliteFightlist.Clear();
		List<ArenRewardItem> list = new List<ArenRewardItem>();
		for (int i = 0; i < msg.rewardMsg.Count; i++)
		{
			ArenRewardItem item = new ArenRewardItem();
			item.id = msg.rewardMsg[i].itemId;
			// num is cast to int; only id 10000 gets a type, RewardType.Gold, and other items keep
			// ArenRewardItem's default type.
			item.itemNum = (int)msg.rewardMsg[i].num;
			if (item.id == 10000)
			{
				item.type = RewardType.Gold;
			}
			list.Add(item);
			item = null;
		}

		// Each listed instance found in instanceEliteDic has challengeTimes set to 0; ids not
		// there are ignored.
		for (int i = 0; i < msg.instanceId.Count; i++)
		{
			int instanceId = msg.instanceId[i];
			if (GameManager.instanceEliteDic.ContainsKey(instanceId))//如果开启的副本精英副本
			{
				GameManager.instanceEliteDic[instanceId].challengeTimes = 0;
			}
		}
		//刷新副本界面
		if (null != UIManager.instance)
		{
			if (UIManager.instance.uiState == UIState.UI_ElitePlane)//精英副本界面
			{
				UIManager.instance.m_lastPanel.GetComponent<EliteView>().RefreshPanel();//刷新副本界面
			}
			else if (null != UIManager.SoulStonePanel && UIManager.SoulStonePanel.gameObject.activeSelf)//扫荡界面
			{
				UIManager.SoulStonePanel.GetComponent<SoulStoneView>().RefreshPanel();//刷新扫荡界面
			}
		}
		GameManager.instrance.GetShowRewardUI(UIManager.instance.hallView.transform, list);//精英副本扫荡弹出奖励框
		// The list is cleared right after GetShowRewardUI returns, so the reward UI must already
		// have read or copied its entries by then.
		list.Clear();
		GameManager.instrance.WaitServier(false);

	}

	/// <summary>
	/// 接收闯关排行榜
	/// </summary>
	void OnReceiveCopterRankInfo(LadderRankInfo rank)
	{
		// Takes an already converted LadderRankInfo rather than a stream, passes it to
		// Action_Copter_Rank listeners and releases the wait state.
		Debugger.Log(string.Format("闯关排行榜消息 "), "#00f0ff");
		NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_Copter_Rank), rank);
		GameManager.instrance.WaitServier(false);
	}

	/// <summary>
	/// 接收时来运转积分榜
	/// </summary>
	void OnReceiveLuckyScoreRankInfo(LadderRankInfo rank)
	{
		// Like OnReceiveCopterRankInfo, but raises Action_ShowLuckyScoreRank.
		Debugger.Log(string.Format("时来运转积分榜消息 "), "#00f0ff");
		NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ShowLuckyScoreRank), rank);
		GameManager.instrance.WaitServier(false);
	}

	/// <summary>
	/// 接收进入闯关副本
	/// </summary>
	void OnReceiveCopterEnterInfo(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log("接收闯关副本消息", "#00f0ff");
		ResSingInstanceInfoMsg msg = new ResSingInstanceInfoMsg();
		ser.Deserialize(m, msg, msg.GetType());
		if (msg.type == 1)
		{
			// Setup runs only while instanceType is still none, so a repeated reply after it has
			// become instance_corper only releases the wait state.
			if (GameManager.instrance.instanceType == InstanceType.none)
			{
				//初始化进入战斗场景初始数据
				GameManager.instrance.instanceType = InstanceType.instance_corper;
				GameManager.myself = 0;
				GameManager.otcSkillList.Clear();
				msg.otcSkillList.Sort(delegate(SkillInfoMsg p, SkillInfoMsg q) { return p.site < q.site ? -1 : 1; });
				int len0 = msg.otcSkillList.Count;
				for (int i = 0; i < len0; i++)
				{
					GameManager.otcSkillList.Add(new OtcSkillInfo
					{
						skillId = msg.otcSkillList[i].skillId,
						site = msg.otcSkillList[i].site,
						initSkillId = msg.otcSkillList[i].initSkillId,
						heroId = msg.otcSkillList[i].heroId
					});
				}
				//主角
				GameManager.fightHeroDic.Clear();
				len0 = msg.heroList.Count;
				for (int i = 0; i < len0; i++)
				{
					GameManager.fightHeroDic.Add(msg.heroList[i].fightInfo.uId, GetHeroAttribute(msg.heroList[i].fightInfo));
				}
				//阵型
				GameManager.fightArmyDic.Clear();
				msg.armyList.Sort(delegate(ArmyFightInfoMsg p, ArmyFightInfoMsg q) { return XMLManager.GetArmyTplt(p.fightInfo.Id).consume < XMLManager.GetArmyTplt(q.fightInfo.Id).consume ? -1 : 1; });
				len0 = msg.armyList.Count;
				for (int i = 0; i < len0; i++)
				{
					GameManager.fightArmyDic.Add(msg.armyList[i].fightInfo.uId, GetArmyAttribute(msg.armyList[i]));
				}
				float x = 0, y = 0;
				// As in the PVE path, exactly three positions in thousandths are read from
				// posList.
				for (int i = 0; i < 3; i++)
				{
					x = msg.posList[i].x * 0.001f;
					y = msg.posList[i].y * 0.001f;
					GameManager.leftPos[i] = new Vector3(x, 0, y);
				}
				//怪物逻辑
				GameManager.instrance.copterMonsterId = int.Parse(XMLManager.GetCopterInstance(GameManager.instrance.copterInfo.currentLevel).monster[GameManager.instrance.copterInfo.condition - 1]);
				//定义副本为闯关副本
				GameManager.instrance.instanceId = 102;
				// copterMonsterId, set just above, parses the monster entry at condition - 1 of
				// the current level's copter template, so condition 2 picks entry 1. The battle
				// start is reported with the copter level, while the custom event below uses the
				// fixed instance id 102.
				TalkingDataManager.instance.BeginBattle(GameManager.instrance.instanceType, GameManager.instrance.copterInfo.currentLevel);
				//加载战斗所需资源
				GameManager.instrance.JumpScene(GameState.Loading);

				TalkingDataManager.instance.CustomEvent("挑战闯关_Copter", new[] { "Copter#" + GameManager.instrance.instanceId.ToString() });
			}
		}
		else
		{
			Debugger.LogError("接收副本属性失败！！！(忘记布阵了吧)");
		}
		GameManager.instrance.WaitServier(false);
		msg = null;
		m = null;
	}

	/// <summary>
	/// 闯关结算
	/// </summary>
	void OnReceiveCopterResult(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log(string.Format("接收闯关结算消息 "), "#00f0ff");
		CopterAwardMsg msg = new CopterAwardMsg();
		ser.Deserialize(m, msg, msg.GetType());
		//结算信息赋值
		BattleManager.instrance.copterAwardInfo.diamond = msg.diamond;
		// The award goes onto BattleManager's copterAwardInfo with a new item list, so
		// BattleManager.instrance must exist; the battle is then closed as a win through
		// CopterOver.
		BattleManager.instrance.copterAwardInfo.gold = msg.gold;
		BattleManager.instrance.copterAwardInfo.reputation = msg.reputation;
		BattleManager.instrance.copterAwardInfo.item = new List<CopterItemAwardInfo>();
		int length = msg.item.Count;
		for (int i = 0; i < length; i++)
		{
			CopterItemAwardInfo itemAward = new CopterItemAwardInfo();
			itemAward.itemId = msg.item[i].itemId;
			itemAward.num = msg.item[i].num;
			itemAward.type = msg.item[i].type;
			BattleManager.instrance.copterAwardInfo.item.Add(itemAward);
			itemAward = null;
		}
		BattleManager.instrance.state = BattleState.Win;
		BattleControl.instrance.CopterOver();
		GameManager.instrance.WaitServier(false);
		msg = null;
		m = null;
	}
	/// <summary>
	/// 接受闯关重置消息
	/// </summary>
	void OnReceiveCopterReset(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log(string.Format("重置闯关扫荡"), "#00f0ff");
		ResResetCopterMsg msg = new ResResetCopterMsg();
		ser.Deserialize(m, msg, msg.GetType());
		// resetIsFirst 1 shows no text and any other value shows content 1759; in both cases the
		// full copter info is requested again.
		if (msg.resetIsFirst != 1)
		{
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1759));
		}
		TcpSend.ReqCopterInfo();
	}
	/// <summary>
	/// 领取排名
	/// </summary>
	void OnReceiveCopterRankAddAtt(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log(string.Format("闯关排行榜消息 "), "#00f0ff");
		ResAddAttributionMsg msg = new ResAddAttributionMsg();
		ser.Deserialize(m, msg, msg.GetType());
		List<AttributionInfo> nature = new List<AttributionInfo>();
		int lv = msg.level;
		int copterRank = msg.rank;
		int len = msg.natureList.Count;
		for (int i = 0; i < len; i++)
		{
			AttributionInfo temp = new AttributionInfo
			{
				natureName = msg.natureList[i].natureName,
				natureValue = msg.natureList[i].natureValue
			};
			nature.Add(temp);
		}
		// isRankNature is reset to 0 once the reward arrives, and the attributes are shown by the
		// CopterView on the last panel, which must carry that component.
		GameManager.uInfo.isRankNature = 0;
		UIManager.instance.m_lastPanel.GetComponent<CopterView>().OpenAttReward(lv, copterRank, nature);

		GameManager.instrance.WaitServier(false);
		msg = null;
		m = null;
	}

	/// <summary>
	/// 接收淘汰赛赛程
	/// </summary>
	void OnReceiveShowSchedule(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log("接收淘汰赛赛程", "#00f0ff");
		ResShowScheduleMsg msg = new ResShowScheduleMsg();
		ser.Deserialize(m, msg, msg.GetType());

		//存储淘汰赛参赛赛选手
		GameManager.Tournament.startTime = msg.startTime + GlobelManager.CHAT_TIMER;
		// startTime and sysCurTime both get GlobelManager.CHAT_TIMER added, so the gap between
		// them stays the server's: start 1000 and now 400 still leave 600.
		GameManager.Tournament.currentType = msg.currentType;
		GameManager.Tournament.matchPlayer = new List<MatchPlayerInfo>();
		int tempNum = msg.matchPlayerInfos.Count;
		for (int i = 0; i < tempNum; i++)
		{
			MatchPlayerInfo tempPlyerInfo = new MatchPlayerInfo();
			tempPlyerInfo.group = msg.matchPlayerInfos[i].group;
			tempPlyerInfo.playerId = msg.matchPlayerInfos[i].playerId;
			tempPlyerInfo.name = msg.matchPlayerInfos[i].name;
			tempPlyerInfo.lv = msg.matchPlayerInfos[i].lv;
			tempPlyerInfo.vipLv = msg.matchPlayerInfos[i].vipLv;
			tempPlyerInfo.ticket = msg.matchPlayerInfos[i].ticket;
			tempPlyerInfo.icon = msg.matchPlayerInfos[i].icon;
			tempPlyerInfo.state = msg.matchPlayerInfos[i].state;
			tempPlyerInfo.isWaiver = msg.matchPlayerInfos[i].isWaiver;
			int num = msg.matchPlayerInfos[i].heroIdList.Count;
			for (int j = 0; j < num; j++)
			{
				// heroidList, armyidList and otcidList are appended to without being created here,
				// so a new MatchPlayerInfo must already hold them; the bet handler creates them
				// itself.
				tempPlyerInfo.heroidList.Add(msg.matchPlayerInfos[i].heroIdList[j]);
			}
			num = msg.matchPlayerInfos[i].armyIdList.Count;
			for (int j = 0; j < num; j++)
			{
				tempPlyerInfo.armyidList.Add(msg.matchPlayerInfos[i].armyIdList[j]);
			}
			num = msg.matchPlayerInfos[i].otcIdList.Count;
			for (int j = 0; j < num; j++)
			{
				tempPlyerInfo.otcidList.Add(msg.matchPlayerInfos[i].otcIdList[j]);
			}
			GameManager.Tournament.matchPlayer.Add(tempPlyerInfo);
			tempPlyerInfo = null;
		}
		// Players are sorted ascending by group only after the whole list is built.
		GameManager.Tournament.matchPlayer.Sort(delegate(MatchPlayerInfo p, MatchPlayerInfo q) { return p.group < q.group ? -1 : 1; });
		GameManager.Tournament.leftTicket = msg.leftTicket;
		GameManager.Tournament.battleOver = msg.battleOver;
		GameManager.Tournament.sysCurTime = msg.sysCurTime + GlobelManager.CHAT_TIMER;
		//实际逻辑投注选手列表
		GameManager.Tournament.betInfos = new List<PlayerBetInfo>();
		tempNum = msg.betInfos.Count;
		for (int i = 0; i < tempNum; i++)
		{
			PlayerBetInfo tempPlyerInfo = new PlayerBetInfo();
			tempPlyerInfo.group = msg.betInfos[i].group;
			tempPlyerInfo.betPlayerId = msg.betInfos[i].betPlayerId;
			tempPlyerInfo.myTicket = msg.betInfos[i].myTicket;
			tempPlyerInfo.myAddTicket = msg.betInfos[i].myAddTicket;
			GameManager.Tournament.betInfos.Add(tempPlyerInfo);
			tempPlyerInfo = null;
		}
		GameManager.Tournament.compititor = msg.compititor;
		// Off the tournament screen, the screen is opened. On it, RefreshPage(1) runs only when a
		// ticket refresh is pending, the round is above 0 and the selected round equals the
		// current one; otherwise the page is fully re-initialised.
		if (UIManager.instance.uiState != UIState.UI_ArenaTournament)
		{
			UIManager.instance.SetState(UIState.UI_ArenaTournament, false);
		}
		else if (ArenaPlayCheck.isRefreshTicket && GameManager.Tournament.currentType > 0 && (ArenaPlayCheck.selectType == GameManager.Tournament.currentType))//ArenaPlayCheck.selectType == 0是赛前4 与伤停3 冲突
		{
			UIManager.instance.m_lastPanel.GetComponent<View>().RefreshPage(1);
		}
		else
		{
			UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
		}
		GameManager.instrance.WaitServier(false);
		msg = null;
		m = null;
	}

	/// <summary>
	/// 接收准备竞技场争霸赛
	/// </summary>
	void OnReceiveReadyArenaMatch(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log("接收准备竞技场争霸赛", "#00f0ff");
		ResTwoMatchPlayerMsg msg = new ResTwoMatchPlayerMsg();
		ser.Deserialize(m, msg, msg.GetType());
		GameManager.againstInfo.startTime = msg.startTime;
		GameManager.againstInfo.sysCurTime = msg.sysCurTime;
		GameManager.againstInfo.playerList = new List<AgainstPlayerDetailinfo>();
		GameManager.againstInfo.playerList.Clear();
		int lengthPlayer = msg.playerList.Count;
		for (int i = 0; i < lengthPlayer; i++)
		{
			AgainstPlayerDetailinfo tempPlayer = new AgainstPlayerDetailinfo();
			tempPlayer.playerId = msg.playerList[i].playerId;
			// The entry whose id differs from the local player's fills enemyuInfo; if several do,
			// the last one wins.
			if (msg.playerList[i].playerId != GameManager.uInfo.playerId)
			{
				GameManager.enemyuInfo.name = msg.playerList[i].name;
				GameManager.enemyuInfo.fightCapacity = msg.playerList[i].fightCapacity;
			}
			//获取对手信息for 对手英雄军阵相关

			tempPlayer.name = msg.playerList[i].name;
			tempPlayer.lv = msg.playerList[i].lv;
			tempPlayer.vip = msg.playerList[i].vip;
			tempPlayer.icon = msg.playerList[i].icon;
			tempPlayer.ticket = msg.playerList[i].ticket;
			//清空数据
			tempPlayer.heroIdList = new List<int>();

			//判断玩家是在左侧还是右侧
			tempPlayer.isLeft = msg.playerList[i].isLeft;
			int lengthHero = msg.playerList[i].heroIdList.Count;
			for (int j = 0; j < lengthHero; j++)
			{
				tempPlayer.heroIdList.Add(msg.playerList[i].heroIdList[j]);
			}
			//清空数据
			tempPlayer.armyIdList = new List<int>();
			int lengthArmy = msg.playerList[i].armyIdList.Count;
			for (int j = 0; j < lengthArmy; j++)
			{
				tempPlayer.armyIdList.Add(msg.playerList[i].armyIdList[j]);
			}
			GameManager.againstInfo.playerList.Add(tempPlayer);
			tempPlayer = null;
		}
		// Listeners switch to the ready screen only after all players are copied.
		NotifyManager.RaiseEventHandle(FunctionAction.Action_SwichArenaReady.ToString());
		GameManager.instrance.WaitServier(false);
		msg = null;
		m = null;
	}
	/// <summary>
	/// 接收竞技场投注
	/// </summary>
	void OnReceiveReadyArenaMatchBet(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log("接收争霸赛投注", "#00f0ff");
		resBetMsg msg = new resBetMsg();
		ser.Deserialize(m, msg, msg.GetType());
		//投注玩家信息
		MatchPlayerInfo tempPoster = new MatchPlayerInfo();

		tempPoster.group = msg.matchPlayerInfo.group;
		tempPoster.playerId = msg.matchPlayerInfo.playerId;
		tempPoster.name = msg.matchPlayerInfo.name;
		tempPoster.lv = msg.matchPlayerInfo.lv;
		tempPoster.vipLv = msg.matchPlayerInfo.vipLv;
		tempPoster.ticket = msg.matchPlayerInfo.ticket;
		tempPoster.icon = msg.matchPlayerInfo.icon;
		int num = msg.matchPlayerInfo.heroIdList.Count;
		// The three id lists are created here before filling, so no list from another entry is
		// shared.
		tempPoster.heroidList = new List<int>();
		tempPoster.armyidList = new List<int>();
		tempPoster.otcidList = new List<int>();
		for (int j = 0; j < num; j++)
		{
			tempPoster.heroidList.Add(msg.matchPlayerInfo.heroIdList[j]);
		}
		num = msg.matchPlayerInfo.armyIdList.Count;
		for (int j = 0; j < num; j++)
		{
			tempPoster.armyidList.Add(msg.matchPlayerInfo.armyIdList[j]);
		}
		num = msg.matchPlayerInfo.otcIdList.Count;
		for (int j = 0; j < num; j++)
		{
			tempPoster.otcidList.Add(msg.matchPlayerInfo.otcIdList[j]);
		}

		//添加或刷新数据
		bool isExit = false;
		// A player already listed is replaced at the same index, keeping the group order from the
		// schedule, and a new one is appended; the bet entry below is merged the same way by
		// betPlayerId.
		for (int i = 0; i < GameManager.Tournament.matchPlayer.Count; i++)
		{
			if (GameManager.Tournament.matchPlayer[i].playerId == tempPoster.playerId)
			{
				GameManager.Tournament.matchPlayer.RemoveAt(i);
				GameManager.Tournament.matchPlayer.Insert(i, tempPoster);
				isExit = true;
				break;
			}
		}
		if (!isExit)
		{
			GameManager.Tournament.matchPlayer.Add(tempPoster);
		}
		tempPoster = null;


		//投注选手信息
		PlayerBetInfo tempBetter = new PlayerBetInfo();
		tempBetter.group = msg.betInfo.group;
		tempBetter.betPlayerId = msg.betInfo.betPlayerId;
		tempBetter.myTicket = msg.betInfo.myTicket;
		tempBetter.myAddTicket = msg.betInfo.myAddTicket;
		// An added vote with at least one ticket shows content 1512, exactly one ticket and no
		// added vote shows 1511; myTicket 2 with myAddTicket 0 shows nothing.
		if (tempBetter.myAddTicket > 0 && tempBetter.myTicket >= 1)
		{
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1512));
		}
		else if (tempBetter.myTicket == 1 && tempBetter.myAddTicket == 0)
		{
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1511));
		}
		//添加或刷新数据
		bool isExit1 = false;
		for (int i = 0; i < GameManager.Tournament.betInfos.Count; i++)
		{
			if (GameManager.Tournament.betInfos[i].betPlayerId == tempBetter.betPlayerId)
			{
				GameManager.Tournament.betInfos.RemoveAt(i);
				GameManager.Tournament.betInfos.Insert(i, tempBetter);
				isExit1 = true;
				break;
			}
		}
		if (!isExit1)
		{
			GameManager.Tournament.betInfos.Add(tempBetter);
		}
		tempBetter = null;

		//计算剩余票数
		int baseBet = XMLManager.GetBetTplt(GameManager.Tournament.currentType).base_bet_num;
		// Tickets left are the round's base_bet_num minus the number of distinct bet entries: a
		// base of 3 with two players backed leaves 1, and extra tickets on one player do not lower
		// it further.
		GameManager.Tournament.leftTicket = baseBet - GameManager.Tournament.betInfos.Count;

		UIManager.instance.m_lastPanel.GetComponent<View>().RefreshPage(1);

		GameManager.instrance.WaitServier(false);
		msg = null;
		m = null;
	}

	/// <summary>
	/// 接收参赛选手交流
	/// </summary>
	void OnReceiveReadyArenaMatchChat(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log("接收参赛选手交流", "#00f0ff");
		MatchPlayerChatMsg msg = new MatchPlayerChatMsg();
		// Chat is not stored: sender, receiver and text go straight to RefreshPage(2) on the last
		// panel's View.
		ser.Deserialize(m, msg, msg.GetType());

		//刷新交流输入框
		UIManager.instance.m_lastPanel.GetComponent<View>().RefreshPage(2, msg.fromPlayerId, msg.toPlayerId, msg.chatInfo);

		GameManager.instrance.WaitServier(false);
		msg = null;
		m = null;
	}

	/// <summary>
	/// 接收战斗录像服务器信息
	/// </summary>
	void OnReceiveBattleData(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log("接收战斗回放数据", "#00f0ff");
		ResArenaRecordMsg msg = new ResArenaRecordMsg();
		ser.Deserialize(m, msg, msg.GetType());
		// Replay setup: both ladder position lists are emptied first because SetMySelfLadderInfo
		// only appends to them.
		GameManager.mLaddderLeftPos.Clear();
		GameManager.mLaddderRightPos.Clear();

		// The local player id is overwritten with the saved player's id, so IsMySite and the
		// myself/other choice below treat the replay from that player's side.
		GameManager.uInfo.playerId = msg.savePlayerId;

		ArenaPlayerBaseInfo dataLeftInfo = new ArenaPlayerBaseInfo();
		dataLeftInfo.name = msg.lName;
		dataLeftInfo.playerId = msg.lPlayer.playerId;
		dataLeftInfo.power = msg.lBattlePow;

		ArenaPlayerBaseInfo dataRightInfo = new ArenaPlayerBaseInfo();
		dataRightInfo.name = msg.rName;
		dataRightInfo.playerId = msg.rPlayer.playerId;
		dataRightInfo.power = msg.rBattlePow;

		GameManager.instrance.arenaBaseInfo[0] = dataLeftInfo;
		GameManager.instrance.arenaBaseInfo[1] = dataRightInfo;

		// The saved player on the left makes myself 0 and other 1; otherwise the sides swap.
		if (msg.savePlayerId == msg.lPlayer.playerId)
		{
			GameManager.myself = 0;
			GameManager.other = 1;
		}
		else{
			GameManager.myself = 1;
			GameManager.other = 0;
		}
		#region 天梯自己数据

		Debugger.Log("接收天梯双方数据", "#00f0ff");
		int ladderId = 0;
		int siteId = 0;
		GameManager.instrance.instanceId = msg.instanceId;
		int len = 0;
		//开始战斗守护星球
		if (GameManager.instrance.IsMySite(msg.lPlayer.playerId, msg.lPlayer.siteId))
		{
			// Each side is routed by IsMySite: the own side fills fightHeroDic and otcSkillList
			// after arenaData.SaveOtcInfo, and the other side fills ladderFightHeroDic and
			// ladderOtcSkillList and supplies ladderId and siteId.
			SetMySelfLadderInfo(GameManager.fightHeroDic, msg.lPlayer, (int)MyPlayer.Left, true);
			GameManager.arenaData.SaveOtcInfo();
			//场外技能
			GameManager.otcSkillList.Clear();
			// Own-side skills are sorted by site and keep heroId; the other side's copies leave
			// heroId out.
			msg.lPlayer.otcSkillList.Sort(delegate(SkillInfoMsg p, SkillInfoMsg q) { return p.site < q.site ? -1 : 1; });
			len = msg.lPlayer.otcSkillList.Count;
			for (int i = 0; i < len; i++)
			{
				GameManager.otcSkillList.Add(new OtcSkillInfo
				{
					skillId = msg.lPlayer.otcSkillList[i].skillId,
					site = msg.lPlayer.otcSkillList[i].site,
					initSkillId = msg.lPlayer.otcSkillList[i].initSkillId,
					heroId = msg.lPlayer.otcSkillList[i].heroId
				});
			}
		}
		else
		{
			// If neither side matches IsMySite, both take this branch and the right side's ids are
			// the ones kept in ladderId and siteId; if both match, the two stay 0.
			SetMySelfLadderInfo(GameManager.ladderFightHeroDic, msg.lPlayer, (int)MyPlayer.Left, false);
			//对手信息存储ID与竞技场
			ladderId = msg.lPlayer.playerId;
			siteId = msg.lPlayer.siteId;
			//场外技能
			GameManager.ladderOtcSkillList.Clear();
			msg.lPlayer.otcSkillList.Sort(delegate(SkillInfoMsg p, SkillInfoMsg q) { return p.site < q.site ? -1 : 1; });
			len = msg.lPlayer.otcSkillList.Count;
			for (int i = 0; i < len; i++)
			{
				GameManager.ladderOtcSkillList.Add(new OtcSkillInfo
				{
					skillId = msg.lPlayer.otcSkillList[i].skillId,
					site = msg.lPlayer.otcSkillList[i].site,
					initSkillId = msg.lPlayer.otcSkillList[i].initSkillId
				});
			}
		}
		#endregion

		#region 守护行星数据
		if (GameManager.instrance.IsMySite(msg.rPlayer.playerId, msg.rPlayer.siteId))
		{
			SetMySelfLadderInfo(GameManager.fightHeroDic, msg.rPlayer, (int)MyPlayer.Right, true);
			GameManager.arenaData.SaveOtcInfo();
			//场外技能
			GameManager.otcSkillList.Clear();
			msg.rPlayer.otcSkillList.Sort(delegate(SkillInfoMsg p, SkillInfoMsg q) { return p.site < q.site ? -1 : 1; });
			len = msg.rPlayer.otcSkillList.Count;
			for (int i = 0; i < len; i++)
			{
				GameManager.otcSkillList.Add(new OtcSkillInfo
				{
					skillId = msg.rPlayer.otcSkillList[i].skillId,
					site = msg.rPlayer.otcSkillList[i].site,
					initSkillId = msg.rPlayer.otcSkillList[i].initSkillId,
					heroId = msg.rPlayer.otcSkillList[i].heroId
				});
			}
		}
		else
		{
			SetMySelfLadderInfo(GameManager.ladderFightHeroDic, msg.rPlayer, (int)MyPlayer.Right, false);
			//对手信息存储ID与竞技场
			ladderId = msg.rPlayer.playerId;
			siteId = msg.rPlayer.siteId;
			//场外技能
			GameManager.ladderOtcSkillList.Clear();
			msg.rPlayer.otcSkillList.Sort(delegate(SkillInfoMsg p, SkillInfoMsg q) { return p.site < q.site ? -1 : 1; });
			len = msg.rPlayer.otcSkillList.Count;
			for (int i = 0; i < len; i++)
			{
				GameManager.ladderOtcSkillList.Add(new OtcSkillInfo
				{
					skillId = msg.rPlayer.otcSkillList[i].skillId,
					site = msg.rPlayer.otcSkillList[i].site,
					initSkillId = msg.rPlayer.otcSkillList[i].initSkillId
				});
			}
		}

		#endregion

		// The ladder opponent is built from the last side routed to the non-own branch.
		GameManager.ladderInfo = GetLadderPlayerInfo(ladderId, siteId);
		//定义副本为竞技场
		GameManager.instrance.instanceType = InstanceType.instance_tour;
		// isPlayBack is set before SeverBattleData receives the message; GetLadderAttackInfo reads
		// the same flag to skip the rebirth trigger during replays.
		GameManager.arenaData.isPlayBack = true;
		GameManager.arenaData.SeverBattleData(msg);
		//加载战斗所需资源
		GameManager.instrance.JumpScene(GameState.Loading);
		GameManager.instrance.WaitServier(false);
		msg = null;
		m = null;
	}


	/// <summary>
	/// 接收竞技赛战斗结果
	/// </summary>
	void OnReceiveReadyArenaResult(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log("接收战斗结果", "#00f0ff");
		FightResultMsg msg = new FightResultMsg();
		// Only the winner and loser ids are used, passed to Action_ArenaReadyQuit listeners.
		ser.Deserialize(m, msg, msg.GetType());
		//关闭倒计时播放录像
		NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ArenaReadyQuit), msg.winPlayerId, msg.failPlayerId);

		GameManager.instrance.WaitServier(false);
		msg = null;
		m = null;
	}

	/// <summary>
	/// 接收服务器同步票
	/// </summary>

	void OnReceiveTicketSync(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log("准备界面票数同步", "#00f0ff");
		SynBetDataMsg msg = new SynBetDataMsg();
		ser.Deserialize(m, msg, msg.GetType());

		// RefreshPage(4) gets both players' ids and ticket counts; the last panel must carry a
		// View.
		UIManager.instance.m_lastPanel.GetComponent<View>().RefreshPage(4, msg.playerIdA, msg.ticketA, msg.playerIdB, msg.ticketB);
		GameManager.instrance.WaitServier(false);
		msg = null;
		m = null;
	}
	/// <summary>
	/// Stores the whole mine overview, patches mine output templates with server values, then opens
	/// or refreshes the mine panel and passes the punishment level and time to listeners.
	/// </summary>
	void OnReceiveMineShow(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log("接收金矿争夺", "#00ff00");
		ResMineShow msg = new ResMineShow();
		ser.Deserialize(m, msg, msg.GetType());
		UIManager.instance.m_playerNormalMineInfo = msg.selfMineInfo;
		UIManager.instance.m_playerMineMess = GetPlayMineMess(msg.mineInfo);
		UIManager.instance.m_goblinInfo = msg.goblinInfo;
		GameManager.instrance.m_mineActiveTime = msg.activityTime;

		GameManager.instrance.levelAlert = msg.levelAlert;
		int len = msg.mineralList.Count;
		UIManager.instance.m_goldMineInfoList.Clear();
		for (int i = 0; i < len; i++)
		{
			// For each listed mine with a template, output_mineral is replaced by the server value
			// and written back under the same id, so later GetMineOutput calls, including the
			// settlement in OnReceiveCaptureMineSettle, read the server figure; unknown ids are
			// skipped.
			if(XMLManager.baseMineOutput.HasTemplate(msg.mineralList[i].mineId))
			{
				T_base_mine_output_Tempate temp = XMLManager.GetMineOutput(msg.mineralList[i].mineId);
				temp.output_mineral =  msg.mineralList[i].mineMineral;
				XMLManager.baseMineOutput.DataSet[msg.mineralList[i].mineId] = temp;
			}
		}
		int lenMine = msg.mineList.Count;
		for (int j = 0; j < lenMine; j++)
		{
			// m_goldMineInfoList, cleared above, is rebuilt here in message order.
			UIManager.instance.m_goldMineInfoList.Add(GetGoldMineMess(msg.mineList[j]));
		}

		if (UIManager.instance != null)
		{
			if (UIManager.instance.uiState == UIState.UI_MinePanel)
			{
				//刷新金矿界面
				UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
			}
			else
			{
				//打开金矿界面
				UIManager.instance.SetState(UIState.UI_MinePanel, UIManager.instance.isBackToMine);
				// isBackToMine is used once as the SetState argument and then reset.
				UIManager.instance.isBackToMine = false;
			}
		}
		//采矿惩罚
		NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_MineSetPunishData), msg.punishLv, msg.punishTime);
		GameManager.instrance.WaitServier(false);
		msg = null;
		m = null;
	}
	/// <summary>
	/// 接收玩家个人银矿金矿开采
	/// </summary>
	void OnReceiveSliverCapture(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log("接收玩家个人银矿金矿开采", "#00ff00");
		ResSilverMineResult msg = new ResSilverMineResult();
		ser.Deserialize(m, msg, msg.GetType());
		int result = msg.result;
		// Result 0 only releases the wait; any positive result requests a fresh mine overview, and
		// result 2 first shows content 932.
		if (result > 0)
		{
			//次数不够
			if (result == 2)
			{
				UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(932));
			}
			//成功请求金矿信息
			TcpSend.ReqGodeMineShow();
		}
		GameManager.instrance.WaitServier(false);
		msg = null;
		m = null;
	}
	/// <summary>
	/// 接收金矿加时间
	/// </summary>
	void OnReceiveMineTimeResult(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log("接收加金矿占领时间", "#00ff00");
		ResSilverMineResult msg = new ResSilverMineResult();
		ser.Deserialize(m, msg, msg.GetType());
		if (msg.result == 1)
		{
			// Added time starts from the second addCaptureTime config value; above VIP level 0,
			// the first VIP right of type 5 adds its value times 60. A base of 600 and a right of
			// "5" give 600 + 300 = 900, shown as 15 and 0 through incressTime / 60 and incressTime
			// % 60.
			float incressTime = XMLManager.GetBaseConfigDSTplt("addCaptureTime").config_value[1];
			if (GameManager.uInfo.vipLv > 0)
			{
				T_base_vip_Template myVipTpl = XMLManager.GetBaseVipDSTplt(GameManager.uInfo.vipLv);
				int len = myVipTpl.vip_right_value.Count;
				for (int i = 0; i < len; i++)
				{
					if (myVipTpl.vip_right_type[i] == 5)
					{
						// InvariantCulture makes the parse ignore the device locale, so "1.5"
						// reads as 1.5 everywhere.
						incressTime = incressTime + float.Parse(myVipTpl.vip_right_value[i], System.Globalization.CultureInfo.InvariantCulture) * 60;
						break;
					}
				}
			}
			UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(918), XMLManager.GetBaseConfigDSTplt("addCaptureTime").config_value[0], incressTime / 60, incressTime % 60));
			//成功请求金矿信息
			TcpSend.ReqGodeMineShow();
		}
		GameManager.instrance.WaitServier(false);

		msg = null;
		m = null;
	}
	/// <summary>
	/// 接收拉取据点信息
	/// </summary>
	void OnReceiveMineCapture(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log("接受金矿抢夺信息双方数据", "#00f0ff");
		ResChallegePlayer msg = new ResChallegePlayer();
		ser.Deserialize(m, msg, msg.GetType());
		// The local side is set up like OnReceiveArenaDate, including positions and
		// fightArmyUidList; the opponent side is optional here.
		GameManager.myself = 0;
		GameManager.other = 1;

		GameManager.otcSkillList.Clear();
		//主城自己
		GameManager.enemyuInfo.name = msg.rName;
		GameManager.enemyuInfo.fightCapacity = msg.rPower;
		//场外技能
		msg.lPlayer.otcSkillList.Sort(delegate(SkillInfoMsg p, SkillInfoMsg q) { return p.site < q.site ? -1 : 1; });
		int len0 = msg.lPlayer.otcSkillList.Count;
		for (int j = 0; j < len0; j++)
		{
			GameManager.otcSkillList.Add(new OtcSkillInfo
			{
				skillId = msg.lPlayer.otcSkillList[j].skillId,
				site = msg.lPlayer.otcSkillList[j].site,
				initSkillId = msg.lPlayer.otcSkillList[j].initSkillId,
				heroId = msg.lPlayer.otcSkillList[j].heroId
			});
		}
		//主角
		GameManager.fightHeroDic.Clear();
		int index = 0;
		len0 = msg.lPlayer.heroList.Count;
		for (int j = 0; j < len0; j++)
		{
			GameManager.fightHeroDic.Add(msg.lPlayer.heroList[j].fightInfo.uId, GetHeroAttribute(msg.lPlayer.heroList[j].fightInfo));
			GameManager.leftPos[index] = new Vector3(msg.lPlayer.heroList[j].x * 0.001f, 0, msg.lPlayer.heroList[j].y * 0.001f);
			index++;
		}
		//阵型
		GameManager.fightArmyUidList.Clear();
		GameManager.fightArmyDic.Clear();
		msg.lPlayer.armyList.Sort(delegate(ArmyFightInfoMsg p, ArmyFightInfoMsg q) { return XMLManager.GetArmyTplt(p.fightInfo.Id).consume < XMLManager.GetArmyTplt(q.fightInfo.Id).consume ? -1 : 1; });
		len0 = msg.lPlayer.armyList.Count;
		for (int j = 0; j < len0; j++)
		{
			GameManager.fightArmyDic.Add(msg.lPlayer.armyList[j].fightInfo.uId, GetArmyAttribute(msg.lPlayer.armyList[j]));
			LadderArmyInfo temp = new LadderArmyInfo();
			temp.x = msg.lPlayer.armyList[j].x;
			temp.y = msg.lPlayer.armyList[j].y;
			temp.uid = msg.lPlayer.armyList[j].fightInfo.uId;
			temp.id = msg.lPlayer.armyList[j].fightInfo.Id;
			GameManager.fightArmyUidList.Add(temp);
		}

		#region 守护星球数据
		// A null rPlayer leaves the ladder tables as they were and sets instance_mineCapturePVE;
		// with an rPlayer they are rebuilt and the type is instance_mineCapture.
		if (msg.rPlayer != null)
		{
			//场外技能
			GameManager.ladderOtcSkillList.Clear();
			msg.rPlayer.otcSkillList.Sort(delegate(SkillInfoMsg p, SkillInfoMsg q) { return p.site < q.site ? -1 : 1; });
			len0 = msg.rPlayer.otcSkillList.Count;
			for (int j = 0; j < len0; j++)
			{
				GameManager.ladderOtcSkillList.Add(new OtcSkillInfo
				{
					skillId = msg.rPlayer.otcSkillList[j].skillId,
					site = msg.rPlayer.otcSkillList[j].site,
					initSkillId = msg.rPlayer.otcSkillList[j].initSkillId
				});
			}
			GameManager.ladderFightHeroDic.Clear();
			int indext_reserve = 0;
			len0 = msg.rPlayer.heroList.Count;
			for (int j = 0; j < len0; j++)
			{
				GameManager.ladderFightHeroDic.Add(msg.rPlayer.heroList[j].fightInfo.uId, GetHeroAttribute(msg.rPlayer.heroList[j].fightInfo));
				GameManager.rightPos[indext_reserve] = new Vector3(msg.rPlayer.heroList[j].x * 0.001f, 0, msg.rPlayer.heroList[j].y * 0.001f);
				indext_reserve++;
			}

			GameManager.ladderFightArmyDic.Clear();
			GameManager.LadderFightArmyUidList.Clear();
			msg.rPlayer.armyList.Sort(delegate(ArmyFightInfoMsg p, ArmyFightInfoMsg q) { return XMLManager.GetArmyTplt(p.fightInfo.Id).consume < XMLManager.GetArmyTplt(q.fightInfo.Id).consume ? -1 : 1; });
			len0 = msg.rPlayer.armyList.Count;
			for (int j = 0; j < len0; j++)
			{
				GameManager.ladderFightArmyDic.Add(msg.rPlayer.armyList[j].fightInfo.uId, GetArmyAttribute(msg.rPlayer.armyList[j]));

				LadderArmyInfo tempReserve = new LadderArmyInfo();
				tempReserve.x = msg.rPlayer.armyList[j].x;
				tempReserve.y = msg.rPlayer.armyList[j].y;
				tempReserve.uid = msg.rPlayer.armyList[j].fightInfo.uId;
				tempReserve.id = msg.rPlayer.armyList[j].fightInfo.Id;
				GameManager.LadderFightArmyUidList.Add(tempReserve);
				tempReserve = null;
			}
			GameManager.instrance.instanceType = InstanceType.instance_mineCapture;
		}
		else
		{
			GameManager.instrance.instanceType = InstanceType.instance_mineCapturePVE;
		}

		#endregion
		// enter_fight_state is set to Mine for both mine fight types, before the scene jump.
		GameManager.enter_fight_state = FightType.Mine;
		GameManager.instrance.instanceId = msg.instanceId;
		//加载战斗所需资源
		GameManager.instrance.JumpScene(GameState.Loading);

		//统计挖矿副本的战斗1：采矿战斗101：抢夺普通矿 102、抢夺精英矿
		TalkingDataManager.instance.CustomEvent("挑战挖矿副本_Mine", new[] { "Mine#101" });
		// The custom event label is fixed at Mine#101 for both mine types, while the battle start
		// uses the type chosen above.
		TalkingDataManager.instance.BeginBattle(GameManager.instrance.instanceType, GameManager.instrance.instanceId);

		GameManager.instrance.WaitServier(false);
		msg = null;
		m = null;
	}
	/// <summary>
	/// 接收抢矿结算
	/// </summary>
	void OnReceiveCaptureMineSettle(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log("接收抢矿结算", "#00f0ff");
		ResCaptureMine msg = new ResCaptureMine();
		ser.Deserialize(m, msg, msg.GetType());
		int result = msg.result;
		string mineName = string.Empty;
		string resultTip = string.Empty;
		int mineType = msg.mineType;
		// Text is built only for result 1 outside instance 103; otherwise mineName and resultTip
		// stay empty and the result panel still opens with them.
		if (result == 1 && GameManager.instrance.instanceId != 103)
		{
			// capH and capM split overplusCaptureTime into a whole count of
			// CMD_BACK_GAME_STONE_INLAY units and the minutes left over, guH and guM do the same
			// for guard time, and all four fill content 917.
			int capH = msg.overplusCaptureTime / CMD_BACK_GAME_STONE_INLAY;
			int capM = (msg.overplusCaptureTime % CMD_BACK_GAME_STONE_INLAY) / 60;
			int guH = msg.overplusGuardTime / CMD_BACK_GAME_STONE_INLAY;
			int guM = (msg.overplusGuardTime % CMD_BACK_GAME_STONE_INLAY) / 60;

			// The mine name comes from lootMineMess, the mine chosen before the fight, not from
			// msg.mineId.
			mineName = string.Format(XMLManager.GetContentDSTplt(934), GameManager.instrance.lootMineMess.palyerName, XMLManager.GetMineOutput(GameManager.instrance.lootMineMess.mineId).mine_name);
			//产出矿脉活动
			T_base_mine_output_Tempate outMine = XMLManager.GetMineOutput(msg.mineId);
			int goldNum = XMLManager.GetBaseConfigDSTplt("mineralIncome").config_value[0];
			float goldAddition = 1f;
			//系数计算
			foreach (KeyValuePair<int, T_base_mine_info_Tempate> itemIndexes in XMLManager.baseMineInfo.DataSet)
			{
				int ceilLow = itemIndexes.Value.mine_parameter[0];
				int ceilHigtht = itemIndexes.Value.mine_parameter[1];
				if (GameManager.uInfo.level >= ceilLow && GameManager.uInfo.level <= ceilHigtht)
				{
					//倍率不为零执行
					goldAddition = 1 + itemIndexes.Value.income_permillage / 1000f;
					break;
				}
			}
			string str = string.Empty;
			if (outMine.output_money > 0)
			{
				str += string.Format(XMLManager.GetContentDSTplt(967), (int)(outMine.output_money * goldAddition), goldNum);
			}
			// The mineral line is added only when an active time string exists, the mine yields
			// minerals and the server time falls in [begin, end), both given as second offsets
			// from GameManager.startTime.
			if (!string.IsNullOrEmpty(GameManager.instrance.m_mineActiveTime))
			{
				if (outMine.output_mineral > 0)
				{
					List<int> timeActive = MyTool.GetXmlChild(GameManager.instrance.m_mineActiveTime);
					DateTime minebeginTime = GameManager.startTime.AddSeconds(timeActive[0]);
					DateTime mineEndTime = GameManager.startTime.AddSeconds(timeActive[1]);
					DateTime nowTime = GameManager.startTime.AddSeconds(GameManager.uInfo.sysCurrentTime);
					//黄金时段
					if (nowTime >= minebeginTime && nowTime < mineEndTime)
					{
						str += "\n          " + string.Format(XMLManager.GetContentDSTplt(968), outMine.output_mineral, goldNum);
					}
				}
				resultTip = string.Format(XMLManager.GetContentDSTplt(917), str, capH, capM, guH, guM);
			}
			else
			{
				resultTip = string.Format(XMLManager.GetContentDSTplt(917), str, capH, capM, guH, guM);
			}
			//采矿惩罚
			if (msg.punishLv > 0)
			{
				resultTip += string.Format(XMLManager.GetContentDSTplt(985), msg.punishLv);
			}

		}
		// mineType 0 opens UI_MineResultPanel with the mine name; any other type opens
		// UI_MinePVEResultPanel with msg.money in the name slot. Both go under GuideManager on the
		// BlurTip layer.
		if (mineType == 0)//金矿
		{
			GameObject obj = PoolManager.instrance.GetResource("UI_MineResultPanel", GuideManager.instance.transform, LayerMask.NameToLayer("BlurTip"));
			obj.GetComponent<MineResultPanel>().Init(mineName, resultTip, mineType);
		}
		else//银矿
		{
			mineName = msg.money.ToString();
			GameObject obj = PoolManager.instrance.GetResource("UI_MinePVEResultPanel", GuideManager.instance.transform, LayerMask.NameToLayer("BlurTip"));
			obj.GetComponent<MineResultPanel>().Init(mineName, resultTip, mineType);
		}
		GameManager.instrance.WaitServier(false);

		msg = null;
		m = null;
	}
	/// <summary>
	/// 接收宝矿被抢
	/// </summary>
	void OnReceiveCaptureSend(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log("接收宝矿被抢", "#00f0ff");
		// The stream is not read: the notice alone reloads the mine panel, makes a challenge panel
		// re-request activity notices, and shows a fly text on any screen.
		if (UIManager.instance.uiState == UIState.UI_MinePanel)
		{
			NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_MineBeLoopedEvent));
			TcpSend.ReqGodeMineShow();
		}
		//当前计时中 被抢
		if (UIManager.instance.uiState == UIState.UI_ChallegePanel)
		{
			TcpSend.RequestActivityNotice();
		}
		UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(973));

		GameManager.instrance.WaitServier(false);
		m = null;
	}
	/// <summary>
	/// 阵营战报名 
	/// </summary>

	void OnReceiveFactionApply(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log("阵营战报名 ", "#00f0ff");
		ApplyInfoMsg msg = new ApplyInfoMsg();
		ser.Deserialize(m, msg, msg.GetType());
		
		// Entries are appended without clearing, one per hero in the team, all sharing the team's
		// group, promotion flag, team uid, camp and battlefield.
		for (int i = 0; i < msg.heroInfos.Count; i++)
		{
			ApplyInfo info = new ApplyInfo();
			info.mInfo = new HeroInfo();
			//组别从1开始
			info.mGroud = (int)msg.uid % 100;
			info.mInfo.heroId = msg.heroInfos[i].heroId;
			info.mInfo.level = msg.heroInfos[i].level;
			info.mInfo.combatPower = msg.heroInfos[i].power;
			info.mInfo.quality = msg.heroInfos[i].quality;
			info.mInfo.star = msg.heroInfos[i].star;
			info.mIsPromotion = msg.isPromotion;
			info.mTeamUid = msg.teamUid;
			info.m_CampType = msg.factionType;
			info.mBattleType = msg.battlefieldType;
			GameManager.instrance.m_ApplyInofList.Add(info);
			info = null;
		}
		GameManager.instrance.WaitServier(false);
		msg = null;
		//刷新界面
		if (null != UIManager.instance)
		{
			// The panel is re-initialised after the wait is released; the last panel must carry a
			// View.
			UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
		}
	}

	/// <summary>
	/// 阵营战信息
	/// </summary>
	void OnReceiveFactionInfo(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log("阵营战信息 ", "#00f0ff");
		ApplyInfosMsg msg = new ApplyInfosMsg();
		ser.Deserialize(m, msg, msg.GetType());
		// Unlike the apply reply, this one replaces m_ApplyInofList completely and also fills
		// mFinalRank.
		GameManager.instrance.m_ApplyInofList.Clear();
		UIManager.instance.m_campApplyStartTime = msg.applyStartTime;
		UIManager.instance.m_campApplyEndTime = msg.applyEndTime;
		for (int j = 0; j < msg.applyInfos.Count; j++)
		{
			for (int i = 0; i < msg.applyInfos[j].heroInfos.Count; i++)
			{
				ApplyInfo info = new ApplyInfo();
				info.mInfo = new HeroInfo();
				info.mGroud = (int)msg.applyInfos[j].uid % 100;
				info.mInfo.heroId = msg.applyInfos[j].heroInfos[i].heroId;
				info.mInfo.level = msg.applyInfos[j].heroInfos[i].level;
				info.mInfo.combatPower = msg.applyInfos[j].heroInfos[i].power;
				info.mInfo.quality = msg.applyInfos[j].heroInfos[i].quality;
				info.mInfo.star = msg.applyInfos[j].heroInfos[i].star;
				info.mIsPromotion = msg.applyInfos[j].isPromotion;
				info.mTeamUid = msg.applyInfos[j].teamUid;
				info.m_CampType = msg.applyInfos[j].factionType;
				info.mFinalRank = msg.applyInfos[j].finalsRank;
				info.mBattleType = msg.applyInfos[j].battlefieldType;
				GameManager.instrance.m_ApplyInofList.Add(info);
				info = null;
			}
		}
		//判断是从哪个界面跳转转来的
		if (null != UIManager.instance)
		{
			//从城市跳转到阵营战主界面
			if (UIManager.instance.uiState != UIState.UI_CampBattle)
			{
				UIManager.instance.SetState(UIState.UI_CampBattle, false);
			}
			//从本界面入口进入刷新界面
			else
			{
				//刷新界面
				UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
			}
		}
		msg = null;
		GameManager.instrance.WaitServier(false);
	}
	/// <summary>
	/// 获取战斗详情
	/// </summary>
	void OnReceiveFBBattleDetail(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log("获取战斗详情返回 ", "#00f0ff");
		resBattleDetailMsg msg = new resBattleDetailMsg();
		ser.Deserialize(m, msg, msg.GetType());
		if (null != UIManager.instance)
		{
			// The raw message goes to RefreshPage(0) only on the camp war panel; on any other
			// screen it is dropped.
			if (UIManager.instance.uiState == UIState.UI_CampWarPanel)
			{
				//刷新界面
				UIManager.instance.m_lastPanel.GetComponent<View>().RefreshPage(0, msg);
			}
		}
		msg = null;
		GameManager.instrance.WaitServier(false);
	}

	/// <summary>
	/// 获取排行榜详情
	/// </summary>
	void OnReceiveFBRankList(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log("获取战斗详情返回 ", "#00f0ff");
		resRankListMsg msg = new resRankListMsg();
		ser.Deserialize(m, msg, msg.GetType());
		if (null != UIManager.instance)
		{
			// 此状态为填写数据
			if (UIManager.instance.uiState == UIState.UI_CampWarPanel)
			{
				//刷新界面
				UIManager.instance.m_lastPanel.GetComponent<View>().RefreshPage(1, msg);
			}
			//此状态为控制界面入口红点出现
			else if(UIManager.instance.uiState == UIState.UI_CampBattle)
			{
				// The red point event carries true only for a decoded message with a non-empty
				// rank list.
				NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CampBattleCheckTypeState), (msg != null && msg.rankInfos.Count > 0));
			}
		}
		msg = null;
		GameManager.instrance.WaitServier(false);
	}

	/// <summary>
	/// Replaces the faction shop list, switches to the shop screen only when asked from the camp
	/// battle screen for the camp shop, and raises the shop refresh event in every case.
	/// </summary>
	void OnReceiveFBShopList(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log(" 获取阵型商店物品列表", "#00f0ff");
		ShopItemsMsg msg = new ShopItemsMsg();
		ser.Deserialize(m, msg, msg.GetType());
		GameManager.instrance.m_FBShopItemList.Clear();
		for (int i = 0; i < msg.shopItems.Count; i++)
		{
			FBShopItem temp = new FBShopItem();
			temp.itemId = msg.shopItems[i].itemId;
			temp.price = msg.shopItems[i].price;
			GameManager.instrance.m_FBShopItemList.Add(temp);
			temp = null;
		}
		msg = null;
		GameManager.instrance.WaitServier(false);


		//设定商店信息
		if (UIManager.instance.uiState == UIState.UI_CampBattle&&GameManager.instrance.m_ShopEnums == ShopList.ShopCamp)
		{
			UIManager.instance.SetState(UIState.UI_ShopPanel, false);
		}
		NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshShop));
	}

	/// <summary>
	/// Decodes the reply into reqBuyShopItemMsg and, on a camp shop or shop panel, passes its item
	/// id and count to the shop listeners.
	/// </summary>
	void OnReceiveBuyShopItem(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log("购买物品", "#00f0ff");
		reqBuyShopItemMsg msg = new reqBuyShopItemMsg();
		ser.Deserialize(m, msg, msg.GetType());
		if (null != UIManager.instance)
		{
			if (UIManager.instance.uiState == UIState.UI_CampShopPanel || UIManager.instance.uiState == UIState.UI_ShopPanel)
			{
				//减少金币 增大物品
				NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CampShopItem), msg.itemId, msg.num);
			}
		}
		msg = null;
	}

	/// <summary>
	/// 战斗结束信息转换
	/// </summary>
	BattleEndInfo GetBattleEndInfo(ResBattleEndMsg msg)
	{
		//返回数据转换
		BattleEndInfo info = new BattleEndInfo();
		// Besides copying rewards, this conversion writes nowLv and nowExp into
		// GameManager.heroDic for each rewarded hero already held there, so every caller also
		// updates hero data.
		info.exp = msg.exp;
		info.gold = msg.gold;
		info.result = msg.result;
		List<Reward> rewardList = new List<Reward>();
		int len = msg.rewardMsg.Count;
		for (int i = 0; i < len; i++)
		{
			Reward temp = new Reward();
			temp.itemId = msg.rewardMsg[i].itemId;
			temp.num = msg.rewardMsg[i].num;
			temp.type = msg.rewardMsg[i].type;
			rewardList.Add(temp);
		}
		info.battleRewardList = rewardList;
		List<HeroBattleReward> heroList = new List<HeroBattleReward>();
		len = msg.heroRewardMsg.Count;
		for (int i = 0; i < len; i++)
		{
			HeroBattleReward temp = new HeroBattleReward();
			temp.uId = msg.heroRewardMsg[i].uId;
			temp.addexp = msg.heroRewardMsg[i].addexp;
			temp.beforeLv = msg.heroRewardMsg[i].beforeLv;
			temp.beforeExp = msg.heroRewardMsg[i].beforeExp;
			temp.nowLv = msg.heroRewardMsg[i].nowLv;
			temp.nowExp = msg.heroRewardMsg[i].nowExp;
			heroList.Add(temp);
			//更新主角等级和经验保证加载武将经验条 英雄等级准确性
			if (GameManager.heroDic.ContainsKey(msg.heroRewardMsg[i].uId))
			{
				GameManager.heroDic[msg.heroRewardMsg[i].uId].exp = msg.heroRewardMsg[i].nowExp;
				GameManager.heroDic[msg.heroRewardMsg[i].uId].level = msg.heroRewardMsg[i].nowLv;
			}
		}
		info.heroRewardList = heroList;
		info.challegeTimes = msg.challegeTimes;
		if (info.openInstance != null)
		{

			info.openInstance.uId = msg.openInstance.uId;
			info.openInstance.id = msg.openInstance.id;
			info.openInstance.challengeTimes = msg.openInstance.challengeTimes;
			info.openInstance.state = msg.openInstance.state;
		}

		// sweepTimes and type are copied last; OnReceiveInstanceSingleSweepMsg branches on type
		// and reads sweepTimes.
		info.sweepTimes = msg.sweepTimes;
		info.type = msg.type;
		return info;
	}

	/// <summary>
	/// 产出属性转换
	/// </summary>
	PlayMineMess GetPlayMineMess(PlayerMineInfo msg)
	{
		// A missing own-mine block maps to null, which OnReceiveMineShow stores as it is;
		// totalOutput is stored as totalGold.
		if (msg == null)
		{
			return null;
		}
		return new PlayMineMess
		{
			mineName = msg.mineName,
			mineId = msg.mineId,
			overplusCaptureTime = msg.overplusCaptureTime,
			overplusGuardTime = msg.overplusGuardTime,
			totalGold = msg.totalOutput,
			mineKey = msg.mineKey,
			totalDiamond = msg.totalDiamond,
			addTime = msg.addTime,
			gangName = msg.gangName
		};
	}
	/// <summary>
	/// 数据类型转换
	/// </summary>
	GoldMineMess GetGoldMineMess(GoldMineInfo msg)
	{
		// msg must be non-null here; playerName is stored in the palyerName field.
		return new GoldMineMess
		{
			mineKey = msg.mineKey,
			mineId = msg.mineId,
			overplusGuardTime = msg.overplusGuardTime,
			overplusCaptureTime = msg.overplusCaptureTime,
			palyerName = msg.playerName,
			playerId = msg.playerId,
			playerImg = msg.playerImg,
			beforeWrestId = msg.beforeWrestId,
			gangName = msg.gangName,
			mineType = msg.mineType,
			totalOutput = msg.totalOutput
		};
	}


	/// <summary>
	/// 竞技赛战斗返回结果
	/// </summary>
	LadderUserInfo GetLadderPlayerInfo(int playerid, int siteid)
	{
		// Only player id and site id are set; OnReceiveBattleData passes 0 and 0 when no side went
		// to the non-own branch.
		return new LadderUserInfo
		{
			playerId = playerid,
			siteId = siteid
		};
	}

	/// <summary>
	/// 监听侵略
	/// </summary>
	public LadderArmy GetHelperArmy(ResSummonHelperFightMsg _fightMsg)
	{
		// Copies a helper summon message: helper id and position, each helper's uid with x and y
		// as sent, then the owning player and site. Coordinates are not scaled here, unlike
		// GetSyncMove.
		LadderArmy _info = new LadderArmy();
		_info.helperId = _fightMsg.helperId;
		_info.helperPosition = _fightMsg.helperPosition;
		int _length = _fightMsg.helperInfo.Count;
		for (int i = 0; i < _length; i++)
		{
			HelperInfo _data = new HelperInfo();
			_data.helperUId = _fightMsg.helperInfo[i].helperUId;
			_data.x = _fightMsg.helperInfo[i].x;
			_data.y = _fightMsg.helperInfo[i].y;
			_info.helperInfo.Add(_data);
		}
		_info.playerId = _fightMsg.playerId;
		_info.siteId = _fightMsg.siteId;
		return _info;
	}

	/// <summary>
	/// 获取单个军队
	/// </summary>
	ArenaFightInfo GetArenaFight(ArenaFightMsg info)
	{
		// Builds one side's fight data by converting each hero and army through
		// GetSingleFightInfo; positions keep their raw values and type, and skills keep only their
		// id.
		ArenaFightInfo arenaFight = new ArenaFightInfo();
		arenaFight.heroList = new List<HeroFightInfo>();
		int tempNum = info.heroList.Count;
		for (int i = 0; i < tempNum; i++)
		{
			HeroFightInfo temp = new HeroFightInfo();
			temp.fightInfo = GetSingleFightInfo(info.heroList[i].fightInfo);
			arenaFight.heroList.Add(temp);
		}
		arenaFight.armyList = new List<ArmyFightInfo>();
		tempNum = info.armyList.Count;
		for (int i = 0; i < tempNum; i++)
		{
			ArmyFightInfo temp = new ArmyFightInfo();
			temp.fightInfo = GetSingleFightInfo(info.armyList[i].fightInfo);
			arenaFight.armyList.Add(temp);
		}
		arenaFight.posList = new List<PositionInfo>();
		tempNum = info.posList.Count;
		for (int i = 0; i < tempNum; i++)
		{
			PositionInfo temp = new PositionInfo();
			temp.x = info.posList[i].x;
			temp.y = info.posList[i].y;
			temp.type = info.posList[i].type;
			arenaFight.posList.Add(temp);
		}
		arenaFight.otcSkillList = new List<SkillInfo>();
		tempNum = info.otcSkillList.Count;
		for (int i = 0; i < tempNum; i++)
		{
			SkillInfo temp = new SkillInfo();
			temp.skillId = info.otcSkillList[i].skillId;
			arenaFight.otcSkillList.Add(temp);
		}
		return arenaFight;
	}

	public FightInfo GetSingleFightInfo(FightInfoMsg fightMsg)
	{
		FightInfo fightInfo = new FightInfo();
		fightInfo.Id = fightMsg.Id;
		fightInfo.Lv = fightMsg.Lv;
		fightInfo.moveSpeed = fightMsg.moveSpeed;
		fightInfo.life = fightMsg.life;
		fightInfo.attact = fightMsg.attact;
		fightInfo.defCutHurtPer = fightMsg.defCutHurtPer;
		fightInfo.arp = fightMsg.arp;
		fightInfo.hit = fightMsg.hit;
		fightInfo.dodge = fightMsg.dodge;
		fightInfo.critical = fightMsg.critical;
		fightInfo.criticalHurt = fightMsg.criticalHurt;
		fightInfo.parry = fightMsg.parry;
		// The client stores the reciprocal of the server's AttackFreq: 2 becomes 0.5 and 4 becomes
		// 0.25.
		fightInfo.attackFreq = 1f / fightMsg.AttackFreq;
		fightInfo.tenacity = fightMsg.tenacity;
		fightInfo.restore = fightMsg.restore;
		fightInfo.reduceHurt = fightMsg.reduceHurt;
		fightInfo.hitHestore = fightMsg.hitHestore;
		fightInfo.resistControl = fightMsg.resistControl;
		fightInfo.filchLife = fightMsg.filchLife;
		fightInfo.reflectHurt = fightMsg.reflectHurt;
		fightInfo.assimilateHurt = fightMsg.assimilateHurt;
		fightInfo.attactDis = fightMsg.attactDis;
		fightInfo.uId = fightMsg.uId;
		fightInfo.type = fightMsg.type;
		// Active and inborn skills are copied into new lists holding only the skill id.
		fightInfo.skillInfo = new List<SkillInfo>();
		int length = fightMsg.skillInfo.Count;
		for (int i = 0; i < length; i++)
		{
			SkillInfo info = new SkillInfo();
			info.skillId = fightMsg.skillInfo[i].skillId;
			fightInfo.skillInfo.Add(info);
		}
		fightInfo.inbornSkillInfo = new List<SkillInfo>();
		length = fightMsg.inbornSkillInfo.Count;
		for (int i = 0; i < length; i++)
		{
			SkillInfo info = new SkillInfo();
			info.skillId = fightMsg.inbornSkillInfo[i].skillId;
			fightInfo.inbornSkillInfo.Add(info);
		}
		fightInfo.playerId = fightMsg.playerId;
		return fightInfo;
	}

	InstacneInfo GetInstanceInfo(InstanceMsg msg)
	{
		// Field-by-field copy, used for instances unlocked in OnReceiveBattleEnd.
		return new InstacneInfo()
		{
			uId = msg.uId,
			id = msg.id,
			state = msg.state,
			challengeTimes = msg.challengeTimes,
			buyChallengeTimes = msg.buyChallengeTimes,
			guideFlag = msg.guideFlag,
			scoreStar=msg.scoreStar
		};
	}
	/// <summary>
	/// 设置天转运转自己的数据
	/// </summary>
	/// <param name="leftOrRight">0表示左侧 1表示右侧</param>
	/// <param name="isMy">true表示自己</param>
	void SetMySelfLadderInfo(Dictionary<long, Attribute> dic, BattleFightPlayerMsg msg, int leftOrRight, bool isMy)
	{
		// Clears dic and adds one hero attribute per heroInfoList entry keyed by uId, while
		// appending each hero position to the left or right ladder list by leftOrRight. Positions
		// are thousandths at height 0.15: x 1200, y 300 gives (1.2, 0.15, 0.3).
		int index = 0;
		float tempXReserve = 0, tempYReserve = 0;
		dic.Clear();
		//英雄布阵
		int len = msg.heroInfoList.Count;
		int len0 = 0;
		for (int i = 0; i < len; i++)
		{
			tempXReserve = msg.heroInfoList[i].x * 0.001f;
			tempYReserve = msg.heroInfoList[i].y * 0.001f;
			if (isMy)
			{
				//我方
				GameManager.myself = leftOrRight;
				// For the own side myself is set to the side index; for the other side, other is.
				if (leftOrRight == 0)
				{
					Vector3 position = new Vector3(tempXReserve, 0.150f, tempYReserve);
					GameManager.mLaddderLeftPos.Add(position);
				}
				else
				{
					Vector3 position = new Vector3(tempXReserve, 0.150f, tempYReserve);
					GameManager.mLaddderRightPos.Add(position);
				}
				index++;
				//军阵属性添加
				GameManager.fightArmyDic.Clear();
				// The army dictionary is cleared, sorted by consume and rebuilt inside the hero
				// loop, so it ends holding the full army list after the last hero; with an empty
				// heroInfoList, neither army dictionary nor myself or other is touched.
				msg.armyInfoList.Sort(delegate(ArmyFightInfoMsg p, ArmyFightInfoMsg q) { return XMLManager.GetArmyTplt(p.fightInfo.Id).consume < XMLManager.GetArmyTplt(q.fightInfo.Id).consume ? -1 : 1; });
				len0 = msg.armyInfoList.Count;
				for (int j = 0; j < len0; j++)
				{
					GameManager.fightArmyDic.Add(msg.armyInfoList[j].fightInfo.uId, GetArmyAttribute(msg.armyInfoList[j]));
				}
			}
			else
			{
				GameManager.other = leftOrRight;
				if (leftOrRight == 0)
				{
					GameManager.mLaddderLeftPos.Add(new Vector3(tempXReserve, 0.150f, tempYReserve));
				}
				else
				{
					GameManager.mLaddderRightPos.Add(new Vector3(tempXReserve, 0.150f, tempYReserve));
				}
				index++;
				//军阵属性添加
				GameManager.ladderFightArmyDic.Clear();
				msg.armyInfoList.Sort(delegate(ArmyFightInfoMsg p, ArmyFightInfoMsg q) { return XMLManager.GetArmyTplt(p.fightInfo.Id).consume < XMLManager.GetArmyTplt(q.fightInfo.Id).consume ? -1 : 1; });
				len0 = msg.armyInfoList.Count;
				for (int j = 0; j < len0; j++)
				{
					GameManager.ladderFightArmyDic.Add(msg.armyInfoList[j].fightInfo.uId, GetArmyAttribute(msg.armyInfoList[j]));
				}
				// On the other side LadderFightArmyUidList is also emptied, so no army entries
				// from an earlier fight remain in it.
				GameManager.LadderFightArmyUidList.Clear();
			}
			dic.Add(msg.heroInfoList[i].uId, GetHeroAttribute(msg.heroInfoList[i].fightInfo));
		}
	}
	/// <summary>
	/// 竞技赛战斗数据
	/// </summary>
	public SyncAttack GetLadderAttackInfo(ResLadderAttackMsg msg)
	{
		// Converts one attack sync: attacker id, position, type, HP, skill and replacement id,
		// then one DefPlayerInfo per defender carrying the defender player and site ids from the
		// message.
		SyncAttack info = new SyncAttack();
		info.atcId = msg.atcId;
		info.atcX = msg.atcX;
		info.atcY = msg.atcY;
		info.type = msg.type;
		//攻击者生命 alive
		info.atcHp = msg.atcNowHP;
		//释放技能
		info.skillId = msg.skillId;
		//替换ID
		info.nedDefId = msg.nedDefId;
		//结算数据
		List<DefPlayerInfo> defList = new List<DefPlayerInfo>();
		int j;
		for (int len = msg.defList.Count, i = 0; i < len; i++)
		{
			DefPlayerInfo item = new DefPlayerInfo();
			item.defId = msg.defList[i].defId;
			item.defX = msg.defList[i].defX;
			item.defY = msg.defList[i].defY;
			item.endX = msg.defList[i].endX;
			item.endY = msg.defList[i].endY;
			item.hurt = msg.defList[i].hurt;
			for (j = 0; j < msg.defList[i].status.Count; j++)
			{
				//进入重生黑屏
				if (msg.defList[i].status[j] == 7 && GameManager.arenaData != null && !GameManager.arenaData.isPlayBack)
				{
					// Status 7 calls SetConUseRebirth for that defender only in live play; in a
					// replay arenaData.isPlayBack is true, as OnReceiveBattleData sets it, so the
					// call is skipped. The status is copied in both cases.
					BattleManager.instrance.SetConUseRebirth(msg.defList[i].defId);
				}
				item.status.Add(msg.defList[i].status[j]);
			}
			item.duration = msg.defList[i].duration;
			//继承并结算英雄属性
			item.hp = msg.defList[i].nowHp;
			//反弹伤害结算结果
			item.reflectHurt = msg.defList[i].reflectHurt;
			//吸血结算结果
			item.filchLife = msg.defList[i].filchLife;
			item.playerId = msg.defPlayerId;
			item.siteId = msg.defSiteId;
			defList.Add(item);
		}
		info.defList = defList;
		info.increase = msg.increase;
		info.playerId = msg.myPlayerId;
		info.siteId = msg.mySiteId;
		info.defPlayerId = msg.defPlayerId;
		info.defSiteId = msg.defSiteId;
		return info;
	}

	/// <summary>
	/// 主角行动 执行攻击以外的动作
	/// </summary>
	public SyncMove GetSyncMove(MoveMsg moveMsg)
	{
		SyncMove syncMove = new SyncMove();
		syncMove.uid = moveMsg.uId;
		syncMove.aimid = moveMsg.aimId;
		// X and Y arrive in thousandths and map to world x and z: X 3000, Y -1500 give 3.0 and
		// -1.5.
		syncMove.x = moveMsg.X * 0.001f;
		syncMove.z = moveMsg.Y * 0.001f;
		syncMove.increase = moveMsg.increase;
		syncMove.aimPlayerId = moveMsg.aimPlayerId;
		syncMove.aimSiteId = moveMsg.aimSiteId;
		syncMove.siteId = moveMsg.mySiteId;
		// The first move with a non-zero uid sets uiui; later moves leave it unchanged.
		if (this.uiui == 0)
		{
			this.uiui = syncMove.uid;
		}

		return syncMove;
	}
}
