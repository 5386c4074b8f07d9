/*
 * Renders one recruit-reward row and lets the player claim it. Init fills reusable MailRewardItem
 * icons from an award detail template in a fixed order: gold, diamonds, items, then equipment. It
 * hides any pooled icons left over from earlier calls. It then counts the recruited friends that
 * meet the row's requirement. The row is claimable when that count reaches id, and DoGetAward
 * sends the claim only in that case.
 */
using System.Collections.Generic;
using UnityEngine;

public class RecruitRewardItem : MonoBehaviour
{
    private int m_id;
    private int m_rewardIndex;
    private int m_rewardId;

    private UISprite m_bg;
    private UILabel m_titleLab;
    private UILabel m_progressLab;
    private UIScrollView m_scrollView;
    private UITable m_table;
    private UISprite m_button;
    private bool m_canGetAward;
    /// <summary>
    /// Grows on demand and is never shrunk; surplus entries are hidden, so later Init calls can
    /// reuse them.
    /// </summary>
    private List<MailRewardItem> m_itemList = new List<MailRewardItem>();

    void Awake()
    {
        m_bg = transform.FindChild("Bg").GetComponent<UISprite>();
        m_titleLab = transform.FindChild("TaskDesc").GetComponent<UILabel>();
        m_scrollView = transform.FindChild("RewardList").GetComponent<UIScrollView>();
        m_table = m_scrollView.transform.FindChild("Table").GetComponent<UITable>();
        // Every table layout pass also resets the scroll view so the icon strip starts from its
        // beginning.
        m_table.onReposition = delegate { m_scrollView.ResetPosition(); };
        m_progressLab = transform.FindChild("FinishTimes").GetComponent<UILabel>();
        m_button = transform.FindChild("Button").GetComponent<UISprite>();
        UIEventListener.Get(m_button.gameObject).onClick = DoGetAward;
    }

