/// <summary>
/// description: 商店界面
/// time: 2015/03/07
/// </summary>
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using selvavel.proto;
using selvavel.proto.message;

/// <summary>
/// Shop window with several tabbed shops. The current tab lives in
/// GameManager.instrance.m_ShopEnums. A tab click switches that value and requests data.
/// RefreshPage rebuilds the pooled item rows, then InitPage fills them, starts the countdowns and
/// updates the side panel.
/// </summary>
public class ShopView : View
{
    /// <summary>
    /// Set in Awake to the ShopView that awoke most recently.
    /// </summary>
    public static ShopView instance;

    /// <summary>
    /// Server times in seconds are added to this to get a DateTime, as the guild branch of
    /// RefreshPage does with msg.overTime.
    /// </summary>
    private DateTime m_startTime = new DateTime(1970, 1, 1);//服务器时间起点1970年1月1日
    //1天时间  
    private const int SECONDINDAY = 24 * 60 * 60;

    
    //按钮Type
    private GameObject m_lastTagName; //当前被先择的标签
    //图标Ico
    private GameObject m_lastIcon;    //图标管理      
    //按钮
    private GameObject m_VipBtn;      //VIP商店
    private GameObject m_DiamondBtn;  //钻石商店
    private GameObject m_BenefitBtn; //功勋商店
    private GameObject m_ReputationBtn; //声望商店
    private GameObject m_UnionShopBtn; //公会商店
    private GameObject m_RuinShopBtn;  //遗迹商店
    private GameObject m_TipPoint; //红点提示Tip
    private GameObject m_CampShopBtn;//战场商店
    //道具
    private GameObject m_ItemBackground;  //物品背景


    //遗迹商店
    [HideInInspector]
    public GameObject m_RelicShopPanel;
    //显示的
    private GameObject[] m_ShopInfoShow;
    /// <summary>
    /// Parent that the pooled relic shop panel is placed under when the ruin tab opens.
    /// </summary>
    private Transform m_RelicParent;
    //商店的图标
    private Transform m_ShopIcon;
    //货币底板图片(目前用的金钱)
    private UISprite m_ShopMoney;
    //货币底板数字(目前用的钻石数字)
    private UILabel m_ShopMoneyText;

    //本周剩余时间
    private UILabel m_RefreshTime;
    /// <summary>
    /// Seconds left until the next shop refresh. VipCountdown counts it down for the VIP and
    /// reputation tabs, and StartTimeCount counts it down for the guild tab; both coroutines write
    /// it.
    /// </summary>
    private int m_refreshTime;
    //记录显示公会商店个数
    private int m_showNum;
    //记录Item显示玩家ID
    private int m_GetPlayId;

    //倒计时是否继续
    private bool m_isTimeStop;
    private string m_CountdownContent;

    //上一个商店
    private ShopList m_LastShopEnums;

    //VIP ShopList
    private List<VipShopItem> vipList;
    //限时优惠商店
    private List<ShopBenefitItem> m_BenefitShopList;
    private List<ShopDiamondItem> m_diamondGoodsList; //钻石商店Item
    //声望商店
    private List<ShopGoldItem> m_goldGoodsList;
    /// <summary>
    /// Scratch list reused by SetListSort to rebuild the reputation goods order.
    /// </summary>
    private List<GoldStoreInfo> m_SetGoldGoodsSort;
    //战场商店Item
    private List<CampShopItem> m_CampShopList;
    //公会商店Item
    private List<GameObject> m_UnionShopList;
    //获取服务器公会商店刷新时间
    private List<int> m_UnionShopRefreshValue;

    /// <summary>
    /// Read from GameManager.instrance.GetItemNum(288) on the camp tab and passed to every camp row
    /// so each can re-price itself.
    /// </summary>
    private int m_Price;//战场货币数量

    //列表分页
    private int m_page;
    //自动排序(VIP商店)
    private UITable m_Table;
    private UITable m_benefitTable;
    /// <summary>
    /// Reset to its start each time m_Table finishes repositioning.
    /// </summary>
    private UIScrollView m_ScrollView;
    private UIScrollBar m_ScrollBar;

