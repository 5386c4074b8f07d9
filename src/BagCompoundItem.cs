/*
 * One material slot of a synthesis recipe. Init draws the icon and quality frame for an item or a
 * piece of equipment and shows the owned count against the needed count. It adds one to the
 * caller's counter when the need is met and, for equipment, updates the uid the caller will send.
 * Type 0 clears the slot. Clicking the icon shows the drop hint for the shown id, or opens the
 * instance info for it.
 */
using UnityEngine;
using System.Collections.Generic;

public class BagCompoundItem : ItemBase 
{
	private int m_itemId;
	private UISprite m_quality;
	private UILabel m_numLab;
	private int m_type; // 1道具 2装备
	private UISprite m_plusFlag;

	void Awake()
	{
		base.DoAwake();
		m_quality = transform.FindChild("Quality").GetComponent<UISprite>();
		m_numLab = transform.FindChild("Num").GetComponent<UILabel>();
		// The Plus child is optional; when it is absent, m_plusFlag stays null and the check at
		// the end of Init skips it.
		var t = transform.FindChild("Plus");
		if(null != t)
		{
			m_plusFlag = t.GetComponent<UISprite>();
		}
		
		UIEventListener.Get(m_icon.gameObject).onClick = GetDropTips;
    }

    /// <param name="type">类型 1道具 2装备.</param>
    /// <param name="item_id">物品Id.</param>
    /// <param name="need_num">需要的数量.</param>
    /// <param name="enough_num">返回数量是否充足 1-是 0-否.</param>
	public void Init(int type, int item_id, int need_num, ref int enough_num, ref int equip_uid,bool show_flag = false)
	{
		m_itemId = m_showId = item_id;
		int haveNum = 0;
		m_type = type;
		switch(type)
		{
		case 1: //道具显示
			// The icon is hidden while its atlas and sprite are swapped, and shown again once the
			// slot is filled.
			m_icon.gameObject.SetActive(false);
			m_quality.enabled = true;
			m_numLab.enabled = true;
			T_base_item_Template itemTemplate = XMLManager.GetBaseItemSDTplt(item_id);
			m_icon.atlas = GameManager.AtlasDictionary["Atlas_IconAtlas"];
			m_icon.spriteName =itemTemplate.pic_id;
			m_quality.spriteName = "quality" + itemTemplate.quality;
			haveNum = GameManager.instrance.GetItemNum(item_id);
			if(haveNum >= need_num)
			{
				// NGUI color tags colour only the owned number: green when enough, red otherwise.
				// For example, having 3 of 5 shows a red "3" followed by "/5".
				m_numLab.text = "[00ff00]" + haveNum + "[-]/" + need_num;
				enough_num = enough_num + 1;
			}
			else
			{
				m_numLab.text = "[f45438]" + haveNum + "[-]/" + need_num;
			}
			m_icon.gameObject.SetActive(true);
			break;
		case 2://装备显示
			m_icon.gameObject.SetActive(false);
			m_quality.enabled = true;
			m_numLab.enabled = true;
			T_base_equip_Template equipTemplate = XMLManager.GetBaseEquipDSTplt(item_id);
			m_icon.atlas = GameManager.AtlasDictionary["Atlas_EquipAtlas"];
			m_icon.spriteName = equipTemplate.pic;
			// Equipment of type 7 uses the "s_quality" frame sprites instead of "quality".
			if(equipTemplate.type == 7)
			{
				m_quality.spriteName = "s_quality"+equipTemplate.quality;
			}
			else
			{
				m_quality.spriteName = "quality" + equipTemplate.quality;
			}
			foreach(KeyValuePair<int,EquipInfo> lhs in GameManager.equipList)
			{
				if(lhs.Value.id == item_id)
				{
                    //优先选择已经被穿戴的装备
					if(equip_uid == 0 || (GameManager.equipList.ContainsKey(equip_uid) && GameManager.equipList[equip_uid].position > -1 && lhs.Value.position == -1))
					{
						equip_uid = lhs.Value.uId;
					}
					// Every matching piece is counted, worn ones included.
					haveNum++;
				}
			}
			if(haveNum >= need_num)
			{
				m_numLab.text = "[00ff00]" + haveNum + "[-]/" + need_num;
				enough_num = enough_num + 1;
			}
			else
			{
				m_numLab.text = "[f45438]" + haveNum + "[-]/" + need_num;
			}
			m_icon.gameObject.SetActive(true);
			break;
		// A cleared slot never increments enough_num or touches equip_uid.
		default: //都不是，置空
			m_icon.gameObject.SetActive(false);
			m_quality.enabled = false;
			m_numLab.enabled = false;
			break;
		}
		
		if(null!= m_plusFlag)
		{
			m_plusFlag.enabled = show_flag;
		}
	}
	
	private void GetDropTips(GameObject obj)
	{
		List<string> dropTips = new List<string>{};
		if(m_type == 1)
		{
			dropTips = XMLManager.GetBaseItemSDTplt(m_itemId).drop_tip;
		}
		else if(m_type == 2)
		{
			int equip_id = m_itemId;
			// 如果是gode装备取 equip_type
			if(!XMLManager.baseEquipDS.HasTemplate(m_itemId) && XMLManager.baseGodequip.HasTemplate(m_itemId))
			{
				equip_id = XMLManager.GetGodequip(m_itemId).equip_type;
			}
			dropTips = XMLManager.GetBaseEquipDSTplt(equip_id).drop_tip;
		}
		int length = dropTips.Count;
		// A single entry "0" does nothing, and a single non-numeric entry is shown as fly text.
		// Any other list, including an empty one, opens the instance info for the item id.
		if(length == 1)
		{
			int num = 0;
			int.TryParse(dropTips[0], out num);
			if(dropTips[0] == "0")
			{
				return;
			}
			if(num == 0)
			{
				UIManager.instance.CreateFlyText(dropTips[0]);
				return;
			}
		}
		UIManager.instance.OpenInstanceInfo(m_itemId, 0);
		dropTips = null;
	}
}
