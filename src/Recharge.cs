/*
 * Drives the recharge screen: one pooled row per configured charge product, a waiting mask shown
 * during a purchase, and pop-ups for VIP level-ups and card purchases. Purchase results arrive as
 * notifications subscribed in OnEnable. BuyMonthTip refreshes the rows, updates the card day
 * counters and starts a chain of reward displays whose callbacks can end in ShowFirstReward or
 * LatePlayUpVip. The flag field ties these together: while it is true, a VIP-up notification only
 * stores the old and new levels, and the reward callbacks clear it and replay the level-up tip
 * from those stored values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Recharge : View
{
    GameObject m_ListTable;//充值列表
    private List<RechargeItem> m_RechargedList = new List<RechargeItem>();
    UILabel m_LastVip;//之前vip显示
    UILabel m_CurrentVip;//现在vip显示
    GameObject m_SureBtn;//确认按钮
    GameObject m_TwscUpTip;//VIP升级
    GameObject m_UpVip;//升级
    GameObject m_Wait;//等待界面
    GameObject m_MonthCardTip;//月卡提示
    UILabel m_DayNum;//日数
    UILabel m_Diamond;//钻石
    UILabel m_title;
    GameObject m_MonthCloseBtn;//月卡关闭按钮
    GameObject m_MonthSureBtn;//月卡确认按钮
    int m_OldVipLv;//之前vip等级
    int m_NewVipLv;//现在vip等级
    /// <summary>
    /// Set to true by BuyMonthTip and cleared once the reward pop-ups finish or the card tip is
    /// closed; while it is true, UpVipLeveTip records levels but shows nothing.
    /// </summary>
    bool flag = false;//是否正在切换
    GameObject m_maskObj;
    private int getDiamond;//购买钻石

    private UIScrollView upVipScrollView;
    private UITable upVipTable;
    List<VipDescItem> upVipItemList = new List<VipDescItem>();

    /// <summary>
    /// Set by BuyMonthTip when the account's firstStr holds a single empty entry; if a first-charge
    /// gift is also configured, the reward callbacks move on to ShowFirstReward instead of ending
    /// the sequence.
    /// </summary>
    private bool m_firstRecharge = false;//是否第一次购买
    /// <summary>
    /// Card kind taken from the purchase notification: 1 runs the isMonthCard/firstGift branch, 2
    /// the seasonDay/seasonGift branch, 0 a plain diamond purchase. LateShowReward reads it and
    /// then resets it to 0.
    /// </summary>
    int isMothCard = 0;
    void Awake()
    {
        m_ListTable = transform.FindChild("ListPanle/ListTable").gameObject;
        m_LastVip = transform.FindChild("UpVipLeveTip/TipsPlane/Panel/LastVipLeve").GetComponent<UILabel>();
        m_CurrentVip = transform.FindChild("UpVipLeveTip/TipsPlane/Panel/CourrentVipLeve").GetComponent<UILabel>();
        m_TwscUpTip = transform.FindChild("UpVipLeveTip").gameObject;
        m_SureBtn = transform.FindChild("UpVipLeveTip/TipsPlane/Panel/Btn/Mask").gameObject;
        m_MonthCardTip = transform.FindChild("UpVipLeveTip/MonthCardTip").gameObject;
        m_UpVip = transform.FindChild("UpVipLeveTip/TipsPlane").gameObject;
        m_Wait = transform.FindChild("Mask").gameObject;
        m_DayNum = m_MonthCardTip.transform.FindChild("DayNum").GetComponent<UILabel>();
        m_Diamond = m_MonthCardTip.transform.FindChild("DiamondNum").GetComponent<UILabel>();
        m_title = m_MonthCardTip.transform.FindChild("Title").GetComponent<UILabel>();
        m_MonthCloseBtn = m_MonthCardTip.transform.FindChild("SureBtn").gameObject;
        m_MonthSureBtn = m_MonthCardTip.transform.FindChild("CloseBtn").gameObject;
        m_maskObj = transform.FindChild("mask").gameObject;
        upVipScrollView = transform.FindChild("UpVipLeveTip/TipsPlane/Panel/ItemList").GetComponent<UIScrollView>();

        upVipTable = upVipScrollView.transform.FindChild("Table").GetComponent<UITable>();
        // After each table layout the description scroll view is reset to its start position.
        upVipTable.onReposition = ResetPosition;

        // The row list is sized only here, so the later loops that index m_RechargedList by
        // appChargeList position rely on appChargeList not growing after Awake.
        for (int i = 0; i < GameManager.instrance.appChargeList.Count; i++)
        {
            GameObject tmpAni = PoolManager.instrance.GetResource("UI_RechargeItem", m_ListTable.transform, LayerMask.NameToLayer("UI"));
            m_RechargedList.Add(tmpAni.GetComponent<RechargeItem>());
        }
        m_ListTable.GetComponent<UITable>().repositionNow = true;
        UIEventListener.Get(m_SureBtn).onClick = CloseUpVipTip;

        AppleChargeInfo tmpInfo = new AppleChargeInfo();
        for (int i = 0; i < GameManager.instrance.appChargeList.Count; i++)
        {
            tmpInfo = GameManager.instrance.appChargeList[i];
            // Each row gets its product info, its index and whether CheckHadRecharge reports the
            // product as already bought.
            m_RechargedList[i].Init(tmpInfo, i, GameManager.instrance.CheckHadRecharge(tmpInfo.productId));
        }
        tmpInfo = null;

        UIEventListener.Get(m_MonthCloseBtn).onClick = CloseMonthTip;
        UIEventListener.Get(m_MonthSureBtn).onClick = CloseMonthTip;
    }

    void OnEnable()
    {
        // Handlers are registered only while the view is enabled and removed in OnDisable with the
        // same keys, so a disabled view ignores purchase and VIP notifications.
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_VipUp), UpVipLeveTip);//VIP升级
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_BuyMonthCard), BuyMonthTip);//购买月卡
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_StopWaitBuy), CloseBuy);//购买回调
    }
    void OnDisable()
    {
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_VipUp), UpVipLeveTip);//VIP升级
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_BuyMonthCard), BuyMonthTip);//购买月卡
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_StopWaitBuy), CloseBuy);//购买回调
    }
    /// <summary>
    /// 界面初始化
    /// </summary>
    public override void InitPage()
    {
        // Repeats the per-row initialisation from Awake, so the rows pick up the current purchase
        // state whenever InitPage is called.
        AppleChargeInfo tmpInfo = new AppleChargeInfo();
        for (int i = 0; i < GameManager.instrance.appChargeList.Count; i++)
        {
            tmpInfo = GameManager.instrance.appChargeList[i];
            m_RechargedList[i].Init(tmpInfo, i, GameManager.instrance.CheckHadRecharge(tmpInfo.productId));
        }
        tmpInfo = null;
    }
    /// <summary>
    /// VIP等级升级
    /// </summary>
    /// <param name="args"></param>
    void UpVipLeveTip(params object[] args)
    {
        // The levels are stored before the flag test, so a notification that arrives during a
        // purchase sequence can be replayed later by LatePlayUpVip. For example, args (2, 3) while
        // flag is true store 2 and 3 and show nothing yet.
        m_OldVipLv = (int)args[0];
        m_NewVipLv = (int)args[1];
        if (!flag)
        {
            m_TwscUpTip.SetActive(true);
            m_UpVip.SetActive(true);
            m_maskObj.SetActive(false);
            m_MonthCardTip.SetActive(false);
            m_LastVip.text = "VIP" + m_OldVipLv.ToString();
            m_CurrentVip.text = "VIP" + m_NewVipLv.ToString();

            // desc and vip_pic are read at the same index, so vip_pic needs at least as many
            // entries as desc.
            T_base_vip_Template tmpInfo = XMLManager.GetBaseVipDSTplt(m_NewVipLv);

            for (int i = 0; i < tmpInfo.desc.Count; i++)
            {
                // Pooled rows are reused. With 3 rows already present and 5 descriptions, rows 0-2
                // are reactivated and 2 new rows are created; a later level with only 2
                // descriptions hides rows 2-4 in the loop below.
                if (i >= upVipItemList.Count)
                {
                    GameObject tmpObj = PoolManager.instrance.GetResource("UI_VipDescItem", upVipTable.transform, LayerMask.NameToLayer("UI"));
                    VipDescItem vipItem = tmpObj.GetComponent<VipDescItem>();
                    upVipItemList.Add(vipItem);
                    tmpObj = null;
                }
                else
                {
                    upVipItemList[i].gameObject.SetActive(true);
                }
                upVipItemList[i].InitData(tmpInfo.desc[i], tmpInfo.vip_pic[i]);
            }
            if (upVipItemList.Count > tmpInfo.desc.Count)
            {
                for (int j = upVipItemList.Count, i = tmpInfo.desc.Count; i < j; i++)
                {
                    upVipItemList[i].gameObject.SetActive(false);
                }
            }
            // Requests a table layout; the onReposition hook then resets the scroll view.
            upVipTable.repositionNow = true;
        }
    }
    /// <summary>
    /// 关闭购买
    /// </summary>
    /// <param name="args"></param>
    void CloseBuy(params object[] args)
    {
        // args[0] is read unconditionally, so the notification needs at least one bool. Any second
        // argument switches to the timed close, and isOpen is then not applied.
        bool isOpen = (bool)args[0];
        if (args.Length > 1)
        {
            this.StartCoroutine("Close10Second");
        }
        else
        {
            WaitToBuy(isOpen);
        }
    }
    IEnumerator Close10Second()
    {
        // Does nothing unless the wait mask is showing. Elapsed time comes from
        // realtimeSinceStartup and is checked once per second, so the mask closes a little over 10
        // seconds later.
        if (m_Wait && m_Wait.activeSelf)
        {
            float startTime = Time.realtimeSinceStartup;
            while (Time.realtimeSinceStartup - startTime <= 10)
            {
                yield return new WaitForSeconds(1);
            }
            WaitToBuy(false);
        }
    }
    /// <summary>
    /// 购买中
    /// </summary>
    /// <param name="isOpen"></param>
    public void WaitToBuy(bool isOpen)
    {
        // Coroutines cannot start on an inactive object, so the timers are only touched while the
        // view is active; the mask itself is set either way.
        if (gameObject.activeSelf)
        {
            if (isOpen)
            {
                // Stopping both coroutines first means a repeated open restarts the 120-second
                // timeout rather than running two, and a pending 10-second close cannot cut it
                // short.
                this.StopCoroutine("WaitToClose");
                this.StopCoroutine("Close10Second");
                this.StartCoroutine("WaitToClose");
            }
            else if (m_Wait.activeSelf)
            {
                // Closing while the mask is shown cancels the pending timers, so they cannot later
                // hide the mask during another purchase.
                this.StopCoroutine("WaitToClose");
                this.StopCoroutine("Close10Second");
            }
        }
        if (m_Wait) m_Wait.SetActive(isOpen);
    }
    IEnumerator WaitToClose()
    {
        // Fallback timeout that hides the mask after about 120 real seconds unless WaitToBuy stops
        // it first.
        float startTime = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup - startTime <= 120)
        {
            yield return new WaitForSeconds(1);
        }
        m_Wait.SetActive(false);

    }
    /// <summary>
    /// 购买月卡
    /// </summary>
    /// <param name="args"></param>
    void BuyMonthTip(params object[] args)
    {
        // Clears levels left by an earlier VIP notification, so only a notification that arrives
        // after this purchase is replayed once the rewards finish.
        m_OldVipLv = 0;
        m_NewVipLv = 0;
        // Arguments are the product id, the card kind and the diamond amount; the casts throw
        // InvalidCastException if the notification passes other types.
        string productId = (string)args[0];
        isMothCard = (int)args[1];
        getDiamond = (int)args[2];
        m_firstRecharge = false;
        // Hides the wait mask and cancels its timers.
        WaitToBuy(false);

        // When CheckRechargeChange returns false, first-purchase state is read, the product is
        // recorded through GetNewRecharge, and every row is re-initialised.
        if (!GameManager.instrance.CheckRechargeChange(productId))
        {
            if (GameManager.uInfo.firstStr.Count == 1 && GameManager.uInfo.firstStr[0] == string.Empty)//第一次购买
            {
                m_firstRecharge = true;
            }
            GameManager.instrance.GetNewRecharge(productId);
            AppleChargeInfo tmpInfo = new AppleChargeInfo();
            for (int i = 0; i < GameManager.instrance.appChargeList.Count; i++)
            {
                tmpInfo = GameManager.instrance.appChargeList[i];
                m_RechargedList[i].Init(tmpInfo, i, GameManager.instrance.CheckHadRecharge(tmpInfo.productId));
            }
            tmpInfo = null;
        }
        if (isMothCard == 1)
        {
            // The gift's last row holds the day count and diamond amount shown in the card tip;
            // the earlier rows are the item rewards that LateShowReward displays.
            List<List<int>> tmpList = MyTool.GetXmlSecondaryChild(GameManager.uInfo.firstGift);
            // On first activation the card tip is shown, and its buttons later call
            // LateShowReward; an account that already holds the card goes straight to
            // LateShowReward.
            if (GameManager.uInfo.isMonthCard == 0)
            {
                GameManager.uInfo.isMonthCard = 1;
                m_TwscUpTip.SetActive(true);
                m_maskObj.SetActive(true);
                m_UpVip.SetActive(false);
                m_MonthCardTip.SetActive(true);
                ComTool.SetLabel(m_title, 1428);
                m_DayNum.text = tmpList[tmpList.Count - 1][0].ToString();
                m_Diamond.text = tmpList[tmpList.Count - 1][1].ToString();
            }
            else
            {
                LateShowReward();
            }
            flag = true;
            // Adds the card's days, minus one when no days remain. With 30 days in the gift, 0
            // remaining days become 29 and 5 become 35.
            GameManager.uInfo.overplusDay += tmpList[tmpList.Count - 1][0] - (GameManager.uInfo.overplusDay > 0 ? 0 : 1);
            AppleChargeInfo tmpInfo = new AppleChargeInfo();
            for (int i = 0; i < GameManager.instrance.appChargeList.Count; i++)
            {
                tmpInfo = GameManager.instrance.appChargeList[i];
                // Re-initialises the first product whose id ends in 00 with its bought argument
                // forced to false; the season branch does the same for ids ending in 99.
                if (tmpInfo.id % 100 == 0)
                {
                    m_RechargedList[i].Init(tmpInfo, i, false);
                    break;
                }
            }
            tmpInfo = null;
        }
        else if (isMothCard == 2)
        {
            List<List<int>> tmpList = MyTool.GetXmlSecondaryChild(GameManager.uInfo.seasonGift);
            // Same sequence for the season card, but the tip is chosen by seasonDay being zero or
            // less, and no activation field is set.
            if (GameManager.uInfo.seasonDay <= 0)
            {
                m_TwscUpTip.SetActive(true);
                m_maskObj.SetActive(true);
                m_UpVip.SetActive(false);
                m_MonthCardTip.SetActive(true);
                ComTool.SetLabel(m_title, 1429);
                m_DayNum.text = tmpList[tmpList.Count - 1][0].ToString();
                m_Diamond.text = tmpList[tmpList.Count - 1][1].ToString();
            }
            else
            {
                LateShowReward();
            }
            flag = true;
            GameManager.uInfo.seasonDay += tmpList[tmpList.Count - 1][0] - (GameManager.uInfo.seasonDay > 0 ? 0 : 1);
            AppleChargeInfo tmpInfo = new AppleChargeInfo();
            for (int i = 0; i < GameManager.instrance.appChargeList.Count; i++)
            {
                tmpInfo = GameManager.instrance.appChargeList[i];
                if (tmpInfo.id % 100 == 99)
                {
                    m_RechargedList[i].Init(tmpInfo, i, false);
                    break;
                }
            }
            tmpInfo = null;
        }
        else if (isMothCard == 0)
        {
            // Plain diamond purchase: shows one diamond reward of getDiamond. The callback then
            // either ends the sequence or, for a first purchase with a configured first-charge
            // gift, moves on to ShowFirstReward and leaves flag set until that finishes.
            flag = true;
            //播放奖励
            List<ArenRewardItem> tmpLs = new List<ArenRewardItem>();
            ArenRewardItem tmpReward = new ArenRewardItem();
            tmpReward.id = 20000;
            tmpReward.itemNum = getDiamond;
            tmpReward.type = RewardType.Diamond;
            tmpLs.Add(tmpReward);
            GameManager.instrance.GetShowRewardUI(GuideManager.instance.transform, tmpLs, () =>
            {
                if (!m_firstRecharge || GameManager.instrance.noticeInfo == null || string.IsNullOrEmpty(GameManager.instrance.noticeInfo.firstChargeGift))
                {
                    if (m_OldVipLv < m_NewVipLv)
                    {
                        // Invoke fires after flag has been cleared below, so UpVipLeveTip then
                        // shows the tip instead of only storing the levels.
                        Invoke("LatePlayUpVip", 0.1f);
                    }
                    flag = false;
                }
                else
                {
                    Invoke("ShowFirstReward", 0.1f);
                }
            }, string.Empty, string.Empty);
        }
    }

    /// <summary>
    /// 第一次充值的时候，播放一次性赠送的奖励
    /// </summary>
    private void ShowFirstReward()
    {
        //假首充需要发奖不允许播放
        if (GameManager.uInfo.falseFirstChargeMark == 1)
        {
            // Ends the sequence the same way the reward callbacks do, without showing the gift.
            if (m_OldVipLv < m_NewVipLv)
            {
                Invoke("LatePlayUpVip", 0.01f);
            }
            flag = false;
            return;
        }
        
        //播放奖励
        List<ArenRewardItem> tmpLs = new List<ArenRewardItem>();
        // Each gift row is [id, count, type code]. For example, [1001, 5, 4] becomes 5 of id 1001
        // typed as Gold; codes outside 1-9 leave the type as None.
        List<List<int>> tmpList = MyTool.GetXmlSecondaryChild(GameManager.instrance.noticeInfo.firstChargeGift);
        for (int i = 0; i < tmpList.Count; i++)
        {
            RewardType reward = RewardType.None;
            switch (tmpList[i][2])
            {
                case 1:
                    reward = RewardType.Item;//道具
                    break;
                case 2:
                    reward = RewardType.Equip;//装备
                    break;
                case 3:
                    reward = RewardType.Honor;//荣耀
                    break;
                case 4:
                    reward = RewardType.Gold;//金币
                    break;
                case 5:
                    reward = RewardType.Diamond;//钻石
                    break;
                case 6:
                    reward = RewardType.MagicStone;//魔魂石
                    break;
                case 7:
                    reward = RewardType.Exp;//经验
                    break;
                case 8:
                    reward = RewardType.Essence;//精华
                    break;
                case 9:
                    reward = RewardType.SoulMark;//印记图纸
                    break;
            }
            ArenRewardItem tmpReward = new ArenRewardItem();
            tmpReward.id = tmpList[i][0];
            tmpReward.itemNum = tmpList[i][1];
            tmpReward.type = reward;
            tmpLs.Add(tmpReward);
        }
        // When this UI's callback runs, the level-up tip is replayed if the level rose and flag is
        // cleared, which ends the purchase sequence.
        GameManager.instrance.GetShowRewardUI(GuideManager.instance.transform, tmpLs, () =>
        {
            if (m_OldVipLv < m_NewVipLv)
            {
                Invoke("LatePlayUpVip", 0.1f);
            }
            flag = false;
        }, XMLManager.GetContentDSTplt(1358), string.Empty);
    }

    /// <summary>
    /// 关闭VIP升级
    /// </summary>
    /// <param name="obj"></param>
    void CloseUpVipTip(GameObject obj)
    {
        m_TwscUpTip.gameObject.SetActive(false);
        m_maskObj.SetActive(false);
    }
    /// <summary>
    /// 关闭月卡
    /// </summary>
    /// <param name="obj"></param>
    void CloseMonthTip(GameObject obj)
    {
        m_TwscUpTip.gameObject.SetActive(false);
        m_maskObj.SetActive(false);
        // The card's item rewards are shown after the tip closes; flag is cleared here, and the
        // LateShowReward callback clears it again.
        Invoke("LateShowReward", 0.1f);
        flag = false;
    }
    /// <summary>
    /// 延迟弹出vip升级
    /// </summary>
    void LatePlayUpVip()
    {
        GameManager.instrance.PlaySound("Huodewupin");
        // Runs only after flag has been cleared, so the tip opens. The levels are zeroed
        // afterwards so that a later callback cannot replay the same upgrade.
        UpVipLeveTip(m_OldVipLv, m_NewVipLv);
        m_OldVipLv = 0;
        m_NewVipLv = 0;
    }
    /// <summary>
    /// 底价购买奖励显示
    /// </summary>
    void LateShowReward()
    {
        List<List<int>> tmpInfo;
        // Any kind other than 1 uses the season gift.
        if (isMothCard == 1)
        {
            tmpInfo = MyTool.GetXmlSecondaryChild(GameManager.uInfo.firstGift);
        }
        else
        {
            tmpInfo = MyTool.GetXmlSecondaryChild(GameManager.uInfo.seasonGift);
        }

        List<ArenRewardItem> tmpLs = new List<ArenRewardItem>();
        // Stops before the last row, which holds days and diamonds rather than an item, so a
        // one-row gift yields an empty list. Type codes are cast directly to RewardType here
        // instead of going through the switch used in ShowFirstReward.
        for (int i = 0, j = tmpInfo.Count; i < j - 1; i++)
        {
            ArenRewardItem tmpReward = new ArenRewardItem();
            tmpReward.id = tmpInfo[i][0];
            tmpReward.itemNum = tmpInfo[i][1];
            tmpReward.type = (RewardType)tmpInfo[i][2];
            tmpLs.Add(tmpReward);
        }
        GameManager.instrance.GetShowRewardUI(UIManager.instance.transform, tmpLs, () =>
        {
            if (!m_firstRecharge || GameManager.instrance.noticeInfo == null || string.IsNullOrEmpty(GameManager.instrance.noticeInfo.firstChargeGift))
            {
                if (m_OldVipLv < m_NewVipLv)
                {
                    Invoke("LatePlayUpVip", 0.1f);
                }
                flag = false;

            }
            else
            {
                Invoke("ShowFirstReward", 0.1f);
            }

        }, string.Empty, string.Empty);
        // Reset right after the UI is requested; the callback does not read isMothCard.
        isMothCard = 0;
    }

    private void ResetPosition()
    {
        upVipScrollView.ResetPosition();
    }
}
