/*
 * Binds one shop entry to its child widgets and handles buying it. Awake finds the child labels
 * and sprites by name and hooks the buy button and the icon press. Init then fills them from a
 * GoldStoreInfo, choosing the item or equipment template and atlas by sellType. UpdateInfo
 * refreshes the remaining count, and RestShopItemData tints the name against a given price. DoBuy
 * compares the player's diamonds with the stored price and either requests one unit or offers a
 * recharge prompt.
 */
using System;
using UnityEngine;

public class MineShopItem : ItemBase
{
	private UILabel m_nameLab;
	private UISprite m_texture;
	private UISprite m_kuang;
	private UILabel m_price;
	private UILabel m_itemNum;
	private UILabel m_limitNum;
	private UISprite m_BtnObj;
	/// <summary>
	/// Sell price cached by Init; DoBuy and RestShopItemData both compare against it.
	/// </summary>
	private int m_NeedPrice;
	private UISprite m_ForbiBg;
	private static Action aee;

	/// <summary>
	/// Name colour used by RestShopItemData when the stored price is above the amount passed in.
	/// </summary>
	private Color mColor = new Color(0.94509804f, 0.29411766f, 0.13725491f, 1f);

	public MineShopItem()
	{
	}

	private void Awake()
	{
		// Awake must run before Init, because Init writes through these cached references.
		this.m_nameLab = base.transform.FindChild("ItemName").GetComponent<UILabel>();
		this.m_texture = base.transform.FindChild("Icon").GetComponent<UISprite>();
		this.m_kuang = this.m_texture.transform.FindChild("Kuang").GetComponent<UISprite>();
		this.m_limitNum = this.m_texture.transform.FindChild("Num").GetComponent<UILabel>();
		this.m_price = base.transform.FindChild("Price").GetComponent<UILabel>();
		this.m_itemNum = base.transform.FindChild("ItemNum").GetComponent<UILabel>();
		this.m_BtnObj = base.transform.FindChild("BuyBg").GetComponent<UISprite>();
		this.m_ForbiBg = base.transform.FindChild("ForbiBg").GetComponent<UISprite>();
		UIEventListener.Get(this.m_BtnObj.gameObject).onClick = new UIEventListener.VoidDelegate(this.DoBuy);
		UIEventListener.Get(this.m_texture.gameObject).onPress = new UIEventListener.BoolDelegate(this.ShowMsgTips);
	}

	public void Init(GoldStoreInfo info)
	{
		// A buyLimit of zero or below shows the ForbiBg overlay: buyLimit 0 shows it, buyLimit 3
		// hides it.
		if (info.buyLimit <= 0)
		{
			this.m_ForbiBg.gameObject.SetActive(true);
		}
		else
		{
			this.m_ForbiBg.gameObject.SetActive(false);
		}
		m_showId = info.contactId;
		this.m_NeedPrice = info.sellPrice;
		this.m_price.text = info.sellPrice.ToString();
		this.m_limitNum.text = info.maxBuyLimit.ToString();
		// sellType 1 reads the base item table, and any other value is treated as equipment.
		// SetInfo repeats the same test to pick the atlas.
		if (info.sellType == 1)
		{
			T_base_item_Template dstplt = XMLManager.GetBaseItemSDTplt(this.m_showId);
			this.SetInfo(dstplt.pic_id, dstplt.quality, dstplt.name, info.buyLimit, info.sellType);
		}
		else
		{
			T_base_equip_Template dstplt2 = XMLManager.GetBaseEquipDSTplt(this.m_showId);
			this.SetInfo(dstplt2.pic, dstplt2.quality, dstplt2.name, info.buyLimit, info.sellType);
		}
	}

	public void UpdateInfo(int num)
	{
		if (num <= 0)
		{
			this.m_ForbiBg.gameObject.SetActive(true);
		}
		else
		{
			this.m_ForbiBg.gameObject.SetActive(false);
		}
		m_itemNum.text = num.ToString();
	}

	public void RestShopItemData(int price)
	{
		// An equal amount counts as affordable: a price of 100 against 100 keeps the name white.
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
		// Each click requests one unit. This method does not change the count label itself.
		if (GameManager.uInfo.diamond >= m_NeedPrice)
		{
			Debug.Log("购买___" + m_showId);
			TcpSend.ReqGoblinShopBuy(m_showId, 1);
		}
		else
		{
			// When diamonds are short, a tip is shown. Its confirm callback opens the recharge
			// panel and, if the last panel has a RechargeView, sets its entry target to 0.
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

	private void SetInfo(string iconName, int quality, string name, int num, int type)
	{
		if (type == 1)
		{
			this.m_texture.atlas = GameManager.AtlasDictionary["Atlas_IconAtlas"];
		}
		else
		{
			this.m_texture.atlas = GameManager.AtlasDictionary["Atlas_EquipAtlas"];
		}
		this.m_texture.spriteName = iconName;
		// The frame sprite name is built from the quality number, so quality 3 gives "quality3".
		this.m_kuang.spriteName = "quality" + quality;
		this.m_nameLab.text = name;
		this.m_itemNum.text = num.ToString();
	}
}
