/*
 * Runs the army detail screen. Awake builds one pooled icon per army template and caches child
 * widgets. Each time the page is shown, InitPage orders the icons and restores the selection.
 * Selection flows from SelectIconById through ShowIcon to UpdateArmyDetail and ShowArmy, which
 * ends in SetNeedMaterial for the break-up or activation button. Lineup edits go to a local
 * three-site snapshot, tempArmyEmbattle. A separate practice overlay and countdown coroutine
 * update GameManager.armyPracticeInfo every second. Pooled popups are tracked in lastTip so each
 * new one replaces the last. Notification handlers are registered in OnEnable and removed in
 * OnDisable.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
//军队详细
public class ArmyDetailView : View
{
    /// <summary>
    /// Values start at 1, so Attack is 1 and HP is 6. GetAttributeStr switches on these ints and
    /// returns an empty string for any other value.
    /// </summary>
    public enum Attribute { Attack = 1, Defense, AttackSpeed, Accuracy, Dodge, HP }   // army train ids
    #region property
    [HideInInspector]
    public static ArmyDetailView instance;
    public ArmyDetailTrainAttribute trainAttributView;

    public ArmyDetailItem m_armyItem;

    [HideInInspector]
    public ArmyDetailLevelUp levelUpView;

    /// <summary>
    /// Null when the selected army is only a template the player does not own; the template
    /// overload of ShowIcon sets it to null. ShowBreakupUI and SetNeedMaterial branch on this to
    /// choose between activation and break-up.
    /// </summary>
    private ArmyInfo selectArmyInfo;

    /// <summary>
    /// 军队界面
    /// </summary>
    public GameObject armyDetailPanel;
    public GameObject armyAttributePanel;
    public GameObject trainBtn;

    [HideInInspector]
    public GameObject lastTip;
    GameObject m_breakPointTips;
    GameObject m_obj;
    GameObject m_mask;
    GameObject m_effectMask;
    public ArmyDetail m_armyDetail { get; set; }
    GameObject m_maxBreakNumTips;
    [HideInInspector]
    public UIScrollView m_scrollView;
    Transform m_armyIconParent;

    /// <summary>
    /// 训练属性
    /// </summary>
    public int trainAttIndex;
    /// <summary>
    /// Break level the material row and counter show: the owned army's breakNum + 1, or 1 for an
    /// army not yet owned.
    /// </summary>
    public int m_breakLv;
    /// <summary>
    /// 选择军队ID
    /// </summary>
    [HideInInspector]
    public int mSelectIconId;
    /// <summary>
    /// Holds the id last passed to ShowArmy. SetNeedMaterial feeds it to HasEmptyLevelUpSeats.
    /// </summary>
    private int m_curlv;
    private bool m_materialEnough;

    /// <summary>
    /// One-shot request for ShowArmy to scroll to the selected icon. ShowArmy honours it only while
    /// isNewOpen is true, then clears it.
    /// </summary>
    private bool isSetScrollBar;
    //是否可以激活军队
    private bool m_canActive;
    /// <summary>
    /// 从出兵选择界面切换而来?
    /// </summary>
    private bool fromSquad;

    [HideInInspector]
    public UISprite armyUpCd;
    private UISprite m_breakupBtn;
    private UILabel m_breakupLab;
    private UILabel m_breakupTimesLabel;
    private UIScrollBar mScrollBar;

    /// <summary>
    /// Ordering helper. m_armyIconList and myAllIcon are passed to it by ref each time a full
    /// reorder is needed.
    /// </summary>
    private ArmyDetailModel armyModel = new ArmyDetailModel();

    /// <summary>
    /// 军队ICON List
    /// </summary>
    public List<ArmyBreakItem> m_armyMaterialItemList = new List<ArmyBreakItem>();
    private List<ArmyDetailIconItem> m_armyIconList = new List<ArmyDetailIconItem>();
    private List<int> armyOpenLv = new List<int>();
    /// <summary>
    /// True until InitPage runs once after enabling. It picks between a full reorder and refreshing
    /// only the selected icon. OnDisable sets it back to true.
    /// </summary>
    private bool isNewOpen = true;
    /// <summary>
    /// 博弈军队列表
    /// </summary>
    private List<EmbattleInfo> tempArmyEmbattle = new List<EmbattleInfo>();
    /// <summary>
    /// 用于排序ICON
    /// </summary>
    private List<T_base_army_Template> orderList = new List<T_base_army_Template>();
    /// <summary>
    /// Lookup from army id to its icon. GetCdSp, RefreshPage and the lineup methods index it
    /// directly, so an id with no entry throws KeyNotFoundException.
    /// </summary>
    Dictionary<int, ArmyDetailIconItem> myAllIcon = new Dictionary<int, ArmyDetailIconItem>();

    //上一级军队属性
    private ArmyInfo m_preInfo;
    //升级后军队属性
    private ArmyInfo m_upInfo;

    private float m_resetButtonTime;
    //军队的界面
    private UISprite m_SoulMarkBtn;
    private UISprite m_ArmySoulRedPoint;

    /// <summary>
    /// Read once in Awake and used only by InitPage to tint the soul mark button. ShowSoulMarkUI
    /// reads the config again on each click.
    /// </summary>
    private int m_SoulMarkOpenLv;

    //军队修炼

    private GameObject m_practiceBtn;

    /// <summary>
    /// Only element 0 is read. InitPage and ShowArmyIcon compare GameManager.uInfo.vipLv against it
    /// to gate practice.
    /// </summary>
    private List<int> m_vipPracticeisClient;
    private UILabel m_vipTips;

    private UITable m_practiceTable;
    private UIScrollView m_practiceScrollView;

    private GameObject m_practiceMask;

    private UISprite m_practiceArmyIcon;
    private UILabel m_armyLvLab;
    private UILabel m_practiceLeftTime;
    private UILabel m_dexpNum;
    private UISlider m_solider;
    private GameObject m_speedBtn;

    /// <summary>
    /// True while the practice selection overlay is open. UpdateLevelState uses it to decide
    /// whether a level-up event refreshes the practice widgets or the army detail.
    /// </summary>
    public bool isPractice = false;

    private GameObject m_practiceBg;

    /// <summary>
    /// Pooled icons created by ShowArmyIcon for the practice overlay. OnCloseMask recycles them and
    /// clears the list.
    /// </summary>
    private List<ArmyDetailIconItem> m_practiceArmyIconList = new List<ArmyDetailIconItem>();

    /// <summary>
    /// Effect under the practice exp slider. It is shown only while a practice session exists and
    /// neither the overlay nor the attribute panel is open.
    /// </summary>
    public GameObject mXiaoBingJingYan;

    #endregion

    #region
    /// <summary>
    /// Caches children by hierarchy path, so a renamed node makes FindChild return null and the
    /// chained call throws. It also wires the click handlers once per Awake.
    /// </summary>
    private void Awake()
    {
        instance = this;
        m_mask = transform.FindChild("Panel/Mask").gameObject;
        m_armyDetail = transform.FindChild("Panel/ArmyDetail").GetComponent<ArmyDetail>();
        m_armyDetail.DoAwake();
        levelUpView = transform.FindChild("Panel/TrainUpTime").GetComponent<ArmyDetailLevelUp>();
        m_breakupTimesLabel = m_armyDetail.transform.FindChild("CurDetail/BreakupLab").GetComponent<UILabel>();
        mScrollBar = transform.FindChild("Panel/ScrollBar").GetComponent<UIScrollBar>();
        m_breakupBtn = m_armyDetail.transform.FindChild("CurDetail/BreakupBtn").GetComponent<UISprite>();
        m_breakPointTips = m_breakupBtn.transform.FindChild("Tips").gameObject;
        m_maxBreakNumTips = m_armyDetail.transform.FindChild("CurDetail/MaxBreakNumTips").gameObject;
        m_breakupLab = m_breakupBtn.transform.FindChild("Label").GetComponent<UILabel>();
        m_effectMask = transform.FindChild("Panel/EffectMask").gameObject;
        m_scrollView = transform.FindChild("Panel/HeroIcon").GetComponent<UIScrollView>();
        m_SoulMarkBtn = transform.FindChild("Panel/SoulMarkBtn").GetComponent<UISprite>();
        m_ArmySoulRedPoint = transform.FindChild("Panel/SoulMarkBtn/RedPoint").GetComponent<UISprite>();

        m_practiceBtn = this.transform.FindChild("Panel/Practice").gameObject;

        
        m_vipTips = this.transform.FindChild("Panel/NeedVip").GetComponent<UILabel>();

        m_practiceTable = this.transform.FindChild("PracticeMsg/ArmyIconScrollView/Table").GetComponent<UITable>();
        m_practiceScrollView = this.transform.FindChild("PracticeMsg/ArmyIconScrollView").GetComponent<UIScrollView>();
        m_practiceMask = this.transform.FindChild("PracticeMsg/Mask").gameObject;
        m_practiceBg = this.transform.FindChild("PracticeMsg/bg2").gameObject;
        m_practiceArmyIcon = this.transform.FindChild("Panel/Sprite").GetComponent<UISprite>();
        m_armyLvLab = transform.FindChild("Panel/Lv").GetComponent<UILabel>();
        m_practiceLeftTime = transform.FindChild("Panel/LeftTime").GetComponent<UILabel>();
        m_dexpNum = transform.FindChild("Panel/Exp/ExpNum").GetComponent<UILabel>();
        m_solider = transform.FindChild("Panel/Exp").GetComponent<UISlider>();
        m_speedBtn = transform.FindChild("Panel/SpeedBtn").gameObject;

        mXiaoBingJingYan = transform.FindChild("Panel/Exp/FX_Ui_XiaoBingJingYan").gameObject;

        //0代表需要vip才能修炼
        m_vipPracticeisClient = MyTool.GetXmlChild(GameManager.ReceivedConfig["vipPracticeisClient"]);

        UIEventListener.Get(m_practiceBtn).onClick = ShowArmyIcon;
        UIEventListener.Get(m_breakupBtn.gameObject).onClick = ShowBreakupUI;
        UIEventListener.Get(trainBtn).onClick = ShowAttTrainView;
        UIEventListener.Get(m_SoulMarkBtn.gameObject).onClick = ShowSoulMarkUI;
        UIEventListener.Get(m_practiceMask).onClick = OnCloseMask;
        UIEventListener.Get(m_speedBtn).onClick = OnSpeedPractice;

        // Unlock level per lineup site. AddLineUpArmy reads indexes 0 to 2, so the config needs at
        // least three values.
        armyOpenLv = XMLManager.GetBaseConfigDSTplt("LineArmyOpenLv").config_value;
        
        m_armyIconParent = m_scrollView.transform.FindChild("Table");

        // After every table reposition the scroll view snaps back to its start, so reordered icons
        // are not left scrolled out of view.
        m_armyIconParent.GetComponent<UITable>().onReposition = delegate
        {
            m_armyIconParent.parent.GetComponent<UIScrollView>().ResetPosition();
        };

        m_SoulMarkOpenLv = XMLManager.GetBaseConfigDSTplt("SoulMarkOpenLv").config_value[0];

        // Only templates with id up to 100000 get an icon. m_armyIconList therefore has exactly
        // that many entries, and every later fill of icons by index relies on that count.
        foreach (var i in XMLManager.armyDS.DataSet)
        {
            if (i.Value.id > 100000)
            {
                continue;
            }
            GameObject o = PoolManager.instrance.GetResource("UI_ArmyDetailItem", m_armyIconParent);
            m_armyIconList.Add(o.GetComponent<ArmyDetailIconItem>());
        }
        m_armyIconParent.GetComponent<UITable>().repositionNow = true;

        // Fills orderList from the same template set once the icons exist.
        GetOrder();
    }

    /// <summary>
    /// Each AddEventHandle here is paired with a RemoveEventHandle in OnDisable, so a disabled view
    /// receives no level-up, speed-up or activation events.
    /// </summary>
    void OnEnable()
    {
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ArmyLevelUpItem), UpdateLevelState);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ArmyUpPracticeTime), PracticeSpeedUp);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ArmyActive), ShowActiveEffect);
        m_scrollView.ResetPosition();
        m_resetButtonTime = 0;
    }

    /// <summary>
    /// Resets state so the next InitPage performs a full reorder and takes a fresh lineup snapshot.
    /// It also recycles any open popup.
    /// </summary>
    void OnDisable()
    {
        if (null == UIManager.SoulStonePanel)
        {
            mSelectIconId = 0;
        }
        isNewOpen = true;
        tempArmyEmbattle.Clear();
        myAllIcon.Clear();
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ArmyLevelUpItem), UpdateLevelState);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ArmyUpPracticeTime), PracticeSpeedUp);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ArmyActive), ShowActiveEffect);
        HideLastTip();
    }
    private void Update()
    {
    }
    public override void InitPage()
    {
        isSetScrollBar = false;
        UIManager.funcState = UIFunction.None;
 
        this.armyAttributePanel.SetActive(false);
        // Finds the first army flagged with armyStatus 2 while the guide is off and resets it to
        // 0. It shows that army's level-up unless a guide flag is set, and queues it for selection
        // below; the break limits this to one army per call.
        foreach (var each in GameManager.armyDic)
        {
            if (each.Value.armyStatus == 2 && !GuideManager.instance.OpenGuide)
            {
                each.Value.armyStatus = 0;
                if (!GuideManager.instance.m_OpebSpecialGuide && !GuideManager.instance.m_OpenGuide)
                {
                    ShowArmyLevelUp(each.Value);
                }
                UIManager.instance.selectArmyId = each.Value.uId;
                break;
            }
        }
        // With no practice session the practice widgets are hidden. Otherwise setPracticeInfo
        // shows them and restarts the countdown.
        if (GameManager.armyPracticeInfo == null)
        {
            this.m_practiceArmyIcon.gameObject.SetActive(false);
            this.m_armyLvLab.gameObject.SetActive(false);
            this.m_solider.gameObject.SetActive(false);
            this.m_practiceLeftTime.gameObject.SetActive(false);
            this.m_speedBtn.SetActive(false);
            mXiaoBingJingYan.SetActive(false);
        }
        else
        {
            this.setPracticeInfo();
        }
       
        // Fills the VIP tip with the threshold value. The tip is visible only while the player's
        // VIP level is below it.
        ComTool.SetReplaceLabel(this.m_vipTips, 2199, m_vipPracticeisClient[0]);

        if (GameManager.uInfo.vipLv < m_vipPracticeisClient[0])
        {
            this.m_vipTips.gameObject.SetActive(true);
        }
        else {
            this.m_vipTips.gameObject.SetActive(false);
        }


        if (UIManager.instance != null)
        {
            // On first open the whole icon list is reordered. On later calls only the selected
            // icon is rebuilt from armyDic or its template and stored again under its id in
            // myAllIcon.
            if (isNewOpen)
            {
                armyModel.OrderArmyInfo(ref m_armyIconList, ref myAllIcon);
            }
            else
            {
                for (int i = 0, count = m_armyIconList.Count; i < count; i++)
                {
                    if (m_armyIconList[i].armyId == mSelectIconId)
                    {
                        ArmyInfo tempInfo = GameManager.instrance.IsContain(mSelectIconId, GameManager.armyDic);
                        m_armyIconList[i].SetItemInfo(tempInfo, XMLManager.GetArmyTplt(mSelectIconId), instance);
                        foreach (var each2 in myAllIcon)
                        {
                            if (each2.Key == mSelectIconId)
                            {
                                myAllIcon[each2.Key] = m_armyIconList[i];
                                break;
                            }
                        }
                        break;
                    }
                }
            }

            // Cleared here whenever UIManager.instance exists, so the isNewOpen check further down
            // only runs when UIManager.instance is null.
            isNewOpen = false;

            // Re-fetches the cooldown sprite, because reordering may have moved the upgrading army
            // to a different icon.
            GetCdSp();

            // A pending selection on UIManager wins over the remembered one. It is reset to 0 so
            // it applies only once.
            if (UIManager.instance.selectArmyId > 0)
            {
                mSelectIconId = UIManager.instance.selectArmyId;
                UIManager.instance.selectArmyId = 0;
            }
            // An id of 0, -1 or 1 makes SelectIconById click the first icon in myAllIcon.
            SelectIconById(mSelectIconId);

            // Arriving from the squad screen consumes its isSwitch flag, asks ShowArmy to scroll,
            // and sets fromSquad so GoHall returns 2.
            if (SquadView.Instance != null && SquadView.Instance.squadArmyView.isSwitch == 1)
            {
                SquadView.Instance.squadArmyView.isSwitch = 0;
                isSetScrollBar = true;
                fromSquad = true;
            }
            else
            {
                fromSquad = false;
            }

            // The lineup snapshot is taken only when empty and not coming from the squad screen.
            // Edits made with AddLineUpArmy and RemoveLineUpArmy therefore persist across
            // refreshes until OnDisable clears them.
            if (tempArmyEmbattle.Count == 0 && !fromSquad)
            {
                 ComTool.SaveEmbattleInfo(ref tempArmyEmbattle);
            }
            armyDetailPanel.GetComponent<UIPanel>().alpha = 1.0f;
            armyAttributePanel.gameObject.SetActive(false);
            UpdateTrainAttribute();
            levelUpView.UpdateLevelUp();

            Debugger.Log("ID == " + mSelectIconId, "#ff00ff");
        }


        if (isNewOpen)
        {
            m_scrollView.ResetPosition();
        }


        // During a guide the scroll view is locked. GuideEndSetScrollView turns it back on.
        if ((GuideManager.instance.OpenGuide && !GuideManager.instance.isTipGuide) || GuideManager.instance.m_OpebSpecialGuide)
        {
            m_scrollView.enabled = false;
            GuideManager.instance.SetArmyIdFlag(m_armyIconList);
        }
        else
        {
            m_scrollView.enabled = true;
        }

        if (GuideManager.instance.m_OpebSpecialGuide)
        {
            // For these two special guide path indexes, DoGuideScorllBar runs 0.1 seconds later
            // through Invoke by method name.
            if (GuideManager.instance.SpecialpathIndex == 33 || GuideManager.instance.SpecialpathIndex == 14)
            {
                Invoke("DoGuideScorllBar", 0.1f);
            }
        }
        m_SoulMarkBtn.color = GameManager.uInfo.level >= m_SoulMarkOpenLv ? Color.white : Color.black;
        m_ArmySoulRedPoint.gameObject.SetActive(GameManager.instrance.SoulMarkActiveRedPointTip(false));
    }
    #endregion
    #region Private method

    /// <summary>
    /// If an army level-up timer exists, clears the fill on the previously cached cooldown sprite
    /// and caches the upgrading army's sprite instead. It throws if that army id has no icon in
    /// myAllIcon.
    /// </summary>
    void GetCdSp()
    {
        if (GameManager.armyLevelUpTimeDic != null)
        {
            if (armyUpCd != null)
            {
                armyUpCd.fillAmount = 0;
            }
            armyUpCd = myAllIcon[GameManager.armyLevelUpTimeDic.armyId].cdSp;
        }
    }

    /// <summary>
    /// Copies the first GlobelManager.ARMY_COUNT templates, in the dictionary's enumeration order,
    /// into orderList. If there are fewer templates it takes all of them.
    /// </summary>
    private void GetOrder()
    {
        int t = 0;
        foreach (var each in XMLManager.armyDS.DataSet)
        {
            if (t < GlobelManager.ARMY_COUNT)
            {
                t++;
                orderList.Add(each.Value);
            }
            else { 
                break; 
            }
        }
    }

    /// <summary>
    /// Fills consecutive icons from startIndex and advances startIndex by the list count, so two
    /// calls can fill the icon list back to back. Dictionary.Add throws on a duplicate army id, and
    /// running past the icon list throws too.
    /// </summary>
    void InitIconByList(List<ArmyInfo> infoList, ref int startIndex)
    {
        int count = infoList.Count;
        for (int index = 0; index < count; index++)
        {
            m_armyIconList[startIndex].SetItemInfo(infoList[index], default(T_base_army_Template), this);
            myAllIcon.Add(infoList[index].armyId, m_armyIconList[startIndex]);
            startIndex++;
        }
    }

    /// <summary>
    /// Same fill as the ArmyInfo overload, but for templates the player does not own: the icon
    /// receives a null ArmyInfo and the key is the template id.
    /// </summary>
    void InitIconByList(List<T_base_army_Template> infoList, ref int startIndex)
    {
        int count = infoList.Count;
        for (int index = 0; index < count; index++)
        {
            m_armyIconList[startIndex].SetItemInfo(null, infoList[index], this);
            myAllIcon.Add(infoList[index].id, m_armyIconList[startIndex]);
            startIndex++;
        }
    }
    #endregion
    #region Public method

    /// <summary>
    /// 选择军队
    /// 0、-1、1 选择第一个军队
    /// id 指定军队
    /// </summary>
    /// <param name="tId"></param>
    public void SelectIconById(int tId)
    {
        // Passes checkSame false to ShowIcon, so reselecting the current id still refreshes the
        // view. An empty myAllIcon makes the first-icon case do nothing. An unowned id missing
        // from the template set throws on the DataSet lookup.
        if (0 == tId || -1 == tId || 1 == tId)
        {
            foreach (var each in myAllIcon)
            {
                each.Value.ClickIcon(null);
                break;
            }
        }
        else
        {
            ArmyInfo tempArmyInfo = GameManager.instrance.IsContain(tId, GameManager.armyDic);
            if (tempArmyInfo == null)
            {
                ShowIcon(XMLManager.armyDS.DataSet[tId], false);
            }
            else
            {
                ShowIcon(tempArmyInfo, false);
            }
        }
    }

    /// <summary>
    /// 选择士兵
    /// </summary>
    /// <param name="tArmyInfo"></param>
    public void ShowIcon(ArmyInfo tArmyInfo, bool checkSame = true)
    {
        // Skips all work when the same army is clicked again, unless checkSame is false. Otherwise
        // it records the selection, moves the highlight on every icon, and refreshes detail and
        // materials.
        if (mSelectIconId != tArmyInfo.armyId || !checkSame)
        {
            mSelectIconId = tArmyInfo.armyId;
            selectArmyInfo = tArmyInfo;
            for (int i = 0, count = m_armyIconList.Count; i < count; i++)
            {
                m_armyIconList[i].SelectMyself(mSelectIconId);
            }
          
            UpdateArmyDetail();
            ShowArmy(mSelectIconId);
        }
    }

    /// <summary>
    /// Template counterpart of the ArmyInfo overload. Nulling selectArmyInfo is what later methods
    /// read as "not owned".
    /// </summary>
    public void ShowIcon(T_base_army_Template tArmyInfo, bool checkSame = true)
    {
        if (mSelectIconId != tArmyInfo.id || !checkSame)
        {
            mSelectIconId = tArmyInfo.id;
            selectArmyInfo = null;
            for (int i = 0, count = m_armyIconList.Count; i < count; i++)
            {
                m_armyIconList[i].SelectMyself(mSelectIconId);
            }

            UpdateArmyDetail();
            ShowArmy(mSelectIconId);
        }
    }

    public void UpdateTrainAttribute()
    {
        trainAttributView.UpdateTrainAttribute();
    }

    public void UpdateArmyDetail()
    {
        // Returns early when nothing is selected, so no detail panel is built for id 0.
        if (mSelectIconId == 0)
        {
            return;
        }
        m_armyDetail.Doshow(mSelectIconId);

        levelUpView.UpdateTimeLable();

    }

    public void UpdateArmyLevelUp()
    {
        // Clears the cached cooldown fill before the detail is refreshed.
        if (instance.armyUpCd != null)
        {
            instance.armyUpCd.fillAmount = 0;
        }

        UpdateArmyDetail();
    }

    public void ShowArmy(int tID)
    {
        m_curlv = tID;
        // True unless the player owns this army and its armyStatus is 1.
        bool hasEmptySeats = HasEmptyLevelUpSeats(tID);
        ArmyInfo tInfo = GameManager.instrance.IsContain(tID, GameManager.armyDic);
        m_armyItem.SetInfo(tID, tInfo, hasEmptySeats);


        if (isNewOpen && isSetScrollBar)
        {
            #region Scorll
            isSetScrollBar = false;
            int index = 0;
            for (int i = 0, count = m_armyIconList.Count; i < count; i++)
            {
                if (m_armyIconList[i].armyId == mSelectIconId)
                {
                    index = i;
                    break;
                }
            }
            // Maps the icon's position to the scrollbar. Index 0 to 2 gives 0, index 3 to 5 gives
            // index/8 (index 4 gives 0.5), and 6 or more gives 1. An id not found leaves index at
            // 0, which scrolls to the top.
            if (index < 3)
            {
                mScrollBar.value = 0;
            }
            else if (index < 6)
            {
                mScrollBar.value = index / 8.0f;
            }
            else
            {
                mScrollBar.value = 1.0f;
            }
            #endregion
        }
 
        // Runs after m_curlv and the item view are set, because SetNeedMaterial reads m_curlv.
        SetNeedMaterial();
        m_armyDetail.CloseNextDetail(null);
    }

    #region guide/
    private void DoGuideScorllBar()
    {
        // For guide path 14 the id to scroll to is replaced by the fixed value 20005.
        if (GuideManager.instance.SpecialpathIndex == 14)
        {
            GuideManager.instance.newHeroId = 20005;
        }

        if (XMLManager.armyDS.HasTemplate(GuideManager.instance.newHeroId))
        {
            int index = 0;
            for (int i = 0, count = m_armyIconList.Count; i < count; i++)
            {
                if (m_armyIconList[i].armyId == GuideManager.instance.newHeroId)
                {
                    index = i;
                    break;
                }
            }
            // Same banding as ShowArmy but dividing by 11, so index 5 gives about 0.45.
            if (index < 3)
            {
                mScrollBar.value = 0;
            }
            else if (index < 6)
            {
                mScrollBar.value = index / 11.0f;
            }
            else
            {
                mScrollBar.value = 1.0f;
            }
        }
    }
    #endregion

    /// <summary>
    /// 展示冷却条
    /// </summary>
    /// <param name="upArmyId"></param>
    public void ShowArmyCdCircle(int upArmyId)
    {
        // Every icon is given the upgrading army id, and each icon decides for itself whether to
        // show its cooldown.
        for (int i = 0; i < m_armyIconList.Count; i++)
        {
            m_armyIconList[i].ShowUpCd(upArmyId);
        }
    }

    public void GuideEndSetScrollView()
    {
        if (null != m_scrollView)
        {
            m_scrollView.enabled = true;
        }
    }

    public bool CheckSendEmbattle()
    {
        return false;
    }

    /// <summary>
    /// Invoked 3 seconds after an activation upgrade. It shows the break popup using m_preInfo and
    /// m_upInfo stored by ShowActiveEffect.
    /// </summary>
    private void ShowArmyBreakUp()
    {
        HideEffectMask();
        HideLastTip();
        GameObject resource = PoolManager.instrance.GetResource("UI_ArmyBreakPanel", GuideManager.instance.transform, LayerMask.NameToLayer("BlurTip"));
        ArmyBreakView view = resource.GetComponent<ArmyBreakView>();
        view.SetTip(m_preInfo, m_upInfo);
        SetLastTip(resource);
    }

    public void ShowArmyLevelUp(ArmyInfo tArmyUid)
    {
        // Without a stored old ArmyInfo it only clears the status in armyDic and requests the
        // show. armyDic is indexed directly, so an unknown uId throws.
        if (GameManager.instrance.m_oldArmyInfo == null)
        {
            GameManager.armyDic[tArmyUid.uId].armyStatus = 0;
            TcpSend.RequestArmyShow(tArmyUid.uId);
        }
        else
        {
            TcpSend.RequestArmyShow(tArmyUid.uId);

            /*军队升级引导特殊处理*/
            HideLastTip();
            if (GuideManager.instance.m_OpenGuide || GuideManager.instance.m_OpebSpecialGuide)
            {
                // Under a guide, the level-up popup opens only while this panel is the current UI
                // state and the guide step is not 1.
                if ((null != UIManager.instance) && (UIManager.instance.uiState == UIState.UI_ArmyDetailPanel) && GuideManager.instance.stepIndex != 1)
                {
                    GameObject tempObj = PoolManager.instrance.GetResource("UI_ArmyLevelUpPanel", GuideManager.instance.transform, LayerMask.NameToLayer("Guide"));
                    ArmyLevelUpTip tTip = tempObj.GetComponent<ArmyLevelUpTip>();
                    tTip.SetTip(GameManager.instrance.m_oldArmyInfo, tArmyUid);
                    SetLastTip(tempObj);
                }
            }
            else
            {
                GameObject tempObj = PoolManager.instrance.GetResource("UI_ArmyLevelUpPanel", GuideManager.instance.transform, LayerMask.NameToLayer("Guide"));
                ArmyLevelUpTip tTip = tempObj.GetComponent<ArmyLevelUpTip>();
                tTip.SetTip(GameManager.instrance.m_oldArmyInfo, tArmyUid);
                SetLastTip(tempObj);
            }
            // Cleared so the same old/new comparison popup is not shown twice.
            GameManager.instrance.m_oldArmyInfo = null;
        }
    }

    /// <summary>
    /// 设置Tip
    /// </summary>
    public void SetLastTip(GameObject obj)
    {
        // Overwrites the reference without recycling the previous popup; each caller in this view
        // calls HideLastTip first.
        lastTip = obj;
    }

    /// <summary>
    /// 隐藏Tip
    /// </summary>
    public void HideLastTip()
    {
        // Switches off the guide camera effect and returns the popup to the pool. It then closes
        // the detail's guide mask even when no popup was open.
        if (lastTip != null)
        {
            GuideManager.instance.GuideCamSwitch(false, CamEffectType.UiCamEffect);
            PoolManager.instrance.RecycleResource(lastTip);
            lastTip = null;
        }

        m_armyDetail.CloseGuideMask();
    }

    /// <summary>
    /// Scans sites 0 to 2 in order and takes the first free one. If a locked site is reached before
    /// a free one, the add is cancelled with message 1146; for example, sites 0 and 1 taken plus a
    /// player level below armyOpenLv[2] cancels. A full snapshot shows message 1147 instead.
    /// </summary>
    public void AddLineUpArmy(ArmyInfo upArmy, string tempName,int Uid)
    {
        if (tempArmyEmbattle.Count < 3)
        {
            //擦找空位置
            int tempSiteId = -1;
            for (int i = 0; i < 3; i++)
            {
                if (GameManager.uInfo.level < armyOpenLv[i])
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1146));
                    return;
                }
                bool isUse = false;
                foreach (var item in tempArmyEmbattle)
                {
                    if (item.siteId == i)
                    {
                        isUse = true;
                        break;
                    }
                }
                if (!isUse)
                {
                    tempSiteId = i;
                    break;
                }
            }
            upArmy.siteId = tempSiteId;
            upArmy.inLine = 1;
            tempArmyEmbattle.Add(new EmbattleInfo { siteId = upArmy.siteId, uId = upArmy.uId });
            if (tempArmyEmbattle.Count > 3)
            {
                Debug.LogError("ADD error " + upArmy.siteId + "  uid " + upArmy.uId);
            }
            UIManager.instance.CreateFlyText("[10A4E9]" + tempName + "[-] " + XMLManager.GetContentDSTplt(414));

            // After the snapshot changes, the icons are fully reordered and the selected army is
            // refreshed, scrolled to and marked as in battle.
            armyModel.OrderArmyInfo(ref m_armyIconList, ref myAllIcon);

            isNewOpen = false;
            GetCdSp();
            UpdateButtonState(Uid);
            // Assumes the army being added is the selected one, since the battle flag is set on
            // the icon for mSelectIconId.
            myAllIcon[mSelectIconId].ChangeBattleFlag(true);
            isSetScrollBar = true;
            ShowArmy(mSelectIconId);
            for (int i = 0, count = m_armyIconList.Count; i < count; i++)
            {
                m_armyIconList[i].SelectMyself(mSelectIconId);
            }
        }
        else
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1147));
        }
    }

    public void RemoveLineUpArmy(ArmyInfo downArmy)
    {
        // Matches the lineup entry by uId; no match does nothing. The break right after RemoveAt
        // keeps the loop from reading past the shortened list.
        for (int i = 0, count = tempArmyEmbattle.Count; i < count; i++)
        {
            if (tempArmyEmbattle[i].uId == downArmy.uId)
            {
                tempArmyEmbattle.RemoveAt(i);
                downArmy.inLine = 0;
                downArmy.siteId = -1;

                armyModel.OrderArmyInfo(ref m_armyIconList, ref myAllIcon);

                isNewOpen = false;
                GetCdSp();
                UpdateButtonState(0);
                myAllIcon[mSelectIconId].ChangeBattleFlag(false);
                isSetScrollBar = true;
                ShowArmy(mSelectIconId);
                for (int j = 0, countSon = m_armyIconList.Count; j < countSon; j++)
                {
                    m_armyIconList[j].SelectMyself(mSelectIconId);
                }
                break;
            }
        }
    }

    /// <summary>
    /// Returns false only for an owned army whose armyStatus is 1. An unowned id returns true.
    /// </summary>
    bool HasEmptyLevelUpSeats(int tId)
    {
        ArmyInfo tInfo = GameManager.instrance.IsContain(tId, GameManager.armyDic);
        if (tInfo != null)
        {
            if (tInfo.armyStatus == 1)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Return codes: 0 means the attribute panel was closed and the view stays, 2 means the player
    /// came from the squad screen, and 1 means neither.
    /// </summary>
    public int GoHall()
    {
        if (armyAttributePanel.gameObject.activeSelf)
        {
            armyAttributePanel.gameObject.SetActive(false);
            SelectIconById(mSelectIconId);
            armyDetailPanel.GetComponent<UIPanel>().alpha = 1.0f;
            if (GameManager.armyPracticeInfo != null)
            {
                mXiaoBingJingYan.SetActive(true);
            }
            return 0;
        }
        else if (fromSquad)
        {
            return 2;
        }
        return 1;
    }

    /// <summary>
    /// 是否展示军队选择面板
    /// </summary>
    /// <param name="isOpen"></param>
    public void ShowMask(bool isOpen)
    {
    }

    /// <summary>
    /// 军队替换
    /// </summary>
    public void ArmyCancelSwitch(bool isOpen, ArmyInfo newArmy, bool is_lineup, ArmyInfo info)
    {
        // Opens the pooled cancel popup on the BlurTip layer, replacing any open popup.
        HideLastTip();
        GameObject tempObj = PoolManager.instrance.GetResource("UI_ArmyCancelPanel", GuideManager.instance.transform, LayerMask.NameToLayer("BlurTip"));
        ArmyCancel tTip = tempObj.GetComponent<ArmyCancel>();
        tTip.SetInfo(newArmy, is_lineup, info);
        SetLastTip(tempObj);
    }

    /// <summary>
    /// The isPractice parameter shadows the field of the same name and only chooses which SetInfo
    /// variant the speed-up popup receives.
    /// </summary>
    public void ArmySpeedUpSwitch(ArmyInfo m_info,bool isPractice = false)
    {
        HideLastTip();

        GameObject tempObj = PoolManager.instrance.GetResource("UI_ArmySpeedPanel", GuideManager.instance.transform, LayerMask.NameToLayer("UI"));
        ArmySpeedUp tTip = tempObj.GetComponent<ArmySpeedUp>();
        if (!isPractice)
        {
            tTip.SetInfo(m_info);
        }
        else
        {
            tTip.SetPracticeInfo(m_info);
        }

       
        SetLastTip(tempObj);
        instance.ShowMask(true);

    }


    public void CloseMask()
    {
        m_mask.SetActive(false);
    }

    #endregion

    #region static
    //获取军队属性字符串
    public static string GetAttributeStr(int tType)
    {//攻击、防御、攻击速度、命中、闪避、生命
        // Ints 1 to 6 map to content ids 6063 to 6068. Any other value returns string.Empty.
        string msg = string.Empty;
        switch (tType)
        {
            case (int)Attribute.Attack:
                msg =XMLManager.GetContentDSTplt(6063);
                break;
            case (int)Attribute.Defense:
                msg = XMLManager.GetContentDSTplt(6064);
                break;
            case (int)Attribute.AttackSpeed:
                msg = XMLManager.GetContentDSTplt(6065);
                break;
            case (int)Attribute.Accuracy:
                msg = XMLManager.GetContentDSTplt(6066);
                break;
            case (int)Attribute.Dodge:
                msg = XMLManager.GetContentDSTplt(6067);
                break;
            case (int)Attribute.HP:
                msg = XMLManager.GetContentDSTplt(6068);
                break;
            default:
                break;
        }
        return msg;
    }
#endregion

    public override void RefreshPage(params object[] args)
    {
        // Only type 0 is handled. args[1] is the myAllIcon key and args[2] the armyDic key, both
        // unboxed as int, so another type or a missing key throws.
        int type = (int)args[0];
        int index, armyId = 0;
        switch (type)
        {
            case 0:

                index = (int)args[1];
                armyId = (int)args[2];
                myAllIcon[index].SetItemInfo(GameManager.armyDic[armyId], default(T_base_army_Template), this);

                break;
            default:
                break;
        }

    }

    public bool IsInMainPanel()
    {
        // Exact comparison with 1. ShowAttTrainView sets the alpha to 0, and GoHall and InitPage
        // set it back to 1.
        return armyDetailPanel.GetComponent<UIPanel>().alpha == 1f;
    }

    private void ShowBreakupUI(GameObject obj)
    {
        // With no owned army selected, the click is ignored unless
        // UITool.CheckGuideIsOpen("openActivateSoldier") returns true.
        if (selectArmyInfo == null && !UITool.CheckGuideIsOpen("openActivateSoldier"))
        {
            return;
        }
        if (selectArmyInfo == null)
        {
            // For an unowned army, m_canActive comes from the last SetNeedMaterial run. An owned
            // army instead asks the server for its next break info.
            if (m_canActive)
            {
                Debugger.Log("召唤小兵", "#00ff00");
                TcpSend.RequestArmyActivate(mSelectIconId);
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(758));
            }
            else
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(833));
            }
        }
        else
        {
            TcpSend.RequestArmyNextBreakInfo(selectArmyInfo.armyId);
        }
    }

    /// <summary>
    /// Hides the main panel by alpha rather than deactivating it, so IsInMainPanel reports false
    /// and GoHall can restore it.
    /// </summary>
    public void ShowAttTrainView(GameObject obj)
    {
        UIManager.instance.OpenPartModel(false);
        this.armyAttributePanel.gameObject.SetActive(true);
        trainAttributView.UpdateTrainAttribute();
        this.armyDetailPanel.GetComponent<UIPanel>().alpha = 0f;
        m_armyDetail.EffectSwitch(false);

        mXiaoBingJingYan.SetActive(false);
    }

    private void DoBreakBtnSwitch(GameObject go)
    {

    }

    /// <summary>
    /// For an owned army, materials count as enough when breakNum is below the maximum and the bag
    /// holds at least the count needed for breakNum + 1. For example, breakNum 2 checks the level 3
    /// break template. For an unowned army, activation needs the openActivateSoldier level and at
    /// least MAX_ARMY_NEED_CARD_NUM cards, and a missing bag entry counts as 0.
    /// </summary>
    private void SetNeedMaterial()
    {
        m_canActive = false;
        bool hasEmptyLevelUpSeats = false;
        int realId = selectArmyInfo == null ? mSelectIconId : selectArmyInfo.armyId;
        ArmyInfo info = GameManager.instrance.IsContain(realId, GameManager.armyDic);
        if (info != null)
        {
            BagItemInfo bagInfo = UIManager.instance.FindNumFromBag(XMLManager.GetArmyTplt(info.armyId).need_item);
            if (info.breakNum < GlobelManager.MAX_ARMY_BREAK_LV && bagInfo != null)
            {
                if (bagInfo.num >= XMLManager.GetBaseArmyBreakDSTplt(info.breakNum + 1).need_item_num)
                {
                    m_materialEnough = true;
                }
                else
                {
                    m_materialEnough = false;
                }
            }
            else
            {
                m_materialEnough = false;
            }
            m_breakupBtn.color = Color.white;
            m_breakPointTips.SetActive(m_materialEnough);
            ComTool.SetLabel(m_breakupLab, 209);
            m_breakLv = info.breakNum + 1;
            if (!hasEmptyLevelUpSeats)
            {
                if (HasEmptyLevelUpSeats(m_curlv))
                {
                    if (GameManager.uInfo.level > info.armyLv)
                    {
                        hasEmptyLevelUpSeats = true;
                    }
                }
            }
        }
        else
        {
            int levelNeed = XMLManager.GetBaseConfigDSTplt("openActivateSoldier").config_value[0];
            ComTool.SetLabel(m_breakupLab, 765);
            if (GameManager.uInfo.level < levelNeed)
            {
                m_canActive = false;
            }
            else
            {
                BagItemInfo bagInfo = UIManager.instance.FindNumFromBag(XMLManager.GetArmyTplt(realId).need_item);
                int haveNum = bagInfo == null ? 0 : bagInfo.num;
                if (haveNum >= GlobelManager.MAX_ARMY_NEED_CARD_NUM)
                {
                    m_canActive = true;
                }
                else
                {
                    m_canActive = false;
                }
            }
            m_breakLv = 1;
            if (m_canActive)
            {
                m_breakupBtn.color = Color.white;
                m_breakPointTips.SetActive(true);
            }
            else
            {
                m_breakupBtn.color = Color.black;
                m_breakPointTips.SetActive(false);
            }
        }

        // The material list must hold at least one item, because element 0 is indexed directly.
        m_armyMaterialItemList[0].SetData(mSelectIconId, m_breakLv);
        // Shows completed breaks over the maximum. With a maximum of 5 and breakNum 5, m_breakLv
        // is 6, the label reads 5/5, and the button and material row are hidden.
        m_breakupTimesLabel.text = "[40da20]" + (m_breakLv - 1) + "[-]/" + GlobelManager.MAX_ARMY_BREAK_LV;
        m_breakupTimesLabel.color = Color.white;
        if (m_breakLv - 1 == GlobelManager.MAX_ARMY_BREAK_LV)
        {
            m_breakupBtn.gameObject.SetActive(false);
            m_maxBreakNumTips.SetActive(true);
            m_armyMaterialItemList[0].gameObject.SetActive(false);
        }
        else
        {
            m_breakupBtn.gameObject.SetActive(true);
            m_maxBreakNumTips.SetActive(false);
            m_armyMaterialItemList[0].gameObject.SetActive(true);
            // Below the maximum, the button is still greyed when the player level is under the
            // next break's required level, even if materials suffice.
            if (XMLManager.GetBaseArmyBreakDSTplt(m_breakLv).need_player_lv > GameManager.uInfo.level)
            {
                m_breakupBtn.color = Color.black;
                m_breakPointTips.SetActive(false);
            }
        }

    }

    private void UpdateButtonState(int upUid)
    {
        m_armyItem.UpdateBtnState(upUid);
    }

    private void UpdateLevelState(params object[] args)
    {      
        // While a practice session exists and the overlay is open, only the practice widgets
        // refresh. Otherwise detail, item and level-up views are redrawn.
        if (null != GameManager.armyPracticeInfo && isPractice)
        {
            setPracticeInfo();
        }
        else
        {
            m_armyDetail.Doshow(mSelectIconId);
            m_armyItem.UpdateLevelState();
            levelUpView.UpdateLevelUp();
        }

    }

    private void PracticeSpeedUp(params object[] args)
    {
    }

    public void ShowActiveEffect(params object[] args)
    {
        // args[0] selects the mode. Flag 0 hides the effect mask after 3 seconds. Flag 1 reads the
        // old and new ArmyInfo from args[1] and args[2] and later opens the break popup, whose
        // ShowArmyBreakUp call also hides the mask. Any other flag leaves the mask on.
        int flag = (int)args[0];
        m_effectMask.SetActive(true);           
        UIManager.instance.ShowActiveEffect(1);
        if (flag == 0)
        {
            Invoke("HideEffectMask", 3);
        }
        else if (flag == 1)
        {//激活升级
            m_preInfo = (ArmyInfo)args[1];
            m_upInfo = (ArmyInfo)args[2];
            // On this panel, the replacement entry keeps the old inLine and siteId so lineup state
            // survives the swap in armyDic.
            if (UIManager.instance.uiState == UIState.UI_ArmyDetailPanel)
            {
                int tempInLine = GameManager.armyDic[m_preInfo.uId].inLine;
                int tSiteId = GameManager.armyDic[m_preInfo.uId].siteId;
                GameManager.armyDic[m_preInfo.uId] = m_upInfo;
                GameManager.armyDic[m_preInfo.uId].inLine = tempInLine;
                GameManager.armyDic[m_preInfo.uId].siteId = tSiteId;
            }
            else
            {
                GameManager.armyDic[m_preInfo.uId] = m_upInfo;
            }
            Invoke("ShowArmyBreakUp", 3);
        }
    }

    private void HideEffectMask()
    {
        m_effectMask.SetActive(false);
    }

    private void ShowSoulMarkUI(GameObject obj)
    {
        // Reads the open level again on each click. A player under it gets message 1642; otherwise
        // the selected army id is handed to UIManager before switching state.
        int tempOpenLv = XMLManager.GetBaseConfigDSTplt("SoulMarkOpenLv").config_value[0];
        if (GameManager.uInfo.level < tempOpenLv)
        {
            UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1642), tempOpenLv));
        }
        else
        {
            UIManager.instance.soulSelectArmyId = mSelectIconId;
            UIManager.instance.isHeroSoulMark = false;
            UIManager.instance.SetState(UIState.UI_HeroSoulMark, false);
            Debug.Log("灵魂刻印");
        }
    }

    private void OnCloseMask(GameObject obj)
    {
        // Reverses ShowArmyIcon: recycles the overlay icons and re-enables the model's colliders.
        // It shows the exp effect only when a practice exists and no soul stone panel is open.
        this.isPractice = false;
        this.m_practiceMask.SetActive(false);
        this.m_practiceBg.SetActive(false);
        if(GameManager.armyPracticeInfo != null && null == UIManager.SoulStonePanel)
        {
            this.mXiaoBingJingYan.SetActive(true);
        }else
        {
            this.mXiaoBingJingYan.SetActive(false); 
        }

        for (int i =0 ;i < m_practiceArmyIconList.Count; i++)
        {
            PoolManager.instrance.RecycleResource(m_practiceArmyIconList[i].gameObject);
        }

        this.m_practiceArmyIconList.Clear();

        if (null != UIManager.instance.m_modelObj)
        {
            BoxCollider[] modelColliders = UIManager.instance.m_modelObj.GetComponents<BoxCollider>();
            for (int i = 0; i < modelColliders.Length; i++)
            {
                modelColliders[i].enabled = true;
            }
        }

    }

    private void ShowArmyIcon(GameObject obj)
    {
        // Below the VIP threshold, a tip offers a jump to the recharge panel. The level gate from
        // openSoldierUpgrade is checked next.
        if (GameManager.uInfo.vipLv < m_vipPracticeisClient[0])
        {
            //跳转充值进入界面          
            UIManager.instance.ShowButtonTips(string.Format(XMLManager.GetContentDSTplt(1200), m_vipPracticeisClient[0]), () =>
                {
                    UIManager.instance.SetState(UIState.UI_RechargePanel, false);
                    if( UIManager.instance.m_lastPanel.GetComponent<RechargeView>()){
                        UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                    }
                }, string.Empty);
            return;
        }

        int t = XMLManager.GetBaseConfigDSTplt("openSoldierUpgrade").config_value[0];

        if (GameManager.uInfo.level < t)
        {
            UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1140), t));
            return;
        }

        isPractice = true;
        this.m_practiceMask.SetActive(true);
        this.m_practiceBg.SetActive(true);
        // The displayed model's box colliders are switched off while the overlay is open.
        // OnCloseMask turns them back on.
        if (null != UIManager.instance.m_modelObj)
        {
            BoxCollider[] modelColliders = UIManager.instance.m_modelObj.GetComponents<BoxCollider>();
            for (int i = 0; i < modelColliders.Length; i++)
            {
                modelColliders[i].enabled = false;
            }
        }

        mXiaoBingJingYan.SetActive(false);
        for (int i = 0; i < m_practiceArmyIconList.Count; i++)
        {
            PoolManager.instrance.RecycleResource(m_practiceArmyIconList[i].gameObject);
        }
        this.m_practiceArmyIconList.Clear();

        // Only armies with armyStatus 0 are offered for practice. List.Sort uses ArmyInfo's
        // default comparison and throws InvalidOperationException if none exists.
        List<ArmyInfo> temp = new List<ArmyInfo>();
        foreach (var item in GameManager.armyDic)
        {
            if (item.Value.armyStatus == 0)
            {
                temp.Add(item.Value);
            }
        }

        temp.Sort();
      
        for (int i = 0; i < temp.Count; i++)
        {
            GameObject o = PoolManager.instrance.GetResource("UI_ArmyDetailItem", this.m_practiceTable.transform, LayerMask.NameToLayer("BlurTip"));
            ArmyDetailIconItem item = o.GetComponent<ArmyDetailIconItem>();
            item.SetPracticeItemInfo(temp[i], XMLManager.GetArmyTplt(temp[i].armyId), instance);
            this.m_practiceArmyIconList.Add(item);
        }

        temp = null;
        this.m_practiceTable.repositionNow = true;
    }

    public void setPracticeInfo()
    {
        // Stops the countdown by name before starting it again by name, so repeated calls never
        // leave two countdowns decrementing the same counters.
        StopCoroutine("StartCountTime");
        for (int i = 0; i < m_practiceArmyIconList.Count; i++)
        {
            if (null != m_practiceArmyIconList[i])
            {
                PoolManager.instrance.RecycleResource(m_practiceArmyIconList[i].gameObject);
            }
        }

        T_base_army_Template tempArmyTpl = XMLManager.GetArmyTplt(GameManager.armyPracticeInfo.armyId);
        this.m_practiceArmyIcon.spriteName = tempArmyTpl.head_pic;
        this.m_armyLvLab.text = GameManager.armyPracticeInfo.armyLv.ToString();

        this.m_practiceArmyIcon.gameObject.SetActive(true);
        this.m_armyLvLab.gameObject.SetActive(true);
        this.m_solider.gameObject.SetActive(true);
        this.m_practiceLeftTime.gameObject.SetActive(true);
        this.m_speedBtn.SetActive(true);

        // Closes the practice overlay and recycles its icons once a session is set.
        OnCloseMask(null);

        StartCoroutine("StartCountTime");
    }

    private void OnSpeedPractice(GameObject obj)
    {
        // Without enough diamonds, a message and a two-button tip with a recharge jump are shown.
        // The tip reuses UIManager.showTip when it already exists.
        int needdiamond = XMLManager.GetBaseConfigDSTplt("armyPracticeQuicken").config_value[0];
        if (GameManager.uInfo.diamond < needdiamond)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(6060));
            if (null == UIManager.showTip)
            {
                UIManager.showTip = PoolManager.instrance.GetResource("UI_TipTwoBtn", this.transform.parent, LayerMask.NameToLayer("UI"));
            }

            string msg = XMLManager.GetContentDSTplt(1163);
            UIManager.showTip.GetComponent<TwoButtonTip>().SetShowData(msg, () => 
            { 
                UIManager.instance.SetState(UIState.UI_RechargePanel, false);
                if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                {
                    UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                }
            }, XMLManager.GetContentDSTplt(6061));
            return;
        }

        this.ArmySpeedUpSwitch(GameManager.armyPracticeInfo, true);
    }

    /// <summary>
    /// Ticks once per second while practiceTime is positive. For example, a need time of 60 and
    /// armyLvTime 45 show "15/60 S" with the slider at 0.25. When armyLvTime drops below 0, the
    /// level advances if a next template exists, and the server is asked for fresh practice info
    /// either way.
    /// </summary>
    private System.Collections.IEnumerator StartCountTime()
    {
        while (GameManager.armyPracticeInfo.practiceTime > 0)
        {   
            float needTime =  XMLManager.GetBaseHeroexpDSTplt(GameManager.armyPracticeInfo.armyLv).army_need_time;
            float tTime =  needTime - GameManager.armyPracticeInfo.armyLvTime;
            m_dexpNum.text = (int)tTime + "/" + needTime + " S";
            m_solider.value = tTime / needTime;
            m_practiceLeftTime.text = MyTool.TimeFormat(GameManager.armyPracticeInfo.practiceTime, 3);
            yield return new WaitForSeconds(1);
            GameManager.armyPracticeInfo.armyLvTime--;
            if (GameManager.armyPracticeInfo.armyLvTime < 0)
            {
                // Stops when the next army level would reach the player's level. For example, army
                // level 29 with player level 30 ends the loop.
                if (GameManager.armyPracticeInfo.armyLv + 1 >= GameManager.uInfo.level) // 不能比玩家还高级
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(871));
                    break;
                }

                if (XMLManager.baseHeroexpDS.HasTemplate(GameManager.armyPracticeInfo.armyLv + 1))
                {
                    GameManager.armyPracticeInfo.armyLv++;
                    GameManager.armyPracticeInfo.armyLvTime = XMLManager.GetBaseHeroexpDSTplt(GameManager.armyPracticeInfo.armyLv).army_need_time;
                    m_armyLvLab.text = GameManager.armyPracticeInfo.armyLv.ToString();
                }

                TcpSend.RequestArmyPracticeInfo();
            }
            GameManager.armyPracticeInfo.practiceTime--;
        }
        // 通知服务器已结束
        GameManager.armyPracticeInfo = null;
        TcpSend.RequestArmyPracticeInfo();

        this.m_practiceArmyIcon.gameObject.SetActive(false);
        this.m_armyLvLab.gameObject.SetActive(false);
        this.m_solider.gameObject.SetActive(false);
        this.m_practiceLeftTime.gameObject.SetActive(false);
        this.m_speedBtn.SetActive(false);

        mXiaoBingJingYan.SetActive(false);

    }
}
