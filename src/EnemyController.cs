/*
 * Drives one enemy unit each tick. OnController keeps undead units alive, handles death, runs the
 * AI when no target is held, and steers normal attacks and facing. OnNav and OnMoveDynamicPoint
 * run as MyBattleTool delegates and remove themselves on arrival, either at attack range or back
 * at m_point. Death adds a hero notification and DeathAction1 to the base death.
 */
using UnityEngine;

public class EnemyController : Controller
{
    /**************  变量属性  **************/

    public float convenceDis;
    public bool canConvence = false;
    public bool canNOtMove = false;
    private int lastTargetId;
    public bool isFirstMove;
    public bool isInGroup;

    /**************  方法  **************/
    void Awake()
    {
        ai = GetComponent<AI>();
        status = GetComponent<Status>();
        animationControl = GetComponent<HAnimation>();
        boxCollider = GetComponent<BoxCollider>();
        nav = GetComponent<NavMeshAgent>();
        // Unity avoidance treats a lower number as more important, so EnemyTeammates keep 20 while
        // other types are raised to 70 below. The very high acceleration and angular speed let the
        // agent reach speed and turn almost at once.
        nav.avoidancePriority = 20;
        nav.acceleration = 1000;
        nav.angularSpeed = 10000;
        nav.obstacleAvoidanceType = ObstacleAvoidanceType.MedQualityObstacleAvoidance;
        nav.baseOffset = -0.1f;
        navOBstacle = GetComponent<NavMeshObstacle>();
        skill = GetComponent<HSkill>();

        if (ai.type != AIType.EnemyTeammates)
        {
            nav.avoidancePriority = 70;
        }
    }
    void Start()
    {
        // The attack range is set from the first attack state before any tick runs.
        SetAllowAttackDistance(RState.attack1);
    }

    public override void OnController()
    {
        // Undead units never drop below 1 life, so they never enter the death branch.
        if (status.statusCal.isUnDead)
        {
            if (status.statusCal.life <= 0)
            {
                status.statusCal.life = 1;
            }
        }
        if (status.statusCal.life <= 0 || isDeath)
        {
            // In real-time battle, death waits until the animation is not paused and the state is
            // idle. isDeath stays set, so later ticks retry. Other modes die at once.
            if (GameManager.instrance.TypeRealTimeBattle())
            {
                isDeath = true;
                if (isAnimaPause) return;
                if (state == RState.idle)
                {
                    Death();
                    return;
                }
            }
            else
            {
                isDeath = true;
                Death();
            }
        }
        else
        {
			# region 一部分控制
            // Sheep or petrified units return before the base controller and the AI run.
            if (status.statusCal.isSheep || status.statusCal.isPetrifaction)
            {
                return;
            }

			base.OnController();
			if (isBack)
			{
				return;
			}
			if (target == null)
			{
				ai.OnAi();
			}

			// Skill searching, such as a healer looking for a unit, runs only when the unit is not
			// hurt, using a skill or attacking, and is not under a disabling state.
			if (!isHurted && CheckAllSkillIsFalse() && !isAttack )
			{
				//如果敌人释放技能如治疗怪 寻找单位
				if ( ai.type == AIType.EnemyTeammates && !status.statusCal.isShapeshifting && !status.statusCal.isStun && !status.statusCal.isSheep && !status.statusCal.isSilent)
				{
					ai.CheckToReleaseSkills();
				}
			}
			
			#endregion
			 

            // 普通攻击目标
            if (null != target)
            {
                NorAttackTarget();
				// While the agent is off during an attack or skill, the unit turns to face its
				// target unless a special state or a back-attack flag forbids it.
				if ( !nav.enabled && ( isAttack || !CheckAllSkillIsFalse()))
				{
					//在转身
					
					if ( target != null && nav.speed > 0.0f && transform.name != "Model_JianTa@model_fight"
						&& !CheckSpecialState() && !status.statusCal.isLoopBackAttack && !status.statusCal.isBottonAttack && !status.statusCal.isNoRunBack )
					{
						transform.LookAt(target.transform);
						// Keeps only the yaw, dropping the pitch that LookAt adds when heights
						// differ.
						transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, transform.eulerAngles.z);
					}
				}
            }
        }
    }

    public override void OnMoveDynamicPoint()
    {
        if (target != null && CheckAllSkillIsFalse() && !isAttack && !isAnimaPause)
        {
            // Only x and z are compared, so a change in height alone does not re-path. Units that
            // cannot move play idle instead.
            if (nav.destination.x != target.transform.position.x || nav.destination.z != target.transform.position.z)
            {
                if (canNOtMove)
                {
                    PlayAnima(RState.idle);
                }
                else
                {
                    MoveFixedPoint(target.transform.position);
                }
            }
        }
    }

    public override void OnNav()
    {
        base.OnNav();
        if (null != nav && target != null)
        {
            if (!isBack)
            {
                // Reaching attack range turns on the obstacle, stops navigation and unregisters
                // both movement delegates.
                if (CheckInAttRange())
                {
                    SetNavMeshObstacle(true, Vector3.zero);
                    isNav = false;
                    MyBattleTool.RemoveGameDelegate((MyBattleTool.m_heroDelegate)OnNav);
                    MyBattleTool.RemoveGameDelegate((MyBattleTool.m_heroDelegate)OnMoveDynamicPoint);
                    Debugger.Log("OnNav结束----战斗", "#555555");
                }
            }
            else
            {
                // A return ends within 0.3 units of m_point; it unregisters only OnNav and clears
                // isBack and isAttack.
                if (Vector3.Distance(m_point, transform.position) < 0.3f)
                {
                    SetNavMeshObstacle(true, Vector3.zero);
                    isNav = false;
                    MyBattleTool.RemoveGameDelegate((MyBattleTool.m_heroDelegate)OnNav);
                    isBack = false;
                    isAttack = false;
                }
            }
        }
    }

    public override void Death()
    {
        base.Death();
        Listener.NotifyHero(gameObject);
        DeathAction1();
    }
}
