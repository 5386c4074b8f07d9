/*
 * Drives a seven-day recharge activity panel: it reads the activity message held by UIManager,
 * shows the open period and the per-day sign values, picks a default day, and lists that day's
 * rewards from the activity template. Clicking a day button re-renders the panel through
 * ShowGiftInfoByDay. The get button either sends a claim request or shows a tip, depending on the
 * selected day's sign value. A claim stores the day in m_getDay and sets m_getGift; when the
 * update notification arrives, UpdateDataMsg reruns InitPage, which keeps that day selected, then
 * shows the reward popup and clears both fields.
 */
using UnityEngine;
using System.Collections.Generic;

public class SevenCharge : View
{
    UILabel m_openTime;
    UILabel m_chargeMoney;
    UILabel m_Tip;
    UILabel m_chargeTitle;
    List<UILabel> m_giftNameList=new List<UILabel>();
    UIScrollView m_rewardsParent;
    UISprite m_rechargeBtn;
    UISprite m_getBtn;
    GameObject m_giftsBtnParent;
    /// <summary>
    /// Per-day sign values parsed from the message's sign field, where index day-1 holds that day's
    /// value; the get button and its label act on the values 0, 1 and 2.
    /// </summary>
    List<int> m_giftInfoList;
    UILabel m_getBtnLabel;

    /// <summary>
    /// Selected day, counted from 1; only ShowGiftInfoByDay assigns it.
    /// </summary>
    int m_nowId=1;
    bool m_getGift=false;
    /// <summary>
    /// Day of the pending claim, with 0 meaning none; while it is non-zero, InitPage selects it
    /// instead of the computed day.
    /// </summary>
    int m_getDay;
  
    /// <summary>
    /// Default day computed in InitPage; GetGift compares m_nowId against it and against the day
    /// after it.
    /// </summary>
    int nowDay;

    List<GameObject> m_itemList=new List<GameObject>();
    GameObject m_effect;
    UIGrid m_grid;
    void Awake()
    {
        m_openTime=transform.FindChild("OpenTime").GetComponent<UILabel>();
        m_chargeMoney=transform.FindChild("ChargeMoney").GetComponent<UILabel>();
        m_Tip=transform.FindChild("Tip").GetComponent<UILabel>();
        m_chargeTitle=transform.FindChild("ChargeTitle").GetComponent<UILabel>();
        m_rewardsParent=transform.FindChild("gift").GetComponent<UIScrollView>();
        m_rechargeBtn=transform.FindChild("ChargeBtn").GetComponent<UISprite>();
        m_getBtn=transform.FindChild("GetBtn").GetComponent<UISprite>();
        m_giftsBtnParent=transform.FindChild("giftBtns").gameObject;
        m_getBtnLabel=transform.FindChild("GetBtn/Label").GetComponent<UILabel>();
        m_effect=transform.FindChild("select").gameObject;
        m_grid=m_rewardsParent.transform.FindChild("Grid").GetComponent<UIGrid>();
        UIEventListener.Get(m_rechargeBtn.gameObject).onClick=Recharge;
        UIEventListener.Get(m_getBtn.gameObject).onClick=GetGift;
        // Buttons are found by the child names "1/btn" to "7/btn", so the day number lives in the
        // node name that ShowGiftInfo parses.
        for(int i=1;i<=7;i++)
        {
            UIEventListener.Get(m_giftsBtnParent.transform.FindChild(i+"/btn").gameObject).onClick=ShowGiftInfo;
        }
        // Name labels follow every child of giftBtns rather than a fixed seven, so each child
        // needs a matching "n/name" node.
        for(int i=1;i<= m_giftsBtnParent.transform.childCount;i++)
        {
            m_giftNameList.Add(m_giftsBtnParent.transform.FindChild(i+"/name").GetComponent<UILabel>());
        }
    }
    /// <summary>
    /// Listens for update notifications only while the panel is enabled; OnDisable removes the same
    /// handler, so a hidden panel is not refreshed.
    /// </summary>
    void OnEnable()
    {
        NotifyManager.AddEventHandle(FunctionAction.Action_SevenRechargeUpdate.ToString(),UpdateDataMsg);
    }

