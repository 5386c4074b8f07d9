/*
 * Displays one reward cell, choosing an atlas, icon, quality frame and optional overlays from the
 * reward type and id, with item and equipment templates read through XMLManager. Awake calls the
 * base DoAwake and then looks up its own children. The hero icon, level label and three VIP digit
 * sprites are optional and stay null when absent. Because MailContent reuses cells, Init first
 * hides every overlay and then turns on only what the current reward needs.
 */
using UnityEngine;

public class MailRewardItem : ItemBase
{
    UISprite m_quality = null;

    UILabel m_itenNumLab = null;

    UISprite m_heroIcon = null;

    UILabel m_levelLab = null;

    UISprite m_VipOne = null;
    UISprite m_VipTwo = null;
    UISprite m_VipThree = null;
    BoxCollider m_box = null;
    void Awake()
    {
        DoAwake();

        // m_box is the Icon child's collider, which SetTips toggles.
        m_box = transform.FindChild("Icon").GetComponent<BoxCollider>();

        m_quality = transform.FindChild("Quality").GetComponent<UISprite>();

        m_itenNumLab = transform.FindChild("Num").GetComponent<UILabel>();
        Transform obj = transform.FindChild("HeroIcon");
        if (null != obj)
        {
            m_heroIcon = obj.GetComponent<UISprite>();
        }
        obj = transform.FindChild("Level");
        if(null!=obj)
        {
            m_levelLab = obj.GetComponent<UILabel>();
        }
        obj = transform.FindChild("vipOne");
        if (null != obj)
        {
            m_VipOne = obj.GetComponent<UISprite>();
        }
        obj = transform.FindChild("vipTwo");
        if (null != obj)
        {
            m_VipTwo = obj.GetComponent<UISprite>();
        }
        obj = transform.FindChild("vipThree");
        if (null != obj)
        {
            m_VipThree = obj.GetComponent<UISprite>();
        }
    }

