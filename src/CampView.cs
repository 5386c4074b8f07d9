/*
 * Drives the camp battle lobby page. InitPage turns server second offsets into DateTimes, chains
 * the qualifying, rest and finals windows after the apply deadline, picks a CampState and may
 * start a one-second countdown coroutine. SetShowAtt writes the status text for that state and
 * then lets SetGroudAtt update the three apply slots. While the countdown runs, it refreshes the
 * tip text, polls apply info during qualifying and finals, and locks the slots fifteen seconds
 * before its target. CheckBattleIfOpen is subscribed only while the page is enabled, and it opens
 * the war panel with the derived times and the result type picked here.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using selvavel.proto.message;

public class CampView : View
{
    /// <summary>
    /// Assigned in Awake, so it points at the last CampView to wake; CheckBattleIfOpen reads the
    /// derived times through it.
    /// </summary>
    public static CampView instance;

    //页面节点
    private GameObject m_RuleBtn, m_ShopBtn;
    private UILabel m_Racing, m_ApplyTips;
    private GameObject m_RuleView, m_ApplyView;

    //报名页面
    private CampApply m_CampApply;
    /// <summary>
    /// Filled in Awake from children ApplyGroup/0 to ApplyGroup/2; entry i is shown as group i + 1
    /// in SetGroudAtt.
    /// </summary>
    private List<CampApplyAttribute> listApplyAtt = new List<CampApplyAttribute>();
    //结果按钮
    private UISprite m_resultBtn;
    private Animation m_resultAnim;
    private GameObject m_greenResult, m_blueResult, m_purpleResult;
    //三种结果按钮
    private int m_seleceBattleType;

    //报名数据、结果数据获取时间字段
    [HideInInspector]
    public string m_GetApplyTimer = string.Empty;

    //服务器校对时间
    private DateTime m_openTime;    //开放时间段
    private DateTime m_overTime;    //截止时间段
    private DateTime m_CurTime;     //现在时间
    /// <summary>
    /// These three times are public so CheckBattleIfOpen can hand them to the war panel; they are
    /// recomputed on every InitPage call.
    /// </summary>
    public DateTime m_qualifyEndTime;     //积分赛结束时间
    public DateTime m_finalsStarTime;    //总决赛开始时间
    public DateTime m_finalsEndTime;    //总决赛结束时间

    //现阶段状态
    [HideInInspector]
    public CampState mCampState;
    /// <summary>
    /// Seconds left until the current state's boundary. In CanApply and MatchTeam it runs to
    /// m_overTime plus a 15 second margin, not to m_overTime itself.
    /// </summary>
    private int m_countTime;

    /// <summary>
    /// Minute lengths read once in Awake from base config; InitPage adds them one after another to
    /// the apply deadline.
    /// </summary>
    private int m_qualifyingTime, m_warIntervals, m_finalTime;

    void Awake()
    {
        instance = this;

        m_RuleBtn = transform.FindChild("RuleBtn").gameObject;
        m_ShopBtn = transform.FindChild("ShopBtn").gameObject;
        m_ApplyTips = transform.FindChild("TimerInfo/ApplyTips").GetComponent<UILabel>();
        m_Racing = transform.FindChild("TimerInfo/BattleTimerDesc").GetComponent<UILabel>();

        m_RuleView = transform.FindChild("UI_Rule").gameObject;
        m_ApplyView = transform.FindChild("UI_Apply").gameObject;
        m_CampApply = m_ApplyView.GetComponent<CampApply>();

        m_resultBtn = transform.FindChild("Result").GetComponent<UISprite>();
        m_resultAnim = transform.FindChild("ResultBtns").GetComponent<Animation>();
        m_greenResult = m_resultAnim.transform.FindChild("1").gameObject;
        m_blueResult = m_resultAnim.transform.FindChild("2").gameObject;
        m_purpleResult = m_resultAnim.transform.FindChild("3").gameObject;

        UIEventListener.Get(m_RuleBtn).onClick = OpenRule;
        UIEventListener.Get(m_ShopBtn).onClick = DoEnterShop;
        UIEventListener.Get(m_resultBtn.gameObject).onClick = ShowResultSelects;
        UIEventListener.Get(m_greenResult).onClick = SelectResultType;
        UIEventListener.Get(m_blueResult).onClick = SelectResultType;
        UIEventListener.Get(m_purpleResult).onClick = SelectResultType;

        // Expects exactly three slot children under ApplyGroup, named 0, 1 and 2.
        for (int i = 0; i < 3; i++)
        {
            string path = "ApplyGroup/" + i;
            CampApplyAttribute tempatt = transform.FindChild(path).GetComponent<CampApplyAttribute>();
            listApplyAtt.Add(tempatt);
            tempatt = null;
        }
        // Only the first config value is used, and InitPage treats it as minutes through
        // AddMinutes.
        m_qualifyingTime = XMLManager.GetBaseConfigDSTplt("QualifyingTime").config_value[0];
        m_warIntervals = XMLManager.GetBaseConfigDSTplt("WarIntervals").config_value[0];
        m_finalTime = XMLManager.GetBaseConfigDSTplt("FinalTime").config_value[0];
    }

    void OnEnable()
    {
        // The handler lives only while the page is enabled; OnDisable removes it under the same
        // enum-derived event name.
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CampBattleCheckTypeState), CheckBattleIfOpen);
    }

    void OnDisable()
    {
        // Slots are reset, the countdown is stopped and the rule and result selector are closed,
        // so the next InitPage starts from a clean page.
        for (int i = 0; i < listApplyAtt.Count; i++)
        {
            listApplyAtt[i].RestData();
        }
        StopAllCoroutines();
        m_RuleView.SetActive(false);
        ResetResultBtn();
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CampBattleCheckTypeState), CheckBattleIfOpen);
    }

    public override void InitPage()
    {
        // The string overload is needed because the coroutine is always started by name. Stopping
        // it here keeps a repeated InitPage from running two countdowns that both decrement
        // m_countTime.
        StopCoroutine("StartTimeCount");
        m_ApplyView.SetActive(false);
        // All three times get the same CHAT_TIMER offset on top of GameManager.startTime, so
        // comparisons between them are unaffected by it.
        m_openTime = GameManager.startTime.AddSeconds(UIManager.instance.m_campApplyStartTime + GlobelManager.CHAT_TIMER);
        m_overTime = GameManager.startTime.AddSeconds(UIManager.instance.m_campApplyEndTime + GlobelManager.CHAT_TIMER);
        m_CurTime = GameManager.startTime.AddSeconds(GameManager.uInfo.sysCurrentTime + GlobelManager.CHAT_TIMER);

        // Example: apply closes at 20:00, QualifyingTime 60, WarIntervals 10, FinalTime 30 gives
        // qualifying end 21:00, finals start 21:10 and finals end 21:40.
        m_qualifyEndTime = m_overTime.AddMinutes(m_qualifyingTime);
        m_finalsStarTime = m_qualifyEndTime.AddMinutes(m_warIntervals);
        m_finalsEndTime = m_finalsStarTime.AddMinutes(m_finalTime);

        m_GetApplyTimer = ShowTime(m_openTime.Hour, m_openTime.Minute);

        // The first 15 seconds after the apply deadline still count as the apply phase. Example:
        // current time is the deadline plus 10 s, so this test fails, the next one fails, and the
        // CanApply branch runs with m_countTime = 5.
        if (m_CurTime > m_overTime.AddSeconds(15))
        {
            if (m_CurTime < m_qualifyEndTime)
            {
                mCampState = CampState.QualifyDuring;
                m_countTime = (int)(m_qualifyEndTime - m_CurTime).TotalSeconds;
                StartCoroutine("StartTimeCount");
            }
            else if (m_CurTime < m_finalsStarTime)
            {
                mCampState = CampState.RestDuring;
                m_countTime = (int)(m_finalsStarTime - m_CurTime).TotalSeconds;
                StartCoroutine("StartTimeCount");
            }
            else if (m_CurTime < m_finalsEndTime)
            {
                mCampState = CampState.FinalsDuring;
                m_countTime = (int)(m_finalsEndTime - m_CurTime).TotalSeconds;
                StartCoroutine("StartTimeCount");
            }
            else
            {
                // BattleEnd starts no countdown, so the tip text is set only by SetShowAtt.
                mCampState = CampState.BattleEnd;
            }
        }
        else if (m_CurTime < m_openTime)
        {
            // Before the apply window opens, the countdown runs to m_openTime.
            mCampState = CampState.None;
            m_countTime = (int)(m_openTime - m_CurTime).TotalSeconds;
            StartCoroutine("StartTimeCount");
        }
        else
        {
            mCampState = CampState.CanApply;
            m_countTime = (int)(m_overTime.AddSeconds(15) - m_CurTime).TotalSeconds;
            // Within the last 15 seconds of the apply margin the state becomes MatchTeam at once.
            // In the example above, 5 is 15 or less, so MatchTeam is chosen.
            if (m_countTime <= 15)
            {
                m_Racing.text = XMLManager.GetContentDSTplt(6077);
                mCampState = CampState.MatchTeam;
            }
            StartCoroutine("StartTimeCount");
        }
        // Must run after the state is chosen, because SetShowAtt and SetGroudAtt both read
        // mCampState and m_countTime.
        SetShowAtt();
    }

    /// <summary>
    /// 设置报名页面状态
    /// </summary>
    void SetGroudAtt()
    {
        // Starts at -1, and each slot may change it through the ref argument. If no slot does and
        // the state's enum value is above CanApply, the countdown is stopped and the
        // finished-qualifying text is shown.
        int bastState = -1;
        for (int i = 0; i < listApplyAtt.Count; i++)
        {
            // The last argument is true only while more than 15 seconds remain on the countdown.
            listApplyAtt[i].ShowCampAtt(i + 1, mCampState, ref bastState, m_countTime> 15);
        }
        if ((int)mCampState > (int)CampState.CanApply && bastState == -1)
        {
            StopCoroutine("StartTimeCount");
            m_Racing.text = XMLManager.GetContentDSTplt(6078);// "积分赛中";
            m_ApplyTips.text = string.Format(XMLManager.GetContentDSTplt(1613), m_GetApplyTimer);
        }
    }

    /// <summary>
    /// 根据状态设置文本显示
    /// </summary>
    void SetShowAtt()
    {
        if (mCampState == CampState.None)
        {
            m_Racing.text = XMLManager.GetContentDSTplt(6079);// "战役休战中…";
            m_ApplyTips.text = string.Format(XMLManager.GetContentDSTplt(1637), m_GetApplyTimer);
        }
        else if (mCampState == CampState.CanApply)
        {
            m_Racing.text = XMLManager.GetContentDSTplt(6080);// "战队结成中…";
        }
        else if (mCampState == CampState.BattleEnd)
        {
            m_Racing.text = XMLManager.GetContentDSTplt(6081);// "当期比赛已结束";
            m_ApplyTips.text = string.Format(XMLManager.GetContentDSTplt(1613), m_GetApplyTimer);
        }
        else if (mCampState == CampState.QualifyDuring)
        {
            m_Racing.text = XMLManager.GetContentDSTplt(6082);// "积分赛中…";
        }
        else if (mCampState == CampState.RestDuring)
        {
            m_Racing.text = XMLManager.GetContentDSTplt(6083);// "休整中…";
        }
        else if (mCampState == CampState.FinalsDuring)
        {
            m_Racing.text = XMLManager.GetContentDSTplt(6084);// "决赛中…";
        }
        SetGroudAtt();
    }

    //报名页面显示时间
    string ShowTime(int hour, int minute)
    {
        // Pads both parts to two digits: hour 9 and minute 5 give "09:05", hour 14 and minute 30
        // give "14:30".
        string t = string.Empty;
        if (hour < 10)
        {
            t = "0" + hour.ToString();
        }
        else
        {
            t = hour.ToString();
        }
        if (minute < 10)
        {
            t = t + ":0" + minute.ToString();
        }
        else
        {
            t = t + ":" + minute.ToString();
        }
        return t;
    }
    //进入商店
    void DoEnterShop(GameObject obj)
    {
        Debug.Log("跳转商店");
        // The shop kind is stored on GameManager before the shop item request is sent.
        GameManager.instrance.m_ShopEnums = ShopList.ShopCamp;
        TcpSend.ReqFBGetShopItems();
    }

    //打开规则
    void OpenRule(GameObject obj)
    {
        Debug.Log("打开规则");
        m_RuleView.SetActive(true);
        m_RuleView.GetComponent<CampRule>().SetRuleColor(true);
    }

    //打开报名界面
    public void OpenApply(int index)
    {
        m_ApplyView.SetActive(true);
        // Opens the apply panel for slot index, with no hero info passed.
        m_CampApply.ShowApplyInfo(null, index);
    }

    //关闭报名界面
    public void CloseApply()
    {
        m_ApplyView.SetActive(false);
    }

    //时间倒计时
    IEnumerator StartTimeCount()
    {
        // Passed to MyTool.TimeFormat. It becomes 3 the first time more than 3600 seconds remain
        // and stays 3 for the rest of this run.
        int showWei = 2;
        // The loop also shows 0 and exits after the count drops to -1. Then the closing
        // ReqApplyInfos runs, but not when the coroutine is stopped by name.
        while (m_countTime >= 0)
        {
            if (m_countTime > 3600)
            {
                showWei = 3;
            }
            switch (mCampState)
            {
                case CampState.MatchTeam:
                    m_ApplyTips.text = string.Format(XMLManager.GetContentDSTplt(6224), MyTool.TimeFormat(m_countTime, showWei));
                    break;
                case CampState.CanApply:
                    // The shown time subtracts the 15 second margin, so it reaches zero at the
                    // real apply deadline while the count goes on to MatchTeam.
                    m_ApplyTips.text = string.Format(XMLManager.GetContentDSTplt(6225), MyTool.TimeFormat(m_countTime - 15, showWei));
                    break;
                case CampState.QualifyDuring:
                case CampState.FinalsDuring:
                    // Polls apply info whenever the remaining seconds are a nonzero multiple of
                    // 30, for example at 90, 60 and 30.
                    if (m_countTime != 0 && m_countTime % 30 == 0)
                    {
                        TcpSend.ReqApplyInfos();
                    }
                    m_ApplyTips.text = string.Format(XMLManager.GetContentDSTplt(6226), MyTool.TimeFormat(m_countTime, showWei));
                    break;
                case CampState.RestDuring:
                    m_ApplyTips.text = MyTool.TimeFormat(m_countTime, 2);
                    break;
                default: break;
            }

            yield return new WaitForSeconds(1.0f);
            m_countTime--;
            // At 15 seconds left, every slot button is disabled in any state. The state becomes
            // MatchTeam unless the finals are running.
            if (m_countTime == 15)
            {
                int max = listApplyAtt.Count;
                for (int i = 0; i < max; i++)
                {
                    listApplyAtt[i].SetButtonState(false);
                }
                if (mCampState != CampState.FinalsDuring)
                {
                    m_Racing.text = XMLManager.GetContentDSTplt(6085);// "战队结成中…(每队战队上阵3名英雄)";
                    mCampState = CampState.MatchTeam;
                }
            }
        }
        TcpSend.ReqApplyInfos();
    }

    //判断可否报名
    public int IsCanApply(HeroInfo mInfo)
    {
        // Returns 1 when the lineup is empty or when the hero's quality band matches the first
        // lined-up hero's band, 3 when FullApply is true, and 2 otherwise. The empty check runs
        // first.
        if (m_CampApply.lineUpHero.Count == 0)
        {
            return 1;
        }
        if (m_CampApply.FullApply())
        {
            return 3;
        }
        // Bands: above 4, 3 to 4, and otherwise 1 to 2. Example: first hero quality 3 and
        // candidate quality 4 gives 1, while candidate quality 5 gives 2.
        int showQuality = m_CampApply.lineUpHero[0].quality;
        if (showQuality > 4)
        {
            if (mInfo.quality > 4)
            {
                return 1;
            }
        }
        else if (2 < showQuality && showQuality < 5)
        {
            if (2 < mInfo.quality && mInfo.quality < 5)
            {
                return 1;
            }
        }
        else if (0 < mInfo.quality && mInfo.quality < 3)
        {
            return 1;
        }
        return 2;
    }

    //查看战报
    void ShowResultSelects(GameObject go)
    {
        // The sprite name doubles as the open or closed flag for the result selector;
        // common_blue_btn2 means closed.
        if (m_resultBtn.spriteName.Equals("common_blue_btn2"))
        {
            m_resultAnim.gameObject.SetActive(true);
            m_resultBtn.spriteName = "common_blue_btn3";
            m_resultAnim.Play("CampResultAnim");
        }
        else
        {
            m_resultBtn.spriteName = "common_blue_btn2";
            m_resultAnim.Play("CampResultBackAnim");
        }
    }

    void SelectResultType(GameObject go)
    {
        // In the apply, matching and qualifying states only a fly text is shown. In other states
        // the clicked child's name, 1, 2 or 3, becomes the battle type for the rank list request.
        if (mCampState == CampState.CanApply)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(6086));// "积分赛战队结成中…(每队战队上阵3名英雄)"
        }
        else if (mCampState == CampState.MatchTeam)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(6087));// "积分赛匹配中，无积分赛战报产生"
        }
        else if (mCampState == CampState.QualifyDuring)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(6088));// "积分赛中，暂无决赛战报数据产生"
        }
        else
        {
            m_seleceBattleType = int.Parse(go.name);
            TcpSend.ReqFBRankList(1, m_seleceBattleType, 1);
        }
    }

    /// <summary>
    /// 重置战斗结果
    /// </summary>
    void ResetResultBtn()
    {
        m_resultBtn.spriteName = "common_blue_btn2";
        // Puts the three options back at their local origin and hides the selector, so the sprite
        // and layout agree with the closed state.
        m_greenResult.transform.localPosition = Vector3.zero;
        m_blueResult.transform.localPosition = Vector3.zero;
        m_purpleResult.transform.localPosition = Vector3.zero;
        m_resultAnim.gameObject.SetActive(false);
    }

    void CheckBattleIfOpen(params object[] args)
    {
        // args[0] must be a bool. When it is false, a message is shown and the panel is not
        // changed.
        bool isCheck = (bool)args[0];
        if (!isCheck)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(6089));// "战队暂无赛程"
            return;
        }
        UIManager.instance.SetState(UIState.UI_CampWarPanel);
        // Runs after SetState. It passes the derived times and the result type last chosen in
        // SelectResultType.
        UIManager.instance.m_lastPanel.GetComponent<View>().InitPage(instance.m_qualifyEndTime, instance.m_finalsStarTime, instance.m_finalsEndTime, string.Empty, 1, m_seleceBattleType, 0);
    }
}
