/*
 * Shows a daily activity page with a list of qualifying tasks, a score label, a progress slider
 * and up to five reward boxes unlocked at configured score thresholds. InitPage rebuilds
 * everything from UIManager.instance.dailyHalfMsg and the "DailyHalfScore" config list, and
 * ShowTask fills a pooled grid of HalfPriceItem rows. Clicking a box opens the reward panel
 * through DoGetReward, which records the 1-based box number in m_getNum and the claimed flag in
 * m_sign. ToGetReward reads the button colour that DoGetReward set and either sends a claim
 * request or shows a message. Notifications registered in OnEnable bring the server replies back
 * to BackBoxReward, UpdateData and ShowTaskReward, and each of these calls InitPage again.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class HalfPrice : View
{
    private UIScrollView m_scrollView;
    private UIGrid m_grid;
    private UILabel m_score;
    private UISlider m_slider;
    /// <summary>
    /// Number of task rows filled on the last ShowTask pass. Rows at this index and above are
    /// hidden.
    /// </summary>
    private int m_showTaskNum;
    private TaskShowType m_taskType;
    /// <summary>
    /// Pooled task rows, reused across ShowTask calls and only grown when more tasks qualify than
    /// rows exist.
    /// </summary>
    private List<GameObject> m_itemList = new List<GameObject>();

    private List<UISprite> m_boxList = new List<UISprite>();//宝箱
    private List<GameObject> m_getList = new List<GameObject>();//领取显示
    private List<UILabel> m_scoreList = new List<UILabel>();//需要的积分显示
    private bool m_getGift;
    /// <summary>
    /// 1-based box number from the clicked box's parent name. BackBoxReward uses it to find the
    /// award and then resets it to 0.
    /// </summary>
    private int m_getNum;
    private GameObject m_giftPanel;//礼包
    private UIGrid m_giftGrid;
    private UISprite m_getBtn;
    private List<GameObject> m_giftItemList = new List<GameObject>();
    private List<GameObject> m_rewardList = new List<GameObject>(); 

    private TaskModel model;

    /// <summary>
    /// Left edge used in InitPage to place the reward boxes along the progress bar.
    /// </summary>
    float mini = -560;
    float max = 800;
    /// <summary>
    /// Claimed flag of the box last opened, so ToGetReward can tell "already claimed" from "score
    /// too low" when the button is black.
    /// </summary>
    private int m_sign;
    private List<int> nowScoreList = new List<int>();


    void Awake()
    {
        model = new TaskModel();
        m_scrollView = transform.FindChild("ItemList").GetComponent<UIScrollView>();
        m_grid = m_scrollView.transform.FindChild("Grid").GetComponent<UIGrid>();
        m_score = transform.FindChild("score").GetComponent<UILabel>();
        m_slider = transform.FindChild("Progress").GetComponent<UISlider>();
        m_giftPanel = transform.FindChild("Reward").gameObject;
        m_giftGrid = transform.FindChild("Reward/ItemList").GetComponent<UIGrid>();
        m_getBtn = transform.FindChild("Reward/Button").GetComponent<UISprite>();

        //宝箱
        for (int i = 1; i <= 5; i++)
        {
            m_boxList.Add(transform.FindChild(i + "/box").GetComponent<UISprite>());
            m_getList.Add(transform.FindChild(i + "/get").gameObject);
            m_scoreList.Add(transform.FindChild(i + "/num").GetComponent<UILabel>());
            m_rewardList.Add(transform.FindChild(i.ToString()).gameObject);
        }
        // Every box shares one handler, which tells the boxes apart by their parent object's name.
        for (int i = 0; i < 5; i++)
        {
            UIEventListener.Get(m_boxList[i].gameObject).onClick = DoGetReward;
        }
        UIEventListener.Get(m_getBtn.gameObject).onClick = ToGetReward;

        UIEventListener.Get(m_giftPanel.transform.FindChild("CloseBtn").gameObject).onClick = ClosePanel;
    }

    void OnEnable()
    {
        // The handlers are registered only while the view is enabled, and OnDisable removes the
        // same three, so a hidden page never rebuilds.
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_TaskShowReward), ShowTaskReward);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_GetHalfPriceReward), BackBoxReward);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_UpdateHalfPrice), UpdateData);
    }

    void OnDisable()
    {
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_TaskShowReward), ShowTaskReward);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_GetHalfPriceReward), BackBoxReward);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_UpdateHalfPrice), UpdateData);
    }

    public override void InitPage()
    {
        model.Init();

        m_giftPanel.SetActive(false);
        ShowTask();
        ComTool.SetReplaceLabel(m_score, 1928, UIManager.instance.dailyHalfMsg.score);

        // Each non-zero entry is a box's score threshold. After the loop, total holds the last
        // non-zero entry, which is taken as the full bar.
        List<int> list = XMLManager.GetBaseConfigDSTplt("DailyHalfScore").config_value;
        int count = 0;
        int total = 0;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] != 0)
            {
                count++;
                total = list[i];
            }
        }
        int count2 = 0;
        int sign = 0;
        // Reads indices 0 to 4 directly, so the config list needs at least five entries. A zero
        // entry hides that box.
        for (int i = 0; i < 5; i++)
        {
            if (list[i] == 0)
            {
                m_rewardList[i].SetActive(false);
            }
            else
            {
                m_rewardList[i].SetActive(true);
                count2++;

                if (i == 0) { sign = UIManager.instance.dailyHalfMsg.awardSign1; }
                else if (i == 1) { sign = UIManager.instance.dailyHalfMsg.awardSign2; }
                else if (i == 2) { sign = UIManager.instance.dailyHalfMsg.awardSign3; }
                else if (i == 3) { sign = UIManager.instance.dailyHalfMsg.awardSign4; }
                else if (i == 4) { sign = UIManager.instance.dailyHalfMsg.awardSign5; }

                m_scoreList[i].text = list[i].ToString();
                // Spreads the visible boxes evenly, using integer division. With five boxes,
                // 1360/5 = 272, so the first box sits at -560+272 = -288 and the fifth at
                // -560+1360 = 800.
                m_rewardList[i].transform.localPosition = new Vector3(mini + 1360 / count * count2, -228f, 0f);
                // The box state comes from the score and the sign. Score reached and sign 1 gives
                // a grey, still box with "get" shown. Score reached and not claimed gives a white,
                // animated box. Score not reached gives a black box.
                if (UIManager.instance.dailyHalfMsg.score >= list[i])
                {
                    if (sign == 1)
                    {
                        m_boxList[i].color = Color.gray;
                        m_boxList[i].transform.GetComponent<Animation>().Stop();
                        m_getList[i].SetActive(true);
                    }
                    else
                    {
                        m_boxList[i].color = Color.white;
                        m_boxList[i].transform.GetComponent<Animation>().Play();
                        m_getList[i].SetActive(false);
                    }
                }
                else
                {
                    m_boxList[i].color = Color.black;
                    m_boxList[i].transform.GetComponent<Animation>().Stop();
                    m_getList[i].SetActive(false);
                }

                nowScoreList.Add(list[i]);
            }
        }


        // Each visible box owns an equal share of the bar. total/count is integer division before
        // the value becomes a float, so 500/5 gives 100.
        float offset = total / count;

        int nowScore = 0;
        int nowNum = 0;
        int nowI = 1;

        // Finds the first threshold that is at least the current score. That segment is where the
        // bar stops.
        for (int i = 0; i < nowScoreList.Count; i++)
        {
            if (UIManager.instance.dailyHalfMsg.score <= nowScoreList[i])
            {
                nowScore = nowScoreList[i];
                nowNum = i;
                nowI += i;
                break;
            }
        }
        float nowPercent = 0;
        if (nowI == 1)
        {
            // In the first segment the fill is a fraction of the first threshold. With a score of
            // 50 and a first threshold of 100 (offset 100, total 500), the result is
            // 50/100*100*1/500 = 0.1.
            nowPercent = (float)UIManager.instance.dailyHalfMsg.score / (float)nowScore * offset * nowI / total;

        }
        else
        {
            // Later segments fill the completed segments in full and interpolate inside the
            // current one. With thresholds 100 to 500 and a score of 250, nowNum is 2, so
            // ((250-200)/(300-200)*100 + 100*2)/500 = 0.5.
            nowPercent = (((float)UIManager.instance.dailyHalfMsg.score - nowScoreList[nowNum - 1]) / ((float)nowScore - nowScoreList[nowNum - 1]) * offset + (offset * (nowI - 1))) / total;
        }
        m_slider.value = nowPercent;


        m_giftPanel.SetActive(false);
    }

    void ShowTask()
    {
        // Rebuilds the task grid from GameManager.TaskList, keeping only the task ids listed in
        // the "HalfPriceTask" config.
        m_showTaskNum = 0;
        int num = GameManager.TaskList.Count;

        List<int> halfPriceTask = XMLManager.GetBaseConfigDSTplt("HalfPriceTask").config_value;


        //重置显示物体
        for (int i = 0; i < m_itemList.Count; i++)
        {
            // Each reused row is reset before it may be filled again, so state from the last pass
            // is cleared.
            m_itemList[i].GetComponent<HalfPriceItem>().Reset();
        }
        for (int i = 0; i < num; i++)
        {
            TaskInfo info = GameManager.TaskList[i];

            if (halfPriceTask.Contains(info.taskId))
            {
                // More qualifying tasks than pooled rows means a new row is fetched from the pool.
                // Otherwise the existing row at this index is reused and re-shown.
                if (m_showTaskNum >= m_itemList.Count)
                {
                    GameObject itemobj = PoolManager.instrance.GetResource("UI_HalfPriceItem", m_grid.transform, LayerMask.NameToLayer("UI"));

                    m_itemList.Add(itemobj);
                }
                else if (!m_itemList[m_showTaskNum].activeSelf)
                {
                    m_itemList[m_showTaskNum].SetActive(true);
                }

                // The row name is its fill index.
                m_itemList[m_showTaskNum].name = m_showTaskNum.ToString();
                m_itemList[m_showTaskNum].GetComponent<HalfPriceItem>().Init(info, m_showTaskNum);
                // A task whose isExsit is 0 and whose repeatFinish is 1 is marked finished on its
                // row.
                if (info.isExsit == 0 && info.repeatFinish == 1)
                {
                    m_itemList[m_showTaskNum].GetComponent<HalfPriceItem>().finish();
                }
                m_showTaskNum++;
            }
        }
        // Rows beyond the filled count are hidden rather than returned to the pool.
        if (m_showTaskNum < m_itemList.Count)
        {
            for (int i = m_showTaskNum; i < m_itemList.Count; i++)
            {
                m_itemList[i].SetActive(false);
            }
        }

        // Detaching and reattaching a transform moves it to the end of the grid's child list.
        // These three passes therefore order the rows as available, then m_canNot, then finished,
        // before Reposition lays them out.
        for (int i = 0; i < m_itemList.Count; i++)
        {
            if (m_itemList[i].activeSelf && !m_itemList[i].GetComponent<HalfPriceItem>().m_canNot && !m_itemList[i].GetComponent<HalfPriceItem>().m_finshTag)
            {
                m_itemList[i].transform.parent = null;
                m_itemList[i].transform.parent = m_grid.transform;
            }
        }

        for (int i = 0; i < m_itemList.Count; i++)
        {
            if (m_itemList[i].activeSelf && m_itemList[i].GetComponent<HalfPriceItem>().m_canNot && !m_itemList[i].GetComponent<HalfPriceItem>().m_finshTag)
            {
                m_itemList[i].transform.parent = null;
                m_itemList[i].transform.parent = m_grid.transform;
            }
        }

        for (int i = 0; i < m_itemList.Count; i++)
        {
            if (m_itemList[i].activeSelf && m_itemList[i].GetComponent<HalfPriceItem>().m_finshTag)
            {
                m_itemList[i].transform.parent = null;
                m_itemList[i].transform.parent = m_grid.transform;
            }
        }

        m_grid.repositionNow = true;
        m_grid.Reposition();

        // Three or fewer rows fit without scrolling, so dragging is turned off. ResetPosition
        // still snaps the view back to its start.
        if (m_showTaskNum <= 3)
        {
            m_scrollView.enabled = false;
        }
        else
        {
            m_scrollView.enabled = true;
        }

        m_scrollView.ResetPosition();
    }
    

    void DoGetReward(GameObject go)
    {
        m_giftPanel.SetActive(true);
        // Reward icons from a previously opened box go back to the pool before the new box's icons
        // are fetched.
        if (m_giftItemList.Count > 0)
        {
            for (int i = 0; i < m_giftItemList.Count; i++)
            {
                PoolManager.instrance.RecycleResource(m_giftItemList[i], true);
            }
        }
        m_giftItemList.Clear();
        
        m_getNum = int.Parse(go.transform.parent.name);
        // Each award row is read as [id, count, type]. Type "1" is shown as an Item and type "2"
        // as an Equip.
        List<List<string>> list = MyTool.GetXmlSecondaryChildToString(UIManager.instance.dailyHalfDataList[m_getNum-1].award);
        for (int i = 0; i < list.Count; i++)
        {
            GameObject item = PoolManager.instrance.GetResource("UI_MailRewardItem", m_giftGrid.transform, LayerMask.NameToLayer("UI"));
            // A row with any other type still gets an icon and is added to the list, but Init is
            // not called on it.
            if (list[i][2] == "1")
            {
                item.GetComponent<MailRewardItem>().Init(int.Parse(list[i][0]), int.Parse(list[i][1]), RewardType.Item);

            }
            else if (list[i][2] == "2")
            {
                item.GetComponent<MailRewardItem>().Init(int.Parse(list[i][0]), int.Parse(list[i][1]), RewardType.Equip);
            }
            m_giftItemList.Add(item);
        }
        m_giftGrid.repositionNow = true;


        List<int> maxlist = XMLManager.GetBaseConfigDSTplt("DailyHalfScore").config_value;
        int sign = 0;
        if (m_getNum == 1) { sign = UIManager.instance.dailyHalfMsg.awardSign1; }
        else if (m_getNum == 2) { sign = UIManager.instance.dailyHalfMsg.awardSign2; }
        else if (m_getNum == 3) { sign = UIManager.instance.dailyHalfMsg.awardSign3; }
        else if (m_getNum == 4) { sign = UIManager.instance.dailyHalfMsg.awardSign4; }
        else if (m_getNum == 5) { sign = UIManager.instance.dailyHalfMsg.awardSign5; }
        m_sign = sign;

        // The button colour is the state that ToGetReward reads. It is white only when the score
        // has reached this box's threshold and the box is not claimed. In every other case it is
        // black.
        if (UIManager.instance.dailyHalfMsg.score >= maxlist[m_getNum-1])
        {
            if (sign == 1)
            {
                m_getBtn.color = Color.black;
            }
            else
            {
                m_getBtn.color = Color.white;
            }
        }
        else
        {
            m_getBtn.color = Color.black;
        }
    }

    /// <summary>
    /// A white button sets m_getGift and sends the claim for m_getNum, and the reply comes back
    /// through BackBoxReward. A black button shows one of two messages depending on whether the box
    /// was already claimed.
    /// </summary>
    void ToGetReward(GameObject go)
    {
        if (go.GetComponent<UISprite>().color == Color.white)
        {
            m_getGift = true;
            TcpSend.RequestHalfActivityInfo(m_getNum);
        }
        else if (go.GetComponent<UISprite>().color == Color.black && m_sign == 1)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1932));
        }
        else if (go.GetComponent<UISprite>().color == Color.black && m_sign == 0)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1931));
        }
    }

    /// <summary>
    /// Runs on the claim reply. The page is always rebuilt, but the reward popup appears only when
    /// this view itself sent the claim, as recorded in m_getGift.
    /// </summary>
    void BackBoxReward(params object[] args)
    {
        if (UIManager.instance.dailyHalfMsg != null)
        {
            InitPage();
            if (m_getGift)
            {
                // Re-reads the award of the box being claimed, using the same row layout as
                // DoGetReward.
                List<List<string>> m_bonous = MyTool.GetXmlSecondaryChildToString(UIManager.instance.dailyHalfDataList[m_getNum-1].award);
                List<ArenRewardItem> rewardList = new List<ArenRewardItem>();
                for (int i = 0; i < m_bonous.Count; i++)
                {
                    ArenRewardItem item = new ArenRewardItem();
                    if (m_bonous[i][2] == "1")
                    {
                        item.type = RewardType.Item;
                    }
                    else if (m_bonous[i][2] == "2")
                    {
                        item.type = RewardType.Equip;
                    }
                    item.id = int.Parse(m_bonous[i][0]);
                    item.itemNum = int.Parse(m_bonous[i][1]);
                    rewardList.Add(item);
                }
                // The camera effect is switched on before the reward UI opens under GuideManager's
                // transform.
                GuideManager.instance.GuideCamSwitch(true, CamEffectType.UiCamEffect);
                string title = XMLManager.GetContentDSTplt(1930);
                GameManager.instrance.GetShowRewardUI(GuideManager.instance.transform, rewardList,
                    null, title, "");

                // The flag and box number are cleared, so a later reply that this view did not
                // request rebuilds the page without a popup.
                m_getGift = false;
                m_getNum = 0;
                m_bonous.Clear();
            }
        }
    }
    /// <summary>
    /// Update notifications carry no data used here. They simply rebuild the whole page.
    /// </summary>
    void UpdateData(params object[] args)
    {
        InitPage();
    }
    void ShowTaskReward(params object[] args)
    {
        // Asks for fresh activity info with -1 instead of a box number. m_getGift is not set, so
        // the reply in BackBoxReward only refreshes the page.
        TcpSend.RequestHalfActivityInfo(-1);
        int taskId = (int)args[0];
        T_base_task_Template task = XMLManager.GetBaseTaskDsTplt(taskId);

        int num = 0;
        int count = 0;
        int itemId = 0;
        List<ArenRewardItem> rewardList = new List<ArenRewardItem>();
        // Equip and item awards are listed only when their id exists in the matching template set.
        // Pairs are read as [id, count].
        if (task.award_equip_list != null && 0 < task.award_equip_list.Count)
        {
            num = task.award_equip_list.Count;
            for (int i = 0; i < num; i++)
            {
                itemId = task.award_equip_list[i][0];
                if (XMLManager.baseEquipDS.HasTemplate(itemId))
                {
                    ArenRewardItem item = new ArenRewardItem();
                    item.type = RewardType.Equip;
                    item.id = task.award_equip_list[i][0];
                    item.itemNum = task.award_equip_list[i][1];
                    rewardList.Add(item);
                    count++;
                }
            }
        }

        if (task.award_item_list != null && 0 < task.award_item_list.Count)
        {
            num = task.award_item_list.Count;
            for (int i = 0; i < num; i++)
            {
                itemId = task.award_item_list[i][0];
                if (XMLManager.baseItemDS.HasTemplate(itemId))
                {
                    ArenRewardItem item = new ArenRewardItem();
                    item.type = RewardType.Item;
                    item.id = task.award_item_list[i][0];
                    item.itemNum = task.award_item_list[i][1];
                    rewardList.Add(item);
                    count++;
                }
            }
        }
        
    
        // Resource awards are read by position, and each index maps to a fixed reward type and
        // display id. The block is skipped unless at least five amounts are present, and amounts
        // of zero or less are left out.
        if(task.award_resource_list.Count >= 5)
        {
            num = task.award_resource_list.Count;
            for (int i = 0; i < num; i++)
            {
                int itemAmount = task.award_resource_list[i];
                if(itemAmount <= 0)
                {
                    continue;
                }
                int itemID = 0;
                RewardType type = RewardType.Gold;
                switch (i)
                {
                    case 0:
                        itemID = 10000;
                        break;
                    case 1:
                        type = RewardType.Diamond;
                        itemID = 20000;
                        break;
                    case 2:
                        type = RewardType.Honor;
                        itemID = 30000;
                        break;
                    case 3:
                        type = RewardType.MagicStone;
                        itemID = 40000;
                        break;
                    case 4:
                        type = RewardType.Essence;
                        itemID = 60000;
                        break;
                    case 5:
                        type = RewardType.SoulMark;
                        itemID = 80000;
                        break;
                }
                ArenRewardItem item = new ArenRewardItem();
                item.type = type;
                item.id = itemID;
                item.itemNum = itemAmount;
                rewardList.Add(item);
            }           
        }

        // A positive active value is added as a Vitality reward.
        if (task.award_active > 0)
        {
            ArenRewardItem item = new ArenRewardItem();
            item.type = RewardType.Vitality;
            item.id = 70000;
            item.itemNum = task.award_active;
            rewardList.Add(item);
        }


        // The task reward list opens under the hall view's transform with an empty title, unlike
        // the box reward popup in BackBoxReward.
        GameManager.instrance.GetShowRewardUI(UIManager.instance.hallView.transform, rewardList,null, string.Empty, string.Empty);
    }

    /// <summary>
    /// Only hides the panel. Its pooled icons stay until the next DoGetReward recycles them.
    /// </summary>
    void ClosePanel(GameObject obj)
    {
        m_giftPanel.SetActive(false);
    }
}
