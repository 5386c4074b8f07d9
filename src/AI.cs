/// <summary>
/// This class is used to init the parameter for each hero, we can use this class trigger the hero into differenet status.
/// </summary>
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.AI;

/// <summary>
/// Runs one battle unit's automatic behaviour: picking where it walks, what it targets and when it
/// casts skills. SetTarPos and CheckTarPosInLoR set m_tarPos from the unit's side, its AIType and
/// the map type. OnAi runs only while the battle is in the Fight state; it picks a wall, a
/// hatred-list enemy or a heal target, or else walks toward m_tarPos and idles on arrival.
/// CheckToReleaseSkills hands a ready slot to SetSkill, which asks the controller to find a target
/// and later receives AutoToSkill as a callback; that callback starts the cooldown through
/// SetSkillCoolTime and the Countdown coroutine. The static group-skill fields are shared by every
/// instance, one pair for Player-tagged units and one for all others, and resetIndex links
/// ReTimeCount to a running Countdown.
/// </summary>
public class AI : MonoBehaviour
{
    /// <summary>
    /// Chooses the branches taken in SetTarPos, CheckTarPosInLoR, OnAi and SetSkill; Captain and
    /// EnemyCaptain units get no destination from SetTarPos.
    /// </summary>
    public AIType type;
    //角色的控制模块
    [HideInInspector]
    public Controller controller;
    [HideInInspector]
    public bool Buzzers = false;
  
    //仇恨数量
    private int m_hatred;
    //AI是否在追踪目标方法
    private int m_aiChaseTime;

    [HideInInspector]
    public Controller mCaptionController;

    /// <summary>
    /// Position j, inside the skill list SetSkill resolved, of the skill it chose; AutoToSkill
    /// passes it on to SetSkillCoolTime.
    /// </summary>
    private int m_skillBtnIndex = 0;
    /// <summary>
    /// Skill id saved by SetSkill; AutoToSkill copies it into controller.skillId once the
    /// controller has found a target.
    /// </summary>
    [HideInInspector]
    public int m_saveSkillId;
    /// <summary>
    /// Target captured right after FindTargetForSkill; controller.target is then cleared and only
    /// restored by AutoToSkill if this object is still active.
    /// </summary>
    public GameObject m_saveTarget;

    /// <summary>
    /// Maze pass index copied from BattleManager in CheckTarPosInLoR; OnAi recomputes the
    /// destination on arrival while it is 2 or less.
    /// </summary>
    [HideInInspector]
    public int mazeIndex;
    /// <summary>
    /// Random spread of up to ±3 on x and z, so units sent to the same maze spawner do not all
    /// stand on one point.
    /// </summary>
    private Vector3 mazeoffset;
    /// <summary>
    /// Replaced by controller.skill.activeSkill in CheckToReleaseSkills and SkillTimeRecount; slot
    /// 1 holds the attack2 cooldown and slot 2 the attack3 cooldown.
    /// </summary>
    private List<ActiveSkill> SkillList = new List<ActiveSkill>();

    /// <summary>
    /// Shared by all AI instances: Player-tagged units use the m-prefixed pair and all others use
    /// the enemy pair. Together they allow only one group skill per side per
    /// GlobelManager.skillIntervalTime seconds.
    /// </summary>
    public static float mLastGroupSkillTime = 0, enemyLastGroupSkillTime;
    /// <summary>
    /// The instance id of the unit that claimed the group-skill slot, so AutoToSkill stamps the
    /// time only for that unit and then resets the id to -1.
    /// </summary>
    public static int mLastGroupSkillId, enemyLastGroupSkillId;

    /// <summary>
    /// Animation state picked by SetSkill; AutoToSkill maps attack2 to cooldown slot 1 and attack3
    /// to slot 2, and any other state gets no cooldown.
    /// </summary>
    [HideInInspector]
    public RState m_skillToRState = RState.attack1;
    /// <summary>
    /// Walking destination; Vector3.zero means it is not set yet, and OnAi then returns early for
    /// every model except one named exception.
    /// </summary>
    public Vector3 m_tarPos = Vector3.zero;
    /// <summary>
    /// Starts at -10 so the one-second gap check in CheckToReleaseSkills passes on the very first
    /// call.
    /// </summary>
    [HideInInspector]
    public float lastSkillTime = -10;
    /// <summary>
    /// Unit a healer follows when FindCureTarget returns nothing: the camera hero for Cure,
    /// BattleManager.GetExitHero for EnemyCure.
    /// </summary>
    public Transform followObj;

    /// <summary>
    /// Set to true by Countdown each time it consumes a reset requested through ReTimeCount.
    /// </summary>
    [HideInInspector]
    public bool isResetCoolTime;

    //重置技能的CD时间
    private int resetIndex = -1;

    /// <summary>
    /// Every other method dereferences controller, so a Controller component must sit on the same
    /// GameObject.
    /// </summary>
    void Awake()
    {
        controller = GetComponent<Controller>();
    }


