/*
 * Renders a reward icon with a quality frame, a count label and an optional hero portrait, level
 * badge and extra-reward marker. The source is either an ArenRewardItem or a protocol RewardMsg.
 * Both Init overloads follow the same steps: store the id and count, hide the optional extras,
 * then pick the atlas and sprites by reward type. The Num, HeroIcon, Level and rewardDesc children
 * may be absent and are null-checked. ShowNext raises the reward-animation event with this
 * object's name as a number.
 */
using System;
using UnityEngine;



public class OpenBoxItemIcon : ItemBase
{
    /// <summary>
    /// Optional rewardDesc child, shown only when Init is called with isExtra true.
    /// </summary>
    private Transform m_extra;
    /// <summary>
    /// 挂载在物品右下角三个数字 //ITEM脚本
    /// </summary>
    private UISprite m_kuang;
    private UILabel m_numLab;
    private UISprite m_heroIcon;
    private UILabel m_levelLab;

    void Awake()
    {
        base.DoAwake();
        // Quality is a required child, because GetComponent is called on it directly.
        m_kuang = transform.FindChild("Quality").GetComponent<UISprite>();
        m_numLab = transform.FindChild("Num").GetComponent<UILabel>();
        // FindChild returns null when the child is missing, and every later use of m_extra checks
        // for that.
        m_extra = transform.FindChild("rewardDesc");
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
    public void Init(ArenRewardItem m_arenRwardItem, bool isExtra = false)
    {
        // m_showId is the inherited id that the item and equip branches use for template lookups.
        m_showId = m_arenRwardItem.id;

        // SetShowNum is inherited. The label below is written separately, only when Num exists,
        // and is not hidden for zero counts.
        SetShowNum(m_arenRwardItem.itemNum);
        if (null != m_numLab)
        {
            m_numLab.text = m_arenRwardItem.itemNum.ToString();
        }

        RewardType type = m_arenRwardItem.type;
        if (null != m_heroIcon)
        {
            m_heroIcon.enabled = false;
        }
        if (null != m_levelLab)
        {
            m_levelLab.enabled = false;
        }
        if (null != m_extra)
        {
            // Set on every Init, so a reused icon loses the extra marker when isExtra is false.
            m_extra.gameObject.SetActive(isExtra);
        }
        switch (type)
        {
            // None is handled as a plain item, so a reward with no type set still resolves through
            // the item table.
            case RewardType.None:
            case RewardType.Item:
                T_base_item_Template item = XMLManager.GetBaseItemSDTplt(m_showId);
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_IconAtlas"];
                // The frame name comes from the quality number; for example, quality 5 gives
                // "quality5".
                m_kuang.spriteName = "quality" + item.quality;
                m_icon.spriteName = item.pic_id;
              
                if (item.page_type == 7 && null != m_heroIcon)//侍从
                {
                    m_heroIcon.enabled = true;
                    m_heroIcon.spriteName = item.effect_num + "_h";
                }
                else if (item.page_type == 6 && null != m_levelLab)//技能书
                {
                    m_levelLab.enabled = true;
                    // The level is the id modulo 100; for example, id 20107 shows "lv 7".
                    m_levelLab.text = "lv " + (item.id % 100);
                }
                int z = GlobelManager.ZHANSHI_INIT_ID;
                int f = GlobelManager.FASHI_INIT_ID;
                int m = GlobelManager.MAX_ID_NUM;
                //战士纹级数
                if (null != m_levelLab && z <= item.id && item.id < z + m)
                {
                    m_levelLab.enabled = true;
                    m_levelLab.text = "lv " + (item.id - z + 1);
                }
                //魔法符级数
                else if (null != m_levelLab && f <= item.id && item.id < f + m)
                {
                    m_levelLab.enabled = true;
                    m_levelLab.text = "lv " + (item.id - f + 1);
                }
                //是否是配置组队地图的钥匙
                if (null != m_levelLab && GlobelManager.TEAM_MAP_INIT_ID <= item.id && item.id <= GlobelManager.TEAM_MAP_END_ID)
                {
                    m_levelLab.enabled = true;
                    ComTool.SetReplaceLabel(m_levelLab, 5405, item.quality);
                }
                break;
            case RewardType.Equip:
                int equipId = m_showId;
                // Ids found only in baseGodequip are drawn with the base equip of that entry's
                // equip_type.
                if (!XMLManager.baseEquipDS.HasTemplate(m_showId) && XMLManager.baseGodequip.HasTemplate(m_showId))
                {
                    equipId = XMLManager.GetGodequip(m_showId).equip_type;
                }
                T_base_equip_Template equip = XMLManager.GetBaseEquipDSTplt(equipId);
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_EquipAtlas"];
                // Equip type 7 takes the "s_quality" frame set.
                if (equip.type == 7)
                {
                    m_kuang.spriteName = "s_quality" + equip.quality;
                }
                else
                {
                    m_kuang.spriteName = "quality" + equip.quality;
                }
                m_icon.spriteName = equip.pic;
                break;
            // The remaining types use fixed common-atlas sprites. Any type not listed keeps the
            // sprites from the previous Init.
            case RewardType.Honor:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_kuang.spriteName = "quality2";
                m_icon.spriteName = "common_honor2";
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
            case RewardType.MagicStone:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_kuang.spriteName = "quality2";
                m_icon.spriteName = "common_moshi";
                break;
            case RewardType.Essence:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_kuang.spriteName = "quality4";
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
    /// <summary>
    /// Same rendering as the ArenRewardItem overload, but itemId and num from the RewardMsg give
    /// the id and the count.
    /// </summary>
    public void Init(selvavel.proto.message.RewardMsg m_arenRwardItem, bool isExtra = false)
    {
        m_showId = m_arenRwardItem.itemId;

        // num is passed to SetShowNum and, when the Num label exists, written as text without
        // hiding zero.
        SetShowNum(m_arenRwardItem.num);
        if (null != m_numLab)
        {
            m_numLab.text = m_arenRwardItem.num.ToString();
        }

        // The type is fixed to Item, so itemId is always looked up in the item table.
        RewardType type = RewardType.Item;
        if (null != m_heroIcon)
        {
            m_heroIcon.enabled = false;
        }
        if (null != m_levelLab)
        {
            m_levelLab.enabled = false;
        }
        if (null != m_extra)
        {
            m_extra.gameObject.SetActive(isExtra);
        }
        switch (type)
        {
            case RewardType.None:
            case RewardType.Item:
                // The item template supplies the frame quality, icon, page_type and effect_num
                // used below.
                T_base_item_Template item = XMLManager.GetBaseItemSDTplt(m_showId);
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_IconAtlas"];
                m_kuang.spriteName = "quality" + item.quality;
                m_icon.spriteName = item.pic_id;
              
                if (item.page_type == 7 && null != m_heroIcon)//侍从
                {
                    m_heroIcon.enabled = true;
                    // The hero portrait sprite is effect_num with "_h" appended; for example,
                    // effect_num 12 gives "12_h".
                    m_heroIcon.spriteName = item.effect_num + "_h";
                }
                else if (item.page_type == 6 && null != m_levelLab)//技能书
                {
                    m_levelLab.enabled = true;
                    m_levelLab.text = "lv " + (item.id % 100);
                }
                // As in the other overload, these range checks run after the page_type branch and
                // can replace its badge. The FASHI check runs only when the ZHANSHI one did not
                // match.
                int z = GlobelManager.ZHANSHI_INIT_ID;
                int f = GlobelManager.FASHI_INIT_ID;
                int m = GlobelManager.MAX_ID_NUM;
                //战士纹级数
                if (null != m_levelLab && z <= item.id && item.id < z + m)
                {
                    m_levelLab.enabled = true;
                    m_levelLab.text = "lv " + (item.id - z + 1);
                }
                //魔法符级数
                else if (null != m_levelLab && f <= item.id && item.id < f + m)
                {
                    m_levelLab.enabled = true;
                    m_levelLab.text = "lv " + (item.id - f + 1);
                }
                //是否是配置组队地图的钥匙
                if (null != m_levelLab && GlobelManager.TEAM_MAP_INIT_ID <= item.id && item.id <= GlobelManager.TEAM_MAP_END_ID)
                {
                    m_levelLab.enabled = true;
                    ComTool.SetReplaceLabel(m_levelLab, 5405, item.quality);
                }
                break;
            case RewardType.Equip:
                int equipId = m_showId;
                if (!XMLManager.baseEquipDS.HasTemplate(m_showId) && XMLManager.baseGodequip.HasTemplate(m_showId))
                {
                    equipId = XMLManager.GetGodequip(m_showId).equip_type;
                }
                T_base_equip_Template equip = XMLManager.GetBaseEquipDSTplt(equipId);
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_EquipAtlas"];
                if (equip.type == 7)
                {
                    m_kuang.spriteName = "s_quality" + equip.quality;
                }
                else
                {
                    m_kuang.spriteName = "quality" + equip.quality;
                }
                m_icon.spriteName = equip.pic;
                break;
            case RewardType.Honor:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_kuang.spriteName = "quality2";
                m_icon.spriteName = "common_honor2";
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
            case RewardType.MagicStone:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_kuang.spriteName = "quality2";
                m_icon.spriteName = "common_moshi";
                break;
            case RewardType.Essence:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_kuang.spriteName = "quality4";
                m_icon.spriteName = "common_jinghua";
                break;
            case RewardType.SoulMark:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_kuang.spriteName = "quality4";
                m_icon.spriteName = "common_soulmark";
                break;
        }
    }
    private void ShowNext()
    {
        // The GameObject's name must be an integer string, because int.Parse throws
        // FormatException otherwise. The parsed number is sent with the reward-animation event.
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ShowRewardAnim), int.Parse(name));
    }
}
