/*
 * Fills one slot of a player's army list. SetInfo stores the army message, looks up its template
 * for the head picture and shows icon and level. ResetMsg clears the message and hides both, so
 * the slot looks empty.
 */
using UnityEngine;
using selvavel.proto.message;

public class PlayerMsgArmyItem : MonoBehaviour
{

    // 兵种头像
    private UISprite m_iconSpr;

    // 兵种等级
    private UILabel m_levelLab;

    // 兵种消息
    public ShowArmyMsg m_armyInfo;

    void Awake()
    {
        m_iconSpr = transform.FindChild("Icon").GetComponent<UISprite>();
        m_levelLab = transform.FindChild("Level").GetComponent<UILabel>();
    }

    public void SetInfo(ShowArmyMsg info)
    {
        m_armyInfo = info;
        T_base_army_Template tempTemplate = XMLManager.GetArmyTplt(info.armyId);
        m_iconSpr.enabled = true;
        m_levelLab.enabled = true;
        m_iconSpr.spriteName = tempTemplate.head_pic;
        m_levelLab.text = "Lv " + info.armyLv.ToString();
    }

    public void ResetMsg()
    {
        m_armyInfo = null;
        m_iconSpr.enabled = false;
        m_levelLab.enabled = false;
    }
}
