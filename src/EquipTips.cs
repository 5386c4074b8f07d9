/*
 * Fills an equipment tooltip and places it beside the mouse. Awake builds four parallel lists, one
 * entry per child of Panel/Stones, so a slot's icon, quality, name and attribute share an index.
 * Awake also computes half the virtual screen size. SetInfo shows the name, strengthen level,
 * power and the first base attribute. It then fills one slot per stone id, hides the remaining
 * slots and sizes the background to the stone count. Last it calls SetPosition, which clamps using
 * that new height.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipTips : MonoBehaviour {
    private UILabel m_nameLab;
    private UILabel m_strengthenLv;
    private UILabel m_powerLab;
    private UILabel m_attrValue;
    private UISprite m_bg;

    private List<UISprite> m_stoneIcon = new List<UISprite>();
    private List<UISprite> m_stoneQuality = new List<UISprite>();
    private List<UILabel> m_stoneName = new List<UILabel>();
    private List<UILabel> m_stoneAttr = new List<UILabel>();
    private int m_halfScreenWidth;
    private int m_halfScreenHeight;
	// Use this for initialization
	void Awake () 
    {
        m_nameLab = transform.FindChild("Panel/Name").GetComponent<UILabel>();
        m_strengthenLv = transform.FindChild("Panel/StrengthenLv").GetComponent<UILabel>();
        m_powerLab = transform.FindChild("Panel/Power").GetComponent<UILabel>();
        m_attrValue = transform.FindChild("Panel/BaseAttr").GetComponent<UILabel>();
        m_bg = transform.FindChild("Panel/Bg").GetComponent<UISprite>();
        Transform stones = transform.FindChild("Panel/Stones");
        // The slot count equals the number of children here, so stone_ids must not hold more
        // entries than that.
        foreach (Transform tf in stones)
        {
            m_stoneIcon.Add(tf.transform.FindChild("Icon").GetComponent<UISprite>());
            m_stoneQuality.Add(tf.transform.FindChild("Quality").GetComponent<UISprite>());
            m_stoneName.Add(tf.transform.FindChild("Name").GetComponent<UILabel>());
            m_stoneAttr.Add(tf.transform.FindChild("Attribute").GetComponent<UILabel>());
        }

        UIRoot root = FindObjectOfType<UIRoot>();
        if (null != root)
        {
            float ratio = root.activeHeight / (float)Screen.height;
            m_halfScreenWidth = (int)(Mathf.CeilToInt(Screen.width * ratio) * 0.5f);
            m_halfScreenHeight = (int)(Mathf.CeilToInt(Screen.height * ratio) * 0.5f);
        }
        else
        {
            m_halfScreenWidth = (int)GlobelManager.HALF_SCREEN_WIDTH;
            m_halfScreenHeight = (int)GlobelManager.HALF_SCREEN_HEIGHT;
        }
	}

    public void SetInfo(int id, int str_lv, int power, List<int> stone_ids)
    {
        T_base_equip_Template base_info = XMLManager.GetBaseEquipDSTplt(id);
        m_nameLab.text = base_info.name;
        // A level of 3 shows "+3"; zero or below shows nothing.
        m_strengthenLv.text = str_lv > 0 ? "+" + str_lv : string.Empty;
        m_powerLab.text = power.ToString();
        // Only attribute index 0 is shown. Its value is base plus grow times level, parsed in
        // invariant culture and truncated: base "100", grow "12.5", level 3 gives 137.5, shown as
        // 137.
        m_attrValue.text = XMLManager.GetBaseFightattrnameDSTplt(base_info.attr_name[0]).desc + "：" + (int)(float.Parse(base_info.attr_base_value[0], System.Globalization.CultureInfo.InvariantCulture) + float.Parse(base_info.attr_strengthen_grow[0], System.Globalization.CultureInfo.InvariantCulture) * str_lv);
        int count = 0;
        // A null or empty list leaves count at 0, so every slot is hidden below.
        if (null != stone_ids && stone_ids.Count > 0)
        {
            count = stone_ids.Count;
            for (int i = 0; i < count;i++)
            {
                // Slots are re-enabled because an earlier call may have disabled them in the
                // hiding loop.
                m_stoneIcon[i].enabled = true;
                m_stoneQuality[i].enabled = true;
                m_stoneName[i].enabled = true;
                m_stoneAttr[i].enabled = true;
                T_base_item_Template stone_info = XMLManager.GetBaseItemSDTplt(stone_ids[i]);
                // The stone item's effect_num is the key for the stone template that supplies the
                // attribute name and value.
                T_base_stone_Template pro_info = XMLManager.GetBaseStone(stone_info.effect_num);
                m_stoneIcon[i].spriteName = stone_info.pic_id;
                // For example, quality 3 gives the sprite "quality3".
                m_stoneQuality[i].spriteName = "quality" + stone_info.quality;
                m_stoneName[i].text = stone_info.name;
                m_stoneName[i].color = UIManager.instance.getColor(stone_info.quality);
                m_stoneAttr[i].text = XMLManager.GetBaseFightattrnameDSTplt(pro_info.attributename).desc + XMLManager.GetContentDSTplt(6193) + pro_info.attributevalue;
            }
        }
        if (count < m_stoneIcon.Count)
        {
            // Here i holds the slot total while n walks from the first unused slot to the end.
            for (int i = m_stoneIcon.Count, n = count; n < i; n++)
            {
                m_stoneIcon[n].enabled = false;
                m_stoneQuality[n].enabled = false;
                m_stoneName[n].enabled = false;
                m_stoneAttr[n].enabled = false;
            }
        }
        // The base height is 177 plus 70 per stone, so 2 stones give 317.
        m_bg.height = 177 + count * 70;

        // This must come after the height change, because SetPosition's bottom clamp reads
        // m_bg.height.
        SetPosition();
    }

    void SetPosition()
    {
        transform.position = UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition);
        // The tip goes left of the pointer. If it would cross the left edge, it flips to the
        // right; its bottom is kept the full background height above the screen's lower edge.
        float x = transform.localPosition.x - m_bg.width * 0.5f - 100f;
        if (x < -m_halfScreenWidth + m_bg.width * 0.5f)
        {
            x = transform.localPosition.x + m_bg.width * 0.5f + 100f;
        }

        float y = transform.localPosition.y;
        if (y < -m_halfScreenHeight + m_bg.height)
        {
            y = -m_halfScreenHeight + m_bg.height;
        }
        transform.localPosition = new Vector3(x, y, -2000f);
    }
}
