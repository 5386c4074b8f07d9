/*
 * Records a tour arena battle as a list of timed actions and later replays a record received from
 * the server on the same clock. SaveGroup starts an empty record, SatrtRecord fixes the start
 * time, each ChangeAction overload appends one stamped action, and SendData passes the record to
 * TcpSend. For playback, SeverBattleData turns the server record into FightBack entries and
 * StartPlay fixes the playback start. Each PlayBattleAgain call then runs every entry that is due,
 * either through BattleManager's AttackSteps, MoveSteps and SyncSteps queues or by acting on the
 * scene directly. SaveOtcInfo and RestoreOtcInfo keep a copy of GameManager.otcSkillList that
 * ClearData puts back when playback ends.
 */
using UnityEngine;
using selvavel.proto.message;
using System.Collections.Generic;
using System;


/// <summary>
/// Holds both the recording state and the playback state of one battle, so one instance can record,
/// send, receive and replay.
/// </summary>
public class ArenaTourData
{
    /// <summary>
    /// Record being built. SaveGroup and ClearBattleData replace it, every ChangeAction overload
    /// appends to its fightList, and SendData sends it unchanged.
    /// </summary>
    private SaveArenaRecordMsg ArenaRecord = new SaveArenaRecordMsg();
    /// <summary>
    /// Decoded playback entries in server order. Entries are read by playIndex and never removed,
    /// so the list is only swapped out as a whole.
    /// </summary>
    private List<FightBack> resBack = new List<FightBack>();
    /// <summary>
    /// Copy of GameManager.otcSkillList taken by SaveOtcInfo. RestoreOtcInfo empties it after
    /// copying it back.
    /// </summary>
    public List<OtcSkillInfo> otcTempInfo = new List<OtcSkillInfo>();

    /// <summary>
    /// Time.time when recording began. Zero means unset, and CheckStartTime treats that as a reason
    /// to restart the clock.
    /// </summary>
    private float startSaveTime;
    /// <summary>
    /// Time.time when StartPlay ran. RunNextBattleData measures each entry's due time from this
    /// value.
    /// </summary>
    private float startPlayTime;
    private int playIndex; // record play data index
    /// <summary>
    /// True only between SaveOtcInfo and ClearData, so ClearData restores the skill list only when
    /// a copy exists.
    /// </summary>
    private bool hasSave;

    public int OriPlayerId;
    public bool isOver;

    //是否进入回放阶段
    public bool isPlayBack
    {
        get;
        set;
    }

    /**
     * 清空本回合的战斗数据
     */
    public void ClearData()
    {
        // Nothing happens outside playback, so calling this during a live or recorded battle
        // leaves all state alone.
        if(isPlayBack)
        {
            resBack = new List<FightBack>();
            isPlayBack = false;
            // Restoring before hasSave is reset ensures the copy is put back at most once per
            // SaveOtcInfo.
            if(hasSave)
                RestoreOtcInfo();
            hasSave = false;
            startSaveTime = 0;
        }
    }

    /// <summary>
    /// 生成本地场外技能临时数据
    /// </summary>
    public void SaveOtcInfo()
    {
        hasSave = true;
        // Builds new OtcSkillInfo objects instead of keeping the live entries, so later edits to
        // GameManager.otcSkillList items do not reach the copy.
        otcTempInfo = new List<OtcSkillInfo>();
        for(int i = 0; i < GameManager.otcSkillList.Count; i ++)
        {
            OtcSkillInfo otc = new OtcSkillInfo();
            otc.heroId = GameManager.otcSkillList[i].heroId;
            otc.heroRank = GameManager.otcSkillList[i].heroRank;
            otc.initSkillId = GameManager.otcSkillList[i].initSkillId;
            otc.site = GameManager.otcSkillList[i].site;
            otc.skillId = GameManager.otcSkillList[i].skillId;

            otcTempInfo.Add(otc);
        }

    }

    /// <summary>
    /// 还原本地场外技能数据
    /// </summary>
    public void RestoreOtcInfo()
    {
        // The live list is replaced with fresh objects, not edited in place. Any reference to the
        // old list keeps its old contents.
        GameManager.otcSkillList = new List<OtcSkillInfo>();
        for(int i = 0; i < otcTempInfo.Count; i ++)
        {
            OtcSkillInfo otc = new OtcSkillInfo();
            otc.heroId = otcTempInfo[i].heroId;
            otc.heroRank = otcTempInfo[i].heroRank;
            otc.initSkillId = otcTempInfo[i].initSkillId;
            otc.site = otcTempInfo[i].site;
            otc.skillId = otcTempInfo[i].skillId;

            GameManager.otcSkillList.Add(otc);
        }
        // Clearing the copy means a second restore without a new SaveOtcInfo leaves
        // GameManager.otcSkillList empty.
        otcTempInfo.Clear();
    }

