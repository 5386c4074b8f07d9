/*
 * Shows one tree slot in a state chosen by its sign and sends the buy or collect request when the
 * button is clicked. SetInfo, called by the owning page, stores the id, sign and 1-based index
 * that the click handlers later read. For sign 0 with at most a day left, a countdown stepped by
 * minutes switches the slot to the collectable look when it ends. Clicking the icon raises the
 * show-reward event with id, sign and index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoneyTreeItem : MonoBehaviour 
{
	private UISprite m_btn;
	private UILabel m_diamond;
	private UILabel m_getLab;
	private UILabel m_tips;
	private UILabel m_returnTime;
	private UISprite m_redPoint;
	
	private int m_id;
	/// <summary>
	/// Holds the last sign given to SetInfo. It selects the click action and is forwarded by
	/// ShowReward.
	/// </summary>
	private int m_sign;
	/// <summary>
	/// The 1-based slot position, sent with each request and used by the page to pick the tree name
	/// and the reward string.
	/// </summary>
	private int m_index;
	
	private bool m_isOver;//活动是否结束
	private int m_countTime; //倒计时时间
	
	
	
	void Awake()
	{
		m_btn = transform.FindChild("BuyBtn").GetComponent<UISprite>();
		m_diamond = m_btn.transform.FindChild("Diamond").GetComponent<UILabel>();
		m_getLab = m_btn.transform.FindChild("GetLab").GetComponent<UILabel>();
		m_tips = transform.FindChild("Tips").GetComponent<UILabel>();
		m_returnTime = transform.FindChild("ReturnTime").GetComponent<UILabel>();
		m_redPoint = m_btn.transform.FindChild("RedPoint").GetComponent<UISprite>();
		
		UIEventListener.Get(m_btn.gameObject).onClick = DoBuyOrGetReturn;
		UIEventListener.Get(transform.FindChild("Icon").gameObject).onClick = ShowReward;
	}
	
	public void SetInfo(T_base_activity_money_tree_Template template,int sign,float time,int index,bool is_over)
	{
		// SetInfo can be called again while a countdown runs, so the old countdown is stopped
		// first.
		StopCoroutine("CountTime");
		m_id = template.id;
		m_sign = sign;
		m_index = index;
		switch(sign)
		{
		// Sign -1: if the activity is over, only a tip is shown. Otherwise the buy button shows
		// the investment price and is drawn black, with no red point, when the player's diamonds
		// fall short.
		case -1:
			if(is_over)
			{
				m_btn.gameObject.SetActive(false);
				m_returnTime.enabled = false;
				
				m_tips.enabled = true;
				m_tips.text = XMLManager.GetContentDSTplt(6034);
			}
			else
			{
				m_btn.gameObject.SetActive(true);
				m_diamond.gameObject.SetActive(true);
				m_diamond.text = template.investment.ToString();
				m_getLab.enabled = false;
				
				m_tips.enabled = false;
				m_returnTime.enabled = true;
				ComTool.SetReplaceLabel(m_returnTime, 1646, template.return_time);
				if(GameManager.uInfo.diamond < template.investment)
				{
					m_btn.color = Color.black;
					m_redPoint.enabled = false;
				}
				else
				{
					m_btn.color = Color.white;
					m_redPoint.enabled = true;
				}
			}
			break;
		// Sign 0: no button is shown. Time ahead of more than 86400 seconds shows whole days with
		// no countdown; otherwise it shows hours and minutes and starts CountTime. Example: 7260
		// seconds shows 2 hours 1 minute.
		case 0:
			m_btn.gameObject.SetActive(false);
			m_tips.enabled = true;
			m_tips.text = XMLManager.GetContentDSTplt(6035);
			DateTime endTime= GameManager.startTime.AddSeconds(time+GlobelManager.CHAT_TIMER);
			DateTime now = GameManager.startTime.AddSeconds(GameManager.uInfo.sysCurrentTime+GlobelManager.CHAT_TIMER);
			if(endTime > now)
			{
				m_countTime = (int)(endTime - now).TotalSeconds;
				m_returnTime.enabled = true;
				if(m_countTime > 86400)
				{
					ComTool.SetReplaceLabel(m_returnTime, 1646, (endTime-now).Days);
				}
				else
				{
					ComTool.SetReplaceLabel(m_returnTime, 997, (endTime-now).Hours,(endTime-now).Minutes);
					StartCoroutine("CountTime");
				}
			}
			else
			{
				m_returnTime.enabled = false;
			}
			
			m_redPoint.enabled = false;
			break;
		// Sign 1: the button shows the collect label without a price, plus the red point.
		case 1:
			m_btn.gameObject.SetActive(true);
			m_btn.color = Color.white;
			m_diamond.gameObject.SetActive(false);
			m_getLab.enabled = true;
			
			m_tips.enabled = false;
			m_returnTime.enabled = false;
			m_redPoint.enabled = true;
			break;
		// Sign 2: no button, only a tip and no red point. Any other sign leaves the widgets
		// unchanged.
		case 2:
			m_btn.gameObject.SetActive(false);
			
			m_tips.enabled = true;
			m_tips.text = XMLManager.GetContentDSTplt(6036);
			m_returnTime.enabled = false;
			m_redPoint.enabled = false;
			break;
		}
	}
	
	private void DoBuyOrGetReturn(GameObject obj)
	{
		T_base_activity_money_tree_Template data = XMLManager.GetActivityMoneyTree(m_id);
		// Only signs -1 and 1 act, and each stores moneyTreeId before sending. Sign -1 sends
		// request type 1 if diamonds cover the investment, and otherwise offers to open recharge.
		// Sign 1 sends request type 2.
		switch(m_sign)
		{
		case -1:
			if(m_isOver)
			{
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(6037));
			}
			else
			{
				if(GameManager.uInfo.diamond >= data.investment)
				{
					UIManager.instance.moneyTreeId = m_id;
					TcpSend.ReqActiveMoney(1,m_index);
				}
				else
				{
					// On confirm, closes the second-level UI, switches to the recharge panel, and
					// sets its entry target when that panel is a RechargeView.
					UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163),delegate{
						NotifyManager.RaiseEventHandle(FunctionAction.Action_CloseGangSecondUI.ToString());
						UIManager.instance.SetState(UIState.UI_RechargePanel);

						if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
						{
							UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
						}
					});
				}
			}
			break;
		case 1:
			UIManager.instance.moneyTreeId = m_id;
			TcpSend.ReqActiveMoney(2,m_index);
			break;
		}
	}
	
	void ShowReward(GameObject go)
	{
		NotifyManager.RaiseEventHandle(FunctionAction.Action_ActiveMoneyTreeShowReward.ToString(),m_id,m_sign,m_index);
	}
	
	/// <summary>
	/// First waits out the remainder to the next whole minute, then steps 60 seconds at a time,
	/// relabelling after each wait. Example: 3725 waits 5 seconds to reach 3720 and shows 1 hour 2
	/// minutes. At zero the slot switches itself to the sign 1 look without waiting for the server.
	/// </summary>
	private IEnumerator CountTime()
	{
		while(m_countTime > 0)
		{
			int second = m_countTime%60;
			if(second==0)
			{
				second = 60;
			}
			yield return new WaitForSeconds(second);
			m_countTime -= second;
			int hour = m_countTime/3600;
			ComTool.SetReplaceLabel(m_returnTime, 997, hour, (m_countTime - hour*3600)/60);

		}
		
		m_sign = 1;
		m_btn.gameObject.SetActive(true);
		m_btn.color = Color.white;
		m_diamond.gameObject.SetActive(false);
		m_getLab.enabled = true;
		
		m_tips.enabled = false;
		m_returnTime.enabled = false;
		m_redPoint.enabled = true;
	}
}
