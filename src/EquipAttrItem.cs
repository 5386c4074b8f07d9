/*
 * Fills one equipment tooltip row. DoAwake caches the icon and two attribute labels, and Init must
 * run after it. Init looks up the base equipment template, then writes its sprite and one
 * formatted line for each attribute.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipAttrItem : MonoBehaviour
{
    UISprite m_icon;

    List<UILabel> m_attrList = new List<UILabel>();

    public void DoAwake()
    {
        m_icon = transform.FindChild("Icon").GetComponent<UISprite>();

        m_attrList.Add(transform.FindChild("Table/Attr1").GetComponent<UILabel>());
        m_attrList.Add(transform.FindChild("Table/Attr2").GetComponent<UILabel>());
    }

    public void Init(EquipInfo info)
    {
        // A negative strengthen level means info.id names a Godequip entry, and that entry's
        // equip_type gives the base template id.
        int id = info.strengthenLv >= 0 ? info.id : XMLManager.GetGodequip(info.id).equip_type;
        if (XMLManager.baseEquipDS.HasTemplate(id))
        {
            T_base_equip_Template equip = XMLManager.GetBaseEquipDSTplt(id);
            m_icon.spriteName = equip.pic;
            int count = m_attrList.Count;
            for (int i = 0; i < count; ++i)
            {
                if (i < equip.attr_base_value.Count)
                {
                    m_attrList[i].enabled = true;
                    // The value is the base plus the growth times the level, with negative levels
                    // counted as 0. For example, base 100, growth 5 and level 3 give 115.
                    float value = float.Parse(equip.attr_base_value[i], System.Globalization.CultureInfo.InvariantCulture) + float.Parse(equip.attr_strengthen_grow[i], System.Globalization.CultureInfo.InvariantCulture) * Mathf.Max(0, info.strengthenLv);
                    string strValue = string.Empty;
                    T_base_fightattrname_Template key = XMLManager.GetBaseFightattrnameDSTplt(equip.attr_name[i]);
                    if (equip.attr_name[i].Contains("Per") || equip.attr_name[i].Contains("Count") || equip.attr_name[i].Contains("apReduceHurt"))
                    {
                        // Names with Per, Count or apReduceHurt are stored in tenths, so 115 is
                        // shown as 11.5%.
                        strValue = value / 10f + "%";
                    }
                    else
                    {
                        strValue = ((int)value).ToString();
                    }
                    ComTool.SetReplaceLabel(m_attrList[i], 16, key.desc, strValue);
                }
                else
                {
                    // Labels beyond the template's attribute count are hidden.
                    m_attrList[i].enabled = false;
                }
            }
        }
    }
}
