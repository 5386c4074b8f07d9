/*
 * Shows a seven-day panel of daily double-reward activities and sends the player to the activity
 * for the chosen day. Awake binds the day buttons and the go button. InitPage selects today, fills
 * each day label from the baseActivityDouble table and calls SetTag. SetTag highlights one day
 * and, through SetUiTexture, maps that day to a table row key, stores it in selectSystem and sets
 * the background and description. Update switches between the countdown and the not-open tip every
 * frame, and GoToOther uses selectSystem to check requirements and open the matching activity.
 */
using UnityEngine;
using System.Collections.Generic;

public class DailyDoubleView : View
{
    private UITexture m_bgTexture;
    private UILabel contentLab;
    private UILabel leftTimeLab;
    private UILabel unOpenTip;
    /// <summary>
    /// Indexed by day minus one and filled in Awake from the children of the week node, in
    /// hierarchy order; weeksLab follows the same indexing.
    /// </summary>
    private UIButton[] m_button = new UIButton[7];
    private UILabel[] weeksLab = new UILabel[7];

    private GameObject GoBtn;

    /// <summary>
    /// Guards Awake so references and click handlers are bound once, whether Unity or InitPage
    /// calls it first.
    /// </summary>
    private bool isAwake;
    /// <summary>
    /// Day number from 1 to 7 currently shown; Update compares it with nowWeekDay to decide whether
    /// the countdown applies.
    /// </summary>
    private int selectWeek;
    /// <summary>
    /// Row key from the activity table, set by SetUiTexture; it stays 0 until a row matches, and
    /// while it is 0 GoToOther does nothing.
    /// </summary>
    private int selectSystem = 0; //当前正在展示的玩法

    private void Awake()
    {
        if (!isAwake)
        {
            isAwake = true;
            m_bgTexture = transform.FindChild("Bg/InnerIcon").GetComponent<UITexture>();
            contentLab = transform.FindChild("Desc").GetComponent<UILabel>();
            leftTimeLab = transform.FindChild("Time").GetComponent<UILabel>();
            unOpenTip = transform.FindChild("tip").GetComponent<UILabel>();
            GoBtn = transform.FindChild("Button").gameObject;
            unOpenTip.gameObject.SetActive(false);
            UIEventListener.Get(GoBtn).onClick = GoToOther;

            //每天的星期
            Transform trans = transform.FindChild("week");
            int num = 0;
            // Expects at most seven children under week, and each child's name must parse as its
            // day number for ChangeDay.
            foreach (Transform tr in trans)
            {
                m_button[num] = tr.GetComponent<UIButton>();
                weeksLab[num] = tr.FindChild("content").GetComponent<UILabel>();
                UIEventListener.Get(tr.gameObject).onClick = ChangeDay;
                num ++;
            }
        }
    }

    public override void InitPage()
    {
        // InitPage can run before Unity calls Awake, so the references are bound here first.
        if (!isAwake)
            Awake();

        selectWeek = UIManager.dailyDoubleInfo.nowWeekDay;

        SetTag(selectWeek);
        // Labels use days 1 to 7 while the array starts at 0, so label i describes day i + 1.
        for (int i = 0; i < 7; i++)
        {
            weeksLab[i].text = GetEveryDayContent(i + 1);
        }
    }

    //设置星期选中
    private void SetTag(int selectDay)
    {
        // The selected day's button is disabled and widened to 490 while the others are enabled at
        // 461; for day 3, index 2 is the selected one.
        for (int i = 0; i < 7; i++)
        {
            m_button[i].isEnabled = i != (selectDay - 1);
            m_button[i].GetComponent<UISprite>().width = i == (selectDay - 1) ? 490 : 461 ;
        }

        //获取系统数据用来显示界面上的数值
        List<int> SystemIds = new List<int>();
        // SetUiTexture expects a one-element list and replaces the day in it with the matching row
        // key.
        SystemIds.Add(selectDay);
        SetUiTexture(SystemIds);
    }

