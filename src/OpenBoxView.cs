/*
 * Runs the box-opening activity screen. A first panel lists boxes and a scrolling log of recent
 * openings. A second panel shows one box's reward table and a spinning reel. A bag panel holds won
 * rewards that can be claimed or exchanged. Data is read from lists and fields on
 * UIManager.instance, requests go out through TcpSend, and replies return as NotifyManager events
 * registered in OnEnable. An open flows from StartOpenBox or DoBuyAgain to the server, then
 * ShowReward builds the reel with CreateTargetList, Update decelerates it, StartCountTime waits,
 * and OpenReward shows the prize.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class OpenBoxView : View
{
    private GameObject m_redPoint;
    private UILabel m_time;
    /// <summary>
    /// Reel icons, where entry i shows finalList[i]. The list grows from the pool when ShowReward
    /// needs more entries and is never shrunk; surplus entries are only hidden.
    /// </summary>
    public List<MailRewardItem> m_lotteryRecordList = new List<MailRewardItem>();
    private List<GameObject> m_boxList = new List<GameObject>();
    private List<GameObject> m_rewardItemList = new List<GameObject>();
    private List<GameObject> m_msgList = new List<GameObject>();
    private List<GameObject> m_rewardBagItemList = new List<GameObject>();
    private GameObject m_rewardBag;

    private GameObject m_firstPanel;
    private UIGrid m_msgGird;
    private UIScrollView m_msgView;
    private UIGrid m_boxGird;
    private UIScrollView m_boxView;

    private GameObject m_bagPanel;

    private GameObject m_secondPanel;
    private GameObject m_backBtn;
    private OpenBoxBox m_targetBox;
    private GameObject m_rollBoxPanel;
    private UIWrapContent smallRewardParent;
    private UIScrollBar rewardScrollbar;
    private UIGrid rewardIconGrid;
    public int canGetPrice;
    private UIScrollView m_RewardList;
    private UIGrid m_RewardListGird;
    private GameObject m_closeBtn;
    private GameObject m_oneKeyGet;
    private GameObject m_oneKeyChange;
    private UIScrollView m_RewardBagView;
    private UITable m_RewardBagViewTable;
    private GameObject m_null; 
    private GameObject changeUI;
    private UILabel m_changeNum;
    private GameObject m_changeUIclose;
    private GameObject m_changeUIchange;
    private GameObject m_changeUIcancel;

    private GameObject oneKeyGetUI;
    private GameObject m_oneKeyGetUIclose;
    private GameObject m_oneKeyGetUIget;
    private GameObject m_oneKeyGetUIcancel;

    private GameObject oneKeyChangeUI;
    private GameObject m_oneKeyChangeUIclose;
    private GameObject m_oneKeyChangeUIchange;
    private GameObject m_oneKeyChangeUIcancel;
    private UILabel m_oneKeyChangeNum;

    private GameObject m_rewardObj;

    private OpenBoxRewardPackInfo m_info;
    /// <summary>
    /// Set just before each bag request: 1 for claim-all, 2 for a single or bulk exchange.
    /// RewardBagBack reads it to decide how to report the reply, and any other value shows nothing.
    /// </summary>
    public int m_Type;
    private bool canMove = false;

    private int m_countEndTime = 0;//倒计时用
    /// <summary>
    /// Seconds per day and per hour, used by CountTime to split m_countEndTime into display units.
    /// </summary>
    private const int Day = 24 * 60  *60;
    private const int Hour = 60 * 60;

    private List<int> awardIdList = new List<int>();
    private List<int> awardTypeList = new List<int>();
    private List<int> awardNumList = new List<int>();
    private List<int> awardSpacialTypeList = new List<int>();

    private int TargetId;
    /// <summary>
    /// MAX_SPEED is the starting per-frame reel speed set by ShowReward. WAITTIME is the number of
    /// one-second waits StartCountTime makes after the reel settles and before OpenReward runs.
    /// </summary>
    private float MAX_SPEED = 0.006f;
    private float TIMES = 5f;
    private int WAITTIME = 1;

    /// <summary>
    /// m_boxMsgList is the current box's full reward table built by InitSecondPanel. finalList is
    /// the reel sequence built by CreateTargetList, and betterList is that method's scratch list
    /// for choosing a decoy.
    /// </summary>
    private List<OpenBoxItemInfo> m_boxMsgList = new List<OpenBoxItemInfo>();
    private List<OpenBoxItemInfo> finalList = new List<OpenBoxItemInfo>();
    private List<OpenBoxItemInfo> betterList = new List<OpenBoxItemInfo>();
    private OpenBoxRewardPackInfo m_reward_Info;
    private int TargeTimes;
    private float speed;
    private bool isFinish;
    private bool isStart;
    private float recordValue;
    private GameObject mask;
    /// <summary>
    /// Seconds still to wait before OpenReward. Each ShowReward resets it to WAITTIME, and
    /// StartCountTime counts it down.
    /// </summary>
    private int m_RewardcountEndTime = 1;

    private OpenBoxCull cull;
    private bool isBack=false;//记录是否开始倒数
  
    /// <summary>
    /// Caches child objects by fixed hierarchy paths and wires every click handler once. If a path
    /// no longer matches the prefab, FindChild returns null and the following .gameObject or
    /// GetComponent access throws here.
    /// </summary>
    private void Awake()
    {
        m_redPoint = m_rewardBag = transform.FindChild("RewardBag/RedPoint").gameObject;
        m_time = transform.FindChild("time").GetComponent<UILabel>();
        m_rewardBag = transform.FindChild("RewardBag").gameObject;

        m_firstPanel = transform.FindChild("FirstPanel").gameObject;
        m_msgGird = transform.FindChild("FirstPanel/MessageView/Grid").GetComponent<UIGrid>();
        m_msgView = transform.FindChild("FirstPanel/MessageView").GetComponent<UIScrollView>();
        m_boxGird = transform.FindChild("FirstPanel/BoxList/Grid").GetComponent<UIGrid>();
        m_boxView = transform.FindChild("FirstPanel/BoxList").GetComponent<UIScrollView>();

        m_bagPanel = transform.FindChild("BagPanel").gameObject;

        m_secondPanel = transform.FindChild("SecondPanel").gameObject;
        m_backBtn = transform.FindChild("SecondPanel/backBtn").gameObject;
        m_targetBox = transform.FindChild("SecondPanel/TargetBox").GetComponent<OpenBoxBox>();
        m_rollBoxPanel = transform.FindChild("SecondPanel/GetRewardBox").gameObject;
        m_RewardList = transform.FindChild("SecondPanel/RewardList").GetComponent<UIScrollView>();
        m_RewardListGird = transform.FindChild("SecondPanel/RewardList/Grid").GetComponent<UIGrid>();

        m_closeBtn = transform.FindChild("BagPanel/Close").gameObject;
        m_oneKeyGet = transform.FindChild("BagPanel/OneKeyGetBtn").gameObject;
        m_oneKeyChange = transform.FindChild("BagPanel/OneKeyChangeBtn").gameObject;
        m_RewardBagView = transform.FindChild("BagPanel/ChangeRewardTable").GetComponent<UIScrollView>();
        m_RewardBagViewTable = transform.FindChild("BagPanel/ChangeRewardTable/table").GetComponent<UITable>();
        cull = transform.FindChild("BagPanel/ChangeRewardTable/table").GetComponent<OpenBoxCull>();
        m_null = transform.FindChild("BagPanel/NULLBg").gameObject;

        changeUI = transform.FindChild("BagPanel/ChangeUI").gameObject;
        m_changeNum = transform.FindChild("BagPanel/ChangeUI/LotteryNum").GetComponent<UILabel>();
        m_changeUIclose = transform.FindChild("BagPanel/ChangeUI/CloseBtn").gameObject;
        m_changeUIchange = transform.FindChild("BagPanel/ChangeUI/ChangeBtn").gameObject;
        m_changeUIcancel = transform.FindChild("BagPanel/ChangeUI/CancelBtn").gameObject;

        oneKeyGetUI = transform.FindChild("BagPanel/OneKyGetUI").gameObject;
        m_oneKeyGetUIclose = transform.FindChild("BagPanel/OneKyGetUI/CloseBtn").gameObject;
        m_oneKeyGetUIget = transform.FindChild("BagPanel/OneKyGetUI/GetBtn").gameObject;
        m_oneKeyGetUIcancel = transform.FindChild("BagPanel/OneKyGetUI/CancelBtn").gameObject;

        oneKeyChangeUI = transform.FindChild("BagPanel/OneKeyChangeUI").gameObject;
        m_oneKeyChangeUIclose = transform.FindChild("BagPanel/OneKeyChangeUI/CloseBtn").gameObject;
        m_oneKeyChangeUIchange = transform.FindChild("BagPanel/OneKeyChangeUI/ChangeBtn").gameObject;
        m_oneKeyChangeUIcancel = transform.FindChild("BagPanel/OneKeyChangeUI/CancelBtn").gameObject;
        m_oneKeyChangeNum = transform.FindChild("BagPanel/OneKeyChangeUI/LotteryNum").GetComponent<UILabel>();

        // smallRewardParent and rewardIconGrid are two components on the same reel container; the
        // reel icons are parented to rewardIconGrid.
        smallRewardParent = m_secondPanel.transform.FindChild("GetRewardBox/Scroll View/Gird").GetComponent<UIWrapContent>();
        rewardScrollbar = m_secondPanel.transform.FindChild("GetRewardBox/ScrollBar").GetComponent<UIScrollBar>();
        rewardIconGrid = m_secondPanel.transform.FindChild("GetRewardBox/Scroll View/Gird").GetComponent<UIGrid>();

        mask = m_secondPanel.transform.FindChild("Mask").gameObject;

        // The back button returns to the first panel, and the reward-bag icon opens the bag from
        // either main panel.
        UIEventListener.Get(m_backBtn).onClick = ShowFirstPanel;
        UIEventListener.Get(m_rewardBag).onClick = ShowBagPanel;

        // The one-key buttons only open a confirmation popup; the request itself is sent from that
        // popup's confirm button, wired below.
        UIEventListener.Get(m_oneKeyGet).onClick = ShowConfirmOneKeyGetBox;
        UIEventListener.Get(m_oneKeyChange).onClick = ShowConfirmOneKeyChangeBox;
        #region GivenEvent

        UIEventListener.Get(m_oneKeyGetUIget).onClick = OneKeyGet;
        UIEventListener.Get(m_oneKeyChangeUIchange).onClick = OneKeyChange;
        UIEventListener.Get(m_changeUIchange).onClick = ChangeReward;

        UIEventListener.Get(m_closeBtn).onClick = CloseBagPanel;
        UIEventListener.Get(m_oneKeyGetUIclose).onClick = CloseOneKeyGetPanel;
        UIEventListener.Get(m_oneKeyGetUIcancel).onClick = CloseOneKeyGetPanel;
        UIEventListener.Get(m_changeUIclose).onClick = CloseChangePanel;
        UIEventListener.Get(m_changeUIcancel).onClick = CloseChangePanel;
        //oneKeyChange
        UIEventListener.Get(m_oneKeyChangeUIcancel).onClick = CloseOneKeyChangePanel;
        UIEventListener.Get(m_oneKeyChangeUIclose).onClick = CloseOneKeyChangePanel;
        #endregion
    }

    /// <summary>
    /// Each handler added here is removed with the same delegate in OnDisable, so the subscriptions
    /// stay balanced across enable and disable cycles.
    /// </summary>
    private void OnEnable()
    {
        NotifyManager.AddEventHandle(FunctionAction.Action_OpenBoxBack.ToString(), ShowReward);
 
            NotifyManager.AddEventHandle(FunctionAction.Action_OneRewardBack.ToString(), RewardBagBack);
            NotifyManager.AddEventHandle(FunctionAction.Action_ALLRewardBack.ToString(), LogRefresh);
    }

    private void OnDisable()
    {
        NotifyManager.RemoveEventHandle(FunctionAction.Action_OpenBoxBack.ToString(), ShowReward);

        NotifyManager.RemoveEventHandle(FunctionAction.Action_OneRewardBack.ToString(), RewardBagBack);
        NotifyManager.RemoveEventHandle(FunctionAction.Action_ALLRewardBack.ToString(), LogRefresh);

        // Recycles a reward popup still open from the last spin, then resets to the first panel
        // with every popup closed, which is the state the next enable starts from.
        if (null != m_rewardObj)
        {
            PoolManager.instrance.RecycleResource(m_rewardObj);
            m_rewardObj = null;
        }

        m_firstPanel.SetActive(true);
        m_secondPanel.SetActive(false);
        m_bagPanel.SetActive(false);

        changeUI.SetActive(false);
        oneKeyChangeUI.SetActive(false);
        oneKeyGetUI.SetActive(false);
    }

    /// <summary>
    /// A spin counts as settled only when the scrollbar stops inside [MinBarValue, MaxBarValue].
    /// MinRand and MaxRand bound randNum, the per-frame deceleration picked in ShowReward.
    /// </summary>
    private float MaxBarValue = 0.983f;
    private float MinBarValue = 0.964f;
    private float MaxRand = 0.00001201f;
    private float MinRand = 0.00001178f;

    private float randNum = 0f;
    private float lastSpeed;

    /// <summary>
    /// Moves the reel while canMove is set and the spin is unfinished. Each frame, speed drops by
    /// randNum and the scrollbar advances by speed * 0.646, capped at MaxBarValue. From 0.006,
    /// speed reaches zero after 0.006 / randNum frames, so travel is about 0.646 * 0.006 * frames /
    /// 2. With randNum 0.00001201 that is about 500 frames and 0.968. With 0.00001178 it is about
    /// 509 frames and past 0.983, which the cap clips.
    /// </summary>
    private void Update()
    {
        if (rewardScrollbar && canMove&&!isFinish)
        {
            Debug.Log(speed);
            if (speed > 0)
            {
                // The last step can take speed slightly below zero; the movement branch then
                // stops, because it requires speed > 0.
                speed = speed - randNum;
            }

            if (rewardScrollbar.value < MaxBarValue && speed > 0)
            {
                float temp = rewardScrollbar.value + speed * 0.017f * 38;

                if (temp >= MaxBarValue)
                {
                    rewardScrollbar.value = MaxBarValue;
                }
                else
                {     
                    rewardScrollbar.value = temp;
                }               
            }

            // If the reel stops short of MinBarValue, a push of ten times randNum restarts it.
            // That push decays within about ten frames, so the reel creeps forward in small steps
            // until it is inside the window.
            if (speed <= 0 && rewardScrollbar.value < MinBarValue)
            {
                speed = randNum * 10;
            }

            // isStart keeps the stop from firing twice in one spin. It is reset only in
            // ShowReward, and isFinish is reset in ShowReward and OpenReward.
            if (speed <= 0 && rewardScrollbar.value >= MinBarValue && rewardScrollbar.value <= MaxBarValue && !isFinish && !isStart)
            {
                // isFinish halts further movement, isStart blocks a second trigger in the same
                // spin, and isBack hands off to the block below. recordValue keeps the stop
                // position.
                isFinish = true;
                isStart = true;
                isBack = true;
                recordValue = rewardScrollbar.value;
            }
        }
        
        // This sits outside the reel check because isFinish is already true by now. Clearing
        // isBack before starting the coroutine launches StartCountTime once per settled spin.
        if (isBack)
        {
            isBack = false;
            StartCoroutine("StartCountTime");
        }
    }

    /// <summary>
    /// Stopping any running countdown first keeps repeated calls from running two CountTime
    /// coroutines at once. An endTime of zero, or a current time at or past the end, marks the
    /// activity over and raises the close event. Otherwise the first panel is built and the
    /// countdown restarts from the remaining seconds. A null openBoxData does nothing.
    /// </summary>
    public override void InitPage()
    {
        StopCoroutine("CountTime");
        if (UIManager.instance.openBoxData!=null)
        {
            if (UIManager.instance.openBoxData.endTime == 0)//活动结束了
            {
                 
                    GameManager.instrance.activeOverFlagList[ActiveName.OpenBox] = 1;
                    NotifyManager.RaiseEventHandle(FunctionAction.Action_CloseActiveUi.ToString(), CasinoTag.OpenBox, (int)ActiveName.OpenBox);
         
            }
            else
            {
                // Both instants are second offsets from GameManager.startTime, so the comparison
                // amounts to comparing endTime with sysCurrentTime.
                DateTime overTime = GameManager.startTime.AddSeconds(UIManager.instance.openBoxData.endTime);//活动结束时间
                DateTime sysTime = GameManager.startTime.AddSeconds(GameManager.uInfo.sysCurrentTime);//当前时间
                if (sysTime >= overTime)
                {
                    
                        GameManager.instrance.activeOverFlagList[ActiveName.OpenBox] = 1;
                        NotifyManager.RaiseEventHandle(FunctionAction.Action_CloseActiveUi.ToString(), CasinoTag.OpenBox, (int)ActiveName.OpenBox);
                  
                }
                else
                {
                    InitFirstPanel();
                    // For example, 90061 seconds left is shown by CountTime as 1 day, 1 hour and 1
                    // minute (86400 + 3600 + 61).
                    m_countEndTime = (int)(overTime - sysTime).TotalSeconds;
                    StartCoroutine("CountTime");
                }
            }
        }

    }

    /// <summary>
    /// Rebuilds the box list from openBoxBoxDataList and the log from openBoxLog with the
    /// pooled-row pattern. Row i is fetched from the pool when the list is too short, reactivated
    /// if hidden, then initialised. Rows past the data count are hidden rather than returned to the
    /// pool, so later rebuilds reuse them.
    /// </summary>
    private void InitFirstPanel()
    {
        // The red point mirrors the OpenBox entry of casinoRedPointFlag, where 1 shows it;
        // InitBagPanel and OpenReward change it later.
        if (GameManager.instrance.casinoRedPointFlag[(int)CasinoTag.OpenBox] == 1)
        {
            m_redPoint.SetActive(true);
        }
        else
        {
            m_redPoint.SetActive(false);
        }

        int boxNum = 0;
        for (int i = 0; i < UIManager.instance.openBoxBoxDataList.Count; i++)
        {
            if (boxNum >= m_boxList.Count)
            {
                GameObject nameObj = PoolManager.instrance.GetResource("UI_OpenBoxBox", m_boxGird.transform, LayerMask.NameToLayer("UI"));
                m_boxList.Add(nameObj);
            }
            else if (!m_boxList[boxNum].gameObject.activeSelf)
            {
                m_boxList[boxNum].gameObject.SetActive(true);
            }
            // Each box row receives its data entry together with this view.
            m_boxList[boxNum].GetComponent<OpenBoxBox>().Init(UIManager.instance.openBoxBoxDataList[i], this);

            boxNum++;
        }

        if (boxNum < m_boxList.Count)
        {
            for (int i = boxNum; i < m_boxList.Count; i++)
            {
                m_boxList[i].gameObject.SetActive(false);
            }
        }

        // Layout is requested once, after all rows are set, and the scroll view is then returned
        // to its start.
        m_boxGird.repositionNow = true;
        m_boxView.ResetPosition();

        // The log is parsed into records of strings. Only records with exactly five fields become
        // rows; others are skipped without taking a row index. An empty log leaves the existing
        // rows as they are.
        if (UIManager.instance.openBoxData != null && UIManager.instance.openBoxData.openBoxLog != string.Empty)
        {
            int logNum = 0;
            List<List<string>> msgInfo = MyTool.GetXmlSecondaryChildToString(UIManager.instance.openBoxData.openBoxLog);
            for (int i = 0; i < msgInfo.Count; i++)
            {
                if (msgInfo[i].Count == 5)
                {
                    if (logNum >= m_msgList.Count)
                    {
                        GameObject nameObj = PoolManager.instrance.GetResource("UI_OpenBoxMessage", m_msgGird.transform, LayerMask.NameToLayer("UI"));
                        m_msgList.Add(nameObj);
                    }
                    else if (!m_msgList[logNum].gameObject.activeSelf)
                    {
                        m_msgList[logNum].gameObject.SetActive(true);
                    }

                    m_msgList[logNum].GetComponent<OpenBoxMessage>().Init(msgInfo[i]);

                    logNum++;
                }
            }

            if (logNum < m_msgList.Count)
            {
                for (int i = logNum; i < m_msgList.Count; i++)
                {
                    m_msgList[i].gameObject.SetActive(false);
                }
            }

            m_msgGird.repositionNow = true;
            // Seven or fewer rows disable the scroll view so the log stays fixed; eight or more
            // let it scroll.
            if (logNum <= 7)
            {
                m_msgView.enabled = false;
            }
            else
            {
                m_msgView.enabled = true;
            }

            m_msgView.ResetPosition();
        }
    }

    /// <summary>
    /// Shows the chosen box and its reward table. The entry in openBoxBoxRewardDataList whose id
    /// equals info.award supplies four parallel lists: ids, types, counts and special types. These
    /// are read index by index up to the id count, so the other three must be at least that long.
    /// The same match sets nowBox_MaxType to the last value of info.specialAward, which
    /// CreateTargetList uses to pick a decoy.
    /// </summary>
    public void InitSecondPanel(OpenBoxInfo info)
    {
        rewardIconGrid.Reposition();
        m_rollBoxPanel.SetActive(false);
        m_targetBox.gameObject.SetActive(true);
        m_targetBox.Init(info, this, true);

        // If no entry matches, tempMsg stays a freshly constructed object and nowBox_MaxType keeps
        // its value from the previous box.
        OpenBoxBoxRewardInfo tempMsg = new OpenBoxBoxRewardInfo();
        for (int i = 0; i < UIManager.instance.openBoxBoxRewardDataList.Count; i++)
        {
            if (UIManager.instance.openBoxBoxRewardDataList[i].id == info.award)
            {

                List<int> SPtemp = new List<int>();
                SPtemp = MyTool.GetXmlChild(info.specialAward);
                nowBox_MaxType = SPtemp[SPtemp.Count-1];
                tempMsg = UIManager.instance.openBoxBoxRewardDataList[i];
                SPtemp = null;
                break;
            }
        }

        awardIdList.Clear();
        awardTypeList.Clear();
        awardNumList.Clear();
        awardSpacialTypeList.Clear();

        awardIdList = MyTool.GetXmlChild(tempMsg.awardId);
        awardTypeList = MyTool.GetXmlChild(tempMsg.awardType);
        awardNumList = MyTool.GetXmlChild(tempMsg.awardNum);
        awardSpacialTypeList = MyTool.GetXmlChild(tempMsg.awardSpecialType);
        tempMsg = null;

        // m_boxMsgList is rebuilt here, and ShowReward later passes it to CreateTargetList, so a
        // spin draws from the box last shown by this method.
        m_boxMsgList.Clear();
        int rewardBoxNum = 0;
        for (int i = 0; i < awardIdList.Count; i++)
        {
            OpenBoxItemInfo temp = new OpenBoxItemInfo();
            temp.itemId = awardIdList[i];
            temp.type = awardTypeList[i];
            temp.num = awardNumList[i];
            temp.spacialType = awardSpacialTypeList[i];
            m_boxMsgList.Add(temp);
            temp = null;

            if (rewardBoxNum >= m_rewardItemList.Count)
            {
                GameObject nameObj = PoolManager.instrance.GetResource("UI_OpenBoxItem", m_RewardListGird.transform, LayerMask.NameToLayer("UI"));
                m_rewardItemList.Add(nameObj);
            }
            else if (!m_rewardItemList[rewardBoxNum].gameObject.activeSelf)
            {
                m_rewardItemList[rewardBoxNum].gameObject.SetActive(true);
            }

            // Type 1 is shown as an item and type 2 as equipment.
            if (awardTypeList[i] == 1)
            {
                m_rewardItemList[rewardBoxNum].GetComponent<OpenBoxItem>().Init(awardIdList[i], awardNumList[i], RewardType.Item);
            }
            else if (awardTypeList[i] == 2)
            {
                m_rewardItemList[rewardBoxNum].GetComponent<OpenBoxItem>().Init(awardIdList[i], awardNumList[i], RewardType.Equip);
            }

            rewardBoxNum++;
        }

        if (rewardBoxNum < m_rewardItemList.Count)
        {
            for (int i = rewardBoxNum; i < m_rewardItemList.Count; i++)
            {
                m_rewardItemList[i].gameObject.SetActive(false);
            }
        }

        // Layout is deferred to the grid's next pass, and the list scroll returns to its start.
        m_RewardListGird.repositionNow = true;
        m_RewardList.ResetPosition();
    }

    /// <summary>
    /// Builds the reel sequence in finalList. It takes 20 filler entries from the shuffled box
    /// table, inserts a decoy and the won reward near the end, then appends the whole sequence
    /// again. Fillers are filtered by itemId against both the won item and the decoy, so neither
    /// appears among them.
    /// </summary>
    private void CreateTargetList(List<OpenBoxItemInfo> list, OpenBoxItemInfo targetInfo)
    {
      
        int maxNum = 20;
        OpenBoxItemInfo info = new OpenBoxItemInfo();      
        finalList.Clear();
        betterList.Clear();

        for (int i = 0; i < list.Count; i++)
        {
            // The decoy is a random entry of the box's top special type (nowBox_MaxType) other
            // than the won item. If none qualifies, info stays a freshly constructed
            // OpenBoxItemInfo and is still inserted below.
            if (list[i].spacialType == nowBox_MaxType && list[i].itemId != targetInfo.itemId)
            {
                betterList.Add(list[i]);
            }
        }

        if (betterList.Count > 0)
        {
            // ListRandom shuffles betterList in place, so taking index 0 picks a random candidate.
            betterList = ListRandom(betterList);
            info = betterList[0];
        }
      
        // A table of 20 or more is shuffled once and its first 20 positions are scanned. If skips
        // leave finalList short, the outer while rescans the same order, so entries from the front
        // can repeat.
        if (list.Count >= maxNum)
        {          
            list = ListRandom(list);
            while (finalList.Count < maxNum)
            {
                for (int i = 0; i < maxNum; i++)
                {
                    if (list[i].itemId != targetInfo.itemId && list[i].itemId != info.itemId)
                    {
                        finalList.Add(list[i]);
                    }

                    if (finalList.Count == maxNum)
                    {
                        break;
                    }
                }
            }
        }
        else
        {
            // A shorter table is reshuffled on every pass. It is scanned in full while finalList
            // is still shorter than the table, so small tables repeat entries to reach 20.
            while (finalList.Count < maxNum)
            {
                list = ListRandom(list);
                if (finalList.Count < list.Count)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (list[i].itemId != targetInfo.itemId && list[i].itemId != info.itemId)
                        {
                            finalList.Add(list[i]);
                        }

                        if (finalList.Count == maxNum)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    // Here the loop stops after maxNum - finalList.Count entries, counting skipped
                    // ones, so the list may take several passes to reach exactly 20. The other
                    // branch stops its pass as soon as 20 entries are reached.
                    for (int i = 0; i < maxNum - finalList.Count; i++)
                    {
                        if (list[i].itemId != targetInfo.itemId && list[i].itemId != info.itemId)
                        {
                            finalList.Add(list[i]);
                        }
                    }
                }
            }
        }
        
        // Worked example: with 20 fillers, the decoy goes in at index 17 (count becomes 21) and
        // the won item at index 18 (count 22). The decoy therefore sits just before the won item,
        // and three fillers follow it.
        finalList.Insert(finalList.Count - 3, info);
        finalList.Insert(finalList.Count - 3, targetInfo);

        // tempNum is captured first because Add grows the list the loop reads. With 22 entries the
        // result is 44, and entries 22 to 43 repeat entries 0 to 21.
        int tempNum = finalList.Count;
        for (int i = 0; i < tempNum; i++)
        {
            finalList.Add(finalList[i]);
        }
    }

    /// <summary>
    /// Shuffles in place by swapping each index with a randomly chosen one, and returns the same
    /// instance. Because CreateTargetList passes m_boxMsgList through, the stored box table is
    /// reordered by each spin as well.
    /// </summary>
    private List<OpenBoxItemInfo> ListRandom(List<OpenBoxItemInfo> myList)
    {
        int rand = 0;
        OpenBoxItemInfo temp = new OpenBoxItemInfo();
        for (int i = 0; i < myList.Count; i++)
        {
            rand = UnityEngine.Random.Range(0, myList.Count-1);
   
            if (rand != i)
            {
                temp = myList[i];
         
                myList[i] = myList[rand];
                myList[rand] = temp;
            }
        }
        temp = null;

        return myList;
    }

    /// <summary>
    /// rewardBagNum is the number of bag rows filled by the last InitBagPanel. nowBox_MaxType is
    /// the top special type of the box last shown by InitSecondPanel.
    /// </summary>
    private int rewardBagNum = 0;
    private int nowBox_MaxType = 0;
    /// <summary>
    /// Rebuilds the bag rows from openBoxRewardDataList after SetSort puts unclaimed entries first.
    /// It counts unclaimed rewards (state 0), and separately the unclaimed ones whose row shows an
    /// exchange button. Those counts drive the one-key buttons and the red point. White means the
    /// action is available and black means it is not; the confirm handlers test for white, so the
    /// colour doubles as the enabled flag.
    /// </summary>
    private void InitBagPanel()
    {
        rewardBagNum = 0;
        int tempGetNum = 0;
        int tempChangeNum = 0;

        if (UIManager.instance.openBoxRewardDataList.Count > 0)
        {
            SetSort();
            for (int i = 0; i < UIManager.instance.openBoxRewardDataList.Count; i++)
            {
                if (rewardBagNum >= m_rewardBagItemList.Count)
                {
                    GameObject nameObj = PoolManager.instrance.GetResource("UI_OpenBoxRewardItem", m_RewardBagViewTable.transform, LayerMask.NameToLayer("UI"));
                    m_rewardBagItemList.Add(nameObj);
                }
                else if (!m_rewardBagItemList[rewardBagNum].gameObject.activeSelf)
                {
                    m_rewardBagItemList[rewardBagNum].gameObject.SetActive(true);
                }
                // SetData runs before the count below because the count reads the row's
                // m_ChangeBtn visibility.
                m_rewardBagItemList[rewardBagNum].GetComponent<OpenBoxRewardItem>().SetData(UIManager.instance.openBoxRewardDataList[i], this);

                if (UIManager.instance.openBoxRewardDataList[i].state == 0)
                {
                    tempGetNum++;
                }

                if (m_rewardBagItemList[rewardBagNum].GetComponent<OpenBoxRewardItem>().m_ChangeBtn.activeSelf && UIManager.instance.openBoxRewardDataList[i].state == 0)
                {
                    tempChangeNum++;
                }
                rewardBagNum++;
            }

            if (rewardBagNum < m_rewardBagItemList.Count)
            {
                for (int i = rewardBagNum; i < m_rewardBagItemList.Count; i++)
                {
                    m_rewardBagItemList[i].gameObject.SetActive(false);
                }
            }
            m_null.SetActive(false);
        }
        else
        {
            // An empty bag shows the placeholder and hides every pooled row, leaving rewardBagNum
            // at 0.
            m_null.SetActive(true);
            for (int i = 0; i < m_rewardBagItemList.Count; i++)
            {
                m_rewardBagItemList[i].gameObject.SetActive(false);
            }
        }

        // Culling is paused while rows change. It then re-collects the table's current children
        // and switches back on.
        cull.working = false;
        m_RewardBagViewTable.repositionNow = true;
        // With nine or fewer rows the table is laid out immediately, instead of only waiting for
        // the deferred repositionNow pass.
        if (rewardBagNum <= 9)
        {
            m_RewardBagViewTable.Reposition();
        }
       
        m_RewardBagView.ResetPosition();

        cull.CollectChild();
        cull.working = true;

        // The exchange button is coloured here from the claimable count, then overridden below by
        // the exchangeable count alone; only the claim button and red point keep this result.
        if (tempGetNum > 0)
        {
            m_oneKeyGet.GetComponent<UISprite>().color = Color.white;
            m_oneKeyChange.GetComponent<UISprite>().color = Color.white;
            m_redPoint.SetActive(true);
        }
        else
        {
            m_redPoint.SetActive(false);
            m_oneKeyGet.GetComponent<UISprite>().color = Color.black;
            m_oneKeyChange.GetComponent<UISprite>().color = Color.black;
        }

        if (tempChangeNum > 0)
        {
            m_oneKeyChange.GetComponent<UISprite>().color = Color.white;
        }
        else
        {
            m_oneKeyChange.GetComponent<UISprite>().color = Color.black;
        }

       
    }

    /// <summary>
    /// The clicked object is ignored; only the second panel is shown.
    /// </summary>
    public void ShowSecondPanel(GameObject obj)
    {
        SetPanelActive(false, true, false);
    }

    /// <summary>
    /// The bag opens over whichever main panel is showing and is refreshed from current data each
    /// time.
    /// </summary>
    public void ShowBagPanel(GameObject obj)
    {
        if (m_secondPanel.activeSelf)
        {
            SetPanelActive(false, true, true);
        }
        else
        {
            SetPanelActive(true, false, true);
        }
        InitBagPanel();
    }

    /// <summary>
    /// Returning rebuilds the box list and log from current data rather than reusing the last
    /// build.
    /// </summary>
    public void ShowFirstPanel(GameObject obj)
    {
        SetPanelActive(true, false, false);
        InitFirstPanel();
        m_boxView.ResetPosition();
    }

    /// <summary>
    /// Opens the claim-all confirmation only when the bag is open and its button is white, as set
    /// by InitBagPanel; otherwise a fly-text message is shown.
    /// </summary>
    public void ShowConfirmOneKeyGetBox(GameObject obj)
    {
        if (m_bagPanel.activeSelf && m_oneKeyGet.GetComponent<UISprite>().color == Color.white)
        {
            oneKeyGetUI.SetActive(true);
        }
        else
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(2570));
        }

    }

    /// <summary>
    /// Totals the exchange value of every unclaimed reward as recycle_ticket times awardNum, using
    /// the item table for type 1 and the equip table for type 2. For example, a stack of 3 items at
    /// 5 tickets each plus one equip at 20 gives 15 + 20 = 35.
    /// </summary>
    public void ShowConfirmOneKeyChangeBox(GameObject obj)
    {
        if (m_bagPanel.activeSelf && m_oneKeyChange.GetComponent<UISprite>().color == Color.white)
        {
            oneKeyChangeUI.SetActive(true);

            int tempScore = 0;
            for (int i = 0; i < UIManager.instance.openBoxRewardDataList.Count; i++)
            {
                if (UIManager.instance.openBoxRewardDataList[i].awardType == 1 && UIManager.instance.openBoxRewardDataList[i].state == 0)
                {
                    T_base_item_Template itemTemp = XMLManager.GetBaseItemSDTplt(UIManager.instance.openBoxRewardDataList[i].awardId);
                    tempScore += itemTemp.recycle_ticket * UIManager.instance.openBoxRewardDataList[i].awardNum; 
                }
                else if (UIManager.instance.openBoxRewardDataList[i].awardType == 2 && UIManager.instance.openBoxRewardDataList[i].state == 0)
                {
                    int itemId = UIManager.instance.openBoxRewardDataList[i].awardId;
                    // An equip id missing from the base equip table but present in the god-equip
                    // table is mapped to that entry's equip_type before its price is looked up.
                    if (!XMLManager.baseEquipDS.HasTemplate(itemId) && XMLManager.baseGodequip.HasTemplate(itemId))
                    {
                        itemId = XMLManager.GetGodequip(itemId).equip_type;
                    }
                    T_base_equip_Template itemTemp = XMLManager.GetBaseEquipDSTplt(itemId);
                    tempScore += itemTemp.recycle_ticket * UIManager.instance.openBoxRewardDataList[i].awardNum; 
                }
            }

            m_oneKeyChangeNum.text = tempScore.ToString();
        }
        else
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(2569));
        }

    }

    /// <summary>
    /// Stores the reward in m_info for ChangeReward and shows its single exchange value. Nothing
    /// happens unless the bag panel is open, and types other than 1 and 2 show the popup without
    /// updating the value.
    /// </summary>
    public void ShowConfirmChangeBox(OpenBoxRewardPackInfo info)
    {
        if (m_bagPanel.activeSelf)
        {
            changeUI.SetActive(true);
            
            m_info = info;
            if (info.awardType == 1)
            {
                T_base_item_Template itemTemp = XMLManager.GetBaseItemSDTplt(m_info.awardId);

                m_changeNum.text = (itemTemp.recycle_ticket * m_info.awardNum).ToString();
            }
            else if (info.awardType == 2)
            {
                int itemId = m_info.awardId;
                if (!XMLManager.baseEquipDS.HasTemplate(itemId) && XMLManager.baseGodequip.HasTemplate(itemId))
                {
                    itemId = XMLManager.GetGodequip(itemId).equip_type;
                }
                T_base_equip_Template itemTemp = XMLManager.GetBaseEquipDSTplt(itemId);


                m_changeNum.text = (itemTemp.recycle_ticket * m_info.awardNum).ToString();
            }
        }
    }

    /// <summary>
    /// Sends the single-reward request for m_info, so ShowConfirmChangeBox must have run first.
    /// m_Type 2 tells RewardBagBack to report an exchange.
    /// </summary>
    private void ChangeReward(GameObject obj)
    {
        TcpSend.ReqBackpackOneMsg(m_info.id, 2, 1);
        m_Type = 2;
    }

    /// <summary>
    /// The two bulk requests differ only in their second argument: 1 for claim-all and 2 for
    /// exchange-all, the same values stored in m_Type.
    /// </summary>
    private void OneKeyGet(GameObject obj)
    {
        TcpSend.ReqBackpackAllMsg(1, 1);
        m_Type = 1;
    }

    private void OneKeyChange(GameObject obj)
    {
        TcpSend.ReqBackpackAllMsg(1, 2);
        m_Type = 2;
    }

    /// <summary>
    /// Handles the open-box reply, where args[0] is the won OpenBoxRewardPackInfo. It builds the
    /// reel from m_boxMsgList and fills one pooled icon per finalList entry. It then resets the
    /// scrollbar to 0 and swaps the box display for the reel. Last, it resets the spin flags and
    /// picks a fresh randNum, after which Update drives the reel; the mask stays up until
    /// OpenReward.
    /// </summary>
    private void ShowReward(params object[] args)
    {
        if (null != m_rewardObj)
        {
            PoolManager.instrance.RecycleResource(m_rewardObj);
            m_rewardObj = null;
        }
        // m_reward_Info keeps the reply so OpenReward can show it once the reel settles.
        OpenBoxRewardPackInfo info = (OpenBoxRewardPackInfo)args[0];
        m_reward_Info = info;
        OpenBoxItemInfo targetInfo = new OpenBoxItemInfo();
        targetInfo.itemId = info.awardId;
        targetInfo.type = info.awardType;
        targetInfo.num = info.awardNum;
        CreateTargetList(m_boxMsgList, targetInfo);
        targetInfo = null;
        int tempRewardIconIndex = 0;      
        for (int i = 0; i < finalList.Count; i++)
        {   
            if (tempRewardIconIndex >= m_lotteryRecordList.Count)
            {
                GameObject nameObj = PoolManager.instrance.GetResource("UI_MailRewardItem", rewardIconGrid.transform, LayerMask.NameToLayer("UI"));
                m_lotteryRecordList.Add(nameObj.GetComponent<MailRewardItem>());
            }
            else if (!m_lotteryRecordList[tempRewardIconIndex].gameObject.activeSelf)
            {
                m_lotteryRecordList[tempRewardIconIndex].gameObject.SetActive(true);
            }
            if (finalList[i].type == 1)
            {
                // Index i and tempRewardIconIndex advance together, so this is the entry just
                // fetched or reactivated above.
                m_lotteryRecordList[i].Init(finalList[i].itemId, finalList[i].num, RewardType.Item);
            }
            else if (finalList[i].type == 2)
            {
                m_lotteryRecordList[i].Init(finalList[i].itemId, finalList[i].num, RewardType.Equip);
            }
            tempRewardIconIndex++;
        }

        if (tempRewardIconIndex < m_lotteryRecordList.Count)
        {
            for (int i = tempRewardIconIndex; i < m_lotteryRecordList.Count; i++)
            {
                m_lotteryRecordList[i].gameObject.SetActive(false);
            }
        }

        rewardIconGrid.repositionNow = true;
        rewardIconGrid.Reposition();
        // Starting at 0 makes the Update travel figures the full distance the reel covers.
        rewardScrollbar.value = 0;
        m_secondPanel.transform.FindChild("GetRewardBox/Scroll View").GetComponent<UIScrollView>().ResetPosition();
        m_rollBoxPanel.SetActive(true);
        m_targetBox.gameObject.SetActive(false);

        canMove = true;
        speed = MAX_SPEED;
        isStart = false;
        isFinish = false;
        TargeTimes = 0;
        m_RewardcountEndTime = WAITTIME;
        mask.SetActive(true);
        // randNum, between MinRand and MaxRand, decides how far the reel travels before it stops;
        // see Update.
        randNum = UnityEngine.Random.Range(MinRand,MaxRand);
    }

    /// <summary>
    /// Runs from StartCountTime after the reel settles. It shows the won reward in a pooled popup
    /// with the box's open price and DoBuyAgain as the repeat action. The popup is kept in
    /// m_rewardObj so ShowReward or OnDisable can recycle it. The reel then stops, the box display
    /// returns and the mask is hidden.
    /// </summary>
    private void OpenReward()
    {
        ArenRewardItem m_item = new ArenRewardItem();
        m_item.id = m_reward_Info.awardId;
        m_item.itemNum = m_reward_Info.awardNum;
        if (m_reward_Info.awardType == 1)
        {
            m_item.type = RewardType.Item;
        }
        else if (m_reward_Info.awardType == 2)
        {
            m_item.type = RewardType.Equip;
        }
        List<ArenRewardItem> awardTest = new List<ArenRewardItem>();
        awardTest.Add(m_item);
        
        m_rewardObj = PoolManager.instrance.GetResource("UI_OpenBoxShowReward", UIManager.instance.uiParent, LayerMask.NameToLayer("UI"));
        // The price shown and the repeat action both refer to the box in m_targetBox, set up by
        // InitSecondPanel.
        m_rewardObj.GetComponent<OpenBoxShowReward>().ShowShopRewardUI(awardTest, m_targetBox.m_info.openPrice, DoBuyAgain);

        TargeTimes = 0;
        canMove = false;
        isFinish = false;
        m_rollBoxPanel.SetActive(false);
        m_targetBox.gameObject.SetActive(true);
        rewardIconGrid.Reposition();
        mask.SetActive(false);
        m_redPoint.SetActive(true);
        NotifyManager.RaiseEventHandle(FunctionAction.Action_CheckActiveTips.ToString());
    }

    /// <summary>
    /// Repeats the open for the box in m_targetBox. When tickets are below its openPrice, the
    /// purchase panel opens and a message is shown instead of sending a request.
    /// </summary>
    private void DoBuyAgain()
    {
        if (GameManager.uInfo.ticket < m_targetBox.m_info.openPrice)
        {
            GameObject nameObj = PoolManager.instrance.GetResource("UI_BuyLotteryPanel", UIManager.instance.uiParent.transform, LayerMask.NameToLayer("UI"));
            nameObj.GetComponent<BuyLotteryScript>().InitData(false);
            nameObj = null;
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(5448));
        }
        else
        {
            TcpSend.ReqOpenBox(m_targetBox.m_info.id);
        }
    }

    /// <summary>
    /// Applies the same ticket check as DoBuyAgain, comparing against m_targetBox.m_info.openPrice,
    /// while the request carries the id passed in.
    /// </summary>
    public void StartOpenBox(int id)
    {
        if (GameManager.uInfo.ticket < m_targetBox.m_info.openPrice)
        {
            GameObject nameObj = PoolManager.instrance.GetResource("UI_BuyLotteryPanel", UIManager.instance.uiParent.transform, LayerMask.NameToLayer("UI"));
            nameObj.GetComponent<BuyLotteryScript>().InitData(false);
            nameObj = null;
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(5448));
        }
        else
        {
            TcpSend.ReqOpenBox(id);
        }
    }

    /// <summary>
    /// Handles the bag reply, where args[0] is the list of processed rewards and args[1] a single
    /// ArenRewardItem. The bag is rebuilt first, then the result is shown according to m_Type. Type
    /// 1 shows every listed reward, and type 2 shows the single item or a message when its count is
    /// zero or less. All three confirmation popups close afterwards.
    /// </summary>
    private void RewardBagBack(params object[] args)
    {
        InitBagPanel();
        ArenRewardItem item = (ArenRewardItem)args[1];
        List<OpenBoxRewardPackInfo> info = (List<OpenBoxRewardPackInfo>)args[0];
        if (m_Type == 1)
        {

            List<ArenRewardItem> tempReward = new List<ArenRewardItem>();
            for (int i = 0; i < info.Count; i++)
            {
                ArenRewardItem m_item = new ArenRewardItem();
                m_item.id = info[i].awardId;
                m_item.itemNum = info[i].awardNum;
                if (info[i].awardType == 1)
                {
                    m_item.type = RewardType.Item;
                }
                else if (info[i].awardType == 2)
                {
                    m_item.type = RewardType.Equip;
                }
                tempReward.Add(m_item);
            }
            // The reward display is parented to the hall view rather than to this panel.
            GameManager.instrance.GetShowRewardUI(UIManager.instance.hallView.transform, tempReward);
        }
        else if(m_Type==2)
        {
            if (item.itemNum <= 0)
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(2571));
            }
            else
            {
                List<ArenRewardItem> tempReward = new List<ArenRewardItem>();
                tempReward.Add(item);
                GameManager.instrance.GetShowRewardUI(UIManager.instance.hallView.transform, tempReward);
            }
        }
        
        oneKeyGetUI.SetActive(false);
        oneKeyChangeUI.SetActive(false);
        changeUI.SetActive(false);
    }

    /// <summary>
    /// Closing the bag also closes the three confirmation popups, since they sit under the bag
    /// panel.
    /// </summary>
    private void CloseBagPanel(GameObject obj)
    {
        m_bagPanel.SetActive(false);
        changeUI.SetActive(false);
        oneKeyChangeUI.SetActive(false);
        oneKeyGetUI.SetActive(false);
    }

    private void CloseChangePanel(GameObject obj)
    {
        changeUI.SetActive(false);
    }

    private void CloseOneKeyChangePanel(GameObject obj)
    {
        oneKeyChangeUI.SetActive(false);
    }

    private void CloseOneKeyGetPanel(GameObject obj)
    {
        oneKeyGetUI.SetActive(false);
    }

    /// <summary>
    /// Each call sets all three panels, so callers always pass the full combination they want.
    /// </summary>
    private void SetPanelActive(bool isFst, bool isSec, bool isBag)
    {
        m_firstPanel.SetActive(isFst); 
        m_secondPanel.SetActive(isSec);
        m_bagPanel.SetActive(isBag);

    }

    /// <summary>
    /// Updates the remaining-time label once a second. The remainder splits into days, hours and
    /// minutes, and a minute count below 1 is shown as 1. The string and argument count are chosen
    /// by the largest nonzero unit: all three when a day remains, hours and minutes when an hour
    /// remains, minutes otherwise. At zero, InitPage runs again to recheck the end time.
    /// </summary>
    private IEnumerator CountTime()
    {
        while (m_countEndTime > 0)
        {
            int day = m_countEndTime / Day;
            int houre = (m_countEndTime - day * Day) / Hour;
            int minute = (m_countEndTime - day * Day - houre * Hour) / 60;
            if (minute < 1)
            {
                minute = 1;
            }
            if (day > 0)
            {
                ComTool.SetReplaceLabel(m_time, (int)XMLParams.StringId.Brackets_9_2, day, houre, minute);
            }
            else if (houre > 0)
            {
                ComTool.SetReplaceLabel(m_time, (int)XMLParams.StringId.Brackets_10, houre, minute);
            }
            else
            {
                ComTool.SetReplaceLabel(m_time, (int)XMLParams.StringId.Brackets_11, minute );
            }


            m_countEndTime -= 1;
            // The check follows the decrement, so with 12 seconds left the log requests go out
            // when the count reaches 10, 5 and 0.
            if (m_countEndTime % 5 == 0)
            {
                TcpSend.ReqOpenBoxLog();
            }
             
            yield return new WaitForSeconds(1);
        }

        InitPage();
    }

    /// <summary>
    /// Waits m_RewardcountEndTime seconds, reset to WAITTIME by ShowReward, and then calls
    /// OpenReward. It is started by name from Update.
    /// </summary>
    private IEnumerator StartCountTime()
    {
        while (m_RewardcountEndTime > 0)
        {
       
            m_RewardcountEndTime -= 1;
            yield return new WaitForSeconds(1);
        }

        OpenReward();
        StopCoroutine("StartCountTime");
    }

    //整理背包列表
    private void SetSort()
    {
        List<OpenBoxRewardPackInfo> temp = new List<OpenBoxRewardPackInfo>();
   
        // Sorts by id from highest to lowest. The two passes below then rebuild the list with
        // unclaimed (state 0) entries first and the rest after, each group keeping that descending
        // order. For example, ids 5 claimed, 4 unclaimed and 3 unclaimed become 4, 3, 5.
        UIManager.instance.openBoxRewardDataList.Sort(delegate(OpenBoxRewardPackInfo p, OpenBoxRewardPackInfo q)
        {
            if (p.id > q.id) return -1;
            return 1;
        }
      );

        for (int i = 0; i < UIManager.instance.openBoxRewardDataList.Count; i++)
        {
            if (UIManager.instance.openBoxRewardDataList[i].state == 0)
            {
                temp.Add(UIManager.instance.openBoxRewardDataList[i]);
            }
        }

        for (int i = 0; i < UIManager.instance.openBoxRewardDataList.Count; i++)
        {
            if (UIManager.instance.openBoxRewardDataList[i].state != 0)
            {
                temp.Add(UIManager.instance.openBoxRewardDataList[i]);
            }
        }

        // The shared list is refilled in place rather than reassigned, so every holder of
        // UIManager.instance.openBoxRewardDataList sees the new order. An empty list is left as
        // is.
        if (temp.Count != 0)
        {
            UIManager.instance.openBoxRewardDataList.Clear();

            for (int i = 0; i < temp.Count; i++)
            {
                UIManager.instance.openBoxRewardDataList.Add(temp[i]);
            }
        }

        temp = null;
    }

    /// <summary>
    /// Handles the all-rewards-back event by rebuilding only the log rows. It uses the same
    /// five-field filter and seven-row scroll rule as InitFirstPanel. args[0] must be a bool, and
    /// false leaves the log untouched.
    /// </summary>
    private void LogRefresh(params object[] args)
    {
        bool isRefresh = (bool)args[0];

        if (isRefresh == true) 
        {
            if (UIManager.instance.openBoxData != null && UIManager.instance.openBoxData.openBoxLog != string.Empty)
            {
                int logNum = 0;
                List<List<string>> msgInfo = MyTool.GetXmlSecondaryChildToString(UIManager.instance.openBoxData.openBoxLog);
                for (int i = 0; i < msgInfo.Count; i++)
                {
                    if (msgInfo[i].Count == 5)
                    {
                        if (logNum >= m_msgList.Count)
                        {
                            GameObject nameObj = PoolManager.instrance.GetResource("UI_OpenBoxMessage", m_msgGird.transform, LayerMask.NameToLayer("UI"));
                            m_msgList.Add(nameObj);
                        }
                        else if (!m_msgList[logNum].gameObject.activeSelf)
                        {
                            m_msgList[logNum].gameObject.SetActive(true);
                        }

                        m_msgList[logNum].GetComponent<OpenBoxMessage>().Init(msgInfo[i]);

                        logNum++;
                    }
                }

                if (logNum < m_msgList.Count)
                {
                    for (int i = logNum; i < m_msgList.Count; i++)
                    {
                        m_msgList[i].gameObject.SetActive(false);
                    }
                }

                m_msgGird.repositionNow = true;
                if (logNum <= 7)
                {
                    m_msgView.enabled = false;
                }
                else
                {
                    m_msgView.enabled = true;
                }

                m_msgView.ResetPosition();
            }
        }
    }

}
