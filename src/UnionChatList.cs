/*
 * Lists guild members with private chat records, one pooled GangChatInfoItem row per record.
 * SetUnionChatInfo rebuilds the list from a full message, reusing existing rows before fetching
 * new ones from the pool. RefreshUnionChatInfo appends one row after the last filled slot. Rows
 * are hidden rather than destroyed, so the row list only grows.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;

public class UnionChatList : MonoBehaviour {

    GameObject m_CloseBtn;
    UILabel m_RefreshTimer;
    UILabel noChatTip;
    UITable m_Table;
    UIScrollView m_ScrollView;
    /// <summary>
    /// Index of the next free row. SetUnionChatInfo sets it to the record count, and each appended
    /// record advances it.
    /// </summary>
    int playerIndex;
    List<GangChatInfoItem> m_chatItemList = new List<GangChatInfoItem>();

	void Awake () 
    {
        m_Table = transform.FindChild("ChatListPanle/UITable").GetComponent<UITable>();
        noChatTip = transform.FindChild("noChatTip").GetComponent<UILabel>();
        m_CloseBtn = transform.FindChild("CloseBtn").gameObject;
        UIEventListener.Get(m_CloseBtn).onClick = CloseUI;
    }

    /// <summary>
    /// Clears UnionPanel's flags, hides the empty tip and all rows, then raises the shared close
    /// event.
    /// </summary>
    void CloseUI(GameObject obj)
    {
        UnionPanel.instance.isBugUnion = false;
        UnionPanel.instance.ResetType() ;
        noChatTip.gameObject.SetActive(false);
        for (int i = 0; i < m_chatItemList.Count; i++)
        {
            m_chatItemList[i].gameObject.SetActive(false);
        }
        NotifyManager.RaiseEventHandle(FunctionAction.Action_CloseGangSecondUI.ToString());
    }

    public void SetUnionChatInfo(selvavel.proto.message.ResGangChatMsg gInfo)
    {
        int _count = gInfo.gangChats.Count;
        playerIndex = _count;
        noChatTip.gameObject.SetActive(_count == 0);
        for (int i = 0; i < _count; i++)
        {
            if (i < m_chatItemList.Count)
            {
                m_chatItemList[i].SetInfo(gInfo.gangChats[i].head, gInfo.gangChats[i].targetPlayerName, gInfo.gangChats[i].level, CaculateLeaveTime(gInfo.gangChats[i].logoutTime), gInfo.gangChats[i].targetPlayerId, gInfo.gangChats[i].mesNum,gInfo.gangChats[i].vip);
                m_chatItemList[i].gameObject.SetActive(true);
            }
            else
            {
                GameObject newChatItem = PoolManager.instrance.GetResource("GangChatInfoItem", m_Table.transform, -1);
                m_chatItemList.Add(newChatItem.GetComponent<GangChatInfoItem>());
                newChatItem.GetComponent<GangChatInfoItem>().SetInfo(gInfo.gangChats[i].head, gInfo.gangChats[i].targetPlayerName, gInfo.gangChats[i].level, CaculateLeaveTime(gInfo.gangChats[i].logoutTime), gInfo.gangChats[i].targetPlayerId, gInfo.gangChats[i].mesNum, gInfo.gangChats[i].vip);
            }
        }

        // Hides rows left over from an earlier, longer list. Example: with 5 rows and 3 records, i
        // runs 1 then 0, hiding rows 4 and 3.
        for (int i = m_chatItemList.Count - gInfo.gangChats.Count - 1; i >= 0; i--)
        {
            m_chatItemList[gInfo.gangChats.Count + i].gameObject.SetActive(false);
        }

        m_Table.repositionNow = true;
    }

    public void RefreshUnionChatInfo(selvavel.proto.message.SyncSendGangChatMsg gInfo)
    {
        noChatTip.gameObject.SetActive(false);
        
        // An appended record reuses a hidden row at playerIndex when one exists; otherwise it
        // takes a new row from the pool.
        if (playerIndex < m_chatItemList.Count)
        {
            m_chatItemList[playerIndex].SetInfo(gInfo.chat.head, gInfo.chat.targetPlayerName, gInfo.chat.level, CaculateLeaveTime(gInfo.chat.logoutTime), gInfo.chat.targetPlayerId, gInfo.chat.mesNum, gInfo.chat.vip);
            m_chatItemList[playerIndex].gameObject.SetActive(true);
        }
        else
        {
            GameObject newChatItem = PoolManager.instrance.GetResource("GangChatInfoItem", m_Table.transform, -1);
            m_chatItemList.Add(newChatItem.GetComponent<GangChatInfoItem>());
            newChatItem.GetComponent<GangChatInfoItem>().SetInfo(gInfo.chat.head, gInfo.chat.targetPlayerName, gInfo.chat.level, CaculateLeaveTime(gInfo.chat.logoutTime), gInfo.chat.targetPlayerId, gInfo.chat.mesNum, gInfo.chat.vip);
        }
        playerIndex++;
        m_Table.repositionNow = true;
    }

     /// <summary>
     /// Formats the time since logout, and a logout time of 0 gives template 1306. Otherwise the
     /// gap divided by 3600 gives whole hours when both times are in seconds. It shows as "&lt;1"
     /// under an hour, as hours under 24, and as whole days after that, each prefixed by template
     /// 1307. Example: a gap of 90000 is 25 hours, shown as 1 day.
     /// </summary>
     string CaculateLeaveTime(long lastTime)
    {

        string _timer;
        string _currLevel = XMLManager.GetContentDSTplt(1307);
        if (lastTime == 0)
        {
            _timer = XMLManager.GetContentDSTplt(1306);
        }
        else
        {
            long _time = (GameManager.uInfo.sysCurrentTime - lastTime) / 3600;
            if (_time<1)
            {
                _timer = _currLevel + "<" + "1" + XMLManager.GetContentDSTplt(994);
            }
            else if (_time < 24)
            {
                _timer = _currLevel + _time + XMLManager.GetContentDSTplt(994);
            }
            else
            {
                _timer = _currLevel + _time / 24 + XMLManager.GetContentDSTplt(3156);
            }
        }

        return _timer;
    }


}
