/*
 * Shows the player's reward entries from UIManager.instance.backpackDataMsgList as a table of
 * CompetitionItem rows, and lets the player collect or exchange them through server requests.
 * While enabled it listens for two named notifications. One opens the exchange confirm panel: a
 * row's exchange button raises it with mode 1 and an id, and ChangeRewardItem calls it directly
 * with mode 2. The other rebuilds the view. SetAwardData reorders the shared list and then fills
 * rows by index, and the button tints, the ticket total and the confirm panel all read those
 * filled rows.
 */
using UnityEngine;
using System.Collections.Generic;
using selvavel.proto.message;

//夺宝兑换

public class CompareReward : MonoBehaviour
{
    /// <summary>
    /// Rows created so far. The list only grows: rows beyond the current entry count stay hidden
    /// and are reused on a later build.
    /// </summary>
    List<CompetitionItem> m_Comperlist = new List<CompetitionItem>();

    UISprite m_BottonSprite1;                                                  //滚动背景
    GameObject m_ChangeUI;                                                     //兑换界面
    UISprite m_GetBtn;                                                         //一键领取按钮
    UISprite m_ChangeBtn;                                                      //一键兑换按钮
    UISprite m_ChangeCancelBtn;                                                //取消兑换按钮
    UILabel m_ChangeUITitle;                                                   //兑换界面标题
    UILabel m_ChangeLottetyNum;                                                //兑换界面奖票数量
    bool isNullWard = false;                                                   //奖品是否为空
    UITable m_Tabel;                                                           //奖品列表

    /// <summary>
    /// Mode and id are stored by ShowLotterySureTip and read later by ChangeSingRewardItem, so
    /// confirming uses whatever the panel was last opened with. The id only changes in mode 1; in
    /// mode 2 it keeps its previous value.
    /// </summary>
    int m_lotteryNum;                                                          //兑换奖票类型（1.兑换单个，2.兑换全部）
    int id;
    /// <summary>
    /// True when at least one entry has state 0. SetFlag recomputes it on each build.
    /// </summary>
    bool isCanCompare;                                                         //判断是否已领取完所有物品或兑换物品

    private void Awake()
    {
        m_BottonSprite1 = transform.FindChild("Bg1").gameObject.GetComponent<UISprite>();
        m_ChangeUI = transform.FindChild("ChangeUI").gameObject;
        m_ChangeLottetyNum = m_ChangeUI.transform.FindChild("LotteryNum").GetComponent<UILabel>();
        m_GetBtn = transform.FindChild("OneKeyGetBtn").GetComponent<UISprite>();
        m_ChangeBtn = transform.FindChild("OneKeyChangeBtn").GetComponent<UISprite>();
        m_Tabel = transform.FindChild("ChangeRewardTable").GetComponent<UITable>();

        UIEventListener.Get(transform.FindChild("Close").gameObject).onClick = CloseUI;
        UIEventListener.Get(m_GetBtn.gameObject).onClick = GetRewardItem;
        UIEventListener.Get(m_ChangeBtn.gameObject).onClick = ChangeRewardItem;
        UIEventListener.Get(m_ChangeUI.transform.FindChild("CancelBtn").gameObject).onClick = CloseChangeUI;
        UIEventListener.Get(m_ChangeUI.transform.FindChild("CloseBtn").gameObject).onClick = CloseChangeUI;
        UIEventListener.Get(m_ChangeUI.transform.FindChild("ChangeBtn").gameObject).onClick = ChangeSingRewardItem;

        m_Tabel.onReposition = FinishEvent;
    }

