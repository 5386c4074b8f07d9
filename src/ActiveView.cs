/*
 * Hosts the activity window: a left column of tabs, one for each ActiveTag name found in the
 * hierarchy, each paired by position with a View on the right. InitPage hides tabs of finished
 * activities, stacks tabs with red points first, opens a tab, refreshes red points and restarts a
 * one-second countdown. DoClickTag and ShowUI switch the visible View and call its InitPage.
 * Handlers registered in OnEnable let child views refresh the current tab, toggle a click mask,
 * update red points or close a finished activity's tab.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class ActiveView : View 
{
	private UIScrollView m_tagScrollView;
	/// <summary>
	/// Bg object of the selected tab, or null when none is selected; its index in m_tagList is also
	/// the index of its View.
	/// </summary>
	private GameObject m_lastTag;
	/// <summary>
	/// Last View made active by ShowUI, hidden when another tab's View is shown.
	/// </summary>
	private GameObject m_lastViewObj;
	private GameObject m_tweenMask;

	private List<View> m_viewList = new List<View>();
	private List<GameObject> m_tagList = new List<GameObject>();
	private List<GameObject> m_redPointList = new List<GameObject>();
	/// <summary>
	/// Tab root objects, indexed elsewhere by (int)ActiveTag; m_tagList holds each root's Bg child
	/// and m_redPointList its RedPoint child.
	/// </summary>
	private List<GameObject> m_allTagList = new List<GameObject>();

	/// <summary>
	/// True until the first InitPage after enabling, so the tab column's scroll is reset once per
	/// opening.
	/// </summary>
	private bool m_isInit = true;

	private void Awake()
	{
		m_tagScrollView = transform.FindChild("LeftPanel/TagPanel").GetComponent<UIScrollView>();
		m_tweenMask = transform.FindChild("MaskPanel").gameObject;
		Transform tagTransform = m_tagScrollView.transform.FindChild("Tag");
		Transform viewTransform = transform.FindChild("RightPanel/ViewPanel");
		// Enum order decides list order. Indexing by (int)ActiveTag and pairing m_tagList with
		// m_viewList both hold only when every ActiveTag name has a child under Tag and under
		// ViewPanel, because a missing child shifts later entries.
		foreach (ActiveTag activeTag in Enum.GetValues(typeof(ActiveTag)))
		{
			string name = Enum.GetName(typeof(ActiveTag),activeTag);
			Transform child = tagTransform.FindChild(name);
			if(null != child)
			{
				m_allTagList.Add(child.gameObject);
				m_tagList.Add(child.FindChild("Bg").gameObject);
				m_redPointList.Add(child.FindChild("RedPoint").gameObject);
				UIEventListener.Get(child.FindChild("Bg").gameObject).onClick = DoClickTag;
			}
			Transform child1 = viewTransform.FindChild(name);
			if(null != child1)
			{
				m_viewList.Add(child1.GetComponent<View>());
			}
		}
	}

	private void OnEnable()
	{
		NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction),FunctionAction.Action_ChangeUI),DoChangeUI);
		NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction),FunctionAction.Action_CheckActiveTips),CheckRedPoint);
		NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction),FunctionAction.Action_OpenTweenMask),OpenTweenMask);
		NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction),FunctionAction.Action_UpdateActiveData),UpdateData);
		NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction),FunctionAction.Action_CloseActiveUi),CloseActiveUi);
	}
	private void OnDisable()
	{
		m_tweenMask.SetActive(false);
		// Re-enables the selected tab's button and hides its View, so the next opening starts with
		// no selection.
		if(null != m_lastTag)
		{
			m_lastTag.GetComponent<UIButton>().isEnabled = true;
			m_lastTag.GetComponent<UISprite>().MakePixelPerfect();
			m_viewList[m_tagList.IndexOf(m_lastTag)].gameObject.SetActive(false);
			m_lastTag = null;
		}
		GameManager.instrance.activityReqType = ActivityRequestType.None;
		NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction),FunctionAction.Action_ChangeUI),DoChangeUI);
		NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction),FunctionAction.Action_CheckActiveTips),CheckRedPoint);
		NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction),FunctionAction.Action_OpenTweenMask),OpenTweenMask);
		NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction),FunctionAction.Action_UpdateActiveData),UpdateData);
		NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction),FunctionAction.Action_CloseActiveUi),CloseActiveUi);
		m_isInit = true;
	}

	public override void InitPage()
	{
		// Hides the tab of each activity whose over flag is 1 and shows it otherwise; the flags
		// are read only when the list has entries.
		if(GameManager.instrance.activeOverFlagList.Count > 0)
		{
			foreach (ActiveTag tag in Enum.GetValues(typeof(ActiveTag)))
			{
                if (GameManager.instrance.activeOverFlagList[ActiveName.MoneyTree] == 1)
                {
                    m_allTagList[(int)ActiveTag.MoneyTree].gameObject.SetActive(false);
                }
                else
                {
                    m_allTagList[(int)ActiveTag.MoneyTree].gameObject.SetActive(true);
                }
			}
			if(GameManager.instrance.activeOverFlagList[ActiveName.MoneyTree] == 1)
			{
				m_allTagList[(int)ActiveTag.MoneyTree].gameObject.SetActive(false);
			}
			else
			{
				m_allTagList[(int)ActiveTag.MoneyTree].gameObject.SetActive(true);
			}
			if(GameManager.instrance.activeOverFlagList[ActiveName.Consume] == 1)
			{
				m_allTagList[(int)ActiveTag.Consume].gameObject.SetActive(false);
			}
			else
			{
				m_allTagList[(int)ActiveTag.Consume].gameObject.SetActive(true);
			}
			if(GameManager.instrance.activeOverFlagList[ActiveName.Exchange] == 1)
			{
				m_allTagList[(int)ActiveTag.Exchange].gameObject.SetActive(false);
			}
			else
			{
				m_allTagList[(int)ActiveTag.Exchange].gameObject.SetActive(true);
			}
			if(GameManager.instrance.activeOverFlagList[ActiveName.DaysRecharge] == 1)
			{
				m_allTagList[(int)ActiveTag.DaysRecharge].gameObject.SetActive(false);
			}
			else
			{
				m_allTagList[(int)ActiveTag.DaysRecharge].gameObject.SetActive(true);
			}
			if(GameManager.instrance.activeOverFlagList[ActiveName.SoulStoneExchange] == 1)
			{
				m_allTagList[(int)ActiveTag.SoulStoneExchange].gameObject.SetActive(false);
			}
			else
			{
				m_allTagList[(int)ActiveTag.SoulStoneExchange].gameObject.SetActive(true);
			}
            if (GameManager.instrance.activeOverFlagList[ActiveName.RecycleRecharge] == 1)
            {
                m_allTagList[(int)ActiveTag.RecycleRecharge].gameObject.SetActive(false);
            }
            else
            {
                m_allTagList[(int)ActiveTag.RecycleRecharge].gameObject.SetActive(true);
            }
            // RecycleRecharge is also hidden once the player's recycle recharge amount reaches the
            // last tier's demand_amount.
            if (UIManager.instance.rechargeData.Count > 0)
            {
                if (GameManager.uInfo.activityRecycleRecharge >= UIManager.instance.rechargeData[UIManager.instance.rechargeData.Count - 1].demand_amount)
                {
                    m_allTagList[(int)ActiveTag.RecycleRecharge].gameObject.SetActive(false);
                }
            }
			if(GameManager.instrance.activeOverFlagList[ActiveName.HalfPrice] == 1)
			{
				m_allTagList[(int)ActiveTag.HalfPrice].gameObject.SetActive(false);
			}
			else
			{
				m_allTagList[(int)ActiveTag.HalfPrice].gameObject.SetActive(true);
			}
			if(GameManager.instrance.activeOverFlagList[ActiveName.ChargeRank] == 1)
			{
				m_allTagList[(int)ActiveTag.ChargeRank].gameObject.SetActive(false);
			}
			else
			{
				m_allTagList[(int)ActiveTag.ChargeRank].gameObject.SetActive(true);
			}
			if(GameManager.instrance.activeOverFlagList[ActiveName.ConsumeRank] == 1)
			{
				m_allTagList[(int)ActiveTag.ConsumeRank].gameObject.SetActive(false);
			}
			else
			{
				m_allTagList[(int)ActiveTag.ConsumeRank].gameObject.SetActive(true);
			}
            if (GameManager.instrance.activeOverFlagList[ActiveName.NewConsume] == 1)
            {
                m_allTagList[(int)ActiveTag.NewConsume].gameObject.SetActive(false);
            }
            else
            {
                m_allTagList[(int)ActiveTag.NewConsume].gameObject.SetActive(true);
            }
		}
		// Indexes of visible tabs whose red point flag is 1; tabs past the end of
		// activityRedPointFlag never count.
		List<int> showRPList = new List<int>();
		for(int i=0;i<m_allTagList.Count;i++)
		{
			if(i >= GameManager.instrance.activityRedPointFlag.Count)
			{
				continue;
			}
			if(m_allTagList[i]. gameObject.activeSelf && GameManager.instrance.activityRedPointFlag[i] == 1)
			{
				showRPList.Add(i);
			}
		}
		// Red-point tabs go first, then the other visible tabs, each 118 units below the last.
		// With tabs 0 to 3 visible and only 2 flagged, tab 2 sits at 0, tab 0 at -118, tab 1 at
		// -236 and tab 3 at -354.
		int showIndex = 0;
		for(int i=0;i<showRPList.Count;i++)
		{
			m_allTagList[showRPList[i]].transform.localPosition = new Vector3(0,-118 * showIndex,0);
			showIndex++;
		}
		GameObject firstTag = null;
		for(int i=0;i<m_allTagList.Count;i++)
		{
			if(showRPList.Contains(i) || !m_allTagList[i].gameObject.activeSelf)
			{
				continue;
			}
			if(null == firstTag)
			{
				firstTag = m_tagList[i];
			}
			m_allTagList[i].transform.localPosition = new Vector3(0,-118 * showIndex,0);
			showIndex++;
		}
		// Keeps the previous selection if there is one; otherwise opens the first red-point tab,
		// and failing that the first visible tab in enum order.
		if(null != m_lastTag)
		{
			m_viewList[m_tagList.IndexOf(m_lastTag)].InitPage();
			DoClickTag(m_lastTag);
		}
		else if(showRPList.Count > 0)
		{
			DoClickTag(m_tagList[showRPList[0]]);
		}
		else if(null != firstTag)
		{
			DoClickTag(firstTag);
		}
		showRPList = null;
		CheckRedPoint();
		// Stopping by name first keeps a single countdown running across repeated InitPage calls.
		StopCoroutine("StartCountTime");
		StartCoroutine("StartCountTime");
		if(m_isInit)
		{
			m_isInit = false;
			m_tagScrollView.ResetPosition();
		}
	}

	private void DoClickTag(GameObject obj)
	{
		// Tab clicks are ignored while the lucky animation plays.
		if (UIManager.instance.isLuckyAnimPlaying) return;
		// The previous tab is re-enabled and dimmed to 0.6 alpha. The new tab is disabled at full
		// alpha, which also keeps it from being clicked again.
		if(null != m_lastTag && m_lastTag != obj)
		{
		    m_lastTag.GetComponent<UIButton>().isEnabled = true;
		    m_lastTag.GetComponent<UISprite>().MakePixelPerfect();
			m_lastTag.GetComponent<UISprite>().alpha = 0.6f;
		}
		// The tab's parent root gives its position in m_allTagList, which is stored as the current
		// ActiveTag.
		UIManager.instance.m_activeTag = (ActiveTag)m_allTagList.IndexOf(obj.transform.parent.gameObject);
		m_lastTag = obj;
		m_lastTag.GetComponent<UIButton>().isEnabled = false;
		m_lastTag.GetComponent<UISprite>().MakePixelPerfect();
		m_lastTag.GetComponent<UISprite>().alpha = 1;
		int index = m_tagList.IndexOf(m_lastTag);
		ShowUI(index);
	}

	private void ShowUI(int index)
	{
		// Calls the View's InitPage every time, even when it is already visible; m_lastViewObj
		// changes only when a hidden View is activated.
		if(null != m_lastViewObj && m_lastViewObj != m_viewList[index].gameObject)
		{
			m_lastViewObj.SetActive(false);
		}
		if(!m_viewList[index].gameObject.activeSelf)
		{
			m_viewList[index].gameObject.SetActive(true);
			m_lastViewObj = m_viewList[index].gameObject;
		}
		m_viewList[index].GetComponent<View>().InitPage();
	}

	private void DoChangeUI(params object[] args)
	{
		if (UIManager.instance.isLuckyAnimPlaying) return;
		// args[0] is a tab index; the View is refreshed only if that tab is the selected one.
		int index = (int)args[0];
		if(index != m_tagList.IndexOf(m_lastTag))
		{
			return;
		}
		ShowUI(index);
	}

	private void CheckRedPoint(params object[] args)
	{
		// The loop is bounded by both lists, so flags without a matching red point are ignored.
		for(int i=0,count=GameManager.instrance.activityRedPointFlag.Count;i<count;i++)
		{
			if(m_redPointList.Count > i)
			{
				m_redPointList[i].SetActive(1 == GameManager.instrance.activityRedPointFlag[i]);
			}
		}
	}

	private void OpenTweenMask(params object[] args)
	{
		// With an argument the mask follows that bool; without one it shows for 0.3 seconds and
		// CloseTweenMask then hides it.
		if(args.Length > 0)
		{
			m_tweenMask.SetActive((bool)args[0]);
		}
		else
		{
			m_tweenMask.SetActive(true);
			Invoke("CloseTweenMask",0.3f);
		}
	}

	private void CloseTweenMask()
	{
		m_tweenMask.SetActive(false);	
	}

	private IEnumerator StartCountTime()
	{
		// Runs while the object is active, ticking once per second.
		while(gameObject.activeSelf)
		{
			yield return new WaitForSeconds(1);
			// Each counter sends its request only on the tick that brings it from 1 to 0. For
			// example, freshTime 2 sends a request after two ticks and then stays at 0.
			if(UIManager.instance.saveData.freshTime > 0)
			{
				UIManager.instance.saveData.freshTime--;
				if(UIManager.instance.saveData.freshTime == 0)
				{
					TcpSend.RequestMysteriousStore(0);
				}
			}

			if(UIManager.instance.sevenListInfo.buyGiftCountDown > 0)
			{
				UIManager.instance.sevenListInfo.buyGiftCountDown--;
				if(UIManager.instance.sevenListInfo.buyGiftCountDown == 0)
				{
					TcpSend.RequestSevenActivityInfo();
				}
			}

			UIManager.instance.onlineInfo.onlineTime++;
		}
	}

	private void UpdateData(params object[] args)
	{
		if(null != m_lastTag)
		{
			int index = m_tagList.IndexOf(m_lastTag);
			m_viewList[index].InitPage();
			StopCoroutine("StartCountTime");
			StartCoroutine("StartCountTime");
			m_redPointList[index].SetActive(1 == GameManager.instrance.activityRedPointFlag[index]);
		}
	}

	private void CloseActiveUi(params object[] args)
	{
		// args[0] is the tab to close, as an int, and args[1] is the text id of the message shown
		// afterward.
		ActiveTag tag = (ActiveTag)(int)args[0];
		int tipFontId = (int)args[1];
		if(null != m_lastTag)
		{
			m_lastTag.GetComponent<UIButton>().isEnabled = true;
			m_lastTag.GetComponent<UISprite>().MakePixelPerfect();
			m_lastTag.GetComponent<UISprite>().alpha = 0.6f;
		}
		m_allTagList[(int)tag].gameObject.SetActive(false);
		// Clearing the selection makes InitPage pick a new tab instead of reopening the closed
		// one.
		m_lastTag = null;
		InitPage();
		m_tagScrollView.ResetPosition();
		UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(tipFontId));
	}
}
