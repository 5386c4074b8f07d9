/*
 * Shows one union's details, its member roster and its join applications, and keeps a single slot
 * for a secondary panel such as the shop, boss, red packets, building, rank, union list, donation
 * or chat views. InitPage fills the screen from a full union info message. It first finds the
 * local player's own member record, because contribution, sign-in state, donation limits and
 * notice-edit rights all read from that record. Later server results arrive through RefreshPage as
 * a numeric case plus a payload, which patches the cached messages and redraws the affected part.
 * Most button clicks only send TCP requests, while NotifyManager events registered during OnEnable
 * open or close the secondary panel. OnDisable drops every cached message, so InitPage must run
 * again before the panel is used.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using selvavel.proto.message;

/// <summary>
/// Union panel.
/// </summary>
public class UnionPanel : View
{
    /// <summary>
    /// Static handle assigned in Awake; each newly awakened panel overwrites it.
    /// </summary>
    public static UnionPanel instance;
    /// <summary>
    /// the union info.
    /// </summary>
    GangMenberInfoMsg m_unionInfo;
    /// <summary>
    /// The union info and message.
    /// </summary>
    ResGangInfoMsg unionInfo;
    /// <summary>
    /// Union summary from the latest info message, set through SetGangInfo. DoShop, DoBoss,
    /// DoExperise and the boss and building panels read its levels, so those paths need InitPage to
    /// have run first.
    /// </summary>
    public GangInfoMsg gangInfo;
    /**************base data***********************/
    UIGrid m_memberParent;
    UITable m_applyParent;
    UILabel m_unionName;
    UILabel m_unionPlayer;
    UILabel m_num;
    UILabel m_money;
    UILabel m_rankNum;
    UILabel m_contribute;
    UILabel m_notice;
    UIInput m_noticeInput;
    UISprite m_helpBtn;
    UISprite m_SignInBtn;
    UIWidget m_ChatBtn;
    UISprite m_MessageBtn;
    GameObject m_sureMotifyBtn;
    /********************************************/
    GameObject m_memberBtn;
    GameObject m_applyBtn;
    GameObject m_shopBtn;
    GameObject m_bossBtn;
    GameObject m_experiseBtn;
    GameObject m_redpacketBtn;
    GameObject m_buildBtn;
    GameObject m_rankBtn;
    GameObject m_listBtn;

    GameObject m_memberTitle;
    GameObject m_applyTitle;

    UISprite m_reqRedPoint;
    UISprite m_redPacketPoint;
    UISprite m_bossPoint;
    UISprite m_experisePoint;
    UISprite m_signPoint;

    UILabel m_unionLevelLab;

    /// <summary>
    /// The one slot for the open secondary panel, taken from PoolManager and returned by
    /// DoCloseSecondUI. Every secondary view shares it, including the chat views created in
    /// RefreshPage cases 8 and 9.
    /// </summary>
    [HideInInspector]
    public GameObject m_unionSecondPanel;
    /// <summary>
    /// Kind of secondary panel currently open, where None means the slot is free. DoOpenSecondUI
    /// proceeds only when this is None or equals the requested kind, and DoCloseSecondUI resets it.
    /// </summary>
    OpenGangSecondUIType m_secondUIType = OpenGangSecondUIType.None;
    UnionChangeJob m_changeJob;

    /// <summary>
    /// Notice text as last set by SetGangInfo; DoMotify compares the input against it and refuses
    /// to send an unchanged notice.
    /// </summary>
    string m_lastText;

    /// <summary>
    /// Pooled member rows kept between redraws. Slot 0 shows the local player, and slots 1 onward
    /// show the other members in sorted order.
    /// </summary>
    List<UnioPlayerInfo> unionPlayerList = new List<UnioPlayerInfo>();

    /// <summary>
    /// Pooled applicant rows, reused by index on every redraw.
    /// </summary>
    List<UnionApplyItem> unionApplyList = new List<UnionApplyItem>();

    /// <summary>
    /// Last applicant list, kept so RefreshPage case 5 can remove a handled applicant and redraw
    /// without a new request.
    /// </summary>
    ResGangApplyListMsg m_applyListMsg;
    /// <summary>
    /// Per-player donation caps, read once in Awake from the first value of each config entry;
    /// SetInfo compares the player's moneyNum and diamondNum against them.
    /// </summary>
    int m_maxMoneyNum;
    int m_maxDiamondNum;


    public bool isBugUnion { get; set; }

    /// <summary>
    /// Last kind requested through DoOpenSecondUI, set even when the request is refused. Unlike
    /// m_secondUIType, it is cleared only by ResetType.
    /// </summary>
    public OpenGangSecondUIType type = OpenGangSecondUIType.None;

    /// <summary>
    /// False only when both donation caps are reached; DoHelp uses it to choose between opening the
    /// donation panel and showing a message.
    /// </summary>
    bool canDonate = false;

    /**
     * 
     * @Description awake method
     */
    void Awake()
    {
        // Awake caches child widgets by hierarchy path and wires the click handlers. A path that
        // is missing in the prefab makes FindChild return null and the following call throw, so
        // renaming prefab nodes needs matching edits here.
        instance = this;
        m_memberParent = transform.FindChild("RightPanel/RightBg/MenberListPanel").GetComponent<UIGrid>();
        m_applyParent = transform.FindChild("RightPanel/RightBg/ApplyListPanel").GetComponent<UITable>();

        m_unionName = transform.FindChild("LeftPanel/LeftBg/data/UnionName").GetComponent<UILabel>();
        m_unionPlayer = transform.FindChild("LeftPanel/LeftBg/data/PlayerName").GetComponent<UILabel>();
        m_num = transform.FindChild("LeftPanel/LeftBg/data/Count").GetComponent<UILabel>();
        m_money = transform.FindChild("LeftPanel/LeftBg/data/Money").GetComponent<UILabel>();
        m_rankNum = transform.FindChild("LeftPanel/LeftBg/data/RankNum").GetComponent<UILabel>();
        m_contribute = transform.FindChild("LeftPanel/LeftBg/data/Contribute").GetComponent<UILabel>();
        m_notice = transform.FindChild("LeftPanel/LeftBg/notice").GetComponent<UILabel>();
        // The notice label and its input sit on one GameObject: the label displays the text and
        // the input holds the editable value.
        m_noticeInput = m_notice.transform.GetComponent<UIInput>();
        m_unionLevelLab = transform.FindChild("LeftPanel/LeftBg/Level").GetComponent<UILabel>();
        m_helpBtn = transform.FindChild("LeftPanel/LeftBg/donateBtn").GetComponent<UISprite>();
        m_SignInBtn = transform.FindChild("LeftPanel/LeftBg/SignInBtn").GetComponent<UISprite>();
        m_ChatBtn = transform.FindChild("LeftPanel/LeftBg/ChatBtn").GetComponent<UIWidget>();
        m_MessageBtn = transform.FindChild("LeftPanel/LeftBg/MessageBtn").GetComponent<UISprite>();
        m_sureMotifyBtn = transform.FindChild("LeftPanel/LeftBg/SureBtn").gameObject;

        m_memberBtn = transform.FindChild("RightPanel/RightBg/MemberBtn").gameObject;
        m_applyBtn = transform.FindChild("RightPanel/RightBg/ApplyBtn").gameObject;
        m_reqRedPoint = m_applyBtn.transform.FindChild("TipPoint").GetComponent<UISprite>();

        m_shopBtn = transform.FindChild("ButtomPanel/ShopBtn").gameObject;
        m_bossBtn = transform.FindChild("ButtomPanel/BossBtn").gameObject;
        m_experiseBtn = transform.FindChild("ButtomPanel/exerciseBtn").gameObject;
        m_bossPoint = m_bossBtn.transform.FindChild("TipPoint").GetComponent<UISprite>();
        m_experisePoint = m_experiseBtn.transform.FindChild("TipPoint").GetComponent<UISprite>();
        m_signPoint = m_SignInBtn.transform.FindChild("TipPoint").GetComponent<UISprite>();

        m_redpacketBtn = transform.FindChild("ButtomPanel/RedpacketBtn").gameObject;
        m_redPacketPoint = m_redpacketBtn.transform.FindChild("TipPoint").GetComponent<UISprite>();
        m_rankBtn = transform.FindChild("ButtomPanel/RankBtn").gameObject;

        m_memberTitle = transform.FindChild("RightPanel/RightBg/MemberTitle").gameObject;
        m_applyTitle = transform.FindChild("RightPanel/RightBg/ReqMemTitle").gameObject;

        m_changeJob = transform.FindChild("RightPanel/RightBg/JobChange").GetComponent<UnionChangeJob>();
        // Turning the job-change object on and back off makes Unity run its Awake now, while it
        // stays hidden until ShowGangJob activates it.
        m_changeJob.gameObject.SetActive(true);
        m_changeJob.gameObject.SetActive(false);
        // UITable calls ResetPosition after each layout pass of the apply table, and ResetPosition
        // reads the m_isResetApply flag that SetApplyInfo prepared.
        m_applyParent.GetComponent<UITable>().onReposition = ResetPosition;
        UIEventListener.Get(m_helpBtn.gameObject).onClick = DoHelp;
        UIEventListener.Get(m_SignInBtn.gameObject).onClick = DoSignIn;
        UIEventListener.Get(m_MessageBtn.gameObject).onClick = DoOpenMessAge;
        UIEventListener.Get(m_ChatBtn.gameObject).onClick = DoOpenPriviteChat;
        UIEventListener.Get(m_sureMotifyBtn).onClick = DoMotify;
        UIEventListener.Get(m_memberBtn).onClick = DoMemberList;
        UIEventListener.Get(m_applyBtn).onClick = DoApplyList;
        UIEventListener.Get(m_shopBtn).onClick = DoShop;
        UIEventListener.Get(m_bossBtn).onClick = DoBoss;
        UIEventListener.Get(m_experiseBtn).onClick = DoExperise;
        UIEventListener.Get(m_redpacketBtn).onClick = DoRedPacket;
        UIEventListener.Get(m_rankBtn).onClick = DoRank;
        UIEventListener.Get(transform.FindChild("LeftPanel/LeftBg/LvUpBtn").gameObject).onClick = DoBuild;

        // Only the first value of each config entry is used as the cap.
        m_maxMoneyNum = XMLManager.GetBaseConfigDSTplt("gangContributionCash").config_value[0];
        m_maxDiamondNum = XMLManager.GetBaseConfigDSTplt("gangContributionDiamond").config_value[0];
    }

    /// <summary>
    /// Like was enable this window
    /// </summary>
    void OnEnable()
    {
        // 注册打开二级按钮消息处理函数
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_OpenGangSecondUI), DoOpenSecondUI);
        // 注册关闭二级按钮消息处理函数
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CloseGangSecondUI), DoCloseSecondUI);
        // 注册红点消息处理函数
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshData), RefreshRedPoint);
    }

    /// <summary>
    /// like has been close this window
    /// </summary>
    void OnDisable()
    {
        // Clearing the cached messages means InitPage must run again before the panel is used.
        // Next the secondary panel is recycled, and the event handlers are removed so that hidden
        // panels no longer receive open, close or red-dot events.
        m_unionInfo = null;
        unionInfo = null;
        gangInfo = null;
        m_applyListMsg = null;
        DoCloseSecondUI();
        m_secondUIType = OpenGangSecondUIType.None;
        //***反注册打开二级按钮消息处理函数***/
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_OpenGangSecondUI), DoOpenSecondUI);
        //***反注册关闭二级按钮消息处理函数***/
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CloseGangSecondUI), DoCloseSecondUI);
        // 反注册红点消息处理函数
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshData), RefreshRedPoint);
    }
    /// <summary>
    /// Name: InitPage
    /// Discript: use union info send tcp request and init union info page
    /// </summary>
    public override void InitPage(params object[] args)
    {
        //设置信息
        ResGangInfoMsg info = (ResGangInfoMsg)args[0];
        // Stored before SetInfo because SetInfo searches this field, not its parameter, for the
        // local player's record. args[0] must be a ResGangInfoMsg, or the cast throws.
        unionInfo = info;
        SetInfo(info);
        // 设置公会等级
        m_unionLevelLab.text = "LV " + unionInfo.gangInfo.level;

        RefreshRedPoint();
        if (GameManager.instrance.m_ShopEnums == ShopList.ShopUnion)
        {
        }
        // Cleared on every open; DoShop sets it to ShopUnion when it requests the shop.
        GameManager.instrance.m_ShopEnums = ShopList.None;
    }

    public override void RefreshPage(params object[] args)
    {
        base.RefreshPage(args);
        // args[0] selects the update: 1 apply list, 2 sign-in result, 3 member removed, 4 member
        // records changed, 5 applicant handled, 6 level, 7 boss info, 8 message board, 9 private
        // chat detail, 10 new private message, 11 new board message. args[1], and for case 7 also
        // args[2], carry the payload.
        int type = (int)args[0];
        switch (type)
        {
            case 1:
                // 申请列表信息
                m_applyListMsg = (ResGangApplyListMsg)args[1];
                SetApplyInfo(m_applyListMsg);           // 申请列表界面
                break;
            case 2:
                int value = (int)args[1];
                // 签到
                if (value == 1)
                {
                    // Only a result of 1 counts. It marks the local record as signed, tints the
                    // button black and shows the reward from the current level template, with
                    // signAward[0], signAward[1] and signCash filling the text's three slots.
                    m_unionInfo.sgin = 1;
                    m_SignInBtn.color = m_unionInfo.sgin == 0 ? Color.white : Color.black;
                    T_base_gang_level_Template levelTpl = XMLManager.GetGangLevel(gangInfo.level);
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1330), levelTpl.signAward[0], levelTpl.signAward[1], levelTpl.signCash));
                }
                break;
            case 3:
                // 提出成员
                if (unionInfo != null)
                {
                    // Removes the first member with this id and redraws. The loop breaks at once,
                    // so the indices shifted by RemoveAt are never read, and an unknown id changes
                    // nothing. Redrawing also switches the right side to the member view.
                    int playerId = (int)args[1];
                    int count1 = unionInfo.menbers.Count;
                    for (int i = 0; i < count1; i++)
                    {
                        if (unionInfo.menbers[i].playerId == playerId)
                        {
                            unionInfo.menbers.RemoveAt(i);
                            SetMemberInfo();
                            break;
                        }
                    }
                }
                break;
            case 4:
                // 修改职务
                SyncGangMenberInfoMsg menberMsg = (SyncGangMenberInfoMsg)args[1];
                if (unionInfo != null)
                {
                    // 任命的职务人和目标职务人都在刷新列表中
                    int newCount = menberMsg.menberInfos.Count;
                    // Merges each changed record: a known playerId is replaced in place and an
                    // unknown one is appended. Example: members A, B plus an update of B' and C
                    // gives A, B', C.
                    for (int j = 0; j < newCount; j++)
                    {
                        bool isIn = false;
                        int cMenberCnt = unionInfo.menbers.Count;
                        for (int i = 0; i < cMenberCnt; i++)
                        {
                            if (unionInfo.menbers[i].playerId == menberMsg.menberInfos[j].playerId)
                            {
                                unionInfo.menbers[i] = menberMsg.menberInfos[j];
                                isIn = true;
                                // When the local player's own record changes, the contribution
                                // label and the notice-edit rights are refreshed. A job of 2 or
                                // lower enables the notice collider and the confirm button.
                                if (menberMsg.menberInfos[j].playerId == GameManager.uInfo.playerId)
                                {
                                    m_unionInfo = menberMsg.menberInfos[j];
                                    m_contribute.text = m_unionInfo.contribute.ToString();
                                    // 是否能修改公会宣言
                                    if (m_unionInfo.job <= 2)
                                    {
                                        m_notice.GetComponent<BoxCollider>().enabled = true;
                                        m_sureMotifyBtn.SetActive(true);
                                    }
                                    else
                                    {
                                        m_notice.GetComponent<BoxCollider>().enabled = false;
                                        m_sureMotifyBtn.SetActive(false);
                                    }
                                }
                                break;
                            }
                        }
                        if (!isIn)
                        {
                            unionInfo.menbers.Add(menberMsg.menberInfos[j]);
                        }
                    }
                    // If the applicant view is showing, the list is requested again rather than
                    // redrawn. Otherwise the member list is redrawn, but only when its view is
                    // showing.
                    if (m_applyTitle.activeSelf)
                    {
                        TcpSend.ReqGangApplyList();
                    }
                    else if (m_memberTitle.activeSelf)
                    {
                        SetMemberInfo();
                    }
                }
                break;
            case 5:
                // Removes the handled applicant by id and redraws. With no cached list, or an
                // empty one, nothing happens.
                if (m_applyListMsg != null && m_applyListMsg.applys.Count > 0)
                {
                    int playerId = (int)args[1];
                    int count = m_applyListMsg.applys.Count;
                    for (int i = 0; i < count; i++)
                    {
                        if (m_applyListMsg.applys[i].playerId == playerId)
                        {
                            m_applyListMsg.applys.RemoveAt(i);
                            break;
                        }
                    }
                    SetApplyInfo(m_applyListMsg);
                }
                break;
            case 6:
                // args[1] is joined to the text as it is, so any payload type prints.
                m_unionLevelLab.text = "LV " + args[1];
                break;
            case 7:
                // Boss updates apply only while the boss panel is the open secondary panel. The
                // local contribution is passed along, so the panel matches the deduction made when
                // attacking.
                if (null != m_unionSecondPanel && m_secondUIType == OpenGangSecondUIType.BOSS)
                {
                    m_unionSecondPanel.GetComponent<GangBoss>().SetInfo((SyncGangBossInfoMsg)args[1], m_unionInfo.contribute, gangInfo.bossLevel, (int)args[2]);
                }
                break;
            case 8:         // 留言板
                // Fills the slot with the message-board panel when it is empty, then loads the
                // messages. Unlike case 9, this case leaves m_secondUIType unchanged.
                if (null == m_unionSecondPanel)
                {
                    m_unionSecondPanel = PoolManager.instrance.GetResource("UI_UnionChatList", transform);
                }
                m_unionSecondPanel.GetComponent<UnionChatList>().SetUnionChatInfo((ResGangChatMsg)args[1]);

                break;
            case 9:         // 私聊详情列表
                if (null == m_unionSecondPanel)
                {
                    m_unionSecondPanel = PoolManager.instrance.GetResource("UI_UnionPrivateChat", transform);
                }
                // The notice label is hidden while the private chat is open, and its GameObject is
                // handed to the chat panel along with the partner name and id from
                // privateChatPlayerName and privateChatPlayerId.
                m_notice.gameObject.SetActive(false);
                m_unionSecondPanel.GetComponent<UnionPrivateChatPanel>().Init((ResGangChatListMsg)args[1], privateChatPlayerName, privateChatPlayerId, m_notice.gameObject);
                m_secondUIType = OpenGangSecondUIType.PriviteChatDetail;
                break;
            case 10:        // 新发的一条聊聊天信息
                if (null != m_unionSecondPanel && m_secondUIType == OpenGangSecondUIType.PriviteChatDetail)
                {
                    // A new message is added to the open private chat only if it passes between the
                    // local player and the open chat's partner. It is marked read only when the local
                    // player received it from that partner.
                    GangChatInfoMsg chat = ((SyncSendGangChatInfoMsg)args[1]).chatInfo;
                    bool fromPartner = chat.receive == GameManager.uInfo.playerId && chat.sender == privateChatPlayerId;
                    if (fromPartner || (chat.sender == GameManager.uInfo.playerId && chat.receive == privateChatPlayerId))
                    {
                        m_unionSecondPanel.GetComponent<UnionPrivateChatPanel>().RefreshMailList(chat);
                    }
                    if (fromPartner)
                    {
                        TcpSend.ReqGangChatRecordRead(chat.sender);
                    }
                }
                break;
            case 11:        // 新发的一条留言
                if (null != m_unionSecondPanel && m_secondUIType == OpenGangSecondUIType.PriviteChat)
                {
                    // New board messages reach the panel only while the slot's recorded kind is
                    // PriviteChat.
                    m_unionSecondPanel.GetComponent<UnionChatList>().RefreshUnionChatInfo((SyncSendGangChatMsg)args[1]);
                }
                break;
        }
        // Red dots are refreshed after every case, including unknown ones.
        RefreshRedPoint();
    }

    /// <summary>
    /// Name: SetInfo
    /// Discript: set info and refresh player info or gang info
    /// </summary>
    private void SetInfo(ResGangInfoMsg info)
    {
        // The member list must contain the local player, because m_unionInfo is read below and by
        // SetGangInfo.
        int count1 = unionInfo.menbers.Count;
        for (int i = 0; i < count1; i++)
        {
            if (unionInfo.menbers[i].playerId == GameManager.uInfo.playerId)
            {
                m_unionInfo = unionInfo.menbers[i];
                m_contribute.text = m_unionInfo.contribute.ToString();
                break;
            }
        }
        // Order matters here: m_unionInfo must be set before SetGangInfo, which reads its job to
        // decide the notice-edit rights.
        SetGangInfo(info.gangInfo);
        SetMemberInfo();
        info = null;
        m_memberParent.Reposition();
        m_SignInBtn.color = m_unionInfo.sgin == 0 ? Color.white : Color.black;
        // Example: moneyNum at its cap with diamondNum below its cap leaves canDonate true. Only
        // both values at or above their caps make it false and tint the button black.
        canDonate = (m_unionInfo.moneyNum >= m_maxMoneyNum && m_unionInfo.diamondNum >= m_maxDiamondNum) ? false : true;
        m_helpBtn.color = canDonate ? Color.white : Color.black;
    }

    /// <summary>
    /// Stores the summary and fills the header. Member count shows as current members over the
    /// capacity from the level template, for example 12/30. An empty notice shows placeholder text
    /// on the label, while the input and m_lastText keep the real, empty notice.
    /// </summary>
    public void SetGangInfo(GangInfoMsg gangInfo)
    {
        this.gangInfo = gangInfo;
        m_unionName.text = gangInfo.gangName;
        m_unionPlayer.text = gangInfo.presidentName;
        m_num.text = gangInfo.menberNum + "/" + XMLManager.GetGangLevel(gangInfo.level).menberNum;
        m_money.text = gangInfo.cash.ToString();
        m_rankNum.text = gangInfo.rankScore.ToString();
        m_notice.text = gangInfo.notice;
        m_noticeInput.value = gangInfo.notice;
        if (string.IsNullOrEmpty(m_notice.text))
            m_notice.text = XMLManager.GetContentDSTplt(5073);
        m_lastText = gangInfo.notice;

        // 是否能修改公会宣言
        if (m_unionInfo.job <= 2)
        {
            m_notice.GetComponent<BoxCollider>().enabled = true;
            m_sureMotifyBtn.SetActive(true);
        }
        else
        {
            m_notice.GetComponent<BoxCollider>().enabled = false;
            m_sureMotifyBtn.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the union menber job.
    /// </summary>
    /// <param name="v3">V3.</param>
    /// <param name="info">Member info.</param>
    public void ShowGangJob(Vector3 v3, UnionPlayerInfo info)
    {
        if (info.job == 1 || m_unionInfo.job > 2 || info.playerId == GameManager.uInfo.playerId || info.job == 0)
        {
            if (info.playerId != GameManager.uInfo.playerId)
            {
                m_changeJob.gameObject.SetActive(true);
                // Keeps the popup's x and z and moves it to the tapped row's height.
                m_changeJob.transform.position = new Vector3(m_changeJob.transform.position.x, v3.y, m_changeJob.transform.position.z);
                m_changeJob.SetMemberInfo(m_unionInfo, info);
            }
        }
        else
        {
            m_changeJob.gameObject.SetActive(true);
            m_changeJob.transform.position = new Vector3(m_changeJob.transform.position.x, v3.y, m_changeJob.transform.position.z);
            m_changeJob.SetInfo(m_unionInfo, info);
        }
    }
    /// <summary>
    /// Name: SetMemberInfo
    /// Discript: set Member info for playerList.
    /// </summary>
    private void SetMemberInfo()
    {
        // Switches the right side to the member view: the apply table is hidden, the member tab is
        // disabled as the active one, and the apply tab is shown only for job 2 or lower.
        m_applyParent.gameObject.SetActive(false);
        m_memberParent.gameObject.SetActive(true);
        m_applyBtn.GetComponent<UIButton>().isEnabled = true;
        m_memberBtn.GetComponent<UIButton>().isEnabled = false;
        m_applyTitle.SetActive(false);
        m_memberTitle.SetActive(true);
        m_applyBtn.gameObject.SetActive(m_unionInfo.job <= 2);

        int cnt = unionInfo.menbers.Count;
        UnionPlayerInfo mySelf = null;
        List<UnionPlayerInfo> menberList = new List<UnionPlayerInfo>();
        for (int i = 0; i < cnt; i++)
        {
            // Each redraw copies every member into a new UnionPlayerInfo, so the rows never hold
            // the message objects themselves.
            UnionPlayerInfo tMenber = new UnionPlayerInfo()
            {
                playerId = unionInfo.menbers[i].playerId,
                nickName = unionInfo.menbers[i].nickName,
                job = unionInfo.menbers[i].job,
                level = unionInfo.menbers[i].level,
                power = unionInfo.menbers[i].power,
                contribute = unionInfo.menbers[i].contribute,
                pvpScore = unionInfo.menbers[i].pvpScore,
                logoutTime = unionInfo.menbers[i].logoutTime,
                totalContribute = unionInfo.menbers[i].totalContribute,
            };
            // The local player is kept out of the sort and always goes to slot 0.
            if (tMenber.playerId == GameManager.uInfo.playerId)
            {
                mySelf = tMenber;
                continue;
            }
            menberList.Add(tMenber);
        }
        // Sorts with the element type's default ordering.
        menberList.Sort();
        if (unionPlayerList.Count == 0)
        {
            GameObject go = PoolManager.instrance.GetResource("UI_UnioPlayerInfo", m_memberParent.transform);
            UnioPlayerInfo info = go.GetComponent<UnioPlayerInfo>();
            unionPlayerList.Add(info);
        }
        int menberCount = menberList.Count;
        // Slot 0 gets index 0 and the local record; other member i goes to slot i+1 but is passed
        // index i.
        unionPlayerList[0].SetInfo(0, mySelf, this);
        int unionPlayerListCount = unionPlayerList.Count;
        for (int i = 0; i < menberCount; i++)
        {
            // Reuses slot i+1 while it exists and takes a new pooled row otherwise. Example: 3
            // slots and 4 other members reuse slots 1 and 2 for members 0 and 1, then create two
            // rows, leaving 5 slots.
            if (unionPlayerListCount > 1 && i < unionPlayerListCount - 1)
            {
                unionPlayerList[i + 1].SetInfo(i, menberList[i], this);
               
            }
            else
            {
                GameObject go = PoolManager.instrance.GetResource("UI_UnioPlayerInfo", m_memberParent.transform);
                UnioPlayerInfo info = go.GetComponent<UnioPlayerInfo>();
                info.SetInfo(i, menberList[i], this);
                unionPlayerList.Add(info);
            }
        }
        // Hides the slots after the last one used. With 6 slots and 2 other members, slots 3 to 5
        // are hidden.
        for (int i = menberCount+1; i < unionPlayerListCount; i++)
        {
            unionPlayerList[i].gameObject.SetActive(false);
        }
        // NGUI lays out the grid on its next update once this flag is set.
        m_memberParent.GetComponent<UIGrid>().repositionNow = true;
    }

    /// <summary>
    /// True when the apply table should scroll back to the top after its next layout pass;
    /// ResetPosition reads it.
    /// </summary>
    bool m_isResetApply;
    /// <summary>
    /// Name: SetApplyInfo
    /// Discript: set apply player info for apply playerList.
    /// </summary>
    private void SetApplyInfo(ResGangApplyListMsg info)
    {
        // Computed before the table is shown, so switching in from the member view counts as a
        // reset.
        m_isResetApply = !m_applyParent.gameObject.activeSelf;
        m_applyParent.gameObject.SetActive(true);
        m_memberParent.gameObject.SetActive(false);
        m_applyBtn.GetComponent<UIButton>().isEnabled = false;
        m_memberBtn.GetComponent<UIButton>().isEnabled = true;
        m_applyTitle.SetActive(true);
        m_memberTitle.SetActive(false);

        int applyCount = info.applys.Count;
        int oldCount = unionApplyList.Count;
        for (int i = 0; i < applyCount; i++)
        {
            if (oldCount != 0 && i < oldCount)
            {
                unionApplyList[i].SetInfo(i, info.applys[i], this);
            }
            else
            {
                GameObject go = PoolManager.instrance.GetResource("UI_UnionApplyInfo", m_applyParent.transform);
                UnionApplyItem info1 = go.GetComponent<UnionApplyItem>();
                info1.SetInfo(i, info.applys[i], this);
                unionApplyList.Add(info1);
            }
        }
        // Hides pooled rows beyond the new count. Example: 5 old rows and 3 applicants hide rows 3
        // and 4.
        for (int i = applyCount;i < oldCount; i++)
        {
            unionApplyList[i].gameObject.SetActive(false);
        }
        info = null;
        // Lists of seven or fewer entries always scroll back to the top, while a longer list that
        // was already on screen keeps its scroll position.
        if (applyCount <= 7)
        {
            m_isResetApply = true;
        }
        m_applyParent.GetComponent<UITable>().repositionNow = true;
    }

    private void ResetPosition()
    {
        if (m_isResetApply)
        {
            m_applyParent.GetComponent<UIScrollView>().ResetPosition();
        }
        else
        {
            // Without a reset, the vertical scrollbar is nudged by 0.001 and the scroll view
            // updated, so it stays near its current position after the content changes.
            m_applyParent.GetComponent<UIScrollView>().verticalScrollBar.value -= 0.001f;
            m_applyParent.GetComponent<UIScrollView>().UpdatePosition();
        }
    }

    /// <summary>
    /// Dos the help.
    /// </summary>
    /// <param name="go">Go.</param>
    private void DoHelp(GameObject go)
    {
        if (canDonate)
        {
            DoOpenSecondUI(OpenGangSecondUIType.GangDonate);
        }
        else
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1327));
        }
    }

    private void DoSignIn(GameObject go)
    {
        // An sgin of 0 sends the sign-in request with the local player's id; RefreshPage case 2 is
        // where a result of 1 sets sgin.
        if (m_unionInfo.sgin == 0)
        {
            TcpSend.ReqGangSign(GameManager.uInfo.playerId);
        }
        else
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1502));
        }
    }

    [HideInInspector]
    public GameObject m_unionChatObj;
    private void DoOpenMessAge(GameObject obj)
    {
        // Takes a board from the pool on each click and hands it the notice label, which stays
        // hidden while the board is open. This object is separate from the secondary-panel slot,
        // and UnionChatIsActive reports on it.
        m_unionChatObj = PoolManager.instrance.GetResource("UI_UnionMessage", transform);
        m_unionChatObj.GetComponent<UnionMessage>().InitChatData(m_notice.gameObject);
        m_notice.gameObject.SetActive(false);
        // 打开留言板界面 
        Debug.Log("打开留言板界面");
    }
    /// <summary>
    /// Partner name and id for the private chat. RefreshPage case 9 passes them to the chat panel,
    /// and case 10 filters incoming messages by the id.
    /// </summary>
    [HideInInspector]
    public string privateChatPlayerName;
    [HideInInspector]
    public int privateChatPlayerId;

    private void DoOpenPriviteChat(GameObject obj)
    {
        // Only sends the request; nothing opens until a response is handled.
        TcpSend.ReqGangChatRecord();
        // 打开私聊列表 
        Debug.Log("打开私聊列表");
    }

    public bool UnionChatIsActive()
    {
        if (null != m_unionChatObj && m_unionChatObj.activeSelf)
        {
            return true;
        }
        return false;
    }

    private void DoMotify(GameObject go)
    {
        Debug.Log("修改");
        // Sends the notice only when it differs from m_lastText. An empty text is sent as it is
        // after clearing the label. Any other text is rejected if it contains a word from the
        // error word table or if it is too long.
        if (!m_lastText.Equals(m_noticeInput.text))
        {
            if (string.IsNullOrEmpty(m_noticeInput.text))
            {
                m_notice.text = string.Empty;
            }
            else
            {
                foreach (var item in XMLManager.baseError.DataSet)
                {
                    if (m_noticeInput.text.IndexOf(item.Value.word) > -1)
                    {
                        UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(977), "\"" + item.Value.word + "\""));
                        return;
                    }
                }

                //限制公会宣言长度
                byte[] nameBytes = System.Text.Encoding.Unicode.GetBytes(m_noticeInput.text);
                int realLength = 0;
                for (int i = 0; i < nameBytes.Length; i++)
                {
                    if (nameBytes[i] == 0)
                        continue;
                    realLength++;
                }

                if (realLength > GlobelManager.MAX_UNION_NOTICE_LENGTH)
                {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(978), GlobelManager.MAX_UNION_NOTICE_LENGTH, (int)(GlobelManager.MAX_UNION_NOTICE_LENGTH * 0.5f)));
                    return;
                }
            }

            // The confirmation appears right after sending, without waiting for a reply;
            // m_lastText changes only when SetGangInfo runs again.
            TcpSend.ReqGangAlertNotice(m_noticeInput.text);
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1328));
        }
        else
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1329));
        }
    }

    private void DoMemberList(GameObject go)
    {
        Debug.Log("成员列表");
        SetMemberInfo();
    }

    private void DoApplyList(GameObject go)
    {
        Debug.Log("申请列表");
        // Only requests the list; drawing happens in SetApplyInfo, reached from RefreshPage case
        // 1.
        TcpSend.ReqGangApplyList();
    }

    public void DoShop(GameObject go)
    {
        // The shop, boss and practice buttons each check their own level in gangInfo, and a level
        // of 0 shows a message instead of sending a request.
        if (gangInfo.shopLevel > 0)
        {
            TcpSend.ReqGangShop(m_unionInfo.playerId);
            // The flag is set after the request and reset to None by the next InitPage.
            GameManager.instrance.m_ShopEnums = ShopList.ShopUnion;
        }
        else
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1333));
        }
    }

    private void DoBoss(GameObject go)
    {
        if (gangInfo.bossLevel > 0)
        {
            TcpSend.ReqGangBossInfo();
        }
        else
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1332));
        }
    }

    private void DoExperise(GameObject go)
    {
        if (gangInfo.practiceLevel > 0)
        {
            TcpSend.ReqGangPracticeInfo();
        }
        else
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1705));
        }
    }

    private void DoRedPacket(GameObject go)
    {
        Debug.Log("公会红包");
        TcpSend.ReqGangEnvelope();
    }

    private void DoBuild(GameObject go)
    {
        DoOpenSecondUI(OpenGangSecondUIType.Building);
    }

    private void DoRank(GameObject go)
    {
        Debug.Log("公会排行榜");
        TcpSend.ReqGangRank();
    }

    private void DoList(GameObject go)
    {
        TcpSend.ReqGangList(0, 1, string.Empty);
    }

    /// <summary>
    /// 打开二级界面公会按钮处理函数
    /// </summary>
    private void DoOpenSecondUI(params object[] args)
    {
        // args[0] is the panel kind as an int or enum; args[1], and for BOSS also args[2], carry
        // the server payload. A request for a different kind while a panel is open is ignored, but
        // type is still updated. A repeat of the open kind reuses and refills the panel.
        type = (OpenGangSecondUIType)((int)args[0]);
        if (m_secondUIType != OpenGangSecondUIType.None)
        {
            if (m_secondUIType != type)
                return;
        }

        switch (type)
        {
            case OpenGangSecondUIType.Shop:
                // In each case the pooled panel is created only when the slot is empty.
                if (null == m_unionSecondPanel)
                {
                    m_unionSecondPanel = PoolManager.instrance.GetResource("UI_UnionShopPlane", transform);
                }
                m_unionSecondPanel.GetComponent<UnionShop>().SetUnionShopInfo((ResGangShopInfoMsg)args[1], m_unionInfo.playerId);
                break;
            case OpenGangSecondUIType.BOSS:
                if (null == m_unionSecondPanel)
                {
                    m_unionSecondPanel = PoolManager.instrance.GetResource("UI_GangBoss", transform);
                }

                // An args[2] of 1 marks an attack, and the boss cost from config is deducted from
                // the local contribution before the panel is filled. Example: contribution 500
                // with a cost of 100 shows 400.
                if ((int)args[2] == 1)
                { // 攻打boss
                    m_unionInfo.contribute -= XMLManager.GetBaseConfigDSTplt("gangBossCost").config_value[0];
                    m_contribute.text = m_unionInfo.contribute.ToString();
                }
                m_unionSecondPanel.GetComponent<GangBoss>().SetInfo((SyncGangBossInfoMsg)args[1], m_unionInfo.contribute, gangInfo.bossLevel, (int)args[2]);
                break;
            case OpenGangSecondUIType.RedPacket:
                ResGangEnvelopeListMsg envelopeMsg = (ResGangEnvelopeListMsg)args[1];
                if (null == m_unionSecondPanel)
                {
                    m_unionSecondPanel = PoolManager.instrance.GetResource("UI_RedPacket", transform);
                }
                m_unionSecondPanel.GetComponent<UnionRedPacket>().SetInfo(envelopeMsg);
                break;
            case OpenGangSecondUIType.Building:
                if (null == m_unionSecondPanel)
                {
                    m_unionSecondPanel = PoolManager.instrance.GetResource("UI_UnionBuild", transform);
                }
                m_unionSecondPanel.GetComponent<UnionBuildPanel>().SetInfo(gangInfo, m_unionInfo.job);
                break;
            case OpenGangSecondUIType.Rank:
                if (null == m_unionSecondPanel)
                {
                    m_unionSecondPanel = PoolManager.instrance.GetResource("UI_UnionRankPlane", transform);
                }
                m_unionSecondPanel.GetComponent<UnionRank>().SetAwardList((ResGangRankMsg)args[1]);
                break;
            case OpenGangSecondUIType.GangList:
                if (null == m_unionSecondPanel)
                {
                    m_unionSecondPanel = PoolManager.instrance.GetResource("UI_UnionList", transform);
                }
                m_unionSecondPanel.GetComponent<UnionListPanel>().SetInfo((ResGangListMsg)args[1]);
                break;
            case OpenGangSecondUIType.GangDonate:
                if (null == m_unionSecondPanel)
                {
                    m_unionSecondPanel = PoolManager.instrance.GetResource("UI_GangDonate", transform);
                }
                // The donation panel receives the amounts the local player has already donated,
                // which are the same values canDonate compares against the caps.
                m_unionSecondPanel.GetComponent<UnionDonate>().SetInfo(m_unionInfo.moneyNum, m_unionInfo.diamondNum);
                break;
        }

        // Recorded only after the panel is filled; a kind with no case, such as None, still gets
        // recorded.
        m_secondUIType = type;
    }

    public void ResetType()
    {
        // Clears only the last requested kind; the open panel and m_secondUIType stay as they are.
        type = OpenGangSecondUIType.None;
    }

    public bool CheckType(OpenGangSecondUIType tType)
    {
        // Compares against the kind of the open panel, not against type.
        return tType == m_secondUIType;
    }

    /// <summary>
    /// 关闭二级界面公会按钮处理函数
    /// </summary>
    /// <param name="args">Arguments.</param>
    private void DoCloseSecondUI(params object[] args)
    {
        // With an empty slot nothing goes back to the pool, and the kind is still reset to None.
        if (null != m_unionSecondPanel)
        {
            PoolManager.instrance.RecycleResource(m_unionSecondPanel, false);
            m_unionSecondPanel = null;
        }
        m_secondUIType = OpenGangSecondUIType.None;
    }

    /// <summary>
    /// 公会宣言字数控制
    /// </summary>
    public void CheckNoticeLength()
    {
        // Walks the label's characters and adds up each one's nonzero UTF-16 bytes. When the total
        // passes the limit, the text is cut before the character that crossed it; when it equals
        // the limit, the text is cut after that character. Example: with a limit of 4, "a" plus
        // three CJK characters gives totals 1, 3 and 5, so two characters remain.
        int wordLength = 0;
        for (int i = 0; i < m_notice.text.Length; i++)
        {
            byte[] nameBytes = System.Text.Encoding.Unicode.GetBytes(m_notice.text[i].ToString());
            for (int j = 0; j < nameBytes.Length; j++)
            {
                if (nameBytes[j] == 0)
                    continue;
                wordLength++;
            }

            if (wordLength > GlobelManager.MAX_UNION_NOTICE_LENGTH)
            {
                m_notice.text = m_notice.text.Substring(0, i);
                // The input's value is kept in step with the trimmed label so later edits start
                // from the cut text.
                m_notice.GetComponent<UIInput>().value = m_notice.text;
                break;
            }
            else if (wordLength == GlobelManager.MAX_UNION_NOTICE_LENGTH)
            {
                m_notice.text = m_notice.text.Substring(0, i + 1);
                m_notice.GetComponent<UIInput>().value = m_notice.text;
                break;
            }
        }
    }

    /// <summary>
    /// 刷新游戏红点
    /// </summary>
    private void RefreshRedPoint(params object[] args)
    {
        //审核红点
        m_reqRedPoint.gameObject.SetActive(GameManager.instrance.redPointState.ContainsKey(BtnTipStyle.applyCount) && GameManager.instrance.redPointState[BtnTipStyle.applyCount]);
        //Boss红点
        m_bossPoint.gameObject.SetActive(GameManager.instrance.redPointState.ContainsKey(BtnTipStyle.gangBoss) && GameManager.instrance.redPointState[BtnTipStyle.gangBoss]);
        //红包红点
        m_redPacketPoint.gameObject.SetActive(GameManager.instrance.redPointState.ContainsKey(BtnTipStyle.envelope) && GameManager.instrance.redPointState[BtnTipStyle.envelope]);
        //修行洞府
        m_experisePoint.gameObject.SetActive(GameManager.instrance.redPointState.ContainsKey(BtnTipStyle.practice) && GameManager.instrance.redPointState[BtnTipStyle.practice]);
        //每日签到
        m_signPoint.gameObject.SetActive(GameManager.instrance.redPointState.ContainsKey(BtnTipStyle.gangSign) && GameManager.instrance.redPointState[BtnTipStyle.gangSign]);
    }
}
