/*
 * Shows soul stone exchange tasks four per page with paging buttons and a countdown until the
 * activity ends. InitPage wraps each task from UIManager in a SoulStoneData, works out the page
 * count and then either starts the countdown or closes the activity at once. SortData sets each
 * entry's completion state and sorts the list before ShowPage reuses the four pooled rows. While
 * enabled, the view listens for the refresh event, shows the reward for the exchanged row and
 * redraws the current page.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using selvavel.proto.message;

public class SoulStoneExchangeView : View {
	private UILabel m_timeLab;
	private int m_countTime;
	private UIGrid m_itemGrid;
	private UISprite m_leftBtn;
	private UISprite m_rightBtn;
	private UILabel m_pageLab;
	private List<SoulStoneExchangeItem> m_exchangeItemList=new List<SoulStoneExchangeItem>();

	/// <summary>
	/// One-based page number; buttons hide at the ends so it stays between 1 and m_maxPage.
	/// </summary>
	private int m_page;
	private int m_maxPage;
	private List<SoulStoneData> m_pageTemplate=new List<SoulStoneData>();

	void Awake(){
		m_timeLab=transform.FindChild("Title/Time").GetComponent<UILabel>();
		m_itemGrid=transform.FindChild("Grid").GetComponent<UIGrid>();
		// Exactly four rows are created, matching the 4 used for paging in ShowPage and InitPage.
		for(int i=0;i<4;i++){
			SoulStoneExchangeItem item=PoolManager.instrance.GetResource("UI_SoulStoneExchangeItem",m_itemGrid.transform,-1).GetComponent<SoulStoneExchangeItem>();
			m_exchangeItemList.Add(item);
			item.SetIndex(i);
		}
		m_itemGrid.repositionNow=true;
		
		m_leftBtn=transform.FindChild("LeftBtn").GetComponent<UISprite>();
		m_rightBtn=transform.FindChild("RightBtn").GetComponent<UISprite>();
		UIEventListener.Get(m_leftBtn.gameObject).onClick=DoMoveLeftPage;
		UIEventListener.Get(m_rightBtn.gameObject).onClick=DoMoveRightPage;
		m_pageLab=transform.FindChild("Page").GetComponent<UILabel>();
	}

	void OnEnable(){
		NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction),FunctionAction.Action_RefreshSoulStoneExchange),DoRefreshData);
	}

	void OnDisable(){
		NotifyManager.RemoveEventHandle(System.Enum.GetName(typeof(FunctionAction),FunctionAction.Action_RefreshSoulStoneExchange),DoRefreshData);
	}

	public override void InitPage ()
	{
		m_pageTemplate.Clear();
		for(int i=0;i<UIManager.instance.soulStoneDataList.Count;i++){
			SoulStoneData data=new SoulStoneData();
			data.taskTemplate=UIManager.instance.soulStoneDataList[i];
			data.isComplete=1;
			m_pageTemplate.Add(data);
		}
		// This is a ceiling division: 9 tasks give 8/4+1 = 3 pages, and 0 tasks give -1/4+1 = 1,
		// because integer division truncates toward zero.
		m_maxPage=(m_pageTemplate.Count-1)/4+1;
		// Stops any running countdown so that reopening the page never runs two loops together;
		// the string form pairs with the string-started coroutine.
		StopCoroutine("StartCountTime");
		m_countTime=(int)(UIManager.instance.soulStoneExchangeOverTime-GameManager.uInfo.sysCurrentTime);
		if(m_countTime>0){
			StartCoroutine("StartCountTime");
		}else{
			GameManager.instrance.activeOverFlagList[ActiveName.SoulStoneExchange]=1;
			NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction),FunctionAction.Action_CloseActiveUi),ActiveTag.SoulStoneExchange,1338);
			return;
		}
		SortData();
		ShowPage(1);
	}

	private void ShowPage(int page){
		m_page=page;
		int totalNum=m_exchangeItemList.Count;
		for(int i=0;i<totalNum;i++){
			// Page 2, row 1 maps to task index 5.
			int index=(page-1)*4+i;
			if(index<m_pageTemplate.Count){
				if(!m_exchangeItemList[i].gameObject.activeSelf){
					m_exchangeItemList[i].gameObject.SetActive(true);
				}
				m_exchangeItemList[i].SetInfo(m_pageTemplate[index].taskTemplate);
			}else{
				if(m_exchangeItemList[i].gameObject.activeSelf){
					m_exchangeItemList[i].gameObject.SetActive(false);
				}
			}
		}
		m_leftBtn.gameObject.SetActive(page-1>0);
		m_rightBtn.gameObject.SetActive(page+1<=m_maxPage);
		m_pageLab.text=page+"/"+m_maxPage;
	}

	private void DoRefreshData(params object[] args){
		PlayerActivityMsg data=(PlayerActivityMsg)args[0];
		for(int i=0;i<m_exchangeItemList.Count;i++){
			for(int j=0;j<UIManager.instance.soulStoneDataList.Count;j++){
				// Only a visible row whose task matches the message's activityId opens the reward
				// display, using the first award item's id and count.
				if(UIManager.instance.soulStoneDataList[j].task_id==m_exchangeItemList[i].m_taskId && m_exchangeItemList[i].m_taskId==data.activityId){
					UIManager.instance.OpenDisplayPanel(UIManager.instance.soulStoneDataList[j].award_item_list[0][0],UIManager.instance.soulStoneDataList[j].award_item_list[0][1]);
					break;
				}
			}
		}
		SortData();
		ShowPage(m_page);
	}

	private void DoMoveLeftPage(GameObject obj){
		ShowPage(m_page-1);
	}

	private void DoMoveRightPage(GameObject obj){
		ShowPage(m_page+1);
	}

	private IEnumerator StartCountTime(){
		while(m_countTime>0){
			// Splits the seconds into days, hours and minutes; exactly on a minute boundary one
			// minute is taken off and borrowed upward. For example, 3600 gives 1h 0m, which
			// becomes 0h 59m.
			int overTimeDay=m_countTime/(3600*24);
			int overTimeHour=m_countTime%(3600*24)/3600;
			int overTimeMinute=m_countTime%3600/60;
			int changeTagValue=(m_countTime>0 && m_countTime%60==0) ? 1 : 0;
			overTimeMinute-=changeTagValue;
			if(overTimeMinute<0){
				overTimeMinute+=60;
				overTimeHour--;
				if(overTimeHour<0){
					overTimeHour+=24;
					overTimeDay--;
				}
			}
			ComTool.SetReplaceLabel(m_timeLab,1336,overTimeDay,overTimeHour,overTimeMinute);
			// Sleeps until the next whole minute, so 125 seconds waits 5 and then continues in
			// steps of 60.
			float waitTime=m_countTime%60;
			if(waitTime==0 && m_countTime>0){
				waitTime=60;
			}
			yield return new WaitForSeconds(waitTime);
			m_countTime-=(int)waitTime;
		}
		// The countdown ran out: mark the activity over and ask for it to close, as InitPage does.
		GameManager.instrance.activeOverFlagList[ActiveName.SoulStoneExchange]=1;
		NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction),FunctionAction.Action_CloseActiveUi),ActiveTag.SoulStoneExchange,1338);
		yield return new WaitForEndOfFrame();
	}

	/// <summary>
	/// isComplete becomes 2 when the repeat limit is reached, 1 when an item, gold or diamond cost
	/// is short, and 0 when the exchange is available. Sort then orders the list by SoulStoneData's
	/// own comparison.
	/// </summary>
	private void SortData(){
		int dataCount=m_pageTemplate.Count;
		for(int i=0;i<dataCount;i++){
			m_pageTemplate[i].isComplete=0;
			for(int j=0;j<UIManager.instance.soulStoneExchangeMsgList.Count;j++){
				if(UIManager.instance.soulStoneExchangeMsgList[j].activityId==m_pageTemplate[i].taskTemplate.task_id){
					if(UIManager.instance.soulStoneExchangeMsgList[j].getTimes>=m_pageTemplate[i].taskTemplate.repeat_times){
						m_pageTemplate[i].isComplete=2;
					}
					break;
				}
			}
			// Item counts are checked only when the first required item id is positive.
			if(m_pageTemplate[i].isComplete==0 && m_pageTemplate[i].taskTemplate.remove_item_list.Count>0 && m_pageTemplate[i].taskTemplate.remove_item_list[0][0]>0){
				for(int j=0;j<m_pageTemplate[i].taskTemplate.remove_item_list.Count;j++){
					int haveItemNum=GameManager.instrance.GetItemNum(m_pageTemplate[i].taskTemplate.remove_item_list[j][0]);
					if(haveItemNum<m_pageTemplate[i].taskTemplate.remove_item_list[j][1]){
						m_pageTemplate[i].isComplete=1;
						break;
					}
				}
			}
			if(m_pageTemplate[i].isComplete==0 && m_pageTemplate[i].taskTemplate.remove_resource.Count>0 && GameManager.uInfo.gold<m_pageTemplate[i].taskTemplate.remove_resource[0]){
				m_pageTemplate[i].isComplete=1;
			}
			if(m_pageTemplate[i].isComplete==0 && m_pageTemplate[i].taskTemplate.remove_resource.Count>1 && GameManager.uInfo.diamond<m_pageTemplate[i].taskTemplate.remove_resource[1]){
				m_pageTemplate[i].isComplete=1;
			}
		}
		m_pageTemplate.Sort();
	}
}