    /// <summary>
    /// Friendly types head for their own side, except Enemy-tagged units outside real-time battles.
    /// Enemy types choose by map type, and Captain types leave m_tarPos unchanged.
    /// </summary>
    public void SetTarPos()
    {
        switch (type)
        {
            case AIType.Teammates:
            case AIType.Soldier:
            case AIType.Sumon:
            case AIType.Cure:
                // In real-time battles the friendly types always use their own side's rule,
                // whatever their tag.
                if (GameManager.instrance.TypeRealTimeBattle())
                {
                    CheckTarPosInLoR(GameManager.myself);
                }
                else
                {
                    if (CompareTag("Enemy"))
                    {
                        CheckTarPosInLoR(GameManager.other);
                    }
                    else
                    {
                        CheckTarPosInLoR(GameManager.myself);
                    }
                }
                break;
            case AIType.EnemyTeammates:
            case AIType.EnemySolider:
            case AIType.EnemyCure:
                if (GameManager.instrance.TypeRealTimeBattle())
                {
                    CheckTarPosInLoR(GameManager.other);
                }
                else
                {
                    // Enemies advance along +z by the full scene length and are clamped near
                    // leftObj. Example: z 5 with a half-scene of 10 gives 25; if leftObj sits at z
                    // 20, the result becomes 20 plus a random value within ±3.
                    if (GameManager.instrance.BattleMapType == MapType.MainCity || GameManager.instrance.BattleMapType == MapType.Camp)
                    {
                        m_tarPos = transform.localPosition + new Vector3(0f, 0f, SpawerPositionShow.instrance.GetHalfOfScene() * 2);
                        if (m_tarPos.z > SpawerPositionShow.instrance.leftObj.transform.localPosition.z)
                        {
                            m_tarPos = new Vector3(m_tarPos.x, m_tarPos.y, SpawerPositionShow.instrance.leftObj.transform.localPosition.z + UnityEngine.Random.Range(-3f, 3f));
                        }
                    }
                    else if (GameManager.instrance.BattleMapType == MapType.Quartet)
                    {
                        // In Quartet maps every enemy heads for spawnerA itself, with no random
                        // spread.
                        m_tarPos = CameraControl.instrance.spawnerA.position;
                    }
                    else
                    {
                        // Pass index 0 uses spawnerA and pass n uses spawnerB[n-1], so enemies
                        // always target the spawner one step behind the pass index.
                        if (BattleManager.instrance.mazePassIndex == 0)
                        {
                            m_tarPos = CameraControl.instrance.spawnerA.position;
                        }
                        else
                        {
                            m_tarPos = CameraControl.instrance.spawnerB[BattleManager.instrance.mazePassIndex - 1].position;
                        }
                    }
                }
                    break;

        }
    }

    /// <summary>
    /// Own-side units move in the -z direction and are clamped at rightSideObj. The opposing side
    /// is handled only in MainCity; on any other map the opposing side leaves m_tarPos as it was.
    /// </summary>
    void CheckTarPosInLoR(int selfOrother)
    {
        //自己
        if (selfOrother == GameManager.myself)
        {
            if (GameManager.instrance.BattleMapType == MapType.MainCity || GameManager.instrance.BattleMapType == MapType.Camp)
            {
                // Example: z 30 with a half-scene of 10 gives 10; if rightSideObj sits at z 15,
                // the result becomes 15 plus a random value within ±3.
                m_tarPos = transform.localPosition - new Vector3(0f, 0f, (SpawerPositionShow.instrance.GetHalfOfScene() * 2));
                if (m_tarPos.z < SpawerPositionShow.instrance.rightSideObj.transform.localPosition.z)
                {
                    m_tarPos = new Vector3(m_tarPos.x, m_tarPos.y, SpawerPositionShow.instrance.rightSideObj.transform.localPosition.z + UnityEngine.Random.Range(-3f, 3f));
                }
            }
            else if (GameManager.instrance.BattleMapType == MapType.Quartet)
            {
                // In Quartet maps teammates stay where they stand, while other own-side units
                // gather near spawnerA with up to ±3 spread on x and z.
                if (type == AIType.Teammates)
                {
                    m_tarPos = transform.localPosition;
                }
                else
                    m_tarPos = CameraControl.instrance.spawnerA.position + new Vector3(UnityEngine.Random.Range(-3f, 3f), transform.localPosition.y, UnityEngine.Random.Range(-3f, 3f));
            }
            else
            {
                // Own-side maze units index spawnerB by the pass index directly, unlike the n-1
                // offset used for enemies in SetTarPos.
                mazeIndex = BattleManager.instrance.mazePassIndex;
                if (controller.ai.type == AIType.Soldier || controller.ai.type == AIType.Cure || controller.ai.type == AIType.Sumon)
                {
                    mazeoffset = new Vector3(UnityEngine.Random.Range(-3f, 3f), 0, UnityEngine.Random.Range(-3f, 3f));
                    m_tarPos = CameraControl.instrance.spawnerB[mazeIndex].position + mazeoffset;
                }
                else if (controller.ai.type == AIType.Teammates)
                {
                    // Teammates get a fixed formation slot: index = siteId + mazeIndex*3, so three
                    // positions are stored per maze level (siteId 1 at level 2 gives index 7). If
                    // no lineup entry matches the heroId, m_tarPos is left unchanged.
                    for (int i = 0; i < GameManager.lineUpHeroList.Count; i++)
                    {
                        if (controller.status.status.heroId == GameManager.lineUpHeroList[i].heroId)
                        {
                            int index = GameManager.lineUpHeroList[i].siteId + mazeIndex * 3;
                            m_tarPos = BattleManager.mTarPosMazelist[index];
                            break;
                        }
                    }
                }
            }
        }
        //对方
        else
        {
            if (GameManager.instrance.BattleMapType == MapType.MainCity)
            {
                // Same +z advance and leftObj clamp that SetTarPos uses for enemies in MainCity.
                m_tarPos = transform.localPosition + new Vector3(0f, 0f, (SpawerPositionShow.instrance.GetHalfOfScene() * 2));
                if (m_tarPos.z > SpawerPositionShow.instrance.leftObj.transform.localPosition.z)
                {
                    m_tarPos = new Vector3(m_tarPos.x, m_tarPos.y, SpawerPositionShow.instrance.leftObj.transform.localPosition.z + UnityEngine.Random.Range(-3f, 3f));
                }
            }
        }
    }

