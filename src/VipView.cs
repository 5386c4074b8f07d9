/*
 * Builds one pooled list item per entry in the VIP template table during Awake. Selecting an item
 * shows that level's recharge text, its description rows and its gift rewards. The selection comes
 * from a click or from RepositionFinished, which runs after the level table lays out. InitPage
 * reruns that selection on later openings once the first layout has finished. Buying the gift
 * checks the player's level, any earlier purchase and the diamond count before a request is sent.
 * A refresh notification then marks the shown gift as bought. m_lastSelectItem is the shared
 * current selection that ShowVIPMsg, DoBuyVIPGift, RefreshVipEnjoyble and OnDisable all read.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class VipView : View
{
	private UITable m_VipLvTable;
	private List<VipItem> m_vipItemList = new List<VipItem> ();
	private VipItem m_lastSelectItem;
	private UILabel m_VipRechargeLeve;
	private UITable m_VipDescTable;
	private List<GameObject> itemDescList = new List<GameObject> ();
	private UIPanel m_DescListPlane;
	private UIScrollView m_ScrollView;
	private UIScrollView m_ScrollViewVipLv;
	private UIScrollBar m_ScrollBar;
	/// <summary>
	/// Set true at the end of RepositionFinished; InitPage reruns the selection itself only when
	/// this is set, so the first run is left to the table's onReposition callback.
	/// </summary>
	private bool isReposition;
	private UICullContent m_CullContenr;
	private UISprite m_hasBuyFlag;//是否购买的标志

	/// <summary>
	/// ShowVIPMsg resets the description panel to this position and sets its clip offset to (0,
	/// -7); the opposite offset keeps the clipped area in place while the list returns to its
	/// start.
	/// </summary>
	private Vector3 m_StartVect3 = new Vector3 (0, 7, 0);
	/// <summary>
	/// A level with at most this many description rows gets no scrolling; for example, 6 rows leave
	/// the scroll view disabled and 7 enable it.
	/// </summary>
	private int m_ShowMaxNum = 6;

	private GameObject m_VipRechargeDesc;
	private UILabel   m_EndVipTipe;


	private UIScrollView m_vipGiftScrollView;
	private UIGrid m_vipGiftGrid;
	private UILabel m_vipPrimeCost;
	private UISprite m_buyVIPGiftBtn;
	private UILabel  m_curCost;

	private List<MailRewardItem> m_vipGiftItemList = new List<MailRewardItem> ();

	/// <summary>
	/// Gift price of the level currently shown; DoBuyVIPGift compares the player's diamonds against
	/// it.
	/// </summary>
	private int m_vipGiftNeedDiamond;
	/// <summary>
	/// Number of gift rewards shown for the selected level; RepositionVIPReward enables scrolling
	/// only when it exceeds 6.
	/// </summary>
	private int m_rewardShowIndex;
	
	private void Awake ()
	{
		m_VipLvTable = transform.FindChild ("VipList/Table").GetComponent<UITable> ();
		m_ScrollViewVipLv = transform.FindChild ("VipList").GetComponent<UIScrollView> ();
		m_CullContenr = transform.FindChild ("VipList/Table").GetComponent<UICullContent> ();

		m_DescListPlane = transform.FindChild ("VipDecList").GetComponent<UIPanel> ();
		m_ScrollView = transform.FindChild ("VipDecList").GetComponent<UIScrollView> ();
		m_EndVipTipe = transform.FindChild ("EndVipTip").gameObject.GetComponent<UILabel> ();
		m_VipRechargeDesc = transform.FindChild ("VipRechargeDesc").gameObject;
		m_VipDescTable = transform.FindChild ("VipDecList/Table").GetComponent<UITable> ();
		m_VipRechargeLeve = transform.FindChild ("VipRechargeDesc/VipLeve").GetComponent<UILabel> ();
		m_ScrollBar = transform.FindChild ("ScrollBar").GetComponent<UIScrollBar> ();

		m_vipGiftScrollView = transform.FindChild ("VIPAward").GetComponent<UIScrollView> ();
		m_vipGiftGrid = m_vipGiftScrollView.transform.FindChild ("Grid").GetComponent<UIGrid> ();
		m_vipPrimeCost = transform.FindChild ("PrimeCost").GetComponent<UILabel> ();
		m_buyVIPGiftBtn = transform.FindChild ("BuyVIPGift").GetComponent<UISprite> ();
		m_curCost = m_buyVIPGiftBtn.transform.FindChild ("Num").GetComponent<UILabel> ();
		m_hasBuyFlag = m_buyVIPGiftBtn.transform.FindChild ("Buy").GetComponent<UISprite> ();

		// Both callbacks are wired before repositionNow is set below, so the first table layout
		// triggers RepositionFinished and the initial selection.
		m_VipLvTable.onReposition = RepositionFinished;
		m_vipGiftGrid.onReposition = RepositionVIPReward;
		isReposition = false;
		// Items are added in the order the data set enumerates them; RepositionFinished later
		// indexes this list by the player's VIP level.
		foreach (KeyValuePair<int, T_base_vip_Template> Dic in XMLManager.baseVipDS.DataSet) {
			GameObject VipItem = PoolManager.instrance.GetResource ("UI_VipItem", m_VipLvTable.transform, LayerMask.NameToLayer ("UI"));
			VipItem.transform.name = Dic.Value.lv.ToString ();
			VipItem TempVipItem = VipItem.GetComponent<VipItem> ();
			TempVipItem.Init (Dic.Value.lv);
			m_vipItemList.Add (TempVipItem);
			UIEventListener.Get (VipItem).onClick = ShowVIPMsg;
		}
		UIEventListener.Get (m_buyVIPGiftBtn.gameObject).onClick = DoBuyVIPGift;
		m_VipLvTable.repositionNow = true;

		NotifyManager.AddEventHandle (Enum.GetName (typeof(FunctionAction), FunctionAction.Action_RefreshVipEnjoyble), RefreshVipEnjoyble);
	}

	/// <summary>
	/// Clearing the selection matters because ShowVIPMsg returns early for an item that is already
	/// selected, which would otherwise skip rebuilding when the view reopens.
	/// </summary>
	void OnDisable ()
	{
		if (null != m_lastSelectItem) {
			m_lastSelectItem.IsSelect = false;
			m_lastSelectItem = null;
		}
		for (int i = 0; i < itemDescList.Count; i++) {
			PoolManager.instrance.RecycleResource (itemDescList [i], true);
		}
		itemDescList.Clear ();
	}

	/// <summary>
	/// With a template for the next level, the recharge description is shown; at the last level the
	/// end tip is shown with content text 1070 instead.
	/// </summary>
	public override void InitPage ()
	{
		int vipLevel = GameManager.uInfo.vipLv;
		if (XMLManager.baseVipDS.HasTemplate (vipLevel + 1)) {
			m_VipRechargeDesc.SetActive (true);
			m_EndVipTipe.enabled = false;
		} else {
			m_VipRechargeDesc.SetActive (false);
			m_EndVipTipe.enabled = true;
            m_EndVipTipe.text = XMLManager.GetContentDSTplt(1070);
		}
		if (isReposition) {
			// Culling is turned off and every item is reactivated first, so RepositionFinished can
			// select any index and CollectChild sees all children before culling resumes.
			m_CullContenr.working = false;
			for (int i = 0; i < m_vipItemList.Count; i++) {
				if (!m_vipItemList [i].gameObject.activeSelf)
					m_vipItemList [i].gameObject.SetActive (true);
			}
			RepositionFinished ();
		}
	}


	/// <summary>
	/// Example: vipLevel 3 with 10 items and a level 4 template gives item index 3 and scrollbar (3
	/// * 0.1) / (10 * 0.1) = 0.3, because the 0.1 factors cancel. When vipLevel + 1 equals the item
	/// count, the bar goes to 1. Without a next template, index vipLevel - 1 is shown with the bar
	/// at 1.
	/// </summary>
	void RepositionFinished ()
	{
		int vipLevel = GameManager.uInfo.vipLv;//用户的vip等级
		if (XMLManager.baseVipDS.HasTemplate (vipLevel + 1)) {
			if (vipLevel + 1 == m_vipItemList.Count) {
				m_ScrollBar.value = 1;
				ShowVIPMsg (m_vipItemList [vipLevel].gameObject);
			} else {
				ShowVIPMsg (m_vipItemList [vipLevel].gameObject);
				m_ScrollBar.value = (vipLevel * 0.1f) / (m_vipItemList.Count * 0.1f);
			}
		} else {
			m_ScrollBar.value = 1;
			ShowVIPMsg (m_vipItemList [vipLevel - 1].gameObject);
		}
		// Applies the new scrollbar value to the level list's position before culling collects its
		// children.
		m_ScrollViewVipLv.UpdatePosition ();

		isReposition = true;
		m_CullContenr.CollectChild ();
		m_CullContenr.working = true;
	}


	void RepositionVIPReward ()
	{
		// The reward grid's view is reset after each layout; m_rewardShowIndex is assigned right
		// after repositionNow is requested, and the callback reads that count.
		m_vipGiftScrollView.ResetPosition ();
		m_vipGiftScrollView.enabled = m_rewardShowIndex > 6 ? true : false;
	}

	void OnFinishStopMoving ()
	{
		m_CullContenr.working = true;
	}

	/// <summary>
	/// Returns at once for the already selected item, so repeated clicks don't rebuild the
	/// description and gift lists.
	/// </summary>
	private void ShowVIPMsg (GameObject obj)
	{
		if (obj.GetComponent<VipItem> ().IsSelect) {
			return;
		}
		if (null != m_lastSelectItem) {
			m_lastSelectItem.IsSelect = false;
		}
		m_lastSelectItem = obj.GetComponent<VipItem> ();
		m_lastSelectItem.IsSelect = true;
		for (int i = 0; i < itemDescList.Count; i++) {
			PoolManager.instrance.RecycleResource (itemDescList [i], false);
		}
		itemDescList.Clear ();
		m_DescListPlane.gameObject.transform.localPosition = m_StartVect3;
		m_DescListPlane.clipOffset = new Vector2 (0, -7);
		// The spring target is reset too; otherwise a running spring animation would pull the
		// panel back to its previous scroll position.
		if (m_DescListPlane.gameObject.GetComponent<SpringPanel> () != null) {
			m_DescListPlane.gameObject.GetComponent<SpringPanel> ().target = m_StartVect3;
		}
		T_base_vip_Template temp = XMLManager.GetBaseVipDSTplt (m_lastSelectItem.m_VipLv);
		
		// Content text 1118 is filled with the level's required diamonds and the level number.
		ComTool.SetReplaceLabel (m_VipRechargeLeve, 1118, new object[]{
			 temp.need_diamond,
			  m_lastSelectItem.m_VipLv
			});
		for (int i = 0; i < temp.desc.Count; i++) {
			GameObject VipItem = PoolManager.instrance.GetResource ("UI_VipDescItem", m_VipDescTable.transform, LayerMask.NameToLayer ("UI"));
			VipDescItem DescItem = VipItem.GetComponent<VipDescItem> ();
			// desc and vip_pic are read by the same index, so vip_pic needs at least as many
			// entries as desc.
			DescItem.InitData (temp.desc [i], temp.vip_pic [i]);
			itemDescList.Add (VipItem);
			VipItem = null;
		}
		m_VipDescTable.repositionNow = true;
		if (temp.desc.Count <= m_ShowMaxNum) {
			m_ScrollView.enabled = false;
		} else {
			m_ScrollView.enabled = true;
		}


		//刷新VIP大礼包内容
		m_vipGiftNeedDiamond = temp.vip_gift_price;
		m_vipPrimeCost.text = temp.vip_gift_initialprice.ToString ();//原价
		m_curCost.text = m_vipGiftNeedDiamond.ToString ();//现价
		// White only when all three checks hold: the player has reached the selected level, hasn't
		// bought that gift, and has enough diamonds. For example, player level 5 viewing level 3,
		// unbought, with 200 diamonds against a price of 150 gives white; any failed check gives
		// black.
		m_buyVIPGiftBtn.color = (GameManager.uInfo.vipLv >= m_lastSelectItem.m_VipLv && !GameManager.uInfo.vipGiftIdList.Contains (m_lastSelectItem.m_VipLv) && GameManager.uInfo.diamond >= m_vipGiftNeedDiamond) ? Color.white : Color.black;
		m_hasBuyFlag.enabled = GameManager.uInfo.vipGiftIdList.Contains (m_lastSelectItem.m_VipLv);//是否购买过该大礼包
				
		// Reward items are reused. The list grows when a level has more rewards than before, and
		// hidden items are reactivated. Each reward holds three strings parsed as ints, and the
		// third is cast to RewardType.
		for (int i = 0; i < temp.vip_gift.Count; i++) {
			if (i >= m_vipGiftItemList.Count) {
				GameObject rewardItem = PoolManager.instrance.GetResource ("UI_MailRewardItem", m_vipGiftGrid.transform, LayerMask.NameToLayer ("UI"));
				MailRewardItem rewardScrip = rewardItem.GetComponent<MailRewardItem> ();
				m_vipGiftItemList.Add (rewardScrip);
			} else {
				if (!m_vipGiftItemList [i].gameObject.activeSelf)
					m_vipGiftItemList [i].gameObject.SetActive (true);
			}
			m_vipGiftItemList [i].Init (int.Parse (temp.vip_gift [i] [0]), int.Parse (temp.vip_gift [i] [1]), (RewardType)(int.Parse (temp.vip_gift [i] [2])));
		}
		// Extra items are only hidden, not recycled, so m_vipGiftItemList keeps its largest size
		// across selections.
		if (temp.vip_gift.Count < m_vipGiftItemList.Count) {
			for (int i = temp.vip_gift.Count; i < m_vipGiftItemList.Count; i++) {
				m_vipGiftItemList [i].gameObject.SetActive (false);
			}
		}
		
		m_vipGiftGrid.repositionNow = true;
		
		m_rewardShowIndex = temp.vip_gift.Count;
	}

	/// <summary>
	/// The checks run in a fixed order: level too low, then already bought, then too few diamonds.
	/// Only the first failure is reported, and the request is sent only when none fail. The
	/// low-level prompt's callback sets the entry target to 0 when the last panel has a
	/// RechargeView.
	/// </summary>
	void DoBuyVIPGift (GameObject obj)
	{
		if (GameManager.uInfo.vipLv < m_lastSelectItem.m_VipLv) {
			UIManager.instance.ShowButtonTips (string.Format (XMLManager.GetContentDSTplt (650), m_lastSelectItem.m_VipLv), delegate() {
				if (UIManager.instance.m_lastPanel.GetComponent<RechargeView> ()) {
					UIManager.instance.m_lastPanel.GetComponent<RechargeView> ().SetEnterTaget (0);
				}
			}, string.Empty, string.Empty, string.Empty, true, null);
			return;
		} else if (GameManager.uInfo.vipGiftIdList.Contains (m_lastSelectItem.m_VipLv)) {
			UIManager.instance.CreateFlyText (XMLManager.GetContentDSTplt (665));
			return;
		} else if (GameManager.uInfo.diamond < m_vipGiftNeedDiamond) {
			UIManager.instance.CreateFlyText (XMLManager.GetContentDSTplt (636));
			return;
		}
		TcpSend.RequestBuyVipGift (GameManager.uInfo.playerId, m_lastSelectItem.m_VipLv);
		TalkingDataManager.instance.CustomEvent ("购买VIP专属礼包", new string[]{ "happenTime#" + DateTime.Now.ToString () });
	}
		
	/// <summary>
	/// args[0] must be a boxed int level. The display changes only when it matches the level
	/// currently selected, and the change marks that gift as bought.
	/// </summary>
	void RefreshVipEnjoyble (params object[] args)
	{
		int vipLv = (int)args [0];
		if (null != m_lastSelectItem && vipLv == m_lastSelectItem.m_VipLv) {
			m_buyVIPGiftBtn.color = Color.black;
			m_hasBuyFlag.enabled = true;
		}
	}
}
