/*
 * Fills a camp war team detail view from a resBattleDetailMsg in one of two modes held in
 * m_showType, with 1 for qualifiers and any other value for finals. SetInfo caches the message for
 * the current mode, sets panels, labels and status sprites from the CampState, and then fills
 * pooled battle-record and hero items. ShowBattleRecord switches mode from the clicked button's
 * name and either requests fresh detail from the server or replays the cached message through the
 * current panel's RefreshPage. SetCountTime overlays countdown text only when the state matches
 * the shown mode, and DoDisable clears both caches.
 */
using UnityEngine;
using System.Collections.Generic;
using selvavel.proto.message;

public class CampWarBattle : MonoBehaviour
{
    private GameObject m_qualifiersPanel;//积分赛面板
    private UILabel m_qualifierBattleName;//战役名
    private GameObject m_finalsPanel;//决赛面板
    private UILabel m_finalsBattleName;//战役名
    private UILabel m_enemyTeamTips;//敌方阵营文本
    private UILabel m_enemyTeamNum;//敌方阵营人员
    private UISprite m_enemyFlagIcon;//敌方阵营图标

    //公用面板
    private UILabel m_teamName;//战队名字
    private UILabel m_teamPower;//战队战力
    private UISprite m_teamState;//战队进度
    private UILabel m_teamRank;//战队名次
    private UIGrid m_teamHeroIconGrid;//战队英雄
    private UILabel m_teamTips;//评分
    private UISprite m_campIcon;//阵营
    private UILabel m_teamNum;//战队人数
    private UILabel m_teamNumDesp;//战队人数描述
    private UILabel m_round;//轮数
    private UILabel m_winNum;//轮数描述
    private UIScrollView m_itemScrollView;
    private UITable m_itemTable;
    private UILabel m_fightingLab;//进展
    private UILabel m_timeShowLab;//倒计时
    private UISprite m_qualifiersBtn;
    private UISprite m_finalsBtn;

    /// <summary>
    /// The mode read by SetInfo, ShowBattleRecord and SetCountTime. It is set by SetType or from a
    /// button name, and until then it is 0, which takes the finals branch in SetInfo.
    /// </summary>
    private int m_showType;

    /// <summary>
    /// Both item lists only grow. Items past the current message's count are hidden and reused
    /// later.
    /// </summary>
    private List<CampWarHeroItem> m_heroItemList = new List<CampWarHeroItem>();

    private List<CampWarRecordItem> m_recordItemList = new List<CampWarRecordItem>();

    /// <summary>
    /// Each cache is null until SetInfo runs in that mode, and DoDisable sets both back to null.
    /// </summary>
    private resBattleDetailMsg m_battleQualifiersMsg;
    private resBattleDetailMsg m_battleFinalsMsg;

    private CampState m_campState;

    /// <summary>
    /// When this is 0, the finals button is hidden and the qualifier status shows camp_lose after
    /// qualifying.
    /// </summary>
    private int m_isPromotion;//是否晋级
    private string m_teamUid;

    void Awake()
    {
        m_qualifiersPanel = transform.FindChild("Qualifiers").gameObject;
        m_qualifierBattleName = m_qualifiersPanel.transform.FindChild("BattleName").GetComponent<UILabel>();
        m_finalsPanel = transform.FindChild("Finals").gameObject;
        m_finalsBattleName = m_finalsPanel.transform.FindChild("BattleName").GetComponent<UILabel>();
        m_enemyTeamTips = m_finalsPanel.transform.FindChild("EnemyTeamTips").GetComponent<UILabel>();
        m_enemyTeamNum = m_finalsPanel.transform.FindChild("EnemyTeamNum").GetComponent<UILabel>();
        m_enemyFlagIcon= m_finalsPanel.transform.FindChild("Icon").GetComponent<UISprite>();

        m_teamName = transform.FindChild("Team/TeamName").GetComponent<UILabel>();
        m_teamPower = m_teamName.transform.FindChild("Power").GetComponent<UILabel>();
        m_teamState = transform.FindChild("Team/State").GetComponent<UISprite>();
        m_teamRank = transform.FindChild("Team/Rank").GetComponent<UILabel>();
        m_teamHeroIconGrid = transform.FindChild("Team/HeroGrid").GetComponent<UIGrid>();

        m_teamTips = transform.FindChild("TeamTips").GetComponent<UILabel>();
        m_campIcon = transform.FindChild("Icon").GetComponent<UISprite>();
        m_teamNum = transform.FindChild("TeamNum").GetComponent<UILabel>();
        m_teamNumDesp = m_teamNum.transform.FindChild("Label").GetComponent<UILabel>();

        m_round = transform.FindChild("Round").GetComponent<UILabel>();
        m_winNum = transform.FindChild("WinNum").GetComponent<UILabel>();

        m_itemScrollView = transform.FindChild("WarRecord").GetComponent<UIScrollView>();
        m_itemTable = m_itemScrollView.transform.FindChild("Table").GetComponent<UITable>();
        m_qualifiersBtn = transform.FindChild("Buttons/1").GetComponent<UISprite>();
        m_finalsBtn = transform.FindChild("Buttons/2").GetComponent<UISprite>();
        m_fightingLab = transform.FindChild("Fighting").GetComponent<UILabel>();
        m_timeShowLab = m_fightingLab.transform.FindChild("Time").GetComponent<UILabel>();
        // Both buttons share one handler, and their child names 1 and 2 become m_showType.
        UIEventListener.Get(m_qualifiersBtn.gameObject).onClick = ShowBattleRecord;
        UIEventListener.Get(m_finalsBtn.gameObject).onClick = ShowBattleRecord;
    }

