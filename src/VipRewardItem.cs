/*
 * Fills a reward slot from an id, a count and a type. Type 1 reads the item table and any other
 * type the equipment table; either way it sets the icon atlas, the sprite, the quality frame and
 * the count.
 */
using UnityEngine;

public class VipRewardItem : ItemBase
{
    UILabel m_numLab;
    UISprite m_quality;
    UISprite m_heroIcon;
    UILabel m_levelLab;

    void Awake()
    {
        DoAwake();
        m_numLab = transform.FindChild("Num").GetComponent<UILabel>();
        m_quality = transform.FindChild("Quality").GetComponent<UISprite>();
        m_heroIcon = transform.FindChild("HeroIcon").GetComponent<UISprite>();
        m_levelLab = transform.FindChild("Level").GetComponent<UILabel>();
    }

    public void Init(int item_id, int num, int type)
    {
        m_showId = item_id;
        // Both extras are hidden first, so a reused slot shows them only when the item's page type
        // calls for them.
        m_heroIcon.enabled = false;
        m_levelLab.enabled = false;

        if (type == 1)
        {
            T_base_item_Template temp = XMLManager.GetBaseItemSDTplt(item_id);
            m_icon.atlas = GameManager.AtlasDictionary["Atlas_IconAtlas"];
            m_icon.spriteName = temp.pic_id;
            m_quality.spriteName = "quality" + temp.quality;
            m_numLab.text = num.ToString();
            // Page type 7 shows an extra icon named effect_num plus "_h". Page type 6 shows the
            // id's last two digits, so id 30512 gives "lv 12".
            if (temp.page_type == 7)
            {
                m_heroIcon.enabled = true;
                m_heroIcon.spriteName = temp.effect_num + "_h";
            }
            else if (temp.page_type == 6)
            {
                m_levelLab.enabled = true;
                m_levelLab.text = "lv " + temp.id % 100;
            }
        }
        else
        {
            //装备
            int equipID = item_id;
            // An id that is missing from the equipment table but present in the godequip table is
            // mapped to its equip_type before the lookup.
            if (!XMLManager.baseEquipDS.HasTemplate(item_id) && XMLManager.baseGodequip.HasTemplate(item_id))
            {
                equipID = XMLManager.GetGodequip(item_id).equip_type;
            }
            T_base_equip_Template temp = XMLManager.GetBaseEquipDSTplt(equipID);
            m_icon.atlas = GameManager.AtlasDictionary["Atlas_EquipAtlas"];
            m_icon.spriteName = temp.pic;
            // Rank-seven equipment uses the "s_quality" frame names.
            if (temp.type == (int)EquipRank.seven)
            {
                m_quality.spriteName = "s_quality" + temp.quality;
            }
            else {
                m_quality.spriteName = "quality" + temp.quality;
            }
            m_numLab.text = num.ToString();

        }
    }

}
