/*
 * Renders one chat row. Awake looks up a name label, a message label, a background sprite, a name
 * click collider and a tag label under fixed child paths, so it must run before any setter. One of
 * three setters then fills the row from either a ChatInfo or a gang chat message. Each setter
 * hides the tag label, records the sender id for name clicks, and builds a header from name and
 * formatted time. It then picks a background sprite and sizes the message label through UIManager.
 * In the AllSay view the tag label is shown and CountPostion moves it down for multi-line
 * messages.
 */
using UnityEngine;

public class ChatItem : MonoBehaviour
{
    private UILabel m_PlayerInfo;
    private UILabel m_ChatInfo;
    private UISprite m_background;
    /// <summary>
    /// Sender id copied from the message by every setter; a click on the name collider sends a
    /// player-info request for it, and 0 suppresses the request.
    /// </summary>
    public int m_PlayId;
    private BoxCollider m_nameCollider;

    /// <summary>
    /// Message type from the last setter: the ChatInfo type, or 4 for both gang-message setters.
    /// </summary>
    public int m_Type;

    /// <summary>
    /// Gang log kind from ChatInfo, or 0 for gang messages; a nonzero value on a type 7 row turns
    /// on the tag label.
    /// </summary>
    public int m_gangLogType;

    /// <summary>
    /// Tag label next to the message: hidden at the start of every setter and shown only in the
    /// AllSay view or for type 7 log rows.
    /// </summary>
    private UILabel m_Funtion;
    /// <summary>
    /// NGUI color markup prefixes; header segments close their color with "[-]".
    /// </summary>
    private string m_YellowColor = "[FF9600]";
    private string m_ExitUnionColor = "[818181]";
    private string m_CurrentColor = "[00FF96]";
    private string m_rightNameColor = "[FFFC00]";
    private string m_leftNameColor = "[00CF92]";

    private void Awake()
    {
        m_PlayerInfo = transform.FindChild("PlayerInfo").GetComponent<UILabel>();
        m_ChatInfo = transform.FindChild("ChatInfo").GetComponent<UILabel>();
        m_background = transform.FindChild("infoBackground").GetComponent<UISprite>();

        // The click area is a child of the name label; setting is_show_name to false disables it
        // so OpenAddFriend cannot fire.
        m_nameCollider = transform.FindChild("PlayerInfo/collider").GetComponent<BoxCollider>();

        m_Funtion = transform.FindChild("Funtion").GetComponent<UILabel>();
        UIEventListener.Get(m_nameCollider.gameObject).onClick = OpenAddFriend;
    }

