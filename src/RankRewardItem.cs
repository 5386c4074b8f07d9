using UnityEngine;

/// <summary>
/// One reward row of an arena rule page: the rank band and what it pays.
/// </summary>
public class RankRewardItem : MonoBehaviour
{
    private UILabel m_rankLab;
    private UILabel m_goldLab;
    private UILabel m_diamondLab;
    private UILabel m_reputationLab;

    void Awake()
    {
        m_rankLab = transform.FindChild("Rank").GetComponent<UILabel>();
        m_goldLab = transform.FindChild("Gold").GetComponent<UILabel>();
        m_diamondLab = transform.FindChild("Diamond").GetComponent<UILabel>();
        m_reputationLab = transform.FindChild("Reputation").GetComponent<UILabel>();
    }

    /// <summary>
    /// is_last marks the final row, whose band is open-ended ("start+").
    /// </summary>
    public void InitData(T_base_rankaward_Template temp, bool is_last)
    {
        InitArenaRuleData(temp);
        if (is_last)
        {
            m_rankLab.text = temp.start_rank + "+";
        }
    }

    public void InitArenaRuleData(T_base_rankaward_Template temp)
    {
        m_rankLab.text = temp.start_rank == temp.end_rank ? temp.start_rank.ToString() : temp.start_rank + "-" + temp.end_rank;
        m_goldLab.text = temp.award_money.ToString();
        m_diamondLab.text = temp.award_diamond.ToString();
        m_reputationLab.text = temp.add_reputation.ToString();
    }
}