    void OnDisable()
    {
        NotifyManager.RemoveEventHandle(FunctionAction.Action_SevenRechargeUpdate.ToString(),UpdateDataMsg);
    }
    public override void InitPage()
    {
        nowDay=0;
        // The first value of openTime is a second offset from GameManager.startTime; the shown
        // range runs from that start to six days later, which is seven calendar days in all.
        List<int> startInfo=MyTool.GetXmlChild(UIManager.instance.sevenListInfo.openTime);
        System.DateTime mStart=GameManager.startTime.AddSeconds(startInfo[0]);
        System.DateTime mEnd=mStart.AddDays(6);
        ComTool.SetReplaceLabel(m_openTime, 1278,mStart.Month,mStart.Day,mEnd.Month,mEnd.Day);
        for(int i=0;i<m_giftNameList.Count;i++)
        {
            ComTool.SetReplaceLabel(m_giftNameList[i], 1848,i+1);
        }
        if(UIManager.instance.sevenRechargeMsg!=null)
        {
            ComTool.SetReplaceLabel(m_chargeMoney, 1840, UIManager.instance.sevenRechargeMsg.dayRecharge);
            ComTool.SetReplaceLabel(m_Tip, 1841, UIManager.instance.sevenRechargeMsg.need);
            m_giftInfoList=MyTool.GetXmlChild(UIManager.instance.sevenRechargeMsg.sign);
            // The default day comes from the first sign value of 1, found at index i. If
            // dayRecharge reaches need, it is day i (day 1 when i is 0); otherwise it is day i+1.
            // For signs 2,2,1,0 that gives day 2 or day 3.
            for(int i=0;i<m_giftInfoList.Count;i++)
            {
                if(m_giftInfoList[i]==1)
                {
                    if(UIManager.instance.sevenRechargeMsg.dayRecharge>=UIManager.instance.sevenRechargeMsg.need)
                    {
                        nowDay=i-1 < 0 ? 1:i;
                    }
                    else
                    {
                        nowDay=i+1;
                    }
                    break;
                }
            }
            // When no sign value of 1 is found, day 7 is selected.
            if(nowDay==0)
            {
                nowDay=7;
            }
            if(m_getDay!=0)
            {
                nowDay=m_getDay;
            }
            ShowGiftInfoByDay(nowDay);
        }
    }
    /// <summary>
    /// Switches to the recharge panel, then calls SetEnterTaget(0) on m_lastPanel if it carries a
    /// RechargeView.
    /// </summary>
    void Recharge(GameObject go)
    {
        UIManager.instance.SetState(UIState.UI_RechargePanel);
        if(UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
        {
            UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
        }
    }

    /// <summary>
    /// Acts on the selected day's sign value. A value of 0 records the pending day and sends the
    /// request, whose reply comes back through UpdateDataMsg. A value of 1 shows tips that depend
    /// on whether the selected day is nowDay or the day after it. Any other value does nothing.
    /// </summary>
    void GetGift(GameObject go)
    {
        if(m_giftInfoList[m_nowId-1]==0)
        {
            m_getGift=true;
            m_getDay=m_nowId;
            TcpSend.RequestSevenRechargeActivityInfo(m_nowId);
        }
        else if(m_giftInfoList[m_nowId - 1] == 1)
        {
            //判断当前天 前一天是否已领取 再判断是否可领取
            if(m_nowId==nowDay)
            {
                UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1901),()=>{
                    UIManager.instance.SetState(UIState.UI_RechargePanel);
                    if(UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                    {
                        UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                    }
                });
            }
            else if(m_nowId==nowDay+1)
            {
                //可领取礼包的前一天的礼包是否已领取
                if(m_nowId-2>=0 && m_giftInfoList[m_nowId-2]==2)
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1903));
                }
                else
                {
                    // Day 1 also lands here, because the index guard fails when there is no
                    // earlier day.
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1904));
                }
            }
            else
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1904));
            }

        }
    }

    /// <summary>
    /// The day number comes from the clicked button's parent node name, which Awake bound as "1" to
    /// "7"; a non-numeric name would make Int32.Parse throw.
    /// </summary>
    void ShowGiftInfo(GameObject go)
    {
        int day=System.Int32.Parse(go.transform.parent.name);
        ShowGiftInfoByDay(day);
    }

    /// <summary>
    /// Rebuilds the reward list for a day counted from 1. It moves the selection effect under that
    /// day's node and returns the previous items to the pool. It then spawns one item for diamond,
    /// one for gold and one per award entry, where each entry holds an id, a count and a type
    /// string.
    /// </summary>
    void ShowGiftInfoByDay(int day)
    {
        m_nowId=day;
        // The effect is parented first and then given the node's world position, so it sits on the
        // selected node.
        m_effect.transform.parent=m_giftsBtnParent.transform.FindChild(m_nowId.ToString()).gameObject.transform;
        m_effect.transform.position=m_giftsBtnParent.transform.FindChild(m_nowId.ToString()).gameObject.transform.position;
        ComTool.SetReplaceLabel(m_chargeTitle, 1842,day);
        for(int i=0;i<m_itemList.Count;i++)
        {
            PoolManager.instrance.RecycleResource(m_itemList[i], true);
        }
        m_itemList.Clear();
        T_base_activity_seven_recharge_Template temple=XMLManager.GetActivitySevenRecharge(day);
        int total=0;
        if(temple.diamond>0)
        {
            GameObject obj=PoolManager.instrance.GetResource("UI_MailRewardItem",m_grid.transform,LayerMask.NameToLayer("UI"));
            m_itemList.Add(obj);
            obj.GetComponent<MailRewardItem>().Init(20000,temple.diamond,RewardType.Diamond);
            total++;
        }
        if(temple.gold>0)
        {
            GameObject obj=PoolManager.instrance.GetResource("UI_MailRewardItem",m_grid.transform,LayerMask.NameToLayer("UI"));
            m_itemList.Add(obj);
            obj.GetComponent<MailRewardItem>().Init(10000,temple.gold,RewardType.Gold);
            total++;
        }
        if(temple.award.Count>0)
        {
            for(int i=0;i<temple.award.Count;i++)
            {
                GameObject obj=PoolManager.instrance.GetResource("UI_MailRewardItem",m_grid.transform,LayerMask.NameToLayer("UI"));
                m_itemList.Add(obj);
                // Type "1" maps to Item and "2" maps to Equip; any other type leaves the item
                // without an Init call, yet it still counts toward total.
                if(temple.award[i][2]=="1")
                {
                    obj.GetComponent<MailRewardItem>().Init(int.Parse(temple.award[i][0]),int.Parse(temple.award[i][1]),RewardType.Item);
                }
                else if(temple.award[i][2]=="2")
                {
                    obj.GetComponent<MailRewardItem>().Init(int.Parse(temple.award[i][0]),int.Parse(temple.award[i][1]),RewardType.Equip);
                }
                total++;
            }
        }
        m_grid.repositionNow=true;
        m_rewardsParent.ResetPosition();
        // Scrolling is enabled only beyond six items; for example, diamond, gold and five awards
        // make seven items and turn it on.
        if(total<=6)
        {
            m_rewardsParent.enabled=false;
        }
        else
        {
            m_rewardsParent.enabled=true;
        }
        // Sign values 1 and 2 both darken the button but use different label ids; a value of 0 or
        // any other value leaves the button white.
        if(m_giftInfoList.Count>0)
        {
            if(m_giftInfoList[day - 1] == 1)//可领取 
            {
                m_getBtn.color=Color.black;
                ComTool.SetReplaceLabel(m_getBtnLabel, 771);
            }
            else if(m_giftInfoList[day - 1] == 2)//已领取
            {
                m_getBtn.color=Color.black;
                ComTool.SetReplaceLabel(m_getBtnLabel, 772);
            }
            else
            {
                m_getBtn.color=Color.white;
                ComTool.SetReplaceLabel(m_getBtnLabel, 771);
            }
        }
    } 

    /// <summary>
    /// Refreshes the page on each update notification. When a claim is pending, it rebuilds the
    /// same reward entries that ShowGiftInfoByDay lists for m_getDay and shows them in the reward
    /// popup.
    /// </summary>
    void UpdateDataMsg(params object[] args)
    {
        if(UIManager.instance.sevenRechargeMsg!=null)
        {
            print("更新七日充值数据");
            // InitPage runs before m_getDay is cleared, so the claimed day stays selected.
            InitPage();
            //显示获得面板
            if(m_getGift)
            {
                T_base_activity_seven_recharge_Template temple=XMLManager.GetActivitySevenRecharge(m_getDay);
                List<ArenRewardItem> receiveList=new List<ArenRewardItem>();
                if(temple.diamond>0)
                {
                    ArenRewardItem item=new ArenRewardItem();
                    item.id=20000;
                    item.itemNum=temple.diamond;
                    item.type=RewardType.Diamond;
                    receiveList.Add(item);
                }
                if(temple.gold>0)
                {
                    ArenRewardItem item=new ArenRewardItem();
                    item.id=10000;
                    item.itemNum=temple.gold;
                    item.type=RewardType.Gold;
                    receiveList.Add(item);
                }

                if(temple.award.Count>0)
                {
                    for(int i=0;i<temple.award.Count;i++)
                    {
                         ArenRewardItem item=new ArenRewardItem();
                        item.id=int.Parse(temple.award[i][0]);
                        item.itemNum=int.Parse(temple.award[i][1]);
                        // An unknown type string leaves item.type at its default value.
                        if(temple.award[i][2]=="1")
                        {
                            item.type=RewardType.Item;
                        }
                        else if(temple.award[i][2]=="2")
                        {
                            item.type=RewardType.Equip;
                        }
                        receiveList.Add(item);
                    }
                }
                GuideManager.instance.GuideCamSwitch(true,CamEffectType.UiCamEffect);
                string tip=XMLManager.GetContentDSTplt(1902);
                GameManager.instrance.GetShowRewardUI(GuideManager.instance.transform,receiveList,null,tip);
                // Clearing both fields ends the pending claim, so later updates only refresh the
                // page.
                m_getGift=false;
                m_getDay=0;
            }
        }
    }
}
