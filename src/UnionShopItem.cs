/*
 * Shows one guild shop entry and handles buying it. SetData draws the item from its message: price
 * and currency icon, whether it can be bought, sold-out state, and either a plain count or a
 * countdown for guild entries. A click either explains why buying is blocked or remembers the item
 * id and sends the buy request. The Action_BuyUnionShop event then lets only that item lower its
 * stock and redraw, and UnionShop calls SetSurplusTime once per second to tick the countdown.
 */
using UnityEngine;
using System;

public class UnionShopItem : ItemBase {

	UILabel m_ItemName;
    UISprite m_ItemIcon;
    UILabel m_SurplusValue;
    UILabel m_ContributionValue;
    GameObject m_ContributionBtn;
    UILabel m_ContributionTimer;
    Transform m_ItemParent;
    GameObject m_Bgforbidden;
    GameObject m_sutplusParent;
    UILabel m_TipNum;
    selvavel.proto.message.GangGoodInfoMsg m_GInfo;
    int m_RecordItemId;
    /// <summary>
    /// Seconds left for an entry with gangType above 0; set in SetData and counted down by
    /// SetSurplusTime.
    /// </summary>
    long getSurplusTime;
    int m_GetPlayId;
    /// <summary>
    /// Gate read by upCost; set by the currency checks and cleared when stock is zero.
    /// </summary>
    bool m_CanBuy;
    UISprite m_SellOver;

    UISprite m_goldIcon;
    UISprite m_diamondIcon;
    UISprite m_unionItemIcon;
    void Awake()
    {
        DoAwake();
        m_ItemParent = transform.FindChild("ItemParent");
        m_ItemName = m_ItemParent.FindChild("ItemName").GetComponent<UILabel>();
        m_ItemIcon = transform.FindChild("Icon").GetComponent<UISprite>();
        m_SurplusValue = m_ItemParent.FindChild("sutplusParent/surplusValue").GetComponent<UILabel>();
        m_ContributionValue = m_ItemParent.FindChild("ContributionBtn/ContributionValue").GetComponent<UILabel>();
        m_ContributionBtn = m_ItemParent.FindChild("ContributionBtn").gameObject;
        m_ContributionTimer = m_ItemParent.FindChild("sutplusParent/surplusTime").GetComponent<UILabel>();
        m_Bgforbidden = transform.FindChild("ForbiBg").gameObject;
        m_sutplusParent = m_ItemParent.FindChild("sutplusParent").gameObject;
        m_TipNum = m_ItemParent.FindChild("TipNum").GetComponent<UILabel>();
        m_SellOver = m_ItemParent.FindChild("SellOver").GetComponent<UISprite>();
        m_goldIcon = m_ContributionBtn.transform.FindChild("GoldIcon").GetComponent<UISprite>();
        m_diamondIcon = m_ContributionBtn.transform.FindChild("DiamondIcon").GetComponent<UISprite>();
        m_unionItemIcon = transform.FindChild("Tips").GetComponent<UISprite>();
        UIEventListener.Get(m_ContributionBtn).onClick = upCost;
        UIEventListener.Get(m_Bgforbidden).onClick = ForbiddenTip;
    }



