/*
 * Runs a tabbed casino panel. Awake gathers the tag roots, their clickable Bg children, their
 * red-point markers and the right-side views in hierarchy order, so tag i, red point i and view i
 * share an index. InitPage hides tags for finished activities and stacks the visible ones with
 * red-point tags first. It then selects a tag through DoClickTag, which activates and initialises
 * the matching view through ShowUI. While the panel is enabled it handles NotifyManager events
 * keyed by FunctionAction names, and OnDisable removes them and clears the selection. A coroutine
 * ticks shared countdowns on UIManager once per second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using selvavel.proto.message;
using System;

public class CasinoPanelView : View
{
    #region Variable Group

    /// <summary>
    /// Scroll view that holds the tags; scrolling is switched on only when more than six tags are
    /// visible, and this is decided on the first InitPage after each enable.
    /// </summary>
    private UIScrollView m_tagScrollView;
    /// <summary>
    /// View component of each child of RightPanel/ViewPanel, in hierarchy order; it is indexed by
    /// the same position as m_tagList.
    /// </summary>
    private List<View> m_viewList = new List<View>();
    /// <summary>
    /// The Bg child of each tag, which is the clickable object; DoClickTag receives these objects,
    /// and m_lastTag is one of them or null.
    /// </summary>
    private List<GameObject> m_tagList = new List<GameObject>();
    /// <summary>
    /// Red-point marker of each tag, switched on where casinoRedPointFlag holds 1 at the same
    /// index.
    /// </summary>
    private List<GameObject> m_redPointList = new List<GameObject>();

    /// <summary>
    /// Bg of the selected tag, or null. It is kept across InitPage calls so that a refresh
    /// reselects it, and cleared by OnDisable and CloseActiveUi.
    /// </summary>
    private GameObject m_lastTag;
    /// <summary>
    /// Last view activated by ShowUI; it is hidden when a different view is shown.
    /// </summary>
    private GameObject m_lastViewObj;
    /// <summary>
    /// Overlay that OpenTweenMask shows for 0.3 seconds.
    /// </summary>
    private GameObject m_tweenMask;
    /// <summary>
    /// Tag root objects. Their active state decides which activities are listed, and their
    /// localPosition sets the list order.
    /// </summary>
    private List<GameObject> m_allTagList = new List<GameObject>();
    /// <summary>
    /// True until the first InitPage after enabling, so the scroll view is reset and its scrolling
    /// chosen only on that first call.
    /// </summary>
    private bool m_isInit = true;
    /// <summary>
    /// Number of visible tags: it starts at m_tagList.Count and drops by one for each finished
    /// activity.
    /// </summary>
    private int showIndex = 0;
    private GameObject m_OpenLotteryUI;
    /// <summary>
    /// Shows GameManager.uInfo.ticket; InitPage and the Action_RefreshCasionScror event refresh it.
    /// </summary>
    private UILabel m_LotteryLabl;
    private GameObject m_LotteryUI;
    
    #endregion
    /// <summary>
    /// Child paths are fixed, so renaming any of these nodes breaks the lookups at startup.
    /// </summary>
    private void Awake () 
	{
        m_tagScrollView = transform.FindChild("LeftPanel/TagPanel").GetComponent<UIScrollView>();
        m_tweenMask = transform.FindChild("MaskPanel").gameObject;
        Transform tagArr = m_tagScrollView.transform.FindChild("Tag");
        m_OpenLotteryUI = transform.FindChild("LeftPanel/ScoreEvent/OpenLotteryBtn").gameObject;
        m_LotteryLabl = transform.FindChild("LeftPanel/ScoreEvent/Lottery").GetComponent<UILabel>();
        m_LotteryUI = transform.FindChild("LeftPanel/LotteryPanel").gameObject;
        // Each child of Tag needs Bg and RedPoint children. A click on Bg passes the Bg object
        // itself to DoClickTag.
        foreach (Transform _tagObj in tagArr)
        {
            m_allTagList.Add(_tagObj.gameObject);
            m_tagList.Add(_tagObj.FindChild("Bg").gameObject);
            m_redPointList.Add(_tagObj.FindChild("RedPoint").gameObject);
            UIEventListener.Get(_tagObj.FindChild("Bg").gameObject).onClick = DoClickTag;
        }
        
        Transform viewArr = transform.FindChild("RightPanel/ViewPanel");
        // Views must be ordered like the tags. A child without a View component adds null to the
        // list.
        foreach (Transform _view in viewArr)
        {
            m_viewList.Add(_view.GetComponent<View>());
        }

        UIEventListener.Get(transform.FindChild("LeftPanel/IntegralShopBtn").gameObject).onClick = GoShopEvent;
        UIEventListener.Get(m_OpenLotteryUI).onClick = OpenLotteryUI;
	}

    /// <summary>
    /// Each handler added here is removed in OnDisable, so events are handled only while the panel
    /// is enabled.
    /// </summary>
    private void OnEnable()
    {
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ChangeUI), DoChangeUI);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CheckActiveTips), CheckRedPoint);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_OpenTweenMask), OpenTweenMask);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_UpdateActiveData), UpdateData);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CloseActiveUi), CloseActiveUi);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshCasionScror), FreshLotteryEvent);
    }

    /// <summary>
    /// Re-enables the selected tag's button and hides its view, so the next InitPage starts with no
    /// selection and picks a tag again.
    /// </summary>
    private void OnDisable()
    {
        m_tweenMask.SetActive(false);
        if (null != m_lastTag)
        {
            m_lastTag.GetComponent<UIButton>().isEnabled = true;
            m_viewList[m_tagList.IndexOf(m_lastTag)].gameObject.SetActive(false);
            m_lastTag = null;
        }
        GameManager.instrance.activityReqType = ActivityRequestType.None;
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ChangeUI), DoChangeUI);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CheckActiveTips), CheckRedPoint);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_OpenTweenMask), OpenTweenMask);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_UpdateActiveData), UpdateData);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CloseActiveUi), CloseActiveUi);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshCasionScror), FreshLotteryEvent);
        // Makes the next InitPage reset the scroll view and choose again whether it scrolls.
        m_isInit = true;
    }

    public override void InitPage()
    {
        showIndex = m_tagList.Count;
        // The four flags are read only when the list has entries. Tags 0 to 3 stand for Roulette,
        // TreasureBox, OpenBox and Indiana, and a flag of 1 hides the tag. For example, Roulette
        // and Indiana flagged with four tags leaves showIndex at 2.
        if (GameManager.instrance.activeOverFlagList.Count > 0)
        {
            if (1 == GameManager.instrance.activeOverFlagList[ActiveName.Roulette])
            {
                showIndex--;
                m_allTagList[0].gameObject.SetActive(false);
            }
            else
            {
                m_allTagList[0].gameObject.SetActive(true);
            }

            if (1 == GameManager.instrance.activeOverFlagList[ActiveName.TreasureBox])
            {
                showIndex--;
                m_allTagList[1].gameObject.SetActive(false);
            }
            else
            {
                m_allTagList[1].gameObject.SetActive(true);
            }
            if (1 == GameManager.instrance.activeOverFlagList[ActiveName.OpenBox])
            {
                showIndex--;
                m_allTagList[2].gameObject.SetActive(false);
            }
            else
            {
                m_allTagList[2].gameObject.SetActive(true);
            }

            if (1 == GameManager.instrance.activeOverFlagList[ActiveName.Indiana])
            {
                showIndex--;
                m_allTagList[3].gameObject.SetActive(false);
            }
            else
            {
                m_allTagList[3].gameObject.SetActive(true);
            }
        }

        //刷新位置
        List<int> redPointTag = new List<int>();
        // Collects the visible tags whose casinoRedPointFlag is 1, so that list needs at least as
        // many entries as m_allTagList.
        for (int i = 0; i < m_allTagList.Count; i++)
        {
            if (m_allTagList[i].gameObject.activeSelf && (1 == GameManager.instrance.casinoRedPointFlag[i]))
            {
                redPointTag.Add(i);
            }
        }
        int num = 0;
        // Tags are stacked 118 units apart going down: red-point tags first in index order, then
        // the other visible tags. With tags 0, 1 and 3 visible and a red point on 3, tag 3 goes to
        // y 0, tag 0 to -118 and tag 1 to -236. Hidden tags keep their old position.
        for (int i = 0; i < redPointTag.Count; i++)
        {
            m_allTagList[redPointTag[i]].transform.localPosition = new Vector3(0, (118 * -num), 0);
            num++;
        }
        GameObject firstTag = null;
        for (int i = 0; i < m_allTagList.Count; i++)
        {
            if (redPointTag.Contains(i) || !m_allTagList[i].gameObject.activeSelf)
            {
                continue;
            }
            if (null == firstTag)
            {
                firstTag = m_tagList[i];
            }
            m_allTagList[i].transform.localPosition = new Vector3(0, (118 * -num), 0);
            num++;
        }

        // A selection already in place is kept, and its view is initialised here and again by
        // ShowUI. Otherwise the first red-point tag is chosen, else the lowest-indexed visible
        // tag. With no visible tag, firstTag is null and DoClickTag does nothing.
        if (null != m_lastTag)
        {
            m_viewList[m_tagList.IndexOf(m_lastTag)].InitPage();
            DoClickTag(m_lastTag);
        }
        else
        {
            if (redPointTag.Count > 0)
            {
                DoClickTag(m_tagList[redPointTag[0]]);
            }
            else
            {
                for (int i = 0; i < m_allTagList.Count; i++)
                {
                    if (m_allTagList[i].gameObject.activeSelf)
                    {
                        firstTag = m_tagList[i];
                        break;
                    }
                }
                Debug.Log("..............");
                DoClickTag(firstTag);
            }
        }
        redPointTag = null;
        CheckRedPoint();
        // Stopping the coroutine by name before starting it keeps a single counter running;
        // repeated InitPage calls would otherwise decrement the shared timers several times a
        // second.
        StopCoroutine("StartCountTime");
        StartCoroutine("StartCountTime");

        if (m_isInit)
        {
            m_isInit = false;
            m_tagScrollView.ResetPosition();
            // For example, showIndex 7 enables dragging and showIndex 6 disables it.
            if (showIndex <= 6)
            {
                m_tagScrollView.enabled = false;
            }
            else
            {
                m_tagScrollView.enabled = true;
            }
        }

        m_LotteryLabl.text = GameManager.uInfo.ticket.ToString();
    }

    /// <summary>
    /// Does nothing for null or while the lucky animation plays. The previous tag gets its button
    /// back and alpha 0.6, and the new tag is disabled at full alpha, which is how the selection is
    /// shown.
    /// </summary>
    void DoClickTag(GameObject obj)
    {
        if (null == obj)
        {
            return;
        }
        if (UIManager.instance.isLuckyAnimPlaying)
        {
            return;
        }
        if (null != m_lastTag && m_lastTag != obj)
        {
            m_lastTag.GetComponent<UIButton>().isEnabled = true;
            m_lastTag.GetComponent<UISprite>().alpha = 0.6f;
        }
        // The tag root's position in m_allTagList is cast to CasinoTag, so that enum must follow
        // the tag order.
        UIManager.instance.m_casinoTag = (CasinoTag)m_allTagList.IndexOf(obj.transform.parent.gameObject);
        m_lastTag = obj;
        m_lastTag.GetComponent<UIButton>().isEnabled = false;
        m_lastTag.GetComponent<UISprite>().alpha =1;
        int index = m_tagList.IndexOf(m_lastTag);
        ShowUI(index);
    }

    /// <summary>
    /// Hides the previous view if it differs, activates the target and always calls its InitPage,
    /// so reselecting a tag refreshes its view. m_lastViewObj is updated only when the target was
    /// inactive.
    /// </summary>
    void ShowUI(int index)
    {
        if (null != m_lastViewObj && m_lastViewObj != m_viewList[index].gameObject)
        {
            m_lastViewObj.SetActive(false);
        }

        if (!m_viewList[index].gameObject.activeSelf)
        {
            m_viewList[index].gameObject.SetActive(true);
            m_lastViewObj = m_viewList[index].gameObject;
        }
        m_viewList[index].GetComponent <View >().InitPage();
    }

    void DoChangeUI(params object[] args)
    {
        if (UIManager.instance.isLuckyAnimPlaying)
        {
            return;
        }
        // args[0] must be a boxed int. The view is refreshed only when that index equals the
        // selected tag's index.
        int tagIndex = (int)args[0];
        if (tagIndex != m_tagList.IndexOf(m_lastTag))
        {
            return;
        }
        ShowUI(tagIndex);
    }
    /// <summary>
    /// Loops over casinoRedPointFlag.Count, so m_redPointList needs at least that many entries; the
    /// arguments are ignored.
    /// </summary>
    void CheckRedPoint(params object[] args)
    {
        int count = GameManager.instrance.casinoRedPointFlag.Count;
        for (int i = 0; i < count; i++)
        {
            m_redPointList[i].SetActive(1 == GameManager.instrance.casinoRedPointFlag[i]);
        }
    }

    void OpenTweenMask(params object[] args)
    {
        m_tweenMask.SetActive(true);
        // The close is scheduled by method name. Each call schedules its own close, so overlapping
        // calls hide the mask 0.3 seconds after the first of them.
        Invoke("CloseTweenMask", 0.3f);
    }

    void CloseTweenMask()
    {
        m_tweenMask.SetActive(false);
    }

    /// <summary>
    /// After each one-second wait it decrements freshTime and buyGiftCountDown while they are
    /// positive, and sends a request only on the tick that reaches exactly zero. For example,
    /// freshTime 2 triggers RequestMysteriousStore(0) once, on the second tick. onlineTime grows on
    /// every tick.
    /// </summary>
    IEnumerator StartCountTime()
    {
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
                if (UIManager.instance.sevenListInfo.buyGiftCountDown == 0)
                {
                    TcpSend.RequestSevenActivityInfo();
                }
            }
            UIManager.instance.onlineInfo.onlineTime++;
        }
    }

    /// <summary>
    /// Does nothing when no tag is selected. Otherwise it reinitialises the selected view, restarts
    /// the counter and updates only that tag's red point.
    /// </summary>
    void UpdateData(params object[] args)
    {
        if (null != m_lastTag)
        {
            int index = m_tagList.IndexOf(m_lastTag);
            m_viewList[index].InitPage();
            StopCoroutine("StartCountTime");
            StartCoroutine("StartCountTime");


            m_redPointList[index].SetActive(1 == GameManager.instrance.casinoRedPointFlag[index]);
        }
        
    }

    /// <summary>
    /// args[0] is the tag index as an int and args[1] is a text id. The tag and view at that index
    /// are hidden, the selection is cleared, and InitPage restacks the list and picks a new tag.
    /// m_isInit is already false by then, so the scroll view is reset explicitly afterwards.
    /// </summary>
    void CloseActiveUi(params object[] args)
    {
        CasinoTag tag = (CasinoTag)(int)args[0];
        int descriptionID = (int)args[1];
        showIndex--;

        if (null != m_lastTag)
        {
            m_lastTag.GetComponent<UIButton>().isEnabled = true;
            m_lastTag.GetComponent<UISprite>().alpha = 0.6f;
        }
        m_allTagList[(int)tag].gameObject.SetActive(false);
        m_viewList[(int)tag].gameObject.SetActive(false);
        m_lastTag = null;
        InitPage();
        m_tagScrollView.ResetPosition();
        UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(descriptionID));
    }
    private void OpenLotteryUI(GameObject obj) 
    {
        // Ignored while the lucky animation plays. Otherwise it takes UI_BuyLotteryPanel from the
        // pool under uiParent on the UI layer and initialises it with false.
        if (UIManager.instance.isLuckyAnimPlaying)
        {
            return;
        }
        Debug.Log("积分不够");
        GameObject lotteryPanel = PoolManager.instrance.GetResource("UI_BuyLotteryPanel",UIManager.instance.uiParent.transform, LayerMask.NameToLayer("UI"));
        lotteryPanel.GetComponent<BuyLotteryScript>().InitData(false);
    }

    private void GoShopEvent(GameObject obj) 
    {
        // Only sends the casino base-data request; nothing is opened here.
        TcpSend.ReqCasionBaseDataMsg();
        Debug.Log("打开积分商店");
    }

    private void FreshLotteryEvent(params object[] args) 
    {
        m_LotteryLabl.text = GameManager.uInfo.ticket.ToString();
    }
}
