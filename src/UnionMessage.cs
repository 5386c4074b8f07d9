/*
 * Union chat panel: it shows the latest union messages, adds new ones when the union chat refresh
 * event fires while it is enabled, and sends typed text as type-6 chat. Sending masks listed
 * words, blocks a repeat of the previous message and dims the send button. LateUpdate shows the
 * remaining wait and re-enables sending when GameManager's chat-forbid flag runs out. InitChatData
 * must be called on each opening, since it supplies the notice object that closing reactivates;
 * closing returns every chat row to the pool.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UnionMessage : MonoBehaviour
{
    /// <summary>
    /// 关闭按钮
    /// </summary>
    private GameObject m_CloseBtn;
    /// <summary>
    /// 发送按钮
    /// </summary>
    private GameObject m_SendBtn;
    /// <summary>
    /// 记录文本
    /// </summary>
    private UITable m_Table;
    /// <summary>
    /// 记录模块
    /// </summary>
    private GameObject m_CreateItem;
    /// <summary>
    /// 滚动 容器
    /// </summary>
    private UIScrollView m_ScrollView;
    /// <summary>
    /// 输入框
    /// </summary>
    private UIInput m_Inputext;
    /// <summary>
    /// isFobtit
    /// </summary>
    private bool m_forbidden;
    /// <summary>
    /// 发送按钮的Label
    /// </summary>
    private UILabel m_SendLable;
    private UIScrollBar m_ScrllBar;
    private GameObject m_RecordNotice;
    /// <summary>
    /// Shown chat rows in display order, oldest first, capped at CHAT_UNION_MAX_NUM.
    /// </summary>
    private List<GameObject> m_queueObj = new List<GameObject>();
    /// <summary>
    /// Holds up to two of the last submitted texts, used to find a repeat.
    /// </summary>
    private List<string> m_SendContent = new List<string>();
    /// <summary>
    /// Number of characters kept from a message; a 60-character text is sent as its first 50.
    /// </summary>
    private int maxChatLength = 50;

    void Awake()
    {
        UIEventListener.Get(transform.FindChild("CloseBtn").gameObject).onClick = CloseMessagePanel;
        UIEventListener.Get(transform.FindChild("SendBtn").gameObject).onClick =SendMessage;
        m_Table = transform.FindChild("UnionChatView/UITable").GetComponent<UITable>();
        m_ScrollView = transform.FindChild("UnionChatView").GetComponent<UIScrollView>();
        m_Inputext = transform.FindChild("ChatString").GetComponent<UIInput>();
        m_SendLable = transform.FindChild("SendBtn/Label").GetComponent<UILabel>();
        m_ScrllBar = transform.FindChild("UnionChatView/UIScrollBar").GetComponent<UIScrollBar>();
        m_Table.onReposition = FinishEvent;
    }
    /// <summary>
	/// 每帧刷新
	/// </summary>
	void LateUpdate()
    {
        SetForbitTimerAction();
    }

    /// <summary>
    /// 监听刷新
    /// </summary>
    void OnEnable()
    {
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_UnionChatInfoReFresh), CreateChatInfoList);
    }

    void OnDisable()
    {
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_UnionChatInfoReFresh), CreateChatInfoList);
    }

    /// <summary>
    /// 设置发送按钮的倒计时
    /// </summary>
    private void SetForbitTimerAction()
    {

        // The label shows the wait rounded to a whole second; for example, 4.6 shows as 5. When
        // the remaining time is no more than this frame's deltaTime, sending is re-enabled and the
        // label returns to full opacity.
        if (GameManager.instrance.isForbitChat)
        {
            SetSendLableText(XMLManager.GetContentDSTplt(776) + "(" + Convert.ToInt32(GameManager.instrance.forbitChatTime) + ")");
            if (GameManager.instrance.forbitChatTime <= Time.deltaTime)
            {
                GameManager.instrance.isForbitChat = false;
                SetSendBtnLadle(1f, XMLManager.GetContentDSTplt(776));
                m_forbidden = false;
            }
        }
    }

    /// <summary>
    /// 关闭消息 //清空聊天记录队列
    /// </summary>
    private void CloseMessagePanel(GameObject obj)
    {
        m_RecordNotice.SetActive(true);
        ClearAllChatInfo();
        PoolManager.instrance.RecycleResource(gameObject, false);
    }

    /// <summary>
    /// Sends the message.
    /// </summary>
    private void SendMessage(GameObject obj)
    {
        // m_forbidden is set by every send that gets past these checks and is cleared only when
        // the countdown in SetForbitTimerAction ends.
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
        string msg=m_Inputext.value;
        // Each listed word found in the text is replaced by as many asterisks as it has
        // characters, so a three-character word becomes three asterisks.
        foreach (KeyValuePair<int,T_base_error_Template> temp in XMLManager.baseError.DataSet)
        {
            if(msg.Contains(temp.Value.word))
            {
                string newMsg=string.Empty;
                int lenth=temp.Value.word.Length;
                for (int i = 0; i < lenth; i++)
                {
                    newMsg+="*";
                }
                msg=msg.Replace(temp.Value.word,newMsg);
            }
        }
        m_forbidden = true;
        // The masked but not yet shortened text is stored before the repeat check, so the check
        // compares this message with the previous one.
        SaveContent(msg);
        //判断上次发送 和 输入框的文字是否一样
        if (!CheckContentAsSame())
        {
            // A new message starts the normal wait and is sent. A repeat starts the second wait,
            // shows a warning and is not sent, and each case uses its own label font size.
            m_SendLable.fontSize = 30;
            GameManager.instrance.ChatDownTimerAction(GlobelManager.CHAT_FROBITTIMER);
            if (msg.Length > maxChatLength)
            {
                msg = msg.Substring(0, maxChatLength);
            }
            TcpSend.ReqChat(6, msg,0);
        }
        else
        {
            m_SendLable.fontSize = 28;
            GameManager.instrance.ChatDownTimerAction(GlobelManager.CHAT_FROBITTIMER2);
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1281));
            // After a repeat is caught, the oldest entry is dropped, so only the latest message is
            // kept.
            m_SendContent.RemoveAt(0);
        }
        m_Inputext.value = null;
        m_Inputext.label.text = null;
        // After any send attempt, the input is cleared and the button is dimmed to 0.3 alpha until
        // the countdown restores it.
        SetSendBtnLadle(0.3f,XMLManager.GetContentDSTplt(776));
    }

    /// <summary>
    /// 判断 上次发送的 和  输入框的消息是否一样，
    /// </summary>
    private bool CheckContentAsSame()
    {
        // Example: sending "hi" twice leaves ["hi", "hi"], which counts as a repeat, and
        // SendMessage then drops the first entry.
        if (m_SendContent.Count == 2 && m_SendContent[0].Equals(m_SendContent[1]))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 保存发送的记录
    /// </summary>
    /// <param name="text"></param>
    private void SaveContent(string text)
    {
        // Keeps at most two entries, dropping the oldest first.
        if (m_SendContent.Count == 2)
        {
            m_SendContent.RemoveAt(0);
        }
        m_SendContent.Add(text);
    }
    /// <summary>
    /// 发送按钮的文字
    /// </summary>
    /// <param name="mValue"></param>
    private void SetSendBtnLadle(float mValue, string strLabl)
    {
        if (null != m_SendLable)
        {
            m_SendLable.color = new Color(1, 1, 1, mValue);
            SetSendLableText(strLabl);
        }
    }

    private void SetSendLableText(string lablText)
    {
        m_SendLable.text = lablText;
    }

    /// <summary>
    /// 更具排列的数量从画 预制体队列并且 挂载数据
    /// </summary>
    /// <param name="args"></param>
    private void CreateChatInfoList(params object[] args)
    {
        ChatInfo mInfo = (ChatInfo)args[0];
        // Only union messages of type 6 are added. When the cap is reached, the oldest row is
        // recycled before the new one is added.
        if (mInfo.type == 6)//工会消息6
        {
            int maxCount = m_queueObj.Count;
            if (maxCount >= GlobelManager.CHAT_UNION_MAX_NUM)
            {
                PoolManager.instrance.RecycleResource(m_queueObj[0], false);
                m_queueObj.RemoveAt(0);
                m_Table.repositionNow = true;
            }
            UIWidget.Pivot oldPivot = UIWidget.Pivot.TopLeft;
            Debug.Log("ss = "+mInfo.gangLogType);
            if (mInfo.type == 7 && mInfo.gangLogType != 0)
            {
                m_CreateItem = PoolManager.instrance.GetResource("ChatItem3", m_Table.transform, -1);
            }
            else
            {
                m_CreateItem = PoolManager.instrance.GetResource("ChatItem", m_Table.transform, -1);
            }
            ChatItem item = m_CreateItem.GetComponent<ChatItem>();
            item.SetChatInfo(mInfo, oldPivot, false, ChatType.UnionSay);
            m_queueObj.Add(m_CreateItem);
            // Repositioning the table fires FinishEvent, which moves the scroll bar to the end so
            // the newest row is in view.
            m_Table.repositionNow = true;
            m_CreateItem = null;
            item = null;
        }
    }

    /// <summary>
    /// 滚动跳转
    /// </summary>
    private void FinishEvent()
    {
        m_ScrllBar.value = 1;
    }

    /// <summary>
    /// 每次进来创建聊天记录
    /// </summary>
    public void InitChatData(GameObject obj)
    {
        m_Inputext.value = null;
        m_RecordNotice = obj;
        int maxCount = GameManager.instrance.ChatUnionList.Count;
        m_queueObj.Clear();
        ChatInfo mInfo = new ChatInfo();
        int inLangth = 0;
        // Only the last CHAT_UNION_MAX_NUM stored messages are shown; for example, with 30 stored
        // and a cap of 20, the loop shows indexes 10 to 29. Type-7 log entries with a nonzero log
        // type use the ChatItem3 prefab.
        if (maxCount > GlobelManager.CHAT_UNION_MAX_NUM)
        {
            inLangth = maxCount - GlobelManager.CHAT_UNION_MAX_NUM;
        }
        for (int i = inLangth; i < maxCount; i++)
        {
            UIWidget.Pivot oldPivot = UIWidget.Pivot.TopLeft;
            mInfo = GameManager.instrance.ChatUnionList[i];
            if (mInfo.type == 7 && mInfo.gangLogType != 0)
            {
                m_CreateItem = PoolManager.instrance.GetResource("ChatItem3", m_Table.transform, -1);
            }
            else
            {
                m_CreateItem = PoolManager.instrance.GetResource("ChatItem", m_Table.transform, -1);
            }
            ChatItem item = m_CreateItem.GetComponent<ChatItem>();
            item.SetChatInfo(GameManager.instrance.ChatUnionList[i], oldPivot, false, ChatType.UnionSay);
            m_queueObj.Add(m_CreateItem);
            m_CreateItem = null;
            item = null;
        }
        m_Table.repositionNow = true;
        mInfo = null;
        m_ScrollView.ResetPosition();
    }

    /// <summary>
    /// 清空所有记录的CHAT血容
    /// </summary>
    private void ClearAllChatInfo()
    {
        for (int i = 0; i < m_queueObj.Count; i++)                                                               //关闭时候清空记录
        {
            if (m_queueObj[i])
            {
                ChatItem item = m_queueObj[i].GetComponent<ChatItem>();

                // Each row gets back the prefab name that matches its type before it goes back to
                // the pool. Entries are set to null but stay in the list until InitChatData clears
                // it.
                if (item.m_Type == 7)
                {
                    m_queueObj[i].name = "ChatItem3";
                }
                else
                {
                    m_queueObj[i].name = "ChatItem";
                }

                if (null != m_queueObj[i])                                               //当前的对象如果存在 就回收释放资源
                {
                    PoolManager.instrance.RecycleResource(m_queueObj[i], true);
                }
                m_queueObj[i] = null;
            }
        }
    }

}
