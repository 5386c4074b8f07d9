/*
 * Shows one outfit: its name coloured by the quality of its first required equipment, three
 * description lines and six EquipBookItem cells, one for each required equipment id. Init needs
 * need_base_equips to hold at least six ids and outfit_des to hold at least three lines.
 */
using System.Collections.Generic;
using UnityEngine;

public class EquipBookOutFitItem : MonoBehaviour {

    UILabel title;
    List<UILabel> desc = new List<UILabel>();
    List<EquipBookItem> equipBookItemList = new List<EquipBookItem>();

	void Awake () {
        title = transform.FindChild("title").GetComponent<UILabel>();
        for(int i=0; i<3; ++i)
            desc.Add(transform.FindChild("descTable/" + i).GetComponent<UILabel>());

        for (int i = 0; i < 6; i++)
            equipBookItemList.Add(transform.FindChild("view/Table/" + i).GetComponent<EquipBookItem>());

	}

    public void Init(int outFitId)
    {
        T_base_outfit_Template outFitTemplate = XMLManager.GetBaseOutfitDSTplt(outFitId);
        title.text = outFitTemplate.outfit_name;
        title.color = UIManager.instance.getColor(XMLManager.GetBaseEquipDSTplt(int.Parse(outFitTemplate.need_base_equips[0])).quality);

        for (int i = 0; i < 3; i++)
            desc[i].text = outFitTemplate.outfit_des[i];

        for (int i = 0; i < 6; i++)
            equipBookItemList[i].SetInfo(XMLManager.GetBaseEquipDSTplt(int.Parse(outFitTemplate.need_base_equips[i])));
    }
}