    /*============Record==============*/
    /**
     * 开始录制战斗操作
     */
    public void SatrtRecord()
    {
        // Action timestamps are measured from this value. Time.time is in seconds.
        startSaveTime = Time.time;
        Debug.LogWarning("start record "+startSaveTime);
        isOver = false;
    }

    /**
     * 设置本场组编号
     */
    public void SaveGroup()
    {
        // A new record drops any actions already stored. The group comes from the first
        // matchPlayer, so that list must not be empty when this runs.
        ArenaRecord = new SaveArenaRecordMsg();
        ArenaRecord.groupId = GameManager.Tournament.matchPlayer[0].group;
        ArenaRecord.instanceId = GameManager.instrance.instanceId;
    }

    /**
     * 检查开始时间，以防从技能衔接出跳出了循环
     */
    void CheckStartTime()
    {
        // Restarts the clock if it is unset, if it is ahead of Time.time, or if more than 180
        // seconds have passed. Example: start 10.0 and now 200.0 gives 190 > 180, so the clock
        // restarts at 200 and the action gets time 0.
        if(startSaveTime == 0 || Time.time < startSaveTime || Time.time - startSaveTime > 60 * 3)
        {
            startSaveTime = Time.time;
            isOver = false;
        }
    }

    /// <summary>
    /// Move and MoveBack use the same message type. isBcak only decides which type code and which
    /// field of the action is filled.
    /// </summary>
    public void ChangeAction(bool isBcak, MoveMsg mms)
    {
        FightBackMsg res = new FightBackMsg();

        CheckStartTime();

        // Elapsed seconds times 10000, truncated to int. Example: 2.5 s since startSaveTime gives
        // 25000. RunNextBattleData compares against this unit.
        res.time = (int)((Time.time - startSaveTime) * 10000);

        if(!isBcak)
        {
            res.type = (int)BattleActionType.Move;
            res.move = mms;
        }
        else
        {
            res.type = (int)BattleActionType.MoveBack;
            res.moveBack = mms;
        }
        Debug.Log(res.time);
        ArenaRecord.fightList.Add(res);

    }

    /// <summary>
    /// Like the move overload, this checks the start time before stamping, so an attack after a
    /// stale or missing start is stamped near 0.
    /// </summary>
    public void ChangeAction(ResLadderAttackMsg mms)
    {
        FightBackMsg res = new FightBackMsg();

        CheckStartTime();

        res.time = (int)((Time.time - startSaveTime) * 10000);
        res.type = (int)BattleActionType.Attack;
        res.attack = mms;

        Debug.LogWarning("attack id == "+mms.atcId);
        ArenaRecord.fightList.Add(res);
    }

    /// <summary>
    /// Unlike the move and attack overloads, this skips CheckStartTime and stamps against
    /// startSaveTime exactly as it stands.
    /// </summary>
    public void ChangeAction(ResSummonHelperFightMsg mms)
    {
        FightBackMsg res = new FightBackMsg();

        res.time = (int)((Time.time - startSaveTime) * 10000);
        res.type = (int)BattleActionType.LadderArmy;
        res.summonFight = mms;
        Debug.Log(res.time);
        ArenaRecord.fightList.Add(res);
    }

    /// <summary>
    /// 复制召唤
    /// </summary>
    /// <param name="mms"></param>
    public void ChangeAction(resCallReplicationMsg mms)
    {
        FightBackMsg res = new FightBackMsg();

        res.time = (int)((Time.time - startSaveTime) * 10000);
        res.type = (int)BattleActionType.Replication;
        res.replication = mms;
        ArenaRecord.fightList.Add(res);
    }

    public void ChangeAction(ResOtcWallMsg mms)
    {
        FightBackMsg res = new FightBackMsg();

        res.time = (int)((Time.time - startSaveTime) * 10000);
        res.type = (int)BattleActionType.OtcWall;
        res.otcWall = mms;
        ArenaRecord.fightList.Add(res);
    }

    public void ChangeAction(ResLadderSettleMsg mms)
    {
        FightBackMsg res = new FightBackMsg();

        res.time = (int)((Time.time - startSaveTime) * 10000);
        res.type = (int)BattleActionType.LadderSettle;
        res.settle = mms;
        Debug.Log(res.time);
        ArenaRecord.fightList.Add(res);
    }

