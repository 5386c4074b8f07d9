/*
 * Runs two guide flows: a main tutorial stepped by pathIndex/stepIndex over guideInfo rows from
 * XMLManager.GetGuide, and feature guides stepped by SpecialpathIndex/SpecialstepIndex over
 * conditionGuideInfo rows from GetConditionGuide. FixedUpdate draws the current step once while
 * isStepFinish is true: dialogue through SetDialogId, click targets moved onto the Guide layer, a
 * pooled UI_GuideType_ tip, then isStepFinish is cleared. Mask clicks (DoNextSetp) and target
 * clicks (CloseTipObj, CloseSpecialTipObj, CloseLastClick) restore the targets, advance the index
 * and set isStepFinish again. Steps whose head is "0" first poll for their click path.
 * OpenSpecialGuideAction runs the Check methods in order once IsCloseGuide holds, and each pass
 * starts at most one feature guide through SetSpecialAtturibte.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Name:<c>GuideManager</c>
/// Description:引导管理器，游戏开始引导、功能开启引导
/// </summary>
public class GuideManager : MonoBehaviour {

    /// <summary>
    /// When true, the CloseGuide setter ignores the assigned value and stores true, so no call that
    /// writes CloseGuide can switch guides back on while this flag is set.
    /// </summary>
    public bool GMCloseGuide;

    bool mcloseGuide;

    /// <summary>
    /// FixedUpdate returns early while this is true unless a special guide is open.
    /// CheckToOpenGuide sets it once pathIndex has no row in baseGuide. OpenSpecialGuide and
    /// CloseSpecialTipObj set it to false. Awake copies it into the PlayerPrefs key IfCloseGuid as
    /// 1 or 0.
    /// </summary>
    public bool CloseGuide  //关闭引导
    {
        get { return mcloseGuide; }
        set
        {
            if (GMCloseGuide==true)
            {
                mcloseGuide = true;
                return;
            }

            mcloseGuide = value;
        }
    }

    #region 路径和步骤
    //开始新手路径开关
    public static GuideManager instance;

    //第一阶段引导模块
    public const int Path1 = 1;
    /// <summary>
    /// These numbers are not in name order and some names share a value. Path10 (10) is compared
    /// against both pathIndex and SpecialpathIndex, and CheckDeepHeart also uses it as the
    /// condition-guide id, so changing it moves all three uses at once.
    /// </summary>
    public const int Path2 = 2;
    public const int Path3 = 5;
    public const int Path4 = 6;
    public const int Path5 = 3;
    public const int Path6 = 17;
    public const int Path7 = 4;      //幽暗城引导
    public const int Path8 = 7;
    public const int Path9 = 9;
    public const int Path10 = 10;

    public const int Path11 = 8;       //地图提示引导
    public const int Path12 = 13;      //挑战提示
    public const int Path13 = 14;         //扫荡引导
    public const int Path14 = 15; //连续扫荡引导
    public const int Path15 = 14;     //副本通关
    public const int Path16 = 19;          //上阵
    public const int Path17 = 12;      //进入副本
    public const int Path18 = 18;        //地图通关
    public const int Path19 = 16;      //背景杯

    #region 功能引导
    /// <summary>
    /// Backing field of OpenGuide. Code that writes this field directly skips the setter's mask,
    /// camera, stepIndex and canGuide updates, so write through OpenGuide when those effects are
    /// wanted.
    /// </summary>
    [HideInInspector] public bool m_OpenGuide; // 打开新手引导


    public bool isRewardFlag;    //是否显示有没有奖励


    /// <summary>
    /// The s-prefixed ids are matched against SpecialstepIndex or SpecialpathIndex depending on the
    /// call site. sPath15 (22) is used as a step number for special path 3, and sPath26/sPath27
    /// (30, 31) are used as path numbers in the hero-panel path rewriting in FixedUpdate.
    /// </summary>
    public const int sPath1 = 3;
    public const int sPath2 = 2;
    public const int sPath3 = 3;
    public const int sPath4 = 4;     //商店杯
    public const int sPath5 = 6;

    public const int sPath6 = 7;  //一键上阵
    public const int sPath7 = 8;       //连续挑战杯
    public const int sPath8 = 11;       //地底竞技杯

    public const int sPath9 = 14;      //禁地
    public const int sPath10 = 15; //禁地入口

    public const int sPath11 = 12;      //扫荡引导副本界面
    public const int sPath12 = 13;            //魔晶

    public const int sPath13 = 19;        // 魔晶引导

    public const int sPath14 = 21;         //眩晕引导
    public const int sPath15 = 22;            //奖励引导
    public const int sPath16 = 14;             //获得第二部队
    public const int sPath17 = 23;
    public const int sPath18 = 18;       //精英关卡

    public const int sPath19 = 25;
    public const int sPath20 = 20;

    public const int sPath21 = 27;
    public const int sPath22 = 9;

    public const int sPath23 = 28;
    public const int sPath24 = 26;
    public const int sPath25 = 29;
    public const int sPath26 = 30;
    public const int sPath27 = 31;
    public const int sPath28 = 32;

    public const int sPath29 = 33;
    public const int sPath30 = 34;
    public const int sPath31 = 5;
    public const int sPath32 = 17;
    public const int sPath33 = 33;
    public const int sPath34 = 34;

    public const int Path20 = 20;     //背包引导
    #endregion

    //开始第二阶段引导
    #region 可单独触发引导

    [HideInInspector] public int heroSkillLevelUp = 0; //升级7武将技能引导
    /// <summary>
    /// These per-feature flags are 0 until their guide is triggered or judged unnecessary.
    /// SetSpecialAtturibte sets a flag to 1 when it opens that guide. Several Check methods also
    /// set a flag to 1 and report it to the server when the player has already done the action, so
    /// the guide never fires afterwards.
    /// </summary>
    [HideInInspector] public int starStrength = 0; //英雄晋升星级引导
    [HideInInspector] public int equipStrength = 0; //强化4装备引导
    [HideInInspector] public int eliteBattle = 0; //精英副本3引导
    [HideInInspector] public int diamondLottery = 0; //第二次抽奖2引导
    [HideInInspector] public int getmInlay = 0; //羽毛镶嵌1引导
    [HideInInspector] public int mineBattle = 0; //连续挑战5引导
    [HideInInspector] public int areanGuide = 0; //竞技场8引导
    [HideInInspector] public int unionGuide = 0; //工会10引导
    [HideInInspector] public int activateSecondeArmy = 0; //获得部队获得第二个部队17
    [HideInInspector] public int secondArmyUpLine = 0; //将第二个兵放到首发11
    [HideInInspector] public int getGem = 0; //获得魔宝石12
    [HideInInspector] public int gemCompound = 0; //魔宝石合成13
    [HideInInspector] public int emigrated = 0; //迁城19

    [HideInInspector] public int godEquipLottery = 0; //神像抽奖引导14
    [HideInInspector] public int godEquipCross = 0; //神像第一次合成阵眼引导15
    [HideInInspector] public int relicWarGuide = 0; //英灵战场
    [HideInInspector] public int godEquipTrian = 0; //神像第一次增幅引导24

    [HideInInspector] public int worldTree = 0; //世界树18

    [HideInInspector] public int armyTrain = 0; //兵营训练引导23
    [HideInInspector] public int ladderGuide = 0; //天梯引导25
    [HideInInspector] public int thirdArmyUpLine = 0; //第三兵种上阵
    [HideInInspector] public int abyssGuide = 0; //深渊20
    [HideInInspector] public int heroColGuide = 0; //武将合成26
    [HideInInspector] public int goldMineGuide = 0; //帝国金矿27
    [HideInInspector] public int campGuide = 0; //帝国军营28
    [HideInInspector] public int heroAdvance = 0; //武将进阶30(30/31/32)
    [HideInInspector] public int upOtcGuide = 0; //武将技能升级32
    [HideInInspector] public int otcRecastGuide = 0; //武将OTC重铸33
    [HideInInspector] public int armyBreakGuide = 0; //兵种突破35
    [HideInInspector] public int heroHaloGuide = 0;  //天象装备34
    [HideInInspector] public int lineUpThirthHero = 0; //第二次上阵武将6

    [HideInInspector] public int teamBattleOpen = 0; //开启组队战斗9
    [HideInInspector] public int DeepHeartOpen = 0; //开启深处之心16
    [HideInInspector] public int SoulGuideOpen = 0; //开启神魂21
    #endregion

    #region 二级界面传参

    /// <summary>
    /// Shared target id for special guides. Checks store a hero id or an army id here, FixedUpdate
    /// appends it to placeholder click paths, and CheckSpecialIndexPath, SetHeroIdFlag and
    /// SetArmyIdFlag compare against it.
    /// </summary>
    [HideInInspector] public int newHeroId; //新获得英雄Id
    /// <summary>
    /// CheckSpecialIndexPath holds back a step whose first click path contains newHeroId until this
    /// turns true. SetSeclectHero sets it 0.5 s after a shown icon list contains that id, and the
    /// Check methods reset it to false when they pick a new target.
    /// </summary>
    [HideInInspector] public bool m_HasSeclectHero = false; //是否已经选中英雄对应的英雄列表
    [HideInInspector] public int otcSkillId = 0; //要升级的Otc Id
    /// <summary>
    /// Index of the talent skill inside the hero template's talent_skills list, chosen by
    /// CheckUpOtcGuide. It selects skill_book[m_skillIndex] there and is appended to the
    /// TalentSkill/Table/ click path in FixedUpdate.
    /// </summary>
    [HideInInspector] private int m_skillIndex; //第几位技能索引
    [HideInInspector] public int thirdHeroUpLine = 0; //第三英雄引导

    [HideInInspector] public int sweepGuide = 0; //副本扫荡引导
    #endregion

    #endregion

    #region 变量

    //路径
    public Dictionary<int, T_base_guide_Template> guideInfo = new Dictionary<int, T_base_guide_Template>();  //引导数据
    /// <summary>
    /// Rows are keyed by step number from 1, and Count is treated as the last step.
    /// SpecialstepIndex runs from 1 up to Count + 1, which marks the guide as finished. FixedUpdate
    /// rewrites the click_path strings of these rows in place.
    /// </summary>
    private Dictionary<int, T_base_condition_guide_Template> conditionGuideInfo = new Dictionary<int, T_base_condition_guide_Template>();  //引导数据

    /// <summary>
    /// Parallel to m_oldLayer: entry i here is a lifted click target and entry i there is the layer
    /// it had before. Both lists are appended together and cleared together, and CloseNeedClick or
    /// CloseSpecialNeedClick uses the index pairing to restore layers.
    /// </summary>
    private List<GameObject> m_needClickObj = new List<GameObject>(); //存储需要点击的物体
    private List<int> m_oldLayer = new List<int>(); //存储旧物体的层级

    bool tempspecial;
    /// <summary>
    /// Selects the special-guide branch in FixedUpdate and DoNextSetp. OpenSpecialGuide sets it;
    /// CloseLastClick and the end-of-guide branch of DoNextSetp clear it.
    /// </summary>
    public bool m_OpebSpecialGuide
    {
        get
        {
            return tempspecial;
        }
        set
        {
            tempspecial = value;
        }
    }

    /// <summary>
    /// Turning this on shows the mask, activates the guide camera and resets stepIndex to 1, so
    /// every opening restarts the current path at its first step. Turning it off hides the mask and
    /// clears canGuide.
    /// </summary>
    public bool OpenGuide //主城以外清除OpenGuide
    {
        get
        {
            return m_OpenGuide;
        }
        set
        {
            m_OpenGuide = value;
            SetMaskSwitch(m_OpenGuide);

            if (m_OpenGuide == true)
            {
                m_cam.SetActive(true);
                stepIndex = 1;
            }
            else
            {
                canGuide = false;
            }
        }
    }

    /// <summary>
    /// CloseNeedClick recycles this object except on path 1 steps 4, 9, 11 and 17, where it stays
    /// in place.
    /// </summary>
    public GameObject m_guideObject { get; set; }
    /// <summary>
    /// Set to true after FixedUpdate draws a main-guide step and cleared by CloseNeedClick.
    /// </summary>
    public bool inGuide { get; set; }

    private GameObject m_tipTypeObj;
    private Vector3 m_needClickPos;       //存储需要点击的物体位置
    private Transform m_parent;

    /// <summary>
    /// True means the next step has yet to be drawn. FixedUpdate builds the step only while it is
    /// true and then sets it false, so each step is built once. The advancing handlers set it true
    /// again, and their guards also require it to be false, so a second click on the same drawn
    /// step does nothing.
    /// </summary>
    [HideInInspector]
    public bool isStepFinish = true;

    /// <summary>
    /// Paths count from 1. IsCloseGuide compares this value with baseGuide.DataSet.Count to decide
    /// whether the main tutorial is over.
    /// </summary>
    int mpathIndex = 1;
    int tempStepIndex = 1;


    public int pathIndex
    {
        get
        {
            return mpathIndex;
        }
        set
        {
            mpathIndex = value;

        }
    }
    public int stepIndex
    {
        get
        {
            return tempStepIndex;

        }
        set
        {
            tempStepIndex = value;
        }
    }

    /// <summary>
    /// Id of the running condition guide. FixedUpdate, ChooseGuideUIJump and DoBackGuideHalleJump
    /// branch on it, and it keeps its last value after the guide ends, which the city-panel check
    /// in FixedUpdate still reads.
    /// </summary>
    public int SpecialpathIndex = 1;
    public int SpecialstepIndex = 1;

    /// <summary>
    /// Raised when the player level reaches guideInfo[stepIndex].level. FixedUpdate then calls
    /// OpenGuideSwitch once the UI state fits the step and lowers the flag again.
    /// </summary>
    public bool canGuide;   //判断是否可以开启引导流程
    /// <summary>
    /// Reads the static instance rather than this object, so it reflects the singleton set in
    /// Awake.
    /// </summary>
    public bool IsGuideing   //判断是否在引导  除主引导和特殊引导 其他都置true  来查询操作屏蔽其他按钮的判断使用
    {
        get
        {
            if (instance.canGuide == true || instance.OpenGuide == true ||instance.m_OpebSpecialGuide==true )
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Example: path 19 step 2 gives false, path 19 step 3 gives true, and path 20 step 1 gives
    /// true.
    /// </summary>
    public bool FinishNornalGuide  //判断是否在引导结束
    {
        get
        {
            if ( (pathIndex >= 19 && stepIndex >= 3)  ||(pathIndex > 19))
                { return true; }
            return false;
        }
    }
    /// <summary>
    /// Root of the dialogue panels. SetDialogId activates this root and shows at most one of Left,
    /// Middle and MiddleNormal.
    /// </summary>
    private GameObject m_dialogue;
    private GameObject Left;
    private GameObject Right;
    private GameObject Middle;
    private GameObject MiddleNormal;
    private GameObject m_mask;
    private GameObject m_normalHandTip;
    private Transform m_Ltex;   //图片
    private UILabel m_Lcontent;

    private UILabel m_Middle;
    private UILabel m_MiddleNew;

    //摄像机
    public GameObject m_cam;
    /// <summary>
    /// Head model that SetDialogId spawns under m_Ltex for the left-hand dialogue and recycles on
    /// its next call.
    /// </summary>
    private GameObject m_model;

    /// <summary>
    /// Scene object the tip points at. For Copy3dBtn steps the tip is placed over this object's
    /// world position through UITool.SetWorldToUIPoint. AddHandTip sets it and clears it again
    /// after use.
    /// </summary>
    private GameObject m_touchObj;    //记录点击事件
    #endregion

    #region 功能引导
    /// <summary>
    /// Set with m_hitSpecialGuideType by SetSpecialAtturibte. A nonzero type blocks
    /// SetSpecialAtturibte and most Check methods until CloseSpecialTipObj, CloseLastClick or the
    /// end of DoNextSetp resets it to 0.
    /// </summary>
    [HideInInspector]
    public bool m_hitSpecialGuide = false;                //战斗结束或进城后是否有特殊引导
    [HideInInspector]
    public int m_hitSpecialGuideType = 0;                 //战斗结束或进城后为哪个特殊引导

    
    #endregion

    #region 第二步
    /// <summary>
    /// Makes the first mask click on step 1 of a special guide run ShowSpecialGuide only once.
    /// OpenSpecialGuide resets it to false.
    /// </summary>
    bool isFirstSpecialSetp = false;                             //特殊引导第一步是否响应点击
    GameObject m_HandTips;
    GameObject m_HandTipMask;
    /// <summary>
    /// When false, the head "0" branches of FixedUpdate return without drawing. ChecktStepIndexPath
    /// or CheckSpecialIndexPath set it true once the step's first click path can be found.
    /// </summary>
    private bool existpath = false;

    private bool isExistPath
    {
        get { return existpath; }
        set { existpath = value; }
    }

    /// <summary>
    /// While true, the main-guide part of FixedUpdate stops after the canGuide check, so the
    /// current step is not drawn. SetTipsGuide sets it and CloseTipGuideDoNext clears it.
    /// </summary>
    [HideInInspector]
    public bool isTipGuide = false;                                         //是否关闭所有按钮只打开右下角一个提示框的引导
    #endregion

    /// <summary>
    /// Pooled hand tip or effect attached by AddHandTip or AddMineGoldTip. It is recycled by
    /// AddHandTip and CloseLastClick.
    /// </summary>
    private GameObject tipGuideObj = null;

    //主城以外关掉引导
    public GameObject backBtn;

    public bool isFlagGoldDraw = false;
    public bool isDiamondDraw = false;
    public bool isDeepHeartClick = true;
    #region NGUI回调
    /// <summary>
    /// Registers the singleton and resolves children by fixed relative paths. A missing child makes
    /// the .gameObject or GetComponent access throw here, so renaming nodes in the guide prefab
    /// needs matching changes.
    /// </summary>
    void Awake()
    {
        instance = this;

        // 找到当前引导层中的对象
        m_cam = transform.FindChild("Camera").gameObject;
        m_dialogue = transform.FindChild("Dialogue").gameObject;
        Left = transform.FindChild("Dialogue/Anchor_Buttom/Left").gameObject;
        Right = transform.FindChild("Dialogue/Anchor_Buttom/Right").gameObject;
        Middle = transform.FindChild("Dialogue/Anchor_Top/Middle").gameObject;
        MiddleNormal = transform.FindChild("Dialogue/Anchor_Top/MiddleNormal").gameObject;
        m_mask = transform.FindChild("Mask").gameObject;
        backBtn = transform.FindChild("pass").gameObject;

        m_Ltex = transform.FindChild("Dialogue/Anchor_Buttom/Left/Model");//模型挂点
        m_Lcontent = transform.FindChild("Dialogue/Anchor_Buttom/Left/Content").GetComponent<UILabel>();

        m_Middle = transform.FindChild("Dialogue/Anchor_Top/Middle/Content").GetComponent<UILabel>();
        m_MiddleNew = transform.FindChild("Dialogue/Anchor_Top/MiddleNormal/Content").GetComponent<UILabel>();
        m_normalHandTip = transform.FindChild("Dialogue/Anchor_Top/MiddleNormal/HandTips").gameObject;
        m_HandTips = transform.FindChild("Dialogue/Anchor_Top/Middle/HandTips").gameObject;
        m_HandTipMask = transform.FindChild("Dialogue/Anchor_Top/Middle/Mask").gameObject;
        // Saves the close state at startup as 1 or 0.
        PlayerPrefs.SetInt("IfCloseGuid", CloseGuide == true ? 1 : 0);

        // A click on the full-screen mask advances dialogue steps, and the pass button skips the
        // tutorial.
        UIEventListener.Get(m_mask).onClick = DoNextSetp;
        UIEventListener.Get(backBtn).onClick = ClickPass;
    }
    #endregion

    /// <summary>
    /// Skips the tutorial: the guide jumps to path 2 step 1, the new position is recorded on the
    /// server and a fresh login is requested, the same sequence DoNextSetp runs when path 1 ends.
    /// CloseNeedClick runs before pathIndex changes, so its path-1 exceptions still apply to the
    /// step being left.
    /// </summary>
    void ClickPass(GameObject obj)
    {

        Debug.Log("进入主城");
        SetStepFinishState(true);
        CloseNeedClick();
        OpenGuide = false;
        m_dialogue.SetActive(false);
        // Path 2 step 1 is the point that DoNextSetp also treats as entering the main city after
        // path 1.
        pathIndex = 2;
        stepIndex = 1;
        TcpSend.RequestRecordNoviceProcess(pathIndex, stepIndex, 0);
        m_mask.SetActive(false);
        m_dialogue.SetActive(false);
       
        MyBattleTool.ClearAllGameDelegate();
        // isWaitReceive is raised after the login request, just as in the DoNextSetp path-1
        // ending.
        TcpSend.RequestPlayerLogin(GameManager.uInfo.playerId);
        GameManager.instrance.isWaitReceive = true;
        obj.SetActive(false);

    }

    /// <summary>
    /// Every advancing handler and the draw code in FixedUpdate pass through this setter.
    /// </summary>
    public void SetStepFinishState(bool enable)
    {
        isStepFinish = enable;
    }



    #region 引导开启
    /// <summary>
    /// Draws guide steps. The Editor-only test keys run first. Then the special branch runs while
    /// m_OpebSpecialGuide is true, and otherwise the main branch opens or draws the main guide. A
    /// draw that returns early leaves isStepFinish true, so the same step is tried again on the
    /// next physics tick.
    /// </summary>
    void FixedUpdate()
    {
        #region 【G4】 【测试】
        int i = 0;
        int j = 0;
        // Test keys, active only when running in the Windows editor: each key rewrites life,
        // attack, critical or dodge values on the current BattleManager units.
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            if (Input.GetKeyDown(KeyCode.F2) && null == UIManager.instance && null != BattleManager.instrance)
            {
                i = BattleManager.instrance.enemys.Count;
                for (int k = 0; k < i; k++)
                {
                    BattleManager.instrance.enemys[k].GetComponent<Controller>().status.statusCal.life = 0;
                }
            }

            // F3: models on the Enemy layer get calculated life 0, and every other model gets life
            // 500000 and attack 5 in both status and statusCal.
            if (Input.GetKeyDown(KeyCode.F3) && null != BattleManager.instrance)
            {
                i = BattleManager.instrance.allModels.Count;
                for (int k = 0; k < i; k++)
                {
                    if (BattleManager.instrance.allModels[k].GetComponent<Controller>().gameObject.layer == LayerMask.NameToLayer("Enemy"))
                    {
                        BattleManager.instrance.allModels[k].GetComponent<Controller>().status.statusCal.life = 0;
                    }
                    else
                    {
                        BattleManager.instrance.allModels[k].GetComponent<Controller>().status.statusCal.life = 500000;
                        BattleManager.instrance.allModels[k].GetComponent<Controller>().status.status.life = 500000;
                        BattleManager.instrance.allModels[k].GetComponent<Controller>().status.status.attact = 5;
                        BattleManager.instrance.allModels[k].GetComponent<Controller>().status.statusCal.attact = 5;
                    }
                }
            }

            // F4: heroes that are neither Soldier nor Cure AI, and enemies that are neither
            // EnemySolider nor EnemyCure AI, get calculated life 0. The remaining units get life
            // 50000, critical 0.5 and dodge 0.2.
            if (Input.GetKeyDown(KeyCode.F4) && null != BattleManager.instrance)
            {
                i = BattleManager.instrance.heros.Count;
                for (int k = 0; k < i; k++)
                {
                    if (BattleManager.instrance.heros[k].GetComponent<Controller>().ai.type != global::AIType.Soldier && BattleManager.instrance.heros[k].GetComponent<Controller>().ai.type != global::AIType.Cure)
                    {
                        BattleManager.instrance.heros[k].GetComponent<Controller>().status.statusCal.life = 0;
                    }
                    else
                    {
                        BattleManager.instrance.heros[k].GetComponent<Controller>().status.statusCal.life = 50000;
                        BattleManager.instrance.heros[k].GetComponent<Controller>().status.statusCal.critical = 0.5f;
                        BattleManager.instrance.heros[k].GetComponent<Controller>().status.status.life = 50000;
                        BattleManager.instrance.heros[k].GetComponent<Controller>().status.status.critical = 0.5f;
                        BattleManager.instrance.heros[k].GetComponent<Controller>().status.status.dodge = 0.2f;
                        BattleManager.instrance.heros[k].GetComponent<Controller>().status.statusCal.dodge = 0.2f;
                    }
                }

                i = BattleManager.instrance.enemys.Count;
                for (int k = 0; k < i; k++)
                {
                    if (BattleManager.instrance.enemys[k].GetComponent<Controller>().ai.type != global::AIType.EnemySolider && BattleManager.instrance.enemys[k].GetComponent<Controller>().ai.type != global::AIType.EnemyCure)
                    {
                        BattleManager.instrance.enemys[k].GetComponent<Controller>().status.statusCal.life = 0;
                    }
                    else
                    {
                        BattleManager.instrance.enemys[k].GetComponent<Controller>().status.statusCal.life = 50000;
                        BattleManager.instrance.enemys[k].GetComponent<Controller>().status.statusCal.critical = 0.5f;
                        BattleManager.instrance.enemys[k].GetComponent<Controller>().status.status.life = 50000;
                        BattleManager.instrance.enemys[k].GetComponent<Controller>().status.status.critical = 0.5f;
                        BattleManager.instrance.enemys[k].GetComponent<Controller>().status.status.dodge = 0.2f;
                        BattleManager.instrance.enemys[k].GetComponent<Controller>().status.statusCal.dodge = 0.2f;

                    }
                }
            }

            //查看当前HP
            if (Input.GetKeyDown(KeyCode.F1) &&  null == UIManager.instance && null != BattleManager.instrance )
            {
                // F1 works only outside the UI scene (UIManager.instance null) and sets each
                // hero's calculated life to 0.
                i = BattleManager.instrance.heros.Count;
                for (int k = 0; k < i; k++)
                {
                    BattleManager.instrance.heros[k].GetComponent<Controller>().status.statusCal.life = 0;
                }
            }
        }
        #endregion

        // A closed guide stops here unless a special guide is running, because OpenSpecialGuide
        // turns the special flag on independently of CloseGuide.
        if (CloseGuide == true && !m_OpebSpecialGuide)
            return;

        // On the city panel during a UI change, drawing pauses unless the last special path id is
        // 7, 9, 12 or 14. This check reads SpecialpathIndex even when no special guide is open.
        if (null != UIManager.instance &&UIManager.instance.uiState == UIState.UI_Citypanel&&SpecialpathIndex!=7&& SpecialpathIndex != 9 && SpecialpathIndex != 12 && SpecialpathIndex != 14 && GameManager.instrance.getUIChange == true)
            return;

        if (m_OpebSpecialGuide)
        {
            if (isStepFinish)
            {
                // A head other than "0" marks a dialogue step. The dialogue is shown, any listed
                // objects are lifted onto the Guide layer, and the step advances through a mask
                // click in DoNextSetp. A click_path[0] of "0" means there is nothing to lift.
                if (conditionGuideInfo[SpecialstepIndex].head != "0")
                {
                    SetDialogId(conditionGuideInfo[SpecialstepIndex].head, conditionGuideInfo[SpecialstepIndex].content);
                    if (conditionGuideInfo[SpecialstepIndex].click_path[0] != "0")
                    {
                        j = conditionGuideInfo[SpecialstepIndex].click_path.Count;
                        for (i = 0; i < j; i++)
                        {
                            m_needClickObj.Add(GameObject.Find(conditionGuideInfo[SpecialstepIndex].click_path[i]));
                            int tmpNum = m_needClickObj.Count;
                            m_oldLayer.Add(m_needClickObj[tmpNum - 1].layer);
                            // Each target is disabled while Pool.SetLayer moves it to the Guide
                            // layer and is then re-enabled; every lifting site in this class uses
                            // this sequence, and CloseSpecialNeedClick reverses it with the saved
                            // layer.
                            m_needClickObj[tmpNum - 1].SetActive(false);
                            Pool.SetLayer(m_needClickObj[tmpNum - 1], LayerMask.NameToLayer("Guide"));
                            m_needClickObj[tmpNum - 1].SetActive(true);
                        }
                    }

                    if (!m_HandTips.activeSelf)
                    {
                        m_HandTips.SetActive(true);
                    }


                    if (!m_HandTipMask.activeSelf)
                    {
                        m_HandTipMask.SetActive(true);
                    }
                }
                else 
                {
                    // A click step waits until CheckSpecialIndexPath has found its path. Returning
                    // here keeps isStepFinish true, so the step is retried each tick.
                    if (!isExistPath)
                        return;

                    if (m_HandTips.activeSelf)
                    {
                        m_HandTips.SetActive(false);
                    }


                    if (m_HandTipMask.activeSelf)
                    {
                        m_HandTipMask.SetActive(false);
                    }

                    // Content "0" or "2" means the player must click the listed objects; any other
                    // content parents the tip to the guide root and lifts nothing.
                    if (conditionGuideInfo[SpecialstepIndex].content == "0" ||
                          conditionGuideInfo[SpecialstepIndex].content == "2")
                    {
                        Debug.Log("SpecialstepIndex:" + SpecialstepIndex + " SpecialpathIndex:" + SpecialpathIndex);
                        #region 如果进入第三兵种名字界面，指向改名框
                        // Special path 3 step 22 points the tip at a single object and later moves
                        // the tip to a fixed local position.
                        if (SpecialpathIndex == 3 && SpecialstepIndex == sPath15)
                        {
                            m_touchObj = GameObject.Find(conditionGuideInfo[stepIndex].click_path[0]);
                            m_parent = this.transform;
                        }
                        else
                        {
                            for (i = 0; i < conditionGuideInfo[SpecialstepIndex].click_path.Count; i++)
                            {
                                #region 武将经验界面专用判断
                                // For these special paths, click paths ending in "/" are
                                // placeholders completed with the current target. For example,
                                // with newHeroId 101,
                                // "HallUI/UI_HeroDetailPanel/HeroMessagePanel/HeroIcon/Table/"
                                // becomes ".../Table/101/Icon". Because the row is rewritten in
                                // place, a later visit no longer equals the placeholder, and the
                                // id is not appended twice.
                                if (SpecialpathIndex == 4 || SpecialpathIndex == 14 || SpecialpathIndex == 15 || SpecialpathIndex == sPath26 || SpecialpathIndex == sPath27 || SpecialpathIndex == 33 || SpecialpathIndex == 34)
                                {
                                    if (conditionGuideInfo[SpecialstepIndex].click_path[i] == "HallUI/UI_HeroDetailPanel/HeroMessagePanel/HeroIcon/Table/")
                                    {
                                        conditionGuideInfo[SpecialstepIndex].click_path[i] = conditionGuideInfo[SpecialstepIndex].click_path[i] + newHeroId.ToString() + "/Icon";
                                    }
                                    else if (conditionGuideInfo[SpecialstepIndex].click_path[i] == "UI_ArmyDetailPanel/Panel/HeroIcon/Table/")
                                    {
                                        conditionGuideInfo[SpecialstepIndex].click_path[i] = conditionGuideInfo[SpecialstepIndex].click_path[i] + newHeroId.ToString();
                                    }
                                    else if (conditionGuideInfo[SpecialstepIndex].click_path[i] == "HallUI/UI_SquadPanel/ArmyPanel/move/ScrollVIew/IconList/")
                                    {
                                        conditionGuideInfo[SpecialstepIndex].click_path[i] = conditionGuideInfo[SpecialstepIndex].click_path[i] + newHeroId.ToString();
                                    }
                                    else if (conditionGuideInfo[SpecialstepIndex].click_path[i] == "HallUI/UI_HeroDetailPanel/HeroMessagePanel/RightPanel/TalentSkill/Table/")
                                    {
                                        // The talent-skill placeholder takes m_skillIndex instead,
                                        // e.g. index 2 gives ".../TalentSkill/Table/2/LvUpButton".
                                        conditionGuideInfo[SpecialstepIndex].click_path[i] = conditionGuideInfo[SpecialstepIndex].click_path[i] + m_skillIndex.ToString() + "/LvUpButton";
                                    }
                                    else if (conditionGuideInfo[SpecialstepIndex].click_path[i] == "HallUI/UI_SquadPanel/HeroPanel/move/ScrollVIew/IconList/")
                                    {
                                        conditionGuideInfo[SpecialstepIndex].click_path[i] = conditionGuideInfo[SpecialstepIndex].click_path[i] + newHeroId.ToString();
                                    }
                                }
                                #endregion

                                #region 副本扫荡界面专用判断
                                // On special path 5 step 4 the clickable object is the third child
                                // (GetChild(2)) of the found node rather than the node itself.
                                if (SpecialpathIndex == 5 && SpecialstepIndex == 4)
                                {
                                    GameObject btnParent = GameObject.Find(conditionGuideInfo[SpecialstepIndex].click_path[i]);
                                    this.m_needClickObj.Add(btnParent.transform.GetChild(2).gameObject);
                                }
                                else  
                                {
                                    this.m_needClickObj.Add(GameObject.Find(conditionGuideInfo[SpecialstepIndex].click_path[i]));
                                }
                                #endregion

                                int tmpNum = m_needClickObj.Count;
                                // A target that cannot be found ends the whole special guide
                                // through CloseLastClick instead of retrying.
                                if (null == m_needClickObj[tmpNum - 1])
                                {
                                    CloseLastClick();
                                    Debug.Log("path is error, and can not find the obj......................");
                                    return;
                                }

                                //强制读取缓存值变量
                                if (SpecialstepIndex == 5 && SpecialpathIndex == 15 && PlayerPrefs.HasKey("isAutoBattle"))
                                    PlayerPrefs.SetInt("isAutoBattle", 0);

                                Debug.Log("Path_Speci= " + conditionGuideInfo[SpecialstepIndex].click_path[i] + " i=" + i);
                                //玩家点击mask后关闭引导
                                if (null != m_needClickObj[tmpNum - 1].GetComponent<BoxCollider>())
                                { //如果是最后一步
                                    // Only objects with a BoxCollider get a handler. The listed
                                    // path/step pairs get no handler here, so clicking their
                                    // targets does not advance from this code. On the last step
                                    // (SpecialstepIndex equal to Count) the click ends the guide
                                    // through CloseLastClick, and on other steps the click
                                    // advances through CloseSpecialTipObj.
                                    if ((SpecialpathIndex == 15 && SpecialstepIndex == 3) ||
                                        (SpecialpathIndex == 4 && SpecialstepIndex == 2) ||
                                        (SpecialpathIndex == 5 && SpecialstepIndex == 4) ||
                                        (SpecialpathIndex == 6 && SpecialstepIndex == 4) ||
                                         SpecialpathIndex == Path10 && SpecialstepIndex == 5)
                                    {
                                    }
                                    else if (SpecialstepIndex == conditionGuideInfo.Count)
                                    {
                                        UIEventListener.Get(m_needClickObj[tmpNum - 1].gameObject).onClick += CloseLastClick;
                                    }
                                    else
                                    {
                                        UIEventListener.Get(m_needClickObj[tmpNum - 1].gameObject).onClick += CloseSpecialTipObj;
                                    }
                                }
                                // The original layer is saved at the same index as the object so
                                // CloseSpecialNeedClick can restore it.
                                m_oldLayer.Add(m_needClickObj[tmpNum - 1].layer);
                                m_needClickObj[tmpNum - 1].SetActive(false);
                                Pool.SetLayer(m_needClickObj[tmpNum - 1], LayerMask.NameToLayer("Guide"));

                                m_needClickObj[tmpNum - 1].SetActive(true);

                            }  //判断点击对象结束

                            // The tip attaches to the first target found for the step.
                            m_parent = m_needClickObj[0].transform;
                        }
                        #endregion


                    }
                    else
                    {
                        m_parent = this.transform;
                    }

                    // The tip prefab name is built from tip_type, e.g. tip_type 3 loads
                    // "UI_GuideType_3". Its collider is switched off so clicks reach the lifted
                    // target instead of the tip.
                    m_tipTypeObj = PoolManager.instrance.GetResource("UI_GuideType_" + conditionGuideInfo[SpecialstepIndex].tip_type, m_parent, LayerMask.NameToLayer("Guide"));
                    m_tipTypeObj.GetComponent<BoxCollider>().enabled = false;

                    // The rename step of special path 3 places the tip at a fixed local offset
                    // instead of on its parent's origin.
                    if (SpecialpathIndex == 3 && SpecialstepIndex == sPath15)
                        m_tipTypeObj.transform.localPosition = new Vector3(4f, -307f);
                    CartoonManager.instance.DoReady();
                    // DoReady prepares the animation, and PlayMask starts it 0.55 s later on
                    // whatever tip is current then.
                    Invoke("PlayMask", 0.55f);
                    SetTipActivte();
                }
                // This is reached only after a full draw. The early returns above skip it, and
                // those steps are redrawn on later ticks.
                SetStepFinishState(false);
            }
        }
        else
        {
            // The main guide opens once canGuide is set and a UIManager exists, if the UI is the
            // city panel, if paths 5/6/7 step 1 are on the map panel, or if path 10 step 1 is on
            // the army detail panel. Because of how the conditions are grouped, path 8 opens in
            // any UI state.
            if (canGuide == true)
            {
                if (null != UIManager.instance)
                {
                    if (UIManager.instance.uiState == UIState.UI_Citypanel || ((this.pathIndex == 5 && this.stepIndex == 1 || this.pathIndex == 6 && this.stepIndex == 1 || this.pathIndex == 7 && this.stepIndex == 1) && UIManager.instance.uiState == UIState.UI_MapPanel || (this.pathIndex == Path10 && this.stepIndex == 1 && UIManager.instance.uiState == UIState.UI_ArmyDetailPanel || this.pathIndex == 8)))
                    {
                        OpenGuideSwitch();
                        canGuide = false;
                    }
                }
            }


            #region 关闭引导按钮 打开提示框

            // In tip mode nothing is drawn. CloseTipGuideDoNext later resumes the main guide.
            if (isTipGuide)
            {
                return;
            }
            #endregion


            // Builds the current main step once. The draw ends by setting isStepFinish false and
            // inGuide true.
            if (OpenGuide == true && isStepFinish)
            {
                // Dialogue step: the text comes from SetDialogId, and the mask click in DoNextSetp
                // advances it.
                if (guideInfo[stepIndex].head != "0")
                {
                    // Every dialogue step of path 1 first clears the battle head-icon area when a
                    // battle is running.
                    if (this.pathIndex == 1 && BattleManager.instrance != null)
                    {
                        BattleManager.instrance.RecycleHeadIconArea();
                    }

                    SetDialogId(guideInfo[stepIndex].head, guideInfo[stepIndex].content);

                    //神谕之森之雾里对话框
                    if (this.pathIndex == 1 && this.stepIndex == 14)
                    {
                        StoryManager.instanrce.CreateGuideBattleArmy(888880, 4, 2f);
                    }
                    else if (pathIndex == 18) //当是奖励时，改变深度
                    {
                        // Path 18 raises the guide panel depth to 30, and DoNextSetp sets it back
                        // to 12 on path 18.
                        this.GetComponent<UIPanel>().depth = 30;
                    }
                    // Unlike the special branch, m_parent ends up on the last listed object, so
                    // the tip attaches to the final target.
                    if (guideInfo[stepIndex].click_path[0] != "0")
                    {
                        j = 0;
                        while (j < guideInfo[stepIndex].click_path.Count)
                        {
                            Debug.Log(" Get_Path = " + guideInfo[stepIndex].click_path[j]);
                            m_needClickObj.Add(GameObject.Find(guideInfo[stepIndex].click_path[j]));

                            m_oldLayer.Add(m_needClickObj[m_needClickObj.Count - 1].layer);
                            m_needClickObj[m_needClickObj.Count - 1].SetActive(false);
                            Pool.SetLayer(m_needClickObj[m_needClickObj.Count - 1], LayerMask.NameToLayer("Guide"));

                            m_needClickObj[m_needClickObj.Count - 1].SetActive(true);
                            // Kept at the last lifted object for the GetResource call below.
                            m_parent = m_needClickObj[m_needClickObj.Count - 1].transform;
                            j++;
                        }
                        //提示点击类型，由于提示类型在最下层，所以最后设置
                        m_tipTypeObj = PoolManager.instrance.GetResource("UI_GuideType_" + guideInfo[stepIndex].tip_type, m_parent, LayerMask.NameToLayer("Guide"));
                        // The tip is created after all targets are lifted so it sits under the
                        // last one, and its collider is off so it does not intercept their clicks.
                        m_tipTypeObj.GetComponent<BoxCollider>().enabled = false;
                    }

                    // Middle is reset to its default position on every dialogue step. Only path 9
                    // step 4 moves it to x 660 below.
                    Middle.transform.localPosition = new Vector3(0, -500, -600);
                    // Hand tips are hidden for path 9 step 4, path 15 step 5 and every step of
                    // path 1, and shown for all other dialogue steps.
                    if ((pathIndex == 9 && stepIndex == 4) ||
                        (pathIndex == 15 && stepIndex == 5) // 禁地的特殊情况
                        || (pathIndex == 1)
                        )
                    {
                        m_HandTips.SetActive(false);
                        m_HandTipMask.SetActive(false);
                        if (pathIndex == 9 && stepIndex == 4)
                        {
                            Middle.transform.localPosition = new Vector3(660, -500, -600);
                        }
                    }
                    else
                    {
                        if (!m_HandTips.activeSelf)
                        {
                            m_HandTips.SetActive(true);
                        }
                        if (!m_HandTipMask.activeSelf)
                        {
                            m_HandTipMask.SetActive(true);
                        }
                    }
                    // A dialogue step needs no path search, so the flag is set directly.
                    isExistPath = true;
                }
                else
                {
                    // Click step: returns and retries each tick until ChecktStepIndexPath reports
                    // the path exists.
                    if (!isExistPath)
                        return;

                    if (m_HandTips.activeSelf)
                    {
                        m_HandTips.SetActive(false);
                    }

                    if (m_HandTipMask.activeSelf)
                    {
                        m_HandTipMask.SetActive(false);
                    }

                    // Content "0" or "2" lifts targets from click_path; any other content (such as
                    // a chapter id for DoEnterCopy) parents the tip to the guide root.
                    if (guideInfo[stepIndex].content == "0" ||
                        guideInfo[stepIndex].content == "2")
                    {
                        // Copy3dBtn targets are scene objects. The map section node receives a
                        // callback to CloseTipObj instead of a UI click handler, and the tip is
                        // positioned over the object further down.
                        if (guideInfo[stepIndex].clickType == ClickType.Copy3dBtn)
                        {
                            m_touchObj = GameObject.Find(guideInfo[stepIndex].click_path[0]);
                            // A missing scene object leaves isStepFinish true so the step is
                            // attempted again on the next tick.
                            if (null == m_touchObj)
                            {
                                return;
                            }
                            MapSectionNode node = m_touchObj.GetComponentInChildren<MapSectionNode>();
                            if (null != node)
                            {
                                // The lambda ignores the clicked object and advances the main
                                // guide like a UI click would.
                                node.SetGuideEvent(() => CloseTipObj());
                            }
                            m_parent = this.transform;
                        }
                        else  //一般引导
                        {
                            i = 0;
                            while (i < guideInfo[stepIndex].click_path.Count)
                            {
                                GameObject needclickObj = GameObject.Find(guideInfo[stepIndex].click_path[i]);
                                // A missing object aborts this draw and isStepFinish stays true.
                                // Objects lifted earlier in this loop remain in m_needClickObj.
                                if (needclickObj == null)
                                {
                                    return;
                                }
                                else if (needclickObj)
                                {
                                    m_needClickObj.Add(needclickObj);
                                    Debug.Log("Path = " + guideInfo[stepIndex].click_path[i] + " path = " + this.pathIndex + " stepIndex = " + this.stepIndex + "---------------------");
                                    m_oldLayer.Add(m_needClickObj[m_needClickObj.Count - 1].layer);
                                    m_needClickObj[m_needClickObj.Count - 1].SetActive(false);

                                    Pool.SetLayer(m_needClickObj[m_needClickObj.Count - 1], LayerMask.NameToLayer("Guide"));

                                    m_needClickObj[m_needClickObj.Count - 1].SetActive(true);

                                    // False for these path/step pairs, so clicking their targets
                                    // does not call CloseTipObj. Those steps advance through other
                                    // calls, such as CloseTipGuideDoNext.
                                    bool tmbello = true;

                                    if (pathIndex == 4 && stepIndex == 3 || //第一个商店 (抽卡)
                                        pathIndex == 18 && stepIndex == 4 || //die英雄精英副本 （挑战）
                                        pathIndex == 18 && stepIndex == 3 ||  //精英副本 扫荡按钮
                                        pathIndex == 13 && stepIndex == 4 || //副本扫荡引导 （扫荡）
                                        pathIndex == 12 && stepIndex == 3 ||
                                        pathIndex == 6 && stepIndex == 3)   //第二次上阵
                                    {
                                        tmbello = false;
                                    }

                                    //玩家点击某物体后关闭引导
                                    if ((int)guideInfo[stepIndex].clickType == 0 && tmbello)
                                    {
                                        // For clickType 0, NGUI targets with a BoxCollider get
                                        // CloseTipObj added to onClick, and MapNode targets get
                                        // AddEvent(true). CloseNeedClick undoes both the same way.
                                        if (null != m_needClickObj[m_needClickObj.Count - 1].GetComponent<BoxCollider>())
                                        {
                                            UIEventListener.Get(m_needClickObj[m_needClickObj.Count - 1].gameObject).onClick += CloseTipObj;
                                        }
                                        else if (null != m_needClickObj[m_needClickObj.Count - 1].GetComponent<MapNode>())
                                        {
                                            m_needClickObj[m_needClickObj.Count - 1].GetComponent<MapNode>().AddEvent(true);
                                        }
                                    }
                                }
                                ++i;
                            }

                            // With no targets found, m_parent keeps whatever value the previous
                            // step left in it.
                            if (m_needClickObj.Count > 0)
                            {
                                m_parent = m_needClickObj[0].transform;
                            }
                        }

                    }
                    else
                    {
                        m_parent = this.transform;
                    }
                    //提示点击类型，由于提示类型在最下层，所以最后设置
                    m_tipTypeObj = PoolManager.instrance.GetResource("UI_GuideType_" + guideInfo[stepIndex].tip_type, m_parent, LayerMask.NameToLayer("Guide"));
                    // The collider starts disabled. It is re-enabled below only when the step's
                    // content makes the tip itself clickable.
                    m_tipTypeObj.GetComponent<BoxCollider>().enabled = false;
                    // Placement rules: path 10 step 4 uses a fixed local position with z -600;
                    // Copy3dBtn converts the target's world position to UI space and adds a
                    // GuideType once to keep following it; every other tip sits at its parent's
                    // origin.
                    if (pathIndex == Path10 && stepIndex == 4)
                    {
                        m_tipTypeObj.transform.localPosition = new Vector3(0f, 0f, -600f);
                    }
                    else if (guideInfo[stepIndex].clickType == ClickType.Copy3dBtn)
                    {
                        m_tipTypeObj.transform.position = UITool.SetWorldToUIPoint(m_touchObj.transform.position, 0f);
                        if (null == m_tipTypeObj.GetComponent<GuideType>())
                        {
                            m_tipTypeObj.AddComponent<GuideType>();
                            GuideType type = m_tipTypeObj.GetComponent<GuideType>();
                            type.SetPos(this.m_touchObj.transform);
                        }
                    }
                    else
                    {
                        m_tipTypeObj.transform.localPosition = Vector3.zero;
                    }
                    // A content value other than "0" makes the tip clickable. For "1", DoEnterCopy
                    // parses the content as the chapter map id, so "1" opens chapter 1; for "2",
                    // DoClickHand just advances. Other values keep the collider on without setting
                    // a handler here.
                    if (guideInfo[stepIndex].content != "0")
                    {
                        m_tipTypeObj.GetComponent<BoxCollider>().enabled = true;
                        if (guideInfo[stepIndex].content == "1")    //提示有副本
                        {
                            UIEventListener.Get(m_tipTypeObj).onClick = DoEnterCopy;
                        }
                        else if (guideInfo[stepIndex].content == "2")  //提示点击手型
                        {
                            UIEventListener.Get(m_tipTypeObj).onClick = DoClickHand;
                        }
                    }
                    CartoonManager.instance.DoReady();
                    Invoke("PlayMask", 0.55f);
                    SetTipActivte();
                }
                // Marks that targets are lifted. CloseNeedClick clears it.
                inGuide = true;
                SetStepFinishState(false);
            }
        }


    }

    

    /// <summary>
    /// Runs through Invoke 0.55 s after a step is drawn. If the tip was recycled in the meantime
    /// the call does nothing.
    /// </summary>
    private void PlayMask()
    {
        if (null != m_tipTypeObj)
        {
            CartoonManager.instance.Do(m_tipTypeObj.transform, new Vector3(220f, 220f, 10f));
        }
    }

    /// <summary>
    /// With open false it returns at once, so this call can only switch the camera on, and only
    /// while the main guide is off.
    /// </summary>
    public void GuideCamSwitch(bool open = true, CamEffectType mType = CamEffectType.UiCamEffect)
    {
        if (open == false)
            return;
        if (OpenGuide == false)
        {
            m_cam.SetActive(open);
        }
    }

    /// <summary>
    /// Advances the main guide when a lifted target, a tip or a map node is clicked. The guard
    /// accepts one click per drawn step. CloseNeedClick runs before stepIndex++ so its clickType
    /// lookup matches the step whose handlers are being removed.
    /// </summary>
    public void CloseTipObj(GameObject obj = null)
    {
        if (isStepFinish == false && OpenGuide == true)
        {
            // Rows with sendflag 1 are not recorded on the server; all others report the step just
            // completed.
            if (guideInfo[stepIndex].sendflag != 1)
                TcpSend.RequestRecordNoviceProcess(this.pathIndex, this.stepIndex, 0);
            CloseNeedClick();
            stepIndex++;
            SetStepFinishState(true);
            SetMaskSwitch(true);
            m_dialogue.SetActive(false);

            //判断是否跳转步骤
            if (SetTipsGuide() == true)
            {
                // Paths 7, 11, 17 and 19 at step 1 switch to tip mode and wait for
                // CloseTipGuideDoNext.
                return;
            }

            //判断当前步骤是否到达最后的步骤
            if (stepIndex > guideInfo.Count)
            {
                // Example: on a path with 5 steps, clicking step 5 makes stepIndex 6, which is
                // greater than 5, so the path closes and the next one is prepared.
                OpenGuide = false;

                // The last path (pathIndex equal to DataSet.Count) does not advance, so after it
                // ends the main guide just stays closed.
                if (pathIndex < XMLManager.baseGuide.DataSet.Count)
                {
                    //判断如果是背包引导，则推出引导流程
                    if (pathIndex == 19)
                    {
                        // Path 19 reopens the guide in tip mode; the OpenGuide setter also resets
                        // stepIndex to 1 before pathIndex moves on.
                        isTipGuide = true;
                        isExistPath = true;
                        OpenGuide = true;
                    }

                    stepIndex = 1;
                    pathIndex++;

                    if (pathIndex == 12)
                    {
                        // Path 12 starts without the mask.
                        SetMaskSwitch(false);
                    }

                    // canGuide is raised only if the player level already meets the first step of
                    // the new path. Otherwise CheckToOpenGuide must raise it later.
                    guideInfo = XMLManager.GetGuide(pathIndex);
                    if (GameManager.uInfo.level >= guideInfo[stepIndex].level)
                    {
                        canGuide = true;
                    }
                }
            }
            else
            {
                // The next step is a click step. Path polling starts every 0.5 s, and FixedUpdate
                // waits on isExistPath until the first target exists.
                if (guideInfo[stepIndex].head == "0")
                {
                    isExistPath = false;
                    InvokeRepeating("ChecktStepIndexPath", 0.01f, 0.5f);
                }
            }

        }
    }

    /// <summary>
    /// 显示提示框引导
    /// </summary>
    private bool SetTipsGuide()
    {
        // Pauses the main guide in tip mode: the mask is hidden, and if the city panel is active
        // its CityView is told to show tips. Returns true so callers stop advancing;
        // SetBindGuideFlag reads the resulting isTipGuide.
        if ((this.pathIndex == 7 && this.stepIndex == 1
            || this.pathIndex == 17 && this.stepIndex == 1
            || this.pathIndex == 11 && this.stepIndex == 1
            || this.pathIndex == 19 && this.stepIndex == 1))
        {
            isTipGuide = true;
            isExistPath = true;
            m_mask.SetActive(false);
            // The view only updates when the city panel is active at this moment.
            GameObject obj = GameObject.Find("HallUI/UI_Citypanel");
            if (null != obj && obj.activeSelf)
            {
                CityView view = obj.GetComponent<CityView>();
                if (null != view)
                {
                    view.SetTips();
                }
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Polled through InvokeRepeating. The repeat is cancelled only when the first click path
    /// resolves; an empty path list returns without cancelling, so polling continues.
    /// </summary>
    private void ChecktStepIndexPath()
    {
        if (guideInfo[stepIndex].click_path.Count == 0)
        {
            return;
        }
        GameObject obj = GameObject.Find(guideInfo[stepIndex].click_path[0]);
        if (null != obj)
        {
            isExistPath = true;
            CancelInvoke("ChecktStepIndexPath");
        }
        else
        {
            Debug.Log("查找不到路径，等待检测查找正确路径");
        }
    }


    /// <summary>
    /// Polled through InvokeRepeating for special click steps. When the first path resolves it sets
    /// isExistPath and isStepFinish true so FixedUpdate draws the step, then stops the repeat.
    /// </summary>
    private void CheckSpecialIndexPath()
    {
        if (conditionGuideInfo[SpecialstepIndex].head == "0")
        {
            // Waits while the first path contains the target id and the list has not yet reported
            // selecting it, except on special path 15. Example: newHeroId 101 and a path ending
            // ".../IconList/101" keep polling until SetSeclectHero runs.
            if (conditionGuideInfo[SpecialstepIndex].click_path[0].Contains(newHeroId.ToString()) && newHeroId != 0 && false == m_HasSeclectHero && SpecialpathIndex != 15)
            {
                return;
            }

            GameObject obj = GameObject.Find(conditionGuideInfo[SpecialstepIndex].click_path[0]);
            if (null != obj)
            {
                // Special path 21 step 3 recentres the found sprite's pivot before drawing.
                if (SpecialpathIndex == 21 && SpecialstepIndex == 3)
                {
                    UISprite sprite = obj.GetComponent<UISprite>();
                    sprite.pivot = UIWidget.Pivot.Center;
                }
                isExistPath = true;
                SetStepFinishState(true);
                CancelInvoke("CheckSpecialIndexPath");
            }
            else
            {
                Debug.Log("特殊引导查找不到路径，等待检测查找正确路径");
            }
        }
    }

    //结束引导
    public void CloseLastClick(GameObject obj = null)
    {
        // Ends the special guide. Step and mask state are reset, panels that scrolled for the
        // guide are restored, and OpenSpecialGuideAction gets a chance to chain the next feature
        // guide.
        m_OpebSpecialGuide = false;
        CloseSpecialNeedClick();
        SpecialstepIndex = conditionGuideInfo.Count + 1;  //这2行阻止重复
        m_dialogue.SetActive(false);
        SetMaskSwitch(false);
        m_hitSpecialGuide = false;
        m_hitSpecialGuideType = 0;
        SetStepFinishState(true);

        //退出特殊引导的武将技能升级界面所进行的参数重置
        if (tipGuideObj != null)
        {
            PoolManager.instrance.RecycleResource(tipGuideObj, false);
            tipGuideObj = null;
        }

        // Hero and army detail panels restore their scroll views through GuideEndSetScrollView
        // when the guide ends while they are open.
        if (null != UIManager.instance)
        {
            if (UIManager.instance.uiState == UIState.UI_HeroDetailPanel)
            {
                UIManager.instance.m_lastPanel.GetComponent<HeroDetailView>().GuideEndSetScrollView();
            }
            else if (UIManager.instance.uiState == UIState.UI_ArmyDetailPanel)
            {
                UIManager.instance.m_lastPanel.GetComponent<ArmyDetailView>().GuideEndSetScrollView();
            }
        }

        // The next feature guide is chained only in the hall or battle scenes and never after
        // special path 7.
        if (null != UIManager.instance || null != BattleManager.instrance)
        {
            if (SpecialpathIndex != 7)
            {
                OpenSpecialGuideAction();
            }
        }

        //通关副本后强制第二部队出现
        if (activateSecondeArmy == 1 && SpecialpathIndex == 15 && SpecialstepIndex == conditionGuideInfo.Count + 1)
        {
            // This check runs after the chaining above. OpenSpecialGuide resets SpecialpathIndex
            // and SpecialstepIndex, so the forced PVE entry only happens when no other guide was
            // started.
            GameManager.enter_fight_state = FightType.PVE;
            GameManager.instrance.PlaySound("Zhandou");
            GameManager.instrance.instanceId = 999998;
            TcpSend.RequestEnterPVE(GameManager.instrance.instanceId);
        }
    }

    /// <summary>
    /// 结束引导
    /// </summary>
    public void StopGuide()
    {
        // Hides dialogue and restores lifted targets. In battle it also hides the mask and clears
        // every hero's isSkills flags.
        m_dialogue.SetActive(false);
        CloseNeedClick();
        if (null != BattleManager.instrance)
        {
            SetMaskSwitch(false);

            // The hero list is null-checked, but each hero is assumed to have a Controller.
            if (BattleManager.instrance.heros != null)
                for (int i = 0; i < BattleManager.instrance.heros.Count; i++)
                {
                    Controller con = BattleManager.instrance.heros[i].GetComponent<Controller>();
                    for (int j = 0; j < con.isSkills.Length; j++)
                    {
                        if (con.isSkills[j])
                        {
                            con.isSkills[j] = false;
                        }
                    }
                }
        }
    }
    #endregion

    /// <summary>
    /// 回收引导类型物体
    /// </summary>
    public void CloseNeedClick()
    {
        // Undoes a drawn main step: the tip is recycled, lifted objects are put back on their
        // saved layers, click hooks are removed and both lists are emptied. inGuide ends false.
        if (null != m_tipTypeObj)
        {
            PoolManager.instrance.RecycleResource(m_tipTypeObj, false);
            m_tipTypeObj = null;
        }

        // The nested conditions keep m_guideObject alive on path 1 steps 4, 9, 11 and 17 and
        // recycle it otherwise.
        if (null != m_guideObject)
        {
            if (pathIndex != 1 || stepIndex != 4)   //禁地副本引导

                if (pathIndex != 1 || stepIndex != 9)   //魔晶项目  引导点击

                    if (pathIndex != 1 || stepIndex != 11)   //魔晶项目  引导点击

                        if (pathIndex != 1 || stepIndex != 17)
                        {
                            PoolManager.instrance.RecycleResource(m_guideObject, true);
                            m_guideObject = null;
                        }
        }

        // Resets the animation started by DoReady and PlayMask.
        CartoonManager.instance.Init();
        int num = m_needClickObj.Count;
        for (int i = 0; i < num; i++)
        {
            if (null != m_needClickObj[i])
            {
                // This is false only for path 1 at step 4 or 11. On those steps the objects keep
                // the Guide layer and their hooks, and are just dropped from the list.
                if (pathIndex != 1 || stepIndex != 4 && stepIndex != 11)
                {
                    m_needClickObj[i].SetActive(false);
                    Pool.SetLayer(m_needClickObj[i], m_oldLayer[i]);
                    // Objects named Home are left inactive after their layer is restored.
                    if (m_needClickObj[i].name != "Home")
                    {
                        m_needClickObj[i].SetActive(true);
                    }

                    // ContainsKey protects against a stepIndex past the last row. Hooks are
                    // removed only for clickType 0, matching how FixedUpdate added them.
                    if (guideInfo.ContainsKey(stepIndex) && (int)guideInfo[stepIndex].clickType == 0)
                    {
                        if (null != m_needClickObj[i].GetComponent<BoxCollider>())
                        {
                            UIEventListener.Get(m_needClickObj[i]).onClick -= CloseTipObj;
                        }
                        else if (null != m_needClickObj[i].GetComponent<MapNode>())
                        {
                            m_needClickObj[i].GetComponent<MapNode>().AddEvent(false);
                        }
                    }
                }

                m_needClickObj[i] = null;
            }
        }

        // Both lists are cleared together to keep their indexes paired.
        m_oldLayer.Clear();
        m_needClickObj.Clear();
        inGuide = false;
    }

    /// <summary>
    /// 切换主引导的开关状态
    /// </summary>
    public void OpenGuideSwitch()
    {
        // Does nothing while the guide is already open. Opening through the setter resets
        // stepIndex to 1.
        if (!OpenGuide)
        {
            isTipGuide = false;         //默认不会自动打开其它页面的引导
            OpenGuide = true;
            m_mask.SetActive(true);
            isExistPath = true;
            // guideInfo is reloaded for the current path after the setter has already reset the
            // step.
            guideInfo = XMLManager.GetGuide(pathIndex);
            SetTipsGuide();
        }
    }

    public void CheckToOpenGuide(int lv)
    {
        // Called with the player level. If the current path exists and its current step's level is
        // met, canGuide is raised and the camera shown. Example: lv 5 against a step level of 8
        // changes nothing.
        if (CloseGuide == false)
        {
            if (XMLManager.baseGuide.DataSet.ContainsKey(pathIndex))
            {
                guideInfo = XMLManager.GetGuide(pathIndex);
                if (guideInfo.ContainsKey(stepIndex))
                {
                    if (lv >= guideInfo[stepIndex].level)
                    {
                        canGuide = true;
                        m_cam.SetActive(true);
                    }
                }
            }
            else  //主引导结束关闭所有引导
            {
                // A pathIndex with no row means the main tutorial is over. Because of GMCloseGuide
                // this always stores true.
                CloseGuide = true;
            }

        }
    }

    /// <summary>
    /// 切换全局黑色mask的开关状态
    /// </summary>
    /// <param name="isOpen"></param>
    public void SetMaskSwitch(bool isOpen)
    {
        // The mask collider is re-enabled on every call, undoing CloseMaskCollider even when the
        // mask is being hidden.
        m_mask.SetActive(isOpen);
        m_mask.GetComponent<BoxCollider>().enabled = true;
    }

    public void CloseMaskCollider()
    {
        m_mask.GetComponent<BoxCollider>().enabled = false;
    }

    public bool IsOpenGuidCamera()
    {
        return m_cam.activeSelf;
    }

    /// <summary>
    /// 添加手拉的引导设置
    /// </summary>
    /// <param name="parentObj"></param>
    public void AddHandTip(GameObject parentObj)
    {
        // Applies only while pathIndex is at most the number of main paths.
        if (instance.pathIndex < XMLManager.baseGuide.DataSet.Count + 1)
        {
            // The listed pairs are the steps that show a hand tip over a map or city target. For
            // any other step the tip is only recycled.
            if (this.pathIndex == 17 && this.stepIndex == 1 || this.pathIndex == 11 && this.stepIndex == 1 || this.pathIndex == 6 && this.stepIndex == 1 || pathIndex == 4 && this.stepIndex == 1 || this.pathIndex == 7 && this.stepIndex == 1 || this.pathIndex == 8 && this.stepIndex == 1 || this.pathIndex == Path10 && this.stepIndex == 7 || this.pathIndex == 13 && this.stepIndex == 1 || this.pathIndex == 14 && this.stepIndex == 5 || this.pathIndex == 19 && this.stepIndex == 1 || this.pathIndex == 15 && this.stepIndex == 1)
            {
                // On the map panel, type 1 is placed at a fixed step's first click path: path 4
                // and paths 7/11/17 use step 4, path 8 uses step 1, path 19 uses step 3, and the
                // rest use the current step.
                if (UIManager.instance.uiState == UIState.UI_MapPanel)
                {
                    if (null != tipGuideObj)
                    {
                        PoolManager.instrance.RecycleResource(tipGuideObj, false);
                        tipGuideObj = null;
                    }

                    if (null != m_tipTypeObj)
                    {
                        PoolManager.instrance.RecycleResource(m_tipTypeObj, false);
                    }
                    // The previous tip has just been recycled without clearing the field, and the
                    // field is replaced here.
                    m_tipTypeObj = PoolManager.instrance.GetResource("UI_GuideType_" + 1, UIManager.instance.uiParent.transform, LayerMask.NameToLayer("UI"));

                    if (pathIndex == 4)
                    {
                        m_touchObj = GameObject.Find(guideInfo[4].click_path[0]);
                    }
                    else if (this.pathIndex == 8)
                    {
                        m_touchObj = GameObject.Find(guideInfo[1].click_path[0]);
                    }
                    else if (this.pathIndex == 19)
                    {
                        m_touchObj = GameObject.Find(guideInfo[3].click_path[0]);
                    }
                    else if (this.pathIndex == 7 || this.pathIndex == 11 || this.pathIndex == 17)
                    {
                        m_touchObj = GameObject.Find(guideInfo[4].click_path[0]);
                    }
                    else
                    {
                        m_touchObj = GameObject.Find(guideInfo[stepIndex].click_path[0]);
                    }
                    //位置刷新
                    m_tipTypeObj.transform.position = UITool.SetWorldToUIPoint(m_touchObj.transform.position, 0);
                    // The target is cleared after positioning, so later code does not reuse a map
                    // object through m_touchObj.
                    m_touchObj = null;
                }
                else
                {
                    if (null != m_tipTypeObj)
                    {
                        PoolManager.instrance.RecycleResource(m_tipTypeObj, false);
                        m_tipTypeObj = null;
                    }
                    if (null != tipGuideObj)
                    {
                        PoolManager.instrance.RecycleResource(tipGuideObj, false);
                        tipGuideObj = null;
                    }
                    // Outside the map panel the tip is parented to parentObj itself: type 9 under
                    // MapNode_1, type 1 under any other node.
                    if (parentObj.gameObject.name == "MapNode_1")
                    {
                        tipGuideObj = PoolManager.instrance.GetResource("UI_GuideType_" + 9, parentObj.transform, LayerMask.NameToLayer("UI"));
                    }
                    else
                    {
                        tipGuideObj = PoolManager.instrance.GetResource("UI_GuideType_" + 1, parentObj.transform, LayerMask.NameToLayer("UI"));
                    }

                }

            }
            else
            {
                // Steps without a hand tip remove any tip left from an earlier step.
                if (null != tipGuideObj)
                {
                    PoolManager.instrance.RecycleResource(tipGuideObj, false);
                    tipGuideObj = null;
                }
            }
        }
    }

    /// <summary>
    /// 设置提示引导开关
    /// </summary>
    /// <param name="flag"></param>
    public void SetTipActive(bool flag)
    {
        // Has an effect only in tip mode.
        if (isTipGuide && null != m_tipTypeObj)
        {
            m_tipTypeObj.SetActive(flag);
        }
    }

    // 隐藏提示箭头
    public void HideTipGuide()
    {
        // The tip is recycled only while its parent is active. Under an inactive parent it is left
        // as it is.
        if (null != m_tipTypeObj && m_tipTypeObj.transform.parent.gameObject.activeSelf)
        {
            PoolManager.instrance.RecycleResource(m_tipTypeObj, false);
            m_tipTypeObj = null;
        }
    }

    public void CloseTipGuideDoNext()
    {
        // Resumes the main guide from tip mode. Some paths jump straight to a fixed step, after
        // which the path either finishes or continues.
        if (m_OpenGuide == true && isTipGuide)
        {
            // Paths 6 and 13 move one step. Paths 4, 7, 11 and 17 jump to step 5, and paths 8 and
            // 19 jump to step 3.
            if (pathIndex == 6 || pathIndex == 13)
            {
                stepIndex++;
            }
            if (pathIndex == 7 || pathIndex == 11 || pathIndex == 17)
            {
                stepIndex = 5;
            }
            else if (this.pathIndex == 4)
            {
                stepIndex = 5;
            }
            else if (this.pathIndex == 19)
            {
                stepIndex = 3;
            }
            else if (this.pathIndex == 8)
            {
                stepIndex = 3;
            }

            m_mask.SetActive(true);
            HideTipGuide();
            SetStepFinishState(true);
            SetMaskSwitch(true);
            //判断是否跳转步骤
            if (SetTipsGuide() == true)
            {
                return;
            }

            // Finishes the path when the jump reaches its last row. Example: a path with 3 rows
            // jumped to step 3 records (path, 3) on the server, moves to step 4 and closes the
            // guide. Path 19 step 3 is recorded even when its sendflag is 1.
            if (stepIndex >= guideInfo.Count)
            {
                //记录上服务器,每个阶段结束都要记录，
                if (guideInfo[stepIndex].sendflag != 1 || (pathIndex == 19 && stepIndex == 3))
                    TcpSend.RequestRecordNoviceProcess(this.pathIndex, this.stepIndex, 0);
                // The step moves past the last row so IsCloseGuide can compare it with key_step.
                stepIndex++;
                OpenGuide = false;
                CloseNeedClick();
                isTipGuide = false;
                if (IsCloseGuide())
                {
                    GameManager.instrance.cityOpen.CheckGuideOver(); //判断是否开启功能引导
                }
                return;
            }
            // Leaves isStepFinish false, so FixedUpdate does not build the new step until another
            // call sets it true.
            isTipGuide = false;
            SetStepFinishState(false);
        }
    }

    private void SetDialogId(string headIcon, string content)
    {
        // Head values: "0" shows the dialogue root with every panel hidden, "1" shows a text
        // prompt, and any other value names a pooled model shown beside the left-hand text.
        Debug.Log("headIcon = " + headIcon);
        // The previous model is recycled before a new dialogue is shown.
        if (null != m_model)
        {
            PoolManager.instrance.RecycleResource(m_model, false);
        }
        m_dialogue.SetActive(true);
        Middle.SetActive(false);
        MiddleNormal.SetActive(false);
        Left.SetActive(false);
        if (headIcon != "0")
        {
            // Path 9 step 4 uses the centred Middle panel. All other prompts use MiddleNormal,
            // whose hand tip is hidden on path 1. Both labels get the same text.
            if (headIcon == "1")   //代表介绍是提示item
            {
                if (pathIndex == 9 && stepIndex == 4) //进入禁地后屏幕居中
                {
                    Middle.SetActive(true);
                }
                else
                {
                    m_normalHandTip.SetActive(!(pathIndex == 1));
                    MiddleNormal.SetActive(true);
                }
                m_Middle.text = content;
                m_MiddleNew.text = content;
            }
            else
            {
                // The head value is the pool resource name for the model, loaded on the Guide
                // layer under m_Ltex with its rotation reset.
                Left.SetActive(true);
                m_Lcontent.text = content;

                m_model = PoolManager.instrance.GetResource(headIcon, m_Ltex, LayerMask.NameToLayer("Guide"));
                m_model.transform.localEulerAngles = Vector3.zero;
            }
        }
        Right.SetActive(false);
    }

    public void DoNextSetp(GameObject go = null)
    {
        // Clicks at or before the Login state are ignored.
        if (GameManager.instrance.state <= GameState.Login)
            return;
        // Special guide: on the last row a dialogue click ends the guide, while a click step (head
        // "0") must be completed by clicking its target.
        if (m_OpebSpecialGuide)
        {            
            if (SpecialstepIndex == conditionGuideInfo.Count)
            {
                if (conditionGuideInfo[SpecialstepIndex].head == "0")
                {                    
                    return;
                }
                CloseLastClick();
                return;
            }
            if (conditionGuideInfo[SpecialstepIndex].head != "0")
            {
                // The first dialogue click runs ShowSpecialGuide, which may switch scene or panel
                // and advance the step. isFirstSpecialSetp blocks repeat clicks.
                if (SpecialstepIndex == 1)
                {
                    //如果是第一次引导点击
                    if (isFirstSpecialSetp)
                    {
                        return;
                    }
                    else
                    {
                        isFirstSpecialSetp = true;
                    }

                    if (null != GameManager.instrance.m_rewardObj)
                    {
                        PoolManager.instrance.RecycleResource(GameManager.instrance.m_rewardObj, false);
                    }
                    if (null != GameManager.instrance.m_LevelUpPanel)
                    {
                        PoolManager.instrance.RecycleResource(GameManager.instrance.m_LevelUpPanel, false);
                    }

                    ShowSpecialGuide();
                    m_dialogue.SetActive(false);

                    
                }
                else
                {

                    // Any later dialogue row advances by one. A following click row (head "0")
                    // starts path polling before the current targets are released.
                    SpecialstepIndex++;
                    if (conditionGuideInfo[SpecialstepIndex].head == "0")
                    {
                        isExistPath = false;
                        InvokeRepeating("CheckSpecialIndexPath", 0.01f, 0.5f);
                    }

                    SetStepFinishState(true);

                    CloseSpecialNeedClick();
                    //如果引导加索引结束
                    if (SpecialstepIndex > conditionGuideInfo.Count)
                    {
                        // Running past the last row closes the special guide directly, without the
                        // panel resets or chaining that CloseLastClick does.
                        m_dialogue.SetActive(false);
                        m_OpebSpecialGuide = false;
                        SetMaskSwitch(false);
                        m_hitSpecialGuide = false;
                        m_hitSpecialGuideType = 0;
                    }
                    else if (conditionGuideInfo[SpecialstepIndex].head == "0")
                    {
                        m_dialogue.SetActive(false);
                    }
                }

            }
        }
        else
        {
            #region 武将升阶特殊处理

            // Restores the panel depth that FixedUpdate raised to 30 for path 18.
            if (this.pathIndex == 18)
            {
                this.GetComponent<UIPanel>().depth = 12;
            }

            #endregion 武将升阶特殊处理

            #region 回合引导
            // Path 1 steps 19 and 14 are scripted battle beats. The click acts only while the
            // player has no battle control, and it never advances stepIndex here.
            if (this.pathIndex == 1 && this.stepIndex == 19)
            {
                if (!BattleManager.instrance.canController)
                {
                    CloseNeedClick();
                    CloseDialgue();
                    StoryManager.instanrce.DoCreateLastMonster();
                }
                return;
            }
            else if (this.pathIndex == 1 && this.stepIndex == 14)
            {
                if (!BattleManager.instrance.canController)
                {
                    CloseNeedClick();
                    CloseDialgue();
                    BattleManager.instrance.SetControlle(true);
                    BattleManager.instrance.SetAllNav(false);
                    BattleControl.instrance.battleView.StartSkillCD();
                    BattleControl.instrance.battleView.SetArmyCD();
                    //需要延时一下
                    StoryManager.instanrce.LateStopBattleDoGuide(8f);
                }
                return;
            }
            #endregion 回合引导

            // Mask clicks are ignored while any target is lifted and on path 9 step 4 or path 15
            // step 5; those steps advance through their targets.
            if (this.pathIndex == 9 && this.stepIndex == 4
                || this.m_needClickObj.Count != 0
                || this.pathIndex == 15 && this.stepIndex == 5)
            {
                return;
            }
            else if (guideInfo[stepIndex].head != "0")
            {
                //服务器记录引导步骤,只有要点击的时候记录                
                if (guideInfo[stepIndex].sendflag != 1)
                    TcpSend.RequestRecordNoviceProcess(this.pathIndex, this.stepIndex, 0);


                // The path-1 story hooks below test the new step. For example, leaving step 1
                // makes stepIndex 2, which creates the heroes and the guide battle army.
                stepIndex++;


                if (this.pathIndex == 1 && this.stepIndex == 2)
                {
                    #region 第一次战斗开始
                    BattleManager.instrance.CreateHero();
                    //单个界面播放的部队与怪物
                    StoryManager.instanrce.CreateGuideBattleArmy(888880, 6, 12.5f);
                    #endregion 第一次战斗开始

                }
                else if (this.pathIndex == 1 && this.stepIndex == 4)
                {
                    StoryManager.instanrce.ShowRightBtn(0);
                }
                else if (this.pathIndex == 1 && this.stepIndex == 9)
                {
                    StoryManager.instanrce.ShowRightBtn(1);
                }
                else if (this.pathIndex == 1 && this.stepIndex == 11)
                {
                    StoryManager.instanrce.ShowLeftBtn();
                }
                else if (this.pathIndex == 1 && this.stepIndex == 14)
                {
                    StoryManager.instanrce.HideBattleEnemys();
                }
                else if (this.pathIndex == 1 && this.stepIndex == 17)
                {
                    StoryManager.instanrce.ShowRightBtn(2);
                }
                // Targets are released after the index moves, and FixedUpdate draws the new step
                // on its next pass.
                SetStepFinishState(true);
                CloseNeedClick();

                //如果引导步骤等于引导总步骤
                if (stepIndex > guideInfo.Count)
                {
                    // Ending a path works as in CloseTipObj: the next path is loaded if one
                    // exists, and canGuide is raised when the level allows.
                    OpenGuide = false;

                    m_dialogue.SetActive(false);
                    // The army-training panel is recycled when path 13 ends with the step counter
                    // at 7.
                    if (pathIndex == 13 && stepIndex == 7 && null != GameManager.instrance.m_ArmyTrainPanel)
                    {
                        PoolManager.instrance.RecycleResource(GameManager.instrance.m_ArmyTrainPanel, false);
                        GameManager.instrance.m_ArmyTrainPanel = null;
                    }

                    if (pathIndex < XMLManager.baseGuide.DataSet.Count)
                    {
                        stepIndex = 1;
                        pathIndex++;
                        guideInfo = XMLManager.GetGuide(pathIndex);
                        if (GameManager.uInfo.level >= guideInfo[stepIndex].level)
                        {
                            canGuide = true;
                        }
                    }

                    // Finishing path 1 enters the main city: game delegates are cleared, a fresh
                    // login is requested and the pass button is hidden.
                    if (pathIndex == 2 && stepIndex == 1)
                    {
                        Debug.Log("进入主城");
                        MyBattleTool.ClearAllGameDelegate();
                        TcpSend.RequestPlayerLogin(GameManager.uInfo.playerId);
                        GameManager.instrance.isWaitReceive = true;

                        backBtn.SetActive(false);
                    }
                   
                }
                else if (guideInfo[stepIndex].head == "0")
                {
                    m_dialogue.SetActive(false);
                }
            }
        }
    }

    public void CloseDialgue()
    {
        m_dialogue.SetActive(false);
    }

    private void DoEnterCopy(GameObject go)
    {
        // The step's content doubles as the chapter map id, e.g. content "1" sets map 1; a
        // non-numeric value makes int.Parse throw.
        GameManager.instrance.curChapterMapId = int.Parse(guideInfo[stepIndex].content);
        Debugger.Log(string.Format("进入章节{0}", GameManager.instrance.curChapterMapId), "#00ff00");

        GameManager.instrance.mapEnterState = MapEnterState.Hall;
        UIManager.instance.SetState(UIState.UI_MapPanel);

        CloseTipObj();
    }

    private void DoClickHand(GameObject go)
    {
        CloseTipObj();
    }

    /// <summary>
    /// 点击关掉菜单
    /// </summary>
    /// <param name="go"></param>
    private void DoHeroBack(GameObject go, bool press)
    {

        // Acts on release only (press false): targets are restored, the mask hidden and battle
        // control returned.
        if (press == false)
        {
            CloseNeedClick();
            SetMaskSwitch(false);
            BattleManager.instrance.SetControlle(true);
        }
    }

    #region 第二步
    /// <summary>
    /// 开启某功能的引导
    /// </summary>
    /// <param name="path">功能的索引</param>
    public void OpenSpecialGuide(int path)
    {
        // Ignored while a special guide is running, so a second request cannot replace the current
        // one.
        if (false == m_OpebSpecialGuide)
        {
            // The close flag is lowered, and the special flag alone lets FixedUpdate continue past
            // its CloseGuide check.
            CloseGuide = false;
            SpecialpathIndex = path;
            SpecialstepIndex = 1;
            conditionGuideInfo = XMLManager.GetConditionGuide(path);
            m_OpebSpecialGuide = true;
            m_cam.SetActive(true);
            SetMaskSwitch(true);
            isFirstSpecialSetp = false;
            isExistPath = true;  //使SpecialPathIndex为0生效
        }
    }



    public void CloseSpecialNeedClick()
    {
        // Undoes a drawn special step: the tip is recycled, targets get their saved layers back,
        // click handlers are removed and both lists are cleared.
        if (null != m_tipTypeObj)
        {
            PoolManager.instrance.RecycleResource(m_tipTypeObj, false);
            m_tipTypeObj = null;
        }

        CartoonManager.instance.Init();
        int num = m_needClickObj.Count;
        for (int i = 0; i < num; i++)
        {
            if (null != m_needClickObj[i])
            {
                m_needClickObj[i].SetActive(false);
                Pool.SetLayer(m_needClickObj[i], m_oldLayer[i]);

                // Handlers are removed only from objects with a BoxCollider, matching where
                // FixedUpdate added them. The handler to remove is chosen from the current
                // SpecialstepIndex.
                if (null != m_needClickObj[i].GetComponent<BoxCollider>())
                {
                    //如果是最后一步
                    if ((SpecialpathIndex == 15 && SpecialstepIndex == 3) ||
                        (SpecialpathIndex == 4 && SpecialstepIndex == 13)
                        )
                    {
                    }
                    else if (SpecialstepIndex == conditionGuideInfo.Count)
                    {
                        UIEventListener.Get(m_needClickObj[i].gameObject).onClick -= CloseLastClick;
                    }
                    else
                    {
                        UIEventListener.Get(m_needClickObj[i].gameObject).onClick -= CloseSpecialTipObj;
                    }
                }

                // On special path 6 step 5 the restored objects are left inactive; everywhere else
                // they are switched back on.
                if (SpecialpathIndex == 6 && SpecialstepIndex == 5) //进入神谕批复MailUI后，不激活，隐藏神谕面板
                {
                    m_needClickObj[i].SetActive(false);
                }
                else
                {
                    m_needClickObj[i].SetActive(true);
                }

                m_needClickObj[i] = null;
            }
        }

        m_oldLayer.Clear();
        m_needClickObj.Clear();
    }
    /// <summary>
    /// 关闭特殊引导的过度页
    /// </summary>
    /// <param name="obj"></param>
    public void CloseSpecialTipObj(GameObject obj = null)
    {
        // Advances a special guide when a lifted target is clicked. The guard accepts one click
        // per drawn step.
        if (isStepFinish == false && m_OpebSpecialGuide == true)
        {
            m_cam.SetActive(true);
            CloseGuide = false;  //避免引导提示返回请求
            // The step is advanced before CloseSpecialNeedClick runs, so that method sees the new
            // step number.
            SpecialstepIndex++;
            CloseSpecialNeedClick();
            SetStepFinishState(true);
            SetMaskSwitch(true);
            // Special path 10 hides the mask on the steps it moves to 5, 7 or 9.
            if (SpecialpathIndex == Path10)
            {
                if(SpecialstepIndex == 5 || SpecialstepIndex == 7 || SpecialstepIndex == 9)
                {
                    SetMaskSwitch(false);
                }
            }
            // A following click row starts polling, so FixedUpdate waits on isExistPath before
            // drawing it.
            if (SpecialstepIndex <= conditionGuideInfo.Count)
            {
                //判断当前步骤是否不存在引导，等待检测查找存在的引导步骤
                if (conditionGuideInfo[SpecialstepIndex].head == "0")
                {
                    isExistPath = false;
                    InvokeRepeating("CheckSpecialIndexPath", 0.01f, 0.5f);
                }
            }

            // Clearing the type lets SetSpecialAtturibte accept a new trigger, while
            // m_OpebSpecialGuide still keeps most Check methods out until the guide closes.
            m_hitSpecialGuideType = 0;
        }
    }

    #region 魔晶项目创建飘字
    /// <summary>
    /// 魔晶项目创建飘字
    /// </summary>
    public void CreateFlyText(string name)
    {
        // Hides the mask and tip, then replaces the shared fly-text object with a new one under
        // this guide root.
        SetMaskSwitch(false);
        if (null != m_tipTypeObj)
        {
            PoolManager.instrance.RecycleResource(m_tipTypeObj, false);
            m_tipTypeObj = null;
        }

        GameManager.instrance.HideTip(ref GameManager.m_flyTextObj);
        GameManager.m_flyTextObj = PoolManager.instrance.GetResource("UI_BagFlyText", this.transform, LayerMask.NameToLayer("Guide"));

        GameManager.m_flyTextObj.transform.FindChild("Text").GetComponent<UILabel>().text = name;
        // A label at least two font sizes tall is left-aligned, otherwise centred. Example:
        // fontSize 24 and localSize.y 48 give Left, and 30 gives Center.
        if (GameManager.m_flyTextObj.transform.FindChild("Text").GetComponent<UILabel>().localSize.y >= GameManager.m_flyTextObj.transform.FindChild("Text").GetComponent<UILabel>().fontSize * 2)
        {
            GameManager.m_flyTextObj.transform.FindChild("Text").GetComponent<UILabel>().pivot = UIWidget.Pivot.Left;
        }
        else
        {
            GameManager.m_flyTextObj.transform.FindChild("Text").GetComponent<UILabel>().pivot = UIWidget.Pivot.Center;

        }
    }

    #endregion

    /// <summary>
    /// 先等待奖励框隐藏后才出来，防止引导框立刻出现的现象
    /// </summary>
    /// <param name="flag">等待与否</param>
    public void SetiReceiveFlag(bool flag)
    {
        // Only forwards the wait flag while the main or a special guide is open.
        if (instance.m_OpenGuide == true || instance.m_OpebSpecialGuide == true)
        {
            GameManager.instrance.isWaitReceive = flag;
        }
    }
    #endregion

    /// <summary>
    /// 设置特殊引导属性
    /// </summary>
    /// <param name="specialType">特殊引导变量</param>
    /// <param name="hitSpecialGuideType">获取特殊引导变量</param>
    private void SetSpecialAtturibte(ref int specialType, int hitSpecialGuideType)
    {
        // Acts only when no trigger is pending and this feature's flag is still 0. The flag is set
        // to 1 before the guide shows, the server gets (0, 0, type), other panels return to the
        // hall and the guide opens. Example: CheckMineBattle passes type 7, mineBattle becomes 1
        // and OpenSpecialGuide(7) runs.
        if (m_hitSpecialGuideType == 0 && specialType == 0)
        {
            m_hitSpecialGuide = true;
            m_hitSpecialGuideType = hitSpecialGuideType;
            specialType = 1;

            #region 第二步
            TcpSend.RequestRecordNoviceProcess(0, 0, hitSpecialGuideType);

            // Outside the map panel, HallView closes the open interface first when it exists.
            if (UIManager.instance != null && UIManager.instance.uiState != UIState.UI_MapPanel)
            {
                if (HallView.instance != null)           //兼容2款引导从大厅进入background=1 但是从外面进入就会报错
                {
                    HallView.instance.DoCloseInterface(null); //先返回大厅  (提示 + 引导)
                }
            }
            instance.OpenSpecialGuide(hitSpecialGuideType);
            #endregion
        }
    }

    public void OpenSpecialGuideAction()
    {
        // Runs only while the main guide is closed and IsCloseGuide is true. The checks run in
        // this order, and the first to reach SetSpecialAtturibte wins, because the pending type
        // then blocks the rest.
        if (false == m_OpenGuide)
        {

            //判断玩家是否在引导，如果引导则操作特殊引导
            if (!IsCloseGuide())
            {
                return;
            }

            #region 功能引导
            CheckHeroSkillLevelUp();
            CheckEquipStrength();
            CheckStarStrength();
            CheckDiamondLottery();

            CheckLineUpThirthHero();
            CheckGetmInlay();
            CheckMineBattle();
            CheckAreanGuide();

            CheckabyssGuide();
            CheckDeepHeart();
            CheckUnionGuide();
            CheckGetGem();
            CheckGemCompound();
            CheckSecondArmy();
            CheckBattleKillArmy();
            CheckSoulGuide();
            CheckTeamBattle();
            CheckWorldTree();
            CheckEmigrated();
            CheckLadderGuide();
            CheckGodEquipLottery();
            CheckGodEquipCross();
            CheckGodEquipTrian();
            CheckRelicWarGuide();

            CheckArmyTrain();
            CheckGoldMineGuide();
            CheckThirdArmyUpLine();
            CheckheroColGuide();

            CheckCampGuide();
            CheckHeroAdvance();
            CheckUpOtcGuide();
            CheckOtcRecastGuide();
            CheckArmyBreakGuide();
            CheckHeroHaloGuide();
            #endregion
        }
    }

    public void CheckHeroSkillLevelUp()
    {
        if (heroSkillLevelUp == 0 && m_hitSpecialGuideType == 0 && !m_OpebSpecialGuide)
        {
            // Common pattern of the Check methods: the flag must be 0, nothing may be pending or
            // open, and the level must reach the level of row 1 of the condition guide with that
            // id.
            if (GameManager.instrance.upLevel >= XMLManager.GetConditionGuide(1)[1].level)
            {
                SetSpecialAtturibte(ref heroSkillLevelUp, 1);
            }
        }
    }

    public void CheckStarStrength()
    {
        // Unlike most checks, this one also stops while the main tutorial is unfinished. It uses
        // condition guide 3, the same id CheckEliteBattle opens.
        if (!IsCloseGuide())
        {
            return;
        }
        if (starStrength == 0 && m_hitSpecialGuideType == 0 && !m_OpebSpecialGuide)
        {
            if (GameManager.instrance.upLevel >= XMLManager.GetConditionGuide(3)[1].level)
            {
                SetSpecialAtturibte(ref starStrength, 3);
            }
        }
    }

    public void CheckEquipStrength()
    {
        if (equipStrength == 0 && m_hitSpecialGuideType == 0 && !m_OpebSpecialGuide)
        {
            if (GameManager.instrance.upLevel >= XMLManager.GetConditionGuide(2)[1].level)
            {
                // Triggers guide 2 only if no equipment has strengthenLv above 0 and a weapon is
                // equipped at position 0.
                bool flag = true;
                EquipInfo info = null;
                foreach (var item in GameManager.equipList)
                {
                    info = item.Value;
                    if (info.strengthenLv > 0)
                    {
                        flag = false;
                        break;
                    }
                }
                if (flag)
                {
                    EquipInfo weapon = GameManager.instrance.GetEquipByPosType(0, EquipType.Weapon);
                    if (weapon != null)
                    {
                        SetSpecialAtturibte(ref equipStrength, 2);
                    }
                }
            }
        }
    }

    public void CheckEliteBattle()
    {
        if (eliteBattle == 0 && m_hitSpecialGuideType == 0 && !m_OpebSpecialGuide)
        {
            if (GameManager.instrance.upLevel >= XMLManager.GetConditionGuide(3)[1].level)
            {
                // Needs instance 110 to be present in instanceDic with state 2.
                bool flag = GameManager.instanceDic.ContainsKey(110) ? true : false;
                if (flag && GameManager.instanceDic[110].state == 2)
                {
                    SetSpecialAtturibte(ref eliteBattle, 3);
                }
            }
        }
    }

    public void CheckDiamondLottery()
    {
        if (diamondLottery == 0 && m_hitSpecialGuideType == 0 && !m_OpebSpecialGuide)
        {
            if (GameManager.instrance.upLevel >= XMLManager.GetConditionGuide(4)[1].level)
            {
                // Triggers guide 4 only when lotteryDiamond is 0 and lotteryMoney is 1.
                if (GameManager.uInfo.lotteryDiamond == 0 && GameManager.uInfo.lotteryMoney == 1) //金币什么时候开放玩家就可以抽金币 变量：当前可免费金币抽卡次数
                {
                    SetSpecialAtturibte(ref diamondLottery, 4);
                }
            }
        }
    }

    public void CheckGetmInlay()
    {
        // Returns while the main guide is open or unfinished, then decides between opening guide 6
        // and marking it done from stone data.
        if (m_OpenGuide)
        {
            return;
        }
        if (!IsCloseGuide())
        {
            return;
        }
        if (getmInlay == 0 && m_hitSpecialGuideType == 0 && !m_OpebSpecialGuide)
        {
            bool flag = false;
            if (GameManager.instrance.upLevel >= XMLManager.GetConditionGuide(6)[1].level)
            {
                // With an equipped weapon that has no stones, guide 6 opens only if every item in
                // EnEquipList also has none. Any item with a stone marks the guide done, reports 6
                // and stops the scan.
                EquipInfo weapon = GameManager.instrance.GetEquipByPosType(0, EquipType.Weapon);
                if (weapon != null && weapon.equipStones.Count == 0)
                {
                    // The getmInlay test at the top of each outer pass stops the scan once an
                    // earlier list found a stone.
                    foreach (var item in GameManager.EnEquipList)
                    {
                        //如果已经触发到消耗1.镶嵌引导所需要的物品，并且弹出确认引导，则停止该引导。当实际点击了前往时，将变量置为1，关闭引导
                        if (getmInlay == 1)
                        {
                            break;
                        }

                        for (int i = 0, max = item.Value.Count; i < max; i++)
                        {
                            if (item.Value[i].equipStones.Count == 0)
                            {
                                if (!flag)
                                {
                                    flag = true;
                                }
                            }
                            else
                            {
                                flag = false;
                                // 服务器的做法，当玩家闭着眼镶嵌的时候，直接把这个镶嵌引导关闭
                                // 客户端也需要做一个补充的规则
                                // 这里先按照玩家一进入装备界面，就认为是开眼操作（很可能玩家一进来就镶嵌）
                                getmInlay = 1;
                                TcpSend.RequestRecordNoviceProcess(0, 0, 6);
                                break;
                            }
                        }

                    }
                    if (flag)
                    {
                        SetSpecialAtturibte(ref getmInlay, 6);
                    }
                }
                else
                {
                    // Without such a weapon the guide never opens here; an item with stones only
                    // marks it done and reports 6.
                    foreach (var item in GameManager.EnEquipList)
                    {
                        if (getmInlay == 1)
                        {
                            break;
                        }
                        for (int i = 0, max = item.Value.Count; i < max; i++)
                        {
                            if (item.Value[i].equipStones.Count > 0)
                            {
                                flag = false;
                                // 服务器的做法，当玩家闭着眼镶嵌的时候，直接把这个镶嵌引导关闭
                                // 客户端也需要做一个补充的规则
                                // 这里先按照玩家一进入装备界面，就认为是开眼操作（很可能玩家一进来就镶嵌）
                                getmInlay = 1;
                                TcpSend.RequestRecordNoviceProcess(0, 0, 6);
                                break;
                            }
                        }

                    }
                }
            }
        }
    }

    public void CheckMineBattle()
    {
        if (mineBattle == 0 && m_hitSpecialGuideType == 0 && !m_OpebSpecialGuide)
        {
            if (GameManager.instrance.upLevel >= XMLManager.GetConditionGuide(7)[1].level)
            {
                SetSpecialAtturibte(ref mineBattle, 7);
            }
        }
    }

    public void CheckAreanGuide()
    {
        if (areanGuide == 0 && m_hitSpecialGuideType == 0 && !m_OpebSpecialGuide)
        {
            if (GameManager.instrance.upLevel >= XMLManager.GetConditionGuide(8)[1].level)
            {
                SetSpecialAtturibte(ref areanGuide, 8);
            }
        }
    }

    public void CheckUnionGuide()
    {
        if (unionGuide == 0 && m_hitSpecialGuideType == 0 && !m_OpebSpecialGuide)
        {
            if (GameManager.instrance.upLevel >= XMLManager.GetConditionGuide(11)[1].level)
            {
                SetSpecialAtturibte(ref unionGuide, 11);
            }
        }
    }

    //激活第二部队引导
    public void CheckSecondArmy()
    {
        if (activateSecondeArmy == 0 && m_hitSpecialGuideType == 0 && !m_OpebSpecialGuide)
        {
            if (GameManager.instrance.upLevel >= XMLManager.GetConditionGuide(14)[1].level)
            {
                // Exactly one army opens guide 14; any other count marks it done and reports 14.
                if (GameManager.armyDic.Count == 1)
                {
                    SetSpecialAtturibte(ref activateSecondeArmy, 14);
                }
                else
                {
                    activateSecondeArmy = 1;
                    TcpSend.RequestRecordNoviceProcess(0, 0, 14);
                }
            }
        }
    }

    /// <summary>
    /// 找到可获取的部队
    /// </summary>
    public void FindArmyId()
    {
        // Scans bag items against army templates, skipping ids above 100000 and id 20001, and
        // stores in newHeroId the army whose need_item stack count reaches MAX_ARMY_NEED_CARD_NUM.
        // Once sum is positive, every later inner loop stops at its first pass.
        int sum = 0;
        foreach (var item in GameManager.bagItemDic)
        {
            foreach (var data in XMLManager.armyDS.DataSet)
            {
                if (sum > 0)
                    break;

                if (data.Value.id > 100000 || data.Value.id == 20001) //如果大于100000和等于20001，则为雇佣兵
                    continue;
                if (item.Value.id == data.Value.need_item)
                {
                    sum += item.Value.num;
                    if (sum >= GlobelManager.MAX_ARMY_NEED_CARD_NUM)
                    {
                        newHeroId = data.Value.id;
                        Debug.Log(" newHeroId " + newHeroId);
                        break;
                    }
                }
            }
        }
    }

    //将第二部队放到首发
    public void CheckBattleKillArmy()
    {
        if (secondArmyUpLine == 0 && m_hitSpecialGuideType == 0 && !m_OpebSpecialGuide)
        {
            if (GameManager.instrance.upLevel >= XMLManager.GetConditionGuide(15)[1].level)
            {
                // Opens guide 15 with newHeroId 20005 only when more than one army exists and the
                // lineup holds exactly one army, id 20001. Otherwise the guide is marked done and
                // reported.
                if ((GameManager.armyDic.Count > 1 && GameManager.lineUpArmyList.Count == 1) && GameManager.lineUpArmyList[0].armyId == 20001)
                {
                    newHeroId = 20005;
                    SetSpecialAtturibte(ref secondArmyUpLine, 15);
                }
                else
                {
                    secondArmyUpLine = 1;
                    TcpSend.RequestRecordNoviceProcess(0, 0, 15);//引导结束
                }
            }
        }
    }

    public void CheckGetGem()
    {
        if (getGem == 0 && m_hitSpecialGuideType == 0 && !m_OpebSpecialGuide)
        {
            if (GameManager.instrance.upLevel >= XMLManager.GetConditionGuide(12)[1].level)
            {
                SetSpecialAtturibte(ref getGem, 12);
            }
        }
    }

    public void CheckGemCompound()
    {
        // Needs getGem to be 1, so gem compounding only follows once the gem guide has fired or
        // been marked done.
        if (gemCompound == 0 && getGem == 1 && m_hitSpecialGuideType == 0 && !m_OpebSpecialGuide)
        {
            if (GameManager.instrance.upLevel >= XMLManager.GetConditionGuide(13)[1].level)
            {
                SetSpecialAtturibte(ref gemCompound, 13);
            }
        }
    }

    public void CheckEmigrated()
    {
        if (emigrated == 0 && m_hitSpecialGuideType == 0 && !m_OpebSpecialGuide)
        {
            if (GameManager.instrance.upLevel >= XMLManager.GetConditionGuide(19)[1].level)
            {
                SetSpecialAtturibte(ref emigrated, 19);
            }
        }
    }


    public void CheckGodEquipLottery()
    {
        if (godEquipLottery == 0 && m_hitSpecialGuideType == 0 && !m_OpebSpecialGuide)
        {
            if (GameManager.instrance.upLevel >= XMLManager.GetConditionGuide(21)[1].level)
            {
                SetSpecialAtturibte(ref godEquipLottery, 21);
            }
        }
    }
    public void CheckGodEquipCross()
    {
        if (godEquipCross == 0 && m_hitSpecialGuideType == 0 && !m_OpebSpecialGuide)
        {
            // Guide 22 opens only if the bag has equipment and none of it is a god-equip template
            // of Core type. Finding such a core instead marks the guide done and reports 22.
            bool flag = true;
            if (GameManager.instrance.upLevel >= XMLManager.GetConditionGuide(22)[1].level)
            {
                EquipInfo info = null;
                foreach (var item in GameManager.equipList)
                {
                    info = item.Value;
                    if (XMLManager.baseGodequip.HasTemplate(info.id) && info.type == (int)EquipType.Core)
                    {
                        flag = false;
                        //防穿帮，如果玩家做改变，直接把引导关闭
                        godEquipCross = 1;
                        TcpSend.RequestRecordNoviceProcess(0, 0, 22);
                        break;
                    }
                }
                if (GameManager.equipList.Count == 0)   //背包没有任何装备
                {
                    flag = false;
                }

                if (flag)
                {
                    SetSpecialAtturibte(ref godEquipCross, 22);
                }
            }
        }
    }
    public void CheckRelicWarGuide()
    {
        if (relicWarGuide == 0 && m_hitSpecialGuideType == 0 && !m_OpebSpecialGuide)
        {
            if (GameManager.instrance.upLevel >= XMLManager.GetConditionGuide(24)[1].level)
            {
                SetSpecialAtturibte(ref relicWarGuide, 24);
            }
        }
    }

    public void CheckGodEquipTrian()
    {
        // Runs only on the city panel. It looks through equipment slots 0 to 2 for a God-type item
        // and remembers the first slot with one in selectGodEquipHeroSite.
        if (godEquipTrian == 0 && m_hitSpecialGuideType == 0 && !m_OpebSpecialGuide && UIManager.instance.uiState == UIState.UI_Citypanel)
        {
            if (GameManager.instrance.upLevel >= XMLManager.GetConditionGuide(23)[1].level)
            {
                bool flag = false;
                bool back = false;
                List<EquipInfo> equipList = new List<EquipInfo>();
                // The slot check sits inside the lineup loop, so an empty lineUpHeroList leaves
                // every slot unexamined and the guide does not open.
                for (int i = 0; i < 3; i++)
                {
                    if (back)
                        break;
                    for (int j = 0; j < GameManager.lineUpHeroList.Count; j++)
                    {
                        if (back)
                            break;
                        if (GameManager.EnEquipList.ContainsKey(i))
                        {
                            for (int k = 0; k < GameManager.EnEquipList[i].Count; k++)
                            {
                                // Items with strengthenLv of 0 or more use their own id. Others
                                // are resolved through their god-equip template's equip_type
                                // before the base equipment type is read.
                                int id = GameManager.EnEquipList[i][k].strengthenLv >= 0 ? GameManager.EnEquipList[i][k].id :
                                    XMLManager.GetGodequip(GameManager.EnEquipList[i][k].id).equip_type;
                                if (XMLManager.GetBaseEquipDSTplt(id).type == (int)EquipType.God)
                                {
                                    if (XMLManager.GetBaseEquipDSTplt(id).type == (int)EquipType.God)
                                    {
                                        back = true;
                                        flag = true;
                                        if (null != UIManager.instance)
                                        {
                                            // If the hero detail panel is open with its hero-equip
                                            // list showing, that slot is also selected there.
                                            UIManager.instance.selectGodEquipHeroSite = i;
                                        }
                                        if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_HeroDetailPanel)
                                        {
                                            EquipView view = UIManager.instance.m_lastPanel.GetComponent<EquipView>();
                                            if (null != view.m_equipHeroPanel && view.m_equipHeroPanel.activeSelf)
                                            {
                                                view.m_equipHeroPanel.GetComponent<EquipHero>().SelectHeroEquip(i);
                                            }
                                        }
                                        break;
                                    }
                                }
                            }

                        }
                    }
                }
                equipList.Clear();
                equipList = null;
                if (flag)
                {
                    SetSpecialAtturibte(ref godEquipTrian, 23);
                }
            }
        }
    }

    public void CheckWorldTree()
    {
        if (worldTree == 0 && m_hitSpecialGuideType == 0 && !m_OpebSpecialGuide)
        {
            if (GameManager.instrance.upLevel >= XMLManager.GetConditionGuide(18)[1].level)
            {
                SetSpecialAtturibte(ref worldTree, 18);
            }
        }
    }

    public void CheckSoulGuide()
    {
        if (SoulGuideOpen == 0 && m_hitSpecialGuideType == 0 && !m_OpebSpecialGuide)
        {
            if (GameManager.instrance.upLevel >= XMLManager.GetConditionGuide(16)[1].level)
            {
                SetSpecialAtturibte(ref SoulGuideOpen, 16);
            }
        }
    }

    public void CheckTeamBattle()
    {
        // Like CheckGodEquipTrian and CheckLineUpThirthHero, this fires only on the city panel.
        if (teamBattleOpen == 0 && m_hitSpecialGuideType == 0 && !m_OpebSpecialGuide && UIManager.instance.uiState == UIState.UI_Citypanel)
        {
            if (GameManager.instrance.upLevel >= XMLManager.GetConditionGuide(17)[1].level)
            {
                SetSpecialAtturibte(ref teamBattleOpen, 17);
            }
        }
    }

    public void CheckArmyTrain()
    {
        if (armyTrain == 0 && m_hitSpecialGuideType == 0 && !m_OpebSpecialGuide)
        {
            if (GameManager.instrance.upLevel >= XMLManager.GetConditionGuide(25)[1].level)
            {
                SetSpecialAtturibte(ref armyTrain, 25);
            }
        }
    }

    public void CheckLadderGuide()
    {
        if (ladderGuide == 0 && m_hitSpecialGuideType == 0 && !m_OpebSpecialGuide)
        {
            if (GameManager.instrance.upLevel >= XMLManager.GetConditionGuide(20)[1].level)
            {
                SetSpecialAtturibte(ref ladderGuide, 20);
            }
        }
    }
    public void CheckThirdArmyUpLine()
    {
        if (thirdArmyUpLine == 0 && m_hitSpecialGuideType == 0 && !m_OpebSpecialGuide)
        {
            if (GameManager.instrance.upLevel >= XMLManager.GetConditionGuide(27)[1].level)
            {
                SetSpecialAtturibte(ref thirdArmyUpLine, 27);
            }
        }
    }

    //深渊引导
    public void CheckabyssGuide()
    {
        if (abyssGuide == 0 && m_hitSpecialGuideType == 0 && !m_OpebSpecialGuide)
        {
            if (GameManager.instrance.upLevel >= XMLManager.GetConditionGuide(9)[1].level)
            {
                SetSpecialAtturibte(ref abyssGuide, 9);
            }
        }
    }

    //武将合成
    public void CheckheroColGuide()
    {
        // This check does not test m_hitSpecialGuideType itself, but SetSpecialAtturibte still
        // refuses while a trigger is pending.
        if (heroColGuide == 0 && !m_OpebSpecialGuide)
        {
            if (GameManager.instrance.upLevel >= XMLManager.GetConditionGuide(28)[1].level)
            {
                SetSpecialAtturibte(ref heroColGuide, 28);
            }
        }
    }

    public void CheckGoldMineGuide()
    {
        if (goldMineGuide == 0 && m_hitSpecialGuideType == 0 && !m_OpebSpecialGuide)
        {
            if (GameManager.instrance.upLevel >= XMLManager.GetConditionGuide(26)[1].level)
            {
                SetSpecialAtturibte(ref goldMineGuide, 26);
            }
        }
    }

    public void CheckCampGuide()
    {
        if (campGuide == 0 && m_hitSpecialGuideType == 0 && !m_OpebSpecialGuide)
        {
            if (GameManager.instrance.upLevel >= XMLManager.GetConditionGuide(29)[1].level)
            {
                SetSpecialAtturibte(ref campGuide, 29);
            }
        }
    }

    public void CheckHeroAdvance()
    {
        if (heroAdvance == 0 && m_hitSpecialGuideType == 0 && !m_OpebSpecialGuide)
        {
            // Skipped while the hero detail panel is open. A hero whose quality is above its
            // template's marks the guide done and reports 30.
            if (UIManager.instance.uiState == UIState.UI_HeroDetailPanel)
            {
                return;
            }
            bool flag = false;
            foreach (var item in GameManager.heroDic)
            {
                if (heroAdvance == 1) // 如果已经触发到消耗精英副本所需要的物品，并且弹出确认引导，则停止该引导。当实际点击了前往时，将变量置为1，关闭引导
                {
                    return;
                }
                HeroInfo info = item.Value;
                T_base_hero_Template hero = XMLManager.GetHeroTplt(info.heroId);
                // Otherwise the first hero whose next quality exists and whose stone count is
                // enough becomes the target. Example: quality 2, template 2, next row needs 20
                // stones and the player holds 25, so newHeroId is that hero.
                if (info.quality > hero.quality)
                {
                    flag = false;
                    heroAdvance = 1;
                    TcpSend.RequestRecordNoviceProcess(0, 0, 30);
                    break;
                }
                else if (XMLManager.baseQualityDS.HasTemplate(info.quality + 1) && !flag)
                {
                    // Stones are the hero template's need_item, counted through GetItemNum.
                    T_base_item_Template needT = XMLManager.GetBaseItemSDTplt(hero.need_item);
                    int qulityNum = GameManager.instrance.GetItemNum(needT.id);
                    int needQulityNum = XMLManager.GetBaseQualityDSTplt(info.quality + 1).up_need_stone;
                    if (qulityNum >= needQulityNum && !flag)
                    {
                        flag = true;
                        newHeroId = info.heroId;
                        m_HasSeclectHero = false;
                    }
                }
            }
            if (flag)
            {
                SetSpecialAtturibte(ref heroAdvance, 30);
            }
        }
    }
    public void CheckUpOtcGuide()
    {
        if (m_OpenGuide)
        {
            return;
        }
        if (!IsCloseGuide())
        {
            return;
        }
        // Besides the open/unfinished guards, the check skips the hero detail panel. It looks for
        // a lined-up OTC talent skill at level 1 that the player can afford to raise, and any
        // skill already above level 1 marks the guide done.
        if (UIManager.instance.uiState == UIState.UI_HeroDetailPanel)
        {
            return;
        }
        if (upOtcGuide == 0 && m_hitSpecialGuideType == 0 && !m_OpebSpecialGuide)
        {
            bool flag = false;
            foreach (var item in GameManager.heroDic)
            {
                if (upOtcGuide == 1)
                {
                    break;
                }
                HeroInfo info = item.Value;
                for (int i = 0; i < info.heroInbornSkillInfo.Count; i++)
                {
                    if (upOtcGuide == 1)
                    {
                        break;
                    }
                    //判断技能是否可升级
                    int skillId = info.heroInbornSkillInfo[i].skillId;
                    //未上阵的武将不引导
                    bool isLineUp = false;
                    // A skill counts as lined up when an OTC entry for the same hero has the same
                    // skillId / 100. Example: 10301 and 10305 share group 103.
                    for (int j = 0; j < GameManager.lineUpOtcHeroList.Count; j++)
                    {
                        OtcSkillInfo otcInfo = GameManager.lineUpOtcHeroList[j];
                        if (otcInfo.skillId / 100 == skillId / 100 && otcInfo.heroId == info.heroId)
                        {
                            isLineUp = true;
                            break;
                        }
                    }
                    if (XMLManager.baseSkilldetailedDS.HasTemplate(skillId) && isLineUp == true)
                    {
                        // The last two digits are the level, so 10301 is level 1, and skillId + 1
                        // (10302) names the next level's row.
                        int lv = skillId % 100;
                        if (lv == 1)
                        {
                            if (!flag && XMLManager.baseSkilldetailedDS.HasTemplate(skillId + 1))
                            {
                                T_base_hero_Template hero = XMLManager.GetHeroTplt(info.heroId);
                                // The matching talent slot index selects the skill book to count.
                                // When no slot matches, the previous m_skillIndex is used.
                                for (int k = 0; k < hero.talent_skills.Count; k++)
                                {
                                    if (skillId / 100 == hero.talent_skills[k] / 100)
                                    {
                                        m_skillIndex = k;
                                    }
                                }
                                // The player must own at least the next level's need_skill_point
                                // books and the otc_skill_magic_stone magic stones of the heroexp
                                // row for the current level.
                                int skillBook = GameManager.instrance.GetItemNum(hero.skill_book[m_skillIndex]);
                                if (skillBook >= XMLManager.GetSkilldetailedDSTplt(skillId + 1).need_skill_point && XMLManager.baseHeroexpDS.HasTemplate(lv))
                                {
                                    if (GameManager.uInfo.magicStone >= XMLManager.GetBaseHeroexpDSTplt(lv).otc_skill_magic_stone)
                                    {
                                        flag = true;
                                        otcSkillId = skillId;
                                        newHeroId = item.Value.heroId;
                                        m_HasSeclectHero = false;
                                    }
                                }
                            }
                        }
                        else if (lv > 1)
                        {
                            // A skill above level 1 means the player has already upgraded, so the
                            // guide is marked done, 31 is reported and the inner loop stops.
                            flag = false;
                            upOtcGuide = 1;
                            TcpSend.RequestRecordNoviceProcess(0, 0, 31);
                            break;
                        }
                    }

                }
            }
            if (flag)
            {
                SetSpecialAtturibte(ref upOtcGuide, 31);
            }
        }
    }
    public void CheckOtcRecastGuide()
    {
    }

    //兵种突破引导
    public void CheckArmyBreakGuide()
    {
        if (armyBreakGuide == 0 && m_hitSpecialGuideType == 0 && !m_OpebSpecialGuide)
        {
            bool flag = false;
            foreach (var item in GameManager.armyDic)
            {
                ArmyInfo info = item.Value;
                // A break count above 1 marks the guide done and reports 33. Otherwise the first
                // army below MAX_ARMY_BREAK_LV that holds enough need_item for the next break row
                // becomes the target. This check has no level gate.
                if (info.breakNum > 1)
                {
                    flag = false;
                    armyBreakGuide = 1;
                    TcpSend.RequestRecordNoviceProcess(0, 0, 33);
                    break;
                }
                T_base_army_Template army = XMLManager.GetArmyTplt(info.armyId);
                int qulityNum = GameManager.instrance.GetItemNum(army.need_item);
                // The row for breakNum + 1 is read before the cap is checked. Example: breakNum 0
                // reads row 1's need_item_num.
                T_base_armybreak_Template armyBreak = XMLManager.GetBaseArmyBreakDSTplt(info.breakNum + 1);
                if (info.breakNum < GlobelManager.MAX_ARMY_BREAK_LV && qulityNum >= armyBreak.need_item_num && !flag)
                {
                    newHeroId = item.Value.armyId;
                    flag = true;
                    m_HasSeclectHero = false;
                }
            }
            if (flag)
            {
                SetSpecialAtturibte(ref armyBreakGuide, 33);
            }
        }
    }
    public void CheckHeroHaloGuide()
    {
        if (heroHaloGuide == 0 && m_hitSpecialGuideType == 0 && !m_OpebSpecialGuide)
        {
            bool flag = false;
            foreach (var item in GameManager.heroDic)
            {
                HeroInfo info = item.Value;
                // Only heroes of star 8 or more count. The first one without a halo becomes the
                // target, but any such hero that already has a halo cancels the guide without
                // marking it done.
                if (info.star >= 8)
                {
                    if (info.halosId == 0)
                    {
                        if (!flag)
                        {
                            flag = true;
                            newHeroId = info.heroId;
                            m_HasSeclectHero = false;
                        }
                    }
                    else if (info.halosId > 0)
                    {
                        flag = false;
                        break;
                    }
                }
            }
            if (flag)
            {
                SetSpecialAtturibte(ref heroHaloGuide, 34);
            }
        }
    }

    public void CheckLineUpThirthHero()
    {
        if (lineUpThirthHero == 0 && m_hitSpecialGuideType == 0 && !m_OpebSpecialGuide && UIManager.instance.uiState == UIState.UI_Citypanel)
        {
            // Needs more than two heroes. A lineup that already holds three heroes marks the guide
            // done and reports 5.
            if (GameManager.instrance.upLevel >= XMLManager.GetConditionGuide(5)[1].level && GameManager.heroDic.Count > 2)
            {
                if (GameManager.lineUpHeroList.Count == 3)
                {
                    lineUpThirthHero = 1;
                    TcpSend.RequestRecordNoviceProcess(0, 0, 5);
                    return;
                }
                SetSpecialAtturibte(ref lineUpThirthHero, 5);
            }
        }
    }

    public void CheckDeepHeart()
    {
        if (DeepHeartOpen == 0 && m_hitSpecialGuideType == 0 && !m_OpebSpecialGuide)
        {
            // Path10 is used here as condition guide id 10.
            if (GameManager.instrance.upLevel >= XMLManager.GetConditionGuide(Path10)[1].level)
            {
                SetSpecialAtturibte(ref DeepHeartOpen, Path10);
            }
        }
    }
    #region 功能引导
    //水晶提示section 1
    public void ShowSpecialGuide()
    {
        // Runs on the first dialogue click. The two jump methods cover disjoint sets of path ids,
        // so at most one of them advances SpecialstepIndex; a path in neither set stays on step 1.
        ChooseGuideUIJump();  //选择引导到哪个界面
        DoBackGuideHalleJump();  //返回主城，进入某个界面

        // A click row reached after the jump starts path polling before FixedUpdate draws it.
        if (conditionGuideInfo[SpecialstepIndex].head == "0")
        {
            isExistPath = false;
            InvokeRepeating("CheckSpecialIndexPath", 0.01f, 0.5f);
        }
    }

    /// <summary>
    /// 特殊界面跳转
    /// </summary>
    private void ChooseGuideUIJump()
    {
        // These paths open a specific panel. Outside the hall a switch target is stored and the
        // loading scene starts; inside the hall the target UI opens directly with the back stack
        // reset to the city.
        if (SpecialpathIndex == 1 || SpecialpathIndex == 10 ||
            SpecialpathIndex == 3 ||
            SpecialpathIndex == 2 ||
            SpecialpathIndex == 4 ||
            SpecialpathIndex == 6 ||
            SpecialpathIndex == 14 ||
            SpecialpathIndex == 23 ||
            SpecialpathIndex == 27 ||
            SpecialpathIndex == 28 ||
            SpecialpathIndex == 30 ||
            SpecialpathIndex == 31 ||
            SpecialpathIndex == 32 ||
            SpecialpathIndex == 33 ||
            SpecialpathIndex == 34 ||
            SpecialpathIndex == 17
             )
        {
            if (null != GameManager.instrance.m_rewardObj)
            {
                PoolManager.instrance.RecycleResource(GameManager.instrance.m_rewardObj, false);
                GameManager.instrance.m_rewardObj = null;
            }
            SpecialstepIndex++;
            // Leaving a non-hall scene also recycles the battle settlement UI.
            if (GameManager.instrance.state != GameState.Hall)
            {
                NGUITools.StopSound();
                // Path 30 appears in both of the first two branches, so it takes this one and
                // switches to HeroDetail.
                if (SpecialpathIndex == 3 || SpecialpathIndex == 28 ||
                    SpecialpathIndex == 30 ||
                     SpecialpathIndex == 31 ||
                      SpecialpathIndex == 34)
                {
                    GameManager.instrance.switchId = SwitchView.HeroDetail;
                }
                else if (SpecialpathIndex == 2 ||
                    SpecialpathIndex == 6 ||
                    SpecialpathIndex == 23 ||
                    SpecialpathIndex == 30)
                {
                    GameManager.instrance.switchId = SwitchView.StrengEquip;
                }
                else if (SpecialpathIndex == 4)
                {
                    GameManager.instrance.switchId = SwitchView.Shop;
                }
                else if (SpecialpathIndex == 14 || SpecialpathIndex == 33)
                {
                    GameManager.instrance.switchId = SwitchView.ArmyDetail;
                }
                else if (SpecialpathIndex == 27)
                {
                    GameManager.instrance.switchId = SwitchView.SkillPanel;
                }
                else if (SpecialpathIndex == 32)
                {
                    GameManager.instrance.switchId = SwitchView.Bag;
                }
                else if (SpecialpathIndex == 17)
                {
                    GameManager.instrance.switchId = SwitchView.None;
                }
                else if (SpecialpathIndex == 1)
                {
                    GameManager.instrance.switchId = SwitchView.HeroDetail;
                }
                // Path 10 is in the outer list but has no branch here, so switchId keeps its
                // previous value before the jump.
                GameManager.instrance.JumpScene(GameState.Loading);
                PoolManager.instrance.RecycleResource(BattleControl.instrance.m_uiSettlement, false);

            }
            else if (UIManager.instance != null)   //从主城开始引导跳转
            {
                // On the city panel the mail, detail and mask views are hidden first.
                if (UIManager.instance.uiState == UIState.UI_Citypanel)   //如果是主城就直接打开，兼顾扫荡引导
                {
                    HallView.instance.m_MailUIObj.SetActive(false);
                    HallView.instance.m_detail.SetActive(false);
                    HallView.instance.SetMaskActive(false);
                }

                //扫荡引导中，如果界面类型为副本界面，则先判断重置变量，再加跳转
                if (UIManager.instance.uiState == UIState.UI_MapPanel && null != UIManager.instance.m_lastPanel)
                {
                    GameManager.lastIntanceId = 0;
                    UIManager.instance.m_lastPanel.GetComponent<MapView>().SetFbObjHide();
                }

                //特殊引导顺带关闭邮件
                if (UIManager.SoulStonePanel != null)
                {
                    PoolManager.instrance.RecycleResource(UIManager.SoulStonePanel, false);
                    UIManager.SoulStonePanel = null;
                }
                if (null != GameManager.instrance.m_LevelUpPanel)
                {
                    PoolManager.instrance.RecycleResource(GameManager.instrance.m_LevelUpPanel, false);
                    GameManager.instrance.m_LevelUpPanel = null;
                }

                // These paths open the hero detail panel on newHeroId. An open panel is reset to
                // its hero-message page instead of being reopened.
                if (SpecialpathIndex == 3 || SpecialpathIndex == 28 ||
                    SpecialpathIndex == 30 ||
                    SpecialpathIndex == 31 ||
                     SpecialpathIndex == 34)
                {
                    //额外记录特殊设定
                    UIManager.instance.selectId = newHeroId;

                    if (UIManager.instance.uiState == UIState.UI_HeroDetailPanel)
                    {
                        // The back stack is rebuilt as city then hero detail, so leaving the panel
                        // returns to the city.
                        UIManager.instance.lastStateList.Clear();
                        UIManager.instance.SetLastStateList(UIState.UI_Citypanel);
                        UIManager.instance.SetLastStateList(UIState.UI_HeroDetailPanel);
                        UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
                        UIManager.instance.m_lastPanel.GetComponent<HeroDetailView>().DoChangeUI(new object[] { HeroTrainShowType.HeroMsg });
                        UIManager.instance.m_lastPanel.GetComponent<HeroDetailView>().HideHeroUpEffectMask();
                    }
                    else
                    {
                        UIManager.instance.lastStateList.Clear();
                        UIManager.instance.SetLastStateList(UIState.UI_Citypanel);
                        UIManager.instance.SetState(UIState.UI_HeroDetailPanel);
                    }
                }
                //强化装备引导，参数传递未做了
                else if (SpecialpathIndex == 2 || SpecialpathIndex == 6 || SpecialpathIndex == 23)
                {
                    // Equipment paths reset an open equip panel: paths 2 and 6 select the hero at
                    // index 0, and path 23 raises the equip-close event with argument 4.
                    if (UIManager.instance.uiState == UIState.UI_EquipPanel)
                    {
                        UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
                        EquipView view = UIManager.instance.m_lastPanel.GetComponent<EquipView>();
                        if (view.m_equipAttributePanel.activeSelf)
                        {
                            view.m_equipAttributePanel.GetComponent<EquipAttribute>().CloseSyntheticPanel();
                        }
                        if (SpecialpathIndex == 2 || SpecialpathIndex == 6)
                        {
                            if (view.m_equipHeroPanel.activeSelf)
                            {
                                view.m_equipHeroPanel.GetComponent<EquipHero>().SelectHeroEquip(0);
                            }
                        }
                        else if (SpecialpathIndex == 23)
                        {
                            NotifyManager.RaiseEventHandle(FunctionAction.Action_EquipCloseUI.ToString(), new object[] { 4 });
                        }
                    }
                    else
                    {
                        UIManager.instance.lastStateList.Clear();
                        UIManager.instance.SetLastStateList(UIState.UI_Citypanel);
                        UIManager.instance.equipBagShowType = 0;
                        UIManager.instance.SetState(UIState.UI_EquipPanel);
                    }
                }
                else if (SpecialpathIndex == 4)
                {
                    // The shop opens through a store request rather than SetState. isWaitReceive
                    // is raised only while the main guide is open.
                    UIManager.instance.lastStateList.Clear();
                    UIManager.instance.SetLastStateList(UIState.UI_Citypanel);
                    GameManager.instrance.m_ShopEnums = ShopList.ShopLottery;
                    TcpSend.RequestStoreMsg();
                    if (instance.m_OpenGuide)
                    {
                        GameManager.instrance.isWaitReceive = true;
                    }
                }
                else if (SpecialpathIndex == 14 || SpecialpathIndex == 33)
                {
                    if (UIManager.instance.uiState == UIState.UI_ArmyDetailPanel)
                    {
                        UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
                    }
                    else
                    {
                        UIManager.instance.lastStateList.Clear();
                        UIManager.instance.SetLastStateList(UIState.UI_Citypanel);
                        UIManager.instance.SetState(UIState.UI_ArmyDetailPanel);
                    }
                }
                else if (SpecialpathIndex == 27)
                {
                    if (UIManager.instance.uiState == UIState.UI_SquadPanel)
                    {
                        UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
                    }
                    else
                    {
                        UIManager.instance.lastStateList.Clear();
                        UIManager.instance.SetLastStateList(UIState.UI_Citypanel);
                        UIManager.instance.SetState(UIState.UI_SquadPanel);
                    }
                }
                else if (SpecialpathIndex == 32)
                {
                    if (UIManager.instance.uiState == UIState.UI_Bag)
                    {
                        UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
                    }
                    else
                    {
                        UIManager.instance.lastStateList.Clear();
                        UIManager.instance.SetLastStateList(UIState.UI_Citypanel);
                        UIManager.instance.SetState(UIState.UI_Bag);
                    }
                }
                else if (SpecialpathIndex == 17)
                {
                    UIManager.instance.lastStateList.Clear();
                    UIManager.instance.SetState(UIState.UI_Citypanel);
                }

                else if (SpecialpathIndex == 1)
                {
                    if (UIManager.instance.uiState == UIState.UI_HeroDetailPanel)
                    {
                        UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
                    }
                    else
                    {
                        UIManager.instance.lastStateList.Clear();
                        UIManager.instance.SetLastStateList(UIState.UI_Citypanel);
                        UIManager.instance.SetState(UIState.UI_HeroDetailPanel);
                    }

                }
            }
            // Path 14 always targets 20005, set after the panel switch.
            if (SpecialpathIndex == 14)
            {
                newHeroId = 20005;
            }

        }
    }

    /// <summary>
    /// 主城返回界面跳转
    /// </summary>
    public void DoBackGuideHalleJump()
    {
        // These paths start from the main city. Outside the hall the hall scene loads; inside it,
        // leftover panels are closed, and the UI returns to the city unless the path is 13 or 15.
        if (SpecialpathIndex == 7
            || SpecialpathIndex == 8
            || SpecialpathIndex == 11
            || SpecialpathIndex == 15
            || SpecialpathIndex == 12
            || SpecialpathIndex == 13
            || SpecialpathIndex == 19
            || SpecialpathIndex == 21
             || SpecialpathIndex == 22
               || SpecialpathIndex == 16
                 || SpecialpathIndex == 24

            || SpecialpathIndex == 18
            || SpecialpathIndex == 25
            || SpecialpathIndex == 20
            || SpecialpathIndex == 9
            || SpecialpathIndex == 26
            || SpecialpathIndex == 29
            || SpecialpathIndex == 5
            )
        {
            if (null != GameManager.instrance.m_rewardObj)
            {
                PoolManager.instrance.RecycleResource(GameManager.instrance.m_rewardObj, false);
                GameManager.instrance.m_rewardObj = null;
            }
            SpecialstepIndex++;

            // The switch target is the hall, and the battle settlement UI is recycled.
            if (GameManager.instrance.state != GameState.Hall)
            {
                NGUITools.StopSound();
                GameManager.instrance.switchId = SwitchView.hall;
                GameManager.instrance.JumpScene(GameState.Loading);
                PoolManager.instrance.RecycleResource(BattleControl.instrance.m_uiSettlement, false);
            }
            else
            {
                if (null != GameManager.instrance.m_LevelUpPanel)
                {
                    PoolManager.instrance.RecycleResource(GameManager.instrance.m_LevelUpPanel, false);
                    GameManager.instrance.m_LevelUpPanel = null;
                }
                if (UIManager.instance.uiState == UIState.UI_MapPanel && null != UIManager.instance.m_lastPanel)
                {
                    GameManager.lastIntanceId = 0;
                    UIManager.instance.m_lastPanel.GetComponent<MapView>().SetFbObjHide();
                }
                if (null != GameManager.instrance.m_LevelUpPanel)
                {
                    PoolManager.instrance.RecycleResource(GameManager.instrance.m_LevelUpPanel, false);
                    GameManager.instrance.m_LevelUpPanel = null;
                }

                //特殊引导顺带关闭邮件
                if (UIManager.SoulStonePanel != null)
                {
                    PoolManager.instrance.RecycleResource(UIManager.SoulStonePanel, false);
                    UIManager.SoulStonePanel = null;
                }

                //当在过场动画中再有引导出现时，关闭主城UI，隐藏邮箱痕迹
                if (SpecialpathIndex == 15 || SpecialpathIndex == 13)
                {
                    // Paths 13 and 15 on the city panel only hide the growth, notice, arena and
                    // bind-login widgets.
                    if (UIManager.instance.uiState == UIState.UI_Citypanel)
                    {
                        HallView.instance.m_growFunView.SetActive(false);
                        HallView.instance.m_HallsystemNotice.SetActive(false);
                        HallView.instance.m_HallArenaNotice.SetActive(false);
                        HallView.instance.m_bindLoginNotice.SetActive(false);
                    }
                }
                else if (UIManager.instance.uiState != UIState.UI_Citypanel)
                {
                    // Every other path returns to the hall from any non-city panel.
                    HallView.instance.BackToHall(null);
                }
            }

        }
    }
    #endregion

    public bool GetGuideOpen()
    {
        // True while either guide runs or the main tutorial is still unfinished by IsCloseGuide.
        if (m_OpenGuide == true || m_OpebSpecialGuide == true || !IsCloseGuide())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 魔晶项目指引
    /// </summary>
    /// <param name="obj"></param>
    public void AddMineGoldTip(GameObject obj)
    {
        // The effect is attached under obj on the UI layer with local position (1, 1, 1) and unit
        // scale.
        tipGuideObj = PoolManager.instrance.GetResource("FX_Ui_DiJingGuide", obj.transform, LayerMask.NameToLayer("UI"));
        tipGuideObj.transform.localPosition = new Vector3(1, 1, 1);
        tipGuideObj.transform.localScale = new Vector3(1, 1, 1);
    }
    /// <summary>
    /// 获取英雄界面里mWj图的id
    /// </summary>
    /// <param name="iconBtnList"></param>
    public void SetHeroIdFlag(List<HeroIconButton> iconBtnList)
    {
        if (m_OpebSpecialGuide)
        {
            // When the shown icon list contains newHeroId during a special guide, m_HasSeclectHero
            // is set 0.5 s later, which releases the wait in CheckSpecialIndexPath.
            for (int i = 0; i < iconBtnList.Count; i++)
            {
                if (iconBtnList[i].m_heroId == instance.newHeroId)
                {
                    Invoke("SetSeclectHero", 0.5f);
                    break;
                }
            }
        }
    }

    public void SetArmyIdFlag(List<ArmyDetailIconItem> m_armyIconList)
    {
        if (m_OpebSpecialGuide)
        {
            for (int i = 0; i < m_armyIconList.Count; i++)
            {
                if (m_armyIconList[i].armyId == instance.newHeroId)
                {
                    Invoke("SetSeclectHero", 0.5f);
                    break;
                }
            }
        }
    }

    private void SetSeclectHero()
    {
        // Invoked by SetHeroIdFlag and SetArmyIdFlag.
        m_HasSeclectHero = true;
    }

    /// <summary>
    /// 设置左下角提示框
    /// </summary>
    /// <returns></returns>
    public bool SetBindGuideFlag()
    {
        // Returns isTipGuide after SetTipsGuide, so it is also true when tip mode was already on.
        SetTipsGuide();
        if (isTipGuide)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 重置(开启/关闭)引导提示界面的激活状态
    /// </summary>
    public void SetTipActivte()
    {
        // Disabling and re-enabling the tip restarts its components' OnEnable behaviour.
        if (null != m_tipTypeObj)
        {
            m_tipTypeObj.gameObject.SetActive(false);
            m_tipTypeObj.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 判断引导是否关闭 
    /// 判断是否结束功能引导，结束返回true，否则返回false
    /// 通用判断，为新功能服务，给需要特殊步骤判断的进行提示，使用特殊引导引导时，视为在引导中，　屏蔽引导与特殊引导冲突
    /// </summary>
    /// <returns></returns>
    public bool IsCloseGuide()
    {
        // Example with 19 main paths: pathIndex 18 gives false; pathIndex 19 gives true once
        // stepIndex reaches key_step of its row 1; pathIndex 20 gives true.
        if (pathIndex < XMLManager.baseGuide.DataSet.Count)
        {
            return false;
        }
        else if (pathIndex == XMLManager.baseGuide.DataSet.Count)
        {
            if (stepIndex >= XMLManager.GetGuide(pathIndex)[1].key_step)
            {
                return true;
            }
            return false;
        }

        // Any path beyond the last one counts as finished.
        return true;
    }
}
