/*
 * Drives a challenge entry screen with six mode tiles: Copter, Relic, Ore, Arena, Camp and
 * TeamIns. Awake caches each tile's label and background by hierarchy path, collects three rule
 * panels under RulePanel, and routes every background click to DoChangeUI, which picks the mode
 * from the clicked object's parent name. InitPage repaints every tile as locked (black background
 * and a level requirement) or open (white background and a status line), and it may start the mine
 * countdown coroutine. Some locked tiles also open a rule panel through ShowRuleView, which
 * indexes the panel list by the ChallegeRuleType value. Closing a panel goes through
 * CloseMineRuleView or CheckIfLadderRule, and both hide the shared mask.
 */
using UnityEngine;
using System.Collections.Generic;

//挑战入口类
public class ChallegeView : View {
    private UILabel m_eliteDesp;    //精英副本描述
    private UILabel m_copterDesp;   //闯天关描述
    private UILabel m_relicDesp;//遗迹战争描述
    private UILabel m_relicDesp2;
    private UILabel m_mineDesp;//宝矿描述
    private UILabel m_arenaDesp;    //竞技场描述
    private UILabel m_campDesp;     //阵营描述
    private UILabel m_teamInsDesp;      //团队副本描述

    /// <summary>
    /// Filled in Awake in the order 0, 1, 2, so index i holds the child named "RulePanel/i" and
    /// matches (int)ChallegeRuleType in ShowRuleView.
    /// </summary>
    private List<GameObject> m_ruleList = new List<GameObject>();   //系统规则界面列表

    //模块Bg
    private UITexture m_eliteBg;
    private UITexture m_copterBg;
    private UITexture m_relicBg;
    private UITexture m_mineBg;
    private UITexture m_arenaBg;
    private UITexture m_campBg;
    private UITexture m_teamInsBg;

    /// <summary>
    /// The dimming mask is shared by all rule panels. ShowRuleView fades it in, but the close paths
    /// only deactivate it and never play the tween in reverse.
    /// </summary>
    private TweenAlpha m_maskTA;

    void Awake() {
        m_copterDesp = transform.FindChild("Panel/Copter/Bg/Desp").GetComponent<UILabel>();
        m_relicDesp = transform.FindChild("Panel/Relic/Bg/Desp").GetComponent<UILabel>();
        m_relicDesp2 = transform.FindChild("Panel/Relic/Bg/Desp2").GetComponent<UILabel>();
        m_mineDesp = transform.FindChild("Panel/Ore/Bg/Desp").GetComponent<UILabel>();
        m_arenaDesp = transform.FindChild("Panel/Arena/Bg/Desp").GetComponent<UILabel>();
        m_campDesp = transform.FindChild("Panel/Camp/Bg/Desp").GetComponent<UILabel>();
        m_teamInsDesp = transform.FindChild("Panel/TeamIns/Bg/Desp").GetComponent<UILabel>();
        m_copterBg = transform.FindChild("Panel/Copter/Bg").GetComponent<UITexture>();
        m_relicBg = transform.FindChild("Panel/Relic/Bg").GetComponent<UITexture>();
        m_mineBg = transform.FindChild("Panel/Ore/Bg").GetComponent<UITexture>();
        m_arenaBg = transform.FindChild("Panel/Arena/Bg").GetComponent<UITexture>();
        m_campBg = transform.FindChild("Panel/Camp/Bg").GetComponent<UITexture>();
        m_teamInsBg = transform.FindChild("Panel/TeamIns/Bg").GetComponent<UITexture>();
        m_maskTA = transform.FindChild("RulePanel/Mask").GetComponent<TweenAlpha>();

        
        // Only three rule panels exist, so the ChallegeRuleType values passed to ShowRuleView must
        // stay within 0..2.
        for (int i = 0; i < 3; i++) {
            var model = transform.FindChild("RulePanel/" + i).gameObject;
            
            // Panels 1 and 2 only get a close handler that hides its own panel and the mask; panel 0 is
            // an InnerView that wires its own buttons in DoAwake.
            if (i == 1 || i == 2) {
                UIEventListener.Get(model.transform.FindChild("CloseBtn").gameObject).onClick = CloseMineRuleView;
            }
            else {
                model.GetComponent<InnerView>().DoAwake();
            }
            // Panels are added in loop order, which keeps the list index equal to the panel's
            // child name.
            m_ruleList.Add(model);
        }
        // All six backgrounds share one handler, and DoChangeUI tells them apart by their parent's
        // name. Renaming Copter, Relic, Ore, Arena, Camp or TeamIns in the hierarchy would
        // silently break that dispatch.
        UIEventListener.Get(m_copterBg.gameObject).onClick = DoChangeUI;
        UIEventListener.Get(m_relicBg.gameObject).onClick = DoChangeUI;
        UIEventListener.Get(m_mineBg.gameObject).onClick = DoChangeUI;
        UIEventListener.Get(m_arenaBg.gameObject).onClick = DoChangeUI;
        UIEventListener.Get(m_campBg.gameObject).onClick = DoChangeUI;
        UIEventListener.Get(m_teamInsBg.gameObject).onClick = DoChangeUI;
    }

