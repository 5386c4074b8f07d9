/*
 * Controls one battle unit each time OnController runs; StopLadderBack re-registers that method
 * with MyBattleTool. When AI runs locally, OnController drives AI, skill release, deferred moves
 * and normal attacks. In real-time battles it instead replays server steps through OnSync and
 * reports moves with TcpSend. OnNav and MoveFixedPoint end or filter navigation. GoBack, MoveBack
 * and stopBack push the unit along z for a set time, clamped to SpawerPositionShow markers. Death
 * notifies listeners by mode and updates army counters. Shared state includes isBacking,
 * isBackSide, maxBackSize, m_moveAction, Syncing and BattleManager's step queues keyed by uId.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroController : Controller
{
    private GameObject m_pointObj;
    /// <summary>
    /// Z limit for a back push: MoveBack sets it when the push is clamped at leftObj, and
    /// OnController calls stopBack once position.z reaches it while isBacking and isBackSide are
    /// both set.
    /// </summary>
    private float maxBackSize;
    [HideInInspector]
    public bool isChangeTarget = false;
    /// <summary>
    /// In sync mode, MoveFixedPoint drops any move to a point closer than this; for example, a
    /// point 0.2 units away is ignored.
    /// </summary>
    float allowMobileDistance = 0.3f;
    /// <summary>
    /// Caches the sibling components that the rest of the class uses, then tunes the NavMeshAgent.
    /// </summary>
    private void Awake()
    {
        status = GetComponent<Status>();
        ai = GetComponent<AI>();
        animationControl = GetComponent<HAnimation>();
        boxCollider = GetComponent<BoxCollider>();
        nav = GetComponent<NavMeshAgent>();
        navOBstacle = GetComponent<NavMeshObstacle>();
        skill = GetComponent<HSkill>();

        nav.avoidancePriority = 10;
        // Very high acceleration and angular speed make the agent reach full speed and face its
        // path almost at once.
        nav.acceleration = 1000;
        nav.angularSpeed = 10000;
        nav.obstacleAvoidanceType = ObstacleAvoidanceType.MedQualityObstacleAvoidance;
        nav.baseOffset = -0.1f;
        // With carving on, an enabled obstacle cuts its footprint out of the NavMesh, so other
        // agents path around it instead of pushing into it.
        navOBstacle.carving = true;
        nav.autoBraking = true;

        // Death only lowers armyFightNum while this stays false.
        isForeceDeath = false;
        state = RState.idle;

        // 为了让NPC能够拦住后排
        if (ai.type != AIType.Teammates)
        {
            // Unity treats lower priority values as more important, so teammates at 10 outrank
            // every other AI type at 60 during avoidance.
            nav.avoidancePriority = 60;
        }
    }

    void Start()
    {
        SetAllowAttackDistance(RState.attack1);
    }

    //击杀友军
    void OnMouseUp()
    {
        // Killing a unit by click is refused in the listed battle modes, in instance 999999, for
        // summoned units, and when StoryManager does not allow it for this object.
        if (GameManager.instrance.TypePVP() || GameManager.instrance.TypeTour() || GameManager.instrance.TypeNewLadder() 
        || GameManager.instrance.TypeMineCapture() || !StoryManager.instanrce.OpenKillArmy(gameObject)
        || GameManager.instrance.instanceId == 999999 || ai.type == AIType.Sumon || GameManager.instrance.TypeRelicWarPVP())
        {
            return;
        }
        if (ai.type != AIType.Teammates && status.statusCal.life > 0)
        {
            // The cancel icon is taken from the pool once and reused; later clicks only rebind its
            // target and callback.
            if(null == BattleManager.instrance.m_battleCancelIcon)
                BattleManager.instrance.m_battleCancelIcon = PoolManager.instrance.GetResource("UI_Destory", BattleManager.instrance.HUDParent, -1);
            BattleManager.instrance.m_battleCancelIcon.GetComponent<HUDDestory>().SetAction(
                gameObject,
                () => {
                    // Setting life to 0 makes the next OnController take the death branch instead
                    // of killing the unit directly.
                    status.statusCal.life = 0;
                });
        }
    }

    public override void OnController()
    {
        // Outside real-time battles, an undead unit at 0 life or less is held at 1, so it stays in
        // the living branch below.
        if (!GameManager.instrance.TypeRealTimeBattle() && status.statusCal.isUnDead && status.statusCal.life <= 0)
        {
            status.statusCal.life = 1;
        }

        if (status.statusCal.life > 0 && !isDeath)
        {
            if (isBacking && isBackSide)
            {
                if(transform.position.z >= maxBackSize)
                {
                    stopBack();
                }
            }
            // Sheep and petrified units skip all movement, AI and facing; only the death check
            // still runs for them.
            if (!status.statusCal.isSheep && !status.statusCal.isPetrifaction)
            {
                base.OnController();
                // Auto control does nothing until the AI has a nonzero target position.
                if (auto && Vector3.zero != ai.m_tarPos)
                {
                    // The AI only looks for a target when it has none and is not being pushed
                    // back.
                    if (GameManager.instrance.AIRun() && null == target && !isBacking)
                        ai.OnAi();
                    // Skills are auto-released only outside playback, for types other than summons
                    // and soldiers, and only when the unit is not hurt, attacking, backing or in
                    // any listed control state, with no skill active and no pending skill action.
                    if(!GameManager.arenaData.isPlayBack && ai.type != AIType.Sumon && ai.type != AIType.Soldier)
                        if(!isHurted && CheckAllSkillIsFalse() && !isAttack && !isBacking  && !status.statusCal.isShapeshifting 
                        && !status.statusCal.isStun && !status.statusCal.isSheep && !status.statusCal.isSilent)
                        if (m_skillAction == null)
                            ai.CheckToReleaseSkills();
                }
                
                if (GameManager.instrance.AIRun())
                {
                    // m_moveAction holds a deferred move, such as MoveBack queued by GoBack. Any
                    // animation other than idle or run is stopped first, and the action runs once
                    // before being cleared.
                    if (m_moveAction != null)
                    {
                        if (state != RState.idle && state != RState.run)
                        {
                            animationControl.mAnimation.Stop();
                        }
                        if (state != RState.idle || state != RState.run)
                        {
                            animationControl.AnimationPlayOver();
                        }
                        m_moveAction.Invoke();
                        m_moveAction = null;
                    }

                    // A skillId of -1 means no normal attack is pending for the current target.
                    if (null != target && -1 != skillId)
                    {
                        NorAttackTarget();
                    }
                }
                else if (GameManager.instrance.TypeRealTimeBattle())
                {
                    // Server steps are not consumed while the unit is petrified or stunned, so
                    // they stay queued until it can act.
                    if (!status.statusCal.isPetrifaction && !status.statusCal.isStun)
                    {
                        OnSync();
                    }

                    if (isSync &&  !GameManager.arenaData.isPlayBack)
                    {
                        if (null != target)
                        {  
                            // Moves and attack-range checks only run when this client drives sync
                            // and is not replaying.
                            if (CheckInAttRange())
                            {
                                DoNormalAttack();
                            }
                            else if (GameManager.instrance.TypeRealTimeBattle())
                            {
                                MyBattleTool.AddInGameDelegate(OnMoveDynamicPoint);
                                if (isChangeTarget)
                                {
                                    // Positions are sent as integers in thousandths, truncated: x
                                    // = 1.2345 becomes 1234.
                                    int x = (int)(transform.position.x * 1000);
                                    int z = (int)(transform.position.z * 1000);
                                    // A target with this object name is a wall, so its wallUId is
                                    // sent instead of a unit uId.
                                    if (target.name != "FX_Buff_YanShiZhiQiang")
                                        TcpSend.RequestSyncMove(status.statusCal.uId, x, z, target.GetComponent<Controller>().status.statusCal.uId, 0);
                                    else
                                        TcpSend.RequestSyncMove(status.statusCal.uId, x, z, target.GetComponent<AttackTarget>().wallUId, 0);
                                    isChangeTarget = false;
                                }
                            }
                        }
                        else
                        {
                            ai.OnAi();
                            isChangeTarget = true;
                        }
                        
                        // A move deferred during an attack runs only once no server attack step is
                        // in progress.
                        if (isAttack && m_moveAction != null && !Syncing)
                        {
                            m_moveAction.Invoke();
                            m_moveAction = null;
                        }
                    }
                    AttackCheck();
                }
                // The unit turns to face its target only when it is not navigating and is in no
                // special state.
                if (null != target && !isAnimaPause)
                {
                    if (!isAttack || !CheckAllSkillIsFalse())
                    {
                        if (!nav.enabled && !CheckSpecialState())
                        {
                            transform.LookAt(target.transform);
                            // Pitch is zeroed so the unit stays upright when the target is higher
                            // or lower.
                            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, transform.eulerAngles.z);
                        }
                    }
                }
            }
        }
        else
        {
            // Real-time death stops any run and removes both navigation delegates. Death is
            // delayed while the animation is paused or the state is not idle, unless the unit is a
            // sheep, and it is retried on a later call.
            if (GameManager.instrance.TypeRealTimeBattle())
            {
                isDeath = true;
                if (state == RState.run && GameManager.instrance.TypeRealTimeBattle())
                {
                    DoAction(RState.idle);
                    MyBattleTool.RemoveGameDelegate(OnNav);
                    MyBattleTool.RemoveGameDelegate(OnMoveDynamicPoint);
                }
                if (!status.statusCal.isSheep && (isAnimaPause || state != RState.idle))
                    return;
                Death();
            }
            else
            {
                // Outside real-time battles Death still runs for undead units, but they are not
                // flagged dead.
                if (!status.statusCal.isUnDead)  //静谧结界死前复活
                    isDeath = true;
                Death();
            }
            
        }
    }

    /// <summary>
    /// Ends navigation when the unit, with no target, is within 0.15 units of m_point, or when it
    /// has a target that is in attack range.
    /// </summary>
    public override void OnNav()
    {
        base.OnNav();

        if (null == target)
        {
            if (Vector3.Distance(m_point, transform.position) < 0.15f)
            {
                if (nav.enabled)
                    nav.Stop();
                if (GameManager.instrance.TypeRealTimeBattle())
                {
                    if (isSync)
                    {
                        Debugger.Log("OnNav结束----待机", "#555555");
                    }
                    else
                    {
                        // In real-time battles without sync, arriving consumes the front MoveSteps
                        // entry for this unit.
                        if (BattleManager.MoveSteps.ContainsKey(status.statusCal.uId) && BattleManager.MoveSteps[status.statusCal.uId].Count > 0)
                        {
                            BattleManager.MoveSteps[status.statusCal.uId].RemoveAt(0);
                        }
                    }
                }
                DoAction(RState.idle);
                isNav = false;
                MyBattleTool.RemoveGameDelegate(OnNav);
                if (isLadderBack)
                {
                    // The string must match the StopLadderBack method name; OnController stays
                    // unhooked for another half second after arrival.
                    Invoke("StopLadderBack", 0.5f);
                }
                
            }
        }
        else
        {
            // Range alone does not end navigation when the unit targets itself.
            if (CheckInAttRange() && target != gameObject)
            {
                if (nav.enabled)
                    nav.Stop();

                if (state == RState.run && GameManager.instrance.TypeRealTimeBattle())
                {
                    DoAction(RState.idle);
                }
                MyBattleTool.RemoveGameDelegate(OnNav);
                if (isLadderBack)
                {
                    Invoke("StopLadderBack", 0.5f);
                }

                Debugger.Log("OnNav结束----战斗", "#555555");
            }
        }
    }

    /// <summary>
    /// For a dead unit this cancels movement instead of starting it.
    /// </summary>
    public override void MoveFixedPoint(Vector3 point)
    {
        if (isDeath)
        {
            // isCancelMove makes the delegate removal happen only on the first call after death.
            if (!isCancelMove)
            {
                MyBattleTool.RemoveGameDelegate(OnMoveDynamicPoint);
                isCancelMove = true;
            }

            if (state == RState.run)
            {
                DoAction(RState.idle);
            }
        }

        else
        {
            if(isSync && Vector3.Distance(point, transform.position) < allowMobileDistance)
            {
                return;
            }
            base.MoveFixedPoint(point);
        }
        
    }

    /// <summary>
    /// Which listeners are notified depends on the mode: PVE copter notifies both, while real-time
    /// and PVP mine battles notify the side opposite this unit's tag.
    /// </summary>
    public override void Death()
    {
        if (GameManager.instrance.BothPveCopter())
        {
            Listener.NotifyEnemy(gameObject);
            Listener.NotifyHero(gameObject);
        }
        else if (GameManager.instrance.TypeRealTimeBattle())
        {
            if (gameObject.CompareTag("Enemy"))
            {
                Listener.NotifyHero(gameObject);
            }
            else
            {
                Listener.NotifyEnemy(gameObject);
            }
        }
        else if(GameManager.instrance.BothPvpMine())
        {
            if (gameObject.CompareTag("Enemy"))
            {
                Listener.NotifyHero(gameObject);
            }
            else
            {
                Listener.NotifyEnemy(gameObject);
            }
        }

        // 如果自定义士兵死亡则减少自定义士兵计数器
        if (ai.type == AIType.Soldier || ai.type == AIType.Cure)
        {
            // Counters are floored at 0, and a forced death leaves the friendly soldier count
            // unchanged.
            if (BattleManager.instrance.armyFightNum > 0 && !isForeceDeath)
            {
                BattleManager.instrance.armyFightNum--;
            }
        }

        if (GameManager.instrance.TypeRelicWarPVP() || GameManager.instrance.TypeNewLadder())
        {
            if (ai.type == AIType.EnemySolider || ai.type == AIType.EnemyCure)
            {
                if (BattleManager.instrance.armyEnemyFightNum > 0)
                {
                    BattleManager.instrance.armyEnemyFightNum--;
                }
            }
        }
        // The base class handles the rest of death only after the listeners and counters are
        // updated.
        base.Death();
    }

    /// <summary>
    /// Starts a back push lasting backTime, unless one is already running or the unit is already
    /// clamped at the side. HP checks are turned off even when no push starts.
    /// </summary>
    public void GoBack(float backTime, float keepTime)
    {
        canCheckHp = false;
        m_backTime = backTime;
        if (!isBacking && !isBackSide)
        {
            if (!GameManager.instrance.TypeRealTimeBattle())
            {
                // An idle unit is pushed at once. One that is attacking or using a skill is pushed
                // later through m_moveAction, but only in sync mode; otherwise the push is
                // dropped.
                if (!isAttack && CheckAllSkillIsFalse())
                {
                    m_moveAction = null;
                    MoveBack();
                }
                else
                {
                    if (isSync)
                    {
                        m_moveAction = MoveBack;
                    }
                }
            }
            else
            {
                MoveBack();
            }

        }
    }

    /// <summary>
    /// Computes the push target as nav.speed × m_backTime along z. For example, speed 3 and 0.5 s
    /// give 1.5 units. Dead units and units for which CanAttack is false are not moved.
    /// </summary>
    void MoveBack()
    {
        if (status.statusCal.life > 0)
        {
            if (!status.statusCal.CanAttack())
                return;
            if (!GameManager.instrance.TypeRealTimeBattle())
            {
                isBacking = true;
                // Cancelling first means a new push restarts the timer, so an older stopBack
                // cannot cut it short.
                CancelInvoke("stopBack");
                Invoke("stopBack", m_backTime);
            }
            // Clearing the target, together with isBacking, keeps OnController from letting the AI
            // pick a new one during the push.
            target = null;

            Vector3 point = Vector3.zero;
            if (!GameManager.instrance.TypeRealTimeBattle() || (GameManager.myself == 0 && GameManager.instrance.TypeRealTimeBattle()))
            {
                // Outside real-time battles, or on side 0, the push goes along +z and is capped at
                // leftObj's z. That cap becomes maxBackSize and sets isBackSide.
                point = transform.position + nav.speed * m_backTime * new Vector3(0, 0, 1);
                if (point.z > SpawerPositionShow.instrance.leftObj.transform.position.z)
                {
                    point = new Vector3(point.x, point.y, SpawerPositionShow.instrance.leftObj.transform.position.z);
                    maxBackSize = point.z;
                    isBackSide = true;
                }
            }
            else
            {
                point = transform.position - nav.speed * m_backTime * new Vector3(0, 0, 1);
                if (point.z < SpawerPositionShow.instrance.rightSideObj.transform.position.z)
                {
                    isBackSide = true;
                    point = new Vector3(point.x, point.y, SpawerPositionShow.instrance.rightSideObj.transform.position.z);
                }
            }
            // In real-time battles the point is recomputed by side, replacing the result above.
            // Side 1 moves along -z and side 0 along +z, with the clamps shown.
            if (GameManager.instrance.TypeRealTimeBattle())
            {
                if (GameManager.myself == 1)
                {
                    point = transform.position - nav.speed * m_backTime * new Vector3(0, 0, 1);
                    if (point.z > SpawerPositionShow.instrance.leftObj.transform.position.z)
                    {
                        point = new Vector3(point.x, point.y, SpawerPositionShow.instrance.leftObj.transform.position.z);
                        maxBackSize = 100;
                    }
                }
                else
                {
                    point = transform.position + nav.speed * m_backTime * new Vector3(0, 0, 1);
                    if (point.z < SpawerPositionShow.instrance.rightSideObj.transform.position.z)
                    {
                        point = new Vector3(point.x, point.y, SpawerPositionShow.instrance.rightSideObj.transform.position.z);
                    }
                }

                int x = (int)(point.x * 1000);
                int z = (int)(point.z * 1000);
                // The clamped point is sent in thousandths of a unit and is not applied locally.
                TcpSend.RequestLadderClickMove(status.status.uId, x, z, 0, 0);
            }
            else
            {
                SetNavMeshObstacle(false, point);
            }
        }
    }

    /// <summary>
    /// Runs from the Invoke timer set in MoveBack, or from OnController once maxBackSize is
    /// reached.
    /// </summary>
    void stopBack()
    {
        isBacking = false;
        CloseOnNav();
    }

    public override void LadderMoveBack()
    {
        // Unhooking OnController suspends all AI and attacks during a ladder back; StopLadderBack
        // restores it.
        MyBattleTool.RemoveGameDelegate(OnController);
        isBacking = true;
        isLadderBack = true;
    }

    public void StopLadderBack()
    {
        isLadderBack = false;
        isBacking = false;
        MyBattleTool.AddInGameDelegate(OnController);
    }



    /// <summary>
    /// When a teammate dies, it applies a debuff to every other living hero and shows a fly text.
    /// Nothing is applied in copter battles with condition 2, or when fewer than two heroes exist.
    /// </summary>
    void DeathHeroBuff()
    {
        if (ai.type == AIType.Teammates)
        {
            if (GameManager.instrance.TypeCopter() && GameManager.instrance.copterInfo.condition == 2)//S级
            {
                return;
            }
            if (BattleManager.instrance.heros.Count < 2)
                return;
            //加buff，播特效
            string heroName = XMLManager.GetHeroTplt(status.status.heroId).name;
            BattleControl.instrance.CreateFlyTextInBattle("[10A4E9]" + heroName + "[-]" + XMLManager.GetContentDSTplt(823) + "[FF0000]-5%[-]");
            int heroNum = BattleManager.instrance.heros.Count;
            for (int i = 0; i < heroNum; i++)
            {
                if(BattleManager.instrance.heros[i] != null && BattleManager.instrance.heros[i] != this.gameObject && 
                    BattleManager.instrance.heros[i].GetComponent<Controller>().state != RState.death)
                {
                    int buffID = 9999999;
                    T_base_buff_Template lTmp = XMLManager.GetbuffDSTplt(buffID);
                    GameObject s = PoolManager.instrance.GetResource(lTmp.release_effect, BattleManager.instrance.heros[i].gameObject.GetComponent<Controller>().mBuffPoint.transform, 0);
                    s.transform.localPosition = Vector3.zero;
                    s.transform.localEulerAngles = Vector3.zero;
                    AttackTarget lBufferAttackTarger = s.GetComponent<AttackTarget>();
                    // The pooled effect may keep lists from an earlier use, so they are cleared
                    // before the new buff is set.
                    lBufferAttackTarger.m_attackAttribute.Clear();
                    lBufferAttackTarger.m_attributeNum.Clear();
                    BattleManager.instrance.heros[i].GetComponent<Controller>().AddInBuffList(lTmp.hurt_type, s.name, lBufferAttackTarger);

                    List<AttackAttributeType> tmpAtt = new List<AttackAttributeType>();
                    tmpAtt.Add(GlobelManager.GetAttributeType(lTmp.effect[0][0]));
                    List<float> tmpAttNum = new List<float>();
                    // InvariantCulture makes the parse use a dot decimal separator whatever the
                    // device locale is; only the first effect entry is used.
                    tmpAttNum.Add(float.Parse(lTmp.effect[0][1], System.Globalization.CultureInfo.InvariantCulture));
                    lBufferAttackTarger.SetSkillBuffInfo(BattleManager.instrance.heros[i], lTmp.duration, tmpAtt, tmpAttNum, lTmp.id);
                    s = null;
                }
            }
        }
    }

    /// <summary>
    /// Replays the front server step queued for this uId: type 0 is a move and type 1 is an attack.
    /// While Syncing is set it does nothing but run a 2-second timeout.
    /// </summary>
    void OnSync()
    {
        
        if (!Syncing)
        {
            int count = BattleManager.SyncSteps.Count;
            if (count > 0 && BattleManager.SyncSteps.ContainsKey(status.statusCal.uId))
            {
                count = BattleManager.SyncSteps[status.statusCal.uId].Count;
                if (count > 0)
                {
                    int syncType = BattleManager.SyncSteps[status.statusCal.uId][0];
                    if (syncType == 0)
                    {
                        // MoveSteps and SyncSteps are popped together, so their fronts stay paired
                        // for each uId.
                        SyncMove move = BattleManager.MoveSteps[status.statusCal.uId][0];
                        BattleManager.instrance.LadderController(move.uid, move.x, move.z, move.aimid, move.siteId);
                        BattleManager.MoveSteps[status.statusCal.uId].RemoveAt(0);
                        BattleManager.SyncSteps[status.statusCal.uId].RemoveAt(0);
                    }
                    else if (syncType == 1)
                    {
                        // With no attack data yet, the unit enters Syncing anyway and waits; the
                        // timeout below will release it if nothing arrives.
                        if (BattleManager.AttackSteps[status.statusCal.uId].Count == 0)
                        {
                            DebugTool.LogSomeThing(status.statusCal.uId + " name " + name);
                            Debug.LogWarning(status.statusCal.uId + " name " + name);
                            m_sendSync = false;
                            //解决ai首次释放普通技能的时候，会直接出发stop
                            Syncing = true;
                            syncTime = 0;
                            return;
                        }
                        // The attack message is read from the front of the queue but not removed
                        // here.
                        attMsg = BattleManager.AttackSteps[status.statusCal.uId][0];

                        //groupbuff只找目标，不走逻辑造成伤害
                        if (attMsg.type == 6)
                        {
                            // Group buff messages are routed by the defender's side and do not set
                            // Syncing.
                            if (!GameManager.instrance.IsMySite(attMsg.defPlayerId, attMsg.defSiteId))
                            {
                                BattleManager.instrance.FindBuffSyncAttack(BattleManager.instrance.enemys, attMsg, this);
                            }
                            else
                            {
                                BattleManager.instrance.FindBuffSyncAttack(BattleManager.instrance.heros, attMsg, this);
                            }
                        }
                        else
                        {
                            m_sendSync = false;
                            Syncing = true;
                            syncTime = 0;
                            
                            //寻找目标
                            if (ai.type == AIType.Cure || ai.type == AIType.EnemyCure)
                            {
                                if (ai.type == AIType.Cure)
                                {
                                    target = BattleManager.instrance.FindSyncTarget(gameObject, BattleManager.instrance.heros, attMsg);
                                }
                                else if (ai.type == AIType.EnemyCure)
                                {
                                    target = BattleManager.instrance.FindSyncTarget(gameObject, BattleManager.instrance.enemys, attMsg);
                                }
                            }
                            else
                            {
                                if (attMsg.defList.Count > 0)
                                {
                                    if (GameManager.instrance.IsMySite(attMsg.defList[0].playerId, attMsg.defList[0].siteId))
                                    {
                                        target = BattleManager.instrance.FindSyncTarget(gameObject, BattleManager.instrance.heros, attMsg);
                                    }
                                    else
                                    {
                                        target = BattleManager.instrance.FindSyncTarget(gameObject, BattleManager.instrance.enemys, attMsg);
                                    }
                                }

                                if (null == target && attMsg.defList.Count > 0)
                                {
                                    if (CompareTag("Player"))
                                    {
                                        for (int i = 0, count2 = BattleManager.instrance.otherWallModels.Count; i < count2; i++)
                                        {
                                            if (BattleManager.instrance.otherWallModels[i].GetComponent<AttackTarget>().wallUId == attMsg.defList[0].defId)
                                            {
                                                target = BattleManager.instrance.otherWallModels[i];
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        for (int i = 0, count2 = BattleManager.instrance.myWallModels.Count; i < count2; i++)
                                        {
                                            if (BattleManager.instrance.myWallModels[i].GetComponent<AttackTarget>().wallUId == attMsg.defList[0].defId)
                                            {
                                                target = BattleManager.instrance.myWallModels[i];
                                                break;
                                            }
                                        }
                                    }
                                }
                                if (null == target)
                                {
                                    Debug.Log("this.gameName = " + this.gameObject.name + "****************Null");
                                    if (skillId != 0)
                                    {
                                        // skillId / 100 gives the template key: 12301 gives 123. A
                                        // miss is reported only for skills whose find_type is 1.
                                        if (XMLManager.GetSkillCommonDSTplt(skillId / 100).find_type == 1)
                                        {
                                            BattleManager.instrance.MissTarget(this, attMsg);
                                        }
                                    }
                                }
                            }

                            // The attacker list is chosen by the attacker's side, even when target
                            // is still null.
                            if (GameManager.instrance.IsMySite(attMsg.playerId, attMsg.siteId))
                            {
                                BattleManager.instrance.FindSyncAttacker(BattleManager.instrance.heros, attMsg, target);
                            }
                            else
                            {
                                BattleManager.instrance.FindSyncAttacker(BattleManager.instrance.enemys, attMsg, target);
                            }



                            //检查反弹和吸血
                            for (int j = 0, count2 = attMsg.defList.Count; j < count2; j++)
                            {
                                // Reflected damage is shown as a negative number on this unit, and
                                // life steal as a positive one.
                                if (attMsg.defList[j].reflectHurt != 0)
                                {
                                    BattleManager.instrance.CreateHUDNum(transform, -attMsg.defList[j].reflectHurt, AttackDescript.rebound);
                                }
                                if (attMsg.defList[j].filchLife != 0)
                                {
                                    BattleManager.instrance.CreateHUDNum(transform, attMsg.defList[j].filchLife, AttackDescript.none);
                                }
                            }
                        }
                    }
                }
            }
        }
        else
        {
            syncTime += Time.deltaTime;
            // If no step completes within 2 seconds of Syncing being set, attack and skill state
            // are reset so the unit can act again.
            if (syncTime > 2f)
            {
                Syncing = false;
                isAttack = false;
                ResetAllSkill();
            }
        }
    }
}
