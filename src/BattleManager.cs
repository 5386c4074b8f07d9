/*
 * Runs one battle scene. InitScene, called from Start, loads the map for the active game mode and
 * spawns heroes, monsters and armies from the object pool. ModelInit then files each model into
 * heros or enemys by its tag, and into allModels. FixedUpdate drives timed automatic skill casting
 * and army deployment for both sides, and Update forwards character delegates while canController
 * is set. Death handlers remove models and call CheckOver, which picks win or loss for the mode
 * and sends the TcpSend result. Real-time sync handlers find models by uid and consume queued
 * steps in the static SyncSteps and AttackSteps.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
/// <summary>
/// Lifecycle: Awake publishes the instance and sets up the fog and guide cameras, and Start runs
/// InitScene. OnDisable runs InitVariable, except for instances whose id has 11 as its last two
/// digits, where it runs only once EliteNum is exactly 2.
/// </summary>
public class BattleManager : MonoBehaviour
{
    /// <summary>
    /// Queued step markers per model uid. FindSyncAttacker, FindBuffSyncAttack, MissTarget and
    /// SyncReplication remove the first entry here right after removing the first AttackSteps entry
    /// for the same uid. They index this dictionary without a ContainsKey check, so every uid that
    /// gets an AttackSteps list must also have a SyncSteps list. It is static, so it outlives the
    /// component; InitScene and InitVariable clear it.
    /// </summary>
    public static Dictionary<long, List<int>> SyncSteps = new Dictionary<long, List<int>>();
    /// <summary>
    /// Static per-uid move queue. It is cleared together with the other step dictionaries in
    /// InitScene and InitVariable, so each battle starts with it empty.
    /// </summary>
    public static Dictionary<long, List<SyncMove>> MoveSteps = new Dictionary<long, List<SyncMove>>();
    /// <summary>
    /// Queued attack messages per attacker uid; the first entry of a list is the step being
    /// replayed. WaitCheckOver reads an empty dictionary as all attacks resolved and stops waiting
    /// before its 7 second limit.
    /// </summary>
    public static Dictionary<long, List<SyncAttack>> AttackSteps = new Dictionary<long, List<SyncAttack>>();
    /// <summary>
    /// Per-uid fight info held by this component; InitVariable clears it when the component is
    /// disabled.
    /// </summary>
    public Dictionary<long, List<BattleHeroFightInfo>> replicationInfo = new Dictionary<long, List<BattleHeroFightInfo>>();
    /// <summary>
    /// Outcome of a real-time battle. CheckOver and WaitCheckOver count result 0, 3 or 5 as a loss
    /// and any other finishing code as a win. Codes 3 to 6 end the battle at once, while 0 and 1
    /// end it only after one side's list is empty. InitScene replaces the object and InitVariable
    /// sets it to null, so InitScene must run before these reads.
    /// </summary>
    public static SyncLadderResult LadderResult = new SyncLadderResult();
    public static ArenaFightInfo mArenaInfo= new ArenaFightInfo();
    public static ArenaFightInfo otherArenaInfo = new ArenaFightInfo();
    /// <summary>
    /// Assigned in Awake. Several methods here reach their own members through it rather than
    /// through this.
    /// </summary>
    public static BattleManager instrance;
    public CopterAwardInfo copterAwardInfo = new CopterAwardInfo();
    public static Vector3[] mTarPosMazelist = new Vector3[]{
                                                    new Vector3(-8.5f, 0, -2.5f),
                                                    new Vector3(-7, 0, 0f),
                                                    new Vector3(-5.5f, 0, 1.5f),
                                                    new Vector3( -28, 0, -8f), 
                                                    new Vector3( -28, 0, -7f),
                                                    new Vector3(-27, 0, -5.5f),
                                                    new Vector3( -24, 0, -31), 
                                                new Vector3( -23, 0, -33),
                                                new Vector3(-23, 0, -29)};
    /// <summary>
    /// Starts at During; CheckOver, PveCheckOver and SendResult move it to Win or Lose. Most end
    /// checks act only while it is During, so each outcome is handled once. CreateMonster stops
    /// spawning once it is Win.
    /// </summary>
    public BattleState state = BattleState.During;
    /// <summary>
    /// Remaining battle time as the end checks see it: CheckOver counts a value of 0 or below as a
    /// time-out loss. SetControlle passes it to StartCount when control opens.
    /// </summary>
    public int gameTime = 0;
    public BattleEndInfo battleSettlementInfo = null;
    /// <summary>
    /// Master switch for the running battle. Update forwards character delegates, and FixedUpdate
    /// auto-casts and auto-deploys, only while it is true. CheckOver returns at once while it is
    /// false, so no result is sent before control opens.
    /// </summary>
    public bool canController = false;
    /// <summary>
    /// Set once ClickHero has sent a hero back during a drag, so one press triggers at most one
    /// move back. It is cleared on the next press or release.
    /// </summary>
    [HideInInspector] protected bool hasMoveBack = false; //英雄回退效果控制
     /// <summary>
     /// Request flag: the next FixedUpdate spawns the BackToLadderTip resource once and clears the
     /// flag.
     /// </summary>
     [HideInInspector] public bool isShowBack = false;

    /// <summary>
    /// Player-side models, meaning every model ModelInit finds not tagged Enemy. PushInHerosList
    /// fills the list and RemoveOutHerosList empties it; CheckOver counts it to detect defeat.
    /// </summary>
    public List<GameObject> heros = new List<GameObject>();  //英雄队列
    /// <summary>
    /// Opponent-side models, tagged Enemy. PushInEnemysList and RemoveOutEnemysList keep it in step
    /// with allModels, and an empty list is the usual win condition in CheckOver.
    /// </summary>
    public List<GameObject> enemys = new List<GameObject>(); //敌人队列
    /// <summary>
    /// Union of heros and enemys. It is used where every model must be paused or detached, as in
    /// RecyclingBattle and CancelControllerDelegate.
    /// </summary>
    [HideInInspector] public List<GameObject> allModels = new List<GameObject>();  //所有模型对象队列

    /// <summary>
    /// CheckOver returns every entry of this list to the pool and clears it when the maze advances
    /// to its next pass.
    /// </summary>
    [HideInInspector] public List<GameObject> myWallModels = new List<GameObject>();  //提供给迷宫关卡的， 储存己方墙体模型
    [HideInInspector] public List<GameObject> otherWallModels = new List<GameObject>();  //提供给迷宫关卡的， 储存敌方墙体模型
    /// <summary>
    /// Parent for pooled HUD numbers, HP bars, dialogues and result panels. InitVariable sets it to
    /// null, so it has to be assigned again before any of these are created.
    /// </summary>
    public Transform HUDParent;

    /// <summary>
    /// Current target marker created by CreateTargetFx.
    /// </summary>
    public GameObject effObj;
    [HideInInspector] public Transform MiniMapParent;
    /// <summary>
    /// Monster layout template that CreateMonster reads for initial groups, loop waves and
    /// challenge counts. It must be set before any CreateMonster call.
    /// </summary>
    [HideInInspector] public T_base_instance_monster_Template m_instance_monster_Temp;
    /// <summary>
    /// Wall uid and hit points handed to the effect of each opponent skill cast in OtherCastSkill.
    /// </summary>
    [HideInInspector] public long myWallUId = 0;
    [HideInInspector] public int myWallHP = 0;
    /// <summary>
    /// Spawn point of the monster being placed in CreateMonster. It is recomputed for each model,
    /// so it only has meaning during that call.
    /// </summary>
    private Vector3 m_enemyPos;
    /// <summary>
    /// Scratch reference shared by the create methods, CreateHUDNum and CreateHPBar. Each call
    /// overwrites it, so a method cannot rely on it still holding its own model after calling
    /// another of these.
    /// </summary>
    private GameObject m_obj;
    /// <summary>
    /// Loop wave counter that CreateMonster advances with wrap-around. The wave it actually spawns
    /// is picked from cur_challenges_index.
    /// </summary>
    private int m_createMonsterIndex = 0;

    /// <summary>
    /// Pooled selection object kept as a static. CloseBattControll and the real-time end in
    /// CheckOver return it to the pool.
    /// </summary>
    public static GameObject outSide_Choose_Obj;
    /// <summary>
    /// Cost and batch size per player army type, built at the end of InitScene; the list below
    /// holds the same data for the relic war PVP opponent.
    /// </summary>
    private List<ArmyPowerInfo> m_armyPowerList = new List<ArmyPowerInfo>();
    private List<ArmyPowerInfo> m_enemyArmyPowerList = new List<ArmyPowerInfo>();

    /// <summary>
    /// Pooled soldier objects. RecycleHeadIconArea returns them to the pool and nulls the fields;
    /// CloseBattControll only returns them.
    /// </summary>
    public static GameObject solider_Obj;
    public static GameObject soliderFool_Obj;
    /// <summary>
    /// Target point for the player's automatic out-of-combat skill. FixedUpdate and PVECastOtcSkill
    /// write it just before the cast delegate is set or run.
    /// </summary>
    public static Vector3 outSide_Point = new Vector3(); //1技能点position
    /// <summary>
    /// Target point for the opponent's cast. FixedUpdate or ArenaAutoCastOtcSkill fills it, and
    /// OtherCastSkill reads it when placing the effect.
    /// </summary>
    public static Vector3 ladder_outSide_Point = new Vector3();//1技能点

    /// <summary>
    /// Pending player cast. FixedUpdate fills it when a target is found and runs it once;
    /// SetOtcSkillWait sets it back to null after the wait. Null means the next cast may be chosen.
    /// </summary>
    public Action otcAction = null;
    /// <summary>
    /// Same cycle as otcAction, for the opponent; SetOtherOtcSkillWait resets it.
    /// </summary>
    public Action otherOtcAction = null;

    /// <summary>
    /// 0 means the pending otcAction has not fired yet. FixedUpdate sets it to 1 when firing, which
    /// blocks a second call until SetOtcSkillWait clears it after one second.
    /// </summary>
    public float otcWaitTime = 0f;
    /// <summary>
    /// Opponent counterpart of otcWaitTime. It is set to the first otcSkillCD config value when the
    /// cast fires, and that value is also the wait before the next cast.
    /// </summary>
    public float OtherOtcWaitTime = 0f;

    /// <summary>
    /// Auto-battle switch, always compared against exactly 1. At 1, FixedUpdate auto-deploys armies
    /// and the PVE-like modes auto-cast skills. TypeRelicWarControlle (PVP case) and
    /// TypeNewLadderControlle set it to 1.
    /// </summary>
    private float m_waitToAutoTime = 0f;
    public float WaitToAutoTime
    {
        get { return m_waitToAutoTime; }
        set { m_waitToAutoTime = value; }
    }

    /// <summary>
    /// Round-robin index into GameManager.ladderOtcSkillList. Starting at -1 makes the first
    /// increment pick entry 0; with three skills the picks run 0, 1, 2, 0.
    /// </summary>
    public int othertIndex = -1;
    /// <summary>
    /// ArenaAutoCastOtcSkill casts only while this is true, and WaitladderOtc sets it one second
    /// after each cast. It starts false, so that method cannot cast until the coroutine has run
    /// once.
    /// </summary>
    private bool ladderOtcWaitTime = false;

    public GameObject notice = null;

    /// <summary>
    /// Fog camera found by hierarchy path in Awake; it is null when the scene has no such object.
    /// </summary>
    private GameObject m_fogCam = null;
    /// <summary>
    /// Mine monster layout used by MinePve. Positions, yaw rotations and MineModelController
    /// timings are read at the same index, so the rotation and time arrays need at least as many
    /// entries as this one.
    /// </summary>
    public Vector3[] mMineMonsterPosList = new Vector3[]
    {
        new Vector3(-3.5f,0,-10f),
        new Vector3(-3.5f,0,-13.1f),
        new Vector3(-8.3f,0,-11.9f),
        new Vector3(-11.4f,0,-9.7f),
        new Vector3(-5.7f,0,-12.2f)
    };
    public Vector3[] mMineMonsterRoatList = new Vector3[]
    {
        new Vector3(0,87,0),
        new Vector3(0,61,0),
        new Vector3(0,160,0),
        new Vector3(0,-85,0),
        new Vector3(0,-147,0)
    };
    public float[] mMineMonsterTimeList = new float[]
    {
        7,
        7.3f,
        7.2f,
        7,
        7.2f
    };
    /// <summary>
    /// Result panel of a real-time battle. CheckOver creates one only while this is null, so a
    /// single panel appears per battle.
    /// </summary>
    public static GameObject LadderResultObj;
    /// <summary>
    /// Army placement area object. CreateArmy tells it to recycle after a real-time army call, and
    /// RecycleHeadIconArea returns it to the pool.
    /// </summary>
    public static GameObject m_armyAreaObj;

    /// <summary>
    /// Starts at the size of the line-up. It drops by one each time a Teammates hero is removed
    /// without a pending resurgence.
    /// </summary>
    public int heroNumInBattleOver;
    /// <summary>
    /// Set by CheckOver when a wave of a % 100 == 11 instance is cleared before the final wave.
    /// FixedUpdate then waits for m_camCurController.waitTheMonster before loading the next wave.
    /// </summary>
    [HideInInspector] public bool m_battleOver = false;

    public GameObject m_battleCancelIcon { set; get; }

    /// <summary>
    /// Reused position buffers. Each is cleared and refilled before an automatic army call, and the
    /// same list object is passed on in the event arguments or to CreateArmyInBattle.
    /// </summary>
    private List<UnityEngine.Vector3> armyPosList = new List<UnityEngine.Vector3>();
    private List<UnityEngine.Vector3> armyEnemyPosList = new List<UnityEngine.Vector3>();

    /// <summary>
    /// Controller of the camera hero, captured when an elite wave ends. FixedUpdate polls its
    /// waitTheMonster flag.
    /// </summary>
    Controller m_camCurController = null;

    /// <summary>
    /// NavMeshAgent avoidance priority handed out by both CreateMonster overloads, one lower per
    /// monster: the first spawned gets 50, the second 49.
    /// </summary>
    private int avoidPro = 50;


    /// <summary>
    /// Instance template loaded in InitScene for plain PVE instances. BattleOver reads its
    /// story_dialogue entries, so it must be loaded whenever that branch runs.
    /// </summary>
    public T_base_instance_Template Instemp;
    /// <summary>
    /// Saved progress of the current instance. InitScene does not load it for virtual instances,
    /// and the dialogue checks there run only when it is set.
    /// </summary>
    public InstacneInfo mInstanceInfo;

    public int autoArmyCount;
    /// <summary>
    /// Set by RecordEnterBattle when that side's first basic attack is replayed. CanCast requires
    /// it, so automatic skills wait until the side has attacked; the opponent flag below works the
    /// same way.
    /// </summary>
    public bool mySelfInBattle = false;
    public bool otherSelfInBattle = false;
    /// <summary>
    /// Number of the player's army units on the field; AutoPutArmy keeps it at 10 or below. The
    /// opponent counter below follows the same cap in AutoPutEnemyArmy.
    /// </summary>
    public int armyFightNum = 0;
    public int armyEnemyFightNum = 0;
    /// <summary>
    /// Wave counter. CreateMonster picks loop wave cur_challenges_index % wave count, and Quartet
    /// maps end once it reaches challenges_num - 1.
    /// </summary>
    public int cur_challenges_index = 0;
    /// <summary>
    /// Set when the Camp map's barracks model dies; CheckOver treats that as a win even while other
    /// enemies remain.
    /// </summary>
    private bool campDeath = false;
    /// <summary>
    /// Set when the boss dies (union boss, relic war, abyss or team monster); the boss branches of
    /// CheckOver require it.
    /// </summary>
    private bool bossDeath = false;
    /// <summary>
    /// Becomes true in CheckOver once every remaining Camp enemy has a move speed of 0.
    /// </summary>
    [HideInInspector] public bool campCanBattle = false;
    /// <summary>
    /// Maze pass counter incremented by CheckOver. Pass 1 switches the camera to the boss offset,
    /// and pass 3 ends the battle as a win.
    /// </summary>
    [HideInInspector] public int mazePassIndex = 0;
    /// <summary>
    /// CheckOver advances the maze pass only while this is true, and clears it after advancing.
    /// </summary>
    [HideInInspector] public bool mazeNext = false;
    /// <summary>
    /// Round-robin index into the army list that AutoPutArmy deploys from; it is restored from
    /// elite info between waves.
    /// </summary>
    [HideInInspector] public int putMyArmyIndex = 0;
    /// <summary>
    /// Round-robin index into GameManager.LadderFightArmyUidList for AutoPutEnemyArmy.
    /// </summary>
    private int putOtherArmyIndex = 0;
    /// <summary>
    /// Guards PlaySlowOverEffect so the slow-motion finish runs at most once per battle. It also
    /// stops FixedUpdate's automatic deployment once set.
    /// </summary>
    public bool hadPlayedSlowOverEffect = false;
    public bool isArmyDrag = false;
    public bool isSkillDrag = false;
    /// <summary>
    /// Minimum VIP level for automatic skill casting in the PVE-like modes, read from config
    /// AutoOtcSkillNeedVIP in InitScene.
    /// </summary>
    public int pevOpenAutoOtcVipLv = 0;

    /// <summary>
    /// Publishes this instance and toggles scene helpers during Awake. Objects loaded with the
    /// scene can therefore reach BattleManager.instrance from their own Start.
    /// </summary>
    void Awake()
    {
        instrance = this;


        // Lookup by hierarchy path. The fog camera follows GameManager.isOpenMask only when the
        // object exists.
        m_fogCam = GameObject.Find("TransMoveView/FogCamera");
        if (null != m_fogCam)
        {
            m_fogCam.SetActive(GameManager.instrance.isOpenMask);
        }

        // Instance 999999 enables the guide camera. SetControlle, CreateHero, CreateMonster and
        // CheckOver also branch on this id.
        if (GameManager.instrance.instanceId == 999999)
        {
            GuideManager.instance.m_cam.SetActive(true);
        }


        // Reset so the opponent's skill rotation begins at entry 0.
        othertIndex = -1;
    }

    /// <summary>
    /// Drops references held by this component and empties the shared static step dictionaries.
    /// Each list slot is nulled before Clear. LadderResult and copterAwardInfo become null, so
    /// InitScene must run again before any code reads LadderResult.
    /// </summary>
    void InitVariable()
    {
        battleSettlementInfo = null;
        HUDParent = null;
        effObj = null;

        for (int i = 0, length = heros.Count; i < length; i++)
        {
            heros[i] = null;
        }
        heros.Clear();

        for (int i = 0, length = enemys.Count; i < length; i++)
        {
            enemys[i] = null;
        }
        enemys.Clear();

        SyncSteps.Clear();
        MoveSteps.Clear();
        AttackSteps.Clear();
        replicationInfo.Clear();
        LadderResult = null;
        copterAwardInfo = null;
        
        for (int i = 0, length = allModels.Count; i < length; i++)
        {
            allModels[i] = null;
        }
        allModels.Clear();

        for (int i = 0, length = myWallModels.Count; i < length; i++)
        {
            myWallModels[i] = null;
        }
        myWallModels.Clear();

        for (int i = 0, length = otherWallModels.Count; i < length; i++)
        {
            otherWallModels[i] = null;
        }
        otherWallModels.Clear();
        
        m_obj = null;
    }

    /// <summary>
    /// Instances with % 100 == 11 reload this scene for each wave and keep state while EliteNum is
    /// not 2. For example, instance 311 with EliteNum 1 keeps everything, while instance 312 resets
    /// every time.
    /// </summary>
    void OnDisable()
    {
        if (GameManager.instrance.instanceId%100 != 11)
        {
            InitVariable();
        }
        else
        {
            if (GameManager.instrance.EliteNum == 2)
            {
                InitVariable();
            }
        }
    }
    /// <summary>
    /// Scene setup happens in Start, after Awake, so instrance is already assigned when InitScene
    /// and its spawn calls use it.
    /// </summary>
    void Start()
    {
        InitScene();
    }

    /// <summary>
    /// Per-frame work runs only while control is open: character delegates first, then
    /// GameManager.arenaData.PlayBattleAgain.
    /// </summary>
    void Update()
    {
        if (canController)
        {
            MyBattleTool.OnBattleCharacterDelegate();
            GameManager.arenaData.PlayBattleAgain();
        }
    }

    /// <summary>
    /// Runs the physics-rate battle logic in four parts: elite wave transfer, the back-to-ladder
    /// tip, automatic skill casting for both sides, and automatic army deployment on every
    /// fifteenth frame.
    /// </summary>
    void FixedUpdate()
    {

        // End of a non-final elite wave. Once the camera hero's controller reports waitTheMonster,
        // delegates and the timer stop, the pool is cleared, EliteNum is advanced and saved, and
        // the next wave is entered. m_battleOver is cleared in the same pass, so this runs once.
        if (m_battleOver && null != m_camCurController && m_camCurController.waitTheMonster)
        {
            MyBattleTool.ClearAllGameDelegate();
            canController = false;
            BattleControl.instrance.battleView.StopGameTime();
            m_battleOver = false;
            Debugger.Log("移动到传送点", "#00FF00");
            PoolManager.instrance.ClearPool();
            // Incremented before SaveEliteInfo and WaitToEnterFight, so the next InitScene reads
            // the following map_resource and instance_monster_id entries.
            GameManager.instrance.EliteNum++;
            StatusManager.SaveEliteInfo();
            Debugger.Log(StatusManager.EliteInfo.gTime, "#00FF00");
            Preload.instance.WaitToEnterFight();
        }

        if (isShowBack)
        {
            PoolManager.instrance.GetResource("BackToLadderTip", BattleControl.instrance.transform, LayerMask.NameToLayer("UI"));
            isShowBack = false;
        }


        // && binds tighter than ||. BothPvpMine, RelicWarPVP and NewLadder battles always enter.
        // The PVE, both-relic-war, copter and mine PVE modes enter only when WaitToAutoTime is 1
        // and the VIP level reaches pevOpenAutoOtcVipLv.
        if (GameManager.instrance.BothPvpMine() || GameManager.instrance.TypeRelicWarPVP() || GameManager.instrance.TypeNewLadder()
            || (GameManager.instrance.TypePVE() || GameManager.instrance.TypeBothRelicWar() || GameManager.instrance.TypeCopter() || GameManager.instrance.TypeMineCapturePVE())
            && instrance.WaitToAutoTime == 1 && GameManager.uInfo.vipLv >= pevOpenAutoOtcVipLv)
        {
            if (canController)
            {
                // Both-relic-war battles check m_relicOtcSkillList; every other mode checks
                // otcSkillList.
                if ((GameManager.otcSkillList.Count > 0 && !GameManager.instrance.TypeBothRelicWar()) || (GameManager.instrance.TypeBothRelicWar() && GameManager.m_relicOtcSkillList.Count > 0))
                {
                    if (otcAction == null)
                    {
                        // Player cast: the skill slot at otcSkillIndex is tried. Its common
                        // template id is the skill id divided by 100, so 404015 / 100 = 4040.
                        int sIndex = otcSkillIndex;

                        // Requires the slot's cooldown flag and CanCast, that is, a battle still
                        // During and a player side that has already attacked.
                        if (BattleControl.instrance.battleView.m_skillObj[sIndex].m_isCoolDown && CanCast(mySelfInBattle))
                        {
                            // flag stays true while no target point has been found. Only a cleared
                            // flag queues the cast below.
                            bool flag = true;
                            T_base_skillcommon_Template cTemp = XMLManager.GetSkillCommonDSTplt(BattleControl.instrance.battleView.m_skillObj[sIndex].m_id / 100);
                            // hurt_type 1 aims at the camera hero's current target when that is a
                            // living Enemy-tagged model. Otherwise it aims at
                            // GetOtcTargetPos(enemys), if that model is alive.
                            if (cTemp.hurt_type == 1)
                            {
                                GameObject target = CameraControl.currCameraHero.GetComponent<Controller>().target;

                                if (null != target && target.CompareTag("Enemy") && null != target.GetComponent<Controller>() && target.GetComponent<Controller>().status.statusCal.life > 0)
                                {
                                    outSide_Point = CameraControl.currCameraHero.GetComponent<Controller>().target.transform.localPosition;
                                    flag = false;
                                }
                                else
                                {
                                    // GetOtcTargetPos prefers a Teammates or EnemyTeammates model
                                    // and falls back to the first entry.
                                    if (enemys.Count > 0)
                                    {
                                        GameObject tar = GetOtcTargetPos(enemys);
                                        if (tar.GetComponent<Controller>() != null && tar.GetComponent<Controller>().status.statusCal.life > 0)
                                        {
                                            outSide_Point = tar.transform.position;
                                            flag = false;
                                        }
                                    }
                                }
                            }
                            else if (cTemp.hurt_type == 2)
                            {
                                // hurt_type 2: skill 4065 aims two units further in z than the
                                // chosen enemy; every other skill aims at the camera hero.
                                if (BattleControl.instrance.battleView.m_skillObj[sIndex].m_id / 100 == 4065)
                                {
                                    if (enemys.Count > 0)
                                    {
                                        // A lone enemy must be alive to be aimed at; with two or
                                        // more enemies no life check is made.
                                        if ((enemys.Count == 1 && enemys[0].GetComponent<Controller>().status.statusCal.life > 0) || enemys.Count > 1)
                                        {
                                            outSide_Point = GetOtcTargetPos(enemys).transform.position + new Vector3(0, 0, 2);
                                            flag = false;
                                        }
                                    }
                                }
                                else
                                {
                                    outSide_Point = CameraControl.currCameraHero.transform.localPosition;
                                    flag = false;
                                }
                            }
                            else if (cTemp.hurt_type == 3)
                            {
                                // hurt_type 3: skill 4040 with full id 404015 or above aims at the
                                // camera hero, or at the first living hero when the camera hero is
                                // missing or dead. Lower 4040 ids aim at the first living
                                // Boss-layer enemy, falling back to GetOtcTargetPos(enemys). Other
                                // hurt_type 3 skills use GetOtcTargetPos(enemys).
                                if (BattleControl.instrance.battleView.m_skillObj[sIndex].m_id / 100 == 4040)
                                {
                                    if (BattleControl.instrance.battleView.m_skillObj[sIndex].m_id >= 404015)
                                    {
                                        if (null != CameraControl.currCameraHero && CameraControl.currCameraHero.GetComponent<Controller>() != null && CameraControl.currCameraHero.GetComponent<Controller>().status.statusCal.life > 0)
                                        {
                                            outSide_Point = CameraControl.currCameraHero.transform.localPosition;
                                            flag = false;
                                        }
                                        else
                                        {
                                            if (heros.Count != 0)
                                            {
                                                // The first living hero in list order is used.
                                                for (int i = 0; i < heros.Count; i++)
                                                {
                                                    if (heros[i].GetComponent<Controller>().status.statusCal.life > 0)
                                                    {
                                                        outSide_Point = heros[i].transform.localPosition;
                                                        flag = false;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // _haveBoss records whether a living Boss-layer enemy was
                                        // found, so the fallback target is used only without one.
                                        bool _haveBoss = false;
                                        for (int i = 0; i < enemys.Count; i++)
                                        {
                                            if (enemys[i].layer == LayerMask.NameToLayer("Boss") && enemys[i].GetComponent<Controller>().status.statusCal.life > 0)
                                            {
                                                outSide_Point = enemys[i].transform.position;
                                                flag = false;
                                                _haveBoss = true;
                                                break;
                                            }
                                        }
                                        if (!_haveBoss)
                                        {
                                            if (enemys.Count > 0)
                                            {
                                                GameObject tar = GetOtcTargetPos(enemys);
                                                if (tar.GetComponent<Controller>() != null && tar.GetComponent<Controller>().status.statusCal.life > 0)
                                                {
                                                    outSide_Point = GetOtcTargetPos(enemys).transform.position;
                                                    flag = false;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (enemys.Count > 0)
                                    {
                                        GameObject tar = GetOtcTargetPos(enemys);
                                        if (tar.GetComponent<Controller>() != null && tar.GetComponent<Controller>().status.statusCal.life > 0)
                                        {
                                            outSide_Point = GetOtcTargetPos(enemys).transform.position;
                                            flag = false;
                                        }
                                    }
                                }
                            }
                            // Auto mode casts through ClickAutoOtc, otherwise through CastSkill.
                            // In both cases otcWaitTime 0 marks the action as not yet fired.
                            if (instrance.WaitToAutoTime == 1 && !flag)
                            {
                                otcAction = BattleControl.instrance.battleView.m_skillObj[sIndex].ClickAutoOtc;
                                otcWaitTime = 0f;
                            }
                            else
                            {
                                if (!flag)
                                {
                                    otcAction = BattleControl.instrance.battleView.m_skillObj[sIndex].CastSkill;
                                    otcWaitTime = 0f;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Fires the queued cast once. otcWaitTime 1 blocks a repeat, and
                        // SetOtcSkillWait clears both fields after otcWaitTime seconds so a new
                        // skill can be chosen.
                        if (otcWaitTime == 0f)
                        {
                            otcWaitTime = 1f;
                            otcAction();
                            // Started by method name, so SetOtcSkillWait must keep that exact
                            // name.
                            StartCoroutine("SetOtcSkillWait", otcWaitTime);
                        }
                    }
                }

                // Opponent cast: skills are taken in turn from ladderOtcSkillList without a
                // cooldown check, and each is aimed from the opponent's side.
                if (GameManager.ladderOtcSkillList.Count > 0)
                {
                    if (otherOtcAction == null)
                    {
                        othertIndex++;
                        if (othertIndex > GameManager.ladderOtcSkillList.Count - 1)
                        {
                            othertIndex = 0;
                        }

                        // The opponent may cast only while the battle is During and its side has
                        // made a first basic attack.
                        if (CanCast(otherSelfInBattle))
                        {
                            T_base_skillcommon_Template cTemp = XMLManager.GetSkillCommonDSTplt(GameManager.ladderOtcSkillList[othertIndex].skillId / 100);

                            // hurt_type 1 or 3 aims at heros. Skill 4040 instead aims at a
                            // Boss-layer model in enemys when its full id is 404015 or above, and
                            // at the camera hero when it is below.
                            if (cTemp.hurt_type == 1 || cTemp.hurt_type == 3)
                            {
                                if (GameManager.ladderOtcSkillList[othertIndex].skillId / 100 == 4040)
                                {
                                    if (GameManager.ladderOtcSkillList[othertIndex].skillId >= 404015)
                                    {
                                        if (enemys.Count > 0)
                                        {
                                            bool _haveBoss = false;
                                            for (int i = 0; i < enemys.Count; i++)
                                            {
                                                // The Boss layer is matched here without a life
                                                // check.
                                                if (enemys[i].layer == LayerMask.NameToLayer("Boss"))
                                                {
                                                    ladder_outSide_Point = enemys[i].transform.position;
                                                    _haveBoss = true;
                                                    break;
                                                }
                                            }
                                            if (!_haveBoss)
                                            {
                                                ladder_outSide_Point = GetOtcTargetPos(enemys).transform.position;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Reads the camera hero's transform directly, so
                                        // currCameraHero must be set when this branch runs.
                                        if (null != CameraControl.currCameraHero.transform)
                                        {
                                            ladder_outSide_Point = CameraControl.currCameraHero.transform.localPosition;
                                        }
                                        else
                                        {
                                            if (heros.Count != 0)
                                            {
                                                ladder_outSide_Point = heros[0].transform.localPosition;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (heros.Count > 0)
                                    {
                                        ladder_outSide_Point = GetOtcTargetPos(heros).transform.position;
                                    }
                                }
                            }
                            else if (cTemp.hurt_type == 2)
                            {
                                // hurt_type 2: skill 4065 aims two units back in z from the chosen
                                // hero, the mirror of the player's +2. Other skills aim at
                                // GetOtcTargetPos(enemys).
                                if (GameManager.ladderOtcSkillList[othertIndex].skillId / 100 == 4065)
                                {
                                    if (heros.Count > 0)
                                    {
                                        ladder_outSide_Point = GetOtcTargetPos(heros).transform.position + new Vector3(0, 0, -2);
                                    }
                                }
                                else
                                {
                                    if (enemys.Count > 0)
                                    {
                                        ladder_outSide_Point = GetOtcTargetPos(enemys).transform.position;
                                    }
                                }
                            }
                            // The cast is queued even when no branch set a point;
                            // ladder_outSide_Point then keeps its previous value.
                            otherOtcAction = OtherCastSkill;
                            OtherOtcWaitTime = 0f;
                        }
                    }
                    else
                    {
                        if (OtherOtcWaitTime == 0f)
                        {
                            // The wait comes from config otcSkillCD. The coroutine waits that many
                            // seconds before otherOtcAction is cleared.
                            OtherOtcWaitTime = XMLManager.GetBaseConfigDSTplt("otcSkillCD").config_value[0];
                            otherOtcAction();
                            StartCoroutine("SetOtherOtcSkillWait", OtherOtcWaitTime);
                        }
                    }
                }

            }
        }

        // Time.frameCount counts rendered frames, not FixedUpdate calls. This test therefore
        // passes in every FixedUpdate of a frame whose number divides by 15, which can be several
        // times in one frame or not at all for a stretch. It stops once the slow-motion finish has
        // played.
        if (canController && instrance.WaitToAutoTime == 1 && !hadPlayedSlowOverEffect && Time.frameCount % 15 == 0)
        {
            // New ladder: the opponent tries a deployment on every pass of this check, independent
            // of the player's morale.
            if (GameManager.instrance.TypeNewLadder() && GameManager.LadderFightArmyUidList.Count > 0)
            {
                instrance.AutoPutEnemyArmy();
            }

            // The player deploys only when morale has reached config armyMaxPowerNum. The relic
            // war modes deploy from m_relicAttackArmyUpList; all others deploy from
            // lineUpArmyList.
            if (BattleControl.instrance.battleView.model.moraleAddNum >= XMLManager.GetBaseConfigDSTplt("armyMaxPowerNum").config_value[0])
            {
                if (GameManager.instrance.TypeRelicWar())
                {
                    instrance.AutoPutArmy(GameManager.instrance.m_relicAttackArmyUpList);
                }
                else if (GameManager.instrance.TypeRelicWarPVP())
                {
                    instrance.AutoPutArmy(GameManager.instrance.m_relicAttackArmyUpList);
                    instrance.AutoPutEnemyArmy();
                }
                else if (GameManager.instrance.TypeNewLadder())
                {
                    instrance.AutoPutArmy(GameManager.lineUpArmyList);
                }
                else
                {
                    instrance.AutoPutArmy(GameManager.lineUpArmyList);
                }
            }
        }
    }

    /// <summary>
    /// True only while the battle is During and inBattle is set. Callers pass mySelfInBattle or
    /// otherSelfInBattle.
    /// </summary>
    private bool CanCast(bool inBattle)
    {
        bool flag = true;
        if (this.state != BattleState.During)
        { flag = false; }
        if (!inBattle)
        { flag = false; }
        return flag;
    }


    /// <summary>
    /// Fires the opponent's queued skill. It spawns the skill's pooled Otc_ effect at
    /// ladder_outSide_Point and plays the matching _v sound when sound is on and the clip is
    /// loaded. It then hands the skill id, side flag false and the wall uid and HP to the effect's
    /// AttackTarget.
    /// </summary>
    void OtherCastSkill()
    {
        // Full skill id, not a slot index; the common template is looked up with id / 100.
        int sIndex = GameManager.ladderOtcSkillList[othertIndex].skillId;
        T_base_skillcommon_Template cTemp = XMLManager.GetSkillCommonDSTplt(sIndex / 100);
        GameObject effWarning = PoolManager.instrance.GetResource("Otc_" + cTemp.release_effect, null);
        effWarning.transform.localPosition = ladder_outSide_Point;

        if (GameManager.instrance.isOpenSound)
        {
            string audioName = cTemp.release_effect + "_v";
            if (GameManager.Audios.ContainsKey(audioName))
            {
                NGUITools.PlaySound(GameManager.Audios[audioName]);
            }
        }

        AttackTarget mSkill = effWarning.GetComponent<AttackTarget>();
        if (null != mSkill)
        {
            mSkill.SetOutSideSkillInfos(sIndex, false, myWallUId, myWallHP);
        }
        effWarning = null;
        mSkill = null;
    }

    /// <summary>
    /// Returns the first Teammates or EnemyTeammates model, else the first entry, else null for an
    /// empty list. Every entry needs an AI component. The callers here dereference the result, so
    /// they check Count first.
    /// </summary>
    public GameObject GetOtcTargetPos(List<GameObject> list)
    {
        int nums = list.Count;
        for (int i = 0; i < nums; i++)
        {
            if (list[i].GetComponent<AI>().type == AIType.Teammates || list[i].GetComponent<AI>().type == AIType.EnemyTeammates)
            {
                return list[i];
            }
        }
        for (int i = 0; i < nums; i++)
        {
            return list[i];
        }
        return null;
    }

    /// <summary>
    /// Builds the battle in order: resets shared state, loads the mode's map and spawns opponents,
    /// then spawns or restores the player side depending on EliteNum. Some modes then open control
    /// after a delay, and finally the army power lists are filled.
    /// </summary>
    void InitScene()
    {
        hadPlayedSlowOverEffect = false;

        // Step queues and listeners are static, so leftovers from a previous battle are removed
        // before anything spawns.
        SyncSteps.Clear();
        MoveSteps.Clear();
        AttackSteps.Clear();
        Listener.ClearList();
        LadderResult = new SyncLadderResult();

        // Starting count for heroNumInBattleOver; RemoveOutHerosList lowers it for each permanent
        // hero death.
        heroNumInBattleOver = GameManager.lineUpHeroList.Count;

        state = BattleState.During;
        canController = false;
        bossDeath = false;


        // Read on every setup, so a config change applies from the next battle.
        pevOpenAutoOtcVipLv = XMLManager.GetBaseConfigDSTplt("AutoOtcSkillNeedVIP").config_value[0];

        if (GameManager.instrance.instanceId == 999999)
        {
            PoolManager.instrance.GetResource("UI_guideBattle", GuideManager.instance.transform, LayerMask.NameToLayer("Guide"));

        }

        // PVE and copter family: picks the map and the monster template (m_instance_monster_Temp)
        // that CreateMonster reads. Union boss, abyss and team battles are checked in that order
        // before plain instances.
        if (GameManager.instrance.BothPveCopter())
        {
            if (GameManager.instrance.unionBossLv > 0)
            {
                // The union boss map comes from the gang boss template keyed by instance id.
                T_base_gang_boss_Template bossTemp = XMLManager.GetGangBoss(GameManager.instrance.instanceId);
                PoolManager.instrance.GetResource(bossTemp.bg, null);
                m_instance_monster_Temp = XMLManager.GetInstanceMonster(GameManager.instrance.instance_Monster_id);
            }
            else if (GameManager.instrance.abyssMonsterId > 0)
            {
                PoolManager.instrance.GetResource("Boss_AbyssExplore", null);
                m_instance_monster_Temp = XMLManager.GetInstanceMonster(GameManager.instrance.instance_Monster_id);
            }
            else if (GameManager.instrance.TeamMonsterId > 0)
            {
                T_base_team_map_type_Template blink = XMLManager.GetTeamInstance(GameManager.teamMapInfo.mapTypeId);
                PoolManager.instrance.GetResource(blink.scene, null);
                m_instance_monster_Temp = XMLManager.GetInstanceMonster(GameManager.instrance.instance_Monster_id);
            }
            else
            {
                // Plain instances: map_resource and instance_monster_id are indexed by EliteNum,
                // one entry per wave.
                T_base_instance_Template instanceTemp = XMLManager.GetbaseInstanceDSTplt(GameManager.instrance.instanceId);
                // The map name gets a suffix by map type; for example, Quartet with EliteNum 1
                // loads map_resource[1] + "_FangXing". Instances with % 100 == 11 use
                // EliteRandomName[EliteNum] instead.
                if (GameManager.instrance.instanceId % 100 != 11)
                {
                    if (GameManager.instrance.BattleMapType == MapType.Quartet)
                    {
                        PoolManager.instrance.GetResource(instanceTemp.map_resource[GameManager.instrance.EliteNum] + "_FangXing", null);
                    }
                    else if (GameManager.instrance.BattleMapType == MapType.Maze)
                    {
                        PoolManager.instrance.GetResource(instanceTemp.map_resource[GameManager.instrance.EliteNum] + "_QuXian", null);
                    }
                    else
                    {
                        PoolManager.instrance.GetResource(instanceTemp.map_resource[GameManager.instrance.EliteNum], null);
                    }
                }
                else
                {
                    PoolManager.instrance.GetResource(GameManager.instrance.EliteRandomName[GameManager.instrance.EliteNum], null);
                }

                // PVE stores the wave's monster id in GameManager before loading it; other modes
                // in this family load copterMonsterId.
                if (GameManager.instrance.TypePVE())
                {
                    GameManager.instrance.instance_Monster_id = instanceTemp.instance_monster_id[GameManager.instrance.EliteNum];
                    m_instance_monster_Temp = XMLManager.GetInstanceMonster(GameManager.instrance.instance_Monster_id);
                }
                else
                {
                    m_instance_monster_Temp = XMLManager.GetInstanceMonster(GameManager.instrance.copterMonsterId);
                }
            }

            // Virtual battles skip all monster spawning here.
            if (!XMLReady.instance.isOpenVirtual)
            {
                // new Vector4(0, 0, 20) converts implicitly to the Vector3 (0, 0, 20). Wave
                // EliteNum 2 of a % 100 == 11 instance spawns 13 units ahead instead of 20.
                if (GameManager.instrance.TypePVE() && GameManager.instrance.instanceId % 100 == 11)
                {
                    Vector3 offset = new Vector4(0, 0, 20);
                    if (GameManager.instrance.EliteNum == 2)
                    {
                        offset = new Vector4(0, 0, 13 );
                    }
                    CreateMonster(CameraControl.instrance.spawnerB[0].position + offset, true, Vector3.zero);
                }
                else if (GameManager.instrance.BattleMapType == MapType.Normal)
                {

                    // These ids spawn initial group 0 twenty units ahead of spawnerB[0]; copter
                    // battles spawn it on the spawner itself.
                    if (GameManager.instrance.instanceId == 101 || GameManager.instrance.instanceId == 102 || GameManager.instrance.instanceId == 103
                        || GameManager.instrance.instanceId == 104 || GameManager.instrance.instanceId == 105 || GameManager.instrance.instanceId == 999998)
                    {
                        Vector3 offset = new Vector4(0, 0, 20);
                        if (GameManager.instrance.TypeCopter())
                        {
                            offset = Vector3.zero;
                        }
                        CreateMonster(CameraControl.instrance.spawnerB[0].position + offset, true, Vector3.zero);
                    }
                    else if (GameManager.instrance.instanceId == 999999)
                    {
                        Vector3 offset = new Vector4(0, 0, 25);
                        CreateMonster(CameraControl.instrance.spawnerB[0].position + offset, true, Vector3.zero);
                    }
                    else if (GameManager.instrance.TeamMonsterId != 0)
                    {
                        // Team battles spawn two sets through CreateMonster: initial group 0 at
                        // +20 and one loop wave at +19.
                        Vector3 offset = new Vector4(0, 0, 20);
                        CreateMonster(CameraControl.instrance.spawnerB[0].position + offset, true, Vector3.zero);
                        offset = new Vector4(0, 0, 19);
                        CreateMonster(CameraControl.instrance.spawnerB[0].position + offset, false, Vector3.zero);
                    }
                    else
                    {
                        // Any other normal map spawns initial group 0 on the spawner.
                        CreateMonster(CameraControl.instrance.spawnerB[0].position, true, Vector3.zero);
                    }
                }
                else if (GameManager.instrance.BattleMapType == MapType.Camp)
                {

                    // Camp map: i holds the group count. Group 0 spawns at spawnerB[0]. For later
                    // groups, slot n picks the layout table: 0 uses JuMa_Pos, 1 uses JianTa_Pos, 2
                    // uses BingYing_Pos. Config values are thousandths, so 4500 becomes 4.5.
                    for (int i = m_instance_monster_Temp.monster_info.Count, j = 0; j < i; j++)
                    {
                        if (j == 0)
                        {
                            if (null != CameraControl.instrance.spawnerB[j])
                            {
                                CreateMonster(CameraControl.instrance.spawnerB[j].position, true, Vector3.zero, j);
                            }
                        }
                        else
                        {
                            for (int k = m_instance_monster_Temp.monster_info[j].Count, n = 0; n < k; n++)
                            {
                                int num = m_instance_monster_Temp.monster_info[j][n];
                                int numm = m_instance_monster_Temp.monster_num[j][n];
                                Vector3 offset = Vector3.zero;
                                if (n == 0)
                                {
                                    // One JuMa position per unit, the m-th value for the m-th
                                    // unit, so numm must not exceed the config length.
                                    for (int m = 0; m < numm; m++)
                                    {
                                        offset = new Vector3(XMLManager.GetBaseConfigDSTplt("JuMa_Pos_x").config_value[m] * 0.001f, 0, XMLManager.GetBaseConfigDSTplt("JuMa_Pos_y").config_value[m] * 0.001f);
                                        CreateMonster(offset, num);
                                    }
                                }
                                else if (n == 1)
                                {
                                    // Tower layouts pick fixed config indices: one tower uses
                                    // index 1, two use 0 and 2, four use 0, 1, 2 and 4, and any
                                    // other count uses 0 to numm - 1.
                                    if (numm == 1)
                                    {
                                        offset = new Vector3(XMLManager.GetBaseConfigDSTplt("JianTa_Pos_x").config_value[1] * 0.001f, 0, XMLManager.GetBaseConfigDSTplt("JianTa_Pos_y").config_value[1] * 0.001f);
                                        CreateMonster(offset, num);
                                    }
                                    else if (numm == 2)
                                    {
                                        offset = new Vector3(XMLManager.GetBaseConfigDSTplt("JianTa_Pos_x").config_value[0] * 0.001f, 0, XMLManager.GetBaseConfigDSTplt("JianTa_Pos_y").config_value[0] * 0.001f);
                                        CreateMonster(offset, num);
                                        offset = new Vector3(XMLManager.GetBaseConfigDSTplt("JianTa_Pos_x").config_value[2] * 0.001f, 0, XMLManager.GetBaseConfigDSTplt("JianTa_Pos_y").config_value[2] * 0.001f);
                                        CreateMonster(offset, num);
                                    }
                                    else if (numm == 4)
                                    {
                                        for (int m = 0; m < 3; m++)
                                        {
                                            offset = new Vector3(XMLManager.GetBaseConfigDSTplt("JianTa_Pos_x").config_value[m] * 0.001f, 0, XMLManager.GetBaseConfigDSTplt("JianTa_Pos_y").config_value[m] * 0.001f);
                                            CreateMonster(offset, num);
                                        }
                                        offset = new Vector3(XMLManager.GetBaseConfigDSTplt("JianTa_Pos_x").config_value[4] * 0.001f, 0, XMLManager.GetBaseConfigDSTplt("JianTa_Pos_y").config_value[4] * 0.001f);
                                        CreateMonster(offset, num);
                                    }
                                    else
                                    {
                                        for (int m = 0; m < numm; m++)
                                        {
                                            offset = new Vector3(XMLManager.GetBaseConfigDSTplt("JianTa_Pos_x").config_value[m] * 0.001f, 0, XMLManager.GetBaseConfigDSTplt("JianTa_Pos_y").config_value[m] * 0.001f);
                                            CreateMonster(offset, num);
                                        }
                                    }
                                }
                                else if (n == 2)
                                {
                                    // BingYing_Pos holds x at index 0 and z at index 1.
                                    offset = new Vector3(XMLManager.GetBaseConfigDSTplt("BingYing_Pos").config_value[0] * 0.001f, 0, XMLManager.GetBaseConfigDSTplt("BingYing_Pos").config_value[1] * 0.001f);
                                    CreateMonster(offset, num);
                                }
                            }
                        }
                    }
                }
            }
        }
        else if (GameManager.instrance.TypeRealTimeBattle())
        {
            // Real-time battles spawn the opponent's heroes. The ready request then follows after
            // 3 seconds, or, when uInfo.type is 1, control opens at once and that type is reset to
            // 0.
            PoolManager.instrance.GetResource("Ladder_ShenDian", null);
            CreateLadderHero();
            
            if(GameManager.uInfo.type!=1)
                StartCoroutine(WaitToReady());
            else
            {

                SetControlle(true);
                GameManager.uInfo.type = 0;
            }
        }
        else if (GameManager.instrance.TypeMineCapture())
        {
            // Mine capture and arena battles spawn the opponent's heroes and both sides' starting
            // armies, then add a LadderBattleView. Relic war PVP and the new ladder skip the
            // starting armies.
            PoolManager.instrance.GetResource("Mine_KuangDong", null);
            CreateLadderHero();
            StartCoroutine(CreateArmyInInit());
            InitLadderBattleView();
        }
        else if (GameManager.instrance.TypeMineCapturePVE())
        {
            PoolManager.instrance.GetResource("Mine_KuangDong", null);
            // Mine PVE instance 103 runs the timed MinePve sequence instead of spawning a monster
            // group.
            if (GameManager.instrance.instanceId == 103)
            {
                StartCoroutine(MinePve());
            }
            else
            {
                // Other mine PVE battles load GameManager.Monter_Id as the template and spawn
                // initial group 0 six units ahead.
                m_instance_monster_Temp = XMLManager.GetInstanceMonster(GameManager.Monter_Id);
                Vector3 offset = new Vector4(0, 0, 6);
                CreateMonster(CameraControl.instrance.spawnerB[0].position + offset, true, Vector3.zero);
            }
        }
        else if (GameManager.instrance.TypePVP())
        {
            PoolManager.instrance.GetResource("Map_JingJiChang", null);
            CreateLadderHero();
            StartCoroutine(CreateArmyInInit());
            InitLadderBattleView();
        }
        else if (GameManager.instrance.TypeRelicWarPVP())
        {
            PoolManager.instrance.GetResource("Mine_KuangDong", null);
            CreateLadderHero();
            InitLadderBattleView();
        }
        else if (GameManager.instrance.TypeNewLadder())
        {
            PoolManager.instrance.GetResource("Map_JingJiChang", null);
            CreateLadderHero();
            InitLadderBattleView();
        }
        else if (GameManager.instrance.TypeRelicWar())
        {
            // Relic war: the map and monster template come from the relic template. Unless
            // relicwarType is 1, initial groups 0 to Count - 2 spawn; for example, three groups in
            // monster_info spawn groups 0 and 1.
            T_base_relicwar_Template bossTemp = XMLManager.GetBaseRelic(GameManager.instrance.instanceId);
            PoolManager.instrance.GetResource(bossTemp.bg, null);
            m_instance_monster_Temp = XMLManager.GetInstanceMonster(bossTemp.monster_id);

            if (GameManager.instrance.relicwarType != 1)
            {
                int num = m_instance_monster_Temp.monster_info.Count;
                Vector3 offset = new Vector4(0, 0, 20);
                for (int i = 0; i < num - 1; i++)
                {
                    CreateMonster(CameraControl.instrance.spawnerB[0].position + offset, true, Vector3.zero, i);
                }
            }
        }

        // EliteNum 0 is a fresh start. A higher value means a later wave of a % 100 == 11
        // instance, and the player side is restored from StatusManager.EliteInfo.
        if (GameManager.instrance.EliteNum == 0)
        {
            // The first wave of such an instance drops any stale saved wave data.
            if (GameManager.instrance.instanceId % 100 == 11)
            {
                StatusManager.ClearEliteInfo();
            }
            CreateHero();
            if (GameManager.instrance.TypePVE())
            {
                // Only plain instances load Instemp, and only non-virtual ones load mInstanceInfo.
                if (GameManager.instrance.unionBossLv == 0 && GameManager.instrance.abyssMonsterId == 0 && GameManager.instrance.TeamMonsterId == 0)
                {
                    Instemp = XMLManager.GetbaseInstanceDSTplt(GameManager.instrance.instanceId);
                    if (!XMLReady.instance.isOpenVirtual)
                    {
                        mInstanceInfo = GameManager.instrance.GetInstanceInfo(GameManager.instrance.instanceId);
                    }

                }
                // Set when the dialogue path has taken over opening control, so the default path
                // below is skipped.
                bool dialogueStarted = false;
                if (mInstanceInfo != null)
                {
                    // Dialogue needs a non-zero id at story_dialogue[0] or [1], instance progress
                    // with guideFlag 0 and state 1, and a map type other than Quartet.
                    if (Instemp.story_dialogue[0] != 0 || (Instemp.story_dialogue.Count > 1 && Instemp.story_dialogue[1] != 0))
                    {
                        if (mInstanceInfo.guideFlag == 0 && mInstanceInfo.state == 1 && GameManager.instrance.BattleMapType != MapType.Quartet)
                        {
                            // A non-zero opening id shows the dialogue on the Guide layer while
                            // the guide is open, else on UI, and control is left to the dialogue.
                            // With only the closing id set, control opens after 0.3 s, and
                            // instance 104 turns the chapter guide on first.
                            if (Instemp.story_dialogue[0] != 0)
                            {
                                int layer = LayerMask.NameToLayer("UI");
                                if (GuideManager.instance.OpenGuide)
                                {
                                    layer = LayerMask.NameToLayer("Guide");
                                }
                                GameObject dialogueObj = PoolManager.instrance.GetResource("UI_Dialogue", HUDParent, layer);
                                dialogueObj.GetComponent<DialogueView>().SetDialogId(Instemp.story_dialogue[0]);
                                dialogueObj = null;
                            }
                            else
                            {
                                if (mInstanceInfo != null && mInstanceInfo.guideFlag == 0 && GuideManager.instance.m_OpenGuide && !StoryManager.instanrce.m_openChapStoryGuide)
                                {
                                    if (GameManager.instrance.instanceId == 104)
                                    {
                                        StoryManager.instanrce.m_openChapStoryGuide = true;
                                        StoryManager.instanrce.m_guideChapIndex = 0;
                                    }
                                }

                                // Invoked by name, so the method must keep the name
                                // PVEOpenControlle.
                                Invoke("PVEOpenControlle", 0.3f);
                            }
                            dialogueStarted = true;
                        }
                    } 
                }

                if (!dialogueStarted)
                {
                    // Instance 999998 always opens with dialogue story_dialogue[0]. Instance
                    // 999999 and abyss battles do not open control here; other PVE battles open it
                    // after 0.3 s.
                    if (GameManager.instrance.instanceId == 999998)
                    {
                        T_base_instance_Template pTemp = XMLManager.GetbaseInstanceDSTplt(GameManager.instrance.instanceId);
                        int layer = LayerMask.NameToLayer("UI");
                        if (GuideManager.instance.OpenGuide)
                        {
                            layer = LayerMask.NameToLayer("Guide");
                        }
                        GameObject dialogueObj = PoolManager.instrance.GetResource("UI_Dialogue", HUDParent, layer);
                        dialogueObj.GetComponent<DialogueView>().SetDialogId(pTemp.story_dialogue[0]);
                        dialogueObj = null;
                    }
                    else if (GameManager.instrance.instanceId != 999999 && GameManager.instrance.abyssMonsterId == 0)
                    {
                        Invoke("PVEOpenControlle", 0.3f);
                    }
                }

            }
            else if (GameManager.instrance.TypeRelicWar() || GameManager.instrance.TypeRelicWarPVP())
            {
                // Relic war modes, mine PVE and the new ladder each open control through their own
                // method after 0.3 s.
                Invoke("TypeRelicWarControlle", 0.3f);
            }
            else if (GameManager.instrance.TypeMineCapturePVE())
            {
                Invoke("PVEMineOpenControlle", 0.3f);
            }
            else if (GameManager.instrance.TypeNewLadder())
            {
                Invoke("TypeNewLadderControlle", 0.3f);
            }
        }
        else
        {
            // Later wave: counters are restored, then every saved hero and army model is rebuilt
            // from EliteInfo.
            armyFightNum = StatusManager.EliteInfo.armyNum;
            putMyArmyIndex = StatusManager.EliteInfo.putArmyIndex;

            // offsetZ shifts every saved position so that the model with uid EliteInfo.uId lands
            // at the z of SpawerPositionShow's leftObj. Example: leftObj at z -10 and a saved z of
            // 4 give offsetZ -14, so a model saved at z 6 appears at -8; spacing is kept.
            float offsetZ = 0;

            if (StatusManager.EliteInfo.heroPosition.ContainsKey(StatusManager.EliteInfo.uId))
            {
                offsetZ = SpawerPositionShow.instrance.leftObj.transform.position.z - StatusManager.EliteInfo.heroPosition[StatusManager.EliteInfo.uId].z;
            }
            else
            {
                // Falls back to the army positions, so EliteInfo.uId must be a key in heroPosition
                // or armyPosition.
                offsetZ = SpawerPositionShow.instrance.leftObj.transform.position.z - StatusManager.EliteInfo.armyPosition[StatusManager.EliteInfo.uId].z;
            }
            foreach (KeyValuePair<long, Attribute> keys in StatusManager.EliteInfo.heroAtt)
            {
                if (XMLManager.heroDs.HasTemplate(StatusManager.EliteInfo.heroAtt[keys.Key].heroId))
                {
                    m_obj = PoolManager.instrance.GetResource(XMLManager.GetHeroTplt(StatusManager.EliteInfo.heroAtt[keys.Key].heroId).model_pic + "_fight", null);
                }
                m_obj.GetComponent<AI>().type = AIType.Teammates;
                m_obj.GetComponent<Controller>().auto = true;
                m_obj.GetComponent<Controller>().skillId = 0;
                m_obj.GetComponent<Controller>().isSync = true;
                // Restores current and saved base attributes, so damage taken in earlier waves
                // carries over.
                m_obj.GetComponent<Status>().SaveStatusInElite(keys.Value, StatusManager.EliteInfo.heroOldAtt[keys.Key]);
                m_obj.GetComponent<HSkill>().InitSkill(StatusManager.EliteInfo.heroAtt);

                // The resurgence flag is carried over too, so a pending revive survives the wave
                // change.
                m_obj.GetComponent<Status>().statusCal.isResurgence = keys.Value.isResurgence;
                Vector3 pos = StatusManager.EliteInfo.heroPosition[keys.Value.uId];
                pos = new Vector3(pos.x, pos.y, pos.z + offsetZ);
                // Player models are placed facing 180 degrees about y, as InitHeroPos does for the
                // left side.
                ModelInit(m_obj, pos, new Vector3(0, 180, 0));
            }

            foreach (KeyValuePair<long, Attribute> keys in StatusManager.EliteInfo.armyAtt)
            {
                if (XMLManager.armyDS.HasTemplate(StatusManager.EliteInfo.armyAtt[keys.Key].heroId))
                {
                    m_obj = PoolManager.instrance.GetResource(XMLManager.GetArmyTplt(StatusManager.EliteInfo.armyAtt[keys.Key].heroId).model_pic + "_fight", null);
                }
                m_obj.GetComponent<Status>().SaveStatusInElite(keys.Value, StatusManager.EliteInfo.armyOldAtt[keys.Key]);
                m_obj.GetComponent<HSkill>().InitSkill(StatusManager.EliteInfo.armyAtt);
                // Armies are tagged Player and put on the Hero layer before ModelInit, which files
                // models by tag. Their AI type is restored from the saved armyAIType.
                m_obj.tag = "Player";
                m_obj.layer = LayerMask.NameToLayer("Hero");
                m_obj.GetComponent<AI>().type = StatusManager.EliteInfo.armyAIType[keys.Key];
                m_obj.GetComponent<Controller>().isSync = true;
                Vector3 pos = StatusManager.EliteInfo.armyPosition[keys.Value.uId];
                pos = new Vector3(pos.x, pos.y, pos.z + offsetZ);
                ModelInit(m_obj, pos, new Vector3(0, 180, 0));
            }

            // Control opens at once, then the timer and morale resume from the saved gTime and
            // moraleANum.
            EliteOpenControlle();
            BattleControl.instrance.battleView.StartCount(StatusManager.EliteInfo.gTime);
            BattleControl.instrance.battleView.model.moraleAddNum = StatusManager.EliteInfo.moraleANum;
            BattleControl.instrance.battleView.UpdateArmyPowerView(false);
        }

        // Cost and batch size per army type come from the army templates. Contains keeps an entry
        // out when an equal ArmyPowerInfo is already listed.
        foreach (KeyValuePair<long, Attribute> items in GameManager.fightArmyDic)
        {
            ArmyPowerInfo aInfo = new ArmyPowerInfo();
            aInfo.armyId = items.Value.heroId;
            aInfo.needPower = XMLManager.GetArmyTplt(aInfo.armyId).consume;
            aInfo.armyMaxNum = XMLManager.GetArmyTplt(aInfo.armyId).once_num;
            if (!m_armyPowerList.Contains(aInfo))
            {
                m_armyPowerList.Add(aInfo);
            }
            aInfo = null;
        }

        // Relic war PVP also builds the opponent's list from ladderFightArmyDic.
        if (GameManager.instrance.TypeRelicWarPVP())
        {
            foreach (KeyValuePair<long, Attribute> items in GameManager.ladderFightArmyDic)
            {
                ArmyPowerInfo aInfo = new ArmyPowerInfo();
                aInfo.armyId = items.Value.heroId;
                aInfo.needPower = XMLManager.GetArmyTplt(aInfo.armyId).consume;
                aInfo.armyMaxNum = XMLManager.GetArmyTplt(aInfo.armyId).once_num;
                if (!m_enemyArmyPowerList.Contains(aInfo))
                {
                    m_enemyArmyPowerList.Add(aInfo);
                }
                aInfo = null;
            }
        }
    }

    /// <summary>
    /// Waits 3 seconds of scaled time, then sends the ready request unless this is a playback.
    /// </summary>
    IEnumerator WaitToReady()
    {
        yield return new WaitForSeconds(3);

        if (!GameManager.arenaData.isPlayBack)
        {
            TcpSend.RequestLadderReadyFight();
        }
    }
    /// <summary>
    /// Opens control for PVE, except on Quartet maps. Morale gains start except for % 100 == 11
    /// instances. The timer counts LiveTime in abyss battles and GameTime otherwise.
    /// </summary>
    public void PVEOpenControlle()
    {
        if (GameManager.instrance.BattleMapType != MapType.Quartet)
        {
            canController = true;

            if (GameManager.instrance.instanceId % 100 != 11)
            {
                BattleControl.instrance.battleView.StartAddMorale();
            }

            BattleControl.instrance.battleView.StartCount(GameManager.instrance.abyssMonsterId != 0 ? (int)GlobelManager.LiveTime : (int)GlobelManager.GameTime);
        }

    }

    /// <summary>
    /// Mine PVE: control, morale and a GameTime countdown start together.
    /// </summary>
    public void PVEMineOpenControlle()
    {
        this.canController = true;
        BattleControl.instrance.battleView.StartAddMorale();
        BattleControl.instrance.battleView.StartCount((int)GlobelManager.GameTime);

       

    }

    /// <summary>
    /// Relic war: control and the timer start. In the PVP variant auto mode turns on, and for each
    /// point of starting morale both sides try one deployment. Example: morale 3 gives three
    /// AutoPutArmy and three AutoPutEnemyArmy calls, each of which may place nothing.
    /// </summary>
    public void TypeRelicWarControlle()
    {
        this.canController = true;
        BattleControl.instrance.battleView.StartCount((int)GlobelManager.GameTime);
        if (GameManager.instrance.TypeRelicWarPVP())
        {
            instrance.WaitToAutoTime = 1;
            int moralePowerNum = BattleControl.instrance.battleView.model.moraleAddNum;
            for (int i = 0; i < moralePowerNum; i++)
            {
                instrance.AutoPutArmy(GameManager.instrance.m_relicAttackArmyUpList);
                instrance.AutoPutEnemyArmy();
            }
        }
    }

    /// <summary>
    /// New ladder: like relic war PVP, control and auto mode turn on and both sides try one
    /// deployment per point of starting morale.
    /// </summary>
    public void TypeNewLadderControlle()
    {
        canController = true;
        BattleControl.instrance.battleView.StartCount((int)GlobelManager.GameTime);
        instrance.WaitToAutoTime = 1;
        int moralePowerNum = BattleControl.instrance.battleView.model.moraleAddNum;
        for (int i = 0; i < moralePowerNum; i++)
        {
            instrance.AutoPutArmy(GameManager.lineUpArmyList);
            instrance.AutoPutEnemyArmy();
        }
    }
    /// <summary>
    /// Later elite waves reopen control and resume auto battle when the saved wave had it on.
    /// </summary>
    public void EliteOpenControlle()
    {
        this.canController = true;
        if (StatusManager.EliteInfo.isAuto)
        {
            BattleControl.instrance.battleView.DoAutoBattle();
        }
    }

    /// <summary>
    /// true opens control and starts morale and, except in copter battles, the gameTime countdown;
    /// instance 999999 follows guide rules instead. false stops morale and, in abyss and team
    /// battles, kills every enemy by zeroing its life and running its controller.
    /// </summary>
    public void SetControlle(bool flag)
    {
        this.canController = flag;
        if (flag)
        {
            if (GameManager.instrance.instanceId != 999999)
            {
                BattleControl.instrance.battleView.StartAddMorale();
                if (!GameManager.instrance.TypeCopter())
                { BattleControl.instrance.battleView.StartCount(gameTime); }
            }
            else
            {
                // Guide path 1 shows the story layer while control is open and hides it again when
                // control closes. The countdown starts only while the guide is open.
                if (GuideManager.instance.pathIndex == 1)
                {
                    StoryManager.instanrce.SetLayer(true);
                }
                if (null == GuideManager.instance || GuideManager.instance.OpenGuide)
                {
                    BattleControl.instrance.battleView.StartCount(gameTime);
                }
            }
        }
        else
        {
            if (null != BattleControl.instrance)
            {
                BattleControl.instrance.battleView.StopAddMorale();
            }
            if (GameManager.instrance.instanceId == 999999)
            {
                RecycleHeadIconArea();
                if (GuideManager.instance.pathIndex == 1)
                {
                    StoryManager.instanrce.SetLayer(false);
                }
            }
            else if (GameManager.instrance.abyssMonsterId != 0 || GameManager.instrance.TeamMonsterId != 0)
            {
                // The count is read once before the loop, so the loop covers the models present
                // when it starts.
                for (int m = instrance.enemys.Count, n = 0; n < m; ++n)
                {
                    instrance.enemys[n].GetComponent<Controller>().status.statusCal.life = 0;
                    instrance.enemys[n].GetComponent<Controller>().OnController();
                }
            }
        }
    }

    public bool GetControlle()
    {
        return this.canController;
    }

    /// <summary>
    /// posIndex 0 is the left side: the position comes from leftPos, or mLaddderLeftPos in
    /// real-time battles, at index, facing 180 degrees. Any other value uses the right-side arrays
    /// facing 0. index must be inside the array used.
    /// </summary>
    void InitHeroPos(int posIndex, GameObject obj, int index)
    {
        if (posIndex == 0)
        {
            Vector3 pos;
            pos = new Vector3();
            if (GameManager.instrance.TypeRealTimeBattle())
            {
                pos = GameManager.mLaddderLeftPos[index];
            }
            else
            {
                pos = GameManager.leftPos[index];
            }
            ModelInit(obj, pos, new Vector3(0, 180, 0));
        }
        else
        {
            Vector3 pos;
            pos = new Vector3();
            if (GameManager.instrance.TypeRealTimeBattle())
            {
                pos = GameManager.mLaddderRightPos[index];
            }
            else
            {
                pos = GameManager.rightPos[index];
            }
            ModelInit(obj, pos, Vector3.zero);
        }

        // Player-tagged models in these modes get an FX_GuangQuan child at full scale; armies get
        // it at half scale in CreateArmyInBattle.
        if (GameManager.instrance.TypeRealTimeBattle() || GameManager.instrance.BothPvpMine() || GameManager.instrance.TypeNewLadder())
        {
            if (obj.CompareTag("Player"))
            {
                obj.GetComponent<Controller>().mGuangQuan = PoolManager.instrance.GetResource("FX_GuangQuan", obj.transform);
                obj.GetComponent<Controller>().mGuangQuan.transform.localScale = new Vector3(1f, 1f, 1f);
                obj.GetComponent<Controller>().mGuangQuan.transform.localPosition = Vector3.zero;
                obj.GetComponent<Controller>().mGuangQuan.transform.localEulerAngles = Vector3.zero;
            }
        }
    }

    /// <summary>
    /// Spawns the player's heroes from fightHeroDic on the player's side. i is the slot index: it
    /// normally counts entries, but in PVE and copter battles the hero's siteId from lineUpHeroList
    /// replaces it. For example, a hero with siteId 3 goes to leftPos[3].
    /// </summary>
    public void CreateHero()
    {
        int i = 0;
        foreach (KeyValuePair<long, Attribute> items in GameManager.fightHeroDic)
        {
            // Instance 999999 leaves out heroes by guide step: at path 1, step 1 only hero 888882
            // spawns, and at step 2 every hero except 888882 spawns.
            if (GameManager.instrance.instanceId == 999999)
            {
                if (items.Value.heroId != 888882 && GuideManager.instance.pathIndex == 1 && GuideManager.instance.stepIndex == 1)
                {
                    i++;
                    continue;
                }
                else if (items.Value.heroId == 888882 && GuideManager.instance.pathIndex == 1 && GuideManager.instance.stepIndex == 2)
                {
                    i++;
                    continue;
                }
            }

            // Instance 104 with state 1 or below hands each entry to StoryManager.LoadFourthArmy
            // instead of spawning it.
            if (GameManager.instrance.instanceId == 104 && GameManager.instanceDic[104].state <= 1)
            {
                i++;
                StoryManager.instanrce.LoadFourthArmy();
            }
            else
            {
                if (XMLManager.heroDs.HasTemplate(GameManager.fightHeroDic[items.Key].heroId))
                {
                    m_obj = PoolManager.instrance.GetResource(XMLManager.GetHeroTplt(GameManager.fightHeroDic[items.Key].heroId).model_pic + "_fight", null);
                    // The last matching line-up entry wins if a hero id appears twice.
                    if (GameManager.instrance.TypePVE() || GameManager.instrance.TypeCopter())
                    {
                        for (int j = 0; j < GameManager.lineUpHeroList.Count; j++)
                        {
                            if (GameManager.fightHeroDic[items.Key].heroId == GameManager.lineUpHeroList[j].heroId)
                            {
                                i = GameManager.lineUpHeroList[j].siteId;
                            }
                        }
                    }
                }
                else if (XMLManager.armyDS.HasTemplate(GameManager.fightHeroDic[items.Key].heroId))
                {
                    m_obj = PoolManager.instrance.GetResource(XMLManager.GetArmyTplt(GameManager.fightHeroDic[items.Key].heroId).model_pic + "_fight", null);

                }
                // Each id in fightHeroDic needs a hero or army template, since m_obj is used below
                // without a null check.
                m_obj.transform.localScale = GlobelManager.MODEL_FIGHT_SIZE;
                m_obj.GetComponent<AI>().type = AIType.Teammates;
                // teamerIndex takes the slot index, so heroes placed by siteId keep that number.
                m_obj.GetComponent<Controller>().teamerIndex = i;
                m_obj.GetComponent<Controller>().auto = true;
                m_obj.GetComponent<Controller>().skillId = 0;
                m_obj.GetComponent<Controller>().isSync = true;
                m_obj.GetComponent<Status>().SaveStatus(items.Value, false);

                // Hero 888882 starts at half its maximum life; for example, 1000 becomes 500.
                if (items.Value.heroId == 888882)
                {
                    m_obj.GetComponent<Status>().statusCal.life = m_obj.GetComponent<Status>().status.life / 2;
                }

                m_obj.GetComponent<HSkill>().InitSkill(GameManager.fightHeroDic);
                // GameManager.myself selects the side, so the player's heroes appear on the
                // player's own side.
                InitHeroPos(GameManager.myself, m_obj, i);
                i++;
            }
        }

    }

    /// <summary>
    /// Spawns the opponent's heroes from ladderFightHeroDic on GameManager.other's side as
    /// Enemy-tagged, unsynced EnemyTeammates models. GameManager then picks the enemy skill index.
    /// </summary>
    void CreateLadderHero()
    {
        int i = 0;
        foreach (KeyValuePair<long, Attribute> items in GameManager.ladderFightHeroDic)
        {
            if (XMLManager.heroDs.HasTemplate(GameManager.ladderFightHeroDic[items.Key].heroId))
            {
                m_obj = PoolManager.instrance.GetResource(XMLManager.GetHeroTplt(GameManager.ladderFightHeroDic[items.Key].heroId).model_pic + "_fight", null, 0);
            }

            // An id present in both templates ends up with the army model, because this check runs
            // second.
            if (XMLManager.armyDS.HasTemplate(GameManager.ladderFightHeroDic[items.Key].heroId))
            {
                m_obj = PoolManager.instrance.GetResource(XMLManager.GetArmyTplt(GameManager.ladderFightHeroDic[items.Key].heroId).model_pic + "_fight", null, 0);
            }
            // Tag and layer are set before InitHeroPos calls ModelInit, so the model is filed into
            // enemys.
            m_obj.tag = "Enemy";
            m_obj.layer = LayerMask.NameToLayer("Enemy");
            m_obj.GetComponent<Controller>().isSync = false;
            m_obj.GetComponent<Status>().SaveStatus(items.Value, false);
            m_obj.GetComponent<HSkill>().InitSkill(GameManager.ladderFightHeroDic);

            if (GameManager.instrance.BothPvpMine())
            {
                m_obj.GetComponent<AI>().type = AIType.EnemyTeammates;
            }
            else
            {
                m_obj.GetComponent<AI>().type = AIType.EnemyTeammates;
            }


            m_obj.GetComponent<Controller>().teamerIndex = i;
            m_obj.GetComponent<Controller>().auto = true;
            m_obj.GetComponent<Controller>().skillId = 0;

            InitHeroPos(GameManager.other, m_obj, i);
            i++;
        }
        GameManager.instrance.GetEnemySkillIndex();
    }

    /// <summary>
    /// Arena variant of CreateLadderHero: hero templates only, and AI type EnemySolider.
    /// </summary>
    void CreateArenaHero()
    {
        int i = 0;
        foreach (KeyValuePair<long, Attribute> items in GameManager.ladderFightHeroDic)
        {
            m_obj = PoolManager.instrance.GetResource(XMLManager.GetHeroTplt(GameManager.ladderFightHeroDic[items.Key].heroId).model_pic + "_fight", null, 0);
            m_obj.tag = "Enemy";
            m_obj.layer = LayerMask.NameToLayer("Enemy");
            m_obj.GetComponent<Controller>().isSync = false;
            m_obj.GetComponent<Status>().SaveStatus(items.Value, false);
            m_obj.GetComponent<HSkill>().InitSkill(GameManager.ladderFightHeroDic);
            m_obj.GetComponent<AI>().type = AIType.EnemySolider;
            m_obj.GetComponent<Controller>().teamerIndex = i;
            m_obj.GetComponent<Controller>().auto = true;
            m_obj.GetComponent<Controller>().skillId = 0;
            InitHeroPos(GameManager.other, m_obj, i);
            i++;
        }
        GameManager.instrance.GetEnemySkillIndex();
    }

    /// <summary>
    /// Freezes every model for the end screen: HP sliders are hidden, and living models switch to
    /// idle with their NavMeshObstacle on. Dead models keep their death state.
    /// </summary>
    void RecyclingBattle()
    {
        for (int i = allModels.Count, j = 0; j < i; j++)
        {
            if (null != allModels[j])
            {
                if (null != allModels[j].GetComponent<Controller>().mHpBar)
                {
                    allModels[j].GetComponent<Controller>().mHpBar.GetComponent<HUDHp>().HideSlider();
                }

                if (allModels[j].GetComponent<Controller>().state != RState.death)
                {
                    allModels[j].GetComponent<Controller>().DoAction(RState.idle);
                    allModels[j].GetComponent<Controller>().SetNavMeshObstacle(true, Vector3.zero);
                }
            }
        }
    }

    /// <summary>
    /// Tears down control in order: controller delegates first, then models idle, then pooled UI
    /// objects, then the global delegates.
    /// </summary>
    public void CloseBattControll()
    {
        CancelControllerDelegate();
        RecyclingBattle();
        RecycleHeadIconArea();
        if (null != outSide_Choose_Obj)
        {
            PoolManager.instrance.RecycleResource(outSide_Choose_Obj, false);
        }
        if (null != solider_Obj)
        {
            PoolManager.instrance.RecycleResource(solider_Obj, false);
        }
        if (null != soliderFool_Obj)
        {
            PoolManager.instrance.RecycleResource(soliderFool_Obj, false);
        }
        MyBattleTool.ClearAllGameDelegate();
    }

    /// <summary>
    /// Detaches each controller's delegates so no model keeps acting after the battle ends.
    /// </summary>
    void CancelControllerDelegate()
    {
        for (int i = allModels.Count, j = 0; j < i; j++)
        {
            if (null != allModels[j])
            {
                allModels[j].GetComponent<Controller>().CancelDelegate();
            }
        }
    }

    /// <summary>
    /// Spawns getArmyCount units of army id for side lor. The player's side (lor equal to myself)
    /// is tagged Player and synced; the other side is tagged Enemy and not synced. Positions come
    /// from uidList (server coordinates in thousandths) when it has entries. Otherwise they come
    /// from posList or, in the new ladder, from a random spot near a leading model.
    /// </summary>
    IEnumerator CreateArmyInBattle(List<GameObject> _list, int getArmyCount, int id, List<HelperInfo> uidList, int lor, List<Vector3> posList)
    {
        float x = 0;
        float z = 0;
        Vector3 _pos = Vector3.zero;
        Vector3 _rot = Vector3.zero;
        // attact_type 3 gets the soldier AI types; any other type becomes Monster or Teammates.
        int attackType = XMLManager.GetArmyTplt(id).attact_type;
        if (lor == GameManager.myself)
        {
            // Counters rise by the whole batch before any unit spawns. In real-time battles the
            // morale cost is paid here as well.
            armyFightNum += getArmyCount;
            if (GameManager.instrance.TypeRealTimeBattle())
            {
                BattleControl.instrance.battleView.ReduceMoralePower(XMLManager.GetArmyTplt(id).consume);
            }
        }
        else if (GameManager.instrance.TypeRelicWarPVP() || GameManager.instrance.TypeNewLadder())
        {
            // Opponent units are counted only in relic war PVP and the new ladder.
            armyEnemyFightNum += getArmyCount;
        }

        for (int i = 0; i < getArmyCount; i++)
        {
            m_obj = PoolManager.instrance.GetResource(XMLManager.GetArmyTplt(id).model_pic + "_fight", null);
            if (GameManager.myself != lor)
            {
                m_obj.GetComponent<Status>().SaveStatus(GameManager.instrance.IsContain(id, GameManager.ladderFightArmyDic), false);
                m_obj.GetComponent<HSkill>().InitSkill(GameManager.ladderFightArmyDic);
                m_obj.GetComponent<AI>().type = attackType == 3 ? AIType.EnemySolider : AIType.Monster;
                m_obj.tag = "Enemy";
                m_obj.layer = LayerMask.NameToLayer("Enemy");
                m_obj.GetComponent<Controller>().isSync = false;
            }
            else
            {
                m_obj.GetComponent<Status>().SaveStatus(GameManager.instrance.IsContain(id, GameManager.fightArmyDic), false);
                m_obj.GetComponent<HSkill>().InitSkill(GameManager.fightArmyDic);
                m_obj.tag = "Player";
                m_obj.layer = LayerMask.NameToLayer("Hero");
                m_obj.GetComponent<AI>().type = attackType == 3 ? AIType.UserSolider : AIType.Teammates;
                m_obj.GetComponent<Controller>().isSync = true;

                if (GameManager.instrance.TypeRealTimeBattle() || GameManager.instrance.BothPvpMine() || GameManager.instrance.TypeNewLadder())
                {
                    if (m_obj.CompareTag("Player"))
                    {
                        m_obj.GetComponent<Controller>().mGuangQuan = PoolManager.instrance.GetResource("FX_GuangQuan", m_obj.transform);
                        m_obj.GetComponent<Controller>().mGuangQuan.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                        m_obj.GetComponent<Controller>().mGuangQuan.transform.localPosition = Vector3.zero;
                        m_obj.GetComponent<Controller>().mGuangQuan.transform.localEulerAngles = new Vector3(0, 0, 0);
                    }
                }
            }
            // Server-given placement: each unit takes the uid and point at its own index.
            if (null != uidList && uidList.Count > 0)
            {
                int tindex = i;
                // More units than uids reuse the last uid entry; for example, three units with two
                // uids put the third at uid index 1.
                if (i >= uidList.Count)
                {
                    tindex = uidList.Count - 1;
                }
                m_obj.GetComponent<Status>().SetUid(uidList[tindex].helperUId);
                // Coordinates arrive in thousandths: 3500 becomes 3.5.
                x = uidList[tindex].x / 1000f;
                z = uidList[tindex].y / 1000f;
                // The left side (lor 0) faces -180 degrees; other sides keep the previous
                // rotation.
                if (lor == 0)
                {
                    _rot.Set(0, -180, 0);
                }
                _pos = new Vector3(x, 0, z);
            }
            else
            {
                // Without server uids, ids come from the incrementing EliteArmyNum counter.
                m_obj.GetComponent<Status>().SetUid(GameManager.instrance.EliteArmyNum);
                GameManager.instrance.EliteArmyNum += 1;
                if (lor <= 0)
                {

                    // Left-side new ladder placement uses a random x and a z relative to the
                    // camera hero: 4 ahead for attack types 2 and above, 1 behind for others,
                    // clamped to -11..14. Example: a camera hero at z 12 with a ranged army gives
                    // 16, clamped to 14.
                    if (GameManager.instrance.TypeNewLadder())
                    {
                        float xPos = UnityEngine.Random.Range(-4f, -11f);
                        if (attackType >= 2)
                        {
                            float zPos = CameraControl.currCameraHero.position.z + 4;
                            if (zPos > 14)
                            {
                                zPos = 14;
                            }
                            else if (zPos < -11)
                            {
                                zPos = -11;
                            }
                            _pos = new Vector3(xPos, 0, zPos);
                        }
                        else
                        {
                            float zPos = CameraControl.currCameraHero.position.z - 1;
                            if (zPos > 14)
                            {
                                zPos = 14;
                            }
                            else if (zPos < -11)
                            {
                                zPos = -11;
                            }
                            _pos = new Vector3(xPos, 0, zPos);
                        }
                        _rot.Set(0, -180, 0);
                    }
                    else
                    {
                        // Otherwise units fan out from posList[0]: unit 1 at x + 1, unit 2 at x -
                        // 1, and every other unit on the base point.
                        _pos = posList[0];
                        if (i == 1)
                        {
                            _pos = new Vector3(_pos.x + 1, _pos.y, _pos.z);
                        }
                        else if (i == 2)
                        {
                            _pos = new Vector3(_pos.x - 1, _pos.y, _pos.z);
                        }
                        else
                        {
                            _pos = new Vector3(_pos.x, _pos.y, _pos.z);
                        }
                        _rot.Set(0, -180, 0);
                    }
                }
                else
                {
                    // Right-side new ladder placement anchors on the first Boss-layer enemy, else
                    // on enemys[0]: 4 behind for attack types 2 and above, 1 ahead for others,
                    // clamped to -11..14. With no enemies, _pos keeps its earlier value.
                    if (GameManager.instrance.TypeNewLadder())
                    {
                        bool isBoss = false;
                        for (int j = 0; j < instrance.enemys.Count; j++)
                        {
                            if (enemys[j].layer == LayerMask.NameToLayer("Boss"))
                            {
                                isBoss = true;
                                float xPos = UnityEngine.Random.Range(-4f, -11f);
                                if (attackType >= 2)
                                {
                                    float zPos = enemys[j].transform.position.z - 4;
                                    if (zPos > 14)
                                    {
                                        zPos = 14;
                                    }
                                    else if (zPos < -11)
                                    {
                                        zPos = -11;
                                    }
                                    _pos = new Vector3(xPos, 0, zPos);
                                }
                                else
                                {
                                    float zPos = enemys[j].transform.position.z + 1;
                                    if (zPos > 14)
                                    {
                                        zPos = 14;
                                    }
                                    else if (zPos < -11)
                                    {
                                        zPos = -11;
                                    }
                                    _pos = new Vector3(xPos, 0, zPos);
                                }
                                _rot.Set(0, -180, 0);
                                break;
                            }
                        }

                        if (!isBoss && enemys.Count>0)
                        {
                            float xPos = UnityEngine.Random.Range(-4f, -11f);
                            if (attackType >= 2)
                            {
                                float zPos = enemys[0].transform.position.z - 4;
                                if (zPos > 14)
                                {
                                    zPos = 14;
                                }
                                else if (zPos < -11)
                                {
                                    zPos = -11;
                                }
                                _pos = new Vector3(xPos, 0, zPos);
                            }
                            else
                            {
                                float zPos = enemys[0].transform.position.z + 1;
                                if (zPos > 14)
                                {
                                    zPos = 14;
                                }
                                else if (zPos < -11)
                                {
                                    zPos = -11;
                                }
                                _pos = new Vector3(xPos, 0, zPos);
                            }
                            _rot.Set(0, -180, 0);
                        }
                    }
                    else
                    {
                        // Right side outside the new ladder: same fan-out from posList[0], with no
                        // rotation set.
                        _pos = posList[0];
                        if (i == 1)
                        {
                            _pos = new Vector3(_pos.x + 1, _pos.y, _pos.z);
                        }
                        else if (i == 2)
                        {
                            _pos = new Vector3(_pos.x - 1, _pos.y, _pos.z);
                        }
                        else
                        {
                            _pos = new Vector3(_pos.x, _pos.y, _pos.z);
                        }
                    }
                }
            }
            // ModelInit places, registers and initialises the unit. The spawn effect follows at
            // the same point except in BothPvpMine battles.
            ModelInit(m_obj, _pos, _rot);
            Debugger.Log(string.Format("派出{0}", id), "#00ff00");

            if (!GameManager.instrance.BothPvpMine())
            {
                GameObject objFlag = PoolManager.instrance.GetResource("FX_spawner_effect", null);//出生点特效
                objFlag.transform.localScale = new Vector3(1, 1, 1);
                objFlag.transform.position = _pos;
                objFlag.transform.localEulerAngles = Vector3.zero;
                objFlag = null;
            }
        }
        // Every unit is created before this first yield, so the coroutine finishes one step after
        // the spawning.
        yield return null;
    }

    /// <summary>
    /// Places both sides' starting armies in formation slots from config: the player uses the left
    /// tables and the opponent the right tables.
    /// </summary>
    IEnumerator CreateArmyInInit()
    {
        Vector3 vv = Vector3.zero;

        // Slot cursors. Melee armies (attack_dis below 3) take short-range slots first and spill
        // into long-range ones; ranged armies do the reverse. When both run out, vv keeps its last
        // value and further units stack on that slot. Example: 4 short slots and a melee army of 6
        // give 4 short slots, then 2 long ones.
        int nearNum = 0;
        int fastNum = 0;

        T_base_config_Template rshort_x = XMLManager.GetBaseConfigDSTplt("ArmySiteLeftShortRange_x");
        T_base_config_Template rshort_y = XMLManager.GetBaseConfigDSTplt("ArmySiteLeftShortRange_y");
        T_base_config_Template rfast_x = XMLManager.GetBaseConfigDSTplt("ArmySiteLeftLongRange_x");
        T_base_config_Template rfast_y = XMLManager.GetBaseConfigDSTplt("ArmySiteLeftLongRange_y");

        for (int i = 0; i < GameManager.fightArmyUidList.Count; i++)
        {
            List<HelperInfo> myInfo = new List<HelperInfo>();
            List<Vector3> mPos = new List<Vector3>();
            T_base_army_Template armyTemp = XMLManager.GetArmyTplt(GameManager.fightArmyUidList[i].id);

            for (int j = 0; j < armyTemp.once_num; j++)
            {
                if (armyTemp.attack_dis < 3f)
                {
                    if (nearNum < rshort_x.config_value.Count)
                    {
                        vv = new Vector3(rshort_x.config_value[nearNum], 0, rshort_y.config_value[nearNum]);
                        nearNum++;
                    }
                    else
                    {
                        if (fastNum < rfast_x.config_value.Count)
                        {
                            vv = new Vector3(rfast_x.config_value[fastNum], 0, rfast_y.config_value[fastNum]);
                            fastNum++;
                        }
                    }
                }
                else
                {
                    if (fastNum < rfast_x.config_value.Count)
                    {
                        vv = new Vector3(rfast_x.config_value[fastNum], 0, rfast_y.config_value[fastNum]);
                        fastNum++;
                    }
                    else
                    {
                        if (nearNum < rshort_x.config_value.Count)
                        {
                            vv = new Vector3(rshort_x.config_value[nearNum], 0, rshort_y.config_value[nearNum]);
                            nearNum++;
                        }
                    }
                }
                mPos.Add(vv);
            }
            // uidList is empty, so in BothPvpMine battles CreateArmy rebuilds it from mPos. The
            // config values then pass through the division by 1000 in CreateArmyInBattle.
            armyCreate create = new armyCreate();
            create.id = GameManager.fightArmyUidList[i].id;
            create.uidList = myInfo;
            create.lor = 0;
            create.siteId = GameManager.uInfo.siteId;
            create.playerId = GameManager.uInfo.playerId;
            create.posList = mPos;
            // Player armies spawn one after another, each waited for, so slot order and spawn
            // order match.
            yield return StartCoroutine(CreateArmy(create));

            create = null;
        }

        rshort_x = XMLManager.GetBaseConfigDSTplt("ArmySiteRightShortRange_x");
        rshort_y = XMLManager.GetBaseConfigDSTplt("ArmySiteRightShortRange_y");
        rfast_x = XMLManager.GetBaseConfigDSTplt("ArmySiteRightLongRange_x");
        rfast_y = XMLManager.GetBaseConfigDSTplt("ArmySiteRightLongRange_y");

        // Cursors restart for the right-side tables.
        nearNum = 0;
        fastNum = 0;
        foreach (KeyValuePair<long, Attribute> items in GameManager.ladderFightArmyDic)
        {
            List<Vector3> mPos = new List<Vector3>();
            List<HelperInfo> myInfo = new List<HelperInfo>();
            T_base_army_Template armyTemp = XMLManager.GetArmyTplt(items.Value.heroId);

            for (int j = 0; j < armyTemp.once_num; j++)
            {
                if (armyTemp.attack_dis < 3f)
                {

                    if (nearNum < rshort_x.config_value.Count)
                    {
                        vv = new Vector3(rshort_x.config_value[nearNum], 0, rshort_y.config_value[nearNum]);
                        nearNum++;
                    }
                    else
                    {
                        if (fastNum < rfast_x.config_value.Count)
                        {
                            vv = new Vector3(rfast_x.config_value[fastNum], 0, rfast_y.config_value[fastNum]);
                            fastNum++;
                        }
                    }
                }
                else
                {
                    if (fastNum < rfast_x.config_value.Count)
                    {
                        vv = new Vector3(rfast_x.config_value[fastNum], 0, rfast_y.config_value[fastNum]);
                        fastNum++;
                    }
                    else
                    {
                        if (nearNum < rshort_x.config_value.Count)
                        {
                            vv = new Vector3(rshort_x.config_value[nearNum], 0, rshort_y.config_value[nearNum]);
                            nearNum++;
                        }
                    }
                }
                mPos.Add(vv);
            }
            armyCreate create = new armyCreate();
            create.id = items.Value.heroId;
            create.uidList = myInfo;
            create.lor = 1;
            create.siteId = GameManager.uInfo.siteId;
            create.playerId = 0;
            create.posList = mPos;
            // Opponent armies are started without waiting.
            StartCoroutine(CreateArmy(create));
            create = null;
        }


        yield return null;
    }

    /// <summary>
    /// </summary>
    /// <param name="pos">创建的位置</param>
    /// <param name="is_init">是否是开局创建的</param>
    /// <param name="dir">朝向</param>
    public void CreateMonster(Vector3 pos, bool is_init, Vector3 dir, int initIndex = 0, bool isCreateArmy = false, bool isRandomPos = false)
    {
        // Spawns one monster wave around pos. It returns without spawning on non-Quartet maps when
        // the only enemy left is dead (except in copter battles and instance 999999), when
        // StoryManager blocks spawning, or once the battle is won.
        if (GameManager.instrance.BattleMapType != MapType.Quartet)
        {
            if (enemys.Count == 1 && enemys[0].GetComponent<Controller>().status.statusCal.life <= 0 && !GameManager.instrance.TypeCopter() && GameManager.instrance.instanceId != 999999)
            {
                return;
            }
        }
            
        if (StoryManager.instanrce.StopPutEnemyAction())
        {
            return;
        }

        if (state == BattleState.Win)
        {
            return;
        }

        // Spawns at ground level, whatever height pos had.
        pos.Set(pos.x, 0, pos.z);

        List<int> m_idList = new List<int>();
        List<int> m_numList = new List<int>();
        int len = 0;
        List<copyMonsterInfo> tempList = new List<copyMonsterInfo>();
        // The loop wave is picked by cur_challenges_index; with 3 loop waves, index 4 gives wave
        // 1.
        int index = cur_challenges_index % m_instance_monster_Temp.loop_monster_id.Count;
        // is_init takes initial group initIndex of monster_info, otherwise the loop wave. Each
        // entry pairs a monster id with its count.
        if (is_init)
        {
            for (int i = 0; i < m_instance_monster_Temp.monster_info[initIndex].Count; i++)
            {
                copyMonsterInfo mInfo = new copyMonsterInfo();
                mInfo.id = m_instance_monster_Temp.monster_info[initIndex][i];
                mInfo.num = m_instance_monster_Temp.monster_num[initIndex][i];
                tempList.Add(mInfo);
                mInfo = null;
            }
        }
        else
        {
            for (int i = 0; i < m_instance_monster_Temp.loop_monster_id[index].Count; i++)
            {
                copyMonsterInfo mInfo = new copyMonsterInfo();
                mInfo.id = m_instance_monster_Temp.loop_monster_id[index][i];
                mInfo.num = m_instance_monster_Temp.loop_monster_num[index][i];
                tempList.Add(mInfo);
                mInfo = null;
            }
            // Wraps to 0 after the last loop wave: with 3 waves it runs 0, 1, 2, 0.
            m_createMonsterIndex = m_createMonsterIndex == m_instance_monster_Temp.loop_monster_id.Count - 1 ? 0 : m_createMonsterIndex+ 1;
        }

        if (GameManager.instrance.instanceId != 999999 )
        {
            // Sorted by base_attack_dis, shortest first, so shorter-range monsters fill the first
            // row. Instance 999999 keeps the table order.
            tempList.Sort((idInfoA, idInfoB) =>
            {
                float attackA = XMLManager.GetMonsterTplt(idInfoA.id).base_attack_dis;
                float attackB = XMLManager.GetMonsterTplt(idInfoB.id).base_attack_dis;
                if (attackA < attackB)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            });
        }
        
        len = tempList.Count;
        for (int j = 0; j < len; j++)
        {
            m_idList.Add(tempList[j].id);
            m_numList.Add(tempList[j].num);
        }

        len = m_idList.Count;

        // Row layout: offset starts at x -1.5 and moves +offsetX per unit. After each monster type
        // it moves back by offsetX × count and 2 units in z. Example: three units of type A sit at
        // x -1.5, 0 and 1.5, and type B then starts at x -1.5, z -2.
        int _num = 0;
        float offsetX = 1.5f;
        float offsetZ = 2f;

        Vector3 offset = new Vector3(-offsetX, 0, 0);
        // Team battles widen the step to 3 after offset has been set, and a single-type wave
        // starts on pos itself.
        if (GameManager.instrance.TeamMonsterId != 0)
        {
            offsetX = 3f;
            if (len==1)
            {
                offset = Vector3.zero;
            }
        }

        int avoidThreshold = 0;
        int avoidnum = 0;
        for (int i = 0; i < len; i++)
        {
            _num = m_numList[i];
            for (int j = 0; j < _num; j++)
            {
                // Model name "0" means a random entry of bossmodel_pic is used. Random.Range with
                // ints excludes the maximum, so the index stays inside the list.
                if (XMLManager.GetMonsterTplt(m_idList[i]).model_pic != "0")
                {
                    m_obj = PoolManager.instrance.GetResource(XMLManager.GetMonsterTplt(m_idList[i]).model_pic + "_fight", null);
                }
                else
                {
                    if (XMLManager.GetMonsterTplt(m_idList[i]).bossmodel_pic.Count != 0)
                    {
                        int maxModelValue = XMLManager.GetMonsterTplt(m_idList[i]).bossmodel_pic.Count;
                        int random = UnityEngine.Random.Range(0, maxModelValue);
                        m_obj = PoolManager.instrance.GetResource(XMLManager.GetMonsterTplt(m_idList[i]).bossmodel_pic[random] + "_fight", null);
                    }
                }
                m_obj.transform.localScale = GlobelManager.MODEL_FIGHT_SIZE;
                m_obj.GetComponent<Controller>().isSync = false;
                m_obj.GetComponent<Controller>().auto = true;
                m_obj.GetComponent<Controller>().skillId = 0;
                // Marks the model as a fresh group member before its status is set.
                m_obj.GetComponent<EnemyController>().isFirstMove = true;
                m_obj.GetComponent<EnemyController>().isInGroup = true;
                // Boss-layer monsters become EnemyTeammates and are placed apart from the rows: by
                // monster id for instance 999999, on pos for abyss and team battles, otherwise 3.5
                // units further in z.
                if (m_obj.layer == LayerMask.NameToLayer("Boss"))
                {
                    m_obj.GetComponent<Controller>().ai.type = AIType.EnemyTeammates;
                    if (GameManager.instrance.instanceId == 999999)
                    {
                        if (m_idList[i] == 999996 || m_idList[i] == 999998)
                        {
                            m_enemyPos = new Vector3(-6f, pos.y, pos.z - 3.5f);
                        }
                        else if (m_idList[i] == 999997)
                        {
                            m_enemyPos = new Vector3(-7.5f, pos.y, pos.z - 3.5f);
                        }
                    }
                    else if (GameManager.instrance.abyssMonsterId != 0 || GameManager.instrance.TeamMonsterId != 0)
                    {
                        m_enemyPos = pos;
                    }
                    else
                    {
                        m_enemyPos = new Vector3(pos.x, pos.y, pos.z + 3.5f);
                    }

                    // On Maze maps a boss marks the loop as a boss wave. CheckSlowOverEffect also
                    // reads that flag in relic war battles.
                    if (GameManager.instrance.BattleMapType == MapType.Maze)
                    {
                        if (!BattleControl.instrance.battleView.isBossLoopMonster)
                        {
                            BattleControl.instrance.battleView.isBossLoopMonster = true;
                        }
                    }
                }
                else
                {
                    // Non-boss AI: in abyss and team battles every non-soldier becomes
                    // EnemyTeammates, and real-time battles make every model a soldier. Other
                    // modes map monster_type 2 to EnemyTeammates and everything else to
                    // EnemySolider.
                    if (GameManager.instrance.instanceType == InstanceType.instance_abyss || GameManager.instrance.TeamMonsterId != 0)
                    {
                        if (m_obj.GetComponent<Controller>().ai.type != AIType.EnemySolider)
                        {
                            m_obj.GetComponent<Controller>().ai.type = AIType.EnemyTeammates;
                        }
                    }
                    else if (GameManager.instrance.TypeRealTimeBattle())
                    {
                        m_obj.GetComponent<Controller>().ai.type = AIType.EnemySolider;
                    }
                    else
                    {
                        if (XMLManager.GetMonsterTplt(m_idList[i]).monster_type == 2)
                        {
                            m_obj.GetComponent<Controller>().ai.type = AIType.EnemyTeammates;
                        }
                        else
                        {
                            m_obj.GetComponent<Controller>().ai.type = AIType.EnemySolider;
                        }
                    }
                    m_enemyPos = pos + offset;
                }

                // Counts every monster spawned here, not those alive.
                enemyCount++;
                int _id = m_idList[i];
                m_obj.GetComponent<Status>().SaveStatus(_id, true);
                m_obj.GetComponent<Status>().UpdateOtherStatus();
                m_obj.GetComponent<HSkill>().InitSkill(_id);

                m_obj.GetComponent<NavMeshAgent>().avoidancePriority = avoidPro--;
                // The first monster of an abyss battle becomes abyssModel. Its life is set from
                // abyssMonsterHp and its scale depends on the model name, and it starts hidden
                // with control closed.
                if (GameManager.instrance.abyssMonsterId != 0 && null == GameManager.instrance.abyssModel)
                {
                    

                    GameManager.instrance.abyssModel = m_obj;
                    m_obj.GetComponent<Status>().statusCal.life = GameManager.instrance.abyssMonsterHp;
                    if (m_obj.name.Contains("Model_FengMo"))
                    {
                        m_obj.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                    }
                    else if (m_obj.name.Contains("Model_MaYi"))
                    {
                        m_obj.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
                    }
                    else if (m_obj.name.Contains("Model_Lieshou"))
                    {
                        m_obj.transform.localScale = new Vector3(1.8f, 1.8f, 1.8f);
                    }
                    m_obj.SetActive(false);
                    Debug.Log("同步深渊Boss血量  " + GameManager.instrance.abyssMonsterHp);
                    canController = false;

                }
                // The first monster of a team battle becomes teamMonsterModel, with life from
                // TeamMonsterHp, an FX_GuangQuan ring parented to it, the Boss layer and
                // EnemyTeammates AI.
                if (GameManager.instrance.TeamMonsterId != 0 && null == GameManager.instrance.teamMonsterModel)
                {
                    GameManager.instrance.teamMonsterModel = m_obj;
                    m_obj.GetComponent<Status>().statusCal.life = GameManager.instrance.TeamMonsterHp;
                    GameObject ado = PoolManager.instrance.GetResource("FX_GuangQuan", null);
                    ado.transform.localScale = new Vector3(1, 1, 1);
                    ado.transform.position = m_obj.transform.position;
                    ado.transform.localEulerAngles = Vector3.zero;
                    ado.transform.parent = m_obj.transform;
                    ado = null;
                    m_obj.layer = LayerMask.NameToLayer("Boss");
                    m_obj.GetComponent<Controller>().ai.type = AIType.EnemyTeammates;
                }

                // Abyss reinforcements are placed beside abyssModel, alternating sides. The first
                // sign is (int)Pow(-1, k) with k from 1 to 9, so +1 or -1, and each later unit
                // flips it. Example: +1 puts the first unit 3 units along +x, the next 3 units
                // along -x.
                if (GameManager.instrance.abyssMonsterId != 0 && isCreateArmy)
                {
                    if (!isRandomPos)
                    {
                        Vector3 offse = GameManager.instrance.abyssModel.transform.position;
                        avoidThreshold = (avoidThreshold == 0) ? (int)(Mathf.Pow(-1, UnityEngine.Random.Range(1, 10))) : -avoidThreshold;
                        m_enemyPos = new Vector3(offse.x + 3 * avoidThreshold, 0, offse.z);
                    }
                    else
                    {
                        Vector3 offse = GameManager.instrance.abyssModel.transform.position;
                        // With isRandomPos, a roll in 0..2 picks x placement (±3) when it is at
                        // most 1, else z placement (±2). Each axis keeps its own alternating sign.
                        float rate = UnityEngine.Random.Range(0f, 2f);
                        if (rate <= 1)
                        {
                            avoidThreshold = (avoidThreshold == 0) ? (int)(Mathf.Pow(-1, UnityEngine.Random.Range(1, 10))) : -avoidThreshold;
                            m_enemyPos = new Vector3(offse.x + 3 * avoidThreshold, 0, offse.z);
                        }
                        else 
                        {
                            avoidnum = (avoidnum == 0) ? (int)(Mathf.Pow(-1, UnityEngine.Random.Range(1, 10))) : -avoidnum;
                            m_enemyPos = new Vector3(offse.x, 0, offse.z + 2 * avoidnum);
                        }
                    }
                }

                NavMeshHit hit;
                // Snaps to the closest point on the walkable area within 500 units; if none is
                // found, the raw point is used.
                if (NavMesh.SamplePosition(m_enemyPos, out hit, 500, 1))
                {
                    ModelInit(m_obj, hit.position, dir);
                }
                else
                {
                    Debug.LogWarning("model position  init error ,not close enough to NavMesh");
                    ModelInit(m_obj, m_enemyPos, dir);
                }
                offset += new Vector3(offsetX, 0, 0);

                // Spawn effect, except in BothPvpMine and abyss battles.
                if (!GameManager.instrance.BothPvpMine() && GameManager.instrance.abyssMonsterId == 0)
                {
                    GameObject obj = PoolManager.instrance.GetResource("FX_spawner_effect", null);//出生点特效
                    obj.transform.localScale = new Vector3(1, 1, 1);
                    obj.transform.position = m_enemyPos;
                    obj.transform.localEulerAngles = Vector3.zero;
                    obj = null;
                }
            }


            // The next monster type starts a new row; abyss waves keep going along x instead.
            if (GameManager.instrance.abyssMonsterId == 0)
            {
                offset += new Vector3(-offsetX * _num, 0, -offsetZ);
            }
            else
            {
                offset += new Vector3(offsetX * _num, 0, 0);
            }
            
        }

        // Temporary lists are emptied; the models stay referenced by the battle lists.
        m_idList.Clear();
        m_numList.Clear();
        for (int i=0;i < tempList.Count;i++)
        {
            tempList[i]=null;
        }
        tempList.Clear();
    }

    /// <summary>
    /// Spawns one Camp unit of monster id at pos, snapped to the walkable area, without wave rules
    /// or early exits.
    /// </summary>
    void CreateMonster(Vector3 pos, int id)
    {
        m_obj = PoolManager.instrance.GetResource(XMLManager.GetMonsterTplt(id).model_pic + "_fight", null);
        m_obj.GetComponent<Controller>().isSync = false;
        m_obj.GetComponent<Controller>().auto = true;
        m_obj.GetComponent<Controller>().skillId = 0;
        m_obj.GetComponent<EnemyController>().isFirstMove = true;
        m_obj.GetComponent<EnemyController>().isInGroup = true;

        int _id = id;
        m_obj.GetComponent<Status>().SaveStatus(_id, true);
        m_obj.GetComponent<Status>().UpdateOtherStatus();
        m_obj.GetComponent<HSkill>().InitSkill(_id);

        m_obj.GetComponent<NavMeshAgent>().avoidancePriority = avoidPro--;

        Vector3 _enemyPos = pos;
        NavMeshHit hit;
        if (NavMesh.SamplePosition(_enemyPos, out hit, 500, 1))
        {
            ModelInit(m_obj, hit.position, Vector3.zero);
        }
        else
        {
            ModelInit(m_obj, _enemyPos, Vector3.zero);
        }
    }

    /// <summary>
    /// Routes an army call by mode. PVE-like modes always spawn on the player side. Real-time
    /// battles pick the side by site, confirm the helper uids to the server and recycle the
    /// placement area. BothPvpMine battles rebuild uidList from posList before spawning.
    /// </summary>
    public IEnumerator CreateArmy(armyCreate info)
    {
        T_base_army_Template armyTemp = XMLManager.GetArmyTplt(info.id);
        // once_num is the batch size of one call.
        int getArmyCount = armyTemp.once_num;

        if (GameManager.instrance.BothPveCopter() || GameManager.instrance.TypeRelicWar() || GameManager.instrance.TypeRelicWarPVP() || GameManager.instrance.TypeNewLadder() || GameManager.instrance.TypeMineCapturePVE())
        {
            StartCoroutine(CreateArmyInBattle(heros, getArmyCount, info.id, info.uidList, info.lor, info.posList));
        }
        else if (GameManager.instrance.TypeRealTimeBattle())
        {
            if (GameManager.instrance.IsMySite(info.playerId, info.siteId))
            {
                StartCoroutine(CreateArmyInBattle(heros, getArmyCount, info.id, info.uidList, info.lor, info.posList));
            }
            else
            {
                StartCoroutine(CreateArmyInBattle(enemys, getArmyCount, info.id, info.uidList, info.lor, info.posList));
            }
            // info.uidList must be non-null here, since its count is read.
            List<long> getUilidList = new List<long>();
            int len = info.uidList.Count;
            for (int i = 0; i < len; i++)
            {
                getUilidList.Add(info.uidList[i].helperUId);
            }
            TcpSend.RequestConfirmCallArmy(getUilidList, info.playerId, info.siteId);
            if (m_armyAreaObj != null)
            {
                m_armyAreaObj.GetComponent<SpawnerAreaControl>().SetRecyclemArmyArea();
            }
        }
        else if (GameManager.instrance.BothPvpMine())
        {

            // Existing entries are nulled and removed first, so the new list holds exactly one
            // entry per position.
            int len = info.uidList.Count;
            for (int j = 0; j < len; j++)
            {
                info.uidList[j] = null;
            }
            info.uidList.Clear();

            len = info.posList.Count;
            if (GameManager.instrance.IsMySite(info.playerId, info.siteId))
            {

                for (int j = 0; j < len; j++)
                {
                    // helperUId is set to the army id, and x and z are truncated to ints;
                    // CreateArmyInBattle divides them by 1000.
                    info.uidList.Add(new HelperInfo() { helperUId = info.id, x = (int)info.posList[j].x, y = (int)info.posList[j].z });
                }
                StartCoroutine(CreateArmyInBattle(heros, getArmyCount, info.id, info.uidList, info.lor, info.posList));
            }
            else
            {

                for (int j = 0; j < len; j++)
                {
                    info.uidList.Add(new HelperInfo() { helperUId = info.id, x = (int)info.posList[j].x, y = (int)info.posList[j].z });
                }
                StartCoroutine(CreateArmyInBattle(enemys, getArmyCount, info.id, info.uidList, info.lor, info.posList));
            }
        }
        // Single step: the spawning coroutines started above run on their own.
        yield return 0;
    }

    /// <summary>
    /// Creates a pooled HUD number under HUDParent and passes the value to SetNum with its sign
    /// flipped, so 120 is passed as -120.
    /// </summary>
    public void CreateHUDNum(Transform tar, int num, AttackDescript ad)
    {
        if (num == 481)
        {
            Debug.Log(1111);
        }
        m_obj = PoolManager.instrance.GetResource("UI_HUDNum", HUDParent, LayerMask.NameToLayer("UI"));
        m_obj.GetComponent<HUDNum>().SetNum(tar, -num, ad);
    }
    /// <summary>
    /// Pooled HP bar under HUDParent. It uses the Status overload when mStatus is given, otherwise
    /// the hp/total pair. It returns null for a missing target, and BothPvpMine battles hide the
    /// slider.
    /// </summary>
    public GameObject CreateHPBar(GameObject tarObj, float setVale, Status mStatus, int hp = 0, int total = 0)
    {
        if (tarObj)
        {
            m_obj = PoolManager.instrance.GetResource("UI_HP_Bar", HUDParent, LayerMask.NameToLayer("UI"));
            HUDHp _hpScript = m_obj.GetComponent<HUDHp>();
            if (_hpScript)
            {
                if (null != mStatus)
                {
                    _hpScript.SetVatilBar(tarObj, setVale, mStatus);
                }
                else
                {
                    _hpScript.SetVatilBar(tarObj, setVale, hp, total);
                }
                if (GameManager.instrance.BothPvpMine())
                {
                    _hpScript.HideSlider();
                }
            }
            return m_obj;
        }
        return null;
    }

    /// <summary>
    /// Common placement for every spawned model: position, scale, rotation, nav snap, AI target,
    /// effect component, list registration by tag, HP bar and controller init. The tag must be set
    /// before this call, since it decides between heros and enemys.
    /// </summary>
    public void ModelInit(GameObject item, Vector3 pos, Vector3 dir)
    {
        Controller mController = item.GetComponent<Controller>();
        item.transform.position = pos;
        item.transform.localScale = GlobelManager.MODEL_FIGHT_SIZE;
        item.transform.localEulerAngles = dir;
        // m_backhit is passed by value, so SetBackSidePosition works on its own copy.
        SetBackSidePosition(item, m_backhit);
        item.GetComponent<AI>().SetTarPos();
        if (null == item.GetComponent<CreateEffect>())
        {
            item.AddComponent<CreateEffect>();
        }

        if (item.CompareTag("Enemy"))
        {
            PushInEnemysList(item);
        }
        else
        {
            PushInHerosList(item);
        }

        // The HP bar is created after registration, and InitModel runs last.
        mController.mHpBar = CreateHPBar(mController.gameObject, mController.yHeight, mController.status);//血条
        mController.InitModel();
        mController = null;
    }

    /// <summary>
    /// Registers an enemy. Heroes waiting for monsters, or every hero on Quartet maps, get it added
    /// to their hatred list with value 0.
    /// </summary>
    public void PushInEnemysList(GameObject obj)
    {
        enemys.Add(obj);
        Listener.AttachEnemy(obj.GetComponent<Controller>());
        allModels.Add(obj);
        for (int i = 0; i < heros.Count; i++)
        {
            Controller k = heros[i].GetComponent<Controller>();
            if (k.waitTheMonster || GameManager.instrance.BattleMapType == MapType.Quartet)
            {
                k.AddInHatred(obj, 0);
            }
            k = null;
        }

    }

    /// <summary>
    /// Removes a dead enemy and checks for the end. A key death first kills every other enemy: the
    /// barracks model on Camp maps, a Boss-layer model in union boss or relic war battles, or
    /// abyssModel or teamMonsterModel.
    /// </summary>
    public void RemoveOutEnemysList(GameObject obj)
    {
        if (GameManager.instrance.BattleMapType == MapType.Camp)
        {
            // Matched by the exact pooled object name.
            if (obj.gameObject.name == "Model_BingYing@model_fight")
            {
                campDeath = true;
                for (int i = 0; i < enemys.Count; i++)
                {
                    if (enemys[i] != obj)
                    {
                        enemys[i].GetComponent<Controller>().status.statusCal.life = 0;
                        enemys[i].GetComponent<Controller>().DoAction(RState.death);
                    }
                }
            }
        }
        else
        {
            if ((GameManager.instrance.unionBossLv > 0 || GameManager.instrance.TypeRelicWar()) && obj.layer == LayerMask.NameToLayer("Boss"))
            {
                bossDeath = true;
                for (int i = 0; i < enemys.Count; i++)
                {
                    if (enemys[i] != obj)
                    {
                        enemys[i].GetComponent<Controller>().status.statusCal.life = 0;
                        enemys[i].GetComponent<Controller>().DoAction(RState.death);
                    }
                }
            }
            else
            {
                if ((GameManager.instrance.abyssMonsterId > 0 && obj == GameManager.instrance.abyssModel) || (GameManager.instrance.TeamMonsterId > 0 && obj == GameManager.instrance.teamMonsterModel))
                {
                    bossDeath = true;
                    for (int i = 0; i < enemys.Count; i++)
                    {
                        if (enemys[i] != obj)
                        {
                            enemys[i].GetComponent<Controller>().status.statusCal.life = 0;
                            enemys[i].GetComponent<Controller>().DoAction(RState.death);
                        }
                    }
                }
            }
        }

        // Removal happens after the kill loop, so the loop still sees the dying model and skips it
        // by reference.
        if (enemys.Contains(obj))
            enemys.Remove(obj);
        if (allModels.Contains(obj))
            allModels.Remove(obj);
        Debugger.Log(string.Format("剩余{0}个敌人", enemys.Count), "#00ff00");
        Listener.DetachEnemy(obj.GetComponent<Controller>());
        // CheckOver runs last, so its counts exclude this model.
        CheckOver();//检验游戏是否结束
    }

    /// <summary>
    /// Registers a player model. Enemies waiting for targets get it in their hatred list, and the
    /// army count view refreshes.
    /// </summary>
    public void PushInHerosList(GameObject obj)
    {
        heros.Add(obj);
        Listener.Attach(obj.GetComponent<Controller>());
        allModels.Add(obj);
        for (int i = 0; i < enemys.Count; i++)
        {
            Controller k = enemys[i].GetComponent<Controller>();
            if (k.waitTheMonster)
            {
                k.AddInHatred(obj, 0);
            }
            k = null;
        }
        BattleControl.instrance.battleView.UpdateArmyNum();
    }

    /// <summary>
    /// Removes a player model, hands the camera to another hero when it was following this one, and
    /// checks for the end. In virtual battles the hero id is also dropped from fightHeroDic.
    /// </summary>
    public void RemoveOutHerosList(GameObject obj)
    {
        if (heros.Contains(obj))
        {
            heros.Remove(obj);
            BattleControl.instrance.battleView.UpdateArmyNum();
            if (XMLReady.instance.isOpenVirtual)
            {
                if (GameManager.fightHeroDic.ContainsKey(obj.GetComponent<Controller>().status.statusCal.heroId))
                {
                    GameManager.fightHeroDic.Remove(obj.GetComponent<Controller>().status.statusCal.heroId);
                }
            }
        }
        if (allModels.Contains(obj))
            allModels.Remove(obj);

        if (null != obj && null != CameraControl.currCameraHero)
        {
            if (obj == CameraControl.currCameraHero.gameObject)
            {
                CameraControl.currCameraHero = null;
                CameraControl.instrance.GetExitHero();
            }
        }

        Debugger.Log(string.Format("剩余{0}个英雄", heros.Count), "#00ff00");
        Listener.Detach(obj.GetComponent<Controller>());
        // A Teammates hero with a pending resurgence consumes it and does not count as a permanent
        // death. Otherwise CheckOver gets heroDead, which copter condition 2 treats as a loss, and
        // heroNumInBattleOver drops by one.
        if (obj.GetComponent<AI>().type == AIType.Teammates)
        {
            if (obj.GetComponent<Status>().statusCal.isResurgence)
            {
                CheckOver();
                obj.GetComponent<Status>().statusCal.isResurgence = false;
            }
            else
            {
                CheckOver(true);
                heroNumInBattleOver--;
            }
        }
        else
        {
            CheckOver();
        }//检验游戏是否结束
    }

    /// <summary>
    /// PVE win path. Team and abyss battles settle at once. Plain PVE plays the closing dialogue
    /// once when one is set and unseen. A running chapter guide only locks the screen. Everything
    /// else goes to PveCheckOver.
    /// </summary>
    void BattleOver()
    {
        if ((GameManager.instrance.TeamMonsterId != 0 || GameManager.instrance.abyssMonsterId != 0) && GameManager.instrance.TypePVE())
        {
            PveCheckOver();
        }
        else
        {
            if (GameManager.instrance.unionBossId == 0 && GameManager.instrance.TypePVE() && Instemp.story_dialogue.Count > 1)
            {
                // guideFlag is set to 1 before the dialogue is shown, so the dialogue plays once.
                if (Instemp.story_dialogue[1] != 0 && mInstanceInfo.guideFlag == 0 && mInstanceInfo.state == 1)
                {
                    mInstanceInfo.guideFlag = 1;
                    BattleControl.instrance.InitBattleOver();
                    ShowBattleDialogue(Instemp.story_dialogue[1]);
                }
                else
                {
                    PveCheckOver();
                }

            }
            else if (StoryManager.instanrce.m_openChapStoryGuide && !GuideManager.instance.CloseGuide)
            {
                if (canController)
                {
                    BattleControl.instrance.InitBattleOver();
                }
            }
            else
            {
                PveCheckOver();
            }
        }
    }

    /// <summary>
    /// Closing dialogue, on the Guide layer while the guide is open, else on UI.
    /// </summary>
    public void ShowBattleDialogue(int dialoguId)
    {
        int layer = LayerMask.NameToLayer("UI");
        if (GuideManager.instance.OpenGuide)
        {
            layer = LayerMask.NameToLayer("Guide");
        }
        GameObject dialogueObj = PoolManager.instrance.GetResource("UI_Dialogue", HUDParent, layer);
        dialogueObj.GetComponent<DialogueView>().SetDialogIdInBattleOver(dialoguId);
        dialogueObj = null;
    }


    /// <summary>
    /// Total monsters spawned by the first CreateMonster overload.
    /// </summary>
    int enemyCount = 0;

    /// <summary>
    /// Counts enemies whose controller exists and is not dead; enemys can still hold dead models
    /// until they are removed.
    /// </summary>
    public int GetEnemyAliveCount()
    {
        int count = 0;
        for (int i = enemys.Count, j = 0; j < i; j++)
        {
            Controller _controller = enemys[j].GetComponent<Controller>();
            if (null != _controller && !_controller.isDeath)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Decides whether obj's death starts the slow-motion finish. With one enemy left or none
    /// alive, each map type has its own end condition. Otherwise only a key model's death triggers
    /// it: the barracks on Camp, a boss off Maze maps, abyssModel or teamMonsterModel. A model with
    /// a pending resurgence does not trigger it.
    /// </summary>
    public void CheckSlowOverEffect(GameObject obj)
    {

        // Relic war waits until a boss loop wave has appeared.
        if (GameManager.instrance.TypeRelicWar() && !BattleControl.instrance.battleView.isBossLoopMonster)
        {
            return;
        }

        if (obj.GetComponent<Status>().statusCal.isResurgence)
        {
            return;
        }

        if (enemys.Count == 1 || GetEnemyAliveCount() == 0)
        {
            if (GameManager.instrance.BattleMapType == MapType.Maze)
            {
                // On Maze maps, only on the last pass.
                if (mazePassIndex == 2)
                {
                    PlaySlowOverEffect(obj);
                }
            }
            else if (GameManager.instrance.BattleMapType == MapType.Quartet)
            {
                // On Quartet maps, only on the last challenge wave.
                if (cur_challenges_index >= m_instance_monster_Temp.challenges_num - 1)
                    PlaySlowOverEffect(obj);
            }
            else if (GameManager.instrance.TypeCopter())
            {
                PlaySlowOverEffect(obj);
            }
            else
            {
                if (GameManager.instrance.instanceId != 999999)
                {
                    PlaySlowOverEffect(obj);
                }
            }
        }
        else
        {
            // Copter battles play the finish only for the last enemy.
            if (GameManager.instrance.TypeCopter())
            {
                return;
            }

            if (GameManager.instrance.BattleMapType == MapType.Camp && obj.gameObject.name == "Model_BingYing@model_fight")
            {
                PlaySlowOverEffect(obj);
            }
            else
            {
                if (obj.layer == LayerMask.NameToLayer("Boss") && GameManager.instrance.BattleMapType != MapType.Maze)
                {
                    PlaySlowOverEffect(obj);
                }
                else if (obj == GameManager.instrance.abyssModel)
                {
                    PlaySlowOverEffect(obj);
                }
                else if (obj == GameManager.instrance.teamMonsterModel)
                {
                    PlaySlowOverEffect(obj);
                }
            }
        }
    }

    /// <summary>
    /// Once-per-battle finish: stops morale, follows the dying model, adds a vignette and runs the
    /// game at 0.3 speed. Invoke uses scaled time, so the 0.8 s delay lasts about 2.7 real seconds.
    /// </summary>
    private void PlaySlowOverEffect(GameObject obj)
    {
        if (XMLReady.instance.isOpenVirtual)
        {
            return;
        }

        if (hadPlayedSlowOverEffect)
        {
            return;
        }

        BattleControl.instrance.battleView.StopAddMorale();
        hadPlayedSlowOverEffect = true;

        CameraControl.currCameraHero = obj.gameObject.transform;
        CameraControl.instrance.SetBattleOverDiffPos();
        CameraControl.instrance.setVignettingTo(1);
        Time.timeScale = 0.3f;
        Invoke("StopPlaySlowOverEffect", 0.8f);
    }

    /// <summary>
    /// Restores normal speed, then 3 s later removes whatever enemies remain.
    /// </summary>
    private void StopPlaySlowOverEffect()
    {
        CameraControl.instrance.setVignettingTo(0);
        Time.timeScale = 1;
        Invoke("ClearEnemyAllCheckOver", 3f);
    }


    /// <summary>
    /// Detaches and drops every remaining enemy without the kill rules of RemoveOutEnemysList, then
    /// checks for the end. Nothing happens when enemys is already empty. The local enemyCount hides
    /// the field of the same name.
    /// </summary>
    public void ClearEnemyAllCheckOver()
    {
        int enemyCount = enemys.Count;
        if (enemyCount > 0)
        {
            for (int i = 0; i < enemyCount; i++)
            {
                Listener.DetachEnemy(enemys[i].GetComponent<Controller>());
                if (allModels.Contains(enemys[i]))
                    allModels.Remove(enemys[i]);
            }

            enemys.Clear();
            CheckOver();
        }
    }

    /// <summary>
    /// Decides the outcome for the current mode. It returns at once while control is closed or in
    /// virtual battles. heroDead is true when a Teammates hero died without a resurgence.
    /// </summary>
    public void CheckOver(bool heroDead = false)
    {
        if (!canController)
        {
            return;
        }

        if (XMLReady.instance.isOpenVirtual)
        {
            return;
        }

        if (GameManager.instrance.TypePVE())//Pve游戏结束判断
        {
            if (state == BattleState.During)
            {
         
                // Team battle: a win needs a hero left and the boss dead; a loss comes from no
                // heroes or a time-out.
                if (GameManager.instrance.TeamMonsterId != 0)
                {
                    if (heros.Count > 0 && bossDeath)
                    {
                        Debugger.Log("胜利", "#F0F0F0");
                        CancelControllerDelegate();
                        state = BattleState.Win;
                        BattleControl.instrance.InitBattleOver();
                        if (GameManager.instrance.disconnectNet)
                        {
                            GameManager.instrance.ShowReconnect(() => { TcpSend.ReqTeamSettle(GameManager.instrance.TeamMonsterHp, 0); });
                        }
                        else
                        {
                            TcpSend.ReqTeamSettle(GameManager.instrance.TeamMonsterHp, 0);
                        }
                        return;
                    }
                    else if (heros.Count == 0 || gameTime <= 0)
                    {
                        Debugger.Log("失败", "#F0F0F0");
                        CancelControllerDelegate();
                        state = BattleState.Lose;
                        RecyclingBattle();
                        BattleControl.instrance.InitBattleOver();


                        // teamMonsterModel must exist here, since its Status is read.
                        Status bosss = GameManager.instrance.teamMonsterModel.GetComponent<Status>();
               
                        // TeamMonsterHp becomes the damage dealt: starting hp minus the boss's
                        // remaining life, floored at 0. Example: 10000 with 3000 left sends 7000.
                        GameManager.instrance.TeamMonsterHp -= bosss.statusCal.life;
                        if (GameManager.instrance.TeamMonsterHp < 0)
                        {
                            GameManager.instrance.TeamMonsterHp = 0;
                        }
                        if (GameManager.instrance.disconnectNet)
                        {
                            GameManager.instrance.ShowReconnect(() => { TcpSend.ReqTeamSettle(GameManager.instrance.TeamMonsterHp, 0); });
                        }
                        else
                        {
                            TcpSend.ReqTeamSettle(GameManager.instrance.TeamMonsterHp, 0);
                        }
                        return;
                    }
                }
                else
                {
                    // Normal map: a win needs heroes left and no enemy.
                    if (GameManager.instrance.BattleMapType == MapType.Normal)
                    {
                        if (heros.Count > 0 && enemys.Count == 0)
                        {
                            if (GameManager.instrance.instanceId == 999999)
                            {
                                // Guide instance 999999: step 4 freezes everyone and spawns
                                // initial group 1 six units ahead; step 19 freezes everyone; other
                                // steps do nothing.
                                if (GuideManager.instance.pathIndex == 1 && GuideManager.instance.stepIndex == 4)
                                {

                                    instrance.SetControlle(false);
                                    instrance.SetAllNav(true);
                                    Vector3 offset = new Vector4(0, 0, 6);
                                    CreateMonster(CameraControl.instrance.spawnerB[0].position + offset, true, Vector3.zero, 1);
                                    GuideManager.instance.CloseTipObj(null);

                                }
                                else if (GuideManager.instance.pathIndex == 1 && GuideManager.instance.stepIndex == 19)
                                {

                                    instrance.SetControlle(false);
                                    instrance.SetAllNav(true);
                                    GuideManager.instance.CloseTipObj(null);
                                }
                            }
                            else
                            {
                                // Regular instances close a running chapter guide for these ids
                                // and finish through BattleOver.
                                if (GameManager.instrance.instanceId % 100 != 11)
                                {
                                    if (StoryManager.instanrce.m_openChapStoryGuide)
                                    {
                                        if (GameManager.instrance.instanceId == 101 || GameManager.instrance.instanceId == 102 || GameManager.instrance.instanceId == 103
                                            || GameManager.instrance.instanceId == 104 || GameManager.instrance.instanceId == 105 || GameManager.instrance.instanceId == 999998)
                                        {
                                            StoryManager.instanrce.CloseBattleGuideTip();
                                            StoryManager.instanrce.m_openChapStoryGuide = false;
                                        }
                                    }
                                    BattleOver();
                                }
                                else
                                {
                                    // Waves of a % 100 == 11 instance: wave 2 or later ends the
                                    // battle and reports it. Earlier waves save the player side
                                    // and set m_battleOver, so FixedUpdate loads the next wave.
                                    if (GameManager.instrance.EliteNum >= 2)
                                    {
                                        state = BattleState.Win;

                                        BattleControl.instrance.InitBattleOver();

                                        if (GameManager.instrance.disconnectNet)
                                        {
                                            GameManager.instrance.ShowReconnect(() =>
                                            {
                                                if (GuideManager.instance.m_OpenGuide)
                                                {
                                                    // With the guide open, the guide step is recorded
                                                    // first, and the battle end carries the key_step of
                                                    // guide entry 1 of the current path.
                                                    TcpSend.RequestRecordNoviceProcess(GuideManager.instance.pathIndex, GuideManager.instance.stepIndex, 0);

                                                    RecordNoviceProcess guideProcessInfo = new RecordNoviceProcess();
                                                    guideProcessInfo.pathIndex = GuideManager.instance.pathIndex;
                                                    guideProcessInfo.stepIndex = XMLManager.GetGuide(GuideManager.instance.pathIndex)[1].key_step;
                                                    guideProcessInfo.type = 0;
                                                    TcpSend.RequestBattleEnd(1, GameManager.instrance.instanceId, 0, guideProcessInfo);
                                                    guideProcessInfo = null;
                                                }
                                                else
                                                { TcpSend.RequestBattleEnd(1, GameManager.instrance.instanceId, 0); }

                                                // Watchdog: CheckBattleOver shows a tip if no
                                                // settlement screen is open 10 s after the retry.
                                                Invoke("CheckBattleOver", 10f);
                                            });
                                        }
                                        else
                                        {
                                            if (GuideManager.instance.m_OpenGuide)
                                            {
                                                TcpSend.RequestRecordNoviceProcess(GuideManager.instance.pathIndex, GuideManager.instance.stepIndex, 0);

                                                RecordNoviceProcess guideProcessInfo = new RecordNoviceProcess();
                                                guideProcessInfo.pathIndex = GuideManager.instance.pathIndex;
                                                guideProcessInfo.stepIndex = XMLManager.GetGuide(GuideManager.instance.pathIndex)[1].key_step;
                                                guideProcessInfo.type = 0;
                                                TcpSend.RequestBattleEnd(1, GameManager.instrance.instanceId, 0, guideProcessInfo);
                                                guideProcessInfo = null;
                                            }
                                            else
                                            { TcpSend.RequestBattleEnd(1, GameManager.instrance.instanceId, 0); }
                                        }
                                        // The saved wave time is zeroed once the final wave is
                                        // settled.
                                        StatusManager.EliteInfo.gTime = 0;

                                    }
                                    else
                                    {
                                        m_battleOver = true;

                                        // CameraControl.currCameraHero must be set when a wave is
                                        // cleared, since its controller is stored for FixedUpdate.
                                        m_camCurController = CameraControl.currCameraHero.GetComponent<Controller>();
                                        StatusManager.RecordEliteBattleAttr();
                                    }

                                }

                               
                            }

                        }
                        else if (heros.Count > 0 && bossDeath && GameManager.instrance.instanceId != 999999)
                        {
                            // Union boss or abyss boss killed on a normal map: control closes,
                            // navigation stops and models go idle (abyss enemies die instead),
                            // then BattleOver settles the battle.
                            if (GameManager.instrance.unionBossId != 0 || GameManager.instrance.abyssMonsterId != 0)
                            {
                                int movelen = heros.Count;
                                SetControlle(false);
                                for (int i = 0; i < movelen; ++i)
                                {
                                    Controller heroController = heros[i].GetComponent<Controller>();
                                    if (heroController.nav.enabled)
                                    {
                                        heroController.isNav = false;
                                        heroController.nav.Stop();
                                    }
                                    heroController.DoAction(RState.idle);
                                    heroController = null;
                                }

                                movelen = enemys.Count;
                                for (int i = 0; i < movelen; ++i)
                                {
                                    Controller heroController = enemys[i].GetComponent<Controller>();

                                    if (heroController.nav.enabled)
                                    {
                                        heroController.isNav = false;
                                        heroController.nav.Stop();
                                    }
                                    if (GameManager.instrance.abyssMonsterId != 0)
                                    {
                                        heroController.DoAction(RState.death);
                                    }
                                    else
                                    {
                                        heroController.DoAction(RState.idle);
                                    }
                                    heroController = null;
                                }
                                BattleOver();
                            }
                        }

                       
                    }
                    else if (GameManager.instrance.BattleMapType == MapType.Quartet)
                    {
                        // Quartet: a win only when the last challenge wave is cleared.
                        if (heros.Count > 0 && enemys.Count == 0 && cur_challenges_index >= m_instance_monster_Temp.challenges_num - 1)
                        {
                            if (StoryManager.instanrce.m_openChapStoryGuide)
                            {
                                if (GameManager.instrance.instanceId == 103)
                                {
                                    StoryManager.instanrce.CloseBattleGuideTip();
                                    StoryManager.instanrce.m_openChapStoryGuide = false;
                                }
                            }
                            BattleOver();
                        }
                    }
                    else if (GameManager.instrance.BattleMapType == MapType.Camp)
                    {
                        // Camp: a win when the enemies are gone or the barracks fell. Otherwise
                        // campCanBattle turns true once every remaining enemy has move speed 0.
                        if (heros.Count > 0 && (enemys.Count == 0 || campDeath))
                        {
                            if (StoryManager.instanrce.m_openChapStoryGuide)
                            {
                                if (GameManager.instrance.instanceId == 101 || GameManager.instrance.instanceId == 102)
                                {
                                    StoryManager.instanrce.CloseBattleGuideTip();
                                    StoryManager.instanrce.m_openChapStoryGuide = false;
                                }
                            }
                            BattleOver();
                        }
                        else
                        {
                            if (!campCanBattle)
                            {
                                bool _flag = false;
                                for (int i = 0; i < enemys.Count; i++)
                                {
                                    if (enemys[i].GetComponent<Controller>().status.statusCal.moveSpeed != 0)
                                    {
                                        _flag = true;
                                        break;
                                    }
                                }
                                campCanBattle = !_flag;
                            }
                        }
                    }
                    else if (GameManager.instrance.BattleMapType == MapType.Maze)
                    {
                        // Maze: clearing a pass with mazeNext set advances mazePassIndex, moves
                        // the camera target and removes the player's walls. Reaching pass 3 ends
                        // the battle as a win.
                        if (heros.Count > 0 && enemys.Count == 0)
                        {
                            if (mazeNext)
                            {
                                mazePassIndex += 1;
                                mazeNext = false;
                                if (mazePassIndex == 1)
                                {
                                    CameraControl.lookAtShift = CameraControl.lookAtShiftBoss;
                                }
                                else
                                {
                                    CameraControl.lookAtShift = CameraControl.lookAtShiftOri;
                                }
                                if (null != CameraControl.instrance)
                                {
                                    CameraControl.instrance.smoothTime = 15;
                                    CameraControl.instrance.changeTarget = true;
                                }
                               
                                for (int i = 0; i < myWallModels.Count; i++)
                                {
                                    PoolManager.instrance.RecycleResource(myWallModels[i],false);
                                }
                                myWallModels.Clear();
                            }

                            if (mazePassIndex == 3)
                            {
                                state = BattleState.Win;
                                BattleOver();
                            }
                        }
                    }

                    // Defeat check for every non-team PVE map, run after the map branch in the
                    // same call.
                    if (heros.Count == 0 || gameTime <= 0)
                    {
                        Debugger.Log("失败", "#F0F0F0");
                        state = BattleState.Lose;
                        RecyclingBattle();
                        BattleControl.instrance.InitBattleOver();
                        if (GameManager.instrance.disconnectNet)
                        {
                            // While disconnected, the result is sent from the reconnect callback
                            // and followed by the 10 s watchdog.
                            GameManager.instrance.ShowReconnect(
                                () =>
                                {
                                    if (GameManager.instrance.abyssMonsterId != 0)
                                    {
                                        Debug.Log("深渊探险失败，发送结果！");
                                        Status bosss = GameManager.instrance.abyssModel.GetComponent<Status>();
                                        // Abyss reports the damage dealt as a string:
                                        // abyssMonsterHp minus the boss's remaining life.
                                        TcpSend.ReqExploreBattleEnd(GameManager.instrance.abyssChallengeId, (GameManager.instrance.abyssMonsterHp - bosss.statusCal.life).ToString(), GameManager.uInfo.sysCurrentTime);
                                    }
                                    else if (GameManager.instrance.unionBossLv == 0)
                                    { TcpSend.RequestBattleEnd(0, GameManager.instrance.instanceId, 0); }
                                    else
                                    {
                                        // Union boss damage is its starting hp minus the life of
                                        // the first Boss-layer EnemyTeammates model.
                                        // unionBossCutHp keeps its last value when no such model
                                        // remains.
                                        for (int i = enemys.Count, j = 0; j < i; j++)
                                        {
                                            if (enemys[j].GetComponent<Controller>().ai.type == AIType.EnemyTeammates && enemys[j].layer == LayerMask.NameToLayer("Boss"))
                                            {
                                                GameManager.instrance.unionBossCutHp = GameManager.instrance.unionBossHp - enemys[j].GetComponent<Controller>().status.statusCal.life;
                                                break;
                                            }
                                        }
                                        TcpSend.ReqGangBattleEnd(GameManager.instrance.unionBossId, GameManager.instrance.unionBossCutHp);
                                    }
                                    Invoke("CheckBattleOver", 10f);
                                });
                        }
                        else
                        {
                            if (GameManager.instrance.unionBossLv == 0)
                            {
                                state = BattleState.Lose;
                                BattleControl.instrance.InitBattleOver();
                                if (GameManager.instrance.abyssMonsterId == 0)
                                {
                                    TcpSend.RequestBattleEnd(0, GameManager.instrance.instanceId, 0);
                                }
                                else
                                {
                                    Debug.Log("深渊探险失败，发送结果！");
                                    Status bosss = GameManager.instrance.abyssModel.GetComponent<Status>();
                                    TcpSend.ReqExploreBattleEnd(GameManager.instrance.abyssChallengeId, (GameManager.instrance.abyssMonsterHp - bosss.statusCal.life).ToString(), GameManager.uInfo.sysCurrentTime);
                                }
                            }
                            else
                            {
                                for (int i = enemys.Count, j = 0; j < i; j++)
                                {
                                    if (enemys[j].GetComponent<Controller>().ai.type == AIType.EnemyTeammates && enemys[j].layer == LayerMask.NameToLayer("Boss"))
                                    {
                                        GameManager.instrance.unionBossCutHp = GameManager.instrance.unionBossHp - enemys[j].GetComponent<Controller>().status.statusCal.life;
                                        break;
                                    }
                                }
                                BattleControl.instrance.InitBattleOver();
                                TcpSend.ReqGangBattleEnd(GameManager.instrance.unionBossId, GameManager.instrance.unionBossCutHp);
                            }
                        }
                        // After sending, abyss battles show AbyssBossOver and plain instances
                        // DoOver; union boss battles show neither.
                        if (GameManager.instrance.abyssMonsterId != 0)
                        {
                            BattleControl.instrance.AbyssBossOver(0, 0);
                        }
                        else if (GameManager.instrance.unionBossLv == 0)
                        {
                            BattleControl.instrance.DoOver();
                        }
                    }
                }
            }
        }
        else if (GameManager.instrance.TypeRealTimeBattle())
        {
            // Real-time battle: ends once on a finishing result. The state follows the result
            // code, and the result panel appears after PlayWinAnim.
            if (state == BattleState.During)
            {
                // Results 0 and 1 end the battle only when a side is empty; results 3 to 6 end it
                // at once.
                if (((enemys.Count == 0 || heros.Count == 0) && (LadderResult.result == 0 || LadderResult.result == 1)) || (LadderResult.result == 3 || LadderResult.result == 4 || LadderResult.result == 5 || LadderResult.result == 6))
                {
                    if (null == LadderResultObj)
                    {
                        CancelControllerDelegate();

                        // Codes 0, 3 and 5 are losses; every other finishing code is a win.
                        state = ((LadderResult.result ==0 || LadderResult.result == 3 || LadderResult.result == 5) ? BattleState.Lose : BattleState.Win);
                        StartCoroutine(PlayWinAnim(() =>
                        {
                            // instanceType 0 shows the ladder panel with reputation and points;
                            // other types show the tour panel with the winner and award.
                            if (LadderResult.instanceType == 0)
                            {
                                LadderResultObj = PoolManager.instrance.GetResource("UI_LadderResult", HUDParent);
                                LadderResultObj.GetComponent<LadderResultPanel>().SetLadderResult(LadderResult.result, LadderResult.addReputation, LadderResult.addIntegral);
                            }
                            else
                            {
                                MyBattleTool.ClearAllGameDelegate();
                                LadderResultObj = PoolManager.instrance.GetResource("UI_ArenaTourResult", HUDParent);
                                LadderResultObj.GetComponent<ArenaTourResult>().SetLResult(LadderResult.result, LadderResult.winPlayerId, LadderResult.awardId);
                            }
                        }));

                        RecyclingBattle();
                        if (null != outSide_Choose_Obj)
                        {
                            PoolManager.instrance.RecycleResource(outSide_Choose_Obj, false);
                        }
                        if (null != soliderFool_Obj)
                        {
                            PoolManager.instrance.RecycleResource(soliderFool_Obj, false);
                        }
                        if (null != solider_Obj)
                        {
                            PoolManager.instrance.RecycleResource(solider_Obj, false);
                        }
                    }
                }
            }
        }
        else if (GameManager.instrance.TypePVP())
        {

            // Arena: a win when the enemies are gone, a loss when the heroes are gone or time is
            // up. Both send the selected hero index.
            if (state == BattleState.During)
            {
                if (heros.Count > 0 && enemys.Count == 0)
                {
                    Debugger.Log("胜利", "#F0F0F0");
                    CancelControllerDelegate();
                    state = BattleState.Win;
                    BattleControl.instrance.InitBattleOver();
                    if (GameManager.instrance.disconnectNet)
                    {
                        GameManager.instrance.ShowReconnect(() => { TcpSend.ReqArenaResult(ArenaView.selectHeroIndex, 1, 0); });
                    }
                    else
                    {
                        TcpSend.ReqArenaResult(ArenaView.selectHeroIndex, 1, 0);
                    }
                }

                if (heros.Count == 0 || gameTime <= 0)
                {
                    Debugger.Log("失败", "#F0F0F0");
                    CancelControllerDelegate();
                    state = BattleState.Lose;
                    RecyclingBattle();
                    BattleControl.instrance.InitBattleOver();
                    BattleControl.instrance.PVPOver();
                    if (GameManager.instrance.disconnectNet)
                    {
                        GameManager.instrance.ShowReconnect(() => { TcpSend.ReqArenaResult(ArenaView.selectHeroIndex, 0, 0); });
                    }
                    else
                    {

                        TcpSend.ReqArenaResult(ArenaView.selectHeroIndex, 0, 0);
                    }
                }
            }
        }
        else if (GameManager.instrance.TypeCopter())
        {
            // Copter: a loss on no heroes, a time-out, or a hero death under condition 2.
            // Condition 1 wins when all enemies die with a hero alive, and condition 2 when enemys
            // is empty.
            if (state == BattleState.During)
            {
                if (heros.Count == 0 || gameTime <= 0|| (GameManager.instrance.copterInfo.condition == 2 && heroDead))
                {
                    Debugger.Log("失败", "#F0F0F0");
                    state = BattleState.Lose;
                    RecyclingBattle();
                    BattleControl.instrance.InitBattleOver();
                    BattleControl.instrance.CopterOver();
                    TcpSend.ReqSettleCopter(2);
                }

                switch (GameManager.instrance.copterInfo.condition)
                {
                    case 1://杀光怪物
                        if (heros.Count > 0 && enemys.Count == 0)
                        {
                            SendResult(0,0);
                        }
                        break;
                    case 2://杀掉大boss
                        if (enemys.Count == 0)
                        {
                            SendResult(0,0);
                        }
                        break;
                }
            }
        }
        else if (GameManager.instrance.TypeMineCapture())
        {
            // Mine capture: the result carries the mine key and the winner's player id, which is
            // the player's own id on a win and the loot target's on a loss.
            if (state == BattleState.During)
            {
                if (heros.Count > 0 && enemys.Count == 0)
                {
                    Debugger.Log("胜利", "#F0F0F0");
                    CancelControllerDelegate();
                    state = BattleState.Win;
                    BattleControl.instrance.InitBattleOver();
                    TcpSend.ReqMineCaptureResult(GameManager.instrance.lootMineMess.mineKey, GameManager.uInfo.playerId);
                    BattleControl.instrance.LootMineOver();
                }
                else if (heros.Count == 0 || gameTime <= 0)
                {
                    Debugger.Log("失败", "#F0F0F0");
                    CancelControllerDelegate();
                    state = BattleState.Lose;
                    RecyclingBattle();
                    BattleControl.instrance.InitBattleOver();
                    TcpSend.ReqMineCaptureResult(GameManager.instrance.lootMineMess.mineKey, GameManager.instrance.lootMineMess.playerId);
                    BattleControl.instrance.LootMineOver();
                }
            }
        }
        else if (GameManager.instrance.TypeMineCapturePVE())
        {
            if (state == BattleState.During)
            {
                if (heros.Count > 0 && enemys.Count == 0)
                {
                    Debugger.Log("胜利", "#F0F0F0");
                    CancelControllerDelegate();
                    state = BattleState.Win;
                    BattleControl.instrance.InitBattleOver();
                    // Mine PVE instance 103 reports key "1"; others report the loot target's key.
                    // Both report player id 0.
                    if (GameManager.instrance.instanceId == 103)
                    {
                        TcpSend.ReqMineCaptureResult("1", 0);
                    }
                    else
                    {
                        TcpSend.ReqMineCaptureResult(GameManager.instrance.lootMineMess.mineKey, 0);
                    }

                    BattleControl.instrance.LootMineOver();
                }
                else if (heros.Count == 0 || gameTime <= 0)
                {
                    Debugger.Log("失败", "#F0F0F0");
                    CancelControllerDelegate();
                    state = BattleState.Lose;
                    RecyclingBattle();
                    BattleControl.instrance.InitBattleOver();
                    BattleControl.instrance.LootMineOver();

                    // Loss panel of mine PVE, with empty texts and mode 1.
                    GameObject feff = PoolManager.instrance.GetResource("UI_MinePVEResultPanel", GuideManager.instance.transform, LayerMask.NameToLayer("BlurTip"));
                    feff.GetComponent<MineResultPanel>().Init(string.Empty, string.Empty, 1);
                }
            }
        }
        else if (GameManager.instrance.TypeRelicWar())
        {
            if (state == BattleState.During)
            {
                // Relic war: a win when the boss died with heroes left, sending relicwarBossHp as
                // it stands.
                if (heros.Count > 0 && bossDeath)
                {
                    Debugger.Log("胜利", "#F0F0F0");
                    CancelControllerDelegate();
                    state = BattleState.Win;
                    BattleControl.instrance.InitBattleOver();
                    if (GameManager.instrance.disconnectNet)
                    {
                        GameManager.instrance.ShowReconnect(() => { TcpSend.ReqRelicwarBattleEnd(GameManager.instrance.instanceId, GameManager.instrance.relicwarType, GameManager.instrance.relicwarBossHp); });
                    }
                    else
                    {
                        TcpSend.ReqRelicwarBattleEnd(GameManager.instrance.instanceId, GameManager.instrance.relicwarType, GameManager.instrance.relicwarBossHp);
                    }
                    return;
                }

                if (heros.Count == 0 || gameTime <= 0)
                {
                    Debugger.Log("失败", "#F0F0F0");
                    CancelControllerDelegate();
                    state = BattleState.Lose;
                    RecyclingBattle();
                    BattleControl.instrance.InitBattleOver();
                    // On a loss, relicwarBossHp becomes its starting value minus the Boss-layer
                    // model's remaining life, floored at 0. With no Boss-layer model left in
                    // enemys, it becomes 0.
                    int enemeyLen = enemys.Count;
                    bool bossIsDeath = false;
                    for (int i = 0; i < enemeyLen; i++)
                    {
                        if (enemys[i].layer == LayerMask.NameToLayer("Boss"))
                        {
                            GameManager.instrance.relicwarBossHp = GameManager.instrance.relicwarBossHp - enemys[i].GetComponent<Controller>().status.statusCal.life;
                            if (GameManager.instrance.relicwarBossHp < 0)
                            {
                                GameManager.instrance.relicwarBossHp = 0;
                            }
                            bossIsDeath = true;
                            break;
                        }
                    }
                    if (!bossIsDeath)
                    {
                        GameManager.instrance.relicwarBossHp = 0;
                    }
                    if (GameManager.instrance.disconnectNet)
                    {
                        GameManager.instrance.ShowReconnect(() => { TcpSend.ReqRelicwarBattleEnd(GameManager.instrance.instanceId, GameManager.instrance.relicwarType, GameManager.instrance.relicwarBossHp); });
                    }
                    else
                    {
                        TcpSend.ReqRelicwarBattleEnd(GameManager.instrance.instanceId, GameManager.instrance.relicwarType, GameManager.instrance.relicwarBossHp);
                    }
                }
            }
        }
        else if (GameManager.instrance.TypeRelicWarPVP())
        {
            if (state == BattleState.During)
            {
                // Relic war PVP sends 1 on a win and 0 on a loss as the third argument, without
                // InitBattleOver.
                if (heros.Count > 0 && enemys.Count == 0)
                {
                    Debugger.Log("胜利", "#F0F0F0");
                    CancelControllerDelegate();
                    state = BattleState.Win;
                    if (GameManager.instrance.disconnectNet)
                    {
                        GameManager.instrance.ShowReconnect(() => { TcpSend.ReqRelicwarBattleEnd(GameManager.instrance.instanceId, GameManager.instrance.relicwarType, 1); });
                    }
                    else
                    {
                        TcpSend.ReqRelicwarBattleEnd(GameManager.instrance.instanceId, GameManager.instrance.relicwarType, 1);
                    }
                }
                else if (heros.Count == 0 || gameTime <= 0)
                {
                    Debugger.Log("失败", "#F0F0F0");
                    CancelControllerDelegate();
                    state = BattleState.Lose;
                    RecyclingBattle();
                    if (GameManager.instrance.disconnectNet)
                    {
                        GameManager.instrance.ShowReconnect(() => { TcpSend.ReqRelicwarBattleEnd(GameManager.instrance.instanceId, GameManager.instrance.relicwarType, 0); });
                    }
                    else
                    {
                        TcpSend.ReqRelicwarBattleEnd(GameManager.instrance.instanceId, GameManager.instrance.relicwarType, 0);
                    }
                }
            }
        }
        else if (GameManager.instrance.TypeNewLadder())
        {
            if (state == BattleState.During)
            {
                // New ladder: result 1 or 0 is settled with m_newladderBattleInfo.
                if (heros.Count > 0 && enemys.Count == 0)
                {
                    Debugger.Log("新天梯胜利", "#F0F0F0");
                    CancelControllerDelegate();
                    state = BattleState.Win;
                    BattleControl.instrance.InitBattleOver();
                    if (GameManager.instrance.disconnectNet)
                    {
                        GameManager.instrance.ShowReconnect(() => { TcpSend.ReqSettleBattleMsg(GameManager.m_newladderBattleInfo, 1, 0, 0); });
                    }
                    else
                    {
                        TcpSend.ReqSettleBattleMsg(GameManager.m_newladderBattleInfo, 1, 0, 0);
                    }
                }

                if (heros.Count == 0 || gameTime <= 0)
                {
                    Debugger.Log("新天梯失败", "#F0F0F0");
                    CancelControllerDelegate();
                    state = BattleState.Lose;
                    RecyclingBattle();
                    BattleControl.instrance.InitBattleOver();
                    if (GameManager.instrance.disconnectNet)
                    {
                        GameManager.instrance.ShowReconnect(() => { TcpSend.ReqSettleBattleMsg(GameManager.m_newladderBattleInfo, 0, 0, 0); });
                    }
                    else
                    {
                        TcpSend.ReqSettleBattleMsg(GameManager.m_newladderBattleInfo, 0, 0, 0);
                    }
                }
            }
        }
    }


    /// <summary>
    /// Recycles the deployment UI objects and stops the story battle.
    /// </summary>
    void InitGuideCopy()
    {
        RecycleHeadIconArea();
        StoryManager.instanrce.StopBattle();
    }

    /// <summary>
    /// Re-sends the outcome after reconnecting, judged from the list counts or the state; it
    /// changes no state.
    /// </summary>
    public void DoConnectCheckOver()
    {
        if (GameManager.instrance.TeamMonsterId != 0)
        {
            if (heros.Count > 0 && enemys.Count == 0)
            {
                Debugger.Log("胜利", "#F0F0F0");
                TcpSend.ReqTeamSettle(1, 0);
            }
            else if (heros.Count == 0 || gameTime <= 0)
            {
                Debugger.Log("失败", "#F0F0F0");
                TcpSend.ReqTeamSettle(0, 0);
            }
        }
        else if (GameManager.instrance.TypePVE())
        {
            if (state == BattleState.Win)
            {
                PveCheckOver();
            }
        }
        else if (GameManager.instrance.TypeRelicWar())
        {
            if (heros.Count > 0 && enemys.Count == 0)
            {
                Debugger.Log("胜利", "#F0F0F0");
                TcpSend.ReqRelicwarBattleEnd(GameManager.instrance.instanceId, GameManager.instrance.relicwarType, 1);
            }
            else if (heros.Count == 0 || gameTime <= 0)
            {
                Debugger.Log("失败", "#F0F0F0");
                TcpSend.ReqRelicwarBattleEnd(GameManager.instrance.instanceId, GameManager.instrance.relicwarType, 0);
            }
        }
        else if (GameManager.instrance.TypeMineCapturePVE())
        {
            if (heros.Count > 0 && enemys.Count == 0)
            {
                Debugger.Log("胜利", "#F0F0F0");
                TcpSend.ReqMineCaptureResult(GameManager.instrance.lootMineMess.mineKey, 0);
            }
            else if (heros.Count == 0 || gameTime <= 0)
            {
                Debugger.Log("失败", "#F0F0F0");
            }
        }
        else if (GameManager.instrance.TypePVP())
        {
            if (heros.Count > 0 && enemys.Count == 0)
            {
                TcpSend.ReqArenaResult(ArenaView.selectHeroIndex, 1, 0);
            }

            if (heros.Count == 0 || gameTime <= 0)
            {
                TcpSend.ReqArenaResult(ArenaView.selectHeroIndex, 0, 0);
            }
        }
        else if (GameManager.instrance.TypeCopter())
        {
            if (state == BattleState.Lose)
            {
                TcpSend.ReqSettleCopter(2);
            }
            else if (state == BattleState.Win)
            {
                TcpSend.ReqSettleCopter(1);
            }
        }
        else if (GameManager.instrance.TypeNewLadder())
        {
            if (state == BattleState.Lose)
            {
                TcpSend.ReqRelicwarBattleEnd(GameManager.instrance.instanceId, GameManager.instrance.relicwarType, 0);
            }
            else if (state == BattleState.Win)
            {
                TcpSend.ReqRelicwarBattleEnd(GameManager.instrance.instanceId, GameManager.instrance.relicwarType, 1);
            }
        }
    }

    /// <summary>
    /// Settles a PVE win. Stars are 0 for union boss, abyss and % 100 == 11 instances, otherwise
    /// MapStarManager's rating. Instance 107 at state 1 on guide path 13 gets 3.
    /// </summary>
    public void PveCheckOver()
    {
        {
            Debugger.Log("胜利", "#F0F0F0");
            state = BattleState.Win;
            int star = 0;
            if (GameManager.instrance.unionBossLv == 0 && GameManager.instrance.abyssMonsterId == 0)
            {
                star = GameManager.instrance.instanceId % 100 == 11 ? 0 : MapStarManager.CheckInstanceStar(GameManager.instrance.instanceId);
            }

            if (GameManager.instrance.instanceId == 107 && mInstanceInfo != null && mInstanceInfo.state == 1 && GuideManager.instance.pathIndex == 13)
            {
                star = 3;
            }

            // disconnectNet is cleared right before the check, so the direct send path below is
            // the one taken.
            GameManager.instrance.disconnectNet = false;
            if (GameManager.instrance.disconnectNet)
            {
                GameManager.instrance.ShowReconnect(() =>
                {
                    if (GameManager.instrance.unionBossLv == 0)
                    {
                        if (GuideManager.instance.m_OpenGuide)
                        {
                            RecordNoviceProcess guideProcessInfo = new RecordNoviceProcess();
                            guideProcessInfo.pathIndex = GuideManager.instance.pathIndex;
                            guideProcessInfo.stepIndex = XMLManager.GetGuide(GuideManager.instance.pathIndex)[1].key_step;
                            guideProcessInfo.type = 0;
                            if (GameManager.instrance.abyssMonsterId == 0)
                            {
                                TcpSend.RequestBattleEnd(1, GameManager.instrance.instanceId, star, guideProcessInfo);
                            }
                            else
                            {
                                Debug.Log("深渊探险成功，发送结果！");
                                TcpSend.ReqExploreBattleEnd(GameManager.instrance.abyssChallengeId, GameManager.instrance.abyssMonsterHp.ToString(), GameManager.uInfo.sysCurrentTime);
                            }
                            guideProcessInfo = null;
                        }
                        else
                        {
                            if (GameManager.instrance.abyssMonsterId == 0)
                            {
                                TcpSend.RequestBattleEnd(1, GameManager.instrance.instanceId, star);
                            }
                            else
                            {
                                Debug.Log("深渊探险成功，发送结果！");
                                TcpSend.ReqExploreBattleEnd(GameManager.instrance.abyssChallengeId, GameManager.instrance.abyssMonsterHp.ToString(), GameManager.uInfo.sysCurrentTime);
                            }
                        }
                   }
                    else
                    {
                        GameManager.instrance.unionBossCutHp = GameManager.instrance.unionBossHp;
                        TcpSend.ReqGangBattleEnd(GameManager.instrance.unionBossId, GameManager.instrance.unionBossCutHp);
                    }
                    Invoke("CheckBattleOver", 10f);
                });
            }
            else
            {
                // Plain and abyss battles send the battle end, with guide progress while the guide
                // is open. Union boss battles send the full boss hp as damage.
                if (GameManager.instrance.unionBossLv == 0)
                {
                    if (GuideManager.instance.m_OpenGuide)
                    {
                        RecordNoviceProcess guideProcessInfo = new RecordNoviceProcess();
                        guideProcessInfo.pathIndex = GuideManager.instance.pathIndex;
                        guideProcessInfo.stepIndex = XMLManager.GetGuide(GuideManager.instance.pathIndex)[1].key_step;
                        guideProcessInfo.type = 0;
                        TcpSend.RequestBattleEnd(1, GameManager.instrance.instanceId, star, guideProcessInfo);
                        guideProcessInfo = null;
                    }
                    else
                    {
                        // Reached only without the guide: abyss battles report the full starting
                        // hp as damage.
                        if (GameManager.instrance.abyssMonsterId != 0)
                        {
                            Debug.Log("深渊探险成功，发送结果！");
                            TcpSend.ReqExploreBattleEnd(GameManager.instrance.abyssChallengeId, GameManager.instrance.abyssMonsterHp.ToString(), GameManager.uInfo.sysCurrentTime);
                        }
                        else
                        {

                            TcpSend.RequestBattleEnd(1, GameManager.instrance.instanceId, star);
                        }
                    }
                }
                else
                {
                    GameManager.instrance.unionBossCutHp = GameManager.instrance.unionBossHp;
                    TcpSend.ReqGangBattleEnd(GameManager.instrance.unionBossId, GameManager.instrance.unionBossCutHp);
                }
            }
        }
    }

    /// <summary>
    /// Fallback tip: shows a one-button tip when neither the settlement screen nor a tip is open.
    /// </summary>
    void CheckBattleOver()
    {
        if (null != BattleControl.instrance)
        {
            if (null == BattleControl.instrance.m_uiSettlement && null == GameManager.HeartBeatTip)
            {
                GameManager.HeartBeatTip = PoolManager.instrance.GetResource("UI_TipOneBtn", GuideManager.instance.transform, LayerMask.NameToLayer("BlurTip"));
            }
        }
    }

    /// <summary>
    /// Server-forced end, handled by WaitCheckOver.
    /// </summary>
    public void ForceOver(int quitType, int winPlayerId, int awardId)
    {
        StartCoroutine(WaitCheckOver(quitType, winPlayerId, awardId));
    }

    /// <summary>
    /// Real-time only: waits up to 7 seconds, checking once a second, for queued attacks to finish,
    /// then ends the battle if it is still During.
    /// </summary>
    IEnumerator WaitCheckOver(int quitType, int winPlayerId, int awardId)
    {
        if (GameManager.instrance.TypeRealTimeBattle())
        {
            float startTime = Time.time;

            while (Time.time - startTime < 7)
            {
                // Moving startTime back 7 seconds ends the loop at the next check; for example, an
                // empty queue at 2 s exits after the following 1 s wait. quitType 5 or 6 ends the
                // wait whatever the queue holds.
                if (AttackSteps.Count == 0 || quitType == 5 || quitType == 6)
                {
                    startTime -= 7;
                }
                yield return new WaitForSeconds(1);
            }

            if (state == BattleState.During)
            {
                CancelControllerDelegate();
                // -1 means no result was received; it counts as a loss.
                if (LadderResult.result == -1)
                {
                    state = BattleState.Lose;
                }
                else
                {
                    state = ((LadderResult.result == 0 || LadderResult.result == 3 || LadderResult.result == 5) ? BattleState.Lose : BattleState.Win);
                }
                
                StartCoroutine(PlayWinAnim(() =>
                {
                    if (LadderResult.instanceType == 0)
                    {
                        LadderResultObj = PoolManager.instrance.GetResource("UI_LadderResult", HUDParent);
                        LadderResultObj.GetComponent<LadderResultPanel>().SetLadderResult(LadderResult.result, LadderResult.addReputation, LadderResult.addIntegral);
                    }
                    else
                    {
                        LadderResultObj = PoolManager.instrance.GetResource("UI_ArenaTourResult", HUDParent);
                        // The tour panel takes the forced-end parameters rather than LadderResult.
                        LadderResultObj.GetComponent<ArenaTourResult>().SetLResult(quitType, winPlayerId, awardId);
                    }
                }));
                RecyclingBattle();
                if (null != outSide_Choose_Obj)
                {
                    PoolManager.instrance.RecycleResource(outSide_Choose_Obj, false);
                }
            }
        }
    }

    /// <summary>
    /// Marks a win and sends the mode's result: copter settle 1, the arena result for tId, or the
    /// PVE battle end with stars for tId. While disconnected, the send waits for the reconnect and
    /// then starts the 10 s watchdog.
    /// </summary>
    void SendResult(int result,int tId)
    {
        Debugger.Log("胜利", "#F0F0F0");
        state = BattleState.Win;
        System.Action mSendAct=null;
        // Other instance types leave mSendAct null, so only these three types may reach the call
        // below.
        switch (GameManager.instrance.instanceType)
        {
            case InstanceType.instance_corper:
                mSendAct = () => {  TcpSend.ReqSettleCopter(1); };
                break;
            case InstanceType.instance_pvp:
                mSendAct = () => { TcpSend.ReqArenaResult(tId, result, 0); };
                break;
            case InstanceType.instance_pve:
                int star = tId % 100 == 11 ? 0 : MapStarManager.CheckInstanceStar(tId);
                mSendAct = () =>{ TcpSend.RequestBattleEnd(result, tId, star); };
                break;
        }
        if (GameManager.instrance.disconnectNet)
        {
            GameManager.instrance.ShowReconnect(() => { mSendAct(); Invoke("CheckBattleOver", 10f); });
        }
        else
        {
            mSendAct();
        }
    }

    

    /// <summary>
    /// Corrects an idle model's position from a server sync. Only a model that is not running, not
    /// on NavMesh and not replaying a step moves. Coordinates are thousandths, and a gap under 0.25
    /// is ignored. Example: x 3500 is 3.5, and a model at 3.4 stays where it is.
    /// </summary>
    public void LadderControllerPosSync(int uid, float x, float z)
    {
        float Val = 0.25f;
        Controller battleObj = getBattleObj(enemys, uid);
        if (battleObj == null)
        {
            battleObj = getBattleObj(heros, uid);
        }
        if (battleObj == null || battleObj.state == RState.run || battleObj.nav.enabled || battleObj.Syncing)
        {
            return;
        }

        Vector3 newPos = Vector3.zero;
        if (battleObj != null)
        {
           newPos = new Vector3(x / 1000, battleObj.transform.position.y, z / 1000);
        }
        else
        {
            Debug.LogError(" receive an error object, UID == " + uid);
            return;
        }

        if (Vector3.Distance(newPos, battleObj.transform.position) >= Val)
        {
            battleObj.transform.position = newPos;
        }

        battleObj = null;
    }

    private GameObject selectedHero = null;
    /// <summary>
    /// Moves a model to a point or toward a target from a server command. The target is looked up
    /// in the opposite list, and a found target's position replaces the point. Coordinates here are
    /// used as given, without the division by 1000.
    /// </summary>
    public void LadderController(long uid, float x, float z, long aimId, int siteId)
    {
        Vector3 newPos = Vector3.zero;
        Controller battleObj = getBattleObj(enemys, uid);
        if (battleObj == null)
        {
            battleObj = getBattleObj(heros, uid);
        }

        if (battleObj == null)
        {
            Debug.LogWarning("Null " + uid + "  can not find !");
            return;
        }

        newPos = new Vector3(x, 0, z);
       
        if (aimId != 0)
        {
            Controller mTarObj = null;
            if (battleObj.transform.CompareTag("Enemy"))
            {
                mTarObj = getBattleObj(heros,aimId);
            }
            else
            {
                mTarObj = getBattleObj(enemys, aimId);
            }

            if (null != mTarObj)
            {
                battleObj.target = mTarObj.gameObject;
            }
            else
            {
                battleObj.target = null;
            }
        }
        else
        {
            battleObj.target = null;
            Debug.Log("target is null");
        }
        // Clears attack state before the new move.
        battleObj.isAttack = false;
        battleObj.ResetMPoint();

        if (aimId != 0 && null != battleObj.target)
        {
            newPos = battleObj.target.transform.position;
        }
        Debug.Log("targe  " + newPos + "    " + aimId);
        battleObj.MoveFixedPoint(newPos);
        battleObj = null;
    }

    /// <summary>
    /// Pulls a model back to a point: stops any attack animation, drops its target and obstacle,
    /// and moves it.
    /// </summary>
    public void LadderBackMove(long uid, float x, float z, long aimId, int siteId)
    {
        Vector3 newPos = Vector3.zero;
        Controller battleObj = getBattleObj(enemys, uid);
        if (battleObj == null)
        {
            battleObj = getBattleObj(heros, uid);
        }
        // A uid that matches no model in enemys or heros is ignored.
        if (battleObj == null)
        {
            return;
        }
        battleObj.LadderMoveBack();

        newPos = new Vector3(x, 0, z);
        battleObj.target = null;
        if (battleObj.state != RState.idle && battleObj.state != RState.run)
        {
            battleObj.animationControl.mAnimation.Stop();
        }

        if (battleObj.state != RState.idle && battleObj.state != RState.run)
        { battleObj.animationControl.AnimationPlayOver(); }

        battleObj.SetNavMeshObstacle(false, Vector3.zero);
        battleObj.MoveFixedPoint(newPos);
        battleObj = null;
    }

    /// <summary>
    /// Finds the model hit first by an attack message and records the hits on the attacker. The
    /// target is the list model whose uid equals defList[0].defId. Hits are saved by position, one
    /// per list model while defList has entries, so five models and two defs save two hits.
    /// </summary>
    public GameObject FindSyncTarget(GameObject att, List<GameObject> list, SyncAttack attMsg)
    {
        GameObject target = null;
        att.GetComponent<Controller>().ladderHurtList.Clear();
        for (int i = 0, m = list.Count; i < m; i++)
        {
            Controller defense = list[i].GetComponent<Controller>();
            if (attMsg.defList.Count > 0 && defense.status.statusCal.uId == attMsg.defList[0].defId)
            {
                target = defense.gameObject;
            }
            if (i < attMsg.defList.Count)
            {
                att.GetComponent<Controller>().SaveLadderHiter(attMsg.defList[i].defId, attMsg.defList[i]);
            }

            defense = null;
        }
        return target;
    }

    /// <summary>
    /// Replays an attack message on the matching attacker. Types 3 and 4 map to attack2 and
    /// attack3, and everything else to attack1. With a target, or a skill that needs none, the
    /// attacker faces, moves to the reported point (thousandths) and plays; otherwise the queued
    /// step is dropped so the next one can run.
    /// </summary>
    public void FindSyncAttacker(List<GameObject> list, SyncAttack attMsg, GameObject target)
    {
        for (int i = 0, m = list.Count; i < m; i++)
        {
            Controller attacker = list[i].GetComponent<Controller>();
            RState skillIndex = RState.attack1;
            if (attMsg.type == 2)
            {
                skillIndex = RState.attack1;
            }
            else if (attMsg.type == 3)
            {
                skillIndex = RState.attack2;
            }
            else if (attMsg.type == 4)
            {
                skillIndex = RState.attack3;
            }
            ActiveSkill mSkill = attacker.skill.GetSkillInfo(skillIndex);
            if (attacker.status.statusCal.uId == attMsg.atcId)
            {
                attacker.status.statusCal.life = attMsg.atcHp;
                // The obstacle is switched on so other agents path around the attacker while it
                // plays.
                attacker.SetNavMeshObstacle(true, Vector3.zero);
                if (null != target || !mSkill.needTarget)
                {

                    // A shapeshifted model drops its shape before a skill of attack2 or higher.
                    if (attacker.status.statusCal.isShapeshifting && skillIndex >= RState.attack2)
                    {
                        attacker.status.SetStatusCal(AttackAttributeType.shapeshifting, 0f, AddType.otherSelf);
                    }

                    if (null != target)
                    {
                        if (target != attacker.gameObject)
                        {
                            attacker.transform.LookAt(target.transform);
                            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, transform.eulerAngles.z);
                        }
                        attacker.target = target;
                    }                    

                    // The first basic attack marks the side as in battle, which lets its automatic
                    // skills pass CanCast.
                    if (!attacker.isFirstAttack && skillIndex== RState.attack1)
                    {
                        attacker.isFirstAttack = true;
                        RecordEnterBattle(attacker.transform.CompareTag("Player"));
                    }

                    // A model being knocked back keeps its position once; the flag is cleared
                    // instead.
                    if (!attacker.isHitBack)
                    {
                        attacker.transform.position = new Vector3(attMsg.atcX / 1000, attacker.transform.position.y, attMsg.atcY / 1000);
                    }
                    else
                    {
                        attacker.isHitBack = false;
                    }
                    attacker.skillId = attMsg.skillId;
                    attacker.SetAllowAttackDistance(skillIndex);
                    attacker.PlayAnima(skillIndex);
                }
                else
                {
                    if (AttackSteps.ContainsKey(attMsg.atcId) && AttackSteps[attMsg.atcId].Count > 0)
                    {
                        attacker.Syncing = false;
                        AttackSteps[attMsg.atcId].RemoveAt(0);//移除相应的第一步
                        SyncSteps[attMsg.atcId].RemoveAt(0);
                    }
                }
                break;
            }
            attacker = null;
            mSkill = null;
        }
    }

    /// <summary>
    /// Applies a lasting buff from an attack message to each named defender in list, then drops the
    /// attacker's queued step.
    /// </summary>
    public void FindBuffSyncAttack(List<GameObject> list, SyncAttack attMsg, Controller attacker)
    {
        for (int i = 0, m = attMsg.defList.Count; i < m; i++)
        {
            for (int j = 0, mm = list.Count; j < mm; j++)
            {
                Controller defender = list[j].GetComponent<Controller>();
                if (defender.status.statusCal.uId == attMsg.defList[i].defId)
                {
                    defender.GetSkillContinueBuff(attacker, attMsg.defList[i], AttackDescript.none);
                    break;
                }
                defender = null;
            }
        }
        if (AttackSteps.ContainsKey(attMsg.atcId) && AttackSteps[attMsg.atcId].Count > 0)
        {
            AttackSteps[attMsg.atcId].RemoveAt(0);
            SyncSteps[attMsg.atcId].RemoveAt(0);
        }
    }

    /// <summary>
    /// Drops self's first queued step when the message belongs to it and a step is queued, and
    /// resets its skills and send flag.
    /// </summary>
    public void MissTarget(Controller self ,SyncAttack attMsg)
    {
        if (self.status.statusCal.uId == attMsg.atcId && AttackSteps.ContainsKey(attMsg.atcId) && AttackSteps[attMsg.atcId].Count > 0)
        {
            self.Syncing = false;
            AttackSteps[attMsg.atcId].RemoveAt(0);//移除相应的第一步
            SyncSteps[attMsg.atcId].RemoveAt(0);
            self.ResetAllSkill();
            self.m_sendSync = false;
            Debug.Log("this.gameName  remove action");
        }
    }
    /// <summary>
    /// Same as FindSyncAttacker without the obstacle, shapeshift, first-attack and knock-back
    /// handling, so the attacker is moved to the reported point every time it plays.
    /// </summary>
    public void SyncReplication(List<GameObject> list, SyncAttack attMsg, GameObject target)
    {

        for (int i = 0, m = list.Count; i < m; i++)
        {
            Controller attacker = list[i].GetComponent<Controller>();
            RState skillIndex = RState.attack1;
            if (attMsg.type == 2)
            {
                skillIndex = RState.attack1;
            }
            else if (attMsg.type == 3)
            {
                skillIndex = RState.attack2;
            }
            else if (attMsg.type == 4)
            {
                skillIndex = RState.attack3;
            }

            ActiveSkill mSkill = attacker.skill.GetSkillInfo(skillIndex);
            if (attacker.status.statusCal.uId == attMsg.atcId)
            {
                attacker.status.statusCal.life = attMsg.atcHp;
                if (null != target || !mSkill.needTarget)
                {
                    if (null != target)
                    {
                        if (target != attacker.gameObject)
                        {
                            attacker.transform.LookAt(target.transform);
                            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, transform.eulerAngles.z);
                        }
                        attacker.target = target;
                    }

                    attacker.transform.position = new Vector3(attMsg.atcX / 1000, attacker.transform.position.y, attMsg.atcY / 1000);
                    attacker.skillId = attMsg.skillId;
                    attacker.SetAllowAttackDistance(skillIndex);
                    attacker.PlayAnima(skillIndex);

                    if (skillIndex >= RState.attack2)
                    {
                        Debug.LogWarning((target == null ? string.Empty : target.name + "  play " + skillIndex + "  id " + attMsg.atcId));
                    }
                }
                else
                {
                    if (AttackSteps.ContainsKey(attMsg.atcId) && AttackSteps[attMsg.atcId].Count > 0)
                    {
                        attacker.Syncing = false;
                        AttackSteps[attMsg.atcId].RemoveAt(0);//移除相应的第一步
                        SyncSteps[attMsg.atcId].RemoveAt(0);
                    }
                }
                break;
            }
            attacker = null;
            mSkill = null;
        }
    }


    /// <summary>
    /// A new marker spawns at target only when effObj is null after HideTip.
    /// </summary>
    public void CreateTargetFx(Transform target, string effName)
    {
        GameManager.instrance.HideTip(ref effObj);
        if (null == effObj)
        {
            effObj = PoolManager.instrance.GetResource(effName, target, 0);
            effObj.transform.position = target.localPosition;
        }
    }


    /// <summary>
    /// End sequence: a real-time battle with result 4 shows text 6000 for one second. Then HP bars
    /// and effects are released, the camera plays its end animation, and action runs one second
    /// later.
    /// </summary>
    public IEnumerator PlayWinAnim(Action action)
    {
        if (GameManager.instrance.TypeRealTimeBattle())
        {
            if (LadderResult.result == 4)
            {
                BattleControl.instrance.CreateFlyTextInBattle(XMLManager.GetContentDSTplt(6000));
                yield return new WaitForSeconds(1);
            }
        }
        CleanUpSelf();

        CameraControl.instrance.PlayEndAnim();
        yield return new WaitForSeconds(1);
        action.Invoke();
    }

    /// <summary>
    /// Empties both queues of uid but keeps the dictionary entries.
    /// </summary>
    public void ClearControllerStep(long uid)
    {
        if (AttackSteps.ContainsKey(uid))
        {
            AttackSteps[uid].Clear();
        }
        if (SyncSteps.ContainsKey(uid))
        {
            SyncSteps[uid].Clear();
        }
    }

    /// <summary>
    /// Linear search by uid; returns the first match or null.
    /// </summary>
    public Controller getBattleObj(List<GameObject> list, long uid)
    {
        int len = list.Count;
        Controller tempObj = null;
        for (int j = 0; j < len; j++)
        {
            tempObj = list[j].GetComponent<Controller>();
            if (null != tempObj && tempObj.status.statusCal.uId == uid)
            {
                return tempObj;
            }
        }
        return null;
    }

    /// <summary>
    /// Opponent arena cast at the camera hero's position, at most once a second. In BothPvpMine
    /// battles it waits for the opponent's first attack. GetAutoSkillIndex(1) picks the skill and
    /// must find one, since its result is used as an index.
    /// </summary>
    private void ArenaAutoCastOtcSkill()
    {
        if (GameManager.ladderOtcSkillList.Count == 0)
        {
            return;
        }
        if (state != BattleState.During)
        { return; }

        if (GameManager.instrance.BothPvpMine() && enemys.Count > 0)
        {
            if (!enemys[0].GetComponent<Controller>().isFirstAttack)
            {
                return;
            }
        }
        int index = GetAutoSkillIndex(1);
        int _sIndex = GameManager.ladderOtcSkillList[index].skillId;
        // Also needs isEnemyOtcSkillUpdate and a camera hero; the one-second lockout starts only
        // after a cast.
        if (GameManager.instrance.isEnemyOtcSkillUpdate && ladderOtcWaitTime && null != CameraControl.currCameraHero)
        {
            ladder_outSide_Point = CameraControl.currCameraHero.GetComponent<Controller>().transform.localPosition;

            GameObject effWarning = PoolManager.instrance.GetResource("Otc_" + XMLManager.GetSkillCommonDSTplt(_sIndex / 100).release_effect, null);
            effWarning.transform.localPosition = ladder_outSide_Point;
            AttackTarget mSkill = effWarning.GetComponent<AttackTarget>();
            if (null != mSkill)
            {
                mSkill.SetOutSideSkillInfo(_sIndex, 1);
            }

            SetNextSkill(1);
            ladderOtcWaitTime = false;
            StartCoroutine("WaitladderOtc");
            effWarning = null;
            mSkill = null;
        }
    }

    private IEnumerator WaitladderOtc()
    {
        yield return new WaitForSeconds(1);
        ladderOtcWaitTime = true;
    }

    /// <summary>
    /// Player's PVE cast: picks the next skill, then aims at the camera hero's target for hurt_type
    /// 1 (keeping the old point when there is none) or at the camera hero otherwise, and casts from
    /// that slot.
    /// </summary>
    private void PVECastOtcSkill()
    {
        if (GameManager.otcSkillList.Count == 0)
        {
            return;
        }

        if (state != BattleState.During)
        { return; }

        int index = GetAutoSkillIndex(0);
        SetNextSkill(0);
        int _sIndex = GameManager.otcSkillList[index].skillId;
        if (XMLManager.GetSkillCommonDSTplt(_sIndex / 100).hurt_type == 1)
        {
            if (null != CameraControl.currCameraHero.GetComponent<Controller>().target)
                outSide_Point = CameraControl.currCameraHero.GetComponent<Controller>().target.transform.localPosition;
        }
        else
        {
            outSide_Point = CameraControl.currCameraHero.transform.localPosition;
        }
        BattleControl.instrance.battleView.m_skillObj[index].CastSkill();
    }
    /// <summary>
    /// Cursor over the player's skill slots used by the auto-cast code; ladderOtcSkillIndex below
    /// is the opponent's.
    /// </summary>
    public int otcSkillIndex = 0;
    private int ladderOtcSkillIndex = 0;

    /// <summary>
    /// 获取战斗若自动开启自动释放历史技能的释放技能index
    /// </summary>
    /// <param name="type">0表示pve，1表示竞技场</param>
    /// <returns></returns>
    public int GetAutoSkillIndex(int type)
    {
        // Type 0 (PVE) builds otcTemp on first use. The cursor moves to the first slot with its
        // cooldown flag set; with none set it advances by the slot count and wraps to 0 once past
        // otcTemp. The result is the position in otcSkillList of the chosen skill id (last match
        // wins), or -1. Example: slots not ready, ready, ready give slot 1 and the position of
        // otcTemp[1].
        int skillIndex = -1;  
        switch (type)
        {
            case 0:
                if (otcTemp.Count == 0)
                {
                    SortOtcSkill(type);
                }

                if (otcTemp.Count > 0)
                {
                    for (int i = 0; i < BattleControl.instrance.battleView.m_skillObj.Count; i++)
                    {
                        if (BattleControl.instrance.battleView.m_skillObj[i].m_isCoolDown)
                        {
                            otcSkillIndex = i;
                            break;
                        }
                        otcSkillIndex++;
                    }
                    if (otcSkillIndex >= otcTemp.Count)
                    {
                        otcSkillIndex = 0;
                    }

                    for (int i = 0; i < GameManager.otcSkillList.Count; i++)
                    {
                        if (GameManager.otcSkillList[i].skillId == otcTemp[otcSkillIndex])
                        {
                            skillIndex = i;
                        }
                    }
                }
                break;
            case 1:
                // Type 1 moves the cursor before building the list, then applies the same wrap and
                // lookup to ladderOtcSkillList.
                for (int i = 0; i < BattleControl.instrance.battleView.m_skillObj.Count; i++)
                {
                    if (BattleControl.instrance.battleView.m_skillObj[i].m_isCoolDown)
                    {
                        ladderOtcSkillIndex = i;
                        break;
                    }
                    ladderOtcSkillIndex++;
                }
                if (ladderOtcTemp.Count == 0)
                {
                    SortOtcSkill(type);
                }
                if (ladderOtcTemp.Count > 0)
                {
                    if (ladderOtcSkillIndex >= ladderOtcTemp.Count)
                    {
                        ladderOtcSkillIndex = 0;
                    }


                    for (int i = 0; i < GameManager.ladderOtcSkillList.Count; i++)
                    {
                        if (GameManager.ladderOtcSkillList[i].skillId == ladderOtcTemp[ladderOtcSkillIndex])
                        {
                            skillIndex = i;
                        }
                    }
                }
                break;
        }

        return skillIndex;
    }

    /// <summary>
    /// Skill ids copied in list order on first use and indexed by the slot cursors.
    /// </summary>
    private List<int> otcTemp = new List<int>();
    private List<int> ladderOtcTemp = new List<int>();
    
    /// <summary>
    /// Copies the skill ids and moves the cursor to the first ready slot. For type 0 the cursor
    /// also counts up past slots that are not ready.
    /// </summary>
    private void SortOtcSkill(int type)
    {
        switch (type)
        {
            case 1:
                ladderOtcTemp.Clear();
                GameManager.ladderOtcSkillList.ForEach(p => { ladderOtcTemp.Add(p.skillId); });
                for (int i = 0; i < BattleControl.instrance.battleView.m_skillObj.Count; i++)
                {
                    if (BattleControl.instrance.battleView.m_skillObj[i].m_isCoolDown)
                    {
                        ladderOtcSkillIndex = i;
                        break;
                    }
                }
                break;
            case 0:
                otcTemp.Clear();
                GameManager.otcSkillList.ForEach(p => { otcTemp.Add(p.skillId); });
                for (int i = 0; i < BattleControl.instrance.battleView.m_skillObj.Count; i++)
                {
                    if (BattleControl.instrance.battleView.m_skillObj[i].m_isCoolDown)
                    {
                        otcSkillIndex = i;
                        break;
                    }
                    otcSkillIndex++;
                }
                break;
        }
    }

    /// <summary>
    /// Attaches a new LadderBattleView to BattleControl and stores it there.
    /// </summary>
    private void InitLadderBattleView()
    {
        BattleControl.instrance.ladderBaattleView = BattleControl.instrance.gameObject.AddComponent<LadderBattleView>();
    }

    /// <summary>
    /// Advances the cursor of the given type; GetAutoSkillIndex wraps it.
    /// </summary>
    private void SetNextSkill(int type)
    {
        switch (type)
        {
            case 0:
                otcSkillIndex++;
                break;
            case 1:
                ladderOtcSkillIndex++;
                break;
        }
    }
    private Vector3 fingerPos = Vector2.zero;
    /// <summary>
    /// Drag-to-retreat input for real-time battles. A press selects a Player model under the
    /// pointer, and dragging backward by more than 0.1 % of the screen width sends it back once.
    /// The left side drags left and the right side drags right; on a 1920-pixel screen the
    /// threshold is 1.92 pixels.
    /// </summary>
    private void ClickHero()
    {
        if (state != BattleState.During)
        {
            return;
        }
        if (!GameManager.instrance.TypeRealTimeBattle())
        {
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            fingerPos = Input.mousePosition;
            hasMoveBack = false;
            // RaycastAll returns hits in no set order, so the first Player hit in the array is the
            // one selected.
            RaycastHit[] hits = Physics.RaycastAll(Camera.main.ScreenPointToRay(Input.mousePosition), Mathf.Infinity);
            foreach (RaycastHit hit in hits)
            {
                if (hit.collider.CompareTag("Player"))
                {
                    selectedHero = hit.collider.gameObject;
                    break;
                }
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (hasMoveBack)
            {
                hasMoveBack = false;
                selectedHero = null;
            }

            if (selectedHero == null)
            {
                return;
            }
        }
        else if (Input.GetMouseButton(0))
        {
            if (hasMoveBack)
            {
                return;
            }
            if (!selectedHero)
            {
                return;
            }
            bool flag = false;
            float offsetX = (Input.mousePosition - fingerPos).x;
            if (GameManager.myself == 0 && offsetX / Screen.width < -0.001f)
            {
                flag = true;
            }
            else if (GameManager.myself == 1 && offsetX / Screen.width > 0.001f)
            {
                flag = true;
            }

            if (flag)
            {
                HeroController m_HeroController = selectedHero.GetComponent<HeroController>();
                // The model must be able to move; otherwise the drag does nothing and can be tried
                // again while held.
                if (m_HeroController.status.CanMove())
                {
                    selectedHero.GetComponent<HeroController>().GoBack(1, 0);
                    hasMoveBack = true;
                }
                m_HeroController = null;
            }
        }
    }

    /// <summary>
    /// Marks the first model with this uid, searching heroes and then enemies, as having used its
    /// resurgence.
    /// </summary>
    public void SetConUseRebirth(long uid)
    {
        int heroLen = heros.Count;
        for (int i = 0; i < heroLen; i++)
        {
            if (heros[i].GetComponent<Controller>().status.statusCal.uId == uid)
            {
                heros[i].GetComponent<Controller>().status.statusCal.isUseResurgence = true;
                break;
            }
        }
        heroLen = enemys.Count;
        for (int i = 0; i < heroLen; i++)
        {
            if (enemys[i].GetComponent<Controller>().status.statusCal.uId == uid)
            {
                enemys[i].GetComponent<Controller>().status.statusCal.isUseResurgence = true;
                break;
            }
        }
    }

    /// <summary>
    /// Target pools for GetTarget: every model in enemys (for the player side) or heros (for the
    /// opponent side), with a parallel count of how often each was chosen.
    /// </summary>
    public List<GameObject> MyTargetQu = new List<GameObject>();//可以选择的目标
    public List<int> MyTargetCount = new List<int>();//对应的棋子被选择的次数

    public List<GameObject> EnemyTargetQu = new List<GameObject>();//可以选择的目标
    public List<int> EnemyTargetCount = new List<int>();//对应的棋子被选择的次数

    /// <summary>
    /// Attackers per target before the target leaves the pool.
    /// </summary>
    private int maxCount = 3;//一个棋子能被多少人攻击，可以设置

    public void ResetMyTarget()
    {
        MyTargetQu.Clear();
        MyTargetCount.Clear();
        enemys.ForEach(p => { MyTargetQu.Add(p); MyTargetCount.Add(0); });
    }
    public void ResetEnemyTarget()
    {
        EnemyTargetQu.Clear();
        EnemyTargetCount.Clear();
        heros.ForEach(p => { EnemyTargetQu.Add(p); EnemyTargetCount.Add(0); });
    }

    /// <summary>
    /// Gives con the first active, living model of its pool, rebuilding the pool when it is empty.
    /// Only attackers with no skill, or ones that ignore magic immunity, get one. Each pick raises
    /// that model's count, and at 3 the model leaves the pool, so a fourth attacker moves on to the
    /// next model.
    /// </summary>
    public void GetTarget(bool isMySelf, Controller con)
    {
        if (isMySelf)
        {
            if (MyTargetQu.Count == 0)
            {
                ResetMyTarget();
            }
            for (int i = 0; i < MyTargetQu.Count; i++)
            {
                Controller _con = MyTargetQu[i].GetComponent<Controller>();
                if (MyTargetQu[i].activeSelf && _con.state != RState.death)
                {
                    if (con.skillId<=0||(con.skillId>0&&con.status.statusCal.isIgnoreMagicMmmunity))
                    {
                        con.target = MyTargetQu[i];
                        MyTargetCount[i]++;
                        if (MyTargetCount[i] >= maxCount)//超过最大次数就移除
                        {
                            MyTargetCount.RemoveAt(i);
                            MyTargetQu.RemoveAt(i);
                        }
                        break;
                    }
                }
                _con = null;
            }
        }
        else
        {
            if (EnemyTargetQu.Count == 0)
            {
                ResetEnemyTarget();
            }
            for (int i = 0; i < EnemyTargetQu.Count; i++)
            {
                Controller _con = EnemyTargetQu[i].GetComponent<Controller>();
                if (EnemyTargetQu[i].activeSelf && _con.state != RState.death)
                {
                    if (con.skillId<=0||(con.skillId>0&&con.status.statusCal.isIgnoreMagicMmmunity))
                    {
                        con.target = EnemyTargetQu[i];
                        EnemyTargetCount[i]++;
                        if (EnemyTargetCount[i] >= maxCount)//超过最大次数就移除
                        {
                            EnemyTargetCount.RemoveAt(i);
                            EnemyTargetQu.RemoveAt(i);
                        }
                        break;
                    }
                }
                _con = null;
            }
        }
    }

    /// <summary>
    /// Drops obj from the opposing pool: isMy true removes it from EnemyTargetQu (built from
    /// heros), false from MyTargetQu.
    /// </summary>
    public void RemoveController(bool isMy, GameObject obj)
    {
        if (isMy)
        {
            if (EnemyTargetQu.Contains(obj))
            {
                int index = EnemyTargetQu.FindIndex(s => s == obj);
                EnemyTargetQu.RemoveAt(index);
                EnemyTargetCount.RemoveAt(index);
            }
        }
        else
        {
            if (MyTargetQu.Contains(obj))
            {
                int index = MyTargetQu.FindIndex(s => s == obj);
                MyTargetQu.RemoveAt(index);
                MyTargetCount.RemoveAt(index);
            }
        }
    }

    /// <summary>
    /// Grid of three columns: index % 3 steps LenY along -x, and index / 3 steps LenZ along -z.
    /// Example: index 4 gives (-2.8, 0, -10.6).
    /// </summary>
    Vector3 CenterPoint = new Vector3(0, 0, -8.5f);
    float LenZ = 2.1f;
    float LenY = 2.8f;

    private Vector3 GetNextPos(int index)
    {
        return CenterPoint - new Vector3(LenY * (index % 3), 0, (index / 3 * LenZ));
    }

    /// <summary>
    /// Sorts by distance to tarPos. A nearer model sorts first only when its AI type value is also
    /// lower, otherwise the pair counts as equal; equal distances count as equal too.
    /// </summary>
    public void SortList(List<GameObject> list, Vector3 tarPos)
    {
        list.Sort((first, second) =>
        {
            if ((GetDistance(first.transform.localPosition, tarPos)) == GetDistance(second.transform.localPosition, tarPos))
            {
                return 0;
            }
            else
            {
                if (GetDistance(first.transform.localPosition, tarPos) < GetDistance(second.transform.localPosition, tarPos))
                {
                    if (first.GetComponent<Controller>().ai.type < second.GetComponent<Controller>().ai.type)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    return 1;
                }
            }
        });
    }

    private float GetDistance(Vector3 pos, Vector3 tarPos)
    {
        return Vector3.Distance(tarPos, pos);
    }

    /// <summary>
    /// Clears the player's pending cast after time seconds, so FixedUpdate can pick the next one.
    /// </summary>
    IEnumerator SetOtcSkillWait(float time)
    {
        yield return new WaitForSeconds(time);
        otcWaitTime = 0f;
        otcAction = null;
    }

    /// <summary>
    /// Same for the opponent's pending cast.
    /// </summary>
    IEnumerator SetOtherOtcSkillWait(float time)
    {
        yield return new WaitForSeconds(time);
        OtherOtcWaitTime = 0f;
        otherOtcAction = null;
    }

    /// <summary>
    /// Tries one deployment from listArmy at putMyArmyIndex. It returns when beKillBoss is set,
    /// when a % 100 == 11 battle has no enemies, when 10 units are out, or when no heroes remain.
    /// An army that fits and can be paid for is deployed and the cursor moves on. One that would
    /// pass 10 units is skipped once morale would cover its cost. Example: 8 units out plus a batch
    /// of 3 gives 11, so it is skipped.
    /// </summary>
    public void AutoPutArmy(List<ArmyInfo> listArmy)
    {
        if (BattleControl.instrance.battleView.beKillBoss)
        {
            return;
        }

        if (GameManager.instrance.instanceId % 100 == 11)
        {
            if (enemys.Count == 0)
            {
                return;
            }
        }

        if (BattleManager.instrance.armyFightNum == 10)
        {
            return;
        }

        if (BattleManager.instrance.heros.Count == 0)
        {
            return;
        }

        if (putMyArmyIndex < listArmy.Count)
        {
            ArmyInfo aInfo = listArmy[putMyArmyIndex];
            if (null != aInfo)
            {
                int sNum = XMLManager.GetArmyTplt(aInfo.armyId).once_num;
                if (armyFightNum + sNum <= 10)
                {
                    int needPower = XMLManager.GetArmyTplt(aInfo.armyId).consume;
                    bool canCall = BattleControl.instrance.battleView.ReduceMoralePower(needPower);
                    if (canCall)
                    {
                        putMyArmyIndex += 1;

                        T_base_army_Template arTemp = XMLManager.GetArmyTplt(aInfo.armyId);

                        if (!GameManager.instrance.TypeNewLadder())
                        {
                            Vector3 posOffset;
                            posOffset = new Vector3();
                            Vector3 pos = Vector3.zero;
                            // Picks a hero for the camera when none is set, since its transform is
                            // the anchor below.
                            if (null == CameraControl.currCameraHero)
                            {
                                CameraControl.instrance.GetExitHero();
                            }
                            // The camera hero's yaw becomes its facing vector; yaw 180 gives (0,
                            // 0, -1). Left-side ranged armies sit 2 units behind that, here (0, 0,
                            // 2), and melee armies 2.5 ahead with a random sideways spread. The
                            // right side uses fixed z offsets with a random spread.
                            double mine1 = (Math.PI * CameraControl.currCameraHero.localEulerAngles.y) / 180;
                            float x = (float)Math.Sin(mine1);
                            float z = (float)Math.Cos(mine1);
                            if (GameManager.myself == 0)
                            {
                                if (arTemp.attact_type >= 2)
                                {
                                    posOffset = new Vector3(x, 0, z) * -2;

                                }
                                else
                                {
                                    posOffset = (new Vector3(z * UnityEngine.Random.Range(-2.5f, 2.5f), 0, x * UnityEngine.Random.Range(-2.5f, 2.5f)) + (new Vector3(x, 0, z)) * 2.5f);
                                }

                            }
                            else
                            {
                                if (arTemp.attact_type >= 2)
                                {
                                    posOffset = new Vector3(0, 0, 1) * -2 + new Vector3(UnityEngine.Random.Range(-2.5f, 2.5f), 0, UnityEngine.Random.Range(-2f, 0));
                                }
                                else
                                {
                                    posOffset = new Vector3(0, 0, 1) * 2 + new Vector3(UnityEngine.Random.Range(-2.5f, 2.5f), 0, UnityEngine.Random.Range(0, 2f));
                                }
                            }
                            pos = CameraControl.currCameraHero.position + posOffset;
                            // Maze PVE with a non-Teammates camera hero anchors on the spawner of
                            // the current pass.
                            if (GameManager.instrance.TypePVE() && GameManager.instrance.BattleMapType == MapType.Maze)
                            {
                                Controller herController = CameraControl.currCameraHero.GetComponent<Controller>();
                                if (herController.ai.type != AIType.Teammates)
                                {
                                    pos = CameraControl.instrance.spawnerB[instrance.mazePassIndex].position + posOffset;
                                }
                            }
                            armyPosList.Clear();
                            armyPosList.Add(pos);
                            // Deployment goes through the clickSoliderBtn event, carrying the army
                            // id and the single position.
                            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(BattleUIAction), BattleUIAction.clickSoliderBtn), new object[] { arTemp.id, null, 0, armyPosList });
                        }
                        else
                        {
                            if (GameManager.instrance.TypeNewLadder())
                            {
                                // The new ladder sends the event with armyPosList as it stands.
                                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(BattleUIAction), BattleUIAction.clickSoliderBtn), new object[] { arTemp.id, null, 0, armyPosList });
                            }
                        }

                        // The cursor wraps after the last army.
                        if (putMyArmyIndex == listArmy.Count)
                        {
                            putMyArmyIndex = 0;
                        }
                    }
                }
                else
                {
                    int needPower = XMLManager.GetArmyTplt(aInfo.armyId).consume;
                    if (needPower <= BattleControl.instrance.battleView.model.moraleAddNum)
                    {
                        putMyArmyIndex += 1;
                        if (putMyArmyIndex == listArmy.Count)
                        {
                            putMyArmyIndex = 0;
                        }


                    }
                }
            }
        }
    }

    /// <summary>
    /// The opponent's counterpart of AutoPutArmy: round-robin over LadderFightArmyUidList, paid
    /// with enemy morale, anchored on the facing of enemys[0], and spawned directly on side 1.
    /// </summary>
    public void AutoPutEnemyArmy()
    {
        if (putOtherArmyIndex < GameManager.LadderFightArmyUidList.Count)
        {
            if (enemys.Count == 0)
            {
                return;
            }

            LadderArmyInfo aInfo = GameManager.LadderFightArmyUidList[putOtherArmyIndex];
            if (null != aInfo)
            {
                int sNum = XMLManager.GetArmyTplt(aInfo.id).once_num;
                if (armyEnemyFightNum + sNum <= 10)
                {
                    int needPower = XMLManager.GetArmyTplt(aInfo.id).consume;
                    bool canCall = BattleControl.instrance.battleView.ReduceEnemyMoralPower(needPower);
                    if (canCall)
                    {
                        putOtherArmyIndex += 1;


                        T_base_army_Template arTemp = XMLManager.GetArmyTplt(aInfo.id);

                        Vector3 posOffset;
                        posOffset = new Vector3();
                        Vector3 pos = Vector3.zero;
                       
                        double hudu = (Math.PI * enemys[0].transform.localEulerAngles.y) / 180;
                        float x = (float)Math.Sin(hudu);
                        float z = (float)Math.Cos(hudu);
                        if (GameManager.myself == 0)
                        {
                            if (arTemp.attact_type >= 2)
                            {
                                posOffset = new Vector3(x, 0, z) * -2;

                            }
                            else
                            {
                                posOffset = (new Vector3(z * UnityEngine.Random.Range(-2.5f, 2.5f), 0, x * UnityEngine.Random.Range(-2.5f, 2.5f)) + (new Vector3(x, 0, z)) * 2.5f);
                            }

                        }
                        else
                        {
                            if (arTemp.attact_type >= 2)
                            {
                                posOffset = new Vector3(0, 0, 1) * -2 + new Vector3(UnityEngine.Random.Range(-2.5f, 2.5f), 0, UnityEngine.Random.Range(-2f, 0));
                            }
                            else
                            {
                                posOffset = new Vector3(0, 0, 1) * 2 + new Vector3(UnityEngine.Random.Range(-2.5f, 2.5f), 0, UnityEngine.Random.Range(0, 2f));
                            }
                        }
                        pos = enemys[0].transform.position + posOffset;
                        armyEnemyPosList.Clear();
                        armyEnemyPosList.Add(pos);
                        StartCoroutine(CreateArmyInBattle(enemys, sNum, arTemp.id, null, 1, armyEnemyPosList));

                        if (putOtherArmyIndex == GameManager.LadderFightArmyUidList.Count)
                        {
                            putOtherArmyIndex = 0;
                        }
                    }
                }
                else
                {
                    int needPower = XMLManager.GetArmyTplt(aInfo.id).consume;
                    if (needPower <= BattleControl.instrance.battleView.model.moradeEnemyAddNum)
                    {
                        putOtherArmyIndex += 1;
                        if (putOtherArmyIndex == GameManager.LadderFightArmyUidList.Count)
                        {
                            putOtherArmyIndex = 0;
                        }
                    }
                }
            }
        }
    }



    /// <summary>
    /// Returns the first active EnemyTeammates enemy, or null.
    /// </summary>
    public GameObject GetExitHero()
    {
        int count = enemys.Count;
        if (count == 0)
        {
            return null;
        }
        for (int i = 0; i < count; i++)
        {
            if (enemys[i].GetComponent<AI>().type == AIType.EnemyTeammates)
            {
                if (enemys[i].activeSelf)
                {
                    return enemys[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Marks a side as engaged; CanCast reads the flag.
    /// </summary>
    public void RecordEnterBattle(bool isPlayer)
    {
        if (isPlayer)
        {
            mySelfInBattle = true;
        }
        else
        {
            otherSelfInBattle = true;
        }
    }



    /// <summary>
    /// Releases effects and pooled HP bars of active models on both sides, without removing the
    /// models.
    /// </summary>
    public void CleanUpSelf()
    {
        for (int i = 0; i < heros.Count; i++)
        {
            if (null != heros[i])
            {
                if (heros[i].activeSelf)
                {
                    Controller matrh = heros[i].GetComponent<Controller>();
                    if (null != matrh)
                    {
                        matrh.RecycleEffect(false);
                        if (null != matrh.mHpBar)
                        {
                            PoolManager.instrance.RecycleResource(matrh.mHpBar, false);
                            matrh.mHpBar = null;
                        }
                        matrh = null;
                    }
                }
            }
        }

        for (int i = 0; i < enemys.Count; i++)
        {
            if (null != enemys[i])
            {
                if (enemys[i].activeSelf)
                {
                    Controller matrh = enemys[i].GetComponent<Controller>();
                    if (null != matrh)
                    {
                        matrh.RecycleEffect(false);
                        if (null != matrh.mHpBar)
                        {
                            PoolManager.instrance.RecycleResource(matrh.mHpBar, false);
                            matrh.mHpBar = null;
                        }
                        matrh = null;
                    }

                }
            }
        }
    }


    /// <summary>
    /// Spawns one hero from its template outside the line-up. Heroes 10012 and 10004 get their
    /// first skill set by hand instead of through InitSkill: range from the template, a target
    /// required and speed 15.
    /// </summary>
    public GameObject CreateSingleHero(int heroId, Vector3 pos)
    {
        T_base_hero_Template arTemp = XMLManager.GetHeroTplt(heroId);
        GameObject heroObj = null;
        if (arTemp.id == 10012)
        {
            heroObj = PoolManager.instrance.GetResource("Model_EMoLieShou1@model_fight", null);
        }
        else
        {
            heroObj = PoolManager.instrance.GetResource(arTemp.model_pic + "_fight", null);
        }
        heroObj.GetComponent<AI>().type = AIType.Teammates;
        heroObj.GetComponent<Status>().SaveHeroStatus(arTemp.id, true);
        if (arTemp.id == 10012 || arTemp.id == 10004)
        {
            heroObj.GetComponent<HSkill>().activeSkill[0].allowAttackDistance = arTemp.attack_dis;
            heroObj.GetComponent<HSkill>().activeSkill[0].needTarget = true;
            heroObj.GetComponent<HSkill>().activeSkill[0].speed = 15f;
        }
        else
        {
            heroObj.GetComponent<HSkill>().InitSkill(arTemp.id, true);
        }
        heroObj.GetComponent<Controller>().auto = true;
        heroObj.GetComponent<Controller>().skillId = 0;
        heroObj.GetComponent<Controller>().isSync = true;
        // Navigation speed is fixed at 4 for this hero.
        heroObj.GetComponent<Controller>().nav.speed = 4;

        heroObj.tag = "Player";
        heroObj.layer = LayerMask.NameToLayer("Hero");
        instrance.ModelInit(heroObj, pos, new Vector3(0, 180, 0));
        return heroObj;
    }

    /// <summary>
    /// Default hit value passed into SetBackSidePosition.
    /// </summary>
    private NavMeshHit m_backhit;
    /// <summary>
    /// Pulls obj onto the NavMesh when it is more than 1 unit away but within 50. With
    /// limitedField, in PVE off Maze maps, it also clamps z to 13 or less and x to -11..-3.
    /// ModelInit calls it without limitedField.
    /// </summary>
    public void SetBackSidePosition(GameObject obj, NavMeshHit m_backhit, bool limitedField = false)
    {
        if (!NavMesh.SamplePosition(obj.transform.position, out m_backhit, 1, -1))
        {
            if (NavMesh.SamplePosition(obj.transform.position, out m_backhit, 50, -1))
            {
                obj.transform.position = m_backhit.position;
            }
        }

        if (GameManager.instrance.TypePVE() && limitedField && GameManager.instrance.BattleMapType != MapType.Maze)
        {
            if (obj.transform.position.z > 13)
            {
                obj.transform.position = new Vector3(obj.transform.position.x, obj.transform.position.y, 13);
            }
            if (obj.transform.position.x > -3)
            {
                obj.transform.position = new Vector3(-3, obj.transform.position.y, obj.transform.position.z);
            }
            if (obj.transform.position.x < -11)
            {
                obj.transform.position = new Vector3(-11, obj.transform.position.y, obj.transform.position.z);
            }
        }
    }

    /// <summary>
    /// true stops every living model (navigation off, speed 0, idle). false restarts the stopped
    /// ones and makes them attack when the target is within their first skill's range.
    /// </summary>
    public void SetAllNav(bool flag)
    {
        int len = heros.Count;
        for (int i = 0; i < len; i++)
        {
            Controller heroController = heros[i].GetComponent<Controller>();

            if (heroController.status.statusCal.life > 0 && heroController.state != RState.death)
            {
                heroController.ResetAllSkill();
                if (flag)
                {
                    if (heroController.nav.enabled)
                    {
                        heroController.CloseOnNav();
                        heroController.nav.Stop();
                        heroController.nav.enabled = false;
                        heroController.nav.speed = 0;
                        heroController.DoAction(RState.idle);
                    }
                }
                else
                {
                    if (!heroController.nav.enabled || heroController.nav.speed == 0)
                    {
                        heroController.animationControl.SetMoveSpeed();
                        heroController.nav.enabled = true;
                        if (heroController.target && Vector3.Distance(heroController.transform.position, heroController.target.transform.position) <= heroController.skill.activeSkill[0].allowAttackDistance)
                        {
                            heroController.DoAction(RState.attack1);
                        }
                    }
                }
            }
            heroController = null;
        }

        len = enemys.Count;
        for (int i = 0; i < len; i++)
        {
            Controller enemyController = enemys[i].GetComponent<Controller>();

            if (enemyController.status.statusCal.life > 0 && enemyController.state != RState.death)
            {
                enemyController.ResetAllSkill();
                if (flag)
                {
                    if (enemyController.nav.enabled)
                    {
                        enemyController.CloseOnNav();
                        enemyController.nav.Stop();
                        enemyController.nav.enabled = false;
                        enemyController.nav.speed = 0;
                        enemyController.DoAction(RState.idle);
                    }
                }
                else
                {
                    if (!enemyController.nav.enabled || enemyController.nav.speed == 0)
                    {
                        enemyController.animationControl.SetMoveSpeed();
                        enemyController.nav.enabled = true;
                        if (enemyController.target && Vector3.Distance(enemyController.transform.position, enemyController.target.transform.position) <= enemyController.skill.activeSkill[0].allowAttackDistance)
                        {
                            enemyController.DoAction(RState.attack1);
                        }
                    }
                }
            }
            enemyController = null;
        }
    }

    /// <summary>
    /// Returns the soldier and placement area objects to the pool and clears the fields.
    /// </summary>
    public void RecycleHeadIconArea()
    {
        if (null != solider_Obj)
        {
            PoolManager.instrance.RecycleResource(solider_Obj, false);
            solider_Obj = null;
        }
        if (null != soliderFool_Obj)
        {
            PoolManager.instrance.RecycleResource(soliderFool_Obj, false);
            soliderFool_Obj = null;
        }
        if (null != m_armyAreaObj)
        {
            PoolManager.instrance.RecycleResource(m_armyAreaObj, false);
            m_armyAreaObj = null;
        }
    }

    /// <summary>
    /// Mine PVE 103: places one mine model per entry of mMineMonsterPosList with its timer and
    /// waits 10 s. It then empties enemys so CheckOver settles the battle, and after 3 s more
    /// returns the models to the pool.
    /// </summary>
    IEnumerator MinePve()
    {   
        List<GameObject> temp = new List<GameObject>();
        for (int i = 0; i < mMineMonsterPosList.Length; i++)
        {
            GameObject mineMos = PoolManager.instrance.GetResource("Model_JinBiDiJing_2@model", null);
            mineMos.GetComponent<MineModelController>().Init(mMineMonsterTimeList[i]);
            temp.Add(mineMos);
            mineMos.transform.position = mMineMonsterPosList[i];
            mineMos.transform.eulerAngles = mMineMonsterRoatList[i];
            mineMos = null;
        }

        yield return new WaitForSeconds(10);
        // These models were never added to enemys; clearing the list meets the mine PVE win
        // condition.
        enemys.Clear();
        CheckOver();


        yield return new WaitForSeconds(3);

        for (int i = 0; i < temp.Count; i++)
        {
            PoolManager.instrance.RecycleResource(temp[i], false);
            temp[i] = null;
        }
        temp.Clear();
        temp = null;
    }

    public void SetSlowMotion()
    {
        for (int i = 0; i < allModels.Count; i++)
        {
            if (allModels[i].activeSelf)
            {

            }
        }

    }

    /// <summary>
    /// 本地缺少时刻模型
    /// </summary>
    public void SyncLackModel(BattleHeroFightInfo heroInfo, SyncPlayerDetailInfo detailInfo, Attribute att, bool isMy)
    {
        // Spawns a model the server reports but the client lacks: type 0 is a hero, 1 an army, 2 a
        // summon and 4 a wall; other types are ignored.
        if (detailInfo.type == 0)
        {
            CreateHero(heroInfo, att, isMy);
        }
        else if (detailInfo.type == 1)
        {
            CreateArmy(heroInfo, att, isMy, detailInfo);
        }
        else if (detailInfo.type == 2)
        {
            CreateReplication(heroInfo, att, detailInfo, isMy);
        }
        else if (detailInfo.type == 4)
        {
            CreateWall(heroInfo, att, detailInfo, isMy);
        }
    }

    /// <summary>
    /// Adds att to the side's dictionary when the uid is new, spawns the hero at heroInfo.x and y
    /// as given, and sets its life from nowHp. Player heroes get the ring effect.
    /// </summary>
    void CreateHero(BattleHeroFightInfo heroInfo, Attribute att, bool isMy)
    {
        int heroIndex = 0;
        {
            if (isMy)
            {
                if (!GameManager.fightHeroDic.ContainsKey(heroInfo.uId))
                {
                    GameManager.fightHeroDic.Add(heroInfo.uId, att);
                }
            }
            else
            {
                if (!GameManager.ladderFightHeroDic.ContainsKey(heroInfo.uId))
                    GameManager.ladderFightHeroDic.Add(heroInfo.uId, att);
            }
            GameObject heroObj = PoolManager.instrance.GetResource(XMLManager.GetHeroTplt(att.heroId).model_pic + "_fight", null);
            Controller matrh = heroObj.GetComponent<Controller>();
            heroObj.transform.localScale = GlobelManager.MODEL_FIGHT_SIZE;
            heroObj.GetComponent<AI>().type = AIType.Teammates;
            matrh.teamerIndex = heroIndex;
            matrh.auto = true;
            matrh.skillId = 0;
            matrh.isSync = isMy ? true : false;
            heroObj.tag = isMy ? "Player" : "Enemy";
            heroObj.layer = isMy ? LayerMask.NameToLayer("Hero") : LayerMask.NameToLayer("Enemy");

            heroObj.GetComponent<Status>().SaveStatus(att, false);
            heroObj.GetComponent<HSkill>().InitSkill(isMy ? GameManager.fightHeroDic : GameManager.ladderFightHeroDic);
            if (isMy)
            {
                matrh.mGuangQuan = PoolManager.instrance.GetResource("FX_GuangQuan", heroObj.transform);
                matrh.mGuangQuan.transform.localScale = new Vector3(1, 1, 1);
                matrh.mGuangQuan.transform.localPosition = Vector3.zero;
                matrh.mGuangQuan.transform.localEulerAngles = Vector3.zero;
            }
            ModelInit(heroObj, new Vector3(heroInfo.x, 0, heroInfo.y), GameManager.myself == 0 ? new Vector3(0, 180, 0) : Vector3.zero);
            matrh.status.statusCal.life = heroInfo.nowHp;

            heroObj = null;
            matrh = null;
        }
    }
    /// <summary>
    /// Army from a sync snapshot. The position is in thousandths, and a dictionary entry is added
    /// when the uid is new. Player armies raise armyFightNum by one and pay morale when
    /// costFatePower is 1.
    /// </summary>
    void CreateArmy(BattleHeroFightInfo heroInfo, Attribute att, bool isMy, SyncPlayerDetailInfo detailInfo)
    {
        Vector3 pos = new Vector3(heroInfo.x * 0.001f, 0, heroInfo.y * 0.001f);
        Vector3 rotaionEnd = Vector3.zero;
        int attackType = XMLManager.GetArmyTplt(att.heroId).attact_type;

        if (isMy)
        {
            if (!GameManager.fightArmyDic.ContainsKey(heroInfo.uId))
            {
                GameManager.fightArmyDic.Add(heroInfo.uId, att);
            }
            else
            {
                Debug.Log("xxxxdfe");
            }
        }
        else
        {
            if (!GameManager.ladderFightArmyDic.ContainsKey(heroInfo.uId))
            {
                GameManager.ladderFightArmyDic.Add(heroInfo.uId, att);
            }
            else
            {
                Debug.Log("xxxxdfe");
            }
        }

        GameObject armyObj = PoolManager.instrance.GetResource(XMLManager.GetArmyTplt(att.heroId).model_pic + "_fight", null);
        Controller matrh = armyObj.GetComponent<Controller>();
        if (!isMy)
        {
            armyObj.GetComponent<Status>().SaveStatus(att, false);
            armyObj.GetComponent<HSkill>().InitSkill(GameManager.ladderFightArmyDic);
            armyObj.GetComponent<AI>().type = attackType == 3 ? AIType.EnemySolider : AIType.Monster;
            armyObj.tag = "Enemy";
            armyObj.layer = LayerMask.NameToLayer("Enemy");
            matrh.isSync = false;
        }
        else
        {
            armyFightNum ++;
            armyObj.GetComponent<Status>().SaveStatus(att, false);
            armyObj.GetComponent<HSkill>().InitSkill(GameManager.fightArmyDic);
            armyObj.tag = "Player";
            armyObj.layer = LayerMask.NameToLayer("Hero");
            armyObj.GetComponent<AI>().type = attackType == 3 ? AIType.UserSolider : AIType.Teammates;
            matrh.isSync = true;
            if (detailInfo.costFatePower == 1)
            {
                int needPower = XMLManager.GetArmyTplt(att.heroId).consume;
                BattleControl.instrance.battleView.ReduceMoralePower(needPower);
            }
            matrh.mGuangQuan = PoolManager.instrance.GetResource("FX_GuangQuan", armyObj.transform);
            matrh.mGuangQuan.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            matrh.mGuangQuan.transform.localPosition = Vector3.zero;
            matrh.mGuangQuan.transform.localEulerAngles = new Vector3(0, 0, 0);
        }
        ModelInit(armyObj, pos, rotaionEnd);
        armyObj = null;
        matrh = null;
    }
    /// <summary>
    /// Summon from a sync snapshot: the model is chosen by the owner's hero id (10005, 10025,
    /// 10028, else the generic summon), with Sumon AI and life from nowHp. leftTime is in tenths,
    /// so 35 means 3.5 s.
    /// </summary>
    void CreateReplication(BattleHeroFightInfo heroInfo, Attribute att, SyncPlayerDetailInfo detailInfo, bool isMy)
    {
        GameObject enemyObj;
        if (att.heroId == 10005)
        {
            enemyObj = PoolManager.instrance.GetResource("Model_JianShengYingZi@model_fight", null);
        }
        else if (att.heroId == 10025)
        {
            enemyObj = PoolManager.instrance.GetResource("Modle_DiYuHuo@model_fight", null);
        }
        else if (att.heroId == 10028)
        {
            enemyObj = PoolManager.instrance.GetResource("Model_SummonShuiYuanSu@model_fight", null);
        }
        else
        {
            enemyObj = PoolManager.instrance.GetResource("Model_Summon@model_fight", null);
        }
        enemyObj.transform.localScale = GlobelManager.MODEL_FIGHT_SIZE;
        if (null == enemyObj.GetComponent<SummonSkillController>())
        {
            enemyObj.AddComponent<SummonSkillController>();
        }
        SummonSkillController mSkController = enemyObj.GetComponent<SummonSkillController>();
        Controller matrh = enemyObj.GetComponent<Controller>();

        if (isMy)
        {
            enemyObj.tag = "Player";
            enemyObj.layer = LayerMask.NameToLayer("Hero");
            matrh.mGuangQuan = PoolManager.instrance.GetResource("FX_GuangQuan", enemyObj.transform);
            if (enemyObj.name.Contains("Model_Summon"))
            {
                enemyObj.GetComponent<Controller>().mGuangQuan.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            }
            else
            {
                enemyObj.GetComponent<Controller>().mGuangQuan.transform.localScale = new Vector3(1f, 1f, 1f);
            }

            matrh.mGuangQuan.transform.localPosition = Vector3.zero;
            matrh.mGuangQuan.transform.localEulerAngles = Vector3.zero;
        }
        else
        {
            enemyObj.tag = "Enemy";
            enemyObj.layer = LayerMask.NameToLayer("Enemy");

        }
        enemyObj.GetComponent<AI>().type = AIType.Sumon;
        matrh.auto = true;
        matrh.skillId = 0;
        matrh.isSync = isMy ? true : false;

        enemyObj.GetComponent<Status>().SaveStatus(att, false);
        ModelInit(enemyObj, new Vector3(heroInfo.x * 0.001f, 0, heroInfo.y * 0.001f), GameManager.myself == 0 ? new Vector3(0, 180, 0) : Vector3.zero);
        matrh.status.statusCal.life = heroInfo.nowHp;

        mSkController.SetLadderInfo(matrh, detailInfo.leftTime * 0.1f, matrh.status.statusCal.uId, 0, 0f, true);

        m_obj = null;
        mSkController = null;
        matrh = null;
    }

    /// <summary>
    /// Wall effect at the snapshot position, in thousandths. The player's wall also calls
    /// ControlOtcCD(false).
    /// </summary>
    void CreateWall(BattleHeroFightInfo heroInfo, Attribute att, SyncPlayerDetailInfo detailInfo, bool isMy)
    {
        if (isMy)
        {
            GameObject item = PoolManager.instrance.GetResource("Otc_FX_YanShiZhiQiang_null", null);
            item.transform.localPosition = new Vector3(heroInfo.x * 0.001f, 0, heroInfo.y * 0.001f);
            item.tag = isMy ? "Player" : "Enemy";
            item.layer = isMy ? LayerMask.NameToLayer("Hero") : LayerMask.NameToLayer("Enemy");
            AttackTarget wallSkill = item.GetComponent<AttackTarget>();
            if (null != wallSkill)
            {
                wallSkill.SyncOutSideSkillInfo(heroInfo.fightInfo.Id, true, detailInfo.leftTime * 0.1f, heroInfo.uId, heroInfo.nowHp);
                wallSkill = null;
            }
            BattleControl.instrance.battleView.ControlOtcCD(false);
            item = null;
        }
        else
        {
            GameObject item = PoolManager.instrance.GetResource("Otc_FX_YanShiZhiQiang_null", null);
            item.transform.localPosition = new Vector3(heroInfo.x * 0.001f, 0, heroInfo.y * 0.001f);
            item.tag = isMy ? "Player" : "Enemy";
            item.layer = isMy ? LayerMask.NameToLayer("Hero") : LayerMask.NameToLayer("Enemy");
            AttackTarget wallSkill = item.GetComponent<AttackTarget>();
            if (null != wallSkill)
            {
                wallSkill.SyncOutSideSkillInfo(heroInfo.fightInfo.Id, false, detailInfo.leftTime * 0.1f, heroInfo.uId, heroInfo.nowHp);
                wallSkill = null;
            }
            item = null;
        }
    }
}
