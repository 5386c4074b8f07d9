/*
 * Displays one equipment item as a selectable cell with its icon, quality frame, strengthen level,
 * equipped marker and socketed stone slots. Awake caches the child widgets, and InitEquipInfo
 * fills them from an EquipInfo. A click passes the cell itself to a RelicShopView's
 * SetResolveInfo. Which object holds that RelicShopView depends on GameManager's current shop
 * kind.
 */
using UnityEngine;
using System.Collections.Generic;

public class RelicItem : MonoBehaviour {

    public EquipInfo m_equipInfo;
    private UISprite m_icon;
    private UISprite m_quality;
    private UILabel m_strengthen;
    private GameObject m_dressFlag;
    private List<UISprite> m_stones = new List<UISprite>();
    private GameObject m_selectObj;
    private bool m_isSelect=false;
	[HideInInspector]
	public EquipItemState	m_itemState;
    
    /// <summary>
    /// Setting SELECT also shows or hides the Select child, so it must not be set before Awake has
    /// cached that child.
    /// </summary>
    public bool SELECT
    {
        get { return m_isSelect; }
        set
        {
            m_isSelect = value;
            m_selectObj.SetActive(m_isSelect);
        }
    }

    private GameObject m_sellSelect;

    public int type;
    public int equipId { get; set; }
    public T_base_equip_Template template;

    private void Awake()
    {
        m_icon = transform.FindChild("Icon").GetComponent<UISprite>();
        m_quality = transform.FindChild("Icon/Quality").GetComponent<UISprite>();
        m_strengthen = transform.FindChild("Strengthen").GetComponent<UILabel>();
        m_dressFlag = transform.FindChild("Icon/Dress").gameObject;

        m_selectObj = transform.FindChild("Select").gameObject;
        m_sellSelect = transform.FindChild("SellSelect").gameObject;
        Transform Tra = transform.FindChild("Stone");
        // Stone slots follow the child order under Stone, and the number of children caps how many
        // stones can be shown.
        foreach (Transform t in Tra)
        {
            m_stones.Add(t.GetComponent<UISprite>());
        }

        UIEventListener.Get(transform.FindChild("Collider").gameObject).onClick = DoClickItem;
    }

    public void InitEquipInfo(EquipInfo info, EquipItemState state)
    {
        m_equipInfo = info;
        // A null info is stored and the method returns without redrawing, so the cell keeps
        // whatever it last displayed.
        if (m_equipInfo == null)
        {
            return;
        }
        m_itemState = state;
        m_dressFlag.SetActive(m_equipInfo.type == 1 ? true : false);
        // Items worn by the hero currently selected in the equipment screen get the equipCur
        // marker; items on other heroes get equipped.
        if (m_equipInfo.position == UIManager.instance.equipSelectHeroSite)
        {
            m_dressFlag.GetComponent<UISprite>().spriteName = "equipCur";
        }
        else
        {
            m_dressFlag.GetComponent<UISprite>().spriteName = "equipped";
        }

        m_sellSelect.SetActive(false);

        // With a negative strengthen level, the id is looked up as a god-equip and mapped to a
        // base equip id through equip_type; otherwise the id is used directly.
        equipId = info.strengthenLv >= 0 ? info.id : XMLManager.GetGodequip(info.id).equip_type;

        template = XMLManager.GetBaseEquipDSTplt(equipId);
        m_icon.spriteName = template.pic;
        m_quality.spriteName = "s_quality" + template.quality;
        // A level of 3 shows "+3"; zero and negative levels leave the label empty.
        m_strengthen.text = info.strengthenLv > 0 ? "+" + info.strengthenLv : string.Empty;
        if (GameManager.EnEquipList.ContainsKey(UIManager.instance.equipSelectHeroSite))
        {
            int count = GameManager.EnEquipList[UIManager.instance.equipSelectHeroSite].Count;
            for (int i = 0; i < count; i++)
            {
                EquipInfo tempEquip = GameManager.EnEquipList[UIManager.instance.equipSelectHeroSite][i];
                equipId = tempEquip.strengthenLv >= 0 ? tempEquip.id : XMLManager.GetGodequip(tempEquip.id).equip_type;
                if (XMLManager.GetBaseEquipDSTplt(equipId).type == template.type)
                {
                    break;
                }
            }
        }

        for (int i = 0; i < m_stones.Count; i++)
        {
            // Slot i is shown only when the item has at least i+1 stones; for example, two stones
            // light slots 0 and 1.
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
    }

    private void DoClickItem(GameObject obj)
    {
        // In the ruin shop, the RelicShopView sits on the ShopView's relic panel; otherwise the
        // last panel itself must carry a RelicShopView.
        if (GameManager.instrance.m_ShopEnums == ShopList.ShopRuin)
        {
            UIManager.instance.m_lastPanel.GetComponent<ShopView>().m_RelicShopPanel.GetComponent<RelicShopView>().SetResolveInfo(this);
        }
        else
        {
            UIManager.instance.m_lastPanel.GetComponent<RelicShopView>().SetResolveInfo(this);
        }
    }

}
