/*
 * Shows one reward in an ItemBase-derived cell as one of three displays: an attribute text, a
 * score text, or an icon with an amount.
 */
using UnityEngine;

public class LadderRewardItem : ItemBase
{
    UILabel m_RewarkDesc;
    UILabel m_attribute;

    void Awake()
    {
        DoAwake();
        m_RewarkDesc = transform.FindChild("RewarkDesc").GetComponent<UILabel>();
        m_attribute = transform.FindChild("Attribute").GetComponent<UILabel>();
    }

    public void InitData(ArenRewardItem rewardItem)
    {
        m_showId = rewardItem.id;
        SetShowNum(rewardItem.itemNum);
        // Attribute and Score types hide the icon and show only text. Every other type shows the
        // icon set by UIManager, with the amount written as, for example, "x5".
        if (rewardItem.type == RewardType.Attribute)
        {
            m_icon.enabled = false;
            m_attribute.enabled = true;
            m_RewarkDesc.enabled = false;
            ComTool.SetReplaceLabel(m_attribute, 991, rewardItem.itemNum);
        }
        else if (rewardItem.type == RewardType.Score)
        {
            m_icon.enabled = false;
            m_attribute.enabled = true;
            m_RewarkDesc.enabled = false;
            // The amount goes on a new line after an NGUI color tag.
            m_attribute.text = XMLManager.GetContentDSTplt(1359) + "\n[0194FE]" + rewardItem.itemNum;
        }
        else
        {
            m_attribute.enabled = false;
            m_icon.enabled = true;
            m_RewarkDesc.enabled = true;
            UIManager.instance.SetRewardIcon(rewardItem, ref m_icon);
            m_RewarkDesc.text = "x" + rewardItem.itemNum;
        }
    }
}
