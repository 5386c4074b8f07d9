/*
 * Renders one reward slot in the box view: a quality frame, an icon from the atlas that matches
 * the reward type, an optional count, a name and, for some items, a hero portrait or a level
 * badge. Awake caches the children after ItemBase.DoAwake. HeroIcon and Level are optional, so
 * every use of them is null-checked. Init resets those extras and then chooses sprites per
 * RewardType. AddSecondDrag lets the icon also scroll a second scroll view, and GetItemId returns
 * the id stored by the last Init.
 */
using UnityEngine;



public class OpenBoxItem : ItemBase
{
    /// <summary>
    /// 挂载在物品右下角三个数字 //ITEM脚本
    /// </summary>
    private UISprite m_quality;
    private UILabel m_itenNumLab;
    private UISprite m_heroIcon;
    private UILabel m_levelLab;
    private UILabel m_name;

    void Awake() {
        base.DoAwake();
        m_quality = transform.FindChild("Quality").GetComponent<UISprite>();
        m_itenNumLab = transform.FindChild("Num").GetComponent<UILabel>();
        m_name = transform.FindChild("Name").GetComponent<UILabel>();
        Transform t = transform.FindChild("HeroIcon");
        if (null != t)
        {
            m_heroIcon = t.GetComponent<UISprite>();
        }
        t = transform.FindChild("Level");
        if (null != t)
        {
            m_levelLab = t.GetComponent<UILabel>();
        }
    }

