/*
 * Shows one row of the rank-reward table: a rank badge or range label, plus a grid of reward
 * entries built from one award template. Entries are taken fresh from the pool on every SetInfo
 * call and are never reused, so each call adds to whatever the grid already holds. Entries are
 * added in the order gold, diamond, honor, items, equips, gang score. The running count decides
 * whether the row's own scroll view is enabled.
 */
using UnityEngine;

public class LadderRuleRewardItem : MonoBehaviour
{

    UIScrollView m_scrollView;
    UIGrid m_grid;
    UISprite m_rankSpr;
    UILabel m_rankLab;


    void Awake()
    {
        m_scrollView = transform.FindChild("ItemList").GetComponent<UIScrollView>();
        m_grid = m_scrollView.transform.FindChild("Grid").GetComponent<UIGrid>();
        m_rankSpr = transform.FindChild("RankIcon").GetComponent<UISprite>();
        m_rankLab = transform.FindChild("RankLab").GetComponent<UILabel>();
        m_grid.onReposition = ResetPosition;
    }


    public void SetInfo(T_base_rankaward_Template template, UIScrollView scroll_view)
    {
        // Start ranks up to 3 show a sprite named from the rank, so start_rank 2 gives
        // "copter_rank_2". Other bands show text, such as "4" for a single-rank band or "4-10"
        // when end_rank differs.
        if (template.start_rank <= 3)
        {
            m_rankSpr.enabled = true;
            m_rankLab.enabled = false;
            m_rankSpr.spriteName = "copter_rank_" + template.start_rank;
        }
        else
        {
            m_rankSpr.enabled = false;
            m_rankLab.enabled = true;
			m_rankLab.text = template.start_rank.ToString();
			if (template.start_rank != template.end_rank)
			{
				m_rankLab.text += "-"+template.end_rank;
			}
        }

        // count tallies every entry added and is used only for the scroll check at the end.
        int count = 0;
        if (template.award_money > 0)
        {
            GameObject obj = PoolManager.instrance.GetResource("UI_ArenRewardItem", m_grid.transform, -1);
            ArenRewardItem rewardItem = new ArenRewardItem();
            rewardItem.type = RewardType.Gold;
            rewardItem.id = 10000;
            rewardItem.strName = "common_gold2";
            rewardItem.itemNum = template.award_money;
            obj.GetComponent<AreanRewardItem>().InitData(rewardItem);
            obj.GetComponent<AreanRewardItem>().AddSecondDrag(scroll_view);
            rewardItem = null;
            count++;
        }
        // Diamond and honor follow the gold step, each with its own fixed id and icon name.
        if (template.award_diamond > 0)
        {
            GameObject obj = PoolManager.instrance.GetResource("UI_ArenRewardItem", m_grid.transform, -1);
            ArenRewardItem rewardItem = new ArenRewardItem();
            rewardItem.type = RewardType.Diamond;
			rewardItem.id = 20000;
            rewardItem.strName = "common_diamond2";
            rewardItem.itemNum = template.award_diamond;
            obj.GetComponent<AreanRewardItem>().InitData(rewardItem);
            obj.GetComponent<AreanRewardItem>().AddSecondDrag(scroll_view);
            rewardItem = null;
            count++;
        }
        if (template.add_reputation > 0)
        {
            GameObject obj = PoolManager.instrance.GetResource("UI_ArenRewardItem", m_grid.transform, -1);
            ArenRewardItem rewardItem = new ArenRewardItem();
            rewardItem.type = RewardType.Honor;
			rewardItem.id = 30000;
            rewardItem.strName = "common_honor2";
            rewardItem.itemNum = template.add_reputation;
            obj.GetComponent<AreanRewardItem>().InitData(rewardItem);
            obj.GetComponent<AreanRewardItem>().AddSecondDrag(scroll_view);
            rewardItem = null;
            count++;
        }
        int sourceCount = template.award_item.Count;
        // Item pairs are [id, amount]. The whole list is skipped when it is empty or its first id
        // is 0. Each icon name comes from the item template for that id.
        if (sourceCount > 0 && template.award_item[0][0] > 0)
        {
            for (int i = 0; i < sourceCount; i++)
            {
                GameObject obj = PoolManager.instrance.GetResource("UI_ArenRewardItem", m_grid.transform, -1);
                ArenRewardItem rewardItem = new ArenRewardItem();
                rewardItem.type = RewardType.Item;
                rewardItem.id = template.award_item[i][0];
                rewardItem.itemNum = template.award_item[i][1];
                rewardItem.strName = XMLManager.GetBaseItemSDTplt(rewardItem.id).pic_id;
                obj.GetComponent<AreanRewardItem>().InitData(rewardItem);
                obj.GetComponent<AreanRewardItem>().AddSecondDrag(scroll_view);
                rewardItem = null;
                count++;
            }
        }
        sourceCount = template.award_equip.Count;
        // Equips follow the same rule, with the icon name taken from the equip template.
        if (sourceCount > 0 && template.award_equip[0][0] > 0)
        {
            for (int i = 0; i < sourceCount; i++)
            {
                GameObject obj = PoolManager.instrance.GetResource("UI_ArenRewardItem", m_grid.transform, -1);
                ArenRewardItem rewardItem = new ArenRewardItem();
                rewardItem.type = RewardType.Equip;
                rewardItem.id = template.award_equip[i][0];
                rewardItem.itemNum = template.award_equip[i][1];
                rewardItem.strName = XMLManager.GetBaseEquipDSTplt(rewardItem.id).pic;
                obj.GetComponent<AreanRewardItem>().InitData(rewardItem);
                obj.GetComponent<AreanRewardItem>().AddSecondDrag(scroll_view);
                rewardItem = null;
                count++;
            }
        }
        // A positive gang_score becomes a Score entry with no id and a fixed icon name.
        sourceCount = template.gang_score;
        if (sourceCount > 0)
        {
            GameObject obj = PoolManager.instrance.GetResource("UI_ArenRewardItem", m_grid.transform, -1);
            ArenRewardItem rewardItem = new ArenRewardItem();
            rewardItem.type = RewardType.Score;
            rewardItem.itemNum = sourceCount;
            rewardItem.strName = "common_att_add";
            obj.GetComponent<AreanRewardItem>().InitData(rewardItem);
            obj.GetComponent<AreanRewardItem>().AddSecondDrag(scroll_view);
            rewardItem = null;
            count++;
        }
        m_grid.repositionNow = true;
		// Scrolling is turned on only when more than 7 entries were added. For example, gold,
		// diamond and 5 items make 7, which leaves it off, and one more equip turns it on.
		m_scrollView.enabled = count > 7;
    }
    /// <summary>
    /// Grid reposition callback set in Awake. It resets this row's own scroll view, not the outer
    /// one passed to SetInfo.
    /// </summary>
    public void ResetPosition()
    {
        m_scrollView.ResetPosition();
    }

}