    void OnEnable()
    {
        // Colors are reset to the qualifiers-selected look on every enable, whatever m_showType
        // holds.
        m_qualifiersBtn.color = Color.white;
        m_finalsBtn.color = Color.black;
    }

    public void SetInfo(string team_uid, CampState state, resBattleDetailMsg msg, int qualifiers_battle_num, int finals_battle_num, int myfaction_num , int enemyfaction_num = 0)
    {
        m_teamUid = team_uid;
        m_campState = state;

        m_isPromotion = msg.isPromotion;

        // The finals button appears only when the team was promoted and the state's enum value is
        // at least RestDuring.
        if (m_isPromotion == 0 || (int)state < (int)CampState.RestDuring)
        {
            m_finalsBtn.gameObject.SetActive(false);
        }
        else
        {
            m_finalsBtn.gameObject.SetActive(true);
        }

        if (m_showType == 1)
        {
            m_battleQualifiersMsg = msg;

            m_qualifiersBtn.color = Color.white;
            m_finalsBtn.color = Color.black;

            m_qualifiersPanel.SetActive(true);
            m_finalsPanel.SetActive(false);

            // The content id is offset by msg.battlefieldType; the finals name below uses the same
            // offset.
            m_qualifierBattleName.text = XMLManager.GetContentDSTplt(1517 + msg.battlefieldType);

            m_teamRank.gameObject.SetActive(false);

            m_round.text = qualifiers_battle_num.ToString();

            // Wins and losses are hidden while qualifying. Otherwise losses are the battle count
            // minus wins: 5 battles with 3 wins shows 3 and 2.
            if (state == CampState.QualifyDuring)
            {
                m_winNum.gameObject.SetActive(false);
            }
            else
            {
                m_winNum.gameObject.SetActive(true);
                m_winNum.SetReplaceLabel(1498, msg.winNum, qualifiers_battle_num - msg.winNum);
            }

            m_teamNumDesp.SetLabel(1526);

            // Rank is hidden in both cases. After qualifying, the sprite shows win or lose from
            // m_isPromotion; during qualifying it shows camp_fighting.
            if ((int)state > (int)CampState.QualifyDuring)
            {
                m_teamRank.gameObject.SetActive(false);
                m_teamState.enabled = true;
                m_teamState.spriteName = m_isPromotion == 0 ? "camp_lose" : "camp_win";
            }
            else
            {
                m_teamRank.gameObject.SetActive(false);
                m_teamState.enabled = true;
                m_teamState.spriteName = "camp_fighting";
            }
            m_teamNum.gameObject.SetActive(true);
            m_teamNum.SetReplaceLabel(1524, myfaction_num);
        }
        else
        {
            m_battleFinalsMsg = msg;

            m_qualifiersBtn.color = Color.black;
            m_finalsBtn.color = Color.white;

            m_qualifiersPanel.SetActive(false);
            m_finalsPanel.SetActive(true);

            m_finalsBattleName.text = XMLManager.GetContentDSTplt(1517 + msg.battlefieldType);

            // Finals status: in RestDuring the sprite and rank are both hidden, and in
            // FinalsDuring the sprite shows fighting. In other states ranks 1 to 3 get a medal
            // sprite, and any other rank, including 0, shows as numbered text.
            if (state == CampState.RestDuring)
            {
                m_teamState.enabled = false;
                m_teamRank.gameObject.SetActive(false);
            }
            else if (state == CampState.FinalsDuring)
            {
                m_teamRank.gameObject.SetActive(false);
                m_teamState.enabled = true;
                m_teamState.spriteName = "camp_fighting";
            }
            else
            {
                if (msg.rank > 0 && msg.rank <= 3)
                {
                    m_teamState.enabled = true;
                    m_teamRank.gameObject.SetActive(false);
                    if (msg.rank == 1)
                    {
                        m_teamState.spriteName = "campfirst";
                    }
                    if (msg.rank == 2)
                    {
                        m_teamState.spriteName = "campsecond";
                    }
                    if (msg.rank == 3)
                    {
                        m_teamState.spriteName = "campthird";
                    }
                }
                else
                {
                    m_teamState.enabled = false;
                    m_teamRank.gameObject.SetActive(true);
                    m_teamRank.SetReplaceLabel(1079, msg.rank);
                }
            }

            // This value is replaced further down when the enemy count is shown, and it stays
            // hidden before RestDuring.
            m_enemyTeamNum.SetReplaceLabel(1524, 10);
            // The enemy flag is the opposite faction: own faction 1 shows flag 2 in red, and any
            // other value shows flag 1 in blue.
            if (msg.factionType == 1)
            {
                m_enemyFlagIcon.spriteName = "camp_flag_2";
                m_enemyTeamTips.text = XMLManager.GetContentDSTplt(1523);
                m_enemyTeamTips.color = Color.red;
            }
            else
            {
                m_enemyFlagIcon.spriteName = "camp_flag_1";
                m_enemyTeamTips.text = XMLManager.GetContentDSTplt(1522);
                m_enemyTeamTips.color = GlobelManager.COLOR_BLUE;
            }

            m_round.text = finals_battle_num.ToString();

            // Finals wins and losses appear only once the state's enum value reaches BattleEnd.
            if ((int)state < (int)CampState.BattleEnd)
            {
                m_winNum.gameObject.SetActive(false);
            }
            else
            {
                m_winNum.gameObject.SetActive(true);
                m_winNum.SetReplaceLabel(1498, msg.winNum, finals_battle_num - msg.winNum);
            }

            m_teamNumDesp.SetLabel(1527);

            // The enemy and own faction counts are both hidden until the state's enum value
            // reaches RestDuring.
            if ((int)state < (int)CampState.RestDuring)
            {
                m_enemyTeamNum.gameObject.SetActive(false);
            }
            else
            {
                m_enemyTeamNum.gameObject.SetActive(true);
                m_enemyTeamNum.SetReplaceLabel(1524, enemyfaction_num);
            }

            if ((int)state < (int)CampState.RestDuring)
            {
                m_teamNum.gameObject.SetActive(false);
            }
            else
            {
                m_teamNum.gameObject.SetActive(true);
                m_teamNum.SetReplaceLabel(1524, myfaction_num);
            }
        }

        // Resizes the status sprite to its new sprite's native size after the branches above
        // change it.
        m_teamState.MakePixelPerfect();

        m_teamName.text = msg.teamName;
        m_teamPower.text = msg.totalPower.ToString();
        // The faction text uses content id 1521 plus factionType, and it is blue for faction 1 and
        // red otherwise, the reverse of the enemy tip colors.
        m_teamTips.SetReplaceLabel(1521, XMLManager.GetContentDSTplt(1521 + msg.factionType));
        m_teamTips.color = msg.factionType == 1 ? GlobelManager.COLOR_BLUE : Color.red;
        m_campIcon.spriteName = "camp_flag_" + msg.factionType;

        int count = msg.battleLogs.Count;
        // Records are listed only after the shown phase has ended: qualifiers after QualifyDuring,
        // finals after FinalsDuring. Otherwise, or when there are no logs, the fighting label
        // takes their place.
        if ((m_showType == 1 && (int)state > (int)CampState.QualifyDuring) || (m_showType == 2 && (int)state > (int)CampState.FinalsDuring))
        {
            if (count > 0)
            {
                m_fightingLab.gameObject.SetActive(false);
                m_itemScrollView.gameObject.SetActive(true);
                for (int i = 0; i < count; i++)
                {
                    // An index past the list end takes a new pooled item under the table, while
                    // existing items are reactivated and reused.
                    if (i >= m_recordItemList.Count)
                    {
                        GameObject obj = PoolManager.instrance.GetResource("UI_CampWarRecordItem", m_itemTable.transform, -1);
                        m_recordItemList.Add(obj.GetComponent<CampWarRecordItem>());
                    }
                    else
                    {
                        if (!m_recordItemList[i].gameObject.activeSelf)
                        {
                            m_recordItemList[i].gameObject.SetActive(true);
                        }
                    }
                    m_recordItemList[i].SetInfo(msg.battleLogs[i].id, msg.battleLogs[i].isWin, msg.teamName, msg.totalPower, msg.battleLogs[i].targetName, msg.battleLogs[i].targetPower);
                }

                // Leftover items from a longer earlier message are hidden rather than released.
                if (count < m_recordItemList.Count)
                {
                    int max = m_recordItemList.Count;
                    for (int i = count; i < max; i++)
                    {
                        m_recordItemList[i].gameObject.SetActive(false);
                    }
                }
                // Asks the table to lay out the changed children again and scrolls the view back
                // to its start.
                m_itemTable.repositionNow = true;
                m_itemScrollView.ResetPosition();
            }
            else
            {
                m_fightingLab.gameObject.SetActive(true);
                m_itemScrollView.gameObject.SetActive(false);
            }
        }
        else
        {
            m_fightingLab.gameObject.SetActive(true);
            m_itemScrollView.gameObject.SetActive(false);
        }

        // Hero icons are refreshed in every state and mode, using the same grow-and-hide pooling
        // as the records.
        count = msg.heroInfos.Count;
        for (int i = 0; i < count; i++)
        {
            if (i >= m_heroItemList.Count)
            {
                GameObject obj = PoolManager.instrance.GetResource("UI_CampWarHeroItem", m_teamHeroIconGrid.transform, -1);
                m_heroItemList.Add(obj.GetComponent<CampWarHeroItem>());
            }
            else
            {
                if (!m_heroItemList[i].gameObject.activeSelf)
                {
                    m_heroItemList[i].gameObject.SetActive(true);
                }
            }
            m_heroItemList[i].SetInfo((int)msg.heroInfos[i].playerId, (int)HeroMessageType.Camp, (int)msg.heroInfos[i].heroId, msg.heroInfos[i].level,(int)msg.heroInfos[i].star,msg.heroInfos[i].quality, (int)msg.heroInfos[i].power,msg.heroInfos[i].playerName);
        }

        if (count < m_heroItemList.Count)
        {
            int max = m_heroItemList.Count;
            for (int i = count; i < max; i++)
            {
                m_heroItemList[i].gameObject.SetActive(false);
            }
        }
        m_teamHeroIconGrid.repositionNow = true;
    }

