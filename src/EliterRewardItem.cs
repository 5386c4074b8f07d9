/*
 * Fills one reward slot from an item id, type and amount. Type 1 reads an item template, type 2 an
 * equipment template, and type 4 is gold; any other type leaves the icon and frame unchanged and
 * the title empty. Awake runs ItemBase's DoAwake before caching the slot's own widgets.
 */
using UnityEngine;

public class EliterRewardItem : ItemBase {

    private UISprite m_quality;

    private UILabel m_numLab;
    private UISprite m_heroIcon;
    private UILabel m_levelLab;
    private void Awake()
    {
        DoAwake();
        m_quality = transform.FindChild("Quality").GetComponent<UISprite>();
        m_numLab = transform.FindChild("Num").GetComponent<UILabel>();
        m_heroIcon = transform.FindChild("HeroIcon").GetComponent<UISprite>();
        m_levelLab = transform.FindChild("Level").GetComponent<UILabel>();
    }

    public void Init(int item_id, int type, int num)
    {
        m_showId = item_id;
        SetShowNum(num);
        string title = string.Empty;
        // The hero icon and level label are hidden by default, and only item page types 7 and 6
        // turn them back on.
        m_heroIcon.enabled = false;
        m_levelLab.enabled = false;
        if (type == 1)
        {
            T_base_item_Template tem = XMLManager.GetBaseItemSDTplt(item_id);
            m_icon.atlas = GameManager.AtlasDictionary["Atlas_IconAtlas"];
            m_icon.spriteName = tem.pic_id;
            m_icon.depth = 2;
            m_quality.spriteName = "quality" + tem.quality;
            title = tem.name;
            // Page type 7 shows the sprite "<effect_num>_h", and page type 6 shows a level of id %
            // 100, so id 30512 reads "lv 12".
            if (tem.page_type == 7)
            {
                m_heroIcon.enabled = true;
                m_heroIcon.spriteName = tem.effect_num + "_h";
            }
            else if (tem.page_type == 6)
            {
                m_levelLab.enabled = true;
                m_levelLab.text = "lv " + tem.id % 100;
            }
        }
        else if (type == 2)
        {
            T_base_equip_Template tem = XMLManager.GetBaseEquipDSTplt(item_id);
            m_icon.atlas = GameManager.AtlasDictionary["Atlas_EquipAtlas"];
            m_icon.spriteName = tem.pic;
            m_icon.depth = 2;
            // Equipment of type 7 uses the "s_quality" frame prefix, and every other equipment
            // uses "quality".
            if (tem.type == 7)
            {
                m_quality.spriteName = "s_quality" + tem.quality;
            }
            else
            {
                m_quality.spriteName = "quality" + tem.quality;
            }
            title = tem.name;
        }
        else if (type == 4) //金币
        {
            m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
            m_quality.spriteName = "quality2";
            m_icon.spriteName = "common_gold2";
            m_icon.depth = 0;
            title = XMLManager.GetContentDSTplt(746);
        }

        // Title and amount are joined, so 5 of an item reads "<name> x5", while an unlisted type
        // reads " x5".
        m_numLab.text = title + " x" + num;
    }

}
