/*
 * Fills an equipment detail panel from an EquipInfo: gem slots, a description with an optional
 * drop hint, main attributes with strengthening growth, set bonuses and synthesis materials. Init
 * must run first to cache the child widgets, and SetInfo then refreshes the sections. Row objects
 * are kept in lists and reused, and SetInfo hides surplus rows instead of destroying them. SetInfo
 * stores the template and state so that UpdateCompoundMetrial can later redraw only the material
 * rows. Grid reposition callbacks and the end of SetInfo ask the UITable on this object to
 * re-stack the sections.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipAttrShowPanel : MonoBehaviour
{
    private UIGrid m_mainAttrGrid;

    private GameObject m_outfitPanel;
    private UIGrid m_outfitAttGrid;
    private UILabel m_outfitNameLab;

    /// <summary>
    /// Attribute rows grow on demand in SetInfo and are only ever deactivated, never removed, so
    /// later calls can reuse them.
    /// </summary>
    private List<EquipMainAttrItem> m_mainAttrLabList = new List<EquipMainAttrItem>();

    /// <summary>
    /// Seeded in Init from the outfit grid's existing children; SetInfo clones extra labels from
    /// entry 0, so the grid needs at least one label child at Init.
    /// </summary>
    private List<UILabel> m_outfitDescList = new List<UILabel>();

    private GameObject m_compoundPanel;
    private UIGrid m_compounItemGrid;
    private List<BagCompoundItem> m_compoundItemList = new List<BagCompoundItem>();

    /// <summary>
    /// Set by SetInfo and read again by UpdateCompoundMetrial, so SetInfo has to run before that
    /// method.
    /// </summary>
    private T_base_equip_Template m_equipTemplate;
    private int m_equipState;

    /// <summary>
    /// One slot per gem hole; the size is fixed and filled by index in Init.
    /// </summary>
    private EquipMosaicItem[] equipMosaic = new EquipMosaicItem[GlobelManager.MAX_EQUIP_MOSAIC];
    private UILabel m_equipDescLab;

    public void Init()
    {
        m_mainAttrGrid = transform.FindChild("MainAttribute/Grid").GetComponent<UIGrid>();
        // When either attribute grid finishes laying out, the outer table re-stacks, because the
        // grid heights have changed.
        m_mainAttrGrid.onReposition = ResetTable;

        for (int i = 0; i < GlobelManager.MAX_EQUIP_MOSAIC; i++)
        {
            // Slot objects are looked up by the names "1" to MAX_EQUIP_MOSAIC, so slot i uses the
            // child named i + 1.
            equipMosaic[i] = transform.FindChild("MoscAtt/IconList/" + (i + 1)).GetComponent<EquipMosaicItem>();
        }

        m_equipDescLab = transform.FindChild("DespPanel/Desp").GetComponent<UILabel>();

        m_outfitPanel = transform.FindChild("Outfit").gameObject;
        m_outfitNameLab = m_outfitPanel.transform.FindChild("Name").GetComponent<UILabel>();
        m_outfitAttGrid = m_outfitPanel.transform.FindChild("Grid").GetComponent<UIGrid>();
        m_outfitAttGrid.onReposition = ResetTable;

        Transform compoundTrans = transform.FindChild("Compound");
        // The compound section is optional; a null m_compoundPanel makes both compound refreshes
        // skip it.
        if (null != compoundTrans)
        {
            m_compoundPanel = compoundTrans.gameObject;
            m_compounItemGrid = m_compoundPanel.transform.FindChild("Item").GetComponent<UIGrid>();
        }

        for (int i = 0; i < m_outfitAttGrid.transform.childCount; i++)
        {
            m_outfitDescList.Add(m_outfitAttGrid.transform.GetChild(i).GetComponent<UILabel>());
        }
    }

    public void SetInfo(EquipInfo info, int equip_state)
    {
        // A null info leaves the panel showing whatever the previous call displayed.
        if (info == null) return;
        m_equipState = equip_state;

        //宝石孔

        List<int> listStoneHole = XMLManager.GetBaseConfigDSTplt("stoneHole").config_value;
        // The stoneHole config needs at least MAX_EQUIP_MOSAIC thresholds. With thresholds 0 and 5
        // and strengthenLv 3, slot 0 is open and slot 1 is locked.
        for (int i = 0; i < GlobelManager.MAX_EQUIP_MOSAIC; i++)
        {
            bool isActive = info.strengthenLv >= listStoneHole[i] ? true : false;
            EquipStoneInfo stoneInfo = null;//宝石信息
            // Takes the first stone whose pos equals the slot index; if none matches, the slot
            // gets a null stone.
            for (int j = 0, max = info.equipStones.Count; j < max; j++)
            {
                if (info.equipStones[j].pos == i)
                {
                    stoneInfo = info.equipStones[j];
                    break;
                }
            }
            equipMosaic[i].SetInfo(isActive, stoneInfo, listStoneHole[i]);
        }

        //强化时属性会改变，用ID检索时，会变成最基础装备的属性
        int equipId = info.strengthenLv >= 0 ? info.id : (int)XMLManager.GetGodequip(info.id).equip_type;
        m_equipTemplate = XMLManager.GetBaseEquipDSTplt(equipId);




        m_equipDescLab.text = m_equipTemplate.desc[0];
        // The drop hint shows only for equip_state 2 and a first drop_tip that is not exactly "0".
        if (equip_state == 2 && m_equipTemplate.drop_tip.Count>0 && !m_equipTemplate.drop_tip[0].Equals("0"))
        {
            // This is a substring test, so any tip containing the character "0" shows content 2531
            // instead of its own text.
            int index = m_equipTemplate.drop_tip[0].IndexOf("0");
            if (index > -1)
            {
                m_equipDescLab.text += "\n(" + "[6DEC2B]" + XMLManager.GetContentDSTplt(2531) + "[-])";
            }
            else
            {
                m_equipDescLab.text += "\n(" + "[6DEC2B]" + m_equipTemplate.drop_tip[0] + "[-])";
            }
        }
        int tempMax = m_equipTemplate.attr_name.Count;
        for (int i = 0; i < tempMax; i++)
        {
            T_base_fightattrname_Template fightAttrTemplate = XMLManager.GetBaseFightattrnameDSTplt(m_equipTemplate.attr_name[i]);
            string showText = string.Empty;
            // These are substring checks, so any attribute name containing "Per" or "Count" is
            // shown as a percentage. A base value of "125" is shown as "12.5%".
            if (m_equipTemplate.attr_name[i].Contains("Per") || m_equipTemplate.attr_name[i].Contains("Count") || m_equipTemplate.attr_name[i].Contains("apReduceHurt"))
            {
                showText = (float.Parse(m_equipTemplate.attr_base_value[i], System.Globalization.CultureInfo.InvariantCulture) / 10 + "%");
            }
            else
            {
                showText = m_equipTemplate.attr_base_value[i];
            }




            // Index i either needs a new pooled row or reuses row i, reactivating it if an earlier
            // call hid it.
            if (i >= m_mainAttrLabList.Count)
            {
                EquipMainAttrItem a = PoolManager.instrance.GetResource("UI_EquipMainAttrItem", m_mainAttrGrid.transform, -1).GetComponent<EquipMainAttrItem>();
                m_mainAttrLabList.Add(a);
            }
            else if (!m_mainAttrLabList[i].gameObject.activeSelf)
            {
                m_mainAttrLabList[i].gameObject.SetActive(true);
            }

            string showGrow = string.Empty;
            // Growth is strengthenLv times the per-level grow value, truncated toward zero. Level
            // 3 with grow "2.5" gives 7.
            if (info.strengthenLv > 0)
            {
                showGrow = "+[6DEC2B]" + ((int)(info.strengthenLv * float.Parse(m_equipTemplate.attr_strengthen_grow[i], System.Globalization.CultureInfo.InvariantCulture)));
            }
            m_mainAttrLabList[i].SetInfo(string.Format(XMLManager.GetContentDSTplt(16), fightAttrTemplate.desc, showText), showGrow, 1f);
        }
        // Rows past this equipment's attribute count are hidden so they cannot show values left
        // from an earlier item.
        if (tempMax < m_mainAttrLabList.Count)
        {
            for (int i = m_mainAttrLabList.Count, j = tempMax; j < i; j++)
            {
                m_mainAttrLabList[j].gameObject.SetActive(false);
            }
        }
        m_mainAttrGrid.repositionNow = true;




        //套装属性

        if (true == XMLManager.baseOutfitDS.HasTemplate(m_equipTemplate.outfit))
        {
            m_outfitPanel.SetActive(true);

            T_base_outfit_Template outfit = XMLManager.GetBaseOutfitDSTplt(m_equipTemplate.outfit);
            // Counts how many required base equipment ids the selected hero has equipped. The
            // break counts each required id at most once.
            tempMax = outfit.need_base_equips.Count;
            int num = 0;
            for (int i = 0; i < tempMax; i++)
            {
                int baseEquipId = int.Parse(outfit.need_base_equips[i]);
                if (i < outfit.need_base_equips.Count)
                {
                    if (GameManager.EnEquipList.ContainsKey(UIManager.instance.equipSelectHeroSite))
                    {
                        for (int j = 0, max = GameManager.EnEquipList[UIManager.instance.equipSelectHeroSite].Count; j < max; j++)
                        {
                            if (GameManager.EnEquipList[UIManager.instance.equipSelectHeroSite][j].id == baseEquipId)
                            {
                                num++;
                                break;
                            }
                        }
                    }

                }
            }
            // The denominator is the last need_count entry, so that list must not be empty. Two
            // pieces owned with need counts "2" and "4" shows "(2/4)".
            m_outfitNameLab.text = (outfit.outfit_name + "(" + num + "/" + outfit.need_count[outfit.need_count.Count - 1] + ")");

            tempMax = outfit.need_count.Count;
            for (int i = 0; i < tempMax; i++)
            {
                // outfit_des must have at least as many entries as need_count, because both are
                // read at index i.
                if (i >= m_outfitDescList.Count)
                {
                    UILabel label = GameObject.Instantiate(m_outfitDescList[0]) as UILabel;
                    label.transform.parent = m_outfitAttGrid.transform;
                    label.transform.localPosition = Vector3.zero;
                    label.transform.localScale = Vector3.one;
                    m_outfitDescList.Add(label);
                }
                else if (!m_outfitDescList[i].enabled)
                {
                    m_outfitDescList[i].enabled = true;
                }
                m_outfitDescList[i].text = outfit.outfit_des[i];
                // A tier is drawn yellow once the owned count reaches its need_count and gray
                // otherwise.
                if (num >= int.Parse(outfit.need_count[i]))
                {
                    m_outfitDescList[i].color = GlobelManager.COLOR_YELLOW;
                }
                else
                {
                    m_outfitDescList[i].color = GlobelManager.COLOR_GRAY;
                }
            }
            // Surplus labels are hidden by disabling the UILabel component, matching the enabled
            // check used for reuse above.
            if (tempMax < m_outfitDescList.Count)
            {
                for (int i = tempMax; i < m_outfitDescList.Count; i++)
                {
                    m_outfitDescList[i].enabled = false;
                }
            }
        }
        else
        {
            m_outfitPanel.SetActive(false);
        }

        #region 装备合成

        if (null != m_compoundPanel)
        {
            // A shield value of 1 hides synthesis even when a recipe exists.
            if (m_equipTemplate.shield == 1)
            {
                m_compoundPanel.SetActive(false);
            }
            else if (equip_state==2 && XMLManager.baseSyntheticSystem.HasTemplateByTargetId(m_equipTemplate.id))
            {
                m_compoundPanel.SetActive(true);
                T_base_synthetic_systemo_Template template = XMLManager.baseSyntheticSystem.GetTemplateByTargetId(m_equipTemplate.id);

                m_compoundPanel.SetActive(true);
                // Every row adds into these two counters through ref, so they have to start at
                // zero before the first row.
                int currentMaterialCount = 0, needMaterialCount = 0;

                bool isShowArrow = true;
                int max = template.need_material.Count;
                for (int i = 0; i < max; i++)
                {
                    if (i >= m_compoundItemList.Count)
                    {
                        GameObject materialObj = PoolManager.instrance.GetResource("UI_BagCompoundItem", m_compounItemGrid.transform, -1);
                        m_compoundItemList.Add(materialObj.GetComponent<BagCompoundItem>());
                    }
                    else if (!m_compoundItemList[i].gameObject.activeSelf)
                    {
                        m_compoundItemList[i].gameObject.SetActive(true);
                    }
                    // Every row except the last gets an arrow.
                    if (i == max - 1)
                    {
                        isShowArrow = false;
                    }
                    m_compoundItemList[i].Init((int)template.need_material[i][0], (int)template.need_material[i][1], (int)template.need_material[i][2], ref currentMaterialCount, ref needMaterialCount, isShowArrow);
                }
                // Rows left from a longer recipe are deactivated.
                for (int i = 0; i < m_compoundItemList.Count; i++)
                {
                    if (i > max - 1)
                    {
                        m_compoundItemList[i].gameObject.SetActive(false);
                    }
                }
                m_compounItemGrid.repositionNow = true;
            }
            else
            {
                m_compoundPanel.SetActive(false);
            }
        }


        #endregion


        ResetTable();
    }

    /// <summary>
    /// Requests a re-layout of the UITable on this same GameObject.
    /// </summary>
    private void ResetTable()
    {
        GetComponent<UITable>().repositionNow = true;
    }
    
    /// <summary>
    /// 刷新装备合成材料
    /// </summary>
    public void UpdateCompoundMetrial()
    {
        // Repeats SetInfo's synthesis branch using the stored m_equipState and m_equipTemplate.
        // Unlike SetInfo, it leaves rows beyond the recipe length in their current active state
        // and does not call ResetTable.
        if (null != m_compoundPanel)
        {
            if (m_equipTemplate.shield == 1)
            {
                m_compoundPanel.SetActive(false);
            }
            else if (m_equipState == 2 && XMLManager.baseSyntheticSystem.HasTemplateByTargetId(m_equipTemplate.id))
            {

                m_compoundPanel.SetActive(true);
                T_base_synthetic_systemo_Template template = XMLManager.baseSyntheticSystem.GetTemplateByTargetId(m_equipTemplate.id);

                m_compoundPanel.SetActive(true);
                int currentMaterialCount = 0, needMaterialCount = 0;

                bool isShowArrow = true;
                // The counters restart at zero on each call, so totals are rebuilt from the rows
                // and not carried over from the previous refresh.
                for (int i = 0, max = template.need_material.Count; i < max; i++)
                {
                    if (i >= m_compoundItemList.Count)
                    {
                        GameObject materialObj = PoolManager.instrance.GetResource("UI_BagCompoundItem", m_compounItemGrid.transform, -1);
                        m_compoundItemList.Add(materialObj.GetComponent<BagCompoundItem>());
                    }
                    else if (!m_compoundItemList[i].gameObject.activeSelf)
                    {
                        m_compoundItemList[i].gameObject.SetActive(true);
                    }
                    if (i == max - 1)
                    {
                        isShowArrow = false;
                    }
                    m_compoundItemList[i].Init((int)template.need_material[i][0], (int)template.need_material[i][1], (int)template.need_material[i][2], ref currentMaterialCount, ref needMaterialCount, isShowArrow);
                }
                m_compounItemGrid.repositionNow = true;
            }
            else
            {
                m_compoundPanel.SetActive(false);
            }
        }


    }
    

}
