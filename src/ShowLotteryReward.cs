/*
 * Shows a pooled popup listing lottery rewards with a close button and a buy-again button.
 * ShowShopRewardUI fills one or two UITables with pooled UI_RewardItem objects, plays the scale
 * and mask tweens, stores the buy-again callback, and calls GetItemNumShow to set the description,
 * the button tint and the affordability flag. CloseRewardUI returns the spawned items and the
 * popup itself to PoolManager and resets the tweens; BuyAgain does the same after invoking the
 * stored callback, or shows a message when the draw cannot be afforded. The two item lists carry
 * what ShowShopRewardUI spawned to whichever exit runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 显示抽蛋奖励界面
/// </summary>
public class ShowLotteryReward : MonoBehaviour
{
	private TweenScale m_RewardTwSclae;
	private GameObject m_CloseBtn;
	private UISprite m_Buyagain;
	private UITable m_RewardTable;
	private UITable m_RewardTable2;
	private UILabel m_neenDiamond;
	private Action m_BuyAction;
	private UILabel m_rewardDesc;
	private UISprite m_Icon;
	/// <summary>
	/// 1 means the last draw was paid in gold, anything else in diamonds; set by GetItemNumShow and
	/// read by BuyAgain.
	/// </summary>
	private int m_GetlastBuyType;
	private TweenAlpha m_maskTA;
	private List<GameObject> m_RewardItemObjList = new List<GameObject> ();
	private List<GameObject> m_RewardItemObjList2 = new List<GameObject> ();
	/// <summary>
	/// True when the player can pay for repeating the last draw; recomputed by GetItemNumShow on
	/// each showing.
	/// </summary>
	private bool flag = true;
	void Awake ()
	{
		m_RewardTwSclae = transform.FindChild ("Reward").GetComponent<TweenScale> ();
		m_CloseBtn = transform.FindChild ("Reward/CloseBtn").gameObject;
		m_Buyagain = transform.FindChild ("Reward/Buyagine").GetComponent<UISprite> ();
		m_RewardTable = transform.FindChild ("Reward/Plane/Table").GetComponent<UITable> ();
		m_RewardTable2 = transform.FindChild ("Reward/Plane2/Table").GetComponent<UITable> ();
		m_neenDiamond = transform.FindChild ("Reward/neendDiamond").GetComponent<UILabel> ();
		m_Icon = transform.FindChild ("Reward/neendDiamond/icon").GetComponent<UISprite> ();
		m_rewardDesc = transform.FindChild ("Reward/rewardDesc").GetComponent<UILabel> ();
		m_maskTA = transform.FindChild ("Mask").GetComponent<TweenAlpha> ();
		UIEventListener.Get (m_CloseBtn).onClick = CloseRewardUI;
		UIEventListener.Get (m_Buyagain.gameObject).onClick = BuyAgain;
	}

	void OnEnable ()
	{
		// Runs on every activation, including when the popup is reused from the pool.
		GameManager.instrance.PlaySound ("Huodewupin");
	}

	#region ShowShopRewardUI 打开奖励列表
	/// <summary>打开奖励列表</summary>
	public void ShowShopRewardUI (List<ArenRewardItem> list, List<ArenRewardItem> list2, int needDiamond, Action m_action, int m_lastBuyType)
	{
		if (null != GuideManager.instance) {
			if (GuideManager.instance.m_OpenGuide) {
				// Closes an open guide tip before the popup appears.
				GuideManager.instance.CloseTipObj ();
			}
		}
		GuideManager.instance.GuideCamSwitch (true);
		m_RewardTwSclae.PlayForward ();
		m_maskTA.PlayForward ();
		// By default the second panel is hidden and the first table sits at y 4; a non-empty
		// second list shows the panel and moves the first table up to y 143.
		m_RewardTable2.transform.parent.gameObject.SetActive (false);
		m_RewardTable.transform.localPosition = new Vector3 (-20.3f, 4f, 0f);
		m_RewardItemObjList.Clear ();
		m_RewardItemObjList2.Clear ();
		for (int i = 0; i < list.Count; i++) {
			// Items are parented under the table on the BlurTip layer and tracked so the close
			// paths can recycle them.
			GameObject item = PoolManager.instrance.GetResource ("UI_RewardItem", m_RewardTable.transform, LayerMask.NameToLayer ("BlurTip"));
			m_RewardItemObjList.Add (item);
			RewardItemScript rewardItemScript = item.GetComponent<RewardItemScript> ();
			rewardItemScript.Init (list [i], false);
			item = null;
			rewardItemScript = null;
		}
		if (list2.Count > 0) {
			m_RewardTable2.transform.parent.gameObject.SetActive (true);
			m_RewardTable.transform.localPosition = new Vector3 (-20.3f, 143f, 0f);
			for (int i = 0; i < list2.Count; i++) {
				GameObject item = PoolManager.instrance.GetResource ("UI_RewardItem", m_RewardTable2.transform, LayerMask.NameToLayer ("BlurTip"));
				m_RewardItemObjList2.Add (item);
				RewardItemScript rewardItemScript = item.GetComponent<RewardItemScript> ();
				// Second-list items are initialised with true, first-list items with false.
				rewardItemScript.Init (list2 [i], true);
				item = null;
				rewardItemScript = null;
			}
			// Asks the UITable to lay out its new children.
			m_RewardTable2.repositionNow = true;
		}
		m_RewardTable.repositionNow = true;
		m_BuyAction = m_action;
		m_neenDiamond.text = needDiamond.ToString ();
		// Only the first list's size decides between single and ten-draw pricing.
		GetItemNumShow (list.Count, m_lastBuyType);
	}
	#endregion

	#region CloseRewardUI 关闭列表
	private void CloseRewardUI (GameObject obj)
	{
		GuideManager.instance.GuideCamSwitch ();
		for (int i = 0; i < m_RewardItemObjList.Count; i++) {
			// Each spawned item goes back to the pool before the list is cleared, then the popup
			// itself is recycled.
			PoolManager.instrance.RecycleResource (m_RewardItemObjList [i]);
		}
		m_RewardItemObjList.Clear ();
		for (int f = 0; f < m_RewardItemObjList2.Count; f++) {
			PoolManager.instrance.RecycleResource (m_RewardItemObjList2 [f]);
		}
		m_RewardItemObjList2.Clear ();
		m_RewardTwSclae.ResetToBeginning ();
		m_maskTA.ResetToBeginning ();
		PoolManager.instrance.RecycleResource (gameObject);
	}
	#endregion

	#region BuyAgain 抽一次
	private void BuyAgain (GameObject obj)
	{
		if (null != GuideManager.instance) {

			/// 引导逻辑
			if ((GuideManager.instance.pathIndex == (int)GUIDE_PATH.BUY_FUBEN_PASS_TIME && GuideManager.instance.stepIndex == 6)) {
				GuideManager.instance.DoNextSetp ();
				return;
			} else if (GuideManager.instance && GuideManager.instance.pathIndex == (int)GUIDE_PATH.BUY_TIME && GuideManager.instance.stepIndex == 7) {
				return;
			}
		}
		if (flag) {
			// ShowShopRewardUI must have run first, otherwise m_BuyAction is null and this call
			// throws.
			m_BuyAction ();
			for (int i = 0; i < m_RewardItemObjList.Count; i++) {
				PoolManager.instrance.RecycleResource (m_RewardItemObjList [i], false);
			}
			m_RewardItemObjList.Clear ();
			for (int f = 0; f < m_RewardItemObjList2.Count; f++) { 
				PoolManager.instrance.RecycleResource (m_RewardItemObjList2 [f]);
			}
			m_RewardItemObjList2.Clear ();
			m_RewardTwSclae.ResetToBeginning ();
			m_maskTA.ResetToBeginning ();
			PoolManager.instrance.RecycleResource (gameObject, false);
			GuideManager.instance.GuideCamSwitch ();
		} else {
			// Unaffordable draws show message 635 for gold, 636 for diamonds.
			if (m_GetlastBuyType == 1) {
				UIManager.instance.CreateFlyText (XMLManager.GetContentDSTplt (635));
			} else {
				UIManager.instance.CreateFlyText (XMLManager.GetContentDSTplt (636));
			}
		}
	}
	#endregion

	#region GetItemNumShow 显示奖励数量
	/// <summary>显示奖励数量</summary>
	private void GetItemNumShow (int count, int m_lastBuyType)
	{
		// The text is format 626 with 1 or 10 plus the item named by the first config_value of the
		// gold or diamond gift config; any count other than 1, such as 3, shows 10.
		m_rewardDesc.enabled = true;
		flag = true;
		m_GetlastBuyType = m_lastBuyType;
		if (m_lastBuyType == 1) {
			m_Icon.spriteName = "common_gold";
			string goldname = XMLManager.GetBaseItemSDTplt (XMLManager.GetBaseConfigDSTplt ("LotteryOfGoldGiftID").config_value [0]).name;
			if (count == 1) {

				m_rewardDesc.text = string.Format (XMLManager.GetContentDSTplt (626), 1) + goldname;
			} else {

				m_rewardDesc.text = string.Format (XMLManager.GetContentDSTplt (626), 10) + goldname;
			}
		} else {
			m_Icon.spriteName = "common_diamond";
			string diamondname = XMLManager.GetBaseItemSDTplt (XMLManager.GetBaseConfigDSTplt ("LotteryOfDiamondGiftID").config_value [0]).name;
			if (count == 1) {

				m_rewardDesc.text = string.Format (XMLManager.GetContentDSTplt (626), 1) + diamondname;
			} else {

				m_rewardDesc.text = string.Format (XMLManager.GetContentDSTplt (626), 10) + diamondname;
			}
		}
		// The price compared is chosen by count (single or ten) and currency; e.g. a ten-draw
		// diamondPrice of 300 against 250 diamonds sets flag to false and tints the button black.
		if (count == 1) {
			if (m_lastBuyType == 1) {
				if (GameManager.storeInfo.normalLotteryInfo.goldPrice > GameManager.uInfo.gold) {
					flag = false;
					m_Buyagain.color = Color.black;
				} else {
					m_Buyagain.color = Color.white;
				}
			} else {
				if (GameManager.storeInfo.normalLotteryInfo.diamondPrice > GameManager.uInfo.diamond) {
					flag = false;
					m_Buyagain.color = Color.black;
				} else {
					m_Buyagain.color = Color.white;
				}
			}
		} else {
			if (m_lastBuyType == 1) {
				if (GameManager.storeInfo.tenLotteryInfo.goldPrice > GameManager.uInfo.gold) {
					flag = false;
					m_Buyagain.color = Color.black;
				} else {
					m_Buyagain.color = Color.white;
				}
			} else {
				if (GameManager.storeInfo.tenLotteryInfo.diamondPrice > GameManager.uInfo.diamond) {
					flag = false;
					m_Buyagain.color = Color.black;
				} else {
					m_Buyagain.color = Color.white;
				}
			}
		}
	}
	#endregion
}