    void ShowBattleRecord(GameObject obj)
    {
        m_showType = int.Parse(obj.name);
        if (m_showType == 1)
        {
            // A new request is sent when nothing is cached or while this phase is still running.
            // Otherwise the cached message is passed back through the current panel's RefreshPage.
            if (m_battleQualifiersMsg == null || m_campState == CampState.QualifyDuring)
            {
                TcpSend.ReqFBDetail(m_teamUid , m_showType);
            }
            else
            {
                UIManager.instance.m_lastPanel.GetComponent<View>().RefreshPage(0, m_battleQualifiersMsg);
            }
        }
        else
        {
            if (m_battleFinalsMsg == null || m_campState == CampState.FinalsDuring)
            {
                TcpSend.ReqFBDetail(m_teamUid, m_showType);
            }
            else
            {
                UIManager.instance.m_lastPanel.GetComponent<View>().RefreshPage(0, m_battleFinalsMsg);
            }
        }
    }

    /// <summary>
    /// Changes the mode only. Nothing is redrawn until the next SetInfo or SetCountTime call.
    /// </summary>
    public void SetType(int type)
    {
        m_showType = type;
    }

    public int GetShowType()
    {
        return m_showType;
    }

    public void DoDisable()
    {
        // With both caches cleared, the next ShowBattleRecord always asks the server again.
        m_battleQualifiersMsg = null;
        m_battleFinalsMsg = null;
    }

