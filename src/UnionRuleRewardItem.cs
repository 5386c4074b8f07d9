/*
 * Fills one rank-bracket row of a reward table from a rank-award template. SetInfo picks a medal
 * icon or a rank-range text, puts the first reward into the fixed Person slot and spawns pooled
 * reward items into the inner grid for the rest.
 */
using UnityEngine;
using System.Collections.Generic;

public class UnionRuleRewardItem : MonoBehaviour
{
    UISprite m_rankIcon;
    UILabel m_rankLab;

    MailRewardItem m_personAward;

    UIScrollView m_scrollView;
    UIGrid m_grid;

    void Awake()
    {
        m_rankIcon = transform.FindChild("RankIcon").GetComponent<UISprite>();
        m_rankLab = transform.FindChild("RankLab").GetComponent<UILabel>();
        m_personAward = transform.FindChild("Person").GetComponent<MailRewardItem>();
        m_scrollView = transform.FindChild("ItemList").GetComponent<UIScrollView>();
        m_grid = m_scrollView.transform.FindChild("Grid").GetComponent<UIGrid>();
    }

    public void SetInfo(T_base_rankaward_Template template,UIScrollView scroll_view)
    {
        // Ranks 1 to 3 use the sprite "copter_rank_" plus the rank; a bracket from 4 to 10 shows
        // the text "4-10".
        if (template.start_rank > 3)
        {
            m_rankIcon.enabled = false;
            m_rankLab.enabled = true;
            m_rankLab.text = template.start_rank + "-" + template.end_rank;
        }
        else
        {
            m_rankLab.enabled = false;
            m_rankIcon.enabled = true;
            m_rankIcon.spriteName = "copter_rank_" + template.start_rank;
        }

        List<ArenRewardItem> reward_data = UIManager.instance.GetRewardItems(template);
        // With an empty reward list nothing is initialised and only the grid is repositioned.
        if (reward_data.Count > 0)
        {
            m_personAward.Init(reward_data[0].id, reward_data[0].itemNum,reward_data[0].type);
            for (int i = 1; i < reward_data.Count; i++)
            {
                GameObject item = PoolManager.instrance.GetResource("UI_MailRewardItem", m_grid.transform);
                item.GetComponent<MailRewardItem>().Init(reward_data[i].id, reward_data[i].itemNum,reward_data[i].type);
                // Hooks each spawned item to the outer list's scroll view, so drags on the item
                // also reach the list that holds this row.
                item.GetComponent<MailRewardItem>().AddSecondDrag(scroll_view);
            }
        }

        m_grid.repositionNow = true;
    }


    /// <summary>
    /// Each time the row is shown, its inner reward list scrolls back to its start.
    /// </summary>
    void OnEnable()
    {
        m_scrollView.ResetPosition();
    }
}
