/*
 * Drives one battle unit: picking and chasing targets, attacking, taking damage, dying, reviving,
 * buffs, hit flashes and scale bumps. Two modes run through every method. When
 * GameManager.instrance.TypeRealTimeBattle() is true, hit points and hit outcomes come from
 * entries stored with SaveLadderHiter, and attacks and moves go out through TcpSend. When AIRun()
 * is true, CombatCalculation computes damage locally. Control flows from InitModel, through
 * NorAttackTarget choosing between chasing (OnMoveDynamicPoint, MoveFixedPoint) and attacking
 * (DoNormalAttack, DoAction, PlayAnima or LadderAttack), then through GetDamage, GetAttDes and
 * GetLadderDamage on the victim, and finally through Death, SummonDeath and DeathAction2. These
 * steps share target, isAttack, isSkills, m_point and m_ObstacleModel.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

/// <summary>
/// Unity adds any of these components that are missing when the script is attached. This class
/// never assigns nav, navOBstacle, skill, animationControl, status or ai itself, so they must be
/// set before InitModel runs, because InitModel reads status and ai straight away.
/// </summary>
[RequireComponent(typeof(NavMeshAgent))]
[RequireComponent(typeof(AI))]
[RequireComponent(typeof(NavMeshObstacle))]
[RequireComponent(typeof(HSkill))]
[RequireComponent(typeof(HAnimation))]
[RequireComponent(typeof(Status))]
public abstract class Controller : MonoBehaviour
{
    /// <summary>
    /// Seconds. AttackCheck waits this long in real time after RecordLadderAttackTime before it may
    /// call LadderReset. nextFrameExcuteMoveDynamic passes the same value to GlobelManager.Monitor
    /// when it re-picks a target.
    /// </summary>
    protected const float ACTION_WAIT_TIME = 1.5f;

    //阵位
    [HideInInspector]
    public int teamerIndex = -1;
    //警戒半径
    public float detectRange = 10f;
    //允许攻击距离

    public float allowAttackDistabce = 1f;

    //攻击目标
    public GameObject target;

    //射击者
    public GameObject attacker;

    //仇恨列表
    public List<GameObject> hatredList = new List<GameObject>();

    //对方近战或者远程使用计数
    private List<long> m_defendList = new List<long>();

    //ladder 一阶段 ：对方对方士兵造成杀伤的血量缓存 用于校验
    public Dictionary<long, DefPlayerInfo> ladderHurtList = new Dictionary<long, DefPlayerInfo>();

    public GameObject mHead;

    /// <summary>
    /// RecycleEffect(false) scans the direct children of this object, mBuffPoint, mMidPoint and the
    /// unit's own transform. All three must be set before InitModel, because InitModel calls
    /// RecycleEffect(false).
    /// </summary>
    public GameObject mAttackPoint;

    public GameObject mMidPoint;

    public GameObject mBuffPoint;

    /// <summary>
    /// When present, every damage path refreshes its HUDHp. SummonDeath zeroes life and returns it
    /// to the pool.
    /// </summary>
    public GameObject mHpBar;

    /// <summary>
    /// Cached by the mMiniPoint setter, so the component lookup happens once per assignment.
    /// </summary>
    protected MinMapMovePointControl miniControl;
    protected GameObject miniPoint;

    /// <summary>
    /// The value assigned must be non-null, because the setter immediately calls GetComponent on it
    /// to fill miniControl.
    /// </summary>
    public GameObject mMiniPoint
    {
        get
        {
            return miniPoint;
        }
        set
        {
            miniPoint = value;
            miniControl = miniPoint.GetComponent<MinMapMovePointControl>();
        }
    }

    //中间悬浮点
    public float yHeight;

    //是否自动寻路
    public bool auto;

    //是否攻击
    public bool isAttack;

    /// <summary>
    /// 是否正被击退
    /// </summary>
    [HideInInspector]
    public bool isHitBack;

    /// <summary>
    /// 是否退场
    /// </summary>
    [HideInInspector]
    public bool isBack;

    //当前是否处于生成阻挡模型期
    public bool isNav;

    [HideInInspector]
    /// <summary>
    /// 是否位移技
    /// </summary>
    public bool isSkillMove;

    //是否飘逸传送
    [HideInInspector]
    public bool isCopterPoint;

    /// <summary>
    /// Far-away sentinel that ResetMPoint writes into m_point. It never equals a real destination,
    /// so after a reset the next MoveFixedPoint toward a target always re-issues SetDestination.
    /// </summary>
    private Vector3 m_initPoint = new Vector3(10000, 0, 10000);

    //控制第一次攻击时长不扣减的BOOL
    public bool isFirstAttack;

    //是否冻结动画
    public bool isAnimaPause;
    /// <summary>
    /// When true, SummonDeath removes this unit through BattleControl.instrance.RemoveBlack. Init
    /// clears it.
    /// </summary>
    public bool isBlcak;

    //是否正在播放被击动画
    public bool isHurted;

    //进入回溯的竞技场中？
    [HideInInspector]
    public bool isSync;

    //是否正在回溯一系列行为
    public bool Syncing;

    //是否退场
    [HideInInspector]
    public bool isBacking;
    /// <summary>
    /// OnMoveDynamicPoint clears this at the end of every call.
    /// </summary>
    [HideInInspector]
    public bool isBackSide;

    //usefulBuff字典
    public Dictionary<string, AttackTarget> usefulBuffDic = new Dictionary<string, AttackTarget>();

    //harmfulBuff字典
    public Dictionary<string, AttackTarget> harmfulBuffDic = new Dictionary<string, AttackTarget>();

    //是否能立即更新是否进入预警状态
    public bool canCheckHp = true;

    //最后一次参战位置
    [HideInInspector]
    public Vector3 lastPos;
    [HideInInspector]
    public Vector3 lastTargetPos;

    /// <summary>
    /// Last destination sent to the agent. MoveFixedPoint compares only x and z, so a new point
    /// that differs only in height is treated as the same destination.
    /// </summary>
    protected Vector3 m_point;

    //缓动 大小
    public Vector3 mScale = GlobelManager.MODEL_FIGHT_SIZE * GlobelManager.BE_ATTACK_SCALE;
    /// <summary>
    /// Normal size. mScale is this times BE_ATTACK_SCALE and is the size reached during the hit
    /// bump. InitModel swaps both to the elite size for monster_type 2 and for Boss-layer
    /// EnemyTeammates. SetScale grows toward mScale, then SetInitScale shrinks back to this.
    /// </summary>
    public Vector3 mInitScale = GlobelManager.MODEL_FIGHT_SIZE;
    protected bool shallOpenNavOb;

    //记录结束动画
    [HideInInspector]
    public int[] preResult = new int[6];
    /// <summary>
    /// Damage a Soldier has taken that has not yet been turned into lost attack. GetDamage converts
    /// each full status.status.life worth and keeps the remainder. GetLadderDamage resets it to 0
    /// when the unit dies.
    /// </summary>
    private int recordArmyhurtlife;
    //伤害类型枚举
    private enum preResultType
    {
        /// <summary>
        /// 检测是否开启
        /// </summary>
        preFlag = 0,
        /// <summary>
        /// Indices into preResult. Slot 1 holds predicted damage; slots 2 to 5 are flags where 1
        /// means that outcome happens. Slot 0 (preFlag) being 0 tells GetDamage to compute damage
        /// live instead of using the prediction.
        /// </summary>
        hurt = 1,
        isParry = 2,
        isCritical = 3,
        isDog = 4,
        isHit = 5
    }


    private Vector3 m_moveOffset;



    /// <summary>
    /// Time.time of the last chase re-aim in OnMoveDynamicPoint. Re-aims are spaced at least
    /// GlobelManager.CHECK_TARGET_TIME apart.
    /// </summary>
    protected float m_lastTime;

    //当前窗体内所有obj
    [HideInInspector]
    public List<Transform> m_LayerObjects = null;

    [HideInInspector]
    public System.Action m_AttackTargetDeleg = null;


    /// <summary>
    /// While true, SetNavMeshObstacle does not fetch an ObstacleModel when switching a unit to
    /// standing mode.
    /// </summary>
    [HideInInspector]
    public bool waitTheMonster = false;

    [HideInInspector]
    public bool isLadderBack;

    /// <summary>
    /// Pooled object fetched by the name "ObstacleModel" and placed at the unit when it stops to
    /// fight. It is returned whenever the unit starts moving or dies. At most one exists per unit,
    /// because it is only fetched when this field is null.
    /// </summary>
    protected GameObject m_ObstacleModel;


    // 斩杀相关

    //记录上次攻击时间
    public float m_RecordAttackTime;
    //放技能的技能id
    public int skillId = 0;

    //使用技能后调用的方法
    [HideInInspector]
    public System.Action m_skillAction = null;
    /// <summary>
    /// Queued move callback. DoNormalAttack runs it once, and only when Syncing is false, before
    /// any normal attack. SummonDeath drops it.
    /// </summary>
    [HideInInspector]
    public System.Action m_moveAction = null;


    /// <summary>
    /// Loaded in InitModel only when XMLManager.baseAi has an entry for heroId. OnController reads
    /// warn_period and warn_value from it for Teammates units, so those units need an entry.
    /// </summary>
    public T_base_ai_Template aitemp;
    /// <summary>
    /// Number shown as the heal text over the revived model in ReviveLife. The real-time branch
    /// copies status.resurgenceLife into it first.
    /// </summary>
    [HideInInspector]
    public int resurgenceLift = 0;

    //当前技能的各项数据
    public T_base_skillcommon_Template skillTemp;

    /// <summary>
    /// Seconds accumulated by OnController toward aitemp.warn_period. It resets to 0, not by
    /// subtraction, so any overshoot is dropped.
    /// </summary>
    public float warmCheckTime;
    protected float m_backTime;

    //AI预警计算
    [HideInInspector]
    public int m_backLife = 0;

    //伤害数值
    protected int m_damage;
    /// <summary>
    /// m_rebound, m_hitHestore and m_filch are per-hit results written by GetDamage in AIRun mode.
    /// They are reflected damage, skill heal and life steal, each shown on the attacker.
    /// </summary>
    protected int m_rebound;
    protected int m_hitHestore;
    protected int m_filch;

    //部分挂脚本
    [HideInInspector]
    public NavMeshAgent nav;
    [HideInInspector]
    public NavMeshObstacle navOBstacle;
    [HideInInspector]
    public BoxCollider boxCollider;

    [HideInInspector]
    public Status status;
    [HideInInspector]
    public HAnimation animationControl;
    [HideInInspector]
    public AI ai;
    [HideInInspector]
    public HSkill skill;
    [HideInInspector]
    public GetPlayActionEffect mPlayEffect;

    /// <summary>
    /// Pooled ring effect. SummonDeath and RecycleEffect(true) return it to the pool and null this
    /// field.
    /// </summary>
    [HideInInspector]
    public GameObject mGuangQuan;

    [HideInInspector]
    public GameObject mYinYing;

    /// <summary>
    /// Lets only one hit-scale bump run at a time. ToRed sets it before registering SetScale, and
    /// SetInitScale clears it when it finishes.
    /// </summary>
    private bool isSetScale;

    /// <summary>
    /// Remembers that the outline highlight is on, so RecoverShader can reapply it after putting
    /// back the stored shaders.
    /// </summary>
    private bool isOtcSelect;

    /// <summary>
    /// lastX and lastZ hold the last position sent to the server in thousandths of a unit,
    /// truncated. SendSyncMove skips sending while the rounded position is unchanged.
    /// </summary>
    private int lastX;
    private int lastZ;

    //记录攻击冷却时间   彩虹战利用
    protected float actionStartTime;

    //攻击是否会退
    protected bool attackWaitBack;

    //是否死亡
    public bool isDeath;

    //是否强制死亡
    public bool isForeceDeath;

    //是否能取消移动
    protected bool isCancelMove;

    //前端同步相关

    //同步救援硬直时间
    protected float syncTime;

    //强制目标坐标
    protected float m_synchronousX;
    /// <summary>
    /// m_synchronousX and m_synchronousZ are written together by SaveSyncPos.
    /// </summary>
    protected float m_synchronousZ;

    //前端构思的技能ID
    public bool[] isSkills = new bool[2];



    //是否发送了攻击
    public bool m_sendSync;

    public SyncAttack attMsg;

    /// <summary>
    /// 标记模型状态
    /// </summary>
    public RState state;

    /// <summary>
    /// Prepares a pooled unit for battle. Scale is fixed first, then Init resets all flags, which
    /// also disables the collider and the agent. The state is then forced to none so that
    /// DoAction(idle) is not treated as a repeat by PlayAnima's same-state check. After that the
    /// collider comes back on and OnController is registered.
    /// </summary>
    public void InitModel()
    {
        if (XMLManager.baseAi.HasTemplate(status.statusCal.heroId))
        {
            aitemp = XMLManager.GetAi(status.statusCal.heroId);
        }

        // Elite sizing from the monster table is skipped on Quartet maps. The Boss-layer check
        // below still applies there.
        if (GameManager.instrance.BattleMapType != MapType.Quartet)
        {
            if (XMLManager.baseMonsterDS.HasTemplate(status.statusCal.heroId))
            {
                T_base_monster_Template template = XMLManager.GetMonsterTplt(status.statusCal.heroId);
                // mScale is recomputed with the new base, so the hit bump stays proportional to
                // the elite size.
                if (template.monster_type == 2)
                {
                    mInitScale = GlobelManager.MODEL_FIGHT_ELITE_SIZE;
                    mScale = mInitScale * GlobelManager.BE_ATTACK_SCALE;
                    transform.localScale = mInitScale;
                }
            }
        }
        if (ai.type == AIType.EnemyTeammates && gameObject.layer == LayerMask.NameToLayer("Boss"))
        {
            mInitScale = GlobelManager.MODEL_FIGHT_ELITE_SIZE;
            mScale = mInitScale * GlobelManager.BE_ATTACK_SCALE;
            transform.localScale = mInitScale;
        }

        // Init turns boxCollider off, so it is re-enabled just after.
        Init();
        state = RState.none;
        DoAction(RState.idle);
        if (null != boxCollider)
        {
            boxCollider.enabled = true;
        }

        // Soldier and EnemySolider units register OnController 0.3 s later through
        // LaterAddInDelegate. All other types register at once.
        if (ai.type == AIType.Soldier || ai.type == AIType.EnemySolider)
        {
            Invoke("LaterAddInDelegate", 0.3f);
        }
        else
        {
            MyBattleTool.AddInGameDelegate(OnController);
        }



        // Starting with m_point at the current position means a MoveFixedPoint to this spot while
        // a target is set does not re-issue a path.
        m_point = transform.position;
        // Returns effect children left on the anchors and on the root by a previous use of this
        // pooled object.
        RecycleEffect(false);


        // Only units on the Default layer gather their transforms into m_LayerObjects.
        if (gameObject.layer == LayerMask.NameToLayer("Default"))
        {
            m_LayerObjects = ComTool.GetAllTransforms(transform);
        }

        if (mPlayEffect)
        {
            mPlayEffect.Init();
        }
    }


    //为了让士兵委托效率最高先进入事件再加入事件
    private void LaterAddInDelegate()
    {
        MyBattleTool.AddInGameDelegate(OnController);
    }

    /// <summary>
    /// AI 事件
    /// </summary>
    public virtual void OnController()
    {
        // In BothPveCopter battles, every call hands GlobelManager.Monitor a 2 s interval and a
        // callback that applies CombatCalculation.GetRestoreLife to this unit's stats.
        if (GameManager.instrance.BothPveCopter())
        {
            GlobelManager.Monitor(2f, () =>
            {
                CombatCalculation.GetRestoreLife(status.status, ref status.statusCal);
            });
        }

        // Warning timer for Teammates. With warn_period 3 and calls 0.02 s apart, the timer fires
        // about every 150 calls: canCheckHp is turned back on and, if warn_value is positive, the
        // warning check runs.
        if (ai.type == AIType.Teammates)
        {
            if (aitemp.warn_period > 0)
            {
                if (warmCheckTime >= aitemp.warn_period)
                {
                    //开启检测预警开关
                    canCheckHp = true;
                    warmCheckTime = 0;


                    // The obstacle model is returned first. AiManager.AIWarmListen is then
                    // deferred by one deltaTime through Invoke, so it runs on a later frame than
                    // the current state update.
                    if (aitemp.warn_value > 0)
                    {
                        RecycleObstacleModel();
                        Invoke("NextFrameExcuteAIWarm", Time.deltaTime);
                    }
                }
                else
                {
                    warmCheckTime += Time.deltaTime;
                }
            }
        }
    }

    //查找预警距离 防止KeyNote 因为和状态同步
    private void NextFrameExcuteAIWarm()
    {
        AiManager.AIWarmListen(aitemp, gameObject);
    }

    /// <summary>
    /// 设置需要使用的技能
    /// </summary>
    /// <param name="needTarget">是否需要ai选择目标</param>
    /// <param name="action">使用技能后的响应</param>
    /// <param name="m_skillId">技能</param>
    public void FindTargetForSkill(bool needTarget, System.Action action, int m_skillId)
    {
        // A zero id means no skill, and nothing changes. The template id is m_skillId / 100 by
        // integer division, for example 123405 gives 1234.
        if (m_skillId == 0) return;
        skillTemp = XMLManager.GetSkillCommonDSTplt(m_skillId / 100);
        // The callback is stored only if none is pending and the unit is not mid-attack. In AIRun
        // mode the target is also cleared, so the branch below picks a fresh one. A second call
        // while a callback is pending keeps the first callback.
        if (m_skillAction == null && !isAttack)
        {
            if (GameManager.instrance.AIRun())
            {
                target = null;
            }

            m_skillAction = action;
        }

        // A null target is filled only in AIRun mode. An existing target is replaced only in
        // real-time battles.
        if (null == target)
        {
            //如果非实时战斗 服务器判定使用技能
            if (GameManager.instrance.AIRun())
            {
                if (needTarget)
                {
                    // hurt_type 1 searches hatredList, or the opposing side's list when hatredList
                    // is empty (enemys for a Player, heros otherwise). Any other hurt_type
                    // searches the caster's own side.
                    if (skillTemp.hurt_type == 1)
                    {
                        if (hatredList.Count > 0)
                        {
                            target = AiManager.ReleaseSkill(skillTemp.skill_ai, gameObject, hatredList, m_skillId);
                        }
                        else
                        {
                            if (CompareTag("Player"))
                            {
                                target = AiManager.ReleaseSkill(skillTemp.skill_ai, gameObject, BattleManager.instrance.enemys, m_skillId);
                            }
                            else
                            {
                                target = AiManager.ReleaseSkill(skillTemp.skill_ai, gameObject, BattleManager.instrance.heros, m_skillId);
                            }
                        }
                    }
                    else
                    {
                        if (CompareTag("Player"))
                        {
                            target = AiManager.ReleaseSkill(skillTemp.skill_ai, gameObject, BattleManager.instrance.heros, m_skillId);
                        }
                        else
                        {
                            target = AiManager.ReleaseSkill(skillTemp.skill_ai, gameObject, BattleManager.instrance.enemys, m_skillId);
                        }
                    }
                }
                else
                {
                    // Without needTarget, hurt_type 1 still searches hatredList, even when it is
                    // empty, and every other hurt_type targets the caster itself.
                    if (skillTemp.hurt_type == 1)
                    {
                        target = AiManager.ReleaseSkill(skillTemp.skill_ai, gameObject, hatredList, m_skillId);
                    }
                    else
                    {
                        target = gameObject;
                    }
                }

            }
        }
        else
        {
            // Same selection rules as the AIRun branch, applied when a target already exists in a
            // real-time battle.
            if (GameManager.instrance.TypeRealTimeBattle())
            {
                if (needTarget)
                {
                    if (skillTemp.hurt_type == 1)
                    {
                        if (hatredList.Count > 0)
                        {
                            target = AiManager.ReleaseSkill(skillTemp.skill_ai, gameObject, hatredList, m_skillId);
                        }
                        else
                        {
                            if (CompareTag("Player"))
                            {
                                target = AiManager.ReleaseSkill(skillTemp.skill_ai, gameObject, BattleManager.instrance.enemys, m_skillId);
                            }
                            else
                            {
                                target = AiManager.ReleaseSkill(skillTemp.skill_ai, gameObject, BattleManager.instrance.heros, m_skillId);
                            }
                        }

                    }
                    else
                    {
                        if (CompareTag("Player"))
                        {
                            target = AiManager.ReleaseSkill(skillTemp.skill_ai, gameObject, BattleManager.instrance.heros, m_skillId);
                        }
                        else
                        {
                            target = AiManager.ReleaseSkill(skillTemp.skill_ai, gameObject, BattleManager.instrance.enemys, m_skillId);
                        }
                    }

                }
                else
                {
                    if (skillTemp.hurt_type == 1)
                    {
                        target = AiManager.ReleaseSkill(skillTemp.skill_ai, gameObject, hatredList, m_skillId);
                    }
                    else
                    {
                        target = gameObject;
                    }
                }
            }
        }
    }

    /// <summary>
    /// SummonDeath runs Init, which sets isDeath back to false and the state to idle. That is why
    /// the death animation and the isDeath flag are applied only after it returns.
    /// </summary>
    public virtual void Death()
    {
        animationControl.RestAnimPlaySpeed();//死亡时 若引停顿或已结束 恢复
        //召唤死亡
        if (status.statusCal.isSheep)
        {
            status.DoSheepWakeUp();
        }

        // OnMoveDynamicPoint is also removed inside CancelDelegate. Removing it here first stops
        // chasing before any of the reset work.
        MyBattleTool.RemoveGameDelegate(OnMoveDynamicPoint);
        SummonDeath();
        RecycleEffect(false);
        DoAction(RState.death);

        //设置死亡标记 进而暴力死亡
        isDeath = true;

        // Only Enemy deaths are reported to BattleManager.CheckSlowOverEffect.
        if (gameObject.CompareTag("Enemy"))
        {
            BattleManager.instrance.CheckSlowOverEffect(gameObject);
        }
    }

    //去掉动态移动因为被发现，更改寻路目标
    public void SummonDeath()
    {
        // Callbacks are removed before the reset so none of them acts on a half-cleared unit.
        CancelDelegate();


        // Life is zeroed before the bar is returned to the pool. The mHpBar field itself keeps its
        // reference.
        if (mHpBar)
        {
            status.statusCal.life = 0;
            //根据血量值回收
            PoolManager.instrance.RecycleResource(mHpBar, false);
        }

        //回收Black对象
        if (isBlcak)
        {
            BattleControl.instrance.RemoveBlack(this);
        }

        Init();

        // Units without resurgence drop their obstacle. Resurgence units switch to standing mode
        // with an obstacle model, except while unionBossId is nonzero.
        if (!status.statusCal.isResurgence)
        {
            RecycleObstacleModel();
        }
        else
        {
            //如果是重生者，阻挡模型设置成小怪，否则会造成AiSwitch函数 重生者单位死亡后向集结点移动 
            //当集结点离死亡点较远 会卡主死亡 导致下面实际为空

            //更正条件当开启了联合世界Boss的时候是需要移动的
            if (GameManager.instrance.unionBossId != 0)
            {
                RecycleObstacleModel();
            }
            else
            {
                SetNavMeshObstacle(true, Vector3.zero);
            }
        }
        // Init has already set the state to idle, so RecoverShader here does not clear
        // petrification or hyalinize. It restores the stored shaders only when neither flag is
        // set.
        RecoverShader();

        //状态清零
        SetAllowAttackDistance(RState.attack1);
        // Brings the attack range back to the normal attack's value from skill.GetSkillInfo.
        m_skillAction = null;
        m_moveAction = null;


        //删除光圈
        if (null != mGuangQuan)
        {
            PoolManager.instrance.RecycleResource(mGuangQuan, false);
            mGuangQuan = null;
        }
    }



    //暴力死亡 参与回溯
    public void DeathBySync()
    {
        //为了最后击杀造成的伤害飘动 延迟死亡以参与飘字
        isDeath = true;
        // isDeath is set first, so OnNav and MoveFixedPoint stop movement during the 0.8 s wait
        // before ForceDeathBySync runs.
        Invoke("ForceDeathBySync", 0.8f);
    }

    //强制死亡
    void ForceDeathBySync()
    {
        // Rechecks the flag and the active state, because within those 0.8 s Init may have cleared
        // isDeath or the object may have been deactivated.
        if (isDeath && gameObject.activeSelf)
        {
            // A running unit keeps its run state here. Death below switches it to the death
            // animation anyway.
            if (state != RState.run)
            {
                DoAction(RState.idle);
            }
            MyBattleTool.RemoveGameDelegate(OnNav);
            MyBattleTool.RemoveGameDelegate(OnMoveDynamicPoint);

            //强制死亡将参与回溯回收
            isForeceDeath = true;
            Death();
        }
    }

    /// <summary>
    /// Removes all five callbacks that this class registers with MyBattleTool. Subclass overrides
    /// need to call this base version to keep that.
    /// </summary>
    public virtual void CancelDelegate()
    {
        isNav = false;
        MyBattleTool.RemoveGameDelegate(SetScale);
        MyBattleTool.RemoveGameDelegate(SetInitScale);
        MyBattleTool.RemoveGameDelegate(OnController);
        MyBattleTool.RemoveGameDelegate(OnNav);
        MyBattleTool.RemoveGameDelegate(OnMoveDynamicPoint);
    }



    //转态nav
    public virtual void OnNav()
    {

        // Only real-time battles act here. A dead unit is switched to idle and stops chasing. In
        // every other case this base version does nothing.
        if (GameManager.instrance.TypeRealTimeBattle())
        {
            if (isDeath)
            {
                if (state != RState.idle)
                {
                    DoAction(RState.idle);
                }
                //触发死亡 关闭nav
                MyBattleTool.RemoveGameDelegate(OnMoveDynamicPoint);
                return;
            }
        }
    }



    //移动到选中目标寻路点
    public virtual void OnMoveDynamicPoint()
    {
        // Chases only when the target is another unit, no skill is in flight and no attack is
        // playing. ResetMPoint makes MoveFixedPoint re-issue the path even if the target has not
        // moved.
        if (null != target && target != gameObject && CheckAllSkillIsFalse() && !isAttack)
        {
            if (Time.time - m_lastTime >= GlobelManager.CHECK_TARGET_TIME)
            {
                ResetMPoint();
                Vector3 nextPoint = target.transform.position;
                MoveFixedPoint(nextPoint);
                m_lastTime = Time.time;
            }
        }
        else
        {
            //仅非实时战斗
            if (!GameManager.instrance.TypeRealTimeBattle())
            {
                //目标被移除，不再移动
                if (CheckAllSkillIsFalse() && !isBacking && !isAttack && BattleManager.instrance.enemys.Count == 0 && GameManager.instrance.BattleMapType != MapType.Maze && GameManager.instrance.instanceId % 100 != 11)
                {
                    target = null;
                    // Idle is set only for living units, so a death animation is not overwritten.
                    if (status.statusCal.life > 0)
                    {
                        DoAction(RState.idle);
                    }
                    if (nav.enabled && gameObject.activeSelf)
                    {
                        nav.Stop();
                    }
                }
                else
                {

                    MoveFixedPoint(ai.m_tarPos);
                }
            }
        }
        if (isBackSide)
        {
            isBackSide = false;
        }
    }




    //寻路到固定点  协议调用
    public virtual void MoveFixedPoint(Vector3 point)
    {
        // In real-time battles a dead unit removes its chase callback once (isCancelMove guards
        // repeats) and turns run into idle.
        if (GameManager.instrance.TypeRealTimeBattle())
        {
            if (isDeath)
            {
                if (!isCancelMove)
                {
                    MyBattleTool.RemoveGameDelegate(OnMoveDynamicPoint);
                    isCancelMove = true;
                }

                if (state == RState.run)
                {
                    DoAction(RState.idle);
                }
                return;
            }
        }

        // Alive and not attacking is required. AIRun additionally needs no skill in flight;
        // real-time battles move regardless.
        if (!isAttack && status.statusCal.life > 0)
        {
            if ((GameManager.instrance.AIRun() && CheckAllSkillIsFalse()) || GameManager.instrance.TypeRealTimeBattle())
            {
                // With a target, the path is re-issued only when x or z changed. Without a target
                // it is re-issued on every call.
                if (((null != target && (m_point.x != point.x || m_point.z != point.z)) || null == target))
                {
                    m_point = point;
                    DoAction(RState.run);
                    // With the agent on and the object active, only the destination is set. An
                    // inactive object drops the chase. With the agent off, the obstacle is
                    // disabled, the agent enabled, and the run animation started directly.
                    if (nav.enabled && gameObject.activeSelf)
                    {
                        nav.SetDestination(m_point);
                        RecycleObstacleModel();
                        DebugTool.LogNav(string.Format("{0} move to   {1}    selfPos == {2}", status.statusCal.uId, m_point, transform.position));
                    }
                    else if (!gameObject.activeSelf)
                    {
                        //组件失活 取消该委托
                        MyBattleTool.RemoveGameDelegate(OnMoveDynamicPoint);
                    }
                    else
                    {
                        navOBstacle.enabled = false;
                        nav.enabled = true;
                        nav.SetDestination(m_point);
                        DebugTool.LogNav(string.Format("{0} move to   {1}    selfPos == {2}", status.statusCal.uId, m_point, transform.position));
                        RecycleObstacleModel();
                        state = RState.run;
                        animationControl.PlayAnimation();
                    }
                    if (!isNav)
                    {
                        isNav = true;
                    }
                }
                // OnNav is registered on every call that reaches this block, even when the path
                // was not re-issued.
                MyBattleTool.AddInGameDelegate(OnNav);
            };
        }

    }

    //天梯模式用装备属性
    public void GetLadderDamage(GameObject attacker, int value, AttackDescript ad)
    {
        // con must exist on attacker. m_damage is reset so a missing real-time entry leaves it at
        // 0.
        m_damage = 0;
        Controller con = attacker.GetComponent<Controller>();


        //实时战斗扣除的固定数值
        if (GameManager.instrance.TypeRealTimeBattle())
        {
            if (con.ladderHurtList.ContainsKey(status.statusCal.uId))
            {
                m_damage = con.ladderHurtList[status.statusCal.uId].hurt;
            }
            else
            {
                return;
            }

            //重生判定
            if (status.statusCal.isResurgence && status.statusCal.isUseResurgence)
            {
                status.statusCal.life = 0;
                status.resurgenceLife = con.ladderHurtList[status.statusCal.uId].hp;
                status.statusCal.isUseResurgence = false;
                Debug.Log("重生生命值 " + status.resurgenceLife);
            }
            else
            {
                //如果死亡判断不了重生  统一死亡赋0
                if (isDeath)
                {
                    status.statusCal.life = 0;
                }
                else
                {
                    status.statusCal.life = con.ladderHurtList[status.statusCal.uId].hp;
                }
            }
        }
        else if (GameManager.instrance.AIRun())
        {
            // Local subtraction with a clamp. For example, life 50 hit for 80 becomes -30 and is
            // set to 0, or to 1 when isUnDead. On death the opposing side is told to drop
            // obstacles.
            m_damage = value;
            status.statusCal.life -= m_damage;
            if (status.statusCal.life <= 0)
            {
                //不死状态保留1点血 否则死亡量回0
                if (status.statusCal.isUnDead)
                {
                    status.statusCal.life = 1;
                }
                else
                {
                    status.statusCal.life = 0;
                    if (gameObject.CompareTag("Player"))
                    {
                        //主角死新怪出现清空障碍物,否则导致新怪 寻路到上次死亡点
                        Listener.NotifyEnemyRecycleObstacle(gameObject);
                    }
                    else if (gameObject.CompareTag("Enemy"))
                    {
                        Listener.NotifyHeroRecycleObstacle(gameObject);
                    }
                }

                //死亡无伤
                recordArmyhurtlife = 0;
            }
            else if (status.statusCal.life >= status.status.life)
            {
                con.target = null;
            }
        }

        // The hurt animation flag is set only for idle units while auto is off.
        if (m_damage > 0)
        {
            //受击动画打断攻击，防止动画冲突
            if (state == RState.idle && !auto)
            {
                isHurted = true;
            }
        }

        //受伤可以打断睡眠
        if (m_damage > 0)
        {
            if (status.statusCal.isSlumber)
            {
                harmfulBuffDic["FX_Buff_ShuiMian"].RecycleBuff();
                harmfulBuffDic.Remove("FX_Buff_ShuiMian");
                status.statusCal.isSlumber = false;
                status.statusCal.moveSpeed = status.status.moveSpeed;
                isAttack = false;
                animationControl.SetMoveSpeed();
                if (state == RState.run)
                {
                    SetNavMeshObstacle(false, Vector3.zero);
                }
            }
        }


        // Runs for hits from another unit, and for self-hits only when this unit's type is Cure or
        // EnemyCure.
        if (attacker != gameObject || (attacker.GetComponent<Controller>().ai.type == AIType.Cure || attacker.GetComponent<Controller>().ai.type == AIType.EnemyCure))
        {
            //伤害为正计入仇恨
            if (m_damage > 0 && (ai.type != AIType.Cure && ai.type != AIType.EnemyCure))
            {
                AddInHatred(attacker, m_damage);
            }

            Debugger.Log(string.Format("{0} 对 {1} 造成{2}点伤害", attacker.name, gameObject.name, m_damage), "#ff0000");
            if (null != transform)
            {
                //ui 飘血
                BattleManager.instrance.CreateHUDNum(transform, -m_damage, ad);
                this.attacker = attacker;
            }
            else
            {
                Debug.LogError("1111");
            }
            if (mHpBar)
            {
                mHpBar.GetComponent<HUDHp>().SetValue();
            }

            //伤害为0不受击
            if (m_damage > 0)
            {
                if (null != mPlayEffect)
                {
                    if (mPlayEffect.skin != null && mPlayEffect.skin.Length != 0)
                    {
                        StartHurtEffect();
                    }
                }
            }

            //实时战斗中死亡的时候需要兼容石化持续的问题，此时需要广播一个命令刷新
            if (status.statusCal.life == 0 && !status.statusCal.isUnDead && (status.statusCal.isPetrifaction) && GameManager.instrance.TypeRealTimeBattle())
            {
                //如果死亡了 停止该角色的收到的消息
                if (BattleManager.SyncSteps.ContainsKey(status.statusCal.uId))
                {
                    BattleManager.SyncSteps[status.statusCal.uId].Clear();
                }

                //恢复变速
                status.statusCal.isStun = false;
                status.statusCal.moveSpeed = status.status.moveSpeed;

                //恢复闪烁特效
                status.statusCal.isPetrifaction = false;
                if (null != mPlayEffect)
                {
                    if (mPlayEffect.skin != null)
                    {
                        for (int i = 0; i < mPlayEffect.skin.Length; i++)
                        {
                            for (int j = 0; j < mPlayEffect.skin[i].materials.Length; j++)
                            {
                                mPlayEffect.skin[i].materials[j].shader = mPlayEffect.originalShader[i, j];
                            }
                        }
                    }
                }


                animationControl.SetAnimPlaySpeed(state, status.statusCal.attackFreq);
                if (GameManager.instrance.TypeRealTimeBattle())
                {
                    Syncing = false;
                }

                if (GameManager.instrance.TypeRealTimeBattle() && !isDeath)
                {
                    DoAction(RState.idle);
                }
                else if (!isDeath)
                {
                    DoAction(RState.idle);
                }
                else
                {
                    DoAction(RState.death);
                }
                animationControl.SetMoveSpeed();
                Debug.Log("死亡结束石化");
            }

        }


    }

    /// <summary>
    /// 角色进入OTC时计算技能属性
    /// </summary>
    /// <param name="skillInfo"></param>
    /// <param name="ad"></param>
    //实时战斗和伤害文本的显示 OTC 属性技
    public void GetOtcContinueBuffDamage(DefSkillPlayerInfo skillInfo, AttackDescript ad)
    {
        // Real-time only. Server status codes set parry, not_hit, dodge, critical and resurgence
        // flags all on this unit, not on the attacker. Life is then taken from nowHp. This path
        // adds no hatred and sets no isHurted.
        m_damage = 0;
        if (GameManager.instrance.TypeRealTimeBattle())
        {
            m_damage = skillInfo.hurt;

            int nIndexCount = skillInfo.status.Count;

            for (int n = 0; n < nIndexCount; n++)
            {
                int nIndex = skillInfo.status[n];
                switch (nIndex)
                {
                    case (int)AttackDescript.parry:
                        status.statusCal.isParry = true;
                        break;
                    case (int)AttackDescript.not_hit:
                        status.statusCal.isHit = true;
                        break;
                    case (int)AttackDescript.dodge:
                        status.statusCal.isDodge = true;
                        break;
                    case (int)AttackDescript.critical:
                        status.statusCal.isCritical = true;
                        break;
                    case (int)AttackDescript.resurgence:
                        status.statusCal.isUseResurgence = true;
                        break;
                }
            }

            //重生判定
            if (status.statusCal.isResurgence && status.statusCal.isUseResurgence)
            {
                status.statusCal.life = 0;
                status.resurgenceLife = skillInfo.nowHp;
                Debug.Log("重生生命值 " + status.resurgenceLife);
            }
            else
            {
                //如果死亡判断不了重生  统一死亡赋0
                if (isDeath)
                {
                    status.statusCal.life = 0;
                }
                else
                {
                    status.statusCal.life = skillInfo.nowHp;
                }
            }

            if (null != transform)
                //ui 飘血
                BattleManager.instrance.CreateHUDNum(transform, -m_damage, ad);
            if (mHpBar)
            {
                mHpBar.GetComponent<HUDHp>().SetValue();
            }

            if (null != mPlayEffect)
            {
                if (mPlayEffect.skin != null && mPlayEffect.skin.Length != 0)
                {
                    StartHurtEffect();
                }
            }
        }
    }

    /// <summary>
    /// Shows a tick of damage from skillInfo.hurt, with hatred, HUD text, hp bar refresh and flash.
    /// Life is not changed here, so the bar shows whatever life already holds.
    /// </summary>
    public void GetSkillContinueBuff(Controller _controller, DefPlayerInfo skillInfo, AttackDescript ad)
    {

        m_damage = skillInfo.hurt;

        if (m_damage > 0)
        {
            //受击动画打断攻击，防止动画冲突
            if (state == RState.idle && !auto)
            {
                isHurted = true;
            }
        }



        // Same filter as GetLadderDamage: hits from another unit, or self-hits from a Cure type.
        if (_controller.gameObject != gameObject || (_controller.ai.type == AIType.Cure || _controller.ai.type == AIType.EnemyCure))
        {

            //伤害为正计入仇恨
            if (m_damage > 0 && (ai.type != AIType.Cure && ai.type != AIType.EnemyCure))
            {
                AddInHatred(_controller.gameObject, m_damage);
            }

            Debugger.Log(string.Format("{0} 对 {1} 造成{2}点伤害", _controller.name, gameObject.name, m_damage), "#ff0000");
            if (null != transform)
            {
                //ui 飘血
                BattleManager.instrance.CreateHUDNum(transform, -m_damage, ad);
                attacker = _controller.gameObject;
            }
            if (mHpBar)
            {
                mHpBar.GetComponent<HUDHp>().SetValue();
            }

            if (null != mPlayEffect)
            {
                if (mPlayEffect.skin != null && mPlayEffect.skin.Length != 0)
                {
                    StartHurtEffect();
                }
            }
        }
    }

    /// <summary>
    /// 获取伤害结果描述
    /// </summary>
    /// <param name="attDes"></param>
    /// <param name="_controller"></param>
    protected void GetAttDes(Controller _controller, ref AttackDescript attDes)
    {
        if (_controller.status.statusCal.isCritical)
        {
            if (status.statusCal.isParry)
            {
                //格挡暴击
                attDes = AttackDescript.parryCritical;
                status.statusCal.isParry = false;
                _controller.status.statusCal.isCritical = false;
            }
            else
            {
                //暴击
                attDes = AttackDescript.critical;
                _controller.status.statusCal.isCritical = false;
            }

        }
        else if (status.statusCal.isParry)
        {
            //格挡
            attDes = AttackDescript.parry;
            status.statusCal.isParry = false;
        }
        else if (_controller.status.statusCal.isDodge)
        {
            // 闪避
            attDes = AttackDescript.dodge;
            _controller.status.statusCal.isDodge = false;
        }
        else if (_controller.status.statusCal.isHit)
        {
            attDes = AttackDescript.not_hit;
            _controller.status.statusCal.isHit = false;
        }


    }


    //attacker 攻击者 Id 技能Id
    public void GetDamage(GameObject attacker, GameObject obj, int m_skillid, int rebound = 0, bool isrebound = false)
    {

        // The attacker must carry a Controller. Its preResult, statuses and hp bar are used
        // throughout.
        Controller con = attacker.GetComponent<Controller>();
        m_damage = 0;
        m_rebound = 0;
        m_filch = 0;

        AttackDescript attDes = AttackDescript.none;
        //无敌的时候，一次免疫伤害
        if (status.statusCal.isGod)
        {
            attDes = AttackDescript.god;
            status.statusCal.isGod = false;
        }
        else if (status.statusCal.isBuffimmunityMagic && m_skillid > 0)
        {
            attDes = AttackDescript.immunity_magic;
            status.statusCal.isBuffimmunityMagic = false;
        }
        else
        {
            //AI伤害 同步山 由模块AI计算伤害结果
            if (GameManager.instrance.AIRun())
            {
                //反弹伤害类型 不经过计算
                if (!isrebound)
                {
                    //每个回合开始时 若预判开启 通过预判接口结算伤害结果
                    if (con.ai.type == AIType.Cure || con.ai.type == AIType.EnemyCure)
                    {
                        m_damage = CombatCalculation.GetHurt(con.status.statusCal);
                    }
                    else
                    {
                        //AI结算伤害来自预判接口
                        if (con.preResult[0] == 0)
                        {
                            m_damage = CombatCalculation.GetHurt(m_skillid, con.status.statusCal, status.statusCal);
                        }
                        else
                        {
                            m_damage = con.preResult[(int)preResultType.hurt];
                            if (con.preResult[(int)preResultType.isParry] == 1)
                            {
                                status.statusCal.isParry = true;

                            }
                            if (con.preResult[(int)preResultType.isCritical] == 1)
                            {
                                con.status.statusCal.isCritical = true;
                            }
                            if (con.preResult[(int)preResultType.isDog] == 1)
                            {
                                con.status.statusCal.isDodge = true;
                            }
                            if (con.preResult[(int)preResultType.isHit] == 1)
                            {
                                con.status.statusCal.isHit = true;
                            }
                        }
                    }


                    //获取攻击描述
                    GetAttDes(con, ref attDes);

                    // Rebound depends on this unit's stats and is computed only for positive
                    // damage. The skill heal is computed on every hit, life steal only on positive
                    // damage.
                    if (m_damage > 0)
                    {
                        m_rebound = CombatCalculation.GetRebound(status.statusCal, m_damage);
                    }

                    m_hitHestore = CombatCalculation.GetLifeBack(m_skillid, con.status.status, ref con.status.statusCal);
                    if (m_damage > 0)
                    {
                        m_filch = CombatCalculation.GetFilchBack(m_damage, con.status.status, ref con.status.statusCal);
                    }

                    //吸血
                    if (m_filch > 0 && null != attacker && null != attacker.GetComponent<Controller>().mHpBar)
                    {
                        BattleManager.instrance.CreateHUDNum(attacker.transform, m_filch, AttackDescript.none);
                        attacker.GetComponent<Controller>().mHpBar.GetComponent<HUDHp>().SetValue();
                    }

                    //本次技能的吸血
                    if (m_hitHestore > 0 && null != attacker && null != attacker.GetComponent<Controller>().mHpBar)
                    {
                        BattleManager.instrance.CreateHUDNum(attacker.transform, m_hitHestore, AttackDescript.none);
                        attacker.GetComponent<Controller>().mHpBar.GetComponent<HUDHp>().SetValue();
                    }

                    // Teammates add up the damage they take in m_backLife and report each hit to
                    // AiManager.AIHPListen while canCheckHp is on.
                    if (ai.type == AIType.Teammates)
                    {
                        m_backLife += m_damage;
                        if (canCheckHp)
                        {
                            AiManager.AIHPListen(XMLManager.GetHeroTplt(status.statusCal.heroId).base_ai, gameObject, m_damage);
                        }
                    }

                }
                else
                {
                    m_damage = rebound;
                    attDes = AttackDescript.rebound;
                }


            }
            else
            {
                // Real-time status codes from the attacker's entry set parry and resurgence on
                // this unit, and not_hit, dodge and critical on the attacker, just before
                // GetAttDes consumes them. m_damage stays 0 here; GetLadderDamage reads the real
                // amount.
                int hurtListNum = 0;
                //天梯模式处理
                if (con.ladderHurtList.ContainsKey(status.statusCal.uId))
                {
                    hurtListNum = con.ladderHurtList[status.statusCal.uId].status.Count;
                }

                for (int i = 0; i < hurtListNum; i++)
                {
                    int nIndex = con.ladderHurtList[status.statusCal.uId].status[i];
                    switch (nIndex)
                    {
                        case (int)AttackDescript.parry:
                            status.statusCal.isParry = true;
                            break;
                        case (int)AttackDescript.not_hit:
                            con.status.statusCal.isHit = true;
                            break;
                        case (int)AttackDescript.dodge:
                            con.status.statusCal.isDodge = true;
                            break;
                        case (int)AttackDescript.critical:
                            con.status.statusCal.isCritical = true;
                            break;
                        case (int)AttackDescript.resurgence:
                            status.statusCal.isUseResurgence = true;
                            break;
                    }
                }
                //获取攻击描述
                GetAttDes(con, ref attDes);
            }

            GetLadderDamage(attacker, m_damage, attDes);
        }


        //AI同步模式的反弹 手动调用生效
        if (m_rebound != 0)
        {
            attacker.GetComponent<Controller>().GetDamage(gameObject, gameObject, 0, m_rebound, true);
        }

        //血量不为满 攻击伤害死亡
        //士兵的量血判断
        if (status.statusCal.life > m_damage && ai.type == AIType.Soldier)
        {
            recordArmyhurtlife += m_damage;
            int reduceValue = recordArmyhurtlife / status.status.life;
            if (reduceValue > 0)
            {
                //会使士兵消失
                status.SetStatusCal(AttackAttributeType.attack, -reduceValue * status.status.attact, AddType.itSelf, 0);
                recordArmyhurtlife = recordArmyhurtlife - reduceValue * status.status.life;
            }
        }



        // A Cure attacker stops targeting this unit once it is at full life.
        if (con.ai.type == AIType.Cure || con.ai.type == AIType.EnemyCure)
        {
            if (status.statusCal.life == status.status.life)
            {
                con.target = null;
            }
        }


        // A prediction is used for one hit only.
        con.ResetPreResult();
        StoryManager.instanrce.DoKillArmyStoryGuide();
    }



    /// <summary>
    /// Clears hatred for the unit. If it was the current target, SaveSyncPos also resets m_point
    /// and shallOpenNavOb is set.
    /// </summary>
    public void RemoveVisibleTarget(GameObject enemy)
    {
        if (null != enemy)
        {
            RemoveInHatred(enemy);
            if (enemy == target)
            {
                shallOpenNavOb = true;
                SaveSyncPos(Vector3.zero, false);
                target = null;
            }
        }
    }


    //改变仇恨
    public void RemoveInHatred(GameObject obj)
    {
        if (hatredList.Contains(obj))
        {
            hatredList.Remove(obj);
        }
    }

    /// <summary>
    /// Cure types keep no hatred. Objects named with "YanShiZhiQiang" never enter the list. Instead
    /// they become the target when within 5 units, of another tag, and while the state is below
    /// attack2. Any other obj must carry a Controller, and is added only while alive and of another
    /// tag.
    /// </summary>
    public void AddInHatred(GameObject obj, int num = 0)
    {
        if (ai.type == AIType.Cure || ai.type == AIType.EnemyCure)
        {
            return;
        }
        if (!hatredList.Contains(obj))
        {
            if (obj.name.Contains("YanShiZhiQiang"))
            {
                if (Vector3.Distance(this.gameObject.transform.position, obj.transform.position) <= 5
                    && !obj.CompareTag(this.gameObject.tag) && state < RState.attack2)
                {
                    target = obj;
                }
            }
            else
            {
                if (obj.GetComponent<Controller>().status.statusCal.life > 0 && !obj.CompareTag(gameObject.tag))
                {
                    hatredList.Add(obj);
                }
            }
        }
    }

    //原加载
    public int GetHatredCount()
    {
        // Rebuilds the list in two passes: first active objects, then those with another tag. For
        // example, [active enemy, inactive enemy, active ally] becomes [active enemy], and 1 is
        // returned.
        List<GameObject> tempHatred = new List<GameObject>();
        int count = hatredList.Count;

        for (int i = 0; i < count; ++i)
        {

            if (hatredList[i].activeSelf)
                tempHatred.Add(hatredList[i]);

        }
        hatredList.Clear();


        count = tempHatred.Count;

        for (int i = 0; i < count; ++i)
        {
            if (!tempHatred[i].CompareTag(gameObject.tag))
                hatredList.Add(tempHatred[i]);
        }

        return hatredList.Count;
    }


    public void SetAllowAttackDistance(RState state)
    {
        // The range comes straight from skill.GetSkillInfo for the given state.
        allowAttackDistabce = 0f;
        allowAttackDistabce = skill.GetSkillInfo(state).allowAttackDistance;
    }

    /// <summary>
    /// The single path for state changes. Real-time battles play idle, run and death locally, but
    /// hand attacks to LadderAttack. AIRun plays everything through PlayAnima.
    /// </summary>
    public void DoAction(RState state)
    {
        if (GameManager.instrance.TypeRealTimeBattle())
        {
            // Run and death are suppressed while petrified, but idle still plays when the unit is
            // not stunned.
            if (state == RState.idle || state == RState.run || state == RState.death)
            {
                if (!status.statusCal.isPetrifaction)
                {
                    PlayAnima(state);
                }

                if (!status.statusCal.isStun && state == RState.idle)
                {
                    PlayAnima(state);
                }
            }
            else
            {
                //被致盲 禁止攻击
                if (status.statusCal.isUnAttact || status.statusCal.isStun)
                {
                    if (!nav.enabled)
                    {
                        DoAction(RState.idle);
                    }
                    return;
                }

                if (status.statusCal.isChaos)
                {
                    return;
                }

                if (state == RState.attack1)
                {
                    skillId = 0;
                }
                LadderAttack(skillId, state);
            }
        }
        else if (GameManager.instrance.AIRun())
        {
            //特殊处理 睡眠中的单位 如果不是死亡状态
            if (state != RState.death && status.statusCal.isSlumber && status.statusCal.life > 0)
            {
                PlayAnima(RState.idle);
                return;
            }
            PlayAnima(state);
        }
    }

    //重置预判
    public void ResetPreResult()
    {
        // A fresh array replaces the reference that PlayAnima took from PreGetHurt.
        preResult = new int[6];
    }

    public void PlayAnima(RState state)
    {
        // In BothPveCopter and BothPvpMine battles, requesting the current state again does
        // nothing while no skill is in flight.
        if (this.state == state)
        {
            if (GameManager.instrance.BothPveCopter() || (GameManager.instrance.BothPvpMine()))
            {
                if (CheckAllSkillIsFalse())
                {
                    return;
                }
            }
        }
        //充能和冥龙攻击状态使用预判结果
        if (state == RState.attack1)
        {
            if (CompareTag("Player") && ((ai.type == AIType.Soldier) || (ai.type == AIType.Cure)) || CompareTag("Enemy") && ((ai.type == AIType.EnemySolider) || (ai.type == AIType.EnemyCure)) && GameManager.instrance.IsPreHurtType())
            {
                if (target.GetComponent<Status>())
                {
                    preResult = CombatCalculation.PreGetHurt(0, status.statusCal, target.GetComponent<Status>().statusCal);
                }
                else
                {
                    preResult = CombatCalculation.PreGetHurt(status.statusCal);
                }

                if (preResult[(int)preResultType.isCritical] == 1)
                {
                    DoAction(RState.attack2);
                    return;
                }
            }

        }

        // The state is stored before the switch, so the nested PlayAnima and DoAction calls below
        // see it.
        this.state = state;

        // Random.Range with int bounds excludes the maximum, so a missing uId becomes 1 to 99.
        if (status.statusCal.uId == 0)
        {
            status.statusCal.uId = Random.Range(1, 100);
        }
        DebugTool.Log(string.Format(" {0}   {1}   播放动画    动画 ==  {2} life ==  {3}    {4}", status.name, status.statusCal.uId, state, status.statusCal.life, nav.enabled));

        switch (this.state)
        {
            // Returning to idle ends any attack, which reopens chasing and DoNormalAttack.
            case RState.idle:
                isAttack = false;
                animationControl.PlayAnimation();
                break;
            case RState.run:
                animationControl.PlayAnimation();
                break;
            // Units without resurgence drop the obstacle so the body does not block paths.
            case RState.death:
                //AI层面 释放人物障碍物模型 尸体不挡路
                if (!status.statusCal.isResurgence)
                {
                    RecycleObstacleModel();
                }
                animationControl.PlayAnimation();
                break;
            // Faces the target on the horizontal plane only (pitch zeroed) except for
            // "Model_JianTa@model_fight". When isSync is set, animationControl.OnAttackSpeed is
            // registered. Without CanAttack, real-time units without resurgence go to idle.
            case RState.attack1:
                if (status.statusCal.CanAttack())
                {
                    if (gameObject.name != "Model_JianTa@model_fight")
                    {
                        transform.LookAt(target.transform);
                        transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, transform.eulerAngles.z);
                    }
                    skillId = 0;
                    isAttack = true;
                    //攻击速度改变时 监听动画刷新事件 设置动画速度同时设置相关移动速度
                    if (isSync)
                    {
                        MyBattleTool.AddInGameDelegate(animationControl.OnAttackSpeed);
                    }
                    animationControl.PlayAnimation();
                }
                else
                {
                    if (GameManager.instrance.TypeRealTimeBattle())
                    {
                        //此处判断致盲后是否允许复活行为
                        if (!status.statusCal.isResurgence)
                        {
                            PlayAnima(RState.idle);
                        }
                    }
                }
                break;
            // attack2 and attack3 set isSkills[0] and isSkills[1]. Those flags block moving and
            // normal attacks through CheckAllSkillIsFalse until ResetAllSkill clears them.
            case RState.attack2:
                {
                    bool flag = (null == skill.GetSkillInfo(RState.attack2).mAnimClip) ? false : true;
                    DoSkill(ref isSkills[0], flag);
                }

                animationControl.PlayAnimation();
                break;
            case RState.attack3:
                {
                    bool flag = (null == skill.GetSkillInfo(RState.attack3).mAnimClip) ? false : true;
                    DoSkill(ref isSkills[1], flag);
                }
                animationControl.PlayAnimation();
                break;
            case RState.idle1:
                animationControl.PlayAnimation();
                break;
        }
    }

    /// <summary>
    /// Calling this with no model is harmless, and it always leaves the field null.
    /// </summary>
    public void RecycleObstacleModel()
    {
        if (null != m_ObstacleModel)
        {
            PoolManager.instrance.RecycleResource(m_ObstacleModel, false);
            m_ObstacleModel = null;
        }
    }
    /// <summary>
    ///设置NavMeshObstacle
    /// </summary>
    /// <param name="flag"> false(Obstacle) true(Nav)</param>
    public virtual void SetNavMeshObstacle(bool flag, Vector3 pos)
    {
        DebugTool.LogNav(string.Format("{0} ready move to   {1}    selfPos == {2}   flag {3}", status.statusCal.uId, pos, transform.position, flag));

        //如果是移动NavMesh模式，检测战斗入口 关闭寻路的目标搜索
        if (flag)
        {
            if (flag == navOBstacle.enabled)
            {
                return;
            }

            CloseOnNav();
        }
        else
        {
            if (gameObject.name.Contains("MeiDuSha"))
            {
                Debug.Log("nav打开，但不移动");
            }
        }

        nav.enabled = false;

        if (flag)
        {
            if (null == m_ObstacleModel && !waitTheMonster)
            {
                // The pooled model copies the unit's local position and rotation at half scale.
                m_ObstacleModel = PoolManager.instrance.GetResource("ObstacleModel", null,
                   -1);
                m_ObstacleModel.transform.localPosition = transform.localPosition;
                m_ObstacleModel.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                m_ObstacleModel.transform.localEulerAngles = transform.localEulerAngles;
            }
        }

        // 开启导航重设setdestination 坐标
        if ((Vector3.zero != pos) && nav.speed > 0f)
        {
            isNav = true;
        }

        //状态切换
        if (status.statusCal.life > 0)
        {
            if (GameManager.instrance.TypeRealTimeBattle())
            {
                nav.enabled = !flag;
            }
            else
            {
                waitFrameToExcute(flag, pos);
            }

            // A copter teleport point stays valid only while a target is set.
            if (isCopterPoint && null == target)
            {
                //一旦开启导航就失效
                isCopterPoint = false;
            }
        }
    }

    /// <summary>
    /// Example: flag false, pos (3,0,4), speed 3.5. The agent is enabled, the obstacle returned,
    /// SetDestination(3,0,4) is called and the state becomes run. With pos zero, m_point is used
    /// instead.
    /// </summary>
    private void waitFrameToExcute(bool flag, Vector3 pos)
    {
        DebugTool.LogNav(string.Format("{0} move to   {1}    selfPos == {2}   flag {3}", status.statusCal.uId, pos, transform.position, flag));
        if (flag)
        {
            if (!nav.enabled && nav.speed > 0f)
            {
                nav.enabled = !flag;
            }
        }
        else
        {
            if (nav.speed > 0f)
            {
                nav.enabled = !flag;
            }
        }

        if (nav.enabled || Vector3.zero != pos)
        {
            RecycleObstacleModel();
            // A zero-speed agent or an inactive object stops after the obstacle is returned,
            // without setting a destination.
            if (nav.speed == 0f || !gameObject.activeSelf)
            {
                return;
            }

            isAttack = false;
            isNav = true;

            if (pos != Vector3.zero)
            {
                nav.SetDestination(pos);
            }
            else if (m_point != Vector3.zero)
            {
                nav.SetDestination(m_point);
            }
            else
            {
                Debug.LogError("destination error :  ");
            }
            state = RState.run;

            animationControl.PlayAnimation();
        }
    }

    //添加buff 到列表
    public void AddInBuffList(int type, string name, AttackTarget aTarget)
    {
        if (type == (int)SkillBuffType.useful)
        {
            if (!usefulBuffDic.ContainsKey(name))
            {
                usefulBuffDic.Add(name, aTarget);
            }
            else
            {
                if (null != usefulBuffDic[name])
                {
                    usefulBuffDic[name].RecycleBuff();
                    usefulBuffDic.Remove(name);
                }
                usefulBuffDic.Add(name, aTarget);
            }
        }
        else
        {
            if (!harmfulBuffDic.ContainsKey(name))
            {
                harmfulBuffDic.Add(name, aTarget);
            }
            else
            {
                if (null != harmfulBuffDic[name])
                {
                    harmfulBuffDic[name].RecycleBuff();
                    harmfulBuffDic.Remove(name);
                }
                harmfulBuffDic.Add(name, aTarget);
            }
        }

    }

    //原buff消失
    public void RemoveInBuffList(int type, string name)
    {
        if (type == 2)
        {
            if (usefulBuffDic.ContainsKey(name))
            {
                usefulBuffDic.Remove(name);
            }
        }
        else
        {
            if (harmfulBuffDic.ContainsKey(name))
            {
                harmfulBuffDic.Remove(name);
            }
        }
    }

    //调研战掠夺类buff
    public void RemoveInBuffList(string tName)
    {
        if (usefulBuffDic.ContainsKey(tName))
        {
            usefulBuffDic[tName].AccordRecycleBuff();
        }
        else if (harmfulBuffDic.ContainsKey(tName))
        {
            harmfulBuffDic[tName].AccordRecycleBuff();
        }
    }

    //死亡去除buff
    public void ClearBuffList(int type)
    {
        if (type == 2)
        {
            foreach (var item in usefulBuffDic)
            {
                item.Value.RecycleBuff();
            }
            usefulBuffDic.Clear();
        }
        else
        {
            foreach (var item in harmfulBuffDic)
            {
                item.Value.RecycleBuff();
            }
            harmfulBuffDic.Clear();
        }
    }

    /// <summary>
    /// Only the flag is set; isMoment is not read.
    /// </summary>
    private void DoSkill(ref bool isSkill, bool isMoment)
    {
        isSkill = true;
    }

    /// <summary>
    /// Full cleanup for units without resurgence: shaders, the sheep model swapped back to the real
    /// one, stun lifted, effects plus target and attacker cleared, collider on. Resurgence units
    /// only disable their agent.
    /// </summary>
    protected void DeathAction1()
    {
        if (!status.statusCal.isResurgence)
        {
            RecoverShader();
            //召唤死亡时需要复活显示
            if (status.statusCal.isSheep)
            {
                status.statusCal.isSheep = false;
                PoolManager.instrance.RecycleResource(status.Cinderella, false);
                status.Cinderella = null;
                animationControl.mAnimation.gameObject.SetActive(true);
            }
            if (status.statusCal.isStun)
            {
                status.statusCal.isStun = false;
                animationControl.mAnimation.gameObject.SetActive(true);
                animationControl.RestAnimPlaySpeed();
            }
            RecycleEffect(true);
            if (null != boxCollider)
                boxCollider.enabled = true;
        }
        else
        {
            nav.enabled = false;
        }
    }

    /// <summary>
    /// Resurgence is switched off around ReviveLife and DeathAction1, so cleanup takes the full
    /// path while a new pooled model is spawned. Buffs of both types are cleared, then the flag is
    /// restored.
    /// </summary>
    public void DeathAction2()
    {
        if (status.statusCal.isResurgence && GameManager.instrance.unionBossId == 0)
        {
            status.statusCal.isResurgence = false;
            ReviveLife();
            DeathAction1();
            ClearBuffList(1);
            ClearBuffList(2);
            status.statusCal.isResurgence = true;

        }

        DoAction(RState.idle);
        RecoverShader();
        if (gameObject.CompareTag("Enemy"))
        {
            BattleManager.instrance.RemoveOutEnemysList(this.gameObject);
            if (null != GuideManager.instance)
            {
                // In instance 999999, when the enemy count is 4 at guide step 5, every hero stops,
                // goes idle, player control is disabled and the guide tip closes.
                if (GameManager.instrance.instanceId == 999999 && BattleManager.instrance.enemys.Count == 4 && GuideManager.instance.stepIndex == 5)
                {
                    for (int i = 0, length = BattleManager.instrance.heros.Count; i < length; ++i)
                    {
                        Controller controller = BattleManager.instrance.heros[i].GetComponent<Controller>();
                        if (controller.nav.enabled)
                        {
                            controller.nav.Stop();
                        }
                        controller.DoAction(RState.idle);
                    }

                    BattleManager.instrance.SetControlle(false);
                    GuideManager.instance.CloseTipObj(null);
                }
            }
        }
        else if (gameObject.CompareTag("Player"))
        {
            BattleManager.instrance.RemoveOutHerosList(this.gameObject);
        }
        //死亡禁用障碍模型
        RecycleObstacleModel();
    }

    /// <summary>
    /// 判定选中目标是否在技能作用范围内
    /// </summary>
    /// <returns></returns>
    private bool isTargetInRange()
    {
        if (skillId <= 0 && m_skillAction == null) return false;

        if (skillId <= 0)
        {
            skillId = ai.m_saveSkillId;
            return false;
        }

        T_base_skillcommon_Template scm = XMLManager.GetSkillCommonDSTplt(skillId / 100);
        // find_type 2 tests whether any unit in the chosen side list is strictly within find_R;
        // find_R -1 passes at once. For example, find_R 6 with one enemy at 5.9 passes. Every
        // other find_type passes.
        if (scm.find_type == 2)
        {
            List<GameObject> list = new List<GameObject>();
            if (CompareTag("Player"))
            {
                if (scm.hurt_type == 1)
                {
                    list = BattleManager.instrance.enemys;
                }
                else
                {
                    list = BattleManager.instrance.heros;
                }
            }
            else
            {
                if (scm.hurt_type == 1)
                {
                    list = BattleManager.instrance.heros;
                }
                else
                {
                    list = BattleManager.instrance.enemys;
                }
            }

            int count = list.Count;
            if (scm.find_R == -1)
            {
                return true;
            }
            for (int i = 0; i < count; i++)
            {
                if (Vector3.Distance(list[i].transform.position, transform.position) < scm.find_R) return true;
            }
            return false;
        }

        return true;
    }

    //并发重击
    protected void DoNormalAttack()
    {
        if (CheckAllSkillIsFalse() && !m_sendSync && !isAttack)
        {
            // These two models fire a pending skill right away, ignoring range and cooldown,
            // unless shapeshifted.
            if (gameObject.name.Contains("Model_YueZhiNvJiSi@model") ||
                gameObject.name.Contains("Model_MeiDuSha@model"))
            {
                if (m_skillAction != null && !status.statusCal.isShapeshifting)
                {
                    m_skillAction.Invoke();
                    m_skillAction = null;
                    return;
                }
            }

            // Other units fire a pending skill only when the animation cooldown is 0 and the
            // target is neither YanShiZhiQiang nor magic-immune, and isTargetInRange agrees.
            // target must be set.
            if (m_skillAction != null
                && animationControl.nowCdTime == 0f
                && !target.name.Contains("YanShiZhiQiang") && !target.GetComponent<Controller>().status.statusCal.isBuffimmunityMagic && isTargetInRange())
            {
                m_skillAction();
                m_skillAction = null;
                return;
            }

            if (m_moveAction != null && !Syncing)
            {
                m_moveAction();
                m_moveAction = null;
                return;
            }

            bool onAttack = true;

            // These two models never normal attack. They only mark themselves as in battle, except
            // against YanShiZhiQiang, where they use attack3 or attack2.
            if (gameObject.name.Contains("Model_YueZhiNvJiSi@model") ||
                gameObject.name.Contains("Model_MeiDuSha@model"))
            {
                isFirstAttack = true;
                onAttack = false;
                BattleManager.instrance.RecordEnterBattle(transform.CompareTag("Player"));
            }

            if (target.name.Contains("YanShiZhiQiang"))
            {
                // The interval is strict. With attackFreq 1.2 and the last attack at 10.0, the
                // next one may start after 11.2.
                if (Time.time - m_RecordAttackTime > status.statusCal.attackFreq && !isAttack)
                {
                    m_RecordAttackTime = Time.time;
                    if (onAttack)
                    {
                        DoAction(RState.attack1);
                    }
                    else
                    {
                        if (gameObject.name.Contains("Model_YueZhiNvJiSi@model"))
                        {
                            DoAction(RState.attack3);
                        }
                        else
                        {
                            if (gameObject.name.Contains("Model_MeiDuSha@model"))
                                DoAction(RState.attack2);
                        }

                    }
                }
                else
                {
                    DoAction(RState.idle);
                }
            }
            else
            {
                if (!onAttack)
                {
                    return;
                }

                //当前AI类型是治疗，或者追击的目标没有死
                if (ai.type == AIType.Cure || ai.type == AIType.EnemyCure ||
                    (null != target && !target.CompareTag(this.tag) && !target.GetComponent<Controller>().isDeath))
                {
                    {
                        //被致盲/eney
                        if (status.statusCal.isUnAttact || status.statusCal.isStun)
                        {
                            //提前死亡致盲后的动画问题 
                            //只能等着
                            if (!nav.enabled)
                            {
                                DoAction(RState.idle);
                            }
                        }
                        else
                        {
                            // Real-time battles also require status.CanAttack(). attack1 then goes
                            // through DoAction to LadderAttack, which sends the request.
                            if (GameManager.instrance.TypeRealTimeBattle())
                            {
                                if (Time.time - m_RecordAttackTime > status.statusCal.attackFreq && !isAttack && status.CanAttack())
                                {
                                    isFirstAttack = true;
                                    //重置攻击时间
                                    m_RecordAttackTime = Time.time;
                                    DoAction(RState.attack1);
                                }
                                else
                                {
                                    DoAction(RState.idle);
                                }
                            }
                            else if (Time.time - m_RecordAttackTime > status.statusCal.attackFreq && !isAttack)
                            {
                                isFirstAttack = true;
                                //进入战斗状态计时
                                if (GameManager.instrance.TypeRealTimeBattle())
                                {
                                    BattleManager.instrance.RecordEnterBattle(this.CompareTag("Player"));
                                }
                                else
                                {
                                    if (ai.type != AIType.Cure && ai.type != AIType.EnemyCure)
                                        BattleManager.instrance.RecordEnterBattle(this.CompareTag("Player"));
                                }
                                //重置攻击时间
                                m_RecordAttackTime = Time.time;
                                DoAction(RState.attack1);
                            }
                            else
                            {
                                DoAction(RState.idle);
                            }
                        }
                    }
                }
                else
                {
                    target = null;
                    ai.OnAi();
                }
            }
        }
    }


    /// <summary>
    /// The latest info for a uid replaces any earlier one. The victim's GetDamage and
    /// GetLadderDamage read these entries.
    /// </summary>
    public void SaveLadderHiter(long uid, DefPlayerInfo info)
    {
        if (ladderHurtList.ContainsKey(uid))
        {
            ladderHurtList.Remove(uid);
        }
        ladderHurtList.Add(uid, info);
    }

    /// <summary>
    /// Acts only when idle, or when running with no target. The skill flags are read for
    /// ReTimeCount before ResetAllSkill clears them; slot 0 maps to ReTimeCount(1).
    /// </summary>
    public void LadderReset(bool isCd)
    {
        if (state == RState.idle || (state == RState.run && target == null))
        {
            target = null;
            isAttack = false;
            m_sendSync = false;
            attackWaitBack = false;
            if (isCd && tag == "Player")
            {
                if (skillId != 0)
                {
                    skillId = 0;
                    m_skillAction = null;
                    for (int i = 0; i < isSkills.Length; i++)
                    {
                        if (isSkills[i])
                        {
                            ai.ReTimeCount(i + 1);
                            break;
                        }
                    }
                }
            }
            ResetAllSkill();
        }
    }


    /// <summary>
    /// Empty hook for subclasses.
    /// </summary>
    public virtual void LadderMoveBack()
    {

    }

    /// <summary>
    /// Shared reset for spawning and death. It clears every battle flag, the real-time steps for
    /// this uId, m_point, skill flags and hatred. m_RecordAttackTime goes to 0, so the first attack
    /// is not delayed.
    /// </summary>
    protected void Init()
    {
        isFirstAttack = false;
        isAttack = false;
        target = null;
        attacker = null;
        isBack = false;
        m_sendSync = false;
        Syncing = false;
        isNav = false;
        isAnimaPause = false;
        isBlcak = false;
        isBacking = false;
        isDeath = false;
        isCancelMove = false;
        isForeceDeath = false;
        if (null != BattleManager.instrance && GameManager.instrance.TypeRealTimeBattle())
        {
            BattleManager.instrance.ClearControllerStep(status.statusCal.uId);
        }
        ResetMPoint();
        ResetAllSkill();
        hatredList.Clear();
        m_RecordAttackTime = 0;
        if (null != attacker)
        {
            attacker.GetComponent<Controller>().target = null;
        }

        if (null != boxCollider)
        {
            boxCollider.enabled = false;
        }
        // The obstacle is kept on units whose names contain JuMa, JianTa or BingYing. The agent is
        // turned off for all units.
        if (null != nav && null != navOBstacle)
        {
            if (!name.Contains("JuMa") && !name.Contains("JianTa") && !name.Contains("BingYing"))
            {
                navOBstacle.enabled = false;
            }
            nav.enabled = false;
        }

        target = null;

        // Set directly without playing any animation. Callers choose the animation afterwards.
        state = RState.idle;
    }

    public void ResetMPoint()
    {
        m_point = m_initPoint;
    }

    public void ResetAllSkill()
    {
        for (int i = 0; i < isSkills.Length; ++i)
        {
            isSkills[i] = false;
        }
    }

    /// <summary>
    /// StopCoroutine with a string stops only coroutines started by name, which is how
    /// StartHurtEffect starts ToRed. originalShader must be laid out [skin, material] like skin.
    /// </summary>
    public void RecoverShader()
    {
        StopCoroutine("ToRed");

        // Only a death clears petrification and hyalinize; in any other state those looks are
        // kept.
        if (state == RState.death)
        {
            status.statusCal.isPetrifaction = false;
            status.statusCal.isHyalinize = false;
            animationControl.RestAnimPlaySpeed();
        }
        if (null != mPlayEffect)
        {
            if (mPlayEffect.skin != null && !status.statusCal.isPetrifaction && !status.statusCal.isHyalinize)
            {
                for (int i = 0; i < mPlayEffect.skin.Length; i++)
                {
                    for (int j = 0; j < mPlayEffect.skin[i].materials.Length; j++)
                    {
                        mPlayEffect.skin[i].materials[j].shader = mPlayEffect.originalShader[i, j];
                        mPlayEffect.skin[i].materials[j].SetColor("_Color", Color.white);
                    }
                }

                if (isOtcSelect)
                {
                    SetOtcSelectColor(true);
                }
            }
        }
    }

    //设置Otc选择时的颜色
    public void SetOtcSelectColor(bool shaderFlag)
    {
        if (shaderFlag && null != mPlayEffect && mPlayEffect.skin != null)
        {
            for (int i = 0; i < mPlayEffect.skin.Length; i++)
            {
                if (null != mPlayEffect.skin[i])
                {
                    for (int j = 0; j < mPlayEffect.skin[i].materials.Length; j++)
                    {
                        mPlayEffect.skin[i].materials[j].shader = Shader.Find("Shader Forge/Examples/Custom Lighting");
                        mPlayEffect.skin[i].materials[j].SetColor("_OutlineColor", GlobelManager.OUTLINE_COLOR);
                    }
                }
            }

            isOtcSelect = true;
            Debug.Log("是否变颜色 isOtcSelect = " + isOtcSelect);
        }
        else
        {
            if (null != mPlayEffect)
            {
                if (mPlayEffect.skin != null && mPlayEffect.skin.Length != 0)
                {
                    isOtcSelect = false;

                    for (int i = 0; i < mPlayEffect.skin.Length; i++)
                    {
                        if (null != mPlayEffect.skin[i])
                        {
                            for (int j = 0; j < mPlayEffect.skin[i].materials.Length; j++)
                            {
                                mPlayEffect.skin[i].materials[j].shader = mPlayEffect.originalShader[i, j];
                                mPlayEffect.skin[i].materials[j].SetColor("_Color", Color.white);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 普通攻击目标
    /// </summary>
    public void NorAttackTarget()
    {
        if (isAttack || !CheckAllSkillIsFalse())
        {
            return;
        }

        if (!CheckInAttRange())
        {
            RecycleObstacleModel();
            // Units marked isUnMove stay where they are.
            if (!status.statusCal.isUnMove)
            {
                Invoke("nextFrameExcuteMoveDynamic", Time.deltaTime);
            }
        }
        else
        {
            // Switches to standing mode whenever the agent is on, a path is marked, or no obstacle
            // exists yet.
            if (nav.enabled || isNav || null == m_ObstacleModel)
            {
                SetNavMeshObstacle(true, Vector3.zero);
            }

            ResetMPoint();

            if (!isAnimaPause)
            {
                if (!isAttack || !CheckAllSkillIsFalse())
                {
                    //特效法师可以攻击的时候朝向不是目标
                    if (!nav.enabled && nav.speed > 0f && this.gameObject.name != "Model_JianTa@model_fight")
                    {
                        transform.LookAt(target.transform);
                        transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, transform.eulerAngles.z);
                    }
                }
            }

            DoNormalAttack();
        }
    }

    /// <summary>
    /// A skill may have started during the one-frame delay, so the flags are rechecked before
    /// moving.
    /// </summary>
    private void nextFrameExcuteMoveDynamic()
    {
        if (!CheckAllSkillIsFalse())
        {
            return;
        }

        if (nav.speed > 0f && !isAttack)
        {
            MyBattleTool.AddInGameDelegate(OnMoveDynamicPoint);

            // With no target the unit walks to ai.m_tarPos. The two special models do not walk
            // toward a target here.
            if (!nav.enabled)
            {
                if (null == target)
                {
                    SetNavMeshObstacle(false, ai.m_tarPos);
                }
                else
                {
                    //月支女祭司特殊设计无法击退
                    //梅杜莎驶向目标
                    if (!gameObject.name.Contains("Model_YueZhiNvJiSi@model") && !gameObject.name.Contains("Model_MeiDuSha@model"))
                    {
                        SetNavMeshObstacle(false, target.transform.position);
                    }
                }
            }
        }

        if (null != target)
        {
            // After ACTION_WAIT_TIME is passed to Monitor, a wall of the other side within 5 units
            // becomes the target. Otherwise AiManager.ReleaseSkill with rule {4} picks from the
            // opposing list, and without walls Cure types keep their current target.
            GlobelManager.Monitor(ACTION_WAIT_TIME, () =>
             {
                 if (CompareTag("Player"))
                 {
                     if (BattleManager.instrance.otherWallModels.Count > 0)
                     {
                         if (Vector3.Distance(transform.position, BattleManager.instrance.otherWallModels[0].transform.position) <= 5f)
                         {
                             target = BattleManager.instrance.otherWallModels[0];
                         }
                         else
                         {
                             target = AiManager.ReleaseSkill(new List<int>() { 4 }, gameObject, BattleManager.instrance.enemys, skillId);
                         }
                     }
                     else
                     {
                         if (ai.type != AIType.Cure && ai.type != AIType.EnemyCure)
                         {
                             target = AiManager.ReleaseSkill(new List<int>() { 4 }, gameObject, BattleManager.instrance.enemys, skillId);
                         }
                     }
                 }
                 else
                 {
                     if (BattleManager.instrance.myWallModels.Count > 0)
                     {
                         if (Vector3.Distance(transform.position, BattleManager.instrance.myWallModels[0].transform.position) <= 5f)
                         {
                             target = BattleManager.instrance.myWallModels[0];
                         }
                         else
                         {
                             target = AiManager.ReleaseSkill(new List<int>() { 4 }, gameObject, BattleManager.instrance.heros, skillId);
                         }
                     }
                     else
                     {
                         if (ai.type != AIType.Cure && ai.type != AIType.EnemyCure)
                         {
                             target = AiManager.ReleaseSkill(new List<int>() { 4 }, gameObject, BattleManager.instrance.heros, skillId);
                         }
                     }
                 }
             });
        }
    }

    /// <summary>
    /// 检查 所中目标是否已经进入目标范围
    /// </summary>
    protected bool CheckInAttRange()
    {
        if (null != target)
        {
            //技能攻击范围未初始化 则通过
            if (allowAttackDistabce == 0f)
            {
                return true;
            }

            if (skillId > 0)
            {
                SetAllowAttackDistance(ai.m_skillToRState);
            }
            else if (skillId == 0)
            {
                SetAllowAttackDistance(RState.attack1);
            }

            // A Player casting a hurt_type 2 skill at a unit with another tag passes regardless of
            // distance.
            if (skillId != 0 && !CompareTag(target.tag) && CompareTag("Player"))
            {
                if (XMLManager.GetSkillCommonDSTplt(skillId / 100).hurt_type == 2)
                {
                    return true;
                }
            }

            return Vector3.Distance(target.transform.position, transform.position) < allowAttackDistabce;
        }
        return false;
    }

    public void CloseOnNav()
    {
        isNav = false;
        MyBattleTool.RemoveGameDelegate(OnMoveDynamicPoint);
        MyBattleTool.RemoveGameDelegate(OnNav);
    }


    /// <summary>
    /// 斩杀召唤分身
    /// </summary>
    public void CallReplication(int tSkillId)
    {
        m_sendSync = false;
        Syncing = true;
        syncTime = 0f;
        skillId = tSkillId;

        if (GameManager.arenaData.isPlayBack)
        {
            SetNavMeshObstacle(true, Vector3.zero);
        }


        var sc = XMLManager.GetHeroTplt(status.statusCal.heroId).skill;
        int count = sc.Count;
        RState state = RState.idle;
        for (int i = 0; i < count; i++)
        {
            if (tSkillId == sc[i])
            {
                state = (RState)(i + 3);
                break;
            }
        }

        if (state != RState.idle)
        {
            SetAllowAttackDistance(state);
            PlayAnima(state);
        }
        else
        {
            Debug.LogWarning("召唤分身技能查找失败 !");
        }
    }

    //死亡持续技能伤害死亡
    public void SyncDeath(int leftHp)
    {
        if (gameObject.activeSelf)
        {
            StartCoroutine(DeathTimeCount());
        }

        if (leftHp != 0)
        {
            status.resurgenceLife = leftHp;
        }
    }

    /// <summary>
    /// After 0.5 s, life is zeroed and the death flag set, but only if the object is still active.
    /// </summary>
    IEnumerator DeathTimeCount()
    {
        yield return new WaitForSeconds(0.5f);
        if (gameObject.activeSelf)
        {
            status.statusCal.life = 0;
            isDeath = true;
            Debug.LogWarning("因为Buff死亡，强制血量清零" + name);
        }
    }

    /// <summary>
    /// RecoverShader first stops any running ToRed and resets the colours, so a new hit restarts
    /// the flash. It is started by name so that StopCoroutine("ToRed") can stop it.
    /// </summary>
    public void StartHurtEffect()
    {
        //状态攻击,以及石化的时候，防在受到攻击会重启Shader变换的协程导出卡主的现象
        if (status.statusCal.isPetrifaction || status.statusCal.isHyalinize)
        {
            return;
        }
        //被伤害马上恢复 确保红色效果生效
        RecoverShader();
        //设置角色变红
        if (gameObject.activeSelf)
        {
            StartCoroutine("ToRed");
        }

    }

    /// <summary>
    /// Tints by side and starts one scale bump unless isLargen. It polls each end of frame until
    /// RED_TIME has passed, then restores the shaders.
    /// </summary>
    IEnumerator ToRed()
    {
        if (null != mPlayEffect)
        {
            if (mPlayEffect.skin != null)
            {
                for (int i = 0; i < mPlayEffect.skin.Length; i++)
                {
                    for (int j = 0; j < mPlayEffect.skin[i].materials.Length; j++)
                    {
                        if (CompareTag("Player"))
                        {
                            mPlayEffect.skin[i].materials[j].SetColor("_Color", GlobelManager.FIGHT_PLAYER_HIT_COLOR);
                        }
                        else
                        {
                            mPlayEffect.skin[i].materials[j].SetColor("_Color", GlobelManager.FIGHT_EMENY_HIT_COLOR);
                        }
                    }
                }

                if (!isSetScale && null != gameObject && !status.statusCal.isLargen)
                {
                    isSetScale = true;
                    MyBattleTool.AddInGameDelegate(SetScale);
                }
            }
        }

        //执行颜色恢复
        float timeNow = Time.time;

        //持续一段时间后恢复原样
        while (Time.time - timeNow < GlobelManager.RED_TIME)
        {
            yield return new WaitForEndOfFrame();
        }
        RecoverShader();
        yield return null;
    }


    /// <summary>
    /// Each call closes deltaTime*30 of the gap. At 60 fps that is 0.5, so 1.0 toward 1.2 goes 1.1,
    /// 1.15 and so on, ending within 0.001 after about 8 calls. It then snaps and chains
    /// SetInitScale. Only x is compared.
    /// </summary>
    void SetScale()
    {
        transform.localScale = Vector3.Lerp(transform.localScale, mScale, Time.deltaTime * 30);
        float curScale = transform.localScale.x;
        if (curScale >= mScale.x - 0.001f)
        {
            transform.localScale = mScale;
            MyBattleTool.RemoveGameDelegate(SetScale);
            MyBattleTool.AddInGameDelegate(SetInitScale);
        }
        else
        {
            //开启匹配玩家大小 关闭
            if (status.statusCal.isLargen)
            {
                MyBattleTool.RemoveGameDelegate(SetScale);
            }
        }
    }

    /// <summary>
    /// Mirror of SetScale toward mInitScale. Finishing clears isSetScale so the next hit can bump
    /// again. isLargen stops the shrink part way.
    /// </summary>
    void SetInitScale()
    {
        transform.localScale = Vector3.Lerp(transform.localScale, mInitScale, Time.deltaTime * 30);
        float curScale = transform.localScale.x;
        if (curScale <= mInitScale.x + 0.001f)
        {
            transform.localScale = mInitScale;
            MyBattleTool.RemoveGameDelegate(SetInitScale);
            isSetScale = false;
        }
        else
        {
            //开启匹配玩家大小 关闭
            if (status.statusCal.isLargen)
            {
                MyBattleTool.RemoveGameDelegate(SetInitScale);
            }
        }
    }


    //发送节点 坐标 uid 目标 0 强制同步结点  1 通常移动返回 uInfo.uid记录调用人物ID
    public void SendSyncMove(int uid, int siteId)
    {
        if (siteId == GameManager.uInfo.siteId && status.status.playerId == GameManager.uInfo.playerId)
        {
            if (lastX != (int)(transform.position.x * 1000) || lastZ != (int)(transform.position.z * 1000))
            {
                lastX = (int)(transform.position.x * 1000);
                lastZ = (int)(transform.position.z * 1000);
                //移除目标相关信息
                TcpSend.RequestSyncMove(status.statusCal.uId, lastX, lastZ, 0, 0);
            }
        }
    }

    /// <summary>
    /// Sends unconditionally and updates lastX and lastZ, so SendSyncMove will not resend the same
    /// spot.
    /// </summary>
    public void SendMove(float x, float z)
    {
        lastX = (int)(x * 1000);
        lastZ = (int)(z * 1000);
        //移除目标相关信息
        TcpSend.RequestSyncMove(status.statusCal.uId, lastX, lastZ, 0, 0);
    }

    /// <summary>
    /// With noTarget false the target is cleared. m_point is reset in both cases.
    /// </summary>
    public void SaveSyncPos(Vector3 pos, bool noTarget)
    {
        if (!noTarget)
        {
            target = null;
        }
        ResetMPoint();

        m_synchronousX = pos.x;
        m_synchronousZ = pos.z;
    }

    /// <summary>
    /// Proceeds with a target, or for a skill whose template has find_type 2. m_sendSync then
    /// blocks DoNormalAttack until LadderReset. For skills the hit list comes from
    /// BattleDataManager.GetHurtedArmy, centred on self when there is no target; a normal attack
    /// lists only the target's uid.
    /// </summary>
    protected void LadderAttack(int skillid, RState state)
    {
        T_base_skillcommon_Template scm = new T_base_skillcommon_Template();

        if (skillid != 0)
        {
            scm = XMLManager.GetSkillCommonDSTplt(skillid / 100);
        }
        if (null != target || scm.find_type == 2)
        {
            m_sendSync = true;
            long t_uid = 0;
            if (null != target)
            {
                t_uid = ComTool.GetTargetUid(target);
                m_defendList.Clear();
                if (skillid != 0)
                    m_defendList = BattleDataManager.GetHurtedArmy(gameObject, target, skillid, state);
                else
                    m_defendList.Add(t_uid);
                if (m_defendList.Count > 0)
                {
                    Debugger.Log(string.Format("攻击目标：{0}", m_defendList[0]), "#00ff00");
                }
            }
            else
            {
                if (skillid != 0)
                    m_defendList = BattleDataManager.GetHurtedArmy(gameObject, gameObject, skillid, state);
            }
            // Marks the attack or skill as running and starts the ACTION_WAIT_TIME window that
            // AttackCheck watches.
            switch (state)
            {
                case RState.attack1:
                    isAttack = true;
                    RecordLadderAttackTime();
                    break;
                case RState.attack2:
                    isSkills[0] = true;
                    RecordLadderAttackTime();
                    break;
                case RState.attack3:
                    isSkills[1] = true;
                    RecordLadderAttackTime();
                    break;
            }

            {
                //反转超人设计分身法师
                if (CompareTag("Player"))
                {
                    // For these heroId and state pairs, a Player sends RequestCallReplication with
                    // computed summon positions in place of RequestSyncAtt.
                    if (status.statusCal.heroId == 10005 && state == RState.attack3 ||
                        status.statusCal.heroId == 10017 && state == RState.attack3 ||
                        status.statusCal.heroId == 10020 && state == RState.attack2 ||
                        status.statusCal.heroId == 10025 && state == RState.attack2 ||
                        status.statusCal.heroId == 10028 && state == RState.attack3)
                    {
                        Debug.LogWarning("分身");
                        List<SummonHelperPosInfo> points = new List<SummonHelperPosInfo>();
                        int summonSkillId = 0;
                        // attack3 uses the hero's second skill and attack2 its first.
                        if (state == RState.attack3)
                        {
                            T_base_hero_Template hero = XMLManager.GetHeroTplt(status.statusCal.heroId);
                            summonSkillId = hero.skill[1];

                        }
                        else if (state == RState.attack2)
                        {
                            T_base_hero_Template hero = XMLManager.GetHeroTplt(status.statusCal.heroId);
                            summonSkillId = hero.skill[0];
                        }

                        T_base_skilldetailed_Template skilldetail = XMLManager.GetSkilldetailedDSTplt(summonSkillId);
                        List<int> mybuff = skilldetail.mybuff;
                        for (int i = 0; i < mybuff.Count; i++)
                        {
                            T_base_buff_Template buffItem = XMLManager.GetbuffDSTplt(mybuff[0]);
                            List<List<string>> skillEffect = buffItem.effect;
                            for (int j = 0; j < skillEffect.Count; j++)
                            {
                                // The count is read from the row after the "callvalue" row, and
                                // the search stops after the first match.
                                if (skillEffect[j][0] == "callvalue")
                                {
                                    int callValue = int.Parse(skillEffect[j + 1][1]);
                                    for (int n = 0; n < callValue; n++)
                                    {
                                        //用英雄自身位置在做个偏移
                                        /*
                                        * 根据算法生成分身的目标位置
                                        */

                                        //奇葩转换  目标超人交叉上升
                                        float tarX = (transform.localPosition.x - Mathf.Cos(transform.eulerAngles.y / 180 * 3.1415927f) * (n == 0 ? 1 : -1))
                                                     + Mathf.Sin(transform.eulerAngles.y / 180 * 3.1415927f) * 1; // 直角边的斜边 距离自身1个单位
                                        float tarZ = (transform.localPosition.z + Mathf.Sin(transform.eulerAngles.y / 180 * 3.1415927f) * (n == 0 ? 1 : -1))
                                                     + Mathf.Cos(transform.eulerAngles.y / 180 * 3.1415927f) * 1; // 直角边的斜边

                                        // Stored in thousandths of a unit, truncated. armyY
                                        // carries z.
                                        points.Add(new SummonHelperPosInfo() { armyX = (int)(tarX * 1000), armyY = (int)(tarZ * 1000) });

                                    }
                                    break;
                                }
                            }
                        }
                        TcpSend.RequestCallReplication(status.statusCal.uId, summonSkillId
                                                                    , GameManager.uInfo.siteId, points);
                    }
                    else
                    {
                        TcpSend.RequestSyncAtt(status.statusCal.uId, (int)(transform.position.x * 1000), (int)(transform.position.z * 1000), m_defendList, skillid, (int)state, 0);
                    }
                }
                else
                {
                    TcpSend.RequestSyncAtt(status.statusCal.uId, (int)(transform.position.x * 1000), (int)(transform.position.z * 1000), m_defendList, skillid, (int)state, 0);
                }
            }
            Debugger.Log("攻击同步协议", "#00ff00");
        }
    }


    /// <summary>
    /// Spawns a new pooled model at this position, copies stats with resurgenceLife, and gives it a
    /// full cooldown on activeSkill[1]. The new model has isResurgence cleared, so it does not
    /// revive again in this way.
    /// </summary>
    private void ReviveLife()
    {
        GameObject model = null;

        if (!GameManager.instrance.TypeRealTimeBattle())
        {
            bool flag = false;
            // Outside real-time battles, a hero template makes a Teammates model with
            // side-specific skill data. Otherwise a monster model of type EnemyTeammates is built
            // from the monster table.
            if (XMLManager.heroDs.HasTemplate(status.status.heroId))
            {
                flag = true;
            }

            if (flag)
            {
                model = PoolManager.instrance.GetResource(XMLManager.GetHeroTplt(status.status.heroId).model_pic + "_fight", null, -1);
                model.GetComponent<AI>().type = AIType.Teammates;
                model.GetComponent<Status>().SaveStatus(status.status, true, status.resurgenceLife);

                //初始化皮肤携带技能
                if (CompareTag("Player"))
                {
                    model.GetComponent<HSkill>().InitSkill(GameManager.fightHeroDic, true);
                }
                else
                {
                    model.GetComponent<HSkill>().InitSkill(GameManager.ladderFightHeroDic, true);
                }
            }
            else
            {
                model = PoolManager.instrance.GetResource(XMLManager.GetMonsterTplt(status.status.heroId).model_pic + "_fight", null, -1);
                model.GetComponent<AI>().type = AIType.EnemyTeammates;
                model.GetComponent<Status>().SaveStatus(status.status, true, status.resurgenceLife);
                model.GetComponent<HSkill>().InitSkill(status.status.heroId, true);
            }

            model.GetComponent<Status>().statusCal.isResurgence = false;
            model.GetComponent<Controller>().auto = true;
            model.GetComponent<Controller>().skillId = 0;
            model.GetComponent<Controller>().isSync = true;
            model.GetComponent<Controller>().isDeath = false;
            model.GetComponent<Status>().statusCal.life = status.resurgenceLife;
            //将重生篝火释放CD
            model.GetComponent<HSkill>().activeSkill[1].curCoolTime = skill.activeSkill[1].totalCoolTime;

            model.GetComponent<AI>().SkillTimeRecount();

            //标记依次
            if (gameObject.CompareTag("Enemy"))
            {
                model.tag = "Enemy";
                model.layer = LayerMask.NameToLayer("Enemy");
            }
            else
            {
                model.tag = "Player";
                model.layer = LayerMask.NameToLayer("Hero");
            }

            BattleManager.instrance.ModelInit(model, transform.position, Vector3.zero);

            //播放重生的音效
            if (GameManager.instrance.isOpenSound)
            {
                AudioClip audioClip = Resources.Load("HeroSkillAudio/FX_ChongSheng_null_v") as AudioClip;
                if (null != audioClip)
                {
                    NGUITools.PlaySound(audioClip, 1.0f, 1.0f);
                }
            }

            // Names containing KuLuWang get "Fx_FuHuo" and every other name gets "FX_ChongSheng".
            PoolManager.instrance.GetResource(name.Contains("KuLuWang") ? "Fx_FuHuo" : "FX_ChongSheng", model.transform, -1);

            BattleManager.instrance.CreateHUDNum(model.transform, resurgenceLift, AttackDescript.none);
        }
        else
        {
            // Real-time revives always use the hero template, keep this unit's type, set isSync
            // only for Player units, hold activeSkill[2] at 999 cooldown and copy resurgenceLife
            // into resurgenceLift before showing it.
            model = PoolManager.instrance.GetResource(XMLManager.GetHeroTplt(status.status.heroId).model_pic + "_fight", null, -1);

            model.GetComponent<AI>().type = ai.type;
            Controller con = model.GetComponent<Controller>();

            con.auto = true;
            con.skillId = 0;


            Attribute attribute = status.status;

            model.GetComponent<Status>().SaveStatus(attribute, true, status.resurgenceLife);

            if (gameObject.CompareTag("Enemy"))
            {
                model.GetComponent<HSkill>().InitSkill(GameManager.ladderFightHeroDic, false);
                con.isSync = false;
            }
            else
            {
                model.GetComponent<HSkill>().InitSkill(GameManager.fightHeroDic, false);
                con.isSync = true;
            }


            model.GetComponent<HSkill>().activeSkill[2].curCoolTime = 999f;
            model.GetComponent<HSkill>().activeSkill[1].curCoolTime = skill.activeSkill[1].totalCoolTime;


            model.tag = gameObject.tag;
            model.layer = gameObject.CompareTag("Player") ? LayerMask.NameToLayer("Hero") : LayerMask.NameToLayer("Enemy");

            BattleManager.instrance.ModelInit(model, transform.position, Vector3.zero);

            con.status.statusCal.isUseResurgence = false;
            con.ai.SkillTimeRecount();
            PoolManager.instrance.GetResource("FX_ChongSheng", model.transform, -1);
            resurgenceLift = status.resurgenceLife;
            BattleManager.instrance.CreateHUDNum(model.transform, resurgenceLift, AttackDescript.none);
            Debug.Log("重生");
        }

        // Player revives in real-time or BothPvpMine battles get a ring effect at the model's
        // origin. It is not stored in the new model's mGuangQuan.
        if (GameManager.instrance.TypeRealTimeBattle() || GameManager.instrance.BothPvpMine())
        {
            if (model.CompareTag("Player"))
            {
                GameObject go = PoolManager.instrance.GetResource("FX_GuangQuan", model.transform, -1);
                go.transform.localScale = new Vector3(1f, 1f, 1f);
                go.transform.localPosition = Vector3.zero;
                go.transform.localEulerAngles = Vector3.zero;
            }
        }
    }

    /// <summary>
    /// True when no skill slot is in flight. It gates moving, chasing and normal attacks throughout
    /// the class.
    /// </summary>
    public bool CheckAllSkillIsFalse()
    {
        for (int i = 0; i < isSkills.Length; ++i)
        {
            if (isSkills[i])
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// flag false scans the three anchors and the root. flag true scans only the root, returns the
    /// ring, and clears target and attacker. Children are collected first and recycled afterwards,
    /// so the index loops never see the hierarchy change mid-scan.
    /// </summary>
    public void RecycleEffect(bool flag)
    {

        List<GameObject> del = new List<GameObject>();
        del.Clear();
        if (!flag)
        {
            for (int j = 0; j < mAttackPoint.transform.childCount; j++)
            {
                if (null != mAttackPoint.transform.GetChild(j).gameObject.GetComponent<AttackTarget>() ||
                    null != mAttackPoint.transform.GetChild(j).gameObject.GetComponent<HideEffectObj>())
                {
                    del.Add(mAttackPoint.transform.GetChild(j).gameObject);
                }
            }

            for (int j = 0; j < mBuffPoint.transform.childCount; j++)
            {
                if (null != mBuffPoint.transform.GetChild(j).gameObject.GetComponent<AttackTarget>() ||
                     null != mBuffPoint.transform.GetChild(j).gameObject.GetComponent<HideEffectObj>())
                {
                    del.Add(mBuffPoint.transform.GetChild(j).gameObject);
                }
            }

            for (int j = 0; j < mMidPoint.transform.childCount; j++)
            {
                if (null != mMidPoint.transform.GetChild(j).gameObject.GetComponent<AttackTarget>() ||
                    null != mMidPoint.transform.GetChild(j).gameObject.GetComponent<HideEffectObj>())
                {
                    del.Add(mMidPoint.transform.GetChild(j).gameObject);
                }
            }


            for (int j = 0; j < transform.childCount; j++)
            {
                if (null != transform.GetChild(j).gameObject.GetComponent<AttackTarget>() ||
                    null != transform.GetChild(j).gameObject.GetComponent<HideEffectObj>())
                {
                    del.Add(transform.GetChild(j).gameObject);
                }
            }
        }
        else
        {
            //删除光圈
            if (null != mGuangQuan)
            {
                PoolManager.instrance.RecycleResource(mGuangQuan, false);
                mGuangQuan = null;
            }

            for (int j = 0; j < transform.childCount; j++)
            {
                if (null != transform.GetChild(j).gameObject.GetComponent<AttackTarget>() ||
                    null != transform.GetChild(j).gameObject.GetComponent<HideEffectObj>())
                {
                    del.Add(transform.GetChild(j).gameObject);
                }
            }

            target = null;
            attacker = null;
        }
        for (int i = 0, length = del.Count; i < length; ++i)
        {
            //行标记对攻击减益就行回退处理
            if (GameManager.instrance.instanceId % 100 == 11)
            {
                if (null != del[i].GetComponent<AttackTarget>())
                {
                    AttackTarget item = del[i].GetComponent<AttackTarget>();
                    if (item.mAttackSytle == AttackStyle.Buffer)
                    {
                        for (int k = 0; k < item.m_attackAttribute.Count; k++)
                        {
                            status.SetOther(item.m_attackAttribute[k], 0, AddType.otherSelf, 0);
                        }
                    }
                }
            }

            PoolManager.instrance.RecycleResource(del[i], false);
        }

        del.Clear();
    }

    /// <summary>
    /// True under stun, chaos, petrification or sleep.
    /// </summary>
    protected bool CheckSpecialState()
    {
        if (status.statusCal.isStun || status.statusCal.isChaos || status.statusCal.isPetrifaction || status.statusCal.isSlumber)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Type 0 pauses; any other value resumes. isAnimaPause blocks the facing turn in
    /// NorAttackTarget.
    /// </summary>
    public virtual void PauseAnimation(int type)
    {
        bool flag = type == 0 ? true : false;
        animationControl.PauseOwnerAnima(flag);
        //冻结动画 isAnimaPause则阻止后续攻击动画行为
        if (flag)
        {
            isAnimaPause = true;
        }
        else
        {
            isAnimaPause = false;
        }
    }

    /// <summary>
    /// Type 0 speeds up and also sets isChangeTarget on a HeroController if one is attached; any
    /// other value undoes the speed-up.
    /// </summary>
    public virtual void SpeedAnimation(int type)
    {
        if (type == 0)
        {
            //攻速影响时所需
            if (transform.GetComponent<HeroController>() != null)
            {
                transform.GetComponent<HeroController>().isChangeTarget = true;
            }
        }
        bool flag = type == 0 ? true : false;
        animationControl.SpeedUpAnimation(flag);
    }

    /// <summary>
    /// 记录实时战斗攻击冷却时间
    /// </summary>
    protected void RecordLadderAttackTime()
    {
        // realtimeSinceStartup ignores Time.timeScale, so slow-motion does not stretch this
        // window.
        actionStartTime = Time.realtimeSinceStartup;
        attackWaitBack = true;
    }

    /// <summary>
    /// 攻击检测 去除冷却，可以进入攻击状态
    /// </summary>
    protected void AttackCheck()
    {
        // Example: recorded at 20.0, a check at 21.4 does nothing and one at 21.5 may reset. It
        // needs isSync, idle or run, an active battle, life and CanAttack.
        if (attackWaitBack)
        {
            if (Time.realtimeSinceStartup - actionStartTime >= ACTION_WAIT_TIME)
            {
                if (isSync && (state == RState.idle || state == RState.run))
                {
                    if (BattleManager.instrance.state == BattleState.During && status.statusCal.life > 0 && status.statusCal.CanAttack())
                    {
                        LadderReset(false);
                    }
                }
            }
        }
    }

	public bool isSolider()
	{
		// True for the soldier and cure types of both sides.
		return (ai.type == AIType.Soldier || ai.type == AIType.EnemySolider || ai.type == AIType.Cure || ai.type == AIType.EnemyCure);
	}

	/// <summary>
	///	 等待播放其他含有节奏的动画时
	/// </summary>
	public void WaitPlay()
	{
		// auto stays off for 0.1 s, and while it is off damage on an idle unit sets isHurted.
		// Repeated calls queue more OpenAuto calls, and the earliest one turns auto back on.
		auto = false;
		Invoke ("OpenAuto", 0.1f);
	}
	private void OpenAuto()
	{
		auto = true;	
	}
}
