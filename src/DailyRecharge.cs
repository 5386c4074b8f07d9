/*
 * Builds the daily recharge activity page. Awake finds the widgets, wires the clicks and pulls
 * pooled DailyRechargeItem rows. InitPage then fills the labels, the day rows and a separate gift
 * panel from UIManager.instance.dailyRechargeMsg and XMLManager.baseDailyRecharge, placing the
 * current day's row first. The gift button either sends TcpSend.ReqDailyRecharge(0, 0) or shows a
 * message, depending on chargeGift. While the page is enabled, RefreshData reacts to the refresh
 * event by updating either the gift button or one day row and the activity red-point flag; Awake
 * must run before InitPage, which indexes into the pooled rows.
 */
using System.Collections.Generic;
using System;
using UnityEngine;


public class DailyRecharge : View {

	private UILabel m_loginDayLab;
	private UILabel m_activeTimeLab;
	private UILabel m_giftNum;
	private UIScrollView m_scrollView;
	private UITable m_table;
	private UITexture m_titleBg;
	private GameObject m_effect;

	private GameObject m_sevenDaysGiftShowObj;
	private UIScrollView m_sevenGiftScrollView;
	private UITable m_sevenGiftTable;
	private UISprite m_buySevenGiftBtn;
	private UILabel m_buySevenGiftBtnLab;
	private UILabel m_giftTitle;
	private UILabel m_giftTips;

	private List<DailyRechargeItem> m_itemList = new List<DailyRechargeItem>();
	/// <summary>
	/// Epoch base: server times and the open-time range are seconds added to this value, with no
	/// time-zone shift, so the displayed month and day follow that epoch-based clock.
	/// </summary>
	private DateTime m_startDateTime = new DateTime(1970, 1, 1, 0, 0, 0);
	private List<MailRewardItem> m_sevenDayRewardList = new List<MailRewardItem>();

	void Awake() {
		m_loginDayLab = transform.FindChild("MakeDay").GetComponent<UILabel>();
        m_activeTimeLab = m_loginDayLab.transform.FindChild("ActiveTime").GetComponent<UILabel>();
		m_giftNum = transform.FindChild("Gif/GifTitle").GetComponent<UILabel>();
		m_scrollView = transform.FindChild("Panel").GetComponent<UIScrollView>();
		m_table = m_scrollView.transform.FindChild("Table").GetComponent<UITable>();
		// Each time the table finishes laying out its rows, the list scrolls back to its start.
		m_table.onReposition = () => {
			m_scrollView.ResetPosition();
		};
		m_titleBg = transform.FindChild("Title").GetComponent<UITexture>();
		m_effect = transform.FindChild("Gif/GifIcon/Effect").gameObject;

		m_sevenDaysGiftShowObj = transform.FindChild("Gift").gameObject;
		m_sevenGiftScrollView = m_sevenDaysGiftShowObj.transform.FindChild("Panel").GetComponent<UIScrollView>();
		m_sevenGiftTable = m_sevenGiftScrollView.transform.FindChild("Table").GetComponent<UITable>();
		m_buySevenGiftBtn = m_sevenDaysGiftShowObj.transform.FindChild("Btn").GetComponent<UISprite>();
		m_buySevenGiftBtnLab = m_buySevenGiftBtn.transform.FindChild("Label").GetComponent<UILabel>();
        m_giftTitle = m_sevenDaysGiftShowObj.transform.FindChild("Title").GetComponent<UILabel>();
        m_giftTips = m_sevenDaysGiftShowObj.transform.FindChild("Desp").GetComponent<UILabel>();

		UIEventListener.Get(transform.FindChild("Gif/GifIcon").gameObject).onClick = DoShowGiftReward;
		UIEventListener.Get(m_sevenDaysGiftShowObj.transform.FindChild("CloseBtn").gameObject).onClick = CloseGift;
		UIEventListener.Get(m_buySevenGiftBtn.gameObject).onClick = DoGetGiftReward;

		// The title texture is loaded from Resources only when the prefab has none assigned.
		if (null == m_titleBg.mainTexture) {
			m_titleBg.mainTexture = Resources.Load("NewUI/Active/top_up") as Texture;
		}

		GameObject obj = null;
		// Creates one row fewer than there are templates; InitPage sends entries with id 0 to the
		// gift panel rather than to a row, and indexes rows by day.
		for (int i = 0; i < XMLManager.baseDailyRecharge.DataSet.Count - 1; i++) {
			obj = PoolManager.instrance.GetResource("UI_DailyRechargeItem", m_table.transform, LayerMask.NameToLayer("UI"));
			DailyRechargeItem item = obj.GetComponent<DailyRechargeItem>();
			m_itemList.Add(item);
		}
		m_table.repositionNow = true;
	}

