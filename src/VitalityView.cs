/*
 * Displays daily vitality: a task list, a score, a progress slider and up to five reward boxes. It
 * runs in a normal mode, or in a super mode that InitPage picks once every daily active task is
 * finished and all five normal boxes are claimed. InitPage chooses m_nowInfo, fills the task list
 * through ShowTask, lays out boxes and slider from the score thresholds, and caches each box's
 * parsed rewards in reward1 to reward5. Clicking a box runs DoGetReward, which fills the gift
 * panel and sets m_getNum, m_sign and the button colour. ToGetReward reads that colour to decide
 * whether to send a claim, and BackBoxReward shows the claimed items only if ToGetReward set
 * m_getGift.
 */
using UnityEngine;
using System.Collections.Generic;
using selvavel.proto.message;

public class VitalityView : View {
    private UIScrollView m_scrollView;
    private UIGrid m_grid;
    private UILabel m_score;
    private UISlider m_slider;
    /// <summary>
    /// Pooled task rows reused by index across ShowTask calls; rows beyond the current task count
    /// are deactivated, not returned to the pool.
    /// </summary>
    private List<GameObject> m_itemList = new List<GameObject>();
    private int m_showTaskNum;
    private TaskShowType m_taskType;
    /// <summary>
    /// Index i of m_boxList, m_getList, m_scoreList and m_rewardList all belong to the child named
    /// i + 1, filled in that order by Awake.
    /// </summary>
    private List<UISprite> m_boxList = new List<UISprite>();
    private List<GameObject> m_getList = new List<GameObject>();
    private List<UILabel> m_scoreList = new List<UILabel>();
    /// <summary>
    /// Set when a claim request is sent and cleared when BackBoxReward handles the reply, so a
    /// reward notification with no pending claim is ignored.
    /// </summary>
    private bool m_getGift;
    /// <summary>
    /// Box number, 1 to 5, of the box last opened; set from the box's parent name in DoGetReward
    /// and reset to 0 after a claim is shown.
    /// </summary>
    private int m_getNum;
    private GameObject m_giftPanel;
    private UIGrid m_giftGrid;
    /// <summary>
    /// Its colour doubles as its state: white means claimable, black means not, as read by
    /// ToGetReward.
    /// </summary>
    private UISprite m_getBtn;
    private List<GameObject> m_giftItemList = new List<GameObject>();
    private TaskModel model;
    /// <summary>
    /// Claim flag of the opened box (1 claimed, 0 not), used by ToGetReward to choose the message
    /// for a black button.
    /// </summary>
    private int m_sign; 

    private List<GameObject> m_rewardList = new List<GameObject>();
    /// <summary>
    /// Leftmost x of the box row; InitPage spreads the shown boxes across 1580 units from here.
    /// </summary>
    float mini = -780;
    private int m_UIType; //1 为普通日活跃 2为超级活跃
    private resActiveInfoMsg m_nowInfo;
    /// <summary>
    /// Reward entries for boxes 1 to 5, each [id, count, kind], parsed from m_nowInfo in InitPage
    /// and read by DoGetReward and BackBoxReward.
    /// </summary>
    List<List<int>> reward1 = new List<List<int>>();
    List<List<int>> reward2 = new List<List<int>>();
    List<List<int>> reward3 = new List<List<int>>();
    List<List<int>> reward4 = new List<List<int>>();
    List<List<int>> reward5 = new List<List<int>>();
    /// <summary>
    /// Non-zero thresholds of the shown boxes, in box order; used to find the slider segment.
    /// </summary>
    List<int> nowScoreList = new List<int>();

