/*
 * Hosts a tab bar of activity pages. Each child of the tag grid pairs by index with a page under
 * the view panel, a Bg button and a red point. InitPage hides tabs whose activity is flagged over,
 * stacks visible tabs with red points on top, and selects a tab, which shows and initialises its
 * page. While enabled, the view listens for change, red point, mask, data update and close events.
 * A coroutine ticks shared countdowns on UIManager.instance once per second.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NewCarnivalView : View 
{
	private UIScrollView m_tagScrollView;
	
	/// <summary>
	/// All four lists are filled from child order and share indices, so the tag grid and the view
	/// panel need matching children in matching order.
	/// </summary>
	private List<View> m_viewList = new List<View>();
	private List<GameObject> m_tagList = new List<GameObject>();
	private List<GameObject> m_redPointList = new List<GameObject>();
	/// <summary>
	/// Holds the selected Bg object. While it is null, InitPage chooses a tag itself.
	/// </summary>
	private GameObject m_lastTag = null;
	private GameObject m_lastViewObj = null;
	private GameObject m_tweenMask = null;
	
	private List<GameObject> m_allTagList = new List<GameObject>();
	
	private int showIndex = 0;
	
	/// <summary>
	/// OnDisable sets this back to true, so each opening resets the tag scroll once.
	/// </summary>
	private bool m_isInit = true;		// 是否第一次初始化界面
	
	void Awake()
	{
		m_tagScrollView = transform.FindChild("LeftPanel/TagPanel").GetComponent<UIScrollView>();

		m_tweenMask = transform.FindChild("MaskPanel").gameObject;
		
		Transform tagGrid = m_tagScrollView.transform.FindChild("Tag");
		foreach (Transform tag in tagGrid)
		{
			m_allTagList.Add(tag.gameObject);
			
			m_tagList.Add(tag.FindChild("Bg").gameObject);
			m_redPointList.Add(tag.FindChild("RedPoint").gameObject);
			UIEventListener.Get(tag.FindChild("Bg").gameObject).onClick = DoClickTag;
		}
		
		Transform viewGrid = transform.FindChild("RightPanel/ViewPanel");
		foreach (Transform view in viewGrid)
		{
			m_viewList.Add(view.GetComponent<View>());
		}
	}
	
	void OnEnable()
	{
	    // Marks NewCarnival as the current request type and asks the server for the open mask on
	    // every enable.
	    GameManager.instrance.activityReqType = ActivityRequestType.NewCarnival;
	    TcpSend.ReqActiveGetOpenMask();
			
		NotifyManager.AddEventHandle(FunctionAction.Action_ChangeUI.ToString(),DoChangeUI);
		NotifyManager.AddEventHandle(FunctionAction.Action_CheckActiveTips.ToString(),CheckRedPoint);
		NotifyManager.AddEventHandle(FunctionAction.Action_OpenTweenMask.ToString(),OpenTweenMask);
		NotifyManager.AddEventHandle(FunctionAction.Action_UpdateActiveData.ToString(),UpdateData);
		NotifyManager.AddEventHandle(FunctionAction.Action_CloseActiveUi.ToString(),CloseActiveUi);
	}

	void OnDisable()
	{
		// Deselects the current tag and hides its page, so the next opening starts with no
		// selection.
		m_tweenMask.SetActive(false);
			
		if(m_lastTag != null)
		{
			m_lastTag.GetComponent<UIButton>().isEnabled = true;
			m_lastTag.GetComponent<UISprite>().MakePixelPerfect();
			
			m_viewList[m_tagList.IndexOf(m_lastTag)].gameObject.SetActive(false);
			m_lastTag = null;
		}
        GameManager.instrance.activityReqType = ActivityRequestType.None;
        NotifyManager.RemoveEventHandle(FunctionAction.Action_ChangeUI.ToString(),DoChangeUI);
		NotifyManager.RemoveEventHandle(FunctionAction.Action_CheckActiveTips.ToString(),CheckRedPoint);
		NotifyManager.RemoveEventHandle(FunctionAction.Action_OpenTweenMask.ToString(),OpenTweenMask);
		NotifyManager.RemoveEventHandle(FunctionAction.Action_UpdateActiveData.ToString(),UpdateData);
		NotifyManager.RemoveEventHandle(FunctionAction.Action_CloseActiveUi.ToString(),CloseActiveUi);

		m_isInit = true;
	}

	public override void InitPage()
	{
		// Tag indices 0 to 5 are mapped one by one to activities, and a tag is hidden when its
		// over flag is 1. While the over flag list is empty, this check is skipped and visibility
		// stays as it was.
		showIndex = m_tagList.Count;
		
		if(GameManager.instrance.activeOverFlagList.Count != 0)
		{
			if(GameManager.instrance.activeOverFlagList[ActiveName.SevenDay] == 1)
			{
				showIndex--;
				m_allTagList[0].gameObject.SetActive(false);
			}
			else
			{
				m_allTagList[0].gameObject.SetActive(true);
			}
			
			if(GameManager.instrance.activeOverFlagList[ActiveName.Treansure] == 1)
			{
				showIndex--;
				m_allTagList[4].gameObject.SetActive(false);
			}
			
			else
			{
				m_allTagList[4].gameObject.SetActive(true);
			}
			
			if(GameManager.instrance.activeOverFlagList[ActiveName.Charge] == 1)
			{
				showIndex--;
				m_allTagList[5].gameObject.SetActive(false);
			}
			
			else
			{
				m_allTagList[5].gameObject.SetActive(true);
			}
			
			if(GameManager.instrance.activeOverFlagList[ActiveName.SevenDaysChallege] == 1)
			{
				showIndex--;
				m_allTagList[3].gameObject.SetActive(false);
			}
			
			else
			{
				m_allTagList[3].gameObject.SetActive(true);
			}
			
			if(GameManager.instrance.activeOverFlagList[ActiveName.LevelUp] == 1)
			{
				showIndex--;
				m_allTagList[2].gameObject.SetActive(false);
			}
			
			else
			{
				m_allTagList[2].gameObject.SetActive(true);
			}
			
			if(GameManager.instrance.activeOverFlagList[ActiveName.SevenCharge] == 1)
			{
				showIndex--;
				m_allTagList[1].gameObject.SetActive(false);
			}
			
			else
			{
				m_allTagList[1].gameObject.SetActive(true);
			}
		}

		// Visible tags with red point flag 1 are stacked first, then the other visible tags, 118
		// units apart. Example: with tags 0, 1 and 2 visible and a red point on 2, tag 2 sits at
		// 0, tag 0 at -118 and tag 1 at -236.
		List<int> showRedPoint = new List<int>();
		for(int i = 0; i< m_allTagList.Count;i++)
		{
			if(m_allTagList[i].gameObject.activeSelf)
			{
				if (GameManager.instrance.newCarnivalRedPointFlag[i] == 1)
				{
					showRedPoint.Add(i);
				}
			}
		}

		int posIndex = 0;
		for(int i = 0;i < showRedPoint.Count;i++)
		{
			m_allTagList[showRedPoint[i]].transform.localPosition = new Vector3(0,-posIndex*118,0);
			posIndex++;
		}
		
		// The first visible tag without a red point, used only when nothing is selected and no tag
		// has a red point.
		GameObject defaultTag = null;
		
		for(int i = 0; i< m_allTagList.Count;i++)
		{

			if ( showRedPoint.Contains(i) )
			{
				continue;
			}

			if(m_allTagList[i].gameObject.activeSelf)
			{
				if(null == defaultTag){
					defaultTag = m_tagList[i];
				}
				
				m_allTagList[i].transform.localPosition = new Vector3(0,-posIndex*118,0);
				posIndex++;
			}
		}
		
		// The current tag is kept. Failing that, the first red-pointed tag is chosen, else
		// defaultTag.
		if(null != m_lastTag)
		{
			m_viewList[m_tagList.IndexOf(m_lastTag)].InitPage();
			DoClickTag(m_lastTag);
		}
		else
		{
			if(showRedPoint.Count > 0)
			{
				DoClickTag(m_tagList[showRedPoint[0]]);
			}
			else
			{
				DoClickTag(defaultTag);
			}
		}

		showRedPoint = null;
		
		CheckRedPoint(new object[]{});
		
		//开启时间更新
		StopCoroutine("StartCountTime");
		// Restarting by name keeps a single timer across repeated InitPage calls.
		StartCoroutine("StartCountTime");

		if ( m_isInit == true )
		{
			m_isInit = false;
			m_tagScrollView.ResetPosition();
		}
	}
	
	void DoClickTag(GameObject obj)
	{
		// Clicks are ignored while the lucky animation plays.
		if (UIManager.instance.isLuckyAnimPlaying)
		{
			return;
		}
		if(null != m_lastTag)
		{
			if(m_lastTag != obj)
			{
				m_lastTag.GetComponent<UIButton>().isEnabled = true;
				m_lastTag.GetComponent<UISprite>().MakePixelPerfect();
				m_lastTag.GetComponent<UISprite>().alpha = 0.6f;
			}
		}
        // Stores the tag's position in m_allTagList as a NewCarnivalTag. The old tag is re-enabled
        // at alpha 0.6, and the new one is disabled at full alpha to mark it as selected.
        UIManager.instance.m_newCarnivalTag = (NewCarnivalTag)m_allTagList.IndexOf(obj.transform.parent.gameObject);
		m_lastTag = obj;
		m_lastTag.GetComponent<UIButton>().isEnabled = false;
		m_lastTag.GetComponent<UISprite>().MakePixelPerfect();
		m_lastTag.GetComponent<UISprite>().alpha = 1.0f;
		
		int index = m_tagList.IndexOf(m_lastTag);
		
		ShowUI(index);
	}
	
	void ShowUI(int index)
	{
		// Hides the previous page only if it is a different one, then shows the new page and calls
		// its InitPage on every selection.
		if(null != m_lastViewObj)
		{	
			if(m_lastViewObj != m_viewList[index].gameObject)
			{
				m_lastViewObj.SetActive(false);
			}
		}	
		
		if(!m_viewList[index].gameObject.activeSelf)
		{
			m_viewList[index].gameObject.SetActive(true);
			m_lastViewObj = m_viewList[index].gameObject;
		}
		m_viewList[index].GetComponent<View>().InitPage();
	}
	
	void DoChangeUI(params object[] args)
	{
		if (UIManager.instance.isLuckyAnimPlaying)
		{
			return;
		}
		int index = (int)args[0];
		// Only a change for the currently selected tag index is applied.
		if(index != m_tagList.IndexOf(m_lastTag))
		{
			return;
		}
		ShowUI(index);
	}
	
	void CheckRedPoint(params object[] args)
	{
		// Loops over the flag list, so m_redPointList must hold at least as many entries.
		for(int i = 0,max=GameManager.instrance.newCarnivalRedPointFlag.Count;i<max;++i)
		{
			m_redPointList[i].SetActive(1 == GameManager.instrance.newCarnivalRedPointFlag[i]);
		}
	}
	
	void OpenTweenMask(params object[] args)
	{
		// Shows the mask for 0.3 seconds.
		m_tweenMask.SetActive(true);
		Invoke("CloseTweenMask",0.3f);
	}
	
	void CloseTweenMask()
	{
		m_tweenMask.SetActive(false);
	}
	
	IEnumerator StartCountTime()
	{
		// Ticks once a second. Unity stops the coroutine when the object is deactivated, so
		// InitPage restarts it. The store refresh time and the seven-day countdown each send a
		// request on reaching zero, while online time counts up.
		while (gameObject.activeSelf)
		{
			yield return new WaitForSeconds(1f);
			//神秘商店时间更新
			if(UIManager.instance.saveData.freshTime > 0)
			{
				UIManager.instance.saveData.freshTime--;
				if(UIManager.instance.saveData.freshTime == 0)
				{
					TcpSend.RequestMysteriousStore(0);
				}
			}
			
			//七天活动时间更新
			if(UIManager.instance.sevenListInfo.buyGiftCountDown > 0)
			{

				UIManager.instance.sevenListInfo.buyGiftCountDown--;

				if( UIManager.instance.sevenListInfo.buyGiftCountDown == 0 )
				{
					// 每日七天数据请求数据
					TcpSend.RequestSevenActivityInfo();
				}
				
			}
			//在线活动时间
			UIManager.instance.onlineInfo.onlineTime++;
		}
	}
	
	void UpdateData(params object[] args)
	{
		if(null != m_lastTag)
		{
			// Refreshes the selected page, restarts the timer and updates that tag's red point,
			// then rebuilds the tag layout.
			int index = m_tagList.IndexOf(m_lastTag);
			m_viewList[index].InitPage();
			StopCoroutine("StartCountTime");
		    StartCoroutine("StartCountTime");
			m_redPointList[index].SetActive(1 == GameManager.instrance.newCarnivalRedPointFlag[index]);
			InitPage();
		}
	}
	
	void CloseActiveUi(params object[] args)
	{
		// args[0] is the tag index to hide and args[1] the id of the text shown afterwards. The
		// selection is cleared so InitPage picks a new tag.
		NewCarnivalTag tag = (NewCarnivalTag)(int)args[0];
		int messageID = (int)args[1];
		
		showIndex--;
		if(null != m_lastTag)
		{
			m_lastTag.GetComponent<UIButton>().isEnabled = true;
			m_lastTag.GetComponent<UISprite>().MakePixelPerfect();
			m_lastTag.GetComponent<UISprite>().alpha = 0.6f;
		}
		
		m_allTagList[(int)tag].gameObject.SetActive(false);
			
		m_lastTag = null;
		InitPage();
		
		m_tagScrollView.ResetPosition();
		UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(messageID));
	}
}
