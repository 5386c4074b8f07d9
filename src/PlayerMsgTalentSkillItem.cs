/*
 * Displays one talent skill slot. SetInfo splits skillId into a common template id and a level,
 * and shows both. ResetMsg hides the icon and level and drops the stored info.
 */
using UnityEngine;
using selvavel.proto.message;

public class PlayerMsgTalentSkillItem : MonoBehaviour
{
    private UISprite m_iconSpr;
    private UILabel m_levelLab;

    public ShowOtcSkillMsg m_skillInfo;

    void Awake()
    {
        m_iconSpr = transform.FindChild("Icon").GetComponent<UISprite>();
        m_levelLab = transform.FindChild("Level").GetComponent<UILabel>();
    }

    public void SetInfo(ShowOtcSkillMsg info)
    {
        m_skillInfo = info;
        m_iconSpr.enabled = true;
        m_levelLab.enabled = true;
        T_base_skillcommon_Template skillCommonTplt = XMLManager.GetSkillCommonDSTplt((int)info.skillId / 100);
        // The full skillId goes into the name so PlayerMsgPanel.DoShowMsg can parse it on press.
        m_iconSpr.name = info.skillId.ToString();
        m_iconSpr.spriteName = skillCommonTplt.pic;
        // The remainder after dividing by 100 is the level: 12305 shows "Lv 5".
        m_levelLab.text = "Lv " + info.skillId % 100;
    }

    public void ResetMsg()
    {
        m_skillInfo = null;
        m_iconSpr.enabled = false;
        m_levelLab.enabled = false;
    }
}
