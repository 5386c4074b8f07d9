/*
 * Drives the ladder screen. Awake looks up its widgets once, builds five challenger rows that
 * share one adjust panel, and wires the title buttons. InitPage fills in several things from the
 * server message: the defence lineup icons (taken from GameManager lists), the challenge point
 * counter, and the player's own rank, power and score. It then fills the rows with targets sorted
 * by rank and starts a countdown to the next weekly settlement. The enemy, rank and record buttons
 * only send requests. RefreshPage, keyed by the state code in args[0], updates the point counter
 * or opens one of those panels with the message in args[1].
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using selvavel.proto.message;

public class LadderView : View
{
    private LadderRankPanel m_rankPanel;
    private LadderEnemyPanel m_enemyPanel;
    private LadderRecordPanel m_recordPanel;
    private LadderRulePanel m_rulePanel;

    private UIGrid m_playerGrid;
    private UILabel m_timeLab;
    private UILabel m_challegePoint;

    /// <summary>
    /// Three slots per list, taken from children named 0 to 2. InitPage indexes the hero and army
    /// lists by siteId and the skill list by site minus one.
    /// </summary>
    private List<UISprite> m_heroIconList = new List<UISprite>();
    private List<UISprite> m_armyIconList = new List<UISprite>();
    private List<UISprite> m_tallentSkillIconList = new List<UISprite>();

    private UILabel m_myRankLab;
    private UILabel m_myPowerLab;
    private UILabel m_myScoreLab;

    /// <summary>
    /// Seconds left until the next settlement. CountTime decrements it in steps that land on
    /// display boundaries.
    /// </summary>
    private int m_countTime;
    private int m_curChallegePoint;
    private int m_maxChallegePoint;
    /// <summary>
    /// Price and amount for one point purchase, read in InitPage from the first two values of
    /// buyPointParam.
    /// </summary>
    private int m_buyPointCost;
    private int m_buyPointNum;
    private List<LadderPlayerMsg> m_playerMsgList = new List<LadderPlayerMsg>();

    private GameObject m_adjustPanel;
    private LadderAdjustView adjustView;

    void Awake()
    {
        m_rankPanel = transform.FindChild("Panel/RankPanel").GetComponent<LadderRankPanel>();
        m_enemyPanel = transform.FindChild("Panel/EnemyPanel").GetComponent<LadderEnemyPanel>();
        m_recordPanel = transform.FindChild("Panel/RecordPanel").GetComponent<LadderRecordPanel>();
        m_rulePanel = transform.FindChild("Panel/RulePanel").GetComponent<LadderRulePanel>();

        m_timeLab = transform.FindChild("Panel/Title/Time").GetComponent<UILabel>();
        m_challegePoint = transform.FindChild("Panel/Title/ChallegePoint").GetComponent<UILabel>();
        m_playerGrid = transform.FindChild("Panel/Players").GetComponent<UIGrid>();

        //阵容和卧底技能
        for (int i = 0; i < 3; i++)
        {
            m_heroIconList.Add(transform.FindChild("Panel/Bottom/Hero/Icon/" + i).GetComponent<UISprite>());
            m_armyIconList.Add(transform.FindChild("Panel/Bottom/Army/Icon/" + i).GetComponent<UISprite>());
            m_tallentSkillIconList.Add(transform.FindChild("Panel/Bottom/TallentSkill/Icon/" + i).GetComponent<UISprite>());
        }

        m_myRankLab = transform.FindChild("Panel/Bottom/Rank/Rank").GetComponent<UILabel>();
        m_myPowerLab = transform.FindChild("Panel/Bottom/Power/Power").GetComponent<UILabel>();
        m_myScoreLab = transform.FindChild("Panel/Bottom/Rank/Score").GetComponent<UILabel>();

        // A single adjust panel is created under this view and handed to every player row, so all
        // rows share it. It starts hidden.
        m_adjustPanel = PoolManager.instrance.GetResource("UI_AdjustmentPanel", transform, LayerMask.NameToLayer("UI"));

        adjustView = m_adjustPanel.GetComponent<LadderAdjustView>();
        m_adjustPanel.SetActive(false);

        GameObject go;
        // Five row objects are made once and reused by every InitPage, so at most five challenge
        // targets are ever shown.
        for (int i = 0; i < 5; i++)
        {
            go = PoolManager.instrance.GetResource("UI_LadderPlayer", m_playerGrid.transform, -1);
            LadderPlayerMsg playerMsg = go.GetComponent<LadderPlayerMsg>();
            playerMsg.m_adjustPanel = m_adjustPanel;
            playerMsg.adjustView = adjustView;
            m_playerMsgList.Add(playerMsg);
        }
        // Asks the grid to lay out the rows just added.
        m_playerGrid.repositionNow = true;

        UIEventListener.Get(transform.FindChild("Panel/Title/AddBtn").gameObject).onClick = DoAddChallegePoint;
        UIEventListener.Get(transform.FindChild("Panel/Title/EnemyBtn").gameObject).onClick = DoShowEnemyPanel;
        UIEventListener.Get(transform.FindChild("Panel/Title/RankBtn").gameObject).onClick = DoShowRankPanel;
        UIEventListener.Get(transform.FindChild("Panel/Title/RecordBtn").gameObject).onClick = DoShowRecordPanel;
        UIEventListener.Get(transform.FindChild("Panel/Title/RuleBtn").gameObject).onClick = DoShowRulePanel;
        UIEventListener.Get(transform.FindChild("Panel/Bottom/Power/ChangeBtn").gameObject).onClick = ChangeToSquad;
    }

    /// <summary>
    /// 初始化页面
    /// </summary>
    /// <param name="args"></param>
    public override void InitPage(params object[] args)
    {
        // If InitPage is called again on a live view, stopping here keeps a second countdown from
        // running alongside the first and subtracting twice.
        StopCoroutine("CountTime");
        resLadderInfoMsg msg = args[0] as resLadderInfoMsg;

        // Hides every lineup icon first, so slots with no entry in the lists below stay hidden
        // instead of keeping an old sprite.
        ResetIcon();
        List<int> priceList = MyTool.GetXmlChild(msg.buyPointParam);
        m_buyPointCost = priceList[0];
        m_buyPointNum = priceList[1];

        for (int i = 0; i < GameManager.instrance.m_ladderDefHeroUpList.Count; i++)
        {
            m_heroIconList[GameManager.instrance.m_ladderDefHeroUpList[i].siteId].enabled = true;
            m_heroIconList[GameManager.instrance.m_ladderDefHeroUpList[i].siteId].spriteName = XMLManager.GetHeroTplt(GameManager.instrance.m_ladderDefHeroUpList[i].heroId).head_pic;
        }

        for (int i = 0; i < GameManager.instrance.m_ladderDefArmyUpList.Count; i++)
        {
            m_armyIconList[GameManager.instrance.m_ladderDefArmyUpList[i].siteId].enabled = true;
            m_armyIconList[GameManager.instrance.m_ladderDefArmyUpList[i].siteId].spriteName = XMLManager.GetArmyTplt(GameManager.instrance.m_ladderDefArmyUpList[i].armyId).head_pic;
        }

        for (int i = 0; i < GameManager.instrance.m_ladderDefOtcSkillUpList.Count; i++)
        {
            // Skill sites are 1-based, unlike the 0-based siteId of heroes and armies. The skill
            // template is looked up by skillId integer-divided by 100, e.g. 12305 gives 123.
            m_tallentSkillIconList[GameManager.instrance.m_ladderDefOtcSkillUpList[i].site - 1].enabled = true;
            m_tallentSkillIconList[GameManager.instrance.m_ladderDefOtcSkillUpList[i].site - 1].spriteName = XMLManager.GetSkillCommonDSTplt(GameManager.instrance.m_ladderDefOtcSkillUpList[i].skillId / 100).pic;
        }

        m_curChallegePoint = msg.challengePoint;
        m_maxChallegePoint = msg.challengePointMax;
        m_challegePoint.text = m_curChallegePoint + "/" + m_maxChallegePoint;
        m_myRankLab.text = msg.myRank.ToString();
        // The rank is also stored in the shared battle info object, not only shown in the label.
        GameManager.m_newladderBattleInfo.currentRank = msg.myRank;
        m_myPowerLab.text = GameManager.instrance.ladderDefPower.ToString();
        m_myScoreLab.text = msg.myScore.ToString();

        //排列对手列表
        msg.challengeTargets.Sort((ChallengeTargetMsg x, ChallengeTargetMsg y) =>
        {
            return x.rank.CompareTo(y.rank);
        });

        int count = msg.challengeTargets.Count;
        // Targets beyond the five rows are skipped. The flag passed to each row is true only while
        // at least one challenge point remains, and the callback opens the same purchase flow as
        // the add button.
        for (int i = 0; i < count; i++)
        {
            if (i < m_playerMsgList.Count)
            {
                m_playerMsgList[i].gameObject.SetActive(true);
                m_playerMsgList[i].SetInfo(msg.challengeTargets[i], m_curChallegePoint > 0, () => { DoAddChallegePoint(null); });
            }
        }
        // Rows left over from an earlier, longer target list are hidden.
        if (count < m_playerMsgList.Count)
        {
            for (int i = count; i < m_playerMsgList.Count; i++)
            {
                m_playerMsgList[i].gameObject.SetActive(false);
            }
        }

        // settleTime supplies day of week, hour and minute. A day of 7 becomes 0 because DayOfWeek
        // counts Sunday as 0.
        List<int> timeList = MyTool.GetXmlChild(msg.settleTime);
        int day = timeList[0];
        if (day == 7) day = 0; //C#中星期天是周日

        //以当前系统时间为基准
        DateTime curTime = GameManager.startTime.AddSeconds(GameManager.uInfo.sysCurrentTime + GlobelManager.CHAT_TIMER);
        // Days forward to the settle weekday, wrapped into 0..6. Example: now Wednesday (3),
        // settle Monday (1): 1 - 3 = -2, plus 7 gives 5, so next Monday.
        int addDay = day - (int)curTime.DayOfWeek;
        if (addDay < 0) addDay += 7;
        // The hour and minute from settleTime must be valid for DateTime, or this constructor
        // throws.
        DateTime nextTime = new DateTime(curTime.Year, curTime.Month, curTime.Day, timeList[1], timeList[2], 0);
        nextTime = nextTime.AddDays(addDay);
        // Same weekday but the time has already passed. Example: settle Wednesday 09:00, now
        // Wednesday 10:00; addDay is 0 and the result lies behind, so a week is added.
        if (nextTime < curTime)
        {
            nextTime = nextTime.AddDays(7);
        }
        TimeSpan span = nextTime - curTime;

        m_countTime = (int)span.TotalSeconds;
        StartCoroutine("CountTime");

        // A nonzero chosen player id opens the adjust panel. Resetting it to 0 keeps the next
        // InitPage from reopening it.
        if (GameManager.LadderChoosePlayerId != 0)
        {
            adjustView.setInfo(2, GameManager.LadderChoosePlayerId);
            m_adjustPanel.SetActive(true);
            GameManager.LadderChoosePlayerId = 0;
        }
    }

    /// <summary>
    /// 刷新内容
    /// </summary>
    /// <param name="args"></param>
    public override void RefreshPage(params object[] args)
    {
        // args[0] picks the update. 0 carries a new point count in args[1]; 1, 2 and 3 carry the
        // enemy list, rank list and challenge log message in args[1].
        int state = (int)args[0];
        switch (state)
        {
            //刷新挑战点
            case 0:
                m_curChallegePoint = (int)args[1];
                m_challegePoint.text = m_curChallegePoint + "/" + m_maxChallegePoint;
                int count = m_playerMsgList.Count;
                for (int i = 0; i < count; i++)
                {
                    // Hidden rows hold no target and are skipped.
                    if (!m_playerMsgList[i].gameObject.activeSelf) continue;
                    m_playerMsgList[i].UpdatePoint(m_curChallegePoint > 0);
                }
                // Only one of the two list panels gets the new count, and the rank panel takes
                // precedence when both are active.
                if (m_rankPanel.gameObject.activeSelf) m_rankPanel.UpdatePoint(m_curChallegePoint);
                else if (m_enemyPanel.gameObject.activeSelf) m_enemyPanel.UpdatePoint(m_curChallegePoint);
                break;

            //对手列表
            case 1:
                m_enemyPanel.gameObject.SetActive(true);
                m_enemyPanel.SetInfo(args[1] as resEnemyInfosMsg, m_curChallegePoint, () => { DoAddChallegePoint(null); });
                break;

            //排行榜
            case 2:
                m_rankPanel.gameObject.SetActive(true);
                m_rankPanel.SetInfo(args[1] as ResRankInfoMsg, m_curChallegePoint, () => { DoAddChallegePoint(null); });
                break;

            //挑战记录
            case 3:
                m_recordPanel.gameObject.SetActive(true);
                m_recordPanel.SetInfo(args[1] as resChallengeLogMsg);
                break;
        }
    }

    /// <summary>
    /// 挑战点不足，购买
    /// </summary>
    /// <param name="go"></param>
    private void DoAddChallegePoint(GameObject go)
    {
        // The checks run in this order so a player already at the maximum gets a notice rather
        // than a recharge or purchase prompt.
        if (m_curChallegePoint >= m_maxChallegePoint)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(6122));
            return;
        }
        if (GameManager.uInfo.diamond < m_buyPointCost)
        {
            //钻石不足,转到充值界面
            UIManager.instance.ShowButtonTips(string.Format(XMLManager.GetContentDSTplt(1661), m_buyPointCost), () =>
            {
                // Confirming switches to the recharge screen, then calls SetEnterTaget(0) on it
                // when the last panel carries a RechargeView.
                UIManager.instance.SetState(UIState.UI_RechargePanel);
                if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                    UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
            }, string.Empty,
            string.Empty, string.Empty, true, null);
            return;
        }
        // With enough diamonds, the confirmation shows cost and amount, and only confirming sends
        // the purchase request.
        UIManager.instance.ShowButtonTips(string.Format(XMLManager.GetContentDSTplt(1660), m_buyPointCost, m_buyPointNum), () =>
        {
            TcpSend.ReqLadderBuyChallegePoint();
        }, string.Empty,
        string.Empty, string.Empty, true, null);

    }

    /// <summary>
    /// 显示挑战列表
    /// </summary>
    /// <param name="go"></param>
    private void DoShowEnemyPanel(GameObject go)
    {
        TcpSend.ReqLadderEnemyList();
    }

    /// <summary>
    /// 显示排行榜
    /// </summary>
    /// <param name="go"></param>
    private void DoShowRankPanel(GameObject go)
    {
        TcpSend.ReqRankInfo(RankType.LadderRank);
    }

    /// <summary>
    /// 显示挑战记录
    /// </summary>
    /// <param name="go"></param>
    private void DoShowRecordPanel(GameObject go)
    {
        TcpSend.ReqLadderChallegeLogs();
    }

    /// <summary>
    /// 显示规则界面
    /// </summary>
    /// <param name="go"></param>
    private void DoShowRulePanel(GameObject go)
    {
        // Rules need no server data, so this panel opens directly, unlike the enemy, rank and
        // record buttons.
        m_rulePanel.gameObject.SetActive(true);
        m_rulePanel.SetInfo();
    }

    //切换防守阵容
    private void ChangeToSquad(GameObject obj)
    {
        // Squad state is set before switching, so it is already in place when the squad panel
        // state is entered.
        UIManager.instance.m_squadState = SquadState.LadderDefence;
        UIManager.instance.SetState(UIState.UI_SquadPanel);
    }

    /// <summary>
    /// 重置阵容图标
    /// </summary>
    private void ResetIcon()
    {
        int count = m_heroIconList.Count;
        for (int i = 0; i < count; i++)
        {
            m_heroIconList[i].enabled = false;
        }
        count = m_armyIconList.Count;
        for (int i = 0; i < count; i++)
        {
            m_armyIconList[i].enabled = false;
        }
        count = m_tallentSkillIconList.Count;
        for (int i = 0; i < count; i++)
        {
            m_tallentSkillIconList[i].enabled = false;
        }
    }

    /// <summary>
    /// 倒计时
    /// </summary>
    /// <returns></returns>
    private IEnumerator CountTime()
    {
        // Each pass shows the remaining time in its coarsest unit, then sleeps until that display
        // would next change, so large counts tick rarely.
        while (m_countTime > 0)
        {
            int second = 0;
            // Over a day, the label shows days and whole hours and waits to the next full hour.
            // Example: 90061 gives 1 day 1 hour and waits 61 s, leaving 90000; that remainder is
            // 0, so the next wait is a full 3600 s.
            if (m_countTime > 86400)//大于一天
            {
                int day = m_countTime / 86400;
                int hour = (m_countTime - day * 86400) / 3600;

                m_timeLab.text = string.Format(XMLManager.GetContentDSTplt(879), day) + string.Format(XMLManager.GetContentDSTplt(1449), hour);
                second = m_countTime % 3600;
                if (second == 0) second = 3600;
            }
            else if (m_countTime > 3600)//大于一小时
            {
                // Over an hour, the label shows hours and minutes and waits to the next full
                // minute. Example: 3725 gives 1 h 2 min and waits 5 s.
                int hour = m_countTime / 3600;
                int minute = (m_countTime - hour * 60 * 60) / 60;
                ComTool.SetReplaceLabel(m_timeLab, 997, hour, minute);
                second = m_countTime % 60;
                if (second == 0) second = 60;
            }
            else if (m_countTime > 60)//大于一分钟
            {
                // Under an hour, the label shows minutes and seconds and ticks every second.
                int minute = m_countTime / 60;
                int sec = m_countTime % 60;
                ComTool.SetReplaceLabel(m_timeLab, 907, minute, sec);
                second = 1;
            }
            else
            {
                // In the last minute, the label shows seconds only.
                ComTool.SetReplaceLabel(m_timeLab, 1651, m_countTime);
                second = 1;
            }

            yield return new WaitForSeconds(second);
            // No wait is longer than the distance to the next boundary, so the count reaches
            // exactly 0 rather than going negative.
            m_countTime -= second;
        }
        StopCoroutine("CountTime");
        // At zero, the countdown restarts at 604800 seconds, one full week, landing on the same
        // weekday and time again.
        m_countTime = 604800;
        StartCoroutine("CountTime");
    }
}
