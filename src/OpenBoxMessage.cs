/*
 * Fills a text label from a list of strings using content template 2533. Entries 0 and 1 go in as
 * they are, and the third argument is a name looked up from the id in entry 2.
 */
using System.Collections.Generic;
using UnityEngine;


public class OpenBoxMessage : MonoBehaviour
{

    private UILabel text;
    void Awake()
    {
        text = transform.FindChild("Label").GetComponent<UILabel>();
    }


    public void Init(List<string> data)
    {
        string godName = string.Empty;
        // Entry 3 chooses the table: "1" for items and "2" for equips; any other value leaves the
        // name empty. data needs at least four entries.
        switch (data[3])
        {
            case "1":
                T_base_item_Template item = XMLManager.GetBaseItemSDTplt(int.Parse(data[2]));
                godName = item.name;
                break;
            case "2":
                int equipId = int.Parse(data[2]);
                if (!XMLManager.baseEquipDS.HasTemplate(equipId) && XMLManager.baseGodequip.HasTemplate(equipId))
                {
                    equipId = XMLManager.GetGodequip(equipId).equip_type;
                }
                T_base_equip_Template equip = XMLManager.GetBaseEquipDSTplt(equipId);
                godName = equip.name;
                break;
        }
        ComTool.SetReplaceLabel(text, 2533, data[0], data[1], godName);
    }
}
