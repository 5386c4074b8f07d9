/*
 * Runs the team chat panel: a sliding list of team messages, a tip strip showing the newest few,
 * and a send box. InitPage fills the list from GameManager.ChatTeamList, and after a 0.1 s Invoke
 * CreateChatInfo plays the slide tween forward. OnFinishEvent flips palyTweFlag at every tween
 * end; when the flag becomes false it recycles the list items and hides the panel. While the view
 * is enabled, NotifyManager callbacks add new messages to the list or to the tip strip, and
 * LateUpdate closes the list on a tap outside a fixed viewport box. Sending filters listed words,
 * caps the length and calls TcpSend.ReqChat; trumpet messages first pass a diamond confirm.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TeamChatView:View
{
    /// <summary>
    /// Slides the ChatList in and out; its onFinished drives OnFinishEvent, which is where the open
    /// or closed state changes.
    /// </summary>
    private TweenPosition m_TwenPos;

    /// <summary>
    /// True while the chat list is open; it flips at each tween end in OnFinishEvent, not when the
    /// tween starts.
    /// </summary>
    private bool palyTweFlag = false;                        //tweenflag

    /// <summary>
    /// List items in display order, oldest first; ShowChatInfo caps the count at
    /// GlobelManager.CHAT_MAX_NUM by recycling the front item.
    /// </summary>
    private List<GameObject> m_queueObj = new List<GameObject>();      //the show-chat-info queue
    /// <summary>
    /// Tip strip items, oldest first, kept to at most 4 by InitData and ShowChatTipsInfo.
    /// </summary>
    public List<GameObject> m_queueTipsObj = new List<GameObject>();
    /// <summary>
    /// Character caps applied with Substring before sending; e.g. a 60-character message keeps its
    /// first 50.
    /// </summary>
    private int maxChatLength = 50;
    private int maxTrumperLength = 50;
   
    /// <summary>
    /// False from the moment CreateChatInfo starts the forward slide until OnFinishEvent; InitPage
    /// returns early while it is false, so a second open cannot restart the list mid-slide.
    /// </summary>
    private bool finshiFlag = true;                           //TweenPosition finsh flag
    private UIInput m_Inputext;                           //chat's content

    private ChatType m_ChatType = ChatType.TeamTalk;       //Current chat type

    /// <summary>
    /// The last two sent texts, oldest first, filled by SaveContent and compared by
    /// CheckContentAsSame.
    /// </summary>
    private List<string> m_SendContent = new List<string>();           //Send chat content

    private GameObject  m_SendInfoBtn;                        //send chat's Btn

    private GameObject m_CreateItem;                  //the show-created item
    private UITable m_GlobalTale;                     //the show-table

    private UIScrollBar m_ScrollBar;                  //The table's scroll bar

    /// <summary>
    /// Set after every send and when a ban time is running; while true, DoTrumpetEvent refuses to
    /// open the trumpet confirm. OnEnable clears it when no ban is active.
    /// </summary>
    private bool m_forbidden=false;                        //is forBidenChat

    private UILabel m_SendLable;                           //send btn lable 

    /// <summary>
    /// Running counter used as each list item's name; OnDisable resets it to 0.
    /// </summary>
    private int m_ItemCount = 0;

    private GameObject m_trumpertip;
    private TweenScale m_tweeSclae;
    private GameObject m_trumperInfo;

    /// <summary>
    /// True while the trumpet confirm is open; CloseChatList ignores taps then, so pressing the
    /// confirm's buttons does not close the list.
    /// </summary>
    private bool openNextTip=false;
    /// <summary>
    /// The tween's duration as configured, saved in Awake because SetColoseChatListAttrubte sets
    /// the duration to 0 and CreateChatInfo needs the original back.
    /// </summary>
    private float m_recDuration;

    private UILabel m_needDiamondLab;
    /// <summary>
    /// Diamond cost of one trumpet message, read from the first config value of the Speaker base
    /// config.
    /// </summary>
    private int m_needDiamond;

    /// <summary>
    /// m_ChatTips and m_ChatTipTable are public and not assigned in this class; each use checks
    /// them for null first, either directly or in the method that schedules LateRepositionNow.
    /// </summary>
    [HideInInspector]
    public GameObject m_ChatTips;                 //show chat's tips
    [HideInInspector]
    public UITable m_ChatTipTable;                //the chat's tips' table

    private GameObject m_CreateTipItem;               //create item

    //buttm assit out chat panel Ani 
    private GameObject m_ChatView;
    private UISprite m_AllBtn;
    private UISprite m_UnionBtn;
    private UISprite m_TrumpetBtn;
    private UISprite m_CurrentBtn;

    private GameObject m_ChatBag;
    private GameObject m_InfoBg;
    private GameObject m_SendBtn;
  
    //range
    private float[] rangeChack = new float[] { 0f, 0.4f, 1f, 0f };

    static Action ahn;


    public void Awake()
    {
        m_Inputext = transform.FindChild("Panel/ChatList/ChatString").GetComponent<UIInput>();
        m_ScrollBar = transform.FindChild("Panel/ChatList/Global_ChatView/UI_ScrollBar").GetComponent<UIScrollBar>();
        m_GlobalTale = transform.FindChild("Panel/ChatList/Global_ChatView/UI_Table").GetComponent<UITable>();
        m_TwenPos = transform.FindChild("Panel/ChatList").GetComponent<TweenPosition>();
        m_SendLable = transform.FindChild("Panel/ChatList/SendBtn/SendLable").GetComponent<UILabel>();

        m_trumpertip = transform.FindChild("Panel/ChatList/TrumpetTip").gameObject;
        m_tweeSclae = m_trumpertip.GetComponent<TweenScale>();

        m_needDiamondLab = transform.FindChild("Panel/ChatList/TrumpetTip/Diamond").GetComponent<UILabel>();

        m_ChatBag = transform.FindChild("Panel/ChatList/chatBg").gameObject;
        m_InfoBg = transform.FindChild("Panel/ChatList/infoBg").gameObject;
        m_SendBtn = transform.FindChild("Panel/ChatList/SendBtn").gameObject;


        m_ChatView = transform.FindChild("Panel/ChatList").gameObject;


        // Close and Cancel on the trumpet confirm share one handler; only Sure sends.
        UIEventListener.Get(m_SendBtn).onClick = SendInfoEvent;
        UIEventListener.Get(transform.FindChild("Panel/ChatList/TrumpetTip/Close").gameObject).onClick = DoCancleTrumpetTip;
        UIEventListener.Get(transform.FindChild("Panel/ChatList/TrumpetTip/Sure").gameObject).onClick = DoSureTrumpetEvent;
        UIEventListener.Get(transform.FindChild("Panel/ChatList/TrumpetTip/Cancel").gameObject).onClick = DoCancleTrumpetTip;

        // Runs at the end of every slide, forward or reverse.
        EventDelegate.Add(m_TwenPos.onFinished, OnFinishEvent);

        // After each table reposition requested through repositionNow, the scroll bar is set to 1.
        m_GlobalTale.onReposition = ResetPosition;

        m_recDuration = m_TwenPos.duration;

        // The cost is read once per Awake, and the label shows that same value.
        m_needDiamond = XMLManager.GetBaseConfigDSTplt("Speaker").config_value[0];
        m_needDiamondLab.text = m_needDiamond.ToString();
    }

    void OnDisable()
    {
        // Handlers are added in OnEnable and removed here under the same enum-name keys, so new
        // messages reach this view only while it is enabled.
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ChatInfoReFresh), CreateChatInfoList);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ChatTipsReFresh), CreateChatTips);
        // Item names start again from 0 the next time the list is filled.
        m_ItemCount = 0;
    }

    //初始化Pag
    public void InitPage(bool hasOpen)
    {
        // The cast to int truncates, so 0.5 s of ban time left gives 0 and does not set
        // m_forbidden, while 1.2 s does.
        if (0 < (int)GameManager.instrance.forbitChatTime)
        {
            m_forbidden = true;
        }

        // Placed after the ban check so the flag is still updated when a slide is in progress.
        if (!finshiFlag)
        {
            return;
        }
        
        if (null != m_ChatTips)
        {
            m_ChatTips.SetActive(false);
        }

        // Resets the chat type to TeamTalk every time the page opens.
        SetBtn();

        //缓存chat item
        m_queueObj.Clear();
        int mCount = GameManager.instrance.ChatTeamList.Count;
        // Adds every stored message in order; with more than CHAT_MAX_NUM messages, ShowChatInfo
        // recycles the oldest, so only the newest remain.
        for (int i = 0; i < mCount; i++)
        {
            ShowChatInfo(GameManager.instrance.ChatTeamList[i],i);
        }

        // CreateChatInfoList treats this pending Invoke as an open list, so messages that arrive
        // in the 0.1 s gap are still added.
        Invoke("CreateChatInfo", 0.1f);
    }

    private void CreateChatInfo()
    {
        // Plays forward only when the list is closed, and clears finshiFlag so that InitPage
        // ignores calls until the tween ends. The duration is restored in case
        // SetColoseChatListAttrubte set it to 0.
        if (!palyTweFlag)
        {
            m_ChatView.SetActive(true);
            m_TwenPos.duration = m_recDuration;
            m_TwenPos.PlayForward();
            finshiFlag = false;
        }
        // Scheduled at half the duration, e.g. after 0.2 s for a 0.4 s slide; it is scheduled
        // whether or not a slide was started.
        Invoke("RestSetActSef", m_recDuration / 2);
    }

    private void RestSetActSef()
    {
        // Switching each object off and on again makes its components run OnDisable and OnEnable
        // once more while the slide is in progress.
        m_ChatBag.SetActive(false);
        m_ChatBag.SetActive(true);

        m_InfoBg.SetActive(false);
        m_InfoBg.SetActive(true);

        m_SendBtn.SetActive(false);
        m_SendBtn.SetActive(true);

        m_Inputext.gameObject.SetActive(false);
        m_Inputext.gameObject.SetActive(true);
    }

    /// <summary>
    /// Appends every stored message again without clearing m_queueObj first, unlike InitPage.
    /// </summary>
    private void RestSetChatList()
    {
        int mCount = GameManager.instrance.ChatTeamList.Count;
        for (int i = 0; i < mCount; i++)
        {
            ShowChatInfo(GameManager.instrance.ChatTeamList[i], i);
        }
    }


    //初始化数据
    public void InitData()
    {
       
        // Returns every tip item to the pool and drops the references before the strip is rebuilt
        // from ChatTeamList.
        for (int i = 0; i < m_queueTipsObj.Count; i++)
        {
            PoolManager.instrance.RecycleResource(m_queueTipsObj[i], false);
            m_queueTipsObj[i] = null;
        }

        m_queueTipsObj.Clear();
    

        if (null != m_ChatTipTable&&0!=GameManager.instrance.ChatTeamList.Count&&0==m_queueTipsObj.Count)
        {
            // The tip strip is switched on only while the chat list panel is hidden.
            if (null != m_ChatTips && !m_ChatView.activeSelf)
            {
                m_ChatTips.SetActive(true);
            }

            int ListIndex = GameManager.instrance.ChatTeamList.Count;

            // Shows at most the last 4 messages: with 6 messages the second loop runs i = 2 to 5;
            // with 3 messages the first loop shows all of them.
            if (ListIndex < 4)
            {
                for (int i = 0; i < GameManager.instrance.ChatTeamList.Count; i++)
                {
                    m_CreateTipItem = PoolManager.instrance.GetResource("UI_ChatItemTip", m_ChatTipTable.transform);  //Init item
                    ChatTipItem mChatTip = m_CreateTipItem.GetComponent<ChatTipItem>();
                    mChatTip.SetChatInfo(GameManager.instrance.ChatTeamList[i]);
                    m_queueTipsObj.Add(m_CreateTipItem);
                    m_CreateTipItem = null;
                }
            }
            else
            {
                for (int i = GameManager.instrance.ChatTeamList.Count - 4; i < GameManager.instrance.ChatTeamList.Count; i++) //4 is show length
                {
                    m_CreateTipItem = PoolManager.instrance.GetResource("UI_ChatItemTip", m_ChatTipTable.transform);  //Init item
                    ChatTipItem mChatTip = m_CreateTipItem.GetComponent<ChatTipItem>();
                    mChatTip.SetChatInfo(GameManager.instrance.ChatTeamList[i]);
                    m_queueTipsObj.Add(m_CreateTipItem);
                    m_CreateTipItem = null;
                }
            }
            // The table reposition and the off-on toggle happen 0.02 s later, in
            // LateRepositionNow.
            Invoke("LateRepositionNow", 0.02f);
        }

        else if (null != m_ChatTips)
        {
            // Reached when there is no tip table or ChatTeamList is empty; the tip strip is hidden
            // then.
            m_ChatTips.SetActive(false);
        }
    }

    private void OnEnable()
    {
        // While a chat ban runs, the send label is dimmed to 0.3 alpha; otherwise m_forbidden is
        // cleared so trumpet sends are allowed again.
        if (GameManager.instrance.isForbitChat == true)
        {
            SetSendBtnLadle(0.3f, XMLManager.GetContentDSTplt(776));
        }
        else
        {
            m_forbidden = false;
        }
        // Subscribes to the new-message and new-tip notifications; OnDisable removes the same
        // pair.
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ChatInfoReFresh), CreateChatInfoList);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ChatTipsReFresh), CreateChatTips);
    }

	// Update is called once per frame
	void LateUpdate () {
        // Runs every frame after Update, so a tap outside the panel is checked each frame.
        CloseChatList();
	}

    private void SetForbitTimerAction()
    {
        if (GameManager.instrance.isForbitChat)
        {
            if (m_ChatView.activeSelf)
            {
                // Convert.ToInt32 rounds to the nearest integer, so 3.6 s left shows as 4.
                SetSendLableText(XMLManager.GetContentDSTplt(776) + "(" + Convert.ToInt32(GameManager.instrance.forbitChatTime) + ")");
            }
            // The ban ends once the remaining time is within one frame's deltaTime, e.g. 0.01 s
            // left at a 0.016 s frame; the label then returns to full alpha.
            if (GameManager.instrance.forbitChatTime <= Time.deltaTime)
            {
                GameManager.instrance.isForbitChat = false;
                SetSendBtnLadle(1f, XMLManager.GetContentDSTplt(776));
            }
        }
    }

    //置顶TableView OR CloseTableView
    public void CloseChatList()
    {
        // Without a current UICamera the tap position cannot be mapped to the viewport, so nothing
        // is checked.
        if (null == UICamera.currentCamera)  return;

        // Only a fresh left-button or touch press counts, and never while the trumpet confirm is
        // open or the hall view's AddFriendFlag is true.
        if (Input.GetMouseButtonDown(0)&&!openNextTip&&!UIManager.instance.hallView.AddFriendFlag())
        {
            Vector3 mVector3 = UICamera.currentCamera.ScreenToViewportPoint(Input.mousePosition);
            // Viewport coordinates run from 0 to 1. A tap with x between 0 and 0.4 and y between 0
            // and 1 lies over the chat panel and keeps it open; e.g. a tap at (0.3, 0.5) returns
            // here, while one at (0.6, 0.5) closes the list.
            if (mVector3.x > rangeChack[0] && mVector3.x < rangeChack[1]&&mVector3.y<rangeChack[2]&&mVector3.y>rangeChack[3])
            {
                    return;
            }

            // Closing only starts the reverse slide; OnFinishEvent later flips palyTweFlag and
            // recycles the items. The tip strip is shown and rebuilt straight away.
            if (palyTweFlag)
            {
                m_TwenPos.PlayReverse();
                if ( null!= m_ChatTips)
                {
                    m_ChatTips.SetActive(true);
                }
                InitData();
            }
        }
    }

    //Open Chat list
    private void OPenChatList(params System.Object[] args)
    {
        if (!palyTweFlag)
        {
            m_TwenPos.PlayReverse();
        }
    }

    private void SendInfoEvent(GameObject obj)
    {
        // Players below level 10 get a message formatted with 10, and nothing is sent.
        if (GameManager.uInfo.level < 10)
        {
            UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(5340), 10));
            return;
        }

        if (string.IsNullOrEmpty(m_Inputext.value))
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(828));
            return;
        }

        // Trumpet messages go through the diamond confirm instead of being sent from here.
        if (ChatType.Trumpet == m_ChatType)
        {
            DoTrumpetEvent(null);
        }
        else
        {
            if (ChatType.UnionSay ==m_ChatType&&0==GameManager.uInfo.gangId)
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1408));
                return;
            }

            //some bad content
            string str = m_Inputext.value;
            // Each listed word found in the text is replaced by the same number of asterisks, so a
            // four-letter match becomes ****. Words are checked in DataSet order, so an earlier
            // replacement can break up a later match.
            foreach (KeyValuePair<int, T_base_error_Template> item in XMLManager.baseError.DataSet)
            {
                if (str.Contains(item.Value.word))
                {
                    string stars = String.Empty;
                    int lenoff = item.Value.word.Length;
                    for (int i = 0; i < lenoff; i++)
                    {
                        stars += "*";
                    }

                    str = str.Replace(item.Value.word, stars);
                }
            }
            // Set on every normal send; DoTrumpetEvent then refuses trumpet sends until OnEnable
            // runs with no ban active.
            m_forbidden = true;

            // Cut after filtering, so the asterisks count toward the cap: 50 characters stay
            // whole, and 51 keep the first 50.
            if (str.Length > maxChatLength)
            {
                str = str.Substring(0, maxChatLength);
            }
            TcpSend.ReqChat((int)m_ChatType, str, 0);
            // Records the text actually sent, after filtering and trimming.
            SaveContent(str);
            // Clears both the input value and the label text shown in the field.
            m_Inputext.value = null;
            m_Inputext.label.text = null;
        }
    }

    //判断内容是否相同
    private bool CheckContentAsSame()
    {
        //send content is right
        if (m_SendContent.Count == 2 && m_SendContent[0].Equals(m_SendContent[1]))
        {
            // True only when exactly two texts are stored and they are equal, e.g. after sending
            // the same text twice in a row.
            return true;
        }
        return false;
    }

    //存储聊天信息
    private void SaveContent(string text)
    {
        // Keeps at most two entries by dropping the oldest before adding, so after sends A, B and
        // C the list holds B and C.
        if (m_SendContent.Count == 2)
        {
            m_SendContent.RemoveAt(0);
        }
        m_SendContent.Add(text);
    }

    private void DoTrumpetEvent(GameObject obj)
    {
        if (string.IsNullOrEmpty(m_Inputext.value))
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(828));
            return;
        }

        // Blocked while m_forbidden is set, which happens after any send.
        if (m_forbidden)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1162));
            return;
        }

        //Open Next Tip ,close current tip;
        m_trumpertip.SetActive(true);
        // openNextTip keeps CloseChatList from reacting to taps while the confirm is open, and the
        // hall view's mask is opened behind it.
        m_tweeSclae.PlayForward();
        openNextTip = true;
        UIManager.instance.hallView.OpenMask(false);
    }

    #region personChat Action
    //Show chat item
    private void ShowChatInfo(ChatInfo mChatInfo,int index)
    {
        // When the list is full, the oldest item is renamed from its counter name back to its
        // prefab name, taken from its sender, before it is recycled.
        int mCount = m_queueObj.Count;
        if (mCount >= GlobelManager.CHAT_MAX_NUM)
        {
            m_queueObj[0].name = RestChatItemName(m_queueObj[0]);
            PoolManager.instrance.RecycleResource(m_queueObj[0], false);
            m_queueObj.RemoveAt(0);
            m_GlobalTale.repositionNow = true;
        }

        //choose the werk of item
        UIWidget.Pivot mPivo = UIWidget.Pivot.TopLeft; ;
        // Other players' messages use the ChatItem prefab with a top-left pivot; the player's own
        // use ChatItem2 with a top-right pivot.
        if (mChatInfo.playerId != GameManager.uInfo.playerId)
        {
            m_CreateItem = PoolManager.instrance.GetResource("ChatItem",m_GlobalTale.transform);
        }
        else
        {
            mPivo = UIWidget.Pivot.TopRight;
            m_CreateItem = PoolManager.instrance.GetResource("ChatItem2",m_GlobalTale.transform);
        }

        //set the name of item
        m_CreateItem.name = m_ItemCount.ToString();

        // Every list item is set up as NormalSay, whatever m_ChatType holds.
        ChatItem sChatItem = m_CreateItem.GetComponent<ChatItem>();
        sChatItem.SetChatInfo(mChatInfo, mPivo,true,ChatType.NormalSay);

        m_queueObj.Add(m_CreateItem);

        // The layout is redone, and that reposition then calls ResetPosition.
        m_GlobalTale.repositionNow = true;

        m_ItemCount++;

        m_CreateItem = null;
        sChatItem = null;

    }

    //Get the item's name out 
    private string RestChatItemName(GameObject obj)
    {

        // Returns an empty string when the object has no ChatItem component.
        ChatItem mChatItem = obj.GetComponent<ChatItem>();
        string item = string.Empty;
        if (null != mChatItem)
        {
            if (mChatItem.m_PlayId != GameManager.uInfo.playerId)
            {
                item = "ChatItem";
            }
            else
            {
                item = "ChatItem2";
            }
        }

        mChatItem = null;

        return item;
    }

    //Show chat tips info
    private void ShowChatTipsInfo(ChatInfo mChatInfo)
    {
        if (null != m_ChatTipTable)
        {
            // Keeps the strip at 4 items: the fifth tip recycles the oldest before it is added.
            int Count = m_queueTipsObj.Count;
            if (Count >= 4)
            {
                PoolManager.instrance.RecycleResource(m_queueTipsObj[0], false);
                m_queueTipsObj.RemoveAt(0);
                m_ChatTipTable.repositionNow = true;
            }

            //创建物体
            m_CreateTipItem = PoolManager.instrance.GetResource("UI_ChatItemTip", m_ChatTipTable.transform);  //Init item
            ChatTipItem mChatTip = m_CreateTipItem.GetComponent<ChatTipItem>();
            mChatTip.SetChatInfo(mChatInfo);
            m_queueTipsObj.Add(m_CreateTipItem);
            Invoke("LateRepositionNow", 0.02f);
        }
    }

    //delay repostion table in a moment
    private void LateRepositionNow()
    {
        // Sets repositionNow and also switches the table object off and on, so its OnDisable and
        // OnEnable run again.
        m_ChatTipTable.repositionNow = true;
        m_ChatTipTable.gameObject.SetActive(false);
        m_ChatTipTable.gameObject.SetActive(true);
    }

    private void ResetPosition()
    {
        // Called by the list table after each reposition.
        m_ScrollBar.value = 1.0f;
    }

    private void OnFinishEvent()
    {
        // Runs at the end of both forward and reverse slides, so toggling palyTweFlag tracks open
        // (true) and closed (false).
        finshiFlag = true;
        palyTweFlag = !palyTweFlag;
        if (!palyTweFlag)
        {
            //distory item
            int mCount = m_queueObj.Count;
            for (int i = 0; i < mCount; i++)
            {
                if (null != m_queueObj[i])
                {
                    // Recycled with true here, unlike the false passed everywhere else in this
                    // class.
                    PoolManager.instrance.RecycleResource(m_queueObj[i], true);
                }
            }

            // Turns the chat button back on in whichever of the city, team map or team room panels
            // is current; in any other UI state, no button is changed.
            if (UIManager.instance.uiState == UIState.UI_Citypanel)
            {
                UIManager.instance.m_lastPanel.GetComponent<CityView>().SetChatBttonActive(true);
            }
            else if (UIManager.instance.uiState == UIState.UI_TeamMapPanel)
            {
                UIManager.instance.m_lastPanel.GetComponent<TeamMapView>().SetChatBttonActive(true);
            }
            else if (UIManager.instance.uiState == UIState.UI_TeamRoomPanel)
            {
                UIManager.instance.m_lastPanel.GetComponent<TeamRoomView>().SetChatBttonActive(true);
            }

            // Cleared after recycling, so the next InitPage starts from an empty list.
            m_queueObj.Clear();
            m_ChatView.SetActive(false);
        }
    }

    private void DoSureTrumpetEvent(GameObject obj)    
    {
        // With too few diamonds, the confirm is closed as on cancel, and a tips dialog offers the
        // recharge panel, calling SetEnterTaget(0) when that panel has a RechargeView.
        if (GameManager.uInfo.diamond < m_needDiamond)
        {
            m_trumpertip.SetActive(false);
            openNextTip = false;
            m_tweeSclae.ResetToBeginning();
            UIManager.instance.hallView.CloseMask();
            UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163), () =>
            {
                UIManager.instance.SetState(UIState.UI_RechargePanel, false);
                if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                {
                    UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                }
            });

            return;
        }

        string str = m_Inputext.value;

        // Here the text is trimmed before filtering, the reverse of the order in SendInfoEvent.
        if (str.Length > maxTrumperLength)
        {
            str = str.Substring(0, maxTrumperLength);
        }
        foreach (KeyValuePair<int, T_base_error_Template> item in XMLManager.baseError.DataSet)
        {
            if (str.Contains(item.Value.word))
            {
                string stars = String.Empty;
                int lenoff = item.Value.word.Length;
                for (int i = 0; i < lenoff; i++)
                {
                    stars += "*";
                }

                str = str.Replace(item.Value.word, stars);
            }
        }
        TcpSend.ReqChat((int)m_ChatType, str, 0);

        // Reports a custom analytics event that carries the current local time.
        TalkingDataManager.instance.CustomEvent("小喇叭消耗", new string[] { "happenTime#" + DateTime.Now.ToString() });
        // After a trumpet send, the label dims to 0.3 alpha, m_forbidden is set and GameManager
        // starts a ban timer of CHAT_FROBITTIMER.
        SetSendBtnLadle(0.3f, XMLManager.GetContentDSTplt(776));
        m_forbidden = true;
        GameManager.instrance.ChatDownTimerAction(GlobelManager.CHAT_FROBITTIMER);
        //tweenScale
        m_tweeSclae.ResetToBeginning();
        m_trumpertip.SetActive(false);
        openNextTip = false;
        m_Inputext.value = null;
        m_Inputext.label.text = null;
        UIManager.instance.hallView.CloseMask();
    }

    /// <summary>
    /// Closes the confirm without sending; the scale tween is reset so that the next open plays
    /// from its start.
    /// </summary>
    private void DoCancleTrumpetTip(GameObject obj)
    {
        //tweenScale
        m_tweeSclae.ResetToBeginning();
        m_trumpertip.SetActive(false);
        openNextTip = false;
        UIManager.instance.hallView.CloseMask();
    }


    #endregion

    #region Public FunctionAction
    //set send btn's lable
    public void SetSendBtnLadle(float mValue,string strLabl)
    {
        if (null != m_SendLable)
        {
            // Only the alpha changes: white at 0.3 dims the label, and 1 restores it.
            m_SendLable.color = new Color(1f, 1f, 1f, mValue);
            SetSendLableText(strLabl);
        }
    }

    #endregion

    #region Notify CallBack
    private void CreateChatInfoList(params System.Object[] args)
    {
        // Messages that arrive while the view or its chat list is inactive are not shown here;
        // InitPage rebuilds them from ChatTeamList.
        if ((gameObject.activeSelf) && (m_ChatView.activeSelf || IsInvoking("CreateChatInfo")))
        {
            // args[0] must be a ChatInfo, or the cast throws.
            ShowChatInfo((ChatInfo)args[0],GameManager.instrance.ChatTeamList.Count-1);
        }
    }

    //Create chat's Tips
    private void CreateChatTips(params System.Object[] args)
    {
        // args[0] must be a ChatInfo. Messages of type 1 never reach the tip strip, and tips are
        // skipped while the chat list is open.
        ChatInfo mInfo=(ChatInfo)args[0];
        if (1 != mInfo.type)
        {
            if (palyTweFlag)
            {
                return;
            }
            if (null != m_ChatTips && !m_ChatTips.activeSelf)
            {
                m_ChatTips.SetActive(true);
            }
            ShowChatTipsInfo(mInfo);
        }
        
    }

    #endregion

    public void SetSendLableText(string lablText)
    {
        // Relies on Awake having set m_SendLable; unlike SetSendBtnLadle, there is no null check
        // here.
        m_SendLable.text = lablText;
    }

    //Closel colose attribute
    public void SetColoseChatListAttrubte()
    {
        // Restores full label alpha and sets the slide duration to 0, so any slide played before
        // the next CreateChatInfo finishes at once; that method restores m_recDuration.
        if (null != m_TwenPos)
        {
            SetSendBtnLadle(1f, XMLManager.GetContentDSTplt(776));
            m_TwenPos.duration = 0f;
        }
    }

    private void SetBtn()
    {
        // Apart from the field's initial value, this is the only place the chat type is set.
        m_ChatType = ChatType.TeamTalk;
    }

}
