/*
 * Shows one diamond store entry and buys it. Init picks the icon and name from item, equip,
 * god-equip or hero templates based on the sell type and id. DoBuy requests one unit when the
 * player's diamonds cover the price; otherwise it offers the recharge panel.
 */
using UnityEngine;

public class ShopDiamondItem : ItemBase
{
	private UILabel m_nameLab;
	private UISprite m_texture;
	private UILabel m_price;
	private UISprite m_BtnObj;
	
	void Awake() {
		m_nameLab = transform.FindChild("Name").GetComponent<UILabel>();
		m_texture = transform.FindChild("Icon").GetComponent<UISprite>();
		m_price = transform.FindChild("Price").GetComponent<UILabel>();
		m_BtnObj = transform.FindChild("BugBg").GetComponent<UISprite>();
		UIEventListener.Get(m_BtnObj.gameObject).onClick = DoBuy;
		UIEventListener.Get(m_texture.gameObject).onPress = ShowMsgTips;
	}
	
	public void Init(DiamondStoreInfo diamond_info) {
		m_showId = diamond_info.contactId;
		if(diamond_info.sellType == (int)GoodsType.item) {
			if(XMLManager.baseItemDS.HasTemplate(m_showId)) {
				T_base_item_Template tplt = XMLManager.GetBaseItemSDTplt(m_showId);
				SetInfo(tplt.pic_id, tplt.quality, tplt.name, 1);
			}
		} else if(diamond_info.sellType == (int)GoodsType.equip) {
			if(XMLManager.baseEquipDS.HasTemplate(m_showId)) {
				T_base_equip_Template tplt = XMLManager.GetBaseEquipDSTplt(m_showId);
				SetInfo(tplt.pic.ToString(), tplt.quality, tplt.name,1);
			} else if(XMLManager.baseGodequip.HasTemplate(m_showId)) {
                T_base_equip_Template tplt = XMLManager.GetBaseEquipDSTplt( XMLManager.GetGodequip(m_showId).equip_type );
                SetInfo(tplt.pic.ToString(), tplt.quality, tplt.name, 1);
            }
		} else {
			if(XMLManager.heroDs.HasTemplate(m_showId)) {
				T_base_hero_Template tplt = XMLManager.GetHeroTplt(m_showId);
				SetInfo(tplt.head_pic, tplt.quality, tplt.name);
			}
		}
		// The price is set whatever the template lookup found, and DoBuy parses it back from this
		// label, so a matching template is not needed for buying.
		m_price.text = diamond_info.sellPrice.ToString();
	}
	
	private void DoBuy(UnityEngine.GameObject obj) {
        int price = int.Parse(m_price.text);
        if (price <= GameManager.uInfo.diamond)
        {
            Debugger.Log("发送购买物品id为" + m_showId + "的协议", "#00ff00");
			TcpSend.RequestBuyStoreItem((int)GoodStoreType.diamond, m_showId, 1);
        }
        else
        {
			UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163), delegate() {
				UIManager.instance.SetState(UIState.UI_RechargePanel, false);
				if(UIManager.instance.m_lastPanel.GetComponent<RechargeView>()) {
					UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
				}
			}, string.Empty, string.Empty, string.Empty, true, null);
        }
	}
	
	private void SetInfo(string iconName, int quality, string name, int itemNum = 1) {
		string icon = iconName;
		m_texture.spriteName = icon;
		m_nameLab.text = name;
	}
}
