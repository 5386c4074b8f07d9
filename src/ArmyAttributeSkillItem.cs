/*
 * Shows an army skill icon: SetData looks up the detailed skill entry and, only when one exists,
 * activates the item and draws the common-template picture, black when inactive.
 */
using UnityEngine;

public class ArmyAttributeSkillItem : ItemBase
{
    T_base_skillcommon_Template m_skillcomTemp;
    void Awake()
    {
        DoAwake();
    }
    public void SetData( int cur_skillid,bool isActive,System.Action action)
    {
        m_showId = cur_skillid;
        if (XMLManager.baseSkilldetailedDS.HasTemplate(cur_skillid))
        {
            gameObject.SetActive(true);
            // Integer division drops the last two digits, so skill 10203 reads common template
            // 102.
            m_skillcomTemp = XMLManager.GetSkillCommonDSTplt(cur_skillid / 100);
            m_icon.spriteName = m_skillcomTemp.pic;
            if (!isActive)
                m_icon.color = Color.black;
            else
                m_icon.color = Color.white;
        }
    }
}
