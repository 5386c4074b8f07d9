/*
 * Shows one fate-bond entry for a hero. SetInfo reads the bond template and grays everything out,
 * then turns the partner's icon white and colors the per-tier rows when the partner hero is owned.
 * Each of the five detail rows shows the bond attribute at one tier. The row matching the owned
 * partner's quality is highlighted green, and the summary line is rewritten for that tier.
 * Clicking the background toggles the detail block and asks the parent UITable, passed in through
 * SetInfo, to lay out its rows again, so SetInfo must run before the first click.
 */
using System;
using UnityEngine;
/// <summary>
/// 武将命格信息
/// </summary>
public class HeroLuckInfo : MonoBehaviour 
{
    UISprite m_icon;
    UISprite m_quality;
    UILabel m_desc;
    GameObject m_detail;
    Transform m_table;

    private Boolean m_isOpen = false;
    private Boolean m_battle = false;
    /// <summary>
    /// 各个阶属性
    /// </summary>
    private UILabel[] m_pro = new UILabel[5];

    /// <summary>
    /// 各个阶属性名
    /// </summary>
    private UILabel[] m_proLabel = new UILabel[5];
    void Awake()
    {
        m_icon = transform.FindChild("Icon").GetComponent<UISprite>();
        m_quality = m_icon.transform.FindChild("Quality").GetComponent<UISprite>();
        m_desc = transform.FindChild("Label").GetComponent<UILabel>();
        m_detail = transform.FindChild("Detail").gameObject;

        // Caches row labels found under Detail/0, Detail/1 and so on, each with a child named
        // label for the attribute name.
        for (int i = 0 ; i < GlobelManager.MAX_QUALITY_NUM; i++)
        {
            string path = "Detail/" + i;
            m_pro[i] = transform.FindChild(path).GetComponent<UILabel>();
            path = "Detail/" + i +"/label";
            m_proLabel[i] = transform.FindChild(path).GetComponent<UILabel>();
        }
        UIEventListener.Get(transform.FindChild("Bg").gameObject).onClick = DoOpenInfo;
    }

    public void SetInfo(int fatalismId, Transform table, T_base_hero_Template heroTemp)
    {
        m_table = table;
        m_isOpen = false;
        m_detail.SetActive(m_isOpen);
        m_battle = false;

        T_base_fatalism_Template fatalismTmp = XMLManager.GetBaseFatalismDSTplt(fatalismId);

        m_icon.spriteName = XMLManager.GetHeroTplt(fatalismTmp.heroId).head_pic;
        m_icon.color = Color.gray;
        if (!m_battle)
        {
            T_base_fightattrname_Template attrTmp = XMLManager.GetBaseFightattrnameDSTplt(fatalismTmp.fight_attr);

            string desc = String.Empty;
            // Attributes whose key contains Per, Count or apReduceHurt are treated as percentages:
            // their text gets an extra suffix here and their values below are divided by ten.
            if (fatalismTmp.fight_attr.Contains("Per") || fatalismTmp.fight_attr.Contains("Count") || fatalismTmp.fight_attr.Contains("apReduceHurt"))
            {
                desc = attrTmp.desc + XMLManager.GetContentDSTplt(960);
            }
            else
            {
                desc = attrTmp.desc;
            }

            m_desc.text = string.Format(XMLManager.GetContentDSTplt(737), XMLManager.GetHeroTplt(fatalismTmp.heroId).name, heroTemp.name, desc);
            m_desc.color = Color.gray;
        }
       
        // Tier used for highlighting; it stays 1 when the partner hero is not owned, though the
        // rows are then drawn gray anyway.
        int quality = 1;
       

        HeroInfo heroInfo = GameManager.instrance.IsContain(fatalismTmp.heroId, GameManager.heroDic);
        if (heroInfo != null)
        {
            m_icon.color = Color.white;
            m_battle = true;
            quality = heroInfo.quality;
        }

        m_quality.spriteName = UIManager.instance.getHeroQuality(quality);
        for (int j = m_pro.Length,i = 0; i < j; i++)
        {
            T_base_fightattrname_Template attrTmp = XMLManager.GetBaseFightattrnameDSTplt(fatalismTmp.fight_attr);
            string desc = String.Empty;
            if (fatalismTmp.fight_attr.Contains("Per") || fatalismTmp.fight_attr.Contains("Count") || fatalismTmp.fight_attr.Contains("apReduceHurt"))
            {
                // Tier value is the base plus one growth step per tier: with attr_value 100 and
                // grow_value 50, row 1 gives 150 and shows 15%.
                desc = (fatalismTmp.attr_value + (i + 1) * fatalismTmp.grow_value)/10f + "%";
            }
            else
            {
                desc = (fatalismTmp.attr_value + (i + 1) * fatalismTmp.grow_value).ToString();
            }
            m_pro[i].text = attrTmp.desc + " +" + desc;
            if (m_battle)
            {
                // Rows count from 1 when matched against the hero quality, so quality 3 highlights
                // m_pro[2].
                if (i + 1 == quality)
                {
                    m_pro[i].color = Color.green;
                    m_proLabel[i].color = Color.green;
                    if (i + 1 == quality)
                    {
                        m_desc.text = null;
                        // Same value as the row, formatted the same way, so 70 also shows as 7%.
                        string hDesc = attrTmp.desc + desc;
                        m_desc.text = string.Format(XMLManager.GetContentDSTplt(752), XMLManager.GetHeroTplt(fatalismTmp.heroId).name,
                           heroTemp.name, hDesc);
                        m_desc.color = Color.white;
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
                m_pro[i].color = Color.gray;
                m_proLabel[i].color = Color.gray;
            }
        }
    }

    private void DoOpenInfo(GameObject obj)
    {
        m_isOpen = !m_isOpen;
        m_detail.SetActive(m_isOpen);
        // The detail block changes height, so the table must reposition its rows.
        m_table.GetComponent<UITable>().repositionNow = true;
    }
}