    private void OnEnable()
    {
        // Handlers are keyed by the enum name string, and OnDisable removes the same pairs, so
        // these handlers are attached only while the panel is enabled.
        NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_IndeianCompare), ShowLotterySureTip);
        NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshCompare), RefreshCompar);

        // Rows are rebuilt on every enable from whatever the shared list holds at that moment.
        SetAwardData();
    }

    private void OnDisable()
    {
        NotifyManager.RemoveEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_IndeianCompare), ShowLotterySureTip);
        NotifyManager.RemoveEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshCompare), RefreshCompar);
    }

    /// <summary>
    /// 设置兑换奖励数据
    /// </summary>
    private void SetAwardData()
    {
        // This must run first: it reorders the shared list in place, and the rows below are filled
        // by index from that order.
        SetSort();

        isNullWard = UIManager.instance.backpackDataMsgList.Count == 0 ? true : false;         //是否有兑换奖励，如果不为空则调用方法显示奖品
        m_BottonSprite1.enabled = isNullWard ? false : true;

        isCanCompare = SetFlag();

        // Both buttons turn black when there are no entries or none has state 0. This is the same
        // condition that GetRewardItem and ChangeRewardItem check before acting.
        m_GetBtn.color = isNullWard || !isCanCompare ? Color.black : Color.white;
        m_ChangeBtn.color = isNullWard || !isCanCompare ? Color.black : Color.white;

        //防止动态池出问题
        for (int i = 0; i < m_Comperlist.Count; i++)
        {
            // Hiding every row first keeps rows left over from a longer earlier list hidden.
            // GetTicketNum counts only active rows, so those leftovers add nothing.
            m_Comperlist[i].gameObject.SetActive(false);
        }

        // When the list is empty, all pooled rows stay hidden.
        if (!isNullWard)
        {
            int countItem = UIManager.instance.backpackDataMsgList.Count;
            int comperItem = m_Comperlist.Count;
            for (int i = 0; i < countItem; i++)
            {
                // Example: with 5 entries and 3 existing rows, rows 0 to 2 are reactivated and
                // refilled, and two new rows are taken from the pool and appended. A later build
                // with 5 or fewer entries then creates none.
                if (i < comperItem)
                {
                    m_Comperlist[i].gameObject.SetActive(true);
                    m_Comperlist[i].SetData(UIManager.instance.backpackDataMsgList[i]);
                }
                else
                {
                    // New rows are parented under the table transform so the UITable lays them out
                    // together with the existing ones.
                    GameObject items = PoolManager.instrance.GetResource("UI_CompetitionItem ", m_Tabel.transform);
                    CompetitionItem cItem = items.GetComponent<CompetitionItem>();
                    cItem.SetData(UIManager.instance.backpackDataMsgList[i]);
                    m_Comperlist.Add(cItem);
                }
            }
            // Asks the table to lay out again; when it finishes, its onReposition calls
            // FinishEvent.
            m_Tabel.repositionNow = true;
        }

        // This overrides the exchange-button tint set above. The final colour depends only on
        // whether active state-0 rows carry tickets, so two unclaimed rows worth 0 tickets leave
        // it black while the collect button is white.
        m_ChangeBtn.color = GetTicketNum() == 0 ? Color.black : Color.white;
    }

    /// <summary>
    /// 完成矫正
    /// </summary>
    void FinishEvent()
    {
        // Runs after each table layout and returns the scroll view to its starting position, so a
        // rebuilt list does not keep an old scroll offset.
        m_Tabel.gameObject.GetComponent<UIScrollView>().ResetPosition();
    }

    /// <summary>
    /// 关闭手机夺宝领取奖励界面
    /// </summary>
    /// <param name="obj">Object.</param>
    private void CloseUI(GameObject obj)
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 关闭兑换界面
    /// </summary>
    private void CloseChangeUI(GameObject obj)
    {
        m_ChangeUI.SetActive(false);
    }

    /// <summary>
    /// 领取
    /// </summary>
    private void GetRewardItem(GameObject obj)
    {
        // Same condition that darkens the button, so pressing a black button only shows the fly
        // text.
        if (isNullWard || !isCanCompare)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(5440));
            return;
        }

        Debug.Log("一键领取");

        string title = "[06B1FD]" + XMLManager.GetContentDSTplt(2537);
        string content = XMLManager.GetContentDSTplt(2539);

        // The collect-all request is sent only if the player confirms this dialog.
        UIManager.instance.ShowButtonTips(content, () =>
        {
            TcpSend.ReqBackpackAllMsg(2, 1);                                            //给服务器发送一键领取的协议
        }, string.Empty, title);

    }

    /// <summary>
    /// 兑换
    /// </summary>
    private void ChangeRewardItem(GameObject obj)
    {
        //如果不能兑换则提示
        if (isNullWard || !isCanCompare || GetTicketNum() == 0)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(5439));
            return;

        }

        // Mode 2 makes the confirm panel show the summed tickets of all unclaimed rows rather than
        // one row's tickets.
        ShowLotterySureTip(2);
    }

    /// <summary>
    /// 一键兑换
    /// </summary>
    private void ChangeSingRewardItem(GameObject obj)
    {
        // Chooses the request from the mode stored by the last ShowLotterySureTip: mode 1
        // exchanges the stored id and mode 2 exchanges all. Any other value sends nothing but
        // still closes the panel.
        if (m_lotteryNum == 1)
        {
            TcpSend.ReqBackpackOneMsg(id, 2, 2);
        }
        else if (m_lotteryNum == 2)
        {
            TcpSend.ReqBackpackAllMsg(2, 2);
        }

        m_ChangeUI.SetActive(false);
    }

    /// <summary>
    /// 显示兑换的数据
    /// </summary>
    public void ShowLotterySureTip(params object[] args)
    {
        //打开兑换界面
        m_ChangeUI.SetActive(true);
        //显示对应的奖票数量并进行显示是单个兑换还是全部兑换
        m_lotteryNum = (int)args[0];

        // args[0] must be a boxed int, and mode 1 also needs args[1] to be a row id. The panel is
        // already open at this point, so if no row has that id the label keeps its previous text.
        if (m_lotteryNum == 1)
        {
            id = (int)args[1];
            for (int i = 0; i < m_Comperlist.Count; i++)
            {
                if (m_Comperlist[i].id == id)
                {
                    m_ChangeLottetyNum.text = m_Comperlist[i].m_Ticket.ToString();
                    break;
                }
            }
        }
        else
        {
            // Example: unclaimed rows worth 3 and 5 tickets show 8.
            int num = GetTicketNum();
            m_ChangeLottetyNum.text = num.ToString();
        }
    }

    /// <summary>
    /// 当领取物品后刷新奖励界面
    /// </summary>
    public void RefreshCompar(params object[] args)
    {
        // Updates the flag and tints at once. SetAwardData then re-sorts, refills and re-tints
        // from the current list, and that includes recomputing isNullWard.
        isCanCompare = SetFlag();

        m_GetBtn.color = isNullWard || !isCanCompare ? Color.black : Color.white;
        m_ChangeBtn.color = isNullWard || !isCanCompare ? Color.black : Color.white;

        SetAwardData();
    }

    /// <summary>
    /// 遍历计算兑换数据
    /// </summary>
    /// <returns></returns>
    int GetTicketNum()
    {
        // Adds the tickets of every active row whose id matches a state-0 entry. Example: entries
        // id 9 (state 0) and id 4 (state 1), with active rows id 9 worth 6 and id 4 worth 2, give
        // 6. Two active rows with the same id are both added.
        int number = 0;
        int countItemNum = UIManager.instance.backpackDataMsgList.Count;
        for (int i = 0; i < countItemNum; i++)
        {
            if (UIManager.instance.backpackDataMsgList[i].state == 0)
            {
                for (int j = 0; j < m_Comperlist.Count; j++)
                {
                    if (m_Comperlist[j].gameObject.activeSelf && m_Comperlist[j].id == UIManager.instance.backpackDataMsgList[i].id)
                    {
                        number += m_Comperlist[j].m_Ticket;
                    }
                }
            }
        }

        return number;
    }

    /// <summary>
    /// 对奖品进行排序
    /// </summary>
    private void SetSort()
    {
        // Sorts by id descending, then copies state-0 entries followed by all the others. Both
        // passes keep the sorted order, so ids 5 (state 1), 3 (state 0) and 7 (state 0) end up as
        // 7, 3, 5.
        List<BackpackDataMsg> list = new List<BackpackDataMsg>();
        //按最大的id显示，将未领取的显示在前面


        UIManager.instance.backpackDataMsgList.Sort((BackpackDataMsg p, BackpackDataMsg q) =>
        {
            return q.id.CompareTo(p.id);
        });

        for (int i = 0; i < UIManager.instance.backpackDataMsgList.Count; i++)
        {
            if (UIManager.instance.backpackDataMsgList[i].state == 0)
            {
                list.Add(UIManager.instance.backpackDataMsgList[i]);
            }
        }

        for (int i = 0; i < UIManager.instance.backpackDataMsgList.Count; i++)
        {
            if (UIManager.instance.backpackDataMsgList[i].state != 0)
            {
                list.Add(UIManager.instance.backpackDataMsgList[i]);
            }
        }

        if (list.Count != 0)
        {
            // The shared list object is refilled rather than replaced, so every holder of
            // UIManager.instance.backpackDataMsgList sees the new order.
            UIManager.instance.backpackDataMsgList.Clear();

            for (int i = 0; i < list.Count; i++)
            {
                UIManager.instance.backpackDataMsgList.Add(list[i]);
            }
        }
    }

    /// <summary>
    /// Returns true at the first entry with state 0; an empty list gives false.
    /// </summary>
    bool SetFlag()
    {
        //判断是否可以一键领取或一键兑换的
        int count = UIManager.instance.backpackDataMsgList.Count;
        for (int i = 0; i < count; i++)
        {
            if (UIManager.instance.backpackDataMsgList[i].state == 0)
            {
                return true;
            }
        }

        return false;
    }
}
