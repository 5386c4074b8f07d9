/*
 * Builds a tooltip for a god equipment id from its godequip template and the equipment template it
 * refers to. The grid lists one row per main attribute, one promote halo row and one row per stage
 * attribute. Rows are EquipMainAttrItem objects taken from the pool when needed and kept for
 * reuse, so later calls reactivate existing rows and hide any surplus. The background height
 * follows the row count, and SetPosition places the tip by the mouse.
 */
using System.Collections.Generic;
using UnityEngine;

public class GodEquipTips : MonoBehaviour
{
    private UILabel m_nameLab;
    private UILabel m_stageLab;
    private UILabel m_powerLab;
    private UIGrid m_attrGrid;
    private UISprite m_bg;

    /// <summary>
    /// A pooled row cache that only grows; its index matches signId, and rows past the current
    /// count stay inactive.
    /// </summary>
    private List<EquipMainAttrItem> m_attrList = new List<EquipMainAttrItem>();
    private int m_halfScreenWidth;
    private int m_halfScreenHeight;
    // Use this for initialization
    void Awake()
    {
        m_nameLab = transform.FindChild("Panel/Name").GetComponent<UILabel>();
        m_stageLab = transform.FindChild("Panel/Stage").GetComponent<UILabel>();
        m_powerLab = transform.FindChild("Panel/Power").GetComponent<UILabel>();
        m_attrGrid = transform.FindChild("Panel/BaseAttr").GetComponent<UIGrid>();
        m_bg = transform.FindChild("Panel/Bg").GetComponent<UISprite>();

        UIRoot root = FindObjectOfType<UIRoot>();
        if (null != root)
        {
            float ratio = root.activeHeight / (float)Screen.height;
            m_halfScreenWidth = (int)(Mathf.CeilToInt(Screen.width * ratio) * 0.5f);
            m_halfScreenHeight = (int)(Mathf.CeilToInt(Screen.height * ratio) * 0.5f);
        }
        else
        {
            m_halfScreenWidth = (int)GlobelManager.HALF_SCREEN_WIDTH;
            m_halfScreenHeight = (int)GlobelManager.HALF_SCREEN_HEIGHT;
        }
    }

    public void SetInfo(int id)
    {
        T_base_godequip_Template godequip_info = XMLManager.GetGodequip(id);
        T_base_equip_Template base_info = XMLManager.GetBaseEquipDSTplt(godequip_info.equip_type);
        m_nameLab.text = base_info.name;
        m_nameLab.color = UIManager.instance.getColor(base_info.quality);
        // The stage label is filled through content id 1365 with the stage converted by
        // NumToString.
        ComTool.SetReplaceLabel(m_stageLab, 1365, GameManager.instrance.NumToString(godequip_info.equip_stage));
        m_powerLab.text = godequip_info.equip_power.ToString();

        // signId is the next free row, shared by all three sections so their rows follow one
        // another.
        int signId = 0;
        //祭器的主属性强化
        int count = godequip_info.equip_attribute.Count;
        for (int i = 0; i < count; i++)
        {
            // Past the end of the cache, a new row is taken from the pool under the grid;
            // otherwise the existing row is reactivated.
            if (signId >= m_attrList.Count)
            {
                GameObject item = PoolManager.instrance.GetResource("UI_GodTipsAttrItem", m_attrGrid.transform, -1);
                m_attrList.Add(item.GetComponent<EquipMainAttrItem>());
            }
            else
            {
                if (!m_attrList[signId].gameObject.activeSelf)
                {
                    m_attrList[signId].gameObject.SetActive(true);
                }
            }
            // equip_attribute and equip_value are read by the same index, so equip_value needs at
            // least as many entries.
            m_attrList[signId].SetInfo(XMLManager.GetBaseFightattrnameDSTplt(godequip_info.equip_attribute[i]).desc + XMLManager.GetContentDSTplt(6194), godequip_info.equip_value[i].ToString(), 1f);
            signId++;
        }
        // The halo row is always added, even when there are no main attributes.
        if (signId >= m_attrList.Count)
        {
            GameObject item = PoolManager.instrance.GetResource("UI_GodTipsAttrItem", m_attrGrid.transform, -1);
            m_attrList.Add(item.GetComponent<EquipMainAttrItem>());
        }
        else
        {
            if (!m_attrList[signId].gameObject.activeSelf)
            {
                m_attrList[signId].gameObject.SetActive(true);
            }
        }
        m_attrList[signId].SetInfo(XMLManager.GetContentDSTplt(1384) + XMLManager.GetContentDSTplt(6195), godequip_info.promote_haloslv.ToString(), 1f);
        signId++;
        // Each stage_attribute entry is read as [attribute name, value, required stage].
        count = base_info.stage_attribute.Count;
        for (int i = 0; i < count; i++)
        {
            if (signId >= m_attrList.Count)
            {
                GameObject item = PoolManager.instrance.GetResource("UI_GodTipsAttrItem", m_attrGrid.transform, -1);
                m_attrList.Add(item.GetComponent<EquipMainAttrItem>());
            }
            else
            {
                if (!m_attrList[signId].gameObject.activeSelf)
                {
                    m_attrList[signId].gameObject.SetActive(true);
                }
            }
            string value;
            // Names containing "Per", "Count" or "apReduceHurt" store tenths of a percent, so
            // "125" shows as "12.5%"; other values show unchanged.
            if (base_info.stage_attribute[i][0].Contains("Per") || base_info.stage_attribute[i][0].Contains("Count") || base_info.stage_attribute[i][0].Contains("apReduceHurt"))
            {
                value = ( int.Parse(base_info.stage_attribute[i][1]) / 10f).ToString("f1") + "%";
            }
            else
            {
                value = base_info.stage_attribute[i][1];
            }
            int need_stage = int.Parse(base_info.stage_attribute[i][2]);
            // A stage not yet reached passes 0.5 instead of 1, and adds text from content 1368
            // formatted with the required stage.
            float percent = godequip_info.equip_stage >= need_stage ? 1f : 0.5f;
            string add = godequip_info.equip_stage >= need_stage ? string.Empty : string.Format(XMLManager.GetContentDSTplt(1368), GameManager.instrance.NumToString(need_stage));
            m_attrList[signId].SetInfo(XMLManager.GetBaseFightattrnameDSTplt(base_info.stage_attribute[i][0]).desc + XMLManager.GetContentDSTplt(6196), value + add, percent);
            signId++;
        }
        for (int i = signId; i < m_attrList.Count; i++)
        {
            if (m_attrList[i].gameObject.activeSelf)
            {
                m_attrList[i].gameObject.SetActive(false);
            }
        }
        // Asks the grid to lay out the rows again, since rows may have been added or reactivated.
        m_attrGrid.repositionNow = true;
        // Each row adds 35 to a 140 base, e.g. 4 rows give 280; rows past signId left from a
        // longer previous tip are hidden.
        m_bg.height = 140 + signId * 35;
        SetPosition();
    }

    void SetPosition()
    {
        transform.position = UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition);
        // The tip goes left of the pointer by half the background plus 100, and flips right if it
        // would pass the left edge. Only the bottom is clamped.
        float x = transform.localPosition.x - m_bg.width * 0.5f - 100f;
        if (x < -m_halfScreenWidth + m_bg.width * 0.5f)
        {
            x = transform.localPosition.x + m_bg.width * 0.5f + 100f;
        }

        float y = transform.localPosition.y;
        if (y < -m_halfScreenHeight + m_bg.height)
        {
            y = -m_halfScreenHeight + m_bg.height;
        }
        transform.localPosition = new Vector3(x, y, -2000f);
    }

}