    /// <summary>
    /// 所有的AI都由这个方法代理
    /// 1.先看仇恨列表中有没有内容，如果有的话，那么则由仇恨列表中最近的对象作为目标
    /// 2.如果仇恨列表中没有内容，那么则向下一个目标点移动
    /// </summary>
    public void OnAi()
    {
        // No decision is made outside the Fight state, so units freeze in place before and after
        // combat.
        if (BattleManager.instrance.state != BattleState.Fight)
        {
            return;
        }
        // Only the model with this exact name may act without a destination or with zero
        // navigation speed.
        if(transform.gameObject.name != "Model_JianTa@model_fight")
        {
            if (Vector3.zero == m_tarPos || controller.nav.speed == 0)
            {
                return;
            }
        }
        if (!GameManager.instrance.TypeRealTimeBattle())
        {
            // In non-real-time battles, every non-Player unit except EnemyCure checks the nearest
            // of myWallModels each tick. Within 5 world units it locks onto that wall and stops
            // here; otherwise it clears its target, which makes the selection below run again.
            if (!gameObject.CompareTag("Player") && BattleManager.instrance.myWallModels.Count > 0 && type != AIType.EnemyCure)
            {
                // The comparator orders by ascending local-space distance and reorders the list
                // inside BattleManager itself, so other readers see the new order.
                BattleManager.instrance.myWallModels.Sort(delegate (GameObject p, GameObject q)
                {
                    float value1 = Vector3.Distance(transform.localPosition, p.transform.localPosition);
                    float value2 = Vector3.Distance(transform.localPosition, q.transform.localPosition);
                    if (value1 < value2)
                    {
                        return -1;
                    }
                    else
                    {
                        return 1;
                    }
                });
                if (Vector3.Distance(transform.position, BattleManager.instrance.myWallModels[0].transform.position) <= 5)
                {
                    controller.target = BattleManager.instrance.myWallModels[0];
                    return;
                }
                else
                {
                    controller.target = null;
                }
            }
        }

        // A new target or destination is chosen only when the unit is idle: it has no target, is
        // not attacking and has no skill flag set.
        if (null == controller.target && !controller.isAttack && controller.CheckAllSkillIsFalse())
        {
            if (GameManager.instrance.TypeRealTimeBattle())
            {
                // In real-time battles, Player units other than Cure first try the nearest enemy
                // wall, but only within controller.detectRange.
                if (gameObject.CompareTag("Player") && type != AIType.Cure)
                {
                    if (BattleManager.instrance.otherWallModels.Count > 0)
                    {
                        BattleManager.instrance.otherWallModels.Sort(delegate (GameObject p, GameObject q)
                        {
                            float value1 = Vector3.Distance(transform.localPosition, p.transform.localPosition);
                            float value2 = Vector3.Distance(transform.localPosition, q.transform.localPosition);
                            if (value1 < value2)
                            {
                                return -1;
                            }
                            else
                            {
                                return 1;
                            }
                        });
                        if (Vector3.Distance(transform.position, BattleManager.instrance.otherWallModels[0].transform.position) < controller.detectRange)
                        {
                            controller.target = BattleManager.instrance.otherWallModels[0];
                            return;
                        }
                    }
                }
            }
            // Non-healers take the nearest hatred entry that is active, not dead and not in its
            // resurgence. Healers with a non-empty hatred list do nothing in this tick.
            int count = controller.GetHatredCount();
            if (count > 0)
            {
                if (type != AIType.Cure && type != AIType.EnemyCure)
                {
                    controller.hatredList.Sort(delegate (GameObject p, GameObject q)
                    {
                        float value1 = Vector3.Distance(transform.localPosition, p.transform.localPosition);
                        float value2 = Vector3.Distance(transform.localPosition, q.transform.localPosition);
                        if (value1 < value2)
                        {
                            return -1;
                        }
                        else
                        {
                            return 1;
                        }
                    });
                    for (int i = 0; i < controller.hatredList.Count; i++)
                    {
                        Controller tempcontroller = controller.hatredList[i].GetComponent<Controller>();
                        if (controller.hatredList[i].activeSelf)
                        {
                            if (tempcontroller.isDeath == false)
                            {
                                if (!tempcontroller.status.statusCal.isUseResurgence)
                                {
                                    if (controller.skillId <= 0 || controller.skillId > 0)
                                    {
                                        controller.target = controller.hatredList[i];

                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (Vector3.Distance(controller.transform.position, m_tarPos) < 1f) //相差距眼前目前的距离
            {
                // Clearing the flag in Maze maps makes the arrival block below run on every
                // arrival there, instead of only once.
                if (GameManager.instrance.BattleMapType == MapType.Maze && controller.waitTheMonster)
                {
                    controller.waitTheMonster = false;
                }
                if (!controller.waitTheMonster)
                {
                    // The unit idles and becomes a NavMesh obstacle, so other agents path around
                    // it while it waits.
                    controller.DoAction(RState.idle);
                    controller.waitTheMonster = true;
                    DebugTool.Log("hatredList  ==  0 " + controller.status.statusCal.uId + "   do idle");
                    controller.SetNavMeshObstacle(true, Vector3.zero);
                    // In the first maze levels the destination is recomputed at once from the
                    // current pass index, so the unit keeps walking instead of waiting.
                    if (GameManager.instrance.BattleMapType == MapType.Maze && mazeIndex <= 2)
                    {
                        controller.waitTheMonster = false;
                        CheckTarPosInLoR(GameManager.myself);
                    }
                    if (type == AIType.Cure || type == AIType.EnemyCure)
                    {
                        if (null == controller.target)
                        {
                            // The healer stays in waiting mode only for this PVE instance
                            // condition with no enemies left; otherwise it keeps waitTheMonster
                            // false and looks for someone to heal.
                            if (GameManager.instrance.TypePVE() && GameManager.instrance.instanceId % 100 == 11 && BattleManager.instrance.enemys.Count == 0 )
                            {
                                controller.waitTheMonster = true;
                            }
                            else
                            {
                                controller.waitTheMonster = false;
                            }
                            controller.target = FindCureTarget(type);
                        }
                    }

                }
            }
            else if (type == AIType.Cure || type == AIType.EnemyCure)
            {
                // Once the battle is over, healers only walk back to m_tarPos.
                if (BattleManager.instrance.m_battleOver)
                {
                    controller.MoveFixedPoint(m_tarPos);
                }
                else
                {
                    controller.target = FindCureTarget(type);
                    if (null == controller.target)
                    {
                        float distance = 0;
                        followObj = null;
                        if (type == AIType.Cure)
                        {
                            followObj = CameraControl.currCameraHero;
                        }
                        else
                        {
                            GameObject exitHero = BattleManager.instrance.GetExitHero();
                            if (exitHero)
                            {
                                followObj = exitHero.transform;
                            }
                        }

                        if (followObj)
                        {
                            // Cure measures the full local distance to followObj. EnemyCure uses
                            // only the z difference, so it moves only when followObj is more than
                            // 2.5 ahead along +z.
                            distance = (type == AIType.Cure) ? Vector3.Distance(transform.localPosition, (followObj.localPosition))
                                : followObj.localPosition.z - transform.localPosition.z;
                            if (distance > 2.5f)
                            {
                                if (type == AIType.EnemyCure)
                                {
                                    // EnemyCure also takes the followed hero as its target.
                                    controller.target = followObj.gameObject;
                                }
                                // Example: followObj at z 10 and the healer at z 6 give a distance
                                // of 4, which is over 2.5. Cure moves to z 12.5 and EnemyCure to z
                                // 7.5, both keeping their own height.
                                Vector3 pos = Vector3.zero;
                                if (type == AIType.Cure)
                                {
                                    pos = new Vector3(followObj.localPosition.x, transform.localPosition.y, followObj.localPosition.z + 2.5f);
                                }
                                else
                                {
                                    pos = new Vector3(followObj.localPosition.x, transform.localPosition.y, followObj.localPosition.z - 2.5f);
                                }
                                controller.MoveFixedPoint(pos);
                            }
                            else if (controller.isNav)
                            {
                                // Close enough and still navigating: the healer stops and turns
                                // into an obstacle.
                                controller.DoAction(RState.idle);
                                controller.SetNavMeshObstacle(true, Vector3.zero);
                            }
                        }
                    }
                }
            }
            else //否则向下一个目标点移动
            {
                // Default branch: no hatred target and not yet at m_tarPos, so the unit keeps
                // walking.
                controller.waitTheMonster = false;
                if (!controller.isNav && controller.nav.speed != 0)
                {
                    bool CanMove = true;
                    // The all-dead stop check is skipped for instances whose id ends in 11 when
                    // taken modulo 100.
                    if ((GameManager.instrance.instanceId % 100) != 11)
                    {
                        if (gameObject.CompareTag("Player"))
                        {
                            // Player units stop once every enemy has life 0, except in Maze and
                            // Quartet maps. CheckAllDeath also returns true for an empty list, so
                            // no enemies at all means a stop as well.
                            if (GameManager.instrance.BattleMapType != MapType.Maze && GameManager.instrance.BattleMapType != MapType.Quartet && CheckAllDeath(BattleManager.instrance.enemys))
                            {
                                SetIsMoveFalse();
                                CanMove = false;
                            }
                        }
                        else
                        {
                            // Enemy units stop once every hero has life 0.
                            if (gameObject.CompareTag("Enemy") && CheckAllDeath(BattleManager.instrance.heros))
                            {
                                SetIsMoveFalse();
                                CanMove = false;
                            }
                        }
                    }
                    // This mine-capture instance keeps units moving even after the stop check
                    // above.
                    if (GameManager.instrance.TypeMineCapturePVE() && GameManager.instrance.instanceId == 103)
                    {
                        CanMove = true;
                    }
                    if (CanMove && !controller.isAttack && controller.CheckAllSkillIsFalse())
                    {
                        if (!controller.isNav)
                        {
                            // Turns the obstacle off and hands m_tarPos to the controller before
                            // any move message is sent.
                            controller.SetNavMeshObstacle(false, m_tarPos);
                        }
                        // True when a single enemy remains and both of its resurgence flags are
                        // set; while that holds, no move message is sent.
                        bool bossIsRiSheng = ((BattleManager.instrance.enemys.Count == 1) && (BattleManager.instrance.enemys[0].GetComponent<Status>().statusCal.isResurgence) && (BattleManager.instrance.enemys[0].GetComponent<Status>().statusCal.isUseResurgence));
                        if (GameManager.instrance.TypeRealTimeBattle() && !bossIsRiSheng)
                        {
                            // The move is sent through the controller only in real-time battles.
                            controller.SendMove(m_tarPos.x, m_tarPos.z);
                        }
                                              
                        
                    }
                    
                }
                else if (GameManager.instrance.TypeCopter() && BattleManager.instrance.enemys.Count == 0)
                {
                    if (controller.isNav)
                    {
                        controller.isNav = false;
                    }
                }
            }
        }
        else if (!controller.isFirstAttack || controller.status.status.moveSpeed == 0f)
        {
            if (!GameManager.instrance.TypeRealTimeBattle())
            {
                // Enemy soldiers and teammates switch to the nearest active hatred entry within
                // attack1 range. This happens unless the target's name contains the string checked
                // here, and always when move speed is zero.
                if ((controller.target != null && !controller.target.name.Contains("YanShiZhiQiang")) || controller.status.status.moveSpeed == 0f)
                {
                    if (type == AIType.EnemySolider || type == AIType.EnemyTeammates)
                    {
                        controller.hatredList.Sort(delegate (GameObject p, GameObject q)
                        {
                            float value1 = Vector3.Distance(transform.localPosition, p.transform.localPosition);
                            float value2 = Vector3.Distance(transform.localPosition, q.transform.localPosition);
                            if (value1 < value2)
                            {
                                return -1;
                            }
                            else
                            {
                                return 1;
                            }
                        });
                        for (int i = 0; i < controller.hatredList.Count; i++)
                        {
                            if (controller.hatredList[i].activeSelf)
                            {
                                if (CheckInDistance(controller.hatredList[i].transform.position))
                                {
                                    if (controller.skillId <= 0 || controller.skillId > 0)
                                    {
                                        controller.target = controller.hatredList[i];
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// The agent is stopped only while it is enabled, because NavMeshAgent calls need an active
    /// agent on a NavMesh.
    /// </summary>
    void SetIsMoveFalse()
    {
        controller.CloseOnNav();
        if (controller.nav.enabled)
        {
            controller.nav.Stop();
            controller.DoAction(RState.idle);
        }
    }

    /// <summary>
    /// The loop returns false at the first unit whose life is not exactly 0, so reaching the end
    /// means every unit has life 0. An empty list gives 0 == 0 and returns true.
    /// </summary>
    bool CheckAllDeath(List<GameObject> list)
    {
        int whh = list.Count;
        int temp = 0;
        for (int i = 0; i < whh; i++)
        {
            Controller WillDeath = list[i].GetComponent<Controller>();
            if (WillDeath.status.statusCal.life == 0)
            {
                temp++;
            }
            else
            {
                return false;
            }
        }
        if (temp == whh)
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// 检查某个位置是否在普通攻击的距离之内
    /// </summary>
    bool CheckInDistance(Vector3 pos)
    {
        // Strict comparison in world space: a target exactly at allowAttackDistance counts as out
        // of range.
        return Vector3.Distance(pos, transform.position) < controller.skill.GetSkillInfo(RState.attack1).allowAttackDistance;
    }

    /// <summary>
    /// The healer heals itself when its life is at or below half of its maximum (current 500 of
    /// 1000 selects itself). Otherwise it sorts its own side by distance and takes the nearest unit
    /// that is damaged, active and alive; if there is none, it returns null.
    /// </summary>
    GameObject FindCureTarget(AIType atype)
    {
        GameObject obj = null;
        if (controller.status.statusCal.life <= controller.status.status.life * 0.5f) //要是自己需要血了，就自己给自己打血
        {
            obj = gameObject;
        }
        else
        {
            int listCount = 0;
            if (atype == AIType.Cure)
            {
                BattleManager.instrance.SortList(BattleManager.instrance.heros, this.transform.localPosition);
                listCount = BattleManager.instrance.heros.Count;

                for (int i = 0; i < listCount; i++)
                {
                    // Null hero entries are skipped here; the enemy loop below has no such check.
                    if (null != BattleManager.instrance.heros[i])
                    {
                        Controller crl = BattleManager.instrance.heros[i].GetComponent<Controller>();
                        if (crl.status.statusCal.life < crl.status.status.life && BattleManager.instrance.heros[i].activeSelf && crl.isDeath == false)
                        {
                            obj = crl.gameObject;
                            return obj;
                        }
                    }
                }
            }
            else
            {
                BattleManager.instrance.SortList(BattleManager.instrance.enemys, this.transform.localPosition);
                listCount = BattleManager.instrance.enemys.Count;

                for (int i = 0; i < listCount; i++)
                {
                    Controller crl = BattleManager.instrance.enemys[i].GetComponent<Controller>();
                    if (crl.status.statusCal.life < crl.status.status.life && BattleManager.instrance.enemys[i].activeSelf && crl.isDeath == false)
                    {
                        obj = crl.gameObject;
                        return obj;
                    }
                }
            }
        }
        return obj;
    }
    /// <summary>
    /// 重置技能的CD时间
    /// </summary>
    public void ReTimeCount(int index)
    {
        // Every Countdown whose slot equals resetIndex zeroes itself on its next frame. isSkills
        // is indexed one lower than SkillList, so index 1 clears isSkills[0] and SkillList[1].
        resetIndex = index;
        if (index - 1 >= 0 && index - 1 < controller.isSkills.Length)
        {
            controller.isSkills[index - 1] = false;
            SkillList[index].curCoolTime = 0f;
            controller.animationControl.nowCdTime = 0f;
        }
    }
    public void CheckToReleaseSkills()
    {
        // At least one second must pass between skill casts, except for the two named models,
        // which may cast again sooner.
        if (Time.time - lastSkillTime < 1f && !gameObject.name.Contains("Model_YueZhiNvJiSi@model") && !gameObject.name.Contains("Model_MeiDuSha@model"))
        {
            return;
        }
        if (controller.isFirstAttack == false)
        {
            return;
        }
        // A target whose name contains this string only resets the attack distance, and no skill
        // is cast.
        if (controller.target != null && controller.target.name.Contains("YanShiZhiQiang"))
        {
            controller.SetAllowAttackDistance(RState.attack1);
            return;
        }
        // Skills are tried only when no skill action is running and the unit is not stunned,
        // petrified or sheeped.
        if (controller.m_skillAction == null)
        {
            if (controller.status.statusCal.isStun == false && controller.status.statusCal.isPetrifaction == false && controller.status.statusCal.isSheep == false)
            {
                //保持不断的检测技能，找到对应的合适的技能
                int SkillListNums = 0;
                SkillList = controller.skill.activeSkill;
                SkillListNums = SkillList.Count;
                bool issuccess = false;  //是否释放技能成功
                // Slot 0 is never tried. The first slot with zero cooldown that SetSkill accepts
                // ends the loop and saves the sync position.
                for (int i = 1; i < SkillListNums; i++)
                {
                    if (controller.status.status.skillList.Count != 0)
                    {
                        if (SkillList[i].curCoolTime == 0)
                        {
                            if (SetSkill(i, SkillList) == true)
                            {
                                issuccess = true;
                                controller.SaveSyncPos(Vector3.zero, true);
                                break;
                            }
                        }
                    }
                }
                // When no skill fires, the attack distance falls back to the attack1 range.
                if (issuccess == false)
                {
                    controller.SetAllowAttackDistance(RState.attack1);
                }
            }
        }
    }
    /// <summary>
    /// 冰封时技能时间重新计算
    /// </summary>
    public void SkillTimeRecount()
    {
        // Stops every coroutine on this behaviour, which includes all running Countdowns. Slots 1
        // and 2 then restart from their remaining curCoolTime, so SkillList must hold at least
        // three entries.
        base.StopAllCoroutines();
        SkillList = controller.skill.activeSkill;
        base.StartCoroutine(Countdown(1, SkillList[1].curCoolTime));
        base.StartCoroutine(Countdown(2, SkillList[2].curCoolTime));
    }
    /// <summary>
    /// 迷宫中，根据英雄所在几层设置治疗师的目标点
    /// </summary>
    public void SetMazeCureTargetPos(int mazeIndex)
    {
        // Same maze spawner rule as CheckTarPosInLoR, but it uses the level passed in instead of
        // BattleManager's pass index.
        if (controller.ai.type == AIType.Soldier || controller.ai.type == AIType.Cure || controller.ai.type == AIType.Sumon)
        {
            mazeoffset = new Vector3(UnityEngine.Random.Range(-3f, 3f), 0, UnityEngine.Random.Range(-3f, 3f));
            m_tarPos = CameraControl.instrance.spawnerB[mazeIndex].position + mazeoffset;
        }
    }

    #region Skill
    /// <summary>
    /// 如果可以播放技能，那么释放相应的技能
    /// </summary>
    /// <param name="i"> 技能在列表中的位置 </param>
    private bool SetSkill(int i, List<ActiveSkill> list)
    {
        // Nothing is cast while the animation controller still has a cooldown running.
        if (controller.animationControl.nowCdTime != 0)
        {
            return false;
        }
        bool set = false;
        List<SkillInfo> tempSkillList = new List<SkillInfo>();

        // The skill list source depends on the unit type and the owning side. EnemyCaptain, and
        // any type not listed, keeps the empty list, so the loop finds no match and SetSkill
        // returns false.
        switch (type)
        {
            case AIType.Captain:
            case AIType.Teammates:
                if (CompareTag("Player"))
                {
                    if (GameManager.fightHeroDic.ContainsKey(controller.status.statusCal.uId))
                    {
                        tempSkillList = GameManager.fightHeroDic[controller.status.statusCal.uId].skillList;
                    }
                    else
                    {
                        tempSkillList = controller.status.status.skillList;
                    }
                }
                else
                {
                    // The dictionary indexer throws if the uId is missing, so these lists must
                    // already hold every unit that reaches this point.
                    tempSkillList = GameManager.ladderFightHeroDic[controller.status.statusCal.uId].skillList;
                }
                break;
            case AIType.Soldier:
                if (controller.status.status.playerId == GameManager.uInfo.playerId)
                {
                    tempSkillList = GameManager.fightArmyDic[controller.status.status.uId].skillList;
                }
                else
                {
                    tempSkillList = GameManager.ladderFightArmyDic[controller.status.status.uId].skillList;
                }
                break;
            case AIType.EnemyCaptain:
                break;
            case AIType.EnemyTeammates:
                if (GameManager.instrance.BothPvpMine() || GameManager.instrance.TypeRelicWarPVP() || GameManager.instrance.TypeNewLadder())
                {
                    tempSkillList = GameManager.ladderFightHeroDic[controller.status.status.uId].skillList;
                }
                else if (GameManager.instrance.TypePVE() || GameManager.instrance.TypeCopter() || GameManager.instrance.TypeRelicWar())
                {
                    tempSkillList = controller.status.status.skillList;
                }
                break;
            case AIType.EnemySolider:
                if (GameManager.instrance.BothPvpMine())
                {
                    tempSkillList = GameManager.ladderFightArmyDic[controller.status.status.uId].skillList;
                }
                break;
        }

        // A slot's skillIndex is matched against each entry's action type to find which configured
        // skill belongs to it.
        int skillId = list[i].skillIndex;

        int count = tempSkillList.Count;
        int skillType = 0;
        for (int j = 0; j < count; j++)
        {
            // Templates are keyed by skillId / 100 in integer division, so 12345 looks up 123.
            // Boss units use the entry position plus one instead, so entry 0 matches slot 1.
            if (XMLManager.baseSkillcommonDS.HasTemplate(tempSkillList[j].skillId / 100))
            {
                if (gameObject.layer == LayerMask.NameToLayer("Boss"))
                {
                    skillType = j + 1;
                }
                else
                {
                    skillType = XMLManager.GetSkillCommonDSTplt(tempSkillList[j].skillId / 100).use_action - 1;
                }
            }
            if (skillId == skillType)
            {
                // Group skills (injuredNum of -1 or more than 1) must first claim their side's
                // interval slot. Only the claimant's id is stored here, and the time is stamped
                // later in AutoToSkill.
                if (list[i].injuredNum == -1 || list[i].injuredNum > 1)
                {
                    if (CompareTag("Player"))
                    {
                        if (Time.time - mLastGroupSkillTime >= GlobelManager.skillIntervalTime)
                        {
                            mLastGroupSkillId = transform.GetInstanceID();
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (Time.time - enemyLastGroupSkillTime >= GlobelManager.skillIntervalTime)
                        {
                            enemyLastGroupSkillId = transform.GetInstanceID();
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                m_skillBtnIndex = j;
                // Boss units map slot 1 to attack2 and slot 2 to attack3.
                if (gameObject.layer == LayerMask.NameToLayer("Boss"))
                {
                    if (skillId == 1)
                    {
                        m_skillToRState = RState.attack2;
                    }
                    else if (skillId == 2)
                    {
                        m_skillToRState = RState.attack3;
                    }
                }
                else
                {
                    // Non-boss units map use_action 2 to attack2 and any other value to attack3.
                    // AutoToSkill sets a cooldown only for attack2 and attack3.
                    m_skillToRState = (RState)(XMLManager.GetSkillCommonDSTplt(tempSkillList[j].skillId / 100).use_action - 1 == 1 ? RState.attack2 : RState.attack3);
                }
                m_saveSkillId = tempSkillList[j].skillId;
                // AutoToSkill runs once the controller has a target. The found target is stored in
                // m_saveTarget and then cleared from the controller until that callback restores
                // it.
                controller.FindTargetForSkill(list[i].needTarget, AutoToSkill, tempSkillList[j].skillId);
                m_saveTarget = controller.target;
                controller.target = null;
                set = true;
                break;
            }
        }

        return set;
    }

    /// <summary>
    /// Stamps this unit's cast time and, if this unit holds a group-skill claim, stamps that side's
    /// group time and releases the claim.
    /// </summary>
    void AutoToSkill()
    {
        lastSkillTime = Time.time;
        if (mLastGroupSkillId == transform.GetInstanceID())
        {
            mLastGroupSkillTime = Time.time;
            mLastGroupSkillId = -1;
        }
        if (enemyLastGroupSkillId == transform.GetInstanceID())
        {
            enemyLastGroupSkillTime = Time.time;
            enemyLastGroupSkillId = -1;
        }
        if (!GameManager.instrance.TypeRealTimeBattle())
        {
            // If the saved target was lost or deactivated, a new search starts with the same
            // callback, so this method can run again before the cooldown below is set.
            if (null == m_saveTarget || m_saveTarget.activeSelf == false)
            {
                controller.skillId = m_saveSkillId;
                controller.target = null;
                m_saveTarget = null;
                controller.FindTargetForSkill(true, AutoToSkill, m_saveSkillId);
            }
            else
            {
                controller.skillId = m_saveSkillId;
                controller.target = m_saveTarget;
            }
        }

        // attack2 uses cooldown slot 1 and attack3 uses slot 2, matching the indices that
        // SkillTimeRecount restarts.
        if (m_skillToRState == RState.attack2)
        {
            SetSkillCoolTime(RState.attack2, 1, m_skillBtnIndex);
        }
        else if (m_skillToRState == RState.attack3)
        {
            SetSkillCoolTime(RState.attack3, 2, m_skillBtnIndex);
        }
    }
    /// <summary>
    /// 设置技能的冷却时间
    /// </summary>
    /// <param name="state"> 释放的技能状态 </param>
    /// <param name="index"> 技能在列表中的位置 </param>
    /// <param name="skill_btn_index"> 技能按钮位置</param>
    void SetSkillCoolTime(RState state, int index, int skill_btn_index)
    {
        // The cast is reported to BattleControl only when the attack state has an animation clip;
        // the action itself always starts.
        bool hasSkill = null == controller.skill.GetSkillInfo(state).mAnimClip ? false : true;
        if (hasSkill)
        {
            BattleControl.instrance.CastSkill(controller);
        }
        controller.DoAction(state);
        // The slot is set to its full cooldown before the countdown begins, so
        // CheckToReleaseSkills skips it right away.
        SkillList[index].curCoolTime = SkillList[index].totalCoolTime;
        base.StartCoroutine(Countdown(index, SkillList[index].curCoolTime));
    }

    /// <summary>
    /// 技能间冷却时间间隔
    /// </summary>
    /// <param name="index"> 技能index </param>
    /// <param name="second"> 技能设置的来修改的时间 </param>
    IEnumerator Countdown(int index, float second)
    {
        // Rewrites curCoolTime every frame until `second` seconds have passed, then sets it to 0.
        float startTime = Time.time;
        float leftTime = second;
        while ((Time.time - startTime) < leftTime)
        {
            if (resetIndex != index)
            {
                if (gameObject.name.Contains("Model_YueZhiNvJiSi@model") || gameObject.name.Contains("Model_MeiDuSha@model"))
                {
                    SkillList[index].curCoolTime = second - (Time.time - startTime);
                }
                else
                {
                    // For the other models one extra second is shown unless second is exactly 1.
                    // Example: second 4 makes curCoolTime fall from 5 to about 1 over 4 seconds,
                    // then jump to 0.
                    SkillList[index].curCoolTime = ((second == 1) ? second : (1 + second)) - (Time.time - startTime);
                }
            }
            //重置技能的CD时间
            else
            {
                // A reset consumes resetIndex, marks isResetCoolTime, zeroes both cooldown values
                // and sets leftTime to 0, so the loop ends at its next check.
                resetIndex = -1;
                isResetCoolTime = true;
                leftTime = 0;
                startTime = Time.time;
                SkillList[index].curCoolTime = 0;
                controller.animationControl.nowCdTime = 0;
            }
            yield return new WaitForEndOfFrame();
        }
        SkillList[index].curCoolTime = 0;
    }
    #endregion

    //在游侠职业的时候，回退的动作 。
    void RetreatMove()
    {
        if (controller.target)
        {
            // The vector from the target to this unit, normalized and scaled by
            // allowAttackDistabce, is passed to MoveFixedPoint as is. Example: this unit at
            // (0,0,4), the target at the origin and a distance of 3 give (0,0,3).
            Vector3 newPoint = (transform.position - controller.target.transform.position).normalized
                                    * controller.allowAttackDistabce;
            controller.MoveFixedPoint(newPoint);
        }
    }
}
