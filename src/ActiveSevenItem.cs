/*
 * Builds one row of the seven-day login reward list. SetInfo runs first: it caches the row's child
 * widgets and fills the reward strip with pooled reward items built from a template. Init then
 * uses those cached fields to show the claim state from one day's login data. A button click sends
 * a claim for the row's day only while Init has marked the gift claimable.
 */
using UnityEngine;

public class ActiveSevenItem : MonoBehaviour {
	
	private UILabel m_dayLab;
	
	private UISprite m_getBtn;
	
	private UIScrollView m_scrollView;
	
	private UIGrid m_rewardTable;
	
	private GameObject m_hasGetFlag;
	
	private int m_curDays;
	
	private bool m_canGetGift;
	private int m_index;
	
	public void SetInfo(T_base_activity_seven_Template seven_templ, UIScrollView scroll_view,int index) {
		m_index = index;
		// Backgrounds alternate by index, so rows 0, 2 and 4 share one sprite and rows 1, 3 and 5
		// share the other.
		transform.FindChild("Bg").GetComponent<UISprite>().spriteName = index%2 == 0 ? "common_black_bg" : "common_black_bg2";
		m_dayLab = transform.FindChild("Title").GetComponent<UILabel>();
		m_getBtn = transform.FindChild("Btn").GetComponent<UISprite>();
		m_scrollView = transform.FindChild("Panel").GetComponent<UIScrollView>();
		m_rewardTable = m_scrollView.transform.FindChild("Table").GetComponent<UIGrid>();
		m_hasGetFlag = transform.FindChild("HasGet").gameObject;
		// Dragging the background scrolls the outer list that was passed in, not the row's own
		// reward panel. AddSecondDrag hooks each reward icon to that list as well.
		UIDragScrollView dragScrollView = transform.FindChild("Bg").gameObject.AddComponent<UIDragScrollView>();
		dragScrollView.scrollView = scroll_view;		
		UIEventListener.Get(m_getBtn.gameObject).onClick = DoGetReward;
		m_curDays = seven_templ.days;
		ComTool.SetReplaceLabel(m_dayLab, 879, m_curDays);
		MailRewardItem rItem = null;
		if(seven_templ.money_reward > 0) {
			rItem = PoolManager.instrance.GetResource("UI_MailRewardItem", m_rewardTable.transform, UnityEngine.LayerMask.NameToLayer("UI")).GetComponent<MailRewardItem>();	
			rItem.Init(10000, seven_templ.money_reward, RewardType.Gold);
			rItem.AddSecondDrag(scroll_view);
		}
		if(seven_templ.diamond_reward > 0) {
			rItem = PoolManager.instrance.GetResource("UI_MailRewardItem", m_rewardTable.transform, UnityEngine.LayerMask.NameToLayer("UI")).GetComponent<MailRewardItem>();	
			rItem.Init(20000, seven_templ.diamond_reward, RewardType.Diamond);
			rItem.AddSecondDrag(scroll_view);
		}
		int len = seven_templ.item_reward.Count;
		// Item and equip rewards are rows of (id, count). If the first id is zero or less, the
		// whole list counts as empty and none of its entries are shown.
		if(len > 0 && seven_templ.item_reward[0][0] > 0) {
			for (int i = 0; i < len; i++) {
				rItem = PoolManager.instrance.GetResource("UI_MailRewardItem", m_rewardTable.transform, UnityEngine.LayerMask.NameToLayer("UI")).GetComponent<MailRewardItem>();	
				rItem.Init(seven_templ.item_reward[i][0], seven_templ.item_reward[i][1], RewardType.Item);
				rItem.AddSecondDrag(scroll_view);
			}
		}
		len = seven_templ.equip_reward.Count;
		if(len > 0 && seven_templ.equip_reward[0][0] > 0) {
			for (int i = 0; i < len; i++) {
				rItem = PoolManager.instrance.GetResource("UI_MailRewardItem", m_rewardTable.transform, UnityEngine.LayerMask.NameToLayer("UI")).GetComponent<MailRewardItem>();	
				rItem.Init(seven_templ.equip_reward[i][0], seven_templ.equip_reward[i][1], RewardType.Equip);
				rItem.AddSecondDrag(scroll_view);
			}
		}
		if(seven_templ.vip_reward > 0) {
			rItem = PoolManager.instrance.GetResource("UI_MailRewardItem", m_rewardTable.transform, UnityEngine.LayerMask.NameToLayer("UI")).GetComponent<MailRewardItem>();	
			rItem.Init(90000, seven_templ.vip_reward, RewardType.Vip);
			rItem.AddSecondDrag(scroll_view);
		}
		m_rewardTable.repositionNow = true;
	}
	
	public void Init(SevenData data) {
		m_scrollView.ResetPosition();
		// Status 1 shows a live button and allows claiming. Status 2 shows the received flag and
		// hides the button. Any other value leaves the button visible but darkened and
		// unclaimable.
		if(data.loginStatus == 1) {
			m_hasGetFlag.SetActive(false);
			m_getBtn.gameObject.SetActive(true);			
			m_canGetGift = true;
			m_getBtn.color = Color.white;
		} else {
			m_hasGetFlag.SetActive(data.loginStatus == 2 ? true: false);
			m_getBtn.gameObject.SetActive(!m_hasGetFlag.activeSelf);
			m_canGetGift = false;
			m_getBtn.color = Color.black;
		}
	}
	
	private void DoGetReward(GameObject obj) {
		// Clicks do nothing unless Init saw status 1. The index is stored on the UI manager before
		// the request goes out.
		if(m_canGetGift) {
			UIManager.instance.sevenItemRewardIndex = m_index;
			TcpSend.RequestSevenActivityGift(0, m_curDays);	
		}
	}
}