    public void ChangeAction(ResOtcSkillAttackMsg mms)
    {
        FightBackMsg res = new FightBackMsg();

        res.time = (int)((Time.time - startSaveTime) * 10000);
        res.type = (int)BattleActionType.OtcSkill;
        res.skill = mms;
        ArenaRecord.fightList.Add(res);
    }

    public void ChangeAction(ResBuffDeathMsg mms)
    {
        FightBackMsg res = new FightBackMsg();

        res.time = (int)((Time.time - startSaveTime) * 10000);
        res.type = (int)BattleActionType.BuffDeath;
        res.buffDeath = mms;
        ArenaRecord.fightList.Add(res);
    }

    /**
     * 发送录制好的战斗数据
     */
    public void SendData()
    {
        // Sends the whole accumulated record. It is not cleared here; ClearBattleData or SaveGroup
        // does that.
        TcpSend.ReqReadyArenaBattleData(ArenaRecord);
        Debug.LogWarning("Send Battle data");
    }

    public void ClearBattleData()
    {
        ArenaRecord = new SaveArenaRecordMsg();
    }

    /*=============Play================*/

    /**
     * 接收服务器数据
     */
    public void SeverBattleData(ResArenaRecordMsg rRecord)
    {
        // Restarting at index 0 with a new list lets the same instance replay a newly received
        // record from the beginning.
        playIndex = 0;
        resBack = new List<FightBack>();

        int l = rRecord.fightList.Count;
        for(int i = 0; i < l; i ++)
        {
            FightBack fifo = new FightBack();
            fifo.type = rRecord.fightList[i].type;
            fifo.time = rRecord.fightList[i].time;
            // Type codes 1 to 9 match the switch in RunAction. An entry with any other code keeps
            // only its type and time.
            switch(rRecord.fightList[i].type)
            {
                case 1:
                    // Moves and backward moves are both decoded by GetSyncMove and differ only in
                    // the field they are stored in.
                    fifo.move = TcpReceive.instance.GetSyncMove(rRecord.fightList[i].move);
                    break;
                case 2:
                    fifo.attack = TcpReceive.instance.GetLadderAttackInfo(rRecord.fightList[i].attack);
                    break;
                case 3:
                    fifo.moveBack = TcpReceive.instance.GetSyncMove(rRecord.fightList[i].moveBack);
                    break;
                case 4:
                    fifo.summonFight = TcpReceive.instance.GetHelperArmy(rRecord.fightList[i].summonFight);
                    break;
                case 5:
                    // The settle message's type field becomes result, which OnReceiveLadderSettle
                    // uses to choose the winning side.
                    fifo.settle = new SyncLadderResult();
                    fifo.settle.result = rRecord.fightList[i].settle.type;
                    fifo.settle.addReputation = rRecord.fightList[i].settle.addReputation;
                    fifo.settle.addIntegral = rRecord.fightList[i].settle.addIntegral;
                    fifo.settle.instanceType = rRecord.fightList[i].settle.instanceType;
                    fifo.settle.awardId = rRecord.fightList[i].settle.awardId;
                    fifo.settle.winPlayerId = rRecord.fightList[i].settle.winPlayerId;
                    break;
                case 6:
                    fifo.otcSkill = GetOtcSkill(rRecord.fightList[i].skill);
                    break;
                case 7: //复制召唤
                    fifo.replication = GetReplication(rRecord.fightList[i].replication);
                    break;
                case 8:
                    fifo.otcWall = GetOtcWall(rRecord.fightList[i].otcWall);
                    break;
                case 9: //buff 死亡
                    fifo.buffDeath = new BuffDeathInfo();
                    fifo.buffDeath.modelUid = rRecord.fightList[i].buffDeath.modelUid;
                    fifo.buffDeath.modelPlayerId = rRecord.fightList[i].buffDeath.modelPlayerId;
                    fifo.buffDeath.siteId = rRecord.fightList[i].buffDeath.siteId;
                    fifo.buffDeath.rebirthHp = rRecord.fightList[i].buffDeath.rebirthHp;
                    break;
                default:
                    break;
            }
            resBack.Add(fifo);
        }
    }

    /**
     * 开始发送战斗数据
     */
    public void StartPlay()
    {
        // Playback elapsed time is measured from here, so this must run before PlayBattleAgain for
        // entry times to line up.
        isOver = true;
        startPlayTime = Time.time;
    }

