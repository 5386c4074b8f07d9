/*
 * A list slot that shows one piece of equipment for strengthening. Awake caches the child widgets
 * and wires a click on the icon, so it must run before Init or SELECT are used. Init fills the
 * slot from an EquipInfo and its base equipment template, or switches the slot to an empty
 * background when given null. Clicking the icon raises the Action_EquipAddStrengthenItem
 * notification with this slot's info and GameObject.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class EquipStrengthenItem : MonoBehaviour {

    [HideInInspector]
    public EquipInfo m_info;
    private UISprite					m_icon;
    private UISprite                    m_quality;
    private GameObject                  m_selectObj;
    private UILabel                     m_strengthenLv;
	private bool                        m_select;
	private GameObject					m_bgObj;
	/// <summary>
	/// One sprite per child of "Stone", in hierarchy order; the prefab fixes how many stone slots
	/// exist.
	/// </summary>
	private List<UISprite>				m_stones =  new List<UISprite>();
    public bool SELECT{
        get{return m_select;}
        set{ 
            m_select = value;
            m_selectObj.SetActive(m_select);
        }
    }

    void Awake ()
    {
        m_icon = transform.FindChild("Icon").GetComponent<UISprite>();
        m_quality = m_icon.transform.FindChild("Quality").GetComponent<UISprite>();
        m_selectObj = m_icon.transform.FindChild("Select").gameObject;
        m_strengthenLv = m_icon.transform.FindChild("StrengthenLv").GetComponent<UILabel>();
		m_bgObj = this.transform.FindChild ("Bg").gameObject;
        Transform parentTra = transform.FindChild("Stone");
        foreach (Transform child in parentTra)
        {
            m_stones.Add(child.GetComponent<UISprite>());
        }
        // Only the icon is clickable, and Init hides it for an empty slot, so a click always comes
        // from a filled slot.
        UIEventListener.Get(m_icon.gameObject).onClick = DoSelect;
    }

    /// <summary>
    /// Returns the template's sale_stone, or 0 for a null info. The strengthen label is a child of
    /// the icon, so hiding the icon also hides it.
    /// </summary>
    public int Init(EquipInfo info){
		if(info == null){
			m_info = null;
			m_bgObj.SetActive(true);
			m_icon.gameObject.SetActive(false);
			m_stones.ForEach((UISprite p)=>{
				p.enabled = false;
			});
		}else{
			m_bgObj.SetActive(false);
			m_icon.gameObject.SetActive(true);
	        m_info = info;
	        // For example, strengthenLv 3 shows "+3", and 0 hides the label.
	        if (info.strengthenLv>0){
	            m_strengthenLv.enabled = true;
	            m_strengthenLv.text = "+"+info.strengthenLv;
	        }else{
	            m_strengthenLv.enabled = false;
	        }
	        T_base_equip_Template base_equip_dst = XMLManager.GetBaseEquipDSTplt(info.id);
	        m_icon.spriteName = base_equip_dst.pic;
            // Templates of type 7 use the "s_quality" sprite set. For example, quality 4 gives
            // "s_quality4", where other types get "quality4".
            if(base_equip_dst.type == 7)
            {
                m_quality.spriteName = "s_quality" + base_equip_dst.quality;
            }
            else
            {
                m_quality.spriteName = "quality" + base_equip_dst.quality;
            }
	        SELECT = false;
	        // Slots past the number of socketed stones are disabled. For example, with 3 slots and
	        // 1 stone, slot 0 shows "common_gem_" plus that stone's pic_id and slots 1 and 2 are
	        // hidden. Stones beyond the slot count are not shown.
	        for (int i = 0; i < m_stones.Count; i++) {
	            if(i < info.equipStones.Count){
	                m_stones[i].enabled = true;
	                m_stones[i].spriteName = "common_gem_" + XMLManager.GetBaseItemSDTplt(info.equipStones[i].id).pic_id;
	            }else{
	                m_stones[i].enabled = false;
	            }
	        }
			return base_equip_dst.sale_stone;
		}
		return 0;
    }

    void DoSelect (GameObject obj){
        SelectItem();
    }

	void SelectItem(){
        // The event key is the enum member's name as a string, as returned by Enum.GetName.
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction),FunctionAction.Action_EquipAddStrengthenItem),m_info,gameObject,false);
	}
}
