/*
 * Drives a consumption activity page with two parts: a progress reward that can be claimed once
 * spending reaches a threshold, and a digit wheel that reveals a diamond prize. Button clicks send
 * request code 1 for the reward or 2 for a draw, and answers are handled through the
 * NewConsumeAward event, whose diamond field decides which part handles them. A draw splits the
 * diamond amount into digits and spins one column per digit, starting from the right every half
 * second. The columns stop right to left, each landing raising NextLuckDraw to stop the next, and
 * after the last one the prize popup shows and the message updates the activity state.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using selvavel.proto.message;

public class NewConsume : View
{
    /// <summary>
    /// Index in lineList of the column to stop next. It counts down from the rightmost column and
    /// goes below zero once every column has been handled.
    /// </summary>
    private int lastLineIndex = 0;
    /// <summary>
    /// Index in lineList of the column to start spinning next. It counts down from the rightmost
    /// column.
    /// </summary>
    private int startLineIndex = 0;
    /// <summary>
    /// Last answer received. ShowAward reads its sign, and the popup callback in ShowDiamond reads
    /// its stage and count after the spin ends.
    /// </summary>
    private NewConsumeDataMsg newConsumeDataMsg;
    /// <summary>
    /// The seven digit columns built by InitDrawLine, with index 0 at the left and 6 at the right.
    /// </summary>
    private List<UILuckDrawLine> lineList = new List<UILuckDrawLine>();

    public NewConsume()
    {
    }

    private void Awake()
    {
        InitWidgets();
        RegisterEvent();
        // Columns are built once here, so lineList holds seven entries for the lifetime of the
        // page.
        InitDrawLine();
    }

    private void OnEnable()
    {
        // Handlers are bound only while the page is enabled, so an answer raised while it is
        // disabled is not handled here.
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_NewConsumeAward), SetLuckDrawNum);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_NextLuckDraw), SetNextStopEvent);
    }

    private void OnDisable()
    {
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_NewConsumeAward), SetLuckDrawNum);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_NextLuckDraw), SetNextStopEvent);

        CancelInvoke("SetStart");
        CancelInvoke("SetNextStop");
    }

    private void InitWidgets()
    {
        mConsumeSlider = GetChildComponent<UISlider>("UI_Reward_Panel/UI_Progress");
        mSliderText = GetChildComponent<UILabel>("UI_Reward_Panel/UI_Progress/Label");
        m_RewardContent = GetChildComponent<UILabel>("UI_Reward_Panel/UI_Reward_Content");
        rewardItem = GetChildComponent<MailRewardItem>("UI_Reward_Panel/Item");
        m_GetBtnSprite = GetChildComponent<UISprite>("UI_Reward_Panel/UI_Get_Btn");

        CurrentConsumeLabel = GetChildComponent<UILabel>("UI_LuckDraw_Panel/CurrentConsume");
        TargetConsumeLabel = GetChildComponent<UILabel>("UI_LuckDraw_Panel/TargetConsume");
        luckDrawNumLabel = GetChildComponent<UILabel>("UI_LuckDraw_Panel/LuckDrawNum");
        WillGetMoneyLabel = GetChildComponent<UILabel>("UI_LuckDraw_Panel/WillGetMoney");
        mLuckDrawBtnSprite = GetChildComponent<UISprite>("UI_LuckDraw_Panel/UI_Draw_Btn");
        m_TargetLabelObj = FindChildObj("UI_LuckDraw_Panel/TargetFinish");
    }

    private void RegisterEvent()
    {
        RegisterOnClick("UI_Reward_Panel/UI_Get_Btn", OnClickGetReward);
        RegisterOnClick("UI_LuckDraw_Panel/UI_Draw_Btn", OnClickStartLuckDraw);
    }

    public override void InitPage()
    {
        base.InitPage();
        SetRewardInfo();
        UpdateConsumeStage();
        SetGetBtnState();
        SetLuckDrawBtnState();

        UpdateLuckDrawNum();

        InitActivityTime();
    }

    private void InitActivityTime()
    {
        UILabel activeTime = GetChildComponent<UILabel>("ActiveTime");
        // Text 7013 gets the open and close dates as month and day only, in that order.
        ComTool.SetReplaceLabel(activeTime, 7013, SingletonObject<ActivityManager>.Instance.OpenTime.Month,
            SingletonObject<ActivityManager>.Instance.OpenTime.Day,
            SingletonObject<ActivityManager>.Instance.CloseTime.Month,
            SingletonObject<ActivityManager>.Instance.CloseTime.Day);
    }

    /// <summary>
    /// The message is stored for the later steps. A positive diamond amount is treated as a draw
    /// result and spins the wheel, while zero or less is treated as the progress reward being
    /// claimed.
    /// </summary>
    public void SetLuckDrawNum(params System.Object[] args)
    {
        newConsumeDataMsg = (NewConsumeDataMsg)args[0];

        if (newConsumeDataMsg.diamond > 0)
        {
            StartLuckDraw();
        }
        else
        {
            ShowAward();
        }
    }

    #region 进度奖励

    private UISlider mConsumeSlider { get; set; }
    private UILabel mSliderText { get; set; }

    private UILabel m_RewardContent { get; set; }//奖励描述

    private MailRewardItem rewardItem { get; set; }//奖励Item

    private UISprite m_GetBtnSprite { get; set; }//获取按钮Sprite

    private void SetGetBtnState()
    {
        SetActive("UI_Reward_Panel/UI_Get_Btn/RedPoint", SingletonObject<ActivityManager>.Instance.EnableGetReward());
        // White marks a claimable reward and black an unavailable one. The same check also drives
        // the red point.
        m_GetBtnSprite.color = SingletonObject<ActivityManager>.Instance.EnableGetReward() ? Color.white : Color.black;

        // Once the reward is claimed, the title switches to text 772. Nothing in this method
        // switches it back.
        if (SingletonObject<ActivityManager>.Instance.IsGetReward)
        {
            SetLabel("UI_Reward_Panel/UI_Get_Btn/Title", 772);
        }
    }

    private void SetRewardInfo()
    {
        SetLabel(mSliderText, string.Format("{0}/{1}", SingletonObject<ActivityManager>.Instance.CurrentConsume,
            SingletonObject<ActivityManager>.Instance.RewardNeedDiamond));
        // Fill ratio from float division, for example 300 spent of 1000 needed gives 0.3. The
        // value is not clamped here.
        mConsumeSlider.value = (float)SingletonObject<ActivityManager>.Instance.CurrentConsume / (float)SingletonObject<ActivityManager>.Instance.RewardNeedDiamond;

        // The first award entry holds an id at 0 and a reward type at 1. Only the Item and Equip
        // types fill the icon and description; any other type leaves them as they were.
        int itemID = SingletonObject<ActivityManager>.Instance.awards[0][0];
        RewardType type = (RewardType)SingletonObject<ActivityManager>.Instance.awards[0][1];

        switch (type)
        {
            case RewardType.Item:
                T_base_item_Template itemTpl = XMLManager.GetBaseItemSDTplt(itemID);
                rewardItem.Init(itemID, 0, RewardType.Item);
                SetLabel(m_RewardContent, string.Format(XMLManager.GetContentDSTplt(7005), SingletonObject<ActivityManager>.Instance.RewardNeedDiamond, itemTpl.name));
                break;
            case RewardType.Equip:
                T_base_equip_Template equipTpl = XMLManager.GetBaseEquipDSTplt(itemID);
                rewardItem.Init(itemID, 0, RewardType.Equip);
                SetLabel(m_RewardContent, string.Format(XMLManager.GetContentDSTplt(7005), SingletonObject<ActivityManager>.Instance.RewardNeedDiamond, equipTpl.name));
                break;
        }
    }

    private void OnClickGetReward(GameObject go)
    {
        // Request code 1 is sent only when the reward is claimable. Otherwise a message tells
        // whether it was already claimed (7007) or not yet reached (7006).
        if (SingletonObject<ActivityManager>.Instance.EnableGetReward())
        {
            TcpSend.RequestConsumeActivity(1);
        }
        else if (SingletonObject<ActivityManager>.Instance.IsGetReward)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(7007));
        }
        else
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(7006));
        }
    }

    private void ShowAward()
    {
        // Claim state comes from the answer's sign, with 1 meaning claimed, rather than being set
        // on click.
        SingletonObject<ActivityManager>.Instance.IsGetReward = (newConsumeDataMsg.sign == 1);

        List<ArenRewardItem> list = new List<ArenRewardItem>();
        // Only id and type are set, so the popup gets the first award with no count filled in
        // here.
        ArenRewardItem item = new ArenRewardItem();
        item.id = SingletonObject<ActivityManager>.Instance.awards[0][0];
        item.type = (RewardType)SingletonObject<ActivityManager>.Instance.awards[0][1];
        list.Add(item);
        GameManager.instrance.GetShowRewardUI(UIManager.instance.hallView.transform, list);

        SingletonObject<ActivityManager>.Instance.UpdateRedPoint();

        SetGetBtnState();
    }

    #endregion

    #region 转盘抽奖

    private UILabel CurrentConsumeLabel { get; set; }
    private UILabel TargetConsumeLabel { get; set; }
    private UILabel luckDrawNumLabel { get; set; }
    private UILabel WillGetMoneyLabel { get; set; }

    private GameObject m_TargetLabelObj { get; set; }

    private UISprite mLuckDrawBtnSprite { get; set; }

    //抽奖钻石数量
    private int DiamondNum { get; set; }

    private void UpdateConsumeStage()
    {
        // Only spending strictly above MaxConsume makes the finish marker replace the current and
        // target labels; at exactly MaxConsume they still show. The prize range text is set the
        // same way in both branches.
        if (SingletonObject<ActivityManager>.Instance.CurrentConsume > SingletonObject<ActivityManager>.Instance.MaxConsume)
        {
            SetActive(m_TargetLabelObj, true);
            SetActive(CurrentConsumeLabel, false);
            SetActive(TargetConsumeLabel, false);

            SetLabel(WillGetMoneyLabel, string.Format(XMLManager.GetContentDSTplt(7003),
            SingletonObject<ActivityManager>.Instance.StageNeedMin, SingletonObject<ActivityManager>.Instance.StageNeedMax));
        }
        else
        {
            SetActive(m_TargetLabelObj, false);
            SetLabel(CurrentConsumeLabel, string.Format(XMLManager.GetContentDSTplt(7001), SingletonObject<ActivityManager>.Instance.CurrentConsume));
            SetLabel(TargetConsumeLabel, string.Format(XMLManager.GetContentDSTplt(7002), SingletonObject<ActivityManager>.Instance.TargetConsume));
            SetLabel(WillGetMoneyLabel, string.Format(XMLManager.GetContentDSTplt(7003),
                SingletonObject<ActivityManager>.Instance.StageNeedMin, SingletonObject<ActivityManager>.Instance.StageNeedMax));
        }
    }

    private void UpdateLuckDrawNum()
    {
        // With no draws left and the target already reached, text 7009 replaces the count. Any
        // other case shows the count through text 7004.
        if (SingletonObject<ActivityManager>.Instance.LuckDrawNum == 0 && SingletonObject<ActivityManager>.Instance.CurrentConsume >= SingletonObject<ActivityManager>.Instance.TargetConsume)
        {
            SetLabel(luckDrawNumLabel, XMLManager.GetContentDSTplt(7009));
        }
        else
        {
            SetLabel(luckDrawNumLabel, string.Format(XMLManager.GetContentDSTplt(7004), SingletonObject<ActivityManager>.Instance.LuckDrawNum));
        }
    }

    private void SetLuckDrawBtnState()
    {
        mLuckDrawBtnSprite.color = SingletonObject<ActivityManager>.Instance.EnableLuckDraw() ? Color.white : Color.black;
        SetActive("UI_LuckDraw_Panel/UI_Draw_Btn/RedPoint", SingletonObject<ActivityManager>.Instance.EnableLuckDraw());
    }

    private void InitDrawLine()
    {
        var parObj = FindChildObj("UI_LuckDraw_Panel/Panel");
        GameObject item = FindChildObj("UI_LuckDraw_Panel/Item");
        SetActive(item, false);
        // Seven columns spaced 150 apart, x from -450 (index 0) to 450 (index 6), all at y -300.
        // The template item is hidden and each column clones it.
        for (int i = 0; i < 7; i++)
        {
            var go = new GameObject(i.ToString());
            go.transform.SetParent(parObj.transform, false);
            go.transform.localPosition = new Vector3(-450 + i * 150, -300, 0);
            lineList.Add(new UILuckDrawLine(go, item));
        }
    }

    private void StartLuckDraw()
    {
        // Opens the tween mask for the whole spin; ShowDiamond closes it.
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_OpenTweenMask), true);
        // Number of digits in the largest stage prize, for example 4 for 1000.
        int drawCount = SingletonObject<ActivityManager>.Instance.StageNeedMax.ToString().Length;
        DiamondNum = newConsumeDataMsg.diamond;
        string str = DiamondNum.ToString();
        List<int> intList = new List<int>();
        // Digits are collected from the last character, so intList[0] is the units digit: 305
        // gives 5, 0, 3.
        int i = str.Length;
        while (i-- > 0) intList.Add(int.Parse(str[i].ToString()));

        // Only one zero is added when the prize has fewer digits than drawCount. So 305 with
        // drawCount 4 gives 5, 0, 3, 0, and with drawCount 5 it still gives four digits.
        if (intList.Count < drawCount) intList.Add(0);

        // Columns are filled from the right, so the rightmost column gets intList[0]. With 5, 0,
        // 3, 0, columns 6 to 3 get 5, 0, 3, 0 and spin, while columns 2 to 0 are reset to their
        // start positions, get target 0 and stay still.
        int t = 0;
        int j = lineList.Count;
        while (j-- > 0)
        {
            if (t > intList.Count - 1)
            {
                lineList[j].ResetLinePos();
                lineList[j].SetData(0);
                lineList[j].CanMove = false;
            }
            else
            {
                lineList[j].SetData(intList[t]);
                lineList[j].CanMove = true;
            }
            t++;
        }

        // Stops any spin sequence still scheduled from an earlier draw before the indices are
        // reset.
        StopAllCoroutines();

        startLineIndex = lineList.Count - 1;
        lastLineIndex = lineList.Count - 1;

        SingletonObject<ActivityManager>.Instance.UpdateRedPoint();
        // Columns start right away from the right. The first stop is asked for one second later,
        // and each later stop is triggered by the previous landing.
        StartCoroutine(SetStart(0));
        StartCoroutine(SetNextStop(1));
    }

    IEnumerator SetStart(float time)
    {
        yield return new WaitForSeconds(time);
        // Movable columns are contiguous from the right, so the chain starts one column each half
        // second and ends at the first still column or after index 0.
        if (lineList[startLineIndex].CanMove)
        {
            lineList[startLineIndex].state = true;
            lineList[startLineIndex].NextState = true;
            startLineIndex--;
            if (startLineIndex >= 0)
            {
                StartCoroutine(SetStart(0.5f));
            }
        }
    }

    IEnumerator SetNextStop(float time)
    {
        yield return new WaitForSeconds(time);
        // A negative index or a still column means every spinning column has landed, so the prize
        // popup follows after half a second.
        if (lastLineIndex >= 0)
        {
            if (lineList[lastLineIndex].CanMove)
            {
                // The column's target item completes the stop and raises NextLuckDraw, which comes
                // back here through SetNextStopEvent.
                lineList[lastLineIndex].Stop = true;
            }
            else
            {
                StartCoroutine(ShowDiamodReward());
            }
        }
        else
        {
            StartCoroutine(ShowDiamodReward());
        }
        // Decremented in every case, so the next call looks at the column to the left.
        lastLineIndex--;
    }

    IEnumerator ShowDiamodReward()
    {
        yield return new WaitForSeconds(0.5f);
        ShowDiamond();
        yield break;
    }

    private void SetNextStopEvent(params System.Object[] args)
    {
        // Each landing stops the next column with no delay.
        StartCoroutine(SetNextStop(0));
    }

    private void ShowDiamond()
    {
        // Closes the mask opened in StartLuckDraw.
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_OpenTweenMask), false);

        List<ArenRewardItem> list = new List<ArenRewardItem>();
        ArenRewardItem item = new ArenRewardItem();
        item.id = 20000;
        item.itemNum = DiamondNum;
        item.type = RewardType.Diamond;
        list.Add(item);
        // The stage and remaining draws from the answer are written only in this callback. The
        // labels and the draw button keep their old state until GetShowRewardUI invokes it.
        GameManager.instrance.GetShowRewardUI(UIManager.instance.hallView.transform, list, () =>
        {
            SingletonObject<ActivityManager>.Instance.CurrentLuckDrawStage = newConsumeDataMsg.stage;
            SingletonObject<ActivityManager>.Instance.LuckDrawNum = newConsumeDataMsg.count;
            UpdateConsumeStage();
            UpdateLuckDrawNum();
            SetLuckDrawBtnState();
            SingletonObject<ActivityManager>.Instance.UpdateRedPoint();
        });
    }

    /// <summary>
    /// Each frame advances every column, and a column moves only while its state flag is set.
    /// </summary>
    public void Update()
    {
        for (int i = 0; i < lineList.Count; i++)
        {
            lineList[i].Update();
        }
    }

    private void OnClickStartLuckDraw(GameObject go)
    {
        // Request code 2 is sent only when a draw is available; otherwise message 7008 is shown.
        if (SingletonObject<ActivityManager>.Instance.EnableLuckDraw())
        {
            TcpSend.RequestConsumeActivity(2);
        }
        else
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(7008));
        }
    }


    #endregion
}
