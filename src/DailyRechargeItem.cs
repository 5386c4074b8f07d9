/*
 * Shows one day of the daily recharge activity: the day title, a button or a stamp chosen from
 * that day's login_status, and a scrollable set of pooled reward slots. DailyRecharge calls
 * SetInfo to fill it and UpdateBtn after a claim reply. Clicking the button either opens the
 * recharge panel for today's unreached day or sends a claim request, recording the day in
 * UIManager.instance.dailyRechargeGetReward so that the reply can be matched back to this row.
 */
using System.Collections.Generic;
using System;
using UnityEngine;


public class DailyRechargeItem : MonoBehaviour {

	[HideInInspector]
	public int m_curDays;
	
	private UILabel m_dayLab;
	private UISprite m_getBtn;
	private UILabel m_getBtnLab;
	private UIScrollView m_scrollView;
	private UITable m_rewardTable;
	private UISprite m_hasGetFlag;
	private UISprite m_bg;
	private GameObject m_collider;
	private bool m_canGetGift;
	/// <summary>
	/// Copy of the day's login_status; it chooses both the button look and what a click does.
	/// </summary>
	private int m_state;
	/// <summary>
	/// The current day number passed in by DailyRecharge, compared with m_curDays to decide whether
	/// this row is today.
	/// </summary>
	private int m_curGetDays;
	private List<MailRewardItem> m_itemList = new List<MailRewardItem>();

	void Awake() {
		m_dayLab = transform.FindChild("Title").GetComponent<UILabel>();
		m_getBtn = transform.FindChild("Btn").GetComponent<UISprite>();
		m_getBtnLab = m_getBtn.transform.FindChild("Label").GetComponent<UILabel>();
		m_scrollView = transform.FindChild("Panel").GetComponent<UIScrollView>();
		m_rewardTable = m_scrollView.transform.FindChild("Table").GetComponent<UITable>();
		m_hasGetFlag = transform.FindChild("HasGet").GetComponent<UISprite>();
		m_bg = transform.FindChild("Bg").gameObject.AddComponent<UISprite>();
		m_collider = transform.FindChild("Collider").gameObject;
		UIEventListener.Get(m_getBtn.gameObject).onClick = DoGetReward;
	}

