/*
 * Fills one slot of a player's hero list with a head picture and level, and carries a selection
 * mark. SetInfo shows both from the hero template and message. ResetMsg clears the message and
 * hides them but leaves the selection as is. SELECT reads and sets whether the Select sprite is
 * enabled.
 */
using UnityEngine;
using selvavel.proto.message;

public class PlayerMsgHeroItem : MonoBehaviour {
	
	// 将领头像
	private UISprite m_iconSpr;

    // 将领等级
    private UILabel m_levelLab;

	// 将领消息
	public ShowHeroMsg m_heroInfo;

    private UISprite m_select;

    public bool SELECT
    {
        get { return m_select.enabled; }
        set 
        {
            if (value)
            {
                m_select.enabled = true;
            }
            else
            {
                m_select.enabled = false;
            }
        }
    }

	void Awake () {
        m_iconSpr = transform.FindChild("Icon").GetComponent<UISprite>();
        m_levelLab = transform.FindChild("Level").GetComponent<UILabel>();
        m_select = transform.FindChild("Select").GetComponent<UISprite>();
	}
	
	public void SetInfo(ShowHeroMsg info)
	{
		m_heroInfo = info;
		T_base_hero_Template tempTemplate = XMLManager.GetHeroTplt(info.heroId);
        m_iconSpr.enabled = true;
        m_iconSpr.spriteName = tempTemplate.head_pic;

        m_levelLab.enabled = true;
        m_levelLab.text = "Lv " + info.level.ToString();
	}

    public void ResetMsg()
    {
        m_heroInfo = null;
        m_iconSpr.enabled = false;
        m_levelLab.enabled = false;
    }
}
