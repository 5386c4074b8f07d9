/*
 * Renders one row of the notice title list: its title, a type label, a left status flag and a
 * background that marks selection. GameNotice creates the rows, fills them through InitData and
 * toggles IsSelect when a row is clicked.
 */
using UnityEngine;

public class GameNoticeItem : MonoBehaviour
{
    private UISprite m_bgBtn;
    private UILabel m_btnDesc;
    private bool m_select;
    private int m_noticeId;
    private UILabel m_NoticeType;
    private UISprite m_LeftFlag;
    void Awake()
    {
        m_bgBtn = GetComponent<UISprite>();
        m_btnDesc = transform.FindChild("BtnDesc").GetComponent<UILabel>();
        m_NoticeType = transform.FindChild("Activte/Desp").GetComponent<UILabel>();
        m_LeftFlag = transform.FindChild("LeftFlag").GetComponent<UISprite>();
    }

    public bool IsSelect
    {
        get { return m_select; }
        // Selecting or deselecting swaps the background sprite and always sets the left flag to
        // the red sprite.
        set
        {
            m_select = value;
            m_bgBtn.spriteName = m_select ? "vip_blue_btn" : "vip_black_btn";
            m_LeftFlag.spriteName = "hall_notice_red";
        }
    }
    public void InitData(GameNoticeTitleInfo m_info)
	{
		m_noticeId = m_info.id;
		m_btnDesc.text = m_info.title;
		if (m_info.type == 0)
		{
			m_NoticeType.text = XMLManager.GetContentDSTplt(1411);
		}
		else
		{
			m_NoticeType.text = XMLManager.GetContentDSTplt(1116);
		}
        // statu 1 shows the red flag and 0 the green one; any other value leaves the flag
        // unchanged.
        if (m_info.statu == 1)
        {
            m_LeftFlag.spriteName = "hall_notice_red";
        }
        else if (m_info.statu == 0)
        {
            m_LeftFlag.spriteName = "hall_notice_green";
        }
        // A selected row keeps its highlighted background across a refresh.
        if (!m_select)
        {
            m_bgBtn.spriteName = "vip_black_btn";
        } 
	}

    /// <summary>
    /// Besides returning the id, this sets statu to 1 on the matching title in the shared list, so
    /// the next InitData shows the red flag.
    /// </summary>
    public int GetNoticeId()
    {
        for (int i = 0; i < GameManager.gameNoticeTitlelList.Count; i++)
        {
            if (GameManager.gameNoticeTitlelList[i].id == m_noticeId)
            {
                GameManager.gameNoticeTitlelList[i].statu = 1;
                break;
            }
        }
        return m_noticeId;
    }
}