    /// <summary>
    /// Fills the row from a ChatInfo. The caller's pivot is in force only while the message width
    /// is computed, and the label returns to TopLeft at the end. ChatType.AllSay gives one uniform
    /// header and the tag label; any other value chooses the header by sender and panel.
    /// </summary>
    public void SetChatInfo(ChatInfo mChinfo, UIWidget.Pivot pivot, bool is_show_name = true, ChatType type = ChatType.NormalSay)
    {
        m_Type = mChinfo.type;
        m_Funtion.gameObject.SetActive(false);
        m_nameCollider.enabled = is_show_name;
        m_PlayId = mChinfo.playerId;
        m_gangLogType = mChinfo.gangLogType;
        string curr_time = MyTool.GetSystemTime(mChinfo.chatTime, 3);

        if (type != ChatType.AllSay)
        {
            // Type 7 rows take the local player's header layout even when another player sent
            // them. In the union panel the name comes first and the time after it; elsewhere this
            // branch puts the time before the name.
            if (mChinfo.playerId == GameManager.uInfo.playerId || mChinfo.type == 7)
            {
                if (UIManager.instance.uiState == UIState.UI_UnionPanel)
                    m_PlayerInfo.text = m_rightNameColor + mChinfo.playerName + "[-] " + curr_time;
                else
                    m_PlayerInfo.text = curr_time + m_rightNameColor + mChinfo.playerName;
            }
            else
            {
                if (UIManager.instance.uiState == UIState.UI_UnionPanel)
                    m_PlayerInfo.text = m_YellowColor + mChinfo.playerName + "[-] " + curr_time;
                else
                    m_PlayerInfo.text = m_leftNameColor + mChinfo.playerName + "[-] " + curr_time;
            }
        }
        else
        {
            m_PlayerInfo.text = m_rightNameColor + mChinfo.playerName + "[-] " + curr_time;
        }
        m_ChatInfo.pivot = pivot;
        // Font size is fixed at 30 before sizing; CountPostion later divides the label height by
        // this size plus line spacing.
        m_ChatInfo.fontSize = 30;
        // Each type branch picks a background and sizes the message to width 556 through
        // UIManager; type 2 and the default branch differ only in the AllSay styling further down.
        if (mChinfo.type == 2)
        {
            if (mChinfo.playerId == GameManager.uInfo.playerId)
                m_background.spriteName = "chat_mine_back";
            else
                m_background.spriteName = "chat_other_back";
            UIManager.instance.GetChatWidth(ref m_ChatInfo, mChinfo.msg, 556);
        }
        else if (mChinfo.type == 6)
        {
            // For type 6 in the union panel the choice is inverted: other players get the union
            // background and the local player gets the other-player background.
            if (UIManager.instance.uiState == UIState.UI_UnionPanel)
            {
                if (mChinfo.playerId != GameManager.uInfo.playerId)
                {
                    m_background.spriteName = "chat_union_back2";
                }
                else
                {
                    m_background.spriteName = "chat_other_back";
                }
            }
            else
            {
                if (mChinfo.playerId == GameManager.uInfo.playerId)
                    m_background.spriteName = "chat_mine_back";
                else
                    m_background.spriteName = "chat_other_back";
            }
            UIManager.instance.GetChatWidth(ref m_ChatInfo, mChinfo.msg, 556);
        }
        else if (mChinfo.type == 7)
        {
            // Prefixes template 6091 to the header built above, so the header branches must run
            // before this one.
            m_PlayerInfo.text = m_YellowColor + XMLManager.GetContentDSTplt(6091) + "[-] " + m_PlayerInfo.text;
            if (mChinfo.playerId == GameManager.uInfo.playerId)
                m_background.spriteName = "chat_mine_back";
            else
                m_background.spriteName = "chat_other_back";
            UIManager.instance.GetChatWidth(ref m_ChatInfo, mChinfo.msg, 556);
            // A nonzero log kind adds the tag text through SetFuntionLabl and lowers the
            // background alpha to 0.1; kind 0 leaves the row styled like a normal message.
            if (mChinfo.gangLogType != 0)
            {
                m_Funtion.color = Color.white;
                m_PlayerInfo.color = Color.white;
                SetFuntionLabl(mChinfo.gangLogType);
                m_background.color = new Color(1, 1, 1, 0.1f);
            }
        }
        else
        {
            if (mChinfo.playerId == GameManager.uInfo.playerId)
                m_background.spriteName = "chat_mine_back";
            else
                m_background.spriteName = "chat_other_back";
            UIManager.instance.GetChatWidth(ref m_ChatInfo, mChinfo.msg, 556);
        }

        // AllSay styling: type 2 gets a vertical gradient and template 6092 in the tag, and every
        // other type gets template 6093. Label colors are set to white so the markup colors are
        // not tinted.
        if (type == ChatType.AllSay)
        {
            m_Funtion.gameObject.SetActive(true);
            if (mChinfo.type == 2)
            {
                m_ChatInfo.color = Color.white;
                m_ChatInfo.applyGradient = true;
                m_ChatInfo.gradientTop = new Color(1, 1, 0, 1);
                m_ChatInfo.gradientBottom = new Color(1, 109f / 255, 0, 1);
                m_Funtion.text = m_YellowColor + XMLManager.GetContentDSTplt(6092);
            }
            else
            {
                m_ChatInfo.color = Color.white;
                m_Funtion.text = m_CurrentColor + XMLManager.GetContentDSTplt(6093);
            }
            m_Funtion.color = Color.white;
            m_PlayerInfo.color = Color.white;
            // Runs after GetChatWidth, so localSize already holds the height of the wrapped
            // message.
            CountPostion();
        }
        m_ChatInfo.pivot = UIWidget.Pivot.TopLeft;
    }

