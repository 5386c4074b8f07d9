/*
 * Renders one reward slot: Init picks an atlas, a quality frame and an icon for the reward's kind
 * and id, with optional count, hero, level and lock overlays. For a reveal animation,
 * PrepareToShowEffect covers a filled slot with the lock. ShowEffect then spawns a pooled effect,
 * brings the icon back after half a second and returns the effect to the pool after two seconds.
 * OnDisable cancels the pending removal and recycles the effect at once, so a hidden slot does not
 * keep it.
 */
using UnityEngine;

public class BossRewardItem : ItemBase
{
    private UISprite m_lockIcon;
    private UISprite m_quality;
    private UISprite m_heroIcon;
    private UILabel m_levelLab;
    private UILabel m_numLab;
    
    private GameObject m_effect;

    public override void DoAwake()
    {
        // The base call must run first, because the lookups below search under m_icon, which this
        // class reads but does not assign.
        base.DoAwake();
        m_lockIcon = transform.FindChild("Lock").GetComponent<UISprite>();
        m_quality = transform.FindChild("Quality").GetComponent<UISprite>();
        m_heroIcon = m_icon.transform.FindChild("HeroIcon").GetComponent<UISprite>();
        m_levelLab = m_icon.transform.FindChild("Level").GetComponent<UILabel>();
        m_numLab = m_icon.transform.FindChild("Num").GetComponent<UILabel>();
    }

    void OnDisable()
    {
        CancelInvoke("RemoveEffect");
        RemoveEffect();
    }

    public void Init(int id, RewardType type, int num)
    {
        m_showId = id;
        if (num > 0)
        {
            m_numLab.enabled = true;
            m_numLab.text = num.ToString();
        }
        else
        {
            m_numLab.enabled = false;
        }
        // Overlays are switched off and the icon back on before the switch, because a slot reused
        // for another reward would otherwise keep the previous reward's lock, hero or level marks.
        // A type with no case keeps only this reset state.
        m_heroIcon.enabled = false;
        m_levelLab.enabled = false;
        m_lockIcon.enabled = false;
        m_icon.enabled = true;
        switch (type)
        {
            // None marks an empty slot: the lock is shown, the icon is hidden and the lowest
            // quality frame is used.
            case RewardType.None:
                m_lockIcon.enabled = true;
                m_icon.enabled = false;
                m_quality.spriteName = "quality0";
                break;
            case RewardType.Item:
                T_base_item_Template t = XMLManager.GetBaseItemSDTplt(id);
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_IconAtlas"];
                m_quality.spriteName = "quality" + t.quality;
                m_icon.spriteName = t.pic_id;
                // Page type 7 draws a hero overlay named from effect_num with an "_h" suffix. Page
                // type 6 shows a level taken from the id's last two digits, e.g. id 30512 gives
                // "lv 12".
                if (t.page_type == 7 && m_icon != null)
                {
                    m_heroIcon.enabled = true;
                    m_heroIcon.spriteName = t.effect_num + "_h";
                }
                else if (t.page_type == 6 && m_levelLab != null)
                {
                    m_levelLab.enabled = true;
                    m_levelLab.text = "lv " + (t.id % 100);
                }
                break;
            case RewardType.Equip:
                // An id missing from the equip table is looked up as a godequip, and its
                // equip_type is used as the equip template id instead.
                int tid = id;
                if (!XMLManager.baseEquipDS.HasTemplate(id))
                {
                    tid = XMLManager.GetGodequip(id).equip_type;
                }

                T_base_equip_Template equipT = XMLManager.GetBaseEquipDSTplt(tid);
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_EquipAtlas"];
                // Equip type 7 takes the "s_quality" frame set rather than the plain "quality"
                // one.
                if (equipT.type == 7)
                {
                    m_quality.spriteName = "s_quality" + equipT.quality;
                }
                else
                {
                    m_quality.spriteName = "quality" + equipT.quality;
                }
                m_icon.spriteName = equipT.pic;
                break;
            case RewardType.Honor:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_quality.spriteName = "quality2";
                m_icon.spriteName = "common_honor2";
                break;
            case RewardType.Gold:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_quality.spriteName = "quality2";
                m_icon.spriteName = "common_gold2";
                break;
            case RewardType.Diamond:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_quality.spriteName = "quality2";
                m_icon.spriteName = "common_diamond2";
                break;
            case RewardType.MagicStone:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_quality.spriteName = "quality2";
                m_icon.spriteName = "common_moshi";
                break;
            case RewardType.Exp:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_quality.spriteName = "quality2";
                m_icon.spriteName = "common_exp";
                break;
            case RewardType.Essence:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_IconAtlas"];
                m_quality.spriteName = "quality4";
                m_icon.spriteName = "common_jinghua";
                break;
            case RewardType.SoulMark:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_quality.spriteName = "quality4";
                m_icon.spriteName = "common_soulmark";
                break;
            default: break;
        }
    }

    public void PrepareToShowEffect()
    {
        // Only a slot with a positive id is hidden behind the lock, so empty slots stay as Init
        // left them.
        if (m_showId > 0)
        {
            m_icon.gameObject.SetActive(false);
            m_lockIcon.enabled = true;
            m_quality.spriteName = "quality0";
        }
    }

    public void ShowEffect()
    {
        m_effect = PoolManager.instrance.GetResource("FX_Ui_BossZhaoHuan", transform, LayerMask.NameToLayer("UI"));
        // The icon reappears at 0.5 s while the effect still plays, and the effect is recycled at
        // 2 s.
        Invoke("ShowIcon", 0.5f);
        Invoke("RemoveEffect", 2f);
    }

    private void ShowIcon()
    {
        m_lockIcon.enabled = false;
        m_icon.gameObject.SetActive(true);
    }

    private void RemoveEffect()
    {
        if (null != m_effect)
        {
            PoolManager.instrance.RecycleResource(m_effect, false);
            m_effect = null;
        }
    }
}
