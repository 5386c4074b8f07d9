/*
 * Tabbed rules window for the arena tournament. Each tab title's GameObject name is parsed as a
 * panel index, and SetPanel shows that panel while disabling its title button. Panel 1 lists rank
 * rewards and panel 2 lists bet (ticket) rewards. Each list is filled from pooled prefabs the
 * first time its tab opens. Every time the window is enabled it returns to panel 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArenaTourRule : MonoBehaviour
{
    public Transform rewardParent;
    public Transform ticketParent;
    /// <summary>
    /// Indexed together with title, so title[i] opens panelView[i].
    /// </summary>
    public GameObject[] panelView;
    public UISprite[] title;

    /// <summary>
    /// Rank-award keys and bet template ids shown in the reward tabs.
    /// </summary>
    List<int> rankIdList = new List<int>() { 61, 62, 63, 64, 65 };
    List<int> ticketIdList = new List<int>() { 1, 2, 3, 4 };

    GameObject mLastPanel = null;

    UITable rankTable;
    UITable ticketTable;
    // Use this for initialization
    void Start()
    {
        for (int i = 0, imax = title.Length; i < imax; i++)
            UIEventListener.Get(title[i].gameObject).onClick = SetPanle;
        UIEventListener.Get(transform.FindChild("SureBtn").gameObject).onClick = CloseMy;

        rankTable = panelView[1].transform.FindChild("RewardList/UITable").GetComponent<UITable>();
        ticketTable = panelView[2].transform.FindChild("RewardList/UITable").GetComponent<UITable>();
    }

    void OnEnable()
    {
        SetRule(null);
    }

    public void SetPanle(GameObject obj)
    {
        // Title objects must be named with a plain integer. A name such as "2" opens panel 2 and
        // fills the ticket list.
        int idx = int.Parse(obj.name);

        SetPanel(idx);

        if (idx == 1)
            SetRankReward(obj);
        else if (idx == 2)
            SetTicketReward(obj);
    }

    public void CloseMy(GameObject obj)
    {
        gameObject.SetActive(false);
    }

    public void SetRule(GameObject obj)
    {
        SetPanel(0);
    }

    public void SetRankReward(GameObject ob)
    {
        // The table is filled only while it has no children, so switching tabs again does not add
        // duplicate rows.
        if (rankTable.transform.childCount == 0)
        {
            for (int i = 0; i < rankIdList.Count; i++)
            {
                var baseDSTplt = XMLManager.GetBaseRankAwardDSTplt(rankIdList[i]);
                var temp = PoolManager.instrance.GetResource("UI_ArenaRuleRewardItem", rankTable.transform, LayerMask.NameToLayer("UI"));
                temp.GetComponent<RankRewardItem>().InitArenaRuleData(baseDSTplt);
            }

            rankTable.Reposition();
        }
    }


    public void SetTicketReward(GameObject ob)
    {
        if (ticketTable.transform.childCount == 0)
        {
            for (int i = 0; i < ticketIdList.Count; i++)
            {
                T_base_bet_Template tmp = XMLManager.GetBetTplt(ticketIdList[i]);
                GameObject obj = PoolManager.instrance.GetResource("UI_TicketRewardItem", ticketTable.transform, LayerMask.NameToLayer("UI"));
                if (i == ticketIdList.Count - 1)
                {
                    obj.GetComponent<ArenaTourTicketRewardItem>().SetInfo(tmp);
                }
                else
                {
                    obj.GetComponent<ArenaTourTicketRewardItem>().SetInfo(tmp);
                }
            }

            ticketTable.Reposition();
        }
    }


    public void CloseBtn(GameObject ss)
    {
    }
    /// <summary>
    /// The previously shown panel is hidden, and the current tab's button is disabled so it cannot
    /// be clicked again. The other tab buttons stay enabled.
    /// </summary>
    void SetPanel(int index)
    {
        if (mLastPanel != null)
        {
            mLastPanel.SetActive(false);
        }
        panelView[index].SetActive(true);
        mLastPanel = panelView[index];

        for (int i = 0, imax = title.Length; i < imax; i++)
        {
            if (i == index)
                title[i].GetComponent<UIButton>().isEnabled = false;
            else
                title[i].GetComponent<UIButton>().isEnabled = true;
        }
    }
}
