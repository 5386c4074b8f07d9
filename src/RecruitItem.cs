/*
 * Shows one reward icon with a quality frame and a count. Init looks the id up first as a base
 * item, otherwise as equipment, and maps a god-equipment id to its equip_type first. m_icon and
 * m_showId are inherited from ItemBase.
 */
using UnityEngine;

public class RecruitItem : ItemBase
{
	private UISprite m_quality;
	private UILabel m_numLabel;

	void Awake()
	{
		DoAwake();
		
		m_quality = transform.FindChild("Quality").GetComponent<UISprite>();
		m_numLabel = transform.FindChild("Num").GetComponent<UILabel>();
	}

	public void Init(int id,int num)
	{
		m_showId = id;
		if(XMLManager.baseItemDS.HasTemplate(id))
		{
			T_base_item_Template temp =  XMLManager.GetBaseItemSDTplt(id);
			m_icon.atlas = GameManager.AtlasDictionary["Atlas_IconAtlas"];
			m_icon.spriteName = temp.pic_id;
			m_quality.spriteName = "quality"+temp.quality;
		}
		else
		{
			// A god-equipment id that is not also a plain equip id is swapped for its equip_type,
			// so the equip template below is read with that id.
			if(!XMLManager.baseEquipDS.HasTemplate(id) && XMLManager.baseGodequip.HasTemplate(id))
			{
				T_base_godequip_Template godtemp = XMLManager.GetGodequip(id);
				m_showId = godtemp.equip_type;
			}
			T_base_equip_Template temp =  XMLManager.GetBaseEquipDSTplt(m_showId);
			m_icon.atlas = GameManager.AtlasDictionary["Atlas_EquipAtlas"];
			m_icon.spriteName = temp.pic;
			// Equip type 7 uses the "s_quality" frame prefix instead of "quality".
			if(temp.type == 7)
			{
				m_quality.spriteName = "s_quality"+temp.quality;
			}
			else
			{
				m_quality.spriteName = "quality"+temp.quality;
			}
		}
		m_numLabel.text = num.ToString();
	}
}
