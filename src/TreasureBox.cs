/*
 * Drives a draw-style activity panel. InitPage fills the prize grid from the treasure house
 * template table, then renders the state held in UIManager.instance.treasureHouseMsg: end time,
 * progress toward a reward, free draws, prices, and the big and small winner logs. The buy and
 * claim buttons only send a request and store its kind in m_reqType. The answer arrives as the
 * Action_ActiveTreasureBoxUpdate notification, where UpdateDataMsg either refreshes the logs or,
 * by the stored m_reqType, plays StartShowEffect or shows rewards, and both paths lead back to
 * InitPage. A CountTime coroutine renders the remaining time and polls the log, while Update
 * scrolls the wrapping winner list that OnUpdateItem fills.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

/// <summary>
/// Every widget is found by a fixed child path in Awake, so renaming or moving a child in the
/// prefab makes FindChild return null and the following GetComponent call throw.
/// </summary>
public class TreasureBox : View
{
    private UISprite m_buyOneBtn;
    private UILabel m_buyOneBtnLab;
    private UISprite m_buyTenBtn;
    private UILabel m_buyOnePriceLab;
    private UILabel m_buyTenPriceLab;
    private UILabel m_timeLab;
    private UIScrollView m_rewardScrollView;
    private UIGrid m_rewardGrid;
    private UISlider m_timesSlider;
    private UILabel m_timesLab;
    private UISprite m_getRewardBtn;
    private UILabel m_noRewardTips;
    private UISprite m_freeRedPoint;
    private UISprite m_rewardRedPoint;
    private UILabel m_rewardTips;

    private TreasureBoxRecordItem bigReward;
    private GameObject m_bigScoreBg;

    /// <summary>
    /// Filled in the same loop as m_effectList, so index i in both lists refers to the same prize
    /// cell; StartShowEffect and ShowReward rely on that alignment.
    /// </summary>
    private List<MailRewardItem> m_lotteryItemList = new List<MailRewardItem>();
    private List<UISprite> m_effectList = new List<UISprite>();

    private GameObject m_rewardPrefab;

    /// <summary>
    /// 小奖区
    /// </summary>
    public List<TreasureBoxRecordItem> m_lotteryRecordList = new List<TreasureBoxRecordItem>();

    /// <summary>
    /// Pooled reward widgets for the progress reward. The list only grows; InitPage reuses entries
    /// and deactivates the surplus instead of returning them to the pool.
    /// </summary>
    private List<MailRewardItem> m_getRewardList = new List<MailRewardItem>();

    /// <summary>
    /// Its onInitializeItem is OnUpdateItem, which maps the wrap content's realIndex onto a row of
    /// recordList.
    /// </summary>
    private UIWrapContent smallRewardParent;

    private UIScrollBar rewardScrollbar;

    /// <summary>
    /// Cleared by Update whenever recordList has four or fewer rows, and set again by UpdateDataMsg
    /// when it has more.
    /// </summary>
    public bool canMove = true;

    /// <summary>
    /// Active for the whole draw animation; UpdateDataMsg ignores type 1 log refreshes while it is
    /// active, so the record list does not change mid-draw.
    /// </summary>
    private GameObject m_mask;

    /// <summary>
    /// 1 = single draw, 2 = ten draws, 3 = claim progress reward. It is read later in
    /// UpdateDataMsg, when the server answer arrives, to choose the animation.
    /// </summary>
    private int m_reqType = 0;

    /// <summary>
    /// Remaining seconds until the activity ends; set by InitPage and counted down by CountTime.
    /// </summary>
    private int m_countEndTime = 0;
    /// <summary>
    /// Day = 86400 s and Hour = 3600 s, used by CountTime to split m_countEndTime.
    /// </summary>
    private const int Day = 24 * 60 * 60;
    private const int Hour = 60 * 60;

    void Awake()
    {
        // Each grid child must carry a MailRewardItem and an "Effect" child sprite; both lists are
        // appended in hierarchy order, which keeps them index-aligned.
        Transform t = transform.FindChild("LeftPanel/Item/Grid");
        foreach (Transform child in t)
        {
            m_lotteryItemList.Add(child.GetComponent<MailRewardItem>());
            m_effectList.Add(child.transform.FindChild("Effect").GetComponent<UISprite>());
        }

        m_buyOneBtn = transform.FindChild("LeftPanel/Buttons/BuyOneBtn/BuyOneBtn").GetComponent<UISprite>();
        m_buyOneBtnLab = transform.FindChild("LeftPanel/Buttons/BuyOneBtn/BuyOneBtn/Label").GetComponent<UILabel>();
        m_freeRedPoint = transform.FindChild("LeftPanel/Buttons/BuyOneBtn/RedPoint").GetComponent<UISprite>();
        m_buyOnePriceLab = transform.FindChild("LeftPanel/Buttons/BuyOneBtn/Diamond").GetComponent<UILabel>();

        m_buyTenBtn = transform.FindChild("LeftPanel/Buttons/BuyTenBtn/BuyTenBtn").GetComponent<UISprite>();
        m_buyTenPriceLab = transform.FindChild("LeftPanel/Buttons/BuyTenBtn/Diamond").GetComponent<UILabel>();

        m_timeLab = transform.FindChild("LeftPanel/Time").GetComponent<UILabel>();

        m_rewardScrollView = transform.FindChild("RightPanel/RewardPanel").GetComponent<UIScrollView>();
        m_rewardGrid = m_rewardScrollView.transform.FindChild("Grid").GetComponent<UIGrid>();

        m_timesSlider = transform.FindChild("RightPanel/Slider").GetComponent<UISlider>();
        m_rewardTips = m_timesSlider.transform.FindChild("Tips").GetComponent<UILabel>();
        m_timesLab = m_timesSlider.transform.FindChild("Progress").GetComponent<UILabel>();

        m_getRewardBtn = transform.FindChild("RightPanel/Button").GetComponent<UISprite>();
        m_rewardRedPoint = m_getRewardBtn.transform.FindChild("RedPoint").GetComponent<UISprite>();
        
        m_noRewardTips = transform.FindChild("RightPanel/Tips").GetComponent<UILabel>();

        m_bigScoreBg = transform.FindChild("RightPanel/BigScoreBg").gameObject;

        // After the grid relayouts (triggered by repositionNow in InitPage), the scroll view is
        // snapped back to its start.
        m_rewardGrid.onReposition = ResetPosition;

        t = transform.FindChild("RightPanel/Record");
        bigReward = transform.FindChild("RightPanel/Record/0").GetComponent<TreasureBoxRecordItem>();
        smallRewardParent = transform.FindChild("RightPanel/Record/ShowPanel/Grid").GetComponent<UIWrapContent>();
        m_rewardPrefab = transform.FindChild("RightPanel/Record/prefab").gameObject;
        rewardScrollbar = transform.FindChild("RightPanel/Record/ScrollBar").GetComponent<UIScrollBar>();

        m_mask = transform.FindChild("Mask").gameObject;

        panel = transform.FindChild("RightPanel/Record/ShowPanel").GetComponent<UIPanel>();
        oriPanelPos = panel.transform.localPosition;
        oriPanelOffset = panel.clipOffset;

        // m_lotteryRecordList takes the wrap content's existing children in hierarchy order;
        // InitPage, UpdateDataMsg and CheckEnough address these slots by index.
        smallRewardParent.onInitializeItem = OnUpdateItem;
        foreach (Transform child in smallRewardParent.transform)
        {
            m_lotteryRecordList.Add(child.GetComponent<TreasureBoxRecordItem>());
        }

        // The handlers only validate and send a request; the visible result comes later through
        // UpdateDataMsg.
        UIEventListener.Get(m_buyOneBtn.gameObject).onClick = DoBuyOnce;
        UIEventListener.Get(m_buyTenBtn.gameObject).onClick = DoBuyTenTimes;
        UIEventListener.Get(m_getRewardBtn.gameObject).onClick = GetReward;
    }

    private float lastTime;

    /// <summary>
    /// Handlers are registered only while enabled and removed in OnDisable, so a hidden panel does
    /// not react to activity updates.
    /// </summary>
    void OnEnable()
    {
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ActiveTreasureBoxUpdate), UpdateDataMsg);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ActiveTreasureBoxUpdateNew), UpdateInit);
    }

    void OnDisable()
    {
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ActiveTreasureBoxUpdate), UpdateDataMsg);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ActiveTreasureBoxUpdateNew), UpdateInit);
    }

    void Update()
    {
        // With four or fewer records every row fits without scrolling, so auto-scroll is switched
        // off each frame.
        if (recordList.Count <= 4)
        {
            canMove = false;
        }
        if (rewardScrollbar && canMove)
        {
            // Advances 0.3 per second, one full pass in about 3.3 s. Subtracting 1 instead of
            // resetting to 0 keeps the overshoot, e.g. 1.02 becomes 0.02.
            rewardScrollbar.value += 0.3f * Time.deltaTime;
            if (rewardScrollbar.value >= 1f)
            {
                rewardScrollbar.value = rewardScrollbar.value - 1f;
            }
            lastTime = Time.time;
        }
    }

    /// <summary>
    /// Rebuilds the whole panel from the template table and treasureHouseMsg. It is called on its
    /// own after a draw animation, after ShowReward and when CountTime ends, so it must cope with
    /// being run repeatedly.
    /// </summary>
    public override void InitPage()
    {
        int index = 0;
        int max = m_lotteryItemList.Count;

        // Cells are filled in the dictionary's enumeration order with reward = [id, count, type].
        // Templates beyond the number of cells are ignored; cells beyond the number of templates
        // keep their previous content.
        foreach (KeyValuePair<int, T_base_activity_treasure_house_Template> item in XMLManager.baseActivityTreasureHouse.DataSet)
        {
            if (index >= max)
            {
                break;
            }
            m_lotteryItemList[index].Init(item.Value.reward[0], item.Value.reward[1], (RewardType)item.Value.reward[2]); 

            index++;
        }
        // Stops the running countdown before a new one may be started at the end, so repeated
        // calls never run two countdowns. On the early returns below the countdown stays stopped.
        StopCoroutine("CountTime");
        if (UIManager.instance.treasureHouseMsg == null)
        {
            return;
        }
        // An endTime of 0 counts as already ended: the activity is flagged over and the close
        // event is raised with this panel's tag.
        if (UIManager.instance.treasureHouseMsg.endTime == 0)
        {
            GameManager.instrance.activeOverFlagList[ActiveName.TreasureBox] = 1;
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CloseActiveUi), new object[] { CasinoTag.TreasureBox, 1338 });
            return;
        }

        // Both times are second offsets from GameManager.startTime, so they are compared on the
        // same base.
        DateTime endDt = GameManager.startTime.AddSeconds(UIManager.instance.treasureHouseMsg.endTime);
        DateTime now = GameManager.startTime.AddSeconds(GameManager.uInfo.sysCurrentTime);
        if (now >= endDt)
        {
            GameManager.instrance.activeOverFlagList[ActiveName.TreasureBox] = 1;
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CloseActiveUi), new object[] { CasinoTag.TreasureBox, 1338 });
            return;
        }

        // needCount 0 means there is no progress reward; the else branch hides the slider, reward
        // grid and claim button and shows the tip instead.
        if (UIManager.instance.treasureHouseMsg.needCount > 0)
        {
            // The float cast avoids integer division: count 3 and needCount 10 give 0.3 rather
            // than 0.
            m_timesSlider.value = ((float)UIManager.instance.treasureHouseMsg.count) / UIManager.instance.treasureHouseMsg.needCount;
            m_timesLab.text = UIManager.instance.treasureHouseMsg.count + "/" + UIManager.instance.treasureHouseMsg.needCount;
            m_noRewardTips.enabled = false;
            m_rewardScrollView.gameObject.SetActive(true);
            m_timesSlider.gameObject.SetActive(true);
            m_getRewardBtn.gameObject.SetActive(true);
            // Until count reaches needCount the claim button is tinted black and its tip and red
            // point stay hidden; GetReward applies the same threshold.
            m_getRewardBtn.color = UIManager.instance.treasureHouseMsg.count >= UIManager.instance.treasureHouseMsg.needCount ? Color.white : Color.black;
            m_rewardTips.enabled = UIManager.instance.treasureHouseMsg.count >= UIManager.instance.treasureHouseMsg.needCount;
            m_rewardRedPoint.enabled = UIManager.instance.treasureHouseMsg.count >= UIManager.instance.treasureHouseMsg.needCount;

            // Parsed as rows of [id, count, type], the same layout as the template rewards.
            List<List<int>> itemList = MyTool.GetXmlSecondaryChild(UIManager.instance.treasureHouseMsg.reward);
            int len = itemList.Count;

            // Reuses pooled widgets. With 5 existing and 3 rewards, rows 0–2 are re-initialised
            // and rows 3–4 hidden. With 2 existing and 4 rewards, 2 are reused and 2 are fetched
            // from the pool.
            int currentLen = m_getRewardList.Count;
            for (int i = 0; i < len; ++i)
            {
                if (i >= currentLen)
                {
                    GameObject go = PoolManager.instrance.GetResource("UI_MailRewardItem", m_rewardGrid.transform);
                    m_getRewardList.Add(go.GetComponent<MailRewardItem>());
                }
                else if (!m_getRewardList[i].gameObject.activeSelf)
                {
                    m_getRewardList[i].gameObject.SetActive(true);
                }
                m_getRewardList[i].Init(itemList[i][0], itemList[i][1], (RewardType)itemList[i][2]);
            }
            if (len < currentLen)
            {
                for (int i = len; i < currentLen; ++i)
                {
                    m_getRewardList[i].gameObject.SetActive(false);
                }
            }

            // Requests a grid relayout, which ends in ResetPosition through onReposition.
            m_rewardGrid.repositionNow = true;
        }
        else
        {
            m_noRewardTips.enabled = true;
            m_rewardScrollView.gameObject.SetActive(false);
            m_timesSlider.gameObject.SetActive(false);
            m_getRewardBtn.gameObject.SetActive(false);
        }

        // A free draw replaces the price with a free label and red point, and the button is always
        // shown as usable.
        if (UIManager.instance.treasureHouseMsg.free > 0)
        {
            m_buyOneBtn.color = Color.white;
            ComTool.SetLabel(m_buyOneBtnLab, 664);
            m_buyOnePriceLab.gameObject.SetActive(false);
            m_freeRedPoint.enabled = true;
        }
        else
        {
            ComTool.SetLabel(m_buyOneBtnLab, 1649);
            m_buyOnePriceLab.gameObject.SetActive(true);
            m_buyOnePriceLab.text = UIManager.instance.treasureHouseMsg.one.ToString();
            // The black tint only signals that the ticket balance is below the price; DoBuyOnce
            // makes the real decision on the same values.
            if (GameManager.uInfo.ticket >= UIManager.instance.treasureHouseMsg.one)
            {
                m_buyOneBtn.color = Color.white;
            }
            else
            {
                m_buyOneBtn.color = Color.black;
            }
            m_freeRedPoint.enabled = false;
        }
        // The ten-draw tint compares only the ticket balance with the ten-draw price.
        m_buyTenPriceLab.text = UIManager.instance.treasureHouseMsg.ten.ToString();
        if (GameManager.uInfo.ticket >= UIManager.instance.treasureHouseMsg.ten)
        {
            m_buyTenBtn.color = Color.white;
        }
        else
        {
            m_buyTenBtn.color = Color.black;
        }
        int len2 = m_lotteryRecordList.Count;
        if (!string.IsNullOrEmpty(UIManager.instance.treasureHouseMsg.bigRewardLog))
        {
            m_bigScoreBg.gameObject.SetActive(true);
            bigReward.gameObject.SetActive(true);
            // Only the first row of the big log is shown. Each row is [name, id, num, type],
            // matching SetInfo's parameters.
            List<List<string>> records = MyTool.GetXmlSecondaryChildToString(UIManager.instance.treasureHouseMsg.bigRewardLog);
            bigReward.SetInfo(records[0][0], int.Parse(records[0][1]), int.Parse(records[0][2]), int.Parse(records[0][3]), true);
        }
        else
        {
            m_bigScoreBg.gameObject.SetActive(false);
            bigReward.gameObject.SetActive(false);
        }

        int recordLength = 0;
        if (!string.IsNullOrEmpty(UIManager.instance.treasureHouseMsg.smallRewardLog))
        {
            recordList = MyTool.GetXmlSecondaryChildToString(UIManager.instance.treasureHouseMsg.smallRewardLog);
            recordLength = recordList.Count;
            // Slots are written here only when there are at most four records, e.g. 3 records fill
            // slots 0–2. With 5 or more, nothing is written here and the wrap content fills the
            // slots through OnUpdateItem.
            for (int i = 0; i < recordLength && recordLength < 5; ++i)
            {
                m_lotteryRecordList[i].SetInfo(recordList[i][0], int.Parse(recordList[i][1]), int.Parse(recordList[i][2]), int.Parse(recordList[i][3]), false);
            }
        }

        // Slots past the record count are hidden. If smallRewardLog is empty, recordLength is 0
        // and all slots are hidden, while recordList keeps its previous rows.
        len2 = m_lotteryRecordList.Count;
        if (recordLength < len2)
        {
            for (int i = recordLength; i < len2; ++i)
            {
                m_lotteryRecordList[i].gameObject.SetActive(false);
            }
        }
        
        // Fractional seconds are truncated, e.g. 90.7 s remaining starts the countdown at 90.
        var dt = (endDt - now);
        m_countEndTime = (int)dt.TotalSeconds;
        StartCoroutine("CountTime");
        // A delayed pass that sets slot visibility from recordList once this refresh is done.
        Invoke("CheckEnough", 0.15f);
    }

    void ResetPosition()
    {
        m_rewardScrollView.ResetPosition();
    }

    /// <summary>
    /// Claim check mirrors InitPage's display rules: no progress reward shows message 1438, too few
    /// draws shows 1650, and only a full count sends request type 3.
    /// </summary>
    void GetReward(GameObject go)
    {
        if (UIManager.instance.treasureHouseMsg.needCount == 0)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1438));
            return;
        }
        if (UIManager.instance.treasureHouseMsg.count < UIManager.instance.treasureHouseMsg.needCount)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1650));
            return;
        }

        m_reqType = 3;
        TcpSend.ReqActiveTreasureBox(m_reqType);
    }

    /// <summary>
    /// A draw is sent when a free draw is left or the tickets cover the single price; otherwise the
    /// ticket purchase panel opens and a message is shown.
    /// </summary>
    void DoBuyOnce(GameObject go)
    {
        if (UIManager.instance.treasureHouseMsg.free > 0 || GameManager.uInfo.ticket >= UIManager.instance.treasureHouseMsg.one)
        {
            m_reqType = 1;
            TcpSend.ReqActiveTreasureBox(m_reqType);
        }
        else
        {
            GameObject buyPanel = PoolManager.instrance.GetResource("UI_BuyLotteryPanel", UIManager.instance.uiParent.transform, LayerMask.NameToLayer("UI"));
            buyPanel.GetComponent<BuyLotteryScript>().InitData(false);
            buyPanel = null;
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(5448));
        }
    }

    /// <summary>
    /// Ten draws go through with at least ten free draws or enough tickets for the ten-draw price.
    /// </summary>
    void DoBuyTenTimes(GameObject go)
    {
        if (UIManager.instance.treasureHouseMsg.free >= 10 || GameManager.uInfo.ticket >= UIManager.instance.treasureHouseMsg.ten)
        {
            m_reqType = 2;
            TcpSend.ReqActiveTreasureBox(m_reqType);
        }
        else
        {
            GameObject buyPanel = PoolManager.instrance.GetResource("UI_BuyLotteryPanel", UIManager.instance.uiParent.transform, LayerMask.NameToLayer("UI"));
            buyPanel.GetComponent<BuyLotteryScript>().InitData(false);
            buyPanel = null;
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(5448));
        }
    }

    /// <summary>
    /// Draw animation. For times 1, one highlight steps around the cells and, once the timer runs
    /// out, stops on the cell holding the first won item. For times 10, all effects pulse and then
    /// the won cells fade in. The timer starts at 2.5 and each step subtracts deltaTime·3/speed
    /// while waiting the same time.
    /// </summary>
    System.Collections.IEnumerator StartShowEffect(int times)
    {
        m_mask.SetActive(true);
        float second = 2.5f;
        int index = 0;
        
        UISprite lastEffect = null;

        float aphla = 0f;
        bool plus = true;
        bool find = false;

        // idList holds the first column (item ids) of getReward; the single draw only looks at
        // list[0][0].
        List<List<int>> list = MyTool.GetXmlSecondaryChild(UIManager.instance.treasureHouseMsg.getReward);
        int max = list.Count;
        List<int> idList = new List<int>();
        for (int i = 0; i < max; ++i)
        {
            idList.Add(list[i][0]);
        }
        float speed = 1f;

        max = m_effectList.Count;
        while (!find)
        {
            second -= Time.deltaTime * (1 / speed) * 3f;
            // speed is low outside the 0.5–1.75 band and higher inside it, so each step is long at
            // the start, short in the middle and long again at the end. With deltaTime 0.02, speed
            // 0.3 gives 0.2 s steps and speed 1 gives 0.06 s steps.
            if (second <= 0.5f || (second >= 1.75f))
            {
                speed = ((times == 1) ? 0.3f : 1);
            }
            else
            {
                speed = ((times == 1) ? 1 : 2);
            }
            // Single draw: the previous highlight is turned off and the next one on, wrapping at
            // the last cell. The match is tested on the cell just lit, before index moves on, so
            // that cell stays highlighted when find becomes true.
            if (times == 1)
            {
                if (null != lastEffect)
                {
                    lastEffect.enabled = false;
                }
                lastEffect = m_effectList[index];
                lastEffect.enabled = true;
                if (second <= 0f)
                {
                    if (m_lotteryItemList[index].GetItemId() == list[0][0])
                    {
                        find = true;
                    }
                }
                index++;
                if (index >= max)
                {
                    index = 0;
                }
            }
            else
            {
                // Ten draws: aphla climbs by 0.1 up to 1, then falls back to 0, and is applied to
                // every effect while the timer runs or aphla is above 0.
                if (plus)
                {
                    if (second > 0f || aphla > 0f)
                    {
                        aphla += 0.1f;
                        if (aphla >= 1f)
                        {
                            plus = false;
                        }
                    }
                    else
                    {
                        // Once the timer has run out and the pulse is back at 0, only cells whose
                        // item is in idList gain alpha. The loop ends when one of them rounds to
                        // 1, about halfway up.
                        for (int i = 0; i < max; ++i)
                        {
                            if (idList.Contains(m_lotteryItemList[i].GetItemId()))
                            {
                                m_effectList[i].alpha += 0.1f;
                                if (Mathf.RoundToInt(m_effectList[i].alpha) == 1)
                                {
                                    find = true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    aphla -= 0.1f;
                    if (aphla <= 0f)
                    {
                        plus = true;
                    }
                }
                if (second > 0f || aphla > 0)
                {
                    for (int i = 0; i < max; ++i)
                    {
                        m_effectList[i].enabled = true;
                        m_effectList[i].alpha = aphla;
                    }
                }
            }
            // The step wait depends on the frame's deltaTime, so the animation length follows the
            // frame rate.
            yield return new WaitForSeconds(Time.deltaTime * (1 / speed) * 3f);
        }
        // Final ten-draw state: won cells are shown at full alpha and the rest are hidden.
        if (times == 10)
        {
            for (int i = 0; i < max; ++i)
            {
                if (idList.Contains(m_lotteryItemList[i].GetItemId()))
                {
                    m_effectList[i].enabled = true;
                }
                else
                {
                    m_effectList[i].enabled = false;
                }
                m_effectList[i].alpha = 1f;
            }
        }
        // A short pause on the final highlight before the reward window opens; the mask comes off
        // only after the page has been rebuilt.
        yield return new WaitForSeconds(0.5f);
        ShowReward();

        InitPage();
        m_mask.SetActive(false);
        idList = null;
    }

    /// <summary>
    /// Answers the other update notification by re-finding both buy buttons and re-tinting them
    /// from the ticket balance. The null check uses Unity's overloaded comparison, which is true
    /// for a destroyed component.
    /// </summary>
    void UpdateInit(params object[] args)
    {
        if (null != this)
        {
            m_buyOneBtn = transform.FindChild("LeftPanel/Buttons/BuyOneBtn/BuyOneBtn").GetComponent<UISprite>();
            m_buyTenBtn = transform.FindChild("LeftPanel/Buttons/BuyTenBtn/BuyTenBtn").GetComponent<UISprite>();

            if (GameManager.uInfo.ticket >= UIManager.instance.treasureHouseMsg.one)
            {
                m_buyOneBtn.color = Color.white;
            }
            else
            {
                m_buyOneBtn.color = Color.black;
            }
            if (GameManager.uInfo.ticket >= UIManager.instance.treasureHouseMsg.ten)
            {
                m_buyTenBtn.color = Color.white;
            }
            else
            {
                m_buyTenBtn.color = Color.black;
            }
        }
    }

    /// <summary>
    /// Parsed small winner log shared by Update, OnUpdateItem and CheckEnough; each row is [name,
    /// id, num, type].
    /// </summary>
    List<List<string>> recordList = new List<List<string>>();

    void UpdateDataMsg(params object[] args)
    {
        // args[0] must be a boxed int. 1 is a log refresh; any other value is treated as the
        // answer to this panel's last request.
        int type = (int)args[0];
        if (type == 1)
        {
            if (m_mask.gameObject.activeSelf)
            {
                return;
            }
            // The wrap content is disabled while the slots are rewritten and re-enabled
            // afterwards; auto-scroll is stopped over the same span.
            smallRewardParent.enabled = false;
            canMove = false;
            int len2 = m_lotteryRecordList.Count;
            if (!string.IsNullOrEmpty(UIManager.instance.treasureHouseMsg.bigRewardLog))
            {
                m_bigScoreBg.gameObject.SetActive(true);
                bigReward.gameObject.SetActive(true);
                List<List<string>> records = MyTool.GetXmlSecondaryChildToString(UIManager.instance.treasureHouseMsg.bigRewardLog);
                bigReward.SetInfo(records[0][0], int.Parse(records[0][1]), int.Parse(records[0][2]), int.Parse(records[0][3]), true);
            }
            else
            {
                m_bigScoreBg.gameObject.SetActive(false);
                bigReward.gameObject.SetActive(false);
            }

            int recordLength = 0;
            if (!string.IsNullOrEmpty(UIManager.instance.treasureHouseMsg.smallRewardLog))
            {
                recordList = MyTool.GetXmlSecondaryChildToString(UIManager.instance.treasureHouseMsg.smallRewardLog);
                recordLength = recordList.Count;
            }

            len2 = m_lotteryRecordList.Count;
            // The slots are rewritten directly only when there are fewer records than slots;
            // otherwise the slots keep what OnUpdateItem last gave them.
            if (recordLength < len2)
            {
                for (int i = 0; i < len2; ++i)
                {
                    if (i < recordLength)
                    {
                        m_lotteryRecordList[i].SetInfo(recordList[i][0], int.Parse(recordList[i][1]), int.Parse(recordList[i][2]), int.Parse(recordList[i][3]), false);
                        m_lotteryRecordList[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        m_lotteryRecordList[i].gameObject.SetActive(false);
                    }
                }
            }
            smallRewardParent.enabled = true;
            // Auto-scroll resumes only with more than four records, the same threshold Update
            // enforces.
            canMove = recordList.Count <= 4 ? false : true;
            return;
        }
        else
        {
            // m_reqType still holds the kind of the last request, so the draw animation matches
            // what was bought. The progress bar is updated at once, before the animation ends.
            if (m_reqType == 1)
            {
                StartCoroutine(StartShowEffect(1));
                m_timesSlider.value = ((float)UIManager.instance.treasureHouseMsg.count) / UIManager.instance.treasureHouseMsg.needCount;
                m_timesLab.text = UIManager.instance.treasureHouseMsg.count + "/" + UIManager.instance.treasureHouseMsg.needCount;
            }
            else if (m_reqType == 2)
            {
                StartCoroutine(StartShowEffect(10));
                m_timesSlider.value = ((float)UIManager.instance.treasureHouseMsg.count) / UIManager.instance.treasureHouseMsg.needCount;
                m_timesLab.text = UIManager.instance.treasureHouseMsg.count + "/" + UIManager.instance.treasureHouseMsg.needCount;
            }
            else
            {
                // Claims (type 3) have no animation and go straight to the reward window.
                ShowReward();
            }
            List<List<string>> records = MyTool.GetXmlSecondaryChildToString(UIManager.instance.treasureHouseMsg.smallRewardLog);
            // Logs are rewritten on type 2, or on type 0 after a ten-draw when the small log has
            // fewer than 15 rows.
            if (type == 2 || (type == 0 && m_reqType == 2 && records.Count < 15))
            {
                if (!string.IsNullOrEmpty(UIManager.instance.treasureHouseMsg.bigRewardLog))
                {
                    List<List<string>> records2 = MyTool.GetXmlSecondaryChildToString(UIManager.instance.treasureHouseMsg.bigRewardLog);
                    bigReward.SetInfo(records2[0][0], int.Parse(records2[0][1]), int.Parse(records2[0][2]), int.Parse(records2[0][3]), true);
                }
                if (!string.IsNullOrEmpty(UIManager.instance.treasureHouseMsg.smallRewardLog))
                {
                    recordList = MyTool.GetXmlSecondaryChildToString(UIManager.instance.treasureHouseMsg.smallRewardLog);
                    int recordLength = recordList.Count;
                    int len2 = m_lotteryRecordList.Count;
                    for (int i = 0; i < len2; ++i)
                    {
                        if (i < recordLength)
                        {
                            m_lotteryRecordList[i].SetInfo(recordList[i][0], int.Parse(recordList[i][1]), int.Parse(recordList[i][2]), int.Parse(recordList[i][3]), false);
                            m_lotteryRecordList[i].gameObject.SetActive(true);
                        }
                        else
                        {
                            m_lotteryRecordList[i].gameObject.SetActive(false);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Converts getReward rows [id, count, type] to ArenRewardItem and opens the shared reward
    /// window on the hall view. It ends with InitPage even when there is no reward.
    /// </summary>
    void ShowReward()
    {
        if (!string.IsNullOrEmpty(UIManager.instance.treasureHouseMsg.getReward))
        {
            List<List<int>> list = MyTool.GetXmlSecondaryChild(UIManager.instance.treasureHouseMsg.getReward);
            int max = list.Count;
            if (max > 0)
            {
                List<ArenRewardItem> rewardInfoList = new List<ArenRewardItem>();
                for (int i = 0; i < max; ++i)
                {
                    ArenRewardItem item = new ArenRewardItem();
                    item.id = list[i][0];
                    item.itemNum = list[i][1];
                    item.type = (RewardType)list[i][2];
                    rewardInfoList.Add(item);
                    item = null;
                }
                // max is reassigned before the lambda is created; the lambda captures the
                // variable, so it loops over the effect count, not the reward count.
                max = m_effectList.Count;
                GameManager.instrance.GetShowRewardUI(UIManager.instance.hallView.transform, rewardInfoList, delegate ()
                {
                    // Passed to the reward window as its callback: it hides every effect and
                    // resets its alpha to 1 for the next draw.
                    for (int i = 0; i < max; ++i)
                    {
                        m_effectList[i].enabled = false;
                        m_effectList[i].alpha = 1f;
                    }
                });
                rewardInfoList = null;
            }
        }

        InitPage();
    }

    /// <summary>
    /// Renders the remaining time once per second. Example: 93784 s gives day 1 (86400), then 7384
    /// s gives hour 2 (7200), then 184 s gives minute 3. The label shows days, hours and minutes if
    /// days &gt; 0, hours and minutes if hours &gt; 0, else minutes only.
    /// </summary>
    System.Collections.IEnumerator CountTime()
    {
        while (m_countEndTime > 0)
        {
            int day = m_countEndTime / Day;     // 除去天
            int houre = (m_countEndTime - day * Day) / Hour;   // 除去小时
            int minute = (m_countEndTime - day * Day - houre * Hour) / 60; // 除去分钟
            // Under a minute still shows 1 minute, so the label never reads 0.
            if (minute < 1)
            {
                minute = 1;
            }
            if (day > 0)
            {
                ComTool.SetReplaceLabel(m_timeLab, 1647, day, houre, minute);
            }
            else if (houre > 0)
            {
                ComTool.SetReplaceLabel(m_timeLab, 997, houre, minute);
            }
            else
            {
                ComTool.SetReplaceLabel(m_timeLab, 1648, minute);
            }

            m_countEndTime--;
            // Polls the log after each decrement that reaches a multiple of 10, e.g. 91 → 90, and
            // also on the final 1 → 0.
            if ((m_countEndTime % 10) == 0)
            {
                TcpSend.ReqTreasureHouseLog();
            }
            yield return new WaitForSeconds(1f);
        }
        // When the countdown reaches 0, InitPage re-checks the end time against the current time.
        InitPage();
    }

    /// <summary>
    /// Fills a recycled row. realIndex keeps growing, or turns negative, as the list wraps, so it
    /// is folded: first |realIndex % 100|, then, if that is still out of range, |realIndex %
    /// count|. With 7 records and realIndex -12: 12 ≥ 7, then -12 % 7 = -5, so row 5. With no
    /// records the row is left unchanged.
    /// </summary>
    void OnUpdateItem(GameObject go, int index, int realIndex)
    {
        if (recordList.Count <= 4)
        {
            // Requires at least four slots; with four or fewer records the first four fixed slots
            // are hidden.
            for (int i = 0; i < 4; ++i)
            {
                m_lotteryRecordList[i].gameObject.SetActive(false);
            }
        }
        int temp = Mathf.Abs(realIndex % 100);
        if (temp >= recordList.Count)
        {
            if (recordList.Count > 0)
            {
                temp = Mathf.Abs(realIndex % recordList.Count);
            }
            else
            {
                return;
            }
        }
        go.GetComponent<TreasureBoxRecordItem>().SetInfo(recordList[temp][0], int.Parse(recordList[temp][1]), int.Parse(recordList[temp][2]), int.Parse(recordList[temp][3]), false);
    }

    /// <summary>
    /// With four or fewer records exactly the first recordList.Count slots are shown, e.g. 2
    /// records leave slots 0–1 visible and the rest hidden.
    /// </summary>
    void CheckEnough()
    {
        if (recordList.Count <= 4)
        {
            for (int i = 0; i < m_lotteryRecordList.Count; ++i)
            {
                m_lotteryRecordList[i].gameObject.SetActive(i < recordList.Count);
            }
        }
    }
    UIPanel panel;
    Vector3 oriPanelPos;
    Vector2 oriPanelOffset;
}


/// <summary>
/// One winner-log line: a player name plus reward text, coloured by quality. Expects "Name" and
/// "Item" children.
/// </summary>
public class TreasureBoxRecordItem : MonoBehaviour
{
    private UILabel m_nameLab;
    private UILabel m_itemDesp;

    void Awake()
    {
        m_nameLab = transform.FindChild("Name").GetComponent<UILabel>();
        m_itemDesp = transform.FindChild("Item").GetComponent<UILabel>();
    }

    /// <summary>
    /// Big-log entries get a yellow name, the others white. Currency-like types use fixed texts
    /// with quality 3 (Essence 5). Types not listed keep quality 1 and keep the label's previous
    /// text, to which the count is then appended.
    /// </summary>
    public void SetInfo(string player_name, int id, int num, int type, bool is_big_log)
    {
        m_nameLab.text = player_name;
        if (is_big_log)
        {
            m_nameLab.color = Color.yellow;
        }
        else
        {
            m_nameLab.color = Color.white;
        }
       
        int quality = 1;
        switch((RewardType)type)
        {
            case RewardType.Gold:
                m_itemDesp.text = XMLManager.GetContentDSTplt(6038);
                quality = 3;
                break;
            case RewardType.Diamond:
                m_itemDesp.text = XMLManager.GetContentDSTplt(6039);
                quality = 3;
                break;
            case RewardType.Item:
                m_itemDesp.text = XMLManager.GetBaseItemSDTplt(id).name;
                quality = XMLManager.GetBaseItemSDTplt(id).quality;
                break;
            case RewardType.Equip:
                // An equip id missing from the base equip table is mapped through GetGodequip to
                // its equip_type before name and quality are looked up.
                if (!XMLManager.baseEquipDS.HasTemplate(id))
                {
                    id = XMLManager.GetGodequip(id).equip_type;
                }
                m_itemDesp.text = XMLManager.GetBaseEquipDSTplt(id).name;
                quality = XMLManager.GetBaseEquipDSTplt(id).quality;
                break;
            case RewardType.MagicStone:
                m_itemDesp.text = XMLManager.GetContentDSTplt(6040);
                quality = 3;
                break;
            case RewardType.Exp:
                m_itemDesp.text = XMLManager.GetContentDSTplt(6041);
                quality = 3;
                break;
            case RewardType.Power:
                m_itemDesp.text = XMLManager.GetContentDSTplt(6042);
                quality = 3;
                break;
            case RewardType.Essence:
                m_itemDesp.text = XMLManager.GetContentDSTplt(6043);
                quality = 5;
                break;
        }
        // The count is appended to the reward text, e.g. " * 5".
        m_itemDesp.text += " * " + num.ToString();
        m_itemDesp.color = UIManager.instance.getColor(quality);
    }
}