    public override void InitPage() {   //获取挑战玩法的信息
        StopCoroutine("StartCountTime");
        //闯关处理
        if (GameManager.instrance.activityInfo.copterFlag == 0 || 
            GameManager.uInfo.level < GameManager.instrance.activityInfo.copterFlagLevel) {
            // The Copter tile is locked when copterFlag is 0 or the player is below
            // copterFlagLevel. The text is that level followed by the shared content text 1021,
            // the same pattern every locked tile uses.
            m_copterBg.color = Color.black;
            m_copterDesp.text = GameManager.instrance.activityInfo.copterFlagLevel +XMLManager.GetContentDSTplt(1021);
        }
        else {
            m_copterBg.color = Color.white;
            ComTool.SetReplaceLabel(m_copterDesp,911, GameManager.instrance.activityInfo.copterSweepCount);
        }
        //遗迹战争处理
        int limitLevel = GameManager.instrance.activityInfo.relicwarOpenLevel;
        // The Relic tile is locked only by level. DoChangeUI applies the same threshold with >=,
        // so the tile and the click always agree.
        if (limitLevel > GameManager.uInfo.level) {
            m_relicBg.color = Color.black;
            m_relicDesp.text = limitLevel + XMLManager.GetContentDSTplt(1021);
        }
        else {
            m_relicBg.color = Color.white;
            // Only the first two entries of relicwarResetTime are shown, joined by "-", so that
            // config needs at least two children.
            var dayList =
                MyTool.GetXmlChildToString(GameManager.ReceivedConfig["relicwarResetTime"]);
            m_relicDesp.text = dayList[0] + "-" + dayList[1];
        }
        //宝矿处理
        limitLevel = XMLManager.GetBaseConfigDSTplt("openMineLevel").config_value[0];
        // The Ore threshold comes from the first value of the base config openMineLevel, the same
        // value DoChangeUI checks.
        if (GameManager.uInfo.level < limitLevel) {
            m_mineBg.color = Color.black;
            m_mineDesp.text = limitLevel + XMLManager.GetContentDSTplt(1021);
        }
        else {
            m_mineBg.color = Color.white;
            // There are three states. A negative gold time shows text 915, zero shows 898, and a
            // positive value shows 913 with the formatted time, which StartCountTime then ticks
            // down.
            if (GameManager.instrance.activityInfo.goldGainTime < 0) {
                ComTool.SetReplaceLabel(m_mineDesp,915);
            }
            else if (GameManager.instrance.activityInfo.goldGainTime == 0) {
                ComTool.SetReplaceLabel(m_mineDesp,898);
            }
            else {
                ComTool.SetReplaceLabel(m_mineDesp, 913, MyTool.TimeFormat(GameManager.instrance.activityInfo.goldGainTime, 3));
                StartCoroutine("StartCountTime");
            }
        }
        //竞技场处理
        if (GameManager.instrance.activityInfo.arenaFlag == 0) {
            // Arena locking depends only on arenaFlag, not on the player's level; arenaFlagLevel
            // is used only for the text.
            m_arenaBg.color = Color.black;
            m_arenaDesp.text = GameManager.instrance.activityInfo.arenaFlagLevel + XMLManager.GetContentDSTplt(1021);
        }
        else {
            m_arenaBg.color = Color.white;
            ComTool.SetReplaceLabel(m_arenaDesp,914, GameManager.instrance.activityInfo.areanRank);
        }
        //阵营处理
        limitLevel = XMLManager.GetBaseConfigDSTplt("CampwarOpenLv").config_value[0];
        if (GameManager.uInfo.level < limitLevel) {
            m_campBg.color = Color.black;
            m_campDesp.text = limitLevel + XMLManager.GetContentDSTplt(1021);
        }
        else {
            m_campBg.color = Color.white;
            // The start time is GameManager.startTime plus battlefieldStartTime seconds plus
            // CHAT_TIMER. Hour and minute are each zero-padded, so 9 h 5 min shows as "09:05".
            var time = GameManager.startTime.AddSeconds(GameManager.instrance.activityInfo.battlefieldStartTime + GlobelManager.CHAT_TIMER);
            m_campDesp.text = string.Format(XMLManager.GetContentDSTplt(1644), (time.Hour < 10 ? "0" : string.Empty) + time.Hour +
                ":" + (time.Minute < 10 ? "0" : string.Empty) + time.Minute);
        }
        //团队副本处理
        limitLevel = XMLManager.GetBaseConfigDSTplt("TeamOpenLv").config_value[0];
        if (GameManager.uInfo.level < limitLevel) {
            m_teamInsBg.color = Color.black;
            m_teamInsDesp.text = limitLevel + XMLManager.GetContentDSTplt(1021);
        }
        else {
            m_teamInsBg.color = Color.white;
            // Entries are joined in pairs: "-" follows an even index, "/" follows an odd index,
            // and nothing follows the last. For example, [10:00, 12:00, 18:00, 20:00] gives
            // "10:00-12:00/18:00-20:00". An odd count leaves the last start time without an end.
            var timeList = MyTool.GetXmlChildToString(GameManager.ReceivedConfig["TeamOptionTime"]);
            var str = "";
            int len = timeList.Count;
            for (int i = 0; i < len; i++) {
                str += timeList[i];
                if (i + 1 < len) {
                    if (i % 2 == 1) {
                        str += "/";
                    }
                    else {
                        str += "-";
                    }
                }
            }
            m_teamInsDesp.text = str;
        }

        // The second Relic label is set whether or not the tile is locked. Its visibility follows
        // only the BtnRelicwar red point state.
        m_relicDesp2.text = XMLManager.GetContentDSTplt(2003);
        m_relicDesp2.gameObject.SetActive(GameManager.instrance.redPointState[BtnTipStyle.BtnRelicwar]);
    }

