/*
 * Builds lists of non-god equipment (strengthenLv not negative) from GameManager.equipList. It
 * clears the caller's list first so the list can be reused, then sorts it with EquipInfo's own
 * ordering.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipModel : Model
{
    public void Init(ref List<EquipInfo> all_equip_list)
    {
        all_equip_list.Clear();
        foreach (var item in GameManager.equipList)
        {
            if (item.Value.strengthenLv < 0)
                continue;
            all_equip_list.Add(item.Value);
        }
        all_equip_list.Sort();
    }
    /// <summary>
    /// Keeps only items whose base template type equals type.
    /// </summary>
    public void InitEquip(int type, ref List<EquipInfo> all_equip_list)
    {
        all_equip_list.Clear();
        T_base_equip_Template temp;
        foreach (var item in GameManager.equipList)
        {
            if (item.Value.strengthenLv < 0)
                continue;
            temp = XMLManager.GetBaseEquipDSTplt(item.Value.id);
            if (temp.type == type)
            {
                all_equip_list.Add(item.Value);
            }
        }
        all_equip_list.Sort();
    }
    
}
