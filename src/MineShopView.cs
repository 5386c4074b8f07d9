/*
 * Lists the goblin shop's goods and keeps them in step with the shop data held by UIManager.
 * InitPage takes one pooled MineShopItem for each entry in shopInfo.goods, copies the entry into a
 * GoldStoreInfo and adds the item to m_diamondGoodsList in goods order. UpdateInfo writes a new
 * count back to both the shared goods entry and the matching item. OnEnable subscribes to the item
 * notification. OnDisable unsubscribes and returns every pooled item, so the list stays empty
 * until InitPage runs again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MineShopView : View
{
	private UITable m_parent;

	private GameObject m_Mask;

	private UILabel m_itemName;

	private GameObject m_IconItem;

	private UIScrollBar scrollBar;

	private UILabel m_countDownLab;

	/// <summary>
	/// Index i here matches goods[i] only because InitPage adds items in goods order, and
	/// UpdateInfo relies on that.
	/// </summary>
	private List<MineShopItem> m_diamondGoodsList = new List<MineShopItem>();

	private void Awake()
	{
		m_parent = base.transform.FindChild("Anchro_bottom/ShopDiamond/Table").GetComponent<UITable>();
        scrollBar = base.transform.FindChild("scrollBar").GetComponent<UIScrollBar>();
	    m_countDownLab = base.transform.FindChild("Anchro_bottom/Time").GetComponent<UILabel>();
	    scrollBar.value = 0f;
	}

	public override void InitPage()
	{
	    scrollBar.value = 0f;
        int goodslistLength = UIManager.instance.m_goblinInfo.shopInfo.goods.Count;
        for (int i = 0; i < goodslistLength; i++)
        {
			GameObject item = PoolManager.instrance.GetResource("UI_MineShopItem", m_parent.transform, LayerMask.NameToLayer("UI"));
			MineShopItem script = item.GetComponent<MineShopItem>();
			GoldStoreInfo info = new GoldStoreInfo();
			info.sellType = UIManager.instance.m_goblinInfo.shopInfo.goods[i].sellType;
			info.sellPrice = UIManager.instance.m_goblinInfo.shopInfo.goods[i].sellPrice;
			info.contactId = UIManager.instance.m_goblinInfo.shopInfo.goods[i].contactId;
			info.reputationNeed = UIManager.instance.m_goblinInfo.shopInfo.goods[i].reputationNeed;
			info.buyLimit = UIManager.instance.m_goblinInfo.shopInfo.goods[i].buyLimit;
			info.maxBuyLimit = UIManager.instance.m_goblinInfo.shopInfo.goods[i].maxBuyLimit;
			script.Init(info);
			Debug.Log("商店物品id——————" + info.contactId);
			m_diamondGoodsList.Add(script);
			item = null;
			script = null;
		}
		// Tells the table to lay out the newly added children.
		m_parent.repositionNow = true;
	}

    void Update()
    {
        // The countdown refreshes only while closeTime is positive. At zero the label keeps its
        // last text.
        if (UIManager.instance.m_goblinInfo.shopInfo.closeTime > 0)
        {
            m_countDownLab.text = string.Format(XMLManager.GetContentDSTplt(139), MyTool.TimeFormat(UIManager.instance.m_goblinInfo.shopInfo.closeTime, 3));
        }
    }

	public void UpdateInfo(int id,int num)
	{
		int length = m_diamondGoodsList.Count;
		for (int i = 0; i < length; i++)
		{
			// Every item with this id is updated, so duplicate ids in the goods list all change
			// together.
			if(m_diamondGoodsList[i].m_showId == id)
			{
				UIManager.instance.m_goblinInfo.shopInfo.goods[i].buyLimit = num;
				m_diamondGoodsList[i].UpdateInfo(num);
			}
		}
	}
    public void CloseShop()
    {
		// Invoke calls Close by name after 1.5 seconds, so renaming Close would stop the request
		// from being sent.
		Invoke("Close",1.5f);
    }

    void Close()
    {
        TcpSend.ReqGodeMineShow();
    }

	private void OnEnable()
	{
		NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ShopDiamodItem), new NotifyManager.standardDelegate(this.GetItemAtturbite));
	}

	private void OnDisable()
	{
		int length = m_diamondGoodsList.Count;
		for (int i = 0; i < length; i++)
		{
			PoolManager.instrance.RecycleResource(m_diamondGoodsList[i].gameObject, false);
		}
		m_diamondGoodsList.Clear();

		// The new delegate wraps the same method as the one added in OnEnable, so the two compare
		// equal and removal works.
		NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ShopDiamodItem), new NotifyManager.standardDelegate(this.GetItemAtturbite));
	}

	private void GetItemAtturbite(params object[] args)
	{
		// Expects at least three int arguments. Fewer arguments, or values that are not ints,
		// throw here.
		UIManager.instance.OpenDisplayPanel2(new object[] { (int)args[0], (int)args[1], (int)args[2] });
	}
}