    /// <summary>
    /// 使用物品ID和其他的信息
    /// </summary>
    /// <param name="id"></param>
    /// <param name="type"></param>
    public void Init(int id, int num, RewardType type)
    {
        m_showId = id;
        SetShowNum(num);
        m_itenNumLab.text = num.ToString();
        // The count label is hidden for zero or negative counts, but its text is still written.
        m_itenNumLab.enabled = (num > 0);
        // Re-enables the icon's BoxCollider each time the slot is filled.
        m_icon.GetComponent<BoxCollider>().enabled = true;
        // Both extras start hidden on each Init, so a reused slot does not keep the portrait or
        // badge of its previous reward.
        if (null != m_heroIcon)
        {
            m_heroIcon.enabled = false;
        }
        if (null != m_levelLab)
        {
            m_levelLab.enabled = false;
        }
        switch (type)
        {
            case RewardType.Item:
                T_base_item_Template item = XMLManager.GetBaseItemSDTplt(id);
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_IconAtlas"];
                // The frame sprite name is built from the quality number; for example, quality 3
                // gives "quality3".
                m_quality.spriteName = "quality" + item.quality;
                m_icon.spriteName = item.pic_id;
                m_name.text = item.name;
                if (item.page_type == 7 && null != m_heroIcon)//侍从
                {
                    m_heroIcon.enabled = true;
                    m_heroIcon.spriteName = item.effect_num + "_h";
                }
                else if (item.page_type == 6 && null != m_levelLab)//技能书
                {
                    m_levelLab.enabled = true;
                    // The skill-book level is the id modulo 100; for example, id 30512 shows "lv
                    // 12".
                    m_levelLab.text = "lv " + (item.id % 100);
                }
                // The range checks below run after the skill-book branch and independently of it,
                // so an id inside a range overwrites that badge text. The ZHANSHI and FASHI checks
                // are separate ifs, so if their ranges overlapped, the FASHI one would win.
                if (null != m_levelLab)//展示魔法符，战士纹
                {
                    int z = GlobelManager.ZHANSHI_INIT_ID;
                    int f = GlobelManager.FASHI_INIT_ID;
                    int m = GlobelManager.MAX_ID_NUM;
                    //战士纹级数
                    if (z <= item.id && item.id < z + m)
                    {
                        m_levelLab.enabled = true;
                        m_levelLab.text = "lv " + (item.id - z + 1);
                        // Tints the badge with RGB 224, 224, 2, scaled to Unity's 0..1 colour
                        // range.
                        m_levelLab.color = new Color(224 / 255.0f, 224 / 255.0f, 2 / 255.0f);
                    }
                    //魔法符级数
                    if (f <= item.id && item.id < f + m)
                    {
                        m_levelLab.enabled = true;
                        m_levelLab.text = "lv " + (item.id - f + 1);
                        m_levelLab.color = new Color(224 / 255.0f, 224 / 255.0f, 2 / 255.0f);
                    }
                    //是否是配置组队地图的钥匙
                    if (GlobelManager.TEAM_MAP_INIT_ID <= item.id && item.id <= GlobelManager.TEAM_MAP_END_ID)
                    {
                        m_levelLab.enabled = true;
                        ComTool.SetReplaceLabel(m_levelLab, 5405, item.quality);
                    }
                }
                m_name.gameObject.SetActive(true);
                break;
            case RewardType.Equip:
                int equipId = id;
                // Ids missing from baseEquipDS but present in baseGodequip are shown with the base
                // equip of that entry's equip_type.
                if (!XMLManager.baseEquipDS.HasTemplate(id) && XMLManager.baseGodequip.HasTemplate(id))
                {
                    equipId = XMLManager.GetGodequip(id).equip_type;
                }
                T_base_equip_Template equip = XMLManager.GetBaseEquipDSTplt(equipId);

                m_icon.atlas = GameManager.AtlasDictionary["Atlas_EquipAtlas"];
                // Equip type 7 uses the "s_quality" frame set; other types use the normal
                // "quality" frames.
                if (equip.type == 7)
                {
                    m_quality.spriteName = "s_quality" + equip.quality;
                }
                else
                {
                    m_quality.spriteName = "quality" + equip.quality;
                }
                m_icon.spriteName = equip.pic;
                m_name.text = equip.name;
                m_name.gameObject.SetActive(true);
                break;
            // Currency-like rewards use fixed sprites from the common atlas and hide the name
            // label. A type not listed here leaves the previous sprites in place.
            case RewardType.Honor:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_quality.spriteName = "quality2";
                m_icon.spriteName = "common_honor2";
                m_name.gameObject.SetActive(false);
                break;
            case RewardType.Gold:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_quality.spriteName = "quality2";
                m_icon.spriteName = "common_gold2";
                m_name.gameObject.SetActive(false);
                break;
            case RewardType.Diamond:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_quality.spriteName = "quality2";
                m_icon.spriteName = "common_diamond2";
                m_name.gameObject.SetActive(false);
                break;
            case RewardType.MagicStone:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_quality.spriteName = "quality2";
                m_icon.spriteName = "common_moshi";
                m_name.gameObject.SetActive(false);
                break;
            case RewardType.Exp:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_quality.spriteName = "quality2";
                m_icon.spriteName = "common_exp";
                m_name.gameObject.SetActive(false);
                break;
            case RewardType.Essence:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_quality.spriteName = "quality4";
                m_icon.spriteName = "common_jinghua";
                m_name.gameObject.SetActive(false);
                break;
            case RewardType.Vitality:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_quality.spriteName = "quality2";
                m_icon.spriteName = "common_vitality";
                m_name.gameObject.SetActive(false);
                break;
            // SoulMark also hides the name label.
            case RewardType.SoulMark:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_quality.spriteName = "quality4";
                m_icon.spriteName = "common_soulmark";
                m_name.gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// 添加第二滚轴
    /// </summary>
    /// <param name="scroll_view"></param>
    public void AddSecondDrag(UIScrollView scroll_view)
    {
        // Keeps at most two UIDragScrollView components on the icon. While fewer than two exist,
        // one more is added for the given scroll view; otherwise the second one is retargeted, so
        // repeated calls do not stack components.
        if (m_icon.GetComponents<UIDragScrollView>().Length < 2)
        {
            UIDragScrollView uiScroll = m_icon.gameObject.AddComponent<UIDragScrollView>();
            uiScroll.scrollView = scroll_view;
        }
        else
        {
            m_icon.GetComponents<UIDragScrollView>()[1].scrollView = scroll_view;
        }
    }

    /// <summary>
    /// 获取该物品的唯一ID
    /// </summary>
    /// <returns></returns>
    public int GetItemId()
    {
        return m_showId;
    }
}
