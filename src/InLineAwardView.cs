/*
 * Shows the online-time reward activity: the date range, the player's online minutes against the
 * current stage's required times, the stage's rewards, and a claim button. InitPage rebuilds all
 * of this from UIManager.instance.onlineInfo and, while the requirement is not met, starts the
 * StartCountTime coroutine. That coroutine ticks a local seconds counter and sends
 * RequestOnlineActivityInfo(0) once the requirement is reached. DoGetReward sends
 * RequestOnlineActivityInfo(1) only when the online minutes already meet it. Reward slots are
 * pooled MailRewardItem objects kept in m_itemList and reused across calls.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 功能：在线奖励活动
/// 日期：2014/08/19
/// </summary>

public class InLineAwardView : View 
{
    private UILabel m_numLab;
    private UISlider m_slider;
    private UILabel m_timeLab;
    private UISprite m_btn;
    private UILabel m_nextTips;
    private GameObject m_finishTips;
    private UITable m_table;
    /// <summary>
    /// Slots reused by InitPage; slots beyond the current reward count are hidden, not destroyed.
    /// </summary>
    private List<MailRewardItem> m_itemList = new List<MailRewardItem>();
    private UITexture m_titleBg;

    private void Awake()
    {
        m_slider = base.transform.FindChild("Bottom/Progress").GetComponent<UISlider>();
        m_numLab = m_slider.transform.FindChild("Num").GetComponent<UILabel>();
        m_timeLab = base.transform.FindChild("Bottom/Time").GetComponent<UILabel>();
        m_btn = base.transform.FindChild("Bottom/Btn").GetComponent<UISprite>();
        m_nextTips = base.transform.FindChild("Bottom/NextTips").GetComponent<UILabel>();
        m_finishTips = base.transform.FindChild("Bottom/Tips").gameObject;
        m_table = base.transform.FindChild("Bottom/Table").GetComponent<UITable>();
        m_titleBg = base.transform.FindChild("Title").GetComponent<UITexture>();

        // The title texture is loaded from Resources only when none is assigned.
        if (null == m_titleBg.mainTexture) 
        {
            m_titleBg.mainTexture = Resources.Load("NewUI/Active/Line_title") as Texture;
        }

        UIEventListener.Get(m_btn.gameObject).onClick = DoGetReward;
    }

    public override void InitPage()
    {
        // Stops a countdown left by an earlier call; the string overload works because the
        // coroutine is started by name.
        StopCoroutine("StartCountTime");
        //活动时间
        List<int> timeList = MyTool.GetXmlChild(UIManager.instance.onlineInfo.openTime);
        // openTime yields second offsets from GameManager.startTime, entry 0 for the start and
        // entry 1 for the end; only month and day reach the label.
        DateTime startTime = GameManager.startTime.AddSeconds(timeList[0]);
        DateTime endTime = GameManager.startTime.AddSeconds(timeList[1]);
        ComTool.SetReplaceLabel(m_timeLab, 936, new object[] { startTime.Month,startTime.Day,endTime.Month,endTime.Day });
        int index = 0;
        //活动结束
        if (!XMLManager.baseActivityOnline.HasTemplate(UIManager.instance.onlineInfo.onlineStatus))
        {            
            // A status with no template means the activity is over: the controls are hidden, the
            // progress label gets 0 and 0, and every reward slot is hidden.
            m_btn.gameObject.SetActive(false);
            m_nextTips.enabled = false;
            m_slider.gameObject.SetActive(false);
            m_finishTips.SetActive(true);

            ComTool.SetReplaceLabel(m_numLab, 983, new object[] { 0, 0 });
            m_slider.value = 0;
            index = m_itemList.Count;
            for (int i = 0; i < index; i++)
            {
                m_itemList[i].gameObject.SetActive(false);
            }
        }
        else
        {
            m_finishTips.SetActive(false);
            m_btn.gameObject.SetActive(true);
            m_nextTips.enabled = true;
            m_slider.gameObject.SetActive(true);
            //当前状态信息
            T_base_activity_online_Template curTempl = XMLManager.GetActivityOnline(UIManager.instance.onlineInfo.onlineStatus);
            //当前时间 分钟
            int curMin = (int)(UIManager.instance.onlineInfo.onlineTime / 60);
            // onlineTime is in seconds and is truncated to whole minutes, with the shown count
            // capped at times. For example 1830 s gives 30; with times 45 the label gets 30 and
            // 45, the slider is about 0.67, the button stays black, and the countdown starts.
            ComTool.SetReplaceLabel(m_numLab, 983, new object[] { curMin < curTempl.times ? curMin : curTempl.times, curTempl.times });
            m_slider.value = (float)curMin / curTempl.times;
            m_btn.color = curMin >= curTempl.times ? Color.white : Color.black;
            if (curMin < curTempl.times)
            {
                StartCoroutine("StartCountTime");
            }
            
            //奖励信息
            int listIndex = 0;
            // Each reward takes the next slot: a new pooled item when listIndex is past the list's
            // end, otherwise an existing slot reactivated. Gold and diamond are added only when
            // their amounts are positive.
            if (curTempl.award_currency[0] > 0)
            {
                if (listIndex >= m_itemList.Count)
                {
                    GameObject temp = PoolManager.instrance.GetResource("UI_InlineRewardItem",m_table.transform,LayerMask.NameToLayer("UI"));
                    m_itemList.Add(temp.GetComponent<MailRewardItem>());
                }
                else {
                    m_itemList[listIndex].gameObject.SetActive(true);
                }
                m_itemList[listIndex].Init(10000, curTempl.award_currency[0], RewardType.Gold);
                listIndex++;
            }
            if (curTempl.award_currency[1] > 0)
            {
                if (listIndex >= m_itemList.Count)
                {
                    GameObject temp = PoolManager.instrance.GetResource("UI_InlineRewardItem", m_table.transform, LayerMask.NameToLayer("UI"));
                    m_itemList.Add(temp.GetComponent<MailRewardItem>());
                }
                else
                {
                    m_itemList[listIndex].gameObject.SetActive(true);
                }
                m_itemList[listIndex].Init(20000, curTempl.award_currency[1], RewardType.Diamond);
                listIndex++;
            }
            index = curTempl.award_item.Count;
            // The whole item list is skipped when its first entry's id is not positive; otherwise
            // each pair supplies the id and count passed to Init.
            if (index > 0 && curTempl.award_item[0][0] > 0)
            {
                for (int i = 0; i < index; i++)
                {
                    if (listIndex >= m_itemList.Count)
                    {
                        GameObject temp = PoolManager.instrance.GetResource("UI_InlineRewardItem", m_table.transform, LayerMask.NameToLayer("UI"));
                        m_itemList.Add(temp.GetComponent<MailRewardItem>());
                    }
                    else
                    {
                        m_itemList[listIndex].gameObject.SetActive(true);
                    }
                    m_itemList[listIndex].Init(curTempl.award_item[i][0], curTempl.award_item[i][1], RewardType.Item);
                    listIndex++;
                }
            }
            index = curTempl.award_equip.Count;
            if (index > 0 && curTempl.award_equip[0][0] > 0)
            {
                for (int i = 0; i < index; i++)
                {
                    if (listIndex >= m_itemList.Count)
                    {
                        GameObject temp = PoolManager.instrance.GetResource("UI_InlineRewardItem", m_table.transform, LayerMask.NameToLayer("UI"));
                        m_itemList.Add(temp.GetComponent<MailRewardItem>());
                    }
                    else
                    {
                        m_itemList[listIndex].gameObject.SetActive(true);
                    }
                    m_itemList[listIndex].Init(curTempl.award_equip[i][0], curTempl.award_equip[i][1], RewardType.Equip);
                    listIndex++;
                }
            }
            // Unused items from an earlier stage are hidden here.
            for (int i = listIndex; i < m_itemList.Count; i++)
            {
                m_itemList[i].gameObject.SetActive(false);
            }
            // Makes the table lay out again after slots were shown or hidden.
            m_table.repositionNow = true;
        }
    }

    void DoGetReward(GameObject obj)
    {
        // Checks onlineInfo, not the coroutine's local counter; if the requirement is not met it
        // shows text 1008.
        T_base_activity_online_Template curTempl = XMLManager.GetActivityOnline(UIManager.instance.onlineInfo.onlineStatus);
        int curMin = (int)(UIManager.instance.onlineInfo.onlineTime / 60);
        if (curMin < curTempl.times)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1008));
            return;
        }
        //在线时间达到要求
        TcpSend.RequestOnlineActivityInfo(1);
    }

    //计时
    IEnumerator StartCountTime()
    {
        // The display uses the template captured here, while the loop condition re-reads the
        // template for the current status every second.
        T_base_activity_online_Template onlineTempl = XMLManager.GetActivityOnline(UIManager.instance.onlineInfo.onlineStatus);
        int time = UIManager.instance.onlineInfo.onlineTime;

        while (time / 60 < XMLManager.GetActivityOnline(UIManager.instance.onlineInfo.onlineStatus).times)
        {
            // Labels refresh only on whole minutes: starting at 1830 s, the first refresh comes at
            // 1860 s and shows 31. With times 45 the loop exits at 2700 s.
            if (time % 60 == 0)
            {
                int curMin = (int)(time / 60);

                ComTool.SetReplaceLabel(m_numLab, 983, new object[] { curMin, onlineTempl.times });
                m_slider.value = (float)curMin / onlineTempl.times;
                m_btn.color = curMin >= onlineTempl.times ? Color.white : Color.black;
            }
            yield return new WaitForSeconds(1);
            time += 1;
        }
        //在线时间达到要求
        TcpSend.RequestOnlineActivityInfo(0);
    }
}