    /// <summary>
    /// requirement must hold at least two entries: a condition type (1, 2 or 3) and the threshold
    /// compared with each friend.
    /// </summary>
    public void Init(int id, List<int> requirement, int award_detail_id, int reward_index, int show_index, UIScrollView second_scroll_view)
    {
        m_id = id;
        m_rewardIndex = reward_index;
        m_rewardId = award_detail_id;
        // Alternates the two backgrounds by display position, so odd and even rows differ.
        m_bg.spriteName = show_index % 2 == 0 ? "common_black_bg2" : "common_black_bg";
        int type = requirement[0];
        int average = requirement[1];
        int tid = 0;
        int count = 0;
        T_base_recruit_award_detail_Template award_detail = XMLManager.GetRecruitAwardDetail(award_detail_id);
        if (award_detail.award_money > 0)
        {
            // count is the next free slot: beyond the list a new pooled icon is created and linked
            // to the outer scroll view once, otherwise an existing one is re-shown.
            if (count >= m_itemList.Count)
            {
                GameObject resource = PoolManager.instrance.GetResource("UI_MailRewardItem", m_table.transform, LayerMask.NameToLayer("UI"));
                m_itemList.Add(resource.GetComponent<MailRewardItem>());
                m_itemList[count].AddSecondDrag(second_scroll_view);

            }
            else
            {
                m_itemList[count].gameObject.SetActive(true);
            }
            m_itemList[count].Init(10000, award_detail.award_money, RewardType.Gold);
            count++;
        }

        if (award_detail.award_diamond > 0)
        {
            if (count >= m_itemList.Count)
            {
                GameObject resource = PoolManager.instrance.GetResource("UI_MailRewardItem", m_table.transform, LayerMask.NameToLayer("UI"));
                m_itemList.Add(resource.GetComponent<MailRewardItem>());
                m_itemList[count].AddSecondDrag(second_scroll_view);

            }
            else
            {
                m_itemList[count].gameObject.SetActive(true);
            }
            m_itemList[count].Init(20000, award_detail.award_diamond, RewardType.Diamond);
            count++;
        }

        int length = award_detail.award_item.Count;
        // Only the first entry's id is checked; if it is 0 or below, the whole item list is
        // skipped.
        if (length > 0 && award_detail.award_item[0][0] > 0)
        {
            for (int i = 0; i < length; i++)
            {
                if (count >= m_itemList.Count)
                {
                    GameObject resource = PoolManager.instrance.GetResource("UI_MailRewardItem", m_table.transform, LayerMask.NameToLayer("UI"));
                    m_itemList.Add(resource.GetComponent<MailRewardItem>());
                    m_itemList[count].AddSecondDrag(second_scroll_view);

                }
                else
                {
                    m_itemList[count].gameObject.SetActive(true);
                }
                m_itemList[count].Init(award_detail.award_item[i][0], award_detail.award_item[i][1], RewardType.Item);
                count++;
            }
        }

        length = award_detail.award_equip.Count;
        if (length > 0 && award_detail.award_equip[0][0] > 0)
        {
            for (int i = 0; i < length; i++)
            {
                if (count >= m_itemList.Count)
                {
                    GameObject resource = PoolManager.instrance.GetResource("UI_MailRewardItem", m_table.transform, LayerMask.NameToLayer("UI"));
                    m_itemList.Add(resource.GetComponent<MailRewardItem>());
                    m_itemList[count].AddSecondDrag(second_scroll_view);
                }
                else
                {
                    m_itemList[count].gameObject.SetActive(true);
                }
                m_itemList[count].Init(award_detail.award_equip[i][0], award_detail.award_equip[i][1], RewardType.Equip);
                count++;
            }
        }
        // Hides icons left from a previous Init with more rewards, so a reused row never shows
        // stale rewards.
        if (count < m_itemList.Count)
        {
            int len = m_itemList.Count;
            for (int i = count; i < len; i++)
            {
                m_itemList[i].gameObject.SetActive(false);
            }
        }
        // Requests a table layout, which through onReposition also resets the scroll position.
        m_table.repositionNow = true;

        int couldGetReward = 0;
        length = GameManager.myRecruitInfoList.Count;
        // E.g. type 2 with threshold 30 and friends at levels 30, 25 and 40 gives couldGetReward
        // 2; a type other than 1 to 3 counts nobody.
        for (int i = 0; i < length; i++)
        {
            if (type == 1 && GameManager.myRecruitInfoList[i].friendLoginDays >= average)
            {
                couldGetReward++;
            }
            else if (type == 2 && GameManager.myRecruitInfoList[i].friendLv >= average)
            {
                couldGetReward++;
            }
            else if (type == 3 && GameManager.myRecruitInfoList[i].friendCharge >= average)
            {
                couldGetReward++;
            }
        }
        // Picks the title template for the condition type; other types leave tid at 0.
        switch (type)
        {
            case 1:
                tid = 858;
                break;
            case 2:
                tid = 859;
                break;
            case 3:
                tid = 860;
                break;
        }
        ComTool.SetReplaceLabel(m_titleLab, tid, id, average);
        // id is shown as the target count, e.g. "(2/3)".
        m_progressLab.text = "(" + couldGetReward + "/" + id + ")";
        m_progressLab.color = couldGetReward >= id ? new Color(0.88235295f, 0.84313726f, 0) : Color.white;
        // With the target reached, the progress turns yellow and the button white; otherwise the
        // button is tinted black and clicks are ignored by DoGetAward.
        if (couldGetReward >= id)
        {
            m_canGetAward = true;
            m_button.color = Color.white;
        }
        else
        {
            m_canGetAward = false;
            m_button.color = Color.black;
        }
    }

    private void DoGetAward(GameObject obj)
    {
        if (m_canGetAward)
        {
            // Stores the award detail id on UIManager, then sends the claim with the row's
            // template id and its 1-based reward index.
            UIManager.instance.recruitAwardId = m_rewardId;
            TcpSend.ReqRecruitAward(m_id, m_rewardIndex);
        }
    }
}
