/*
 * Drives a hero screen: a scrolling list of hero icon buttons on the left, a 3D model, and one of
 * several right-hand subpanels (stats, level-up, skills, star-up, advance, detail, talent, halos).
 * Awake builds the pooled icon buttons once; each InitPage sorts or refreshes the hero data, binds
 * it to those buttons in order, picks the selected hero and scrolls it into view. ChooseHero then
 * fills the stats panel and refreshes whichever subpanel is open. The selected hero id lives in
 * UIManager.instance.selectId and is read throughout. Notification handlers are added in OnEnable
 * and removed in OnDisable, which also resets the page so the next InitPage rebuilds the list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using selvavel.proto.message;

/// <summary>
/// DoChangeUI casts an int argument straight to this enum, so the order of these values is the
/// contract with whoever sends Action_HeroChangeUI.
/// </summary>
public enum HeroTrainShowType
{
    HeroMsg,    //显示 血攻防
    LevelUp,    //显示 下层 升级界面
    Skill,      //显示 下层 技能界面
    Advance,    //显示 下层 进阶界面
    StarUp,     //显示 下层 星升级界面
    Detail,     //显示 转职界面
    TalentSkill,//显示 天赋技能界面
    Halos       //显示 光环界面
}

public class HeroDetailView : View 
{
    [HideInInspector]
    public HeroDetailModel model;

    [HideInInspector]
    public HeroMsg m_heroMsg;          //界面系统 武将系统
    /// <summary>
    /// Each subpanel below is a child component found by path in InitPanel; ChooseHero tells them
    /// apart by their GameObject names.
    /// </summary>
    private HeroDetail m_heroDetail;    //武将详情
    private HeroSkillMessage m_skillMessage;    //技能系统
    private HeroLevelUp m_levelUp;       //武将升级系统
    private HeroStarUp m_starUp;    //星升级
    private HeroAdvance m_advance;  //武将进阶系统
    private HeroTalentSkill m_talentSkill;  //天赋技能系统
    private HeroHalos m_halos;  //光环系统
    //一些UI按钮
    private UISprite m_lineUpButton;//该按钮在上场和下场中显示情况不同 所以在这里取得
    private UILabel m_lineUpBtnLab;     //该按钮的上文本
    private UILabel m_powerLab;         //战力概览
    /// <summary>
    /// Filled by m_heroMsg.DoShow through a ref argument; DoLineUp branches on it.
    /// </summary>
    private HeroLineUpBtnState m_btnState;

    /// <summary>
    /// Both counts are written by m_heroMsg.DoShow; DoLineUp refuses to call a hero while m_hunNum
    /// is below m_maxNum.
    /// </summary>
    private int m_hunNum;   //当前武将碎片数量
    private int m_maxNum;   //武将所需碎片上限

    /// <summary>
    /// The right-hand subpanel currently active, or null; ActivePanel keeps it in step, and
    /// InitPage reopens it when the page is shown again.
    /// </summary>
    private GameObject m_lastPanel;     //右侧系统界面
    private GameObject m_lastmodel;     //模型
    private Transform m_heroIconButtonParent;
    private UIScrollView m_scrollView;
    private GameObject m_obj;
    private GameObject m_closeBtn;
    private GameObject m_effectMask;    //武将升级界面 武将形象特效遮罩
    /// <summary>
    /// Hero whose model was last loaded; ChooseHero reloads the model only when the chosen id
    /// differs from it or on first init.
    /// </summary>
    private int m_lastModelHeroId;

    /// <summary>
    /// Index into iconBtnList that SetCenterItem centers on.
    /// </summary>
    private int selectIndex;

    /// <summary>
    /// Server-side data for the selected hero, or null when the player does not own it; ChooseHero
    /// and the effect handlers overwrite it.
    /// </summary>
    private HeroInfo m_info;

    /// <summary>
    /// The one pooled upgrade effect instance; each effect method recycles the previous one before
    /// taking a new one, and OnDisable recycles it.
    /// </summary>
    private GameObject m_heroupObj;

    /// <summary>
    /// Hero state before a star-up or advance, passed with m_info to the effect so it can show the
    /// change.
    /// </summary>
    private HeroInfo m_preInfo;

    /// <summary>
    /// Seconds since OnEnable; Update keeps repositioning the line-up button until it reaches 2.
    /// </summary>
    private float m_updateButtonTimes;
    private UISprite m_heroColRedPoint; //武将收集红点

    /// <summary>
    /// How many times SetCenterItem has run in the current centering pass; it stops at 3.
    /// </summary>
    private int m_setCenterNum;
    private int m_openHeroReviveLv;         //武将重生开放等级
    private UISprite m_HeroReviveBg;        //武将重生图标（未点亮）
    private UISprite m_HeroSoulMark;        //灵魂刻印开启图标（未点亮）
    private UISprite m_heroSoulRedPoint;
    private int m_SoulMarkOpenLv;           //灵魂刻印开启等级
    private UILabel m_aLife;
    private UILabel m_aDef;
    private UILabel m_aDPS;
    private UILabel m_attackDis;

    /// <summary>
    /// Keyed by hero template id and rebuilt on every InitPage; ChooseHero and OnDisable index it
    /// by selectId, so the selected id has to be present.
    /// </summary>
    private Dictionary<int, HeroIconButton> m_heroIconButtonList = new Dictionary<int, HeroIconButton>();    //武将图标列表
    /// <summary>
    /// Pooled buttons in creation order from InitPanel, reused every InitPage; InitPage indexes it
    /// by data position, so m_heroDataList must not hold more entries than this list.
    /// </summary>
    private List<HeroIconButton> iconBtnList = new List<HeroIconButton>();
    /// <summary>
    /// True makes the next InitPage rebuild and sort the whole data list and reposition the scroll
    /// view; ChooseHero clears it, OnDisable and the guide branches set it again.
    /// </summary>
    private bool m_isFirstInit = true;  //界面是否是第一次初始化
    private List<HeroData> m_heroDataList = new List<HeroData>();

    //武将界面被隐藏就会执行 Disable
    //重新调用会执行 InitPage

    void Awake()
    {
        // The model must exist before InitPanel, and InitPanel must run before any InitPage
        // because it creates the icon buttons InitPage binds.
        model = new HeroDetailModel();
        InitPanel();
    }

    void OnEnable()
    {
        // Every handler added here has a matching removal in OnDisable; adding one without the
        // other leaves a handler bound to a disabled view.
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ShowHero), ChooseHero);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroChangeUI), DoChangeUI);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroStarUp), ShowHeroStarUpEffect);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroActive), ShowActiveEffect);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroShowNextAttr), ShowNextAttr);
        // 先请求成就
        m_updateButtonTimes = 0;
        // The request type is set before sending so the same collection request can be told apart
        // from the one ShowHeroCollection sends with OpenUI.
        UIManager.instance.m_reqHeroColType = HeroColReqType.GetData;
        TcpSend.ReqHeroCollection();
    }

    void OnDisable()
    {
        // Forgetting the open subpanel makes the next InitPage fall back to the stats panel.
        if (null != m_lastPanel)
        {
            m_lastPanel.SetActive(false);
            m_lastPanel = null;
        }
        m_isFirstInit = true;

        UIManager.instance.heroDetailRightPanelShowType = 0;
        // Deselects the highlighted icon before selectId is cleared to 0, which InitPage later
        // replaces with the first listed hero.
        m_heroIconButtonList[UIManager.instance.selectId].ChooseSwitch(false);
        UIManager.instance.selectId = 0;
        StopAllCoroutines();
        // The star-up flag is cleared only when no soul stone panel is open.
        if ( null == UIManager.SoulStonePanel)
        {
            m_heroMsg.isStarUp = false;
        }
        m_heroMsg.InitDisable();
        // Stops a centering pass that may still be repeating from InitPage or LateSortList.
        CancelInvoke("SetCenterItem");
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ShowHero), ChooseHero);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroChangeUI), DoChangeUI);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroStarUp), ShowHeroStarUpEffect);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroActive), ShowActiveEffect);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroShowNextAttr), ShowNextAttr);
        if (null != m_heroupObj)
        {
            PoolManager.instrance.RecycleResource(m_heroupObj);
            m_heroupObj = null;
        }
    }
    void Update()
    {
        // Example: at 60 frames per second this runs about 120 frames, then stops until the next
        // OnEnable resets the counter.
        if (m_updateButtonTimes < 2)
        {
            m_updateButtonTimes += Time.deltaTime;
            ResetButtonPos();
        }
    }

    #region page相关

    public override void InitPage()
    {
        //如果开启引导
        if (GuideManager.instance.m_OpenGuide && GuideManager.instance.pathIndex == 15)
        {
            UIManager.instance.selectId = 10006;
            m_isFirstInit = true;
        }
        else if (GuideManager.instance.m_OpebSpecialGuide)
        {
            m_isFirstInit = true;
            UIManager.instance.selectId =GuideManager.instance.newHeroId;
        }

        //倒计时
        StopAllCoroutines();
        // Resumes from GameManager.instrance.skillReplyTime, which PointCountdown keeps updated,
        // so the countdown carries over between openings.
        StartCoroutine(PointCountdown(GameManager.instrance.skillReplyTime));
        //初始化武将图标列表
        m_heroIconButtonList.Clear();
        selectIndex = 0;
        // Culling is paused while buttons are rebound and resumed after CollectChild below.
        m_heroIconButtonParent.GetComponent<UICullContent>().working = false;
        if (m_isFirstInit)
        {
            // Full rebuild: the model fills the list and Sort orders it using HeroData's own
            // comparison.
            m_heroDataList.Clear();
            model.Compare(ref m_heroDataList);
            m_heroDataList.Sort();          
        }
        else
        {
            // Partial refresh: only the entry of the selected hero is updated from current server
            // data, so the rest keep their earlier order and values.
            for (int i = 0, count = m_heroDataList.Count; i < count; i++)
            {
                if (m_heroDataList[i].template.id == UIManager.instance.selectId)
                {
                    HeroInfo info = GameManager.instrance.IsContain(m_heroDataList[i].template.id, GameManager.heroDic);
                    m_heroDataList[i].info = info;
                    m_heroDataList[i].advance = model.CheckIfCallOrAdvance(m_heroDataList[i].template);
                    m_heroDataList[i].active = info == null ? 0 : 1;
                    // Unowned heroes show a power computed from the template; owned ones show
                    // their combat power.
                    m_heroDataList[i].power = info == null ? AttributeValue.GetUnactiveHeroPower(m_heroDataList[i].template.id) : info.combatPower;
                    m_heroDataList[i].quality = info == null ? m_heroDataList[i].template.quality : info.quality;
                    if (info == null)
                    {
                        m_heroDataList[i].inline = 0;
                    }
                    else
                    {
                        m_heroDataList[i].inline = info.inLine == 1 ? 1 : 0;
                    }
                    break;
                }
            }
        }


        // Binds data entry i to button i, so the button order on screen matches the sorted data
        // order.
        for (int i = 0, count = m_heroDataList.Count; i < count; i++)
        {

            iconBtnList[i].gameObject.SetActive(true);
            iconBtnList[i].Init(m_heroDataList[i].template.id, 1 == m_heroDataList[i].active, 1 == m_heroDataList[i].inline);
            iconBtnList[i].gameObject.name = m_heroDataList[i].template.id.ToString();
            m_heroIconButtonList.Add(m_heroDataList[i].template.id, iconBtnList[i]);
            //如果界面初始化 重置当前选择的武将ID
            if (UIManager.instance.selectId == 0 || !XMLManager.heroDs.HasTemplate(UIManager.instance.selectId)) UIManager.instance.selectId = m_heroDataList[i].template.id;
            //如果该武将与 全局ID匹配 设置选中
            if (m_isFirstInit && m_heroDataList[i].template.id == UIManager.instance.selectId)
            {
                // Compared against the full template count, not the number of visible buttons.
                // Example with 40 templates: index 32 or above snaps the list to the bottom, 0 to
                // 3 resets to the top, and 4 to 31 are centered over several calls of
                // SetCenterItem.
                if (i > XMLManager.heroDs.DataSet.Count - 3 - 6)
                {
                    m_scrollView.verticalScrollBar.value = 1;
                    m_scrollView.UpdatePosition();
                }
                else if (i < 4)
                {
                    m_scrollView.ResetPosition();
                }
                else
                {
                    m_setCenterNum = 0;
                    selectIndex = i;
                    InvokeRepeating("SetCenterItem", 0, 0.1f);
                }

            }
        }

        // A fallback default id when the list produced no selection.
        if (UIManager.instance.selectId == 0) UIManager.instance.selectId = 10001;
        // ChooseHero runs before the panel choice below, so the subpanel it refreshes is still the
        // one left open earlier.
        ChooseHero(UIManager.instance.selectId);
        HeroInfo info1 = GameManager.instrance.IsContain(UIManager.instance.selectId, GameManager.heroDic);
        //设置右侧面板是进入哪个界面
        if (null == m_lastPanel)
            ActivePanel(m_heroMsg.gameObject);
        else if (m_lastPanel == m_advance.gameObject && (info1 == null || !XMLManager.baseQualityDS.HasTemplate(info1.quality + 1)))
            ActivePanel(m_heroMsg.gameObject);
        else
            ActivePanel(m_lastPanel);
        m_heroIconButtonParent.GetComponent<UICullContent>().CollectChild();
        m_heroIconButtonParent.GetComponent<UICullContent>().working = true;
        // Parsed as (OpenGuide and not a tip guide) or the special guide; in either case the guide
        // flags the buttons and scrolling stays off until GuideEndSetScrollView.
        if (GuideManager.instance.OpenGuide  && !GuideManager.instance.isTipGuide || GuideManager.instance.m_OpebSpecialGuide)
        {
            GuideManager.instance.SetHeroIdFlag(iconBtnList);
            m_scrollView.enabled = false;
        }
        else
        {
            m_scrollView.enabled = true;
        }

        // The revive button is dimmed when the player is under the revive level or does not own
        // the selected hero.
        m_HeroReviveBg.color = GameManager.uInfo.level < m_openHeroReviveLv || null == m_info ? Color.black : Color.white;

        if ((GuideManager.instance.m_OpenGuide && GuideManager.instance.pathIndex == 15 )|| GuideManager.instance.m_OpebSpecialGuide)
        {
            // Runs the scroll positioning again after a short delay while the guide is active.
            Invoke("LateSortList", 0.2f);
        }
        m_HeroSoulMark.color = GameManager.uInfo.level >= m_SoulMarkOpenLv ? Color.white : Color.black;
        m_heroSoulRedPoint.gameObject.SetActive(GameManager.instrance.SoulMarkActiveRedPointTip());
    }

    /// <summary>
    /// Re-enables every icon button and repeats InitPage's scroll positioning for the selected
    /// hero, using the button order instead of the data order.
    /// </summary>
    private void LateSortList()
    {
        for (int i = 0; i < iconBtnList.Count; i++)
        {
            iconBtnList[i].gameObject.SetActive(true);
        }
        for (int i = 0; i < iconBtnList.Count; i++)
        {
            if (iconBtnList[i].m_heroId == UIManager.instance.selectId)
            {
                if (i > XMLManager.heroDs.DataSet.Count - 3 - 6)
                {
                    m_scrollView.verticalScrollBar.value = 1;
                    m_scrollView.UpdatePosition();
                }
                else if (i < 4)
                {
                    m_scrollView.ResetPosition();
                }
                else
                {
                    m_setCenterNum = 0;
                    selectIndex = i;
                    InvokeRepeating("SetCenterItem", 0, 0.1f);
                }
            }
        }
    }

    /// <summary>
    /// Called every 0.1 seconds by InvokeRepeating; three calls give the centering time to settle
    /// before it cancels itself.
    /// </summary>
    private void SetCenterItem()
    {
        m_heroIconButtonParent.GetComponent<UICenterOnChild>().enabled = true;
        m_heroIconButtonParent.GetComponent<UICenterOnChild>().CenterOn(iconBtnList[selectIndex].transform);
        m_setCenterNum++;
        if (m_setCenterNum >= 3)
        {
            CancelInvoke("SetCenterItem");
        }
    }

    /// <summary>
    /// Places the line-up button 95 local units below the screen position of the model platform,
    /// and the power label 80 units above the button.
    /// </summary>
    private void ResetButtonPos()
    {
        m_lineUpButton.transform.position = UITool.SetWorldToUIPoint(UIManager.instance.m_platform.transform.position);
        m_lineUpButton.transform.localPosition = new Vector3(m_lineUpButton.transform.localPosition.x, m_lineUpButton.transform.localPosition.y - 95, 0);
        m_powerLab.transform.localPosition = m_lineUpButton.transform.localPosition + new Vector3(0, 80, 0);
    }

    /// <summary>
    /// Centering is turned off again once the target is reached, so it is only on while
    /// SetCenterItem is driving it.
    /// </summary>
    private void FinishCenter(GameObject center_obj)
    {
        m_heroIconButtonParent.GetComponent<UICenterOnChild>().enabled = false;
    }

    /// <summary>
    /// args[0] is the hero template id; the call switches the highlight, reloads the model if
    /// needed, fills the stats panel and refreshes the open subpanel.
    /// </summary>
    public void ChooseHero(params object[] args)
    {
        int heroId = (int)args[0];

        //如果武将ID不相同则讲上次选中的武将点击事件禁用
        if (heroId != UIManager.instance.selectId)
            m_heroIconButtonList[UIManager.instance.selectId].ChooseSwitch(false);
        UIManager.instance.selectId = heroId;
        //将当前选中的武将点击事件开启
        m_heroIconButtonList[UIManager.instance.selectId].ChooseSwitch(true);

        //如果界面是第一次加载  判断选择界面是否与上次一致
        if (m_lastModelHeroId != heroId || m_isFirstInit)
        {
            ShowHeroModel(heroId);
            // After this, InitPage takes the partial refresh path until OnDisable sets the flag
            // again.
            m_isFirstInit = false;
        }

        m_info = GameManager.instrance.IsContain(heroId, GameManager.heroDic);

        // Besides drawing the stats, this fills the button state, labels and fragment counts
        // passed by ref, which DoLineUp uses later.
        m_heroMsg.DoShow(heroId, ref m_btnState, ref m_lineUpBtnLab, ref m_lineUpButton, ref m_hunNum, ref m_maxNum, ref m_powerLab);
        if (m_info != null)
        {
            if (null != m_lastPanel)
            {
                // Matches on the subpanel GameObject names, which must equal the child names used
                // in InitPanel.
                switch (m_lastPanel.name)
                {
                    case "LevelUp":
                        m_levelUp.DoShow();
                        break;
                    case "StarUp":
                        m_starUp.DoShow(UIManager.instance.selectId);
                        break;
                    case "SkillMessage":
                        m_skillMessage.DoShow(UIManager.instance.selectId);
                        break;
                    case "Advance":
                        // Only sends a request; nothing here activates the Advance panel,
                        // ShowNextAttr does that when the Action_HeroShowNextAttr notification
                        // arrives. With no next quality the view falls back to stats.
                        if (m_info != null && XMLManager.baseQualityDS.HasTemplate(m_info.quality + 1))
                            TcpSend.RequestHeroNextQualityAttribute(m_info.uId);
                        else
                            ActivePanel(m_heroMsg.gameObject);
                        break;
                    case "Detail":
                        m_heroDetail.DoShow(UIManager.instance.selectId);
                        break;
                    case "TalentSkill":
                        m_talentSkill.DoShow(UIManager.instance.selectId);
                        break;
                    case "Halos":
                        {
                            if (m_info != null)
                            {
                                // The halos panel stays only when the hero's star reaches the
                                // first value of the openHalosStar config.
                                if (m_info.star >= XMLManager.GetBaseConfigDSTplt("openHalosStar").config_value[0])
                                {
                                    m_halos.DoShow(UIManager.instance.selectId);
                                }
                                else
                                {
                                    ActivePanel(m_heroMsg.gameObject);
                                }
                            }
                        }
                        break;
                }
            }
        }
        else
        {
            // For an unowned hero only the detail panel can stay open; any other subpanel falls
            // back to stats.
            if (null != m_lastPanel)
            {
                switch (m_lastPanel.name)
                {
                    case "Detail":
                        m_heroDetail.DoShow(UIManager.instance.selectId);
                        break;
                    default:
                        ActivePanel(m_heroMsg.gameObject);
                        break;
                }
            }
        }

        m_HeroReviveBg.color = GameManager.uInfo.level < m_openHeroReviveLv || null == m_info ? Color.black : Color.white;
    }

    //初始化面板逻辑
    private void InitPanel()
    {
        // Paths are relative to this view's transform; any renamed child makes FindChild return
        // null and the component lookup fails.
        m_heroMsg = transform.FindChild("HeroMessagePanel/RightPanel/HeroMsg").GetComponent<HeroMsg>();
        m_heroDetail = transform.FindChild("HeroMessagePanel/RightPanel/Detail").GetComponent<HeroDetail>();
        m_starUp = transform.FindChild("HeroMessagePanel/RightPanel/StarUp").GetComponent<HeroStarUp>();
        m_levelUp = transform.FindChild("HeroMessagePanel/RightPanel/LevelUp").GetComponent<HeroLevelUp>();
        m_skillMessage = transform.FindChild("HeroMessagePanel/RightPanel/SkillMessage").GetComponent<HeroSkillMessage>();
        m_advance = transform.FindChild("HeroMessagePanel/RightPanel/Advance").GetComponent<HeroAdvance>();
        m_closeBtn = transform.FindChild("HeroMessagePanel/CloseBtn").gameObject;
        m_scrollView = transform.FindChild("HeroMessagePanel/HeroIcon").GetComponent<UIScrollView>();
        m_heroIconButtonParent = m_scrollView.transform.FindChild("Table");
        m_heroIconButtonParent.GetComponent<UICenterOnChild>().onCenter = FinishCenter;

        m_lineUpButton = transform.FindChild("HeroMessagePanel/AdvanceBtn").GetComponent<UISprite>();
        m_lineUpBtnLab = m_lineUpButton.transform.FindChild("Label").GetComponent<UILabel>();
        m_powerLab = transform.FindChild("HeroMessagePanel/Power").GetComponent<UILabel>();

        m_effectMask = transform.FindChild("HeroMessagePanel/EffectMask").gameObject;

        m_talentSkill = transform.FindChild("HeroMessagePanel/RightPanel/TalentSkill").GetComponent<HeroTalentSkill>();
        m_halos = transform.FindChild("HeroMessagePanel/RightPanel/Halos").GetComponent<HeroHalos>();

        m_heroColRedPoint = transform.FindChild("HeroMessagePanel/HeroColBtn/RedPoint").GetComponent<UISprite>();

        //武将重生
        m_HeroReviveBg = transform.FindChild("HeroMessagePanel/HeroReviveBtn").GetComponent<UISprite>();
        m_HeroSoulMark = transform.FindChild("HeroMessagePanel/SoulMarkBtn/").GetComponent<UISprite>();
        m_heroSoulRedPoint = transform.FindChild("HeroMessagePanel/SoulMarkBtn/RedPoint").GetComponent<UISprite>();

        m_openHeroReviveLv = XMLManager.GetBaseConfigDSTplt("RebirthLevel").config_value[0];
        m_aLife = transform.FindChild("HeroMessagePanel/Attributes/Life").GetComponent<UILabel>();
        m_aDef = transform.FindChild("HeroMessagePanel/Attributes/Defense").GetComponent<UILabel>();
        m_aDPS = transform.FindChild("HeroMessagePanel/Attributes/DPS").GetComponent<UILabel>();
        m_attackDis = transform.FindChild("HeroMessagePanel/Attributes/AttackDis").GetComponent<UILabel>();
        // The stats component shares these attribute labels rather than finding its own.
        m_heroMsg.m_aLife = m_aLife;
        m_heroMsg.m_aDef = m_aDef;
        m_heroMsg.m_aDPS = m_aDPS;
        m_heroMsg.m_attackDis = m_attackDis;

        m_SoulMarkOpenLv = XMLManager.GetBaseConfigDSTplt("SoulMarkOpenLv").config_value[0];
        int i = 0;
        // One button is taken from the pool for each template with show equal to 1, stacked 170
        // units apart; example: the third such template is placed at y = -340.
        foreach (KeyValuePair<int, T_base_hero_Template> kvp in XMLManager.heroDs.DataSet)
        {
            if (kvp.Value.show == 1)
            {
                m_obj = PoolManager.instrance.GetResource("UI_HeroIconButton", m_heroIconButtonParent, LayerMask.NameToLayer("UI"));
                HeroIconButton iconBtn = m_obj.GetComponent<HeroIconButton>();
                iconBtn.transform.localPosition = new Vector3(0, -170 * i, 0);
                iconBtnList.Add(iconBtn);
                i++;
                iconBtn = null;
                m_obj = null;
            }
        }

        //点击关闭按钮
        UIEventListener.Get(m_closeBtn).onClick = DoBackToHeroMsg;

        //布阵按钮
        UIEventListener.Get(m_lineUpButton.gameObject).onClick = DoLineUp;

        //武将收集按钮
        UIEventListener.Get(transform.FindChild("HeroMessagePanel/HeroColBtn").gameObject).onClick = ShowHeroCollection;
        UIEventListener.Get(transform.FindChild("HeroMessagePanel/HeroReviveBtn").gameObject).onClick = ShowHeroReviveUI;
        UIEventListener.Get(transform.FindChild("HeroMessagePanel/SoulMarkBtn").gameObject).onClick = ShowSoulMarkUI;
    }

    /// <summary>
    /// 粗处理 武将收集功能
    /// </summary>
    /// <param name="args"></param>
    public override void RefreshPage(params object[] args)
    {
        //tcp协议
        int protocalId = (int)args[0];

        // args[0] selects the message kind; only 0 has an effect, and it reads the collection
        // message from args[1].
        switch (protocalId)
        {
            case 0:// 请求武将成就消息
                // The red point is hidden first and shown again only if CheckHeroColRedPoint finds
                // a claimable reward, so under the open level it stays hidden.
                m_heroColRedPoint.enabled = false;

                // 可以开启提醒
                if (GameManager.uInfo.level >=
                    XMLManager.GetBaseConfigDSTplt("CollectionOpenLv").config_value[0])
                {
                    ResHeroCollectionMsg msg = (ResHeroCollectionMsg)args[1];
                    CheckHeroColRedPoint(msg);
                }
                break;
            case 1:// 请求武将成就属性值
                break;
        }
    }

    //检测武将收集是否有未领取的奖励 ，如果有显示红点
    private void CheckHeroColRedPoint(ResHeroCollectionMsg msg)
    {
        int heroCount = GameManager.heroDic.Count;
        for (int i = 0, count = msg.list.Count; i < count; i++)
        {
            List<T_base_hero_collection_Template> templateList =
                XMLManager.baseHeroCollection.GetTemplateListByHeroNum(msg.list[i].heroNum);
            if (heroCount >= msg.list[i].heroNum)
            {
                if (msg.list[i].baseActivity == 0)
                {
                    //未激活
                    for (int j = 0, tCount = templateList.Count; j < tCount; j++)
                    {
                        // For an inactive entry, the first template whose after_id has two items
                        // decides; the loop stops there whether or not the gold suffices.
                        if (templateList[j].after_id.Count == 2)
                        {

                            if (GameManager.uInfo.gold >= templateList[j].need_price)
                            {
                                m_heroColRedPoint.enabled = true;
                                templateList = null;
                                return;
                            }
                            break;
                        }

                    }
                }
                else
                {
                    // Level zero means the level track has not started, so the first template of
                    // the level type is checked.
                    if (msg.list[i].level == 0)
                    {

                        for (int j = 0, tCount = templateList.Count; j < tCount; j++)
                        {
                            if (templateList[j].type[0] == (int)CollectionFallType.level)
                            {
                                if (GameManager.uInfo.gold >=
                                    templateList[j].need_price)
                                {
                                    // Example: need_hero 3 and type[1] 40 with owned heroes at
                                    // levels 50, 45, 30 and 60 reaches a count of 3 at the fourth
                                    // hero and shows the red point.
                                    int havHeroCount = 0;
                                    foreach (var heroInfo in GameManager.heroDic.Values)
                                    {

                                        if (heroInfo.level >= templateList[j].type[1])
                                        {
                                            havHeroCount++;
                                            if (havHeroCount >= templateList[j].need_hero)
                                            {
                                                m_heroColRedPoint.enabled = true;
                                                templateList = null;
                                                return;
                                            }
                                        }

                                    }
                                }

                                break;
                            }
                        }
                    }
                    else
                    {
                        // Otherwise the stored level value is used as a collection template id,
                        // and the template it leads to through after_id[0] is the one checked.
                        T_base_hero_collection_Template temp =
                            XMLManager.GetHeroCollection(msg.list[i].level);

                        if (XMLManager.baseHeroCollection.HasTemplate(temp.after_id[0]))
                        {
                            T_base_hero_collection_Template tempNext = XMLManager.GetHeroCollection(temp.after_id[0]);

                            if (GameManager.uInfo.gold >=
                                tempNext.need_price)
                            {
                                int havHeroCount = 0;
                                foreach (var heroInfo in GameManager.heroDic.Values)
                                {

                                    if (heroInfo.level >= tempNext.type[1])
                                    {
                                        havHeroCount++;
                                        if (havHeroCount >= tempNext.need_hero)
                                        {
                                            m_heroColRedPoint.enabled = true;
                                            templateList = null;
                                            return;
                                        }
                                    }

                                }
                            }
                        }
                    }

                    // The star track is checked the same way as the level track, counting heroes
                    // by star instead of level.
                    if (msg.list[i].star == 0)
                    {

                        for (int j = 0, tCount = templateList.Count; j < tCount; j++)
                        {

                            if (templateList[j].type[0] == (int)CollectionFallType.star)
                            {
                                if (GameManager.uInfo.gold >=
                                    templateList[j].need_price)
                                {
                                    int havHeroCount = 0;
                                    foreach (var heroInfo in GameManager.heroDic.Values)
                                    {

                                        if (heroInfo.star >= templateList[j].type[1])
                                        {
                                            havHeroCount++;
                                            if (havHeroCount >= templateList[j].need_hero)
                                            {
                                                m_heroColRedPoint.enabled = true;
                                                templateList = null;
                                                return;
                                            }
                                        }

                                    }
                                }

                                break;
                            }
                        }
                    }
                    else
                    {
                        T_base_hero_collection_Template temp =
                            XMLManager.GetHeroCollection(msg.list[i].star);

                        if (XMLManager.baseHeroCollection.HasTemplate(temp.after_id[0]))
                        {
                            T_base_hero_collection_Template tempNext = XMLManager.GetHeroCollection(temp.after_id[0]);

                            if (GameManager.uInfo.gold >=
                                tempNext.need_price)
                            {
                                int havHeroCount = 0;
                                foreach (var heroInfo in GameManager.heroDic.Values)
                                {

                                    if (heroInfo.star >= tempNext.type[1])
                                    {
                                        havHeroCount++;
                                        if (havHeroCount >= tempNext.need_hero)
                                        {
                                            m_heroColRedPoint.enabled = true;
                                            templateList = null;
                                            return;
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
            }
            templateList = null;
        }
    }



    //根据需求切换界面 修正每次初始所有界面这种BUG性行为
    public void DoChangeUI(params object[] args)
    {
        HeroTrainShowType showType = (HeroTrainShowType)(int)args[0];
        switch (showType)
        {
            case HeroTrainShowType.HeroMsg:
                if (null != m_heroMsg)
                {
                    m_heroMsg.GetComponent<HeroMsg>().isStarUp = false;
                }
                ActivePanel(m_heroMsg.gameObject);
                break;
            case HeroTrainShowType.Detail:
                ActivePanel(m_heroDetail.gameObject);
                m_heroDetail.DoShow(UIManager.instance.selectId);
                break;
            case HeroTrainShowType.LevelUp:
                // During the early guide steps the level-up panel is blocked and a text is shown
                // instead.
                if (GuideManager.instance.m_OpenGuide && GuideManager.instance.pathIndex < 16)
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(7011));
                    return;
                }
                ActivePanel(m_levelUp.gameObject);
                m_levelUp.DoShow();
                break;
            case HeroTrainShowType.Skill:
                ActivePanel(m_skillMessage.gameObject);
                m_skillMessage.DoShow(UIManager.instance.selectId);
                break;
            case HeroTrainShowType.StarUp:
                ActivePanel(m_starUp.gameObject);
                m_starUp.DoShow(UIManager.instance.selectId);
                break;
            case HeroTrainShowType.Advance:
                // Like ChooseHero, this only requests the next quality data; the panel opens later
                // in ShowNextAttr.
                HeroInfo info = GameManager.instrance.IsContain(UIManager.instance.selectId, GameManager.heroDic);
                if (info != null && XMLManager.baseQualityDS.HasTemplate(m_info.quality + 1))
                    TcpSend.RequestHeroNextQualityAttribute(info.uId);
                break;
            case HeroTrainShowType.TalentSkill:
                ActivePanel(m_talentSkill.gameObject);
                m_talentSkill.DoShow(UIManager.instance.selectId);
                break;
            case HeroTrainShowType.Halos:
                ActivePanel(m_halos.gameObject);
                m_halos.DoShow(UIManager.instance.selectId);
                break;
        }
    }

    //显示武将的模型
    private void ShowHeroModel(int heroId)
    {
        m_lastModelHeroId = heroId;
        T_base_hero_Template template = XMLManager.GetHeroTplt(heroId);
        if (GameManager.instrance.IsContain(template.id, GameManager.heroDic) != null)
        {
            StartCoroutine(UIManager.instance.CreateModel(template.model_pic));
        }
        else
        {
            StartCoroutine(UIManager.instance.CreateHideModel("FX_WenHao"));
        }
    }

    //技能点增加倒计时
    public IEnumerator PointCountdown(float second)
    {
        //玩家当前技能点上限
        int maxSkillPoint = GlobelManager.MAX_SKILL_POINT;
        //处理VIP等级特权
        if (GameManager.uInfo.vipLv != 0)
        {
            T_base_vip_Template temp = XMLManager.GetBaseVipDSTplt(GameManager.uInfo.vipLv);
            // The VIP bonus comes back as text; example: a base cap of 10 and a value of "5" give
            // a cap of 15, and an empty result leaves 10.
            string addSkillPoint = XMLManager.baseVipDS.GetVipRightValue(temp.vip_right_type, temp.vip_right_value, VipType.vipSkillPoint);
            if (!string.IsNullOrEmpty(addSkillPoint))
            {
                maxSkillPoint += int.Parse(addSkillPoint);
            }
        }

        //如果已经满足技能点上限了 就置空协程
        if (maxSkillPoint <= GameManager.uInfo.skillPoint) yield break;
        //如果未满足条件 就更新当前时间
        m_skillMessage.CheckFull();

        float t = second;
        while (t > 0)
        {

            m_skillMessage.SetTime((int)t);
            GameManager.instrance.skillReplyTime = t;
            // Yielding a plain value waits one frame in Unity, so t falls by each frame's
            // deltaTime and the remaining time is saved every frame.
            yield return t;
            t -= Time.deltaTime;

        }
        // The timer is reset to the full reply time before the point is added, and the current
        // page is reinitialized so its display and countdown restart.
        GameManager.instrance.skillReplyTime = GlobelManager.MAX_SKILL_REPLY_TIME;
        GameManager.uInfo.skillPoint++;
        UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
        
    }

    #endregion
    private void ActivePanel(GameObject panel)
    {
        // Reactivating the same panel is a no-op; otherwise the previous panel is hidden before
        // the new one is recorded.
        if (m_lastPanel == panel) return;
        if (null != m_lastPanel) m_lastPanel.SetActive(false);
        panel.SetActive(true);
        m_lastPanel = panel;
        // The close button is shown only while a panel other than the stats panel is open.
        if (m_lastPanel == m_heroMsg.gameObject)
        {
            m_closeBtn.SetActive(false);
        }
        else
        {
            m_closeBtn.SetActive(true);
        }
    }

    //退出当前界面
    private void DoBackToHeroMsg(GameObject obj)
    {

        DoChangeUI(HeroTrainShowType.HeroMsg);
        m_closeBtn.SetActive(false);
    }

    //武将布阵按钮
    private void DoLineUp(GameObject obj)
    {
        //进入布阵面板
        switch (m_btnState)
        {
            // The line-up and rest states both open the squad panel on its hero tab.
            case HeroLineUpBtnState.LineUp:
                Debugger.Log("布阵界面","#00ff00");
                UIManager.instance.m_squadState = SquadState.Normal;
                UIManager.instance.SetState(UIState.UI_SquadPanel);
                UIManager.instance.m_lastPanel.GetComponent<SquadView>().SetTag(SquadTag.Hero);
                break;
            case HeroLineUpBtnState.Rest:
                Debugger.Log("布阵界面", "#00ff00");
                UIManager.instance.m_squadState = SquadState.Normal;
                UIManager.instance.SetState(UIState.UI_SquadPanel);
                UIManager.instance.m_lastPanel.GetComponent<SquadView>().SetTag(SquadTag.Hero);
                break;
            case HeroLineUpBtnState.Call://进入召唤此武将界面
                // A hero can be called only once the fragments reach the required amount.
                if (m_hunNum < m_maxNum)
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1157));
                    return;
                }
                TcpSend.RequestCallHero(UIManager.instance.selectId);
                // The fly text is formatted with the stone amount from the quality template of the
                // selected hero's quality.
                UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(732), XMLManager.GetBaseQualityDSTplt(XMLManager.GetHeroTplt(UIManager.instance.selectId).quality).get_need_stone));

                GameManager.instrance.isDetailUpHero = true;

                break;
        }
    }

    /// <summary>
    /// 展示进阶界面的形象特效
    /// </summary>
    private void ShowHeroAdvanceEffect()
    {
        // Runs two seconds after ShowActiveEffect with type 1; it hides the mask that call showed
        // and plays the advance effect from m_preInfo to m_info.
        m_effectMask.SetActive(false);
        GuideManager.instance.GuideCamSwitch(true, CamEffectType.UiCamEffect);
        if (null != m_heroupObj)
        {
            PoolManager.instrance.RecycleResource(m_heroupObj);
            m_heroupObj = null;
        }
        

        // The effect is parented under the guide manager on the BlurTip layer.
        m_heroupObj = PoolManager.instrance.GetResource("UI_HeroUpEffect", GuideManager.instance.transform, LayerMask.NameToLayer("BlurTip"));
        m_heroupObj.GetComponent<HeroUpEffect>().ShowHeroAdvanceEffect(m_preInfo, m_info);

    }

    /// <summary>
    /// 展示星阶升级界面
    /// </summary>
    public void ShowHeroStarUpEffect(params object[] args)
    {
        // args[0] is the hero before the star-up and args[1] the hero after.
        m_preInfo = (HeroInfo)args[0];
        m_info = (HeroInfo)args[1];
        m_effectMask.SetActive(false);
        GuideManager.instance.GuideCamSwitch(true, CamEffectType.UiCamEffect);
        if (null != m_heroupObj)
        {
            PoolManager.instrance.RecycleResource(m_heroupObj);
            m_heroupObj = null;
        }

        m_heroupObj = PoolManager.instrance.GetResource("UI_HeroUpEffect", GuideManager.instance.transform,
            LayerMask.NameToLayer("BlurTip"));
        m_heroupObj.GetComponent<HeroUpEffect>().ShowHeroStarUpEffect(m_preInfo, m_info);
    }

    /// <summary>
    /// 武将介绍进阶 初次获得进阶
    /// </summary>
    public void ShowActiveEffect(params object[] args)
    {
        // args[0] selects the follow-up effect and args[1] is the hero; with type 1, args[2] is
        // the hero before the advance.
        int type = (int)args[0];
        // The mask stays on until one of the delayed effects runs, or HideHeroUpEffectMask is
        // called; for a type other than 0 or 1 nothing here hides it.
        m_effectMask.SetActive(true);
        m_info = (HeroInfo)args[1];
        if (GameManager.instrance.IsContain(m_info.heroId, GameManager.heroDic) != null)
        {
            UIManager.instance.ShowActiveEffect(1);
        }
        else
        {
            UIManager.instance.ShowActiveEffect(1);
            // For a hero not yet in the owned list, the real model is loaded after a short delay.
            Invoke("LateShowHeroModel", 0.2f);
        }

        if (type == 0)
        {
            Invoke("ShowFatalismEffect", 2f);
        }
        else if (type == 1)
        {
            m_preInfo = (HeroInfo)args[2];
            Invoke("ShowHeroAdvanceEffect", 2f);
        }

    }

    public void HideHeroUpEffectMask()
    {
        m_effectMask.SetActive(false);
    }

    /// <summary>
    /// Turns scrolling back on after the guide disabled it in InitPage.
    /// </summary>
    public void GuideEndSetScrollView()
    {
        if (null != m_scrollView)
        {
            m_scrollView.enabled = true;
        }
    }

    /// <summary>
    /// Loads the selected hero's real model; used once a newly obtained hero should replace the
    /// placeholder.
    /// </summary>
    private void LateShowHeroModel()
    {
        T_base_hero_Template template = XMLManager.GetHeroTplt(UIManager.instance.selectId);
        StartCoroutine(UIManager.instance.CreateModel(template.model_pic));
    }

    /// <summary>
    /// 显示宿命之路特效
    /// </summary>
    private void ShowFatalismEffect()
    {
        m_effectMask.SetActive(false);
        GuideManager.instance.GuideCamSwitch(true, CamEffectType.UiCamEffect);
        if (null != m_heroupObj)
        {
            PoolManager.instrance.RecycleResource(m_heroupObj);
            m_heroupObj = null;
        }
        m_heroupObj = PoolManager.instrance.GetResource("UI_HeroUpEffect", GuideManager.instance.transform, LayerMask.NameToLayer("BlurTip"));
        m_heroupObj.GetComponent<HeroUpEffect>().ShowFatalismEffect(m_info);
    }

    /// <summary>
    /// Reacts only while the hero detail screen is the current UI state, opening and drawing the
    /// advance panel.
    /// </summary>
    private void ShowNextAttr(params object[] args)
    {
        if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_HeroDetailPanel)
        {
            ActivePanel(m_advance.gameObject);
            m_advance.DoShow();
        }
    }

    //点击武将成就按钮
    private void ShowHeroCollection(GameObject obj)
    {
        // The first value of the CollectionOpenLv config is the level needed to open the
        // collection.
        int openLv = XMLManager.GetBaseConfigDSTplt("CollectionOpenLv").config_value[0];
        if (GameManager.uInfo.level < openLv)
        {
            UIManager.instance.CreateFlyText(String.Format(XMLManager.GetContentDSTplt(1380), openLv));
            return;
        }

        UIManager.instance.m_reqHeroColType = HeroColReqType.OpenUI;
        TcpSend.ReqHeroCollection();
    }

    //点击武将重生按钮事件
    private void ShowHeroReviveUI(GameObject obj)
    {
        if (GameManager.uInfo.level < m_openHeroReviveLv)
        {
            UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1855), m_openHeroReviveLv));
            return;
        }
        if (null != m_info)
        {
            // Only an owned hero can be sent to the rebirth request; otherwise a text is shown.
            TcpSend.ReHeroRebirth(0, UIManager.instance.selectId, 0);
            Debug.Log("打开重生界面");
        }
        else
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1300));
        }
    }

    //点击灵魂刻印按钮事件
    private void ShowSoulMarkUI(GameObject obj)
    {
        if (GameManager.uInfo.level < m_SoulMarkOpenLv)
        {
            UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1642), m_SoulMarkOpenLv));
            return;
        }

        // The selected hero and the flag are stored on UIManager before the state switch, for the
        // soul mark screen to read.
        UIManager.instance.soulSelectHeroId = UIManager.instance.selectId;
        UIManager.instance.isHeroSoulMark = true;
        UIManager.instance.SetState(UIState.UI_HeroSoulMark);

        Debug.Log("灵魂刻印");
    }
}