    /// <summary>
    /// Subscribing only while enabled means rows that UnionShop has hidden do not react to purchase
    /// results.
    /// </summary>
    void OnEnable()
    {
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_BuyUnionShop), DoBuyBackAction);
    }

    void OnDisable()
    {
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_BuyUnionShop), DoBuyBackAction);
    }

    public void SetData(selvavel.proto.message.GangGoodInfoMsg gInfo, int playId)
    {
        m_GetPlayId = playId;
        m_GInfo = gInfo;
        // m_showId comes from ItemBase and receives the item id.
        m_showId = gInfo.id;

        // Any gangType above 0 shows this marker and, further down, a countdown instead of a plain
        // count.
        m_unionItemIcon.enabled = gInfo.gangType > 0 ? true : false;

        T_base_item_Template t_base_item = XMLManager.GetBaseItemSDTplt(m_GInfo.id);
        m_ItemName.text = t_base_item.name;
        m_ItemIcon.spriteName = t_base_item.pic_id;

        m_ContributionValue.color = Color.white;

        // Cost type 4 is gold and 5 is diamond; any other type leaves the price label and m_CanBuy
        // as they were.
        if (m_GInfo.costType == 4)//金币
        {
            m_ContributionValue.text = m_GInfo.costNum.ToString();
            m_goldIcon.enabled = true;
            m_diamondIcon.enabled = false;
            // Affordable and in stock removes the blocking overlay; a shortfall only turns the
            // price red and clears m_CanBuy, leaving the overlay as it was.
            if (GameManager.uInfo.gold >= m_GInfo.costNum && m_GInfo.num != 0)
            {
                m_Bgforbidden.SetActive(false);
                m_CanBuy = true;
            }
            else if (GameManager.uInfo.gold < m_GInfo.costNum)
            {
                m_ContributionValue.color = Color.red;
                m_CanBuy = false;
            }
        }
        else if (m_GInfo.costType == 5)//钻石
        {
            m_ContributionValue.text = m_GInfo.costNum.ToString();
            m_goldIcon.enabled = false;
            m_diamondIcon.enabled = true;
            if (GameManager.uInfo.diamond >= m_GInfo.costNum && m_GInfo.num != 0)
            {
                m_Bgforbidden.SetActive(false);
                m_CanBuy = true;
            }
            else if (GameManager.uInfo.diamond < m_GInfo.costNum)
            {
                m_ContributionValue.color = Color.red;
                m_CanBuy = false;
            }
        }

        // Zero stock overrides the currency result: the overlay and sold-out mark turn on and
        // buying is off.
        if (m_GInfo.num == 0)
        {
            m_Bgforbidden.SetActive(true);
            m_SellOver.enabled = true;
            m_CanBuy = false;
        }
        else
        {
            m_SellOver.enabled = false;
        }

        if (m_GInfo.gangType == 0)
        {
            m_sutplusParent.SetActive(false);
            m_TipNum.enabled = true;
            m_TipNum.text = XMLManager.GetContentDSTplt(5140) + "  " + m_GInfo.num;
        }
        else
        {
            m_SurplusValue.text = m_GInfo.num.ToString();
            // With overTime 1000 and current time 940 the entry shows 60 seconds left; at 0 or
            // below it is shown as expired under the blocking overlay.
            getSurplusTime = m_GInfo.overTime - GameManager.uInfo.sysCurrentTime;
            if (getSurplusTime > 0)
            {
                m_TipNum.enabled = false;
                m_sutplusParent.SetActive(true);
            }
            else
            {
                m_sutplusParent.SetActive(false);
                m_TipNum.enabled = true;
                m_Bgforbidden.SetActive(true);
                m_TipNum.text = XMLManager.GetContentDSTplt(1403) + m_GInfo.num;
            }
        }
    }

    void upCost(GameObject obj)
    {
        if (!m_CanBuy)
        {
            ForbiddenTip(null);
            return;
        }
        // Sets the flag UnionShop checks so it skips repositioning its table when this purchase's
        // refresh arrives.
        if (UIManager.instance.uiState == UIState.UI_UnionPanel)
        {
            UnionPanel.instance.isBugUnion = true;
        }
        // Remembered so DoBuyBackAction can tell which of the enabled items sent the request.
        m_RecordItemId = m_GInfo.id;
        TcpSend.ReqGangShopBuy(m_GInfo.id, 1, m_GInfo.gangType);
    }

    /// <summary>
    /// Every enabled item gets this event; only the one whose recorded id matches lowers its stock
    /// by one, redraws through SetData, opens the display panel and clears the record.
    /// </summary>
    void DoBuyBackAction(params object[] args)
    {
        if (m_RecordItemId == m_GInfo.id)
        {
            m_GInfo.num--;
            SetData(m_GInfo, m_GetPlayId);
            UIManager.instance.OpenDisplayPanel(m_GInfo.id, 1);
            m_RecordItemId = 0;
        }
    }

    /// <summary>
    /// Shows a sold-out or not-enough-currency message for gold or diamond prices; other cases show
    /// nothing.
    /// </summary>
    void ForbiddenTip(GameObject obj)
    {
        if (m_GInfo.costType == 4)      //金币
        {
            if (m_GInfo.num == 0)
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1402));       //已兑换完
            }
            else if (GameManager.uInfo.gold < m_GInfo.costNum)
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(635));       //金币不足
            }
        }
        else if (m_GInfo.costType == 5)
        {
            if (m_GInfo.num == 0)
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1402));       //已兑换完
            }
            else if (GameManager.uInfo.diamond < m_GInfo.costNum)
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(636));        //钻石不足
            }
        }
    }

    public void SetSurplusTime()
    {
        // Stops once the counter drops below zero; the shop is requested again only on the tick
        // where it equals zero.
        if (getSurplusTime >= 0)
        {
            m_ContributionTimer.text = XMLManager.GetContentDSTplt(1420) + MyTool.TimeFormat((int)getSurplusTime, 3);
            if (getSurplusTime == 0)
            {
                TcpSend.ReqGangShop(m_GetPlayId);
            }
            getSurplusTime--;
        }
    }
}
