/*
 * Runs the discount shop page. DiscountView lists UIManager.instance.saveData.goods, sorted, in
 * pooled DiscountItem rows; it shows the smallest save value in the title and a refresh countdown,
 * and sends a refresh request when enough diamonds are held. Each DiscountItem shows one SaveGood
 * and sends a buy request, storing the good in UIManager.instance.buyGood. While buyGood is set,
 * the list is not scrolled back after relayout, and OnDisable clears it.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;


public class DiscountItem : MonoBehaviour {

	private UILabel m_freeLab;
	private UILabel m_priceLab;
	private GameObject m_btnObj;
	private GameObject m_sellAllObj;
	private SaveGood m_good;
	private UILabel m_nameLab;

	private MailRewardItem m_item;

	void Awake() {
		m_freeLab = transform.FindChild("Free").GetComponent<UILabel>();
		m_priceLab = transform.FindChild("Price").GetComponent<UILabel>();
		m_btnObj = transform.FindChild("Btn").gameObject;
		m_sellAllObj = transform.FindChild("SellAll").gameObject;
		m_nameLab = transform.FindChild("Name").GetComponent<UILabel>();

		m_item = transform.FindChild("Item").GetComponent<MailRewardItem>();

		UIEventListener.Get(m_btnObj).onClick = DoBuyGood;
	}

	public void Init(SaveGood good) {		
		m_good = good;
		m_freeLab.text = good.save.ToString();
		m_priceLab.text = good.price.ToString();

		// statu 0 hides the sold-out mark; any other value shows it, and statu 1 also blocks
		// buying.
		if (good.statu == 0) {
			m_sellAllObj.SetActive(false);
		} else {
			m_sellAllObj.SetActive(true);
		}

		// Only item and equip goods set the name and icon; any other type keeps the previous
		// values.
		switch ((RewardType)good.type) {
		case RewardType.Item:
			T_base_item_Template item_template = XMLManager.GetBaseItemSDTplt(good.itemId);
			m_nameLab.text = item_template.name;
			m_item.Init(good.itemId, 0, RewardType.Item);
			break;
		case RewardType.Equip:
			int equip_id = good.itemId;
			// Ids missing from the base equip table are resolved through GetGodequip to an
			// equip_type for the name lookup, while the icon keeps the original id.
			if (!XMLManager.baseEquipDS.HasTemplate(equip_id)) {
				equip_id = XMLManager.GetGodequip(equip_id).equip_type;
			}
			T_base_equip_Template equip_template = XMLManager.GetBaseEquipDSTplt(equip_id);
			m_nameLab.text = equip_template.name;
			m_item.Init(good.itemId, 0, RewardType.Equip);
			break;
		}
	}

	private void DoBuyGood(GameObject obj) {
		//buy target
		if (GameManager.uInfo.diamond < m_good.price) {
			UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163), ()=>{
				UIManager.instance.SetState(UIState.UI_RechargePanel);
				if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>()) {
					UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
				}
			}, string.Empty, string.Empty, string.Empty, true, null);
			return;
		}

		if (m_good.statu == 1) {
			//has Get
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(938));
		} else {
			// Stored before the request so the reply can be tied to this good, and so the grid
			// keeps its scroll position when it relayouts.
			UIManager.instance.buyGood = m_good;
			TcpSend.RequestBuyMysteriousStore(GameManager.uInfo.playerId, m_good.id);
		}
	}

}

public class DiscountView : View {

	private UILabel m_titleLab;
	private UILabel m_refreshTimeLab;
	private UILabel m_refreshPrice;
	private UISprite m_refreshBtn;
	private UIScrollView m_scrollView;
	private UIGrid m_table;
	private UITexture m_titleBg;
	private int m_countTime;
	private int m_refreshDiamond;

	private List<DiscountItem> m_itemList = new List<DiscountItem>();
	
	void Awake() {
		m_titleLab = transform.FindChild("Title").GetComponent<UILabel>();
		m_refreshTimeLab = transform.FindChild("Buttom/RefreshTime").GetComponent<UILabel>();
		m_refreshBtn = transform.FindChild("Buttom/RefreshBtn").GetComponent<UISprite>();
		m_refreshPrice = m_refreshBtn.transform.FindChild("Price").GetComponent<UILabel>();
		m_scrollView = transform.FindChild("Panel").GetComponent<UIScrollView>();
		m_table = m_scrollView.transform.FindChild("Table").GetComponent<UIGrid>();
		m_titleBg = transform.FindChild("Title/Bg").GetComponent<UITexture>();
		m_table.onReposition = () => {
			// Skips the scroll reset while a purchase is pending, so the list stays where the
			// player was.
			if (UIManager.instance.buyGood == null) {
				m_scrollView.ResetPosition();
			}			
		};
		if (null == m_titleBg.mainTexture) {
			m_titleBg.mainTexture = Resources.Load("NewUI/Active/Discount_title") as Texture;
		}
		UIEventListener.Get(m_refreshBtn.gameObject).onClick = DoRefresh;
	}

	void OnDisable() {
		UIManager.instance.buyGood = null;
	}

	public override void InitPage() {
		if (UIManager.instance.saveData != null) {
			// The refresh cost is the second value of the RefreshConsumption config.
			m_refreshDiamond = XMLManager.GetBaseConfigDSTplt("RefreshConsumption").config_value[1];
			m_refreshPrice.text = m_refreshDiamond.ToString();
		}
		// Stops any running countdown, so re-initialising never runs two at once; the string form
		// matches the string used in StartCoroutine.
		StopCoroutine("StartCountTime");
		m_countTime = UIManager.instance.saveData.freshTime;

		int minPrice = 0;

		// Sorts the shared goods list in place by SaveGood's own ordering, so the rows follow that
		// order.
		UIManager.instance.saveData.goods.Sort();

		int goodsLen = UIManager.instance.saveData.goods.Count;
		for (int i = 0; i < goodsLen; i++) {
			if (i >= m_itemList.Count) {
				GameObject item = PoolManager.instrance.GetResource("UI_ActiveDiscountItem", m_table.transform, LayerMask.NameToLayer("UI"));
				m_itemList.Add(item.GetComponent<DiscountItem>());
			} else {
				m_itemList[i].gameObject.SetActive(true);
			}
			m_itemList[i].Init(UIManager.instance.saveData.goods[i]);
			// minPrice tracks the smallest save, with 0 meaning unset: saves 30, 10 and 50 give
			// 10.
			if (minPrice == 0 || minPrice > UIManager.instance.saveData.goods[i].save) {
				minPrice = UIManager.instance.saveData.goods[i].save;
			}
		}

		if (goodsLen < m_itemList.Count) {
			for (int i = goodsLen, max = m_itemList.Count; i < max; i++) {
				m_itemList[i].gameObject.SetActive(false);
			}
		}

		m_table.repositionNow = true;
		ComTool.SetReplaceLabel(m_titleLab, 950, new object[]{minPrice});
		

		// Black only marks a refresh the player cannot afford; clicking it still shows the
		// recharge tip.
		if (GameManager.uInfo.diamond < m_refreshDiamond) {
			m_refreshBtn.color = Color.black;
		} else {
			m_refreshBtn.color = Color.white;
		}
		
		// The countdown starts only for a positive freshTime.
		if (m_countTime > 0) {
			StartCoroutine("StartCountTime");
		}
	}

	private void DoRefresh(GameObject obj) {
		//buy target
		if (GameManager.uInfo.diamond < m_refreshDiamond) {
			UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163), ()=>{
				UIManager.instance.SetState(UIState.UI_RechargePanel);
				if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>()) {
					UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
				}
			}, string.Empty, string.Empty, string.Empty, true, null);
			return;
		}

		TcpSend.RequestMysteriousStore(1);
	}

	private IEnumerator StartCountTime() {
		// Counts down a local copy once per second, so each InitPage restarts from
		// saveData.freshTime, and the label ends at zero.
		int tempTime = m_countTime;

		while (tempTime > 0) {
			m_refreshTimeLab.text = MyTool.TimeFormat(tempTime, 3);
			yield return new WaitForSeconds(1f);
			tempTime--;
		}
		
		m_refreshTimeLab.text = MyTool.TimeFormat(0, 3);
	}
}
