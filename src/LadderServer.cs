/*
 * Receives ladder, arena-tour and ranking replies from the game server and applies them to static
 * state on GameManager, BattleManager and UIManager. The constructor binds command ids to
 * handlers. Most handlers deserialize the MemoryStream into a new message object with the supplied
 * protobuf-net RuntimeTypeModel, convert fields into client types through the Get* helpers, then
 * update dictionaries, lists, scenes or panels, and most finish with WaitServier(false). Battle
 * sync keeps an order in BattleManager: attacks queue in AttackSteps, moves arriving behind
 * pending attacks wait in MoveSteps, and SyncSteps records that arrival order as 1 for an attack
 * and 0 for a move.
 */
using System;
using System.Collections.Generic;
using selvavel.proto.message;
using ProtoBuf.Meta;
using System.IO;
using UnityEngine;

/// <summary>
/// A TcpServer subclass. Its public members are the constructor and the converters
/// GetLadderAttackInfo, GetSyncMove, GetHelperArmy and GetSingleFightInfo. The message handlers are
/// private and are reached through the command table filled in the constructor.
/// </summary>
public class LadderServer : TcpServer
{
    /// <summary>
    /// GetSyncMove sets this to the uid of the first move it converts while the field is still 0,
    /// and never overwrites it after that. A move whose uid is itself 0 leaves the field at 0, so a
    /// later move can still fill it.
    /// </summary>
    private long uiui;

    /// <summary>
    /// Registers one handler per server command id. CMD_BACK_SYNC_POINT and CMD_BACK_SYNV_POSTION
    /// are easy to confuse. The first goes to OnReceiveSyncPoint, which can queue a move behind
    /// attacks. The second goes to OnReceiveSynvPoint, which moves the unit back at once.
    /// </summary>
    public LadderServer() :
        base()
    {
        // The position command goes to OnReceiveSyncPos, which applies a batch of raw unit
        // positions. Single-unit moves arrive through CMD_BACK_SYNC_MOVE below and are scaled by
        // GetSyncMove.
        AddCommandHandler(TcpServer.CMD_BACK_LADDER_POSTION, OnReceiveSyncPos);
        AddCommandHandler(TcpServer.CMD_BACK_CALL_REPLICATION, OnReceiveCallReplication);
        AddCommandHandler(TcpServer.CMD_BACK_LADDER_APPLY, OnReceiveApplyLadder);
        AddCommandHandler(TcpServer.CMD_BACK_LADDER_ENTER, OnReceiveEnterLadderInstance);
        AddCommandHandler(TcpServer.CMD_BACK_LADDER_GET_INFO, OnReceiveLadderInfo);
        AddCommandHandler(TcpServer.CMD_BACK_LADDER_MATCHING, OnReceiveLadderMatchSucceed);
        AddCommandHandler(TcpServer.CMD_BACK_LADDER_READY, OnReceiveLadderReady);
        AddCommandHandler(TcpServer.CMD_BACK_SYNC_MOVE, OnReceiveSyncMove);
        AddCommandHandler(TcpServer.CMD_BACK_SYNC_ATTACK, OnReceiveSyncAttack);
        AddCommandHandler(TcpServer.CMD_BACK_LADDER_SETTLE, OnReceiveLadderSettle);
        AddCommandHandler(TcpServer.CMD_BACK_CANCEL_APPLY, OnReceiveCancelApplyLadder);
        AddCommandHandler(TcpServer.CMD_BACK_LADDER_RANK, OnReceiveLadderRank);
        AddCommandHandler(TcpServer.CMD_BACK_SYNC_POINT, OnReceiveSyncPoint);
        AddCommandHandler(TcpServer.CMD_BACK_SYNV_POSTION, OnReceiveSynvPoint);
        AddCommandHandler(TcpServer.CMD_BACK_LADDER_READYFIGHT, OnReceiveLadderReadyFight);
        // CMD_BACK_LADDER_READY_FIGHT, with the underscore, is a different id from
        // CMD_BACK_LADDER_READYFIGHT above. This one only ends the wait, while the other switches
        // to the ladder scene.
        AddCommandHandler(TcpServer.CMD_BACK_LADDER_READY_FIGHT, OnReceiverLadderReadyFightInDuplicate);
        AddCommandHandler(TcpServer.CMD_BACK_LADDER_START_FIGHT, OnReceiverLadderReadyStartFight);
        AddCommandHandler(TcpServer.CMD_BACK_LADDER_RELINE, OnReceiveLadderReline);
        AddCommandHandler(TcpServer.CMD_BACK_QUIT_BATTLE, OnReceivePlayerQuit);
        AddCommandHandler(TcpServer.CMD_BACK_WRONG_ATTACK, OnReceiveWrongAttack);
        AddCommandHandler(TcpServer.CMD_BACK_BUFF_DEATH, OnReceiveBuffDeath);
        AddCommandHandler(TcpServer.CMD_BACK_OTC_HURT, OnReceiveSkillHurt);
        AddCommandHandler(TcpServer.CMD_BACK_SYNC_FIGHT_STATE, OnReceiveSyncFightState);
        AddCommandHandler(TcpServer.CMD_BACK_RESP_PLAYER_FIGHT_OBJECT_INFO, OnReceiveObjectInfo);
        AddCommandHandler(TcpServer.CMD_BACK_SUMMON_HELPER, OnReceiveSummonHelperMsg);

        //新天梯
        AddCommandHandler(TcpServer.CMD_BACK_GET_LADDER_INFO, OnReceiveLadderMsg);
        // From here the handlers serve the newer ladder flow: battle data, settlement, opponent
        // list, challenge logs and bought challenge points. Their replies drive the View on
        // UIManager.m_lastPanel through InitPage or RefreshPage.
        AddCommandHandler(TcpServer.C_LADDER_BATTLE_DATA, OnReceiveLadderBatteleMsg);
        AddCommandHandler(TcpServer.C_LADDER_SETTLE_BATTLE, OnReceiveLadderResSettleBattle);
        AddCommandHandler(TcpServer.CMD_BACK_GET_ENEMY_LIST, OnReceiveLadderEnemyMsg);
        AddCommandHandler(TcpServer.CMD_BACK_GET_CHALLENGE_LOGS, OnReceiveLadderChallegeLogs);
        AddCommandHandler(TcpServer.CMD_BACK_BUY_CHALLENGE_POINT, OnReceiveLadderChallegePoint);
    }

    /// <summary>
    /// 接收申请天梯返回
    /// </summary>
    /// <param name="ser"></param>
    /// <param name="m"></param>
    void OnReceiveApplyLadder(RuntimeTypeModel ser, MemoryStream m)
    {
        // The payload is never deserialized. Only the arrival of the reply matters, and its only
        // effect is the WaitServier(false) call.
        Debugger.Log("返回天梯报名结果", "#00f0ff");

        GameManager.instrance.WaitServier(false);

        m = null;
    }

    /// <summary>
    /// 接收取消申请天梯返回
    /// </summary>
    /// <param name="ser"></param>
    /// <param name="m"></param>
    void OnReceiveCancelApplyLadder(RuntimeTypeModel ser, MemoryStream m)
    {
    }

    /// <summary>
    /// 接收天梯匹配成功
    /// </summary>
    /// <param name="ser"></param>
    /// <param name="m"></param>
    void OnReceiveLadderMatchSucceed(RuntimeTypeModel ser, MemoryStream m)
    {
        // Stores the matched opponent for the screens before battle. Name, combat power and level
        // go to enemyuInfo, and heroes, army ids and off-field skills go to enemyInfo.
        Debugger.Log("返回天梯匹配成功", "#00f0ff");

        ResLadderMatchSucceedMsg matchMsg = new ResLadderMatchSucceedMsg();
        ser.Deserialize<ResLadderMatchSucceedMsg>(m, matchMsg);

        GameManager.enemyuInfo.name = matchMsg.peerName;
        GameManager.enemyuInfo.fightCapacity = matchMsg.combatPower;
        GameManager.enemyuInfo.level = matchMsg.level;

        // The hero and army lists are emptied so that a second match reply replaces the data
        // instead of appending to it. otcSkillIdList is swapped for a new list rather than
        // cleared, so code still holding the old list keeps its old entries.
        GameManager.enemyInfo.heroIdList.Clear();
        GameManager.enemyInfo.armyIdList.Clear();
        GameManager.enemyInfo.otcSkillIdList = new List<EnemyOtcSkillInfo>();

        // Hero entries keep only id, battle power and position. Army entries below keep only
        // armyId.
        int count = matchMsg.heroIdList.Count;
        for (int n = 0; n < count; n++)
        {
            GameManager.enemyInfo.heroIdList.Add(new LadderHeroInfo()
            {
                heroId = matchMsg.heroIdList[n].heroId,
                battlePow = matchMsg.heroIdList[n].battlePow,
                position = matchMsg.heroIdList[n].position
            });
        }

        count = matchMsg.armyIdList.Count;
        for (int n = 0; n < count; n++)
        {
            GameManager.enemyInfo.armyIdList.Add(matchMsg.armyIdList[n].armyId);
        }
        count = matchMsg.otcSkill.Count;
        for (int n = 0; n < count; n++)
        {
            GameManager.enemyInfo.otcSkillIdList.Add(new EnemyOtcSkillInfo()
            {
                skillid = matchMsg.otcSkill[n].otcSkillId,
                siteId = matchMsg.otcSkill[n].siteId
            });
        }
        // Orders off-field skills by ascending siteId, so list position follows site. For example,
        // sites 3, 0, 1 become 0, 1, 3.
        GameManager.enemyInfo.otcSkillIdList.Sort((EnemyOtcSkillInfo p, EnemyOtcSkillInfo q) =>
        {
            if (p.siteId < q.siteId)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        });

        GameManager.instrance.WaitServier(false);
        matchMsg = null;
        m = null;
    }

