/*
 * Shows the result of a shop lottery draw and lets the player draw again with the same settings or
 * close the panel. Init must run first: it takes ten reward slots from the pool, finds the child
 * widgets and hooks up both buttons. The caller then sets the cost mode with SetBuyState and
 * passes the rewards to ShowResult. ShowResult runs a coroutine that reveals the slots with short
 * delays and then shows the buttons and the reward count text. The stored type and state decide
 * which price DoBuyAgain checks, which request it sends and how the buy-again button looks.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class ShopLotteryRew : MonoBehaviour {
	private Transform m_rewardTran;
	private GameObject m_buyAgainBtnObj;
	private GameObject m_sureBtnObj;
	/// <summary>
	/// Currency of the last draw: 1 means gold and any other value is treated as diamond.
	/// </summary>
	public int m_lastBuyType;
	/// <summary>
	/// Draw size of the last purchase: 1 means a single draw, while 10 selects the ten-draw prices
	/// in SetDoAgainBtn.
	/// </summary>
	public int m_lastBuyState;
	private UILabel m_payAgainPrice;
	private UISprite m_payAgainIcon;
	private UILabel m_GetItemShow;
	private UIPanel m_PlaneList;
	private UIScrollView m_ScrollView;
	private List<ShopLotteryRewItem> m_rewardList = new List<ShopLotteryRewItem>();
	/// <summary>
	/// Resting position of the reward list, restored by CloseAllRewardItem together with the clip
	/// offset.
	/// </summary>
	private Vector3 m_VectPos = new Vector3(-532, 42, 0);
	private Vector2 m_OffectVect2 = new Vector3(3, 0 ,0);

	public void Init() {
		m_rewardTran = transform.FindChild("ItemList");
		m_ScrollView = m_rewardTran.GetComponent<UIScrollView>();

		m_GetItemShow = transform.FindChild("GetItemShow").GetComponent<UILabel>();
		// Ten fixed slots spaced 205 units apart, so ShowResult displays at most ten rewards and
		// ignores any entries past the tenth.
		for(int i = 0; i < 10; i ++ ){
			GameObject go = PoolManager.instrance.GetResource("UI_ShopLotteryRewItem", m_rewardTran, LayerMask.NameToLayer("UI"));
			go.transform.localPosition = new Vector3(i * 205, 0, 0);
			m_rewardList.Add(go.GetComponent<ShopLotteryRewItem>());
		}
		
		m_buyAgainBtnObj = transform.FindChild("BuyAgainBtn").gameObject;
		m_sureBtnObj = transform.FindChild("SureBtn").gameObject;
		
		UIEventListener.Get(m_buyAgainBtnObj).onClick = DoBuyAgain;
		UIEventListener.Get(m_sureBtnObj).onClick = DoSure;

		m_payAgainPrice = m_buyAgainBtnObj.transform.FindChild("PayPrice").GetComponent<UILabel>();
		m_payAgainIcon = m_payAgainPrice.transform.FindChild("Icon").GetComponent<UISprite>();

		m_PlaneList = m_rewardTran.GetComponent<UIPanel>();
	}

	public void ShowResult(List<List<int>> list) {
		m_GetItemShow.enabled = false;
		StartCoroutine(StartCreateItem(list));
	}

	private IEnumerator StartCreateItem(List<List<int>> list) {
		m_buyAgainBtnObj.SetActive(false);
		m_sureBtnObj.SetActive(false);

		int count = m_rewardList.Count;
		CloseAllRewardItem();
		m_ScrollView.enabled = false;

		// A single reward moves slot 0 to x = 506. Any other result puts slot 0 back at zero,
		// because an earlier single draw may have left it moved.
		if (list.Count == 1) {
			m_rewardList[0].transform.localPosition = new Vector3(506, 0, 0);
		}
		else {
			m_rewardList[0].transform.localPosition = Vector3.zero;
		}

		// Only the first six slots wait 0.2 s and play their animation; later ones appear in the
		// same frame. For ten rewards that is six waits plus the final one, so the buttons return
		// after 1.4 s.
		for(int i = 0; i < count; i ++ ) {
			if (i < list.Count) {
                if (i < 6) {
				    yield return new WaitForSeconds(0.2f);
                }

				m_rewardList[i].gameObject.SetActive(true);
                if (i < 6) {
                    m_rewardList[i].gameObject.GetComponent<ShopLotteryRewItem>().animation.Play();
                }
				// Each entry must hold at least three values, in the order id, count and reward
				// type.
				m_rewardList[i].Init(list[i][0], list[i][1], list[i][2]);
			}
		}

		yield return new WaitForSeconds(0.2f);

		m_buyAgainBtnObj.SetActive(true);
		m_sureBtnObj.SetActive(true);
		// The scroll view was disabled above and stays disabled for a single reward.
		if (list.Count != 1 ) {
			m_ScrollView.enabled = true;
		}

		GetItemNumShow (list);
	}

	public void SetBuyState(int type, int state) {
		m_lastBuyType = type;
		m_lastBuyState = state;
		
		m_payAgainIcon.spriteName = type == 1 ? "goldIcon" : "gemIcon";
		if (type == 1) {
			if (state == 1) {
				m_payAgainPrice.text = GameManager.storeInfo.normalLotteryInfo.goldPrice.ToString();
			}
			else {
				m_payAgainPrice.text = GameManager.storeInfo.tenLotteryInfo.goldPrice.ToString();
			}
		}
		else {
			if (state == 1) {
				m_payAgainPrice.text = GameManager.storeInfo.normalLotteryInfo.diamondPrice.ToString();
			}
			else {
				m_payAgainPrice.text = GameManager.storeInfo.tenLotteryInfo.diamondPrice.ToString();
			}
		}

		SetDoAgainBtn();
	}
	
	private void DoBuyAgain(GameObject obj) {
		// Before anything is sent, the price of the same draw size and currency is checked against
		// the player's balance. If the player cannot afford it, a message is shown and nothing is
		// sent. A single draw hides only slot 0, while a ten-draw clears every slot.
		if (m_lastBuyState == 1) {
            if (m_lastBuyType == 1) {
                if (GameManager.storeInfo.normalLotteryInfo.goldPrice > GameManager.uInfo.gold) {
					UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(635));
                    return;
                }
            }
            else {
                if (GameManager.storeInfo.normalLotteryInfo.diamondPrice > GameManager.uInfo.diamond) {
					UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(636));
                    return;
                }
            }
			
			m_rewardList[0].gameObject.SetActive(false);
			TcpSend.RequestNormalLottery(m_lastBuyType, false, null);

			if (m_lastBuyType == 2) {
				TalkingDataManager.instance.CustomEvent("购买单次抽奖", new string[]{"happenTime#" + System.DateTime.Now.ToString()});
			}
		}
		else {
			if (m_lastBuyType == 1) {
				if (GameManager.storeInfo.tenLotteryInfo.goldPrice > GameManager.uInfo.gold) {
					UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(635));
					return;
				}
			}
			else {
				if (GameManager.storeInfo.tenLotteryInfo.diamondPrice > GameManager.uInfo.diamond) {
					UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(636));
					return;
				}
			}
			CloseAllRewardItem();
			TcpSend.RequestTenLottery(m_lastBuyType);

			if (m_lastBuyType == 4) {
				TalkingDataManager.instance.CustomEvent("商店十连抽", new string[]{"happenTime#" + System.DateTime.Now.ToString()});
			}
		}
	}
	
	private void DoSure(GameObject obj) {
		CloseAllRewardItem();
		gameObject.SetActive(false);
		// After the panel hides itself, the page of the last panel is rebuilt.
		UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
	}

	private void SetDoAgainBtn() {
		if (m_lastBuyType == 1) {
			if (m_lastBuyState == 10) {
				SetButtonSprite(GameManager.storeInfo.tenLotteryInfo.goldPrice, GameManager.uInfo.gold); 
			}
			else {
				SetButtonSprite(GameManager.storeInfo.normalLotteryInfo.goldPrice, GameManager.uInfo.gold);
			}
		}
		else {			
			if (m_lastBuyState == 10) {
				SetButtonSprite(GameManager.storeInfo.tenLotteryInfo.diamondPrice, GameManager.uInfo.diamond); 
			}
			else {
				SetButtonSprite(GameManager.storeInfo.normalLotteryInfo.diamondPrice, GameManager.uInfo.diamond); 
			}
		}
	}

	private void CloseAllRewardItem() {
		int count = m_rewardList.Count;
		for(int i = 0; i < count; i ++ ) {			
			m_rewardList[i].gameObject.SetActive(false);
		}

		m_rewardTran.localPosition = m_VectPos;
		m_PlaneList.clipOffset = m_OffectVect2;

		// Also retargets an active spring animation, so it settles at the reset position rather
		// than at the old scroll target.
		if (m_rewardTran.gameObject.GetComponent<SpringPanel>()) {
			m_rewardTran.gameObject.GetComponent<SpringPanel>().target = m_VectPos;
		}
	}

	/// <summary>
	/// This only swaps the sprite and the button stays clickable; the real balance check happens in
	/// DoBuyAgain. A price equal to the balance counts as affordable, so a price of 100 with 100
	/// gold shows enSkillBtn.
	/// </summary>
	private void SetButtonSprite(int price, int curMoney) {
		if (price > curMoney) {
			m_buyAgainBtnObj.GetComponent<UIButton>().normalSprite = "unSkillBtn";
		}
		else {
			m_buyAgainBtnObj.GetComponent<UIButton>().normalSprite = "enSkillBtn";
		}
	}

	private void GetItemNumShow(List<List<int>> list) {
		m_GetItemShow.enabled = true;

		// Item template 58 names the gold reward and 59 the diamond one. The count inserted into
		// the text is 1 for a single entry and 10 for any other count.
		if (m_lastBuyType == 1) {
			string name = XMLManager.GetBaseItemSDTplt(58).name;
			if (list.Count == 1) {
				m_GetItemShow.text = string.Format(XMLManager.GetContentDSTplt(626), 1) + name;
			}
			else {
				m_GetItemShow.text = string.Format(XMLManager.GetContentDSTplt(626), 10) + name;
			}
		}
		else {
			string name = XMLManager.GetBaseItemSDTplt(59).name;
			if (list.Count == 1) {
				m_GetItemShow.text = string.Format(XMLManager.GetContentDSTplt(626), 1) + name;
			}
			else {
				m_GetItemShow.text = string.Format(XMLManager.GetContentDSTplt(626), 10) + name;
			}
		}
	}
}