    /// <summary>
    /// Caches children by hierarchy path. Transform.Find returns null for a missing path, so
    /// renaming any node listed here makes the following .gameObject or GetComponent call throw.
    /// </summary>
    void Awake()
    {
        instance = this;
        m_LastShopEnums = ShopList.None;

        vipList = new List<VipShopItem>();
        m_BenefitShopList = new List<ShopBenefitItem>();
        m_diamondGoodsList = new List<ShopDiamondItem>();
        m_goldGoodsList = new List<ShopGoldItem>();
        m_SetGoldGoodsSort = new List<GoldStoreInfo>();
        m_CampShopList = new List<CampShopItem>();
        m_UnionShopList = new List<GameObject>();
        m_UnionShopRefreshValue = new List<int>();

        m_VipBtn = transform.FindChild("LeftPanel/TagPanel/Tag/VipShopTexture/Bg1").gameObject;
        m_BenefitBtn = transform.FindChild("LeftPanel/TagPanel/Tag/BenefitShopTexture/Bg1").gameObject;
        m_DiamondBtn = transform.FindChild("LeftPanel/TagPanel/Tag/DiamondTexture/Bg1").gameObject;
        m_ReputationBtn = transform.FindChild("LeftPanel/TagPanel/Tag/ReputationTexture/Bg1").gameObject;
        m_UnionShopBtn = transform.FindChild("LeftPanel/TagPanel/Tag/UnionShopTexture/Bg1").gameObject;
        m_RuinShopBtn = transform.FindChild("LeftPanel/TagPanel/Tag/RuinShopTexture/Bg1").gameObject;
        m_TipPoint = transform.FindChild("LeftPanel/TagPanel/Tag/RuinShopTexture/RedPoint").gameObject;
        m_CampShopBtn = transform.FindChild("LeftPanel/TagPanel/Tag/CampTexture/Bg1").gameObject;

        m_ShopIcon = transform.FindChild("RightPanel/RightShopInfo/PeopleSprite");
        m_ShopMoney = transform.FindChild("RightPanel/RightShopInfo/Money").GetComponent<UISprite>();
        m_ShopMoneyText = transform.FindChild("RightPanel/RightShopInfo/Money/Label").GetComponent<UILabel>();
        m_RefreshTime = transform.FindChild("RightPanel/RightShopInfo/RefreshTime").GetComponent<UILabel>();

        m_Table = transform.FindChild("RightPanel/Panel/ScrollView/Table").GetComponent<UITable>();
        m_benefitTable = transform.FindChild("RightPanel/Panel/BenefitView/Table").GetComponent<UITable>();
        m_ScrollView = transform.FindChild("RightPanel/Panel/ScrollView").GetComponent<UIScrollView>();
        m_ScrollBar = transform.FindChild("RightPanel/Panel/ScrollBar").GetComponent<UIScrollBar>();
        m_ItemBackground = transform.FindChild("RightPanel/Panel/BG").gameObject;
        m_RelicParent = transform.FindChild("RightPanel/RightShopInfo/RelicParent");


        //显示图片
        m_ShopInfoShow = new GameObject[7];
        // Children of PeopleSprite named "0" to "6" become the seven tab icons that SetOtherInfo
        // selects by index.
        for (int i = 0; i < 7; i++)
        {
            m_ShopInfoShow[i] = m_ShopIcon.FindChild(i.ToString()).gameObject;
        }

        // After the list table repositions, the scroll view jumps back to its start.
        m_Table.onReposition = OnGridFinishEvent;
        EventDelegate.Add(m_ScrollBar.onChange, OnScorllBarFinishEvent);

        UIEventListener.Get(m_VipBtn).onClick = DoEnterVipShopUI;
        UIEventListener.Get(m_BenefitBtn).onClick = DoEnterBenefitShopUi;
        UIEventListener.Get(m_UnionShopBtn).onClick = DoEnterUnionShopUI;
        UIEventListener.Get(m_RuinShopBtn).onClick = DoEnterRuinShopUI;
        UIEventListener.Get(m_DiamondBtn).onClick = DoEnterDiamondUI;
        UIEventListener.Get(m_ReputationBtn).onClick = DoEnterReputationUI;
        UIEventListener.Get(m_CampShopBtn).onClick = DoEnterCampShopUI;

        //判断是否刷新该页面
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshShop), RefreshPage);
        // Notifications drive this view: a shop refresh rebuilds the page, and a camp purchase
        // result or a limited-offer update shows the gained item. OnDestroy removes the same three
        // handlers.
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CampShopItem), GetItemAtturbite);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_BenefitItemRefresh), GetBenefitRefresh);

        //公会商店刷新值
        m_UnionShopRefreshValue = XMLManager.GetBaseConfigDSTplt("gangShopRefresh").config_value;
    }

    void OnEnable()
    {

    }

    void OnDisable()
    {
        // Closing the window returns all rows to the pool, so the next RefreshPage must create
        // them again.
        ClearAll();
    }

    protected override void OnDestroy()
    {
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshShop), RefreshPage);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CampShopItem), GetItemAtturbite);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_BenefitItemRefresh), GetBenefitRefresh);
    }

    /// <summary>
    /// Runs after RefreshPage has created the rows. It resets paging, fills the rows and starts the
    /// timers, updates the ruin red point, and sets the background for the current tab.
    /// </summary>
    public override void InitPage()
    {
        m_page = 0;
        Init();
        DoGodTip();
        blackChange(GameManager.instrance.m_ShopEnums);
    }
    
    //清除所有
    public void ClearAll()
    {
        print("clear All");
        // Recycles every list whatever the current tab is, unlike RecycleItem, which only empties
        // the list of the tab in m_LastShopEnums.
        int count = 0;
        //VIP清理
        count = vipList.Count;
        for (int i = 0; i < count; i++)
        {
            PoolManager.instrance.RecycleResource(vipList[i].gameObject,false);
        }
        vipList.Clear();

        //benefit清理
        count = this.m_BenefitShopList.Count;
        for (int i = 0; i < count; i++)
        {
            PoolManager.instrance.RecycleResource(m_BenefitShopList[i].gameObject, false);
        }
        this.m_BenefitShopList.Clear();
        //钻石清理
        count = m_diamondGoodsList.Count;
        for (int i = 0; i < count; i++)
        {
            PoolManager.instrance.RecycleResource(m_diamondGoodsList[i].gameObject,false);
        }
        m_diamondGoodsList.Clear();
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ShopDiamodItem), GetItemAtturbite);
        //声望清理
        count = m_goldGoodsList.Count;
        for (int i = 0; i < count; i++)
        {
            PoolManager.instrance.RecycleResource(m_goldGoodsList[i].gameObject,false);
        }
        m_goldGoodsList.Clear();
        //战场商店清理
        count = m_CampShopList.Count;
        for (int i = 0; i < count; i++)
        {
            PoolManager.instrance.RecycleResource(m_CampShopList[i].gameObject, false);
        }
        m_CampShopList.Clear();
        //公会商店清理
        count = m_UnionShopList.Count;
        for (int i = 0; i < count; i++)
        {
            PoolManager.instrance.RecycleResource(m_UnionShopList[i], false);
        }
        m_UnionShopList.Clear();

        //遗迹商店清理
        if (GameManager.instrance.m_ShopEnums == ShopList.ShopRuin)
        {
            // The relic panel is returned only when the ruin tab is current at the moment of
            // clearing.
            PoolManager.instrance.RecycleResource(m_RelicShopPanel,false);
        }
    }
    
    private void Init()
    {
        // m_isTimeStop must be true before RefreshItems starts VipCountdown, or the countdown loop
        // exits at once.
        m_isTimeStop = true;
        RefreshItems();
    }

    public void RefreshItems()
    {
        int count = 0;
        // Unity can stop by name only a coroutine that was started by name, which is how both
        // countdowns are started. Keeping the string form lets a running countdown restart instead
        // of a second copy starting.
        StopCoroutine("VipCountdown");
        switch (GameManager.instrance.m_ShopEnums)
        {
            // None is handled like the VIP tab.
            case ShopList.None:
            case ShopList.ShopView:
                m_refreshTime = GameManager.storeInfo.countDownTime;
                StopCoroutine("StartTimeCount");
                StartCoroutine("VipCountdown");
                count = vipList.Count;
                if (count > 0)
                {
                    Debug.Log("count = " + count);
                    // Row i shows entry i + 3 of buyVipShopList and gets id i + 4, matching
                    // RefreshPage, which creates one row per entry from index 3. With 8 entries
                    // there are 5 rows; row 0 reads entry 3 with id 4.
                    for (int i = 0; i < count; i++)
                    {
                        int brougth = GameManager.storeInfo.buyVipShopList[i + 3];
                        vipList[i].SetInfo(i + 4, brougth);
                        // A value of 1 marks the item as bought. Detaching and reattaching makes
                        // the row the last child of the table, so bought items sit at the end
                        // after the reposition below.
                        if (brougth == 1)
                        {
                            vipList[i].transform.SetParent(null);
                            vipList[i].transform.SetParent(m_Table.transform);
                        }
                    }
                }
                break;
            case ShopList.shopBenefit:
                count = GameManager.storeInfo.benefitStoreInfoList.Count;
                // Assumes RefreshPage filled m_BenefitShopList from the same list, one row per
                // entry.
                for (int i = 0; i < count;i++ )
                {
                    m_BenefitShopList[i].Init(GameManager.storeInfo.benefitStoreInfoList[i]);
                }
                break;
            case ShopList.ShopCamp:
                // Camp rows were created in RefreshPage; here they are only re-priced against the
                // stored currency count.
                for (int i = 0; i < m_CampShopList.Count; i++)
                {
                    m_CampShopList[i].RestShopItemData(m_Price);
                }
                break;
            case ShopList.ShopDiamond:
                break;
            case ShopList.ShopReputation:
                // Reputation reuses VipCountdown with the same server countdown, and VipCountdown
                // shows it as days plus time.
                m_refreshTime = GameManager.storeInfo.countDownTime;
                StopCoroutine("StartTimeCount");
                StartCoroutine("VipCountdown");
                SetListSort();
                break;
            case ShopList.ShopRuin:
                BtnShow(m_RuinShopBtn);
                // The level gate is checked here too. Below the level, the panel is not created
                // and a fly text shows the required level.
                int openLv = XMLManager.GetBaseConfigDSTplt("RelicwarStoreOpenLv").config_value[0];
                if (GameManager.uInfo.level >= openLv)
                {
                    // The pooled relic panel is its own View and is initialised through that View.
                    m_RelicShopPanel = PoolManager.instrance.GetResource("UI_RelicShopPanel", m_RelicParent);
                    View view = m_RelicShopPanel.GetComponent<View>();
                    view.InitPage();
                }
                else
                {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1380), openLv));
                }
                break;
        }
        // The table reposition runs for every tab, and OnGridFinishEvent then resets the scroll
        // view.
        m_Table.repositionNow = true;
        SetOtherInfo();
    }

    private void OnGridFinishEvent()
    {
        m_ScrollView.ResetPosition();
    }

    private void OnScorllBarFinishEvent()
    {
  
    }
    //进入VIP商店时带入倒计时
    IEnumerator VipCountdown()
    {
        // m_refreshTime drops by one for each second of frame time. The inner loop redraws the
        // label every frame during that second.
        while (m_isTimeStop)
        {
            m_refreshTime--;
            // At zero, the server countdown is cleared, the label shows zero and the loop flag
            // drops. One frame later a new store message is requested and the coroutine ends.
            if (m_refreshTime <= 0)
            {
                GameManager.storeInfo.countDownTime = 0;
                m_RefreshTime.text = XMLManager.GetContentDSTplt(4844) + MyTool.TimeFormat(0, 3);
                m_isTimeStop = false;
                yield return m_isTimeStop;
                print("刷新商店");
                TcpSend.RequestStoreMsg();
                break;
            }
            else
            {
                float time = 1.0f;
                while (time > 0)
                {
                    // Reputation shows days plus the rest: 90061 s gives day 1 and remain 3661,
                    // which MyTool.TimeFormat formats.
                    if (GameManager.instrance.m_ShopEnums == ShopList.ShopReputation)
                    {
                        int secondInDay = SECONDINDAY;
                        int day = m_refreshTime / secondInDay;
                        int remain = m_refreshTime - day * secondInDay;
                        m_RefreshTime.text = XMLManager.GetContentDSTplt(4844) + string.Format(XMLManager.GetContentDSTplt(879), day) + "  " +
                            MyTool.TimeFormat(remain, 3);
                    }
                    else
                    {
                        // VIP writes the remaining seconds back to storeInfo.countDownTime, so a
                        // later RefreshItems resumes from that value.
                        GameManager.storeInfo.countDownTime = m_refreshTime;
                        m_RefreshTime.text = XMLManager.GetContentDSTplt(4844) + MyTool.TimeFormat(m_refreshTime, 3);
                    }
                    time -= Time.deltaTime;
                    yield return null;
                }
                continue;
            }
        }
        yield break;
    }

    //换页响应事件
    private void DoPaging(GameObject obj)
    {
        // A button whose name contains "LeftBtn" pages back; every other button pages forward. The
        // current tab is then refreshed.
        if (obj.name.Contains("LeftBtn"))
        {
            m_page--;
        }
        else
        {
            m_page++;
        }

        RefreshItems();
    }
    //商店标签按钮响应事件
    private void BtnShow(GameObject obj)
    {
        // Clicking the tab that is already selected does nothing. Otherwise the previous tab
        // returns to the unchosen sprite and the new tab takes the chosen one, each resized to its
        // sprite's native size.
        if (null != m_lastTagName)
        {
            if (obj == m_lastTagName)
            {
                return;
            }
            m_lastTagName.GetComponent<UIButton>().normalSprite = "active_left_unchoose";
            m_lastTagName.GetComponent<UISprite>().MakePixelPerfect();
        }

        obj.GetComponent<UIButton>().normalSprite = "active_left_choose";
        obj.GetComponent<UISprite>().MakePixelPerfect();    
        m_lastTagName = obj;
    }
    //设置背景颜色
    private void blackChange(ShopList _shopType)
    {
        // Only the limited-offer tab hides the shared background; every other tab shows it again.
        if (_shopType == ShopList.shopBenefit)
        {
            //benefit隐藏背景
            m_ItemBackground.SetActive(false);
        }
        else
        {
            if (!m_ItemBackground.activeSelf)
            {
                m_ItemBackground.SetActive(true);
            }
        }
    }

    //进入VIP商店
    private void DoEnterVipShopUI(GameObject obj)
    {
        Debugger.Log("VIP商店", "#00ff00");
        // Each tab handler follows the same pattern. It ignores a click on the current tab, stores
        // the tab being left in m_LastShopEnums so RefreshPage recycles that tab's rows, switches
        // the shared tab value, then requests data from the server.
        if (GameManager.instrance.m_ShopEnums == ShopList.ShopView)
        {
            return;
        }
        else
        {
            m_LastShopEnums = GameManager.instrance.m_ShopEnums;
            GameManager.instrance.m_ShopEnums = ShopList.ShopView;
            TcpSend.RequestStoreMsg();
        }
    }

    //进入限时优惠商店
    private void DoEnterBenefitShopUi(GameObject obj)
    {
        Debugger.Log("限时优惠商店", "#00ff00");
        if (GameManager.instrance.m_ShopEnums == ShopList.shopBenefit)
        {
            return;
        }
        else
        {
            m_LastShopEnums = GameManager.instrance.m_ShopEnums;
            GameManager.instrance.m_ShopEnums = ShopList.shopBenefit;
            TcpSend.RequestStoreMsg();
        }
    }
    //进入公会商店
    private void DoEnterUnionShopUI(GameObject obj)
    {
        Debugger.Log("公会商店界面", "#00ff00");
        if (GameManager.instrance.m_ShopEnums == ShopList.ShopUnion)
        {
            return;
        }
        else
        {
            // Requires a guild. If gangShopMsg exists and its shop level is below 1, a message
            // shows instead; a null gangShopMsg still lets the request through.
            if (GameManager.uInfo.gangId > 0)
            {
                if (UIManager.instance.gangShopMsg != null && UIManager.instance.gangShopMsg.shopLevel < 1)
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1333));
                }
                else
                {
                    m_LastShopEnums = GameManager.instrance.m_ShopEnums;
                    GameManager.instrance.m_ShopEnums = ShopList.ShopUnion;
                    // Requests the shop for the player's own id, which StartTimeCount later reuses
                    // through m_GetPlayId.
                    TcpSend.ReqGangShop(GameManager.uInfo.playerId);
                }
            }
            else
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1439));
            }
            
            
           
           
        }
    }

    private void RefreshTime(int time)
    {
        // Splits seconds into whole days and the rest: 200000 s gives day 2 with 27200 s left.
        int secondInDay = SECONDINDAY;
        int day = time / secondInDay;
        time -= day * secondInDay;
        m_RefreshTime.text = XMLManager.GetContentDSTplt(4844) + string.Format(XMLManager.GetContentDSTplt(879), day) + "  " +
                            MyTool.TimeFormat(time, 3);
    }

    private IEnumerator StartTimeCount()
    {
        // Runs until stopped by name. Each second it redraws the week countdown and the remaining
        // time on the shown guild rows.
        while (true)
        {
            RefreshTime(m_refreshTime);
            for (int i = 0; i < m_showNum; i++)
            {
                // Guards against m_showNum being larger than the row list.
                if (i < m_UnionShopList.Count)
                {
                    m_UnionShopList[i].GetComponent<UnionShopItem>().SetSurplusTime();
                }
            }
            yield return new WaitForSeconds(1.0f);
            // When the count reads 0 after the wait, the guild shop is requested again. The count
            // is decremented on every pass, so it goes below zero unless the coroutine is
            // restarted.
            if (m_refreshTime == 0)
            {
                TcpSend.ReqGangShop(m_GetPlayId);
            }
            m_refreshTime--;

        }
    }

    //进入遗迹商店
    private void DoEnterRuinShopUI(GameObject obj)
    {
        Debugger.Log("神器商店界面", "#00ff00");
        if (GameManager.instrance.m_ShopEnums == ShopList.ShopRuin)
        {
            return;
        }
        else
        {
            // The ruin tab sends no request. After the level check, RefreshPage runs directly with
            // no arguments, and its InitPage path creates the relic panel in RefreshItems.
            int openLv = XMLManager.GetBaseConfigDSTplt("RelicwarStoreOpenLv").config_value[0];
            if (GameManager.uInfo.level < openLv)
            {
                UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1380), openLv));
            }
            else
            {
                m_LastShopEnums = GameManager.instrance.m_ShopEnums;
                GameManager.instrance.m_ShopEnums = ShopList.ShopRuin;
                RefreshPage();
            }
            
        }
    }

    //进入钻石界面
    private void DoEnterDiamondUI(GameObject obj)
    {
        Debugger.Log("钻石界面", "#00ff00");
        if (GameManager.instrance.m_ShopEnums == ShopList.ShopDiamond)
        {
            return;
        }
        else
        {
            m_LastShopEnums = GameManager.instrance.m_ShopEnums;
            GameManager.instrance.m_ShopEnums = ShopList.ShopDiamond;
            TcpSend.RequestStoreMsg();
        }
    }

    //购买道具返回客户端判断
    private void GetItemAtturbite(params object[] args)
    {
        // The first two notification arguments must be ints; they go straight to the display
        // panel.
        UIManager.instance.OpenDisplayPanel((int)args[0], (int)args[1]);
        //刷新战场商店
        if (GameManager.instrance.m_ShopEnums == ShopList.ShopCamp)
        {
            // On the camp tab, the currency count is re-read and every row is re-priced against
            // it.
            m_Price = GameManager.instrance.GetItemNum(288);
            m_ShopMoneyText.text = m_Price.ToString();
            for (int i = 0; i < m_CampShopList.Count; i++)
            {
                m_CampShopList[i].RestShopItemData(m_Price);
            }
        }
    }

    //获取限时优惠商店刷新信息
    private void GetBenefitRefresh(params object[] args)
    {
        // args[0] carries the updated offer, and its index is 1-based. Index 1 updates row 0,
        // which first shows its item through OpenDisplayPanel and then takes the new data.
        BenefitStoreInfo benefitInfo = (BenefitStoreInfo)args[0];
        UIManager.instance.OpenDisplayPanel(m_BenefitShopList[benefitInfo.index - 1].m_showId, 1);
        m_BenefitShopList[benefitInfo.index - 1].Init((BenefitStoreInfo)args[0]);
    }


    private void DoEnterReputationUI(GameObject obj)
    {
        Debugger.Log("声望界面", "#00ff00");
        if (GameManager.instrance.m_ShopEnums == ShopList.ShopReputation)
        {
            return;
        }
        else
        {
            m_LastShopEnums = GameManager.instrance.m_ShopEnums;
            GameManager.instrance.m_ShopEnums = ShopList.ShopReputation;
            TcpSend.RequestStoreMsg();
        }
    }

    //修改商店列表顺序
    private void SetListSort()
    {
        // Stable partition of the shared goldStoreInfoList. Entries with a non-zero buyLimit keep
        // their order at the front and zero entries follow, so limits [0,2,0,5] become [2,5,0,0].
        m_SetGoldGoodsSort.Clear();
        //先添加剩余次数不为0的
        GameManager.storeInfo.goldStoreInfoList.ForEach(p =>
        {
            if (p.buyLimit != 0)
            {
                m_SetGoldGoodsSort.Add(p);
            }
        });
        //再添加剩余次数为0的（不可购买的）
        GameManager.storeInfo.goldStoreInfoList.ForEach(p =>
        {
            if (p.buyLimit == 0)
            {
                m_SetGoldGoodsSort.Add(p);
            }
        });
        // The shared list is replaced in place, so later readers of storeInfo see the new order.
        GameManager.storeInfo.goldStoreInfoList.Clear();
        m_SetGoldGoodsSort.ForEach(p =>
        {
            GameManager.storeInfo.goldStoreInfoList.Add(p);
        });
        // Row i is filled from entry i, which needs at least as many entries as RefreshPage
        // created rows.
        for (int i = 0; i < m_goldGoodsList.Count; i++)
        {
            m_goldGoodsList[i].Init(GameManager.storeInfo.goldStoreInfoList[i]);//声望购物物品
        }
    }

    //进入战场商店
    private void DoEnterCampShopUI(GameObject obj)
    {
        Debugger.Log("战场商店界面", "#00ff00");
        if (GameManager.instrance.m_ShopEnums == ShopList.ShopCamp)
        {
            return;
        }
        else
        {
            // The opening level comes from CampwarOpenLv. Below it, a fly text shows the level and
            // the tab stays unchanged.
            if (GameManager.uInfo.level >= XMLManager.GetBaseConfigDSTplt("CampwarOpenLv").config_value[0])
            {
                m_LastShopEnums = GameManager.instrance.m_ShopEnums;
                GameManager.instrance.m_ShopEnums = ShopList.ShopCamp;
                TcpSend.ReqFBGetShopItems();
            }
            else
            {
                UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1442), XMLManager.GetBaseConfigDSTplt("CampwarOpenLv").config_value[0]));
            }
            
        }
    }

    //回收Item
    private void RecycleItem()
    {
        // Empties the list of the tab in m_LastShopEnums: the tab being left, or the current tab
        // on a repeat refresh. Each loop stops at the first null entry, and the list is cleared
        // either way.
        switch (m_LastShopEnums)
        {
            // None is treated like VIP.
            case ShopList.None:
                for (int i = 0; i < vipList.Count; i++)
                {
                    if (null == vipList[i])
                    {
                        break;
                    }
                    PoolManager.instrance.RecycleResource(vipList[i].gameObject,false);
                }
                vipList.Clear();
                break;
            case ShopList.shopBenefit:
                for (int i = 0; i < m_BenefitShopList.Count; i++)
                {
                    if (null == m_BenefitShopList[i])
                    {
                        break;
                    }
                    PoolManager.instrance.RecycleResource(m_BenefitShopList[i].gameObject, false);
                }
                m_BenefitShopList.Clear();
                break;
            case ShopList.ShopView:
                for (int i = 0; i < vipList.Count; i++)
                {
                    if (null == vipList[i].gameObject)
                    {
                        break;
                    }
                    PoolManager.instrance.RecycleResource(vipList[i].gameObject,false);
                }
                vipList.Clear();
                break;
            case ShopList.ShopDiamond:
                for (int i = 0; i < m_diamondGoodsList.Count; i++)
                {
                    if (null == m_diamondGoodsList[i].gameObject)
                    {
                        break;
                    }
                    PoolManager.instrance.RecycleResource(m_diamondGoodsList[i].gameObject,false);
                }
                m_diamondGoodsList.Clear();
                break;
            case ShopList.ShopReputation:
                for (int i = 0; i < m_goldGoodsList.Count; i++)
                {
                    if (null == m_goldGoodsList[i].gameObject)
                    {
                        break;
                    }
                    PoolManager.instrance.RecycleResource(m_goldGoodsList[i].gameObject,false);
                }
                m_goldGoodsList.Clear();
                break;
            case ShopList.ShopCamp:
                for (int i = 0; i < m_CampShopList.Count; i++)
                {
                    if (null == m_CampShopList[i].gameObject)
                    {
                        break;
                    }
                    PoolManager.instrance.RecycleResource(m_CampShopList[i].gameObject, false);
                }
                m_CampShopList.Clear();
                break;
            case ShopList.ShopUnion:
                for (int i = 0; i < m_UnionShopList.Count; i++)
                {
                    if (null == m_UnionShopList[i].gameObject)
                    {
                        break;
                    }
                    PoolManager.instrance.RecycleResource(m_UnionShopList[i], false);
                }
                m_UnionShopList.Clear();
                break;
            case ShopList.ShopRuin:
                // The ruin tab returns only the relic panel.
                PoolManager.instrance.RecycleResource(m_RelicShopPanel, false);
                break;

        }
    }

    /// <summary>
    /// Order matters. First the rows of m_LastShopEnums are recycled, then the current tab is
    /// marked as last so a repeat refresh recycles its own rows. Rows are then built for the
    /// current tab, and InitPage fills them and starts the timers. On the guild tab, args[0] must
    /// be a ResGangShopInfoMsg.
    /// </summary>
    public override void RefreshPage(params object[] args)
    {
        RecycleItem();
        m_LastShopEnums = GameManager.instrance.m_ShopEnums;
        int count = 0;
        switch (GameManager.instrance.m_ShopEnums)
        {
            case ShopList.ShopView:
                BtnShow(m_VipBtn);
                count = GameManager.storeInfo.buyVipShopList.Count;
                // Rows are created only from index 3 onward; RefreshItems maps each row back to
                // its entry.
                for (int i = 3; i < GameManager.storeInfo.buyVipShopList.Count; i++)
                {
                    VipShopItem tmpVip = PoolManager.instrance.GetResource("UI_VipShopItem", m_Table.transform).GetComponent<VipShopItem>();
                    vipList.Add(tmpVip);
                }
                break;
            case ShopList.shopBenefit:
                BtnShow(m_BenefitBtn);
                count = GameManager.storeInfo.benefitStoreInfoList.Count;
                for (int i = 0 ; i < count ;i++)
                {
                    ShopBenefitItem tmpBenefit = PoolManager.instrance.GetResource("UI_ShopBenefitItem", m_benefitTable.transform, LayerMask.NameToLayer("UI")).GetComponent<ShopBenefitItem>();
                    m_BenefitShopList.Add(tmpBenefit);
                }
                //反向添加table， 解决trapzoom的问题
                for (int i = count - 1; i >= 0; i--)
                {
                    // Reverse reparenting leaves the children in reverse list order, so with 3
                    // rows the table holds 2, 1, 0.
                    m_BenefitShopList[i].transform.SetParent(null);
                    m_BenefitShopList[i].transform.SetParent(m_benefitTable.transform);
                }
                m_benefitTable.repositionNow = true;
                break;
            case ShopList.ShopDiamond:
                BtnShow(m_DiamondBtn);
                count = GameManager.storeInfo.diamondStoreInfoList.Count;
                for (int i = 0; i < count; i++)
                {
                    // Diamond rows are filled here, because RefreshItems does nothing for this
                    // tab.
                    GameObject go = PoolManager.instrance.GetResource("UI_ShopDiamondItem", m_Table.transform, LayerMask.NameToLayer("UI"));
                    ShopDiamondItem bgoodsItem = go.GetComponent<ShopDiamondItem>();
                    bgoodsItem.Init(GameManager.storeInfo.diamondStoreInfoList[i]);
                    m_diamondGoodsList.Add(bgoodsItem);
                    go = null;
                    bgoodsItem = null;
                }
                break;
            case ShopList.ShopReputation:
                BtnShow(m_ReputationBtn);
                count = GameManager.storeInfo.goldStoreInfoList.Count;
                for (int i = 0;i < count;i ++ )
                {
                    // Reputation rows are created empty, and SetListSort fills them in
                    // RefreshItems.
                    GameObject go = PoolManager.instrance.GetResource("UI_ShopGoldItem", m_Table.transform,LayerMask.NameToLayer("UI"));
                    ShopGoldItem bgoodsItem = go.GetComponent<ShopGoldItem>();
                    m_goldGoodsList.Add(bgoodsItem);
                }
                break;
            case ShopList.ShopCamp:
                BtnShow(m_CampShopBtn);
                m_Price = GameManager.instrance.GetItemNum(288);
                m_ShopMoneyText.text = m_Price.ToString();
                // Rows are built only when the list is empty; RecycleItem empties it when the camp
                // tab was the last tab.
                if (m_CampShopList.Count == 0)
                {
                    // Row order follows the config DataSet. A server item with no config entry
                    // gets no row, and each matching pair adds one row.
                    foreach (KeyValuePair<int, T_base_battlefield_store_Template> item in XMLManager.baseBattleFieldStore.DataSet)
                    {
                        for (int i = 0; i < GameManager.instrance.m_FBShopItemList.Count; i++)
                        {
                            if (item.Value.itemId == GameManager.instrance.m_FBShopItemList[i].itemId)
                            {
                                GameObject go = PoolManager.instrance.GetResource("UI_CampShopItem", m_Table.transform, LayerMask.NameToLayer("UI"));
                                CampShopItem bgoodsItem = go.GetComponent<CampShopItem>();
                                FBShopItem shopItem = GameManager.instrance.m_FBShopItemList[i];
                                bgoodsItem.Init(shopItem.itemId, shopItem.price, m_Price);
                                m_CampShopList.Add(bgoodsItem);
                                go = null;
                                bgoodsItem = null;
                                shopItem = null;
                                m_Table.repositionNow = true;
                                m_ScrollBar.value = 0;
                            }
                        }
                    }

                }
                break;
            case ShopList.ShopUnion:
                BtnShow(m_UnionShopBtn);
                ResGangShopInfoMsg msg = (ResGangShopInfoMsg)args[0];
                // m_showNum limits the rows that StartTimeCount updates. The reference time below
                // is m_startTime plus msg.overTime and GlobelManager.CHAT_TIMER seconds.
                m_showNum = msg.goodInfos.Count;
                m_GetPlayId = GameManager.uInfo.playerId;          
                //获取到参考时间   
                DateTime sDt = m_startTime.AddSeconds(msg.overTime + GlobelManager.CHAT_TIMER);
                //commonConfig==>[公会商店每周刷新时间] 星期|时|分
                //刷新时间
                int refresh = (m_UnionShopRefreshValue[0] - 1) * SECONDINDAY + m_UnionShopRefreshValue[1] * 60 * 60 + m_UnionShopRefreshValue[2] * 60;
                //当前时间
                int curTime = ((int)sDt.DayOfWeek - 1) * SECONDINDAY + sDt.Hour * 60 * 60 + sDt.Minute * 60 + sDt.Second;
                //刷新时间越大那么剩余时间越小
                if (refresh > curTime)
                {
                    // Both values are seconds since Monday 00:00. With config [3, 4, 0], refresh
                    // is 187200. At Tuesday 10:00, curTime is 122400, giving 64800 s. At Thursday
                    // 00:00, curTime is 259200, giving 604800 - 72000 = 532800 s, which is next
                    // Wednesday 04:00.
                    m_refreshTime = refresh - curTime;
                }
                else
                {
                    //一周时间
                    m_refreshTime = SECONDINDAY * 7 - (curTime - refresh);
                }
                //每次均执行初始化（避免出现重复刷新问题）
                StopCoroutine("StartTimeCount");
                // Existing rows are hidden, reused in order for the new goods, and extra rows come
                // from the pool. Rows beyond the goods count stay hidden.
                for (int i = 0; i < m_UnionShopList.Count; i++)
                {
                    m_UnionShopList[i].SetActive(false);
                }
                //生成item对象并赋初值
                for (int i = 0; i < msg.goodInfos.Count; i++)
                {
                    if (i < m_UnionShopList.Count)
                    {
                        m_UnionShopList[i].SetActive(true);
                        m_UnionShopList[i].GetComponent<UnionShopItem>().SetData(msg.goodInfos[i], m_GetPlayId);
                    }
                    else
                    {
                        GameObject go = PoolManager.instrance.GetResource("UI_UnionShopItem", m_Table.transform);
                        go.GetComponent<UnionShopItem>().SetData(msg.goodInfos[i], m_GetPlayId);
                        m_UnionShopList.Add(go);
                    }
                }
                //将已经购买的Item调整顺序至末位
                for (int i = 0; i < msg.goodInfos.Count; i++)
                {
                    // num 0 marks a sold-out good, and its row moves to the end of the table's
                    // children.
                    if (msg.goodInfos[i].num == 0)
                    {
                        m_UnionShopList[i].transform.SetParent(null);
                        m_UnionShopList[i].transform.SetParent(m_Table.transform);
                    }

                }
                // Started only after the stop above, so a single copy counts down.
                StartCoroutine("StartTimeCount");
                break;
            case ShopList.ShopRuin:

                break;
        }
        // InitPage also runs RefreshItems and SetOtherInfo for the tab just built.
        InitPage();
    }

    private void SetOtherInfo()
    {
        // Sets three things per tab. The icon index is VIP 0, diamond 1, reputation 2, ruin 3,
        // camp 4, guild 5, limited offer 6. The currency sprite shows for reputation and camp
        // only. The timer label shows for VIP, reputation and guild.
        switch (GameManager.instrance.m_ShopEnums)
        {
            case ShopList.None:
                break;
            case ShopList.ShopView:
                SetIconShow(m_ShopInfoShow[0]);
                m_ShopMoney.gameObject.SetActive(false);
                m_RefreshTime.gameObject.SetActive(true);
                break;
            case ShopList.shopBenefit:
                SetIconShow(m_ShopInfoShow[6]);
                m_ShopMoney.gameObject.SetActive(false);
                m_RefreshTime.gameObject.SetActive(false);
                break;
            case ShopList.ShopDiamond:
                SetIconShow(m_ShopInfoShow[1]);
                m_ShopMoney.gameObject.SetActive(false);
                m_RefreshTime.gameObject.SetActive(false);
                break;
            case ShopList.ShopReputation:
                SetIconShow(m_ShopInfoShow[2]);
                m_ShopMoney.gameObject.SetActive(true);
                m_ShopMoney.spriteName = "common_honor";
                m_ShopMoneyText.text = GameManager.uInfo.reputation.ToString();
                m_RefreshTime.gameObject.SetActive(true);
                break;
            case ShopList.ShopRuin:
                SetIconShow(m_ShopInfoShow[3]);
                m_ShopMoney.gameObject.SetActive(false);
                m_RefreshTime.gameObject.SetActive(false);
                break;
            case ShopList.ShopCamp:
                SetIconShow(m_ShopInfoShow[4]);
                m_ShopMoney.gameObject.SetActive(true);
                // The camp amount text is left as m_Price set it in RefreshPage or
                // GetItemAtturbite.
                m_ShopMoney.spriteName = "common_glory";
                m_RefreshTime.gameObject.SetActive(false);
                break;
            case ShopList.ShopUnion:
                SetIconShow(m_ShopInfoShow[5]);
                m_ShopMoney.gameObject.SetActive(false);
                m_RefreshTime.gameObject.SetActive(true);
                break;
        }
    }
    //设置左侧图标的变色
    private void SetIconShow(GameObject go)
    {
        // Keeps exactly one tab icon active by hiding the last one before showing the new one.
        if (null != m_lastIcon)
        {
            m_lastIcon.SetActive(false);
        }

        go.SetActive(true);      
        m_lastIcon = go;
    }
    //可能的提示生成
    //正常情况 战神装备（遗迹商店）
    private void DoGodTip()
    {
        // Below the ruin opening level, the red point is left as it was.
        int openLv = XMLManager.GetBaseConfigDSTplt("RelicwarStoreOpenLv").config_value[0];
        if (GameManager.uInfo.level < openLv)
        {
            return;
        }
        bool show = false;
        bool isHasGod = false;
        List<EquipInfo> godEquips = new List<EquipInfo>();
        foreach (var equip in GameManager.equipList)
        {
            // Any equipment entry with strengthenLv -1 and type Equipment turns the point on, as
            // does essence reaching the relicwarLottery value.
            if (equip.Value.strengthenLv == -1 && equip.Value.type == (int)BagSubType.Equipment)
            {
                godEquips.Add(equip.Value);
            }
        }

        if (godEquips.Count > 0)
        {
            isHasGod = true;
        }        

        if (isHasGod)
        {
            show = true;
        }

        if (GameManager.uInfo.essence >= XMLManager.GetBaseConfigDSTplt("relicwarLottery").config_value[0])
        {
            show = true;
        }
        m_TipPoint.SetActive(show);
    }
    

}
