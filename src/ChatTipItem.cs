/*
 * Fills a one-line chat tip. SetChatInfo joins the time (format 2), the sender name and the
 * message into one colored string, sizes it to width 525 through UIManager and then left-pivots
 * it.
 */
using UnityEngine;

public class ChatTipItem : MonoBehaviour
{
    private UILabel m_ChatInfo;

    private string m_timerclor = "[B0B3B2]";
    private string m_nameColor = "[34ABFD]";
    private string m_msColor = "[FFFFFF]";
    private void Awake()
    {
        m_ChatInfo = transform.FindChild("ChatInfo").GetComponent<UILabel>();
    }

    public void SetChatInfo(ChatInfo mChinfo)
    {
        string curr_time = MyTool.GetSystemTime(mChinfo.chatTime, 2);
        string tempStr = m_timerclor + curr_time + m_nameColor + mChinfo.playerName + " : " + m_msColor + mChinfo.msg;
        UIManager.instance.GetChatWidth(ref m_ChatInfo, tempStr, 525);
        m_ChatInfo.pivot = UIWidget.Pivot.Left;
    }
}
