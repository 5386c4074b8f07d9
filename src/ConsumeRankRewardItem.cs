/*
 * Fills one reward row of the rank list. Awake caches the widgets. init shows a medal sprite for
 * start ranks 1 to 3 and formatted rank text for later ranks, then fills MailRewardItem children
 * from UIManager.GetRewardItems, reusing the ones created on earlier calls.
 */
using UnityEngine;
using System.Collections.Generic;

public class ConsumeRankRewardItem : MonoBehaviour
{
    /// <summary>
    /// Text template ids for ComTool.SetReplaceLabel: this one takes a single rank, and the next
    /// takes a start rank and an end rank.
    /// </summary>
    private const int SingleRankTipId = 2547;

    private const int RankRangeTipId = 2546;

    private UISprite m_Bg;

    private GameObject firstType;

    private UISprite m_icon;

    private GameObject secondType;

    private UILabel m_NumLabel;

    private UIScrollView m_RewardList;

    private UITable m_table;

    private List<MailRewardItem> m_awardItemList = new List<MailRewardItem>();

    private void Awake()
    {
        m_Bg = transform.FindChild("Bg").GetComponent<UISprite>();
        firstType = transform.FindChild("FirstType").gameObject;
        m_icon = transform.FindChild("FirstType/Icon").GetComponent<UISprite>();
        secondType = transform.FindChild("SecondType").gameObject;
        m_NumLabel = transform.FindChild("SecondType/Num").GetComponent<UILabel>();
        m_RewardList = transform.FindChild("RewardList").GetComponent<UIScrollView>();
        m_table = transform.FindChild("RewardList/Table").GetComponent<UITable>();
    }


    public void init(int Index, T_base_rankaward_Template template)
    {
        m_Bg.spriteName = "common_black_bg"+(Index%2==0?string.Empty:"2");
        // For example, start and end rank 4 gives the single-rank template with 4, and 4 to 10
        // gives the range template with 4 and 10. For start ranks 1 to 3 the end rank is ignored.
        if (template.start_rank > 3)
        {
            firstType.SetActive(false);
            secondType.SetActive(true);
            if (template.start_rank == template.end_rank)
            {
                ComTool.SetReplaceLabel(m_NumLabel, SingleRankTipId, template.start_rank);
            }
            else
            {
                ComTool.SetReplaceLabel(m_NumLabel, RankRangeTipId, template.start_rank, template.end_rank);
            }
        }
        else
        {
            firstType.SetActive(true);
            secondType.SetActive(false);
            if (template.start_rank == 1)
            {
                m_icon.spriteName = "copter_rank_1";
            }
            else if (template.start_rank == 2)
            {
                m_icon.spriteName = "copter_rank_2";
            }
            else if (template.start_rank == 3)
            {
                m_icon.spriteName = "copter_rank_3";
            }
            // Resizes the icon to the chosen sprite's own size.
            m_icon.MakePixelPerfect();
        }
       
        int count = 0;
        List<ArenRewardItem> itemList = UIManager.instance.GetRewardItems(template);
        int length = itemList.Count;
        // An item is taken from the pool the first time its index is needed and reactivated after
        // that. For example, with five pooled items and three rewards, items 3 and 4 are hidden
        // below.
        for (int i = 0; i < length; i++)
        {
            if (i >= m_awardItemList.Count)
            {
                GameObject obj = PoolManager.instrance.GetResource("UI_MailRewardItem", m_table.transform, LayerMask.NameToLayer("UI"));
                m_awardItemList.Add(obj.GetComponent<MailRewardItem>());
            }
            else
            {
                m_awardItemList[i].gameObject.SetActive(true);
            }
            m_awardItemList[i].Init(itemList[i].id, itemList[i].itemNum, itemList[i].type);
        }

        // Pooled items past this template's rewards are hidden.
        if (length < m_awardItemList.Count)
        {
            count = length;
            length = m_awardItemList.Count;
            for (int i = count; i < length; i++)
            {
                m_awardItemList[i].gameObject.SetActive(false);
            }
        }

        // Makes the table lay out its rows again on its next update.
        m_table.repositionNow = true;
    }
}