    //设置显示图片
    private void SetUiTexture(List<int> systemId)
    {
        // Any count other than one leaves the description empty.
        string content = string.Empty;
        if (systemId.Count == 1)
        {
            // 从新设置systemId
            foreach (var item in XMLManager.baseActivityDouble.DataSet)
            {
                foreach (var openParam in item.Value.open_parameter)
                {
                    if(openParam.Count > 0)
                        if (openParam[0] == systemId[0])
                        {
                            systemId[0] = item.Key;
                            selectSystem = item.Key;
                            break; 
                        }
                }
            }
            // Only keys 1 to 6 set a background and text; any other key leaves content empty.
            // doubleValue[0] goes through GetRewardType and doubleValue[1] is the second format
            // argument.
            T_base_activity_daily_double mType = XMLManager.GetActivityDouble(systemId[0]);
            switch (systemId[0])
            {
                case 1:
                    m_bgTexture.mainTexture = Resources.Load("NewUI/Active/activeBg1") as Texture;
                    content = string.Format(XMLManager.GetContentDSTplt(1736),GetRewardType(mType.doubleValue[0]),mType.doubleValue[1]);
                    break;
                case 2:
                    m_bgTexture.mainTexture = Resources.Load("NewUI/Active/activeBg2") as Texture;
                    content = string.Format(XMLManager.GetContentDSTplt(1737), GetRewardType(mType.doubleValue[0]), mType.doubleValue[1]);
                    break;
                case 3:
                    m_bgTexture.mainTexture = Resources.Load("NewUI/Active/activeBg3") as Texture;
                    content = string.Format(XMLManager.GetContentDSTplt(1738), GetRewardType(mType.doubleValue[0]), mType.doubleValue[1]);
                    break;
                case 4:
                    m_bgTexture.mainTexture = Resources.Load("NewUI/Active/activeBg4") as Texture;
                    content = string.Format(XMLManager.GetContentDSTplt(1739), GetRewardType(mType.doubleValue[0]), mType.doubleValue[1]);
                    break;
                case 5:
                    m_bgTexture.mainTexture = Resources.Load("NewUI/Active/activeBg5") as Texture;
                    content = string.Format(XMLManager.GetContentDSTplt(1740) , GetRewardType(mType.doubleValue[0]), mType.doubleValue[1]);
                    break;
                case 6:
                    m_bgTexture.mainTexture = Resources.Load("NewUI/Active/activeBg6") as Texture;
                    content = string.Format(XMLManager.GetContentDSTplt(1741), GetRewardType(mType.doubleValue[0]), mType.doubleValue[1]);
                    break;
            }
        }
        contentLab.text = content;
    }

    /// <summary>
    /// Maps a reward type code to a template text; codes other than 1, 4, 5, 6, 7 and 14 give an
    /// empty string.
    /// </summary>
    private string GetRewardType(int tType)
    {
        string rewardType = string.Empty;
        switch (tType)
        {
            case 1:
                rewardType = XMLManager.GetContentDSTplt(6008);
                break;
            case 4:
                rewardType = XMLManager.GetContentDSTplt(6009);
                break;
            case 5:
                rewardType = XMLManager.GetContentDSTplt(6010);
                break;
            case 6:
                rewardType = XMLManager.GetContentDSTplt(6011);
                break;
            case 14:
                rewardType = XMLManager.GetContentDSTplt(6012);
                break;
            case 7:
                rewardType = XMLManager.GetContentDSTplt(6013);
                break;

        }
        return rewardType;
    }

    /// <summary>
    /// Builds one day's label by scanning every row for an open_parameter entry equal to the day.
    /// The last matching row wins because the outer loop keeps going. With no match both values
    /// stay 0, so the label is only a green 0 followed by the trailing text. Types 7 and 14 share
    /// one text.
    /// </summary>
    private string GetEveryDayContent(int nowDay)
    {
        string contents;
        int doubleType = 0;
        int doubleNum = 0;
        foreach (var item in XMLManager.baseActivityDouble.DataSet)
        {
            T_base_activity_daily_double row = item.Value;
            foreach (var openParam in row.open_parameter)
            {
                if (openParam.Count > 0)
                    if (openParam[0] == nowDay)
                    {
                        doubleType = row.doubleValue[0];
                        doubleNum = row.doubleValue[1];
                        break;
                    }
            }
        }
        contents = string.Empty;
        switch (doubleType)
        {
            case 1:
                contents += XMLManager.GetContentDSTplt(6014);
                break;
            case 4:
                contents += XMLManager.GetContentDSTplt(6015);
                break;
            case 5:
                contents += XMLManager.GetContentDSTplt(6016);
                break;
            case 6:
                contents += XMLManager.GetContentDSTplt(6017);
                break;
            case 7:
            case 14:
                contents += XMLManager.GetContentDSTplt(6018);
                break;
        }
        // The [00ff00] and [-] markup makes the number green in the label.
        contents += "[00ff00]" + doubleNum + "[-]"+ XMLManager.GetContentDSTplt(6019);
        return contents;
    }

