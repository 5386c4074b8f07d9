/*
 * Shows one description/value label pair; SetInfo writes both texts and applies one alpha to both,
 * fully opaque by default.
 */
using UnityEngine;

public class EquipMainAttrItem : MonoBehaviour
{

    private UILabel m_despLab;
    private UILabel m_valueLab;
    
    void Awake()
    {
        m_despLab = transform.FindChild("Desp").GetComponent<UILabel>();
        m_valueLab = transform.FindChild("Value").GetComponent<UILabel>();
    }
    public void SetInfo(string desp, string value,float alpha=1)
    {
        m_despLab.text = desp;
        m_valueLab.text = value;
        m_despLab.alpha = alpha;
        m_valueLab.alpha = alpha;
    }
}