	public void SetInfo(T_base_activity_daily_recharge_Template seven_templ, UIScrollView scroll_view, int index, int cur_get_day) {
		// A second UIDragScrollView bound to the outer list is added only while exactly one
		// exists, so repeated SetInfo calls do not stack more.
		if (m_collider.GetComponents<UIDragScrollView>().Length == 1) {
			m_collider.AddComponent<UIDragScrollView>().scrollView = scroll_view;
		}

		// Alternates the background sprite by the parity of index; the Bg child must already carry
		// a UIDragScrollView for the next line.
		m_bg.GetComponent<UISprite>().spriteName = index % 2 == 0 ? "common_black_bg" : "common_black_bg2";
		m_bg.GetComponent<UIDragScrollView>().scrollView = scroll_view;

		m_curDays = seven_templ.id;
		m_curGetDays = cur_get_day;

		ComTool.SetReplaceLabel(m_dayLab, 1341, new object[]{m_curDays});

		// sevenList is indexed by day id minus one, so the id must lie in 1..sevenList.Count; id 0
		// never reaches here.
		m_state = UIManager.instance.dailyRechargeMsg.sevenList[m_curDays-1].login_status;

		switch (m_state) {
		case 0: //not Get
			m_getBtn.gameObject.SetActive(true);
			// Only today's unreached day gets a white button with label 1060; other unreached days
			// get a black button with label 771.
			if (m_curDays == m_curGetDays) {
				m_getBtn.color = Color.white;
				ComTool.SetLabel(m_getBtnLab, 1060);
			} else {
				m_getBtn.color = Color.black;
				ComTool.SetLabel(m_getBtnLab, 771);
			}
			m_hasGetFlag.enabled = false;
			break;
		case 1: //has Get
			m_getBtn.gameObject.SetActive(true);
			m_getBtn.color = Color.white;
			ComTool.SetLabel(m_getBtnLab, 771);
			m_hasGetFlag.enabled = false;
			break;
		case 3: //Past
			m_getBtn.gameObject.SetActive(false);
			m_hasGetFlag.enabled = true;
			m_hasGetFlag.spriteName = "active_past";
			m_hasGetFlag.MakePixelPerfect();
			break;
		case 2:	//Get
			m_getBtn.gameObject.SetActive(false);
			m_hasGetFlag.enabled = true;
			m_hasGetFlag.spriteName = "active_get";
			m_hasGetFlag.MakePixelPerfect();
			break;
		}

		MailRewardItem item;
		int itemIndex = 0;

		// Reward slots are filled in order gold, diamond, items, equips; each new slot gets
		// AddSecondDrag so dragging a reward also drags the outer list.
		if (seven_templ.award_money > 0) {
			if (itemIndex >= m_itemList.Count) {
				item = PoolManager.instrance.GetResource("UI_MailRewardItem", m_rewardTable.transform, LayerMask.NameToLayer("UI")).GetComponent<MailRewardItem>();
				item.AddSecondDrag(scroll_view);
				m_itemList.Add(item);
			} else {
				if (!m_itemList[itemIndex].gameObject.activeSelf) {
					m_itemList[itemIndex].gameObject.SetActive(true);
				}
			}
			m_itemList[itemIndex].Init(10000, seven_templ.award_money, RewardType.Gold);
			itemIndex++;
		}

		if (seven_templ.award_diamond > 0) {
			if (itemIndex >= m_itemList.Count) {
				item = PoolManager.instrance.GetResource("UI_MailRewardItem", m_rewardTable.transform, LayerMask.NameToLayer("UI")).GetComponent<MailRewardItem>();
				item.AddSecondDrag(scroll_view);
				m_itemList.Add(item);
			} else {
				if (!m_itemList[itemIndex].gameObject.activeSelf) {
					m_itemList[itemIndex].gameObject.SetActive(true);
				}
			}
			m_itemList[itemIndex].Init(20000, seven_templ.award_diamond, RewardType.Diamond);
			itemIndex++;
		}

		int len = seven_templ.award_item.Count;
		if (len > 0 && seven_templ.award_item[0][0] > 0) {
			for (int i = 0; i < len; i++) {
				if (itemIndex >= m_itemList.Count) {
					item = PoolManager.instrance.GetResource("UI_MailRewardItem", m_rewardTable.transform, LayerMask.NameToLayer("UI")).GetComponent<MailRewardItem>();
					item.AddSecondDrag(scroll_view);
					m_itemList.Add(item);
				} else {
					if (!m_itemList[itemIndex].gameObject.activeSelf) {
						m_itemList[itemIndex].gameObject.SetActive(true);
					}
				}
				m_itemList[itemIndex].Init(seven_templ.award_item[i][0], seven_templ.award_item[i][1], RewardType.Item);
				itemIndex++;
			}
		}

		len = seven_templ.award_equip.Count;
		if (len > 0 && seven_templ.award_equip[0][0] > 0) {
			for (int i = 0; i < len; i++) {
				if (itemIndex >= m_itemList.Count) {
					item = PoolManager.instrance.GetResource("UI_MailRewardItem", m_rewardTable.transform, LayerMask.NameToLayer("UI")).GetComponent<MailRewardItem>();
					item.AddSecondDrag(scroll_view);
					m_itemList.Add(item);
				} else {
					if (!m_itemList[itemIndex].gameObject.activeSelf) {
						m_itemList[itemIndex].gameObject.SetActive(true);
					}
				}
				m_itemList[itemIndex].Init(seven_templ.award_equip[i][0], seven_templ.award_equip[i][1], RewardType.Equip);
				itemIndex++;
			}
		}

		// Hides leftover slots from an earlier fill: with gold, diamond and two items, 4 slots are
		// used, and slots 4 and 5 of a 6-slot list are hidden.
		if (itemIndex < m_itemList.Count) {
			for (int i = itemIndex; i < m_itemList.Count; i++) {
				m_itemList[i].gameObject.SetActive(false);
			}
		}
		
		m_rewardTable.repositionNow = true;
		m_scrollView.ResetPosition();

	}

	private void DoGetReward(GameObject obj) {
		switch (m_state) {
		// State 0 opens the recharge panel only for today's row and shows message 1905 for any
		// other day; states 2 and 3 hide the button, and states without a case do nothing.
		case 0:
			if (m_curGetDays == m_curDays) {
				UIManager.instance.SetState(UIState.UI_RechargePanel);
				if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>()) {
					UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
				}
			} else {
				UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1905));
			}
			break;
		case 1:
			// Stored before the request so that DailyRecharge.RefreshData can find this row when
			// the reply arrives.
			UIManager.instance.dailyRechargeGetReward = m_curDays;
			TcpSend.ReqDailyRecharge(m_curDays, 1);
			break;
		}
	}

	public void UpdateBtn(int state) {
		// The state is kept even when the widgets are not yet bound; the early return only skips
		// the visuals.
		m_state = state;
		if (null == m_getBtn) {
			return;
		}

		switch (m_state) {
		// Unlike SetInfo, state 0 here is always black, and no state changes the button label.
		case 0: //not Get
			m_getBtn.gameObject.SetActive(true);
			m_getBtn.color = Color.black;
			m_hasGetFlag.enabled = false;
			break;
		case 1: //has Get
			m_getBtn.gameObject.SetActive(true);
			m_getBtn.color = Color.white;
			m_hasGetFlag.enabled = false;
			break;
		case 3: //Past
			m_getBtn.gameObject.SetActive(false);
			m_hasGetFlag.enabled = true;
			m_hasGetFlag.spriteName = "active_past";
			m_hasGetFlag.MakePixelPerfect();
			break;
		case 2:	//Get
			m_getBtn.gameObject.SetActive(false);
			m_hasGetFlag.enabled = true;
			m_hasGetFlag.spriteName = "active_get";
			m_hasGetFlag.MakePixelPerfect();
			break;
		}
	}

}