    /// <summary>
    /// 请求服务器数据 
    /// </summary>
    public void ReqUpdateData()
    {
        // Uses the team uid stored by the last SetInfo together with the current mode.
        TcpSend.ReqFBDetail(m_teamUid, m_showType);
    }

    public void SetCountTime(CampState state , int countTime)
    {
        // Text appears only when the state fits the shown mode: rest or finals for mode 2,
        // qualifying for mode 1. Any other pairing hides the fighting label, including one that
        // SetInfo had just shown.
        if (state == CampState.RestDuring && m_showType == 2)
        {
            m_fightingLab.gameObject.SetActive(true);
            m_fightingLab.SetLabel(1640);// "休整中，距离总决赛:"
            m_timeShowLab.SetReplaceLabel(1639,MyTool.TimeFormat(countTime,2));
        }
        else if (state == CampState.QualifyDuring && m_showType == 1)
        {
            m_fightingLab.gameObject.SetActive(true);
            m_fightingLab.SetLabel(1641);// "战斗中，距本轮结束:"
            m_timeShowLab.SetReplaceLabel(1638,MyTool.TimeFormat(countTime, 2));
        }
        else if (state == CampState.FinalsDuring && m_showType == 2)
        {
            m_fightingLab.gameObject.SetActive(true);
            m_fightingLab.SetLabel(1641); // "战斗中，距本轮结束:"
            m_timeShowLab.SetReplaceLabel(1638, MyTool.TimeFormat(countTime, 2));
        }
        else
        {
            m_fightingLab.gameObject.SetActive(false);
        }
    }
}
