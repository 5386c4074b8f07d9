using UnityEngine;

/// <summary>
/// The player's own line under the arena rank list: name, rank and score.
/// </summary>
public class ShowPlayerRankInfo : MonoBehaviour
{
    private UILabel m_nameLab;
    private UILabel m_rankLab;
    private UILabel m_scoreLab;

    void Awake()
    {
        m_nameLab = transform.FindChild("Name").GetComponent<UILabel>();
        m_rankLab = transform.FindChild("Rank").GetComponent<UILabel>();
        m_scoreLab = transform.FindChild("Score").GetComponent<UILabel>();
    }

    public void ShowInfo()
    {
        m_nameLab.text = GameManager.uInfo.name;
        m_rankLab.text = GameManager.instrance.mArenaInfo.myRank.ToString();
        m_scoreLab.text = GameManager.instrance.mArenaInfo.myScore.ToString();
    }
}