    public void PlayBattleAgain()
    {
        // Runs only in a tour-type instance while playback is active. Otherwise calls do nothing
        // and no entries are consumed.
        if(GameManager.instrance.TypeTour() && isPlayBack)
        {
            RunNextBattleData();
        }
    }

    /***
     * 播放下一次本次战斗记录
     */
    void RunNextBattleData()
    {
        // An entry is due once elapsed seconds times 10000 reach its time. Example: an entry at
        // 25000 waits at 2.4 s (24000) and runs at 2.5 s. Entries that are not due wait for a
        // later call.
        if(playIndex < resBack.Count && (Time.time - startPlayTime) * 10000 >= resBack[playIndex].time)
        {

            int lastIndex = playIndex;
            RunAction();

            // Goes on to the next entry in the same call only if RunAction advanced the index.
            // Several entries due at once all run now, one recursion level each.
            if(playIndex > lastIndex)
                RunNextBattleData();//开始下一个玩家的播放指令
        }
    }

    void RunAction()
    {
        // Each known type calls its handler and then advances playIndex. The default branch logs
        // and leaves the index where it is.
        switch(resBack[playIndex].type)
        {
            case 1:
                OnReceiveSyncMove(resBack[playIndex].move);
                playIndex ++;
                break;
            case 2:
                OnReceiveSyncAttack(resBack[playIndex].attack);
                playIndex ++;
                break;
            case 3:
                OnReceiveSynvPoint(resBack[playIndex].moveBack);
                playIndex ++;
                break;
            case 4:
                OnReceiveSummonHelperMsg(resBack[playIndex].summonFight);
                playIndex ++;
                break;
            case 5:
                OnReceiveLadderSettle(resBack[playIndex].settle);
                playIndex ++;
                break;
            case 6:
                OnReceiveOtcSkill(resBack[playIndex].otcSkill);
                playIndex ++;
                break;
            case 7:
                OnReceiveReplication(resBack[playIndex].replication);
                playIndex ++;
                break;
            case 8:
                OnReceiveOtcWall(resBack[playIndex].otcWall);
                playIndex ++;
                break;
            case 9:
                OnReceiveBuffDeath(resBack[playIndex].buffDeath);
                playIndex ++;
                break;
            default:
                Debug.LogError("wrong arena tour type");
                break;
        }
    }

    /// <summary>
    /// Rebuilds the off-field skill message as an OtcSkillAttack: one DefSkillPlayerInfo per
    /// defender plus the caster's skill id, position and side.
    /// </summary>
    OtcSkillAttack GetOtcSkill(ResOtcSkillAttackMsg info)
    {
        OtcSkillAttack otcS = new OtcSkillAttack();
        otcS.attackType = info.attackType;
        otcS.defList = new List<DefSkillPlayerInfo>();
        info.defList.ForEach((p) => {
            DefSkillPlayerInfo dd = new DefSkillPlayerInfo();
            dd.defId = p.defId;
            dd.defX = p.defX;
            dd.defY = p.defY;
            dd.endX = p.endX;
            dd.endY = p.endY;
            dd.hurt = p.hurt;
            p.status.ForEach((q) => {
                dd.status.Add(q);
            });
            dd.status = p.status;
            dd.duration = p.duration;
            dd.reflectHurt = p.reflectHurt;
            dd.filchLife = p.filchLife;
            dd.nowHp = p.nowHp;
            otcS.defList.Add(dd);
        });

        otcS.otcSkillAttack = new OtcSkillAttackInfo();
        otcS.otcSkillAttack.otcSkillId = info.otcSkillAttack.otcSkillId;
        otcS.otcSkillAttack.posX = info.otcSkillAttack.posX;
        otcS.otcSkillAttack.posY = info.otcSkillAttack.posY;
        otcS.otcSkillAttack.mySiteId = info.otcSkillAttack.mySiteId;
        otcS.otcSkillAttack.myPlayerId = info.otcSkillAttack.myPlayerId;
        otcS.otcSkillAttack.defSiteId = info.otcSkillAttack.defSiteId;
        otcS.otcSkillAttack.defPlayerId = info.otcSkillAttack.defPlayerId;

        return otcS;
    }

    /// <summary>
    /// Direct field-for-field conversion of the wall message.
    /// </summary>
    OtcWall GetOtcWall(ResOtcWallMsg info)
    {
        return new OtcWall() { otcSkillId = info.otcSkillId, posX = info.posX, posY = info.posY, myPlayerId = info.myPlayerId, mySiteId = info.mySiteId, UId = info.UId, HP = info.HP };
    }

