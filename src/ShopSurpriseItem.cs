/*
 * Shows one surprise-store entry and sends its purchase request when the buy button is clicked.
 * Awake caches the child widgets and wires the click handler. Init must then supply a
 * SurpriseStoreInfo before any click, because buyItem reads the index and canBuy flag from that
 * stored info and reads the price back from the label.
 */
using UnityEngine;
using selvavel.proto.message;
/// <summary>
/// 惊喜店Item
/// </summary>
public class ShopSurpriseItem : ItemBase
{
    UILabel m_ItemName;
    UILabel m_price;
    UISprite m_buyButton;
    GameObject m_Purchased;

    long getSurplusTime;

    private int m_PlayId;

    SurpriseStoreInfo m_StoreInfo;

    void Awake()
    {
        base.DoAwake();
        m_ItemName = base.transform.FindChild("Name").GetComponent<UILabel>();
        m_price = base.transform.FindChild("Price").GetComponent<UILabel>();
        // The buy button is the sprite on the child "BugBg"; its GameObject receives the click
        // listener below.
        m_buyButton = base.transform.FindChild("BugBg").GetComponent<UISprite>();
        m_Purchased = base.transform.FindChild("Purchased").gameObject;

        UIEventListener.Get(m_buyButton.gameObject).onClick = buyItem;
    }

    /// <summary>
    /// The price is always filled in. Otherwise only items with sellType 1 and a known template
    /// are filled in; anything else leaves the previous display.
    /// </summary>
    public void Init(SurpriseStoreInfo info)
    {
        m_StoreInfo = info;
        // m_showId comes from ItemBase. It holds contactId, which serves both as the item template
        // id and as the id sent with the purchase request.
        m_showId = info.contactId;
        m_price.text = info.sellPrice.ToString();

        if (info.sellType == 1 && XMLManager.baseItemDS.HasTemplate(m_showId))
        {
            T_base_item_Template item = XMLManager.GetBaseItemSDTplt(m_showId);
            SetInfo(item.name, item.pic_id, info.sellPrice.ToString(), info.canBuy);
        }
    }


    /// <summary>
    /// The purchased overlay is the inverse of the flag, so passing false shows it.
    /// </summary>
    public void IsCanBuy(bool isCan)
    {
        m_Purchased.SetActive(!isCan);
    }

    void SetInfo(string name, string iconName, string price, bool canBuy)
    {
        m_ItemName.text = name;
        m_icon.spriteName = iconName;
        m_price.text = price;
        IsCanBuy(canBuy);
    }

    void buyItem(GameObject go)
    {
        // The price is parsed from the label text, which Init always fills from sellPrice. The
        // label therefore has to hold a plain integer, or int.Parse throws before the canBuy check
        // runs.
        int price = int.Parse(m_price.text);
        if (!m_StoreInfo.canBuy) return;
        // Equal amounts are enough: a price of 50 with 50 diamonds sends the request. Otherwise a
        // tip is shown whose confirm action opens the recharge panel and, if that panel has a
        // RechargeView, sets its entry target to 0.
        if (price <= GameManager.uInfo.diamond)
        {
            Debugger.Log("Name: " + m_ItemName.text + " index: " + m_StoreInfo.index, "#00ff00");
            TcpSend.ReqSurpriseBuy(m_StoreInfo.index, m_showId);
        }
        else
        {
            UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163), () =>
            {
                UIManager.instance.SetState(UIState.UI_RechargePanel, false);
                if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                {
                    UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                }

            }, string.Empty, string.Empty);
        }
    }
}
