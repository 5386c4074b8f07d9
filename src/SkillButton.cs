/*
 * Runs one off-field skill button in battle: it shows a ground indicator while the player aims,
 * tints the targets under it, and then either spawns the skill effect or sends the cast to the
 * server. Pressing the icon (DoSkill with isPress true) takes the shared indicator into
 * BattleManager.outSide_Choose_Obj and stores CastSkill in GameManager.m_getOtcSkillAction. DoDrag
 * moves the indicator, and once the drag is long enough it sets m_Press, so Update calls
 * UpadeFindTarget every frame; the release then checks the aim and casts. A click without a drag
 * (ClickAutoOtc) asks AiManager for a target and casts at once. Targets found are kept in
 * targetListObjs and tinted through Controller.SetOtcSelectColor, and every path is gated by game
 * mode, guide and story state; SetInfo must run before any input because tempSkillCom is read on
 * every path.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 场外技能按钮
/// </summary>
public class SkillButton : MonoBehaviour
{
    //场外技能冷却时间
    private UISprite m_cooldown;
    //场外技能图标
    private UISprite m_icon;
    private UISprite m_powerIcon;

    //场外技能是否可用
    public bool m_isCoolDown;
    //技能id
    public int m_id;

    //显示cd剩余时间
    private UILabel m_secondLab;

    //当前场外所指向的英雄或者敌人
    private Controller m_controller;
    //当前场外技能RState状态
    private RState m_skillToRState;
    //所需充能
    public int m_needPower;
    //单体类场外技能目标物体
    private GameObject m_SingleOtcObj;
    // 是否可以选择目标
    private bool chooesTargetFlag;
    /// <summary>
    /// Skill template found in SetInfo from m_id / 100. Press, click, search and cast all read it,
    /// so SetInfo has to run before the first press or click.
    /// </summary>
    private T_base_skillcommon_Template tempSkillCom;
    /// <summary>
    /// Set by UpadeFindTarget when the nearest single target is on the wrong side. CastSkill and
    /// the real-time release branch read it to show the wrong-target tip once, then clear it.
    /// </summary>
    private bool m_TipFlag;
    //提示Tip
    private GameObject m_tipObj;
    //隐藏位置
    private Vector3 mfarVect3 = new Vector3(10000, 0, 10000);
    /// <summary>
    /// 技能CD剩余图片
    /// </summary>
    private UISprite m_CdSprite;
    //技能进度
    public float cdTime;
    /// <summary>
    /// Targets that are currently tinted. Single-target aiming keeps at most one entry because it
    /// clears the list before adding; area aiming refills it in SortTarget. The parameterless
    /// ClickAutoOtc reads other buttons' lists to untint their targets.
    /// </summary>
    public List<GameObject>  targetListObjs = new List<GameObject>();
    /// <summary>
    /// Drag delta summed since the press and measured as |x| + |y|. Above 0.5, DoDrag turns on
    /// m_Press; above 0.2, ClickAutoOtc treats the gesture as a drag and ignores the click.
    /// </summary>
    private Vector2 pressPoint;
    /// <summary>
    /// Whether the current aim has a living, valid target. Outside the PVP-style modes, CastSkill
    /// refuses to cast while this is false.
    /// </summary>
    private bool m_canPutOtc;
    /// <summary>
    /// Ground point under the pointer during a drag, or the target position picked by an auto
    /// click. The area search is centered on it.
    /// </summary>
    private Vector3 m_pos;
    /// <summary>
    /// Turned on by DoDrag once the drag passes its threshold, and turned off at release, by
    /// SetPress or by ResetDrag in the guide. While it is true, Update searches for targets every
    /// frame.
    /// </summary>
    public bool m_Press;
    /// <summary>
    /// 记录技能次数
    /// </summary>
    private UILabel m_NumLable;
    //场外技能次数
    [HideInInspector]
    public int m_OtcCount = 1;
    private GameObject tempOtcChoose;
    // 可以拖动
    private bool canDrag = true;


    /// <summary>
    /// Init runs in Awake, so the child widgets are found and the icon handlers bound as soon as
    /// the component wakes.
    /// </summary>
    void Awake()
    {
        Init();
    }

    /// <summary>
    /// 目标判定实时更新
    /// </summary>
    void Update()
    {
        // m_Press only becomes true after the drag threshold in DoDrag, so short taps never start
        // the per-frame search.
        if (m_Press)
        {
            UpadeFindTarget();
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // Elite dungeons take the use count from StatusManager.EliteInfo. Every other battle
        // starts with one use.
        if (GameManager.instrance.EliteNum > 0)
        {
            //精英副本
            m_OtcCount = StatusManager.EliteInfo.otcSkillCount;
        }
        else
        {
            m_OtcCount = 1;
        }
        // The prefab must have children named CD, Icon, CDSprite and SkillNum. If one is missing,
        // FindChild returns null and the GetComponent call throws here.
        m_cooldown = this.transform.FindChild("CD").GetComponent<UISprite>();
        m_icon = this.transform.FindChild("Icon").GetComponent<UISprite>();
        m_CdSprite = this.transform.FindChild("CDSprite").GetComponent<UISprite>();

        //显示场外技能次数
        m_NumLable = this.transform.FindChild("SkillNum").GetComponent<UILabel>();
        // The use-count label shows only in the modes that count uses. CastSkill and
        // RecordOtcCumulant change the same number later.
        if (GameManager.instrance.TypePVE() || GameManager.instrance.TypeCopter() || GameManager.instrance.TypeRelicWar()
            || GameManager.instrance.TypeMineCapturePVE())
        {
            m_NumLable.gameObject.SetActive(true);
            m_NumLable.text = m_OtcCount.ToString();
        }
        else
        {
            m_NumLable.gameObject.SetActive(false);
        }
        //使用
        UIEventListener.Get(m_icon.gameObject).onPress = DoSkill;
        UIEventListener.Get(m_icon.gameObject).onDrag = DoDrag;

        UIEventListener.Get(m_icon.gameObject).onDragEnd = ResetDrag;
        UIEventListener.Get(m_icon.gameObject).onClick = ClickAutoOtc;
    }

    /// <summary>
    /// 设置场外技能基本信息
    /// </summary>
    /// <param name="id"></param>
    public void SetInfo(int id, int index)
    {
        // m_id holds the full skill id, and dividing it by 100 gives the template id, so 400530
        // looks up template 4005. The template is fetched twice: once kept in tempSkillCom and
        // once for the icon picture.
        m_id = id;
        tempSkillCom = XMLManager.GetSkillCommonDSTplt(m_id / 100);
        m_icon.spriteName = XMLManager.GetSkillCommonDSTplt(m_id / 100).pic;
        // The cooldown overlay uses the same picture as the icon.
        m_cooldown.spriteName = m_icon.spriteName;
    }

    public void CheckActiveBtn(int morale)
    {

    }

    /// <summary>
    /// 场外技能响应
    /// </summary>
    /// <param name="button"></param>
    public void DoSkill(GameObject button, bool isPress)
    {
        // Cleared on every press and release. DoDrag sets it again only when a drag goes past the
        // early checks.
        BattleManager.instrance.isSkillDrag = false;
        //不可以拖动
        if (CanNotDrag())
        {
            return;
        }
        Debug.Log(" 开始释放技能 =************* ");
        //引导中只能使用技能1
        if (GameManager.instrance.instanceId != 999999 && !BattleManager.instrance.GetControlle())
        {
            if (!StoryManager.instanrce.m_openChapStoryGuide || (GameManager.instrance.instanceId != 101 && GameManager.instrance.instanceId != 102 && GameManager.instrance.instanceId != 103))
            {
                return;
            }
        }
        //预留
        if (!GuideManager.instance.m_OpenGuide && !BattleManager.instrance.GetControlle())
        {
            // When no guide is open, a player without battle control cannot use the skill at all.
            return;
        }
        Debug.Log(" 开始释放技能 =*************99999999 ");
        // In the instance 105 story guide, while the second skill slot is visible and control is
        // off, each chapter allows one skill: 400530 in chapter 1 and 407030 in chapter 4. Any
        // other button shows tip 1825 and recycles the indicator.
        if (GameManager.instrance.instanceId == 105 && StoryManager.instanrce.m_openChapStoryGuide)
        {
            if (BattleControl.instrance.battleView.m_skillSlot[1].gameObject.activeSelf && !BattleManager.instrance.canController)
            {
                bool isTipShow = false;
                if (StoryManager.instanrce.m_guideChapIndex == 1)
                {
                    if (m_id != 400530)
                    {
                        isTipShow = true;
                    }
                }
                else if (StoryManager.instanrce.m_guideChapIndex == 4)
                {
                    if (m_id != 407030)
                    {
                        isTipShow = true;
                    }
                }

                if (isTipShow)
                {
                    // The old floating tip is hidden first so that only one tip is on screen.
                    GameManager.instrance.HideTip(ref GameManager.m_flyTextObj);
                    BattleControl.instrance.CreateFlyTextInBattle(XMLManager.GetContentDSTplt(1825));
                    if (null != BattleManager.outSide_Choose_Obj)
                    {
                        PoolManager.instrance.RecycleResource(BattleManager.outSide_Choose_Obj);
                        BattleManager.outSide_Choose_Obj = null;
                    }
                    return;
                }
            }
            Debug.Log(" 释放技能 m_Id =  " + m_id );
        }

        // In instance 999998 the button is refused with tip 1825 until the story guide reaches
        // chapter 8.
        if (GameManager.instrance.instanceId == 999998 && StoryManager.instanrce.m_openChapStoryGuide && StoryManager.instanrce.m_guideChapIndex < 8)
        {
                GameManager.instrance.HideTip(ref GameManager.m_flyTextObj);
                BattleControl.instrance.CreateFlyTextInBattle(XMLManager.GetContentDSTplt(1825));
                return;
        }
        Debug.Log(" 释放技能 m_Id 111111------------ =  " + m_id);

       // The two-sided mine PVP, relic PVP and ranked ladder modes ignore direct presses
       // completely.
       if (GameManager.instrance.BothPvpMine())
        {
            return;
        }
        //天梯排位战
        if (GameManager.instrance.TypeRelicWarPVP())
        {
            return;
        }

        //排位战场外技能
        if (GameManager.instrance.TypeNewLadder())
        {
            return;
        }

        //剿灭还没开
        if (GameManager.instrance.instanceId % 100 == 11
            && BattleManager.instrance.enemys.Count == 0
            && m_isCoolDown
            )
        {
            // When the instance id ends in 11 (20311 % 100 == 11, for example) and no enemies are
            // present, a ready skill shows tip 1133 and drops the indicator instead of aiming.
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1133));
            if (null != BattleManager.outSide_Choose_Obj)
            {
                PoolManager.instrance.RecycleResource(BattleManager.outSide_Choose_Obj);
                BattleManager.outSide_Choose_Obj = null;
            }
            return;
        }

        // In a maze map, template 4065 is refused with tip 1421 while there are no enemies and
        // mazePassIndex is above zero.
        if (m_isCoolDown
                   && m_id / 100 == 4065
                   && GameManager.instrance.BattleMapType == MapType.Maze)
        {
            //迷宫没开
            if (BattleManager.instrance.enemys.Count == 0 && BattleManager.instrance.mazePassIndex>0)
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1421));
                return;
            }
        }

        Debug.Log(" m_isCoolDown =  " + m_isCoolDown);
        // m_isCoolDown true means ready: SetOtcSkillAtrribute and SetOtcSkillCD both pair true
        // with a white icon. A skill that is not ready skips this block and reaches the not-ready
        // tip at the end.
        if (m_isCoolDown)
        {
            if (BattleManager.instrance.state == BattleState.During
                || (GameManager.instrance.instanceId == 105 && StoryManager.instanrce.m_openChapStoryGuide))
            {
                // Press starts aiming; release (isPress false) checks the aim and casts.
                if (isPress)
                {
                    //开始释放技能
                    pressPoint = Vector2.zero;
                    // Reset on each press so that the drag distance and the target flag from an
                    // earlier gesture do not carry over.
                    m_canPutOtc = false;
                    //生成圈圈
                    if (BattleManager.outSide_Choose_Obj)
                    {
                        // Only one indicator exists at a time, in
                        // BattleManager.outSide_Choose_Obj, so an earlier one is hidden and its
                        // reference dropped before a new one is taken from the pool.
                        GameManager.instrance.HideTip(ref BattleManager.outSide_Choose_Obj);
                        BattleManager.outSide_Choose_Obj = null;
                    }

                    // The indicator depends on the template. Single-target skills get the single
                    // marker. find_mode 1 gets a circle scaled by find_R on all axes, so find_R 3
                    // gives scale (3, 3, 3). find_mode 4 and template 4010 get a rectangle
                    // stretched only along z. Everything else gets an unscaled circle.
                    if (tempSkillCom.is_initiatived == 1)
                    {
                        //单体目标:场外释放不需要拿目标
                        BattleManager.outSide_Choose_Obj = PoolManager.instrance.GetResource("FX_single_outSide_skill");
                    }
                    else
                    {
                        //z直线后排等，特殊处理
                        if (tempSkillCom.find_mode == 1)
                        {
                            BattleManager.outSide_Choose_Obj = PoolManager.instrance.GetResource("FX_outSide_skill");
                            BattleManager.outSide_Choose_Obj.transform.localScale = new Vector3(tempSkillCom.find_R, tempSkillCom.find_R, tempSkillCom.find_R);
                        }
                        else if (tempSkillCom.find_mode == 4)
                        {
                            BattleManager.outSide_Choose_Obj = PoolManager.instrance.GetResource("FX_outSide_Judge");
                            BattleManager.outSide_Choose_Obj.transform.localScale = new Vector3(1, 1, tempSkillCom.find_R);
                        }
                        else if (tempSkillCom.id == 4010)
                        {
                            BattleManager.outSide_Choose_Obj = PoolManager.instrance.GetResource("FX_outSide_Judge");
                            BattleManager.outSide_Choose_Obj.transform.localScale = new Vector3(1, 1, tempSkillCom.find_R);
                        }
                        else
                        {
                            //群体目标不需要考虑目标
                            BattleManager.outSide_Choose_Obj = PoolManager.instrance.GetResource("FX_outSide_skill");
                        }
                    }
                    //点击后默认隐藏
                    Vector3 temPos = mfarVect3;

                    // The indicator starts at the far point (10000, 0, 10000), which keeps it off
                    // screen until the first drag moves it. Outside real-time battle, CastSkill
                    // treats that point as never placed.
                    if (temPos == Vector3.zero)
                    {
                        temPos = mfarVect3;
                    }
                    else
                    {
                        temPos = new Vector3(temPos.x, 0, temPos.z);
                    }
                    // outSide_Point is the shared cast position that CastSkill and
                    // CastSkillInLadder read. It is kept in step with the indicator's position.
                    BattleManager.outSide_Point = temPos;
                    BattleManager.outSide_Choose_Obj.transform.localPosition = temPos;

                    // The release runs this stored action when AIRun is true. CastSkill clears it
                    // again whenever it refuses to cast.
                    GameManager.m_getOtcSkillAction = CastSkill;
                }
                else
                {
                    //释放技能
                    //点击到按钮上，不发送技能命令
                    if (Vector3.Distance(UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition), this.transform.position) <= 0.15f)
                    {
                        // A release within 0.15 UI-world units of the button counts as a cancel:
                        // the indicator is hidden and nothing is cast.
                        GameManager.instrance.HideTip(ref BattleManager.outSide_Choose_Obj);
                        Debug.Log(" this.transform.position) <= 0.15f =  " + m_id);
                        return;
                    }
                    else
                    {
                        // The release point is projected through UITool onto "Plane" and flattened
                        // to y 0, the same way DoDrag computes positions.
                        Vector3 releasePos = UITool.SetUIPointToWorld(Input.mousePosition, "Plane");
                        releasePos = new Vector3(releasePos.x, 0, releasePos.z);

          
                        // In guide path 1, step 3, a release is cancelled unless the highlighted
                        // targets include the hero recorded by the story.
                        if (GuideManager.instance.m_OpenGuide
                            && GuideManager.instance.pathIndex == 1
                            && GuideManager.instance.stepIndex == 3
                            && !targetListObjs.Contains(StoryManager.instanrce.m_RecordHero))
                        {
                            GameManager.instrance.HideTip(ref BattleManager.outSide_Choose_Obj);

                            Debug.Log(" StoryManager.instanrce.m_RecordHero   " + m_id);
                            return;
                        }

                        // While a guide marker exists, the release must land within 3 units of it
                        // (2 for single-target skills), and a single-target skill must have a
                        // pointed object. A release that passes consumes the marker.
                        if (null != GuideManager.instance.m_guideObject)
                        {
                            
                            float mDistance = 3;

                            if (tempSkillCom.is_initiatived == 1)
                            {
                                mDistance = 2;
                            }

                            if (Vector3.Distance(GuideManager.instance.m_guideObject.transform.position, releasePos) > mDistance)
                            {
                                GameManager.instrance.HideTip(ref BattleManager.outSide_Choose_Obj);

                                Debug.Log(" m_guideObject.transform.position , m_pos ) > mDistance   " + m_id);
                                return;
                            }

                            if (tempSkillCom.is_initiatived == 1 && null == m_SingleOtcObj)
                            {
                                GameManager.instrance.HideTip(ref BattleManager.outSide_Choose_Obj);
                                Debug.Log(" null == m_SingleOtcObj =    " + m_id);
                                return;
                            }

                            PoolManager.instrance.RecycleResource(GuideManager.instance.m_guideObject, true);
                            GuideManager.instance.m_guideObject = null;
                        }

                        // Aiming ends here, so Update stops searching; the steps below use the
                        // targets found during the drag.
                        m_Press = false;
                        //改双端用action处理，包括AI
                        if (GameManager.instrance.AIRun())
                        {
                            // With AIRun, the stored action (CastSkill from the press) casts
                            // locally.
                            if (GameManager.m_getOtcSkillAction != null)
                            {
                                GameManager.m_getOtcSkillAction();
                            }
                            Debug.Log(" DoSkillAcion =    " + m_id);
                        }
                        else
                        {
                            // In real-time battle the cast goes to the server instead. A
                            // single-target skill first shows any pending wrong-target tip and
                            // needs a valid pointed object; then CastSkillInLadder sends the
                            // highlighted targets.
                            if (GameManager.instrance.TypeRealTimeBattle())
                            {
                                if (tempSkillCom.is_initiatived == 1)
                                {
                                    if (m_TipFlag)
                                    {
                                        if (tempSkillCom.hurt_type == 1)
                                        {
                                            BattleControl.instrance.CreateFlyTextInBattle(XMLManager.GetContentDSTplt(1191));
                                        }
                                        else
                                        {
                                            BattleControl.instrance.CreateFlyTextInBattle(XMLManager.GetContentDSTplt(1190));
                                        }
                                        m_TipFlag = false;
                                    }

                                    //没有指向的物体部发
                                    if (m_SingleOtcObj == null || !chooesTargetFlag)
                                    {
                                        GameManager.instrance.HideTip(ref BattleManager.outSide_Choose_Obj);
                                        return;
                                    }
                                }

                                // releasePos is flattened to y 0, so the send is skipped only when
                                // the projection lands exactly on the origin.
                                if (releasePos != Vector3.zero)
                                {
                                    CastSkillInLadder(targetListObjs);
                                }
                            }
                        }

                        //根据类型不同处理

                        GameManager.instrance.HideTip(ref BattleManager.outSide_Choose_Obj);
                    }

               }
                // Once the skill is ready and the battle allows it, both press and release end
                // here. Only the remaining cases reach the tip below.
                return;
            }
        }

        // Releasing a skill that is not ready during battle shows tip 6029, replacing any tip
        // still on screen.
        if (BattleManager.instrance.state == BattleState.During && !isPress)
        {
            GameManager.instrance.HideTip(ref GameManager.m_flyTextObj);
            BattleControl.instrance.CreateFlyTextInBattle(XMLManager.GetContentDSTplt(6029));
        }
    }

    /// <summary>
    /// 拖动场外技能
    /// </summary>
    /// <param name="button"></param>
    /// <param name="pos"></param>
    public void DoDrag(GameObject button,Vector2 pos)
    {
        // Dragging back to within 0.15 units of the button hides the indicator without recycling
        // it, and moving away shows it again. This runs before the CanNotDrag check, so it also
        // happens in blocked guide steps.
        if (Vector3.Distance(UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition), this.transform.position) <= 0.15f)
        {
            if (BattleManager.outSide_Choose_Obj && BattleManager.outSide_Choose_Obj.activeSelf)
            {
                BattleManager.outSide_Choose_Obj.SetActive(false);
            }
        }
        else
        {
            //显示区域
            if (BattleManager.outSide_Choose_Obj && !BattleManager.outSide_Choose_Obj.activeSelf)
            {
                BattleManager.outSide_Choose_Obj.SetActive(true);
            }
        }
        Debug.Log("  拖动    " + m_id);
        //不可以拖动
        if (CanNotDrag())
        {
            return;
        }

        Debug.Log("  可以拖动    " + m_id);
        // The indicator follows the ground point under the pointer. A projection exactly on the
        // origin is moved to the far point instead, which CastSkill treats as not placed.
        if (BattleManager.outSide_Choose_Obj)
        {
            m_pos = UITool.SetUIPointToWorld(Input.mousePosition, "Plane");
            m_pos = new Vector3(m_pos.x, 0, m_pos.z);

            if (m_pos == Vector3.zero)
            {
                m_pos = mfarVect3;
            }
            BattleManager.outSide_Point = m_pos;
            BattleManager.outSide_Choose_Obj.transform.localPosition = m_pos;
            Debug.Log(" 移动位置 == " + m_pos);
        }

        // Marks the gesture as a drag for BattleManager; DoSkill clears this flag on each press
        // and release.
        BattleManager.instrance.isSkillDrag = true;
        // pos is this event's drag delta. For example, deltas (0.3, 0) and then (0, 0.3) sum to
        // 0.6, which passes 0.5 and starts the per-frame target search.
        pressPoint += pos;
        if (Mathf.Abs(pressPoint.x) + Mathf.Abs(pressPoint.y) > 0.5f)
        {
            m_Press = true;
        }
    }

    /// <summary>
    /// The parameterless ClickAutoOtc calls this on other buttons that are still aiming. It stops
    /// the search, forgets the drag and blocks dragging until ResetDrag turns it back on at drag
    /// end.
    /// </summary>
    public void SetPress()
    {
        m_Press = false;
        pressPoint = Vector3.zero;

        canDrag = false;
    }

    /// <summary>
    /// 重置拖动
    /// </summary>
    /// <param name="obg"></param>
    void ResetDrag(GameObject obg)
    {
        //拖动设置
        canDrag = true;
        // Drag end always turns dragging back on and forgets the drag distance. Only with an open
        // guide and no battle control does it also untint targets, recycle the indicator and stop
        // the search.
        pressPoint = Vector3.zero;

        if (GuideManager.instance.m_OpenGuide && !BattleManager.instrance.GetControlle())
        {
            for (int i = 0; i < targetListObjs.Count; i++)
            {
                targetListObjs[i].GetComponent<Controller>().SetOtcSelectColor(false);
            }

            if (null != BattleManager.outSide_Choose_Obj)
            {
                PoolManager.instrance.RecycleResource(BattleManager.outSide_Choose_Obj);
                BattleManager.outSide_Choose_Obj = null;
            }
            m_Press = false;
        }


       
    }

    /// <summary>
    /// 点击自动场外技能
    /// </summary>
    /// <param name="button"></param>
    public void ClickAutoOtc(GameObject button)
    {
       //在线切磋不能放场外技能
        if(GameManager.instrance.TypeTour())
        {
            // Tour battles never take off-field skills.
            return;
        }
        //拖动时点击技能，不响应
        if (Mathf.Abs(pressPoint.x) + Mathf.Abs(pressPoint.y) > 0.2f)
        {
            
            Debug.Log(" drag  " + (Mathf.Abs(pressPoint.x) + Mathf.Abs(pressPoint.y)).ToString());
            // A click that ends a drag longer than 0.2 (|x| + |y| of pressPoint) is ignored, which
            // leaves the gesture to DoSkill's release path.
            return;
        }

        // Outside instance 999999, during the story guide, only instances 102 to 105 accept clicks
        // from a player without battle control.
        if (GameManager.instrance.instanceId != 999999 && StoryManager.instanrce.m_openChapStoryGuide)
        {
            if (GameManager.instrance.instanceId != 102 && GameManager.instrance.instanceId != 103 && GameManager.instrance.instanceId != 104 && GameManager.instrance.instanceId != 105 && !BattleManager.instrance.GetControlle())
            {
                return;
            }
        }
        //引导中只能使用技能1
        if (!GuideManager.instance.m_OpenGuide && !BattleManager.instrance.GetControlle())
        {
            return;
        }

        // The same per-chapter rule as in DoSkill for instance 105.
        if (GameManager.instrance.instanceId == 105 && StoryManager.instanrce.m_openChapStoryGuide)
        {
            if (BattleControl.instrance.battleView.m_skillSlot[1].gameObject.activeSelf && !BattleManager.instrance.canController)
            {
                bool isTipShow = false;
                if (StoryManager.instanrce.m_guideChapIndex == 1)
                {
                    if (m_id != 400530)
                    {
                        isTipShow = true;
                    }
                }
                else if (StoryManager.instanrce.m_guideChapIndex == 4)
                {
                    if (m_id != 407030)
                    {
                        isTipShow = true;
                    }
                }

                if (isTipShow)
                {
                    GameManager.instrance.HideTip(ref GameManager.m_flyTextObj);
                    BattleControl.instrance.CreateFlyTextInBattle(XMLManager.GetContentDSTplt(1825));
                    if (null != BattleManager.outSide_Choose_Obj)
                    {
                        PoolManager.instrance.RecycleResource(BattleManager.outSide_Choose_Obj);
                        BattleManager.outSide_Choose_Obj = null;
                    }
                    return;
                }
            }
        }

        // Instances 102, 103 and 104 each allow a single skill id from guide chapter 2 onward,
        // while the second slot is visible and control is off. The ids are 406001, 402040 and
        // 405040; any other button shows tip 1825.
        if (GameManager.instrance.instanceId == 102 && StoryManager.instanrce.m_openChapStoryGuide)
        {
            if (BattleControl.instrance.battleView.m_skillSlot[1].gameObject.activeSelf && !BattleManager.instrance.canController)
            {
                bool isTipShow = false;
                if (StoryManager.instanrce.m_guideChapIndex >= 2)
                {
                    if (m_id != 406001)
                    {
                        isTipShow = true;
                    }
                }

                if (isTipShow)
                {
                    GameManager.instrance.HideTip(ref GameManager.m_flyTextObj);
                    BattleControl.instrance.CreateFlyTextInBattle(XMLManager.GetContentDSTplt(1825));
                    if (null != BattleManager.outSide_Choose_Obj)
                    {
                        PoolManager.instrance.RecycleResource(BattleManager.outSide_Choose_Obj);
                        BattleManager.outSide_Choose_Obj = null;
                    }
                    return;
                }
            }
        }

        // The same rule for instance 103, allowing only 402040.
        if (GameManager.instrance.instanceId == 103 && StoryManager.instanrce.m_openChapStoryGuide)
        {
            if (BattleControl.instrance.battleView.m_skillSlot[1].gameObject.activeSelf && !BattleManager.instrance.canController)
            {
                bool isTipShow = false;
                if (StoryManager.instanrce.m_guideChapIndex >= 2)
                {
                    if (m_id != 402040)
                    {
                        isTipShow = true;
                    }
                }

                if (isTipShow)
                {
                    GameManager.instrance.HideTip(ref GameManager.m_flyTextObj);
                    BattleControl.instrance.CreateFlyTextInBattle(XMLManager.GetContentDSTplt(1825));
                    if (null != BattleManager.outSide_Choose_Obj)
                    {
                        PoolManager.instrance.RecycleResource(BattleManager.outSide_Choose_Obj);
                        BattleManager.outSide_Choose_Obj = null;
                    }
                    return;
                }
            }

        }

        // The same rule for instance 104, allowing only 405040.
        if (GameManager.instrance.instanceId == 104 && StoryManager.instanrce.m_openChapStoryGuide)
        {
            if (BattleControl.instrance.battleView.m_skillSlot[1].gameObject.activeSelf && !BattleManager.instrance.canController)
            {
                bool isTipShow = false;
                if (StoryManager.instanrce.m_guideChapIndex >= 2)
                {
                    if (m_id != 405040)
                    {
                        isTipShow = true;
                    }
                }

                if (isTipShow)
                {
                    GameManager.instrance.HideTip(ref GameManager.m_flyTextObj);
                    BattleControl.instrance.CreateFlyTextInBattle(XMLManager.GetContentDSTplt(1825));
                    if (null != BattleManager.outSide_Choose_Obj)
                    {
                        PoolManager.instrance.RecycleResource(BattleManager.outSide_Choose_Obj);
                        BattleManager.outSide_Choose_Obj = null;
                    }
                    return;
                }
            }

        }
        
        // The same chapter-8 gate for instance 999998 as in DoSkill.
        if (GameManager.instrance.instanceId == 999998 && StoryManager.instanrce.m_openChapStoryGuide && StoryManager.instanrce.m_guideChapIndex < 8)
        {
            GameManager.instrance.HideTip(ref GameManager.m_flyTextObj);
            BattleControl.instrance.CreateFlyTextInBattle(XMLManager.GetContentDSTplt(1825));
            return;
        }
        //排位战
        if (GameManager.instrance.TypeNewLadder())
        {
            // Ranked ladder battles ignore clicks. Unlike in DoSkill, the mine and relic PVP modes
            // are not stopped here.
            return;
        }

        // The same empty-enemy rule for instance ids ending in 11 as in DoSkill.
        if (GameManager.instrance.instanceId % 100 == 11
            && BattleManager.instrance.enemys.Count == 0
            && m_isCoolDown
            )
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1133));
            if (null != BattleManager.outSide_Choose_Obj)
            {
                PoolManager.instrance.RecycleResource(BattleManager.outSide_Choose_Obj);
                BattleManager.outSide_Choose_Obj = null;
            }
            return;
        }

        //迷宫没开
        if (m_isCoolDown
                   && m_id / 100 == 4065
                   && GameManager.instrance.BattleMapType == MapType.Maze)
        {
            if (BattleManager.instrance.enemys.Count == 0 && BattleManager.instrance.mazePassIndex > 0)
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1421));
                return;
            }
        }

        // A ready skill in an active battle, or in the instance 105 story guide, picks its target
        // automatically and casts at once.
        if (m_isCoolDown)
        {
            if (BattleManager.instrance.state == BattleState.During
                || (GameManager.instrance.instanceId == 105 && StoryManager.instanrce.m_openChapStoryGuide))
            {
                m_canPutOtc = false;
                bool isFindTarget = false;
                //开始释放技能
                //生成圈圈
                if (BattleManager.outSide_Choose_Obj)
                {
                    // Any earlier indicator is hidden before a new one is taken, so only one
                    // exists.
                    GameManager.instrance.HideTip(ref BattleManager.outSide_Choose_Obj);
                }

               
                // The same indicator choice as in DoSkill. It is needed here too, because the
                // searches are centered on the indicator and CastSkill checks its position.
                if (tempSkillCom.is_initiatived == 1)
                {
                    //单体目标
                    BattleManager.outSide_Choose_Obj = PoolManager.instrance.GetResource("FX_single_outSide_skill");
                }
                else
                {
                    //z直线后排等，特殊处理
                    if (tempSkillCom.find_mode == 1)
                    {
                        BattleManager.outSide_Choose_Obj = PoolManager.instrance.GetResource("FX_outSide_skill");
                        BattleManager.outSide_Choose_Obj.transform.localScale = new Vector3(tempSkillCom.find_R, tempSkillCom.find_R, tempSkillCom.find_R);
                    }
                    else if (tempSkillCom.find_mode == 4)
                    {
                        BattleManager.outSide_Choose_Obj = PoolManager.instrance.GetResource("FX_outSide_Judge");
                        BattleManager.outSide_Choose_Obj.transform.localScale = new Vector3(1, 1, tempSkillCom.find_R);
                    }
                    else if (tempSkillCom.id == 4010)
                    {
                        BattleManager.outSide_Choose_Obj = PoolManager.instrance.GetResource("FX_outSide_Judge");
                        BattleManager.outSide_Choose_Obj.transform.localScale = new Vector3(1, 1, tempSkillCom.find_R);
                    }
                    else
                    {
                        //群体目标
                        BattleManager.outSide_Choose_Obj = PoolManager.instrance.GetResource("FX_outSide_skill");
                    }
                }

                // The target is picked through AiManager.ReleaseSkill with the template's
                // skill_ai, starting from the camera hero. Enemy skills (hurt_type 1) and template
                // 4065 search enemies; all others search heroes. The id passed is the template id
                // times 100, so 4005 becomes 400500.
                Vector3 temPos = Vector3.zero;
                //遍历寻找场外技能优先目标 : 暂时都这么找着，避免特殊技能多
                if (tempSkillCom.hurt_type == 1)
                {
                    GameObject gameObj = AiManager.ReleaseSkill(tempSkillCom.skill_ai, CameraControl.currCameraHeroCon.gameObject, BattleManager.instrance.enemys, tempSkillCom.id * 100);
                    // A missing or dead result leaves temPos at zero and isFindTarget false, so
                    // nothing is cast.
                    if (gameObj && !gameObj.GetComponent<Controller>().isDeath)
                    {
                        temPos = gameObj.transform.position;
                        isFindTarget = true;
                    }
                }
                else
                {
                        GameObject gameObj;
                        if (tempSkillCom.id == 4065)
                        {
                            gameObj = AiManager.ReleaseSkill(tempSkillCom.skill_ai, CameraControl.currCameraHeroCon.gameObject, BattleManager.instrance.enemys, tempSkillCom.id * 100);
                        }
                        else
                        {
                            gameObj = AiManager.ReleaseSkill(tempSkillCom.skill_ai, CameraControl.currCameraHeroCon.gameObject, BattleManager.instrance.heros, tempSkillCom.id * 100);
                        }

                        if (gameObj && !gameObj.GetComponent<Controller>().isDeath)
                        {
                            temPos = gameObj.transform.position;
                            isFindTarget = true;
                        }
                }

                // Zero means no target was found, so the indicator is parked at the far point.
                // Otherwise the height is dropped so the indicator sits on the ground.
                if (temPos == Vector3.zero)
                {
                    temPos = mfarVect3;
                }
                else
                {
                    temPos = new Vector3(temPos.x, 0, temPos.z);
                }

                // The order matters: the indicator and m_pos are placed first, UpadeFindTarget
                // then fills targetListObjs and the single-target flags around them, and only then
                // does CastSkill read them. DelayHideOutSide recycles the indicator 0.2 seconds
                // later.
                if (isFindTarget)
                {
                    BattleManager.outSide_Point = temPos;
                    BattleManager.outSide_Choose_Obj.transform.localPosition = temPos;
                    m_pos = temPos;
                    UpadeFindTarget();
                    CastSkill();
                    Invoke("DelayHideOutSide", 0.2f);
                }
                else
                {
                    if (null != BattleManager.outSide_Choose_Obj)
                    {
                        GameManager.instrance.HideTip(ref BattleManager.outSide_Choose_Obj);
                    }
                }
                return;
            }
        }

        // A skill that is not ready during battle shows tip 6029.
        if (BattleManager.instrance.state == BattleState.During)
        {
            GameManager.instrance.HideTip(ref GameManager.m_flyTextObj);
            BattleControl.instrance.CreateFlyTextInBattle(XMLManager.GetContentDSTplt(6029));
        }
    }

    /// <summary>
    /// Runs through Invoke after an auto cast. Untinting happens only while an indicator still
    /// exists; if it was already dropped, this does nothing.
    /// </summary>
    private void DelayHideOutSide()
    {
        if (null != BattleManager.outSide_Choose_Obj)
        {
            PoolManager.instrance.RecycleResource(BattleManager.outSide_Choose_Obj);
            BattleManager.outSide_Choose_Obj = null;

            for (int i = 0; i < targetListObjs.Count; i++)
            {
                if (null !=targetListObjs[i])
                {
                    targetListObjs[i].GetComponent<Controller>().SetOtcSelectColor(false);
                }
            }
        }
    }

    /// <summary>
    /// 场外技能实时判定
    /// </summary>
    private void UpadeFindTarget()
    {
        // Nothing is evaluated without an indicator, because every search is centered on it or on
        // m_pos.
        if (null != BattleManager.outSide_Choose_Obj)
        {
            //单体类
            if (tempSkillCom.is_initiatived == 1)
            {
                // For single-target skills, the candidate is the object in allModels nearest the
                // indicator, as chosen by BattleDataManager.FindNearTarget for this template.
                m_SingleOtcObj = BattleDataManager.FindNearTarget(BattleManager.instrance.allModels, BattleManager.outSide_Choose_Obj.transform.position, tempSkillCom);
                if (m_SingleOtcObj != null)
                {
                    //选择目标范围判定是否可以选择该目标
                    chooesTargetFlag = ChooseSigleTarget(m_SingleOtcObj, tempSkillCom.hurt_type);
                    // On the wrong side (a hero under an enemy-only skill, for example), the
                    // marker's SetErrorTip gets false, the wrong-target tip is armed for the
                    // release, casting is blocked, and the previous tint is removed.
                    if (!chooesTargetFlag)
                    {
                        if (null != BattleManager.outSide_Choose_Obj)
                        {
                            if (BattleManager.outSide_Choose_Obj.GetComponent<SingleOtcSkillTip>())
                            {
                                BattleManager.outSide_Choose_Obj.GetComponent<SingleOtcSkillTip>().SetErrorTip(false);
                            }
                        }
                        m_TipFlag = true;
                        m_canPutOtc = false;
                        if (targetListObjs.Count != 0)
                        {
                            targetListObjs[0].GetComponent<Controller>().SetOtcSelectColor(false);
                            targetListObjs.Clear();
                        }
                    }
                    else
                    {
                        // A valid target: SetErrorTip gets true, any armed tip is cleared, and
                        // targetListObjs is reduced to exactly this target with its tint on.
                        if (null != BattleManager.outSide_Choose_Obj)
                        {
                            if (BattleManager.outSide_Choose_Obj.GetComponent<SingleOtcSkillTip>())
                            {
                                BattleManager.outSide_Choose_Obj.GetComponent<SingleOtcSkillTip>().SetErrorTip(true);
                            }
                        }
                        if (m_TipFlag)
                        {
                         
                            m_TipFlag = false;
                        }

                        // Already the highlighted target, so its tint is applied again. Because
                        // the list holds at most one entry here, index 0 is that target.
                        if (targetListObjs.Contains(m_SingleOtcObj))
                        {
                            targetListObjs[0].GetComponent<Controller>().SetOtcSelectColor(true);
                        }
                        else
                        {
                            if (targetListObjs.Count != 0)
                            {
                                targetListObjs[0].GetComponent<Controller>().SetOtcSelectColor(false);
                                targetListObjs.Clear();
                                targetListObjs.Add(m_SingleOtcObj);
                                targetListObjs[0].GetComponent<Controller>().SetOtcSelectColor(true);
                            }
                            else
                            {
                                targetListObjs.Add(m_SingleOtcObj);
                                targetListObjs[0].GetComponent<Controller>().SetOtcSelectColor(true);
                            }
                        }
                        //可以场外
                        if (!m_canPutOtc && m_SingleOtcObj.GetComponent<Controller>().state != RState.death)
                        {
                            // Casting becomes possible only for a living target. A dead target
                            // leaves the flag as it was.
                            m_canPutOtc = true;
                        }

                    }
                }
                else
                {
                    // No object nearby: every flag and tint is cleared, so a release finds no
                    // target.
                    if (null != BattleManager.outSide_Choose_Obj)
                    {
                        if (BattleManager.outSide_Choose_Obj != null)
                        {
                            if (BattleManager.outSide_Choose_Obj.GetComponent<SingleOtcSkillTip>())
                            {
                                BattleManager.outSide_Choose_Obj.GetComponent<SingleOtcSkillTip>().SetErrorTip(true);
                            }
                        }
                    }
                    if (m_TipFlag)
                    {
                        m_TipFlag = false;
                    }
                    if (m_canPutOtc)
                    {
                        m_canPutOtc = false;
                    }
                    if (targetListObjs.Count != 0)
                    {
                        targetListObjs[0].GetComponent<Controller>().SetOtcSelectColor(false);
                        targetListObjs.Clear();
                    }
                }
            }
            else
            {
                //区域类
                FindTargetSetColor(tempSkillCom.id, m_pos, tempSkillCom.find_mode);
            }
        }
    }

    /// <summary>
    /// 天梯释放技能
    /// </summary>
    public void CastSkillInLadder(List<GameObject> getList)
    {
        // Builds the server request for a real-time cast. Coordinates are sent as fixed-point
        // integers: the cast point times 1000, truncated toward zero, so x 1.2345 becomes 1234 and
        // -1.2345 becomes -1234. z is sent as posY.
        OtcSkillAttackInfo otcSkillAttackInfo = new OtcSkillAttackInfo();
        otcSkillAttackInfo.otcSkillId = m_id;
        otcSkillAttackInfo.posX = (int)(BattleManager.outSide_Point.x * 1000);
        otcSkillAttackInfo.posY = (int)(BattleManager.outSide_Point.z * 1000);
        // The sender's ids come from GameManager.uInfo and the defender's from
        // GameManager.ladderInfo.
        otcSkillAttackInfo.mySiteId = GameManager.uInfo.siteId;
        otcSkillAttackInfo.myPlayerId = GameManager.uInfo.playerId;
        otcSkillAttackInfo.defPlayerId = GameManager.ladderInfo.playerId;
        otcSkillAttackInfo.defSiteId = GameManager.ladderInfo.siteId;
        List<long> enemyViewIds = new List<long>();

        // Without an indicator there is no center for the hit, so nothing is sent.
        if (BattleManager.outSide_Choose_Obj == null)
        {
            Debug.LogWarning("场外技能释放点为空");
            return;
        }

        // BattleDataManager works out the per-enemy values around the indicator for this skill
        // from getList and receives enemyViewIds by ref. Both lists go into the same request.
        List<long> enemyGetSkillHpList = BattleDataManager.GetOtcHurtEnemyList(BattleManager.outSide_Choose_Obj.transform.position, m_id, ref enemyViewIds, getList);


        TcpSend.RequestLaddyOtcSkill(otcSkillAttackInfo, enemyGetSkillHpList, enemyViewIds);

        Debug.Log("发送场外技能");

        // The indicator is recycled after sending, so a second call without a new aim returns at
        // the null check above.
        if (null != BattleManager.outSide_Choose_Obj)
        {
            PoolManager.instrance.RecycleResource(BattleManager.outSide_Choose_Obj);
            BattleManager.outSide_Choose_Obj = null;
        }
    }

    /// <summary>
    /// 释放场外技能
    /// </summary>
    public void CastSkill()
    {
        // Tints are removed first, whatever happens next, because the aim is over.
        for (int i = 0; i < targetListObjs.Count; i++)
        {
            if (null != targetListObjs[i])
            {
                targetListObjs[i].GetComponent<Controller>().SetOtcSelectColor(false);
            }
        }
        Debug.Log("coming casekill funtion ..... tempSkillCom.is_initiatived = " + tempSkillCom.is_initiatived);

        #region 准备开始释放可场外技能
        // Single-target checks. A pending wrong-target flag shows tip 1191 for enemy skills or
        // 1190 otherwise, and the cast stops.
        if (tempSkillCom.is_initiatived == 1)
        {
            //目标不符合
            if (m_TipFlag)
            {
                if (tempSkillCom.hurt_type == 1)
                {
                    BattleControl.instrance.CreateFlyTextInBattle(XMLManager.GetContentDSTplt(1191));
                }
                else
                {
                    BattleControl.instrance.CreateFlyTextInBattle(XMLManager.GetContentDSTplt(1190));
                }

                Debug.Log("coming casekill funtion .....");
                m_TipFlag = false;
                return;
            }

            //没有指向的物体部发
            if (m_SingleOtcObj == null || !chooesTargetFlag)
            {
                //特殊判断场外技能，如果场外没有选择目标，将优先选择战斗目标
                if (GameManager.instrance.TypePVP()
                        || GameManager.instrance.TypeMineCapture()
                        || GameManager.instrance.TypeNewLadder()
                        || GameManager.instrance.TypeRelicWarPVP()
                        || (GameManager.instrance.TypePVE() && BattleManager.instrance.WaitToAutoTime == 1)
                    )
                {
                    // In the PVP-style modes, and in PVE with WaitToAutoTime 1, a missing pointed
                    // object is replaced by the camera hero's own object when that hero has a
                    // target. The side check is then run again for it.
                    if (CameraControl.currCameraHero != null && CameraControl.currCameraHero.GetComponent<Controller>().target != null)
                    {
                        m_SingleOtcObj = CameraControl.currCameraHero.gameObject;
                        chooesTargetFlag = ChooseSigleTarget(m_SingleOtcObj, tempSkillCom.hurt_type);
                    }
                }
                else
                {
                    // In other modes, a single-target skill with no valid pointed object is not
                    // cast.
                    Debug.Log("chooesTargetFlag " + chooesTargetFlag);
                    return;
                }
            }
            else
            {
                //可场外
                if (m_SingleOtcObj.GetComponent<Controller>().state != RState.death)
                {
                    // A dead pointed object blocks the cast; a living one allows it.
                    m_canPutOtc = true;
                }
                else
                {
                    m_canPutOtc = false;
                }
            }

            Debug.Log(" castskill + m_canPutOtc " + m_canPutOtc);

            // A blocked cast clears the stored press action, so a later AIRun release does
            // nothing. The PVP-style modes skip this gate.
            if (!m_canPutOtc && !GameManager.instrance.BothPvpMine() && !GameManager.instrance.TypeNewLadder()
                && !GameManager.instrance.TypeRelicWarPVP())
            {
                GameManager.m_getOtcSkillAction = null;
                Debug.Log(" castskill + m_canPutOtc 222 " + m_canPutOtc);
                return;
            }
        }
        else
        {
            // Outside the PVP-style modes, area skills need at least one living, non-null
            // highlighted target. Templates 4015, 4020, 4010 and 4065 are the exception and may
            // cast on an empty area. For example, a list of [dead, alive] passes at the second
            // entry.
            if (!GameManager.instrance.BothPvpMine() && !GameManager.instrance.TypeRelicWarPVP() && !GameManager.instrance.TypeNewLadder())
            {
                int mouldId = m_id / 100;
                if (mouldId != 4015 && mouldId != 4020 &&  mouldId != 4010 && mouldId != 4065 )
                {
                    if (targetListObjs.Count == 0)
                    {
                        m_canPutOtc = false;
                    }
                    else
                    {
                        m_canPutOtc = false;
                        for (int i = 0; i < targetListObjs.Count; i++)
                        {
                            if (null != targetListObjs[i])
                            {
                                if (targetListObjs[i].GetComponent<Controller>().state != RState.death)
                                {
                                    m_canPutOtc = true;
                                    break;
                                }
                            }
                        }
                    }
                    if (!m_canPutOtc)
                    {
                        GameManager.m_getOtcSkillAction = null;
                        Debug.Log(" GameManager.m_getOtcSkillAction = null; " + m_canPutOtc);
                        return;
                    }
                }
            }
        }
        //生成圈圈
        if (!GameManager.instrance.TypeRealTimeBattle())
        {
            // Outside real-time battle, an indicator still at the far point means the skill was
            // never placed, so nothing is cast.
            if (null != BattleManager.outSide_Choose_Obj)
            {
                //点击后默认隐藏
                if (BattleManager.outSide_Choose_Obj.transform.position == mfarVect3)
                {
                    Debug.Log(" BattleManager.outSide_Choose_Obj.transform.position == mfarVect3 ************");
                    return;
                }

                //将群体技能开放到怪物之后
                if (GameManager.instrance.instanceId == 999999 && null != GuideManager.instance && GuideManager.instance.m_OpenGuide && GuideManager.instance.pathIndex == 1)
                {
                    // Guide path 1 of instance 999999, steps 4, 9 and 17: the cast also resets
                    // every hero's skills, closes guide tips and dialogue, starts the skill
                    // cooldown and gives battle control. Step 9 then reopens navigation and takes
                    // control back; the other steps turn the guide mask off.
                    if (GuideManager.instance.stepIndex == 4
                        || GuideManager.instance.stepIndex == 9
                        || GuideManager.instance.stepIndex == 17
                        )
                    {
                        for (int i = 0; i < BattleManager.instrance.heros.Count; i++)
                        {
                            Controller heroCon = BattleManager.instrance.heros[i].GetComponent<Controller>();
                            heroCon.ResetAllSkill();
                        }

                        if (GuideManager.instance.stepIndex == 17 && !BattleManager.instrance.canController)
                        {
                            StoryManager.instanrce.LateStopBattleDoGuide(8);
                        }

                        Debug.Log("释放天赋技能");
                        //开始战斗后，将引导遮罩关闭
                        //打开点击
                        BattleManager.instrance.SetAllNav(false);
                        StoryManager.instanrce.CloseBattleGuideTip();

                        BattleControl.instrance.battleView.StartSkillCD();

                        BattleManager.instrance.SetControlle(true);

                        // Of the three steps that reach here, only step 17 is at least 10, so only
                        // it starts the army cooldown.
                        if (GuideManager.instance.stepIndex >= 10)
                        {
                            BattleControl.instrance.battleView.SetArmyCD();
                        }

                        if (null != GuideManager.instance.m_guideObject)
                        {
                            PoolManager.instrance.RecycleResource(GuideManager.instance.m_guideObject, true);
                            GuideManager.instance.m_guideObject = null;
                        }


                        GuideManager.instance.CloseNeedClick();

                        GuideManager.instance.CloseDialgue();
                        
                        if (GuideManager.instance.stepIndex == 9)
                        {

                            GuideManager.instance.CloseTipObj();

                            //重新打开点击
                            BattleManager.instrance.SetAllNav(true);
                            BattleManager.instrance.SetControlle(false);
                        }
                        else
                        {
                            GuideManager.instance.SetMaskSwitch(false);
                        }
                    }
                }
            }
        }

        // The effect is spawned only for a ready skill; the guide follow-ups below run either way.
        if (m_isCoolDown)
        {
            Debug.Log(" 已经开始释放");
            //场外技能释放次数
            if (GameManager.instrance.TypePVE() || GameManager.instrance.TypeCopter() || GameManager.instrance.TypeRelicWar() || GameManager.instrance.TypeMineCapturePVE())
            {
                // With exactly one use left, ControlOtcCD gets false, and with any other count it
                // gets true. Modes that do not count uses always pass false.
                if (m_OtcCount == 1)
                {
                    BattleControl.instrance.battleView.ControlOtcCD(false);
                }
                else
                {
                    BattleControl.instrance.battleView.ControlOtcCD(true);
                }
            }
            else
            {
                BattleControl.instrance.battleView.ControlOtcCD(false);
            }

            if (null != m_SingleOtcObj)
            {
                // Template 4050 sets isUnDead on the target's status calculator before the effect
                // is spawned.
                if (m_id / 100 == 4050)
                {
                    m_SingleOtcObj.GetComponent<Controller>().status.statusCal.isUnDead = true;
                }
            }

            Debug.Log("effectName = Otc_" + tempSkillCom.release_effect);
            // The effect prefab is taken from the pool by the name "Otc_" plus the template's
            // release_effect.
            GameObject otcEffect = PoolManager.instrance.GetResource("Otc_" + tempSkillCom.release_effect);

            // Auto casting rotates through the buttons. When this skill matches the one at
            // otcSkillIndex, the index moves on and wraps; with three buttons, 2 becomes 3 and
            // then 0. Any other skill resets otcWaitTime and otcAction. PVE-type modes also need
            // WaitToAutoTime 1 and a VIP level of at least pevOpenAutoOtcVipLv.
            if ((GameManager.instrance.BothPvpMine()
                || GameManager.instrance.TypeRelicWarPVP()
                || GameManager.instrance.TypeNewLadder()
                || ((GameManager.instrance.TypePVE() 
                    || GameManager.instrance.TypeBothRelicWar()
                    || GameManager.instrance.TypeCopter()
                    || GameManager.instrance.TypeMineCapturePVE())
                    && BattleManager.instrance.WaitToAutoTime == 1 && GameManager.uInfo.vipLv >= BattleManager.instrance.pevOpenAutoOtcVipLv)))
            {
                if (tempSkillCom.id == BattleControl.instrance.battleView.m_skillObj[BattleManager.instrance.otcSkillIndex].tempSkillCom.id)
                {
                    //自动场外技能发送成功
                    BattleManager.instrance.otcSkillIndex++;
                    if (BattleManager.instrance.otcSkillIndex >= BattleControl.instrance.battleView.m_skillObj.Count)
                    {
                        BattleManager.instrance.otcSkillIndex = 0;
                    }
                }
                else
                {
                    //施法中断或者场外技能不在自动范围之内
                    BattleManager.instrance.otcWaitTime = 0;
                    BattleManager.instrance.otcAction = null;
                }
            }

            // The effect appears at the shared cast point, set either while aiming or by the auto
            // search.
            otcEffect.transform.localPosition = BattleManager.outSide_Point;

            if (GameManager.instrance.isOpenSound)
            {
                // The voice clip name is release_effect plus "_v"; when no clip has that key,
                // nothing plays.
                string audioName = tempSkillCom.release_effect + "_v";
                if (GameManager.Audios.ContainsKey(audioName))
                {
                    NGUITools.PlaySound(GameManager.Audios[audioName]);
                }
            }

            // The effect gets the skill id, this side as host, and this side's wall uid and HP.
            // Single-target skills also get their target. m_SingleOtcObj is cleared only when
            // AttackTarget exists, and that clear starts the next aim without a target.
            AttackTarget otcGo = otcEffect.GetComponent<AttackTarget>();
            //播放场外技能效果	
            if (otcGo != null)
            {
                bool isHost = true;

                otcGo.SetOutSideSkillInfos(m_id, isHost, BattleManager.instrance.myWallUId, BattleManager.instrance.myWallHP);

                if (tempSkillCom.is_initiatived == 1)
                {
                    otcGo.mTarget = m_SingleOtcObj;
                }
                m_SingleOtcObj = null;
                Debug.Log("释放可以看效果");
            }
        }

        // Story guide follow-ups. Instance 101 gives control back and moves the first slot to the
        // UI layer. Instance 105 chapter 1 opens dialogue 1013 and disables the skill. Instance
        // 105 chapter 4 gives control, disables the skill, advances the chapter and sets the use
        // count to zero.
        if (GameManager.instrance.instanceId == 103
            || GameManager.instrance.instanceId == 101
            || GameManager.instrance.instanceId == 104
            || GameManager.instrance.instanceId == 105
            )
        {
            if (StoryManager.instanrce.m_openChapStoryGuide)
            {
                if(GameManager.instrance.instanceId == 101)
                {
                    BattleManager.instrance.SetControlle(true);
                    StoryManager.instanrce.CloseBattleGuideTip();
                    BattleManager.instrance.SetAllNav(false);

                    Pool.SetLayer(BattleControl.instrance.battleView.m_skillSlot[0].gameObject, LayerMask.NameToLayer("UI"));
                }
                else if (GameManager.instrance.instanceId == 105)
                {
                    if (StoryManager.instanrce.m_guideChapIndex == 1)
                    {
                        GameObject dialogue = PoolManager.instrance.GetResource("UI_Dialogue", BattleManager.instrance.HUDParent, LayerMask.NameToLayer("UI"));
                        dialogue.GetComponent<DialogueView>().SetDialogId(1013);
                        StoryManager.instanrce.CloseBattleGuideTip();

                        dialogue = null;

                        SetOtcSkillCD(false);
                    }
                    else if (StoryManager.instanrce.m_guideChapIndex == 4)
                    {
                        BattleManager.instrance.SetControlle(true);
                        StoryManager.instanrce.CloseBattleGuideTip();    
                        SetOtcSkillCD(false);
                        StoryManager.instanrce.m_guideChapIndex += 1;
                        m_OtcCount = 0;
                        m_NumLable.text = m_OtcCount.ToString();
                    }
                }      
            }
        }

        // Instance 102, chapter 7: the guide advances to chapter 8 and runs the next battle guide
        // step.
        if (GameManager.instrance.instanceId == 102 && StoryManager.instanrce.m_openChapStoryGuide)
        {
            if (StoryManager.instanrce.m_guideChapIndex == 7)
            {
                BattleManager.instrance.SetControlle(true);
                BattleManager.instrance.SetAllNav(false);

                StoryManager.instanrce.m_guideChapIndex += 1;
                StoryManager.instanrce.BattleGuide();
            }
        }

        if (GameManager.instrance.instanceId == 103 && StoryManager.instanrce.m_openChapStoryGuide)
        {
            if (StoryManager.instanrce.m_guideChapIndex == 6)
            {
                // Instance 103, chapter 6: the use count of the first slot's button is copied into
                // this one, and then the chapter advances.
                m_OtcCount = BattleControl.instrance.battleView.m_skillSlot[0].GetComponent<SkillButton>().m_OtcCount;
                m_NumLable.text = m_OtcCount.ToString();

                BattleManager.instrance.SetControlle(true);
                BattleManager.instrance.SetAllNav(false);
                StoryManager.instanrce.m_guideChapIndex += 1;
            }
        }

        if (GameManager.instrance.instanceId == 104 && StoryManager.instanrce.m_openChapStoryGuide)
        {
            // Instance 104, chapter 6: the tip is closed, control is given and the chapter
            // advances.
            if (StoryManager.instanrce.m_guideChapIndex == 6)
            {
                StoryManager.instanrce.CloseBattleGuideTip();
                BattleManager.instrance.SetControlle(true);
                BattleManager.instrance.SetAllNav(false);
                StoryManager.instanrce.m_guideChapIndex += 1;
            }
        }

        #endregion
    }

    /// <summary>
    /// 选择单体目标，判断是否符合选择范围
    /// </summary>
    bool ChooseSigleTarget(GameObject target, int hurt_type)
    {
        // Callers pass m_SingleOtcObj, and the membership test reads that field. Enemy skills need
        // it among the enemies; every other hurt_type needs it among the heroes, so hurt_type 3 is
        // treated like 2 here.
        if (hurt_type == 1)//敌人
        {

          if(!BattleManager.instrance.enemys.Contains(m_SingleOtcObj))
            {
                return false;
            }

        }
        else//hurt_type == 2  英雄
        {
            if (!BattleManager.instrance.heros.Contains(m_SingleOtcObj))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// 初始化所有技能设置可用不可用
    /// </summary>
    public void SetOtcSkillAtrribute()
    {
        // Elite skill states are kept only in instances whose id ends in 11 (20311, for example).
        // In any other instance the shared map is cleared, so the button there becomes ready.
        if (GameManager.instrance.instanceId % 100 != 11)
        {
            if (StatusManager.EliteInfo.skillState != null)
            {
                StatusManager.EliteInfo.skillState.Clear();
            }
        }

        // A stored false for this id shows the icon black and leaves m_isCoolDown as it was.
        // Anything else makes the skill ready, with a white icon and a full cooldown sprite.
        if (StatusManager.EliteInfo.skillState != null
            && StatusManager.EliteInfo.skillState.Count != 0
            && StatusManager.EliteInfo.skillState.ContainsKey(m_id)
            && !StatusManager.EliteInfo.skillState[m_id]
            )
        {
            m_icon.color = Color.black;
        }
        else
        {
            //使用
            m_isCoolDown = true;
            m_icon.color = Color.white;
            m_CdSprite.fillAmount = 1;
        }
    }

    /// <summary>
    /// The ready flag and the icon tint change together: true is white, false is black.
    /// </summary>
    public void SetOtcSkillCD(bool flag)
    {
        m_isCoolDown = flag;

        if (flag)
        {
            m_icon.color = Color.white;
        }
        else
        {
            m_icon.color = Color.black;
        }
    }
    /// <summary>
    /// 设置技能进度
    /// </summary>
    public void SetSpriteFillAmount(float mValue,float cd)
    {
        // cdTime only records the given cooldown; the sprite fill shows the progress.
        cdTime = cd;
        m_CdSprite.fillAmount = mValue;
    }

    /// <summary>
    /// 记录场外技能
    /// </summary>
    public void RecordOtcCumulant(bool isAddNum)
    {
        // The use count goes up or down by one and never below zero, so 0 stays 0 on a decrease.
        // The label always shows the result.
        if (isAddNum)
        {
            m_OtcCount = m_OtcCount + 1;
        }
        else
        {
            if (m_OtcCount == 0)
            {
                m_OtcCount = 0;
            }
            else
            {
                m_OtcCount = m_OtcCount - 1;
            }
        }
        m_NumLable.text = m_OtcCount.ToString();
    }
    /// <summary>
    /// 实时判定目标:找到目标变成绿色
    /// </summary>
    /// <param name="mSkillId"></param>
    /// <param name="destinVect"></param>
    private void FindTargetSetColor(int mSkillId, Vector3 destinVect, int findModel)
    {
        // Area search by template id (the caller passes tempSkillCom.id). hurt_type 1 searches
        // enemies, 2 searches heroes, and 3 searches everyone; any other type allows casting
        // without filling a target list.
        if (XMLManager.baseSkillcommonDS.HasTemplate(mSkillId))
        {
            Debug.Log(" 进入查找目标变化颜色*************************");
            T_base_skillcommon_Template tempSkillTpl = XMLManager.GetSkillCommonDSTplt(mSkillId);
            //区域检测对敌人或者自己放技能，将一定范围变为绿色
            if (tempSkillTpl.hurt_type == 1)
            {
                SortTarget(BattleManager.instrance.enemys, destinVect, tempSkillTpl.find_R, tempSkillTpl.find_mode, tempSkillTpl.max_num);
            }
            else if (tempSkillTpl.hurt_type == 2)
            {
                SortTarget(BattleManager.instrance.heros, destinVect, tempSkillTpl.find_R, tempSkillTpl.find_mode, tempSkillTpl.max_num);
            }
            else if(tempSkillTpl.hurt_type == 3)
            {
                SortTarget(BattleManager.instrance.allModels, destinVect, tempSkillTpl.find_R, tempSkillTpl.find_mode, tempSkillTpl.max_num);
            }
            else
            {
                m_canPutOtc = true;
            }
        }
        Debug.Log(" 进入查找目标变化颜色************************* ========== "+ m_canPutOtc);
    }

    /// <summary>
    /// 实时判定区域目标范围排序
    /// </summary>
    /// <param name="listTarget"></param>
    private void SortTarget(List<GameObject> listTarget,Vector3 destinVect,float maxDistance,int findModel,int maxNum)
    {
        // Old tints are removed and the list cleared before each search, so the list reflects only
        // the current position.
        for (int i = 0; i < targetListObjs.Count; i++)
        {
            targetListObjs[i].GetComponent<Controller>().SetOtcSelectColor(false);
        }

        if (targetListObjs.Count != 0)
        {
            targetListObjs.Clear();
        }
        // find_mode 1 keeps units whose distance to the center is at most maxDistance, so a unit
        // exactly 3 away counts for a radius of 3. find_mode 4 replaces the list with the result
        // of BattleDataManager.JudgeInRect around the indicator. Any other mode leaves the list
        // empty.
        if (findModel == 1)
        {
            for (int i = 0; i < listTarget.Count; i++)
            {
                if (Vector3.Distance(listTarget[i].transform.position, destinVect) <= maxDistance)
                {
                    targetListObjs.Add(listTarget[i]);
                }
            }
        }
        else if (findModel == 4)
        {
            targetListObjs = BattleDataManager.JudgeInRect(BattleManager.outSide_Choose_Obj.transform, maxDistance, 
                listTarget, RectDirection.Center, 4.5f);
        }

        // Only the first min(count, maxNum) targets are tinted. If 5 are found with max_num 3,
        // three are tinted, but all five stay in targetListObjs, which is the list
        // CastSkillInLadder receives.
        int num = 0;
       if(targetListObjs.Count < maxNum)
        {
            num = targetListObjs.Count;
        }
        else
        {
            num = maxNum;
        }
        for (int i = 0;i < num;i++)
        {
            targetListObjs[i].GetComponent<Controller>().SetOtcSelectColor(true);
        }
        Debug.Log(" 查找目标变化颜色 = " + targetListObjs.Count);
    }

    /// <summary>
    /// 不能场外技能指向
    /// </summary>
    /// <returns></returns>
    private bool CanNotDrag()
    {
        // 不能指向
        if(!canDrag)
        {
            // After SetPress, dragging stays blocked until ResetDrag runs at drag end.
            return true;
        }
        // In chapters 1 and 4 of the instance 105 story guide, a drag beyond 0.2 cancels the aim:
        // the indicator is recycled and the drag reset. Only taps are accepted there.
        if ((StoryManager.instanrce.m_openChapStoryGuide && GameManager.instrance.instanceId == 105
            && (StoryManager.instanrce.m_guideChapIndex == 1 || StoryManager.instanrce.m_guideChapIndex == 4 )))
           {       
                    if (Mathf.Abs(pressPoint.x) + Mathf.Abs(pressPoint.y) > 0.2f)
                    {
                        if (null != BattleManager.outSide_Choose_Obj)
                        {
                            PoolManager.instrance.RecycleResource(BattleManager.outSide_Choose_Obj);
                            BattleManager.outSide_Choose_Obj = null;
                        }
                        pressPoint = Vector3.zero;
                        return true;
                    }
             }


            // Guide steps that block aiming: path 1 steps 4 and 9, step 17 while control is off,
            // path 7 step 5 at chapter 6, and path 5 step 5 at chapter 7.
            if (GuideManager.instance.m_OpenGuide)
            {
                if (GuideManager.instance.pathIndex == 1) //引导关可以拖动控制技能释放
                {
                    if (GuideManager.instance.stepIndex == 4
                        || GuideManager.instance.stepIndex == 9
                        || (GuideManager.instance.stepIndex == 17 && !BattleManager.instrance.canController)
                        )
                    {
                        return true;
                    }
                }

                if (GuideManager.instance.pathIndex == 7 && GuideManager.instance.stepIndex == 5 && StoryManager.instanrce.m_guideChapIndex == 6)
                {
                    return true;
                }

                if (GuideManager.instance.pathIndex == 5 && GuideManager.instance.stepIndex == 5 && StoryManager.instanrce.m_guideChapIndex == 7)
                {
                    return true;
                }
            }

            return false;
    }

    /// <summary>
    /// 点击自动场外技能
    /// </summary>
    public void ClickAutoOtc()
    {
        //在线切磋不能放场外技能
        if (GameManager.instrance.TypeTour())
        {
            // The same auto cast as the click handler, but without the drag test and without the
            // chapter checks for instances 102 to 104.
            return;
        }

        // Story guide gate: instances other than 999999, 104 and 105 need battle control.
        if (GameManager.instrance.instanceId != 999999 && GameManager.instrance.instanceId != 104 && StoryManager.instanrce.m_openChapStoryGuide)
        {
            if (GameManager.instrance.instanceId != 105 && !BattleManager.instrance.GetControlle())
            {
                return;
            }
        }
        if (!GuideManager.instance.m_OpenGuide && !BattleManager.instrance.GetControlle())
        {
            return;
        }

        if (GameManager.instrance.instanceId == 105 && StoryManager.instanrce.m_openChapStoryGuide)
        {
            if (BattleControl.instrance.battleView.m_skillSlot[1].gameObject.activeSelf && !BattleManager.instrance.canController)
            {
                bool isTipShow = false;
                if (StoryManager.instanrce.m_guideChapIndex == 1)
                {
                    if (m_id != 400530)
                    {
                        isTipShow = true;
                    }
                }
                else if (StoryManager.instanrce.m_guideChapIndex == 4)
                {
                    if (m_id != 407030)
                    {
                        isTipShow = true;
                    }
                }

                if (isTipShow)
                {
                    GameManager.instrance.HideTip(ref GameManager.m_flyTextObj);
                    BattleControl.instrance.CreateFlyTextInBattle(XMLManager.GetContentDSTplt(1825));
                    if (null != BattleManager.outSide_Choose_Obj)
                    {
                        PoolManager.instrance.RecycleResource(BattleManager.outSide_Choose_Obj);
                        BattleManager.outSide_Choose_Obj = null;
                    }
                    return;
                }
            }
        }

        if (GameManager.instrance.instanceId == 999998 && StoryManager.instanrce.m_openChapStoryGuide && StoryManager.instanrce.m_guideChapIndex < 8)
        {
                GameManager.instrance.HideTip(ref GameManager.m_flyTextObj);
                BattleControl.instrance.CreateFlyTextInBattle(XMLManager.GetContentDSTplt(1825));
                return;
        }

        // Instance 104 with control and a ready skill shows tip 1221 instead of casting.
        if (GameManager.instrance.instanceId == 104 && StoryManager.instanrce.m_openChapStoryGuide
            && BattleManager.instrance.GetControlle() && m_isCoolDown)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1221));
            return;
        }

        //光环没开
        if (GameManager.instrance.instanceId % 100 == 11
            && BattleManager.instrance.enemys.Count == 0
            && m_isCoolDown
            )
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1133));
            if (null != BattleManager.outSide_Choose_Obj)
            {
                PoolManager.instrance.RecycleResource(BattleManager.outSide_Choose_Obj);
                BattleManager.outSide_Choose_Obj = null;
            }
            return;
        }

        //迷宫没开
        if (m_isCoolDown
                   && m_id / 100 == 4065
                   && GameManager.instrance.BattleMapType == MapType.Maze)
        {
            // The same maze rule as in the click handler, but no tip is shown.
            if (BattleManager.instrance.enemys.Count == 0 && BattleManager.instrance.mazePassIndex > 0)
            {
                return;
            }
        }
        if (m_isCoolDown)
        {
            if (BattleManager.instrance.state == BattleState.During
                || (GameManager.instrance.instanceId == 105 && StoryManager.instanrce.m_openChapStoryGuide))
            {
                m_canPutOtc = false;
                bool isFindTarget = false;
                //开始释放技能
                //生成圈圈
                if (BattleManager.outSide_Choose_Obj)
                {
                    // Besides hiding the old indicator, each other button still aiming is
                    // cancelled through SetPress and its targets untinted. The cancel runs once
                    // per non-null target, so a pressed button with an empty list is left as it
                    // was.
                    GameManager.instrance.HideTip(ref BattleManager.outSide_Choose_Obj);

                    for (int i = 0; i < BattleControl.instrance.battleView.m_skillObj.Count; i++)
                    {
                        if (BattleControl.instrance.battleView.m_skillObj[i] != this)
                        {
                            if (BattleControl.instrance.battleView.m_skillObj[i].m_Press)
                            {
                                for (int j = 0; j < BattleControl.instrance.battleView.m_skillObj[i].targetListObjs.Count; j++)
                                {
                                    if (null != BattleControl.instrance.battleView.m_skillObj[i].targetListObjs[j])
                                    {
                                        BattleControl.instrance.battleView.m_skillObj[i].SetPress();
                                        BattleControl.instrance.battleView.m_skillObj[i].targetListObjs[j].GetComponent<Controller>().SetOtcSelectColor(false);
                                    }
                                }
                            }
                        }
                    }
                }


                if (tempSkillCom.is_initiatived == 1)
                {
                    //单体目标
                    BattleManager.outSide_Choose_Obj = PoolManager.instrance.GetResource("FX_single_outSide_skill");
                }
                else
                {
                    //z直线后排等，特殊处理
                    if (tempSkillCom.find_mode == 1)
                    {
                        BattleManager.outSide_Choose_Obj = PoolManager.instrance.GetResource("FX_outSide_skill");
                        BattleManager.outSide_Choose_Obj.transform.localScale = new Vector3(tempSkillCom.find_R, tempSkillCom.find_R, tempSkillCom.find_R);
                    }
                    else if (tempSkillCom.find_mode == 4)
                    {
                        BattleManager.outSide_Choose_Obj = PoolManager.instrance.GetResource("FX_outSide_Judge");
                        BattleManager.outSide_Choose_Obj.transform.localScale = new Vector3(1, 1, tempSkillCom.find_R);
                    }
                    else if (tempSkillCom.id == 4010)
                    {
                        //猎豹通用判断
                        BattleManager.outSide_Choose_Obj = PoolManager.instrance.GetResource("FX_outSide_Judge");
                        BattleManager.outSide_Choose_Obj.transform.localScale = new Vector3(1, 1, tempSkillCom.find_R);
                    }
                    else
                    {
                        //群体目标
                        BattleManager.outSide_Choose_Obj = PoolManager.instrance.GetResource("FX_outSide_skill");
                    }
                }

                Vector3 temPos = Vector3.zero;
                //遍历寻找场外技能优先目标 : 暂时都这么找着，避免特殊技能多，需要让策划配置，大招皆是指向自己的，不用翻正反目标了
                if (tempSkillCom.hurt_type == 1)
                {
                    GameObject gameObj = AiManager.ReleaseSkill(tempSkillCom.skill_ai, CameraControl.currCameraHeroCon.gameObject, BattleManager.instrance.enemys, tempSkillCom.id * 100);
                    if (gameObj && !gameObj.GetComponent<Controller>().isDeath)
                    {
                        temPos = gameObj.transform.position;
                        isFindTarget = true;
                    }
                }
                else
                {
                        GameObject gameObj;
                        if (tempSkillCom.id == 4065)
                        {
                            gameObj = AiManager.ReleaseSkill(tempSkillCom.skill_ai, CameraControl.currCameraHeroCon.gameObject, BattleManager.instrance.enemys, tempSkillCom.id * 100);
                        }
                        else
                        {
                            gameObj = AiManager.ReleaseSkill(tempSkillCom.skill_ai, CameraControl.currCameraHeroCon.gameObject, BattleManager.instrance.heros, tempSkillCom.id * 100);
                        }

                        if (gameObj  && !gameObj.GetComponent<Controller>().isDeath)
                        {
                            temPos = gameObj.transform.position;
                            isFindTarget = true;
                        }
                }

                if (temPos == Vector3.zero)
                {
                    temPos = mfarVect3;
                }
                else
                {
                    temPos = new Vector3(temPos.x, 0, temPos.z);
                }
                // Unlike in the click handler, the cast point is set even when no target was
                // found, which leaves it at the far point.
                BattleManager.outSide_Point = temPos;

                // The same order as in the click handler: place the indicator, search, cast, then
                // recycle after 0.2 seconds.
                if (isFindTarget)
                {
                    BattleManager.outSide_Point = temPos;
                    BattleManager.outSide_Choose_Obj.transform.localPosition = temPos;
                    m_pos = temPos;
                    UpadeFindTarget();
                    CastSkill();
                    Invoke("DelayHideOutSide", 0.2f);
                }
                else
                {
                    if (null != BattleManager.outSide_Choose_Obj)
                    {
                        GameManager.instrance.HideTip(ref BattleManager.outSide_Choose_Obj);
                    }
                }
                return;
            }
        }

        // A skill that is not ready during battle shows tip 6029.
        if (BattleManager.instrance.state == BattleState.During)
        {
            GameManager.instrance.HideTip(ref GameManager.m_flyTextObj);
            BattleControl.instrance.CreateFlyTextInBattle(XMLManager.GetContentDSTplt(6029));
        }
    }
}
