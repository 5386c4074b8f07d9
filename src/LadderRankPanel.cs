/*
 * Fills a ladder ranking panel from a rank-info message with three things: the player's own rank
 * and score, the reward entries for the rank band they fall in, and one row per ranked entry. Both
 * lists reuse pooled entries by index. New entries come from the pool only when a list runs short,
 * and the surplus is hidden, so the lists only grow across calls. Awake must run before SetInfo,
 * because SetInfo relies on the labels and grids it caches. UpdatePoint later refreshes only the
 * point flag on rows already built.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using selvavel.proto.message;

public class LadderRankPanel : MonoBehaviour
{
    UIScrollView m_rankScrollView;
    UIGrid m_grid;
    UILabel m_myRankLab;
    UILabel m_myRankScoreLab;
    UIScrollView m_myRankRewardScrollView;
    UIGrid m_myRankRewardGrid;
    /// <summary>
    /// Rank rows kept across calls. After SetInfo, slot i shows msg.ranks[i], and slots past the
    /// message count are hidden rather than removed.
    /// </summary>
    List<LadderRankItem> m_rankItemList = new List<LadderRankItem>();
    /// <summary>
    /// Reward entries for the player's own band, filled in order from slot 0 and trimmed by
    /// deactivation like the rank rows.
    /// </summary>
    List<AreanRewardItem> m_myRankRewardList = new List<AreanRewardItem>();

    void Awake()
    {
        // Child paths are fixed. If the prefab lacks any of them, the lookup yields null and Awake
        // throws before the close button is wired.
        m_rankScrollView = transform.FindChild("ItemList").GetComponent<UIScrollView>();
        m_grid = m_rankScrollView.transform.FindChild("Grid").GetComponent<UIGrid>();
        m_myRankLab = transform.FindChild("Bottom/Rank").GetComponent<UILabel>();
        m_myRankScoreLab = transform.FindChild("Bottom/Score").GetComponent<UILabel>();
        m_myRankRewardScrollView = transform.FindChild("Bottom/RewardPanel/ItemList").GetComponent<UIScrollView>();
        m_myRankRewardGrid = m_myRankRewardScrollView.transform.FindChild("Grid").GetComponent<UIGrid>();
        // Whenever the rank grid finishes a layout pass, the reward scroll view is snapped back to
        // its start.
        m_grid.onReposition = ResetPosition;
        UIEventListener.Get(transform.FindChild("CloseBtn").gameObject).onClick = ClosePanel;
    }
	

    /// <summary>
    /// cur_point is only tested for being above zero and is passed to each row as a bool. action is
    /// handed through to every row untouched.
    /// </summary>
    public void SetInfo(ResRankInfoMsg msg, int cur_point, System.Action action)
    {
        // A rank of 0 means the player is unranked. A text template is shown instead of a number,
        // and no reward band is looked up below.
        if(msg.self.rank == 0)
            m_myRankLab.text = XMLManager.GetContentDSTplt(6121);
        else
            m_myRankLab.text = msg.self.rank.ToString();
        m_myRankScoreLab.text = msg.self.value.ToString();
        
        // count is reused below for the item list length, then the equip list length, the gang
        // score and finally the number of rank rows.
        int count = 0;
        if (msg.self.rank > 0)
        {
            // index is the next free slot in m_myRankRewardList and grows by one for each reward
            // entry written, across all reward kinds.
            int index = 0;
            // Scans the award table for the first type 1 template whose start_rank to end_rank
            // range holds the player's rank, inclusive at both ends. For example, rank 5 matches a
            // 4-10 band but not a 1-3 band.
            foreach (KeyValuePair<int, T_base_rankaward_Template> temKeyVal in XMLManager.baseRankAwardDS.DataSet)
            {
                if (temKeyVal.Value.type != 1)
                    continue;
                if (msg.self.rank < temKeyVal.Value.start_rank)
                    continue;
                if (msg.self.rank > temKeyVal.Value.end_rank)
                    continue;

                // Every reward kind uses the same slot step: take a new pooled entry if index is
                // past the list, otherwise reactivate the existing one, then fill it and advance
                // index. Entries appear in the order gold, diamond, honor, items, equips, gang
                // score.
                if (temKeyVal.Value.award_money > 0)
                {
                    if (index >= m_myRankRewardList.Count)
                    {
                        GameObject obj = PoolManager.instrance.GetResource("UI_ArenRewardItem", m_myRankRewardGrid.transform, -1);
                        m_myRankRewardList.Add(obj.GetComponent<AreanRewardItem>());
                    }
                    else if (!m_myRankRewardList[index].gameObject.activeSelf)
                    {
                        m_myRankRewardList[index].gameObject.SetActive(true);
                    }
                    // Currency rewards use fixed ids and icon names, and only the amount comes
                    // from the matched template.
                    ArenRewardItem rewardItem = new ArenRewardItem();
                    rewardItem.type = RewardType.Gold;
                    rewardItem.id = 10000;
                    rewardItem.strName = "common_gold2";
                    rewardItem.itemNum = temKeyVal.Value.award_money;
                    m_myRankRewardList[index].GetComponent<AreanRewardItem>().InitData(rewardItem);
                    m_myRankRewardList[index].GetComponent<AreanRewardItem>().AddSecondDrag(m_rankScrollView);
                    rewardItem = null;
                    index++;
                }
                if (temKeyVal.Value.award_diamond > 0)
                {
                    if (index >= m_myRankRewardList.Count)
                    {
                        GameObject obj = PoolManager.instrance.GetResource("UI_ArenRewardItem", m_myRankRewardGrid.transform, -1);
                        m_myRankRewardList.Add(obj.GetComponent<AreanRewardItem>());
                    }
                    else if (!m_myRankRewardList[index].gameObject.activeSelf)
                    {
                        m_myRankRewardList[index].gameObject.SetActive(true);
                    }
                    ArenRewardItem rewardItem = new ArenRewardItem();
                    rewardItem.type = RewardType.Diamond;
                    rewardItem.id = 20000;
                    rewardItem.strName = "common_diamond2";
                    rewardItem.itemNum = temKeyVal.Value.award_diamond;
                    m_myRankRewardList[index].GetComponent<AreanRewardItem>().InitData(rewardItem);
                    m_myRankRewardList[index].GetComponent<AreanRewardItem>().AddSecondDrag(m_rankScrollView);
                    rewardItem = null;
                    index++;
                }
                if (temKeyVal.Value.add_reputation > 0)
                {
                    if (index >= m_myRankRewardList.Count)
                    {
                        GameObject obj = PoolManager.instrance.GetResource("UI_ArenRewardItem", m_myRankRewardGrid.transform, -1);
                        m_myRankRewardList.Add(obj.GetComponent<AreanRewardItem>());
                    }
                    else if (!m_myRankRewardList[index].gameObject.activeSelf)
                    {
                        m_myRankRewardList[index].gameObject.SetActive(true);
                    }
                    ArenRewardItem rewardItem = new ArenRewardItem();
                    rewardItem.type = RewardType.Honor;
                    rewardItem.id = 30000;
                    rewardItem.strName = "common_honor2";
					rewardItem.itemNum = temKeyVal.Value.add_reputation;
                    m_myRankRewardList[index].GetComponent<AreanRewardItem>().InitData(rewardItem);
                    m_myRankRewardList[index].GetComponent<AreanRewardItem>().AddSecondDrag(m_rankScrollView);
                    rewardItem = null;
                    index++;
                }
                count = temKeyVal.Value.award_item.Count;
                if (count > 0)
                {
                    // Only the first pair's id is checked. If award_item[0][0] is 0 the whole list
                    // is skipped, so a row of [[0,0]] yields no item entries. Each pair is read as
                    // [id, amount].
                    if (temKeyVal.Value.award_item[0][0] > 0)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            if (index >= m_myRankRewardList.Count)
                            {
                                GameObject obj = PoolManager.instrance.GetResource("UI_ArenRewardItem", m_myRankRewardGrid.transform, -1);
                                m_myRankRewardList.Add(obj.GetComponent<AreanRewardItem>());
                            }
                            else if (!m_myRankRewardList[index].gameObject.activeSelf)
                            {
                                m_myRankRewardList[index].gameObject.SetActive(true);
                            }
                            ArenRewardItem rewardItem = new ArenRewardItem();
                            rewardItem.type = RewardType.Item;
                            rewardItem.id = temKeyVal.Value.award_item[i][0];
                            rewardItem.itemNum = temKeyVal.Value.award_item[i][1];
                            // The icon name comes from the item template for that id.
                            rewardItem.strName = XMLManager.GetBaseItemSDTplt(rewardItem.id).pic_id;
                            m_myRankRewardList[index].GetComponent<AreanRewardItem>().InitData(rewardItem);
                            m_myRankRewardList[index].GetComponent<AreanRewardItem>().AddSecondDrag(m_rankScrollView);
                            rewardItem = null;
                            index++;
                        }
                    }
                }
                // Equips follow the item rule: pairs of [id, amount], the list skipped when its
                // first id is 0, and the icon taken from the equip template.
                count = temKeyVal.Value.award_equip.Count;
                if (count > 0)
                {
                    if (temKeyVal.Value.award_equip[0][0] > 0)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            if (index >= m_myRankRewardList.Count)
                            {
                                GameObject obj = PoolManager.instrance.GetResource("UI_ArenRewardItem", m_myRankRewardGrid.transform, -1);
                                m_myRankRewardList.Add(obj.GetComponent<AreanRewardItem>());
                            }
                            else if (!m_myRankRewardList[index].gameObject.activeSelf)
                            {
                                m_myRankRewardList[index].gameObject.SetActive(true);
                            }
                            ArenRewardItem rewardItem = new ArenRewardItem();
                            rewardItem.type = RewardType.Equip;
                            rewardItem.id = temKeyVal.Value.award_equip[i][0];
                            rewardItem.itemNum = temKeyVal.Value.award_equip[i][1];
                            rewardItem.strName = XMLManager.GetBaseEquipDSTplt(rewardItem.id).pic;
                            m_myRankRewardList[index].GetComponent<AreanRewardItem>().InitData(rewardItem);
                            m_myRankRewardList[index].GetComponent<AreanRewardItem>().AddSecondDrag(m_rankScrollView);
                            rewardItem = null;
                            index++;
                        }
                    }
                }
                // A positive gang_score becomes a Score entry with no id set.
                count = temKeyVal.Value.gang_score;
                if (count > 0)
                {
                    if (index >= m_myRankRewardList.Count)
                    {
                        GameObject obj = PoolManager.instrance.GetResource("UI_ArenRewardItem", m_myRankRewardGrid.transform, -1);
                        m_myRankRewardList.Add(obj.GetComponent<AreanRewardItem>());
                    }
                    else if (!m_myRankRewardList[index].gameObject.activeSelf)
                    {
                        m_myRankRewardList[index].gameObject.SetActive(true);
                    }
                    ArenRewardItem rewardItem = new ArenRewardItem();
                    rewardItem.type = RewardType.Score;
                    rewardItem.itemNum = count;
                    rewardItem.strName = "common_att_add";
                    m_myRankRewardList[index].GetComponent<AreanRewardItem>().InitData(rewardItem);
                    m_myRankRewardList[index].GetComponent<AreanRewardItem>().AddSecondDrag(m_rankScrollView);
                    rewardItem = null;
                    index++;
                }
                // Only the first matching band is used. If no band matches, index stays 0 and the
                // step below hides every reward entry.
                break;
            }
            // Hides entries left from an earlier call that had more rewards. For example, with 6
            // entries built before and 3 written now, slots 3 to 5 are hidden.
            if (index < m_myRankRewardList.Count)
            {
                for (int i = m_myRankRewardList.Count, j = index; j < i; j++)
                {
                    m_myRankRewardList[j].gameObject.SetActive(false);
                }
            }
            // This repositions the reward grid so the visible reward entries are laid out in a
            // row.
            m_myRankRewardGrid.repositionNow = true;
        }
        else
        {
            // Unranked: every reward entry is hidden, and the reward grid is not repositioned.
            for (int i = m_myRankRewardList.Count, j = 0; j < i; j++)
            {
                m_myRankRewardList[j].gameObject.SetActive(false);
            }
        }

        // Rank rows use the same reuse-or-create step, and row i gets msg.ranks[i] together with
        // its position i.
        count = msg.ranks.Count;
        for (int i = 0; i < count; i++)
        {
            if (i >= m_rankItemList.Count)
            {
                GameObject obj = PoolManager.instrance.GetResource("UI_LadderRankItem", m_grid.transform, -1);
                m_rankItemList.Add(obj.GetComponent<LadderRankItem>());
            }
            else if (!m_rankItemList[i].gameObject.activeSelf)
            {
                m_rankItemList[i].gameObject.SetActive(true);
            }
            m_rankItemList[i].SetInfo(msg.ranks[i], cur_point > 0, action, i);
        }
        // Surplus rows from a longer earlier list are hidden, not released, so they can be reused
        // by the next call.
        if (count < m_rankItemList.Count)
        {
            for (int i = m_rankItemList.Count, j = count; j < i; j++)
            {
                m_rankItemList[j].gameObject.SetActive(false);
            }
        }
        m_grid.repositionNow = true;
    }

    void ResetPosition()
    {
        m_myRankRewardScrollView.ResetPosition();
    }

    /// <summary>
    /// Closing only deactivates the panel, and its pooled rows stay in both lists for the next
    /// SetInfo.
    /// </summary>
    void ClosePanel(GameObject go)
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Updates the point flag on every row in the list, hidden ones included, without rebuilding
    /// any row.
    /// </summary>
    public void UpdatePoint(int curPoint)
    {
        for (int i = m_rankItemList.Count, j = 0; j < i; j++)
        {
            m_rankItemList[j].UpdatePoint(curPoint > 0);
        }
    }
}
