/*
 * Lays out one chat line: Init puts the name and time on the right for the local player's messages
 * and on the left for others', then fills the text and sizes the background to fit it.
 */
using UnityEngine;

public class FriendMailItem : MonoBehaviour
{
    UILabel m_leftTimeLab;
    UILabel m_rightTimeLab;

    UILabel m_contentLab;
    UISprite m_contentBg;

    UILabel m_nameLab;

    void Awake()
    {
        m_leftTimeLab = transform.FindChild("LeftTimeLab").GetComponent<UILabel>();
        m_rightTimeLab = transform.FindChild("RightTimeLab").GetComponent<UILabel>();

        m_contentLab = transform.FindChild("Content").GetComponent<UILabel>();
        m_contentBg = transform.FindChild("Bg").GetComponent<UISprite>();

        m_nameLab = transform.FindChild("Name").GetComponent<UILabel>();
    }

    public void Init(ChatInfo info)
    {
        if (info.playerId == GameManager.uInfo.playerId)
        {
            m_nameLab.pivot = UIWidget.Pivot.Right;

            m_nameLab.transform.localPosition = new Vector3(283, 0, 0);

            m_nameLab.text = GameManager.uInfo.name;

            m_leftTimeLab.text = string.Empty; ;
            m_leftTimeLab.enabled = false;
            m_rightTimeLab.enabled = true;

            m_rightTimeLab.text = MyTool.GetSystemTime(info.chatTime, 6);
        }
        else
        {
            m_nameLab.pivot = UIWidget.Pivot.Left;

            m_nameLab.transform.localPosition = new Vector3(-424, 0, 0);

            // For other senders the name comes from UIManager.instance.selectFriendInfo, so that
            // must be set before Init.
            m_nameLab.text = UIManager.instance.selectFriendInfo.friendName;

            m_leftTimeLab.enabled = true;

            m_rightTimeLab.text = string.Empty;
            
            m_rightTimeLab.enabled = false;

            m_leftTimeLab.text = MyTool.GetSystemTime(info.chatTime, 6);
        }

        m_contentLab.text = info.msg;

        // The background is the label's laid-out height plus 50; for example, a label 40 high
        // gives a background of 90.
        m_contentBg.height = (int)m_contentLab.localSize.y + 50;
    }
}