    /// <summary>
    /// Converts a replication message. Each copied hero's fightInfo goes through
    /// TcpReceive.GetSingleFightInfo, not a plain field copy.
    /// </summary>
    CallReplication GetReplication(resCallReplicationMsg info)
    {
        CallReplication call = new CallReplication();
        call.playerId = info.playerId;
        call.siteId = info.siteId;
        call.atcId = info.atcId;
        call.skillId = info.skillId;
        call.heroInfoList = new List<BattleHeroFightInfo>();
        info.heroInfoList.ForEach((p)=>{
            BattleHeroFightInfo one = new BattleHeroFightInfo();
            one.x = p.x;
            one.y = p.y;
            one.nowHp = p.nowHp;
            one.uId  = p.uId;
            one.baseId = p.baseId;
            one.increase = p.increase;
            one.combatPower = p.combatPower;
            one.fightInfo = TcpReceive.instance.GetSingleFightInfo(p.fightInfo);

            call.heroInfoList.Add(one);
        });
        return call;
    }

    void OnReceiveOtcWall(OtcWall wall)
    {
        if(wall == null)
        {
            Debug.LogError("丢失了一个墙的回放");
            return;
        }

        // IsMySite picks the branch. The own side also stores the wall's UId and HP on
        // BattleManager and may play a sound; the other side only spawns the wall.
        if(GameManager.instrance.IsMySite(wall.myPlayerId, wall.mySiteId))
        {
            BattleManager.instrance.myWallUId = wall.UId;
            BattleManager.instrance.myWallHP = wall.HP;
            // Integer division drops the last two digits of the skill id before the template
            // lookup. Example: 12345 / 100 = 123.
            string _resName = XMLManager.GetSkillCommonDSTplt(wall.otcSkillId / 100).release_effect;
            //创建墙
            GameObject otc = PoolManager.instrance.GetResource("Otc_" + _resName, null, -1);
            // Positions arrive in thousandths of a unit. Example: posX 2500 becomes 2.5. Y is
            // taken from posY and X/Z from posX/posY.
            Vector3 v3 = new Vector3(wall.posX / 1000f, 0f, (wall.posY / 1000f));
            otc.transform.localPosition = v3;
            AttackTarget at = otc.GetComponent<AttackTarget>();
            if(at != null)
                at.SetOutSideSkillInfos(wall.otcSkillId, true, wall.UId, wall.HP);
            //声音
            if(GameManager.instrance.isOpenSound)
            {
                // The sound is looked up under the effect name plus "_v" and is skipped when that
                // key is missing.
                string reskeyName = _resName + "_v";
                if(GameManager.Audios.ContainsKey(reskeyName))
                    NGUITools.PlaySound(GameManager.Audios[reskeyName]);
            }
        }
        else
        {
            string _resName = XMLManager.GetSkillCommonDSTplt(wall.otcSkillId / 100).release_effect;
            //创建墙
            GameObject otc = PoolManager.instrance.GetResource("Otc_" + _resName, null, -1);
            Vector3 v3 = new Vector3(wall.posX / 1000f, 0f, (wall.posY / 1000f));
            otc.transform.localPosition = v3;
            AttackTarget at = otc.GetComponent<AttackTarget>();
            if(at != null)
                at.SetOutSideSkillInfos(wall.otcSkillId, false, wall.UId, wall.HP);
        }
    }

