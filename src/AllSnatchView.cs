/*
 * Runs the treasure-snatch activity page. OnEnable subscribes five NotifyManager events, asks the
 * server for activity data and starts a 20-second refresh loop. InitPage rebuilds the item list
 * from the shared lists on UIManager.instance and starts a per-second countdown to the activity
 * end. The event handlers show or hide the child panels (join, participation record, success tip,
 * no-award tip) from their object[] arguments. When the end time is zero, already past, or counted
 * down to zero, the page sets the Indiana entry of activeOverFlagList to 1 and raises the
 * close-activity event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class AllSnatchView : View
{
    /// <summary>
    /// 一天
    /// </summary>
    private const int Day = 24 * 60 * 60;
    /// <summary>
    /// 一小时
    /// </summary>
    private const int Hour = 60 * 60;


    //参与一元购的
    GameObject m_JoinSnatch;
    //夺宝结果
    LuckyResult m_LuckyResult;
    //夺宝主界面
    GameObject m_LuckyShow;
    //幸运夺宝item
    List<LuckyShowItem> m_LuckyItemList = new List<LuckyShowItem>();
    //对比道具
    GameObject m_CompareItemUI;
    //幸运无奖励领取tip
    GameObject m_NoAwardTips;
    //幸运列表
    ParticipationRecord m_ParticipationRecord;
    //参与表格   刷新list
    UITable m_Tabel;
    //参与夺宝脚本
    JoinSnatch m_JoinSnatchScript;
    //夺宝成功界面
    SnathSuccedTip m_SnathSuccessTips;
    //所有物品总时间
    int m_countEndTime;
    //时间
    UILabel m_time;
    //滚动窗口
    UIScrollView m_LuckyShowTable;
    // 红点
    GameObject m_PackageRedPoint;

    /// <summary>
    /// Scratch buffers for InitPage: temp collects the reordered entries and idList the ids that
    /// have a claimable award. Both are cleared at the end of a successful rebuild.
    /// </summary>
    List<IndianaDataInfo> temp = new List<IndianaDataInfo>();
    List<int> idList = new List<int>();

    /// <summary>
    /// Caches child components by hierarchy path, so renaming any of these children breaks the
    /// lookup. The back button and the detail button share LuckyUIChanage, which tells them apart
    /// by object name.
    /// </summary>
    private void Awake()
    {
        m_JoinSnatchScript = this.transform.FindChild("Panel/JoinSnatch").GetComponent<JoinSnatch>();
        m_LuckyResult = this.transform.FindChild("Panel/LuckyUI/LuckyResult").GetComponent<LuckyResult>();
        m_LuckyShow = this.transform.FindChild("Panel/LuckyUI/LuckyShow").gameObject;
        m_LuckyShowTable = this.transform.FindChild("Panel/LuckyUI/LuckyShow/LukyShowTabel").GetComponent<UIScrollView>();
        m_CompareItemUI = this.transform.FindChild("Panel/CompareItem").gameObject;
        m_ParticipationRecord = this.transform.FindChild("Panel/ParticipationRecord").GetComponent<ParticipationRecord>();
        m_SnathSuccessTips = this.transform.FindChild("Panel/SnathSuccessTips").GetComponent<SnathSuccedTip>();
        // The same LukyShowTabel child supplies both the scroll view and the table, so the scroll
        // reset and the table reposition act on one list.
        m_Tabel = this.transform.FindChild("Panel/LuckyUI/LuckyShow/LukyShowTabel").GetComponent<UITable>();
        m_time = this.transform.FindChild("Panel/LuckyUI/LuckyShow/Label").GetComponent<UILabel>();
        m_PackageRedPoint = m_LuckyShow.transform.FindChild("RewardBtn/RedPoint").gameObject;
        m_NoAwardTips = this.transform.FindChild("Panel/NoAwardTips").gameObject;

        UIEventListener.Get(m_LuckyResult.transform.FindChild("BackBtn").gameObject).onClick = LuckyUIChanage;
        UIEventListener.Get(m_LuckyShow.transform.FindChild("OpenLuckyDetail").gameObject).onClick = LuckyUIChanage;
        UIEventListener.Get(m_LuckyShow.transform.FindChild("RewardBtn").gameObject).onClick = CompareItemUI;
        UIEventListener.Get(this.transform.FindChild("Panel/NoAwardTips/Close").gameObject).onClick = ClostNoWardTipUI;
    }

    /// <summary>
    /// Each AddEventHandle here has a matching RemoveEventHandle in OnDisable, so the subscriptions
    /// last only while the page is enabled.
    /// </summary>
    void OnEnable()
    {
        //参与one宝
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_AllSnath), ShowSnathEvent);
        //查看幸运详情
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CheckLuckyDetail), ShowParticipationEvent);
        //刷新界面
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_IndianRefresh), RefreshData);
        //reload背包
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshCompareTip), ShowPackageRedTip);
        //无奖励领取
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_NoIndeiAwardTip), NoAwardTips);
        // Only requests the activity data. The item list itself is built by InitPage, which
        // RefreshData also calls for any index other than 1.
        TcpSend.ReqIndianaMsg();

        // Opening always returns to the item list rather than the result view.
        m_LuckyShow.SetActive(true);
        m_LuckyResult.gameObject.SetActive(false);
        // Started and stopped by name, so an earlier DoFreshData loop is stopped first.
        StopCoroutine("DoFreshData");
        StartCoroutine("DoFreshData");
        //重置滚动窗口
        m_LuckyShowTable.ResetPosition();
    }

    void OnDisable()
    {


        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_AllSnath), ShowSnathEvent);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CheckLuckyDetail), ShowParticipationEvent);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_IndianRefresh), RefreshData);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshCompareTip), ShowPackageRedTip);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_NoIndeiAwardTip), NoAwardTips);

    }

    /// <summary>
    /// The running countdown is stopped first so that a repeated call does not leave two CountTime
    /// loops decrementing m_countEndTime.
    /// </summary>
    public override void InitPage()
    {
        //先关闭倒数计时
        StopCoroutine("CountTime");

        // A zero end time is treated as no running activity: the Indiana flag is set to 1 and the
        // close-activity event is raised with the Indiana tag and id.
        if (UIManager.instance.backIndianEndTime == 0)
        {
            //关闭这个界面
            GameManager.instrance.activeOverFlagList[ActiveName.Indiana] = 1;
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CloseActiveUi), CasinoTag.Indiana, (int)ActiveName.Indiana);
        }
        else
        {
            //活动结束时间
            DateTime endTime = GameManager.startTime.AddSeconds(UIManager.instance.backIndianEndTime);
            DateTime currentTime = GameManager.startTime.AddSeconds(GameManager.uInfo.sysCurrentTime);

            if (currentTime >= endTime)
            {
                //关闭这个界面
                GameManager.instrance.activeOverFlagList[ActiveName.Indiana] = 1;
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CloseActiveUi), CasinoTag.Indiana, (int)ActiveName.Indiana);
            }
            else
            {
                //初始隐藏全部物品
                for (int j = 0; j < m_LuckyItemList.Count; j++)
                {
                    m_LuckyItemList[j].gameObject.SetActive(false);
                }
                //包裹中不存在的商品  添加到更新上的商品
                idList.Clear();
                // Collects, in list order, each entry that has at least one award with InNum > 0
                // and a matching indianaId. The break keeps an entry from being added twice when
                // several awards match it.
                for (int i = 0; i < UIManager.instance.baseIndianaDataInfoList.Count; i++)
                {
                    for (int k = 0; k < UIManager.instance.indianaAward.Count; k++)
                    {
                        if (UIManager.instance.indianaAward[k] != null && UIManager.instance.indianaAward[k].InNum > 0)
                        {
                            Debug.Log(" index " + k);
                            if (UIManager.instance.indianaAward[k].indianaId == UIManager.instance.baseIndianaDataInfoList[i].id)
                            {
                                Debug.Log(" index1 " + k);
                                temp.Add(UIManager.instance.baseIndianaDataInfoList[i]);
                                idList.Add(UIManager.instance.baseIndianaDataInfoList[i].id);
                                break;
                            }
                        }
                    }
                }
                // The shared list is rewritten only when something matched: matched entries come
                // first, then the rest in their old order. For example, [A, B, C] with a claimable
                // award for C becomes [C, A, B]. With no match the list is left unchanged, and the
                // new order persists for later calls.
                if (temp.Count != 0)
                {
                    for (int i = 0; i < UIManager.instance.baseIndianaDataInfoList.Count; i++)
                    {
                        if (!idList.Contains(UIManager.instance.baseIndianaDataInfoList[i].id))
                        {
                            temp.Add(UIManager.instance.baseIndianaDataInfoList[i]);
                        }
                    }

                    UIManager.instance.baseIndianaDataInfoList.Clear();
                    for (int i = 0; i < temp.Count; i++)
                    {
                        UIManager.instance.baseIndianaDataInfoList.Add(temp[i]);
                    }
                }



                // Existing slots are reused by index, and new ones come from the pool only past
                // the end of m_LuckyItemList, which grows to keep them. The second SetLuckyData
                // argument is true for entries whose id was collected above.
                int sqlCount = UIManager.instance.baseIndianaDataInfoList.Count;
                int list = m_LuckyItemList.Count;
                for (int i = 0; i < sqlCount; i++)
                {
                    if (i < list)
                    {
                        m_LuckyItemList[i].gameObject.SetActive(true);
                        if (idList.Contains(UIManager.instance.baseIndianaDataInfoList[i].id))
                        {
                            m_LuckyItemList[i].SetLuckyData(UIManager.instance.baseIndianaDataInfoList[i], true);
                        }
                        else
                        {
                            m_LuckyItemList[i].SetLuckyData(UIManager.instance.baseIndianaDataInfoList[i], false);
                        }
                    }
                    else
                    {
                        GameObject item = PoolManager.instrance.GetResource("UI_LuckyShowItem", m_Tabel.transform);
                        LuckyShowItem script = item.GetComponent<LuckyShowItem>();
                        if (idList.Contains(UIManager.instance.baseIndianaDataInfoList[i].id))
                        {
                            script.SetLuckyData(UIManager.instance.baseIndianaDataInfoList[i], true);
                        }
                        else
                        {
                            script.SetLuckyData(UIManager.instance.baseIndianaDataInfoList[i], false);
                        }
                        m_LuckyItemList.Add(script);
                        item = null;
                        script = null;
                    }
                }
                // Clearing the buffers here keeps the next InitPage from starting with stale
                // entries.
                temp.Clear();
                idList.Clear();
                // Asks the table to lay out the items again, since their number or visibility may
                // have changed.
                m_Tabel.repositionNow = true;
                ShowPackageRedTip();
                // Remaining whole seconds until the end; for example, 2.5 hours left gives 9000.
                m_countEndTime = (int)(endTime - currentTime).TotalSeconds;
                StartCoroutine("CountTime");

            }




        }
    }

    /// <summary>
    /// 夺宝ui按钮事件
    /// </summary>
    private void LuckyUIChanage(GameObject obj)
    {
        // The result view opens only when openIndianaList has entries; otherwise a message is
        // shown and the list view stays. Any other caller, here BackBtn, returns to the list and
        // resets its scroll position.
        if (obj.gameObject.name == "OpenLuckyDetail")
        {
            if (UIManager.instance.openIndianaList.Count == 0)
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(5434));
                return;
            }
            m_LuckyShow.SetActive(false);
            m_LuckyResult.gameObject.SetActive(true);
            m_LuckyResult.SetData();
        }
        else
        {
            m_LuckyShow.SetActive(true);
            m_LuckyShowTable.ResetPosition();
            m_LuckyResult.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 物品对比/购买背包
    /// </summary>
    private void CompareItemUI(GameObject obj)
    {
        m_CompareItemUI.SetActive(true);
    }

    /// <summary>
    /// 没有物品领取提示
    /// </summary>
    private void ClostNoWardTipUI(GameObject obj)
    {
        m_NoAwardTips.SetActive(false);
    }

    /// <summary>
    /// 倒计时
    /// </summary>
    private IEnumerator CountTime()
    {
        // Each pass splits the remaining seconds into days, hours and minutes and picks a label
        // template by the largest non-zero unit. Example: 90061 seconds gives 1 day, 1 hour and 1
        // minute with template 2565; 3700 gives 1 hour and 1 minute with template 2566.
        while (m_countEndTime > 0)
        {
            //天   
            int day = m_countEndTime / Day;
            //小时
            int houre = (m_countEndTime - day * Day) / Hour;

            //分钟
            int minute = (m_countEndTime - day * Day - houre * Hour) / 60;

            // Under a minute left still shows 1 minute, so the label never reads zero while time
            // remains; for example, 30 seconds shows template 2567 with 1.
            if (minute < 1)
            {

                minute = 1;
            }
            if (day > 0)
            {
                m_time.SetReplaceLabel(2565, day, houre, minute);
            }
            else if (houre > 0)
            {
                m_time.SetReplaceLabel(2566, houre, minute);
            }
            else
            {
                m_time.SetReplaceLabel(2567, minute);
            }
            // One second is taken off per one-second wait. When the count reaches zero the loop
            // ends and the activity is closed below.
            m_countEndTime--;
            yield return new WaitForSeconds(1f);
        }
        //关闭当前界面
        GameManager.instrance.activeOverFlagList[ActiveName.Indiana] = 1;
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CloseActiveUi), CasinoTag.Indiana, (int)ActiveName.Indiana);
    }
    /// <summary>
    /// 显示加入夺宝界面
    /// </summary>
    public void ShowSnathEvent(params object[] args)
    {
        // args[0] is the show flag. args[1] (IndianaDataInfo) and args[2]
        // (IndianaActivityDataInfo) are read only when it is true, so a hide call may pass the
        // flag alone.
        bool isShow = (bool)args[0];
        m_JoinSnatchScript.gameObject.SetActive(isShow);
        if (isShow)
        {
            IndianaDataInfo info = (IndianaDataInfo)args[1];
            IndianaActivityDataInfo activeInfo = (IndianaActivityDataInfo)args[2];

            m_JoinSnatchScript.SetShowSnatchData(info, activeInfo);
        }
    }

    /// <summary>
    /// 显示幸运列表界面
    /// </summary>
    public void ShowParticipationEvent(params object[] args)
    {
        // args[1] is an OpenIndianaDataInfo, read only when args[0] is true.
        bool isShow = (bool)args[0];
        m_ParticipationRecord.gameObject.SetActive(isShow);
        if (isShow)
        {
            OpenIndianaDataInfo data = (OpenIndianaDataInfo)args[1];
            m_ParticipationRecord.SetRecordData(data);
        }
    }

    /// <summary>
    /// 刷新活动
    /// </summary>
    public void RefreshData(params object[] args)
    {
        // An index of 1 shows the success tip for the first entry of indianaNoticeList, which must
        // then be non-empty. Any other index rebuilds the whole page through InitPage.
        int index = (int)args[0];
        if (index == 1)
        {
            m_SnathSuccessTips.gameObject.SetActive(true);
            m_SnathSuccessTips.SetTipData(UIManager.instance.indianaNoticeList[0]);
        }
        else
        {
            InitPage();
        }
    }

    /// <summary>
    /// 显示背包是否有物品
    /// </summary>
    void ShowPackageRedTip(params object[] args)
    {
        // The red point lights when any backpack entry has state 0, and an empty backpack list
        // leaves it off. The method is also bound to the compare-tip refresh event, whose
        // arguments it ignores.
        bool hasCompareItem = false;
        for (int i = 0; i < UIManager.instance.backpackDataMsgList.Count; i++)
        {
            if (UIManager.instance.backpackDataMsgList[i].state == 0)
            {
                hasCompareItem = true;
                break;
            }
        }
        m_PackageRedPoint.SetActive(hasCompareItem);
    }

    void NoAwardTips(params object[] args)
    {
        // The tip stays open until its Close button runs ClostNoWardTipUI.
        m_NoAwardTips.SetActive(true);
    }

    /// <summary>
    /// Repeats by starting itself again by name after each request. This is why OnEnable can stop
    /// the whole chain with StopCoroutine using the same name.
    /// </summary>
    IEnumerator DoFreshData()
    {
        //二十秒刷新一次
        yield return new WaitForSeconds(20f);
        TcpSend.ReqIndianaRefresgActive();
        StartCoroutine("DoFreshData");
    }


}
