/*
 * Fills one row of a ranked reward list. Init shows the rank as a badge sprite for places one to
 * three, or as a number otherwise. It then shows a reward chosen in priority order: gold,
 * diamonds, reputation, items, equipment. SetPlayerMsg separately fills the name and score labels.
 */
using UnityEngine;

public class LuckyRewardItem : MonoBehaviour
{
    private UISprite m_rankIcon;
    private UILabel m_rankLab;
    private UILabel m_nameLab;
    private UILabel m_scroreLab;
    private MailRewardItem m_rewardIcon;
    private UISprite m_heroIcon;
    private UILabel m_levelLab;

    public int m_rank;
    private int m_rewardId;//奖励的数值

    void Awake()
    {
        m_rankIcon = transform.FindChild("RankIcon").GetComponent<UISprite>();
        m_rankLab = transform.FindChild("RankLab").GetComponent<UILabel>();
        m_nameLab = transform.FindChild("Name").GetComponent<UILabel>();
        m_scroreLab = transform.FindChild("Score").GetComponent<UILabel>();
        m_rewardIcon = transform.FindChild("RewardIcon").GetComponent<MailRewardItem>();
        // The hero icon and level label sit under the reward icon, so they are found from its
        // transform.
        m_heroIcon = m_rewardIcon.transform.FindChild("HeroIcon").GetComponent<UISprite>();
        m_levelLab = m_rewardIcon.transform.FindChild("Level").GetComponent<UILabel>();
    }

    /// <summary>
    /// 初始化奖励
    /// </summary>
    /// <param name="template"></param>
    /// <param name="rank"></param>
    public void Init(T_base_rankaward_Template template, int rank)
    {
        m_rank = rank;
        // Cleared on each Init, so a reused row does not keep the previous reward's hero icon or
        // level.
        m_levelLab.text = string.Empty;
        m_heroIcon.enabled = false;
        // Example: rank 2 uses sprite copter_rank_2 and hides the number label, while rank 4 shows
        // the text 4 instead.
        if (rank == 1 || rank == 2 || rank == 3)//前三名显示徽章
        {
            m_rankIcon.gameObject.SetActive(true);
            m_rankLab.gameObject.SetActive(false);
            m_rankIcon.spriteName = "copter_rank_" + rank;
        }
        else//显示数字
        {
            m_rankIcon.gameObject.SetActive(false);
            m_rankLab.gameObject.SetActive(true);
            m_rankLab.text = rank.ToString();
        }
        // Only the first category with a positive amount is shown. A template with both money and
        // diamonds displays gold.
        if (template.award_money > 0)
        {
            m_rewardIcon.Init(10000, template.award_money, RewardType.Gold);
        }
        else if (template.award_diamond > 0)
        {
            m_rewardIcon.Init(20000, template.award_diamond, RewardType.Diamond);
        }
        else if (template.add_reputation > 0)
        {
            m_rewardIcon.Init(30000, template.add_reputation, RewardType.Honor);
        }
        else if (template.award_item.Count > 0 && template.award_item[0][0] > 0)
        {
            // Entries are [id, count] pairs. The list counts only when its first id is positive,
            // and each id is resolved through the item template before use.
            for (int i = 0, icount = template.award_item.Count; i < icount; i++)
            {
                T_base_item_Template tmpl = XMLManager.GetBaseItemSDTplt(template.award_item[i][0]);
                m_rewardIcon.Init(tmpl.id, template.award_item[i][1], RewardType.Item);
            }
        }
        else if (template.award_equip.Count > 0 && template.award_equip[0][0] > 0)
        {
            // Same pattern for equipment, resolved through the equipment template.
            for (int i = 0, icount = template.award_equip.Count; i < icount; i++)
            {
                T_base_equip_Template tmpl = XMLManager.GetBaseEquipDSTplt(template.award_equip[i][0]);
                m_rewardIcon.Init(tmpl.id, template.award_equip[i][1], RewardType.Equip);
            }
        }
    }

    /// <summary>
    /// 设置玩家信息
    /// </summary>
    /// <param name="player_name">玩家名称</param>
    /// <param name="score">积分</param>
    public void SetPlayerMsg(string player_name, string score)
    {
        // Name and score arrive as ready-made strings, so no formatting happens here.
        m_nameLab.text = player_name;
        m_scroreLab.text = score;
    }
}
