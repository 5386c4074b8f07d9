/*
 * Runs the friend chat window. DoAwake caches widgets and wires the close and send buttons, Init
 * fills the table with pooled chat items from UIManager.instance.friendChatMsgList, and
 * RefreshMailList appends one item per Action_RefreshFriendChat event while the window is active.
 * m_mailItemList tracks the pooled items so they go back to PoolManager when the window closes,
 * either from the close button or when CheckFriendExist finds the friendship gone. Each table
 * reposition calls ResetPosition to adjust the scroll view.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FriendMail : MonoBehaviour
{
    UILabel m_mailFriendName;

    UILabel m_sendMailContent;
    UILabel m_sendBtnLab;

    UIScrollView m_scrollView;
    UITable m_table;

    int m_curPlayerId;
    int m_curFriendId;

    TweenAlpha m_contentTA;

    List<GameObject> m_mailItemList = new List<GameObject>();

    /// <summary>
    /// This is not Unity's Awake, so it must be called before Init, sending or refreshing, because
    /// all of them use the fields set here.
    /// </summary>
    public void DoAwake()
    {
        m_mailFriendName = transform.FindChild("Name").GetComponent<UILabel>();

        m_sendMailContent = transform.FindChild("Panel/Input").GetComponent<UILabel>();

        m_scrollView = transform.FindChild("ItemList").GetComponent<UIScrollView>();
        m_table = m_scrollView.transform.FindChild("Table").GetComponent<UITable>();

        m_table.onReposition = ResetPosition;

        UIEventListener.Get(transform.FindChild("CloseBtn").gameObject).onClick = DoCloseMail;

        UIEventListener.Get(transform.FindChild("Button").gameObject).onClick = DoSendMsg;
    }

    void OnEnable()
    {
        // Subscribes only while enabled, so deactivating the window in DoCloseMail or
        // CheckFriendExist also unsubscribes.
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshFriendChat), RefreshMailList);
    }

    void OnDisable()
    {
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshFriendChat), RefreshMailList);
    }

    /// <summary>
    /// Items from earlier Init calls are recycled only when the chat closes (DoCloseMail or
    /// CheckFriendExist), so calling Init again without closing adds a duplicate set.
    /// </summary>
    public void Init(int player_id, int friend_id)
    {
        if (GameManager.friendMsgDic.ContainsKey(friend_id))
        {
            m_mailFriendName.text = GameManager.friendMsgDic[friend_id].friendName;
        }
        
        // m_curPlayerId is the chat target for DoSendMsg, and m_curFriendId is the friendship
        // record id that CheckFriendExist looks up.
        m_curPlayerId = player_id;

        m_curFriendId = friend_id;

        for (int i = 0, num = UIManager.instance.friendChatMsgList.Count; i < num; ++i)
        {
            ChatInfo info = UIManager.instance.friendChatMsgList[i];

            GameObject go;
            UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;

            // The local player's own messages use the ChatItem2 prefab pinned top right; others
            // use ChatItem pinned top left.
            if (info.playerId == GameManager.uInfo.playerId)
            {
                go = PoolManager.instrance.GetResource("ChatItem2", m_table.transform, LayerMask.NameToLayer("UI"));

                pivot = UIWidget.Pivot.TopRight;
            }
            else
            {
                go = PoolManager.instrance.GetResource("ChatItem", m_table.transform, LayerMask.NameToLayer("UI"));
            }

            go.GetComponent<ChatItem>().SetChatInfo(info, pivot, false, ChatType.NormalSay);

            m_mailItemList.Add(go);
        }

        m_table.repositionNow = true;
    }

    void ResetPosition()
    {
        // Runs after each table layout. It sets the vertical scroll bar to 1 and updates the view
        // so the content position follows the new layout.
        m_scrollView.verticalScrollBar.value = 1;
        m_scrollView.UpdatePosition();
    }

    void DoSendMsg(GameObject obj)
    {
        // Empty text, or text equal to content entry 827, is refused with a message and nothing is
        // sent.
        if (string.IsNullOrEmpty(m_sendMailContent.text) || m_sendMailContent.text.CompareTo(XMLManager.GetContentDSTplt(827)) == 0)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(828));

            return;
        }

        TcpSend.ReqChat(4, m_sendMailContent.text, m_curPlayerId);

        // Both the UIInput value and the label text are cleared so the input shows empty after
        // sending.
        m_sendMailContent.GetComponent<UIInput>().value = null;
        m_sendMailContent.text = null;
    }

    void DoCloseMail(GameObject obj)
    {
        RecycleMailItems();

        UIManager.instance.hallView.CloseMask();
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CloseFriendMask));

        gameObject.SetActive(false);
    }

    void RecycleMailItems()
    {
        for (int i = 0, num = m_mailItemList.Count; i < num; ++i)
        {
            PoolManager.instrance.RecycleResource(m_mailItemList[i], false);
        }

        m_mailItemList.Clear();
    }

    void RefreshMailList(params object[] args)
    {
        // Events that arrive while the window is inactive are dropped here.
        if (!gameObject.activeSelf)
        {
            return;
        }

        ChatInfo info = (ChatInfo)args[0];
        // Once the count reaches MAX_FRIEND_CHAT_NUM, the oldest item is recycled and removed
        // before each new one is added.
        if (m_mailItemList.Count >= GlobelManager.MAX_FRIEND_CHAT_NUM)
        {
            PoolManager.instrance.RecycleResource(m_mailItemList[0], false);
            m_mailItemList.RemoveAt(0);
        }

        GameObject go;
        UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;

        if (info.playerId == GameManager.uInfo.playerId)
        {
            go = PoolManager.instrance.GetResource("ChatItem2", m_table.transform, LayerMask.NameToLayer("UI"));

            pivot = UIWidget.Pivot.TopRight;
        }
        else
        {
            go = PoolManager.instrance.GetResource("ChatItem", m_table.transform, LayerMask.NameToLayer("UI"));
        }

        // Clears the unread mark on the friendList entry whose other id is the sender.
        for (int i = 0, num = GameManager.friendList.Count; i < num; ++i)
        {
            if (info.playerId == (GameManager.uInfo.playerId == GameManager.friendList[i].playerIdA ? GameManager.friendList[i].playerIdB : GameManager.friendList[i].playerIdA))
            {
                GameManager.friendList[i].isHaveChatInfo = 0;
                break;
            }
        }

        go.GetComponent<ChatItem>().SetChatInfo(info, pivot, false, ChatType.NormalSay);

        m_mailItemList.Add(go);

        m_table.repositionNow = true;
    }

    /// <summary>
    /// Closes the chat when the record with m_curFriendId is missing or has state 0; any other
    /// state leaves it open. Unlike DoCloseMail, this path does not raise Action_CloseFriendMask.
    /// </summary>
    public void CheckFriendExist()
    {
        for (int i = 0, num = GameManager.friendList.Count; i < num; ++i)
        {
            if (GameManager.friendList[i].id == m_curFriendId)
            {
                if (GameManager.friendList[i].state == 0)
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(862));

                    RecycleMailItems();

                    UIManager.instance.hallView.CloseMask();
                    gameObject.SetActive(false);
                }

                return;
            }
        }

        UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(862));

        RecycleMailItems();

        UIManager.instance.hallView.CloseMask();
        gameObject.SetActive(false);
    }
}
