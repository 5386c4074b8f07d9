/*
 * Fills and places a floating tooltip made of a name label, a level label and a description label
 * over a background sprite. Awake caches the child widgets and works out half the screen size in
 * UIRoot units. Each SetTipsText overload then writes the labels and moves the tooltip next to the
 * current mouse position. The main overload picks one content source per call: it checks its flags
 * first, then a set of reserved ids, then the item, skill and equipment tables in turn. Awake must
 * run before any overload, since they all use the cached widgets and screen bounds.
 */
using UnityEngine;
using System.Collections.Generic;

public class MsgTips : MonoBehaviour
{
    private UISprite m_bg;
    private UILabel m_name;
    private UILabel m_level;
    private UILabel m_desp;
    /// <summary>
    /// Background width, read once in Awake and kept as a fixed value for horizontal placement.
    /// </summary>
    private int m_bgWidth;
    /// <summary>
    /// Background height, read again on each SetTipsText call after the labels have been written.
    /// </summary>
    private int m_bgHeight;
    /// <summary>
    /// The last skill lookup sets these two templates; only the skill branch writes them, and they
    /// keep their values between calls.
    /// </summary>
    private T_base_skillcommon_Template m_skillcomTemp;
    private T_base_skilldetailed_Template m_skilldetailTemp;
    /// <summary>
    /// Half the screen size in UIRoot units, so it can be compared directly with the tooltip's
    /// localPosition.
    /// </summary>
    private int m_halfScreenWidth;
    private int m_halfScreenHeight;
    
    void Awake()
    {
        m_bg = transform.FindChild("Panel/Bg").GetComponent<UISprite>();
        m_name = transform.FindChild("Panel/Name").GetComponent<UILabel>();
        m_level = transform.FindChild("Panel/Level").GetComponent<UILabel>();
        m_desp = transform.FindChild("Panel/Desp").GetComponent<UILabel>();
        m_bgWidth = m_bg.width;
        UIRoot UI = FindObjectOfType<UIRoot>();
        if (null != UI)
        {
            // Converts screen pixels to UIRoot units by the ratio of activeHeight to the pixel
            // height. For example, activeHeight 540 on a 1920x1080 screen gives ratio 0.5, so the
            // half width is 480 and the half height is 270.
            float ratio = (float)UI.activeHeight / Screen.height;
            m_halfScreenWidth = (int)(Mathf.CeilToInt(Screen.width * ratio) * 0.5f);
            m_halfScreenHeight = (int)(Mathf.CeilToInt(Screen.height * ratio) * 0.5f);
        }
        else
        {
            // Without a UIRoot, the preset half-screen values from GlobelManager are used as they
            // are.
            m_halfScreenWidth = (int)GlobelManager.HALF_SCREEN_WIDTH;
            m_halfScreenHeight = (int)GlobelManager.HALF_SCREEN_HEIGHT;
        }
    }

