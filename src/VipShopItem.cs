/*
 * Shows the shop entry for one VIP level. It reads that level's vipShop row to fill in an item or
 * equipment icon, a name, a count and a price. The level badge is tinted white or black depending
 * on whether the player's VIP level reaches it. Clicking the price sends a purchase request if the
 * level is reached and the entry is unsold, shows a message if it is sold, and otherwise opens a
 * two-button tip that leads to the recharge panel. SetInfo relies on the child widgets that Awake
 * caches.
 */
using UnityEngine;

public class VipShopItem : ItemBase
{
    private UILabel m_vip;
    private UILabel m_itemnum;
    private UILabel m_name;
    private UILabel m_price;
    private GameObject m_SellOver;
    private bool m_isSell;
    private int m_vipLv;
    private UISprite m_vipBg;

    void Awake()
    {
        DoAwake();
        m_vip = transform.FindChild("Vip").GetComponent<UILabel>();
        m_vipBg = m_vip.transform.FindChild("Concer").GetComponent<UISprite>();
        m_itemnum = transform.FindChild("Num").GetComponent<UILabel>();
        m_name = transform.FindChild("Name").GetComponent<UILabel>();
        m_price = transform.FindChild("Price").GetComponent<UILabel>();
        m_SellOver = transform.FindChild("SellOver").gameObject;
        // The click handler sits on the price label's "bg" child, so only that area triggers
        // DoBug.
        UIEventListener.Get(m_price.transform.Find("bg").gameObject).onClick = DoBug;
    }

    public void SetInfo(int vipLv, int isSell = 0)
    {
        m_vipLv = vipLv;
        // Only the value 1 marks the entry as sold; any other value leaves it buyable.
        m_isSell = isSell == 1 ? true : false;
        if (GameManager.uInfo.vipLv >= m_vipLv)
        {
            m_vipBg.color = Color.white;
        }
        else
        {
            m_vipBg.color = Color.black;
        }

        T_base_vip_Template templt = XMLManager.GetBaseVipDSTplt(vipLv);
        m_vip.text = "VIP" + vipLv;
        // The vipShop fields are positional: 0 is the shown id, 1 is the kind ("1" item, "2"
        // equipment), 2 is the count and 3 is the price. Any other kind leaves the icon and name
        // unchanged.
        m_showId = int.Parse(templt.vipShop[0]);
        if (templt.vipShop[1] == "1")
        {
            m_icon.atlas = GameManager.AtlasDictionary["Atlas_IconAtlas"];
            m_name.text = XMLManager.GetBaseItemSDTplt(m_showId).name;
            m_icon.spriteName = XMLManager.GetBaseItemSDTplt(m_showId).pic_id;
        }
        else if (templt.vipShop[1] == "2")
        {
            m_icon.atlas = GameManager.AtlasDictionary["Atlas_EquipAtlas"];
            m_name.text = XMLManager.GetBaseEquipDSTplt(m_showId).name;
            m_icon.spriteName = XMLManager.GetBaseEquipDSTplt(m_showId).pic;
        }
        m_itemnum.text = templt.vipShop[2].ToString();
        m_price.text = templt.vipShop[3].ToString();
        m_SellOver.SetActive(m_isSell);
        gameObject.SetActive(true);
    }

    void DoBug(GameObject go)
    {
        // The level check comes before the sold check, so a sold entry still shows the VIP tip to
        // players below the level.
        if (GameManager.uInfo.vipLv >= m_vipLv)
        {
            if (!m_isSell)
            {
                Debug.Log("购买");
                TcpSend.RequestVipStoreMsg(m_vipLv);
            }
            else
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(672));
        }
        else
        {
            // The tip object is created once and reused by later clicks.
            if (UIManager.showTip == null)
                UIManager.showTip = PoolManager.instrance.GetResource("UI_TipTwoBtn",
                    GuideManager.instance.transform, LayerMask.NameToLayer("UI"));

            string content = string.Format(XMLManager.GetContentDSTplt(1755), m_vipLv);
            UIManager.showTip.GetComponent<TwoButtonTip>().SetShowData(content,
                () =>
                {
                    UIManager.instance.SetState(UIState.UI_RechargePanel, false, new object[0]);
                    // The panel left in m_lastPanel after the switch is checked for a RechargeView
                    // before its entry target is set to 0.
                    if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                    {
                        UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                    }
                }, string.Empty, string.Empty, string.Empty, true, null);
        }
    }

    public void DoSell()
    {
        m_isSell = false;
        m_SellOver.SetActive(m_isSell);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
