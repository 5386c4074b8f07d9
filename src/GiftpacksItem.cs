/*
 * Fills one gift pack row from its template. It alternates the background by row index, shows the
 * amount asked for, and lights the reached flag by comparing that amount with the player's running
 * total for the active tag. It then lists item awards followed by equipment awards as pooled
 * reward icons. GetRewardItem creates icons on demand, and a later Init that needs fewer hides the
 * rest instead of freeing them.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One gift pack row of the recharge/consume gift page: the amount it asks for, whether the
/// player has reached it, and its rewards.
/// </summary>
public class GiftpacksItem : MonoBehaviour
{
    private UILabel m_demandLab;
    private GameObject m_reachFlag;
    private UITable m_rewardTable;
    private UISprite m_bg;
    private List<MailRewardItem> m_itemList = new List<MailRewardItem>();

    void Awake()
    {
        m_demandLab = transform.FindChild("Demand").GetComponent<UILabel>();
        m_reachFlag = transform.FindChild("Reach").gameObject;
        m_rewardTable = transform.FindChild("Panel/Table").GetComponent<UITable>();
        m_bg = transform.FindChild("Bg").GetComponent<UISprite>();
    }

    public void Init(T_base_activity_recharge_Template temp, UIScrollView scroll_view, int index, ActiveTag active_tag, NewCarnivalTag new_tag)
    {
        m_bg.spriteName = index % 2 == 0 ? "common_black_bg" : "common_black_bg2";
        m_demandLab.text = temp.demand_amount.ToString();
        // activityRecharge stays in use for any tag other than Recharge and Consume.
        int have = GameManager.uInfo.activityRecharge;
        if (active_tag == ActiveTag.Recharge)
        {
            have = GameManager.uInfo.activityRecycleRecharge;
        }
        else if (active_tag == ActiveTag.Consume)
        {
            have = GameManager.uInfo.activityConsume;
        }
        // Reached when the total equals or passes the demand; for example, 500 of 500 counts as
        // reached.
        m_reachFlag.SetActive(have >= temp.demand_amount);

        // One counter runs across both loops, so equipment icons follow the items. For example,
        // two items and one equipment fill slots 0, 1 and 2.
        int itemIndex = 0;
        for (int i = 0; i < temp.award_item.Count; i++)
        {
            // Each award entry holds an id at index 0 and a count at index 1. Entries with an id
            // of 0 or less are skipped and take no slot.
            if (temp.award_item[i][0] > 0)
            {
                GetRewardItem(itemIndex++, scroll_view).Init(temp.award_item[i][0], temp.award_item[i][1], RewardType.Item);
            }
        }
        for (int i = 0; i < temp.award_equip.Count; i++)
        {
            if (temp.award_equip[i][0] > 0)
            {
                GetRewardItem(itemIndex++, scroll_view).Init(temp.award_equip[i][0], temp.award_equip[i][1], RewardType.Equip);
            }
        }
        // Slots left over from a row with more rewards are hidden.
        for (int i = itemIndex; i < m_itemList.Count; i++)
        {
            m_itemList[i].gameObject.SetActive(false);
        }
        m_rewardTable.repositionNow = true;
    }

    /// <summary>
    /// Lays the rewards out again from the start, after the page's scroll view was reset.
    /// </summary>
    public void ResetPoisiton()
    {
        m_rewardTable.Reposition();
    }

    private MailRewardItem GetRewardItem(int index, UIScrollView scroll_view)
    {
        if (index >= m_itemList.Count)
        {
            MailRewardItem item = PoolManager.instrance.GetResource("UI_MailRewardItem", m_rewardTable.transform, LayerMask.NameToLayer("UI")).GetComponent<MailRewardItem>();
            // The scroll view is hooked only when an icon is created, so a reused icon keeps the
            // scroll view from its first Init.
            item.AddSecondDrag(scroll_view);
            m_itemList.Add(item);
        }
        m_itemList[index].gameObject.SetActive(true);
        return m_itemList[index];
    }
}
