/*
 * Fills one row of the rank list. Awake caches the child widgets, and Init sets them from a
 * rankInfoMsg, with a background sprite that alternates by row index.
 */
using UnityEngine;
using selvavel.proto.message;

public class ConsumeRankInfoItem : MonoBehaviour
{
    private UISprite m_bg;

    private UISprite m_rankIcon;

    private UILabel m_rankNum;

    private UILabel m_name;

    private UILabel m_diamond;

    private void Awake()
    {
        m_bg = transform.FindChild("Bg").GetComponent<UISprite>();
        m_rankIcon = transform.FindChild("RankIcon").GetComponent<UISprite>();
        m_rankNum = transform.FindChild("RankNum").GetComponent<UILabel>();
        m_name = transform.FindChild("Name").GetComponent<UILabel>();
        m_diamond = transform.FindChild("Diamond").GetComponent<UILabel>();
    }

    /// <summary>
    /// Even indexes use common_black_bg and odd ones append 2, so index 3 gives common_black_bg2.
    /// Ranks above 3 show a number; ranks 1 to 3 show a medal sprite. A rank of 0 or below shows
    /// the icon with its sprite left unchanged.
    /// </summary>
    public void Init(int Index, rankInfoMsg info)
    {
        m_bg.spriteName = "common_black_bg" + (Index % 2 == 0 ? string.Empty : "2");
        m_name.text = info.name;
        m_diamond.text = info.score.ToString();
        if (info.rank > 3)
        {
            m_rankNum.gameObject.SetActive(true);
            m_rankIcon.gameObject.SetActive(false);

            m_rankNum.text = info.rank.ToString();
        }
        else
        {
            m_rankNum.gameObject.SetActive(false);
            m_rankIcon.gameObject.SetActive(true);

            if (info.rank == 1)
            {
                m_rankIcon.spriteName = "copter_rank_1";
            }
            else if (info.rank == 2)
            {
                m_rankIcon.spriteName = "copter_rank_2";
            }
            else if (info.rank == 3)
            {
                m_rankIcon.spriteName = "copter_rank_3";
            }
        }
    }
}
