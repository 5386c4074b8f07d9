using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A rank list of fixed rows: row i (the child named i) shows the rank i + 1 entry with its name,
/// level and score; rows with no entry are hidden.
/// </summary>
public class RankList : MonoBehaviour
{
    /// <summary>
    /// type names the list (1 arena, 2 copter); both show the same columns.
    /// </summary>
    public void ShowRank(List<LadderRankPlayerInfo> ranks, int type)
    {
        int i = 0;
        for (; i < ranks.Count; i++)
        {
            Transform row = transform.FindChild(i.ToString());
            if (null == row)
            {
                break;
            }
            row.gameObject.SetActive(true);
            row.FindChild("Rank").GetComponent<UILabel>().text = (i + 1).ToString();
            row.FindChild("Name").GetComponent<UILabel>().text = ranks[i].name;
            row.FindChild("Level").GetComponent<UILabel>().text = "Lv." + ranks[i].lv;
            row.FindChild("Score").GetComponent<UILabel>().text = ranks[i].integral.ToString();
        }
        for (; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
        if (null != GetComponent<UIGrid>())
        {
            GetComponent<UIGrid>().repositionNow = true;
        }
    }

    /// <summary>
    /// Copter rank: the server's rank list.
    /// </summary>
    public void ShowRank(LadderRankInfo info)
    {
        ShowRank(info.ranks, 2);
    }
}