    /// <summary>
    /// Click handler for the name collider; sends a request through TcpSend for the stored sender
    /// unless the id is 0.
    /// </summary>
    private void OpenAddFriend(GameObject obj)
    {
        if (m_PlayId != 0)
            TcpSend.ReqChatPlayerInfo(m_PlayId);
    }

    /// <summary>
    /// Maps a gang log kind to its text: kinds 1 to 7 read templates 6094 to 6100 in order, kinds 8
    /// and 9 give the literal "Boss", and any other kind leaves str unchanged.
    /// </summary>
    private void SetLogLabel(int type, ref string str)
    {
        if (type == 1)
        {
            str = XMLManager.GetContentDSTplt(6094);
        }
        else if (type == 2)
        {

            str = XMLManager.GetContentDSTplt(6095);
        }
        else if (type == 3)
        {
            str = XMLManager.GetContentDSTplt(6096);
        }
        else if (type == 4)
        {
            str = XMLManager.GetContentDSTplt(6097);
        }
        else if (type == 5)
        {

            str = XMLManager.GetContentDSTplt(6098);
        }
        else if (type == 6)
        {
            str = XMLManager.GetContentDSTplt(6099);
        }
        else if (type == 7)
        {
            str = XMLManager.GetContentDSTplt(6100);
        }
        else if (type == 8 || type == 9)
        {
            str = "Boss";
        }
    }

    /// <summary>
    /// Shows the tag label with the log text, using the m_ExitUnionColor prefix for kind 3 and the
    /// yellow prefix for the others. An unknown kind leaves Txt null, so the tag shows only the
    /// color prefix.
    /// </summary>
    private void SetFuntionLabl(int type)
    {
        m_Funtion.gameObject.SetActive(true);
        string Txt = null;
        SetLogLabel(type, ref Txt);

        if (type == 3)
            m_Funtion.text = m_ExitUnionColor + Txt;
        else
            m_Funtion.text = m_YellowColor + Txt;
        Txt = null;
    }

    /// <summary>
    /// Estimates the message's row count as its height divided by one line (font size plus
    /// spacing), rounded. Example: height 128 with size 30 and spacing 2 gives 4 rows, so the tag
    /// moves down 40 units; one row leaves it in place.
    /// </summary>
    private void CountPostion()
    {
        Debug.Log((m_ChatInfo.fontSize + m_ChatInfo.spacingY).ToString() + " == " + m_ChatInfo.localSize.y);
        float RowNumber = Mathf.Round(m_ChatInfo.localSize.y / (m_ChatInfo.fontSize + m_ChatInfo.spacingY));
        Vector3 oldFont = m_Funtion.gameObject.transform.localPosition;
        if (RowNumber > 1)
        {
            // The shift is applied to the current local position, and z is set to 0.
            m_Funtion.gameObject.transform.localPosition = new Vector3(oldFont.x, oldFont.y - RowNumber * 10, 0);
        }
    }
    /// <summary>
    /// Gang message variant with fixed type 4 and log kind 0; the header shows the sender field.
    /// The background depends only on whether the sender is the local player, not on the panel
    /// state.
    /// </summary>
    public void SetChatInfo(selvavel.proto.message.GangChatInfoMsg mChinfo, UIWidget.Pivot pivot, bool is_show_name = true, ChatType type = ChatType.NormalSay)
    {
        m_Type = 4;
        m_Funtion.gameObject.SetActive(false);
        m_nameCollider.enabled = is_show_name;
        m_PlayId = mChinfo.sender;
        m_gangLogType = 0;
        string curr_time = MyTool.GetSystemTime(mChinfo.chatTime, 3);

        if (type != ChatType.AllSay)
        {
            if (mChinfo.sender == GameManager.uInfo.playerId)
            {
                if (UIManager.instance.uiState == UIState.UI_UnionPanel)
                    m_PlayerInfo.text = m_rightNameColor + mChinfo.sender + "[-] " + curr_time;
                else
                    m_PlayerInfo.text = curr_time + m_rightNameColor + mChinfo.sender;
            }
            else
            {
                if (UIManager.instance.uiState == UIState.UI_UnionPanel)
                    m_PlayerInfo.text = m_YellowColor + mChinfo.sender + "[-] " + curr_time;
                else
                    m_PlayerInfo.text = m_leftNameColor + mChinfo.sender + "[-] " + curr_time;
            }
        }
        else
        {
            m_PlayerInfo.text = m_rightNameColor + mChinfo.sender + "[-] " + curr_time;
        }
        m_ChatInfo.pivot = pivot;
        m_ChatInfo.fontSize = 30;

        if (mChinfo.sender == GameManager.uInfo.playerId)
            m_background.spriteName = "chat_mine_back";
        else
            m_background.spriteName = "chat_other_back";
        UIManager.instance.GetChatWidth(ref m_ChatInfo, mChinfo.content, 556);

        // In the AllSay view gang messages always use template 6093 and no gradient.
        if (type == ChatType.AllSay)
        {
            m_Funtion.gameObject.SetActive(true);

            m_ChatInfo.color = Color.white;
            m_Funtion.text = m_CurrentColor + XMLManager.GetContentDSTplt(6093);

            m_Funtion.color = Color.white;
            m_PlayerInfo.color = Color.white;
            CountPostion();
        }
        m_ChatInfo.pivot = UIWidget.Pivot.TopLeft;
    }

