/*
 * A reward icon cell used by task rows. Awake runs the base DoAwake and caches the count label,
 * quality frame, hero head icon and level label. Init then picks the atlas, icon and frame for one
 * reward type. Hero icon and level label are turned off on each Init and turned back on only for
 * piece and draw items, so a reused cell does not keep extras from its previous reward.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;
using Object = UnityEngine.Object;

public class TaskRewardItem : ItemBase {
    UILabel m_numLab;
    UISprite m_kuang;
    UISprite m_heroIcon;
    UILabel m_levelLab;

    void Awake() {
        // DoAwake runs before the lookups, so base members such as m_icon are ready before Init
        // uses them.
        DoAwake();
        m_numLab = transform.FindChild("Num").GetComponent<UILabel>();
        m_kuang = transform.FindChild("Quality").GetComponent<UISprite>();
        m_heroIcon = transform.FindChild("HeroIcon").GetComponent<UISprite>();
        m_levelLab = transform.FindChild("Level").GetComponent<UILabel>();
    }

    /// <summary>
    /// num must be an integer string because int.Parse throws on anything else; callers pass
    /// amounts through ToString.
    /// </summary>
    public void Init(RewardType type, int id, string num) {
        m_numLab.text = num;
        m_showId = id;
        m_heroIcon.enabled = false;
        m_levelLab.enabled = false;
        SetShowNum(int.Parse(num));
        switch (type) {
            case RewardType.Exp:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                // Currency and exp rewards use fixed sprites from Atlas_Common with a fixed frame;
                // essence and soul mark use higher quality frames than the rest.
                m_icon.spriteName = "common_exp";
                m_kuang.spriteName = "quality2";
                break;
            case RewardType.Equip:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_EquipAtlas"];
                int i = id;
                // An id missing from the base equip data but present in the god equip data is
                // mapped through its equip_type, so the base equip template supplies the frame and
                // picture.
                if (!XMLManager.baseEquipDS.HasTemplate(id) && XMLManager.baseGodequip.HasTemplate(id)) {
                    //修炼场奖励的装备可能为帝神装
                    i = XMLManager.GetGodequip(id).equip_type;
                }
                T_base_equip_Template t = XMLManager.GetBaseEquipDSTplt(i);
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_EquipAtlas"];
                // God-type equips use the s_quality prefix, so quality 4 gives s_quality4 and any
                // other equip gives quality4.
                if (t.type == (int)EquipType.God) {
                    m_kuang.spriteName = "s_quality" + t.quality;
                }
                else {
                    m_kuang.spriteName = "quality" + t.quality;
                }
                m_icon.spriteName = t.pic;
                break;
            case RewardType.Item://物品
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_IconAtlas"];
                T_base_item_Template item = XMLManager.GetBaseItemSDTplt(m_showId);
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_IconAtlas"];
                m_kuang.spriteName = "quality" + item.quality;
                m_icon.spriteName = item.pic_id;
                // Piece items show the hero head sprite named effect_num + "_h"; draw items show
                // the last two digits of their id as a level, so id 12305 gives "lv 5".
                if (item.page_type == (int)ItemType.Piece) {
                    m_heroIcon.enabled = true;
                    m_heroIcon.spriteName = item.effect_num + "_h";
                }
                else if (item.page_type == (int)ItemType.Draw) {
                    m_levelLab.enabled = true;
                    m_levelLab.text = "lv " + item.id % 100;
                }
                break;
            case RewardType.Gold:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_kuang.spriteName = "quality2";
                m_icon.spriteName = "common_gold2";
                break;
            case RewardType.Diamond:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_kuang.spriteName = "quality2";
                m_icon.spriteName = "common_diamond2";
                break;
            case RewardType.Honor:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_kuang.spriteName = "quality2";
                m_icon.spriteName = "common_honor2";
                break;
            case RewardType.MagicStone:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_kuang.spriteName = "quality2";
                m_icon.spriteName = "common_moshi";
                break;
            case RewardType.Essence:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_kuang.spriteName = "quality3";
                m_icon.spriteName = "common_jinghua";
                break;
            case RewardType.Vitality:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_kuang.spriteName = "quality2";
                m_icon.spriteName = "common_vitality";
                break;
            case RewardType.SoulMark:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_kuang.spriteName = "quality4";
                m_icon.spriteName = "common_soulmark";
                break;
        }
    }
}
