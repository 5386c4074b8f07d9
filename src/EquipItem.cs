/*
 * Drives one equipment slot in an item list. It looks up the item's base template, then paints the
 * icon, quality frame, strengthen level, equipped marker and socketed gems. It also flags whether
 * the item beats what the selected hero wears in the same slot type. InitEquipInfo must run before
 * CheckArrow or a click, since both read m_equipInfo. Items with a negative strengthenLv are
 * resolved through the god-equipment table to their base equipment id. Clicks in the bag view are
 * forwarded as notification events rather than handled here.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class EquipItem : MonoBehaviour
{
    public EquipInfo m_equipInfo;
    private UISprite m_icon;
    private UISprite m_quality;
    private UILabel m_strengthen;
    private GameObject m_dressFlag;
    private bool m_isSelect;
    [HideInInspector]
    public EquipItemState m_itemState;
    private GameObject m_sellSelect;
    private GameObject m_betterFlag;
    /// <summary>
    /// One sprite per child of the Stone node, in hierarchy order; filled in Awake.
    /// </summary>
    private List<UISprite> m_stones = new List<UISprite>();
    public int type;
    public bool SELECT
    {
        get { return m_isSelect; }
        set { m_isSelect = value; }
    }
    /// <summary>
    /// Number of items needed before the upgrade arrow can show, read from the first value of the
    /// fosterCostChaosNum config entry.
    /// </summary>
    private int m_starUpNeedNum;
    void Awake()
    {
        // Child paths are fixed, so the prefab must keep this layout; a missing child makes these
        // lookups throw a NullReferenceException.
        m_icon = transform.FindChild("Icon").GetComponent<UISprite>();
        m_quality = transform.FindChild("Icon/Quality").GetComponent<UISprite>();
        m_strengthen = transform.FindChild("Strengthen").GetComponent<UILabel>();
        m_dressFlag = transform.FindChild("Icon/Dress").gameObject;

        m_sellSelect = transform.FindChild("SellSelect").gameObject;
        m_betterFlag = transform.FindChild("Flag").gameObject;
        Transform stones_transform = transform.FindChild("Stone");
        foreach (Transform item in stones_transform)
        {
            m_stones.Add(item.GetComponent<UISprite>());
        }
        
        m_starUpNeedNum = XMLManager.GetBaseConfigDSTplt("fosterCostChaosNum").config_value[0];
        UIEventListener.Get(transform.FindChild("Collider").gameObject).onClick = DoClickItem;
    }
    /// <summary>
    /// Returns true only when the upgrade arrow should show. For null info it returns false without
    /// touching the display.
    /// </summary>
    public bool InitEquipInfo(EquipInfo info, EquipItemState state)
    {
        m_equipInfo = info;
        if (m_equipInfo == null)
            return false;
        // Stays a default-constructed template when no god-equipment entry exists for this id.
        T_base_godequip_Template temp = new T_base_godequip_Template();
        if (XMLManager.baseGodequip.HasTemplate(info.id))
            temp = XMLManager.GetGodequip(info.id);

        m_itemState = state;
        // Shown only for type 1; the sprite then tells whether the wearer is the hero currently
        // selected.
        m_dressFlag.SetActive(m_equipInfo.type ==1?true:false);
        if (m_equipInfo.position == UIManager.instance.equipSelectHeroSite)
        {
            m_dressFlag.GetComponent<UISprite>().spriteName = "equipCur";
        }
        else
        {
            m_dressFlag.GetComponent<UISprite>().spriteName = "equipped";
        }
        m_sellSelect.SetActive(false);

        // A negative strengthenLv marks god equipment, whose display data comes from the base
        // equipment its template points to.
        int baseStoneId = info.strengthenLv >= 0 ? info.id : temp.equip_type;
        T_base_equip_Template baseEquip = XMLManager.GetBaseEquipDSTplt(baseStoneId);
        m_icon.spriteName = baseEquip.pic;
        // Type 7 uses the s_quality frame set, so quality 3 gives s_quality3 instead of quality3.
        if (baseEquip.type == 7)
        {
            m_quality.spriteName = "s_quality" + baseEquip.quality;
        }
        else
        {
            m_quality.spriteName = "quality" + baseEquip.quality;
        }
        // Level 5 shows +5; zero or negative levels show nothing.
        m_strengthen.text = info.strengthenLv > 0 ? "+" + info.strengthenLv : String.Empty;
        EquipInfo equipInUse = null;
        // Finds the first item the selected hero wears whose base type matches this one; it stays
        // null if none matches.
        if (GameManager.EnEquipList.ContainsKey(UIManager.instance.equipSelectHeroSite))
        {
            for (int i = 0, max = GameManager.EnEquipList[UIManager.instance.equipSelectHeroSite].Count; i < max; i++)
            {
                EquipInfo temp_info = GameManager.EnEquipList[UIManager.instance.equipSelectHeroSite][i];
                baseStoneId = temp_info.strengthenLv >= 0 ? temp_info.id : XMLManager.GetGodequip(temp_info.id).equip_type;
                if (XMLManager.GetBaseEquipDSTplt(baseStoneId).type == baseEquip.type)
                {
                    equipInUse = temp_info;
                    break;
                }
            }
        }
        // With three sprites and one gem, sprite 0 shows the gem and sprites 1 and 2 are hidden;
        // gems beyond the sprite count are not shown.
        for (int i = 0; i < m_stones.Count; i++)
        {
            if (i < info.equipStones.Count)
            {
                m_stones[i].enabled = true;
                m_stones[i].spriteName = "common_gem_" + XMLManager.GetBaseItemSDTplt(info.equipStones[i].id).pic_id;
            }
            else
            {
                m_stones[i].enabled = false;
            }
        }
        // A nonzero shield hides the flag. Otherwise the flag shows when the hero wears nothing of
        // this type or the worn item has lower combat power.
        if (baseEquip.shield == 0)
        {
            m_betterFlag.SetActive(equipInUse == null || equipInUse.combatPower < m_equipInfo.combatPower);
        }
        else
        {
            m_betterFlag.SetActive(false);
        }

        bool is_arrow_up = false;
        // The arrow needs all four: a next star template, a player level at least its limit_lv,
        // enough of item 283, and the equip panel open.
        if (baseEquip.type == 7 && XMLManager.baseGodequip.HasTemplate(temp.next_id))
        {
            T_base_godequip_Template temp_next = XMLManager.GetGodequip(temp.next_id);
            if (GameManager.uInfo.level >= temp_next.limit_lv)
            {
                int need_num = GameManager.instrance.GetItemNum(283);
                if (need_num >= m_starUpNeedNum && UIManager.instance.uiState == UIState.UI_EquipPanel)
                {
                    is_arrow_up = true;
                }
            }
        }
        return is_arrow_up;
    }
    public void DoClickItem(GameObject obj)
    {
        // Only the bag view raises events, the god-equipment event first, carrying 1 for normal
        // items and 2 for god items.
        SELECT = true;
        if (GameManager.instrance.equipState == EquipItemState.EquipBagView)
        {
            int temp = 1;
            if (m_equipInfo.strengthenLv < 0)
            {
                temp = 2;
            }
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_EquipChangeGodEquip), new object[] { temp });
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_EquipClickBag), new object[] { gameObject });
        }
    }
    /// <summary>
    /// Despite its name, this only refreshes the better flag, using the same rule and search as
    /// InitEquipInfo.
    /// </summary>
    public void CheckArrow()
    {
        int baseStoneId = m_equipInfo.strengthenLv >= 0 ? m_equipInfo.id : XMLManager.GetGodequip(m_equipInfo.id).equip_type;
        T_base_equip_Template baseEquip = XMLManager.GetBaseEquipDSTplt(baseStoneId);
        EquipInfo equipInUse = null;
        if (GameManager.EnEquipList.ContainsKey(UIManager.instance.equipSelectHeroSite))
        {
            for (int i = 0, max = GameManager.EnEquipList[UIManager.instance.equipSelectHeroSite].Count; i < max; i++)
            {
                EquipInfo temp_info = GameManager.EnEquipList[UIManager.instance.equipSelectHeroSite][i];
                baseStoneId = temp_info.strengthenLv >= 0 ? temp_info.id : XMLManager.GetGodequip(temp_info.id).equip_type;
                if (XMLManager.GetBaseEquipDSTplt(baseStoneId).type == baseEquip.type)
                {
                    equipInUse = temp_info;
                    break;
                }
            }
        }
        if (baseEquip.shield == 0)
        {
            m_betterFlag.SetActive(equipInUse == null || equipInUse.combatPower < m_equipInfo.combatPower);
        }
        else
        {
            m_betterFlag.SetActive(false);
        }
    }
}
