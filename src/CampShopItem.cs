/*
 * Shows one camp shop entry with its icon, name and price. The name turns orange-red when the held
 * count of item 288 is below the price. Init sets up the entry and RestShopItemData recolors it
 * for a new balance. A click on the buy background checks the balance again before sending a buy
 * request for one unit.
 */
using UnityEngine;
using System;

public class CampShopItem : ItemBase
{
    private UILabel m_nameLab;

    private UISprite m_texture;

    private UILabel m_price;

    private UILabel m_itemNum;

    private UISprite m_BtnObj;

    /// <summary>
    /// Name color for an entry the player cannot afford.
    /// </summary>
    private Color mColor = new Color(0.94509804f, 0.29411766f, 0.13725491f, 1.0f);
    private int m_NeedPrice;

    void Awake()
    {
        m_nameLab = transform.FindChild("ItemName").GetComponent<UILabel>();

        m_texture = transform.FindChild("Icon").GetComponent<UISprite>();

        m_price = transform.FindChild("Price").GetComponent<UILabel>();

        m_itemNum = transform.FindChild("ItemNum").GetComponent<UILabel>();
        m_BtnObj = transform.FindChild("BuyBg").GetComponent<UISprite>();

        UIEventListener.Get(m_BtnObj.gameObject).onClick = DoBuy;
        UIEventListener.Get(m_texture.gameObject).onPress = ShowMsgTips;
    }

	// Use this for initialization
	public  void Init (int itemId,int price,int getPrice)
	{
        m_itemNum.enabled = false;
        m_showId = itemId;
        m_NeedPrice = price;
	    // The icon and name are set only when the item template exists; otherwise they keep their
	    // previous values.
	    if (XMLManager.baseItemDS.HasTemplate(m_showId))
	    {
	        T_base_item_Template mTemplate = XMLManager.GetBaseItemSDTplt(m_showId);
            SetInfo(mTemplate.pic_id, mTemplate.quality, mTemplate.name, m_NeedPrice);
	    }
        m_price.text = price.ToString();
        // An entry is affordable when its price does not exceed the balance. A price of 50 with 30
        // held gives the warning color, while 30 with 30 held gives white.
        if (m_NeedPrice <= getPrice)
        {
            m_nameLab.color = Color.white;
        }
        else
        {
            m_nameLab.color = mColor;
        }
	}

    public void RestShopItemData(int price)
    {

        if (m_NeedPrice <= price)
        {
            m_nameLab.color = Color.white;
        }
        else
        {
            m_nameLab.color = mColor;
        }
    }

    private void DoBuy(GameObject obj)
    {
        int num = GameManager.instrance.GetItemNum(288);
        // Checked against the count of item 288 at click time, not the balance passed to Init.
        if (m_NeedPrice > num)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1628));
        }
        else
        {
            Debugger.Log("发送购买物品id为" + m_showId + "的协议","#00ff00");
            TcpSend.ReqFBBuyShopItem(m_showId, 1);
        }
    }
    private void SetInfo(String iconName, int quality, string name, int price)
    {
        m_texture.spriteName = iconName;
        m_nameLab.text = name;
    }
}