    /// <summary>
    /// Same flow as the gang SetChatInfo, but the header uses the message's name field, and
    /// GlobelManager.CHAT_TIMER is added to the time before formatting.
    /// </summary>
    public void SetPrivateChatInfo(selvavel.proto.message.GangChatInfoMsg mChinfo, UIWidget.Pivot pivot, bool is_show_name = true, ChatType type = ChatType.NormalSay)
    {
        m_Type = 4;
        m_Funtion.gameObject.SetActive(false);
        m_nameCollider.enabled = is_show_name;
        m_PlayId = mChinfo.sender;
        m_gangLogType = 0;
        string curr_time = MyTool.GetSystemTime(mChinfo.chatTime + GlobelManager.CHAT_TIMER, 3);

        if (type != ChatType.AllSay)
        {
            if (mChinfo.sender == GameManager.uInfo.playerId)
            {
                if (UIManager.instance.uiState == UIState.UI_UnionPanel)
                    m_PlayerInfo.text = m_rightNameColor + mChinfo.name + "[-] " + curr_time;
                else
                    m_PlayerInfo.text = curr_time + m_rightNameColor + mChinfo.name;
            }
            else
            {
                if (UIManager.instance.uiState == UIState.UI_UnionPanel)
                    m_PlayerInfo.text = m_YellowColor + mChinfo.name + "[-] " + curr_time;
                else
                    m_PlayerInfo.text = m_leftNameColor + mChinfo.name + "[-] " + curr_time;
            }
        }
        else
        {
            m_PlayerInfo.text = m_rightNameColor + mChinfo.name + "[-] " + curr_time;
        }
        m_ChatInfo.pivot = pivot;
        m_ChatInfo.fontSize = 30;

        if (mChinfo.sender == GameManager.uInfo.playerId)
            m_background.spriteName = "chat_mine_back";
        else
            m_background.spriteName = "chat_other_back";
        UIManager.instance.GetChatWidth(ref m_ChatInfo, mChinfo.content, 556);

        if (type == ChatType.AllSay)
        {
            m_Funtion.gameObject.SetActive(true);

            m_ChatInfo.color = Color.white;
            m_Funtion.text = m_CurrentColor + XMLManager.GetContentDSTplt(6093);

            m_Funtion.color = Color.white;
            m_PlayerInfo.color = Color.white;
            CountPostion();
        }
        m_ChatInfo.pivot = UIWidget.Pivot.TopLeft;
    }
}
