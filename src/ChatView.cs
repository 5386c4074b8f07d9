/*
 * Runs a chat panel that slides in and out with a TweenPosition. It lists pooled message items
 * from GameManager's chat lists, filtered by a selected tab, and sends normal, union or paid
 * trumpet messages through TcpSend. Awake resolves child objects and wires click handlers.
 * OnEnable and OnDisable add and remove the NotifyManager refresh handlers. InitPage builds the
 * list and then plays the slide, and OnFinishEvent flips palyTweFlag at the end of every play,
 * recycling the items once the panel has slid back. While the panel is closed, a small tips strip
 * shows up to four of the newest messages, and LateUpdate watches for outside clicks and the
 * chat-ban countdown.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChatView : View
{
    #region Define variable.
    //聊天框.
    private TweenPosition m_TwenPos = null;
    //是否播放.
    private bool palyTweFlag = false;
    //输入框
    private UIInput m_Inputext = null;
    //发送按钮.
    private GameObject m_SendInfoBtn = null;
    //创建预制.
    private GameObject m_CreateItem = null;
    //聊天按钮.
    private int m_ChatType = (int)ChatType.NormalSay;
    //是否加载.
    private bool finshiFlag = true;
    //显示
    private int m_ShowChatType = (int)ChatType.NormalSay;
    //缓存预制队列.
    private List<GameObject> m_queueObj = new List<GameObject>();
    //总投下子对象.
    private UITable m_GlobalTale = null;
    //滚动条.
    private UIScrollBar m_ScrollBar = null;
    //聊天内容最大字符.
    private int maxChatLength = 50;
    //聊天框不显示范围.
    private float[] rangeChack = new float[] { 0.0f, 0.4f, 1.0f, 0.0f };
    //禁止按钮的点击.
    private bool m_forbidden = false;
    //按钮文字的预制.
    private UILabel m_SendLable = null;
    //创建预制计数与缓存.
    private int m_ItemCount = 0;
    //小喇叭按钮
    private GameObject m_trumpertip = null;
    //小喇叭滚动
    private TweenScale m_tweeSclae = null;
    //小喇叭内容框
    private GameObject m_trumperInfo = null;
    //打开的下一个take
    private bool openNextTip = false;
    /// <summary>
    /// The four tab sprites, in the order All, Union, Trumpet, Current as added in Awake. SetBtn
    /// treats index 0 as the All tab, and DoSelectViewBtn colours the chosen one white and the rest
    /// black.
    /// </summary>
    private List<UISprite> mBtnList = new List<UISprite>();
    /// <summary>
    /// Keeps the slide duration read in Awake. SetColoseChatListAttrubte sets the tween duration to
    /// 0, and CreateChatInfo restores it from here before playing forward.
    /// </summary>
    private float m_recDuration = 1.0f;
    //小喇叭最大字符
    private int maxTrumperLength = 50;
    /// <summary>
    /// Shows the diamond cost of a trumpet message on the confirmation tip.
    /// </summary>
    private UILabel m_needDiamondLab;
    /// <summary>
    /// Diamond cost of one trumpet message, read from the first config value of the "Speaker" base
    /// config. DoSureTrumpetEvent refuses to send when the player holds less than this.
    /// </summary>
    private int m_needDiamond;

    //聊天列表
    private GameObject m_ChatTips;
    /// <summary>
    /// Table and pooled items for the tips strip shown while the chat list is closed.
    /// ShowChatTipsInfo keeps at most four items in m_queueTipsObj.
    /// </summary>
    private UITable m_ChatTipTable;
    private GameObject m_CreateTipItem;
    public List<GameObject> m_queueTipsObj = new List<GameObject>(); 

    /// <summary>
    /// The same "Panel/ChatList" object that carries m_TwenPos. Its activeSelf is used throughout
    /// as the test for whether the list is showing.
    /// </summary>
    private GameObject m_ChatView;
    /// <summary>
    /// Holds the last two submitted messages, oldest first, and is used to spot repeated sends.
    /// </summary>
    private List<string> m_SendContent = new List<string>();
    #endregion

    #region Call from unity.
    public void Awake()
    {
        // Every lookup uses a fixed child path, so these paths must match the prefab hierarchy. A
        // missing child makes FindChild return null, and the following GetComponent then throws.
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

        m_ChatTips = transform.FindChild("Panel/ChatTips").gameObject;
        m_ChatTipTable = transform.FindChild("Panel/ChatTips/Global_ChatView/UI_Table").GetComponent<UITable>();

        m_ChatView = transform.FindChild("Panel/ChatList").gameObject;
        // The send button, the trumpet tip's Sure button, and its Close and Cancel buttons (which
        // share one handler) are wired here, once per Awake.
        UIEventListener.Get(m_SendBtn).onClick = SendInfoEvent;
        UIEventListener.Get(transform.FindChild("Panel/ChatList/TrumpetTip/Close").gameObject).onClick = DoCancleTrumpetTip;
        UIEventListener.Get(transform.FindChild("Panel/ChatList/TrumpetTip/Sure").gameObject).onClick = DoSureTrumpetEvent;
        UIEventListener.Get(transform.FindChild("Panel/ChatList/TrumpetTip/Cancel").gameObject).onClick = DoCancleTrumpetTip;

        m_PopupList = m_ChatView.transform.FindChild("PopupParent/PopupList").GetComponent<UIPopupList>();
        m_ShowCurrentLabel = m_PopupList.transform.FindChild("Label").GetComponent<UILabel>();
        // Replaces the popup's items with three content-table entries. SetSelectChatState compares
        // the popup label against these same entries to choose the send channel.
        m_PopupList.items.Clear();
        m_PopupList.items.Add(XMLManager.GetContentDSTplt(6092));
        m_PopupList.items.Add(XMLManager.GetContentDSTplt(6093));
        m_PopupList.items.Add(XMLManager.GetContentDSTplt(1416));

        m_AllBtn = m_ChatView.transform.FindChild("BtnList/All").GetComponent<UISprite>();
        m_UnionBtn = m_ChatView.transform.FindChild("BtnList/Union").GetComponent<UISprite>();
        m_TrumpetBtn = m_ChatView.transform.FindChild("BtnList/Trumpet").GetComponent<UISprite>();
        m_CurrentBtn = m_ChatView.transform.FindChild("BtnList/Current").GetComponent<UISprite>();

        mBtnList.Add(m_AllBtn);
        mBtnList.Add(m_UnionBtn);
        mBtnList.Add(m_TrumpetBtn);
        mBtnList.Add(m_CurrentBtn);

        // OnFinishEvent runs at the end of both forward and reverse plays, which is why it toggles
        // palyTweFlag rather than setting it.
        EventDelegate.Add(m_TwenPos.onFinished, OnFinishEvent);
        // Each time the message table repositions, the scroll bar value is snapped back to 1.0.
        m_GlobalTale.onReposition = ResetPosition;

        m_recDuration = m_TwenPos.duration;
        
        m_needDiamond = XMLManager.GetBaseConfigDSTplt("Speaker").config_value[0];
        m_needDiamondLab.text = m_needDiamond.ToString();
        
        UIEventListener.Get(m_AllBtn.gameObject).onClick = DoSelectViewBtn;
        UIEventListener.Get(m_UnionBtn.gameObject).onClick = DoSelectViewBtn;
        UIEventListener.Get(m_TrumpetBtn.gameObject).onClick = DoSelectViewBtn;
        UIEventListener.Get(m_CurrentBtn.gameObject).onClick = DoSelectViewBtn;
    }

    /// <summary>
    /// Unsubscribes both refresh handlers so a hidden panel stops receiving messages. It also
    /// resets the open flag and the item-name counter.
    /// </summary>
    private void OnDisable()
    {
        NotifyManager.RemoveEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ChatInfoReFresh), CreateChatInfoList);
        NotifyManager.RemoveEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ChatTipsReFresh), CreateChatTips);
        isOPenChat = false;
        m_ItemCount = 0;
    }

    /// <summary>
    /// Entry point for showing the panel. The ban check casts forbitChatTime to int, so a remaining
    /// 0.7 becomes 0 and does not set m_forbidden here.
    /// </summary>
    public void InitPage(bool hasOpen)
    {
        this.isOPenChat = hasOpen;
        if ((int)GameManager.instrance.forbitChatTime > 0)
        {
            m_forbidden = true;
        }
        // finshiFlag is false from the moment CreateChatInfo starts the slide until OnFinishEvent,
        // so a second call during the animation is ignored.
        if (!finshiFlag)
        {
            return;
        }
        m_ChatTips.SetActive(false);
        // Resets to the All tab, which is why the whole ChatInfoList is loaded below.
        SetBtn();

        //执行工作.
        m_queueObj.Clear();
        // ShowChatInfo recycles the oldest item whenever CHAT_MAX_NUM is reached, so a long
        // history leaves only the newest entries on screen.
        for (int i = GameManager.instrance.ChatInfoList.Count, j = 0; j < i; j++)
        {
                ShowChatInfo(GameManager.instrance.ChatInfoList[j], j);
        }
        // Starts the slide 0.1 seconds later, after the items have been created.
        Invoke("CreateChatInfo", 0.1f);
    }

    /// <summary>
    /// Plays forward only while the panel is closed (palyTweFlag false). Duration is restored here
    /// because SetColoseChatListAttrubte may have zeroed it.
    /// </summary>
    private void CreateChatInfo()
    {
        if (!palyTweFlag)
        {
            m_ChatView.SetActive(true);
            m_TwenPos.duration = m_recDuration;
            m_TwenPos.PlayForward();
            finshiFlag = false;
        }
        // The refresh below runs halfway through the slide, at m_recDuration / 2.
        Invoke("RestSetActSef", m_recDuration / 2);
    }

    /// <summary>
    /// Switches the backgrounds, send button and input off and on again, so each of them goes
    /// through its disable and enable handling mid-slide.
    /// </summary>
    private void RestSetActSef()
    {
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
    /// Rebuilds the visible list for the current tab: All uses ChatInfoList, Trumpet
    /// ChatTrumpertipList, NormalSay ChatCurrentList, and UnionSay ChatUnionList. Any other tab
    /// value leaves count at 0 and shows nothing.
    /// </summary>
    private void RestSetChatList()
    {
        //执行工作.
        int count = 0;
        // Items are named by this counter, so resetting it here makes names start again at "0".
        m_ItemCount = 0;
        if (m_ShowChatType == (int)ChatType.AllSay)
        {
            count = GameManager.instrance.ChatInfoList.Count;
        }
        else if (m_ShowChatType == (int)ChatType.Trumpet)
        {
            count = GameManager.instrance.ChatTrumpertipList.Count;
        }
        else if (m_ShowChatType == (int)ChatType.NormalSay)
        {
            count = GameManager.instrance.ChatCurrentList.Count;
        }
        else if (m_ShowChatType == (int)ChatType.UnionSay)
        {
            count = GameManager.instrance.ChatUnionList.Count;
        }
        for (int i = 0; i < count; i++)
        {
            if (m_ShowChatType == (int)ChatType.AllSay)
            {
                ShowChatInfo(GameManager.instrance.ChatInfoList[i], i);
            }
            else if (m_ShowChatType == (int)ChatType.Trumpet)
            {
                ShowChatInfo(GameManager.instrance.ChatTrumpertipList[i], i);
            }
            else if (m_ShowChatType == (int)ChatType.NormalSay)
            {
                ShowChatInfo(GameManager.instrance.ChatCurrentList[i], i);
            }
            else if (m_ShowChatType == (int)ChatType.UnionSay)
            {
                ShowChatInfo(GameManager.instrance.ChatUnionList[i], i);
            }
        }
    }

    /// <summary>
    /// Rebuilds the tips strip from scratch. Every existing tip item goes back to the pool, then
    /// new items are taken for at most the last four messages of ChatInfoList.
    /// </summary>
    public void InitData()
    {
        for (int i = 0; i < m_queueTipsObj.Count; i++)
        {
            PoolManager.instrance.RecycleResource(m_queueTipsObj[i]);
            m_queueTipsObj[i] = null;
        }
        m_queueTipsObj.Clear();
        if (GameManager.instrance.ChatInfoList.Count != 0
            && m_queueTipsObj.Count == 0)
        {
            // The strip is made visible only when the chat list itself is hidden.
            if (!m_ChatView.activeSelf)
            {
                m_ChatTips.SetActive(true);
            }
            int index = GameManager.instrance.ChatInfoList.Count;
            if (index < 4)
            {
                for (int i = 0; i < GameManager.instrance.ChatInfoList.Count; i++)
                {
                    GameObject mObj = PoolManager.instrance.GetResource("UI_ChatItemTip", m_ChatTipTable.transform);
                    ChatTipItem mChatTip = mObj.GetComponent<ChatTipItem>();
                    mChatTip.SetChatInfo(GameManager.instrance.ChatInfoList[i]);
                    m_queueTipsObj.Add(mObj);
                    mObj = null;
                }
            }
            else
            {
                // Takes the last four messages. With 6 messages, i runs from 2 to 5.
                for (int i = GameManager.instrance.ChatInfoList.Count - 4; i < GameManager.instrance.ChatInfoList.Count; i++)
                {
                    GameObject mObj = PoolManager.instrance.GetResource("UI_ChatItemTip", m_ChatTipTable.transform);
                    ChatTipItem mChatTip = mObj.GetComponent<ChatTipItem>();
                    mChatTip.SetChatInfo(GameManager.instrance.ChatInfoList[i]);
                    m_queueTipsObj.Add(mObj);
                    mObj = null;
                }
            }
            // Repositions after a short delay, once the new items exist.
            Invoke("LateRepositionNow", 0.02F);
        }
        else
        {
            // An empty ChatInfoList hides the strip entirely.
            m_ChatTips.SetActive(false);
        }
    }

    private void OnEnable()
    {
        if (GameManager.instrance.isForbitChat)
        {
            // While banned, the send label is dimmed to alpha 0.3. Otherwise any leftover
            // m_forbidden is cleared.
            SetSendBtnLadle(0.3f, XMLManager.GetContentDSTplt(776));
        }
        else
        {
            m_forbidden = false;
        }
        // Handlers are added on every enable and removed in OnDisable, so each one stays
        // registered only while the panel is active.
        NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ChatInfoReFresh), CreateChatInfoList);
        NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ChatTipsReFresh), CreateChatTips);
        m_PopupList.value = XMLManager.GetContentDSTplt(6093);
    }

    private void LateUpdate()
    {
        // Both checks run once per frame after Update.
        CloseChatList();
        SetForbitTimerAction();
    }
    #endregion

    /// <summary>
    /// 禁言按钮倒计时
    /// </summary>
    private void SetForbitTimerAction()
    {
        // Only reads forbitChatTime and never decreases it. While the panel is open, the label
        // shows the remaining seconds rounded by Convert.ToInt32, so 4.6 shows as 5.
        if (GameManager.instrance.isForbitChat)
        {
            if (m_ChatView.activeSelf)
            {
                SetSendLableText(XMLManager.GetContentDSTplt(776) + "(" + System.Convert.ToInt32(GameManager.instrance.forbitChatTime) + ")");
            }
            // When no more than one frame's time remains, the ban is lifted and the label returns
            // to full alpha.
            if (GameManager.instrance.forbitChatTime <= Time.deltaTime)
            {
                GameManager.instrance.isForbitChat = false;
                SetSendBtnLadle(1.0f, XMLManager.GetContentDSTplt(776));
                m_forbidden = false;
            }
        }
    }

	#region Custom function.
    /// <summary>
    /// Close chatlist event.
    /// </summary>
    public void CloseChatList()
    {
        // Closes the open list on a left click outside a protected area. Clicks are ignored while
        // the trumpet tip is open (openNextTip) or while the hall view's AddFriendFlag is true.
        if (UICamera.currentCamera == null)
        {
            return;
        }
        if (Input.GetMouseButtonDown(0) && !openNextTip && UIManager.instance.hallView.AddFriendFlag() == false)
        {
            Vector3 vec = UICamera.currentCamera.ScreenToViewportPoint(Input.mousePosition);
            // rangeChack holds x between 0 and 0.4 and y between 0 and 1 in viewport space, so
            // clicks in the left 40% of the screen are kept. A click at (0.3, 0.5) returns here;
            // one at (0.6, 0.5) closes the panel.
            if (vec.x > rangeChack[0] && vec.x < rangeChack[1] && vec.y < rangeChack[2] && vec.y > rangeChack[3])
            {
                return;
            }
            // Closing only happens when the list is open. The tips strip is shown and rebuilt at
            // the same time the slide back starts.
            if (palyTweFlag)
            {
                m_TwenPos.PlayReverse();
                m_ChatTips.SetActive(true);
                InitData();
            }
        }
    }

    /// <summary>
    /// 显示当前界面，并关闭聊天框
    /// </summary>
    /// <param name="args"></param>
    private void OPenChatList(params object[] args)
    {
        // Plays the slide in reverse only while palyTweFlag is false.
        if (!palyTweFlag)
        {
            m_TwenPos.PlayReverse();
        }
    }

    /// <summary>
    /// 发送按钮事件.
    /// </summary>
    /// <param name="obj"></param>
    private void SendInfoEvent(GameObject obj)
    {
        // Checks run in a fixed order: level below 10, then active cooldown, then empty input.
        // Each failure shows a fly text and stops.
        if (GameManager.uInfo.level < 10)
        {
            UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(5340), 10));
            return;
        }
        if (m_forbidden)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1410));
            return;
        }
        if (string.IsNullOrEmpty(m_Inputext.value))
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(828));
            return;
        }
        // Trumpet messages do not go out from here; they open the paid confirmation tip instead.
        if (m_ChatType == (int)ChatType.Trumpet)
        {
            DoTrumpetEvent(null);
        }
        else
        {
            // Union chat requires membership; a gangId of 0 is refused.
            if (m_ChatType == (int)ChatType.UnionSay && GameManager.uInfo.gangId == 0)
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1408));
                return;
            }
            string content = m_Inputext.value;
            // Each blocked word from baseError is replaced by the same number of asterisks, so
            // "abc" becomes "***" and the text length is unchanged.
            foreach (KeyValuePair<int, T_base_error_Template> mVal in XMLManager.baseError.DataSet)
            {
                if (content.Contains(mVal.Value.word))
                {
                    string repContent = string.Empty;
                    for (int i = mVal.Value.word.Length, j = 0; j < i; j++)
                    {
                        repContent += "*";
                    }
                    content = content.Replace(mVal.Value.word, repContent);
                }
            }
            // The cooldown flag is set before the duplicate check, so both paths below block
            // further sends until the ban countdown clears it.
            m_forbidden = true;
            // The censored text is stored before truncation, so the duplicate check compares full
            // censored messages.
            SaveContent(content);
            if (!CheckContentAsSame())
            {
                m_SendLable.fontSize = 30;
                // A new message starts the CHAT_FROBITTIMER countdown, is cut to maxChatLength
                // (50) characters and is then sent.
                GameManager.instrance.ChatDownTimerAction(GlobelManager.CHAT_FROBITTIMER);
                //检验输入长度.
                if (content.Length > maxChatLength)
                {
                    content = content.Substring(0, maxChatLength);
                }
                //发送信息.
                TcpSend.ReqChat(m_ChatType, content, 0);
            }
            else
            {
                // A repeat of the previous message is not sent. It starts the CHAT_FROBITTIMER2
                // countdown instead and shows a warning.
                m_SendLable.fontSize = 28;
                GameManager.instrance.ChatDownTimerAction(GlobelManager.CHAT_FROBITTIMER2);
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1281));
                // Drops the older entry so only the latest message is kept.
                m_SendContent.RemoveAt(0);
            }
            // Both the input value and its label are cleared so the field shows as empty.
            m_Inputext.value = null;
            m_Inputext.label.text = null;
            SetSendBtnLadle(0.3f, XMLManager.GetContentDSTplt(776));
        }
    }

    /// <summary>
    /// Returns true only when exactly two messages are stored and they are equal. With ["hi", "hi"]
    /// it returns true; with one stored message it returns false.
    /// </summary>
    bool CheckContentAsSame()
    {
        if (m_SendContent.Count != 2)
        {
            return false;
        }
        if (m_SendContent[0].Equals(m_SendContent[1]))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Keeps a sliding window of two: when two are stored, the oldest is removed before the new
    /// text is appended.
    /// </summary>
    void SaveContent(string text)
    {
        if (m_SendContent.Count == 2)
        {
            m_SendContent.RemoveAt(0);
        }
        m_SendContent.Add(text);
    }

    /// <summary>
    /// Repeats the empty and cooldown checks, then opens the trumpet confirmation tip with a scale
    /// tween. openNextTip makes CloseChatList ignore clicks until the tip closes.
    /// </summary>
    private void DoTrumpetEvent(GameObject obj)
    {
        if (string.IsNullOrEmpty(m_Inputext.value))
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(828));
            return;
        }
        if (m_forbidden)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1162));
            return;
        }

        //打开背景
        m_trumpertip.SetActive(true);
        //呼出
        m_tweeSclae.PlayForward();
        //下个界面标志
        openNextTip = true;
        //显示遮罩
        UIManager.instance.hallView.OpenMask(false);
    }

    /// <summary>
    /// 显示单个聊天信息.
    /// </summary>
    /// <param name="mChatInfo">聊天对象.</param>
    private void ShowChatInfo(ChatInfo mChatInfo, int index)
    {
        //判断超出报错.
        int count = m_queueObj.Count;
        // At CHAT_MAX_NUM items the oldest is renamed back to its prefab name and returned to the
        // pool, because shown items carry counter names instead.
        if (count >= GlobelManager.CHAT_MAX_NUM)
        {
            m_queueObj[0].name = RestChatItemName(m_queueObj[0]);
            PoolManager.instrance.RecycleResource(m_queueObj[0]);
            m_queueObj.RemoveAt(0);
            m_GlobalTale.repositionNow = true;
        }

        UIWidget.Pivot tempPivot = UIWidget.Pivot.TopLeft;
        //创建预制.
        if (mChatInfo.playerId != GameManager.uInfo.playerId)//收别人的消息.
        {
            //处理帮派
            if ((mChatInfo.type == (int)ChatType.gangLog || m_ShowChatType == (int)ChatType.AllSay) && mChatInfo.gangLogType != 0)
            {
                m_CreateItem = PoolManager.instrance.GetResource("ChatItem3", m_GlobalTale.transform);
            }
            else if (m_ShowChatType == (int)ChatType.AllSay)
            {
                m_CreateItem = PoolManager.instrance.GetResource("ChatItem3", m_GlobalTale.transform);
            }
            else
            {
                m_CreateItem = PoolManager.instrance.GetResource("ChatItem", m_GlobalTale.transform);
            }
        }
        else//自己发出的消息.
        {
            // The player's own messages use ChatItem3 on the All tab, except gang logs, which get
            // no item. On other tabs they use ChatItem2 with a TopRight pivot.
            if (m_ShowChatType == (int)ChatType.AllSay)
            {
                if (mChatInfo.type != (int)ChatType.gangLog)
                {
                    m_CreateItem = PoolManager.instrance.GetResource("ChatItem3", m_GlobalTale.transform);
                }
            }
            else
            {
                tempPivot = UIWidget.Pivot.TopRight;
                m_CreateItem = PoolManager.instrance.GetResource("ChatItem2", m_GlobalTale.transform);
            }
        }
        // m_CreateItem is nulled at the end of every call, so a case with no chosen prefab skips
        // the message here. An own gang log on the All tab is dropped this way.
        if (null == m_CreateItem)
        {
            return;
        }
        m_CreateItem.name = m_ItemCount.ToString();
        ChatItem mCreateTClass = m_CreateItem.GetComponent<ChatItem>();
        // Every tab except All passes NormalSay as the display type.
        if (m_ShowChatType != (int)ChatType.AllSay)
        {
            mCreateTClass.SetChatInfo(mChatInfo, tempPivot, true, ChatType.NormalSay);
        }
        else
        {
            mCreateTClass.SetChatInfo(mChatInfo, tempPivot, true, ChatType.AllSay);
        }
        //添加到队里.
        m_queueObj.Add(m_CreateItem);
        m_GlobalTale.repositionNow = true;
        m_ItemCount += 1;
        m_CreateItem = null;
        mCreateTClass = null;
    }
    /// <summary>
    /// 重建chatitemname应付queue obj不统一编号的状况
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private string RestChatItemName(GameObject obj)
    {
        // Works out the prefab name from the item's stored player id, type and gangLogType,
        // following the same rules as ShowChatInfo. It reads the current m_ShowChatType, so it
        // matches the creation-time choice only while the tab is unchanged. It returns an empty
        // string when there is no ChatItem component, or for an own gang log on the All tab.
        ChatItem mCreateTClass = obj.GetComponent<ChatItem>();
        string type = string.Empty;
        if (null != mCreateTClass)
        {
            if (mCreateTClass.m_PlayId != GameManager.uInfo.playerId)//收别人的消息.
            {
                //处理帮派
                if (mCreateTClass.m_Type == (int)ChatType.gangLog || m_ShowChatType == (int)ChatType.AllSay)
                {
                    if (mCreateTClass.m_gangLogType != 0)
                    {
                        type = "ChatItem3";
                        return type;
                    }
                }
                if (m_ShowChatType == (int)ChatType.AllSay)
                {
                    type = "ChatItem3";
                }
                else
                {
                    type = "ChatItem";
                }
            }
            else
            {
                if (m_ShowChatType != (int)ChatType.AllSay)
                {
                    type = "ChatItem2";
                }
                else if (mCreateTClass.m_Type != (int)ChatType.gangLog)
                {
                    type = "ChatItem3";
                }
            }
        }
        mCreateTClass = null;
        return type;
    }

    private void ShowChatTipsInfo(ChatInfo mChatInfo)
    {
        // Keeps at most four tips: the oldest is recycled before the new one is added.
        int count = m_queueTipsObj.Count;
        if (count >= 4)
        {
            PoolManager.instrance.RecycleResource(m_queueTipsObj[0]);
            m_queueTipsObj.RemoveAt(0);
            m_ChatTipTable.repositionNow = true;
        }

        GameObject mObj = PoolManager.instrance.GetResource("UI_ChatItemTip", m_ChatTipTable.transform);
        ChatTipItem mChatTip = mObj.GetComponent<ChatTipItem>();
        mChatTip.SetChatInfo(mChatInfo);
        m_queueTipsObj.Add(mObj);
        // Repositioning is deferred 0.02 seconds so the new item exists first.
        Invoke("LateRepositionNow", 0.02F);
    }

    void LateRepositionNow()
    {
        // Sets repositionNow and switches the table object off and on to force the layout to
        // refresh.
        m_ChatTipTable.repositionNow = true;
        m_ChatTipTable.gameObject.SetActive(false);
        m_ChatTipTable.gameObject.SetActive(true);
    }

    /// <summary>
    /// 重置坐标初始值
    /// </summary>
    private void ResetPosition()
    {
        // Called through m_GlobalTale.onReposition after each relayout.
        m_ScrollBar.value = 1.0f;
    }

    /// <summary>
    /// 移动完成时执行.
    /// </summary>
    private void OnFinishEvent()
    {
        // palyTweFlag starts false, so it reads true after a forward play (open) and false after a
        // reverse play (closed).
        finshiFlag = true;
        palyTweFlag = !palyTweFlag;
        if (!palyTweFlag)
        {
            // On close, every shown item goes back to the pool, the chat button is re-enabled on
            // the city or team-map panel, the queue is cleared and the view is hidden.
            for (int i = m_queueObj.Count, j = 0; j < i; j++)
            {
                if (null != m_queueObj[j])
                {
                    PoolManager.instrance.RecycleResource(m_queueObj[j], true);
                }
            }
            if (UIManager.instance.uiState == UIState.UI_Citypanel)
            {
                UIManager.instance.m_lastPanel.GetComponent<CityView>().SetChatBttonActive(true);
            }
            else if (UIManager.instance.uiState == UIState.UI_TeamMapPanel)
            {
                UIManager.instance.m_lastPanel.GetComponent<TeamMapView>().SetChatBttonActive(true);
            }
            m_queueObj.Clear();
            m_ChatView.SetActive(false);
        }
    }

    /// <summary>
    /// 发送喇叭按钮
    /// </summary>
    /// <param name="obj"></param>
    private void DoSureTrumpetEvent(GameObject obj)
    {
        //验证
        if (GameManager.uInfo.diamond < m_needDiamond)
        {
            // When diamonds are short, the tip and mask are closed and a prompt is shown. Its
            // callback switches to the recharge panel and calls SetEnterTaget(0) on it.
            m_trumpertip.SetActive(false);
            openNextTip = false;
            m_tweeSclae.ResetToBeginning();
            UIManager.instance.hallView.CloseMask();
            UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163), delegate
            {
                UIManager.instance.SetState(UIState.UI_RechargePanel, false);
                if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                {
                    UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                }
            });
            return;
        }


        // Here the text is cut to maxTrumperLength before censoring, the reverse of the order used
        // in SendInfoEvent. There is no duplicate check for trumpet messages.
        string content = m_Inputext.value;
        //检验输入长度.
        if (content.Length > maxTrumperLength)
        {
            content = content.Substring(0, maxTrumperLength);
        }
        foreach (KeyValuePair<int, T_base_error_Template> mVal in XMLManager.baseError.DataSet)
        {
            if (content.Contains(mVal.Value.word))
            {
                string repContent = string.Empty;
                for (int i = mVal.Value.word.Length, j = 0; j < i; j++)
                {
                    repContent += "*";
                }
                content = content.Replace(mVal.Value.word, repContent);
            }
        }
        //发送请求
        TcpSend.ReqChat((int)m_ChatType, content, 0);

        // Records an analytics event carrying the local send time.
        TalkingDataManager.instance.CustomEvent("小喇叭消耗", "happenTime#" + System.DateTime.Now.ToString());

        // After sending, the label is dimmed, the cooldown starts, and the tip, its tween, the
        // input and the mask are all reset.
        SetSendBtnLadle(0.3f, XMLManager.GetContentDSTplt(776));
        m_forbidden = true;
        GameManager.instrance.ChatDownTimerAction(GlobelManager.CHAT_FROBITTIMER);
        m_tweeSclae.ResetToBeginning();
        m_trumpertip.SetActive(false);
        openNextTip = false;
        m_Inputext.value = null;
        m_Inputext.label.text = null;
        UIManager.instance.hallView.CloseMask();
    }

    /// <summary>
    /// 取消喇叭按钮
    /// </summary>
    /// <param name="obj"></param>
    private void DoCancleTrumpetTip(GameObject obj)
    {
        // Shared by the Close and Cancel buttons. It hides the tip and mask but keeps the typed
        // text.
        m_tweeSclae.ResetToBeginning();
        m_trumpertip.SetActive(false);
        openNextTip = false;
        UIManager.instance.hallView.CloseMask();
    }

    /// <summary>
    /// 设置按钮透明度.
    /// </summary>
    /// <param name="mValue">透明度.</param>
    /// <param name="strLabl">文字内容.</param>
	public void SetSendBtnLadle(float mValue, string strLabl)
	{
		// The null guard allows calls before Awake has found the label; the label is tinted white
		// with the given alpha.
		if (null != m_SendLable)
		{
            m_SendLable.color = new Color(1, 1, 1, mValue);
            SetSendLableText(strLabl);
		}
	}

    /// <summary>
    /// Create chatInfolist item.
    /// </summary>
    /// <param name="args"></param>
    private void CreateChatInfoList(params object[] args)
    {
        // Handles a new-message notification and appends it only when it belongs to the current
        // tab. All takes trumpet, normal and union messages but not gang logs; Trumpet takes
        // trumpet only; Union takes union and gang logs; NormalSay takes normal and trumpet.
        if (base.gameObject.activeSelf)
        {
            ChatInfo mInfo = (ChatInfo)args[0];
            if (m_ShowChatType == (int)ChatType.AllSay && (mInfo.type == (int)ChatType.Trumpet || mInfo.type == (int)ChatType.NormalSay || mInfo.type == (int)ChatType.UnionSay))
            {
                ShowChatInfo((ChatInfo)args[0], GameManager.instrance.ChatInfoList.Count - 1);
            }
            else if (m_ShowChatType == (int)ChatType.Trumpet && mInfo.type == (int)ChatType.Trumpet)
            {
                ShowChatInfo((ChatInfo)args[0], GameManager.instrance.ChatTrumpertipList.Count - 1);
            }
            else if (m_ShowChatType == (int)ChatType.UnionSay && (mInfo.type == (int)ChatType.UnionSay || mInfo.type == (int)ChatType.gangLog))
            {
                ShowChatInfo((ChatInfo)args[0], GameManager.instrance.ChatUnionList.Count - 1);
            }
            else if (m_ShowChatType == (int)ChatType.NormalSay && (mInfo.type == (int)ChatType.NormalSay || mInfo.type == (int)ChatType.Trumpet))
            {
                ShowChatInfo((ChatInfo)args[0], GameManager.instrance.ChatCurrentList.Count - 1);
            }
        }
    }

    private void CreateChatTips(params object[] args)
    {
        // Tips are not added while the chat list is open. The strip is made visible before the
        // message is appended.
        if (this.palyTweFlag)
        {
            return;
        }
        if (!m_ChatTips.activeSelf)
        {
            m_ChatTips.SetActive(true);
        }
        ShowChatTipsInfo((ChatInfo)args[0]);
    }

    public void SetSendLableText(string lablText)
    {
        m_SendLable.text = lablText;
    }

    /// <summary>
    /// Set the tween speed.
    /// </summary>
    public void SetColoseChatListAttrubte()
    {
        // A zero duration makes the next play finish at once. CreateChatInfo puts back
        // m_recDuration on the following open.
        if (null != m_TwenPos)
        {
            SetSendBtnLadle(1.0f, XMLManager.GetContentDSTplt(776));
            m_TwenPos.duration = 0.0f;
        }
    }

    #endregion
    UISprite m_AllBtn;
    UISprite m_UnionBtn;
    UISprite m_TrumpetBtn;
    UISprite m_CurrentBtn;
    UIPopupList m_PopupList;
    UILabel m_ShowCurrentLabel;
    /// <summary>
    /// Last tab clicked. DoSelectViewBtn ignores a click on it, and SetBtn clears it so the next
    /// click always runs.
    /// </summary>
    GameObject m_SelectBtn;
    private bool isOPenChat = false;
    private GameObject m_ChatBag;
    private GameObject m_InfoBg;
    private GameObject m_SendBtn;
    public void SetSelectChatState()
    {
        // Only while the panel is open, maps the popup label to a send channel (m_ChatType) and
        // selects the matching tab. The m_SelectBtn check at the top of DoSelectViewBtn stops a
        // nested call that names the tab already being selected.
        if (isOPenChat)//打开聊天选择
        {
            if (m_ShowCurrentLabel.text == XMLManager.GetContentDSTplt(6093))
            {
                m_ChatType = (int)ChatType.NormalSay;
                DoSelectViewBtn(m_CurrentBtn.gameObject);
            }
            else if (m_ShowCurrentLabel.text == XMLManager.GetContentDSTplt(1416))
            {
                m_ChatType = (int)ChatType.UnionSay;
                DoSelectViewBtn(m_UnionBtn.gameObject);
            }
            else if (m_ShowCurrentLabel.text == XMLManager.GetContentDSTplt(6092))
            {
                m_ChatType = (int)ChatType.Trumpet;
                DoSelectViewBtn(m_TrumpetBtn.gameObject);
            }
        }
    }
    /// <summary>
    /// Switches the visible tab by colouring the buttons, recycling every shown item, setting
    /// m_ShowChatType and label from the button name, and rebuilding with RestSetChatList.
    /// </summary>
    private void DoSelectViewBtn(GameObject btn)
    {
        if (m_SelectBtn == btn)
        {
            return;
        }
        m_SelectBtn = btn;
        for (int i = 0; i < mBtnList.Count; i++)
        {
            if (mBtnList[i].gameObject == btn)
            {
                mBtnList[i].color = Color.white;
            }
            else
            {
                mBtnList[i].color = Color.black;
            }
        }

        // Items are renamed before recycling, based on m_ShowChatType before the switch below
        // changes it, which is the tab they were built for.
        for (int i = 0; i < m_queueObj.Count; i++)
        {
            if (m_queueObj[i].GetComponent<ChatItem>().m_PlayId != GameManager.uInfo.playerId)//收别人的消息.
            {
                if (m_ShowChatType == (int)ChatType.UnionSay)
                {
                    m_queueObj[i].name = "ChatItem3";
                }
                else
                {
                    m_queueObj[i].name = "ChatItem";
                }
            }
            else
            {
                m_queueObj[i].name = "ChatItem2";
            }
            if (null != m_queueObj[i])
            {
                PoolManager.instrance.RecycleResource(m_queueObj[i], true);
            }
            m_queueObj[i] = null;
        }
        // Matches the GameObject names of the BtnList children found in Awake. Any other name
        // leaves m_ShowChatType unchanged.
        switch (btn.name)
        {
            case "All":
                m_ShowChatType = (int)ChatType.AllSay;
                break;
            case "Union":
                m_ShowChatType = (int)ChatType.UnionSay;
                m_ShowCurrentLabel.text = XMLManager.GetContentDSTplt(1416);
                break;
            case "Trumpet":
                m_ShowChatType = (int)ChatType.Trumpet;
                m_ShowCurrentLabel.text = XMLManager.GetContentDSTplt(1415);
                break;
            case "Current":
                m_ShowChatType = (int)ChatType.NormalSay;
                m_ShowCurrentLabel.text = XMLManager.GetContentDSTplt(1414);
                break;
            default: break;
        }

        // Non-All tabs also update the send channel through SetSelectChatState.
        if (m_ShowChatType != (int)ChatType.AllSay)
        {
            SetSelectChatState();
            //更改聊天方式
        }
        //清空聊天列表
        m_queueObj.Clear();
        //刷新聊天列表
        RestSetChatList();
    }

    /// <summary>
    /// 初始化按钮
    /// </summary>
    private void SetBtn()
    {
        // Resets the tab state: the first button (All) is white, the rest black, the label shows
        // its content entry, and the send channel falls back to NormalSay.
        for (int i = 0; i < mBtnList.Count; i++)
        {
            if (i == 0)
            {
                m_ShowChatType = (int)ChatType.AllSay;
                mBtnList[i].color = Color.white;
            }
            else
            {
                mBtnList[i].color = Color.black;
            }
        }
        m_ShowCurrentLabel.text = XMLManager.GetContentDSTplt(1409);
        m_ShowChatType = (int)ChatType.AllSay;
        m_ChatType = (int)ChatType.NormalSay;
        m_SelectBtn = null;
    }
}