	void OnEnable() {
		// The handler is registered under the enum member's name as the key, and only while the
		// page is enabled; OnDisable removes it under the same key.
		NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshDailyRecharge), RefreshData);
	}

	void OnDisable() {
		NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshDailyRecharge), RefreshData);
	}

	public override void InitPage() {
		// timeRange[0] and timeRange[1] are the start and end of the activity in epoch seconds.
		List<int> timeRange = MyTool.GetXmlChild(UIManager.instance.dailyRechargeMsg.openTime);
		DateTime startTime = m_startDateTime.AddSeconds(timeRange[0]);
		DateTime curTime = m_startDateTime.AddSeconds(GameManager.uInfo.sysCurrentTime);
		DateTime endTime = m_startDateTime.AddSeconds(timeRange[1]);
        ComTool.SetReplaceLabel(m_activeTimeLab, 936, new object[]{ startTime.Month,startTime.Day,endTime.Month,endTime.Day });

		ComTool.SetReplaceLabel(m_loginDayLab, 1339, new object[]{UIManager.instance.dailyRechargeMsg.totalNum});
		ComTool.SetReplaceLabel(m_giftNum, 1340, new object[]{UIManager.instance.dailyRechargeMsg.numGift});

		ComTool.SetReplaceLabel(m_giftTitle, 1343, new object[]{UIManager.instance.dailyRechargeMsg.numGift});
		ComTool.SetReplaceLabel(m_giftTips, 1344, new object[]{UIManager.instance.dailyRechargeMsg.numGift});

		// Day number counted from the start, 1-based: a start of 1 Jan 00:00 and a current time of
		// 3 Jan 10:00 give Days 2, so curDays is 3.
		int curDays = (int)(curTime - startTime).Days + 1;
		// Day numbers outside 1..7 fall back to 1; for example, curDays 9 gives tempDays 1.
		int tempDays = curDays > 0 && curDays < 8 ? curDays : 1;
		// The effect and a white button appear only when chargeGift is 1; chargeGift 2 switches
		// the label to 772.
		m_effect.SetActive(1 == UIManager.instance.dailyRechargeMsg.chargeGift);

		m_buySevenGiftBtn.color = UIManager.instance.dailyRechargeMsg.chargeGift == 1 ? Color.white : Color.black;
		if (UIManager.instance.dailyRechargeMsg.chargeGift == 2) {
			ComTool.SetLabel(m_buySevenGiftBtnLab, 772);
		} else {
			ComTool.SetLabel(m_buySevenGiftBtnLab, 771);
		}

		int getRewardIndex = 0;
		foreach (KeyValuePair<int, T_base_activity_daily_recharge_Template> pair in XMLManager.baseDailyRecharge.DataSet) {
			// An entry with id 0 fills the gift panel's reward slots in place of a day row, and it
			// does not advance getRewardIndex.
			if (pair.Value.id == 0) {
				//totalList
				int itemIndex = 0;

				if (pair.Value.award_money > 0) {
					// Reuses an existing reward slot at itemIndex and re-activates it if hidden;
					// otherwise takes a new one from the pool.
					if (itemIndex < m_sevenDayRewardList.Count) {
						if (!m_sevenDayRewardList[itemIndex].gameObject.activeSelf) {
							m_sevenDayRewardList[itemIndex].gameObject.SetActive(true);
						}
					} else {
						GameObject obj = PoolManager.instrance.GetResource("UI_MailRewardItem", m_sevenGiftTable.transform, LayerMask.NameToLayer("UI"));
						m_sevenDayRewardList.Add(obj.GetComponent<MailRewardItem>());
					}
					m_sevenDayRewardList[itemIndex].Init(10000, pair.Value.award_money, RewardType.Gold);
					itemIndex++;
				}
				
				if (pair.Value.award_diamond > 0) {
					if (itemIndex < m_sevenDayRewardList.Count) {
						if (!m_sevenDayRewardList[itemIndex].gameObject.activeSelf) {
							m_sevenDayRewardList[itemIndex].gameObject.SetActive(true);
						}
					} else {
						GameObject obj = PoolManager.instrance.GetResource("UI_MailRewardItem", m_sevenGiftTable.transform, LayerMask.NameToLayer("UI"));
						m_sevenDayRewardList.Add(obj.GetComponent<MailRewardItem>());
					}
					m_sevenDayRewardList[itemIndex].Init(20000, pair.Value.award_diamond, RewardType.Diamond);
					itemIndex++;
				}

				int len = pair.Value.award_item.Count;
				if (len > 0) {
					// A list whose first pair has a non-positive id counts as having no items.
					if (pair.Value.award_item[0][0] > 0) {
						for (int j = 0; j < len; j++) {
							if (itemIndex < m_sevenDayRewardList.Count) {
								if (!m_sevenDayRewardList[itemIndex].gameObject.activeSelf) {
									m_sevenDayRewardList[itemIndex].gameObject.SetActive(true);
								}
							} else {
								GameObject obj = PoolManager.instrance.GetResource("UI_MailRewardItem", m_sevenGiftTable.transform, LayerMask.NameToLayer("UI"));
								m_sevenDayRewardList.Add(obj.GetComponent<MailRewardItem>());
							}
							m_sevenDayRewardList[itemIndex].Init(pair.Value.award_item[j][0], pair.Value.award_item[j][1], RewardType.Item);
							itemIndex++;
						}
					}
				}

				len = pair.Value.award_equip.Count;
				if (len > 0) {
					if (pair.Value.award_equip[0][0] > 0) {
						for (int j = 0; j < len; j++) {
							if (itemIndex < m_sevenDayRewardList.Count) {
								if (!m_sevenDayRewardList[itemIndex].gameObject.activeSelf) {
									m_sevenDayRewardList[itemIndex].gameObject.SetActive(true);
								}
							} else {
								GameObject obj = PoolManager.instrance.GetResource("UI_MailRewardItem", m_sevenGiftTable.transform, LayerMask.NameToLayer("UI"));
								m_sevenDayRewardList.Add(obj.GetComponent<MailRewardItem>());
							}
							m_sevenDayRewardList[itemIndex].Init(pair.Value.award_equip[j][0], pair.Value.award_equip[j][1], RewardType.Equip);
							itemIndex++;
						}
					}
				}

				m_sevenGiftTable.repositionNow = true;
				continue;
			}

			// With entries in id order and tempDays 3, the rows come out as day 1 in row 1, day 2
			// in row 2, day 3 in row 0, then day 4 in row 3 and so on, so today's row sits first
			// while the other days keep their order.
			if (pair.Value.id == tempDays) {
				m_itemList[0].SetInfo(pair.Value, m_scrollView, 0, curDays);
			} else if (pair.Value.id < tempDays) {
				// Earlier days shift down one row, but the index passed to SetInfo (used for
				// background striping) stays getRewardIndex.
				m_itemList[getRewardIndex+1].SetInfo(pair.Value, m_scrollView, getRewardIndex, curDays);
			} else {
				m_itemList[getRewardIndex].SetInfo(pair.Value, m_scrollView, getRewardIndex, curDays);
			}
			getRewardIndex++;
		}
		  
		m_scrollView.ResetPosition();
	}

	private void DoShowGiftReward(GameObject obj) {
		m_sevenDaysGiftShowObj.SetActive(true);
		m_buySevenGiftBtn.color = m_buySevenGiftBtn.color;
		m_sevenGiftScrollView.ResetPosition();
	}

	private void DoGetGiftReward(GameObject obj) {
		// chargeGift 0 and 2 only show a message (1342 and 759); only 1 sends the claim request,
		// whose reply arrives through RefreshData with type 0.
		if (UIManager.instance.dailyRechargeMsg.chargeGift == 0) {
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1342));
		} else if (UIManager.instance.dailyRechargeMsg.chargeGift == 1) {
			TcpSend.ReqDailyRecharge(0, 0);
		} else if (UIManager.instance.dailyRechargeMsg.chargeGift == 2) {
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(759));
		}
	}

	private void CloseGift(GameObject obj) {
		m_sevenDaysGiftShowObj.SetActive(false);
	}

	/// <summary>
	/// args[0] selects the case: 0 is the gift-claim reply, and any other value is a day-claim
	/// reply for the day stored in UIManager.instance.dailyRechargeGetReward.
	/// </summary>
	private void RefreshData(params object[] args) {
		int type = (int)args[0];
		if (type == 0) {
			// Gives the gift button the same look InitPage uses for chargeGift 2.
			m_effect.SetActive(false);
			ComTool.SetLabel(m_buySevenGiftBtnLab, 772);
			m_buySevenGiftBtn.color = Color.black;
		} else {
			int len = m_itemList.Count;
			for (int i = 0; i < len; i++) {
				// Matches the row by its template id, which DailyRechargeItem.DoGetReward stored
				// just before sending the request.
				if (m_itemList[i].m_curDays == UIManager.instance.dailyRechargeGetReward) {
					m_itemList[i].UpdateBtn(2);
					break;
				}
			}

			// The red-point flag at index 4 is cleared, then set again, with activityTips raised,
			// if any day still has login_status 1.
			GameManager.instrance.activityRedPointFlag[4] = 0;
			for (int j = 0; j < UIManager.instance.dailyRechargeMsg.sevenList.Count; j++) {
				if (UIManager.instance.dailyRechargeMsg.sevenList[j].login_status == 1) {
					GameManager.instrance.activityTips = true;
					GameManager.instrance.activityRedPointFlag[4] = 1;
					break;
				}
			}
			
			NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CheckActiveTips));
		}

	}

	

}