    /// <summary>
    /// Picks one content branch per call, in this order: the daily-lottery, halo and boss-drop
    /// flags, then id 0, then the reserved ids 10000 to 100000, then the item, skill and equipment
    /// tables. The flags are tested first, so whichever flag is set decides how id is read, and a
    /// reserved id never reaches the item table. A branch that finds no match leaves the labels as
    /// an earlier call left them, but the tooltip is still moved.
    /// </summary>
    public void SetTipsText(int id, bool is_halo = false, int hero_id = 0, bool is_boss_drop = false, int text_id = 0, string item_name = "", int quality = 1, int num = 0,bool isDailyLottery = false)
    {
        if(isDailyLottery)
        {//显示抽奖要求
            // Scans every draw entry. awards and needValue are parallel lists, so an award's
            // requirement sits at the same index; when several entries hold the id, the last match
            // wins.
            for(int i=0; i<UIManager.instance.dialyDrawBaseDataList.Count; i++)
            {
                List<int> itemList = MyTool.GetXmlChild(UIManager.instance.dialyDrawBaseDataList[i].awards);
                List<int> needValue = MyTool.GetXmlChild(UIManager.instance.dialyDrawBaseDataList[i].needValue);
                for(int j=0; j<itemList.Count; j ++)
                {
                    if(itemList[j] == id)
                    {
                        m_desp.text = XMLManager.GetContentDSTplt(2623) + needValue[j];
                        m_level.enabled = false;
                        m_name.text = item_name;
                        m_name.color = UIManager.instance.getColor(quality);
                    }
                }
            }
        }
        else if (is_halo)
        {//光环技能tips
            if (XMLManager.baseHalos.HasTemplate(id))
            {
                T_base_halos_Template m = XMLManager.GetHalos(id);
                m_level.enabled = false;
                m_name.text = m.halos_name;
                // grow stays 0 unless the given hero is in the lineup and its site's equip list
                // holds a god-equipment piece.
                int grow = 0;
                if (hero_id > 0)
                {
                    for (int i = 0; i < GameManager.lineUpHeroList.Count; i++)
                    {
                        if (GameManager.lineUpHeroList[i].heroId == hero_id)
                        {
                            if (GameManager.EnEquipList.ContainsKey(GameManager.lineUpHeroList[i].siteId))
                            {
                                for (int j = 0; j < GameManager.EnEquipList[GameManager.lineUpHeroList[i].siteId].Count; j++)
                                {
                                    // A negative strengthen level marks a god-equipment entry, the
                                    // same test the owned-equipment branch uses. The first such
                                    // entry sets grow and ends the scan.
                                    if (GameManager.EnEquipList[GameManager.lineUpHeroList[i].siteId][j].strengthenLv < 0)
                                    {
                                        T_base_godequip_Template godEquip = XMLManager.GetGodequip(GameManager.EnEquipList[GameManager.lineUpHeroList[i].siteId][j].id);
                                        grow = godEquip.promote_haloslv;
                                        break;
                                    }
                                }
                            }
                            // Stops at the first lineup entry with this hero id, whether or not
                            // grow was found.
                            break;
                        }
                    }
                }
                // Stored values are in tenths, so add_value 50 with grow 2 and add_growth 10 gives
                // (50 + 2 * 10) / 10 = 7. The halo type is added to the base text id to pick the
                // type text.
                m_desp.text = string.Format(XMLManager.GetContentDSTplt(1302), XMLManager.GetContentDSTplt(1302 + m.halos_type), XMLManager.GetBaseFightattrnameDSTplt(m.add_attribute).desc, (m.add_value + grow * m.add_growth) / 10f);
            }
        }
        else if (is_boss_drop)
        {
            if (XMLManager.baseGangBoss.HasTemplate(id))
            {
                T_base_gang_boss_Template gb_temple = XMLManager.GetGangBoss(id);
                m_level.enabled = false;
                m_name.text = gb_temple.awardDesc;
                // Clears any description left from an earlier call.
                m_desp.text = string.Empty;
            }
        }
        else if (id == 0)
        {
            m_level.enabled = false;
            if(XMLManager.contentDS.HasTemplate(text_id))
            {
                m_desp.text = XMLManager.GetContentDSTplt(text_id);
            }
            m_name.color = UIManager.instance.getColor(quality);
            m_name.text = item_name;
        }
        else if(id == 10000)
        {//金币
            m_level.enabled = false;
            m_desp.text = XMLManager.GetContentDSTplt(835) + num;
            m_name.color = UIManager.instance.getColor(1);
            ComTool.SetLabel(m_name, 746);
        }
        else if (id == 20000)
        {//钻石
            m_level.enabled = false;
            m_desp.text = XMLManager.GetContentDSTplt(835) + num;
            m_name.color = UIManager.instance.getColor(3);
            ComTool.SetLabel(m_name, 747);
        }
        else if (id == 30000)
        {
            m_level.enabled = false;
            m_desp.text = XMLManager.GetContentDSTplt(835) + num;
            m_name.color = UIManager.instance.getColor(5);
            ComTool.SetLabel(m_name, 754);
        }
        else if (id == 40000)
        {//经验
            m_level.enabled = false;
            m_desp.text = XMLManager.GetContentDSTplt(835) + num;
            m_name.color = UIManager.instance.getColor(2);
            m_name.text = string.Format(XMLManager.GetContentDSTplt(1052), string.Empty);
        }
        else if (id == 50000)
        {
            m_level.enabled = false;
            m_desp.text = XMLManager.GetContentDSTplt(835) + num;
            m_name.color = UIManager.instance.getColor(2);
            ComTool.SetLabel(m_name, 425);
        }
        else if (id == 60000)
        {
            m_level.enabled = false;
            // This id shows the player's current essence from uInfo instead of num.
            m_desp.text = XMLManager.GetContentDSTplt(739) + GameManager.uInfo.essence;
            m_name.color = UIManager.instance.getColor(4);
            ComTool.SetLabel(m_name, 1492);
        }
        else if (id == 70000)
        {//帮贡
            m_level.enabled = false;
            m_desp.text = XMLManager.GetContentDSTplt(835) + num;
            m_name.color = UIManager.instance.getColor(1);
            ComTool.SetLabel(m_name, 2507);
        }
        else if (id == 80000)
        {//帮派资金
            m_level.enabled = false;
            m_desp.text =XMLManager.GetContentDSTplt(835) + num;
            m_name.color = UIManager.instance.getColor(4);
            ComTool.SetLabel(m_name, 2070);
        }
        else if (id == 90000)
        {
            m_level.enabled = false;
            // This id passes num into both the name and description text templates instead of
            // appending it.
            ComTool.SetReplaceLabel(m_desp, 2562, num);
            m_name.color = UIManager.instance.getColor(4);
            ComTool.SetReplaceLabel(m_name, 2563, num);
        }
        else if (id == 100000)
        {//铸造积分
            m_level.enabled = false;
            m_desp.text = XMLManager.GetContentDSTplt(835) + num;
            m_name.color = UIManager.instance.getColor(1);
            ComTool.SetLabel(m_name, 2568);
        }
        else if (XMLManager.baseItemDS.HasTemplate(id))//物品
        {
            m_level.enabled = false;
            T_base_item_Template m = XMLManager.GetBaseItemSDTplt(id);
            m_name.text = m.name;
            m_name.color = UIManager.instance.getColor(m.quality);
            // Page-type-6 items that also have a stone template show that stone's single attribute
            // bonus instead of the owned count and description.
            if (m.page_type == 6 && XMLManager.baseStone.HasTemplate(id))
            {
                m_desp.text = "[F7931A]" + XMLManager.GetBaseFightattrnameDSTplt(XMLManager.GetBaseStone(id).attributename).desc + " +" + XMLManager.GetBaseStone(id).attributevalue;
            }
            else
            {
                // Descriptions may hold a literal backslash-n sequence, which becomes a real line
                // break.
                m_desp.text = XMLManager.GetContentDSTplt(739) + "[7cfc00]" + GameManager.instrance.GetItemNum(m.id) + "[-]\n" + m.description.Replace("\\n", "\n");
            }
        }
        else if (XMLManager.baseSkilldetailedDS.HasTemplate(id))//主动技能
        {
            m_level.enabled = true;
            // Skill ids pack a common-skill id and a level. For example, 12305 gives common skill
            // 123 and level 5, shown as LV 5; level 0 uses a fixed text and level 1 shows no
            // level.
            m_skillcomTemp = XMLManager.GetSkillCommonDSTplt(id / 100);
            m_skilldetailTemp = XMLManager.GetSkilldetailedDSTplt(id);
            m_name.text = m_skillcomTemp.name;
            int skillLevel = id % 100;
            if (skillLevel == 0)
            {
                m_level.text = XMLManager.GetContentDSTplt(6197);
            }
            else if(skillLevel == 1)
            {
                m_level.text = string.Empty;
            }
            else
            {
                m_level.text = "LV " + skillLevel;
            }
			
			string cd = string.Empty;
			// A cooldown of 999 gets its own fixed coloured line, 0 adds nothing, and any other
			// value is appended after its prefix text.
			if(m_skillcomTemp.cd == 999)
			{
				cd = "\n[2ebdff]" + XMLManager.GetContentDSTplt(1297) + "[-]";
			}
			else if(m_skillcomTemp.cd != 0)
			{
				cd = XMLManager.GetContentDSTplt(6241) + m_skillcomTemp.cd;
			}
			
            m_desp.text = XMLManager.GetContentDSTplt(6242) + m_skilldetailTemp.add_power + "[-]\n" + XMLManager.baseSkilldetailedDS.ShowSkillDesc(m_skilldetailTemp).Replace("\\n", "\n") + cd;
        }
        else
        {
            // The id is tried first as a key into the player's own equipment list, before it is
            // treated as a template id.
            if (GameManager.equipList.ContainsKey(id))//自己的
            {
                m_level.enabled = false;
                EquipInfo ei = GameManager.equipList[id];
                // A non-negative strengthen level means normal equipment. A negative one means a
                // god-equipment entry, whose id indexes the god-equipment table.
                if(ei.strengthenLv >= 0)
                {
                    T_base_equip_Template et = XMLManager.GetBaseEquipDSTplt(ei.id);
                    m_name.text = et.name;
                    m_name.color = UIManager.instance.getColor(et.quality);
                    m_desp.text = XMLManager.GetContentDSTplt(740) + "[ff00f0]" + ei.combatPower + "[-]";
                    int c = et.attr_name.Count;
                    for (int i = 0; i < c; i++)
                    {
                        T_base_fightattrname_Template temp = XMLManager.GetBaseFightattrnameDSTplt(et.attr_name[i]);
                        string value = string.Empty;
                        // Attribute names containing Per, Count or apReduceHurt are shown as
                        // percentages of stored tenths; all others are shown as whole numbers.
                        if (et.attr_name[i].Contains("Per") || et.attr_name[i].Contains("Count") || et.attr_name[i].Contains("apReduceHurt")) 
                        {
                            // The value grows linearly from level 1. For example, base 30, growth
                            // 5 and strengthen level 3 give 30 + 5 * 2 = 40, shown as 4%.
                            // InvariantCulture makes parsing independent of the device locale.
                            value = (float.Parse(et.attr_base_value[i], System.Globalization.CultureInfo.InvariantCulture) + float.Parse(et.attr_strengthen_grow[i], System.Globalization.CultureInfo.InvariantCulture) * (ei.strengthenLv - 1)) / 10 + "%";
                        }
                        else
                        {
                            // Non-percent values are cast to int, so 40.8 shows as 40.
                            value = ((int)(float.Parse(et.attr_base_value[i], System.Globalization.CultureInfo.InvariantCulture) + float.Parse(et.attr_strengthen_grow[i], System.Globalization.CultureInfo.InvariantCulture) * (ei.strengthenLv - 1))).ToString();
                        }
                        m_desp.text += "\n" + temp.desc + "[ff00f0]+" + value + "[-]";
                    }
                }
                else
                {//神装
                    T_base_godequip_Template gt = XMLManager.GetGodequip(ei.id);
                    // The god-equipment template points through equip_type to a base equipment
                    // template, which supplies the name and quality.
                    T_base_equip_Template et = XMLManager.GetBaseEquipDSTplt(gt.equip_type);
                    m_name.text = et.name;
                    m_name.color = UIManager.instance.getColor(et.quality);
                    m_desp.text = XMLManager.GetContentDSTplt(740) + "[ff00f0]" + ei.combatPower + "[-]";
                    int c = gt.equip_attribute.Count;
                    for (int i = 0; i < c; i++)
                    {
                        T_base_fightattrname_Template temp = XMLManager.GetBaseFightattrnameDSTplt(gt.equip_attribute[i]);
                        string value = string.Empty;
                        if (gt.equip_attribute[i].Contains("Per") || gt.equip_attribute[i].Contains("Count") || gt.equip_attribute[i].Contains("apReduceHurt"))
                        {
                            // equip_value is used as stored, with no strengthen growth; percent
                            // types divide by 10, so 125 shows as 12.5%.
                            value = gt.equip_value[i] / 10f + "%";
                        }
                        else
                        {
                            value = gt.equip_value[i].ToString();
                        }
                        m_desp.text += "\n" + temp.desc + "[ff00f0]+" + value + "[-]";
                    }
                }                
            }
            else if (XMLManager.baseEquipDS.HasTemplate(id))//装备
            {
                m_level.enabled = false;
                T_base_equip_Template et = XMLManager.GetBaseEquipDSTplt(id);
                m_name.text = et.name;
                m_name.color = UIManager.instance.getColor(et.quality);
                // Template-only equipment shows base values with no growth, and its power comes
                // from AttributeValue rather than from an owned item's combatPower.
                m_desp.text = XMLManager.GetContentDSTplt(740) + "[00ff00]" + AttributeValue.GetEquipCombatPower(id) + "[-]";
                int c = et.attr_name.Count;
                for (int i = 0; i < c; i ++)
                {
                    T_base_fightattrname_Template temp = XMLManager.GetBaseFightattrnameDSTplt(et.attr_name[i]);
                    string value = string.Empty;
                    if (et.attr_name[i].Contains("Per") || et.attr_name[i].Contains("Count") || et.attr_name[i].Contains("apReduceHurt")) 
                    {
                        value = float.Parse(et.attr_base_value[i], System.Globalization.CultureInfo.InvariantCulture) / 10 + "%";
                    }
                    else
                    {
                        value = int.Parse(et.attr_base_value[i]).ToString();
                    }
                    m_desp.text += "\n" + temp.desc + "[00ff00]+" + value + "[-]";
                }
            }
            else if (XMLManager.baseGodequip.HasTemplate(id))//神装
            {
                m_level.enabled = false;
                T_base_godequip_Template gt = XMLManager.GetGodequip(id);
				T_base_equip_Template et = XMLManager.GetBaseEquipDSTplt(gt.equip_type);
                m_name.text = et.name;
                m_name.color = UIManager.instance.getColor(et.quality);
                m_desp.text = XMLManager.GetContentDSTplt(740) + "[ff00f0]" + AttributeValue.GetEquipCombatPower(id) + "[-]";
                int c = gt.equip_attribute.Count;
                for (int i = 0; i < c; i++)
                {
                    T_base_fightattrname_Template temp = XMLManager.GetBaseFightattrnameDSTplt(gt.equip_attribute[i]);
                    string value = string.Empty;
                    if (gt.equip_attribute[i].Contains("Per") || gt.equip_attribute[i].Contains("Count") || gt.equip_attribute[i].Contains("apReduceHurt"))
                    {
                        value = gt.equip_value[i] / 10f + "%";
                    }
                    else
                    {
                        value = gt.equip_value[i].ToString();
                    }
                    m_desp.text += "\n" + temp.desc + "[ff00f0]+" + value + "[-]";
                }
            }
        }
        // Moves the tooltip to the cursor in world space. The code after this works in
        // localPosition, the same UI units as the half-screen bounds.
        transform.position = UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition);
        m_bgHeight = m_bg.height;
        // Places the tooltip 100 units plus half its width left of the cursor, and flips it to the
        // right when its left edge would pass the screen edge. For example, with half width 480,
        // bg width 400 and cursor x -300, x is -600, which is below -280, so x becomes -300 + 200
        // + 100 = 0.
        float x = transform.localPosition.x - m_bgWidth * 0.5f - 100;
        if(x < -m_halfScreenWidth + m_bgWidth * 0.5f)
        {
            x = transform.localPosition.x + m_bgWidth * 0.5f + 100;
        }
        float y = transform.localPosition.y;
        // Keeps y no lower than one background height above the bottom bound. For example, half
        // height 270 and height 200 raise y = -250 to -70.
        if(y < -m_halfScreenHeight + m_bgHeight)
        {
            y = -m_halfScreenHeight + m_bgHeight;
        }
        transform.localPosition = new Vector3(x, y, -2000);
    }

    /// <summary>
    /// Shows plain text with the name and level cleared. It leaves the level label's enabled state
    /// as it was and places the tooltip the same way as the main overload.
    /// </summary>
    public void SetTipsText(string desc)
    {
        m_name.text = string.Empty;
        m_level.text = string.Empty;
        m_desp.text = desc;
        transform.position = UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition);
        m_bgHeight = m_bg.height;
        float x = transform.localPosition.x - m_bgWidth * 0.5f - 100;
        if (x < -m_halfScreenWidth + m_bgWidth * 0.5f)
        {
            x = transform.localPosition.x + m_bgWidth * 0.5f + 100;
        }
        float y = transform.localPosition.y;
        if (y < -m_halfScreenHeight + m_bgHeight)
        {
            y = -m_halfScreenHeight + m_bgHeight;
        }
        transform.localPosition = new Vector3(x, y, -2000);
    }

    /// <summary>
    /// Same as the single-text overload, but also sets the name.
    /// </summary>
    public void SetTipsText(string name, string desc)
    {
        m_name.text = name;
        m_level.text = string.Empty;
        m_desp.text = desc;
        transform.position = UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition);
        m_bgHeight = m_bg.height;
        float x = transform.localPosition.x - m_bgWidth * 0.5f - 100;
        if (x < -m_halfScreenWidth + m_bgWidth * 0.5f)
        {
            x = transform.localPosition.x + m_bgWidth * 0.5f + 100;
        }
        float y = transform.localPosition.y;
        if (y < -m_halfScreenHeight + m_bgHeight)
        {
            y = -m_halfScreenHeight + m_bgHeight;
        }
        transform.localPosition = new Vector3(x, y, -2000);
    }
}
