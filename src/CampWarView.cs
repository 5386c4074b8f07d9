/*
 * Drives a camp war window with three tabs: one team's battle details, the qualifiers ranking and
 * the finals ranking. CampWarView keeps the server replies it receives, so a revisited tab is
 * redrawn from that copy and only an empty slot sends a request through TcpSend. RefreshPage takes
 * a type code in args[0] and a message in args[1], makes the matching panel the visible one and
 * passes it the data. The ranking panels fill pooled CampWarItem rows, and each row fills pooled
 * CampWarHeroItem icons; rows are reused, reactivated or hidden to match the list length.
 * UpdateUIState works out the current phase from server time and the schedule given to InitPage,
 * and the StartCount coroutine counts down to the next phase boundary and then drops the cached
 * battle details.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using selvavel.proto.message;


/// <summary>
/// Qualifiers ranking with two faction buttons named "1" and "2". Each faction's list is kept after
/// its first arrival, so switching back does not send a new request; DoDisable empties both slots.
/// </summary>
public class CampWarQualifiersRank : MonoBehaviour
{
    private UILabel m_battleName;
    private UIScrollView m_scrollView;
    private UIGrid m_grid;
    private UIButton m_campAllianceBtn;
    private UIButton m_campHordeBtn;

    private int m_battleType;
    private int m_campType;
    /// <summary>
    /// Holds the list SetInfo got when myFactionType was 1. Any other faction value goes to
    /// m_hordeRankList. Null means no reply has been kept yet, so DoShowTeamByType requests one.
    /// </summary>
    private resRankListMsg m_allianceRankListMsg;
    private resRankListMsg m_hordeRankList;
    /// <summary>
    /// Number of battles, passed through to each row so it can show losses as battles minus wins.
    /// </summary>
    private int m_battleNum;

    private List<CampWarItem> m_itemList = new List<CampWarItem>();

    void Awake()
    {
        m_battleName = transform.FindChild("BattleName").GetComponent<UILabel>();
        m_scrollView = transform.FindChild("ItemList").GetComponent<UIScrollView>();
        m_grid = m_scrollView.transform.FindChild("Grid").GetComponent<UIGrid>();
        // The buttons are found by the names "1" and "2" because DoShowTeamByType parses the
        // clicked object's name as the faction type.
        m_campAllianceBtn = transform.FindChild("1").GetComponent<UIButton>();
        m_campHordeBtn = transform.FindChild("2").GetComponent<UIButton>();

        UIEventListener.Get(m_campAllianceBtn.gameObject).onClick = DoShowTeamByType;
        UIEventListener.Get(m_campHordeBtn.gameObject).onClick = DoShowTeamByType;
    }

    /// <summary>
    /// Each time the panel is shown, faction 1 looks selected (disabled) and faction 2 clickable.
    /// The list on screen is not changed here.
    /// </summary>
    void OnEnable()
    {
        m_campAllianceBtn.isEnabled = false;
        m_campHordeBtn.isEnabled = true;
    }

    /// <summary>
    /// Caches the message by faction, sets the title from content id 1517 plus the battlefield type
    /// (type 2 gives 1519), sorts the ranks and lays out one pooled row per entry.
    /// </summary>
    public void SetInfo(resRankListMsg info, int battle_num)
    {
        m_battleNum = battle_num;
        m_battleType = info.battlefieldType;
        if (info.myFactionType == 1)
        {
            m_allianceRankListMsg = info;
        }
        else
        {
            m_hordeRankList = info;
        }
        m_battleName.text = XMLManager.GetContentDSTplt(1517 + info.battlefieldType);

        int rank_num = info.rankInfos.Count;
        // Sorts ascending by rank in place. Because the same object is cached, later redraws sort
        // an already ordered list.
        info.rankInfos.Sort((x, y) => { return x.rank.CompareTo(y.rank); });
        for (int i = 0; i < rank_num; i++)
        {
            // Pools rows by index. Suppose 5 rows exist and 8 ranks arrive: rows 0-4 are reused
            // and rows 5-7 are fetched from PoolManager under the grid. If a later call brings 3
            // ranks, rows 3-7 are hidden by the loop below.
            if (i >= m_itemList.Count)
            {
                GameObject item_obj = PoolManager.instrance.GetResource("UI_CampWarQualifierItem", m_grid.transform, -1);
                m_itemList.Add(item_obj.GetComponent<CampWarItem>());
            }
            else if (!m_itemList[i].gameObject.activeSelf)
            {
                m_itemList[i].gameObject.SetActive(true);
            }

            // Type 1 makes the row always show a numeric rank and leave the camp flag alone.
            m_itemList[i].SetInfo(1, info.rankInfos[i], battle_num);
        }

        // Surplus rows are deactivated instead of destroyed, so a longer list can reuse them.
        if (rank_num < m_itemList.Count)
        {
            for (int i = rank_num, imax = m_itemList.Count; i < imax; i++)
            {
                m_itemList[i].gameObject.SetActive(false);
            }
        }

        // The grid is repositioned after rows change visibility, and the scroll view is reset so
        // the new list is shown from its start.
        m_grid.repositionNow = true;
        m_scrollView.ResetPosition();
    }



    /// <summary>
    /// The clicked button's name is parsed as the faction; int.Parse throws if the name is not
    /// numeric. Every value other than 1 takes the second faction's branch. The chosen button is
    /// disabled so it cannot be pressed again.
    /// </summary>
    private void DoShowTeamByType(GameObject go)
    {
        m_campType = int.Parse(go.name);

        if (m_campType == 1)
        {
            m_campAllianceBtn.isEnabled = false;
            m_campHordeBtn.isEnabled = true;
            if (null == m_allianceRankListMsg)
            {
                // Only sends the request. The list on screen stays as it was until SetInfo is
                // called with a reply.
                TcpSend.ReqFBRankList(1, m_battleType, m_campType);
            }
            else
            {
                SetInfo(m_allianceRankListMsg, m_battleNum);	
            }
        }
        else
        {
            m_campAllianceBtn.isEnabled = true;
            m_campHordeBtn.isEnabled = false;
            if (null == m_hordeRankList)
            {
                TcpSend.ReqFBRankList(1, m_battleType, m_campType);
            }
            else
            {
                SetInfo(m_hordeRankList, m_battleNum);
            }
        }
    }

    /// <summary>
    /// Empties both faction slots so the next selection requests fresh data. CampWarView.OnDisable
    /// calls this.
    /// </summary>
    public void DoDisable()
    {
        m_allianceRankListMsg = null;
        m_hordeRankList = null;
    }
}

/// <summary>
/// Finals ranking. It uses the same row pooling as the qualifiers panel, but with the finals row
/// prefab and row type 2, and it has no faction toggle and no cache. Its scroll position is not
/// reset.
/// </summary>
public class CampWarFinalsRank : MonoBehaviour
{
    private UILabel m_battleName;
    private UIScrollView m_scrollView;
    private UIGrid m_grid;

    private List<CampWarItem> m_itemList = new List<CampWarItem>();

    void Awake()
    {
        m_battleName = transform.FindChild("BattleName").GetComponent<UILabel>();
        m_scrollView = transform.FindChild("ItemList").GetComponent<UIScrollView>();
        m_grid = m_scrollView.transform.FindChild("Grid").GetComponent<UIGrid>();
    }

    public void SetInfo(resRankListMsg info, int battle_num)
    {
        m_battleName.text = XMLManager.GetContentDSTplt(1517 + info.battlefieldType);

        int rank_num = info.rankInfos.Count;
        info.rankInfos.Sort((x, y) => { return x.rank.CompareTo(y.rank); });
        for (int i = 0; i < rank_num; i++)
        {
            if (i >= m_itemList.Count)
            {
                GameObject item_obj = PoolManager.instrance.GetResource("UI_CampWarFinalsItem", m_grid.transform, -1);
                m_itemList.Add(item_obj.GetComponent<CampWarItem>());
            }
            else if (!m_itemList[i].gameObject.activeSelf)
            {
                m_itemList[i].gameObject.SetActive(true);
            }

            // Type 2 turns on medal sprites for the top three and the row's camp flag.
            m_itemList[i].SetInfo(2, info.rankInfos[i], battle_num);
        }

        if (rank_num < m_itemList.Count)
        {
            for (int i = rank_num, imax = m_itemList.Count; i < imax; i++)
            {
                m_itemList[i].gameObject.SetActive(false);
            }
        }

        m_grid.repositionNow = true;
    }
}

/// <summary>
/// One ranking row: rank, team name, power, win and loss count, and a pooled strip of hero icons.
/// </summary>
public class CampWarItem : MonoBehaviour
{
    private UISprite m_rankIcon;
    private UILabel m_rankLab;
    private UILabel m_teamName;
    private UILabel m_powerLab;
    private UILabel m_winNum;
    private UIGrid m_heroGrid;
    private UISprite m_campIcon;

    private List<CampWarHeroItem> m_heroItemList = new List<CampWarHeroItem>();

    void Awake()
    {
        m_rankIcon = transform.FindChild("RankIcon").GetComponent<UISprite>();
        m_rankLab = transform.FindChild("RankLab").GetComponent<UILabel>();
        m_teamName = transform.FindChild("TeamName").GetComponent<UILabel>();
        m_powerLab = m_teamName.transform.FindChild("Power").GetComponent<UILabel>();
        m_winNum = transform.FindChild("WinNum").GetComponent<UILabel>();
        m_heroGrid = transform.FindChild("HeroGrid").GetComponent<UIGrid>();
        // Not every row prefab has a CampIcon child. The null check lets the same component serve
        // rows with and without one.
        Transform tmp_camp = transform.FindChild("CampIcon");
        if (null != tmp_camp)
        {
            m_campIcon = tmp_camp.GetComponent<UISprite>();
        }
    }

    public void SetInfo(int type, BfRankInfoMsg msg, int battle_num)
    {
        // In the finals, any rank of 3 or less is drawn as the sprite "copter_rank_" plus the
        // rank, for example copter_rank_2, and the number label is hidden. Every other case shows
        // the number.
        if (type == 2 && msg.rank <= 3)
        {
            m_rankIcon.enabled = true;
            m_rankIcon.spriteName = "copter_rank_" + msg.rank;
            m_rankLab.enabled = false;
        }
        else
        {
            m_rankIcon.enabled = false;
            m_rankLab.enabled = true;
            m_rankLab.text = msg.rank.ToString();
        }

        if (type == 2 && null != m_campIcon)
        {
            // The flag sprite is chosen by faction type, so faction 2 gives "camp_flag_2".
            m_campIcon.spriteName = "camp_flag_" + msg.factionType;
        }

        m_teamName.text = msg.teamName;
        m_powerLab.text = msg.totalPower.ToString();
        // Template 1498 is filled with wins and with battles minus wins. For example, 10 battles
        // and 7 wins gives 7 and 3.
        ComTool.SetReplaceLabel(m_winNum, 1498, new object[] { msg.winNum, battle_num - msg.winNum });
        int item_num = msg.heroInfos.Count;
        
        // Hero icons use the same grow-or-reactivate pooling as the ranking rows, and surplus
        // icons are hidden below.
        for (int i = 0; i < item_num; i++)
        {
            if (i >= m_heroItemList.Count)
            {
                GameObject item_obj = PoolManager.instrance.GetResource("UI_CampWarHeroItem", m_heroGrid.transform, -1);
                m_heroItemList.Add(item_obj.GetComponent<CampWarHeroItem>());
            }
            else if (!m_heroItemList[i].gameObject.activeSelf)
            {
                m_heroItemList[i].gameObject.SetActive(true);
            }

            // Type 0 is passed, so the hero icon hides its power and player-name labels.
            m_heroItemList[i].SetInfo(msg.heroInfos[i].playerId, 0, msg.heroInfos[i].heroId, msg.heroInfos[i].level, msg.heroInfos[i].star, msg.heroInfos[i].quality);
        }

        if (item_num < m_heroItemList.Count)
        {
            for (int i = item_num, imax = m_heroItemList.Count; i < imax; i++)
            {
                m_heroItemList[i].gameObject.SetActive(false);
            }
        }

        m_heroGrid.repositionNow = true;
    }
}

/// <summary>
/// Hero portrait showing quality frame, level and up to five star sprites. With type 1 it also
/// shows power and the owner's name.
/// </summary>
public class CampWarHeroItem : MonoBehaviour
{
    private UISprite m_heroIcon;
    private UISprite m_heroQuality;
    private UILabel m_level;
    private UILabel m_power;
    private UILabel m_playerName;
    /// <summary>
    /// Filled in Awake from children "Star/0" to "Star/4". UIManager.SetStar gets the whole array
    /// together with the star count.
    /// </summary>
    private UISprite[] m_starList = new UISprite[5];

    void Awake()
    {
        m_heroIcon = transform.FindChild("Icon").GetComponent<UISprite>();
        m_heroQuality = transform.FindChild("Quality").GetComponent<UISprite>();
        m_level = transform.FindChild("Level").GetComponent<UILabel>();
        m_power = transform.FindChild("Power").GetComponent<UILabel>();
        m_playerName = transform.FindChild("PlayerName").GetComponent<UILabel>();

        for (int i = 0; i < 5; i++)
        {
            m_starList[i] = transform.FindChild("Star/" + i).GetComponent<UISprite>();
        }
    }

    public void SetInfo(int player_id, int type, int id, int level, int star, int quality, int power = 0, string player_name = "")
    {
        // Types other than 0 and 1 leave the power and name labels exactly as they were.
        switch (type)
        {
            //英雄頭像列表
            case 0:
                {
                    m_power.enabled = false;
                    m_playerName.enabled = false;
                }
                
                break;
            case 1:
                {
                    m_power.enabled = true;
                    // The power text is content string 415 with the number appended.
                    m_power.text = XMLManager.GetContentDSTplt(415) + power;
                    m_playerName.enabled = true;
                    m_playerName.text = player_name;
                    // The local player's own name is drawn in the blue colour; every other
                    // player's name is white.
                    if (GameManager.uInfo.playerId == player_id)
                    {
                        m_playerName.color = GlobelManager.COLOR_BLUE;
                    }
                    else
                    {
                        m_playerName.color = Color.white;
                    }
                }
                
                break; 
        }

        // The hero template is looked up by id, and its head_pic is used as the portrait sprite.
        T_base_hero_Template hero_info = XMLManager.GetHeroTplt(id);
        m_heroIcon.spriteName = hero_info.head_pic;
        m_heroQuality.spriteName = UIManager.instance.getHeroQuality(quality);
        m_level.text = "Lv" + level;
        UIManager.instance.SetStar(m_starList, star);
    }
}

/// <summary>
/// One battle record line: win or lose tag, round number, and both teams' names and powers.
/// </summary>
public class CampWarRecordItem : MonoBehaviour
{
    private UILabel m_winOrLose;
    private UISprite m_winOrLoseBg;
    private UILabel m_roundLab;
    private UILabel m_leftTeamName;
    private UILabel m_leftTeamPower;
    private UILabel m_rightTeamName;
    private UILabel m_rightTeamPower;

    void Awake()
    {
        m_winOrLose = transform.FindChild("WinOrLose").GetComponent<UILabel>();
        m_winOrLoseBg = m_winOrLose.transform.FindChild("Bg").GetComponent<UISprite>();
        m_roundLab = transform.FindChild("Round").GetComponent<UILabel>();
        m_leftTeamName = transform.FindChild("LeftTeam/TeamName").GetComponent<UILabel>();
        m_leftTeamPower = transform.FindChild("LeftTeam/Power").GetComponent<UILabel>();
        m_rightTeamName = transform.FindChild("RightTeam/TeamName").GetComponent<UILabel>();
        m_rightTeamPower = transform.FindChild("RightTeam/Power").GetComponent<UILabel>();
    }

    public void SetInfo(int id, int is_win, string team_name, int team_power, string target_name, int target_power)
    {
        m_winOrLose.gameObject.SetActive(true);
        // An is_win value of 0 gives content 611 on a black background. Any other value gives 610
        // on white.
        int content_id = is_win == 0 ? 611 : 610;
        m_winOrLose.text = XMLManager.GetContentDSTplt(content_id);
        m_winOrLoseBg.color = is_win == 0 ? Color.black : Color.white;
        // The round label is template 1499 filled with id, and both team names go through template
        // 1525.
        ComTool.SetReplaceLabel(m_roundLab, 1499, new object[] { id });
        ComTool.SetReplaceLabel(m_leftTeamName, 1525, new object[] { team_name });
        m_leftTeamPower.text = team_power.ToString();
        ComTool.SetReplaceLabel(m_rightTeamName, 1525, new object[] { target_name });
        m_rightTeamPower.text = target_power.ToString();
    }
}

/// <summary>
/// Window controller: selects tabs, caches server replies and runs the phase countdown.
/// </summary>
public class CampWarView : View {

    /// <summary>
    /// Set in Awake to the most recently awoken view.
    /// </summary>
    public static CampWarView instance;

    private GameObject m_battleTag;
    private GameObject m_qualifyTag;
    private GameObject m_finalsTag;
    /// <summary>
    /// The Bg object of the selected tag. Its parent's name ("0", "1" or "2") decides what
    /// DoChangeTag and RefreshPage show.
    /// </summary>
    private GameObject m_lastTag;
    /// <summary>
    /// The panel currently shown. It is hidden when another panel takes its place.
    /// </summary>
    private GameObject m_lastView;

    private CampWarBattle m_battlePanel;
    private CampWarQualifiersRank m_qualifiersRankPanel;
    private CampWarFinalsRank m_finalsRankPanel;

    /// <summary>
    /// Battle counts copied from the latest detail or ranking message. They are passed to the
    /// ranking panels for the win and loss text.
    /// </summary>
    private int m_qualifiersBattleTimes;
    private int m_finalsBattleTimes;

    /// <summary>
    /// Cached replies. Null means the matching tab must send a request; OnDisable and the end of
    /// the countdown clear them.
    /// </summary>
    private resBattleDetailMsg m_battleQualifiersMsg;
    private resBattleDetailMsg m_battleFinalsMsg;
    private resRankListMsg m_qualifiersRankMsg;
    private resRankListMsg m_finalsRankMsg;

    /// <summary>
    /// Seconds left until the next phase boundary. UpdateUIState sets it and StartCount decrements
    /// it.
    /// </summary>
    private int m_countTime;
    private System.DateTime m_qualifyEndTime;
    private System.DateTime m_finalStartTime;
    private System.DateTime m_finalEndTime;
    private CampState m_curCampState;

    private int m_battlefieldType;
    private string m_teamUid;
    private int m_myFactionType;
    private int m_isPromotion;

    void Awake()
    {
        instance = this;

        // Finds the three tag backgrounds under Tag/0..2 and routes every click to DoChangeTag.
        for (int i = 0; i < 3; i++)
        {
            GameObject obj_tmp = transform.FindChild("Panel/TagPanel/Tag/" + i + "/Bg").gameObject;
            UIEventListener.Get(obj_tmp).onClick = DoChangeTag;

            // This is null only on the first pass, so the battle tag is tag "0".
            if (null == m_battleTag)
            {
                m_battleTag = obj_tmp;
            }
            if (i == 1)
            {
                m_qualifyTag = obj_tmp;
            }
            if (i == 2)
            {
                m_finalsTag = obj_tmp;
            }
        }

        m_battlePanel = transform.FindChild("Panel/Battle").GetComponent<CampWarBattle>();
        m_qualifiersRankPanel = transform.FindChild("Panel/QualifiersRank").GetComponent<CampWarQualifiersRank>();
        m_finalsRankPanel = transform.FindChild("Panel/FinalsRank").GetComponent<CampWarFinalsRank>();
    }

    /// <summary>
    /// Expects args in this order: qualifier end, finals start and finals end as DateTime; team uid
    /// as string; then faction, battlefield type and promotion flag as int. A value of the wrong
    /// type makes the cast throw.
    /// </summary>
    public override void InitPage(params object[] args)
    {
        if (null != m_lastView)
        {
            m_lastView.SetActive(false);
            m_lastView = null;
        }

        m_qualifyEndTime = (System.DateTime)args[0];
        m_finalStartTime = (System.DateTime)args[1];
        m_finalEndTime = (System.DateTime)args[2];
        m_teamUid = (string)args[3];
        m_myFactionType = (int)args[4];
        m_battlefieldType = (int)args[5];
        m_isPromotion = (int)args[6];

        // This must run before DoChangeTag, because the battle tab chooses between qualifier and
        // finals details from m_curCampState.
        UpdateUIState();
        // Without a team uid, the battle tab is hidden and the qualifiers ranking opens instead.
        if (string.IsNullOrEmpty(m_teamUid))
        {
            m_battleTag.transform.parent.gameObject.SetActive(false);
            DoChangeTag(m_qualifyTag);
        }
        else
        {
            m_battleTag.transform.parent.gameObject.SetActive(true);
            DoChangeTag(m_battleTag);
        }
    }

    /// <summary>
    /// Current time is GameManager.startTime plus sysCurrentTime plus CHAT_TIMER seconds, and the
    /// apply start is built the same way. The phase is the first boundary still ahead, checked in
    /// order. For example, 100 s before qualifier end gives QualifyDuring with a count of 100.
    /// BattleEnd leaves the count at 0.
    /// </summary>
    private void UpdateUIState()
    {
        // Stops a running countdown so two coroutines never decrement m_countTime at once.
        StopCoroutine("StartCount");

        m_countTime = 0;
        System.DateTime tmp_t = GameManager.startTime.AddSeconds(GameManager.uInfo.sysCurrentTime + GlobelManager.CHAT_TIMER);
        System.DateTime startTime = GameManager.startTime.AddSeconds(UIManager.instance.m_campApplyStartTime + GlobelManager.CHAT_TIMER);

        if (tmp_t < startTime)
        {
            m_curCampState = CampState.None;
            m_countTime = (int)(startTime - tmp_t).TotalSeconds;
        }
        else if (tmp_t < m_qualifyEndTime)
        {
            m_curCampState = CampState.QualifyDuring;
            m_countTime = (int)(m_qualifyEndTime - tmp_t).TotalSeconds;
        }
        else if (tmp_t < m_finalStartTime)
        {
            m_curCampState = CampState.RestDuring;
            m_countTime = (int)(m_finalStartTime - tmp_t).TotalSeconds;
        }
        else if (tmp_t < m_finalEndTime)
        {
            m_curCampState = CampState.FinalsDuring;
            m_countTime = (int)(m_finalEndTime - tmp_t).TotalSeconds;
        }
        else
        {
            m_curCampState = CampState.BattleEnd;
        }

        // Relies on the declared order of CampState. The qualifiers tab shows only after
        // QualifyApplyEnd or before the apply start. The finals tab shows only when the war has
        // ended or not yet started.
        if (m_curCampState > CampState.QualifyApplyEnd || m_curCampState == CampState.None)
        {
            m_qualifyTag.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            m_qualifyTag.transform.parent.gameObject.SetActive(false);
        }

        if (m_curCampState == CampState.BattleEnd || m_curCampState == CampState.None)
        {
            m_finalsTag.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            m_finalsTag.transform.parent.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Stops the countdown and clears every cached reply, including the battle and qualifiers
    /// panels' own caches, so reopening fetches fresh data.
    /// </summary>
    private void OnDisable()
    {
        StopCoroutine("StartCount");

        m_battleQualifiersMsg = null;
        m_battleFinalsMsg = null;
        m_qualifiersRankMsg = null;
        m_finalsRankMsg = null;

        m_battlePanel.DoDisable();
        m_qualifiersRankPanel.DoDisable();
    }

    /// <summary>
    /// args[0] is 0 for battle details and 1 for a ranking. For a ranking, the panel is chosen by
    /// the selected tag's parent name, not by the message.
    /// </summary>
    public override void RefreshPage(params object[] args)
    {
        int type = (int)args[0];

       UpdateUIState();
        
        switch (type)
        {
            case 0:
                {
                    // The old view is hidden only if it differs from the battle panel. The battle
                    // panel is activated only if it is not already the current view, which avoids
                    // redundant SetActive calls.
                    if (null != m_lastView && m_lastView != m_battlePanel.gameObject)
                    {
                        m_lastView.SetActive(false);
                    }

                    if (null == m_lastView || m_lastView != m_battlePanel.gameObject)
                    {
                        m_lastView = m_battlePanel.gameObject;
                        m_lastView.SetActive(true);
                    }

                    // The battle panel reports which detail it shows. A value of 1 uses the
                    // qualifier slot; anything else uses the finals slot.
                    int battle_status = m_battlePanel.GetShowType();
                    // 顯示晉級圈信息
                    if (battle_status == 1)
                    {
                        // args[1] is stored only when the slot is empty; an existing cached
                        // message takes precedence over the argument.
                        if (null == m_battleQualifiersMsg)
                        {
                            m_battleQualifiersMsg = (resBattleDetailMsg)args[1];
                        }
                        m_qualifiersBattleTimes = m_battleQualifiersMsg.promotionBattleTimes;
                        m_finalsBattleTimes = m_battleQualifiersMsg.finalsBattleTimes;

                        m_battlePanel.SetInfo(m_teamUid, m_curCampState, m_battleQualifiersMsg, m_qualifiersBattleTimes, m_finalsBattleTimes, m_battleQualifiersMsg.myTeamSize, m_battleQualifiersMsg.targetTeamSize);
                    }
                    // 顯示復活圈信息
                    else
                    {
                        if (null == m_battleFinalsMsg)
                        {
                            m_battleFinalsMsg = (resBattleDetailMsg)args[1];
                        }

                        m_qualifiersBattleTimes = m_battleFinalsMsg.promotionBattleTimes;
                        m_finalsBattleTimes = m_battleFinalsMsg.finalsBattleTimes;

                        m_battlePanel.SetInfo(m_teamUid, m_curCampState, m_battleFinalsMsg, m_qualifiersBattleTimes, m_finalsBattleTimes, m_battleFinalsMsg.myTeamSize, m_battleFinalsMsg.targetTeamSize);
                    }
                }
                break;
            case 1:
                {
                    switch (m_lastTag.transform.parent.name)
                    {
                        case "1":
                            {
                                if (null != m_lastView && m_lastView != m_qualifiersRankPanel.gameObject)
                                {
                                    m_lastView.SetActive(false);
                                }

                                if (null == m_lastView || m_lastView != m_qualifiersRankPanel.gameObject)
                                {
                                    m_lastView = m_qualifiersRankPanel.gameObject;
                                    m_lastView.SetActive(true);
                                }

                                // The first qualifiers ranking also sets the battlefield type and
                                // both battle counts. The panel is given args[1] itself and keeps
                                // it by faction.
                                if (null == m_qualifiersRankMsg)
                                {
                                    m_qualifiersRankMsg = (resRankListMsg)args[1];
                                    m_battlefieldType = m_qualifiersRankMsg.battlefieldType;
                                    m_qualifiersBattleTimes = m_qualifiersRankMsg.promotionBattleTimes;
                                    m_finalsBattleTimes = m_qualifiersRankMsg.finalsBattleTimes;
                                }

                                m_qualifiersRankPanel.SetInfo((resRankListMsg)args[1], m_qualifiersBattleTimes);
                            }

                            break;
                        case "2":
                            {
                                if (null != m_lastView && m_lastView != m_finalsRankPanel.gameObject)
                                {
                                    m_lastView.SetActive(false);
                                }

                                if (null == m_lastView || m_lastView != m_finalsRankPanel.gameObject)
                                {
                                    m_lastView = m_finalsRankPanel.gameObject;
                                    m_lastView.SetActive(true);
                                }

                                if (null == m_finalsRankMsg)
                                {
                                    m_finalsRankMsg = (resRankListMsg)args[1];
                                }

                                // The finals panel uses m_finalsBattleTimes, whichever message
                                // last set it.
                                m_battlefieldType = m_finalsRankMsg.battlefieldType;
                                m_finalsRankPanel.SetInfo(m_finalsRankMsg, m_finalsBattleTimes);
                            }
                            
                            break;
                    }
                }
                break;
        }

        // The countdown runs before the apply start, or while the player has a team and a timed
        // phase is running.
        if (CampState.None == m_curCampState || (!string.IsNullOrEmpty(m_teamUid) && (m_curCampState == CampState.QualifyDuring || m_curCampState == CampState.RestDuring || m_curCampState == CampState.FinalsDuring)))
        {
            //倒計時
            StartCoroutine("StartCount");
        }
    }

    /// <summary>
    /// Restores the previous tag's sprite and dims it to alpha 0.5, then highlights the new tag.
    /// Clicking the same tag again skips the restyling but still reloads its content, either from
    /// cache or by a new request.
    /// </summary>
    private void DoChangeTag(GameObject obj)
    {
        if (m_lastTag != obj)
        {
            if (null != m_lastTag)
            {
                m_lastTag.GetComponent<UISprite>().spriteName = "active_left_unchoose";
                m_lastTag.GetComponent<UISprite>().MakePixelPerfect();
                m_lastTag.GetComponent<UISprite>().alpha = 0.5f;
            }

            m_lastTag = obj;
            m_lastTag.GetComponent<UISprite>().spriteName = "active_left_choose";
            m_lastTag.GetComponent<UISprite>().MakePixelPerfect();
            m_lastTag.GetComponent<UISprite>().alpha = 1f;
        }
        switch (m_lastTag.transform.parent.name)
        {
            case "0":
                {
                    // The battle tab shows qualifier details (type 1) before RestDuring, after the
                    // war ends, or when m_isPromotion is 0; otherwise it shows finals details
                    // (type 2). SetType is called before the request, so the panel knows which
                    // kind is coming.
                    if (m_curCampState < CampState.RestDuring || m_curCampState == CampState.BattleEnd || m_isPromotion == 0)
                    {
                        if (null == m_battleQualifiersMsg)
                        {
                            m_battlePanel.SetType(1);
                            TcpSend.ReqFBDetail(m_teamUid, 1);
                        }
                        else
                        {
                            RefreshPage(0, m_battleQualifiersMsg);
                        }
                    }
                    else
                    {
                        if (null == m_battleFinalsMsg)
                        {
                            m_battlePanel.SetType(2);
                            TcpSend.ReqFBDetail(m_teamUid, 2);
                        }
                        else
                        {
                            RefreshPage(0, m_battleFinalsMsg);
                        }
                    }
                }
                
                break;
            case "1":
                {
                    if (null == m_qualifiersRankMsg)
                    {
                        // Ranking type 1 is the qualifiers and type 2 is the finals, both for the
                        // player's own faction.
                        TcpSend.ReqFBRankList(1, m_battlefieldType, m_myFactionType);
                    }
                    else
                    {
                        RefreshPage(1, m_qualifiersRankMsg);
                    }
                }
                break;
            case "2":
                {
                    if (null == m_finalsRankMsg)
                    {
                        TcpSend.ReqFBRankList(2, m_battlefieldType, m_myFactionType);
                    }
                    else
                    {
                        RefreshPage(1, m_finalsRankMsg);
                    }
                }
                break;
        }
    }

    //距離下次戰鬥時間
    private IEnumerator StartCount()
    {	
        // Runs m_countTime + 1 times, about once per second; a count of 3 shows 3, 2, 1 and 0. The
        // battle panel's timer is updated only during the three timed phases.
        while (m_countTime >= 0)
        {
            if (m_curCampState == CampState.QualifyDuring || m_curCampState == CampState.RestDuring || m_curCampState == CampState.FinalsDuring)
            {
                m_battlePanel.SetCountTime(m_curCampState, m_countTime);
            }
            m_countTime--;
            yield return new WaitForSeconds(1f);
        }

        // At zero, the cached battle details are dropped, and the battle panel reloads if it is
        // visible, so it reflects the new phase.
        m_battleQualifiersMsg = null;
        m_battleFinalsMsg = null;

        m_battlePanel.DoDisable();

        if (m_battlePanel.gameObject.activeSelf)
        {
            m_battlePanel.ReqUpdateData();
        }

        //游戲主界面
        if (CampState.None == m_curCampState)
        {
            //出現漂浮文字
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(6090));
            // If the countdown was to the apply start, a floating message (content 6090) is shown
            // and the hall view goes back.
            UIManager.instance.hallView.DoBack(null);
        }
    }
}