    /// <summary>
    /// Runs every frame. The countdown shows only for today while GetDailyDoubleTime is positive;
    /// another day, or a time at or below zero, shows the tip instead. The activeSelf checks avoid
    /// repeating SetActive calls.
    /// </summary>
    private void Update()
    {
        if (selectWeek == UIManager.dailyDoubleInfo.nowWeekDay)
        {
            if (GameManager.instrance.GetDailyDoubleTime() > 0)
            {
                if (!leftTimeLab.gameObject.activeSelf)
                    leftTimeLab.gameObject.SetActive(true);

                if (unOpenTip.gameObject.activeSelf)
                    unOpenTip.gameObject.SetActive(false);

                //更新活动时间
                leftTimeLab.text = MyTool.TimeFormat(GameManager.instrance.GetDailyDoubleTime(), 3);
            }
            else
            {
                if(!unOpenTip.gameObject.activeSelf)
                    unOpenTip.gameObject.SetActive(true);

                if (leftTimeLab.gameObject.activeSelf)
                    leftTimeLab.gameObject.SetActive(false);
            }
        }
        else
        {
            if (!unOpenTip.gameObject.activeSelf)
                unOpenTip.gameObject.SetActive(true);

            if (leftTimeLab.gameObject.activeSelf)
                leftTimeLab.gameObject.SetActive(false);
        }

    }
    //更换日期
    private void ChangeDay(GameObject obj)
    {
        // The clicked button's name must be an integer day, because int.Parse throws otherwise.
        selectWeek = int.Parse(obj.name);
        SetTag(selectWeek);
    }
    //前往活动玩法
    private void GoToOther(GameObject obj)
    {
        // Acts on selectSystem from the last SetUiTexture call. Each case shows a fly text and
        // returns when a level or lineup check fails. Case 2 uses a fixed level of 28, and cases 3
        // to 5 read their level from base config.
        int OpenValue = 0;
        switch (selectSystem)
        {
            case 1:
                if(GameManager.lineUpHeroList.Count == 0)
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(774));
                    return;
                }
                Debugger.Log("战斗界面","#00ff00");
                // When isMapBack is false and lastState is FuBen_ShaMo or later, the UI camera is
                // turned on and lastState is reset instead of opening the map. Otherwise the
                // camera is turned off before OpenInstance, which turns it back on.
                if (!GameManager.instrance.isMapBack)
                {
                    if (GameManager.instrance.lastState >= GameState.FuBen_ShaMo)
                    {
                        UIManager.instance.UICam.SetActive(true);
                        GameManager.instrance.lastState = GameState.FuBen_ShaMo;
                    }
                    else
                    {
                        UIManager.instance.UICam.SetActive(false);
                        OpenInstance();
                    }
                }
                else
                {
                    OpenInstance();
                }
                break;
            case 2:
                if(GameManager.uInfo.level >= 28)
                {
                    // Leaves the city panel as the only entry in the last-state list before the
                    // world tree request is sent.
                    UIManager.instance.lastStateList.Clear();
                    UIManager.instance.SetLastStateList(UIState.UI_Citypanel);
                    TcpSend.RequestWorldTreeShow(0, true, ActivityRequestType.Hall);
                }
                else
                {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(820), 28));
                    return;
                }
                break;
            case 3:
                OpenValue = XMLManager.GetBaseConfigDSTplt("ArenaNeedLevel").config_value[0];
                if(GameManager.uInfo.level < OpenValue)
                {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(820), OpenValue));
                    return;
                }
                if (GameManager.lineUpHeroList.Count == 0)
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(774));
                    return;
                }
                UIManager.instance.isArenaBack = false;
                TcpSend.ReqMyArenaInfo();
                break;
            case 4:
                OpenValue = XMLManager.GetBaseConfigDSTplt("openMineLevel").config_value[0];
                if (GameManager.uInfo.level < OpenValue)
                {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(820), OpenValue));
                    return;
                }
                TcpSend.ReqGodeMineShow();
                break;
            case 5:
                OpenValue = XMLManager.GetBaseConfigDSTplt("CopterNeedLevel").config_value[0];
                if (GameManager.uInfo.level < OpenValue)
                {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(820), OpenValue));
                    return;
                }
                if (GameManager.lineUpHeroList.Count == 0)
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(774));
                    return;
                }
                TcpSend.ReqCopterInfo();
                break;
            case 6:
                if(UITool.CheckGuideIsOpen("openAutoOutput"))
                {
                    UIManager.instance.m_gemHangUpReqType = ActivityRequestType.Hall;
                    TcpSend.ReqGameHangUpShow(true);
                    // Closes the special guide's pending click only when that guide is running.
                    if (GuideManager.instance.m_OpebSpecialGuide) GuideManager.instance.CloseNeedClick();
                }
                break;

        }
    }

    //进入查看模式
    public void OpenInstance()
    {
        // Switches to the new map panel, loads the hero models in the city view, clears isMapBack
        // and turns the UI camera on, undoing the camera-off step in GoToOther.
        UIManager.instance.SetState(UIState.UI_MapPanel_new);
        CityView.instance.InitHeroModel();
        GameManager.instrance.isMapBack = false;
        UIManager.instance.UICam.SetActive(true);
    }
}