    void Awake() {
        model = new TaskModel();
        m_scrollView = transform.FindChild("ItemList").GetComponent<UIScrollView>();
        m_grid = m_scrollView.transform.FindChild("Table").GetComponent<UIGrid>();
        m_score = transform.FindChild("score").GetComponent<UILabel>();
        m_slider = transform.FindChild("Progress").GetComponent<UISlider>();

        m_giftPanel = transform.FindChild("Reward").gameObject;
        m_giftGrid = transform.FindChild("Reward/ItemList").GetComponent<UIGrid>();
        m_getBtn = transform.FindChild("Reward/Button").GetComponent<UISprite>();

        // Box children are named "1" to "5"; DoGetReward parses the parent's name back into the
        // box number, so renaming them breaks box selection.
        for(int i = 1; i <= 5; i ++) {
            m_boxList.Add(transform.FindChild(i + "/box").GetComponent<UISprite>());
            m_getList.Add(transform.FindChild(i + "/get").gameObject);
            m_scoreList.Add(transform.FindChild(i + "/num").GetComponent<UILabel>());
            m_rewardList.Add(transform.FindChild(i.ToString()).gameObject);
        }
        for ( int i = 0;i < 5;i ++)
        {
            UIEventListener.Get(m_boxList[i].gameObject).onClick = DoGetReward;
        }

        UIEventListener.Get(m_getBtn.gameObject).onClick = ToGetReward;
        UIEventListener.Get(m_giftPanel.transform.FindChild("CloseBtn").gameObject).onClick = ClosePanel;
    }

    void OnEnable() {
        // Handlers are added here and removed in OnDisable, so the page reacts to notifications
        // only while shown.
        NotifyManager.AddEventHandle(FunctionAction.Action_TaskShowReward.ToString(), ShowTaskReward);
        NotifyManager.AddEventHandle(FunctionAction.Action_GetVitalityReward.ToString(), BackBoxReward);
        NotifyManager.AddEventHandle(FunctionAction.Action_UpdateVitality.ToString(), UpdateData);
        NotifyManager.AddEventHandle(FunctionAction.Action_UpdateVitalityTask.ToString(), UpdateData);
    }

    void OnDisable() {
        NotifyManager.RemoveEventHandle(FunctionAction.Action_TaskShowReward.ToString(), ShowTaskReward);
        NotifyManager.RemoveEventHandle(FunctionAction.Action_GetVitalityReward.ToString(), BackBoxReward);
        NotifyManager.RemoveEventHandle(FunctionAction.Action_UpdateVitality.ToString(), UpdateData);
        NotifyManager.RemoveEventHandle(FunctionAction.Action_UpdateVitalityTask.ToString(), UpdateData);
    }

