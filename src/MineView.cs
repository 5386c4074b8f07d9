/*
 * Runs the mine screen. It shows a scrolling row of mine slots filled from server data kept on
 * UIManager, along with panels for the player's own mines, for other players' mines and for
 * unoccupied NPC mines, and it sends capture, loot and extend-time requests through TcpSend. Awake
 * caches UI references and binds clicks, and OnEnable/OnDisable attach and detach the
 * NotifyManager handlers. InitPage rebuilds the whole view from UIManager and the config tables
 * and restarts a one-second countdown coroutine. That coroutine ticks the locally held protection,
 * capture and penalty times, and it asks the server for fresh mine data every 120 ticks. A
 * separate search feature animates the view toward a random slot in Update, then sends a search
 * request whose outcome comes back through ShowResult.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// The countdown fields are shared by InitPage, the click handlers and the StartCountTime
/// coroutine. InitPage seeds them from server data, the coroutine decrements them once per second,
/// and the handlers read them to decide what to show or allow.
/// </summary>
public class MineView : View
{
    //每120秒向服务器请求一次产量
    private const int m_refreshOutputTime = 120;

    //矿场面板
    private GameObject m_minePanel;

    //受罚按钮
    private GameObject m_punishBtn;

    //规则面板
    private GameObject m_rulePanel;

    //对手矿场面板
    private GameObject m_playerMinePanel;

    //对手矿场图片
    private UISprite m_playerMineIcon;

    //对手矿场金币
    private UILabel m_playerMineGoldLab;

    //对手矿场钻石
    private UILabel m_playerMineDiamondLab;

    //对手头像
    private UISprite m_playerIcon;

    //对手名字
    private UILabel m_playerMineName;
    //对手占领时间
    private UILabel m_playerColTime;
    //对手保护时间
    private UILabel m_playerProTime;
    //对手帮会名字
    private UILabel gangName;

    //掠夺按钮
    private UISprite m_lootButton;

    //自己普通矿场占领、保护时间
    private UILabel m_myNormalMineCollectTime;

    //检索区域名字
    private UILabel m_levelArea;

    //增加占领时间按钮
    private UISprite m_addTimeBtn;

    //自己矿场信息面板
    private GameObject m_myMineMsg;

    //自己矿场图标
    private UISprite m_ownMineIcon;

    //自己矿场金币产量
    private UILabel m_goldOutput;

    //自己矿场钻石产量
    private UILabel m_diamondOutput;

    //自己矿场保护时间
    private UILabel m_protectTime;

    //自己矿场占领时间
    private UILabel m_holdTime;

    //自己矿场帮会名字
    private UILabel m_gangName;

    //受罚信息
    private GameObject m_punishPanel;

    //被掠夺惩罚等级
    private UILabel m_punishLvLab;

    //惩罚时间说明
    private UILabel m_punishTimeDesp;

    //惩罚时间说明
    private UILabel m_punishDespLab;

    //惩罚剩余时间
    private UILabel m_punishSurplusTimeLab;

    //保护剩余时间
    private int m_proCountTime;

    //占领剩余时间
    private int m_holdCountTime;

    //增加采矿时间需要的钻石
    private int m_addTimeNeedDiamond;

    //当前点击的矿场类型
    private MineCollectType m_clickState;

    //矿场倒计时
    private int m_myProCountTime;

    //选中的矿点
    private GoldMineItem m_selectItem = null;

    //掠夺的矿场信息
    private GameObject m_collectMinePanel;

    //掠夺的矿场图片
    private UISprite m_mineIcon;

    //掠夺的金币
    private UILabel m_goldLab;

    //掠夺的钻石
    private UILabel m_diamondLab;

    //掠夺矿场剩余占领时间
    private UILabel m_collectTimeLab;

    //掠夺矿场剩余保护时间
    private UILabel m_protectTimeLab;

    //掠夺矿场金币生产
    private UILabel m_collectGoldOutput;

    //掠夺矿场钻石生产
    private UILabel m_collectDiamondOutput;

    //掠夺按钮
    private UISprite m_collectButton;

    //增加矿场占领时间面板
    private GameObject m_addCollectTimePanel;

    //增加矿场占领时间标题
    private UILabel m_titleLab;

    //增加的可产出金币
    private UILabel m_goldAddLab;

    //增加的可产出钻石
    private UILabel m_diamondAddLab;

    //确定增加矿场占领时间按钮
    private UISprite m_sureAddTimeBtn;

    //增加矿场时间需要的钻石数目
    private UILabel m_addTimeNeedDiaLab;

    //惩罚等级
    private int m_punishLv;

    //受罚剩余时间
    private int m_punishTime = 0;

    /// <summary>
    /// Slot components in the order of MineTable's children. InitPage pairs index i with
    /// UIManager.instance.m_goldMineInfoList[i], and DoSearch indexes this list with a random value
    /// from 0 to 18.
    /// </summary>
    List<GoldMineItem> m_oreList = new List<GoldMineItem>();

    //切换到选中个人矿场的时候会执行一次取值
    private bool m_ifResetPosition = true;

    /// <summary>
    /// Slot index targeted by the search animation. -1 means no search is running and keeps the
    /// scroll and move logic in Update idle; ShowResultInit puts it back to -1.
    /// </summary>
    private int m_serachIndex = -1;

    private float m_minePanelX;

    /// <summary>
    /// Start and end of the diamond output window, built in InitPage as second offsets from
    /// GameManager.startTime. If m_mineActiveTime was empty, both stay DateTime.MinValue, so the
    /// test nowTime &gt;= m_overTime is always true and diamond outputs stay hidden.
    /// </summary>
    private DateTime m_openTime;
    private DateTime m_overTime;

    /// <summary>
    /// Shown only when the clicked mine's beforeWrestId equals the player's id.
    /// </summary>
    private Transform m_playerEnemy;

    //矿点产出千分比
    private float m_income_permillage;

    /// <summary>
    /// Level that gates search and the goblin battle in DoSearch; Awake overwrites the 34 with the
    /// GoblinOpenLv config value.
    /// </summary>
    private int m_goblinOpenLv = 34;

    /// <summary>
    /// Search button whose sprite is "ming_search_" plus the goblin type, so every type value needs
    /// a matching sprite.
    /// </summary>
    private UISprite m_SearchBoss;
    private UILabel m_SearchTip;
    /// <summary>
    /// Icon that flies from its rest position to the chosen slot during the search animation; it is
    /// hidden whenever no search is shown.
    /// </summary>
    private GameObject m_SearchIcon;
    /// <summary>
    /// Blocks input while the search animation runs; only ShowResultInit and OnEnable hide it
    /// again.
    /// </summary>
    private GameObject m_mask;
    private UIScrollView m_mingScroll;
    /// <summary>
    /// Set once the search icon has reached its slot. From then on Update circles the icon and
    /// schedules no further SearchBoss call.
    /// </summary>
    private bool m_wait = false;
    /// <summary>
    /// Angle in radians for the circling motion; it grows by 4 per second and is never reset.
    /// </summary>
    private float radio = 0;
    private MineSearchAward m_SearchAwardPanel;
    private Vector3 tempPos;
    /// <summary>
    /// Icon transform of the slot chosen by DoSearch; Update moves the search icon toward this
    /// position.
    /// </summary>
    private Transform m_parent;
    private DailyDoubleTip doubleTip;

    /// <summary>
    /// Index, in baseMineInfo enumeration order, of the level band matching the player. Each output
    /// template's monster_list is indexed with it to pick the NPC guarding a mine.
    /// </summary>
    private int mineArea;
    //character_id
    public List<string> monster_list = null;

    //钻石转化金币系数
    private int mineralIncome;

    /// <summary>
    /// Progress bar on the collect panel, filled as totalOutput divided by the maximum computed
    /// from the output template.
    /// </summary>
    private UISlider m_expBar;//挖矿进度
    private UILabel m_expNum;//挖矿进度

    /// <summary>
    /// Container of that progress bar. openPVEMine shows it and clicking an occupied mine hides it.
    /// </summary>
    private GameObject addObj;
    /// <summary>
    /// Seconds left on the player's normal mine, seeded in InitPage and decremented by
    /// StartCountTime; it becomes -1 after reaching zero so the hiding step runs only once.
    /// </summary>
    private int myMineLeftTime;

    /// <summary>
    /// Progress display on the MyMineItem slot, filled by InitPage from m_playerNormalMineInfo.
    /// </summary>
    private GameObject myAddObj;
    private UISlider my_expBar;//挖矿进度
    private UILabel my_expNum;//挖矿进度
    private UISprite myProtectpic;

    /// <summary>
    /// Filled once in Awake from text 2026 and the first two values of GameManager.MineNpcRestTime.
    /// </summary>
    private UILabel m_mineTip;

    void Awake()
    {
        // Each lookup relies on this exact child path under the view; if a child is missing,
        // FindChild returns null and the chained .gameObject or GetComponent call throws.
        m_minePanel = transform.FindChild("Panel/MinePanel").gameObject;
        m_punishBtn = transform.FindChild("Panel/PunishBtn").gameObject;
        m_rulePanel = transform.FindChild("Panel/RulePanel").gameObject;

        m_playerMinePanel = transform.FindChild("Panel/PlayerMine").gameObject;
        m_playerMineIcon = m_playerMinePanel.transform.FindChild("Panel/Icon").GetComponent<UISprite>();
        m_playerMineGoldLab = m_playerMinePanel.transform.FindChild("Gold").GetComponent<UILabel>();
        m_playerMineDiamondLab = m_playerMinePanel.transform.FindChild("Diamond").GetComponent<UILabel>();

        m_myMineMsg = transform.FindChild("Panel/MyMineMsg").gameObject;
        m_ownMineIcon = m_myMineMsg.transform.FindChild("Panel/Icon").GetComponent<UISprite>();
        m_goldOutput = m_myMineMsg.transform.FindChild("GoldOutput").GetComponent<UILabel>();
        m_diamondOutput = m_myMineMsg.transform.FindChild("DiamondOutput").GetComponent<UILabel>();
        m_protectTime = m_myMineMsg.transform.FindChild("ProtectedTime").GetComponent<UILabel>();
        m_holdTime = m_myMineMsg.transform.FindChild("HoldTime").GetComponent<UILabel>();
        m_gangName = m_myMineMsg.transform.FindChild("Desp").GetComponent<UILabel>();

        m_punishPanel = transform.FindChild("Panel/PunishMsg").gameObject;
        m_punishLvLab = m_punishPanel.transform.FindChild("PunishLv").GetComponent<UILabel>();
        m_punishDespLab = m_punishPanel.transform.FindChild("PunishTime").GetComponent<UILabel>();
        m_punishTimeDesp = m_punishDespLab.transform.FindChild("Label").GetComponent<UILabel>();
        m_punishSurplusTimeLab = m_punishPanel.transform.FindChild("PunishSurplusTime").GetComponent<UILabel>();

        m_playerIcon = m_playerMinePanel.transform.FindChild("PlayerIcon").GetComponent<UISprite>();
        m_playerMineName = m_playerMinePanel.transform.FindChild("Name").GetComponent<UILabel>();
        m_playerProTime = m_playerMinePanel.transform.FindChild("ProTime").GetComponent<UILabel>();
        m_playerColTime = m_playerMinePanel.transform.FindChild("CollectTime").GetComponent<UILabel>();
        m_playerEnemy = m_playerIcon.transform.FindChild("enemy");
        gangName = m_playerIcon.transform.FindChild("gangName").GetComponent<UILabel>();

        m_myNormalMineCollectTime = m_minePanel.transform.FindChild("MyMineItem/Time").GetComponent<UILabel>();
        myAddObj = m_minePanel.transform.FindChild("MyMineItem/add").gameObject;
        my_expBar = myAddObj.transform.FindChild("exp").GetComponent<UISlider>();
        my_expNum = my_expBar.transform.FindChild("expNum").GetComponent<UILabel>();
        myProtectpic = m_minePanel.transform.FindChild("MyMineItem/Protect").GetComponent<UISprite>();


        m_levelArea = transform.FindChild("Panel/Level").GetComponent<UILabel>();
        m_lootButton = m_playerMinePanel.transform.FindChild("Button").GetComponent<UISprite>();

        m_addTimeBtn = m_myMineMsg.transform.FindChild("AddTimeBtn").GetComponent<UISprite>();

        m_collectMinePanel = transform.FindChild("Panel/CollectMine").gameObject;
        m_mineIcon = m_collectMinePanel.transform.FindChild("Panel/Icon").GetComponent<UISprite>();
        m_collectTimeLab = m_collectMinePanel.transform.FindChild("CollectTime").GetComponent<UILabel>();
        m_protectTimeLab = m_collectMinePanel.transform.FindChild("ProTime").GetComponent<UILabel>();
        m_collectGoldOutput = m_collectMinePanel.transform.FindChild("GoldOutput").GetComponent<UILabel>();
        m_collectDiamondOutput = m_collectMinePanel.transform.FindChild("DiamondOutput").GetComponent<UILabel>();
        m_collectButton = m_collectMinePanel.transform.FindChild("Button").GetComponent<UISprite>();
        m_mineTip = m_collectMinePanel.transform.FindChild("MineTip").GetComponent<UILabel>();
    
        // The diamond output on the collect panel is hidden here and no code in this class turns
        // it back on.
        m_collectDiamondOutput.gameObject.SetActive(false);

        m_addCollectTimePanel = transform.FindChild("Panel/AddTimePanel").gameObject;
        m_titleLab = m_addCollectTimePanel.transform.FindChild("Title").GetComponent<UILabel>();
        m_goldAddLab = m_addCollectTimePanel.transform.FindChild("Gold").GetComponent<UILabel>();
        m_diamondAddLab = m_addCollectTimePanel.transform.FindChild("Diamond").GetComponent<UILabel>();
        m_sureAddTimeBtn = m_addCollectTimePanel.transform.FindChild("AddTimeBtn").GetComponent<UISprite>();
        m_addTimeNeedDiaLab = m_sureAddTimeBtn.transform.FindChild("Diamond").GetComponent<UILabel>();

        // After each CenterOn finishes, HideCenterView disables the centering component so the row
        // can be dragged freely again.
        m_minePanel.GetComponent<UICenterOnChild>().onCenter = HideCenterView;

        m_SearchBoss = transform.FindChild("Panel/SearchBtn").GetComponent<UISprite>();
        m_SearchTip = transform.FindChild("Panel/Tip").GetComponent<UILabel>();
        m_SearchIcon = transform.FindChild("Panel/Search").gameObject;
        m_mask = transform.FindChild("Panel/mask").gameObject;
        m_mingScroll = m_minePanel.GetComponent<UIScrollView>();
        m_SearchAwardPanel = transform.FindChild("Panel/SearchAward").GetComponent<MineSearchAward>();
        doubleTip = transform.FindChild("Panel/UI_DailyDoubleTip").GetComponent<DailyDoubleTip>();

        addObj = m_collectMinePanel.transform.FindChild("add").gameObject;
        m_expBar = addObj.transform.FindChild("exp").GetComponent<UISlider>();
        m_expNum = m_expBar.transform.FindChild("expNum").GetComponent<UILabel>();


        // The penalty panel stays visible only while the button is held: onPress(true) shows it if
        // there is a penalty level, and release or dragging off hides it.
        UIEventListener.Get(m_punishBtn).onPress = DoShowPunishMsg;
        UIEventListener.Get(m_punishBtn).onDragOut = DoClosePunishMsg;
        UIEventListener.Get(transform.FindChild("Panel/RuleBtn").gameObject).onClick = DoShowRuleMsg;
        UIEventListener.Get(m_rulePanel.transform.FindChild("CloseBtn").gameObject).onClick = DoCloseRuleMsg;
        UIEventListener.Get(m_minePanel.transform.FindChild("Bg1").gameObject).onClick = HideCollectPanel;
        UIEventListener.Get(m_minePanel.transform.FindChild("Bg1/Bg2").gameObject).onClick = HideCollectPanel;//透过BG捕获消息延伸触发事件
        UIEventListener.Get(m_minePanel.transform.FindChild("MyMineItem/Icon").gameObject).onClick = ShowMyMine;
        UIEventListener.Get(m_collectButton.gameObject).onClick = DoCollectMine;
        UIEventListener.Get(m_lootButton.gameObject).onClick = DoCollectMine;
        UIEventListener.Get(m_addTimeBtn.gameObject).onClick = ShowAddTimePanel;
        UIEventListener.Get(m_SearchBoss.gameObject).onClick = DoSearch;
        UIEventListener.Get(m_myMineMsg.transform.FindChild("CloseBtn").gameObject).onClick = DoCloseMyMineMsg;
        UIEventListener.Get(m_collectMinePanel.transform.FindChild("CloseBtn").gameObject).onClick = DoCloseCollectPanel;
        UIEventListener.Get(m_playerMinePanel.transform.FindChild("CloseBtn").gameObject).onClick = DoClosePlayMinePanel;
        UIEventListener.Get(m_addCollectTimePanel.transform.FindChild("CloseBtn").gameObject).onClick = DoCloseAddTimePanel;
        UIEventListener.Get(m_sureAddTimeBtn.gameObject).onClick = DoAddOverplusCaptureTime;
        UIEventListener.Get(m_addCollectTimePanel.transform.FindChild("VIPBtn").gameObject).onClick = DoShowVIP;
        UIEventListener.Get(m_playerIcon.gameObject).onClick = DoShowPlayerInfo;

        Transform mineTable = m_minePanel.transform.FindChild("MineTable");

        // Each child of MineTable becomes one slot, and clicks on its Icon child go to
        // DoClickMine. DoClickMine finds the slot again through the icon's parent.
        foreach (Transform trans in mineTable)
        {
            m_oreList.Add(trans.GetComponent<GoldMineItem>());

            GameObject icon = trans.FindChild("Icon").gameObject;
            UIEventListener.Get(icon).onClick = DoClickMine;
        }

        // The first addCaptureTime value is the diamond cost of an extension; the second is read
        // in ShowAddTimePanel as the extra time.
        m_addTimeNeedDiamond = XMLManager.GetBaseConfigDSTplt("addCaptureTime").config_value[0];

        m_addTimeNeedDiaLab.text = m_addTimeNeedDiamond.ToString();

        List<int> timerList = MyTool.GetXmlChild(GameManager.MineNpcRestTime);
        ComTool.SetReplaceLabel(m_mineTip, 2026,timerList[0],timerList[1]);

        // Overwrites the default level gate with the configured value.
        m_goblinOpenLv = XMLManager.GetBaseConfigDSTplt("GoblinOpenLv").config_value[0];
    }

    void OnEnable()
    {
        m_mask.SetActive(false);
        // Punishment data, opponent time updates, being looted and search countdown ticks all
        // reach this view through these named events while it is enabled.
        NotifyManager.AddEventHandle(FunctionAction.Action_MineSetPunishData.ToString(), SetPunishData);
        NotifyManager.AddEventHandle(FunctionAction.Action_MineUpdatePlayerTime.ToString(), ChagePlayerTime);
        NotifyManager.AddEventHandle(FunctionAction.Action_MineBeLoopedEvent.ToString(), DoBeLoopedEvent);
        NotifyManager.AddEventHandle(FunctionAction.Action_MineCountDown.ToString(), UpdateTime);
    }

    void OnDisable()
    {
        // Hides the capture panels and sets m_ifResetPosition so the next InitPage scrolls the row
        // to the player's mine again.
        HideCollectPanel(null);
        m_ifResetPosition = true;
        NotifyManager.RemoveEventHandle(FunctionAction.Action_MineSetPunishData.ToString(), SetPunishData);
        NotifyManager.RemoveEventHandle(FunctionAction.Action_MineUpdatePlayerTime.ToString(), ChagePlayerTime);
        NotifyManager.RemoveEventHandle(FunctionAction.Action_MineBeLoopedEvent.ToString(), DoBeLoopedEvent);
        NotifyManager.RemoveEventHandle(FunctionAction.Action_MineCountDown.ToString(), UpdateTime);
    }
    void Update()
    {
        // A search animation runs in two phases: first the scroll bar eases to the third of the
        // row holding the slot, then the icon eases onto the slot.
        if (m_serachIndex != -1)
        {
            float value = 0;
            // Maps the slot index to a scroll position, for example index 5 gives 0, index 10
            // gives 0.5 and index 16 gives 1.
            if (m_serachIndex > 7 && m_serachIndex < 14)
            {
                value = 0.5f;
            }
            else if (m_serachIndex >= 14)
            {
                value = 1;
            }

            // Lerp toward the target with factor deltaTime*2 never lands exactly, so the 0.003
            // threshold ends the easing and the else branch snaps the bar to the value.
            if (Mathf.Abs(m_mingScroll.horizontalScrollBar.value - value) > 0.003f)
            {
                m_mingScroll.horizontalScrollBar.value = Mathf.Lerp(m_mingScroll.horizontalScrollBar.value, value, Time.deltaTime * 2);
            }
            else
            {
                m_SearchIcon.SetActive(true);
                m_mingScroll.horizontalScrollBar.value = value;
                if (!m_wait)
                {
                    // Same easing for the icon, with a 0.01 world-space threshold followed by a
                    // snap.
                    if (Vector3.Distance(m_SearchIcon.transform.position, m_parent.position) > 0.01f)
                    {

                        m_SearchIcon.transform.position = Vector3.Lerp(m_SearchIcon.transform.position, m_parent.position, Time.deltaTime * 3);

                    }
                    else
                    {
                        m_SearchIcon.transform.position = m_parent.position;
                        m_wait = true;
                        // The request is sent 2.5 seconds after the icon lands; setting m_wait
                        // first keeps this branch from scheduling a second call on later frames.
                        Invoke("SearchBoss", 2.5f);
                        GameManager.instrance.PlaySound("Soudijing");


                    }
                }
            }
        }
        // While waiting for the result, the icon circles the slot on a 0.05 radius, one radian per
        // quarter second.
        if (m_wait)
        {
            m_SearchIcon.transform.position = m_parent.position + new Vector3(Mathf.Sin(radio) * 0.05f, Mathf.Cos(radio) * 0.05f, 0);
            radio += Time.deltaTime * 4;
        }
    }

    /// <summary>
    /// Sends the goblin search request and zeroes UIManager's search wait time; ShowResult later
    /// receives the outcome.
    /// </summary>
    void SearchBoss()
    {
        TcpSend.ReqGoblinSearch();
        UIManager.instance.mineSearchWaitTime = 0;
    }

    /// <summary>
    /// Returns the search icon to its rest position and shows the tip for every goblin type except
    /// 2.
    /// </summary>
    public void ShowSearchBtn()
    {
        m_SearchIcon.transform.localPosition = new Vector3(-907, -489, 0);
        m_SearchBoss.spriteName = "ming_search_" + UIManager.instance.m_goblinInfo.type;
        if (UIManager.instance.m_goblinInfo.type != 2)
        {
            m_SearchTip.gameObject.SetActive(true);
        }


    }

    /// <summary>
    /// Handles the search outcome after resetting the animation state. Any type other than 3
    /// switches the button to type 2. Type 1 plays a coin effect and shows the rewards, other non-3
    /// types show text 693, and type 3 shows text 694.
    /// </summary>
    public void ShowResult(int type, List<ArenRewardItem> item)
    {
        ShowResultInit();

        if (type != 3)
        {
            m_SearchTip.gameObject.SetActive(false);
            UIManager.instance.m_goblinInfo.type = 2;
            m_SearchBoss.spriteName = "ming_search_" + UIManager.instance.m_goblinInfo.type;
            if (type == 1)//直接加
            {
                PoolManager.instrance.GetResource("Fx_Ui_QuanPinJinBi", m_minePanel.transform.parent, LayerMask.NameToLayer("Guide"));
                GameManager.instrance.GetShowRewardUI(GuideManager.instance.transform, item, null, XMLManager.GetContentDSTplt(695), "");
            }
            else//发奖
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(693));
            }

        }
        else
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(694));
        }
    }

    /// <summary>
    /// Ends the search animation by hiding mask and icon, clearing the slot index and m_wait, and
    /// moving the icon back to its rest position.
    /// </summary>
    public void ShowResultInit()
    {
        m_mask.SetActive(false);
        m_serachIndex = -1;
        m_wait = false;
        m_SearchIcon.SetActive(false);
        m_SearchIcon.transform.localPosition = new Vector3(-907, -489, 0);
    }

    /// <summary>
    /// The action depends on the goblin type: 1 starts a search animation, 2 opens the battle cloud
    /// panel, 3 opens the mine shop, and any other type opens the search award panel. Types 1 and 2
    /// are refused below m_goblinOpenLv.
    /// </summary>
    void DoSearch(GameObject go)
    {
        if (UIManager.instance.m_goblinInfo.type == 1)
        {
            if (GameManager.uInfo.level < m_goblinOpenLv)
            {
                UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(5349), m_goblinOpenLv));
                return;
            }
            // Random.Range on ints excludes the upper bound, so the index is between 0 and 18;
            // m_parent is set from it in the same call, before Update reads either.
            m_serachIndex = UnityEngine.Random.Range(0, 19);
            m_mask.SetActive(true);
            Debug.Log(m_serachIndex);
            m_parent = m_oreList[m_serachIndex].m_icon.transform;
        }
        else if (UIManager.instance.m_goblinInfo.type == 2)
        {
            if (GameManager.uInfo.level < m_goblinOpenLv)
            {
                UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(5350), m_goblinOpenLv));
                return;
            }
            Debug.Log("进入战斗");
            // Hides the penalty button before the battle panel opens over this view.
            if (m_punishBtn.activeSelf)
            {
                m_punishBtn.SetActive(false);
            }
            PoolManager.instrance.GetResource("CloudPanel", UIManager.instance.uiParent, -1);

        }
        else if (UIManager.instance.m_goblinInfo.type == 3)
        {
            Debug.Log("进入商店");
            UIManager.instance.SetState(UIState.UI_MineShopPanel, false);

        }
        else
        {
            m_SearchAwardPanel.gameObject.SetActive(true);
            m_SearchAwardPanel.SetInfo();

        }

 
    }

    /// <summary>
    /// Closes the award panel and returns the message tip object to the pool if one is still held.
    /// </summary>
    public void CloseSearchAward()
    {
        m_SearchAwardPanel.DoClose(null);
        if (null != UIManager.msgTipsObj)
        {
            PoolManager.instrance.RecycleResource(UIManager.msgTipsObj);
            UIManager.msgTipsObj = null;
        }
    }

    /// <summary>
    /// Rebuilds the whole screen from UIManager data and config. The countdown coroutine is stopped
    /// first and restarted at the end, so repeated calls do not stack timers.
    /// </summary>
    public override void InitPage()
    {
        CheckSearchState();
        m_punishPanel.SetActive(false);

        // StopCoroutine with a string only stops coroutines started with the same string, which is
        // why StartCountTime is started by name further down.
        StopCoroutine("StartCountTime");

        // The first two values of m_mineActiveTime are second offsets for the diamond window; when
        // the string is empty, the previous window is kept.
        if (!string.IsNullOrEmpty(GameManager.instrance.m_mineActiveTime))
        {
            List<int> timeList = MyTool.GetXmlChild(GameManager.instrance.m_mineActiveTime);

            m_openTime = GameManager.startTime.AddSeconds(timeList[0]);
            m_overTime = GameManager.startTime.AddSeconds(timeList[1]);
        }

        int maxVipAddMineTime = 0;
        if (GameManager.uInfo.vipLv > 0)
        {
            T_base_vip_Template vipTmp = XMLManager.GetBaseVipDSTplt(GameManager.uInfo.vipLv);
            int rightLen = vipTmp.vip_right_value.Count;
            for (int i = 0; i < rightLen; i++)
            {
                if (vipTmp.vip_right_type[i] == 5)
                {
                    break;
                }
            }
        }
        if (m_addCollectTimePanel.activeSelf)
        {
            ShowAddTimePanel(null);
        }

        // These fields describe the player's special mine; with no such mine (null), its panel
        // values are left as they were.
        if (UIManager.instance.m_playerMineMess != null)
        {
            // The add-time button is offered only until an extension has been bought (addTime <=
            // 0); after that the confirm button is tinted black.
            m_addTimeBtn.gameObject.SetActive(UIManager.instance.m_playerMineMess.addTime <= 0);
            m_sureAddTimeBtn.color = UIManager.instance.m_playerMineMess.addTime > 0 ? Color.black : Color.white;

            m_proCountTime = UIManager.instance.m_playerMineMess.overplusGuardTime;

            m_holdCountTime = UIManager.instance.m_playerMineMess.overplusCaptureTime;
            // When there is no protection time left, the label is hidden rather than showing zero.
            if (m_proCountTime <= 0)
            {
                m_protectTime.gameObject.SetActive(false);
            }
            else
            {
                m_protectTime.gameObject.SetActive(true);
                ComTool.SetReplaceLabel(m_protectTime, 902, MyTool.TimeFormat(m_proCountTime, 3));
            }

            // Negative capture time is shown as zero.
            ComTool.SetReplaceLabel(m_holdTime, 903, MyTool.TimeFormat(m_holdCountTime < 0 ? 0 : m_holdCountTime, 3));


            // An empty gang name falls back to text 1721.
            if (UIManager.instance.m_playerMineMess.gangName != string.Empty)
            {
                m_gangName.text = UIManager.instance.m_playerMineMess.gangName;
            }
            else
            {
                ComTool.SetLabel(m_gangName, 1721);
            }
        }
        // Every output calculation below divides by this value, so it is reloaded on each
        // InitPage.
        mineralIncome = XMLManager.GetBaseConfigDSTplt("mineralIncome").config_value[0];

        //发现满足玩家的等级段的区域

        bool alreadyAlert = false;
        int tempmaxlv = 0;
        int tempmaxlv2 = 0;
        mineArea = 0;
        // Looks for the level band containing the player's level. mineArea counts the entries
        // skipped before the match. For example, with bands 1-30, 31-60 and 61-999 and player
        // level 45, the loop breaks on the second entry with mineArea 1.
        foreach (KeyValuePair<int, T_base_mine_info_Tempate> kv in XMLManager.baseMineInfo.DataSet)
        {
            int area1 = kv.Value.mine_parameter[0];
            int area2 = kv.Value.mine_parameter[1];

            // Tracks the band with the highest lower bound seen so far; it serves as a fallback
            // label and in the level alert below.
            if (area1 > tempmaxlv)
            {
                tempmaxlv = area1;
                tempmaxlv2 = area2;
            }


            if (GameManager.uInfo.level >= area1 && GameManager.uInfo.level <= area2)
            {
                //判断截至区间
                if (area2 == 999)
                {
                    m_levelArea.text = XMLManager.GetContentDSTplt(906) + " " + area1;
                }
                else
                {
                    m_levelArea.text = XMLManager.GetContentDSTplt(906) + " " + area1 + "-" + area2;
                }

                // Turns a per-mille bonus into a multiplier, for example 50 gives 1.05. If no band
                // matches, the field keeps its previous value.
                m_income_permillage = 1 + kv.Value.income_permillage / 1000f;
                alreadyAlert = true;
                break;
            }
            mineArea++;

        }

        // No band matched, so the label shows the highest band found instead.
        if (!alreadyAlert)
        {
            m_levelArea.text = XMLManager.GetContentDSTplt(906) + " " + tempmaxlv + "-" + tempmaxlv2;
        }

        myMineLeftTime = UIManager.instance.m_playerNormalMineInfo.overplusCaptureTime;

        // Re-enables the label component because the coroutine may have turned the object off
        // after an earlier countdown ended.
        m_myNormalMineCollectTime.enabled = true;
        if (myMineLeftTime > 0)
        {
            m_myNormalMineCollectTime.gameObject.SetActive(true);
            m_myNormalMineCollectTime.text = MyTool.TimeFormat(myMineLeftTime, 3);
        }
        else
        {
            m_myNormalMineCollectTime.gameObject.SetActive(false);
        }


        m_myProCountTime = UIManager.instance.m_playerNormalMineInfo.overplusGuardTime;
        if (m_myProCountTime > 0)
        {
            myProtectpic.gameObject.SetActive(true);
        }
        else
        {
            myProtectpic.gameObject.SetActive(false);
        }

        // Maximum output of the normal mine (output template 1). stime / mineralIncome is integer
        // division before the float multiply, so capture_time 7200, mineralIncome 60, output_money
        // 5 and multiplier 1.05 give 120*5*1.05 = 630.
        T_base_mine_output_Tempate item = XMLManager.GetMineOutput(1);
        int stime = item.capture_time;
        int max = Mathf.CeilToInt(stime / mineralIncome * item.output_money * m_income_permillage);
        my_expBar.value = (float)UIManager.instance.m_playerNormalMineInfo.totalOutput / (float)max;
        my_expNum.text = UIManager.instance.m_playerNormalMineInfo.totalOutput + "/" + max;

        // Slots beyond the server list are hidden. Server entries beyond the number of slots are
        // not shown.
        int count = UIManager.instance.m_goldMineInfoList.Count;

        for (int i = 0; i < count; i++)
        {
            if (i < m_oreList.Count)
            {
                m_oreList[i].gameObject.SetActive(true);
                m_oreList[i].Init(UIManager.instance.m_goldMineInfoList[i], mineralIncome, m_income_permillage);
            }
         }

        if (count < m_oreList.Count)
        {
            for (int i = m_oreList.Count, j = count; j < i; j++)
            {
                m_oreList[j].gameObject.SetActive(false);
            }
        }


        // Runs once per enable. If the player owns a slot, the row scrolls to it: slots 0-3 jump
        // to the left end, slots above 14 jump to the right end, and slots in between are centered
        // after a short delay.
        if (m_ifResetPosition)
        {
            if (UIManager.instance.m_playerMineMess != null && m_oreList.Count > 0)
            {
                count = m_oreList.Count;
                for (int i = 0; i < count; i++)
                {
                    if (GameManager.uInfo.playerId == m_oreList[i].m_info.playerId)
                    {
                        if (i <= 3)
                        {
                            m_mingScroll.horizontalScrollBar.value = 0;
                            m_mingScroll.UpdatePosition();
                        }
                        else if (i > 14)
                        {
                            m_mingScroll.horizontalScrollBar.value = 1;
                            m_mingScroll.UpdatePosition();
                        }
                        else
                        {
                            // The delay in SetPosition lets the layout settle before CenterOn
                            // computes the position.
                            StartCoroutine(SetPosition(i));
                        }

                        break;
                    }
                }
            }
            else
            {
                m_mingScroll.ResetPosition();
            }
            m_ifResetPosition = false;
        }
        // Started by name so the StopCoroutine("StartCountTime") at the top of the next InitPage
        // can stop it.
        StartCoroutine("StartCountTime");

        m_SearchBoss.spriteName = "ming_search_" + UIManager.instance.m_goblinInfo.type;

        doubleTip.Init(4);

        if (GuideManager.instance.m_OpebSpecialGuide && GuideManager.instance.SpecialpathIndex == 26)
        {
            GuideManager.instance.AddMineGoldTip(m_SearchBoss.gameObject);
        }
        // When levelAlert is 0, shows a prompt naming the highest level band found by the loop
        // above, with text 2181 and 2182 around it.
        if (GameManager.instrance.levelAlert == 0)
        {
            string str = "";
            if (tempmaxlv2 == 999)
            {
                str = XMLManager.GetContentDSTplt(2181) + tempmaxlv + XMLManager.GetContentDSTplt(2182);
            }
            else
            {
                str = XMLManager.GetContentDSTplt(2181) + tempmaxlv + "-" + tempmaxlv2 + XMLManager.GetContentDSTplt(2182);
            }
            UIManager.instance.ShowButtonTips(str, () =>
            {
            }, XMLManager.GetContentDSTplt(3000), XMLManager.GetContentDSTplt(2183), "", false, null);
        }
    }

    /// <summary>
    /// Shows the search button and, for goblin types 1, 3 and 4, a tip with the matching remaining
    /// time; any other type hides the tip. For type 1 the search icon is placed at an offset from
    /// the button, and it is always hidden here.
    /// </summary>
    void CheckSearchState()
    {
        m_SearchBoss.gameObject.SetActive(true);
        if (UIManager.instance.m_goblinInfo.type == 1)
        {
            m_SearchTip.text = string.Format(XMLManager.GetContentDSTplt(133), MyTool.TimeFormat((int)UIManager.instance.m_goblinInfo.searchInfo.searchLeftTime, 3));
            m_SearchTip.gameObject.SetActive(true);
            m_SearchIcon.transform.localPosition = m_SearchBoss.transform.localPosition + new Vector3(-50, -30, 0);
        }
        else if (UIManager.instance.m_goblinInfo.type == 3)
        {
            m_SearchTip.text = string.Format(XMLManager.GetContentDSTplt(139), MyTool.TimeFormat(UIManager.instance.m_goblinInfo.shopInfo.closeTime, 3));
            m_SearchTip.gameObject.SetActive(true);
        }
        else if (UIManager.instance.m_goblinInfo.type == 4)
        {
            m_SearchTip.text = string.Format(XMLManager.GetContentDSTplt(692), MyTool.TimeFormat((int)UIManager.instance.m_goblinInfo.logInfo.nextSearchTime, 3));
            m_SearchTip.gameObject.SetActive(true);
        }
        else
        {
            m_SearchTip.gameObject.SetActive(false);
        }
        m_SearchIcon.SetActive(false);
    }

    /// <summary>
    /// Handler for the Action_MineCountDown event. It only rewrites the tip text for types 1, 3 and
    /// 4 and does not change visibility, which CheckSearchState controls.
    /// </summary>
    void UpdateTime(params object[] args)
    {
        if (UIManager.instance.m_goblinInfo.type == 1)
        {
            m_SearchTip.text = string.Format(XMLManager.GetContentDSTplt(133), MyTool.TimeFormat((int)UIManager.instance.m_goblinInfo.searchInfo.searchLeftTime, 3));
        }
        else if (UIManager.instance.m_goblinInfo.type == 3)
        {
            m_SearchTip.text = string.Format(XMLManager.GetContentDSTplt(139), MyTool.TimeFormat(UIManager.instance.m_goblinInfo.shopInfo.closeTime, 3));
        }
        else if (UIManager.instance.m_goblinInfo.type == 4)
        {
            m_SearchTip.text = string.Format(XMLManager.GetContentDSTplt(692), MyTool.TimeFormat((int)UIManager.instance.m_goblinInfo.logInfo.nextSearchTime, 3));
        }

    }

    /// <summary>
    /// Waits 0.05 seconds, then turns centering on and centers the row on the slot; HideCenterView
    /// turns centering off again when it is done.
    /// </summary>
    IEnumerator SetPosition(int index)
    {
        yield return new WaitForSeconds(0.05f);


        m_minePanel.GetComponent<UICenterOnChild>().enabled = true;
        m_minePanel.GetComponent<UICenterOnChild>().CenterOn(m_oreList[index].transform);
    }

    void HideCenterView(GameObject obj)
    {
        m_minePanel.GetComponent<UICenterOnChild>().enabled = false;
    }

    //显示矿上受罚的信息
    void DoShowPunishMsg(GameObject obj, bool ispress)
    {
        // With no penalty level the panel never opens, even while the button is pressed.
        if (ispress && m_punishLv > 0)
        {
            m_punishPanel.SetActive(true);
        }
        else
        {
            m_punishPanel.SetActive(false);
        }
    }

    void DoClosePunishMsg(GameObject obj)
    {
        m_punishPanel.SetActive(false);
    }

    void DoShowRuleMsg(GameObject obj)
    {
        m_rulePanel.SetActive(true);
    }

    void DoCloseRuleMsg(GameObject obj)
    {
        m_rulePanel.SetActive(false);
    }

    //点击矿点
    void DoClickMine(GameObject obj)
    {
        // The click lands on the slot's Icon child, so the GoldMineItem is found on its parent.
        GoldMineItem item = obj.transform.parent.GetComponent<GoldMineItem>();
        if (null != item)
        {
            //先前选中的矿点设置为未点击状态
            HideCollectPanel(null);

            // Only one slot is highlighted at a time: the previous selection is cleared before the
            // new one is marked.
            if (null != m_selectItem)
            {
                m_selectItem.SetClick(false);
            }
            m_selectItem = item;
            m_selectItem.SetClick(true);
            // Stores the clicked mine's data on GameManager, where the capture flow and the enemy
            // check below read it.
            GameManager.instrance.lootMineMess = item.m_info;
            // A playerId above zero means the mine is occupied. The player's own mine opens the
            // info panel, another player's mine opens the loot panel, and a free mine goes to the
            // NPC flow.
            if (m_selectItem.m_info.playerId > 0)
            {
                addObj.SetActive(false);
                if (m_selectItem.m_info.playerId == GameManager.uInfo.playerId)
                {

                    m_myMineMsg.SetActive(true);
                    if (m_selectItem.m_info.mineId == 1)
                    {
                        m_ownMineIcon.spriteName = "ming_special";
                    }
                    if (m_selectItem.m_info.mineId == 2)
                    {
                        m_ownMineIcon.spriteName = "ming_silver";
                    }
                    else if (m_selectItem.m_info.mineId == 3)
                    {
                        m_ownMineIcon.spriteName = "ming_gold";
                    }
                    else if (m_selectItem.m_info.mineId == 4)
                    {
                        m_ownMineIcon.spriteName = "ming_diamond";
                    }
                    m_ownMineIcon.MakePixelPerfect();

                    // This branch reads m_playerMineMess without a null check, so it relies on the
                    // server having sent the player's mine data whenever the player occupies a
                    // slot.
                    if (UIManager.instance.m_playerMineMess.overplusGuardTime > 0)
                    {
                        m_protectTime.gameObject.SetActive(true);
                    }
                    else
                    {
                        m_protectTime.gameObject.SetActive(false);
                    }

                    T_base_mine_output_Tempate minetmp = XMLManager.GetMineOutput(m_selectItem.m_info.mineId);

                    int stime = minetmp.capture_time;
                    // A bought extension adds its seconds to the template capture time before
                    // total output is computed.
                    if (UIManager.instance.m_playerMineMess != null && UIManager.instance.m_playerMineMess.addTime > 0)
                    {
                        stime += UIManager.instance.m_playerMineMess.addTime;
                    }
                    if (minetmp.output_money == 0)
                    {
                        m_goldOutput.gameObject.SetActive(false);
                    }
                    else
                    {
                        m_goldOutput.gameObject.SetActive(true);
                        // Shows gold collected so far against the total for the whole capture
                        // time. stime / mineralIncome is integer division, so stime 7200,
                        // mineralIncome 60, output_money 5 and multiplier 1.05 give 630.
                        ComTool.SetReplaceLabel(m_goldOutput, 900, UIManager.instance.m_playerMineMess.totalGold, (int)(stime / mineralIncome * minetmp.output_money * m_income_permillage));
                    }

                    // Server time is GameManager.startTime plus sysCurrentTime seconds; diamond
                    // output is shown only inside [m_openTime, m_overTime) and only when the
                    // template produces diamonds.
                    DateTime nowTime = GameManager.startTime.AddSeconds(GameManager.uInfo.sysCurrentTime);
                    if (minetmp.output_mineral == 0 || nowTime < m_openTime || nowTime >= m_overTime)
                    {
                        m_diamondOutput.gameObject.SetActive(false);
                    }
                    else
                    {
                        m_diamondOutput.gameObject.SetActive(true);
                        ComTool.SetReplaceLabel(m_diamondOutput, 900, UIManager.instance.m_playerMineMess.totalDiamond, stime / mineralIncome * minetmp.output_mineral);
                    }
                }
                else
                {
                    //掠夺界面
                    m_playerIcon.spriteName = m_selectItem.m_info.playerImg;
                    // Null and empty gang names both fall back to text 1721.
                    if (m_selectItem.m_info.gangName == null || m_selectItem.m_info.gangName == string.Empty)
                    {
                        ComTool.SetLabel(gangName, 1721);
                    }
                    else
                    {
                        gangName.text = m_selectItem.m_info.gangName;
                    }
                    m_playerMineName.text = m_selectItem.m_info.palyerName;

                    m_playerMinePanel.SetActive(true);
                    m_playerEnemy.gameObject.SetActive(false);

                    // Marks the owner as an enemy when this player's id is the mine's
                    // beforeWrestId.
                    if (GameManager.instrance.lootMineMess.beforeWrestId == GameManager.uInfo.playerId)
                    {
                        m_playerEnemy.gameObject.SetActive(true);
                    }

                    // This branch is reached only for other players' mines, so the loot button
                    // ends up shown, tinted black while the mine is protected; DoCollectMine
                    // refuses the same case.
                    if (m_selectItem.m_info.playerId == GameManager.uInfo.playerId)
                    {
                        m_lootButton.gameObject.SetActive(false);
                    }
                    else
                    {
                        m_lootButton.gameObject.SetActive(true);
                        m_lootButton.color = m_selectItem.m_proTime > 0 ? Color.black : Color.white;
                    }
                    if (m_selectItem.m_info.mineId == 1)
                    {
                        m_playerMineIcon.spriteName = "ming_special";
                    }
                    else if (m_selectItem.m_info.mineId == 2)
                    {
                        m_playerMineIcon.spriteName = "ming_silver";
                    }
                    else if (m_selectItem.m_info.mineId == 3)
                    {
                        m_playerMineIcon.spriteName = "ming_gold";
                    }
                    else if (m_selectItem.m_info.mineId == 4)
                    {
                        m_playerMineIcon.spriteName = "ming_diamond";
                    }

                    m_playerMineIcon.MakePixelPerfect();

                    T_base_mine_output_Tempate tmpInfo = XMLManager.GetMineOutput(item.m_info.mineId);

                    if (tmpInfo.output_money == 0)
                    {
                        m_playerMineGoldLab.gameObject.SetActive(false);
                    }
                    else
                    {
                        m_playerMineGoldLab.gameObject.SetActive(true);
                        // Per-unit gold rate: (int)(output_money*60*multiplier) / mineralIncome,
                        // for example output_money 2, multiplier 1.05 and mineralIncome 10 give
                        // (int)126 / 10 = 12.
                        m_playerMineGoldLab.text = ((int)(tmpInfo.output_money * 60 * m_income_permillage) / mineralIncome) + "/" + XMLManager.GetContentDSTplt(994);
                    }

                    DateTime nowTime = GameManager.startTime.AddSeconds(GameManager.uInfo.sysCurrentTime);
                    if (tmpInfo.output_mineral == 0 || nowTime < m_openTime || nowTime >= m_overTime)
                    {
                        m_playerMineDiamondLab.gameObject.SetActive(false);
                    }
                    else
                    {
                        m_playerMineDiamondLab.gameObject.SetActive(true);
                        // Diamond rate uses the same 60 factor without the level multiplier, for
                        // example output_mineral 3 and mineralIncome 10 give 18.
                        m_playerMineDiamondLab.text = (tmpInfo.output_mineral * 60 / mineralIncome) + "/" + XMLManager.GetContentDSTplt(994);
                    }

                    // The slot's own m_proTime and m_getTime seed these labels; ChagePlayerTime
                    // updates them afterwards.
                    m_playerProTime.gameObject.SetActive(item.m_proTime > 0);
                    m_playerProTime.text = MyTool.TimeFormat(item.m_proTime, 3);
                    if (item.m_getTime > 0)
                    {
                        m_playerColTime.text = MyTool.TimeFormat(item.m_getTime, 3);
                    }
                    else
                    {
                        m_playerColTime.text = MyTool.TimeFormat(0, 3);
                    }
                }
            }
            else
            {
                // The NPC's level comes from the first monster of the instance chosen by
                // monster_list[mineArea]. A player below that level gets prompt 2184, whose two
                // callbacks either show the player's normal mine or open this mine anyway.
                T_base_mine_output_Tempate outtmp = XMLManager.GetMineOutput(m_selectItem.m_info.mineId);
                int monId = outtmp.monster_list[mineArea];
                T_base_instance_monster_Template instance = XMLManager.GetInstanceMonster(monId);
                int monLv = XMLManager.GetMonsterTplt(instance.monster_info[0][0]).monster_lv;
                if (GameManager.uInfo.level < monLv)
                {
                    UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(2184), () =>
                    {
                        ShowMyMine(null);
                    }, "", XMLManager.GetContentDSTplt(2185), "", true, () =>
                    {
                        openPVEMine(item);
                    });

                }
                else
                {
                    openPVEMine(item);
                }

            }

            // Any slot click leaves the state at Special, so DoCollectMine and the coroutine treat
            // the collect panel as showing a slot rather than the normal mine.
            m_clickState = MineCollectType.Special;
        }
    }

    /// <summary>
    /// Fills the collect panel for an unoccupied slot and stores the guarding monster id in
    /// GameManager.Monter_Id for the capture fight.
    /// </summary>
    void openPVEMine(GoldMineItem item)
    {

        addObj.SetActive(true);
        m_collectMinePanel.SetActive(true);

        if (m_selectItem.m_info.mineId == 1)
        {
            m_mineIcon.spriteName = "ming_special";
        }
        else if (m_selectItem.m_info.mineId == 2)
        {
            m_mineIcon.spriteName = "ming_silver";
        }
        else if (m_selectItem.m_info.mineId == 3)
        {
            m_mineIcon.spriteName = "ming_gold";
        }
        else if (m_selectItem.m_info.mineId == 4)
        {
            m_mineIcon.spriteName = "ming_diamond";
        }
        m_mineIcon.MakePixelPerfect();


        T_base_mine_output_Tempate outtmp = XMLManager.GetMineOutput(m_selectItem.m_info.mineId);
        GameManager.Monter_Id = outtmp.monster_list[mineArea];

        // A protected mine tints the collect button black, which DoCollectMine backs up by
        // refusing capture while m_proTime > 0.
        if (m_selectItem.m_info.overplusGuardTime > 0)
        {
            m_protectTime.gameObject.SetActive(true);
            m_collectButton.color = Color.black;
        }
        else
        {
            m_collectButton.color = Color.white;
            m_protectTime.gameObject.SetActive(false);
        }


        int stime = outtmp.capture_time;
        // Same maximum formula as the normal mine, with this slot's template and no extension
        // time; the progress bar divides totalOutput by it.
        int max = Mathf.CeilToInt(stime / mineralIncome * outtmp.output_money * m_income_permillage);


        if (outtmp.output_money == 0)
        {
            m_collectGoldOutput.gameObject.SetActive(false);
        }
        else
        {
            m_collectGoldOutput.gameObject.SetActive(true);
            ComTool.SetReplaceLabel(m_collectGoldOutput, 900, m_selectItem.m_info.totalOutput, max);


        }
        m_expBar.value = (float)m_selectItem.m_info.totalOutput / (float)max;
        m_expNum.text = m_selectItem.m_info.totalOutput + "/" + max;

        // Protection and capture times come from the slot's own counters, and a negative capture
        // time is shown as zero.
        m_protectTimeLab.gameObject.SetActive(item.m_proTime > 0);
        m_protectTimeLab.text = MyTool.TimeFormat(item.m_proTime, 3);
        if (item.m_getTime > 0)
        {
            m_collectTimeLab.text = MyTool.TimeFormat(item.m_getTime, 3);
        }
        else
        {
            m_collectTimeLab.text = MyTool.TimeFormat(0, 3);
        }
    }

    //显示自己矿场信息
    void ShowMyMine(GameObject obj)
    {
        // Reuses the collect panel for the player's normal mine. Setting the state to Normal also
        // makes StartCountTime keep this panel's time labels updated.
        HideCollectPanel(null);
        m_clickState = MineCollectType.Normal;

        m_collectMinePanel.SetActive(true);
        m_mineIcon.spriteName = "ming_special";

        m_mineIcon.MakePixelPerfect();
        // The normal mine always uses output template 1 and the special sprite.
        T_base_mine_output_Tempate outtmp = XMLManager.GetMineOutput(1);

        if (m_myProCountTime > 0)
        {
            m_protectTime.gameObject.SetActive(true);
            m_collectButton.color = Color.black;
        }
        else
        {
            m_collectButton.color = Color.white;
            m_protectTime.gameObject.SetActive(false);
        }


        int stime = outtmp.capture_time;
        int max = Mathf.CeilToInt(stime / mineralIncome * outtmp.output_money * m_income_permillage);


        if (outtmp.output_money == 0)
        {
            m_collectGoldOutput.gameObject.SetActive(false);
        }
        else
        {
            m_collectGoldOutput.gameObject.SetActive(true);
            ComTool.SetReplaceLabel(m_collectGoldOutput, 900, UIManager.instance.m_playerNormalMineInfo.totalOutput, max);


        }
        m_expBar.value = (float)UIManager.instance.m_playerNormalMineInfo.totalOutput / (float)max;
        m_expNum.text = UIManager.instance.m_playerNormalMineInfo.totalOutput + "/" + max;

        m_protectTimeLab.gameObject.SetActive(UIManager.instance.m_playerNormalMineInfo.overplusGuardTime > 0);


        m_protectTimeLab.text = MyTool.TimeFormat(UIManager.instance.m_playerNormalMineInfo.overplusGuardTime, 3);



        // Shows the coroutine-driven remaining capture time, with zero once it has expired.
        if (myMineLeftTime > 0)
        {
            m_collectTimeLab.text = MyTool.TimeFormat(myMineLeftTime, 3);
        }
        else
        {
            m_collectTimeLab.text = MyTool.TimeFormat(0, 3);
        }
    }

    //占领矿场
    void DoCollectMine(GameObject obj)
    {
        // For the normal mine, a capture request with key "1" and owner 0 is sent unless the mine
        // is still protected.
        if (m_clickState == MineCollectType.Normal)
        {
            if (m_myProCountTime > 0)
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(909));

                return;
            }
            TcpSend.ReqMineCapture("1", 0);
        }
        else
        {
            if (null != m_selectItem)
            {
                if (m_selectItem.m_proTime > 0)
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(909));
                    return;
                }

                // Capture needs at least one hero in the lineup.
                if (GameManager.lineUpHeroList.Count == 0)
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(908));
                    return;
                }

                // If the player already holds a special mine, the capture needs confirmation. The
                // wording is text 965 for an occupied mine and 966 for a free one, and LoopMine
                // runs only on confirmation.
                if (UIManager.instance.m_playerMineMess != null)
                {
                    if (m_selectItem.m_info.playerId > 0)
                    {
                        UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(965), LoopMine);
                    }
                    else
                    {
                        UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(966), LoopMine);
                    }
                }
                else
                {

                    if (m_selectItem.m_proTime > 0)
                    {
                        UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(909));
                        return;
                    }

                    LoopMine();
                }
            }
        }
        // Reached only when no check above returned early, so refusals leave the panels open.
        HideCollectPanel(null);
    }

    /// <summary>
    /// Sends the capture request for the selected slot's key and current owner; it relies on
    /// m_selectItem still being set when a confirmation callback fires.
    /// </summary>
    void LoopMine()
    {
        Debugger.Log("掠夺矿产", "#00ff00");

        TcpSend.ReqMineCapture(m_selectItem.m_info.mineKey, m_selectItem.m_info.playerId);
    }

    //隐藏捕获界面
    void HideCollectPanel(GameObject obj)
    {
        // Also bound to background clicks, so tapping empty space closes both the collect panel
        // and the loot panel.
        m_collectMinePanel.SetActive(false);
        m_playerMinePanel.SetActive(false);
    }

    //增加占领时间
    void ShowAddTimePanel(GameObject obj)
    {
        // Swaps the own-mine info panel for the extension panel and greys the confirm button when
        // diamonds are short.
        m_myMineMsg.SetActive(false);
        m_addCollectTimePanel.SetActive(true);
        m_sureAddTimeBtn.color = GameManager.uInfo.diamond >= m_addTimeNeedDiamond ? Color.white : Color.black;

        int vipMaxAddMineTime = 0;
        // Extra time in seconds is the second addCaptureTime value plus the VIP type-5 right, read
        // as minutes. For example, 3600 plus a VIP value "30" gives 5400 seconds, so the title
        // shows 90 and 0.
        float addCaptureTime = XMLManager.GetBaseConfigDSTplt("addCaptureTime").config_value[1];
        if (GameManager.uInfo.vipLv > 0)
        {
            T_base_vip_Template vipTmp = XMLManager.GetBaseVipDSTplt(GameManager.uInfo.vipLv);
            int rightLen = vipTmp.vip_right_value.Count;
            for (int i = 0; i < rightLen; i++)
            {
                if (vipTmp.vip_right_type[i] == 5)
                {
                    // Parsed with the invariant culture so a decimal point reads the same on every
                    // device locale.
                    addCaptureTime += float.Parse(vipTmp.vip_right_value[i], System.Globalization.CultureInfo.InvariantCulture) * 60;
                    break;
                }
            }


        }

        ComTool.SetReplaceLabel(m_titleLab, 971, GameManager.uInfo.vipLv, (int)addCaptureTime / 60, (int)addCaptureTime % 60);

        T_base_mine_output_Tempate outtmp = XMLManager.GetMineOutput(UIManager.instance.m_playerMineMess.mineId);
        if (outtmp.output_money == 0)
        {
            m_goldAddLab.gameObject.SetActive(false);
        }
        else
        {
            m_goldAddLab.gameObject.SetActive(true);
            // Extra gold is (int)(output_money*seconds*multiplier) / mineralIncome, for example
            // 5*5400*1.05 = 28350, divided by 60 gives 472.
            m_goldAddLab.text = ((int)(outtmp.output_money * (int)addCaptureTime * m_income_permillage) / mineralIncome).ToString();
        }

        DateTime nowTime = GameManager.startTime.AddSeconds(GameManager.uInfo.sysCurrentTime);
        if (outtmp.output_mineral == 0 || nowTime < m_openTime || nowTime >= m_overTime)
        {
            m_diamondAddLab.gameObject.SetActive(false);
        }
        else
        {
            m_diamondAddLab.gameObject.SetActive(true);
            // Extra diamonds use the same time without the multiplier, and only inside the diamond
            // window.
            m_diamondAddLab.text = (outtmp.output_mineral * (int)addCaptureTime / mineralIncome).ToString();
        }

    }

    /// <summary>
    /// The panel closes first, then the checks run in order: a missing mine, an extension already
    /// bought, too few diamonds leading to the recharge prompt, and finally the request for the
    /// mine's key.
    /// </summary>
    void DoAddOverplusCaptureTime(GameObject obj)
    {
        m_addCollectTimePanel.SetActive(false);

        if (UIManager.instance.m_playerMineMess == null)
        {
            return;
        }

        if (UIManager.instance.m_playerMineMess.addTime > 0)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(974));
            return;
        }

        if (GameManager.uInfo.diamond < m_addTimeNeedDiamond)
        {
            UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163), () =>
            {
                UIManager.instance.SetState(UIState.UI_RechargePanel, false);
                if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                {
                    UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                }
            });
            return;
        }

        TcpSend.ReqIncreaseMintTime(UIManager.instance.m_playerMineMess.mineKey);
        // Records the purchase as a custom analytics event with the local time.
        TalkingDataManager.instance.CustomEvent("购买宝矿时间延长", new string[] { "happenTime#" + DateTime.Now.ToString() });
    }

    //设置被掠夺惩罚信息
    void SetPunishData(params object[] args)
    {
        // Handler for Action_MineSetPunishData, also called directly by StartCountTime. args[0] is
        // the level and args[1] the remaining seconds, and a level of 0 or less hides the penalty
        // UI.
        m_punishLv = (int)args[0];
        m_punishTime = (int)args[1];
        if (m_punishLv > 0)
        {
            m_punishLvLab.text = m_punishLv.ToString();
            ComTool.SetReplaceLabel(m_punishTimeDesp, 986, XMLManager.GetBaseConfigDSTplt("grabMinePunish").config_value[1]);

            // The penalty percent is the first grabMinePunish value times 0.1 times the level, for
            // example 50 and level 2 give 10%.
            m_punishDespLab.text = (int)(XMLManager.GetBaseConfigDSTplt("grabMinePunish").config_value[0] * 0.1f * m_punishLv) + "%";

            // Remaining time is shown as minutes and seconds, for example 125 seconds gives 2 and
            // 5.
            ComTool.SetReplaceLabel(m_punishSurplusTimeLab, 907, m_punishTime / 60, m_punishTime % 60);
            m_punishBtn.SetActive(true);
        }
        else
        {
            m_punishBtn.SetActive(false);
            m_punishPanel.SetActive(false);
        }
    }

    /// <summary>
    /// Ticks once per second for as long as the view runs it. Each counter counts down to 0, then
    /// is set to -1 so its hiding step runs only once; InitPage reseeds the counters from the
    /// server.
    /// </summary>
    IEnumerator StartCountTime()
    {
        int count = 0;
        while (true)
        {
            // The special mine's protection only counts down while it still has capture time.
            if (m_holdCountTime > 0)
            {
                if (m_proCountTime > 0)
                {
                    ComTool.SetReplaceLabel(m_protectTime, 902, MyTool.TimeFormat(m_proCountTime, 3));
                    m_proCountTime--;
                }
                else if (m_proCountTime == 0)
                {
                    m_proCountTime = -1;
                    m_protectTime.gameObject.SetActive(false);
                }

                ComTool.SetReplaceLabel(m_holdTime, 903, MyTool.TimeFormat(m_holdCountTime, 3));
                m_holdCountTime--;
            }
            else if (m_holdCountTime == 0)
            {
                m_holdCountTime = -1;
                ComTool.SetReplaceLabel(m_holdTime, 903, MyTool.TimeFormat(0, 3));
                // The extension panel is closed once capture time runs out.
                if (m_addCollectTimePanel.activeSelf)
                {
                    m_addCollectTimePanel.SetActive(false);
                }
            }


            if (myMineLeftTime > 0)
            {
                // The collect panel's labels are driven here only while it shows the normal mine;
                // ChagePlayerTime drives them for slots.
                if (m_clickState == MineCollectType.Normal)
                {
                    m_protectTimeLab.text = MyTool.TimeFormat(m_myProCountTime, 3);
                    m_collectTimeLab.text = MyTool.TimeFormat(myMineLeftTime, 3);
                    if (m_myProCountTime > 0)
                    {
                        m_myProCountTime--;
                    }
                    else
                    {
                        m_protectTimeLab.gameObject.SetActive(false);
                    }
                }
                m_myNormalMineCollectTime.text = MyTool.TimeFormat(myMineLeftTime, 3);
                myMineLeftTime--;
            }
            else if (myMineLeftTime == 0)
            {
                myMineLeftTime = -1;
                m_myNormalMineCollectTime.gameObject.SetActive(false);
            }

            if (m_punishTime > 0)
            {
                m_punishTime--;
                if (m_punishDespLab.enabled)
                {
                    ComTool.SetReplaceLabel(m_punishSurplusTimeLab, 907, m_punishTime / 60, m_punishTime % 60);
                }
                // When a penalty period ends, the level drops by one and a new period of the
                // second grabMinePunish value in minutes starts, for example level 3 with 30
                // becomes level 2 with 1800 seconds; level 1 clears the penalty.
                if (m_punishTime == 0)
                {
                    if (m_punishLv > 1)
                    {
                        SetPunishData(m_punishLv - 1, XMLManager.GetBaseConfigDSTplt("grabMinePunish").config_value[1] * 60);
                    }
                    else
                    {
                        m_punishTime = -1;
                        SetPunishData(0, 0);
                    }
                }
            }
            count++;
            // Every 120 ticks the mine list is requested again, and the reply is expected to lead
            // to a new InitPage with fresh counters.
            if (count % m_refreshOutputTime == 0)
            {
                TcpSend.ReqGodeMineShow();
            }
            yield return new WaitForSeconds(1f);
        }
    }

    /// <summary>
    /// Handler for Action_MineUpdatePlayerTime. args[0] is protection seconds and args[1] capture
    /// seconds for the selected mine, and negative values are shown as zero on the collect panel.
    /// </summary>
    void ChagePlayerTime(params object[] args)
    {
        int pro = (int)args[0];
        int get = (int)args[1];
        m_playerProTime.text = MyTool.TimeFormat(pro, 3);
        m_playerColTime.text = MyTool.TimeFormat(get, 3);

        if (m_clickState != MineCollectType.Normal)
        {
            if (pro >= 0)
            {
                m_protectTimeLab.text = MyTool.TimeFormat(pro, 3);
            }
            else
            {
                m_protectTimeLab.text = MyTool.TimeFormat(0, 3);
            }

            if (get >= 0)
            {
                m_collectTimeLab.text = MyTool.TimeFormat(get, 3);
            }
            else
            {
                m_collectTimeLab.text = MyTool.TimeFormat(0, 3);
            }
        }

        // When protection ends, the loot button returns to its active white tint.
        if (pro == 0)
        {
            if (m_playerProTime.gameObject.activeSelf)
            {
                m_playerProTime.gameObject.SetActive(false);
            }
            m_lootButton.color = Color.white;
        }
        // When capture time reaches zero, the mine is no longer held, so the loot panel closes.
        if (get == 0)
        {
            m_playerMinePanel.SetActive(false);
        }
    }

    /// <summary>
    /// When the player's mine is looted, the own-mine panel closes because its data no longer
    /// applies.
    /// </summary>
    void DoBeLoopedEvent(params object[] args)
    {
        if (gameObject.activeSelf)
        {
            m_myMineMsg.SetActive(false);
        }
    }

    void DoCloseMyMineMsg(GameObject obj)
    {
        m_myMineMsg.SetActive(false);
    }

    void DoCloseCollectPanel(GameObject obj)
    {
        m_collectMinePanel.SetActive(false);
    }

    void DoClosePlayMinePanel(GameObject obj)
    {
        m_playerMinePanel.SetActive(false);
    }

    void DoCloseAddTimePanel(GameObject obj)
    {
        m_addCollectTimePanel.SetActive(false);
    }

    /// <summary>
    /// Closes the extension panel and opens the recharge view on entry 1; the low-diamond prompt
    /// opens it on entry 0.
    /// </summary>
    void DoShowVIP(GameObject obj)
    {
        m_addCollectTimePanel.SetActive(false);
        UIManager.instance.SetState(UIState.UI_RechargePanel, false);
        if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
        {
            UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(1);
        }
    }

    /// <summary>
    /// Uses the last selected slot, which the opponent icon can only be clicked for after
    /// DoClickMine has set it.
    /// </summary>
    void DoShowPlayerInfo(GameObject go)
    {
        Debug.Log(m_selectItem.m_info.playerId);
        UIManager.instance.ShowPlayerMsg(m_selectItem.m_info.playerId);
    }

}
