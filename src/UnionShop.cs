/*
 * Runs the guild shop window: it fills a pooled list of shop items from the server message and
 * counts down to the next weekly refresh. SetUnionShopInfo works out the seconds left from server
 * time and the "gangShopRefresh" config, reuses or spawns item rows, and restarts the
 * StartTimeCount coroutine. That coroutine updates the refresh label and each shown item's timer
 * once per second, and asks the server for the shop again when the counter reaches zero.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class UnionShop : MonoBehaviour
{
    const int SECONDINDAY = 60 * 60 * 24;
    GameObject m_CloseBtn;
    UILabel m_RefreshTimer;
    List<GameObject> m_shopItemList = new List<GameObject>();
    UITable m_Table;
    UIScrollView m_ScrollView;

    int m_refreshTime;
    int m_GetPlayId;
    int m_showNum;
    DateTime m_startTime = new DateTime(1970, 1, 1);

    /// <summary>
    /// Read in Awake and used below as the day, hour and minute of the weekly refresh in the
    /// second-of-week formula.
    /// </summary>
    List<int> m_UnionShopRefreshValue = new List<int>();

    void Awake()
    {
        m_Table = transform.FindChild("ShopItem/Table").GetComponent<UITable>();
        m_ScrollView = transform.FindChild("ShopItem").GetComponent<UIScrollView>();
        m_RefreshTimer = transform.FindChild("RefreshValue").GetComponent<UILabel>();
        m_CloseBtn = transform.FindChild("CloseBtn").gameObject;
        UIEventListener.Get(m_CloseBtn).onClick = CloseUI;
        // After the table lays out its children, the scroll view is reset and culling is turned
        // back on.
        m_Table.onReposition = RestScort;

        m_UnionShopRefreshValue = XMLManager.GetBaseConfigDSTplt("gangShopRefresh").config_value;

    }
    void CloseUI(GameObject obj)
    {
        UnionPanel.instance.isBugUnion = false;
        UnionPanel.instance.ResetType();
        for (int i = 0; i < m_shopItemList.Count; i++)
        {
            m_shopItemList[i].SetActive(false);
        }
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CloseGangSecondUI));
    }

    void RestScort()
    {
        m_ScrollView.ResetPosition();
        m_Table.GetComponent<UICullContent>().CollectChild();
        m_Table.GetComponent<UICullContent>().working = true;
    }
    public void SetUnionShopInfo(selvavel.proto.message.ResGangShopInfoMsg gInfo, int playId)
    {
        m_showNum = gInfo.goodInfos.Count;

        m_GetPlayId = playId;
        DateTime timeFormat = m_startTime.AddSeconds(gInfo.overTime + GlobelManager.CHAT_TIMER);
        // Both values count seconds from the start of the week; config [2, 5, 0] gives 1*86400 +
        // 5*3600 = 104400.
        int refreshSecond = (m_UnionShopRefreshValue[0] - 1) * SECONDINDAY + (m_UnionShopRefreshValue[1] * 60 * 60) 
            + (m_UnionShopRefreshValue[2]*60);
        int nowSecond = ((int)timeFormat.DayOfWeek - 1) * SECONDINDAY + (timeFormat.Hour * 60 * 60) 
            + (timeFormat.Minute * 60) + timeFormat.Second;
        // Monday 03:00:00 gives nowSecond 10800, leaving 93600 seconds; at Tuesday 06:00:00
        // (108000) the refresh has passed and 604800 - 3600 = 601200 seconds remain until the next
        // week's.
        if (refreshSecond > nowSecond)
        {
            m_refreshTime = refreshSecond - nowSecond;
        }
        else
        {
            m_refreshTime = 7 * SECONDINDAY - (nowSecond - refreshSecond);
        }

        // Stopped by name before restarting, so each server message resets the countdown instead
        // of adding a second loop.
        StopCoroutine("StartTimeCount");
        for (int i = 0; i < m_shopItemList.Count; i++)
        {
            m_shopItemList[i].SetActive(false);
        }
        // Culling stays off while rows change and is turned back on in RestScort after
        // repositioning.
        m_Table.GetComponent<UICullContent>().working = false;
        for (int i = 0; i < gInfo.goodInfos.Count; i++)
        {
            if (i < m_shopItemList.Count)
            {
                m_shopItemList[i].SetActive(true);
                m_shopItemList[i].GetComponent<UnionShopItem>().SetData(gInfo.goodInfos[i], playId);
            }
            else
            {
                GameObject item = PoolManager.instrance.GetResource("UI_UnionShopItem", m_Table.transform);
                item.GetComponent<UnionShopItem>().SetData(gInfo.goodInfos[i], playId);
                m_shopItemList.Add(item);
            }
        }

        // Skipped while a purchase made from the guild panel is in progress; CloseUI clears that
        // flag.
        if (!UnionPanel.instance.isBugUnion)
        {
            m_Table.repositionNow = true;
        }

        StartCoroutine("StartTimeCount");

    }
    void RefreshTime(int time)
    {
        int secInDay = 60 * 60 * 24;
        // 93600 seconds splits into 1 day and a remainder of 7200 seconds, which MyTool.TimeFormat
        // formats.
        int day = time / secInDay;
        time = time - day * secInDay;
        m_RefreshTimer.text = string.Format(XMLManager.GetContentDSTplt(879), day) + "  " + MyTool.TimeFormat(time, 3);
    }
    IEnumerator StartTimeCount()
    {
        while (true)
        {
            RefreshTime(m_refreshTime);
            for (int i = 0; i < m_showNum; i++)
            {
                if (i < m_shopItemList.Count)
                {
                    m_shopItemList[i].GetComponent<UnionShopItem>().SetSurplusTime();
                }
            }
            yield return new WaitForSeconds(1f);
            // The check comes after the wait, so the request goes out one second after zero is
            // shown, and only on that tick.
            if (m_refreshTime == 0)
            {
                TcpSend.ReqGangShop(m_GetPlayId);
            }
            m_refreshTime--;
        }
    }
}
