/*
 * Hosts a tabbed welfare panel. Each child of the Tag node is a tab: its Bg child takes clicks and
 * its RedPoint child marks pending rewards. Tabs are paired, by child order, with a View under
 * ViewPanel. InitPage hides the tabs of finished activities, stacks red-point tabs first and then
 * the rest, and selects a tab, whose view ShowUI enables and initialises. Handlers registered on
 * enable and removed on disable let other code refresh the selected view, the red points or a
 * short input mask, or close a finished activity. A one-second coroutine ticks shared countdowns
 * and sends requests when they reach zero.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class WelfareView : View
{
    #region GAMEOBJECT
    private UIScrollView m_tagScrollView;
    /// <summary>
    /// Bg object of the selected tab; its index in m_tagList picks the view.
    /// </summary>
    private GameObject m_lastTag;
    /// <summary>
    /// View object now shown; ShowUI hides it when another view opens.
    /// </summary>
    private GameObject m_lastViewObj;
    private GameObject m_tweenMask;
    #endregion
    #region VEIW
    /// <summary>
    /// Awake fills these lists in child order, so index i in each refers to the same tab and view.
    /// </summary>
    private List<View> m_viewList = new List<View>();
    private List<GameObject> m_tagList = new List<GameObject>();
    private List<GameObject> m_redPointList = new List<GameObject>();  
    #endregion

    private List<GameObject> m_allTagList = new List<GameObject>();
    /// <summary>
    /// True until the first InitPage after enabling; that call resets the scroll position.
    /// </summary>
    private bool m_isInit = true;
    /// <summary>
    /// Count of visible tabs, lowered once for each hidden activity.
    /// </summary>
    private int showIndex = 0;

    private void Awake()
    {
        m_tagScrollView = transform.FindChild("LeftPanel/TagPanel").GetComponent<UIScrollView>();   
        m_tweenMask = transform.FindChild("MaskPanel").gameObject;
        Transform tagNode = m_tagScrollView.transform.FindChild("Tag");
        foreach (Transform tag in tagNode)
        {
            m_allTagList.Add(tag.gameObject);
            m_tagList.Add(tag.FindChild("Bg").gameObject);
            m_redPointList.Add(tag.FindChild("RedPoint").gameObject);
            // Clicks go to the Bg child, not the tab root; DoClickTag maps back to the tab through
            // the parent.
            UIEventListener.Get(tag.FindChild("Bg").gameObject).onClick = DoClickTag;
        }
        Transform viewNode = transform.FindChild("RightPanel/ViewPanel");
        foreach (Transform view in viewNode)
        {
            m_viewList.Add(view.GetComponent<View>());
        }
    }

    private void OnEnable()
    {
        NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ChangeUI), DoChangeUI);
        NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CheckActiveTips), CheckRedPoint);
        NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_OpenTweenMask), OpenTweenMask);
        NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_UpdateActiveData), UpdateData);
        NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CloseActiveUi), CloseActiveUi);
    }

    private void OnDisable()
    {
        // Restores the selected tab's look and hides its view, so the next open selects afresh.
        m_tweenMask.SetActive(false);
        if (m_lastTag != null)
        {
            m_lastTag.GetComponent<UIButton>().isEnabled = true;
            m_lastTag.GetComponent<UISprite>().MakePixelPerfect();
            m_viewList[m_tagList.IndexOf(m_lastTag)].gameObject.SetActive(false);
            m_lastTag = null;
        }
        GameManager.instrance.activityReqType = ActivityRequestType.None;

        NotifyManager.RemoveEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ChangeUI), DoChangeUI);
        NotifyManager.RemoveEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CheckActiveTips), CheckRedPoint);
        NotifyManager.RemoveEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_OpenTweenMask), OpenTweenMask);
        NotifyManager.RemoveEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_UpdateActiveData), UpdateData);
        NotifyManager.RemoveEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CloseActiveUi), CloseActiveUi);
        m_isInit = true;
    }

    public override void InitPage()
    {
        // Starts from the full tab count and subtracts one per finished activity. The flag list is
        // read only when it is not empty, and each named activity hides a fixed tab index.
        showIndex = m_tagList.Count;
        if (GameManager.instrance.activeOverFlagList.Count > 0)
        {
            if (GameManager.instrance.activeOverFlagList[ActiveName.Fund] == 1)
            {
                showIndex --;
                m_allTagList[1].gameObject.SetActive(false);
            }
            else
                m_allTagList[1].gameObject.SetActive(true);

            if (GameManager.instrance.activeOverFlagList[ActiveName.Recruit] == 1)
            {
                showIndex--;
                m_allTagList[6].gameObject.SetActive(false);
            } 
            else
                m_allTagList[6].gameObject.SetActive(true);

            if (GameManager.instrance.activeOverFlagList[ActiveName.Online] == 1)
            {
                showIndex--;
                m_allTagList[7].gameObject.SetActive(false);
            }
            else 
                m_allTagList[7].gameObject.SetActive(true);

            if(GameManager.instrance.activeOverFlagList[ActiveName.DailyDouble]==1)
            {
                showIndex--;
                m_allTagList[4].gameObject.SetActive(false);
            }
            else
                m_allTagList[4].gameObject.SetActive(true);

            if(GameManager.instrance.activeOverFlagList[ActiveName.SuperCornucopia] == 1)
            {
                showIndex--;
                m_allTagList[9].gameObject.SetActive(false);
            }
            else
                m_allTagList[9].gameObject.SetActive(true);

            if(GameManager.instrance.activeOverFlagList[ActiveName.VipDailyWelfare] == 1)
            {
                showIndex--;
                m_allTagList[8].gameObject.SetActive(false);
            }
            else
                m_allTagList[8].gameObject.SetActive(true);

            if(GameManager.instrance.activeOverFlagList[ActiveName.DailyLottery] == 1)
            {
                showIndex--;
                m_allTagList[10].gameObject.SetActive(false);
            }
            else
                m_allTagList[10].gameObject.SetActive(true);

        }
        // Visible tabs with a red-point flag of 1 are placed first, each 118 units below the last.
        // Example: red points on tabs 3 and 5 put them at 0 and -118, and the next visible tab at
        // -236.
        List<int> hasRedPoint = new List<int>();
        for (int i = 0; i < m_allTagList.Count; i++)
        {
            if(m_allTagList[i].gameObject.activeSelf && GameManager.instrance.welfareRedPointFlag[i] == 1)
            {
                hasRedPoint.Add(i);
            }
        }
        int indexNum = 0;
        for (int i = 0; i < hasRedPoint.Count; i++)
        {
            m_allTagList[hasRedPoint[i]].transform.localPosition = new Vector3(0, -118 * indexNum, 0);
            indexNum ++;
        }
        // firstOpen is the first visible tab without a red point.
        GameObject firstOpen = null;
        for (int i = 0; i < m_allTagList.Count; i++)
        {
            if(!hasRedPoint.Contains(i) && m_allTagList[i].gameObject.activeSelf)
            {
                if (null == firstOpen)
                {
                    firstOpen = m_tagList[i];
                }
                m_allTagList[i].transform.localPosition = new Vector3(0, -118 * indexNum, 0);
                indexNum++;
            }
        }
		// Order of choice: first the tab selected before, whose view is initialised here and again
		// through ShowUI; else the first red-point tab; else firstOpen.
		if (null != m_lastTag) {
			m_viewList [m_tagList.IndexOf (m_lastTag)].InitPage ();
			DoClickTag (m_lastTag);
		} else if (hasRedPoint.Count > 0) {
			DoClickTag (m_tagList [hasRedPoint [0]]);
		} else {
			DoClickTag (firstOpen);
		}
		hasRedPoint = null;
        CheckRedPoint();
        // The coroutine is started by name so that StopCoroutine by name can stop the previous
        // run; stopping first keeps a single timer.
        StopCoroutine("StartCountTime");
        StartCoroutine("StartCountTime");
        if (m_isInit)
        {
            m_isInit = false;
            m_tagScrollView.ResetPosition();
        }
    }

    private void DoClickTag(GameObject obj)
    {
        // Tab changes are ignored while the lucky animation plays.
        if (UIManager.instance.isLuckyAnimPlaying)
        {
            return;
        }
        // The previous tab is enabled again and dimmed to 0.6 alpha.
        if (null != m_lastTag && (m_lastTag != obj))
        {
            m_lastTag.GetComponent<UIButton>().isEnabled = true;
            m_lastTag.GetComponent<UISprite>().MakePixelPerfect();
			m_lastTag.GetComponent<UISprite> ().alpha = 0.6f;
        }
        // Stores the tab root's position in m_allTagList as the current WelfareTag.
        UIManager.instance.m_welfareTag = (WelfareTag)m_allTagList.IndexOf(obj.transform.parent.gameObject);
        m_lastTag = obj;
        // Disabling the selected button keeps it from being clicked again; it is drawn fully
        // opaque.
        m_lastTag.GetComponent<UIButton>().isEnabled = false;
        m_lastTag.GetComponent<UISprite>().MakePixelPerfect();
		m_lastTag.GetComponent<UISprite> ().alpha = 1f;

        int index = m_tagList.IndexOf(m_lastTag);
        ShowUI(index);
    }

    private void ShowUI(int index)
    {
        // m_lastViewObj changes only when the view was inactive, while the view is re-initialised
        // on every call.
        if (null != m_lastViewObj && (m_lastViewObj != m_viewList[index].gameObject))
        {
            m_lastViewObj.SetActive(false);
        }
        if (!m_viewList[index].gameObject.activeSelf)
        {
            m_viewList[index].gameObject.SetActive(true);
            m_lastViewObj = m_viewList[index].gameObject;
        }
        m_viewList[index].GetComponent<View>().InitPage();
    }

    private void DoChangeUI(params object[] args)
    {
        if (UIManager.instance.isLuckyAnimPlaying)
        {
            return;
        }
        // args[0] is a tab index; only the selected tab refreshes.
        int index = (int)args[0];
        // 只有当前选中的才刷新
        if (index != m_tagList.IndexOf(m_lastTag))
        {
            return;
        }
        ShowUI(index);
    }
    
    private void CheckRedPoint(params object[] args)
    {
        // Walks the whole flag list, so m_redPointList needs at least as many entries.
        List<int> redPointFlag = GameManager.instrance.welfareRedPointFlag;
        int indexNum = redPointFlag.Count;
        for (int i = 0; i < indexNum; i++)
        {
            m_redPointList[i].SetActive( 1== redPointFlag[i]);
        }       
    }

    private void OpenTweenMask(params object[] args)
    {
        m_tweenMask.SetActive(true);
        // Blocks input for 0.3 seconds.
        Invoke("CloseTweenMask", 0.3f);
    }

    private void CloseTweenMask()
    {
        m_tweenMask.SetActive(false);
    }
    /// <summary>
    /// 开启个倒计时 用来刷新秘购列表，七日活动礼包
    /// </summary>
    IEnumerator StartCountTime()
    {
        // Each second it counts the store refresh time down and requests the store at 0. It counts
        // the seven-day gift time down and requests its info at 0. It also adds a second of online
        // time. Only values above zero are lowered, so each request goes out once per count.
        while (gameObject.activeSelf)
        {
            yield return new WaitForSeconds(1);
            if (UIManager.instance.saveData.freshTime > 0)
            {
                UIManager.instance.saveData.freshTime--;
                if (UIManager.instance.saveData.freshTime == 0)
                {
                    TcpSend.RequestMysteriousStore(0);
                }
            }
            if (UIManager.instance.sevenListInfo.buyGiftCountDown > 0)
            {
                UIManager.instance.sevenListInfo.buyGiftCountDown--;    
                if(UIManager.instance.sevenListInfo.buyGiftCountDown == 0)
                {
                    TcpSend.RequestSevenActivityInfo();
                }
            }
            UIManager.instance.onlineInfo.onlineTime ++;
        }
    }

    private void UpdateData(params object[] args)
    {
        if (null != m_lastTag)
        {
            // Re-initialises the selected view, restarts the timer and refreshes that tab's red
            // point.
            int index = m_tagList.IndexOf(m_lastTag);
            m_viewList[index].InitPage();
            StopCoroutine("StartCountTime");
            StartCoroutine("StartCountTime");
            m_redPointList[index].SetActive(1 == GameManager.instrance.welfareRedPointFlag[index]);
        }
    }

    private void CloseActiveUi(params object[] args)
    {
        // args[0] is the tab index to hide and args[1] the text id shown afterwards.
        WelfareTag tag = (WelfareTag)((int)args[0]);
        int intNumber = (int)args[1];
        --showIndex;
        if (null != m_lastTag)
        {
            m_lastTag.GetComponent<UIButton>().isEnabled = true;
            m_lastTag.GetComponent<UISprite>().MakePixelPerfect();
            m_lastTag.GetComponent<UISprite>().alpha = 0.6f;
        }
        m_allTagList[(int)(tag)].gameObject.SetActive(false);
        // Clearing the selection makes InitPage pick a new tab instead of reopening the closed
        // one.
        m_lastTag = null;
        InitPage();
        m_tagScrollView.ResetPosition();
        UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(intNumber));               
    }
}
