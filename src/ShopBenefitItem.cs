/*
 * Shows one limited-time benefit store item. Init fills the name, icon and price from the item
 * template, and SetInfo starts a countdown that ticks once per second. A click buys with diamonds
 * or offers the recharge panel. When the countdown reaches zero, the item asks the server to
 * refresh it.
 */
using UnityEngine;

public class ShopBenefitItem : ItemBase
{
	private UILabel		m_ItemName;
	private UISprite	m_ItemIcon;
	private UILabel		m_CountdownTimer;
	private UILabel		m_price;
	private UISprite	m_buyButton;

    private long    getSurplusTime;
    private int     m_PlayId;
    private bool    m_Canbuy;
    private BenefitStoreInfo m_StoreInfo;

	void Awake()
    {
        m_ItemName = transform.FindChild("Name").GetComponent<UILabel>();
		m_ItemIcon = transform.FindChild("Icon").GetComponent<UISprite>();
		m_CountdownTimer = transform.FindChild("surplusTime").GetComponent<UILabel>();
		m_price = transform.FindChild("Price").GetComponent<UILabel>();
		m_buyButton = transform.FindChild("BugBg").GetComponent<UISprite>();

		UIEventListener.Get(m_ItemIcon.gameObject).onPress = ShowMsgTips;
		UIEventListener.Get(m_buyButton.gameObject).onClick = buyItem;
	}
    	
	public void Init(BenefitStoreInfo info)
    {
        m_StoreInfo = info;
        m_showId = info.contactId;
        m_price.text = info.sellPrice.ToString();
        // Only item-type goods that have a template get a name, icon and timer. Other types keep
        // only the price text.
        if (info.sellType == (int)GoodsType.item)
        {
            if (XMLManager.baseItemDS.HasTemplate(m_showId))
            {
                T_base_item_Template template = XMLManager.GetBaseItemSDTplt(m_showId);
                SetInfo(template.name, template.pic_id, info.sellPrice.ToString(), info.endTime);
            }
        }
	}

    private void SetInfo(string name, string iconName, string price, long surplusTime)
    {
        string icon = iconName;

        m_ItemName.text = name;
        m_ItemIcon.spriteName = icon;
        m_price.text = price;
        // endTime is divided by 1000, so it is treated as milliseconds remaining; 90500 becomes 90
        // seconds.
        getSurplusTime = surplusTime / 1000;
        StopCoroutine("StartCountTime");
        StartCoroutine("StartCountTime");
    }

    private System.Collections.IEnumerator StartCountTime()
    {
        // The loop never ends on its own. It sends the refresh once at 0, drops to -1, and from
        // then on only waits. SetInfo's StopCoroutine, or deactivating the object, stops it.
        while (true)
        {
            if (getSurplusTime >= 0)
            {
                m_CountdownTimer.text = MyTool.TimeFormat((int)getSurplusTime, 3)+XMLManager.GetContentDSTplt(6512);
                if (getSurplusTime == 0)
                {
                    TcpSend.ReqBenefitRefresh(m_showId);
                }
                getSurplusTime--;
            }
            yield return new WaitForSeconds(1.0f);
        }
    }

	private void buyItem(GameObject go)
    {
        // The price is read back from the label, which Init and SetInfo both set from sellPrice.
        int price = int.Parse(m_price.text);
        
        if (price <= GameManager.uInfo.diamond)
        {
            Debugger.Log("发送购买物品id为" + m_showId + "的协议", "#00ff00");
            TcpSend.ReqBenefitBuy(m_StoreInfo.index, m_showId);
        }
        else
        {
            UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163), delegate()
            {
                UIManager.instance.SetState(UIState.UI_RechargePanel, false);
                if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                {
                    UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                }
            }, string.Empty, string.Empty, string.Empty, true, null);
        }
    }
}
