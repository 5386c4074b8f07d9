/*
 * Runs the daily sign-in panel. Init creates one CheckInItem cell per entry in
 * GameManager.checkInList, wires each cell's Icon click to DoCheckIn and fills the cells.
 * m_checkInItem holds the one cell that can be signed today: the first unsigned entry, chosen only
 * while signDate is 0. Server replies come back as NotifyManager events. These are registered in
 * OnEnable and removed in OnDisable: a sign result marks the current cell, a reward result marks
 * the day and shows the reward, and a refresh redraws every cell. The retroactive button checks
 * the sign state, the remaining repair times and the diamond count before it sends a sign request
 * with the CHECKIN_BUKAO operation.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
/// <summary>
/// 签到模块
/// </summary>
public class CheckInView : View
{
    Transform m_itemParent;

    CheckInItem m_checkInItem;//当前签到item
    List<CheckInItem> m_checkItemList = new List<CheckInItem>();

    GameObject RetroactiveBtn;
    UILabel m_RetroatciveLable;
    UILabel m_needDiamondLab;
    UILabel m_RetroactiveTimer;

    void Awake()
    {
        Init();
    }

    public override void InitPage()
    {
        // The cells are rebuilt only when GameManager has raised this flag. The flag is cleared
        // first, so the next opening skips the rebuild unless it is raised again.
        if (GameManager.m_setCheckInItemDataFlag)
        {
            GameManager.m_setCheckInItemDataFlag = false;
            SetCheckItemData();
        }
		if(null!=GuideManager.instance)
		{
			GuideManager.instance.CloseTipObj();
		}
        // The retroactive count and button look are refreshed every time the page is shown.
        SetRetroactiveData(GameManager.uInfo.repairTimes);
    }

    void Init()
    {
        m_itemParent = transform.FindChild("Table");

        RetroactiveBtn = transform.FindChild("Buttom/RetroactiveBtn").gameObject;
        m_RetroatciveLable = RetroactiveBtn.transform.FindChild("Label").GetComponent<UILabel>();
        m_needDiamondLab = RetroactiveBtn.transform.FindChild("NeedDiamond").GetComponent<UILabel>();
        m_RetroactiveTimer = transform.FindChild("Buttom/RetroactiveTimer").GetComponent<UILabel>();
            
        // The number of cells is fixed from checkInList here. SetCheckItemData later reads
        // checkInList by cell index, so the list must stay at least this long.
        int count = GameManager.checkInList.Count;
        for(int i = 0;i<count;i++)
        {
            
            GameObject item = PoolManager.instrance.GetResource(TableCommon.GetStringFromUIName((int)uiNameEnum.UI_CheckInItem), m_itemParent, LayerMask.NameToLayer("UI"));
            CheckInItem ui_item = item.GetComponent<CheckInItem>();
            // The click lands on the Icon child. DoCheckIn compares the clicked object's parent
            // with the current cell, so Icon must be a direct child of the cell root.
            UIEventListener.Get(item.transform.FindChild("Icon").gameObject).onClick = DoCheckIn;
            m_checkItemList.Add(ui_item);
        }
        // Asks the grid to lay out the newly added cells.
        m_itemParent.GetComponent<UIGrid>().repositionNow = true;
        SetCheckItemData();

        UIEventListener.Get(RetroactiveBtn).onClick = RetroactiveEvent;
    }


    private void OnEnable()
    {
        NotifyManager.AddEventHandle(TableCommon.GetStringFromNotifyToken((int)NotifyTokenEnum.CHECKINRESULT), ResponseCheckResult);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CheckInReward), GetCheckInResult);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshCheckInData), RefreshData);
    }

    void OnDisable()
    {
        NotifyManager.RemoveEventHandle(TableCommon.GetStringFromNotifyToken((int)NotifyTokenEnum.CHECKINRESULT), ResponseCheckResult);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CheckInReward), GetCheckInResult);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshCheckInData), RefreshData);
    }

    /// <summary>
    /// 签到
    /// </summary>
    /// <param name="obj"></param>
    void DoCheckIn(GameObject obj)
    {
        if (GameManager.uInfo.signDate == 0)
        {
            // Clicks on any cell other than the one chosen in SetCheckItemData are ignored.
            if (m_checkInItem.gameObject != obj.transform.parent.gameObject)
            {
                return;
            }
            if (GameManager.uInfo.signDate == 0)//需要判断可补签时，谁可以点击
            {
                Debugger.Log("签到", "#00ff00");
                // A second argument of 0 makes this a normal sign-in. RetroactiveEvent passes
                // CHECKIN_BUKAO instead.
                TcpSend.RequestSign(m_checkInItem.m_checkDayId,0);
            }
        }
    }
    /// <summary>
    /// 接收签到返回信息
    /// </summary>
    /// <param name="args"></param>
    void ResponseCheckResult(params object[] args)
    {
        // args[0] is expected to be a bool success flag. On failure, or with no current cell, only
        // a warning is logged.
        bool result = (bool)args[0];
        if (result && null!=m_checkInItem)
        {
            m_checkInItem.ResponseCheckResult();
        }
        else
        {
            Debug.LogWarning("check in error");
        }
    }
    /// <summary>
    /// 显示签到物品面板
    /// </summary>
    void SetCheckItemData()
    {
        // Clears the current cell and then picks the first unsigned entry, but only when signDate
        // is 0. For example, with isSign values [1,1,0,0] and signDate 0, cells 0 and 1 are Check,
        // cell 2 is unCheck and cell 3 is cantCheck. With any other signDate no cell is unCheck,
        // and every unsigned cell is cantCheck.
        m_checkInItem = null;
        int count =m_checkItemList.Count;
        for(int i =0;i<count ;i++)
        {
            SignInfo info = GameManager.checkInList[i];
            if (GameManager.uInfo.signDate == 0 && null == m_checkInItem)
            {
                if (info.isSign == 0)
                {
                    m_checkInItem = m_checkItemList[i];
                }
            }

            CheckInState state;
            if (info.isSign == 0)
            {
                if (m_checkInItem == m_checkItemList[i])
                {
                    state = CheckInState.unCheck;
                }
                else
                {
                    state = CheckInState.cantCheck;
                }
            }
            else
            {
                state = CheckInState.Check; 
            }
            m_checkItemList[i].DoShow(info.id,info.itemId, info.itemType, info.itemQuality, info.itemNum, info.needVIP, state);
        }
    }
    /// <summary>
    /// 补签
    /// </summary>
    void RetroactiveEvent(GameObject obj)
    {
        // A retroactive sign is refused while signDate is 0, showing the No_Checked text. Later
        // checks reject a zero repair count and too few diamonds.
        if(GameManager.uInfo.signDate==0)//补签情况不一样
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt((int)E_ContentDS.No_Checked));
            return;
        }
        if (GameManager.uInfo.repairTimes == 0)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt((int)E_ContentDS.No_CheckedTimes));
            return;
        }
        // The diamond cost is read from the needDiamondRetroactive config, at the CHECKIN index of
        // config_value. SetRetroactiveData shows the same value.
        int needNum = XMLManager.GetBaseConfigDSTplt(e_TableName.needDiamondRetroactive.ToString()).config_value[(int)InterceptTypeEnum.CHECKIN];
        
        if(GameManager.uInfo.diamond<needNum)
        {
            
            // The confirm callback opens the recharge panel. If the last panel has a RechargeView,
            // its entry target is set to 0.
            UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt((int)E_ContentDS.IS_NO_DIAMOND), () =>
            {
                UIManager.instance.SetState(UIState.UI_RechargePanel, false);
                if(UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                {
                    UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                }
            });
            return;
        }

        for (int i = 0; i < GameManager.checkInList.Count; i++)
        {
            // With signDate 1, the first unsigned entry is requested. With any other nonzero
            // signDate, the first entry whose cell is not m_checkInItem is requested. Only one
            // request is sent per click.
            if (GameManager.uInfo.signDate == 1)//情况一 没有签到
            {
                if (GameManager.checkInList[i].isSign == 0)
                {
                    TcpSend.RequestSign(GameManager.checkInList[i].id,(int)OperatingConfig.CHECKIN_BUKAO);
                    break;
                }
            }
            else//今日已经签到，可补签今日之前的
            {
                if(m_checkInItem!= m_checkItemList[i])
                {
                    TcpSend.RequestSign(GameManager.checkInList[i].id,(int)OperatingConfig.CHECKIN_BUKAO);
                    break;
                }
            }
        }
    }
    
    /// <summary>
    /// 补签文字相关状态
    /// </summary>
    /// <param name="getTimers"></param>
    void SetRetroactiveData(int getTimers)
    {
        //补签按钮根据次数变颜色
        ComTool.SetReplaceLabel(m_RetroactiveTimer,(int)E_ContentDS.Retroactive_Times, getTimers);
        // With no repair times left, the button is tinted black, the cost is hidden and the
        // No_CheckedTimes text is shown. Otherwise the cost is shown with the No_Retroactive text.
        if (getTimers == 0)
        {
            RetroactiveBtn.GetComponent<UISprite>().color = Color.black;
            m_needDiamondLab.gameObject.SetActive(false);
            ComTool.SetLabel(m_RetroatciveLable,(int)E_ContentDS.No_CheckedTimes);
        }
        else
        {
            RetroactiveBtn.GetComponent<UISprite>().color = Color.white;
            m_needDiamondLab.gameObject.SetActive(true);
            m_needDiamondLab.text = XMLManager.GetBaseConfigDSTplt(e_TableName.needDiamondRetroactive.ToString()).config_value[(int)InterceptTypeEnum.CHECKIN].ToString();
            ComTool.SetLabel(m_RetroatciveLable,(int)E_ContentDS.No_Retroactive);
        }
    }
    /// <summary>
    /// 签到返回 
    /// </summary>
    void GetCheckInResult(params object[] args)
    {
        // args[0] is the signed entry's id and args[1] is the reward amount the server granted.
        int id = (int)args[0];
        
        for(int i =0;i<GameManager.checkInList.Count;i++)
        {
            if(id== GameManager.checkInList[i].id)
            {
                GameManager.checkInList[i].isSign= 1;
                var signInfo= GameManager.checkInList[i];
                // Marks the entry signed in the shared list and redraws its cell as Check. The
                // list is changed first, so later redraws also see it as signed.
                m_checkItemList[i].DoShow(i, signInfo.itemId, signInfo.itemType, signInfo.itemQuality,
                    signInfo.itemNum, signInfo.needVIP, CheckInState.Check);

                // Builds a one-entry reward list using the server's amount, then shows it under
                // the guide manager's transform with the GetReward_Tips text.
                List<ArenRewardItem> list = new List<ArenRewardItem>();
                ArenRewardItem item = new ArenRewardItem();
                item.id = signInfo.itemId;
                item.itemNum = (int)args[1];
                item.type = (RewardType)signInfo.itemType;
                list.Add(item);

                GuideManager.instance.GuideCamSwitch(true, CamEffectType.UiCamEffect);
                string tips = XMLManager.GetContentDSTplt((int)E_ContentDS.GetReward_Tips);
                GameManager.instrance.GetShowRewardUI(GuideManager.instance.transform, list, null, tips);
            }
        }
        SetRetroactiveData(GameManager.uInfo.repairTimes);

        // New sign info is requested only when every entry is signed. An empty list also sends the
        // request, because the flag starts true.
        bool isNeedToResquest = true;
        for(int i=0;i<GameManager.checkInList.Count;i++)
        {
            if(GameManager.checkInList[i].isSign==0)
            {
                isNeedToResquest = false;
                break;
            }
        }
        if(isNeedToResquest)
        {
            TcpSend.RequestSignInfo();
        }
    }



    void SetCheckItem(UISprite m_icon, UIAtlas atlas, string iconName)
    {
        m_icon.atlas = atlas;
        m_icon.spriteName = iconName;
    }

    /// <summary>
    /// Ignores its arguments and redraws every cell from the current checkInList.
    /// </summary>
    void RefreshData(params object[] args)
    {
        SetCheckItemData();
    }

}
