/*
 * Shows the player's progress toward the next tier of a cumulative recharge activity: the amount
 * still missing, that tier's rewards, the total recharged so far and the activity dates. Reward
 * widgets are reused between refreshes, and the button switches to the recharge panel.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class RecycleRecharge : View
{
    private UILabel moneyLabel;
    private UILabel lackLabel;
    private GameObject m_chargeBtn;

    public RecycleRecharge()
    {
    }

    private void Awake()
    {
        m_time = transform.FindChild("Time").GetComponent<UILabel>();
        m_table = transform.FindChild("Table").GetComponent<UITable>();
        m_chargeBtn = transform.FindChild("Btn").gameObject;
        lackLabel = transform.FindChild("Num").GetComponent<UILabel>();
        moneyLabel = transform.FindChild("Recharge").GetComponent<UILabel>();

        UIEventListener.Get(m_chargeBtn).onClick = ShowRechargeUI;
    }

    /// <summary>
    /// Pooled reward widgets reused across InitPage calls. The list only grows, and surplus entries
    /// are hidden.
    /// </summary>
    private List<MailRewardItem> m_rewardItemList = new List<MailRewardItem>();
    private UITable m_table;
    private UILabel m_time;

    public override void InitPage()
    {
        // Stays 9999 if no tier exceeds the current total; the last tier is then shown with nothing
        // missing.
        int index = 9999;
        // Picks the first tier, in list order, whose demand exceeds the current total. With a
        // total of 250 and demands 100, 300, 500, the index is 1 and 50 is shown as missing.
        for (int i = 0; i < UIManager.instance.rechargeData.Count; ++i)
        {
            if (UIManager.instance.rechargeData[i].demand_amount > GameManager.uInfo.activityRecycleRecharge)
            {
                // The [i] tags make the missing amount italic in the label.
                lackLabel.text = "[i]" + (UIManager.instance.rechargeData[i].demand_amount - GameManager.uInfo.activityRecycleRecharge).ToString() + "[/i]";
                index = i;
                break;
            }
        }

        if (index == 9999)
        {
            index = UIManager.instance.rechargeData.Count - 1;
            lackLabel.text = "[i]0[/i]";
        }
        T_base_activity_recharge_Template data = UIManager.instance.rechargeData[index];
        int length = data.award_item.Count;
        int finalIndex = 0;
        // Item rewards are listed only when the first entry has an id above 0. Each entry holds an
        // id at 0 and a count at 1.
        if (length > 0 && data.award_item[0][0] > 0)
        {
            for (int i = 0; i < length; ++i)
            {
                // The widget at this slot is reused and re-activated if hidden. A new one is taken
                // from the pool only when the list runs out.
                if (finalIndex >= m_rewardItemList.Count)
                {
                    MailRewardItem obj = PoolManager.instrance.GetResource("UI_MailRewardItem", m_table.transform, LayerMask.NameToLayer("UI")).GetComponent<MailRewardItem>();
                    m_rewardItemList.Add(obj);
                }
                else if (!m_rewardItemList[finalIndex].gameObject.activeSelf)
                {
                    m_rewardItemList[finalIndex].gameObject.SetActive(true);
                }
                m_rewardItemList[finalIndex].Init(data.award_item[i][0], data.award_item[i][1], RewardType.Item);
                ++finalIndex;
            }
        }

        // Equipment rewards continue from finalIndex, so they follow the items in the same widget
        // list.
        length = data.award_equip.Count;
        if (length > 0 && data.award_equip[0][0] > 0)
        {
            for (int i = 0; i < length; ++i)
            {
                if (finalIndex >= m_rewardItemList.Count)
                {
                    MailRewardItem obj = PoolManager.instrance.GetResource("UI_MailRewardItem", m_table.transform, LayerMask.NameToLayer("UI")).GetComponent<MailRewardItem>();
                    m_rewardItemList.Add(obj);
                }
                else if (!m_rewardItemList[finalIndex].gameObject.activeSelf)
                {
                    m_rewardItemList[finalIndex].gameObject.SetActive(true);
                }
                m_rewardItemList[finalIndex].Init(data.award_equip[i][0], data.award_equip[i][1], RewardType.Equip);
                ++finalIndex;
            }
        }

        // Widgets left over from a tier with more rewards are hidden, not returned to the pool.
        if (finalIndex < m_rewardItemList.Count)
        {
            for (int i = finalIndex; i < m_rewardItemList.Count; ++i)
            {
                m_rewardItemList[i].gameObject.SetActive(false);
            }
        }

        // Asks the table to lay out the changed set of widgets.
        m_table.repositionNow = true;
        ComTool.SetReplaceLabel(moneyLabel, 1255, GameManager.uInfo.activityRecycleRecharge);

        if (!string.IsNullOrEmpty(UIManager.instance.chargeOpenTimeStr))
        {
            // The open-time string parses into two second offsets from GameManager.startTime,
            // start at 0 and end at 1. Only month and day are shown.
            List<int> chargeTime = MyTool.GetXmlChild(UIManager.instance.chargeOpenTimeStr);
            DateTime start = GameManager.startTime.AddSeconds(chargeTime[0]);
            DateTime end = GameManager.startTime.AddSeconds(chargeTime[1]);
            ComTool.SetReplaceLabel(m_time, 7013, start.Month, start.Day, end.Month, end.Day);
        }
        else
        {
            m_time.text = string.Empty;
        }
    }

    private void ShowRechargeUI(GameObject obj)
    {
        UIManager.instance.SetState(UIState.UI_RechargePanel);
        // The entry target is set to 0 only when the panel held in m_lastPanel has a RechargeView.
        if(UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
        {
            UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
        }
    }
}