    /// <summary>
    /// One rank reply serves several boards, and the type string picks the destination. ladder1 to
    /// ladder3 are stored in ladderRankDataList under UIManager.ladderCurRankId, not under the
    /// type, so the data lands under whichever id is selected when the reply arrives. arenaRank,
    /// coperRank and pointRank are forwarded to their own handlers. Any other type is converted and
    /// then dropped.
    /// </summary>
    void OnReceiveLadderRank(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("返回天梯排行", "#00f0ff");

        ResLadderRankMsg rankMsg = new ResLadderRankMsg();
        ser.Deserialize<ResLadderRankMsg>(m, rankMsg);

        LadderRankInfo rankinfo = GetLadderRankInfo(rankMsg);

        switch (rankMsg.type)
        {
            case "ladder1"://新天梯
            case "ladder2"://新天梯
            case "ladder3"://新天梯
                // For an existing key, the old entry's rank list is cleared and the entry is
                // replaced by the new LadderRankInfo. A missing key is added.
                if (UIManager.instance.ladderRankDataList.ContainsKey(UIManager.instance.ladderCurRankId))
                {
                    UIManager.instance.ladderRankDataList[UIManager.instance.ladderCurRankId].ranks.Clear();
                    UIManager.instance.ladderRankDataList[UIManager.instance.ladderCurRankId] = rankinfo;
                }
                else
                    UIManager.instance.ladderRankDataList.Add(UIManager.instance.ladderCurRankId, rankinfo);

                if (null != UIManager.instance)
                {
                    // NotifyManager events are keyed by the enum member's name, so Enum.GetName
                    // yields the string Action_ShowLadderRank here.
                    NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), (int)FunctionAction.Action_ShowLadderRank));
                }
                break;
            case "arenaRank":
                OnReceiveArenaRank(rankinfo);
                break;
            case "coperRank":
                OnReceiveCopterRankInfo(rankinfo);
                break;
            case "pointRank":
                OnReceiveLuckyScoreRankInfo(rankinfo);
                break;
            default:
                break;
        }
        // This runs for every type. The arena, copter and lucky-score handlers also call
        // WaitServier(false) themselves, so those three types call it twice.
        GameManager.instrance.WaitServier(false);
        rankinfo = null;
        rankMsg = null;
        m = null;
    }

    /// <summary>
    /// Builds both sides of a real-time ladder or tour battle from one message that holds a left
    /// player (lPlayer) and a right player (rPlayer). IsMySite decides for each side whether it is
    /// the local player. The local side fills fightHeroDic, fightArmyDic and otcSkillList; the
    /// other side fills ladderFightHeroDic, ladderFightArmyDic and ladderOtcSkillList.
    /// SetMySelfLadderInfo records each side's index, 0 for left and 1 for right. Only instanceType
    /// 1 changes the scene in this handler.
    /// </summary>
    void OnReceiveEnterLadderInstance(RuntimeTypeModel ser, MemoryStream m)
    {
        // The spawn-position lists are emptied before SetMySelfLadderInfo appends to them. Without
        // this, a second entry message would double the spawn points.
        GameManager.mLaddderLeftPos.Clear();
        GameManager.mLaddderRightPos.Clear();
        Debugger.Log("接收天梯双方数据", "#00f0ff");
        ResEnterLadderInstanceMsg instanceMsg = new ResEnterLadderInstanceMsg();
        ser.Deserialize<ResEnterLadderInstanceMsg>(m, instanceMsg);
        // These stay 0 unless a side is found not to be the local player. They end up holding the
        // opponent's ids for GameManager.ladderInfo.
        int playerId = 0;
        int site = 0;

        GameManager.instrance.instanceId = instanceMsg.instanceId;
        if (GameManager.instrance.IsMySite(instanceMsg.lPlayer.playerId, instanceMsg.lPlayer.siteId))
        {
            SetMySelfLadderInfo(GameManager.fightHeroDic, instanceMsg.lPlayer, 0, true);
            //战斗中每个site是从0到7
            GameManager.otcSkillList.Clear();
            // Sorts the local side's off-field skills by ascending site before copying them, so
            // otcSkillList follows site order.
            instanceMsg.lPlayer.otcSkillList.Sort((SkillInfoMsg p, SkillInfoMsg q) =>
            {
                if (p.site < q.site)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            });
            int count = instanceMsg.lPlayer.otcSkillList.Count;
            for (int n = 0; n < count; n++)
            {
                // The local side keeps heroId on each off-field skill. The opponent branches copy
                // only skillId, site and initSkillId.
                GameManager.otcSkillList.Add(new OtcSkillInfo()
                {
                    skillId = instanceMsg.lPlayer.otcSkillList[n].skillId,
                    site = instanceMsg.lPlayer.otcSkillList[n].site,
                    initSkillId = instanceMsg.lPlayer.otcSkillList[n].initSkillId,
                    heroId = instanceMsg.lPlayer.otcSkillList[n].heroId
                });
            }
        }
        else
        {
            SetMySelfLadderInfo(GameManager.ladderFightHeroDic, instanceMsg.lPlayer, 0, false);
            // The opponent's ids are recorded here. If IsMySite rejects both sides, the right
            // player's ids win because they are assigned later.
            playerId = instanceMsg.lPlayer.playerId;
            site = instanceMsg.lPlayer.siteId;
            GameManager.ladderOtcSkillList.Clear();
            instanceMsg.lPlayer.otcSkillList.Sort((SkillInfoMsg p, SkillInfoMsg q) =>
            {
                if (p.site < q.site)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            });
            int count = instanceMsg.lPlayer.otcSkillList.Count;
            for (int n = 0; n < count; n++)
            {
                GameManager.ladderOtcSkillList.Add(new OtcSkillInfo()
                {
                    skillId = instanceMsg.lPlayer.otcSkillList[n].skillId,
                    site = instanceMsg.lPlayer.otcSkillList[n].site,
                    initSkillId = instanceMsg.lPlayer.otcSkillList[n].initSkillId,
                });
            }
        }
        // The right side is checked on its own. If IsMySite gives the same answer for both
        // players, this branch overwrites the dictionaries and skill list written for the left
        // side.
        if (GameManager.instrance.IsMySite(instanceMsg.rPlayer.playerId, instanceMsg.rPlayer.siteId))
        {
            SetMySelfLadderInfo(GameManager.fightHeroDic, instanceMsg.rPlayer, 1, true);
            GameManager.otcSkillList.Clear();
            instanceMsg.rPlayer.otcSkillList.Sort((SkillInfoMsg p, SkillInfoMsg q) =>
            {
                if (p.site < q.site)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            });
            int count = instanceMsg.rPlayer.otcSkillList.Count;
            for (int n = 0; n < count; n++)
            {
                GameManager.otcSkillList.Add(new OtcSkillInfo()
                {
                    skillId = instanceMsg.rPlayer.otcSkillList[n].skillId,
                    site = instanceMsg.rPlayer.otcSkillList[n].site,
                    initSkillId = instanceMsg.rPlayer.otcSkillList[n].initSkillId,
                    heroId = instanceMsg.rPlayer.otcSkillList[n].heroId
                });
            }
        }
        else
        {
            SetMySelfLadderInfo(GameManager.ladderFightHeroDic, instanceMsg.rPlayer, 1, false);
            playerId = instanceMsg.rPlayer.playerId;
            site = instanceMsg.rPlayer.siteId;
            GameManager.ladderOtcSkillList.Clear();
            instanceMsg.rPlayer.otcSkillList.Sort((SkillInfoMsg p, SkillInfoMsg q) =>
            {
                if (p.site < q.site)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            });
            int count = instanceMsg.rPlayer.otcSkillList.Count;
            for (int n = 0; n < count; n++)
            {
                GameManager.ladderOtcSkillList.Add(new OtcSkillInfo()
                {
                    skillId = instanceMsg.rPlayer.otcSkillList[n].skillId,
                    site = instanceMsg.rPlayer.otcSkillList[n].site,
                    initSkillId = instanceMsg.rPlayer.otcSkillList[n].initSkillId,
                });
            }
        }

        // Wraps the opponent ids found above. The result is 0 and 0 when neither side was treated
        // as the opponent.
        GameManager.ladderInfo = GetLadderPlayerInfo(playerId, site);

        // instanceType 1 marks a tour battle: arenaData saves the group, and the client goes to
        // the loading scene. For other types nothing changes scene here; OnReceiveLadderReadyFight
        // performs the jump to the ladder scene.
        if (instanceMsg.instanceType == 1)
        {
            GameManager.instrance.instanceType = InstanceType.instance_tour;
            GameManager.arenaData.SaveGroup();
            GameManager.instrance.JumpScene(GameState.Loading);
            TalkingDataManager.instance.CustomEvent("挑战争霸赛_Tour", new string[] { "Tour#0" });
        }

        GameManager.instrance.WaitServier(false);
        instanceMsg = null;
        m = null;
    }


    /// <summary>
    /// The body is empty. The reply is neither deserialized nor followed by WaitServier(false).
    /// </summary>
    void OnReceiveLadderInfo(RuntimeTypeModel ser, MemoryStream m)
    {
    }

    /// <summary>
    /// Phase-1 ready reply. The message is deserialized, but none of its fields are read, so
    /// WaitServier(false) is the only effect.
    /// </summary>
    void OnReceiveLadderReady(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收天梯准备返回（ 阶段1 ）", "#00f0ff");

        ResLadderReadyMsg readyMsg = new ResLadderReadyMsg();
        ser.Deserialize<ResLadderReadyMsg>(m, readyMsg);
        GameManager.instrance.WaitServier(false);
        readyMsg = null;
        m = null;
    }

    /// <summary>
    /// Applies a unit move, deferring it when the unit still has queued attacks. If AttackSteps
    /// holds a non-empty list for the uid, the move goes into MoveSteps, which keeps one move per
    /// uid. The first move is added along with a 0 step in SyncSteps; later ones overwrite slot 0
    /// without adding a step. Example: uid 7 has two queued attacks and receives moves A then B.
    /// MoveSteps[7] ends as [B], and SyncSteps[7] gains a single 0.
    /// </summary>
    void OnReceiveSyncMove(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收到同步移动", "#00f0ff");
        MoveMsg msg = new MoveMsg();
        ser.Deserialize<MoveMsg>(m, msg);

        // During a tour battle, the move is also passed to arenaData.ChangeAction with false.
        // OnReceiveSynvPoint passes true for its moves.
        if (GameManager.instrance.TypeTour())
        {
            GameManager.arenaData.ChangeAction(false, msg);
        }

        SyncMove move = GetSyncMove(msg);

        // An empty attack list counts the same as no entry: the move goes straight to
        // LadderController.
        if (BattleManager.AttackSteps.ContainsKey(move.uid))
        {
            if (BattleManager.AttackSteps[move.uid].Count == 0)
            {
                BattleManager.instrance.LadderController(move.uid, move.x, move.z, move.aimid, move.siteId);
            }
            else
            {
                if (BattleManager.MoveSteps.ContainsKey(move.uid))
                {
                    if (BattleManager.MoveSteps[move.uid].Count == 0)
                    {
                        BattleManager.MoveSteps[move.uid].Add(move);
                        AddInSyncStep(move.uid, 0);
                    }
                    else
                    {
                        BattleManager.MoveSteps[move.uid][0] = move;
                    }
                }
                else
                {
                    List<SyncMove> moveList = new List<SyncMove>();
                    moveList.Add(move);
                    BattleManager.MoveSteps.Add(move.uid, moveList);
                    AddInSyncStep(move.uid, 0);
                }
            }
        }
        else
        {
            BattleManager.instrance.LadderController(move.uid, move.x, move.z, move.aimid, move.siteId);
        }
        GameManager.instrance.WaitServier(false);
        msg = null;
        move = null;
        m = null;
    }
    /// <summary>
    /// Applies a batch of positions, but only when GameManager.instrance exists and the game is in
    /// a ladder battle. X and Y go to LadderControllerPosSync as received, without the 0.001
    /// scaling that GetSyncMove applies. Outside a ladder battle the stream is not read, but
    /// WaitServier(false) still runs.
    /// </summary>
    void OnReceiveSyncPos(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收到同步移动", "#00f0ff");
        if (null != GameManager.instrance && GameManager.instrance.TypeLadder())
        {
            ResLadderArmyPosMsg msg = new ResLadderArmyPosMsg();
            ser.Deserialize<ResLadderArmyPosMsg>(m, msg);
            int count = msg.posList.Count;
            for (int n = 0; n < count; n++)
            {
                BattleManager.instrance.LadderControllerPosSync(msg.posList[n].uId, msg.posList[n].X, msg.posList[n].Y);
            }
            msg = null;
        }
        GameManager.instrance.WaitServier(false);
    }

    /// <summary>
    /// Queues every attack instead of playing it. The converted SyncAttack is appended to
    /// AttackSteps under the attacker id, with the list created on first use, and a 1 is appended
    /// to SyncSteps for that id. Example: an attack from uid 7 followed by a move for 7 gives
    /// AttackSteps[7] = [atk], MoveSteps[7] = [move] and SyncSteps[7] = [1, 0].
    /// </summary>
    void OnReceiveSyncAttack(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收到同步攻击", "#00f0ff");
        ResLadderAttackMsg msg = new ResLadderAttackMsg();
        ser.Deserialize<ResLadderAttackMsg>(m, msg);

        if (GameManager.instrance.TypeTour())
        {
            GameManager.arenaData.ChangeAction(msg);
        }

        SyncAttack attack = GetLadderAttackInfo(msg);
        if (BattleManager.AttackSteps.ContainsKey(msg.atcId))
        {
            BattleManager.AttackSteps[msg.atcId].Add(attack);
        }
        else
        {
            List<SyncAttack> attackList = new List<SyncAttack>();
            attackList.Add(attack);
            BattleManager.AttackSteps.Add(msg.atcId, attackList);
        }
        AddInSyncStep(msg.atcId, 1);
        GameManager.instrance.WaitServier(false);
        msg = null;
        attack = null;
        m = null;
    }

    /// <summary>
    /// 天梯结算
    /// </summary>
    void OnReceiveLadderSettle(RuntimeTypeModel ser, MemoryStream m)
    {
        // Records the server's result in BattleManager.LadderResult. The message is deserialized
        // before the quit check. When quitType is non-zero, which OnReceivePlayerQuit sets, the
        // handler returns without storing anything and without calling WaitServier(false).
        ResLadderSettleMsg msg = new ResLadderSettleMsg();
        ser.Deserialize<ResLadderSettleMsg>(m, msg);

        Debugger.Log("接收到天梯结算", "#00f0ff");

        if (GameManager.instrance.quitType != 0)
        {
            Debug.LogWarning("do not  need ladderResult beacuse had quit!");
            return;
        }
        BattleManager.LadderResult.result = msg.type;
        BattleManager.LadderResult.addReputation = msg.addReputation;
        BattleManager.LadderResult.addIntegral = msg.addIntegral;
        BattleManager.LadderResult.instanceType = msg.instanceType;
        BattleManager.LadderResult.awardId = msg.awardId;
        BattleManager.LadderResult.winPlayerId = msg.winPlayerId;
        // A tour battle also passes the settlement to arenaData.ChangeAction.
        if (GameManager.instrance.TypeTour())
        {
            GameManager.arenaData.ChangeAction(msg);
        }
        // In a real-time battle, CheckOver(false) runs first. ForceOver then receives the result
        // type, the winner id and the award id straight from the message.
        if (GameManager.instrance.TypeRealTimeBattle())
        {
            BattleManager.instrance.CheckOver(false);

            BattleManager.instrance.ForceOver(msg.type, msg.winPlayerId, msg.awardId);
        }
        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    /// <summary>
    /// 开战准备（阶段2）
    /// </summary>
    /// <param name="ser"></param>
    /// <param name="m"></param>
    void OnReceiveLadderReadyFight(RuntimeTypeModel ser, MemoryStream m)
    {
        // Phase-2 reply. The message fields are not used; the client switches to the ladder scene
        // and logs an analytics event.
        Debugger.Log("接收天梯准备(阶段2)", "#00f0ff");

        ResLadderReadyFightMsg readyMsg = new ResLadderReadyFightMsg();
        ser.Deserialize<ResLadderReadyFightMsg>(m, readyMsg);

        GameManager.instrance.JumpScene(GameState.Ladder);

        TalkingDataManager.instance.CustomEvent("挑战天梯_Ladder", new string[] { "Ladder#0" });

        GameManager.instrance.WaitServier(false);
        readyMsg = null;
        m = null;
    }

    /// <summary>
    /// 接收天梯进副本后战斗准备(阶段1)
    /// </summary>
    /// <param name="ser"></param>
    /// <param name="m"></param>
    void OnReceiverLadderReadyFightInDuplicate(RuntimeTypeModel ser, MemoryStream m)
    {
        // Same handling as OnReceiveLadderReady on a separate command id: the message is
        // deserialized but unread, and only WaitServier(false) takes effect.
        Debugger.Log("接收天梯进副本后战斗准备(阶段1)", "#00f0ff");

        ResLadderReadyMsg readyMsg = new ResLadderReadyMsg();
        ser.Deserialize<ResLadderReadyMsg>(m, readyMsg);

        GameManager.instrance.WaitServier(false);
        readyMsg = null;
        m = null;
    }

    /// <summary>
    /// 接收天梯开始战斗(阶段2)
    /// </summary>
    /// <param name="ser"></param>
    /// <param name="m"></param>
    void OnReceiverLadderReadyStartFight(RuntimeTypeModel ser, MemoryStream m)
    {
        // Start of combat: arenaData starts recording, and BattleManager gets SetControlle(true)
        // unless uInfo.type is 1. The deserialized message is not read.
        Debugger.Log("接收天梯开始战斗(阶段2)", "#00f0ff");

        ResLadderReadyFightMsg readyMsg = new ResLadderReadyFightMsg();
        ser.Deserialize<ResLadderReadyFightMsg>(m, readyMsg);
        GameManager.arenaData.SatrtRecord();
        if (GameManager.uInfo.type != 1)
        {
            BattleManager.instrance.SetControlle(true);
        }
        GameManager.instrance.WaitServier(false);
        readyMsg = null;
        m = null;
    }

    /// <summary>
    /// A variant of OnReceiveSyncMove. It ignores moves outside a ladder battle. When a unit
    /// already has a queued move, it keeps that move and drops the new one instead of overwriting
    /// it. It does not call WaitServier(false).
    /// </summary>
    void OnReceiveSyncPoint(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收到同步移动", "#00f0ff");
        MoveMsg msg = new MoveMsg();
        ser.Deserialize<MoveMsg>(m, msg);
        if (!GameManager.instrance.TypeLadder())
        {
            return;
        }
        if (GameManager.instrance.TypeTour())
        {
            GameManager.arenaData.ChangeAction(false, msg);
        }
        SyncMove move = GetSyncMove(msg);

        if (BattleManager.AttackSteps.ContainsKey(move.uid))
        {
            if (BattleManager.AttackSteps[move.uid].Count == 0)
            {
                BattleManager.instrance.LadderController(move.uid, move.x, move.z, move.aimid, move.siteId);
            }
            else
            {
                // If the uid has a MoveSteps entry that already holds a move, neither branch runs
                // and this move is lost. OnReceiveSyncMove overwrites slot 0 in that case instead.
                if (BattleManager.MoveSteps.ContainsKey(move.uid))
                {
                    if (BattleManager.MoveSteps[move.uid].Count == 0)
                    {
                        BattleManager.MoveSteps[move.uid].Add(move);
                        AddInSyncStep(move.uid, 0);
                    }
                }
                else
                {
                    List<SyncMove> moveList = new List<SyncMove>();
                    moveList.Add(move);
                    BattleManager.MoveSteps.Add(move.uid, moveList);
                    AddInSyncStep(move.uid, 0);
                }
            }
        }
        else
        {
            BattleManager.instrance.LadderController(move.uid, move.x, move.z, move.aimid, move.siteId);
        }
        msg = null;
        move = null;
        m = null;
    }

    /// <summary>
    /// Moves a unit back through LadderBackMove at once, bypassing the AttackSteps and MoveSteps
    /// queues. Tour battles record the move with ChangeAction(true, msg). No WaitServier(false)
    /// call follows.
    /// </summary>
    void OnReceiveSynvPoint(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收到同步移动", "#00f0ff");
        MoveMsg msg = new MoveMsg();
        ser.Deserialize<MoveMsg>(m, msg);
        if (GameManager.instrance.TypeTour())
        {
            GameManager.arenaData.ChangeAction(true, msg);
        }

        SyncMove move = GetSyncMove(msg);
        BattleManager.instrance.LadderBackMove(move.uid, move.x, move.z, move.aimid, move.siteId);
        msg = null;
        move = null;
        m = null;
    }

    /// <summary>
    /// 接受天梯召唤兵种回复
    /// </summary>
    /// <param name="ser"></param>
    /// <param name="m"></param>
    void OnReceiveSummonHelperMsg(RuntimeTypeModel ser, MemoryStream m)
    {
        // Converts a summon from the server into a LadderArmy and raises the clickSoliderBtn
        // battle UI event with it as payload, which is the same event name a button click uses.
        ResSummonHelperFightMsg fightMsg = new ResSummonHelperFightMsg();
        ser.Deserialize<ResSummonHelperFightMsg>(m, fightMsg);
        if (GameManager.instrance.TypeTour())
        {
            GameManager.arenaData.ChangeAction(fightMsg);
        }
        Debugger.Log(string.Format("PVP 召唤{0}小兵", fightMsg.helperId), "#00f0ff");
        LadderArmy ladderArmy = GetHelperArmy(fightMsg);
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(BattleUIAction), (int)BattleUIAction.clickSoliderBtn), ladderArmy);
        GameManager.instrance.WaitServier(false);
        fightMsg = null;
        ladderArmy = null;
        m = null;
    }

    /// <summary>
    /// 接收天梯信息
    /// </summary>
    /// <param name="ser"></param>
    /// <param name="m"></param>
    void OnReceiveLadderMsg(RuntimeTypeModel ser, MemoryStream m)
    {
        // Opens the new ladder panel from the server's ladder info. Defence squad ids, defensive
        // power and equipment powers are stored on GameManager, and ladderState is set to 1. The
        // panel state is switched with SetState before InitPage is called, so InitPage goes to
        // whichever panel m_lastPanel is after that switch.
        resLadderInfoMsg msg = new resLadderInfoMsg();
        ser.Deserialize<resLadderInfoMsg>(m, msg);

        GameManager.instrance.SetLadderDefenceSquad(msg.heroids, msg.armyids, msg.skillids);
        GameManager.instrance.ladderDefPower = msg.power;
        GameManager.instrance.m_ladderEquipPower = msg.equipPowers;
        GameManager.uInfo.ladderState = 1;
        UIManager.instance.SetState(UIState.UI_LadderPanel);
        UIManager.instance.m_lastPanel.GetComponent<View>().InitPage(msg);

        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    /// <summary>
    /// 接收天梯进入副本消息
    /// </summary>
    /// <param name="ser"></param>
    /// <param name="m"></param>
    void OnReceiveLadderBatteleMsg(RuntimeTypeModel ser, MemoryStream m)
    {
        // Sets up a new-ladder battle. The local player is always on the left (myself 0, other 1)
        // and is filled from lPlayer; rPlayer becomes the opponent. Hero spawn points go into
        // leftPos and rightPos by list index, scaled by 0.001, so x 2500 becomes 2.5. The instance
        // id is fixed at 101 and the type at instance_newLadder before the jump to the loading
        // scene.
        resBattleDataMsg resMsg = new resBattleDataMsg();
        ser.Deserialize(m, resMsg);

        GameManager.myself = 0;
        GameManager.otcSkillList.Clear();
        // Sorts the local off-field skills by ascending site, as in the other entry handlers.
        resMsg.lPlayer.otcSkillList.Sort((SkillInfoMsg p, SkillInfoMsg q) =>
        {
            if (p.site < q.site)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        });
        int count = resMsg.lPlayer.otcSkillList.Count;
        for (int n = 0; n < count; n++)
        {
            GameManager.otcSkillList.Add(new OtcSkillInfo()
            {
                skillId = resMsg.lPlayer.otcSkillList[n].skillId,
                site = resMsg.lPlayer.otcSkillList[n].site,
                initSkillId = resMsg.lPlayer.otcSkillList[n].initSkillId,
                heroId = resMsg.lPlayer.otcSkillList[n].heroId
            });
        }
        // Heroes are keyed by fightInfo.uId. A duplicate uId in one message makes Dictionary.Add
        // throw and stops the setup part-way.
        GameManager.fightHeroDic.Clear();
        int index = 0;
        count = resMsg.lPlayer.heroList.Count;
        for (int n = 0; n < count; n++)
        {
            GameManager.fightHeroDic.Add(resMsg.lPlayer.heroList[n].fightInfo.uId, GetHeroAttribute(resMsg.lPlayer.heroList[n].fightInfo));
            // Each hero's position uses a height of 0 here, while SetMySelfLadderInfo places
            // heroes at 0.15. The index counts heroes from 0 in message order.
            GameManager.leftPos[index] = new UnityEngine.Vector3(resMsg.lPlayer.heroList[n].x * 0.001f, 0, resMsg.lPlayer.heroList[n].y * 0.001f);
            index++;
        }
        GameManager.fightArmyDic.Clear();
        GameManager.fightArmyUidList.Clear();
        // Sorts armies in place by ascending consume from their XMLManager template before they
        // are added. For example, consumes 5, 2, 3 become 2, 3, 5, so fightArmyUidList is filled
        // in that order.
        resMsg.lPlayer.armyList.Sort((ArmyFightInfoMsg p, ArmyFightInfoMsg q) =>
        {
            if (XMLManager.GetArmyTplt(p.fightInfo.Id).consume < XMLManager.GetArmyTplt(q.fightInfo.Id).consume)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        });
        count = resMsg.lPlayer.armyList.Count;
        for (int n = 0; n < count; n++)
        {
            GameManager.fightArmyDic.Add(resMsg.lPlayer.armyList[n].fightInfo.uId, GetArmyAttribute(resMsg.lPlayer.armyList[n]));

            // fightArmyUidList keeps the army x and y unscaled, unlike the hero positions above.
            LadderArmyInfo info = new LadderArmyInfo();
            info.x = resMsg.lPlayer.armyList[n].x;
            info.y = resMsg.lPlayer.armyList[n].y;
            info.uid = resMsg.lPlayer.armyList[n].fightInfo.uId;
            info.id = resMsg.lPlayer.armyList[n].fightInfo.Id;
            GameManager.fightArmyUidList.Add(info);
            info = null;
        }
        // The opponent is always the right side in this flow.
        GameManager.other = 1;
        GameManager.enemyuInfo.name = resMsg.rPlayer.playerName;
        GameManager.enemyuInfo.fightCapacity = resMsg.rPlayer.fightPower;
        // Opponent off-field skills are sorted by site and copied without heroId.
        GameManager.ladderOtcSkillList.Clear();
        resMsg.rPlayer.otcSkillList.Sort((SkillInfoMsg p, SkillInfoMsg q) =>
        {
            if (p.site < q.site)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        });
        count = resMsg.rPlayer.otcSkillList.Count;
        for (int n = 0; n < count; n++)
        {
            GameManager.ladderOtcSkillList.Add(new OtcSkillInfo()
            {
                skillId = resMsg.rPlayer.otcSkillList[n].skillId,
                site = resMsg.rPlayer.otcSkillList[n].site,
                initSkillId = resMsg.rPlayer.otcSkillList[n].initSkillId,
            });
        }
        GameManager.ladderFightHeroDic.Clear();
        index = 0;
        count = resMsg.rPlayer.heroList.Count;
        for (int n = 0; n < count; n++)
        {
            GameManager.ladderFightHeroDic.Add(resMsg.rPlayer.heroList[n].fightInfo.uId, GetHeroAttribute(resMsg.rPlayer.heroList[n].fightInfo));
            // Opponent hero spawn points fill rightPos from index 0, with the same 0.001 scaling
            // as the left side.
            GameManager.rightPos[index] = new UnityEngine.Vector3(resMsg.rPlayer.heroList[n].x * 0.001f, 0, resMsg.rPlayer.heroList[n].y * 0.001f);
            index++;
        }
        GameManager.ladderFightArmyDic.Clear();
        GameManager.LadderFightArmyUidList.Clear();
        resMsg.rPlayer.armyList.Sort((ArmyFightInfoMsg p, ArmyFightInfoMsg q) =>
        {
            if (XMLManager.GetArmyTplt(p.fightInfo.Id).consume < XMLManager.GetArmyTplt(q.fightInfo.Id).consume)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        });
        count = resMsg.rPlayer.armyList.Count;
        for (int n = 0; n < count; n++)
        {
            // The opponent's army dictionary and uid list are filled in template consume order,
            // mirroring the local side.
            GameManager.ladderFightArmyDic.Add(resMsg.rPlayer.armyList[n].fightInfo.uId, GetArmyAttribute(resMsg.rPlayer.armyList[n]));

            LadderArmyInfo info = new LadderArmyInfo();
            info.x = resMsg.rPlayer.armyList[n].x;
            info.y = resMsg.rPlayer.armyList[n].y;
            info.uid = resMsg.rPlayer.armyList[n].fightInfo.uId;
            info.id = resMsg.rPlayer.armyList[n].fightInfo.Id;
            GameManager.LadderFightArmyUidList.Add(info);
            info = null;
        }
        // The instance id is fixed at 101 for every new-ladder battle.
        GameManager.instrance.instanceId = 101;

        GameManager.instrance.instanceType = InstanceType.instance_newLadder;
        GameManager.instrance.JumpScene(GameState.Loading);
        // BeginBattle reads the instance type and id just assigned, so those assignments must come
        // first.
        TalkingDataManager.instance.BeginBattle(GameManager.instrance.instanceType, GameManager.instrance.instanceId);
        TalkingDataManager.instance.CustomEvent("新天梯_ladder", new string[] { "Arena#" + GameManager.instrance.instanceId });
        GameManager.instrance.WaitServier(false);
        resMsg = null;
        m = null;
    }

    /// <summary>
    /// 接收天梯战斗结算消息
    /// </summary>
    /// <param name="ser"></param>
    /// <param name="m"></param>
    void OnReceiveLadderResSettleBattle(RuntimeTypeModel ser, MemoryStream m)
    {
        // Shows the new-ladder result. Inside a battle, where BattleControl.instrance exists, the
        // message is handed to NewLadderBattleOver. Otherwise a UI_BattleNewLadderResult object is
        // taken from PoolManager, parented under the current panel on the UI layer, and given the
        // score and rank.
        resSettleBattleMsg resMsg = new resSettleBattleMsg();
        ser.Deserialize(m, resMsg);

        if (null != BattleControl.instrance)
        {
            BattleControl.instrance.NewLadderBattleOver(resMsg);
        }
        else
        {
            GameObject rankUp = PoolManager.instrance.GetResource("UI_BattleNewLadderResult", UIManager.instance.m_lastPanel.transform, LayerMask.NameToLayer("UI"));
            rankUp.GetComponent<BattleNewLadderResult>().SetRsult(resMsg.score, resMsg.rank);
        }
        GameManager.instrance.WaitServier(false);
        resMsg = null;
        m = null;
        Debugger.Log("天梯结算", "#00f0ff");
    }

    /// <summary>
    /// 接收对手列表
    /// </summary>
    /// <param name="ser"></param>
    /// <param name="m"></param>
    void OnReceiveLadderEnemyMsg(RuntimeTypeModel ser, MemoryStream m)
    {
        // When isNull is 1 the page is not refreshed; a floating text from content template 6244
        // is shown instead. Any other value refreshes page index 1 of the current View with the
        // whole message.
        resEnemyInfosMsg resMsg = new resEnemyInfosMsg();
        ser.Deserialize(m, resMsg);
        if (resMsg.isNull == 1)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(6244));//对手为空
        }
        else
        {
            UIManager.instance.m_lastPanel.GetComponent<View>().RefreshPage(1, resMsg);
        }
        GameManager.instrance.WaitServier(false);
        resMsg = null;
        m = null;
    }

    /// <summary>
    ///接收挑战记录
    /// </summary>
    /// <param name="ser"></param>
    /// <param name="m"></param>
    void OnReceiveLadderChallegeLogs(RuntimeTypeModel ser, MemoryStream m)
    {
        // Same pattern as the opponent list: isNull 1 shows template 6245 as floating text, and
        // any other value refreshes page index 3 with the message.
        resChallengeLogMsg resMsg = new resChallengeLogMsg();
        ser.Deserialize(m, resMsg);
        if (resMsg.isNull == 1)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(6245));//挑战记录为空
        }
        else
        {
            UIManager.instance.m_lastPanel.GetComponent<View>().RefreshPage(3, resMsg);
        }

        GameManager.instrance.WaitServier(false);
        resMsg = null;
        m = null;
    }

    /// <summary>
    /// 购买天梯挑战次数
    /// </summary>
    /// <param name="ser"></param>
    /// <param name="m"></param>
    void OnReceiveLadderChallegePoint(RuntimeTypeModel ser, MemoryStream m)
    {
        // Only curPoint is passed on, as page index 0 of the current View.
        resBuyChallengePointMsg resMsg = new resBuyChallengePointMsg();
        ser.Deserialize<resBuyChallengePointMsg>(m, resMsg);

        UIManager.instance.m_lastPanel.GetComponent<View>().RefreshPage(0, resMsg.curPoint);

        GameManager.instrance.WaitServier(false);
        resMsg = null;
        m = null;
    }

    void OnReceiveCallReplication(RuntimeTypeModel ser, MemoryStream m)
    {
        // Plays a replication call on the caster and caches the replicated heroes. The caster is
        // searched among BattleManager.heros when IsMySite matches and among enemys otherwise. The
        // first controller whose uId equals atcId calls CallReplication(skillId); if none matches,
        // no call is made. After that, replicationInfo[atcId] holds exactly the heroes in this
        // message.
        resCallReplicationMsg resMsg = new resCallReplicationMsg();
        ser.Deserialize(m, resMsg);
        if (GameManager.instrance.TypeTour())
        {
            GameManager.arenaData.ChangeAction(resMsg);
        }
        Debugger.Log(string.Format("天梯 召唤{0}小兵", resMsg.playerId), "#00f0ff");
        if (GameManager.instrance.IsMySite(resMsg.playerId, resMsg.siteId))
        {
            int controllersCount = BattleManager.instrance.heros.Count;
            for (int i = 0; i < controllersCount; ++i)
            {
                if (BattleManager.instrance.heros[i].GetComponent<Status>().statusCal.uId == resMsg.atcId)
                {
                    BattleManager.instrance.heros[i].GetComponent<HeroController>().CallReplication(resMsg.skillId);
                    break;
                }
            }
        }
        else
        {
            int controllersCount = BattleManager.instrance.enemys.Count;
            for (int i = 0; i < controllersCount; ++i)
            {
                if (BattleManager.instrance.enemys[i].GetComponent<Status>().statusCal.uId == resMsg.atcId)
                {
                    BattleManager.instrance.enemys[i].GetComponent<HeroController>().CallReplication(resMsg.skillId);
                    break;
                }
            }
        }
        // The first call for an atcId creates the list. Later calls clear it and refill it, so
        // stale heroes from an earlier replication never remain. Coordinates are copied unscaled,
        // and stats go through GetSingleFightInfo.
        if (!BattleManager.instrance.replicationInfo.ContainsKey(resMsg.atcId))
        {
            List<BattleHeroFightInfo> heroList = new List<BattleHeroFightInfo>();
            int heroInfoCount = resMsg.heroInfoList.Count;
            for (int i = 0; i < heroInfoCount; ++i)
            {
                BattleHeroFightInfo info = new BattleHeroFightInfo();
                info.x = resMsg.heroInfoList[i].x;
                info.y = resMsg.heroInfoList[i].y;
                info.nowHp = resMsg.heroInfoList[i].nowHp;
                info.uId = resMsg.heroInfoList[i].uId;
                info.baseId = resMsg.heroInfoList[i].baseId;
                info.increase = resMsg.heroInfoList[i].increase;
                info.combatPower = resMsg.heroInfoList[i].combatPower;
                info.fightInfo = GetSingleFightInfo(resMsg.heroInfoList[i].fightInfo);
                heroList.Add(info);
                info = null;
            }
            BattleManager.instrance.replicationInfo.Add(resMsg.atcId, heroList);
        }
        else
        {
            BattleManager.instrance.replicationInfo[resMsg.atcId].Clear();
            int heroInfoCount = resMsg.heroInfoList.Count;
            for (int i = 0; i < heroInfoCount; ++i)
            {
                BattleHeroFightInfo info = new BattleHeroFightInfo();
                info.x = resMsg.heroInfoList[i].x;
                info.y = resMsg.heroInfoList[i].y;
                info.nowHp = resMsg.heroInfoList[i].nowHp;
                info.uId = resMsg.heroInfoList[i].uId;
                info.baseId = resMsg.heroInfoList[i].baseId;
                info.increase = resMsg.heroInfoList[i].increase;
                info.combatPower = resMsg.heroInfoList[i].combatPower;
                info.fightInfo = GetSingleFightInfo(resMsg.heroInfoList[i].fightInfo);
                BattleManager.instrance.replicationInfo[resMsg.atcId].Add(info);
                info = null;
            }
        }
        GameManager.instrance.WaitServier(false);
        resMsg = null;
        m = null;
    }

    /// <summary>
    /// Rebuilds a ladder battle after reconnecting. It assigns sides the same way as
    /// OnReceiveEnterLadderInstance, with IsMySite routing each player to the local or opponent
    /// tables. Unlike the entry handler, it always sets instance_ladder, sets m_isPvpConnectAgain,
    /// and jumps straight into the ladder scene without the instanceType check or the loading
    /// scene.
    /// </summary>
    void OnReceiveLadderReline(RuntimeTypeModel ser, MemoryStream m)
    {
        // Spawn lists are emptied before SetMySelfLadderInfo appends positions, so the reconnect
        // does not stack onto old points.
        GameManager.mLaddderLeftPos.Clear();
        GameManager.mLaddderRightPos.Clear();
        Debugger.Log("天梯重新进入战场", "#00f0ff");
        ResEnterLadderInstanceMsg instanceMsg = new ResEnterLadderInstanceMsg();
        ser.Deserialize<ResEnterLadderInstanceMsg>(m, instanceMsg);
        int playerId = 0;
        int site = 0;

        GameManager.instrance.instanceId = instanceMsg.instanceId;
        if (GameManager.instrance.IsMySite(instanceMsg.lPlayer.playerId, instanceMsg.lPlayer.siteId))
        {
            SetMySelfLadderInfo(GameManager.fightHeroDic, instanceMsg.lPlayer, 0, true);
            //战斗中每个site是从0到7
            GameManager.otcSkillList.Clear();
            instanceMsg.lPlayer.otcSkillList.Sort((SkillInfoMsg p, SkillInfoMsg q) =>
            {
                if (p.site < q.site)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            });
            int count = instanceMsg.lPlayer.otcSkillList.Count;
            for (int n = 0; n < count; n++)
            {
                GameManager.otcSkillList.Add(new OtcSkillInfo()
                {
                    skillId = instanceMsg.lPlayer.otcSkillList[n].skillId,
                    site = instanceMsg.lPlayer.otcSkillList[n].site,
                    initSkillId = instanceMsg.lPlayer.otcSkillList[n].initSkillId,
                    heroId = instanceMsg.lPlayer.otcSkillList[n].heroId
                });
            }
        }
        else
        {
            SetMySelfLadderInfo(GameManager.ladderFightHeroDic, instanceMsg.lPlayer, 0, false);
            // The opponent's ids feed GameManager.ladderInfo below. If both sides fail IsMySite,
            // the right side's ids are the ones kept.
            playerId = instanceMsg.lPlayer.playerId;
            site = instanceMsg.lPlayer.siteId;
            GameManager.ladderOtcSkillList.Clear();
            instanceMsg.lPlayer.otcSkillList.Sort((SkillInfoMsg p, SkillInfoMsg q) =>
            {
                if (p.site < q.site)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            });
            int count = instanceMsg.lPlayer.otcSkillList.Count;
            for (int n = 0; n < count; n++)
            {
                GameManager.ladderOtcSkillList.Add(new OtcSkillInfo()
                {
                    skillId = instanceMsg.lPlayer.otcSkillList[n].skillId,
                    site = instanceMsg.lPlayer.otcSkillList[n].site,
                    initSkillId = instanceMsg.lPlayer.otcSkillList[n].initSkillId,
                });
            }
        }
        // Checked independently of the left side. If both players match IsMySite, the right
        // player's data replaces the left player's in the local tables.
        if (GameManager.instrance.IsMySite(instanceMsg.rPlayer.playerId, instanceMsg.rPlayer.siteId))
        {
            SetMySelfLadderInfo(GameManager.fightHeroDic, instanceMsg.rPlayer, 1, true);
            GameManager.otcSkillList.Clear();
            instanceMsg.rPlayer.otcSkillList.Sort((SkillInfoMsg p, SkillInfoMsg q) =>
            {
                if (p.site < q.site)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            });
            int count = instanceMsg.rPlayer.otcSkillList.Count;
            for (int n = 0; n < count; n++)
            {
                GameManager.otcSkillList.Add(new OtcSkillInfo()
                {
                    skillId = instanceMsg.rPlayer.otcSkillList[n].skillId,
                    site = instanceMsg.rPlayer.otcSkillList[n].site,
                    initSkillId = instanceMsg.rPlayer.otcSkillList[n].initSkillId,
                    heroId = instanceMsg.rPlayer.otcSkillList[n].heroId
                });
            }
        }
        else
        {
            SetMySelfLadderInfo(GameManager.ladderFightHeroDic, instanceMsg.rPlayer, 1, false);
            playerId = instanceMsg.rPlayer.playerId;
            site = instanceMsg.rPlayer.siteId;
            GameManager.ladderOtcSkillList.Clear();
            instanceMsg.rPlayer.otcSkillList.Sort((SkillInfoMsg p, SkillInfoMsg q) =>
            {
                if (p.site < q.site)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            });
            int count = instanceMsg.rPlayer.otcSkillList.Count;
            for (int n = 0; n < count; n++)
            {
                GameManager.ladderOtcSkillList.Add(new OtcSkillInfo()
                {
                    skillId = instanceMsg.rPlayer.otcSkillList[n].skillId,
                    site = instanceMsg.rPlayer.otcSkillList[n].site,
                    initSkillId = instanceMsg.rPlayer.otcSkillList[n].initSkillId,
                });
            }
        }

        // Built from the opponent ids gathered above, or 0 and 0 when no side was treated as the
        // opponent.
        GameManager.ladderInfo = GetLadderPlayerInfo(playerId, site);

        GameManager.instrance.instanceType = InstanceType.instance_ladder;
        GameManager.instrance.m_isPvpConnectAgain = true;
        GameManager.instrance.JumpScene(GameState.Ladder);
        GameManager.instrance.WaitServier(false);
        instanceMsg = null;
        m = null;
    }

    /// <summary>
    /// Handles the opponent leaving. battleType 0 sets quitType 1 and battleType 1 sets quitType 2;
    /// any other value leaves quitType unchanged. A non-zero quitType makes OnReceiveLadderSettle
    /// ignore later settlements. All game delegates are cleared before the client goes to the
    /// loading scene with switchId set to Ladder.
    /// </summary>
    void OnReceivePlayerQuit(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("返回加载中敌方退出", "#00f0ff");
        resQuitBattleMsg ladderInfoMsg = new resQuitBattleMsg();
        ser.Deserialize<resQuitBattleMsg>(m, ladderInfoMsg);
        if (ladderInfoMsg.battleType == 0)
        {
            GameManager.instrance.quitType = 1;
        }
        else if (ladderInfoMsg.battleType == 1)
        {
            GameManager.instrance.quitType = 2;
        }
        // Delegates are cleared before the scene jump, so battle callbacks registered through
        // MyBattleTool no longer fire while loading.
        MyBattleTool.ClearAllGameDelegate();
        GameManager.instrance.switchId = SwitchView.Ladder;
        GameManager.instrance.JumpScene(GameState.Loading);

        GameManager.instrance.WaitServier(false);
        ladderInfoMsg = null;
        m = null;
    }

    /// <summary>
    /// Reacts to the server rejecting an attack, based on errorType. Types 1 and 3 only log. Type 2
    /// marks the first model carrying the attacker uid as dead. Types 4 and 5 act only on uids in
    /// fightHeroDic: 4 calls LadderReset(true) on the first matching hero, and 5 calls
    /// LadderReset(false) on every matching hero. Types 6 and 7 set LadderResult.result to 3 or 4
    /// and run CheckOver(false). Any other value only logs.
    /// </summary>
    void OnReceiveWrongAttack(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("战斗中返回错误请求", "#00f0ff");
        ResLadderAttackErrorMsg errorMsg = new ResLadderAttackErrorMsg();
        ser.Deserialize<ResLadderAttackErrorMsg>(m, errorMsg);
        // Only the first defender id goes into the log, or 0 when defId is empty.
        string errorMessage = errorMsg.atcId + " attack " + ((errorMsg.defId.Count > 0) ? errorMsg.defId[0] : 0) + "   fail attack by  " + errorMsg.atcType + " errorType " + errorMsg.errorType;
        Debug.LogWarning("攻击错误  " + errorMessage);
        switch (errorMsg.errorType)
        {
            case 1://冷却时间未到
                break;
            case 2://死亡
                // Scans allModels and stops at the first model whose uId equals atcId. Setting
                // isDeath does not play a death; it only flags the Controller.
                int controllersCount = BattleManager.instrance.allModels.Count;
                for (int i = 0; i < controllersCount; ++i)
                {
                    if (BattleManager.instrance.allModels[i].GetComponent<Status>().statusCal.uId == errorMsg.atcId)
                    {
                        BattleManager.instrance.allModels[i].GetComponent<Controller>().isDeath = true;
                        break;
                    }
                }
                break;
            case 3://超出攻击距离
                break;
            case 4://卡住了  出现在基地 
                // The fightHeroDic check limits the reset to uids in the local hero table. Enemy
                // uids with this error are ignored.
                if (GameManager.fightHeroDic.ContainsKey(errorMsg.atcId))
                {
                    int heroCount = BattleManager.instrance.heros.Count;
                    for (int i = 0; i < heroCount; ++i)
                    {
                        // Heroes without a Controller component are skipped before their uId is
                        // compared.
                        if (null != BattleManager.instrance.heros[i].GetComponent<Controller>() && BattleManager.instrance.heros[i].GetComponent<Status>().statusCal.uId == errorMsg.atcId)
                        {
                            BattleManager.instrance.heros[i].GetComponent<Controller>().LadderReset(true);
                            DebugTool.Log(string.Format("{0}  reset idle", BattleManager.instrance.heros[i].name));
                            break;
                        }
                    }
                }
                break;
            case 5:
                if (GameManager.fightHeroDic.ContainsKey(errorMsg.atcId))
                {
                    int heroCount = BattleManager.instrance.heros.Count;
                    for (int i = 0; i < heroCount; ++i)
                    {
                        if (BattleManager.instrance.heros[i].GetComponent<Status>().statusCal.uId == errorMsg.atcId)
                        {
                            BattleManager.instrance.heros[i].GetComponent<Controller>().LadderReset(false);
                            DebugTool.Log(string.Format("{0}  reset idle", BattleManager.instrance.heros[i].name));
                        }
                    }
                }
                break;
            case 6://我败
                // 3 and 4 are the result codes stored for a local defeat and an enemy defeat.
                // CheckOver(false) then runs with that result in place.
                BattleManager.LadderResult.result = 3;
                BattleManager.instrance.CheckOver(false);
                break;
            case 7://敌败
                BattleManager.LadderResult.result = 4;
                BattleManager.instrance.CheckOver(false);
                break;
        }
        GameManager.instrance.WaitServier(false);
        errorMsg = null;
        m = null;
    }

    /// <summary>
    /// Applies a death caused by a buff. IsMySite picks the list to search, heros or enemys. Every
    /// controller on that side whose uId equals modelUid gets SyncDeath(rebirthHp), and objects
    /// without a Controller component are skipped.
    /// </summary>
    void OnReceiveBuffDeath(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("战斗中返回Buff死亡单位", "#00f0ff");
        ResBuffDeathMsg deathMsg = new ResBuffDeathMsg();
        ser.Deserialize<ResBuffDeathMsg>(m, deathMsg);
        if (GameManager.instrance.IsMySite(deathMsg.modelPlayerId, deathMsg.siteId))
        {
            int herosCount = BattleManager.instrance.heros.Count;
            for (int i = 0; i < herosCount; ++i)
            {
                Controller oneController = BattleManager.instrance.heros[i].GetComponent<Controller>();
                if (oneController != null && oneController.status.statusCal.uId == deathMsg.modelUid)
                {
                    oneController.SyncDeath(deathMsg.rebirthHp);
                }
            }
        }
        else
        {
            int enemysCount = BattleManager.instrance.enemys.Count;
            for (int i = 0; i < enemysCount; ++i)
            {
                Controller oneController = BattleManager.instrance.enemys[i].GetComponent<Controller>();
                if (oneController != null && oneController.status.statusCal.uId == deathMsg.modelUid)
                {
                    oneController.SyncDeath(deathMsg.rebirthHp);
                }
            }
        }
        GameManager.instrance.WaitServier(false);
        deathMsg = null;
        m = null;
    }

    /// <summary>
    /// 天梯场外技能BUFF伤害
    /// </summary>
    /// <param name="ser"></param>
    /// <param name="m"></param>
    void OnReceiveSkillHurt(RuntimeTypeModel ser, MemoryStream m)
    {
        // Reads the same ResBuffDeathMsg layout as OnReceiveBuffDeath and applies it the same way,
        // calling SyncDeath(rebirthHp) on each matching controller of the chosen side.
        Debugger.Log("天梯场外技能BUFF伤害", "#00f0ff");
        ResBuffDeathMsg msg = new ResBuffDeathMsg();
        ser.Deserialize<ResBuffDeathMsg>(m, msg);
        if (GameManager.instrance.IsMySite(msg.modelPlayerId, msg.siteId))
        {
            int herosCount = BattleManager.instrance.heros.Count;
            for (int i = 0; i < herosCount; ++i)
            {
                Controller oneController = BattleManager.instrance.heros[i].GetComponent<Controller>();
                if (oneController != null && oneController.status.statusCal.uId == msg.modelUid)
                {
                    oneController.SyncDeath(msg.rebirthHp);
                }
            }
        }
        else
        {
            int enemysCount = BattleManager.instrance.enemys.Count;
            for (int i = 0; i < enemysCount; ++i)
            {
                Controller oneController = BattleManager.instrance.enemys[i].GetComponent<Controller>();
                if (oneController != null && oneController.status.statusCal.uId == msg.modelUid)
                {
                    oneController.SyncDeath(msg.rebirthHp);
                }
            }
        }
        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    /// <summary>
    /// Reconciles local units with the server's state list, switching on syncCount parity. An even
    /// count updates life values and collects ids the client lacks, then asks for them through
    /// TcpSend.RequestLackObjInfo. An odd count works the other way: local units missing from the
    /// list are killed, and missing walls are recycled and removed. For example, syncCount 6 runs
    /// the update-and-request pass and 7 runs the removal pass. No WaitServier(false) call follows.
    /// </summary>
    void OnReceiveSyncFightState(RuntimeTypeModel ser, MemoryStream m)
    {
        FightObjectStateMsg playerFightObject = new FightObjectStateMsg();
        ser.Deserialize<FightObjectStateMsg>(m, playerFightObject);

        int syncCount = playerFightObject.syncCount;
        if (syncCount % 2 == 0)
        {
            List<PlayerFightObjectInfoIdMsg> lostList = new List<PlayerFightObjectInfoIdMsg>();
            int playerInfoCount = playerFightObject.playerFightObjectState.Count;
            for (int i = 0; i < playerInfoCount; ++i)
            {
                bool foundHero = false;
                // Non-wall entries are matched against every model in allModels without breaking,
                // so every controller with that uId receives the life value.
                if (playerFightObject.playerFightObjectState[i].modelType != (int)FightModelType.Wall)
                {
                    int controllersCount = BattleManager.instrance.allModels.Count;
                    for (int j = 0; j < controllersCount; ++j)
                    {
                        // Each model in allModels is assumed to carry a Controller component; the
                        // result is dereferenced without a null check.
                        Controller controller = BattleManager.instrance.allModels[j].GetComponent<Controller>();
                        if (playerFightObject.playerFightObjectState[i].actIds == controller.status.statusCal.uId)
                        {
                            controller.status.statusCal.life = playerFightObject.playerFightObjectState[i].life;
                            foundHero = true;
                        }
                        controller = null;
                    }
                    if (!foundHero)
                    {
                        AddLostHero(playerFightObject.playerFightObjectState[i], ref lostList);
                    }
                }
                else
                {
                    // A wall is looked up in myWallModels first, and in otherWallModels only if it
                    // was not found. A wall missing from both lists is reported as lost, the same
                    // way as a unit.
                    int wallCount = BattleManager.instrance.myWallModels.Count;
                    for (int j = 0; j < wallCount; ++j)
                    {
                        AttackTarget at = BattleManager.instrance.myWallModels[j].GetComponent<AttackTarget>();
                        if (at.wallUId == playerFightObject.playerFightObjectState[i].actIds)
                        {
                            foundHero = true;
                            at.m_wallHp = playerFightObject.playerFightObjectState[i].life;
                            break;
                        }
                        at = null;
                    }
                    if (!foundHero)
                    {
                        wallCount = BattleManager.instrance.otherWallModels.Count;
                        for (int j = 0; j < wallCount; ++j)
                        {
                            AttackTarget at = BattleManager.instrance.otherWallModels[j].GetComponent<AttackTarget>();
                            if (at.wallUId == playerFightObject.playerFightObjectState[i].actIds)
                            {
                                foundHero = true;
                                at.m_wallHp = playerFightObject.playerFightObjectState[i].life;
                                break;
                            }
                            at = null;
                        }
                    }
                    if (!foundHero)
                    {
                        AddLostHero(playerFightObject.playerFightObjectState[i], ref lostList);
                    }
                }
            }
            // The request goes out only when something is missing. The list is grouped per player
            // by AddLostHero.
            if (lostList.Count > 0)
            {
                TcpSend.RequestLackObjInfo(lostList);
            }
            lostList.Clear();
        }
        else
        {
            // Odd pass: the loop is driven by the local models, and the server entries are
            // searched for each one.
            int playerInfoCount = playerFightObject.playerFightObjectState.Count;
            for (int j = 0; j < BattleManager.instrance.allModels.Count; ++j)
            {
                Controller controller = BattleManager.instrance.allModels[j].GetComponent<Controller>();
                bool foundHero = false;
                for (int k = 0; k < playerInfoCount; ++k)
                {
                    if (controller.status.statusCal.uId == playerFightObject.playerFightObjectState[k].actIds)
                    {
                        controller.status.statusCal.life = playerFightObject.playerFightObjectState[k].life;
                        foundHero = true;
                        break;
                    }
                }
                // A unit missing from the server list that still has life is killed. Idle or
                // running units have their delegates cancelled, life set to 0 and Death played;
                // units in any other state go through DeathBySync. Units already at 0 life are
                // left alone.
                if (!foundHero && controller.status.statusCal.life != 0)
                {
                    if (controller.state == RState.idle || controller.state == RState.run)
                    {
                        controller.CancelDelegate();
                        controller.status.statusCal.life = 0;
                        controller.Death();
                    }
                    else
                    {
                        controller.DeathBySync();
                    }
                }
                controller = null;
            }
            // RemoveAt shifts later walls down, so j is decremented to revisit the same index. For
            // example, removing index 2 of 5 makes the old index 3 the new index 2. The bound
            // re-reads Count each pass, so it follows the shrinking list.
            for (int j = 0; j < BattleManager.instrance.myWallModels.Count; ++j)
            {
                bool foundHero = false;
                AttackTarget at = BattleManager.instrance.myWallModels[j].GetComponent<AttackTarget>();
                for (int k = 0; k < playerInfoCount; ++k)
                {
                    // Only Wall-type entries can keep a wall alive, so a unit that shares a wall's
                    // uid does not count.
                    if (playerFightObject.playerFightObjectState[k].modelType == (int)FightModelType.Wall && at.wallUId == playerFightObject.playerFightObjectState[k].actIds)
                    {
                        at.m_wallHp = playerFightObject.playerFightObjectState[k].life;
                        foundHero = true;
                        break;
                    }
                }
                if (!foundHero)
                {
                    // Missing walls go back to the pool, with false as the second argument, before
                    // leaving the list.
                    PoolManager.instrance.RecycleResource(BattleManager.instrance.myWallModels[j], false);
                    BattleManager.instrance.myWallModels.RemoveAt(j);
                    --j;
                }
                at = null;
            }
            for (int j = 0; j < BattleManager.instrance.otherWallModels.Count; ++j)
            {
                bool foundHero = false;
                AttackTarget at = BattleManager.instrance.otherWallModels[j].GetComponent<AttackTarget>();
                for (int k = 0; k < playerInfoCount; ++k)
                {
                    if (playerFightObject.playerFightObjectState[k].modelType == (int)FightModelType.Wall && at.wallUId == playerFightObject.playerFightObjectState[k].actIds)
                    {
                        at.m_wallHp = playerFightObject.playerFightObjectState[k].life;
                        foundHero = true;
                        break;
                    }
                }
                if (!foundHero)
                {
                    PoolManager.instrance.RecycleResource(BattleManager.instrance.otherWallModels[j], false);
                    BattleManager.instrance.otherWallModels.RemoveAt(j);
                    --j;
                }
                at = null;
            }
        }
        playerFightObject = null;
        m = null;
    }

    /// <summary>
    /// Passes objects from the server's object-info reply to BattleManager.SyncLackModel, in three
    /// groups: player heroes, armies and walls. Each object is copied into a BattleHeroFightInfo
    /// and a SyncPlayerDetailInfo and passed along with its attributes and whether it belongs to
    /// the local side. Hero and army objects are skipped when their playerDetail at the same index
    /// is absent or null. Walls always use type 4 and read playerDetail at the same index directly.
    /// </summary>
    void OnReceiveObjectInfo(RuntimeTypeModel ser, MemoryStream m)
    {
        ResPlayerFightObjectInfoMsg playerFightObject = new ResPlayerFightObjectInfoMsg();
        ser.Deserialize<ResPlayerFightObjectInfoMsg>(m, playerFightObject);
        int infoCount = playerFightObject.playerFightObjectInfo.Count;
        for (int i = 0; i < infoCount; ++i)
        {
            // The side is decided once per player entry and applies to all of that entry's
            // objects.
            bool isMySite = GameManager.instrance.IsMySite(playerFightObject.playerFightObjectInfo[i].playerId, playerFightObject.playerFightObjectInfo[i].siteId);
            // One info object and one detail object are created per player entry and refilled for
            // each object before the SyncLackModel call.
            BattleHeroFightInfo info = new BattleHeroFightInfo();
            SyncPlayerDetailInfo playerDetail = new SyncPlayerDetailInfo();
            for (int j = 0; j < playerFightObject.playerFightObjectInfo[i].fightObjectInfo.Count; ++j)
            {
                // The j-th object pairs with the j-th playerDetail. When the detail list is
                // shorter or holds null at that index, the object is skipped.
                if (playerFightObject.playerFightObjectInfo[i].playerDetail.Count > j && playerFightObject.playerFightObjectInfo[i].playerDetail[j] != null)
                {

                }
                else
                {
                    continue;
                }
                playerDetail.type = playerFightObject.playerFightObjectInfo[i].playerDetail[j].type;
                playerDetail.leftTime = playerFightObject.playerFightObjectInfo[i].playerDetail[j].leftTime;

                info.x = playerFightObject.playerFightObjectInfo[i].fightObjectInfo[j].x;
                info.y = playerFightObject.playerFightObjectInfo[i].fightObjectInfo[j].y;
                info.nowHp = playerFightObject.playerFightObjectInfo[i].fightObjectInfo[j].nowHp;
                info.uId = playerFightObject.playerFightObjectInfo[i].fightObjectInfo[j].uId;
                info.baseId = playerFightObject.playerFightObjectInfo[i].fightObjectInfo[j].baseId;
                info.increase = playerFightObject.playerFightObjectInfo[i].fightObjectInfo[j].increase;
                info.combatPower = playerFightObject.playerFightObjectInfo[i].fightObjectInfo[j].combatPower;
                info.fightInfo = GetSingleFightInfo(playerFightObject.playerFightObjectInfo[i].fightObjectInfo[j].fightInfo);
                BattleManager.instrance.SyncLackModel(info, playerDetail, GetHeroAttribute(playerFightObject.playerFightObjectInfo[i].fightObjectInfo[j].fightInfo), isMySite);
            }
            playerDetail = null;
            info = null;
        }
        infoCount = playerFightObject.armyFightObjectInfo.Count;
        for (int i = 0; i < infoCount; ++i)
        {
            bool isMySite = GameManager.instrance.IsMySite(playerFightObject.armyFightObjectInfo[i].playerId, playerFightObject.armyFightObjectInfo[i].siteId);
            BattleHeroFightInfo info = new BattleHeroFightInfo();

            SyncPlayerDetailInfo playerDetail = new SyncPlayerDetailInfo();
            for (int j = 0; j < playerFightObject.armyFightObjectInfo[i].fightObjectInfo.Count; ++j)
            {
                // Armies follow the same pairing rule as heroes, but fill playerDetail after the
                // fight info instead of before.
                if (playerFightObject.armyFightObjectInfo[i].playerDetail.Count > j && playerFightObject.armyFightObjectInfo[i].playerDetail[j] != null)
                {
                }
                else
                {
                    continue;
                }
                info.x = playerFightObject.armyFightObjectInfo[i].fightObjectInfo[j].x;
                info.y = playerFightObject.armyFightObjectInfo[i].fightObjectInfo[j].y;
                info.nowHp = playerFightObject.armyFightObjectInfo[i].fightObjectInfo[j].nowHp;
                info.uId = playerFightObject.armyFightObjectInfo[i].fightObjectInfo[j].uId;
                info.baseId = playerFightObject.armyFightObjectInfo[i].fightObjectInfo[j].baseId;
                info.increase = playerFightObject.armyFightObjectInfo[i].fightObjectInfo[j].increase;
                info.combatPower = playerFightObject.armyFightObjectInfo[i].fightObjectInfo[j].combatPower;
                info.fightInfo = GetSingleFightInfo(playerFightObject.armyFightObjectInfo[i].fightObjectInfo[j].fightInfo);
                playerDetail.type = playerFightObject.armyFightObjectInfo[i].playerDetail[j].type;
                playerDetail.leftTime = playerFightObject.armyFightObjectInfo[i].playerDetail[j].leftTime;
                BattleManager.instrance.SyncLackModel(info, playerDetail, GetHeroAttribute(playerFightObject.armyFightObjectInfo[i].fightObjectInfo[j].fightInfo), isMySite);
            }
            playerDetail = null;
            info = null;
        }
        infoCount = playerFightObject.wallFightObjectInfo.Count;
        for (int i = 0; i < infoCount; ++i)
        {
            // Walls have no skip check: each wall object reads playerDetail[j], and its type is
            // forced to 4.
            bool isMySite = GameManager.instrance.IsMySite(playerFightObject.wallFightObjectInfo[i].playerId, playerFightObject.wallFightObjectInfo[i].siteId);
            BattleHeroFightInfo info = new BattleHeroFightInfo();

            SyncPlayerDetailInfo playerDetail = new SyncPlayerDetailInfo();
            for (int j = 0; j < playerFightObject.wallFightObjectInfo[i].fightObjectInfo.Count; ++j)
            {
                info.x = playerFightObject.wallFightObjectInfo[i].fightObjectInfo[j].x;
                info.y = playerFightObject.wallFightObjectInfo[i].fightObjectInfo[j].y;
                info.nowHp = playerFightObject.wallFightObjectInfo[i].fightObjectInfo[j].nowHp;
                info.uId = playerFightObject.wallFightObjectInfo[i].fightObjectInfo[j].uId;
                info.baseId = playerFightObject.wallFightObjectInfo[i].fightObjectInfo[j].baseId;
                info.increase = playerFightObject.wallFightObjectInfo[i].fightObjectInfo[j].increase;
                info.combatPower = playerFightObject.wallFightObjectInfo[i].fightObjectInfo[j].combatPower;
                info.fightInfo = GetSingleFightInfo(playerFightObject.wallFightObjectInfo[i].fightObjectInfo[j].fightInfo);
                playerDetail.type = 4;
                playerDetail.leftTime = playerFightObject.wallFightObjectInfo[i].playerDetail[j].leftTime;
                BattleManager.instrance.SyncLackModel(info, playerDetail, GetHeroAttribute(playerFightObject.wallFightObjectInfo[i].fightObjectInfo[j].fightInfo), isMySite);
            }
            playerDetail = null;
            info = null;
        }
        playerFightObject = null;
        m = null;
    }

    /// <summary>
    /// Groups missing object ids by player for the lack-info request. The first id for a playerId
    /// creates a PlayerFightObjectInfoIdMsg with that entry's siteId and playerId; later ids for
    /// the same playerId are appended to its actIds. Example: entries (p1,a), (p2,b), (p1,c) yield
    /// [p1:[a,c], p2:[b]]. Grouping uses playerId alone, so the siteId kept is the first one seen
    /// for that player.
    /// </summary>
    void AddLostHero(PlayerFightStateMsg msg, ref List<PlayerFightObjectInfoIdMsg> lostList)
    {
        if (lostList.Count == 0)
        {
            PlayerFightObjectInfoIdMsg lostId = new PlayerFightObjectInfoIdMsg();
            lostId.siteId = msg.siteId;
            lostId.playerId = msg.playerId;
            lostId.actIds.Add(msg.actIds);
            lostList.Add(lostId);
            lostId = null;
        }
        else
        {
            bool foundPlayer = false;
            int lostCount = lostList.Count;
            for (int i = 0; i < lostCount; ++i)
            {
                if (lostList[i].playerId == msg.playerId)
                {
                    lostList[i].actIds.Add(msg.actIds);
                    foundPlayer = true;
                    break;
                }
            }
            if (!foundPlayer)
            {
                PlayerFightObjectInfoIdMsg lostId = new PlayerFightObjectInfoIdMsg();
                lostId.siteId = msg.siteId;
                lostId.playerId = msg.playerId;
                lostId.actIds.Add(msg.actIds);
                lostList.Add(lostId);
                lostId = null;
            }
        }
    }

    /// <summary>
    /// Wraps a player id and site id in a new LadderUserInfo.
    /// </summary>
    LadderUserInfo GetLadderPlayerInfo(int playerid, int siteid)
    {
        LadderUserInfo info = new LadderUserInfo();
        info.playerId = playerid;
        info.siteId = siteid;
        return info;
    }

    /// <summary>
    /// Converts the rank message into a LadderRankInfo with a new ranks list in message order. When
    /// myMsg is present, it fills mRank with name, level, integral and icon but not the player id.
    /// When myMsg is null, mRank is not assigned here.
    /// </summary>
    LadderRankInfo GetLadderRankInfo(ResLadderRankMsg rankMsg)
    {
        LadderRankInfo info = new LadderRankInfo();
        info.ranks = new List<LadderRankPlayerInfo>();
        int count = rankMsg.ranks.Count;
        for (int i = 0; i < count; ++i)
        {
            LadderRankPlayerInfo rankPlayerInfo = new LadderRankPlayerInfo();
            rankPlayerInfo.name = rankMsg.ranks[i].name;
            rankPlayerInfo.lv = rankMsg.ranks[i].lv;
            rankPlayerInfo.integral = rankMsg.ranks[i].integral;
            rankPlayerInfo.id = rankMsg.ranks[i].playerId;
            info.ranks.Add(rankPlayerInfo);
            rankPlayerInfo.icon = rankMsg.ranks[i].icon;
        }
        if (rankMsg.myMsg != null)
        {
            info.mRank = new LadderRankPlayerInfo();
            info.mRank.name = rankMsg.myMsg.name;
            info.mRank.lv = rankMsg.myMsg.lv;
            info.mRank.integral = rankMsg.myMsg.integral;
            info.mRank.icon = rankMsg.myMsg.icon;
        }
        return info;
    }

    /// <summary>
    /// Replaces the contents of GameManager.ArenaRank with the converted entries in order, then
    /// raises Action_ShowRank. The list object stays the same, and only its items change.
    /// </summary>
    void OnReceiveArenaRank(LadderRankInfo rankinfo)
    {
        Debugger.Log(string.Format("接收排行榜信息 "), "#00f0ff");
        GameManager.instrance.ArenaRank.Clear();
        int count = rankinfo.ranks.Count;
        for (int i = 0; i < count; i++)
        {
            GameManager.instrance.ArenaRank.Add(rankinfo.ranks[i]);
        }
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), (int)FunctionAction.Action_ShowRank));
        GameManager.instrance.WaitServier(false);
    }

    /// <summary>
    /// Fills one side's hero dictionary from a BattleFightPlayerMsg. leftOrRight is 0 for lPlayer
    /// and 1 for rPlayer. isMy chooses between the local tables (myself, fightArmyDic) and the
    /// opponent tables (other, ladderFightArmyDic). Each hero's position is scaled by 0.001 at
    /// height 0.15 and appended to the left or right list, so x 3000, y -1500 becomes (3, 0.15,
    /// -1.5). Heroes are keyed by heroInfoList uId. With no heroes, only dic is cleared.
    /// </summary>
    void SetMySelfLadderInfo(Dictionary<long, Attribute> dic, BattleFightPlayerMsg msg, int leftOrRight, bool isMy)       //leftOrRight  左边是0右边是1
    {
        int controlNum = 0;
        float x = 0;
        float z = 0;
        dic.Clear();
        int count = msg.heroInfoList.Count;
        int armyCount = 0;
        for (int n = 0; n < count; n++)
        {
            x = msg.heroInfoList[n].x * 0.001f;
            z = msg.heroInfoList[n].y * 0.001f;
            if (isMy)
            {
                GameManager.myself = leftOrRight;
                if (leftOrRight == 0)
                {
                    Vector3 leftPos = new Vector3(x, 0.15f, z);
                    GameManager.mLaddderLeftPos.Add(leftPos);
                }
                else
                {
                    Vector3 rightPos = new Vector3(x, 0.15f, z);
                    GameManager.mLaddderRightPos.Add(rightPos);
                }
                controlNum++;
                // The army table is cleared, sorted by ascending template consume and refilled
                // inside the hero loop. It is rebuilt once per hero from the same source, and the
                // sort reorders msg.armyInfoList in place.
                GameManager.fightArmyDic.Clear();
                msg.armyInfoList.Sort((ArmyFightInfoMsg p, ArmyFightInfoMsg q) =>
                {
                    if (XMLManager.GetArmyTplt(p.fightInfo.Id).consume < XMLManager.GetArmyTplt(q.fightInfo.Id).consume)
                    {
                        return -1;
                    }
                    else
                    {
                        return 1;
                    }
                });
                armyCount = msg.armyInfoList.Count;
                for (int m = 0; m < armyCount; m++)
                {
                    GameManager.fightArmyDic.Add(msg.armyInfoList[m].fightInfo.uId, GetArmyAttribute(msg.armyInfoList[m]));
                }
            }
            else
            {
                GameManager.other = leftOrRight;
                if (leftOrRight == 0)
                {
                    GameManager.mLaddderLeftPos.Add(new Vector3(x, 0.15f, z));
                }
                else
                {
                    GameManager.mLaddderRightPos.Add(new Vector3(x, 0.15f, z));
                }
                controlNum++;
                // The opponent's army table is rebuilt the same way, from armies sorted by
                // template consume.
                GameManager.ladderFightArmyDic.Clear();
                msg.armyInfoList.Sort((ArmyFightInfoMsg p, ArmyFightInfoMsg q) =>
                {
                    if (XMLManager.GetArmyTplt(p.fightInfo.Id).consume < XMLManager.GetArmyTplt(q.fightInfo.Id).consume)
                    {
                        return -1;
                    }
                    else
                    {
                        return 1;
                    }
                });
                armyCount = msg.armyInfoList.Count;
                for (int m = 0; m < armyCount; m++)
                {
                    GameManager.ladderFightArmyDic.Add(msg.armyInfoList[m].fightInfo.uId, GetArmyAttribute(msg.armyInfoList[m]));
                }
                // The opponent branch also empties LadderFightArmyUidList, and this path does not
                // refill it.
                GameManager.LadderFightArmyUidList.Clear();
            }
            // Hero attributes come from each hero's fightInfo, but the key is the outer
            // heroInfoList uId.
            dic.Add(msg.heroInfoList[n].uId, GetHeroAttribute(msg.heroInfoList[n].fightInfo));
        }
    }

    /// <summary>
    /// Converts an attack message into a SyncAttack for the AttackSteps queue. Every defender gets
    /// the message-level defPlayerId and defSiteId. Status codes are copied in order. A bbt_skill
    /// status also calls SetConUseRebirth for that defender, unless arenaData is null or is in
    /// playback.
    /// </summary>
    public SyncAttack GetLadderAttackInfo(ResLadderAttackMsg msg)
    {
        SyncAttack attack = new SyncAttack();
        attack.atcId = msg.atcId;
        attack.atcX = msg.atcX;
        attack.atcY = msg.atcY;
        attack.type = msg.type;
        attack.atcHp = msg.atcNowHP;
        attack.skillId = msg.skillId;
        attack.nedDefId = msg.nedDefId;
        List<DefPlayerInfo> defList = new List<DefPlayerInfo>();
        int defCount = msg.defList.Count;
        int statusCount = 0;
        for (int i = 0; i < defCount; ++i)
        {
            DefPlayerInfo one = new DefPlayerInfo();
            one.defId = msg.defList[i].defId;
            one.defX = msg.defList[i].defX;
            one.defY = msg.defList[i].defY;
            one.endX = msg.defList[i].endX;
            one.endY = msg.defList[i].endY;
            one.hurt = msg.defList[i].hurt;
            statusCount = msg.defList[i].status.Count;
            for (int j = 0; j < statusCount; ++j)
            {
                // The rebirth call is a side effect of the conversion, so converting the same
                // message twice outside playback makes the call twice.
                if (msg.defList[i].status[j] == (int)BattleBuffType.bbt_skill)
                {
                    if (null != GameManager.arenaData && !GameManager.arenaData.isPlayBack)
                    {
                        BattleManager.instrance.SetConUseRebirth(msg.defList[i].defId);
                    }
                }
                one.status.Add(msg.defList[i].status[j]);
            }
            one.duration = msg.defList[i].duration;
            one.hp = msg.defList[i].nowHp;
            one.reflectHurt = msg.defList[i].reflectHurt;
            one.filchLife = msg.defList[i].filchLife;
            one.playerId = msg.defPlayerId;
            one.siteId = msg.defSiteId;
            defList.Add(one);
        }
        attack.defList = defList;
        attack.increase = msg.increase;
        attack.playerId = msg.myPlayerId;
        attack.siteId = msg.mySiteId;
        attack.defPlayerId = msg.defPlayerId;
        attack.defSiteId = msg.defSiteId;
        return attack;
    }

    /// <summary>
    /// Converts a move message, scaling X and Y by 0.001 into world x and z. For example, X 4200
    /// and Y -800 give x 4.2 and z -0.8. aimid and siteId pass through for LadderController.
    /// </summary>
    public SyncMove GetSyncMove(MoveMsg moveMsg)
    {
        SyncMove move = new SyncMove();
        move.uid = moveMsg.uId;
        move.aimid = moveMsg.aimId;
        move.x = moveMsg.X * 0.001f;
        move.z = moveMsg.Y * 0.001f;
        move.increase = moveMsg.increase;
        move.aimPlayerId = moveMsg.aimPlayerId;
        move.aimSiteId = moveMsg.aimSiteId;
        move.siteId = moveMsg.mySiteId;
        // Only the first non-zero uid is kept in uiui.
        if (uiui == 0)
        {
            uiui = move.uid;
        }
        return move;
    }

    /// <summary>
    /// Appends a step marker for uid to BattleManager.SyncSteps, creating the list on first use.
    /// Callers pass 0 for a queued move and 1 for a queued attack, so the list keeps their arrival
    /// order.
    /// </summary>
    void AddInSyncStep(long uid, int type)
    {
        if (BattleManager.SyncSteps.ContainsKey(uid))
        {
            BattleManager.SyncSteps[uid].Add(type);
        }
        else
        {
            List<int> arr = new List<int>();
            arr.Add(type);
            BattleManager.SyncSteps.Add(uid, arr);
        }
    }

    /// <summary>
    /// Removes the first occurrence of type from the uid's step list. An unknown uid, or a type not
    /// in the list, changes nothing.
    /// </summary>
    void RemoveSyncStep(int uid, int type)
    {
        if (BattleManager.SyncSteps.ContainsKey(uid))
        {
            BattleManager.SyncSteps[uid].Remove(type);
        }
    }

    /// <summary>
    /// Copies a ResLadderMsg into LadderData, casting countDown to int, and builds recordList in
    /// message order with name, result, fight capacity and head image.
    /// </summary>
    LadderData GetLadderData(ResLadderMsg ladder_msg)
    {
        LadderData data = new LadderData();
        data.group = ladder_msg.group;
        data.rank = ladder_msg.rank;
        data.score = ladder_msg.score;
        data.winNum = ladder_msg.winNum;
        data.loseNum = ladder_msg.loseNum;
        data.countDown = (int)ladder_msg.countDown;
        data.isOpen = ladder_msg.isOpen;
        data.recordList = new List<LadderRecordData>();
        int recordListCount = ladder_msg.recordList.Count;
        for (int i = 0; i < recordListCount; ++i)
        {
            LadderRecordData record = new LadderRecordData();
            record.name = ladder_msg.recordList[i].name;
            record.result = ladder_msg.recordList[i].result;
            record.fightCapacity = ladder_msg.recordList[i].fightCapacity;
            record.headImg = ladder_msg.recordList[i].headImg;
            data.recordList.Add(record);
        }
        return data;
    }

    /// <summary>
    /// Forwards the rank as the payload of Action_Copter_Rank without storing it, then calls
    /// WaitServier(false).
    /// </summary>
    void OnReceiveCopterRankInfo(LadderRankInfo rank)
    {
        Debugger.Log(string.Format("闯关排行榜消息 "), "#00f0ff");
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), (int)FunctionAction.Action_Copter_Rank), rank);
        GameManager.instrance.WaitServier(false);
    }

    /// <summary>
    /// Forwards the rank as the payload of Action_ShowLuckyScoreRank without storing it, then calls
    /// WaitServier(false).
    /// </summary>
    void OnReceiveLuckyScoreRankInfo(LadderRankInfo rank)
    {
        Debugger.Log(string.Format("时来运转积分榜消息 "), "#00f0ff");
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), (int)FunctionAction.Action_ShowLuckyScoreRank), rank);
        GameManager.instrance.WaitServier(false);
    }

    /// <summary>
    /// Sets up a single-player copter stage. Only type 1 proceeds; any other type logs an error and
    /// skips setup, though WaitServier(false) still runs. The local side is left (myself 0).
    /// Off-field skills sorted by site, heroes, and armies sorted by template consume fill the
    /// local tables.
    /// </summary>
    void OnReceiveCopterEnterInfo(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收闯关副本消息", "#00f0ff");
        ResSingInstanceInfoMsg instanceMsg = new ResSingInstanceInfoMsg();
        ser.Deserialize<ResSingInstanceInfoMsg>(m, instanceMsg);

        if (instanceMsg.type == 1)
        {
            GameManager.myself = 0;
            GameManager.otcSkillList.Clear();
            instanceMsg.otcSkillList.Sort((SkillInfoMsg p, SkillInfoMsg q) =>
            {
                if (p.site < q.site)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            });
            int count = instanceMsg.otcSkillList.Count;
            for (int n = 0; n < count; n++)
            {
                GameManager.otcSkillList.Add(new OtcSkillInfo()
                {
                    skillId = instanceMsg.otcSkillList[n].skillId,
                    site = instanceMsg.otcSkillList[n].site,
                    initSkillId = instanceMsg.otcSkillList[n].initSkillId,
                    heroId = instanceMsg.otcSkillList[n].heroId
                });
            }
            GameManager.fightHeroDic.Clear();
            count = instanceMsg.heroList.Count;
            for (int n = 0; n < count; n++)
            {
                GameManager.fightHeroDic.Add(instanceMsg.heroList[n].fightInfo.uId, GetHeroAttribute(instanceMsg.heroList[n].fightInfo));
            }
            GameManager.fightArmyDic.Clear();
            instanceMsg.armyList.Sort((ArmyFightInfoMsg p, ArmyFightInfoMsg q) =>
            {
                if (XMLManager.GetArmyTplt(p.fightInfo.Id).consume < XMLManager.GetArmyTplt(q.fightInfo.Id).consume)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            });
            count = instanceMsg.armyList.Count;
            for (int n = 0; n < count; n++)
            {
                GameManager.fightArmyDic.Add(instanceMsg.armyList[n].fightInfo.uId, GetArmyAttribute(instanceMsg.armyList[n]));
            }
            float x = 0;
            float z = 0;
            // Exactly the first three posList entries become leftPos 0 to 2, scaled by 0.001 at
            // height 0, so posList needs at least three entries.
            for (int i = 0; i < 3; i++)
            {
                x = instanceMsg.posList[i].x * 0.001f;
                z = instanceMsg.posList[i].y * 0.001f;
                GameManager.leftPos[i] = new Vector3(x, 0, z);
            }
            // The monster id is parsed from the copter template for currentLevel at index
            // condition - 1, so condition counts from 1.
            GameManager.instrance.copterMonsterId = int.Parse(XMLManager.GetCopterInstance(GameManager.instrance.copterInfo.currentLevel).monster[GameManager.instrance.copterInfo.condition - 1]);
            // Levels wrap every 70, and each band of ten picks a scene id. Level 85 gives 15 and
            // instance 201; level 63 gives 701. A multiple of 70 gives 0, which falls in the first
            // band, 101. The remainder never exceeds 69, so the last branch covers 61 to 69.
            int curCopterId = GameManager.instrance.copterInfo.currentLevel % 70;
            if (curCopterId <= 10)
            {
                GameManager.instrance.instanceId = 101;
            }
            else if (curCopterId <= 20)
            {
                GameManager.instrance.instanceId = 201;
            }
            else if (curCopterId <= 30)
            {
                GameManager.instrance.instanceId = 301;
            }
            else if (curCopterId <= 40)
            {
                GameManager.instrance.instanceId = 401;
            }
            else if (curCopterId <= 50)
            {
                GameManager.instrance.instanceId = 501;
            }
            else if (curCopterId <= 60)
            {
                GameManager.instrance.instanceId = 601;
            }
            else if (curCopterId <= 70)
            {
                GameManager.instrance.instanceId = 701;
            }
            GameManager.instrance.instanceType = InstanceType.instance_corper;
            GameManager.instrance.JumpScene(GameState.Loading);
            TalkingDataManager.instance.CustomEvent("ChallengeCopter", new string[] { "Copter#" + GameManager.instrance.instanceId.ToString() });
        }
        else
        {
            Debugger.LogError("接收副本属性失败！！！(忘记布阵了吧)");
        }

        GameManager.instrance.WaitServier(false);
    }

    /// <summary>
    /// Copies a summon message into a LadderArmy. Each helper's uid and unscaled x and y are kept,
    /// along with the summoning playerId and siteId.
    /// </summary>
    public LadderArmy GetHelperArmy(ResSummonHelperFightMsg _fightMsg)
    {
        LadderArmy armyMsg = new LadderArmy();
        armyMsg.helperId = _fightMsg.helperId;
        armyMsg.helperPosition = _fightMsg.helperPosition;
        int infoCount = _fightMsg.helperInfo.Count;
        for (int i = 0; i < infoCount; ++i)
        {
            HelperInfo info = new HelperInfo();
            info.helperUId = _fightMsg.helperInfo[i].helperUId;
            info.x = _fightMsg.helperInfo[i].x;
            info.y = _fightMsg.helperInfo[i].y;
            armyMsg.helperInfo.Add(info);
        }
        armyMsg.playerId = _fightMsg.playerId;
        armyMsg.siteId = _fightMsg.siteId;
        return armyMsg;
    }

    /// <summary>
    /// Copies server combat stats into a FightInfo. Most fields copy straight across, but
    /// AttackFreq is inverted: 2 becomes 0.5 and 0.5 becomes 2. Because 1f makes this a floating
    /// division, an AttackFreq of 0 yields infinity rather than an exception. The skill and inborn
    /// skill lists keep only skill ids, in message order.
    /// </summary>
    public FightInfo GetSingleFightInfo(FightInfoMsg fightMsg)
    {
        FightInfo info = new FightInfo();
        info.Id = fightMsg.Id;
        info.Lv = fightMsg.Lv;
        info.moveSpeed = fightMsg.moveSpeed;
        info.life = fightMsg.life;
        info.attact = fightMsg.attact;
        info.defCutHurtPer = fightMsg.defCutHurtPer;
        info.arp = fightMsg.arp;
        info.hit = fightMsg.hit;
        info.dodge = fightMsg.dodge;
        info.critical = fightMsg.critical;
        info.criticalHurt = fightMsg.criticalHurt;
        info.parry = fightMsg.parry;
        info.attackFreq = 1f / fightMsg.AttackFreq;
        info.tenacity = fightMsg.tenacity;
        info.restore = fightMsg.restore;
        info.reduceHurt = fightMsg.reduceHurt;
        info.hitHestore = fightMsg.hitHestore;
        info.resistControl = fightMsg.resistControl;
        info.filchLife = fightMsg.filchLife;
        info.reflectHurt = fightMsg.reflectHurt;
        info.assimilateHurt = fightMsg.assimilateHurt;
        info.attactDis = fightMsg.attactDis;
        info.uId = fightMsg.uId;
        info.type = fightMsg.type;
        info.skillInfo = new List<SkillInfo>();
        int skillInfoCount = fightMsg.skillInfo.Count;
        for (int i = 0; i < skillInfoCount; ++i)
        {
            SkillInfo skillInfo = new SkillInfo();
            skillInfo.skillId = fightMsg.skillInfo[i].skillId;
            info.skillInfo.Add(skillInfo);
        }
        info.inbornSkillInfo = new List<SkillInfo>();
        skillInfoCount = fightMsg.inbornSkillInfo.Count;
        for (int i = 0; i < skillInfoCount; ++i)
        {
            SkillInfo skillInfo = new SkillInfo();
            skillInfo.skillId = fightMsg.inbornSkillInfo[i].skillId;
            info.inbornSkillInfo.Add(skillInfo);
        }
        info.playerId = fightMsg.playerId;
        return info;
    }

}