    public void Init(int id, int num,RewardType type)
    {
        m_showId = id;

        SetShowNum(num);

        // The count label's object is reactivated on every call because the Vip case deactivates
        // it; the label itself is visible only for counts above 0.
        if(null != m_itenNumLab)
        {
            m_itenNumLab.gameObject.SetActive(true);
            m_itenNumLab.text = num.ToString();
            m_itenNumLab.enabled = num > 0;
        }
        

        if (null != m_heroIcon)
        {
            m_heroIcon.enabled = false;
        }
        if (null != m_levelLab)
        {
            m_levelLab.enabled = false;
        }
        if (null != m_VipOne)
        {
            m_VipOne.gameObject.SetActive(false);
        }
        if (null != m_VipTwo)
        {
            m_VipTwo.gameObject.SetActive(false);
        }
        if (null != m_VipThree)
        {
            m_VipThree.gameObject.SetActive(false);
        }
        switch (type)
        {
            case RewardType.Item:
                T_base_item_Template tt = XMLManager.GetBaseItemSDTplt(id);
                if (null != m_icon)
                {
                    m_icon.atlas = GameManager.AtlasDictionary["Atlas_IconAtlas"];
                }
                if (null != m_quality)
                {
                    // The frame sprite name is "quality" followed by the template quality, so
                    // quality 3 gives quality3.
                    m_quality.spriteName = "quality" + tt.quality;
                }
                if (null != m_icon)
                {
                    m_icon.spriteName = tt.pic_id;
                }
                // page_type 7 shows the hero overlay named effect_num plus "_h". page_type 6 shows
                // the id modulo 100 as a level, so id 30512 gives "lv 12".
                if (tt.page_type == 7)
                {
                    if (null != m_heroIcon)
                    {
                        m_heroIcon.enabled = true;
                        m_heroIcon.spriteName = tt.effect_num+"_h";
                    }
                }
               
                if(tt.page_type==6)
                {
                    if (null != m_levelLab)
                    {
                        m_levelLab.enabled = true;
                        m_levelLab.text = "lv " + tt.id % 100;
                    }
                   
                }

                // The id-range checks run after the page_type checks and overwrite their level
                // text. Inside a range, the level is the offset from the range start plus one: a
                // start id of 1000 and item 1004 show "lv 5" in yellow. The range end is
                // exclusive.
                if (null != m_levelLab)
                {
                    int zhanZhuangInitId = GlobelManager.ZHANSHI_INIT_ID;//战宠ID
                    int faZhuangInitId = GlobelManager.FASHI_INIT_ID;//法宠ID
                    int maxnum = GlobelManager.MAX_ID_NUM;//最大数量
                    if (zhanZhuangInitId <= tt.id && tt.id < zhanZhuangInitId + maxnum)
                    {
                        m_levelLab.enabled = true;
                        int temp = tt.id - zhanZhuangInitId + 1;
                        m_levelLab.text = "lv " +temp;
                        m_levelLab.color = new Color(224f / 255, 224f / 255, 2f / 255);
                    }
                    if (faZhuangInitId <= tt.id && tt.id < faZhuangInitId + maxnum)
                    {
                        m_levelLab.enabled = true;
                        int temp2 = tt.id - faZhuangInitId + 1;
                        m_levelLab.text = "lv " + temp2;
                        m_levelLab.color = new Color(224f / 255, 224f / 255, 2f / 255);
                    }

                    // This range includes both end ids, and the level text is replaced using
                    // content entry 5405 with the item's quality.
                    if (GlobelManager.TEAM_MAP_INIT_ID <= tt.id && tt.id <= GlobelManager.TEAM_MAP_END_ID)
                    {
                        m_levelLab.enabled = true;
                        ComTool.SetReplaceLabel(m_levelLab,5405,tt.quality);
                    }
                }
                break;
            case RewardType.Equip:
                // An id missing from the equipment table but found among the god equipment is
                // mapped to that entry's equip_type, so the base equipment template supplies the
                // icon and quality.
                int equipId = id;
                if (!XMLManager.baseEquipDS.HasTemplate(id))
                {
                    if (XMLManager.baseGodequip.HasTemplate(id))
                    {
                        equipId = XMLManager.GetGodequip(id).equip_type;
                    }
                }
                T_base_equip_Template et = XMLManager.GetBaseEquipDSTplt(equipId);
                if (null != m_icon)
                {
                    m_icon.atlas = GameManager.AtlasDictionary["Atlas_EquipAtlas"];
                }
                if (null != m_quality)
                {
                    // Equipment of type 7 uses the s_quality frame set instead of quality.
                    if (et.type == 7)
                    {
                        m_quality.spriteName = "s_quality" + et.quality;
                    }
                    else
                    {
                        m_quality.spriteName = "quality" + et.quality;
                    }
                }
                if (null != m_icon)
                {
                    m_icon.spriteName = et.pic;
                }
                break;
            // The remaining cases use fixed sprites from the common atlas: Essence, SoulMark and
            // Vip get the quality4 frame, and the others get quality2. These cases use m_icon and
            // m_quality without null checks, so the prefab must provide both.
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
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_quality.spriteName = "quality4";
                m_icon.spriteName = "common_jinghua";
                break;
            case RewardType.Vitality:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_quality.spriteName = "quality2";
                m_icon.spriteName = "common_vitality";
                break;
            case RewardType.SoulMark:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_quality.spriteName = "quality4";
                m_icon.spriteName = "common_soulmark";
                break;
            case RewardType.Vip:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_quality.spriteName = "quality4";
                m_icon.spriteName = "common_vip_icon";
                // The VIP level replaces the count. A single digit goes on vipThree alone; a
                // two-digit level splits into tens on vipOne and units on vipTwo, so 12 shows 1
                // and 2. The VIP sprites must exist for this case.
                m_itenNumLab.gameObject.SetActive(false);
                if (num < 10)
                {
                    m_VipThree.gameObject.SetActive(true);
                    m_VipThree.spriteName = num.ToString();
                }
                else
                {
                    m_VipOne.gameObject.SetActive(true);
                    m_VipTwo.gameObject.SetActive(true);
                    m_VipOne.spriteName = (num / 10).ToString();
                    m_VipTwo.spriteName = (num % 10).ToString();
                }
                
                break;
            // Any other reward type changes nothing beyond the count and the hidden overlays.
            default:
                break;
        }
    }

    /// <summary>
    /// 为icon添加第二个
    /// </summary>
    public void AddSecondDrag(UIScrollView scroll_view)
    {
        // A component is added while the icon has fewer than two drag components; once two exist,
        // the one at index 1 is retargeted and the first binding is left untouched.
        if (m_icon.GetComponents<UIDragScrollView>().Length < 2)
        {
            UIDragScrollView dsv = m_icon.gameObject.AddComponent<UIDragScrollView>();
            dsv.scrollView = scroll_view;
        }
        else
        {
            m_icon.GetComponents<UIDragScrollView>()[1].scrollView = scroll_view;
        }
    }

    public int GetItemId()
    {
        return m_showId;
    }

    /// <summary>
    /// Turns the icon's collider on or off, and in both cases replaces the icon with the common map
    /// sprite.
    /// </summary>
    public void SetTips(bool isActive)
    {
        m_box.enabled=isActive;
        m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
        m_icon.spriteName = "commonMapIcon";
    }
}