    /// <summary>
    /// Rebuilds the whole page, picking the mode first; it also runs on every vitality update
    /// notification through UpdateData.
    /// </summary>
    public override void InitPage() {
        List<int> itemlist = XMLManager.GetBaseConfigDSTplt("DailyActiveTask").config_value;
        int finishNum = 0;
        for(int i =0;i<GameManager.TaskList.Count;i++)
        {
            TaskInfo info = GameManager.TaskList[i];
            // A daily active task counts as done when isExsit is 0 and repeatFinish is 1, the same
            // test ShowTask uses to mark a row finished.
            if(itemlist.Contains(info.taskId) && info.isExsit == 0 && info.repeatFinish == 1)
            {
                ++finishNum;
            }
        }
        int finishGitfNum = 0;
        // The mode test always reads the normal vitalityInfo, whichever info the page showed
        // before.
        if (GameManager.vitalityInfo.getAward1 == 1)
        {
            finishGitfNum++;
        }
        if (GameManager.vitalityInfo.getAward2 == 1)
        {
            finishGitfNum++;
        }
        if (GameManager.vitalityInfo.getAward3 == 1)
        {
            finishGitfNum++;
        }
        if (GameManager.vitalityInfo.getAward4 == 1)
        {
            finishGitfNum++;
        }
        if (GameManager.vitalityInfo.getAward5 == 1)
        {
            finishGitfNum++;
        }
        if (finishNum == itemlist.Count && finishGitfNum == 5)
        {
            m_UIType = 2;
            m_nowInfo = GameManager.superVitalityInfo;
            HallView.instance.SetUITitle(UIState.UI_SuperVitalityPanel);
        }
        else
        {
            m_UIType = 1;
            m_nowInfo = GameManager.vitalityInfo;
            HallView.instance.SetUITitle(UIState.UI_VitalityPanel);
        }


        // Cleared here because the box loop below appends to it on each rebuild.
        nowScoreList.Clear();

        model.Init();

        m_giftPanel.SetActive(false);
        ShowTask();
        ComTool.SetReplaceLabel(m_score, 2506, m_nowInfo.activeValue);


        reward1 = MyTool.GetXmlSecondaryChild(m_nowInfo.DailyActiveAward1);
        reward2 = MyTool.GetXmlSecondaryChild(m_nowInfo.DailyActiveAward2);
        reward3 = MyTool.GetXmlSecondaryChild(m_nowInfo.DailyActiveAward3);
        reward4 = MyTool.GetXmlSecondaryChild(m_nowInfo.DailyActiveAward4);
        reward5 = MyTool.GetXmlSecondaryChild(m_nowInfo.DailyActiveAward5);

        List<int> scoreList = MyTool.GetXmlChild(m_nowInfo.DailyActiveScore);
        int haveNum = 0;
        int scoreMax = 0;
        // haveNum counts the non-zero thresholds and scoreMax ends as the last non-zero one, the
        // top of the slider scale; a zero threshold hides its box.
        for(int i =0;i< scoreList.Count;i++)
        {
            if( scoreList[i] != 0)
            {
                haveNum++;
                scoreMax = scoreList[i];
            }
        }
        int num = 0;
        int val = 0; //1表示已领取 0 表示未领取
        // Reads indices 0 to 4, so the score list must hold at least five entries.
        for (int i = 0; i < 5; i++)
        {
            if (scoreList[i] == 0)
            {
                m_rewardList[i].SetActive(false);
            }
            else
            {
                m_rewardList[i].SetActive(true);
                num++;
                if (i == 0)
                {
                    val = m_nowInfo.getAward1; //1表示已领取 0 表示未领取
                }
                else if (i == 1)
                {
                    val = m_nowInfo.getAward2; //1表示已领取 0 表示未领取
                }
                else if (i == 2)
                {
                    val = m_nowInfo.getAward3; //1表示已领取 0 表示未领取
                }
                else if (i == 3)
                {
                    val = m_nowInfo.getAward4; //1表示已领取 0 表示未领取
                }
                else if (i == 4)
                {
                    val = m_nowInfo.getAward5; //1表示已领取 0 表示未领取
                }

                m_scoreList[i].text = scoreList[i].ToString();
                // 1580 / haveNum is integer division done before the multiply. Example with four
                // shown boxes: 1580 / 4 = 395, so boxes sit at x = -385, 10, 405 and 800.
                m_rewardList[i].transform.localPosition = new Vector3(mini + 1580 / haveNum * num, 312, 0);
                // Three states: reached and claimed is gray with the get mark, reached and
                // unclaimed is white with its animation playing, not reached is black.
                if (m_nowInfo.activeValue >= scoreList[i])
                {
                    if (val == 1)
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
                nowScoreList.Add(scoreList[i]);
            }
        }

        // scoreMax / haveNum is integer division, so each shown box gets an equal share of the
        // slider however far apart the thresholds are.
        float haveRange = scoreMax / haveNum;
        int nowMaxScore = 0;  //与现在进度相对的最大分数值
        int nowNum = 0; //现在的输入位置
        int nowShowNum = 1; //从0开始为一段
        // Finds the first threshold at or above the current value; nowShowNum becomes its 1-based
        // segment number.
        for (int i = 0; i < nowScoreList.Count; i++)
        {
            if (m_nowInfo.activeValue <= nowScoreList[i])
            {
                nowMaxScore = nowScoreList[i];
                nowNum = i;
                nowShowNum += i;
                break;
            }
        }

        float sliderNum = 0;
        if(nowShowNum == 1)
        {
            // First segment: the value's fraction of the first threshold, scaled to one share.
            // Example with thresholds 20, 50, 100, 150 (haveRange 37) and a value of 10: 10 / 20 *
            // 37 * 1 / 150 ≈ 0.123.
            sliderNum = (float)m_nowInfo.activeValue / nowMaxScore * haveRange * nowShowNum / scoreMax;
        }
        else
        {
            // Later segments: the fraction of the way from the previous threshold to the current
            // one, plus the completed shares. With the same thresholds and a value of 70: ((70 -
            // 50) / (100 - 50) * 37 + 37 * 2) / 150 = 0.592.
            sliderNum = (((float)m_nowInfo.activeValue - nowScoreList[nowNum - 1])/ ((float)nowMaxScore - nowScoreList[nowNum - 1]) * haveRange + haveRange * (nowShowNum - 1)) / scoreMax;
        }

        m_slider.value = sliderNum;
        
        m_giftPanel.SetActive(false);
        m_scrollView.ResetPosition();
    }
    /// <summary>
    /// Fills the grid with one row per task for the current mode, reusing pooled rows by index,
    /// then reorders the rows and resizes scrolling to the row count.
    /// </summary>
    private void ShowTask()
    {
        m_showTaskNum = 0;
        int totalNum = GameManager.TaskList.Count;
        List<int> list = XMLManager.GetBaseConfigDSTplt("HalfPriceTask").config_value;
        List<int> itemlist = XMLManager.GetBaseConfigDSTplt("DailyActiveTask").config_value;

        // Every pooled row is reset first, including rows that end up hidden.
        for (int i = 0;i < m_itemList.Count;i ++)
        {
            m_itemList[i].GetComponent<VitalityItem>().Reset();
        }
        m_grid.GetComponent<UICullContent>().working = false;
        // Normal mode lists the DailyActiveTask tasks; super mode lists daily-type tasks that are
        // in neither the HalfPriceTask nor the DailyActiveTask config.
        if(m_UIType == 1)
        {
            for ( int i = 0;i < totalNum;i ++)
            {
                 TaskInfo info = GameManager.TaskList[i];
                if(itemlist.Contains(info.taskId))
                {
                    // A new row is taken from the pool only when all existing rows are in use;
                    // otherwise the next existing row is reactivated.
                    if(m_showTaskNum >= m_itemList.Count)
                    {
                        GameObject go = PoolManager.instrance.GetResource("UI_VitalityItem",m_grid.transform, LayerMask.NameToLayer("UI"));
                        m_itemList.Add(go);
                    }else
                    {
                        if(!m_itemList[m_showTaskNum].activeSelf)  {
                            m_itemList[m_showTaskNum].SetActive(true);
                        }
                    }
                    m_itemList[m_showTaskNum].name = m_showTaskNum.ToString();
                    m_itemList[m_showTaskNum].GetComponent<VitalityItem>().Init(info,m_showTaskNum);
                    if(info.isExsit == 0  && info.repeatFinish == 1)
                    {
                        m_itemList[m_showTaskNum].GetComponent<VitalityItem>().finish();
                    }
                    m_showTaskNum ++;
                }
            }
        }else
        {
            for (int i = 0; i < totalNum; i++)
            {
                TaskInfo info = GameManager.TaskList[i];
                if(!list.Contains(info.taskId) && info.taskType == (int)TaskShowType.Daily && !itemlist.Contains(info.taskId))
                {
                    if (m_showTaskNum >= m_itemList.Count)
                    {
                        GameObject go = PoolManager.instrance.GetResource("UI_VitalityItem", m_grid.transform, LayerMask.NameToLayer("UI"));
                        m_itemList.Add(go);
                    }
                    else
                    {
                        if (!m_itemList[m_showTaskNum].activeSelf)
                        {
                            m_itemList[m_showTaskNum].SetActive(true);
                        }
                    }
                    m_itemList[m_showTaskNum].name = m_showTaskNum.ToString();
                    m_itemList[m_showTaskNum].GetComponent<VitalityItem>().Init(info, m_showTaskNum);
                    if (info.isExsit == 0 && info.repeatFinish == 1)
                    {
                        m_itemList[m_showTaskNum].GetComponent<VitalityItem>().finish();
                    }
                    m_showTaskNum++;
                }
            }    
        }

        // Surplus rows from a longer earlier list are hidden rather than recycled.
        if(m_showTaskNum < m_itemList.Count)
        {
            for (int i = m_showTaskNum;i < m_itemList.Count;i ++)
            {
                m_itemList[i].SetActive(false);
            }
        }

        // Detaching and reattaching a row moves it to the end of the grid's children. The three
        // passes therefore leave the active rows in this order: available and unfinished, then
        // m_canNot and unfinished, then finished, each group in m_itemList order.
        for (int i = 0; i < m_itemList.Count; i++)
        {
            if (m_itemList[i].activeSelf
                && !m_itemList[i].GetComponent<VitalityItem>().m_canNot)
            {
                if (m_itemList[i].GetComponent<VitalityItem>().m_finshTag)
                    continue;
                m_itemList[i].transform.parent = null;
                m_itemList[i].transform.parent = m_grid.transform;
            }
        }

        for (int i = 0; i < m_itemList.Count; i++)
        {
            if (m_itemList[i].activeSelf
                && m_itemList[i].GetComponent<VitalityItem>().m_canNot
                && !m_itemList[i].GetComponent<VitalityItem>().m_finshTag)//完成了的，不能完成的，都排在后面
            {
                m_itemList[i].transform.parent = null;
                m_itemList[i].transform.parent = m_grid.transform;
            }
        }
        for (int i = 0; i < m_itemList.Count; i++)
        {
            if (m_itemList[i].activeSelf
                && m_itemList[i].GetComponent<VitalityItem>().m_finshTag)
            {
                m_itemList[i].transform.parent = null;
                m_itemList[i].transform.parent = m_grid.transform;
            }
        }
		m_grid.repositionNow = true;
        m_grid.Reposition();
        // With three or fewer rows the scroll view is turned off.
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

    /// <summary>
    /// Opens the gift panel for a clicked box: recycles the previous gift items, shows the box's
    /// rewards and colours the claim button from the box's threshold and claim flag.
    /// </summary>
    private void DoGetReward(GameObject go)
    {
        m_giftPanel.SetActive(true);
        if(m_giftItemList.Count > 0)
        {
            for (int i = 0; i < m_giftItemList.Count;i ++)
            {
                PoolManager.instrance.RecycleResource(m_giftItemList[i]);
            }
        }
        m_giftItemList.Clear();

        // Box number comes from the parent's name, "1" to "5"; any other number leaves itemList
        // empty.
        m_getNum = int.Parse(go.transform.parent.name);
        List<List<int>> itemList = new List<List<int>>();
        if(m_getNum == 1)
        {
            itemList = reward1;
        }
        else if (m_getNum == 2)
        {
            itemList = reward2;
        }
        else if (m_getNum == 3)
        {
            itemList = reward3;
        }
        else if (m_getNum == 4)
        {
            itemList = reward4;
        }
        else if (m_getNum == 5)
        {
            itemList = reward5;
        }
        for(int i = 0;i < itemList.Count;i ++)
        {
            GameObject giftItem = PoolManager.instrance.GetResource("UI_MailRewardItem", m_giftGrid.transform, LayerMask.NameToLayer("UI"));
            // The third value is the kind: 1 item, 2 equipment, anything else a ResourcesType
            // value mapped to a display type. Gold and unlisted kinds stay None; Meritorious shows
            // as Diamond and Spiritual as Essence.
            if (itemList[i][2] == 1)
            {
                giftItem.GetComponent<MailRewardItem>().Init(itemList[i][0], itemList[i][1], RewardType.Item);
            }
            else if (itemList[i][2] == 2)
            {
                giftItem.GetComponent<MailRewardItem>().Init(itemList[i][0], itemList[i][1], RewardType.Equip);
            }
            else
            {
                RewardType type1 = RewardType.None;
                switch (itemList[i][2])
                {
                    case (int)ResourcesType.Gold:
                        break;
                    case (int)ResourcesType.Diamond:
                        type1 = RewardType.Diamond;
                        break;
                    case (int)ResourcesType.GuildAttrib:
                        type1 = RewardType.Honor;
                        break;
                    case (int)ResourcesType.MagicStone:
                        type1 = RewardType.MagicStone;
                        break;
                    case (int)ResourcesType.Essence:
                        type1 = RewardType.Essence;
                        break;
                    case (int)ResourcesType.Meritorious:
                        type1 = RewardType.Diamond;
                        break;
                    case (int)ResourcesType.SoulMark:
                        type1 = RewardType.SoulMark;
                        break;
                    case (int)ResourcesType.Spiritual:
                        type1 = RewardType.Essence;
                        break;
                    default:
                        break;
                }
                giftItem.GetComponent<MailRewardItem>().Init(itemList[i][0], itemList[i][1], type1);

            }
            m_giftItemList.Add(giftItem);
        }
        m_giftGrid.repositionNow = true;

        List<int> scoreList = MyTool.GetXmlChild(m_nowInfo.DailyActiveScore);
        int val = 0; //1表示已领取 0 表示未领取
        if (m_getNum == 1)
        {
            val = m_nowInfo.getAward1; //1表示已领取 0 表示未领取
        }
        else if (m_getNum == 2)
        {
            val = m_nowInfo.getAward2; //1表示已领取 0 表示未领取
        }
        else if (m_getNum == 3)
        {
            val = m_nowInfo.getAward3; //1表示已领取 0 表示未领取
        }
        else if (m_getNum == 4)
        {
            val = m_nowInfo.getAward4; //1表示已领取 0 表示未领取
        }
        else if (m_getNum == 5)
        {
            val = m_nowInfo.getAward5; //1表示已领取 0 表示未领取
        }
        m_sign = val;
        // White only when the threshold is reached and the box is unclaimed; scoreList is indexed
        // by m_getNum - 1.
        if (m_nowInfo.activeValue >= scoreList[m_getNum -1])
        {
            if (val == 1)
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

    private void ToGetReward(GameObject go)
    {
        // The colour set by DoGetReward is the state: white sends a claim for m_getNum through the
        // normal or super request, and black shows one of two messages chosen by m_sign.
        if (go.GetComponent<UISprite>().color == Color.white)
        {
            m_getGift = true;
            if(m_UIType == 1)
            {
                TcpSend.ReqVitalityReward(m_getNum);
            }else
            {
                TcpSend.ReqSuperVitalityReward(m_getNum);
            } 
        }
        else if(go.GetComponent<UISprite>().color == Color.black && m_sign == 1)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1932));
        }else if (go.GetComponent<UISprite>().color == Color.black && m_sign == 0)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(2509));
        }
    }

    private void BackBoxReward(params object[] args)
    {
        // Runs only after ToGetReward set m_getGift. The items shown come from the cached box
        // rewards, not from the notification arguments.
        if(m_nowInfo != null && m_getGift)
        {
            List<List<int>> itemList = new List<List<int>>();
            if (m_getNum == 1)
            {
                itemList = reward1;
            }
            else if (m_getNum == 2)
            {
                itemList = reward2;
            }
            else if (m_getNum == 3)
            {
                itemList = reward3;
            }
            else if (m_getNum == 4)
            {
                itemList = reward4;
            }
            else if (m_getNum == 5)
            {
                itemList = reward5;
            }
            List<ArenRewardItem> itemlist = new List<ArenRewardItem>();
            for (int i = 0; i < itemList.Count; i++)
            {
                ArenRewardItem tempItem = new ArenRewardItem();
                // Same kind mapping as DoGetReward, so the reward popup matches the gift panel.
                if (itemList[i][2] == 1)
                {
                    tempItem.type = RewardType.Item;
                }
                else if (itemList[i][2] == 2)
                {
                    tempItem.type = RewardType.Equip;
                }else
                {
                    RewardType type1 = RewardType.None;
                    switch (itemList[i][2])
                    {
                        case (int)ResourcesType.Gold:
                            break;
                        case (int)ResourcesType.Diamond:
                            type1 = RewardType.Diamond;
                            break;
                        case (int)ResourcesType.GuildAttrib:
                            type1 = RewardType.Honor;
                            break;
                        case (int)ResourcesType.MagicStone:
                            type1 = RewardType.MagicStone;
                            break;
                        case (int)ResourcesType.Essence:
                            type1 = RewardType.Essence;
                            break;
                        case (int)ResourcesType.Meritorious:
                            type1 = RewardType.Diamond;
                            break;
                        case (int)ResourcesType.SoulMark:
                            type1 = RewardType.SoulMark;
                            break;
                        case (int)ResourcesType.Spiritual:
                            type1 = RewardType.Essence;
                            break;
                        default:
                            break;
                    }
                    tempItem.type = type1;
                }
                tempItem.id = itemList[i][0];
                tempItem.itemNum = itemList[i][1];
                itemlist.Add(tempItem);
            }
            GuideManager.instance.GuideCamSwitch(true, CamEffectType.UiCamEffect);
            string title = XMLManager.GetContentDSTplt(1930);
            GameManager.instrance.GetShowRewardUI(GuideManager.instance.transform, itemlist, null, title);
            // Clearing both makes later notifications for the same claim do nothing.
            m_getGift = false;
            m_getNum = 0;
        }
    }

    private void UpdateData(params object[] args)
    {
        // Both vitality and vitality-task updates land here and rebuild the whole page.
        InitPage();
    }
    private void UpdateDataTask(params object[] args)
    {
        ShowTask();
    }

    private void ShowTaskReward(params object[] args)
    {
        // Requests fresh info for the current mode; the resulting update notification rebuilds the
        // page with the new score.
        if(m_UIType == 1)
        {
            TcpSend.ReqVitalityInfo();  //刷新活跃度
        }else
        {
            TcpSend.ReqSuperVitalityInfo();
        }
        // args[0] must be the finished task's id as a boxed int.
        int taskId = (int)args[0];
        T_base_task_Template tb = XMLManager.GetBaseTaskDsTplt(taskId);
        // 装备奖励
        int totalNum = 0;
        int rewardNum = 0;
        int itemId = 0;
        List<ArenRewardItem> itemList = new List<ArenRewardItem>();
        // Equipment and item rewards are kept only when their template exists.
        if (null != tb.award_equip_list && 0 < tb.award_equip_list.Count)
        {
            totalNum = tb.award_equip_list.Count;
            for (int i = 0; i < totalNum; i++)
            {
                itemId = tb.award_equip_list[i][0];
                if (XMLManager.baseEquipDS.HasTemplate(itemId))
                {
                    ArenRewardItem tempItem = new ArenRewardItem();
                    tempItem.type = RewardType.Equip;
                    tempItem.id = tb.award_equip_list[i][0];
                    tempItem.itemNum = tb.award_equip_list[i][1];
                    itemList.Add(tempItem);
                    rewardNum++;
                }
            }
        }
        // 道具奖励
        if (null != tb.award_item_list && 0 < tb.award_item_list.Count)
        {
            totalNum = tb.award_item_list.Count;
            for (int i = 0; i < totalNum; i++)
            {
                itemId = tb.award_item_list[i][0];
                if (XMLManager.baseItemDS.HasTemplate(itemId))
                {
                    ArenRewardItem tempItem = new ArenRewardItem();
                    tempItem.type = RewardType.Item;
                    tempItem.id = tb.award_item_list[i][0];
                    tempItem.itemNum = tb.award_item_list[i][1];
                    itemList.Add(tempItem);
                    rewardNum++;
                }
            }
        }
        // Read only when the list has at least five entries. Each position is a resource kind, and
        // zero or negative amounts are skipped. Position 0 is gold, 5 vitality and 6 soul mark;
        // positions past 6 keep the Gold type with id 0.
        if (tb.award_resource_list.Count >= 5)
        {
            totalNum = tb.award_resource_list.Count;
            for (int i = 0; i < totalNum; i++)
            {
                int resNum = tb.award_resource_list[i];
                if (resNum <= 0)
                {
                    continue;
                }
                int tempId = 0;
                RewardType ntype = RewardType.Gold;
                switch (i)
                {
                    case 0:
                        tempId = (int)ToolUtil.GoodIdType.GoldId;
                        break;
                    case 1:
                        ntype = RewardType.Diamond;
                        tempId = (int)ToolUtil.GoodIdType.DiamondId;
                        break;
                    case 2:
                        ntype = RewardType.Honor;
                        tempId = (int)ToolUtil.GoodIdType.GuildAttrId;
                        break;
                    case 3:
                        ntype = RewardType.MagicStone;
                        tempId = (int)ToolUtil.GoodIdType.MagicStoneId;
                        break;
                    case 4:
                        ntype = RewardType.Essence;
                        tempId = (int)ToolUtil.GoodIdType.Essence;
                        break;
                    case 5:
                        ntype = RewardType.Vitality;
                        tempId = (int)ToolUtil.GoodIdType.ActiveId;
                        break;
                    case 6:
                        ntype = RewardType.SoulMark;
                        tempId = (int)ToolUtil.GoodIdType.SperitualId;
                        break;
                    default:
                        break;
                }
                ArenRewardItem tempItem = new ArenRewardItem();
                tempItem.type = ntype;
                tempItem.id = tempId;
                tempItem.itemNum = resNum;
                itemList.Add(tempItem);
            }
        }
        // award_active adds a separate vitality entry after the resources.
        if(tb.award_active > 0)
        {
            ArenRewardItem tempItem = new ArenRewardItem();
            tempItem.type = RewardType.Vitality;
            tempItem.id = (int)ToolUtil.GoodIdType.ActiveId;
            tempItem.itemNum = tb.award_active;
            itemList.Add(tempItem);
        }
        GameManager.instrance.GetShowRewardUI(UIManager.instance.hallView.transform, itemList, null);

    }

    private void ClosePanel(GameObject obj)
    {
        // Hiding leaves the gift items in place; the next DoGetReward recycles them.
        m_giftPanel.SetActive(false);
    }
}
