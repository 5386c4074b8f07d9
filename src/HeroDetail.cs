/*
 * Fills a hero's detail page: story text, up to three fatalism slots that point to either another
 * hero or a god equipment, the equipped god equipment icon, and the attribute labels. Awake caches
 * the labels and wires the slots and the god equipment icon. DoShow uses the owned HeroInfo from
 * GameManager.heroDic when there is one, and otherwise falls back to template values for a level 1
 * hero. DoShow also writes each slot's fatalism id into its GameObject name and records the
 * matching god equipment. Pressing a slot later reads both of these, so DoShow must run first.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroDetail : MonoBehaviour
{

    HeroInfo m_info;

    /// <summary>
    /// Number of bonus lines a god equipment fatalism shows; for that type, lines at index 5 and up
    /// are hidden.
    /// </summary>
    private static int GODEQUIP_MAX_QUALITY_NUM = 5;

    private UILabel m_dLv;
    private UILabel m_exp;
    private UILabel m_dLife;
    private UILabel m_dArmorLv;
    private UILabel m_dParryLv;
    private UILabel m_dHealthRegen;
    private UILabel m_dDodgeLv;
    private UILabel m_dAttack;
    private UILabel m_dCritLv;
    private UILabel m_dCritEffectLv;
    private UILabel m_dArmorPenetrationLv;
    private UILabel m_dReflectDamage;
    private UILabel m_dHitHealthRegom;

    private UILabel m_story;
    private UILabel m_dAttackSpeedLv;


    //天命赐符面板
    private GameObject m_fatalismPanel;
    /// <summary>
    /// One bonus line and one caption per quality, paired by index.
    /// </summary>
    private UILabel[] m_pro = new UILabel[GlobelManager.MAX_QUALITY_NUM];
    private UILabel[] m_proLabel = new UILabel[GlobelManager.MAX_QUALITY_NUM];
    /// <summary>
    /// The three fatalism slot sprites, in the order of the hero template's lot list.
    /// </summary>
    private List<UISprite> m_fatalismList = new List<UISprite>();
    /// <summary>
    /// God equipment on this hero that matches a type 1 fatalism slot. DoShow sets it, and
    /// DoShowFatalism uses it to pick the highlighted stage and the name color.
    /// </summary>
    private EquipInfo m_fatalismGodEquipInfo;

    private UILabel m_lotName;
    private UILabel m_heroName;


    /// <summary>
    /// 神装信息设置
    /// </summary>
    private UISprite m_equipedGEIcon;
    /// <summary>
    /// 神装品阶设置
    /// </summary>
    private UISprite m_equipedGEQuality;

    void Awake()
    {
        m_exp = transform.FindChild("Exp").GetComponent<UILabel>();
        m_dLv = transform.FindChild("Lv").GetComponent<UILabel>();
        m_dLife = transform.FindChild("BaseAttribute/Life").GetComponent<UILabel>();
        m_dArmorLv = transform.FindChild("BaseAttribute/Armor").GetComponent<UILabel>();
        m_dParryLv = transform.FindChild("BaseAttribute/Parry").GetComponent<UILabel>();
        m_dHealthRegen = transform.FindChild("BaseAttribute/HealthRegen").GetComponent<UILabel>();
        m_dDodgeLv = transform.FindChild("BaseAttribute/Dodge").GetComponent<UILabel>();
        m_dAttack = transform.FindChild("BaseAttribute/Attack").GetComponent<UILabel>();
        m_dCritLv = transform.FindChild("BaseAttribute/Crit").GetComponent<UILabel>();
        m_dCritEffectLv = transform.FindChild("BaseAttribute/CritEffect").GetComponent<UILabel>();
        m_dArmorPenetrationLv = transform.FindChild("BaseAttribute/ArmorPenetration").GetComponent<UILabel>();//护甲穿透
        m_dReflectDamage = transform.FindChild("BaseAttribute/ReflectDamage").GetComponent<UILabel>();//反弹伤害
        m_dHitHealthRegom = transform.FindChild("BaseAttribute/HitHealthRegom").GetComponent<UILabel>();//攻击回血

        m_fatalismPanel = transform.FindChild("FatalismDetail").gameObject;
        m_lotName = m_fatalismPanel.transform.FindChild("LotName").GetComponent<UILabel>();
        m_heroName = m_fatalismPanel.transform.FindChild("HeroName").GetComponent<UILabel>();

        //神装
        m_equipedGEIcon = transform.FindChild("EquipedGE/Icon").GetComponent<UISprite>();
        m_equipedGEQuality = m_equipedGEIcon.transform.FindChild("Quality").GetComponent<UISprite>();
        UIEventListener.Get(m_equipedGEIcon.transform.FindChild("Bg").gameObject).onClick = ShowGodEquipUI;

        m_story = transform.FindChild("Story").GetComponent<UILabel>();
        m_dAttackSpeedLv = transform.FindChild("BaseAttribute/SpeedLv").GetComponent<UILabel>();
        //天命
        for (int i = 0; i < GlobelManager.MAX_QUALITY_NUM; i++)
        {
            // Line i of the fatalism panel is child "Detail/i", and its caption is that line's
            // child "label".
            string path = "Detail/" + i;
            m_pro[i] = m_fatalismPanel.transform.FindChild(path).GetComponent<UILabel>();
            m_proLabel[i] = m_pro[i].transform.FindChild("label").GetComponent<UILabel>();
        }
        for (int i = 0; i < 3; i++)
        {
            GameObject obj = transform.FindChild("Fatalism/" + i).gameObject;
            // onPress fires on both press and release, so DoShowFatalism shows the panel only
            // while the slot is held; dragging off the slot also hides it.
            UIEventListener.Get(obj).onPress = DoShowFatalism;
            UIEventListener.Get(obj).onDragOut = DoHideFatalism;
            m_fatalismList.Add(obj.GetComponent<UISprite>());//英雄天命头像
        }

    }

    public void DoShow(int hero_id)
    {
        m_info = GameManager.instrance.IsContain(hero_id, GameManager.heroDic);

        T_base_hero_Template heroTplt = XMLManager.GetHeroTplt(hero_id);

        m_story.text = heroTplt.desc;
        // Cleared so that a slot match from a previously shown hero cannot carry over.
        m_fatalismGodEquipInfo = null;

        // Stays false unless a god equipment entry is found on the hero; while false, the equipped
        // icon is hidden after the loop.
        bool isGodEquipInit = false;
        for (int i = 0, length = m_fatalismList.Count; i < length; i++)
        {
            // Slots beyond the template's lot entries are hidden, so a hero with two lots shows
            // only slots 0 and 1.
            if (i >= heroTplt.lot.Count)
            {
                m_fatalismList[i].gameObject.SetActive(false);
                continue;
            }

            T_base_fatalism_Template fatalismTplt = XMLManager.GetBaseFatalismDSTplt(heroTplt.lot[i]);
            m_fatalismList[i].gameObject.SetActive(true);
            // The fatalism id is kept in the object name, and DoShowFatalism parses it back with
            // int.Parse.
            m_fatalismList[i].name = fatalismTplt.id + "";

            if (fatalismTplt.type == 0)
            {
                if (m_fatalismList[i].atlas != GameManager.AtlasDictionary["Atlas_HeadIcon"])
                {
                    //这里利用图集切换才打通 不知道是为什么
                    m_fatalismList[i].atlas = GameManager.AtlasDictionary["Atlas_HeadIcon"];
                }
                m_fatalismList[i].spriteName = XMLManager.GetHeroTplt(fatalismTplt.heroId).head_pic;
                // Black marks a linked hero not yet owned; white marks an owned one.
                m_fatalismList[i].color = GameManager.instrance.IsContain(fatalismTplt.heroId, GameManager.heroDic) == null ? Color.black : Color.white;
            }
            else if (fatalismTplt.type == 1)
            {
                // With no equipment template for the first equip_id, the slot keeps its earlier
                // sprite and color and only its active state and name are updated.
                if (XMLManager.baseEquipDS.HasTemplate(fatalismTplt.equip_id[0]) == false)
                    continue;

                T_base_equip_Template equipTplt = XMLManager.GetBaseEquipDSTplt(fatalismTplt.equip_id[0]);

                if (m_fatalismList[i].atlas != GameManager.AtlasDictionary["Atlas_EquipAtlas"])
                {
                    //这里利用图集切换才打通 不知道是为什么
                    m_fatalismList[i].atlas = GameManager.AtlasDictionary["Atlas_EquipAtlas"];
                }
                m_fatalismList[i].spriteName = equipTplt.pic;
                // Black by default; it turns white below only if the hero carries the matching god
                // equipment.
                m_fatalismList[i].color = Color.black;

                // Equipment is looked up by the hero's siteId, so an unowned hero skips this scan.
                if (m_info != null && GameManager.EnEquipList.ContainsKey(m_info.siteId))
                {
                    for (int j = 0, len = GameManager.EnEquipList[m_info.siteId].Count; j < len; j++)
                    {
                        // Only entries with a negative strengthenLv are treated as god equipment
                        // here.
                        if (GameManager.EnEquipList[m_info.siteId][j].strengthenLv >= 0) continue;

                        T_base_godequip_Template godequip = XMLManager.GetGodequip(GameManager.EnEquipList[m_info.siteId][j].id);

                        T_base_equip_Template godEquipTplt = XMLManager.GetBaseEquipDSTplt(godequip.equip_type);

                        // Each god equipment entry seen updates the equipped icon. With several
                        // entries, the icon shows the last one scanned before a match stops the
                        // loop.
                        isGodEquipInit = true;
                        m_equipedGEIcon.enabled = true;
                        m_equipedGEQuality.enabled = true;
                        m_equipedGEIcon.spriteName = godEquipTplt.pic;
                        m_equipedGEQuality.spriteName = "s_quality" + godEquipTplt.quality;
                        // When the slot's equipment equals the god equipment's equip_type, the
                        // slot is lit and that entry is stored for the press panel.
                        if (equipTplt.id == XMLManager.GetGodequip(GameManager.EnEquipList[m_info.siteId][j].id).equip_type)
                        {
                            m_fatalismList[i].color = Color.white;
                            m_fatalismGodEquipInfo = GameManager.EnEquipList[m_info.siteId][j];
                            break;
                        }
                    }
                }
            }
        }
        // With no god equipment found, the equipped icon and quality frame are hidden rather than
        // left showing the previous hero's.
        if (isGodEquipInit == false)
        {
            m_equipedGEIcon.enabled = false;
            m_equipedGEQuality.enabled = false;
        }

        if (m_info != null)
        {
            m_dLv.text = m_info.level.ToString();
            m_dLife.text = m_info.life.ToString();
            m_dArmorLv.text = m_info.armor.ToString();
            m_dParryLv.text = m_info.parryLv.ToString();
            m_dHealthRegen.text = m_info.restore.ToString();
            m_dDodgeLv.text = m_info.dodgeLv.ToString();
            m_dAttack.text = m_info.attack.ToString();
            m_dCritLv.text = m_info.criticaLv.ToString();
            m_dCritEffectLv.text = m_info.criticalEffectLv.ToString();//暴击伤害
            m_dArmorPenetrationLv.text = m_info.arpLv.ToString();//护甲穿透
            m_dReflectDamage.text = m_info.hurtRefelectLv.ToString();//伤害反弹
            m_dHitHealthRegom.text = m_info.hitRestore.ToString();//攻击回血
            m_dAttackSpeedLv.text = m_info.attackspeedLv.ToString();//攻速
            // A table row for the next level means the hero can still level up; the requirement
            // shown is read from the current level's row. When no next-level row exists, the label
            // takes content 770 instead.
            if (XMLManager.baseHeroexpDS.HasTemplate(m_info.level + 1))
            {
                m_exp.text = m_info.exp + "/" + XMLManager.GetBaseHeroexpDSTplt(m_info.level).hero_need_exp;
            }
            else
            {
                ComTool.SetLabel(m_exp, 770);
            }
        }
        else
        {
            T_base_hero_Template curTplt = XMLManager.GetHeroTplt(hero_id);
            float dpsUp = 1f / (curTplt.attack_time / 1000f);
            if (dpsUp > 3)
                dpsUp = 3;
            else if (dpsUp < 0.5f)
                dpsUp = 0.5f;

            // An unowned hero is shown at level 1, with life, armor and attack from AttributeValue
            // and zero for every other stat.
            m_dLv.text = "1";

            m_dLife.text = AttributeValue.GetUnactiveHeroLife(hero_id).ToString();
            m_dArmorLv.text = AttributeValue.GetUnactiveHeroArmor(hero_id).ToString();
            m_dParryLv.text = "0";
            m_dHealthRegen.text = "0";
            m_dDodgeLv.text = "0";
            m_dAttack.text = AttributeValue.GetUnactiveHeroAttack(hero_id).ToString();
            m_dCritLv.text = "0";
            m_dCritEffectLv.text = "0";
            m_dArmorPenetrationLv.text = "0";
            m_dReflectDamage.text = "0";
            m_dHitHealthRegom.text = "0";
            m_dAttackSpeedLv.text = "0";
            // Exp shows zero against the level 1 requirement.
            m_exp.text = "0/" + XMLManager.GetBaseHeroexpDSTplt(1).hero_need_exp;
        }
    }

    /// <summary>
    /// On press, shows the fatalism panel for the slot whose name holds the fatalism id; on
    /// release, hides it. The panel lists one line per quality index i, with the value attr_value +
    /// i * grow_value.
    /// </summary>
    private void DoShowFatalism(GameObject obj, bool press)
    {
        if (press)
        {
            int id = int.Parse(obj.name);
            T_base_fatalism_Template fatalismTplt = XMLManager.GetBaseFatalismDSTplt(id);

            m_fatalismPanel.SetActive(true);

            if (fatalismTplt.type == 0)
            {
                ComTool.SetLabel(m_lotName, 1433);//英雄
                m_heroName.text = XMLManager.GetHeroTplt(fatalismTplt.heroId).name;
                HeroInfo info = GameManager.instrance.IsContain(fatalismTplt.heroId, GameManager.heroDic);
                // The name color follows the linked hero's quality when that hero is owned, and is
                // white otherwise.
                m_heroName.color = info == null ? Color.white : UIManager.instance.getHeroColor(info.quality);
            }
            else if (fatalismTplt.type == 1)
            {
                ComTool.SetLabel(m_lotName, 1434);//神装
                m_heroName.text = XMLManager.GetBaseEquipDSTplt(fatalismTplt.equip_id[0]).name;
                // The equipment name takes its stage color only when DoShow found a matching piece
                // that has a god equipment template.
                if (m_fatalismGodEquipInfo != null && XMLManager.baseGodequip.HasTemplate(m_fatalismGodEquipInfo.id))
                {
                    m_heroName.color = UIManager.instance.getColor(XMLManager.GetGodequip(m_fatalismGodEquipInfo.id).equip_stage);
                }
                else
                {
                    m_heroName.color = Color.white;
                }
            }
            for (int i = 0, length = m_pro.Length; i < length; i++)
            {
                string str = string.Empty;
                //转换string
                T_base_fightattrname_Template fightTplt = XMLManager.GetBaseFightattrnameDSTplt(fatalismTplt.fight_attr);
                // Attribute names containing Per, Count or apReduceHurt are stored in tenths of a
                // percent. With attr_value 50, grow_value 10 and i = 2, the value is 70, shown as
                // "7%"; any other attribute shows the raw 70.
                if (fatalismTplt.fight_attr.Contains("Per") ||
                    fatalismTplt.fight_attr.Contains("Count") ||
                    fatalismTplt.fight_attr.Contains("apReduceHurt"))
                {
                    str = ((fatalismTplt.attr_value + i * fatalismTplt.grow_value) / 10f) + "%";
                }
                else
                {
                    str = (fatalismTplt.attr_value + i * fatalismTplt.grow_value).ToString();
                }
                // Each line is a prefix text, then the attribute description, then the value.
                m_pro[i].text = XMLManager.GetContentDSTplt(6116) + fightTplt.desc + " +" + str;

                //英雄天赋 -> 区分类型
                if (fatalismTplt.type == 0)
                {
                    // A hero fatalism shows every line, turning back on any lines that a god
                    // equipment view hid earlier.
                    m_pro[i].gameObject.SetActive(true);
                    m_proLabel[i].gameObject.SetActive(true);
                    HeroInfo heroInfo = GameManager.instrance.IsContain(fatalismTplt.heroId, GameManager.heroDic);
                    int quality = heroInfo != null ? heroInfo.quality : 1;
                    // Captions come from consecutive content ids starting at 2004, one per line.
                    ComTool.SetLabel(m_proLabel[i], 2004 + i);
                    if (heroInfo != null)
                    {
                        // Only the line matching the linked hero's quality is colored, so quality
                        // 3 highlights index 2.
                        if (i + 1 == quality)//需要变色
                        {
                            m_pro[i].color = UIManager.instance.getHeroColor(quality);
                            m_proLabel[i].color = UIManager.instance.getHeroColor(quality);
                        }
                        else
                        {
                            m_pro[i].color = Color.white;
                            m_proLabel[i].color = Color.white;
                        }
                    }
                    else
                    {
                        m_pro[i].color = Color.white;
                        m_proLabel[i].color = Color.white;
                    }
                }
                else if (fatalismTplt.type == 1)
                {
                    // A god equipment fatalism keeps the first five lines, captions them with the
                    // stage number, and highlights the line equal to equip_stage.
                    if (i < GODEQUIP_MAX_QUALITY_NUM)
                    {                        
                        ComTool.SetReplaceLabel(m_proLabel[i], 1392, GameManager.instrance.NumToString(i + 1));
                        if (m_fatalismGodEquipInfo != null && XMLManager.baseGodequip.HasTemplate(m_fatalismGodEquipInfo.id))
                        {
                            T_base_godequip_Template godequip = XMLManager.GetGodequip(m_fatalismGodEquipInfo.id);
                            if (i + 1 == godequip.equip_stage)//需要变色
                            {
                                m_pro[i].color = UIManager.instance.getColor(godequip.equip_stage);
                                m_proLabel[i].color = UIManager.instance.getColor(godequip.equip_stage);
                            }
                            else
                            {
                                m_pro[i].color = Color.white;
                                m_proLabel[i].color = Color.white;
                            }
                        }
                        else
                        {
                            m_pro[i].color = Color.white;
                            m_proLabel[i].color = Color.white;
                        }
                    }
                    else
                    {
                        // Lines past the god equipment stage count are hidden; the hero branch
                        // shows them again.
                        m_pro[i].gameObject.SetActive(false);
                        m_proLabel[i].gameObject.SetActive(false);
                    }
                }
            }
        }
        else
        {
            m_fatalismPanel.SetActive(false);
        }
    }
    /// <summary>
    /// Drag-out handler; it hides the panel even while the press is still held.
    /// </summary>
    private void DoHideFatalism(GameObject obj)
    {
        m_fatalismPanel.SetActive(false);
    }
    /// <summary>
    /// Opens the equipment panel with show type 7 for this hero's site, or with -1 when the hero is
    /// unowned or has no positive siteId. Both fields are set before SetState switches the UI.
    /// </summary>
    private void ShowGodEquipUI(GameObject obj)
    {
        UIManager.instance.equipBagShowType = 7;
        if (m_info != null && m_info.siteId > 0)
        {
            UIManager.instance.selectGodEquipHeroSite = m_info.siteId;
        }
        else
        {
            UIManager.instance.selectGodEquipHeroSite = -1;
        }
        UIManager.instance.SetState(UIState.UI_EquipPanel);
    }


}
