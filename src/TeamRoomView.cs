/*
 * Drives the team room screen. InitPage fills the room details and two reward rows from the room's
 * map type and difficulty, and shows one member slot per current member. A tab pair switches the
 * left area between that info panel and an invitation list. RefreshPage rebuilds the invitation
 * list from GameManager.teamInviteInfoList, carrying each player's invite flag and cooldown across
 * refreshes, and keeps canInviteList, canInvite and the invite-all button colour in step; coolTime
 * events update the same three. The countTime coroutine throttles refresh requests, and OnDisable
 * returns pooled rows to the pool and clears the shared lists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class TeamRoomView : View
{
    #region 变量
    private UILabel m_insType;
    private UILabel m_insDif;
    private UILabel m_teamNum;
    private UILabel m_mapLv;
    private UILabel m_insTime;

    /// <summary>
    /// Member slots found in Awake, one per configured team size; InitPage shows the first N for
    /// the N current members and hides the rest.
    /// </summary>
    private List<TeamMemberItem> teamMemberItemList = new List<TeamMemberItem>();

    private GameObject m_teamMsg;
    private Transform m_rewardTable;
    private UITable m_rewardTab;
    /// <summary>
    /// Pooled reward rows; setInfo reuses rows 0 and 1 before taking new ones from the pool, and
    /// OnDisable returns them all.
    /// </summary>
    private List<MailRewardItem> m_rewardList = new List<MailRewardItem>();
    private UISprite m_adjustmentBtn;
    private UISprite m_beginTeamInsBtn;

    /// <summary>
    /// Soul reward total for the current difficulty after the team-size bonus, before setInfo
    /// applies the map-level multiplier.
    /// </summary>
    private int soulNum;
    private int itemNum;

    private T_base_team_map_type_Template mapType;
    private T_base_team_map_diff_Template mapDiff;

    /// <summary>
    /// Configured team size, read once in Awake from the TeamPerson config entry; it fixes the
    /// number of member slots.
    /// </summary>
    private int teamPerson;
    #endregion

    #region 右侧界面变量
    private GameObject m_teamInfoPanel;
    private GameObject m_invitationPanel;

    /// <summary>
    /// The invitation panel is shown or hidden by depth, 2 in front and 0 behind, not by active
    /// state; teamInfoFun and invitationFun test exactly these values.
    /// </summary>
    private UIPanel m_invitePanel;
    private UIPanel m_inviteListPanel;

    private UITable m_invitationTab;
    /// <summary>
    /// Pooled invitation rows; rows beyond the current invite count are kept but deactivated so a
    /// later refresh can reuse them.
    /// </summary>
    private List<TeamInvitationItem> m_invitationList = new List<TeamInvitationItem>();

    private UISprite m_teamInfoBtn;
    private UISprite m_invitationBtnBtn;
    private UISprite m_refreshBtn;
    private UISprite m_inviteAll;

    private UILabel m_refreshLab;
    /// <summary>
    /// True while at least one listed player can be invited; it gates inviteAllFun and goes with a
    /// white invite-all button, black otherwise.
    /// </summary>
    private bool canInvite;
    /// <summary>
    /// False while the countTime countdown runs; it blocks refreshFun and the automatic list
    /// request in invitationFun.
    /// </summary>
    private bool canRefresh;
    /// <summary>
    /// Player ids that invite-all will send; RefreshPage rebuilds it, coolTime updates it, and it
    /// is cleared after sending.
    /// </summary>
    private List<int> canInviteList = new List<int>();
    /// <summary>
    /// Starting count of the refresh countdown; countTime runs from this value down to 0 inclusive,
    /// so 15 gives 16 one-second ticks.
    /// </summary>
    private int coolDownTime = 15;
    #endregion

    #region 聊天变量
    private TeamChatView m_ChatView;
    private GameObject m_chatPanel;
    private GameObject m_chatBtn;
    public GameObject m_chatBtnTip;
    #endregion


    void Awake()
    {
        m_teamInfoBtn = transform.FindChild("TeamInfoBtn").GetComponent<UISprite>();
        m_invitationBtnBtn = transform.FindChild("InvitationBtn").GetComponent<UISprite>();

        m_teamInfoPanel = transform.FindChild("LeftPanel/TeamInfoPanel").gameObject;
        m_teamMsg = m_teamInfoPanel.transform.FindChild("TeamMsg").gameObject;
        m_rewardTable = m_teamInfoPanel.transform.FindChild("RewardItemList");

        m_invitationPanel = transform.FindChild("LeftPanel/InvitationPanel").gameObject;
        m_invitePanel = transform.FindChild("LeftPanel/InvitationPanel").GetComponent<UIPanel>();
        m_inviteListPanel = m_invitationPanel.transform.FindChild("InvitationList").GetComponent<UIPanel>();
        m_invitationTab = m_invitationPanel.transform.FindChild("InvitationList").GetComponent<UITable>();
        m_refreshBtn = m_invitationPanel.transform.FindChild("RefreshBtn").GetComponent<UISprite>();
        m_refreshLab = m_refreshBtn.transform.FindChild("Label").GetComponent<UILabel>();
        m_inviteAll = m_invitationPanel.transform.FindChild("InviteAll").GetComponent<UISprite>();

        m_insType = m_teamMsg.transform.FindChild("InsType").GetComponent<UILabel>();
        m_insDif = m_teamMsg.transform.FindChild("InsDif").GetComponent<UILabel>();
        m_teamNum = m_teamMsg.transform.FindChild("TeamNum").GetComponent<UILabel>();
        m_mapLv = m_teamMsg.transform.FindChild("MapLv").GetComponent<UILabel>();
        m_insTime = m_teamMsg.transform.FindChild("InsTime").GetComponent<UILabel>();

        m_chatPanel = transform.FindChild("UI_ChatTeamPanel/Panel/ChatList").gameObject;
        m_ChatView = transform.FindChild("UI_ChatTeamPanel").GetComponent<TeamChatView>();
        m_chatBtn = transform.FindChild("EnterChat").gameObject;
        m_chatBtnTip = transform.FindChild("EnterChat/TipPoint").gameObject;

        m_rewardTab = m_rewardTable.GetComponent<UITable>();
        m_adjustmentBtn = transform.FindChild("RightPanel/AdjustmentBtn").GetComponent<UISprite>();
        m_beginTeamInsBtn = transform.FindChild("RightPanel/BeginTeamInsBtn").GetComponent<UISprite>();

        // int.Parse throws if the config value is missing or not a number; the loop then expects
        // children named 0 to teamPerson - 1 under RightPanel/BagList.
        teamPerson = int.Parse(GameManager.ReceivedConfig["TeamPerson"]);
        for (int i = 0; i < teamPerson; i++)
        {
            teamMemberItemList.Add(transform.FindChild("RightPanel/BagList/" + i).GetComponent<TeamMemberItem>());
        }

        UIEventListener.Get(m_adjustmentBtn.gameObject).onClick = DoEnterLineUp;
        UIEventListener.Get(m_beginTeamInsBtn.gameObject).onClick = beginIns;

        UIEventListener.Get(m_teamInfoBtn.gameObject).onClick = teamInfoFun;
        UIEventListener.Get(m_invitationBtnBtn.gameObject).onClick = invitationFun;
        UIEventListener.Get(m_refreshBtn.gameObject).onClick = refreshFun;
        UIEventListener.Get(m_inviteAll.gameObject).onClick = inviteAllFun;

        UIEventListener.Get(m_chatBtn).onClick = DoEnterChat;
    }

    void OnEnable()
    {
        // The handler is registered only while the view is enabled, so cooldown events raised
        // while it is disabled do not touch canInviteList.
        NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_TeamCoolDowmTime), coolTime);
    }

    void OnDisable()
    {
        NotifyManager.RemoveEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_TeamCoolDowmTime), coolTime);
        // All pooled rows go back and the lists are cleared, so the next RefreshPage and setInfo
        // take fresh rows from the pool.
        for (int i = 0; i < m_rewardList.Count; i++)
        {
            PoolManager.instrance.RecycleResource(m_rewardList[i].gameObject, false);
        }
        for (int i = 0; i < m_invitationList.Count; i++)
        {
            PoolManager.instrance.RecycleResource(m_invitationList[i].gameObject, false);
        }
        m_rewardList.Clear();
        m_invitationList.Clear();
        canInviteList.Clear();
        GameManager.teamMemberFlagList.Clear();
    }

    public override void RefreshPage(params object[] args)
    {
        // oldlen is read before any rows are added, so the carry-over loop compares only against
        // rows that existed before this refresh.
        int newlen = GameManager.teamInviteInfoList.Count;
        int oldlen = m_invitationList.Count;
        canInvite = false;
        canInviteList.Clear();
        // Each player starts invitable with a 15 second cooldown. If an active old row has the
        // same playerId, its canInvite and coolDownTime are copied onto the new info, so a player
        // in the middle of a cooldown keeps that state. This must run before the rows are
        // re-initialised below, which overwrites them.
        for (int i = 0; i < newlen; i++)
        {
            GameManager.teamInviteInfoList[i].canInvite = true;
            GameManager.teamInviteInfoList[i].coolDownTime = 15;
            for (int j = 0; j < oldlen; j++)
            {
                if (m_invitationList[j].playerId == GameManager.teamInviteInfoList[i].playerId && m_invitationList[j].gameObject.activeSelf)
                {
                    GameManager.teamInviteInfoList[i].canInvite = m_invitationList[j].canInvite;
                    GameManager.teamInviteInfoList[i].coolDownTime = m_invitationList[j].coolDownTime;
                    break;
                }
            }
            if (GameManager.teamInviteInfoList[i].canInvite)
            {
                canInvite = true;
                canInviteList.Add(GameManager.teamInviteInfoList[i].playerId);
            }
            else
            {
                // An id is removed here in case an earlier entry with the same player id added it.
                canInviteList.Remove(GameManager.teamInviteInfoList[i].playerId);
            }
        }

        // Existing rows are re-initialised in place by index. With 3 old rows and 5 infos, rows 0
        // to 2 are reused and 2 new rows come from the pool. With 5 old rows and 3 infos, rows 3
        // and 4 are hidden.
        if (oldlen <= newlen)
        {
            for (int i = 0; i < oldlen; i++)
            {
                m_invitationList[i].gameObject.SetActive(true);
                m_invitationList[i].Init(GameManager.teamInviteInfoList[i], i);
            }
            for (int i = oldlen; i < newlen; i++)
            {
                GameObject go = PoolManager.instrance.GetResource("UI_TeamInvitationItem", m_invitationTab.transform, LayerMask.NameToLayer("UI"));
                TeamInvitationItem item = go.GetComponent<TeamInvitationItem>();
                item.Init(GameManager.teamInviteInfoList[i], i);
                m_invitationList.Add(item);
            }      
        }
        else
        {
            for (int i = 0; i < newlen; i++)
            {
                m_invitationList[i].gameObject.SetActive(true);
                m_invitationList[i].Init(GameManager.teamInviteInfoList[i], i);
            }
            for (int i = newlen; i < oldlen; i++)
            {
                m_invitationList[i].gameObject.SetActive(false);
            }
        }
        if (!canInvite)
        {
            m_inviteAll.color = Color.black;
        }
        else
        {
            m_inviteAll.color = Color.white;
        }
        // Makes the table lay out its rows again after rows were added, shown or hidden.
        m_invitationTab.repositionNow = true;
    }

    public override void InitPage()
    {
        // The page always reopens on the team info tab, with any running countdown stopped and the
        // refresh button restored.
        teamInfoFun(null);
        TcpSend.ReqTeamChatInfo();
        m_ChatView.InitData();//增加重新刷新聊天接口
        StopCoroutine("countTime");
        m_refreshLab.text = XMLManager.GetContentDSTplt(2133);
        canRefresh = true;
        m_refreshBtn.color = Color.white;

        mapType = XMLManager.GetTeamInstance(GameManager.teamRoomInfo.mapTypeId);
        mapDiff = XMLManager.GetTeamBrush(GameManager.teamRoomInfo.mapDiffId);
        // num is the current member count and indexes award_ratio as num - 1, so at least one
        // member is required and award_ratio needs an entry for each team size.
        int num = GameManager.teamMenberInfo.Count;
        soulNum = 0;
        for (int i = 0; i < mapDiff.award_soul.Count; i++)
        {
            soulNum += mapDiff.award_soul[i];
        }
        // The summed souls get a bonus in thousandths that depends on team size: 100 souls with an
        // award_ratio of 200 for that size gives 100 * 1.2 = 120, truncated to int.
        soulNum = (int)(soulNum * (1 + mapDiff.award_ratio[num - 1] / 1000f));
        // itemNum is the plain sum of award_item, with no team-size bonus.
        itemNum = 0;
        for (int i = 0; i < mapDiff.award_item.Count; i++)
        {
            itemNum += mapDiff.award_item[i];
        }
        setInfo();

        for (int i = 0; i < teamPerson; i++)
        {
            if (i < num)
            {
                teamMemberItemList[i].Init(GameManager.teamMenberInfo[i]);
                teamMemberItemList[i].gameObject.SetActive(true);
            }
            else
            {
                teamMemberItemList[i].gameObject.SetActive(false);
            }
        }
        m_rewardTab.repositionNow = true;
        // Only the creator gets a white start button; beginIns checks isTeamCreator again, so the
        // colour is only a hint.
        if (GameManager.isTeamCreator)
        {
            m_beginTeamInsBtn.color = Color.white;
        }
        else
        {
            m_beginTeamInsBtn.color = Color.black;
        }
    }

    /// <summary>
    /// Fills the room labels and exactly two reward rows, the soul reward first and the item reward
    /// second; each row reuses the pooled row at its index or takes a new one from the pool.
    /// </summary>
    private void setInfo()
    {
        m_insType.text = XMLManager.GetContentDSTplt(2060) + mapType.type_name;
        m_insDif.text = XMLManager.GetContentDSTplt(2061) + mapDiff.type;
        ComTool.SetReplaceLabel(m_teamNum, 2062,GameManager.ReceivedConfig["TeamPerson"]);
        ComTool.SetReplaceLabel(m_mapLv, 2064, GameManager.teamRoomInfo.mapLevel);
        ComTool.SetReplaceLabel(m_insTime, 2065, mapDiff.over_time);

        int itemIndex = 0;
        if (itemIndex < m_rewardList.Count)
        {
            m_rewardList[itemIndex].gameObject.SetActive(true);
        }
        else
        {
            GameObject go = PoolManager.instrance.GetResource("UI_MailRewardItem", m_rewardTable, LayerMask.NameToLayer("UI"));
            m_rewardList.Add(go.GetComponent<MailRewardItem>());
        }
        // Both reward amounts scale with map level: a soulNum of 120 at map level 3 shows 360.
        m_rewardList[itemIndex].Init(80000, soulNum * GameManager.teamRoomInfo.mapLevel, RewardType.SoulMark);
        itemIndex++;
        if (itemIndex < m_rewardList.Count)
        {
            m_rewardList[itemIndex].gameObject.SetActive(true);
        }
        else
        {
            GameObject go = PoolManager.instrance.GetResource("UI_MailRewardItem", m_rewardTable, LayerMask.NameToLayer("UI"));
            m_rewardList.Add(go.GetComponent<MailRewardItem>());
        }
        m_rewardList[itemIndex].Init(mapType.award_item, itemNum * GameManager.teamRoomInfo.mapLevel, RewardType.Item);

        itemIndex++;

        
        m_rewardTab.repositionNow = true;
    }

    public void SetChatPlayActive()
    {
        if (ChatPlayActive())
        {
            m_ChatView.SetColoseChatListAttrubte();
        }
        SetChatBttonActive(true);
    }

    public void SetChatBttonActive(bool flag)
    {
        m_chatBtn.SetActive(flag);
    }

    public bool ChatPlayActive()
    {
        if (m_chatPanel.activeSelf)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Opening the chat hides the enter button and its tip dot; SetChatPlayActive shows the button
    /// again.
    /// </summary>
    void DoEnterChat(GameObject go)
    {
        Debugger.Log("聊天界面","#00ff00");
        m_chatPanel.SetActive(true);
        m_ChatView.InitPage(true);
        m_chatBtnTip.SetActive(false);
        m_chatBtn.SetActive(false);
    }

    /// <summary>
    /// Requests the invite list and starts the countdown, but does not rebuild the list itself.
    /// While the countdown runs, a fly text message is shown instead.
    /// </summary>
    void refreshFun(GameObject ob)
    {
        if (canRefresh)
        {
            // StopCoroutine with a name only stops coroutines that were started by name, which is
            // why countTime is started with a string.
            StopCoroutine("countTime");
            TcpSend.ReqTeamRoomInviteList();
            StartCoroutine("countTime");
            canRefresh = false;
            m_refreshBtn.color = Color.black;
        }
        else
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(2113));
        }
    }

    /// <summary>
    /// Sends one invite request for every id in canInviteList, then disables invite-all until
    /// RefreshPage or a coolTime event marks someone invitable again, and raises
    /// Action_TeamInviteClose for its listeners.
    /// </summary>
    void inviteAllFun(GameObject obj)
    {
        if (canInvite)
        {
            TcpSend.ReqTeamRoomInvite(canInviteList);
            canInvite = false;
            m_inviteAll.color = Color.black;
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(2137));
            canInviteList.Clear();
            NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_TeamInviteClose));
        }
        else
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(2113));
        }
    }

    /// <summary>
    /// Counts the refresh label down once per second from coolDownTime to 0, then restores the
    /// label text and re-enables refresh.
    /// </summary>
    IEnumerator countTime()
    {
        for (int i = coolDownTime; i >= 0; i--)
        {
            ComTool.SetReplaceLabel(m_refreshLab, 2136, i);
            yield return new WaitForSeconds(1);
        }
        m_refreshLab.text = XMLManager.GetContentDSTplt(2133);
        canRefresh = true;
        m_refreshBtn.color = Color.white;
    }

    /// <summary>
    /// Returns this view's object to the pool before switching to the squad panel in the Normal
    /// squad state.
    /// </summary>
    void DoEnterLineUp(GameObject obj)
    {
        PoolManager.instrance.RecycleResource(this.gameObject, false);
        UIManager.instance.m_squadState = SquadState.Normal;
        UIManager.instance.SetState(UIState.UI_SquadPanel);
    }

    /// <summary>
    /// Each tab handler shows its own side and hides the other. The info panel is toggled with
    /// SetActive and the invitation panel by depth, and a side already in the wanted state is left
    /// alone.
    /// </summary>
    void teamInfoFun(GameObject obj)
    {
        if (!m_teamInfoPanel.activeSelf)
        {
            m_teamInfoBtn.color = Color.white;
            m_teamInfoPanel.SetActive(true);
        }
        if (m_invitePanel.depth == 2)
        {
            m_invitationBtnBtn.color = Color.black;
            m_invitePanel.depth = 0;
            m_inviteListPanel.depth = 0;
        }
    }

    void invitationFun(GameObject obj)
    {
        if (m_invitePanel.depth == 0)
        {
            m_invitationBtnBtn.color = Color.white;
            m_invitePanel.depth = 2;
            m_inviteListPanel.depth = 2;
            // Opening the invitation tab fetches the list only when no refresh countdown is
            // running.
            if (canRefresh)
            {
                TcpSend.ReqTeamRoomInviteList();
            }
        }
        if (m_teamInfoPanel.activeSelf)
        {
            m_teamInfoBtn.color = Color.black;
            m_teamInfoPanel.SetActive(false);
        }
    }

    /// <summary>
    /// The event args are a bool flag and an int player id. A true flag removes the id from
    /// canInviteList, and a false flag adds it once, skipping duplicates. canInvite and the
    /// invite-all colour then follow whether the list is non-empty.
    /// </summary>
    void coolTime(params object[] arg)
    {
        // This local shadows the canInvite field, so the field is set below through
        // this.canInvite.
        bool canInvite = (bool)arg[0];
        int id = (int)arg[1];
        if (canInvite)
        {
            for (int i = 0; i < canInviteList.Count; i++)
            {
                if (canInviteList[i] == id)
                {
                    canInviteList.RemoveAt(i);
                    break;
                }
            }
            Debug.Log("移除id = " + id);
        }
        else
        {
            bool add = true;
            for (int i = 0; i < canInviteList.Count; i++)
            {
                if (canInviteList[i] == id)
                {
                    add = false;
                    break;
                }
            }
            if (add)
            {
                canInviteList.Add(id);
            }
            Debug.Log("添加id = " + id);
        }
        Debug.Log("可以邀请人数 = " + canInviteList.Count);

        if (canInviteList.Count > 0)
        {
            this.canInvite = true;
            m_inviteAll.color = Color.white;
        }
        else
        {
            this.canInvite = false;
            m_inviteAll.color = Color.black;
        }
    }
    void beginIns(GameObject obj)
    {
        if (GameManager.isTeamCreator)
        {
            TcpSend.ReqTeamRoomStart();
        }
    }
}
