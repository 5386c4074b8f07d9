/*
 * Shows one stage attribute row: the attribute name with a content suffix, its value, and a
 * description of whether that stage is reached.
 */
using UnityEngine;

public class EquipStageAttrItem : MonoBehaviour
{
    private UILabel m_attrNameLab;
    private UILabel m_attrValueLab;
    private UILabel m_desp;

    void Awake()
    {
        m_attrNameLab = transform.FindChild("AttrName").GetComponent<UILabel>();
        m_attrValueLab = transform.FindChild("Value").GetComponent<UILabel>();
        m_desp = transform.FindChild("Desp").GetComponent<UILabel>();
    }
    /// <summary>
    /// Reached stages are fully opaque and show content 1369. Other stages are drawn at half alpha
    /// and show content 1368, with the stage number, formatted by NumToString, substituted in.
    /// </summary>
    public void SetInfo(string attr_name,string attr_value,int stage,bool is_advance)
    {
        m_attrNameLab.text = attr_name + XMLManager.GetContentDSTplt(6110);
        m_attrValueLab.text = attr_value;
        if (is_advance)
        {
            m_attrNameLab.alpha = 1;
            m_attrValueLab.alpha = 1;
            m_desp.alpha = 1;
            ComTool.SetLabel(m_desp, 1369);
        }
        else
        {
            m_attrNameLab.alpha = 0.5f;
            m_attrValueLab.alpha = 0.5f;
            m_desp.alpha = 0.5f;
            ComTool.SetReplaceLabel(m_desp, 1368, new object[] { GameManager.instrance.NumToString(stage) });
        }
    }
}
