/*
 * Fills the sweep result panel: it looks up the stage name by instance id, writes gold, experience
 * and the remaining counts into labels, and lays out one pooled reward icon per reward. DoAwake
 * caches the child widgets, so Init and UpdateFreeTimes fail until it has run. UpdateFreeTimes can
 * also be called alone to refresh the two counts.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sweep result panel of the stage detail: the stage swept, the gold, experience and items won,
/// and the free sweeps and challenges left. Its owner calls DoAwake once before using it.
/// </summary>
public class FBSettleAccount : MonoBehaviour
{
    private UILabel m_titleLab;
    private UILabel m_goldLab;
    private UILabel m_expLab;
    private UILabel m_freeTimesLab;
    private UILabel m_challegeTimesLab;
    private UITable m_rewardTable;
    private List<MailRewardItem> m_itemList = new List<MailRewardItem>();

    public void DoAwake()
    {
        m_titleLab = transform.FindChild("Title").GetComponent<UILabel>();
        m_goldLab = transform.FindChild("Gold").GetComponent<UILabel>();
        m_expLab = transform.FindChild("Exp").GetComponent<UILabel>();
        m_freeTimesLab = transform.FindChild("FreeTimes").GetComponent<UILabel>();
        m_challegeTimesLab = transform.FindChild("ChallegeTimes").GetComponent<UILabel>();
        m_rewardTable = transform.FindChild("RewardList").GetComponent<UITable>();
    }

    /// <summary>
    /// Init calls this with the counts from the battle result; the owner can call it again when
    /// only the counts change.
    /// </summary>
    public void UpdateFreeTimes(int sweep_times, int challege_times)
    {
        m_freeTimesLab.text = sweep_times.ToString();
        m_challegeTimesLab.text = challege_times.ToString();
    }

    public void Init(BattleEndInfo info, int instance_id)
    {
        m_titleLab.text = XMLManager.GetbaseInstanceDSTplt(instance_id).name;
        m_goldLab.text = info.gold.ToString();
        m_expLab.text = info.exp.ToString();
        UpdateFreeTimes(info.sweepTimes, info.challegeTimes);

        int count = info.battleRewardList.Count;
        for (int i = 0; i < count; i++)
        {
            if (i >= m_itemList.Count)
            {
                m_itemList.Add(PoolManager.instrance.GetResource("UI_MailRewardItem", m_rewardTable.transform, LayerMask.NameToLayer("UI")).GetComponent<MailRewardItem>());
            }
            m_itemList[i].gameObject.SetActive(true);
            // The reward's numeric type is cast straight to RewardType, so the values sent have to
            // match that enum.
            m_itemList[i].Init(info.battleRewardList[i].itemId, info.battleRewardList[i].num, (RewardType)info.battleRewardList[i].type);
        }
        // Icons beyond this result's count are hidden and kept for the next sweep.
        for (int i = count; i < m_itemList.Count; i++)
        {
            m_itemList[i].gameObject.SetActive(false);
        }
        // Asks the table to lay out its visible children again on its next update.
        m_rewardTable.repositionNow = true;
    }
}