    void OnReceiveReplication(CallReplication replication)
    {
        if(replication == null)
        {
            Debug.LogError("丢失了一个接收召唤分身的回放");
            return;
        }

        // Only the first unit on the matching side whose uId equals atcId is told to replicate;
        // the search stops there.
        if(GameManager.instrance.IsMySite(replication.playerId, replication.siteId))
        {
            int l = BattleManager.instrance.heros.Count;
            for(int i = 0; i < l; i ++)
            {
                if(BattleManager.instrance.heros[i].GetComponent<Status>().statusCal.uId == replication.atcId)
                {
                    BattleManager.instrance.heros[i].GetComponent<HeroController>().CallReplication(replication.skillId);
                    break;
                }
            }
        }
        else
        {
            int l = BattleManager.instrance.enemys.Count;
            for(int i = 0; i < l; i ++)
            {
                if(BattleManager.instrance.enemys[i].GetComponent<Status>().statusCal.uId == replication.atcId)
                {
                    BattleManager.instrance.enemys[i].GetComponent<HeroController>().CallReplication(replication.skillId);
                    break;
                }
            }
        }

        // An existing list is cleared and refilled instead of replaced, so any holder of that list
        // object sees the new heroes.
        if(!BattleManager.instrance.replicationInfo.ContainsKey(replication.atcId))
        {
            BattleManager.instrance.replicationInfo.Add(replication.atcId, replication.heroInfoList);
        }
        else
        {
            BattleManager.instrance.replicationInfo[replication.atcId].Clear();
            replication.heroInfoList.ForEach((p) => { BattleManager.instrance.replicationInfo[replication.atcId].Add(p); });
        }
    }


/// <summary>
    /// 收到攻击
    /// </summary>
    /// <param name="attack"></param>
    void OnReceiveSyncAttack(SyncAttack attack)
    {
        if (attack == null)
        {
            Debug.LogError("丢失了一个攻击同步的回放");
            return;
        }

        // Each rebirth status entry in any defender's status list triggers SetConUseRebirth for
        // that defender, once per matching entry.
        for(int i = 0; i < attack.defList.Count; i ++)
        {
            for(int j = 0; j < attack.defList[i].status.Count; j ++)
            {
                if(attack.defList[i].status[j] == (int)BattleSkillPlanStatus.rebirth)
                {
                    BattleManager.instrance.SetConUseRebirth(attack.defList[i].defId);
                }
            }
        }

        // Attacks are queued per attacker uId in AttackSteps, not applied here. OnReceiveSyncMove
        // checks this queue to decide whether a move waits.
        if(BattleManager.AttackSteps.ContainsKey(attack.atcId))
        {
            BattleManager.AttackSteps[attack.atcId].Add(attack);
        }
        else
        {
            List<SyncAttack> list = new List<SyncAttack>();
            list.Add(attack);
            BattleManager.AttackSteps.Add(attack.atcId, list);
        }

        // Step kind 1 marks an attack in the attacker's SyncSteps sequence.
        AddInSyncStep(attack.atcId, 1);
    }

    void OnReceiveBuffDeath(BuffDeathInfo buffDeath)
    {
        if(buffDeath == null)
        {
            Debug.LogError("丢失了一个Buff死亡单位的回放");
            return;
        }

        // Matching does not stop at the first hit: every controller on the chosen side with this
        // uId gets SyncDeath.
        if(GameManager.instrance.IsMySite(buffDeath.modelPlayerId, buffDeath.siteId))
        {
            int l = BattleManager.instrance.heros.Count;
            for(int i = 0; i < l; i ++)
            {
                Controller con = BattleManager.instrance.heros[i].GetComponent<Controller>();
                if(con != null && con.status.statusCal.uId == buffDeath.modelUid)
                {
                    con.SyncDeath(buffDeath.rebirthHp);
                }
            }
        }
        else
        {
            int l = BattleManager.instrance.enemys.Count;
            for(int i = 0; i < l; i ++)
            {
                Controller con = BattleManager.instrance.enemys[i].GetComponent<Controller>();
                if(con != null && con.status.statusCal.uId == buffDeath.modelUid)
                {
                    con.SyncDeath(buffDeath.rebirthHp);
                }
            }
        }

    }

