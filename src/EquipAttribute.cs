/*
 * Fills an equipment detail panel from an EquipInfo and its config templates, and wires its
 * buttons to wear, unload, sell, strengthen, inlay and synthesis actions. SetInfo stores the item,
 * the wear-button mode and the display state. It runs Awake itself when the widgets have not been
 * looked up yet, then calls InitPage. InitPage resolves the base equip template, branches on item
 * type 7 against all other types, and compares combat power with the same-type item worn by the
 * hero at UIManager.instance.equipSelectHeroSite, showing that item in a nested copy of this
 * component. The button handlers mostly send TcpSend requests and raise Action_EquipCloseUI
 * through NotifyManager. The synthesis region toggles the Synthetic child against the worn-item
 * panel, using isOpenWear and lastBtn.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EquipAttribute : View
{
    public enum AttributeShowType { EquipState = 0 }
    /// <summary>
    /// The equipment being shown. InitPage returns at once while it is null, and the handlers read
    /// its uId, id, strengthenLv, type and position.
    /// </summary>
    EquipInfo m_info;

    UISprite m_icon;
    UISprite m_quality;
    UILabel m_nameLab;
    UILabel m_typeNameLab;
    UILabel m_strengthenLab;
    //装备属性
    UILabel m_combatLab;
    GameObject m_equipAttrShow;
    GameObject m_godEquipAttrShow;

    GameObject m_dressFlagObj;

    //镶嵌界面
    GameObject m_mosicPanel;

    private GameObject m_buttons;
    UILabel m_saleGoldPriceLab;
    UISprite m_wearBtn;
    UILabel m_wearButtonLab;

    /// <summary>
    /// Wear-button mode, taken from SetInfo's state argument. With 0, DoEquipWeared sends an unload
    /// request. With any other value it sends a wear request.
    /// </summary>
    int m_buttonState;

    GameObject m_strthenFlag;
    GameObject m_mosaicFlag;

    UISprite m_strengthenBtn;
    UILabel m_strengthenBtnLab;
    UISprite m_sellBtn;
    UILabel m_sellBtnLab;
    UISprite m_mosicBtn;

    /// <summary>
    /// Filled in Awake from the children Sale/Stars/0 up to MAX_STAR_NUM-1. SetStar uses it for
    /// type 7 items, and it is fully disabled for all other types.
    /// </summary>
    UISprite[] m_starList = new UISprite[GlobelManager.MAX_STAR_NUM];

    UILabel m_thirdDesp;
    UILabel m_forthDesp;

    /// <summary>
    /// Display state, taken from SetInfo's equip_state. With 0 the buttons show and the worn-item
    /// comparison runs. With 0 or 2 the close button is enabled. With 2, CloseUI only hides this
    /// object. The mosaic flag is refreshed only when the state is below 2.
    /// </summary>
    int m_equipState;

    UISprite m_closeBtn;

    UIScrollView m_attrScrollView;

    /// <summary>
    /// Looks up every child widget by path and hooks the click handlers. The m_icon check makes a
    /// second call return at once, because SetInfo may call Awake before Unity does.
    /// </summary>
    void Awake()
    {
        if (null != m_icon)
        {
            return;
        }

        m_icon = transform.FindChild("Item/Icon").GetComponent<UISprite>();

        m_quality = transform.FindChild("Item/Icon/Quality").GetComponent<UISprite>();

        m_nameLab = transform.FindChild("Item/Name").GetComponent<UILabel>();

        m_typeNameLab = transform.FindChild("Item/Type").GetComponent<UILabel>();

        m_strengthenLab = transform.FindChild("Item/Icon/Strengthen").GetComponent<UILabel>();
        m_combatLab = transform.FindChild("Item/Combat").GetComponent<UILabel>();

        m_dressFlagObj = m_icon.transform.FindChild("Dressed").gameObject;

        m_combatPowerValue = transform.FindChild("Item/Value").GetComponent<UILabel>();
        m_combatPowerFlag = transform.FindChild("Item/Arrows").GetComponent<UISprite>();

        m_growValue = transform.FindChild("Item/Grow").GetComponent<UILabel>();

        // GEExpSlider, StageTips, MosaicPanel and WearedEquip are optional in the prefab, and
        // their fields stay null when the child is missing.
        Transform geTplt = transform.FindChild("Item/GEExpSlider");
        if(null != geTplt)
        {
            m_godEquipExpSlider = geTplt.GetComponent<UISlider>();
            m_geExpSliderLab = m_godEquipExpSlider.transform.FindChild("Progress").GetComponent<UILabel>();
        }

        m_buttons = transform.FindChild("Buttons").gameObject;
        m_mosicBtn = m_buttons.transform.FindChild("MosaiBtn").GetComponent<UISprite>();

        m_mosaicFlag = m_mosicBtn.transform.FindChild("mosaicFlag").gameObject;

        m_wearBtn = m_buttons.transform.FindChild("Weared").GetComponent<UISprite>();
        m_wearButtonLab = m_wearBtn.transform.FindChild("Label").GetComponent<UILabel>();

        m_strengthenBtn = m_buttons.transform.FindChild("Strengthen").GetComponent<UISprite>();
        m_strthenFlag = m_strengthenBtn.transform.FindChild("StrengthenFlag").gameObject;
        m_strengthenBtnLab = m_strengthenBtn.transform.FindChild("Label").GetComponent<UILabel>();

        m_sellBtn = m_buttons.transform.FindChild("Sell").GetComponent<UISprite>();
        m_sellBtnLab = m_sellBtn.transform.FindChild("Label").GetComponent<UILabel>();

        m_saleGoldPriceLab = transform.FindChild("Sale/Gold").GetComponent<UILabel>();
        m_decLab = transform.FindChild("decLab").GetComponent<UILabel>();
        //侧天阶段提示语
        Transform stageTips = transform.FindChild("Item/StageTips");
        if (null != stageTips)
        {
            m_stageTips = stageTips.GetComponent<UILabel>();
        }
        //mosicPan
        Transform mosicPan = transform.FindChild("MosaicPanel");

        if (null != mosicPan)
        {
            m_mosicPanel = mosicPan.gameObject;
        }

        m_thirdDesp = m_typeNameLab.transform.FindChild("Label").GetComponent<UILabel>();
        m_forthDesp = transform.FindChild("Sale/Label").GetComponent<UILabel>();

        m_attrScrollView = transform.FindChild("ScrollView").GetComponent<UIScrollView>();
        m_equipAttrShow = m_attrScrollView.transform.FindChild("EquipAttrShowPanel").gameObject;
        // Both attribute panels are initialised once here. InitPage later activates one of them
        // per item and hands it the data.
        m_equipAttrShow.GetComponent<EquipAttrShowPanel>().Init();
        m_godEquipAttrShow = m_attrScrollView.transform.FindChild("GodEquipAttr").gameObject;
        m_godEquipAttrShow.GetComponent<EquipGodAttribute>().Init();

        m_closeBtn = transform.FindChild("CloseBtn").GetComponent<UISprite>();

        Transform wearedEquip = transform.FindChild("WearedEquip");
        if (null != wearedEquip)
        {
            m_wearedEquipAttrObj = wearedEquip.gameObject;
        }

        // The synthesis widgets exist only when a Synthetic child is present, and later code
        // repeats this FindChild test before touching them. OutfitBtnPos keeps the outfit button's
        // prefab position, so InitPage can put the button back after moving it into the color
        // button's slot.
        if (transform.FindChild("Synthetic"))
        {
            m_syntheticPanel = transform.FindChild("Synthetic").gameObject;
            m_compoundOutfitBtn = m_buttons.transform.FindChild("CompoundOutfitBtn").GetComponent<UISprite>();
            m_compoundColorEquipBtn = m_buttons.transform.FindChild("CompoundColorEquipBtn").GetComponent<UISprite>();
            m_compoundColorlabel = m_buttons.transform.FindChild("CompoundColorEquipBtn/Label").GetComponent<UILabel>();
            m_OutfitFlag = m_buttons.transform.FindChild("CompoundOutfitBtn/OutfitFlag").gameObject;
            m_ColorEquipFlag = m_buttons.transform.FindChild("CompoundColorEquipBtn/ColorEquipFlag").gameObject;
            OutfitBtnPos = m_compoundOutfitBtn.gameObject.transform.localPosition;
        }

        UIEventListener.Get(m_closeBtn.gameObject).onClick = CloseUI;
        UIEventListener.Get(m_strengthenBtn.gameObject).onClick = ShowStrengthen;
        UIEventListener.Get(m_sellBtn.gameObject).onClick = SellEquip;
        UIEventListener.Get(m_wearBtn.gameObject).onClick = DoEquipWeared;
        UIEventListener.Get(m_mosicBtn.gameObject).onClick = MosaiEquip;

        if (transform.FindChild("Synthetic"))
        {
            UIEventListener.Get(m_compoundOutfitBtn.gameObject).onClick = EnterSyntheticPanel;
            UIEventListener.Get(m_compoundColorEquipBtn.gameObject).onClick = EnterSyntheticPanel;
        }

        Transform star = transform.FindChild("Sale/Stars");
        // Star sprites are found by index name, so the Stars child must hold children named 0, 1,
        // 2 and so on, one for each slot.
        for (int i = 0; i < GlobelManager.MAX_STAR_NUM; i++)
        {
            m_starList[i] = star.FindChild(i.ToString()).GetComponent<UISprite>();
        }

        // Read once per Awake from the first value of fosterCostChaosNum. InitPage compares it
        // with the player's count of item id 283 when deciding the type 7 strengthen flag.
        m_starUpNeedNum = XMLManager.GetBaseConfigDSTplt("fosterCostChaosNum").config_value[0];
    }

    /// <summary>
    /// Rebuilds every widget from m_info and m_equipState. It runs in order: template lookup,
    /// header, synthesis buttons, the type-specific branch, the combat comparison, the level gate
    /// on the strengthen flag, and finally the synthesis panel state. Later steps override flags
    /// set earlier.
    /// </summary>
    public override void InitPage()
    {
        if (m_info == null)
        {
            return;
        }

        // On the main panel, when UIManager's selected item has the same uId, UIManager's instance
        // replaces m_info, so that instance is what gets displayed.
        if (m_equipState == 0 && UIManager.instance.selectEquipInfo != null
            && m_info.uId == UIManager.instance.selectEquipInfo.uId)
        {
            m_info = UIManager.instance.selectEquipInfo; ;
        }

        m_buttons.SetActive(0 == m_equipState);
        m_closeBtn.enabled = (m_equipState == 0 || 2 == m_equipState);

        // A negative strengthenLv marks m_info.id as a godequip template id, whose equip_type is
        // the base equip id. For example, strengthenLv 3 uses m_info.id directly, while
        // strengthenLv -1 uses GetGodequip(m_info.id).equip_type. The handlers repeat this same
        // lookup.
        int id = 0;
        if (m_info.strengthenLv >= 0)
        {
            id = m_info.id;
        }
        else
        {
            T_base_godequip_Template dst = XMLManager.GetGodequip(m_info.id);
            id = dst.equip_type;
        }

        T_base_equip_Template item = XMLManager.GetBaseEquipDSTplt(id);
        m_icon.spriteName = item.pic;

        // The quality frame sprite is built from the quality number. Quality 4 gives "s_quality4"
        // for type 7 and "quality4" for every other type.
        if (item.type == 7)
        {
            m_quality.spriteName = "s_quality" + item.quality;
        }
        else
        {
            m_quality.spriteName = "quality" + item.quality;
        }
        m_nameLab.text = item.name;
        m_nameLab.color = UIManager.instance.getColor(item.quality);

        // Only the second desc entry is shown. With fewer than two entries the description label
        // is disabled.
        if (item.desc.Count > 1)
        {
            m_decLab.enabled = true;
            m_decLab.text = item.desc[1];
        }
        else
        {
            m_decLab.enabled = false;
        }

        if (transform.FindChild("Synthetic"))
        {
            // synthetic_id decides which synthesis buttons appear. One non-zero entry shows only
            // the color-equip button. Two entries with the first at 0 show only the outfit button.
            // Two entries with a non-zero first show both. Any other list hides both. Each shown
            // button's flag is active only when CheckEquipSyntheticRedPoint returns 1 for that
            // recipe id.
            if (item.synthetic_id.Count == 1 && item.synthetic_id[0] != 0)
            {
                m_compoundColorEquipBtn.gameObject.SetActive(true);
                m_compoundOutfitBtn.gameObject.SetActive(false);
                int colorRedPoint = 0;
                colorRedPoint = GameManager.instrance.CheckEquipSyntheticRedPoint(item.synthetic_id[0], colorRedPoint);
                if (colorRedPoint == 1)
                {
                    m_ColorEquipFlag.SetActive(true);
                }
                else
                {
                    m_ColorEquipFlag.SetActive(false);
                }
            }
            else if (item.synthetic_id.Count == 2)
            {
                if (item.synthetic_id[0] == 0)
                {
                    m_compoundOutfitBtn.gameObject.SetActive(true);
                    m_compoundColorEquipBtn.gameObject.SetActive(false);
                    int outfitRedPoint = 0;
                    outfitRedPoint = GameManager.instrance.CheckEquipSyntheticRedPoint(item.synthetic_id[1], outfitRedPoint);
                    if (outfitRedPoint == 1)
                    {
                        m_OutfitFlag.SetActive(true);
                    }
                    else
                    {
                        m_OutfitFlag.SetActive(false);
                    }
                    // With only the outfit button visible, it takes the color button's place. The
                    // two-button branch below moves it back to OutfitBtnPos.
                    m_compoundOutfitBtn.gameObject.transform.localPosition = m_compoundColorEquipBtn.gameObject.transform.localPosition;
                }
                else
                {
                    m_compoundOutfitBtn.gameObject.SetActive(true);
                    m_compoundColorEquipBtn.gameObject.SetActive(true);
                    m_compoundOutfitBtn.gameObject.transform.localPosition = OutfitBtnPos;
                    int redPoint = 0;
                    redPoint = GameManager.instrance.CheckEquipSyntheticRedPoint(item.synthetic_id[0], redPoint);
                    if (redPoint == 1)
                    {
                        m_ColorEquipFlag.SetActive(true);
                    }
                    else
                    {
                        m_ColorEquipFlag.SetActive(false);
                    }
                    redPoint = GameManager.instrance.CheckEquipSyntheticRedPoint(item.synthetic_id[1], redPoint);
                    if (redPoint == 1)
                    {
                        m_OutfitFlag.SetActive(true);
                    }
                    else
                    {
                        m_OutfitFlag.SetActive(false);
                    }
                }
            }
            else
            {
                m_compoundOutfitBtn.gameObject.SetActive(false);
                m_compoundColorEquipBtn.gameObject.SetActive(false);
            }

            // The color button's text follows the quality of the first recipe's target equip, for
            // qualities 2 to 5 only. Any other quality leaves the text the label already had.
            if (item.synthetic_id.Count > 0 && item.synthetic_id[0] != 0)
            {
                T_base_synthetic_systemo_Template synthetic = XMLManager.GetSyntheticSystem(item.synthetic_id[0]);
                T_base_equip_Template targetEquip = XMLManager.GetBaseEquipDSTplt(synthetic.target_id);
                switch (targetEquip.quality)
                {
                    case 2:
                        ComTool.SetLabel(m_compoundColorlabel, 2514);
                        break;
                    case 3:
                        ComTool.SetLabel(m_compoundColorlabel, 2513);
                        break;
                    case 4:
                        ComTool.SetLabel(m_compoundColorlabel, 2512);
                        break;
                    case 5:
                        ComTool.SetLabel(m_compoundColorlabel, 2511);
                        break;
                }
            }
        }

        // Type 7 items read stage, star and experience from the godequip template and use the
        // EquipGodAttribute panel. The mosaic button is hidden for them.
        if (item.type == 7)
        {
            m_decLab.enabled = false;
            m_growValue.gameObject.SetActive(false);
            if (null != m_godEquipExpSlider)
            {
                m_godEquipExpSlider.gameObject.SetActive(true);
            }
            T_base_godequip_Template dst = XMLManager.GetGodequip(m_info.id);
            ComTool.SetLabel(m_thirdDesp, 1363);
            ComTool.SetReplaceLabel(m_typeNameLab, 1365, GameManager.instrance.NumToString(dst.equip_stage));

            m_typeNameLab.color = UIManager.instance.getColor(dst.equip_stage);
            this.m_saleGoldPriceLab.gameObject.SetActive(false);
            ComTool.SetLabel(m_forthDesp, 1366);
            UIManager.instance.SetStar(m_starList, dst.equip_star);
            m_equipAttrShow.SetActive(false);
            m_godEquipAttrShow.SetActive(true);
            m_godEquipAttrShow.GetComponent<EquipGodAttribute>().SetInfo(m_info, dst, this.m_equipState);
            m_mosicBtn.gameObject.SetActive(false);
            // When the next star template exists, the slider shows progress toward it. Otherwise
            // the slider is full, text 6105 is shown, the strengthen flag is cleared and the stage
            // tips are hidden.
            if (XMLManager.baseGodequip.HasTemplate(dst.next_id))
            {
                T_base_godequip_Template nextGodEquip = XMLManager.GetGodequip(dst.next_id);
                if (null != m_godEquipExpSlider)
                {
                    // If the next template's up_star_exp is 0, the slider is set full with text
                    // 1424. Otherwise the slider is exp over up_star_exp. For example, exp 30 with
                    // up_star_exp 120 gives 0.25 and the text "30/120".
                    if (nextGodEquip.up_star_exp == 0)
                    {
                        m_godEquipExpSlider.value = 1;
                        ComTool.SetLabel(m_geExpSliderLab, 1424);
                    }
                    else
                    {
                        m_godEquipExpSlider.value = (float)m_info.exp / (float)nextGodEquip.up_star_exp;
                        m_geExpSliderLab.text = m_info.exp.ToString() + "/" + nextGodEquip.up_star_exp;
                    }
                }
                Debug.Log(nextGodEquip.limit_lv);
                // The flag qualifies in two cases. In the first, the next level needs exp, the
                // player holds at least m_starUpNeedNum of item 283 and meets limit_lv. In the
                // second, the next level needs no exp and GetGodEquipNumExcept(m_info) reaches
                // up_need_stage. Even then it is switched on only at the openStrengthenEquip
                // level. If that level check fails, the flag keeps its old state until the level
                // gate after ResetPosition clears it.
                if (((nextGodEquip.up_star_exp > 0 && GameManager.instrance.GetItemNum(283) >= this.m_starUpNeedNum 
                    && GameManager.uInfo.level >= nextGodEquip.limit_lv) 
                    ||  nextGodEquip.up_star_exp == 0 && GameManager.instrance.GetGodEquipNumExcept(m_info) >= nextGodEquip.up_need_stage))
                {
                    int needLevel = XMLManager.GetBaseConfigDSTplt("openStrengthenEquip").config_value[0];
                    if (GameManager.uInfo.level >= needLevel)
                    {
                        m_strthenFlag.SetActive(true);
                    }
                }
                else
                {
                    m_strthenFlag.SetActive(false);
                }
                if (null != m_stageTips)
                {
                    m_stageTips.enabled = true;
                    // Below 10 stars the stage tip shows text 1425 at half alpha. At 10 or more it
                    // shows text 1424 at full alpha. The strengthen button label uses the same
                    // 10-star split.
                    if (dst.equip_star < 10)
                    {
                        m_stageTips.alpha = 0.5f;
                        ComTool.SetLabel(m_stageTips, 1425);
                    }
                    else
                    {
                        m_stageTips.alpha = 1.0f;
                        ComTool.SetLabel(m_stageTips, 1424);
                    }
                }
            }
            else
            {
                if (null != m_godEquipExpSlider)
                {
                    m_godEquipExpSlider.value = 1;
                    m_geExpSliderLab.text = XMLManager.GetContentDSTplt(6105);
                }

                m_strthenFlag.SetActive(false);
                if (null != m_stageTips)
                {
                    m_stageTips.enabled = false;
                }
            }
            if (dst.equip_star < 10)
            {
                ComTool.SetLabel(m_strengthenBtnLab, 423);
            }
            else
            {
                ComTool.SetLabel(m_strengthenBtnLab, 1422);
            }
            ComTool.SetLabel(m_sellBtnLab, 1376);
            // The sell button is drawn black when m_info.type is 1, the same case that shows the
            // Dressed marker.
            m_sellBtn.color = m_info.type == 1 ? Color.black : Color.white;
        }
        else
        {
            if(null != m_godEquipExpSlider)
            {
                m_godEquipExpSlider.gameObject.SetActive(false);
            }           

            m_growValue.gameObject.SetActive(true);
            // The first grow entry is parsed with the invariant culture, so "." is always the
            // decimal point, and then rounded. Mathf.RoundToInt rounds halves to even, so "12.5"
            // shows 12 and "13.5" shows 14.
            m_growValue.text = Mathf.RoundToInt(float.Parse(item.attr_strengthen_grow[0], System.Globalization.CultureInfo.InvariantCulture)).ToString();
            if (null != m_stageTips)
            {
                m_stageTips.enabled = false;
            }
            m_sellBtn.color = Color.white;
            ComTool.SetLabel(m_thirdDesp, 1364);
            // The type name is content entry 16 plus the type. For example, type 3 reads content
            // 19.
            m_typeNameLab.text = GetEquipTypeName(item.type);
            m_typeNameLab.color = Color.white;
            ComTool.SetLabel(m_forthDesp, 1367);
            this.m_saleGoldPriceLab.gameObject.SetActive(true);
            this.m_saleGoldPriceLab.text = item.sale_price.ToString();

            for (int i = 0; i < m_starList.Length; ++i)
            {
                m_starList[i].enabled = false;
            }
            m_godEquipAttrShow.SetActive(false);
            m_equipAttrShow.SetActive(true);
            m_equipAttrShow.GetComponent<EquipAttrShowPanel>().SetInfo(m_info, this.m_equipState);
            // The mosaic flag is refreshed only for states 0 and 1. In state 2 it keeps whatever
            // it showed before.
            if (m_equipState < 2)
            {
                this.m_mosaicFlag.SetActive(CheckMosaic());
            }

            // The strengthen flag needs three things: a strengthen template for the next level,
            // strengthenLv below twice the player level, and another spare item of the same type
            // from CheckIfCanStrengthen. For example, at player level 20 the flag can show up to
            // strengthenLv 39. It also needs the openStrengthenEquip level.
            if (XMLManager.baseStrengthenDS.HasTemplate(m_info.strengthenLv + 1))
            {
                if (m_info.strengthenLv < (GameManager.uInfo.level * 2) && CheckIfCanStrengthen())
                {
                    int needLevel = XMLManager.GetBaseConfigDSTplt("openStrengthenEquip").config_value[0];
                    if (GameManager.uInfo.level >= needLevel)
                    {
                        m_strthenFlag.SetActive(true);
                    }
                }
                else
                {
                    m_strthenFlag.SetActive(false);
                }
            }
            else
            {
                m_strthenFlag.SetActive(false);
            }
            m_mosicBtn.gameObject.SetActive(true);
            ComTool.SetLabel(m_strengthenBtnLab, 1377);
            ComTool.SetLabel(m_sellBtnLab, 307);
            m_sellBtn.color = Color.white;
        }

        // The "+" suffix appears only above 0. For example, 5 shows "+5", while 0 and the negative
        // godequip marker show nothing.
        m_strengthenLab.text = m_info.strengthenLv > 0 ? "+" + m_info.strengthenLv : string.Empty;

        m_combatLab.text = m_info.combatPower.ToString();

        if (m_info.type == 1)
        {
            m_dressFlagObj.SetActive(true);
        }
        else
        {
            m_dressFlagObj.SetActive(false);
        }
        // The comparison value and arrow start hidden. Only the worn-item comparison below enables
        // them.
        m_combatPowerValue.enabled = false;
        m_combatPowerFlag.enabled = false;

        // Shielded items never show the worn-item panel, and isOpenWear is cleared so that the
        // synthesis logic treats them as having no comparison.
        if (item.shield == 1 && null != this.m_wearedEquipAttrObj)
        {
            this.isOpenWear = false;
            this.m_wearedEquipAttrObj.SetActive(false);
        }

        // The comparison runs only on the main panel, for unshielded items with m_info.type 0, and
        // only when the WearedEquip child exists. The hero's worn list is scanned for the first
        // item whose base type matches.
        if (m_equipState == 0 && null != m_wearedEquipAttrObj && item.shield == 0)
        {
            m_wearedEquipAttrObj.SetActive(false);
            isOpenWear = false;
            if (m_info.type == 0)
            {
                bool hasEquiped = false;
                int equipType = item.type;
                if (GameManager.EnEquipList.ContainsKey(UIManager.instance.equipSelectHeroSite))
                {
                    int count = GameManager.EnEquipList[UIManager.instance.equipSelectHeroSite].Count;

                    for (int i = 0; i < count; ++i)
                    {
                        //装备Id
                        int equipId = GameManager.EnEquipList[UIManager.instance.equipSelectHeroSite][i].strengthenLv >= 0 ?
                            GameManager.EnEquipList[UIManager.instance.equipSelectHeroSite][i].id : XMLManager.GetGodequip(GameManager.EnEquipList[UIManager.instance.equipSelectHeroSite][i].id).equip_type;

                        T_base_equip_Template equipTplt = XMLManager.GetBaseEquipDSTplt(equipId);

                        if (equipTplt.type == equipType)
                        {
                            EquipInfo temp = GameManager.EnEquipList[UIManager.instance.equipSelectHeroSite][i];
                            m_wearedEquipAttrObj.SetActive(true);
                            this.isOpenWear = true;

                            // Equal raw combat power skips the value and arrow entirely. The worn
                            // item is still shown in the nested panel.
                            if (m_info.combatPower != temp.combatPower)
                            {
                                m_combatPowerValue.enabled = true;
                                m_combatPowerFlag.enabled = true;

                                int currentCombat = m_info.combatPower;
                                int otherCombat = temp.combatPower;

                                // When the ids differ, each side gains the attr_power of the
                                // outfit tier whose need_count equals the number of pieces counted
                                // on the hero. The candidate starts at 1, counting itself, and
                                // adds each worn item listed in its outfit's need_base_equips.
                                // need_count is scanned from the end, and the first exact match
                                // wins. For example, with need_count {"2","4"} and attr_power
                                // {50,120}, one matching worn piece gives a count of 2 and adds
                                // 50, while two give 3 and add nothing.
                                if (m_info.id != temp.id)
                                {
                                    //当前装备的套装属性
                                    #region 当前装备的套装属性
                                    if (XMLManager.baseOutfitDS.HasTemplate(item.outfit))
                                    {
                                        T_base_outfit_Template outfitTp = XMLManager.GetBaseOutfitDSTplt(item.outfit);
                                        int equipedNumTemp = 1;
                                        for (int j = 0; j < GameManager.EnEquipList[UIManager.instance.equipSelectHeroSite].Count; ++j)
                                        {
                                            if (outfitTp.need_base_equips.Contains(GameManager.EnEquipList[UIManager.instance.equipSelectHeroSite][j].id.ToString()))
                                            {
                                                ++equipedNumTemp;
                                            }
                                        }

                                        for (int j = outfitTp.need_count.Count - 1; j >= 0; --j)
                                        {
                                            if (equipedNumTemp == int.Parse(outfitTp.need_count[j]))
                                            {
                                                currentCombat += outfitTp.attr_power[j];
                                                break;
                                            }
                                        }
                                    }
                                    #endregion
                                    //已装备的套装属性
                                    #region 已装备的套装属性
                                    if (temp.strengthenLv >= 0)
                                    {
                                        T_base_equip_Template dstTemp = XMLManager.GetBaseEquipDSTplt(temp.id);
                                        if (XMLManager.baseOutfitDS.HasTemplate(dstTemp.outfit))
                                        {
                                            T_base_outfit_Template outfitTp = XMLManager.GetBaseOutfitDSTplt(dstTemp.outfit);
                                            int equipedNumTemp = 0;
                                            for (int j = 0; j < GameManager.EnEquipList[UIManager.instance.equipSelectHeroSite].Count; ++j)
                                            {
                                                if (outfitTp.need_base_equips.Contains(GameManager.EnEquipList[UIManager.instance.equipSelectHeroSite][j].id.ToString()))
                                                {
                                                    ++equipedNumTemp;
                                                }
                                            }

                                            for (int j = outfitTp.need_count.Count - 1; j >= 0; --j)
                                            {
                                                if (equipedNumTemp == int.Parse(outfitTp.need_count[j]))
                                                {
                                                    otherCombat += outfitTp.attr_power[j];
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    #endregion
                                }

                                // The label shows the absolute difference, green with a green
                                // arrow when the candidate is higher and red otherwise. Bonuses
                                // that bring both sides level show red with 0.
                                m_combatPowerValue.text = Mathf.Abs(currentCombat - otherCombat).ToString();
                                m_combatPowerValue.color = currentCombat > otherCombat ? Color.green : Color.red;
                                m_combatPowerFlag.spriteName = currentCombat > otherCombat ? "common_green_arrow" : "common_red_arrow";//比较符号
                            }
                            // The nested copy gets state 0 and equip_state 1. That hides its
                            // buttons and close button and skips this comparison block in it, so
                            // the nesting stops at one level.
                            m_wearedEquipAttrObj.GetComponent<EquipAttribute>().SetInfo(temp, 0, 1);
                            m_wearedEquipAttrObj.GetComponent<View>().InitPage();
                            hasEquiped = true;
                            break;
                        }
                    }
                }

                // With no worn item of the same type, the candidate's own combat power plus its
                // set bonus is shown in green as a pure gain. The candidate counts itself as 1
                // piece, as above.
                if (!hasEquiped)
                {
                    m_combatPowerValue.enabled = true;
                    m_combatPowerFlag.enabled = true;
                    int currentCombat = m_info.combatPower;
                    if (GameManager.EnEquipList.ContainsKey(UIManager.instance.equipSelectHeroSite) && XMLManager.baseOutfitDS.HasTemplate(item.outfit))
                    {
                        T_base_outfit_Template outfitTp = XMLManager.GetBaseOutfitDSTplt(item.outfit);
                        int equipedNumTemp = 1;
                        for (int j = 0; j < GameManager.EnEquipList[UIManager.instance.equipSelectHeroSite].Count; ++j)
                        {
                            if (outfitTp.need_base_equips.Contains(GameManager.EnEquipList[UIManager.instance.equipSelectHeroSite][j].id.ToString()))
                            {
                                ++equipedNumTemp;
                            }
                        }

                        for (int j = outfitTp.need_count.Count - 1; j >= 0; --j)
                        {
                            if (equipedNumTemp == int.Parse(outfitTp.need_count[j]))
                            {
                                currentCombat += outfitTp.attr_power[j];
                                break;
                            }
                        }
                    }
                    m_combatPowerValue.text = currentCombat.ToString();
                    m_combatPowerValue.color = Color.green;
                    m_combatPowerFlag.spriteName = "common_green_arrow";
                }
            }
        }

        // Returns the attribute scroll list to its start for the newly shown content.
        m_attrScrollView.ResetPosition();

        // This final level gate overrides any strengthen flag set above. Below the
        // openStrengthenEquip level it is always hidden.
        int strengthLevel = XMLManager.GetBaseConfigDSTplt("openStrengthenEquip").config_value[0];
        if (GameManager.uInfo.level < strengthLevel)
        {
            m_strthenFlag.SetActive(false);
        }

        if (transform.FindChild("Synthetic"))
        {
            // Shielded items hide the action buttons, combat widgets, growth, the experience
            // slider and three attribute sections. The unshielded branch turns back on only the
            // buttons, the combat widgets and two of those sections.
            if (item.shield == 1)
            {
                m_mosicBtn.gameObject.SetActive(false);
                m_compoundOutfitBtn.gameObject.SetActive(false);
                m_compoundColorEquipBtn.gameObject.SetActive(false);
                m_strengthenBtn.gameObject.SetActive(false);
                m_wearBtn.gameObject.SetActive(false);
                m_combatLab.gameObject.SetActive(false);
                m_combatPowerFlag.gameObject.SetActive(false);
                m_combatPowerValue.gameObject.SetActive(false);
                m_growValue.gameObject.SetActive(false);
                m_godEquipExpSlider.gameObject.SetActive(false);
                m_geExpSliderLab.gameObject.SetActive(false);
                m_equipAttrShow.transform.FindChild("MainAttribute").gameObject.SetActive(false);
                m_equipAttrShow.transform.FindChild("Outfit").gameObject.SetActive(false);
                m_equipAttrShow.transform.FindChild("MoscAtt").gameObject.SetActive(false);
            }
            else
            {
                m_strengthenBtn.gameObject.SetActive(true);
                m_wearBtn.gameObject.SetActive(true);
                m_combatLab.gameObject.SetActive(true);
                m_combatPowerFlag.gameObject.SetActive(true);
                m_combatPowerValue.gameObject.SetActive(true);
                m_equipAttrShow.transform.FindChild("MainAttribute").gameObject.SetActive(true);
                m_equipAttrShow.transform.FindChild("MoscAtt").gameObject.SetActive(true);
            }

            // A different item than the one the synthesis panel was opened for closes that panel.
            // m_nowSelectEquipUid is set in EnterSyntheticPanel.
            if (m_nowSelectEquipUid != m_info.uId)
            {
                CloseSyntheticPanel();
            }

            // If the panel is still open for the same item, its data is refreshed, it stays in
            // front of the worn-item panel, and the method stops here.
            if (m_syntheticPanel.activeSelf)
            {
                m_syntheticPanel.GetComponent<EquipSynthetic>().RefreshData();
                m_wearedEquipAttrObj.SetActive(false);
                return;
            }

            // With no color button and a worn item to compare, the worn panel is shown instead of
            // synthesis.
            if (!m_compoundColorEquipBtn.gameObject.activeSelf && isOpenWear)
            {
                m_syntheticPanel.SetActive(false);
                m_wearedEquipAttrObj.SetActive(true);
                return;
            }

            // With no comparison shown, the synthesis panel opens by itself, preferring the color
            // recipe. Closing first makes EnterSyntheticPanel take its opening path rather than
            // its toggle path.
            if (!isOpenWear)
            {
                if (m_compoundColorEquipBtn.gameObject.activeSelf)
                {
                    CloseSyntheticPanel();
                    EnterSyntheticPanel(m_compoundColorEquipBtn.gameObject);
                }
                else if (m_compoundOutfitBtn.gameObject.activeSelf)
                {
                    CloseSyntheticPanel();
                    EnterSyntheticPanel(m_compoundOutfitBtn.gameObject);
                }
            }
        }
    }

    /// <summary>
    /// Entry point for showing an item. state selects the wear-button label and action, and
    /// equip_state selects the display state. InitPage runs at the end, so the widgets are
    /// refreshed on every call.
    /// </summary>
    public void SetInfo(EquipInfo equip_info, int state, int equip_state)
    {
        this.m_info = equip_info;

        // Only the main panel, state 0, publishes its item as UIManager's selected equip. The
        // nested worn-item copy, state 1, leaves it untouched.
        if (equip_state == 0)
        {
            UIManager.instance.selectEquipInfo = equip_info;
        }

        m_equipState = equip_state;
        m_buttonState = state;

        // When SetInfo runs before Unity has called Awake on this object, the widgets are looked
        // up here first. Otherwise the label calls below would hit null fields.
        if (null == m_wearBtn)
        {
            Awake();
        }

        // Mode 0 uses content 631, mode 1 uses 630, and every other value uses 857. All three
        // reset the button tint to white.
        if (state == 0)
        {
            ComTool.SetLabel(m_wearButtonLab, 631);
            m_wearBtn.color = Color.white;
        }
        else if (state == 1)
        {
            ComTool.SetLabel(m_wearButtonLab, 630);
            m_wearBtn.color = Color.white;
        }
        else
        {
            ComTool.SetLabel(m_wearButtonLab, 857);
            m_wearBtn.color = Color.white;
        }

        InitPage();
    }

    /// <summary>
    /// Type 7 items open the UI_GodEquipUpStar view, taken from PoolManager under this transform
    /// and handed m_info. All other items need the openStrengthenEquip guide check, then raise a
    /// close with argument 1 and a change-UI event carrying the clicked button.
    /// </summary>
    void ShowStrengthen(GameObject obj)
    {
        int id = 0;
        if (m_info.strengthenLv >= 0)
        {
            id = m_info.id;
        }
        else
        {
            T_base_godequip_Template dst = XMLManager.GetGodequip(m_info.id);
            id = dst.equip_type;
        }
        T_base_equip_Template item = XMLManager.GetBaseEquipDSTplt(id);

        if (item.type == 7)
        {
            GameObject go = PoolManager.instrance.GetResource("UI_GodEquipUpStar", transform, -1);
            go.GetComponent<EquipGodStarUp>().SetInfo(m_info);
        }
        else
        {
            if (!UITool.CheckGuideIsOpen("openStrengthenEquip"))
            {
                return;
            }

            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_EquipCloseUI), 1);
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_EquipChangeUI), obj);
        }
        // The guide tip is closed only at guide path 23, step 6, after the action above has run.
        if (GuideManager.instance.pathIndex == 23 && GuideManager.instance.stepIndex == 6)
        {
            GuideManager.instance.CloseTipObj(null);
        }
    }
    /// <summary>
    /// Below the GemMosaicOpenLv level, a fly text formatted with that level is shown instead.
    /// Without a MosaicPanel child the click does nothing. Otherwise the panel is shown and a close
    /// event with argument 3 is raised.
    /// </summary>
    void MosaiEquip(GameObject obj)
    {
        int mosicLevel = XMLManager.GetBaseConfigDSTplt("GemMosaicOpenLv").config_value[0];
        if (GameManager.uInfo.level < mosicLevel)
        {
            UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1442), mosicLevel));
            return;
        }
        if (null == m_mosicPanel)
        {
            return;
        }
        m_mosicPanel.SetActive(true);
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_EquipCloseUI), 3);
    }
    /// <summary>
    /// Type 7 items are not sold here. When equipped they show text 1497. Otherwise, from the
    /// RelicwarStoreOpenLv level up, the item opens the ShopRuin shop with m_goToEquipResolve set,
    /// and below that level a level message is shown.
    /// </summary>
    private void SellEquip(GameObject obj)
    {
        if (m_info != null)
        {
            int id = m_info.strengthenLv >= 0 ? m_info.id : XMLManager.GetGodequip(m_info.id).equip_type;
            T_base_equip_Template item = XMLManager.GetBaseEquipDSTplt(id);

            if (item.type == 7)
            {
                if (m_info.type == 1)
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1497));
                    //装备中的装备不能分解
                }
                else
                {
                    if (GameManager.uInfo.level >= XMLManager.GetBaseConfigDSTplt("RelicwarStoreOpenLv").config_value[0])
                    {
                        UIManager.instance.m_goToEquipResolve = true;
                        GameManager.instrance.m_ShopEnums = ShopList.ShopRuin;
                        UIManager.instance.SetState(UIState.UI_ShopPanel, false);
                    }
                    else
                    {
                        UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1510), XMLManager.GetBaseConfigDSTplt("RelicwarStoreOpenLv").config_value[0]));
                    }
                }


            }
            else
            {
                // For all other types, strengthened items are refused outright. Items with type 1
                // and items of quality 3 or above need a confirmation first. The rest are sold at
                // once.
                if (m_info.strengthenLv > 0)
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(928));
                    return;
                }

                if (m_info.type == 1)
                {
                    UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(926), SureToSellEquip, null, XMLManager.GetContentDSTplt(307), string.Empty, true, null);
                }
                else if (item.quality >= 3)
                {
                    UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(927), SureToSellEquip, string.Empty, string.Empty, string.Empty, true, null);
                }
                else
                {
                    SureToSellEquip();
                }
            }
        }
    }

    /// <summary>
    /// Sends a sell request for this single uId with its position, then raises a close event with
    /// argument 4 without waiting for the reply.
    /// </summary>
    private void SureToSellEquip()
    {
        List<int> uIds = new List<int>();
        uIds.Add(m_info.uId);
        TcpSend.RequestEquipSell(uIds, m_info.position);
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_EquipCloseUI), 4);
    }
    /// <summary>
    /// wearType is 2 for type 7 items and 1 for all others, and is sent with both unload and wear
    /// requests. Button mode 0 unloads. Any other mode wears the item on the hero at
    /// equipSelectHeroSite.
    /// </summary>
    private void DoEquipWeared(GameObject obj)
    {
        int id = m_info.strengthenLv >= 0 ? m_info.id : XMLManager.GetGodequip(m_info.id).equip_type;
        int wearType = XMLManager.GetBaseEquipDSTplt(id).type == 7 ? 2 : 1;
        if (m_buttonState == 0)
        {
            Debugger.Log("卸下装备", "#ff00ff");
            TcpSend.RequestEquipUnload(m_info.uId, m_info.position, wearType);
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_EquipCloseUI), 4);
        }
        else
        {
            Debugger.Log("穿戴装备", "#ff00ff");
            if (wearType == 2)
            {
                // Only type 7 items are gated by the FosterOpenLv level when wearing. Unloading
                // has no level check.
                if (GameManager.uInfo.level < XMLManager.GetBaseConfigDSTplt("FosterOpenLv").config_value[0])
                {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(439), XMLManager.GetBaseConfigDSTplt("FosterOpenLv").config_value[0]));
                    return;
                }
            }

            // Position -1 wears the item directly. Otherwise the confirmation shows position plus
            // 1, so position 0 reads as 1. The callback reads m_info and equipSelectHeroSite when
            // it is pressed, not when the dialog opens.
            if (m_info.position == -1)
            {
                TcpSend.RequestEquipWear(m_info.uId, UIManager.instance.equipSelectHeroSite, wearType);
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_EquipCloseUI), 4);
            }
            else
            {
                UIManager.instance.ShowButtonTips(string.Format(XMLManager.GetContentDSTplt(855), m_info.position + 1),
                    () =>
                    {
                        TcpSend.RequestEquipWear(m_info.uId, UIManager.instance.equipSelectHeroSite, wearType);
                        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_EquipCloseUI), 4);
                    },
                    string.Empty, string.Empty, string.Empty, true, null);
            }
        }
    }

    /// <summary>
    /// In state 2 the panel only hides itself. Any other state raises a close event with argument
    /// 4. Both paths then close the synthesis panel and, at guide path 4, step 5, the guide tip.
    /// </summary>
    private void CloseUI(GameObject obj)
    {
        if (m_equipState == 2)
        {
            gameObject.SetActive(false);
        }
        else
        {
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_EquipCloseUI), 4);
        }

        CloseSyntheticPanel();

        if (GuideManager.instance.pathIndex == 4 && GuideManager.instance.stepIndex == 5)
        {
            GuideManager.instance.CloseTipObj(null);
        }
    }

    private string GetEquipTypeName(int type)
    {
        return XMLManager.GetContentDSTplt(16 + type);
    }

    //检测是否可以强化
    private bool CheckIfCanStrengthen()
    {
        int id = m_info.strengthenLv >= 0 ? m_info.id : XMLManager.GetGodequip(m_info.id).equip_type;
        T_base_equip_Template dstTemp = XMLManager.GetBaseEquipDSTplt(id);

        Dictionary<int, EquipInfo>.Enumerator it = GameManager.equipList.GetEnumerator();
        while (it.MoveNext())
        {
            if (it.Current.Value.strengthenLv < 0)
            {
                continue;
            }
            T_base_equip_Template item = XMLManager.GetBaseEquipDSTplt(it.Current.Value.id);

            if (it.Current.Value.type == 0 && item.type == dstTemp.type && it.Current.Value.uId != m_info.uId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Decides the mosaic red dot. It returns false below GemMosaicOpenLv. Otherwise it checks page
    /// 6 of the grouped bag against the stone-hole levels in stoneHole and against a same-group,
    /// higher id.
    /// </summary>
    private bool CheckMosaic()
    {
        T_base_config_Template emTplt = XMLManager.GetBaseConfigDSTplt("GemMosaicOpenLv");
        int openLevel = emTplt.config_value[0];
        if (GameManager.uInfo.level < openLevel)
        {
            return false;
        }
        int itemType = 6;
        T_base_config_Template cfgTplt = XMLManager.GetBaseConfigDSTplt("stoneHole");
        List<int> openLevels = cfgTplt.config_value;
        // The grouped-bag cache in UIManager is built only while it is empty. It gets keys 1 to
        // MAX_ITEM_NUM, each bag item is filed under its template's page_type, and each list is
        // sorted. While it holds entries it is reused as is.
        if (UIManager.instance.m_bagItemTypeDic.Count == 0)
        {
            for (int i = 0; i < GlobelManager.MAX_ITEM_NUM; ++i)
            {
                List<BagItemInfo> list = new List<BagItemInfo>();
                UIManager.instance.m_bagItemTypeDic.Add(i + 1, list);
            }


            Dictionary<int, BagItemInfo>.Enumerator it = GameManager.bagItemDic.GetEnumerator();
            while (it.MoveNext())
            {
                T_base_item_Template itemTplt = XMLManager.GetBaseItemSDTplt(it.Current.Value.id);
                if (UIManager.instance.m_bagItemTypeDic.ContainsKey(itemTplt.page_type))
                {
                    UIManager.instance.m_bagItemTypeDic[itemTplt.page_type].Add(it.Current.Value);
                }
            }

            var temp = UIManager.instance.m_bagItemTypeDic.GetEnumerator();
            while (temp.MoveNext())
            {
                temp.Current.Value.Sort();
            }
        }

        // An empty item qualifies once strengthenLv reaches openLevels[0] and page 6 holds
        // anything.
        if (m_info.equipStones.Count == 0 && m_info.strengthenLv >= openLevels[0]
            && UIManager.instance.m_bagItemTypeDic[itemType].Count > 0)
        {
            return true;
        }

        // A partly filled item qualifies once strengthenLv reaches the level for its next hole.
        // For example, with 2 stones and openLevels[2] of 10, strengthenLv 12 qualifies when page
        // 6 is non-empty. A full item, with MAX_EQUIP_MOSAIC stones, skips this test.
        if (m_info.equipStones.Count != 0 && m_info.equipStones.Count != GlobelManager.MAX_EQUIP_MOSAIC
            && m_info.strengthenLv >= openLevels[m_info.equipStones.Count]
            && UIManager.instance.m_bagItemTypeDic[itemType].Count > 0)
        {
            return true;
        }

        // Integer division groups ids by all but their last digit. With m_info.id 1203, a page 6
        // item with id 1205 shares group 120 and is higher, so the method returns true, while 1201
        // would not.
        int essenceType = m_info.id / 10;
        foreach (BagItemInfo info in UIManager.instance.m_bagItemTypeDic[itemType])
        {
            if (info.id / 10 == essenceType && info.id > m_info.id)
            {
                return true;
            }
        }

        return false;
    }

    #region Synthetic

    public GameObject m_syntheticPanel;                    // 合成界面

    private UISprite m_compoundOutfitBtn;                    // 套装合成按钮
    private UISprite m_compoundColorEquipBtn;                // 彩装合成按钮
    private UILabel m_compoundColorlabel;                    // 合成按钮处文本

    public GameObject m_OutfitFlag;                       // 套装材料可合成标志
    public GameObject m_ColorEquipFlag;                    // 彩装材料可合成标志

    /// <summary>
    /// True after InitPage has shown a worn item of the same type. The synthesis methods use it to
    /// decide whether WearedEquip comes back when the synthesis panel closes.
    /// </summary>
    bool isOpenWear;
    /// <summary>
    /// The button that last opened or switched the synthesis panel. Clicking the same button again
    /// while the panel is open closes the panel.
    /// </summary>
    private GameObject lastBtn;
    private Vector3 OutfitBtnPos;

    [HideInInspector]
    public GameObject m_wearedEquipAttrObj; //已装备属性界面
    // 更新装备身上所有的合成材料
    public void UpdateCompoundMetrial()
    {
        m_equipAttrShow.GetComponent<EquipAttrShowPanel>().UpdateCompoundMetrial();
    }
    // 进入合成界面
    private void EnterSyntheticPanel(GameObject obj)
    {
        m_nowSelectEquipUid = m_info.uId;
        if (m_syntheticPanel.activeSelf)
        {
            m_syntheticPanel.GetComponent<EquipSynthetic>().CleanAllProcessIcon();
            if (obj.name == lastBtn.name)
            {
                m_syntheticPanel.SetActive(false);
                m_wearedEquipAttrObj.SetActive(isOpenWear);
            }
            else
            {
                T_base_equip_Template currentEquip = XMLManager.GetBaseEquipDSTplt(m_info.id);
                if (obj.name == "CompoundOutfitBtn" && currentEquip.synthetic_id.Count == 2)
                {
                    m_syntheticPanel.GetComponent<EquipSynthetic>().InitInfo(XMLManager.GetSyntheticSystem(currentEquip.synthetic_id[1]), 2, true);
                    m_syntheticPanel.GetComponent<EquipSynthetic>().SetSelectInfo(m_info.uId);
                }
                else if (obj.name == "CompoundColorEquipBtn" && currentEquip.synthetic_id.Count > 0)
                {
                    m_syntheticPanel.GetComponent<EquipSynthetic>().InitInfo(XMLManager.GetSyntheticSystem(currentEquip.synthetic_id[0]), 1, true);
                    m_syntheticPanel.GetComponent<EquipSynthetic>().SetSelectInfo(m_info.uId);
                }
                m_syntheticPanel.SetActive(true);
                m_wearedEquipAttrObj.SetActive(false);
            }

        }
        else
        {
            m_syntheticPanel.SetActive(true);
            m_syntheticPanel.GetComponent<EquipSynthetic>().CleanAllProcessIcon();
            T_base_equip_Template currentEquip = XMLManager.GetBaseEquipDSTplt(m_info.id);
            if (obj.name == "CompoundOutfitBtn" && currentEquip.synthetic_id.Count == 2)
            {
                m_syntheticPanel.GetComponent<EquipSynthetic>().InitInfo(XMLManager.GetSyntheticSystem(currentEquip.synthetic_id[1]), 2, true);
                m_syntheticPanel.GetComponent<EquipSynthetic>().SetSelectInfo(m_info.uId);
            }
            else if (obj.name == "CompoundColorEquipBtn" && currentEquip.synthetic_id.Count > 0)
            {
                m_syntheticPanel.GetComponent<EquipSynthetic>().InitInfo(XMLManager.GetSyntheticSystem(currentEquip.synthetic_id[0]), 1, true);
                m_syntheticPanel.GetComponent<EquipSynthetic>().SetSelectInfo(m_info.uId);
            }
            m_wearedEquipAttrObj.SetActive(false);
        }
        lastBtn = obj;
    }
    // 关闭合成界面
    public void CloseSyntheticPanel()
    {
        if (transform.FindChild("Synthetic") && m_syntheticPanel.activeSelf)
        {
            m_syntheticPanel.SetActive(false);
            m_wearedEquipAttrObj.SetActive(isOpenWear);
            m_syntheticPanel.GetComponent<EquipSynthetic>().CleanAllProcessIcon();
        }
    }

    #endregion

    //神纹当前升星所需侧天符数量
    private int m_starUpNeedNum;
    /// <summary>
    /// uId of the item the synthesis panel was last opened for. InitPage closes the panel when the
    /// shown item's uId differs.
    /// </summary>
    int m_nowSelectEquipUid;

    /// <summary>
    /// Green or red arrow sprite shown beside m_combatPowerValue during the worn-item comparison.
    /// </summary>
    private UISprite m_combatPowerFlag;
    private UILabel m_combatPowerValue;  //战力值

    private UILabel m_stageTips;//进阶文本显示
    /// <summary>
    /// Shows the rounded first attr_strengthen_grow value for types other than 7. It is hidden for
    /// type 7 and for shielded items.
    /// </summary>
    private UILabel m_growValue;

    //侧天装备的星级和经验
    private UILabel m_geExpSliderLab;
    /// <summary>
    /// Optional slider that exists only with a GEExpSlider child. For type 7 it shows exp toward
    /// the next star, and it is hidden for every other type.
    /// </summary>
    private UISlider m_godEquipExpSlider;
    /// <summary>
    /// Shows the template's second desc entry. It is disabled for type 7 and when the template has
    /// fewer than two entries.
    /// </summary>
    private UILabel m_decLab;
}