    /// <summary>
    /// Only locked Copter, Ore and Arena tiles open a rule panel; locked Relic, TeamIns and Camp
    /// tiles show only fly text. A parent name that matches no case does nothing.
    /// </summary>
    private void DoChangeUI(GameObject obj) {   //跳转界面操作
        int needLevel = 0;
        switch (obj.transform.parent.name) {
            case "Copter":  //闯天关
                Debugger.Log("闯关界面", "#00ff00");
                // For Copter, needLevel only fills the message; the lock itself is decided by
                // copterFlag, as in InitPage.
                needLevel = XMLManager.GetBaseConfigDSTplt("CopterNeedLevel").config_value[0];
                if (GameManager.instrance.activityInfo.copterFlag == 0) {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(820), needLevel));
                    ShowRuleView(ChallegeRuleType.Copter);
                }
                else {
                     // An empty hero lineup blocks entry with message 774 before any request is
                     // sent; Arena applies the same check.
                     if (GameManager.lineUpHeroList.Count == 0) {
                        UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(774));
                    }
                    else {
                        TcpSend.ReqCopterInfo();
                    }
                }
                break;
            case "Relic":
                Debugger.Log("遗迹战争界面", "#00ff00");
                if (GameManager.uInfo.level >= GameManager.instrance.activityInfo.relicwarOpenLevel) {
                    TcpSend.ReqRelicwarList(0);
                }
                else {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(439), GameManager.instrance.activityInfo.relicwarOpenLevel));
                }
                break;
            case "Ore": //宝矿
                Debugger.Log("宝矿界面", "#00ff00");
                needLevel = XMLManager.GetBaseConfigDSTplt("openMineLevel").config_value[0];
                if (GameManager.uInfo.level < needLevel) {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(904), needLevel));
                    ShowRuleView(ChallegeRuleType.Mine);
                }
                else {
                    TcpSend.ReqGodeMineShow();
                }
                break;
            case "Arena":   //竞技场
                Debugger.Log("竞技场界面", "#00ff00");
                needLevel = XMLManager.GetBaseConfigDSTplt("ArenaNeedLevel").config_value[0];
                if (GameManager.instrance.activityInfo.arenaFlag == 0) {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(821), needLevel));
                    ShowRuleView(ChallegeRuleType.Arena);
                }
                else {
                    if (GameManager.lineUpHeroList.Count == 0) {
                        UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(774));
                    }
                    else {
                        // The arena back flag is cleared before requesting arena info, so the
                        // arena screen opens from a known state.
                        UIManager.instance.isArenaBack = false;
                        TcpSend.ReqMyArenaInfo();
                    }
                }
                break;
            case "TeamIns": //团队副本
                Debugger.Log("团队副本界面", "#00ff00");
                var TeamOpenLv = XMLManager.GetBaseConfigDSTplt("TeamOpenLv").config_value[0];
                if (GameManager.uInfo.level < TeamOpenLv) {
                    // TeamIns reuses message 904, the same one used for Ore, filled with its own
                    // level.
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(904), TeamOpenLv));
                } else {
                    TcpSend.ReqTeamRoomEnter();
                }
                break;
            case "Camp":
                needLevel = XMLManager.GetBaseConfigDSTplt("CampwarOpenLv").config_value[0];
                if (GameManager.uInfo.level < needLevel) {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1642), needLevel));                   
                    // This return skips the log line below and otherwise acts like the break of
                    // the other cases.
                    return;
                }
                Debugger.Log("阵营", "#00ff00");
                TcpSend.ReqApplyInfos();
                break;
        }
    }

    /// <summary>
    /// Both tweens are reset before playing, so reopening a panel replays its fade and scale from
    /// the start rather than jumping to the end state.
    /// </summary>
    void ShowRuleView(ChallegeRuleType type) {
        m_maskTA.gameObject.SetActive(true);
        m_maskTA.ResetToBeginning();
        m_maskTA.PlayForward();
        m_ruleList[(int)type].SetActive(true);
        m_ruleList[(int)type].GetComponent<TweenScale>().ResetToBeginning();
        m_ruleList[(int)type].GetComponent<TweenScale>().PlayForward();
        // The Mine panel is shown without InitPage, while the other panels must carry a View
        // component.
        if (type != ChallegeRuleType.Mine) {
            m_ruleList[(int)type].GetComponent<View>().InitPage();
        }
    }

    /// <summary>
    /// If panel 1 is open, this closes it together with the mask and returns true; otherwise it
    /// changes nothing and returns false.
    /// </summary>
    public bool CheckIfLadderRule() {
        if (m_ruleList[1].activeSelf) {
            m_ruleList[1].SetActive(false);
            m_maskTA.gameObject.SetActive(false);
            return true;
        }
        return false;
    }

    /// <summary>
    /// obj is the panel's CloseBtn, so its parent is the panel itself. Awake wires this handler
    /// only to panels 1 and 2.
    /// </summary>
    void CloseMineRuleView(GameObject obj) {
        obj.transform.parent.gameObject.SetActive(false);
        m_maskTA.gameObject.SetActive(false);
    }

    /// <summary>
    /// Counts down a local copy of goldGainTime once per WaitForSeconds second and never writes the
    /// value back. At zero it shows text 898, the same text InitPage shows for a zero gold time.
    /// </summary>
    System.Collections.IEnumerator StartCountTime() {
        var time = GameManager.instrance.activityInfo.goldGainTime;
        while (time > 0) {
            ComTool.SetReplaceLabel(m_mineDesp,913, MyTool.TimeFormat(time, 3));
            yield return new WaitForSeconds(1f);
            time--;
        }
        ComTool.SetReplaceLabel(m_mineDesp,898);
    }
}