    void OnReceiveOtcSkill(OtcSkillAttack otcSkill)
    {
        if(otcSkill == null)
        {
            Debug.LogError("丢失了一个场外技能攻击的回放");
            return;
        }

        // The direct attack type rebuilds the hurt table and spawns the effect. Any other type
        // applies continuous buff damage to matching models.
        if(otcSkill.attackType == (int)BattleOtcSkillAttackType.OtcSkillAttackType)
        {
            // The table is emptied first, so it only ever holds this attack's defenders. A
            // defender listed twice keeps its first entry and the repeat is logged.
            GameManager.ladderOtcHurtList.Clear();
            for(int i = 0; i < otcSkill.defList.Count; i ++)
            {
                if(GameManager.ladderOtcHurtList.ContainsKey(otcSkill.defList[i].defId))
                {
                    Debug.LogError("场外技能多次伤害 " + otcSkill.defList[i].defId);
                    continue;
                }
                GameManager.ladderOtcHurtList.Add(otcSkill.defList[i].defId, otcSkill.defList[i]);
            }

            // Side is decided by comparing the caster with the local player id, not by IsMySite as
            // in the wall and replication handlers.
            if(GameManager.uInfo.playerId == otcSkill.otcSkillAttack.myPlayerId)
            {
                string _resName = XMLManager.GetSkillCommonDSTplt(otcSkill.otcSkillAttack.otcSkillId / 100).release_effect;
                GameObject otc = PoolManager.instrance.GetResource("Otc_" + _resName, null, -1);
                Vector3 v3 = new Vector3(otcSkill.otcSkillAttack.posX / 1000.0f, 0f, (otcSkill.otcSkillAttack.posY / 1000.0f));
                otc.transform.localPosition = v3;
                AttackTarget at = otc.GetComponent<AttackTarget>();
                if(at != null)
                    at.SetOutSideSkillInfos(otcSkill.otcSkillAttack.otcSkillId, true, 0, 0);
                if(GameManager.instrance.isOpenSound)
                {
                    string reskeyName = _resName + "_v";
                    if(GameManager.Audios.ContainsKey(reskeyName))
                        NGUITools.PlaySound(GameManager.Audios[reskeyName]);
                }

            }
            else
            {
                string _resName = XMLManager.GetSkillCommonDSTplt(otcSkill.otcSkillAttack.otcSkillId / 100).release_effect;
                GameObject otc = PoolManager.instrance.GetResource("Otc_" + _resName, null, -1);
                Vector3 v3 = new Vector3(otcSkill.otcSkillAttack.posX / 1000.0f, 0f, (otcSkill.otcSkillAttack.posY / 1000.0f));
                otc.transform.localPosition = v3;
                AttackTarget at = otc.GetComponent<AttackTarget>();
                if(at != null)
                    at.SetOutSideSkillInfos(otcSkill.otcSkillAttack.otcSkillId, false, 0, 0);
            }
        }
        else
        {
            // Each defender is matched against every model by uId, and each match gets
            // GetOtcContinueBuffDamage with that defender's data.
            otcSkill.defList.ForEach((p) => {
                for(int i = 0; i < BattleManager.instrance.allModels.Count; i ++)
                {
                    if(p.defId == BattleManager.instrance.allModels[i].GetComponent<Controller>().status.statusCal.uId)
                    {
                        BattleManager.instrance.allModels[i].GetComponent<Controller>().GetOtcContinueBuffDamage(p, AttackDescript.none);
                    }
                }
            });
        }
    }

    /**
     * 收到结果
     */
    void OnReceiveLadderSettle(SyncLadderResult ladderSettle)
    {
        // The result is stored on BattleManager.LadderResult before the scene is changed, so later
        // end-of-battle handling can read it.
        BattleManager.LadderResult.result = ladderSettle.result;
        BattleManager.LadderResult.addReputation = ladderSettle.addReputation;
        BattleManager.LadderResult.addIntegral = ladderSettle.addIntegral;
        BattleManager.LadderResult.instanceType = ladderSettle.instanceType;
        BattleManager.LadderResult.awardId = ladderSettle.awardId;
        BattleManager.LadderResult.winPlayerId = ladderSettle.winPlayerId;

        int length = 0;
        // 胜利方
        if(ladderSettle.result == (int)BattleResult.Victory || ladderSettle.result == (int)BattleResult.CountDown)
        {
            BattleManager.instrance.CheckOver(false);
        }
        else if(ladderSettle.result == (int)BattleResult.Defeated) // 失败
        {
            length = BattleManager.instrance.heros.Count;
            // CheckOver is called directly only when the losing side has no units. Otherwise only
            // life values are set to 0 here.
            if(length > 0)
            {
                //站立方全部死亡
                for(int i = 0; i < length; i ++)
                {
                    Controller heroController = BattleManager.instrance.heros[i].GetComponent<Controller>();
                    if(heroController.status.statusCal.life > 0)
                    {
                        heroController.status.statusCal.life = 0;
                    }
                }
            }
            else
            {
                BattleManager.instrance.CheckOver(false);
            }
        }
        else
        {
            length = BattleManager.instrance.enemys.Count;
            if(length > 0)
            {
                //站立方全部死亡
                for(int i = 0; i < length; i ++)
                {
                    Controller heroController = BattleManager.instrance.enemys[i].GetComponent<Controller>();
                    if(heroController.status.statusCal.life > 0)
                    {
                        heroController.status.statusCal.life = 0;
                    }
                    // Only the enemy branch also sets isDeath; the hero branch sets life alone.
                    heroController.isDeath = true;
                }
            }
            else
            {
                BattleManager.instrance.CheckOver(false);
            }
        }
    }


