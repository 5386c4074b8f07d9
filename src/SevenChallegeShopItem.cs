/*
 * Shows one discounted offer tied to a daily challenge and handles buying it with diamonds. Awake
 * caches the child widgets and hooks the button. SetInfo fills the texts and reuses a private list
 * of pooled reward items for the offer's goods. UpdateData reads the shared seven-day challenge
 * data to decide whether the offer is locked, open or already bought, and reports through its ref
 * flag whether it can be bought. DoBuy checks the same states in order before asking the server
 * for the goods.
 */
using UnityEngine;
using System.Collections.Generic;


public class SevenChallegeShopItem : MonoBehaviour {
	
	private UISprite m_bg;
	
	private UILabel m_dayLab;
	
	private UILabel m_taskContent;
	
	private UILabel m_originalPrice;
	
	private UILabel m_presentPrice;
	
	private UISprite m_button;
	
	private UILabel m_buttonLab;
	
	private UIScrollView m_itemScrollView;
	
	private UIGrid m_itemGrid;
	
	private BoxCollider m_collider;
	
	private List<MailRewardItem> m_itemList = new List<MailRewardItem>();
	
	[HideInInspector]
	public T_base_activity_challenge_sale_Template m_template;
	
	private int m_curDay;
	
	private bool m_hasBuy;
	
	private int m_showIndex;
	
	private bool m_hasFinish;
	
	private void Awake() {
		m_bg = this.transform.FindChild("Bg").GetComponent<UISprite>();
		m_dayLab = this.transform.FindChild("Day").GetComponent<UILabel>();
		m_taskContent = this.transform.FindChild("Content").GetComponent<UILabel>();
		m_originalPrice = this.transform.FindChild("OriginalPrice").GetComponent<UILabel>();
		m_presentPrice = this.transform.FindChild("PresentPrice").GetComponent<UILabel>();
		m_button = this.transform.FindChild("Button").GetComponent<UISprite>();
		m_buttonLab = m_button.transform.FindChild("Label").GetComponent<UILabel>();
		m_itemScrollView = this.transform.FindChild("ItemList").GetComponent<UIScrollView>();
		m_itemGrid = m_itemScrollView.transform.FindChild("Grid").GetComponent<UIGrid>();
		m_collider = this.transform.FindChild("Collider").GetComponent<BoxCollider>();
		UIEventListener.Get(m_button.gameObject).onClick = DoBuy;
	}
	
	public void SetInfo(T_base_activity_challenge_sale_Template sale_template, int index, UIScrollView scroll_view, bool show_day) {
		m_template = sale_template;
		m_bg.spriteName = index%2 == 0 ? "common_black_bg" : "common_black_bg2";
		m_curDay = XMLManager.GetActiveChallege(sale_template.challenge_id).day_type;
		if(show_day) {
			ComTool.SetReplaceLabel(m_dayLab, 1346, GameManager.instrance.NumToString(m_curDay));
		} else {
			m_dayLab.text = string.Empty;
		}
		m_taskContent.text = sale_template.content;
		m_originalPrice.text = sale_template.original_price.ToString();
		m_presentPrice.text = sale_template.present_price.ToString();
		// The collider must carry at least two UIDragScrollView components; the second one is
		// pointed at the outer list.
		m_collider.GetComponents<UIDragScrollView>()[1].scrollView = scroll_view;
		m_showIndex = 0;
		// Goods rows are (id, count, reward type). A first id of zero or less leaves m_showIndex
		// at 0, so every cached item is hidden below. For example, showing 3 goods after an
		// earlier offer with 5 reuses items 0–2 and hides items 3 and 4.
		if(sale_template.commodity.Count > 0 && sale_template.commodity[0][0] > 0) {
			m_showIndex = sale_template.commodity.Count;
			for(int i = 0; i < m_showIndex; i++) {
				if(i >= m_itemList.Count) {
					GameObject item = PoolManager.instrance.GetResource("UI_MailRewardItem", m_itemGrid.transform, -1);
					item.GetComponent<MailRewardItem>().AddSecondDrag(scroll_view);
					m_itemList.Add(item.GetComponent<MailRewardItem>());
				} else {
					if(!m_itemList[i].gameObject.activeSelf) {
						m_itemList[i].gameObject.SetActive(true);
					}
				}
				m_itemList[i].Init(sale_template.commodity[i][0], sale_template.commodity[i][1], (RewardType)sale_template.commodity[i][2]);
			}
		}
		if(m_showIndex < m_itemList.Count) {
			for(int i = m_showIndex; i < m_itemList.Count; i++) {
				if(m_itemList[i].gameObject.activeSelf) {
					m_itemList[i].gameObject.SetActive(false);
				}
			}
		}
		m_itemGrid.repositionNow = true;
	}
	
	public void UpdateData(ref bool buy) {
		m_hasBuy = false;
		// A day later than the current challenge day stays locked and leaves buy untouched.
		// Otherwise buy starts true and is cleared if the challenge has no entry in the message
		// list, or if its data is "1", which marks it as bought.
		if(m_curDay > UIManager.instance.sevenDayChallegeData.curDay) {
			m_button.color = Color.black;
			ComTool.SetLabel(m_buttonLab, 1126);
		} else {
			m_button.color = Color.white;
			buy = true;
			m_hasFinish = false;
			for(int i = 0, imax = UIManager.instance.sevenDayChallegeData.sevenDayChallegeMsg.Count; i < imax; i++) {
				selvavel.proto.message.PlayerActivityMsg tplt = UIManager.instance.sevenDayChallegeData.sevenDayChallegeMsg[i];
				if(m_template.challenge_id == tplt.activityId) {
					if(tplt.data != null && tplt.data.Equals("1")) {
						m_button.color = Color.black;
						m_hasBuy = true;
						buy = false;
					}
					m_hasFinish = true;
					break;
				}
			}
			if(!m_hasFinish) {
				m_button.color = Color.black;
				buy = false;
			}
			if(!m_hasBuy) {
				ComTool.SetLabel(m_buttonLab, 1126);
			} else {
				ComTool.SetLabel(m_buttonLab, 665);
			}
		}
		// The view is enabled for the reset. Afterwards it stays scrollable only when more than
		// five goods are shown, for example six.
		m_itemScrollView.enabled = true;
		m_itemScrollView.ResetPosition();
		m_itemScrollView.enabled = m_showIndex > 5;
	}
	
	private void DoBuy(GameObject obj) {
		// Checks run in this order: locked or unmatched challenge, already bought, then the price
		// (read back from its label) against the player's diamonds. If diamonds run short, the
		// tip's callback opens the recharge panel. Only when every check passes is the template id
		// stored and the request sent.
		if(m_curDay > UIManager.instance.sevenDayChallegeData.curDay || !m_hasFinish) {
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1431));
		} else if(m_hasBuy) {
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(665));
		} else if(GameManager.uInfo.diamond < int.Parse(m_presentPrice.text)) {
			UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163), delegate() {
				UIManager.instance.SetState(UIState.UI_RechargePanel, false);
				if(UIManager.instance.m_lastPanel.GetComponent<RechargeView>()) {
					UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
				}
			}, string.Empty, string.Empty, string.Empty, true, null);
		} else {
			UIManager.instance.sevenDayChallegeAwardId = m_template.id;
			TcpSend.ReqSevenChallengeGoods(m_template.challenge_id);
		}
	}
	
}
