/*
 * Runs the money tree activity page. Awake caches five tree slots and the panel widgets. InitPage
 * reads the server message held in UIManager.instance.moneyTreeMsg, fills each slot from the
 * template table, sets the activity red point and either starts the end countdown or handles the
 * ended state. Update events rewrite the sign and time strings and rebuild the page. Icon clicks
 * raise a show-reward event that fills a pooled reward list. CountTime calls InitPage again when
 * it reaches zero, so InitPage always stops any running countdown first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoneyTree : View
{
	//******************配置参数
	private const int Day = 3600*24;
	private const int Hour = 3600;
	
	private GameObject m_rewardPanel;
	private UILabel m_treeName;
	private UIScrollView m_rewardScrollView;
	private UIGrid m_rewardItemGrid;
	private GameObject m_rulePanel;
	private UILabel m_timeLab;
	private UILabel m_overTips;
	
	/// <summary>
	/// Slots are found in Awake by the child names Grid/0 to Grid/4. InitPage fills them in the
	/// template table's iteration order, so that table must not hold more than five entries.
	/// </summary>
	List<MoneyTreeItem> m_moneyTreeList = new List<MoneyTreeItem>();
	/// <summary>
	/// Reward rows are reused across ShowRewardPanel calls; extra rows are hidden rather than
	/// destroyed.
	/// </summary>
	List<MailRewardItem> m_rewardItemList = new List<MailRewardItem>();
	//倒计时时间
	private int m_countEndTime;
	
	void Awake()
	{
		for(int i=0;i<5;++i)
		{
			m_moneyTreeList.Add(transform.FindChild("Grid/"+i).GetComponent<MoneyTreeItem>());
		}
		
		m_rewardPanel = transform.FindChild("RewardPanel").gameObject;
		m_rewardScrollView = m_rewardPanel.transform.FindChild("ItemPanel").GetComponent<UIScrollView>();
		m_treeName = m_rewardPanel.transform.FindChild("Name").GetComponent<UILabel>();
		m_rewardItemGrid = m_rewardScrollView.transform.FindChild("Grid").GetComponent<UIGrid>();
		// The grid calls ResetRewardPosition after each reposition, so the scroll view snaps back
		// whenever ShowRewardPanel sets repositionNow.
		m_rewardItemGrid.onReposition = ResetRewardPosition;
		m_rulePanel = transform.FindChild("RulePanel").gameObject;
		m_timeLab = transform.FindChild("Time").GetComponent<UILabel>();
		m_overTips = transform.FindChild("OverTips").GetComponent<UILabel>();
		
		UIEventListener.Get(transform.FindChild("RuleBtn").gameObject).onClick = ShowRulePanel;
		UIEventListener.Get(m_rulePanel.transform.FindChild("CloseBtn").gameObject).onClick = CloseRulePanel;
		UIEventListener.Get(m_rewardPanel.transform.FindChild("CloseBtn").gameObject).onClick = CloseRewardPanel;
	}
	
	void OnEnable()
	{
		NotifyManager.AddEventHandle(FunctionAction.Action_ActiveMoneyTreeUpdate.ToString(), UpdateDataMsg);
		NotifyManager.AddEventHandle(FunctionAction.Action_ActiveMoneyTreeShowReward.ToString(),ShowRewardPanel);
	}
	void OnDisable(){
		NotifyManager.RemoveEventHandle(FunctionAction.Action_ActiveMoneyTreeUpdate.ToString(), UpdateDataMsg);
		NotifyManager.RemoveEventHandle(FunctionAction.Action_ActiveMoneyTreeShowReward.ToString(),ShowRewardPanel);
		StopCoroutine("CountTime");
	}
	
	public override void InitPage()
	{
		// InitPage is re-entered from UpdateDataMsg and from the end of CountTime, so stopping
		// first keeps at most one countdown running. The name form is needed because StopCoroutine
		// by name only stops coroutines that were started by name.
		StopCoroutine("CountTime");
		if(UIManager.instance.moneyTreeMsg !=null)
		{
			// Both values are second offsets from GameManager.startTime, so comparing the two
			// DateTimes compares the end time with the current server time.
			DateTime endTime = GameManager.startTime.AddSeconds(UIManager.instance.moneyTreeMsg.endTime);
			DateTime now = GameManager.startTime.AddSeconds(GameManager.uInfo.sysCurrentTime);
			
			// The parsed lists are indexed in step with the template table and need at least as
			// many entries as it has.
			List<int> signList = MyTool.GetXmlChild(UIManager.instance.moneyTreeMsg.sign);
			List<float> timeList = MyTool.GetXmlChildToFloat(UIManager.instance.moneyTreeMsg.time);
			int index = 0;
			
			// Red point flag 2 is cleared, then set to 1 as soon as one slot has sign 1. While the
			// activity runs, it is also set when an unbought slot (sign -1) is affordable with the
			// player's diamonds. Once the flag is set, the remaining slots skip the check.
			GameManager.instrance.activityRedPointFlag[2] = 0;
			foreach(KeyValuePair<int,T_base_activity_money_tree_Template> pair in XMLManager.baseActivityMoneyTree.DataSet)
			{
				m_moneyTreeList[index].SetInfo(pair.Value,signList[index],timeList[index],index + 1,now >= endTime);
				
				if (GameManager.instrance.activityRedPointFlag[2] == 0)
				{
					if (signList[index] == 1)
					{
						GameManager.instrance.activityRedPointFlag[2] = 1;
					}
					else if (now < endTime)
					{
						if (signList[index] == -1 && GameManager.uInfo.diamond >= pair.Value.investment)
						{
							GameManager.instrance.activityRedPointFlag[2] = 1;
						}
					}
				}

				++index;
			}
			
			if(now < endTime)
			{
				m_timeLab.gameObject.SetActive(true);
				m_overTips.enabled = false;
				// Holds whole seconds left, truncated; CountTime counts this field down.
				m_countEndTime = (int)(endTime - now).TotalSeconds;
				StartCoroutine("CountTime");
			}
			else
			{
				// Past the end time, the activity is flagged over. If any slot still has sign 1 or
				// 0, the page stays open with the over tips shown instead of the timer. Otherwise
				// the close event is raised with the MoneyTree tag.
				GameManager.instrance.activeOverFlagList[ActiveName.MoneyTree] = 1;

				//判断服务器活动状态.
				if(signList.Contains(1) || signList.Contains(0))
				{
					m_timeLab.gameObject.SetActive(false);
					m_overTips.enabled = true;
					NotifyManager.RaiseEventHandle(FunctionAction.Action_CheckActiveTips.ToString());
				}
				else
				{
					NotifyManager.RaiseEventHandle(FunctionAction.Action_CloseActiveUi.ToString(),ActiveTag.MoneyTree,1338);
				}
			}
		}
		else
		{
			// Having no server message is treated as an ended activity with nothing left: it is
			// flagged over and closed.
			GameManager.instrance.activeOverFlagList[ActiveName.MoneyTree] = 1;
			NotifyManager.RaiseEventHandle(FunctionAction.Action_CloseActiveUi.ToString(),ActiveTag.MoneyTree,1338);
		}
	}
	
	/// <summary>
	/// Updates that arrive before any message has been received are ignored. Otherwise the new
	/// strings replace the old ones, the page is rebuilt and red points are rechecked.
	/// </summary>
	void UpdateDataMsg(params object[] args)
	{
		if(UIManager.instance.moneyTreeMsg != null)
		{
			UIManager.instance.moneyTreeMsg.sign = (string)args[0];
			UIManager.instance.moneyTreeMsg.time = (string)args[1];
			InitPage();
			NotifyManager.RaiseEventHandle(FunctionAction.Action_CheckActiveTips.ToString());
		}
	}
	
	void ShowRewardPanel(params object[] args)
	{
		// The arguments come from MoneyTreeItem.ShowReward: template id, slot sign and the 1-based
		// slot index.
		int id = (int)args[0];
		int sign = (int)args[1];
		int index = (int)args[2];
		
		if(XMLManager.baseActivityMoneyTree.HasTemplate(id))
		{
			m_rewardPanel.SetActive(true);
			T_base_activity_money_tree_Template template = XMLManager.GetActivityMoneyTree(id);
			List<string> m_nameList = MyTool.GetXmlChildToString(UIManager.instance.moneyTreeMsg.treeName);
			if(index <= m_nameList.Count)
			{
				m_treeName.text = m_nameList[index-1];
			}
			// Template rewards are the default. For a slot with sign 0 or above, the server string
			// tree1 to tree5 matching its index replaces them when that string is not empty.
			List<List<int>> infoList = template.reward;
			if(sign >= 0)
			{
				switch(index)
				{
					case 1:
					if(!string.IsNullOrEmpty(UIManager.instance.moneyTreeMsg.tree1))
					{
						infoList = MyTool.GetXmlSecondaryChild(UIManager.instance.moneyTreeMsg.tree1);
					}
					break;
					case 2:
					if(!string.IsNullOrEmpty(UIManager.instance.moneyTreeMsg.tree2))
					{
						infoList = MyTool.GetXmlSecondaryChild(UIManager.instance.moneyTreeMsg.tree2);
					}
					break;
					case 3:
					if(!string.IsNullOrEmpty(UIManager.instance.moneyTreeMsg.tree3))
					{
						infoList = MyTool.GetXmlSecondaryChild(UIManager.instance.moneyTreeMsg.tree3);
					}
					break;
					case 4:
					if(!string.IsNullOrEmpty(UIManager.instance.moneyTreeMsg.tree4))
					{
						infoList = MyTool.GetXmlSecondaryChild(UIManager.instance.moneyTreeMsg.tree4);
					}
					break;
					case 5:
					if(!string.IsNullOrEmpty(UIManager.instance.moneyTreeMsg.tree5))
					{
						infoList = MyTool.GetXmlSecondaryChild(UIManager.instance.moneyTreeMsg.tree5);
					}
					break;
				}
			}
			
			// Rows are reused by position. New rows come from the pool only beyond the current
			// count, hidden rows are shown again, and each row gets the entry's first two values
			// plus the third as a RewardType. Example: 4 rows last time and 2 now reuses rows 0
			// and 1 and hides rows 2 and 3.
			int nowCount = infoList.Count;
			int lastCount = m_rewardItemList.Count;
			for(int i=0;i<nowCount;++i)
			{
				if( i>= lastCount){
					GameObject itemObj = PoolManager.instrance.GetResource("UI_MailRewardItem", m_rewardItemGrid.transform);
					m_rewardItemList.Add(itemObj.GetComponent<MailRewardItem>());
				}else if(!m_rewardItemList[i].gameObject.activeSelf){
					m_rewardItemList[i].gameObject.SetActive(true);
				}
				m_rewardItemList[i].Init(infoList[i][0],infoList[i][1],(RewardType)infoList[i][2]);
			}
			
			if(nowCount < lastCount)
			{
				for(int i=nowCount;i<lastCount;++i)
				{
					m_rewardItemList[i].gameObject.SetActive(false);
				}
			}								
			
			m_rewardItemGrid.repositionNow = true;
		}
	}
	
	void ResetRewardPosition()
	{
		m_rewardScrollView.ResetPosition();
	}
	void ShowRulePanel(GameObject go)
	{
		m_rulePanel.SetActive(true);
	}
	void CloseRulePanel(GameObject go)
	{
		m_rulePanel.SetActive(false);
	}
	void CloseRewardPanel(GameObject go)
	{
		m_rewardPanel.SetActive(false);
	}
	/// <summary>
	/// Updates the label on minute boundaries rather than every second. Example: 90061 seconds
	/// gives 1 day, 1 hour and 1 minute. Since 90061 % 60 is 1, the loop subtracts 1 and waits 1
	/// second, and every later step is a full 60.
	/// </summary>
	IEnumerator CountTime()
	{	
		while(m_countEndTime > 0)
		{
			int day = m_countEndTime / Day;
			int houre = (m_countEndTime - day * Day) / Hour;
			int minute = (m_countEndTime - day * Day - houre * Hour)/60;
			// With under a minute left, the label still shows 1 minute.
			if(minute < 1)
			{
				minute = 1;
			}
			if(day > 0)
			{
                ComTool.SetReplaceLabel(m_timeLab, 1647, day, houre, minute);
			}
			else if(houre > 0)
			{
                ComTool.SetReplaceLabel(m_timeLab, 997, houre, minute);
			}
			else
			{
                ComTool.SetReplaceLabel(m_timeLab, 1648, minute);
			}
			int second = m_countEndTime%60;
			if(second==0)
			{
				second = 60;
			}		
			m_countEndTime -= second;		
			yield return new WaitForSeconds(second);
		}
		
		// At zero the page is rebuilt, which takes the ended branch if the current time is past
		// the end time.
		InitPage();
	}
}