    /// <summary>
    /// 收到召唤士兵回放
    /// </summary>
    /// <param name="_ladderArmy"></param>
    void OnReceiveSummonHelperMsg(LadderArmy _ladderArmy)
    {
        // Raises the event named after BattleUIAction.clickSoliderBtn and passes the recorded army
        // as its argument.
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(BattleUIAction), BattleUIAction.clickSoliderBtn), _ladderArmy);
    }
    /**
     * 收到玩家后撤信息
     */
    void OnReceiveSynvPoint(SyncMove moveMsg)
    {
        if(moveMsg == null)
        {
            Debug.LogError("丢失了一个后撤移动的回放");
            return;
        }
        // Backward moves are applied at once through LadderBackMove; they never wait for queued
        // attacks.
        BattleManager.instrance.LadderBackMove(moveMsg.uid, moveMsg.x, moveMsg.z, moveMsg.aimid, moveMsg.siteId);
    }

    /**
     * 玩家走动方法
     */
    void OnReceiveSyncMove(SyncMove msg)
    {
        if(msg == null)
        {
            Debug.LogError("丢失了一个移动的回放");
            return;
        }

        // A move waits only while the unit has queued attacks. If there is no AttackSteps entry or
        // it is empty, the move runs at once through LadderController.
        if(BattleManager.AttackSteps.ContainsKey(msg.uid))
        {
            if(BattleManager.AttackSteps[msg.uid].Count == 0)
            {
                BattleManager.instrance.LadderController(msg.uid, msg.x, msg.z, msg.aimid, msg.siteId);
            }
            else if(BattleManager.MoveSteps.ContainsKey(msg.uid))
            {
                // Only the newest waiting move is kept. Example: two moves arrive during a pending
                // attack. The first fills slot 0 and adds step 0; the second overwrites slot 0 and
                // adds no step.
                if(BattleManager.MoveSteps[msg.uid].Count == 0)
                {
                    BattleManager.MoveSteps[msg.uid].Add(msg);
                    AddInSyncStep(msg.uid, 0);
                }
                else
                {
                    BattleManager.MoveSteps[msg.uid][0] = msg;
                }
            }
            else
            {
                List<SyncMove> list = new List<SyncMove>();
                list.Add(msg);
                BattleManager.MoveSteps.Add(msg.uid, list);
                AddInSyncStep(msg.uid, 0);
            }
        }
        else
        {
            BattleManager.instrance.LadderController(msg.uid, msg.x, msg.z, msg.aimid, msg.siteId);
        }
    }

    /// <summary>
    /// 添加至同步序列
    /// </summary>
    /// <param name="uid"></param>
    /// <param name="type"></param>
    void AddInSyncStep(long uid, int type)
    {
        // SyncSteps holds each unit's order of pending steps. This file adds 0 for a deferred move
        // and 1 for an attack.
        if(BattleManager.SyncSteps.ContainsKey(uid))
        {
            BattleManager.SyncSteps[uid].Add(type);
        }
        else
        {
            List<int> _list = new List<int>();
            _list.Add(type);
            BattleManager.SyncSteps.Add(uid, _list);
        }
    }



    /// <summary>
    /// Converts a ladder attack message into a SyncAttack. atcNowHP becomes atcHp and each
    /// defender's nowHp becomes hp.
    /// </summary>
    public SyncAttack GetLadderAttackInfo(ResLadderAttackMsg msg)
    {
        SyncAttack syn = new SyncAttack();
        syn.atcId = msg.atcId;
        syn.atcX = msg.atcX;
        syn.atcY = msg.atcY;
        syn.type = msg.type;
        syn.atcHp = msg.atcNowHP;
        syn.skillId = msg.skillId;
        syn.nedDefId = msg.nedDefId;
        List<DefPlayerInfo> defPlayerlist = new List<DefPlayerInfo>();
        msg.defList.ForEach((p) => {
            DefPlayerInfo reward = new DefPlayerInfo();
            reward.defId = p.defId;
            reward.defX = p.defX;
            reward.defY = p.defY;
            reward.endX = p.endX;
            reward.endY = p.endY;
            reward.hurt = p.hurt;
            p.status.ForEach((q) => {
                reward.status.Add(q);
            });
            reward.duration = p.duration;
            reward.hp = p.nowHp;
            reward.reflectHurt = p.reflectHurt;
            reward.filchLife = p.filchLife;
            // Every defender receives the message-level defPlayerId and defSiteId, so all
            // defenders in one attack share one side.
            reward.playerId = msg.defPlayerId;
            reward.siteId = msg.defSiteId;
            defPlayerlist.Add(reward);
        });
        syn.defList = defPlayerlist;
        // The attacker's own side comes from myPlayerId and mySiteId, set after the defender list
        // is built.
        syn.increase = msg.increase;
        syn.playerId = msg.myPlayerId;
        syn.siteId = msg.mySiteId;

        return syn;
    }
}
