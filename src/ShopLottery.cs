/*
 * Runs the shop lottery page, where the player draws with gold or diamonds, once or ten times.
 * Awake caches the widgets and wires the buttons. InitPage fills in prices and button tints and
 * starts the CoolDown coroutines, which call SetTime every frame to show free-draw timers. DoBuy
 * reads the clicked button's name, checks whether the draw is free or affordable, sends the
 * request, and saves m_lotteryType, m_lotteryNum and m_needNum. The response path
 * (ShowGetItemTipData, ShowReward, ShowModelInfo) reads those three fields later, so DoBuy must
 * run first. The reward screen finally gets DoBuyAgain as its repeat callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tint rule for the four draw buttons: white means the draw is allowed and black means the level
/// is too low or the player can't pay. InitPage, SetTime, UpdateGold, UpdateDiamond and
/// ShowGetItemTipData each recompute this same rule, so a change to it must be made in every one of
/// them.
/// </summary>
public class ShopLottery : View {

    //单抽 金币
    private UISprite m_goldOneBtn;
    private UILabel m_goldOneBtnLabel;
    private UILabel m_goldOneLabel;
    private UILabel m_goldOneTime;

    //单抽 钻石
    private UISprite m_diaOneBtn;
    private UILabel m_diaOneBtnLabel;
    private UILabel m_dianOeLabel;
    private UILabel m_diaOneTime;

    //十连抽 金币
    private UISprite m_goldTenBtn;
    private UILabel m_goldTenLabel;

    //十连抽 钻石
    private UISprite m_diaTenBtn;
    private UILabel m_diaTenLabel;
    int m_goldOneNum = 0;
    int m_diaOneNum = 0;
    int m_goldTenNum = 0;
    int m_diaTenNum = 0;
    /// <summary>
    /// True while a gold single draw can be taken for free. InitPage sets it, and SetTime updates
    /// it every frame during the countdown. DoBuy passes it with the request and skips the gold
    /// price check when it is true.
    /// </summary>
    bool m_free;
    /// <summary>
    /// Diamond counterpart of m_free. It depends only on the diamond cooldown, because diamonds
    /// have no daily free limit here.
    /// </summary>
    bool m_diaFree;
    /// <summary>
    /// content[1] is the single-draw button label while a free draw is available; content[0] is
    /// used otherwise.
    /// </summary>
    string[] content = new string[] { XMLManager.GetContentDSTplt(6136), XMLManager.GetContentDSTplt(6137) };

    /// <summary>
    /// Taken from the first part of the clicked button's name. The response path reads it later to
    /// choose the effect prefab, and it is passed to the reward screen.
    /// </summary>
    int m_lotteryType;//抽奖类型(1 金币 2钻石)
    /// <summary>
    /// Taken from the second part of the button name, so it is 1 or 10 for the draw buttons. Code
    /// only compares it with 1; any other value takes the ten-draw branches.
    /// </summary>
    int m_lotteryNum;//1为单抽，2为10连抽

    /// <summary>
    /// Keyed by a sequential 0-based index in the order heroes are found, not by hero id. This lets
    /// ShowReward and ShowModelInfo index it with the m_GetIndex counter.
    /// </summary>
    Dictionary<int, GetItemShowHero> m_HeroItemList = new Dictionary<int, GetItemShowHero>();//随机到英雄信息
    /// <summary>
    /// Each inner list is read as [id, count, RewardType value]. It is assigned from response
    /// args[0]; the second list comes from args[2].
    /// </summary>
    List<List<int>> m_itemSecondListId = new List<List<int>>();//数组表示物品名称物品数量
    List<List<int>> m_itemSecondListId2 = new List<List<int>>();//数组表示物品名称物品数量


    List<ArenRewardItem> mRewardList = new List<ArenRewardItem>();//显示物品列表
    List<ArenRewardItem> mRewardList2 = new List<ArenRewardItem>();//显示物品列表

    /// <summary>
    /// Item ids from response args[1]. ShowReward compares them with each hero's need_item to
    /// detect heroes the draw may have completed.
    /// </summary>
    List<int> m_listItem = new List<int>(); //显示到的物品
    List<int> m_listItem2 = new List<int>(); //显示到的物品
    UISprite onePreicSprie;
    /// <summary>
    /// Used first as the next key while ShowReward fills m_HeroItemList, then reset to 0 and used
    /// as the cursor that ShowModelInfo advances.
    /// </summary>
    int m_GetIndex = 0;
    GameObject m_ModelObj;

    //是否显示半价图片
    UILabel m_GetTenGlodTip;
    UILabel m_GetTenDiamondTip;
    /// <summary>
    /// Cost figure set by DoBuy and handed to the reward screen together with the reward lists.
    /// </summary>
    private int m_needNum;


    /// <summary>
    /// Draw effect spawned per response. RemoveEffect returns it to the pool.
    /// </summary>
    GameObject m_effect;
    GameObject m_rewardObj;

    /// <summary>
    /// Pooled notice icons. The start of InitPage recycles them, so repeated InitPage calls do not
    /// stack icons.
    /// </summary>
    List<RewardItemScript> m_noticeList = new List<RewardItemScript>();
    Transform m_effectPanel;

    /// <summary>
    /// Blocking mask, shown from the moment a response arrives until ShowReward's first 1.2 seconds
    /// have passed.
    /// </summary>
    GameObject m_effectMask;
    GameObject m_goldRedTips;
    GameObject m_diamondRedTips;
    GameObject m_ShowModel;


    UILabel m_noticeLab;
    UITable m_noticeParent;

    UISprite m_halfPrice;
    public ShopLottery()
    {

    }

    void Awake() {
        //初始化 查找按钮控件
        m_goldOneBtn = transform.FindChild("ShopLottery/1/One/1_1").GetComponent<UISprite>();
        m_goldOneBtnLabel = transform.FindChild("ShopLottery/1/One/1_1/Label").GetComponent<UILabel>();
        m_goldOneLabel = transform.FindChild("ShopLottery/1/One/Price").GetComponent<UILabel>();
        m_goldOneTime = transform.FindChild("ShopLottery/1/One/FreeTime").GetComponent<UILabel>();
        m_goldRedTips = transform.FindChild("ShopLottery/1/One/RedTips").gameObject;

        m_diaOneBtn = transform.FindChild("ShopLottery/2/One/2_1").GetComponent<UISprite>();
        m_diaOneBtnLabel = transform.FindChild("ShopLottery/2/One/2_1/Label").GetComponent<UILabel>();
        m_dianOeLabel = transform.FindChild("ShopLottery/2/One/Price").GetComponent<UILabel>();
        m_diaOneTime = transform.FindChild("ShopLottery/2/One/FreeTime").GetComponent<UILabel>();
        m_diamondRedTips = transform.FindChild("ShopLottery/2/One/RedTips").gameObject;

        m_goldTenBtn = transform.FindChild("ShopLottery/1/Ten/1_10").GetComponent<UISprite>();
        m_goldTenLabel = transform.FindChild("ShopLottery/1/Ten/Price").GetComponent<UILabel>();
        m_halfPrice = m_goldTenBtn.transform.FindChild("HalfPrice").GetComponent<UISprite>();

        m_diaTenBtn = transform.FindChild("ShopLottery/2/Ten/2_10").GetComponent<UISprite>();
        m_diaTenLabel = transform.FindChild("ShopLottery/2/Ten/Price").GetComponent<UILabel>();

        m_GetTenGlodTip = transform.FindChild("ShopLottery/1/Lable").GetComponent<UILabel>();
        m_GetTenDiamondTip = transform.FindChild("ShopLottery/2/Lable").GetComponent<UILabel>();


        m_effectPanel = transform.FindChild("EffectPanel");
        m_effectMask = transform.FindChild("ShopLottery/EffectMask").gameObject;

        
        m_noticeLab = transform.FindChild("ShopLottery/2/Notice").GetComponent<UILabel>();
        m_noticeParent = transform.FindChild("ShopLottery/2/Table").GetComponent<UITable>();

        // Preview button names end in "_1" or "_2", and DoPreview uses that suffix to pick the
        // gold or diamond preview list.
        m_previewBtn1 = transform.FindChild("ShopLottery/1/Preview_1").gameObject;
        m_previewBtn2 = transform.FindChild("ShopLottery/2/Preview_2").gameObject;
        m_previewPanel = transform.FindChild("PreviewPanel").gameObject;
        m_pvItemlist = transform.FindChild("PreviewPanel/ItemList").gameObject;
        m_pvTable = transform.FindChild("PreviewPanel/ItemList/Table").gameObject;
        m_previewCloseBtn = transform.FindChild("PreviewPanel/BackBtn").gameObject;
        SetGetItemNumLablShow();
        //添加购买事件
        UIEventListener.Get(m_goldOneBtn.gameObject).onClick = DoBuy;
        UIEventListener.Get(m_diaOneBtn.gameObject).onClick = DoBuy;
        UIEventListener.Get(m_goldTenBtn.gameObject).onClick = DoBuy;
        UIEventListener.Get(m_diaTenBtn.gameObject).onClick = DoBuy;
        UIEventListener.Get(m_previewBtn1).onClick = DoPreview;
        UIEventListener.Get(m_previewBtn2).onClick = DoPreview;
        UIEventListener.Get(m_previewCloseBtn).onClick = DoClosePreview;
        // Read once here. m_preTenGold is the reference ten-draw gold price: a current price below
        // it marks the discounted state. The two preview configs are sorted in place each time the
        // preview opens.
        m_preTenGold = XMLManager.GetBaseConfigDSTplt("tenLotteryOfGold").config_value[0];
        PreviewLotteryOfGold = XMLManager.GetBaseConfigDSTplt("PreviewLotteryOfGold");
        PreviewLotteryOfDiamond = XMLManager.GetBaseConfigDSTplt("PreviewLotteryOfDiamond");
    }
    void OnEnable()
    {
        // The lottery response notification drives the whole reward display; the gold and diamond
        // notifications only re-tint buttons. These must stay paired with the removals in
        // OnDisable, or handlers accumulate across enables.
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ShopLotteryBack), ShowGetItemTipData);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ShopLotteryGoldUpdate), UpdateGold);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ShopLotteryDiamondUpdate), UpdateDiamond);
    }

    void OnDisable()
    {
        // Returns the pooled effect, reward panel and hero model so they do not outlive the page.
        RemoveEffect();
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ShopLotteryBack), ShowGetItemTipData);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ShopLotteryGoldUpdate), UpdateGold);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ShopLotteryDiamondUpdate), UpdateDiamond);

        if (m_rewardObj != null)
        {
            PoolManager.instrance.RecycleResource(m_rewardObj);
            m_rewardObj = null;
        }

        if (m_ShowModel != null)
        {
            PoolManager.instrance.RecycleResource(m_ShowModel);
            m_ShowModel = null;
        }
        // Clears the guide lottery flags so that reopening the page does not find a guide draw
        // still marked as in progress.
        GuideManager.instance.isFlagGoldDraw = false;
        GuideManager.instance.isDiamondDraw = false;
        isDoGuideLottery = false;
    }
    #region 页面界面及属性初始化方法

    /// <summary>
    /// Called to refresh the whole page. Notice icons from a previous call are recycled before new
    /// ones are created.
    /// </summary>
    public override void InitPage() {
        if (m_noticeList.Count > 0)
        {
            for (int i = 0; i < m_noticeList.Count;i++ )
            {
                PoolManager.instrance.RecycleResource(m_noticeList[i].gameObject, true);
            }
            m_noticeList.Clear();
        }
        // Resets to the undiscounted look before the price check below decides again.
        m_halfPrice.enabled = false;
        m_goldTenLabel.color = Color.white;
        // All price and tint work depends on normalLotteryInfo; tenLotteryInfo is read under the
        // same check.
        if (GameManager.storeInfo.normalLotteryInfo != null)
        {
            m_goldOneLabel.text = GameManager.storeInfo.normalLotteryInfo.goldPrice.ToString();
            m_dianOeLabel.text = GameManager.storeInfo.normalLotteryInfo.diamondPrice.ToString();
            m_goldTenLabel.text = GameManager.storeInfo.tenLotteryInfo.goldPrice.ToString();
            m_diaTenLabel.text = GameManager.storeInfo.tenLotteryInfo.diamondPrice.ToString();

            // Discount check. For example, with m_preTenGold 1000 and a current price of 500, the
            // half-price sprite shows and the label turns purple; at 1000 neither happens.
            if (GameManager.storeInfo.tenLotteryInfo.goldPrice < m_preTenGold)
            {
                m_halfPrice.enabled = true;
                m_goldTenLabel.color = GlobelManager.COLOR_PURPLE;
            }
            NormalLotteryInfo norLott = GameManager.storeInfo.normalLotteryInfo;
            // Free gold draws left today: the configured daily limit minus draws used. For
            // example, a limit of 5 with 2 used gives 3.
            int surNum = int.Parse(GameManager.ReceivedConfig["LotteryOfGoldAwardDailyTime"]) - GameManager.storeInfo.normalLotteryInfo.times;
            //免费抽金币次数是不是大于0 且等级开放
            m_free = (int)GameManager.uInfo.freeMoneyLottery <= 0 && (GameManager.uInfo.level >= XMLManager.GetBaseConfigDSTplt("openDrawLevel").config_value[0] && surNum > 0);
            // Free as soon as the diamond timer reaches 0 or below. The level check is added only
            // for the red dot on the next line.
            m_diaFree = norLott.diamondFree <= 0f ? true : false;
            m_goldRedTips.SetActive(m_free);
            m_diamondRedTips.SetActive(m_diaFree && GameManager.uInfo.level >= XMLManager.GetBaseConfigDSTplt("openDrawLevel").config_value[0]);
            int opendraw = XMLManager.GetBaseConfigDSTplt("openDrawLevel").config_value[0];
            // Black when the level is too low, or when the draw is not free and costs more than
            // the player's gold. For example, at price 200 with 150 gold and no free draw, the
            // button is black.
            if (GameManager.uInfo.level < opendraw || (!m_free && (GameManager.storeInfo.normalLotteryInfo.goldPrice > GameManager.uInfo.gold))) {
                m_goldOneBtn.color = Color.black;
            }
            else {
                m_goldOneBtn.color = Color.white;
            }

            // Ten-draws are never free, so only level and price decide the tint.
            if (GameManager.uInfo.level < opendraw || (GameManager.storeInfo.tenLotteryInfo.goldPrice > GameManager.uInfo.gold)) {
                m_goldTenBtn.color = Color.black;
            }
            else {
                m_goldTenBtn.color = Color.white;
            }

            if (GameManager.uInfo.level < opendraw || (!m_diaFree && (GameManager.storeInfo.normalLotteryInfo.diamondPrice > GameManager.uInfo.diamond))) {
                m_diaOneBtn.color = Color.black;
            }
            else {
                m_diaOneBtn.color = Color.white;
            }

            if (GameManager.uInfo.level < opendraw || (GameManager.storeInfo.tenLotteryInfo.diamondPrice > GameManager.uInfo.diamond)) {
                m_diaTenBtn.color = Color.black;
            }
            else {
                m_diaTenBtn.color = Color.white;
            }
        }

        if (GameManager.storeInfo.normalLotteryInfo != null)
        {
            // One countdown per currency (1 gold, 2 diamond), each calling SetTime every frame
            // with whole seconds remaining.
            StartCoroutine(CoolDown(GameManager.storeInfo.normalLotteryInfo.goldFree, 1));
            StartCoroutine(CoolDown(GameManager.storeInfo.normalLotteryInfo.diamondFree, 2));
        }
        // When a limited lottery event is present, its date range is formatted into the notice and
        // each item id in it becomes a pooled icon.
        if (GameManager.storeInfo.lottery != null)
        {
            m_noticeLab.gameObject.SetActive(true);
            m_noticeLab.text = String.Format(XMLManager.GetContentDSTplt(1280), GameManager.storeInfo.lottery.startTime, GameManager.storeInfo.lottery.endTime);
            for (int i = 0; i < GameManager.storeInfo.lottery.itmeIds.Count;i++ )
            {
                RewardItemScript script = PoolManager.instrance.GetResource("UI_ShopNoticeItem", m_noticeParent.transform, -1).GetComponent<RewardItemScript>();
                ArenRewardItem tmp = new ArenRewardItem();
                tmp.id = GameManager.storeInfo.lottery.itmeIds[i];
                tmp.type = RewardType.Item;
                script.Init(tmp, false);
                tmp = null;
                m_noticeList.Add(script);

            }
            // Asks the table to lay out again after all icons have been added.
            m_noticeParent.repositionNow = true;
            
        }
        else
        {
            m_noticeLab.gameObject.SetActive(false);
        }
    }
    #endregion

    #region 更新时间状态控件

    //更新冷却时间
    public void SetTime(int second, int type) {
        // Per-frame label and free-state update from CoolDown. Type 1 handles gold with its daily
        // free count; any other type handles diamonds, which use only the timer.
        int opendraw = XMLManager.GetBaseConfigDSTplt("openDrawLevel").config_value[0];
        if (type == 1) {
            //获取今日免费次数 
            int times = int.Parse(GameManager.ReceivedConfig["LotteryOfGoldAwardDailyTime"]) - GameManager.storeInfo.normalLotteryInfo.times;
            // At 0 seconds only the count is shown, such as "3/5". Otherwise the formatted time is
            // shown followed by the count in brackets.
            if (second == 0)
            {
                string timesTemp = times.ToString() + "/" + GameManager.ReceivedConfig["LotteryOfGoldAwardDailyTime"];
                ComTool.SetReplaceLabel(m_goldOneTime, 2581, new object[] { timesTemp });
            }
            else
            {
                string timesTemp = MyTool.TimeFormat(second, 2) + " (" + times.ToString() + "/" + GameManager.ReceivedConfig["LotteryOfGoldAwardDailyTime"] + ")";
                ComTool.SetReplaceLabel(m_goldOneTime, 2582, new object[] { timesTemp });
            }
            // With no free draws left, the countdown is replaced by the count alone, such as
            // "0/5", even while the timer is still running.
            if (times == 0)
            {
                string timesTemp = times.ToString() + "/" + GameManager.ReceivedConfig["LotteryOfGoldAwardDailyTime"];
                ComTool.SetReplaceLabel(m_goldOneTime, 2581, new object[] { timesTemp });
            }
            // Free only when the timer has ended and a daily draw remains. In that case the button
            // tint depends on level alone, because there is no cost.
            if (second == 0 && times > 0)
            {
                m_goldOneBtnLabel.text = content[1];
                m_goldOneBtn.color = GameManager.uInfo.level >= opendraw ? Color.white : Color.black;
                m_free = true;
            }
            else
            {
                // Not free: shows the paid label and re-tints by level and gold, then clears
                // m_free so DoBuy will require payment.
                m_goldOneBtnLabel.text = content[0];
                if (GameManager.uInfo.level < opendraw || (GameManager.storeInfo.normalLotteryInfo.goldPrice > GameManager.uInfo.gold)) {
                    m_goldOneBtn.color = Color.black;
                }
                else {
                    m_goldOneBtn.color = Color.white;
                }
                    
                m_free = false;
            }
        } else {



            // The diamond timer label is hidden at 0 and shown again with the formatted time while
            // counting down.
            if (second == 0) {
                m_diaOneTime.gameObject.SetActive(false);
            } else {
                m_diaOneTime.text = MyTool.TimeFormat(second, 3);
                if (!m_diaOneTime.gameObject.activeSelf) {
                    m_diaOneTime.gameObject.SetActive(true);
                }
            }
            // The diamond single draw becomes free the moment its timer reaches 0; there is no
            // daily count.
            if (second == 0) {
                m_diaOneBtnLabel.text = content[1];
                m_diaOneBtn.color = GameManager.uInfo.level >= opendraw ? Color.white : Color.black;
                m_diaFree = true;
            } else {
                m_diaOneBtnLabel.text = content[0];
                if (GameManager.uInfo.level < opendraw || (!m_diaFree && (GameManager.storeInfo.normalLotteryInfo.diamondPrice > GameManager.uInfo.diamond))) {
                    m_diaOneBtn.color = Color.black;
                }
                else {
                    m_diaOneBtn.color = Color.white;
                }
                m_diaFree = false;
            }
        }

    }
    #endregion

    #region 调用发送 充值 方法

    /// <summary>
    /// Hides the preview and returns every item DoPreview created. It relies on DoPreview having
    /// created LotteryPvItems first.
    /// </summary>
    private void DoClosePreview(GameObject obj) {
        m_previewPanel.SetActive(false);
        for (int i = 0; i < LotteryPvItems.Count;i++ )
        {
            PoolManager.instrance.RecycleResource(LotteryPvItems[i].gameObject, false);
        }
        LotteryPvItems.Clear();
    }
    private void DoPreview(GameObject obj) {
        // Resets the scroll offset and position to a fixed start each time the preview opens.
        m_pvItemlist.GetComponent<UIPanel>().clipOffset = new Vector2(270f, -420f);
        m_pvItemlist.transform.localPosition = new Vector3(-110f, 330f);
        // "Preview_1" selects the gold list; any other suffix selects the diamond list.
        string[] buyArr = obj.name.Split('_');
        // A fresh list is created on each open; DoClosePreview recycles its items.
        LotteryPvItems = new List<LotteryPvItem>();
       
        // Both configs are sorted in place on every open, whichever one is shown.
        PreviewLotteryOfGold.config_value.Sort(comparePvList);
        PreviewLotteryOfDiamond.config_value.Sort(comparePvList);
        if (buyArr[1] == "1") {
            foreach (var itmeId in PreviewLotteryOfGold.config_value)
            {
                GameObject lotteryPvItem=PoolManager.instrance.GetResource("UI_LotteryPvItem", m_pvTable.transform, LayerMask.NameToLayer("UI"));
                LotteryPvItem itemScript = lotteryPvItem.GetComponent<LotteryPvItem>();
                itemScript.SetData(itmeId);
                LotteryPvItems.Add(itemScript);
            }
        } else {
            foreach (var itmeId in PreviewLotteryOfDiamond.config_value)
            {
                GameObject lotteryPvItem = PoolManager.instrance.GetResource("UI_LotteryPvItem", m_pvTable.transform, LayerMask.NameToLayer("UI"));
                LotteryPvItem itemScript = lotteryPvItem.GetComponent<LotteryPvItem>();
                itemScript.SetData(itmeId);
                LotteryPvItems.Add(itemScript);
            }
        }
        m_pvTable.GetComponent<UIGrid>().Reposition();
        m_previewPanel.SetActive(true);
    }

    /// <summary>
    /// Preview order: use_type 3 first by ascending id, then use_type 1 by descending quality, then
    /// use_type 2 by descending quality, then all other types treated as equal. For example, two
    /// use_type 1 items with quality 5 and 2 sort 5 first.
    /// </summary>
    int comparePvList(int a, int b) {
        int sortResult = 0;
        T_base_item_Template aTemp = XMLManager.GetBaseItemSDTplt(a);
        T_base_item_Template bTemp = XMLManager.GetBaseItemSDTplt(b);
        if (aTemp.use_type == 3 && bTemp.use_type == 3) {//普通道具 升序排列
            sortResult = aTemp.id.CompareTo(bTemp.id);
            return sortResult;
        } else if (aTemp.use_type == 3 && bTemp.use_type != 3) {
            sortResult = -1;
            return sortResult;
        } else if (aTemp.use_type != 3 && bTemp.use_type == 3) {
            sortResult = 1;
            return sortResult;
        } else if (aTemp.use_type == 1 && bTemp.use_type == 1) {//装备类
            sortResult = bTemp.quality.CompareTo(aTemp.quality);
            return sortResult;
        } else if (aTemp.use_type == 1 && (bTemp.use_type != 1 && bTemp.use_type != 3)) {
            sortResult = -1;
            return sortResult;
        } else if (aTemp.use_type == 2 && bTemp.use_type == 2) {//饰品类
            sortResult = bTemp.quality.CompareTo(aTemp.quality);
            return sortResult;
        } else if (aTemp.use_type == 2 && bTemp.use_type != 1) {
            sortResult = -1;
            return sortResult;
        } else if (bTemp.use_type == 1 || bTemp.use_type == 2) {
            sortResult = 1;
            return sortResult;
        } 
       // Both items are outside use_types 1 to 3, so they count as equal.
       return sortResult;
    }

    /// <summary>
    /// Click handler for every draw button. It applies level and guide gates, parses the button
    /// name, checks whether the draw is free or affordable, then sends the request or shows a
    /// top-up tip.
    /// </summary>
    void DoBuy(GameObject go) {
        if (!UITool.CheckGuideIsOpen("openDrawLevel")) {
            return;
        }
       
        // Saved before the guide block because StartCoroutine runs waitForClick up to its first
        // yield at once, which sets isDoGuideLottery to true. Without this copy, the guide record
        // check further down would always see true.
        bool wasGuideLottery = isDoGuideLottery;
        if (GuideManager.instance.m_OpenGuide || GuideManager.instance.m_OpebSpecialGuide)
        {
            if (GuideManager.instance.pathIndex == 12 || GuideManager.instance.SpecialpathIndex == 4)
            {
                // A second click during the 60-second guide window is ignored.
                if (isDoGuideLottery) return;
                StartCoroutine(waitForClick());
            }
        }
        //教学副本抽卡流程时 直接返回 不能抽卡
        if (GuideManager.instance.pathIndex == 8 && GuideManager.instance.stepIndex == 4) {
            return;
        }

        // For example, "2_10" gives type 2 (diamond) and count 10.
        string[] buyArr = go.name.Split('_');
        m_lotteryType = int.Parse(buyArr[0]);
                    m_lotteryNum = int.Parse(buyArr[1]);
        if (m_lotteryNum == 1)
        {//单抽
            if (m_lotteryType == 1) {////只抽金币单次开启
                // A free draw bypasses the gold check, and m_free tells the server the draw is
                // free.
                if (m_free || GameManager.storeInfo.normalLotteryInfo.goldPrice <= GameManager.uInfo.gold) {
                    // The first click at guide path 12 attaches the current guide position to the
                    // request and marks the game as waiting for a reply.
                    if (GuideManager.instance.pathIndex == 12 && !wasGuideLottery) {
                        RecordNoviceProcess tmp = new RecordNoviceProcess();
                        tmp.pathIndex = GuideManager.instance.pathIndex;
                        tmp.stepIndex = GuideManager.instance.stepIndex;
                        tmp.type = 0;
                        TcpSend.RequestNormalLottery(m_lotteryType, m_free, tmp);
                        GameManager.instrance.isWaitReceive = true;
                        tmp = null;
                        isDoGuideLottery = true;
                    } else {
                        TcpSend.RequestNormalLottery(m_lotteryType, m_free, null);
                    }
                    if (m_lotteryType == 2)
                    {
                        TalkingDataManager.instance.CustomEvent("购买钻石单次抽奖", new string[] { "happenTime#" + GameManager.instrance.instanceId });
                    }
                    else if (m_lotteryType == 1)
                    {
                        TalkingDataManager.instance.CustomEvent("购买金币单次抽奖", new string[] { "happenTime#" + GameManager.instrance.instanceId });
                    }

                    // Set to the gold price even when the draw is free.
                    m_needNum = GameManager.storeInfo.normalLotteryInfo.goldPrice;

                } else {
                    // Not enough gold: the tip's confirm action is SetChangeGolTimesTip.
                    UIManager.instance.ShowButtonTips(
                        XMLManager.GetContentDSTplt(707), SetChangeGolTimesTip, string.Empty, string.Empty, string.Empty, true, null);
                }
            } else {//只抽钻石单次开启
                if (m_diaFree || GameManager.storeInfo.normalLotteryInfo.diamondPrice <= GameManager.uInfo.diamond) {
                    // During the special guide, the draw is marked as the guide lottery and the
                    // guide mask is switched off.
                    if (GuideManager.instance != null && GuideManager.instance.m_OpebSpecialGuide)
                    {
                        if (!isDoGuideLottery)
                        {
                            isDoGuideLottery = true;
                        }
                        GuideManager.instance.SetMaskSwitch(false);
                    }
                    m_needNum = GameManager.storeInfo.normalLotteryInfo.diamondPrice;
                    TcpSend.RequestNormalLottery(m_lotteryType, m_diaFree, null);
                    if (m_lotteryType == 2)
                    {
                        TalkingDataManager.instance.CustomEvent("购买钻石单次抽奖", new string[] { "happenTime#" + GameManager.instrance.instanceId });
                    }
                    else if (m_lotteryType == 1)
                    {
                        TalkingDataManager.instance.CustomEvent("购买金币单次抽奖", new string[] { "happenTime#" + GameManager.instrance.instanceId });
                    }
                } else {
                    // Not enough diamonds: the tip's confirm action opens the recharge interface.
                    UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163), delegate() { UIManager.instance.hallView.DoOpenInterface(UIManager.instance.hallView.m_AddRecharge); }, string.Empty, string.Empty, string.Empty, true, null);
                }
            }
        }
        else//多抽 10连抽
        {
            if (m_lotteryType == 1)
            {
                if (GameManager.storeInfo.tenLotteryInfo.goldPrice <= GameManager.uInfo.gold)
                {
                    // In the discounted state the recorded cost is twice the current price. For
                    // example, a price of 500 below a reference of 1000 stores 1000.
                    if (GameManager.storeInfo.tenLotteryInfo.goldPrice < m_preTenGold)
                    {
                        m_needNum = GameManager.storeInfo.tenLotteryInfo.goldPrice*2;
                    }
                    else
                    {
                        m_needNum = GameManager.storeInfo.tenLotteryInfo.goldPrice;
                    }
                    // The ten-draw request carries no free flag.
                    TcpSend.RequestTenLottery(m_lotteryType);
                    if (m_lotteryType == 2)
                    {
                        TalkingDataManager.instance.CustomEvent("购买商店钻石十连抽", new string[] { "happenTime#" + GameManager.instrance.instanceId });
                    }
                    else if (m_lotteryType == 1)
                    {
                        TalkingDataManager.instance.CustomEvent("购买商店金币十连抽", new string[] { "happenTime#" + GameManager.instrance.instanceId });
                    }
                }
                else
                {
                    UIManager.instance.ShowButtonTips(
                        XMLManager.GetContentDSTplt(707), SetChangeGolTimesTip, string.Empty, string.Empty, string.Empty, true, null);
                }
            }
            else
            {
                if (GameManager.storeInfo.tenLotteryInfo.diamondPrice <= GameManager.uInfo.diamond)
                {
                    m_needNum = GameManager.storeInfo.tenLotteryInfo.diamondPrice;
                    TcpSend.RequestTenLottery(m_lotteryType);
                    if (m_lotteryType == 2)
                    {
                        TalkingDataManager.instance.CustomEvent("购买商店钻石十连抽", new string[] { "happenTime#" + GameManager.instrance.instanceId });
                    }
                    else if (m_lotteryType == 1)
                    {
                        TalkingDataManager.instance.CustomEvent("购买商店金币十连抽", new string[] { "happenTime#" + GameManager.instrance.instanceId });
                    }
                }
                else
                {
                    UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163), delegate() { UIManager.instance.hallView.DoOpenInterface(UIManager.instance.hallView.m_AddRecharge); }, string.Empty, string.Empty, string.Empty, true, null);
                }
            }
        }
    }

    /// <summary>
    /// Confirm action for the not-enough-gold tip. With no gold exchanges used yet, the add-gold
    /// interface opens only if SetBuyAction returns true; otherwise it opens directly.
    /// </summary>
    void SetChangeGolTimesTip() {
        if (GameManager.uInfo.exchangeGoldTimes == 0) {
            if (UIManager.instance.SetBuyAction(1098, BuyActionType.exchangeGoldType)) {
                UIManager.instance.hallView.DoOpenInterface(UIManager.instance.hallView.m_AddGoldBtn);
            }
        } else {
            UIManager.instance.hallView.DoOpenInterface(UIManager.instance.hallView.m_AddGoldBtn);
        }
    }
    #endregion

    #region 免费次数冷却操作
    /// <summary>
    /// Counts one free timer down frame by frame. It also subtracts the frame time from the stored
    /// goldFree or diamondFree, so a later InitPage starts from the remaining time.
    /// </summary>
    IEnumerator CoolDown(float second, int type) {
        NormalLotteryInfo norLott = GameManager.storeInfo.normalLotteryInfo;
        // For example, with second 2.5, SetTime receives 2, then 1, and receives 0 once i drops
        // below 1. The loop ends after i goes below 0. If second starts below 0, the body never
        // runs and SetTime is not called.
        for (float i = second; i >= 0; i -= Time.deltaTime) {
            if (type == 1) {
                norLott.goldFree -= Time.deltaTime;
            } else {
                norLott.diamondFree -= Time.deltaTime;
            }
            SetTime((int)i, type);
            // Yielding a plain value just waits one frame in Unity.
            yield return i;
        }
    }
    #endregion

    #region 获取随机抽取数据操作 显示TIP 
    private int m_preTenGold;
    private bool isDoGuideLottery;
    /// <summary>
    /// Handler for the draw response. It refreshes the ten-draw gold display, stores the four
    /// result lists from args, shows the mask and effect, and starts the reveal.
    /// </summary>
    void ShowGetItemTipData(params object[] args) {
        // The response may change the ten-draw price, so the discount look and tint are worked out
        // again.
        if (GameManager.storeInfo.tenLotteryInfo.goldPrice < m_preTenGold)
        {
            m_halfPrice.enabled = true;
            m_goldTenLabel.color = GlobelManager.COLOR_PURPLE;
        }
        else
        {
            m_halfPrice.enabled = false;
            m_goldTenLabel.color = Color.white;
        }
        int opendraw = XMLManager.GetBaseConfigDSTplt("openDrawLevel").config_value[0];
        if (GameManager.uInfo.level < opendraw || (GameManager.storeInfo.tenLotteryInfo.goldPrice > GameManager.uInfo.gold)) {
            m_goldTenBtn.color = Color.black;
        }
        else {
            m_goldTenBtn.color = Color.white;
        }
        m_goldTenLabel.text = GameManager.storeInfo.tenLotteryInfo.goldPrice.ToString();
        m_itemSecondListId.Clear();
        // args layout: [0] reward triples, [1] item ids, [2] second reward triples, [3] second
        // item ids. The old lists are cleared before the fields are pointed at the new ones.
        m_itemSecondListId = (List<List<int>>)args[0];
        m_itemSecondListId2.Clear();
        m_itemSecondListId2 = (List<List<int>>)args[2];
        m_listItem.Clear();
        m_listItem = (List<int>)args[1];
        m_listItem2.Clear();
        m_listItem2 = (List<int>)args[3];
        // Any effect from an earlier draw is recycled first, so that only one exists at a time.
        RemoveEffect();
        m_effectMask.SetActive(true);
        // m_lotteryType was set by DoBuy; 1 picks the gold effect and any other value the diamond
        // effect.
        if (m_lotteryType == 1) {
            m_effect = PoolManager.instrance.GetResource("FX_Ui_BaoXiangChouJiang", m_effectPanel, LayerMask.NameToLayer("UI"));
        } else {
            m_effect = PoolManager.instrance.GetResource("FX_Ui_ZuanshiChouJiang", m_effectPanel, LayerMask.NameToLayer("UI"));
        }
        // The string form is needed because StopCoroutine by name only stops coroutines started by
        // name. This makes a new response restart the reveal instead of running two at once.
        StopCoroutine("ShowReward");
        StartCoroutine("ShowReward");
    }

    /// <summary>
    /// Re-tints the gold buttons when gold changes. The single draw stays white while free; the
    /// ten-draw depends only on level and price.
    /// </summary>
    void UpdateGold(params object[] args) {
        int opendraw = XMLManager.GetBaseConfigDSTplt("openDrawLevel").config_value[0];
        if (GameManager.uInfo.level < opendraw || (!m_free && (GameManager.storeInfo.normalLotteryInfo.goldPrice > GameManager.uInfo.gold))) {
            m_goldOneBtn.color = Color.black;
        }
        else {
            m_goldOneBtn.color = Color.white;
        }

        if (GameManager.uInfo.level < opendraw || (GameManager.storeInfo.tenLotteryInfo.goldPrice > GameManager.uInfo.gold)) {
            m_goldTenBtn.color = Color.black;
        }
        else {
            m_goldTenBtn.color = Color.white;
        }
    }

    /// <summary>
    /// Diamond counterpart of UpdateGold, using m_diaFree for the single draw.
    /// </summary>
    void UpdateDiamond(params object[] args) {
        int opendraw = XMLManager.GetBaseConfigDSTplt("openDrawLevel").config_value[0];
        if (GameManager.uInfo.level < opendraw || (!m_diaFree && (GameManager.storeInfo.normalLotteryInfo.diamondPrice > GameManager.uInfo.diamond))) {
            m_diaOneBtn.color = Color.black;
        }
        else {
            m_diaOneBtn.color = Color.white;
        }

        if (GameManager.uInfo.level < opendraw || (GameManager.storeInfo.tenLotteryInfo.diamondPrice > GameManager.uInfo.diamond)) {
            m_diaTenBtn.color = Color.black;
        }
        else {
            m_diaTenBtn.color = Color.white;
        }
    }

    /// <summary>
    /// Timed reveal. It waits for the effect, builds the reward lists, finds heroes the draw may
    /// have completed, then shows their models in turn or goes straight to the reward panel.
    /// </summary>
    IEnumerator ShowReward() {
        // The sound plays after 0.7 seconds and the mask lifts 0.5 seconds later.
        yield return new WaitForSeconds(0.7f);
        GameManager.instrance.PlaySound("Choujiang");
        yield return new WaitForSeconds(0.5f);
        m_effectMask.SetActive(false);
        m_HeroItemList.Clear();//存储随机到角色信息量
        bool tempType = false; //是否有随机到英雄  true有 false没有
        m_GetIndex = 0;
        mRewardList.Clear();
        mRewardList2.Clear();
        // Each inner list is converted using index 0 as id, 1 as count and 2 as reward type.
        for (int i = 0; i < m_itemSecondListId.Count; i++)
        {
            ArenRewardItem m_arenRewardItem = new ArenRewardItem();
            m_arenRewardItem.id = m_itemSecondListId[i][0];
            m_arenRewardItem.itemNum = m_itemSecondListId[i][1];
            m_arenRewardItem.type = (RewardType)m_itemSecondListId[i][2];
            mRewardList.Add(m_arenRewardItem);
            m_arenRewardItem = null;
        }
        for (int i = 0; i < m_itemSecondListId2.Count; i++)
        {
            ArenRewardItem m_arenRewardItem = new ArenRewardItem();
            m_arenRewardItem.id = m_itemSecondListId2[i][0];
            m_arenRewardItem.itemNum = m_itemSecondListId2[i][1];
            m_arenRewardItem.type = (RewardType)m_itemSecondListId2[i][2];
            mRewardList2.Add(m_arenRewardItem);
            m_arenRewardItem = null;
        }
        int heroCount = 0;
        // Checks each hero template against the drawn items.
        foreach (KeyValuePair<int, T_base_hero_Template> pair in XMLManager.heroDs.DataSet)
        {
            
            // Heroes already shown are skipped. heroCount counts only heroes that get checked, so
            // at most Count - 3 are examined; with 20 heroes, at most 17.
            if (GameManager.instrance.hasShowedModelIdList.Contains(pair.Value.id) || heroCount >= XMLManager.heroDs.DataSet.Count - 3)
            {
            
                continue;
            }
            heroCount++;
            for (int k = 0; k < m_listItem.Count; k++) {
                // A drawn item matters only if it is this hero's need_item, and only for heroes
                // with show == 1.
                if (m_listItem[k] == pair.Value.need_item) {//获得英雄是否与物品相关
                    if (pair.Value.show == 1) {

                        // isExist stays true only when the player does not own this hero yet.
                        bool isExist = true;
                        foreach (KeyValuePair<long, HeroInfo> item in GameManager.heroDic)
                        {
                            if (item.Value.heroId == pair.Value.id)
                            {
                                isExist = false;
                            }
                        }
                        if (isExist)
                        {//判断角色字典里是否存在英雄
                            //还需要判断是否已经有该英雄
                            bool isSameHeroId = false;
                            // If the same need_item appears twice in m_listItem, this check stops
                            // the hero being added twice.
                            foreach (KeyValuePair<int, GetItemShowHero> item in m_HeroItemList)
                            {
                                if (item.Value.herId == pair.Value.id)
                                {
                                    isSameHeroId = true;
                                }
                            }
                            if (!isSameHeroId)
                            {
                                // The bag must hold at least the quality's get_need_stone count.
                                // For example, 30 held against 30 needed qualifies; 29 does not.
                                BagItemInfo bagInfo = UIManager.instance.FindNumFromBag(pair.Value.need_item);
                                int bagNum = bagInfo == null ? 0 : bagInfo.num;
                                int needNum = XMLManager.GetBaseQualityDSTplt(pair.Value.quality).get_need_stone;
                                bool hasCon = false;
                                foreach (KeyValuePair<int, GetItemShowHero> item in m_HeroItemList)
                                {
                                    if (item.Value.herId == pair.Value.id)
                                    {
                                        hasCon = true;
                                        break;
                                    }
                                }
                                if (bagNum >= needNum && !hasCon)
                                { //满足碎片转化数量
                                    if (!tempType)
                                    {
                                        tempType = true;
                                    }
                                    GetItemShowHero m_itemInfo = new GetItemShowHero();
                                    m_itemInfo.herId = pair.Value.id;
                                    m_itemInfo.itemId = pair.Value.need_item;
                                    m_itemInfo.itemNum = bagNum;
                                    m_itemInfo.itemName = XMLManager.GetBaseItemSDTplt(pair.Value.need_item).name;
                                    // Keys run 0, 1, 2, … in discovery order, which the preload
                                    // loop and ShowModelInfo rely on.
                                    m_HeroItemList.Add(m_GetIndex, m_itemInfo);
                                    m_GetIndex++;
                                    // Recording the hero here stops it being shown again in later
                                    // draws, through the skip check above.
                                    GameManager.instrance.hasShowedModelIdList.Add(pair.Value.id);
                                }
                            }
                        }
                    }
                }
            }
        }
        // At least one hero qualified: the models are preloaded and the chained model display
        // starts from index 0.
        if (tempType) {//有英雄时展示
            //预加载随机到的英雄
            m_GetIndex = 0;
            // Indexing the dictionary with i works only because the keys are contiguous from 0.
            for (int i = 0; i < m_HeroItemList.Count; i++)
            {
                PoolManager.instrance.PreloadResource(Resources.Load(XMLManager.GetHeroTplt(m_HeroItemList[i].herId).model_pic));
            }
            yield return new WaitForSeconds(0.2f);
            ShowModelInfo();
            tempType = false;
        } else {
            if (m_rewardObj != null)
            {
                PoolManager.instrance.RecycleResource(m_rewardObj);
                m_rewardObj = null;
            }
            // No hero qualified: any old reward panel is recycled and the reward screen opens
            // directly, with DoBuyAgain as its repeat action.
            m_rewardObj = PoolManager.instrance.GetResource("UI_ShopReward", UIManager.instance.uiParent, LayerMask.NameToLayer("UI"));
            m_rewardObj.GetComponent<ShowLotteryReward>().ShowShopRewardUI(mRewardList,mRewardList2,m_needNum, DoBuyAgain,m_lotteryType);
        }
        // The effect is removed 0.4 seconds after the reward or model display starts.
        yield return new WaitForSeconds(0.4f);
        RemoveEffect();
    }

    /// <summary>
    /// Shows one hero model per call. The model view's callback calls this method again, so heroes
    /// appear one after another, and the reward panel opens after the last one.
    /// </summary>
    public void ShowModelInfo() {
        if (m_GetIndex < m_HeroItemList.Count) {
            //对新手指引进行判断以进行ShowModel的UI层级判断
            if (GuideManager.instance.m_OpebSpecialGuide)
            {
                m_ShowModel = PoolManager.instrance.GetResource("UI_ShopModelReward", GuideManager.instance.transform, LayerMask.NameToLayer("UI"));
            }else
            {
                m_ShowModel = PoolManager.instrance.GetResource("UI_ShopModelReward", GuideManager.instance.transform, LayerMask.NameToLayer("Guide"));
            }
           
            // The entry is saved in a local so the callback refers to this hero even though
            // m_GetIndex moves on.
            GetItemShowHero tempther = m_HeroItemList[m_GetIndex];
            m_ShowModel.GetComponent<ShopModelReward>().ShowShopRewardUI(XMLManager.GetHeroTplt(tempther.herId).model_pic, () =>
            {
               
                if (GuideManager.instance.m_OpebSpecialGuide)
                {
                    if (GuideManager.instance.SpecialpathIndex == 4)
                    {
                        // At special guide path 4, the hero just shown is recorded for the guide.
                        GuideManager.instance.newHeroId = tempther.herId;
                    }
                    Debug.Log(" HeroId = " + GuideManager.instance.newHeroId);
                }
                ShowModelInfo();
            });
            // Advances the cursor so the next callback shows the next hero.
            m_GetIndex++;
        } else {
            // All heroes have been shown, so the normal reward panel opens with the same lists,
            // cost and repeat action.
            if (m_rewardObj != null)
            {
                PoolManager.instrance.RecycleResource(m_rewardObj);
                m_rewardObj = null;
            }
            m_rewardObj = PoolManager.instrance.GetResource("UI_ShopReward", UIManager.instance.uiParent, LayerMask.NameToLayer("UI"));
            
            m_rewardObj.GetComponent<ShowLotteryReward>().ShowShopRewardUI(mRewardList, mRewardList2, m_needNum,DoBuyAgain, m_lotteryType);
        }
    }

    void SetGetItemNumLablShow() {
        ComTool.SetLabel(m_GetTenDiamondTip, 1071);
        ComTool.SetLabel(m_GetTenGlodTip, 1072);
    }
    /// <summary>
    /// Repeat action for the reward screen, reusing the last draw's type and count. It checks only
    /// the full price, because a repeat is never sent as free. A shortfall shows floating text and
    /// stops.
    /// </summary>
    void DoBuyAgain() {
      
        if (m_lotteryNum == 1)
        {
            if (m_lotteryType == 1)
            {
                if (GameManager.storeInfo.normalLotteryInfo.goldPrice > GameManager.uInfo.gold)
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(635));
                    return;
                }
            }
            else
            {
                if (GameManager.storeInfo.normalLotteryInfo.diamondPrice > GameManager.uInfo.diamond)
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(636));
                    return;
                }
            }
           
            // Sent with free set to false, so a repeat never uses a free draw.
            TcpSend.RequestNormalLottery(m_lotteryType, false, null);

            if (m_lotteryType == 2)
            {
                TalkingDataManager.instance.CustomEvent("购买钻石单次抽奖", new string[] { "happenTime#" + GameManager.instrance.instanceId });
            }
            else if (m_lotteryType == 1)
            {
                TalkingDataManager.instance.CustomEvent("购买金币单次抽奖", new string[] { "happenTime#" + GameManager.instrance.instanceId });
            }
        }
        else
        {
           
            if (m_lotteryType == 1)
            {
                if (GameManager.storeInfo.tenLotteryInfo.goldPrice > GameManager.uInfo.gold)
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(635));
                    return;
                }
            }
            else
            {
                if (GameManager.storeInfo.tenLotteryInfo.diamondPrice > GameManager.uInfo.diamond)
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(636));
                    return;
                }
            }
           
            // m_needNum is not changed here, so the next reward screen gets the value from the
            // last DoBuy.
            TcpSend.RequestTenLottery(m_lotteryType);

            if (m_lotteryType == 2)
            {
                TalkingDataManager.instance.CustomEvent("购买商店钻石十连抽", new string[] { "happenTime#" + GameManager.instrance.instanceId });
            }
            else if (m_lotteryType == 1)
            {
                TalkingDataManager.instance.CustomEvent("购买商店金币十连抽", new string[] { "happenTime#" + GameManager.instrance.instanceId });
            }
        }
    }

    /// <summary>
    /// 移除特效
    /// </summary>
    void RemoveEffect() {
        // The null check lets OnDisable, ShowGetItemTipData and ShowReward call this even when no
        // effect exists.
        if (m_effect != null) {
            PoolManager.instrance.RecycleResource(m_effect);
            m_effect = null;
        }
    }
    /// <summary>
    /// Guide lock: it marks a guide draw as in progress for 60 seconds, during which DoBuy ignores
    /// further guide clicks, then releases it.
    /// </summary>
    IEnumerator waitForClick()
    {
        isDoGuideLottery = true;
        yield return new WaitForSeconds(60f);
        isDoGuideLottery = false;
    }


    GameObject m_previewBtn1;
    GameObject m_previewBtn2;
    GameObject m_previewPanel;
    GameObject m_pvItemlist;
    GameObject m_pvTable;
    GameObject m_previewCloseBtn;

    /// <summary>
    /// Stays null until the first DoPreview creates it.
    /// </summary>
    List<LotteryPvItem> LotteryPvItems;
    /// <summary>
    /// Loaded in Awake; their config_value item ids are the preview contents and are sorted in
    /// place by comparePvList.
    /// </summary>
    T_base_config_Template PreviewLotteryOfGold;
    T_base_config_Template PreviewLotteryOfDiamond;


    #endregion

}
