/*
 * Shows the charge ranking or the consume ranking, depending on Type. OnEnable requests the data
 * and listens for the refresh event, and each refresh runs Init. Init closes the activity when it
 * has ended. Otherwise it fills the labels, pooled rank rows and pooled reward rows, and starts a
 * countdown that runs Init again at zero. InitPage is empty, so the refresh event drives all
 * filling.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using selvavel.proto.message;
using System;

public class ConsumeRankView : View
{
    private const int ChargeRankType = 1;

    private const int ActiveClosedFlag = 1;

    private const int RankNotActiveContentId = 1338;

    private const int LeastDiamondTipId = 2542;

    private const int ChargeTipId = 2543;

    private const int ConsumeTipId = 2551;

    private const int SelfRankTipId = 2544;

    private const int CountdownDayTipId = 1647;

    private const int CountdownHourTipId = 997;

    private const int CountdownMinTipId = 1648;

    private const int ChargeRankRewardType = 9;

    private const int ConsumeRankRewardType = 10;

    /// <summary>
    /// 1 selects the charge ranking and any other value the consume ranking; the value is also sent
    /// as the request type.
    /// </summary>
    public int Type = ChargeRankType;

    /// <summary>
    /// Seconds in a day and in an hour, used to split the countdown.
    /// </summary>
    private const int Day = 24 * 60 * 60;

    private const int Hour = 60 * 60;

    private UILabel m_time;

    private UILabel m_leastDiamond;

    private UIScrollView m_InfoView;

    private UITable m_InfoTable;

    private GameObject m_chargeBtn;

    private UILabel m_myCharge;

    private UILabel m_myRank;

    private UIScrollView m_rewardView;

    private UITable m_rewardTable;

    private List<ConsumeRankInfoItem> infoItemList = new List<ConsumeRankInfoItem>();

    private List<ConsumeRankRewardItem> rewardItemList = new List<ConsumeRankRewardItem>();

    /// <summary>
    /// Seconds left until the end time; CountTime lowers it by one per second.
    /// </summary>
    private int m_countEndTime;

    private void Awake()
    {
        m_time = transform.FindChild("Time").GetComponent<UILabel>();
        m_leastDiamond = transform.FindChild("LeastTip").GetComponent<UILabel>();
        m_InfoView = transform.FindChild("InfoList").GetComponent<UIScrollView>();
        m_InfoTable = transform.FindChild("InfoList/Table").GetComponent<UITable>();
        m_chargeBtn = transform.FindChild("ChargeBtn").gameObject;
        m_myCharge = transform.FindChild("MyCharge").GetComponent<UILabel>();
        m_myRank = transform.FindChild("MyRank").GetComponent<UILabel>();
        m_rewardView = transform.FindChild("RewardList").GetComponent<UIScrollView>();
        m_rewardTable = transform.FindChild("RewardList/Table").GetComponent<UITable>();

        UIEventListener.Get(m_chargeBtn).onClick = EnterCharge;
    }

    private void OnEnable()
    {
        TcpSend.ReqChargeConsumeRankMsg(Type);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshChargeConsumeRankData), UpdateData);
    }

    private void OnDisable()
    {
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshChargeConsumeRankData), UpdateData);
    }

    public override void InitPage()
    {
    }

    private void Init()
    {
        // Stops a running countdown first so that only one runs. Nothing else happens while
        // chargeConsumeRankList is null.
        StopCoroutine("CountTime");
        if (UIManager.instance.chargeConsumeRankList != null)
        {
            // An endTime of 0 counts as closed. The flag for this ranking is set to 1, and
            // Action_CloseActiveUi is raised with the tag and text id; CasinoPanelView handles
            // that event by hiding the tag and view at that index.
            if (UIManager.instance.chargeConsumeRankList.endTime == 0)
            {
                if (Type == ChargeRankType)
                {
                    GameManager.instrance.activeOverFlagList[ActiveName.ChargeRank] = ActiveClosedFlag;
                    NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CloseActiveUi), ActiveTag.ChargeRank, RankNotActiveContentId);
                }
                else
                {
                    GameManager.instrance.activeOverFlagList[ActiveName.ConsumeRank] = ActiveClosedFlag;
                    NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CloseActiveUi), ActiveTag.ConsumeRank, RankNotActiveContentId);
                }
                return;
            }


            // Both values are second offsets from GameManager.startTime, turned into DateTime
            // values so they can be compared.
            DateTime endTime = GameManager.startTime.AddSeconds(UIManager.instance.chargeConsumeRankList.endTime);
            DateTime curTime = GameManager.startTime.AddSeconds(GameManager.uInfo.sysCurrentTime);
            if (curTime >= endTime)
            {
                if (Type == ChargeRankType)
                {
                    GameManager.instrance.activeOverFlagList[ActiveName.ChargeRank] = ActiveClosedFlag;
                    NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CloseActiveUi), ActiveTag.ChargeRank, RankNotActiveContentId);
                }
                else
                {
                    GameManager.instrance.activeOverFlagList[ActiveName.ConsumeRank] = ActiveClosedFlag;
                    NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CloseActiveUi), ActiveTag.ConsumeRank, RankNotActiveContentId);
                }
                return;
            }

            // Entry 0 of the configured list is the minimum for charging and entry 1 for
            // consuming, so the list needs both entries.
            List<int> diamondData = MyTool.GetXmlChild(GameManager.ChargeConsumeRankNeedDiamond);
            if (Type == ChargeRankType)
            {
                ComTool.SetReplaceLabel(m_leastDiamond, LeastDiamondTipId, diamondData[0]);

                ComTool.SetReplaceLabel(m_myCharge, ChargeTipId, UIManager.instance.chargeConsumeRankList.myScore);
            }
            else
            {
                ComTool.SetReplaceLabel(m_leastDiamond, LeastDiamondTipId, diamondData[1]);
                ComTool.SetReplaceLabel(m_myCharge, ConsumeTipId, UIManager.instance.chargeConsumeRankList.myScore);
            }

            ComTool.SetReplaceLabel(m_myRank, SelfRankTipId, UIManager.instance.chargeConsumeRankList.myRank);

            int count = 0;
            int length = UIManager.instance.chargeConsumeRankList.rankList.Count;
            for (int i = 0; i < length; i++)
            {
                if (i >= infoItemList.Count)
                {
                    GameObject obj = PoolManager.instrance.GetResource("UI_ConsumeRankInfoItem", m_InfoTable.transform, LayerMask.NameToLayer("UI"));
                    infoItemList.Add(obj.GetComponent<ConsumeRankInfoItem>());
                }
                else
                {
                    infoItemList[i].gameObject.SetActive(true);
                }
                // count equals i here, so rows alternate their background starting from row 0.
                infoItemList[i].Init(count, UIManager.instance.chargeConsumeRankList.rankList[i]);
                count++;
            }

            if (length < infoItemList.Count)
            {
                length = infoItemList.Count;
                for (int i = count; i < length; i++)
                {
                    infoItemList[i].gameObject.SetActive(false);
                }
            }

            m_InfoTable.repositionNow = true;

            count = 0;
            // Walks every rank-award template and keeps type 9 for charge or 10 for consume. A new
            // row is initialised when created; a reused row is only reactivated and keeps the
            // content it was created with.
            foreach (KeyValuePair<int, T_base_rankaward_Template> kv in XMLManager.baseRankAwardDS.DataSet)
            {
                if (Type == ChargeRankType)
                {
                    if (kv.Value.type != ChargeRankRewardType)
                    {
                        continue;
                    }
                    if (count >= rewardItemList.Count)
                    {
                        GameObject obj = PoolManager.instrance.GetResource("UI_ConsumeRankRewardItem", m_rewardTable.transform, -1);
                        obj.GetComponent<ConsumeRankRewardItem>().init(count, kv.Value);
                        rewardItemList.Add(obj.GetComponent<ConsumeRankRewardItem>());
                    }
                    else
                    {
                        rewardItemList[count].gameObject.SetActive(true);
                    }
                    count++;
                }
                else
                {
                    if (kv.Value.type != ConsumeRankRewardType)
                    {
                        continue;
                    }
                    if (count >= rewardItemList.Count)
                    {
                        GameObject obj = PoolManager.instrance.GetResource("UI_ConsumeRankRewardItem", m_rewardTable.transform, -1);
                        obj.GetComponent<ConsumeRankRewardItem>().init(count, kv.Value);
                        rewardItemList.Add(obj.GetComponent<ConsumeRankRewardItem>());
                    }
                    else
                    {
                        rewardItemList[count].gameObject.SetActive(true);
                    }
                    count++;
                }
            }

            if (count < rewardItemList.Count)
            {
                length = rewardItemList.Count;
                for (int i = count; i < length; i++)
                {
                    rewardItemList[i].gameObject.SetActive(false);
                }
            }

            m_rewardTable.repositionNow = true;

            // Remaining whole seconds, with the fraction dropped.
            m_countEndTime = (int)(endTime - curTime).TotalSeconds;
            StartCoroutine("CountTime");

        }
    }

    private void UpdateData(params object[] args)
    {
        Init();
    }

    void EnterCharge(GameObject obj)
    {

        // Switches to the recharge panel, then calls SetEnterTaget(0) if the last panel has a
        // RechargeView.
        UIManager.instance.SetState(UIState.UI_RechargePanel, false);
        if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
        {
            UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
        }
    }

    /// <summary>
    /// Each pass updates the label, lowers the counter and waits one second. 90061 seconds splits
    /// into 1 day, 1 hour and 1 minute, so the day template is used. Minutes below 1 show as 1. At
    /// zero, Init runs again and checks the end time.
    /// </summary>
    IEnumerator CountTime()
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
                ComTool.SetReplaceLabel(m_time, CountdownDayTipId, day, houre, minute);
            }
            else if (houre > 0)
            {
                ComTool.SetReplaceLabel(m_time, CountdownHourTipId, houre, minute);
            }
            else
            {
                ComTool.SetReplaceLabel(m_time, CountdownMinTipId, minute);
            }

            m_countEndTime--;
            yield return new WaitForSeconds(1);
        }
        Init();
    }
}
