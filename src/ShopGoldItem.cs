/*
 * Shows one gold shop entry and handles its buy click. Init, which ShopGold calls for each row,
 * stores the entry and takes icon data from the item, equipment or god-equipment tables through
 * SetInfo. It then colours the limit, price and reputation labels by what the player can meet and
 * fills in their text. DoBuy checks the stored entry's limit and reputation again, then either
 * sends a buy request or opens the gold-adding interface.
 */
using UnityEngine;

public class ShopGoldItem : ItemBase
{
    UISprite m_texture; 
    GoldStoreInfo m_Info;


    UILabel m_price;
    UILabel m_limitBuyTimes;
    UILabel m_limitReputation;
    UISprite m_buyButton;
    int getPrice;

    GameObject m_Purchased;

	void Awake ()
    {       
        m_texture = transform.FindChild("Icon").GetComponent<UISprite>();

        m_price = transform.FindChild("Price").GetComponent<UILabel>();  
        m_limitBuyTimes = transform.FindChild("Times").GetComponent<UILabel>();
        m_limitReputation = transform.FindChild("NeedReputation").GetComponent<UILabel>();
        m_buyButton = transform.FindChild("BuyBg").GetComponent<UISprite>();
        m_Purchased = transform.FindChild("Purchased ").gameObject; 
       
        UIEventListener.Get(m_buyButton.gameObject).onClick = DoBuy;
        UIEventListener.Get(m_texture.gameObject).onPress = ShowMsgTips;
    }

    public void Init(GoldStoreInfo gold_info)
    {
        m_Info = gold_info;
        m_showId = gold_info.contactId; 
        m_limitReputation.color = Color.white;

        // sellType 1 reads the item table. Any other value tries the equipment table, then
        // god-equipment, whose equip_type selects the base equipment template and whose buyLimit
        // of 1 keeps the sold-out marker hidden. If no table has the id, SetInfo is skipped and a
        // reused row keeps its previous icon and marker.
        if (gold_info.sellType == 1)
        { 
            if (XMLManager.baseItemDS.HasTemplate(m_Info.contactId))
            { 
                T_base_item_Template t = XMLManager.GetBaseItemSDTplt(m_Info.contactId);
                SetInfo(t.pic_id, t.quality, t.name, gold_info.buyLimit); 
            }
        }
        else
        {
            if (XMLManager.baseEquipDS.HasTemplate(m_Info.contactId))
            {
                T_base_equip_Template t = XMLManager.GetBaseEquipDSTplt(m_Info.contactId);                
                SetInfo(t.pic.ToString(), t.quality, t.name, gold_info.buyLimit);
            }
            else if (XMLManager.baseGodequip.HasTemplate(m_Info.contactId))
            {
                T_base_equip_Template t = XMLManager.GetBaseEquipDSTplt(XMLManager.GetGodequip(m_Info.contactId).equip_type);                 
                SetInfo(t.pic.ToString(), t.quality, t.name, 1);
            }
        }

        // The reputation label is reset to white above and turns orange-red only when reputation
        // is short; the limit label turns red when sold out; the price turns orange-red when gold
        // is short. The last two branches set only the price colour, so the limit label keeps its
        // earlier colour there.
        if (gold_info.buyLimit > 0 && gold_info.sellPrice <= GameManager.uInfo.gold && gold_info.reputationNeed <= GameManager.uInfo.reputation)
        {
            m_limitBuyTimes.color = Color.white;
            m_price.color = Color.white;
            m_limitBuyTimes.color = Color.white;
        }
        else if (gold_info.buyLimit == 0 || gold_info.reputationNeed > GameManager.uInfo.reputation)
        {
            if (gold_info.buyLimit == 0)
            {
                m_limitBuyTimes.color = Color.red;
            }
            else
            {
                m_limitBuyTimes.color = Color.white;
            }


            if (gold_info.reputationNeed > GameManager.uInfo.reputation)
            {
                m_limitReputation.color = new Color(241 / 255f, 75 / 255f, 35 / 255f);
            }

            if (gold_info.sellPrice > GameManager.uInfo.gold)
            {
                m_price.color = new Color(241 / 255f, 75 / 255f, 35 / 255f);
            }
            else
            {
                m_price.color = Color.white;
            }
        }
        else if (gold_info.sellPrice > GameManager.uInfo.gold)
        {
            m_price.color = new Color(241 / 255f, 75 / 255f, 35 / 255f);
        }
        else
        {
            m_price.color = Color.white;
        }

        m_price.text = gold_info.sellPrice.ToString();
        m_limitBuyTimes.text = gold_info.buyLimit.ToString();
        ComTool.SetReplaceLabel(m_limitReputation, 1056, gold_info.reputationNeed.ToString());
    }  

    void DoBuy(GameObject obj)
    {
        // Sold-out entries ignore the click. The reputation check runs before the gold check, so
        // short reputation shows its message even when gold is also short.
        if (m_Info.buyLimit <= 0)
        {
            return;
        }

        if (GameManager.uInfo.reputation < m_Info.reputationNeed)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1026));  
            return;
        }


        if (m_Info.sellPrice <= GameManager.uInfo.gold)
        {
            Debugger.Log("发送购买物品id为" + m_Info.contactId + "的协议", "#00ff00");
            TcpSend.RequestBuyStoreItem(1, m_Info.contactId, 1);
        }
        else
        {            
            // When gold is short, the gold-adding interface opens at once if exchangeGoldTimes is
            // non-zero; at zero it opens only when SetBuyAction(635, exchangeGoldType) returns
            // true.
            if (GameManager.uInfo.exchangeGoldTimes == 0)
            {
                if (UIManager.instance.SetBuyAction(635, BuyActionType.exchangeGoldType))
                {
                    UIManager.instance.hallView.DoOpenInterface(UIManager.instance.hallView.m_AddGoldBtn); 
                }
            }
            else
            {
                UIManager.instance.hallView.DoOpenInterface(UIManager.instance.hallView.m_AddGoldBtn); 
            }
        }
    }

    void SetInfo(string iconName, int quality, string name,int buyLimit)
    {
        string icon = iconName;
        m_texture.spriteName =icon;

        // The sold-out marker shows only for a limit of exactly zero, and the buy button's scale
        // effect is disabled while the marker shows.
        if (buyLimit == 0)
        {
            m_Purchased.gameObject.SetActive(true);
        } 
        else
        {
            m_Purchased.gameObject.SetActive(false); 
        }
        (m_buyButton.GetComponent<UIButtonScale>() as UIButtonScale).enabled = !m_Purchased.gameObject.activeSelf;

    }
}
