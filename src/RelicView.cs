/*
 * Runs the relic-war map screen. InitPage fills pooled map markers and five summary labels from a
 * node list and starts a countdown that ticks once per second, while FixedUpdate keeps each active
 * marker on top of its 3D model node. ShowRelicMsg answers the Action_RelicShowEmptyRelic
 * notification by requesting node details. RefreshPage case 0 takes a node-info message, swaps the
 * boss, attack or own-node panel held in m_secondView, and stores the node's lineup in
 * GameManager. AutoSetSquad builds an automatic lineup into m_squadMsg and sends it, and a later
 * RefreshPage case 1 hands that lineup to whichever panel is open.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using selvavel.proto.message;
public class RelicView : View 
{
    private UISprite m_shopBtn;

    /// <summary>
    /// The one pooled detail panel shown over the map. It holds a RelicBoss, RelicAttack or
    /// RelicPlayerMsg component, and is recycled and set back to null before a panel of another
    /// kind is taken from the pool.
    /// </summary>
    private GameObject m_secondView;

    /// <summary>
    /// Gets the two drag bounds in Awake; the camera below starts at the m_maxVt end.
    /// </summary>
    private MapSectionOnDrag m_dragCollider;
    private GameObject m_dragCamera;

    private GameObject m_selfRelicMsg;

    /// <summary>
    /// Parent transform for the pooled RelicMsgItem markers.
    /// </summary>
    private Transform m_relicMsgItemTran;
    /// <summary>
    /// Filled in Awake from the children Panel/Msg/0 to 4: reset countdown, next settlement hour,
    /// count of type 1 nodes, own/max count, and cool time.
    /// </summary>
    private List<UILabel> m_msgList = new List<UILabel>();
    /// <summary>
    /// Fifteen model nodes, Panel/Model/Model_Relic/Nodes/0 to 14. Marker i always follows node i,
    /// so the node list may have at most 15 entries.
    /// </summary>
    private List<GameObject> m_modelList = new List<GameObject>();

    /// <summary>
    /// Seconds left, counted down by CountDown. It keeps going below zero, but its label is clamped
    /// at zero.
    /// </summary>
    private int m_resetTime;
    /// <summary>
    /// Seconds of cool time left, computed in InitPage as the cool start time minus the current
    /// server time.
    /// </summary>
    private int m_coolTime;

    private Vector3 m_minVt = new Vector3(-6, 14.5f, 0);
    private Vector3 m_maxVt = new Vector3(-72, 14.5f, 0);

    /// <summary>
    /// Pooled markers, indexed in parallel with m_modelList. Entries past the current node count
    /// are kept but set inactive so they can be used again.
    /// </summary>
    private List<RelicMsgItem> m_msgItemList = new List<RelicMsgItem>();

    /// <summary>
    /// Lineup built by AutoSetSquad. RefreshPage case 1 consumes it and then clears it.
    /// </summary>
    private ReqRelicwarEmbattleMsg m_squadMsg;

    private Transform m_rule;

    /// <summary>
    /// Count of type 2 nodes whose occupyPlayerId is the local player; ShowRelicMsg compares it
    /// with m_maxRelicNum.
    /// </summary>
    private int m_selfRelicNum;
    /// <summary>
    /// 1 plus the VIP template's relicwar_num, when a template exists for the player's VIP level.
    /// </summary>
    private int m_maxRelicNum;

    private UIScrollView m_ruleScrollView;

    #region 基础方法
    private void Awake()
    {
        m_shopBtn = transform.FindChild("Panel/ShopBtn").GetComponent<UISprite>();
        m_dragCollider = transform.FindChild("Panel/DragMapCollider").GetComponent<MapSectionOnDrag>();
        // Gives the drag collider the same two positions that are handed to every marker's SetInfo
        // in InitPage.
        m_dragCollider.SetInfo(m_minVt, m_maxVt);
        m_dragCamera = transform.FindChild("Panel/Model/Model_Relic/Camera").gameObject;

        m_relicMsgItemTran = transform.FindChild("Panel/MsgList");
        m_selfRelicMsg = transform.FindChild("Panel/SelfRelicPanel").gameObject;

        m_rule = transform.FindChild("Rule");
        m_ruleScrollView = m_rule.transform.FindChild("Panel").GetComponent<UIScrollView>();


        for (int i = 0; i < 5; i++)
        {
            m_msgList.Add(transform.FindChild("Panel/Msg/" + i).GetComponent<UILabel>());
        }

        for (int i = 0; i < 15; i++)
        {
            m_modelList.Add(transform.FindChild("Panel/Model/Model_Relic/Nodes/" + i).gameObject);
        }

        UIEventListener.Get(m_shopBtn.gameObject).onClick = ShowShop;
        UIEventListener.Get(transform.FindChild("Rule/Close").gameObject).onClick = DoCloseRule;
        UIEventListener.Get(transform.FindChild("Panel/RuleBtn").gameObject).onClick = DoOpenRule;
        // Starts the map camera at the m_maxVt end of its drag range.
        m_dragCamera.transform.localPosition = m_maxVt;
    }

    private void OnEnable()
    {
        // Handlers are added here and removed in OnDisable, so notifications reach this view only
        // while it is active. Each event key is the enum member's name.
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RelicCloseBossPanel), CloseBossPanel);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RelicShowEmptyRelic), ShowRelicMsg);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RelicAutoSquadRelic), AutoSetSquad);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RelicAddOccupyTime), ShowAddOccupyTime);

    }

    private void OnDisable()
    {
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RelicCloseBossPanel), CloseBossPanel);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RelicShowEmptyRelic), ShowRelicMsg);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RelicAutoSquadRelic), AutoSetSquad);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RelicAddOccupyTime), ShowAddOccupyTime);
    }

    /// <summary>
    /// Moves every active marker onto its model node each physics step, so markers follow while the
    /// map camera is dragged. The i &lt; m_modelList.Count guard skips markers that have no model
    /// node.
    /// </summary>
    private void FixedUpdate()
    {
        for (int i = 0; i < m_msgItemList.Count; i++)
        {
            if (m_msgItemList[i].gameObject.activeSelf)
            {
                if (i < m_modelList.Count)
                    m_msgItemList[i].transform.position = GetPosition(m_modelList[i].transform.position);
            }
        }
    }

    /// <summary>
    /// Maps a 3D model position onto the UI: it projects to screen space with the map camera, then
    /// back to world space with UICamera.currentCamera, and zeroes z so the result lies in the UI
    /// plane. It returns Vector3.zero when there is no map camera.
    /// </summary>
    private Vector3 GetPosition(Vector3 model_pos)
    {
        Vector3 post = Vector3.zero;
        if (null != m_dragCamera)
        {

            post = UICamera.currentCamera.ScreenToWorldPoint(m_dragCamera.GetComponent<Camera>().WorldToScreenPoint(model_pos));
            post.z = 0;
        }
        return post;
    }
    #endregion

    #region 界面初始化方法
    //初始化
    public override void InitPage(params object[] args)
    {
        // When the screen comes back after a relic attack and a relic is selected, the node info
        // is requested again. The state is reset to Normal right after, so this happens only once.
        if (UIManager.instance.m_squadState == SquadState.RelicAttack)
        {
            if (GameManager.instrance.cur_relicId != 0)
            {
                TcpSend.ReqRelicwarNodeInfo(GameManager.instrance.cur_relicId);
            }
        }
        UIManager.instance.m_squadState = SquadState.Normal;
        // args must be, in order: long cool start time, List<RelicwarNodeSimpleInfoMsg>, and long
        // seconds until map reset, which is used directly as the remaining time.
        long coolStartTime = (long)args[0];
        List<RelicwarNodeSimpleInfoMsg> nodeList = (List<RelicwarNodeSimpleInfoMsg>)args[1];
        long resetMapStartTime = (long)args[2];

        int num = nodeList.Count;
        int enemyNum = 0;
        m_selfRelicNum = 0;
        // Stops any countdown started by an earlier InitPage; the restart at the end then leaves
        // only one coroutine ticking both timers.
        StopCoroutine("CountDown");
        for (int i = 0; i < num; i++)
        {
            // Takes a new marker from the pool only when the list is too short. Otherwise it
            // reuses the existing one and turns it back on if it was hidden.
            if (i >= m_msgItemList.Count)
            {
                GameObject  go = PoolManager.instrance.GetResource("UI_RelicMsgItem", m_relicMsgItemTran, -1);
                m_msgItemList.Add(go.GetComponent<RelicMsgItem>());
            }
            else if (!m_msgItemList[i].gameObject.activeSelf)
            {
                m_msgItemList[i].gameObject.SetActive(true);
            }
            m_msgItemList[i].SetInfo(nodeList[i], m_dragCamera, m_minVt, m_maxVt, m_modelList[i].transform);

            // Type 1 nodes count toward the label in m_msgList[2]. Type 2 nodes count as the
            // player's own only when occupyPlayerId matches the local player id.
            if (nodeList[i].type == 1)
            {
                enemyNum++;
            }
            else if (nodeList[i].type == 2 && nodeList[i].occupyPlayerId == GameManager.uInfo.playerId)
            {
                m_selfRelicNum++;
            }
        }

        // Hides markers left over from a longer earlier list, so FixedUpdate and the countdown
        // stop showing them.
        if (num < m_msgItemList.Count)
        {
            for (int i = num; i < m_msgItemList.Count; i++)
            {
                m_msgItemList[i].gameObject.SetActive(false);
            }
        }

        m_resetTime = (int)resetMapStartTime;

        m_msgList[0].text = MyTool.TimeFormat(m_resetTime,supperType.MINUTE);

        int hours = XMLManager.GetBaseConfigDSTplt("relicwarBaseAwardTime").config_value[0];
        // Current time, built as startTime plus the server time in seconds plus
        // GlobelManager.CHAT_TIMER.
        DateTime dtTime = GameManager.startTime.AddSeconds(GameManager.uInfo.sysCurrentTime + GlobelManager.CHAT_TIMER);
        //当前时间数加上结算时间*计算需要添加的时间数
        ComTool.SetReplaceLabel(m_msgList[1], 1449, dtTime.AddHours(hours - dtTime.Hour % hours).Hour);
        m_msgList[2].text = enemyNum.ToString();
        m_maxRelicNum = 1;
        if (XMLManager.baseVipDS.HasTemplate(GameManager.uInfo.vipLv))
        {
            m_maxRelicNum += XMLManager.GetBaseVipDSTplt(GameManager.uInfo.vipLv).relicwar_num;
        }
        m_msgList[3].text = m_selfRelicNum + "/" + m_maxRelicNum;
        
        m_coolTime = (int)(coolStartTime - GameManager.uInfo.sysCurrentTime);
        // A cool time of zero or less shows content 1448 instead of a timer; CountDown makes the
        // same choice each second.
        if (m_coolTime <= 0)
        {
            ComTool.SetLabel(m_msgList[4], 1448);
        }
        else
        {
            m_msgList[4].text = MyTool.TimeFormat(m_coolTime, supperType.MINUTE);
        }
        // Started by its string name, so the StopCoroutine("CountDown") above can stop it.
        StartCoroutine("CountDown");
    }

    public override void InitPage()
    {
    }
    #endregion

    #region 界面按钮点击方法
    private void ShowShop(GameObject obj)
    {
        // Chooses the ShopRuin list before switching to the shop panel, which reads m_ShopEnums.
        GameManager.instrance.m_ShopEnums = ShopList.ShopRuin;
        UIManager.instance.SetState(UIState.UI_ShopPanel, false);
    }

    private void DoOpenRule(GameObject go)
    {
        m_rule.gameObject.SetActive(true);
        // Rewinds the scale tween and the scroll view each time the rules open, so both start from
        // their first frame and the top.
        m_rule.GetComponent<TweenScale>().ResetToBeginning();
        m_rule.GetComponent<TweenScale>().PlayForward();
        m_ruleScrollView.ResetPosition();
    }

    private void DoCloseRule(GameObject go)
    {
        m_rule.gameObject.SetActive(false);
    }
    #endregion

    #region 刷新界面方法
    public override void RefreshPage(params object[] args)
    {
        // args[0] picks the refresh kind: 0 for node details in args[1], 1 to apply m_squadMsg, 2
        // for a SyncRelicwarsMsg in args[1].
        int refreshType = (int)args[0];
        switch (refreshType)
        {
            case 0:
                ResRelicwarNodeInfoMsg msg = (ResRelicwarNodeInfoMsg)args[1];
                // For type 0 or 1 nodes, a RelicPlayerMsg or RelicAttack panel for the same relic
                // is recycled so a RelicBoss panel can take its place. Any other panel is left in
                // place and reused.
                if (msg.node.type == 0 || msg.node.type == 1)
                {
                    if (null != m_secondView)
                    {
                        if ((null != m_secondView.GetComponent<RelicPlayerMsg>() && m_secondView.GetComponent<RelicPlayerMsg>().RelicId == msg.node.relicwarId)
                            || (null != m_secondView.GetComponent<RelicAttack>() && m_secondView.GetComponent<RelicAttack>().RelicId == msg.node.relicwarId))
                        {
                            PoolManager.instrance.RecycleResource(m_secondView);
                            m_secondView = null;
                        }
                    }

                    if (null == m_secondView)
                    {
                        // While relicWarChetui is set, no boss panel is created. The flag is
                        // cleared whenever no panel existed, so only one such refresh is skipped.
                        if (!UIManager.instance.relicWarChetui)
                        {
                            m_secondView = PoolManager.instrance.GetResource("UI_RelicBoss", transform, -1);
                        }
                        UIManager.instance.relicWarChetui = false;
                    }
                    if (null != m_secondView && null != m_secondView.GetComponent<RelicBoss>())
                    {
                        m_secondView.GetComponent<RelicBoss>().SetInfo(msg);
                    }


                    // The message only gathers the node's self hero, army and skill ids, which are
                    // stored as the attack squad; nothing is sent from here.
                    ReqRelicwarEmbattleMsg reqMsg = new ReqRelicwarEmbattleMsg();
                    for (int i = 0; i < msg.node.selfHeroids.Count; i++)
                    {
                        reqMsg.heroids.Add(msg.node.selfHeroids[i]);
                    }
                    for (int i = 0; i < msg.node.selfArmyids.Count; i++)
                    {
                        reqMsg.armyids.Add(msg.node.selfArmyids[i]);
                    }
                    for (int i = 0; i < msg.node.selfSkills.Count; i++)
                    {
                        reqMsg.skillids.Add(msg.node.selfSkills[i]);
                    }
                    reqMsg.relicwarId = msg.node.relicwarId;
                    GameManager.instrance.SetRelicAttackSquad(reqMsg.heroids, reqMsg.armyids, reqMsg.skillids);
                    reqMsg = null;
                }
                else if (msg.node.type == 2)
                {
                    ReqRelicwarEmbattleMsg reqMsg = new ReqRelicwarEmbattleMsg();
                    reqMsg.relicwarId = msg.node.relicwarId;
                    // For a type 2 node, the player's own node shows a RelicPlayerMsg panel with
                    // the occupying lineup, stored as the defence squad. Someone else's node shows
                    // a RelicAttack panel with the player's own lineup, stored as the attack
                    // squad.
                    if (GameManager.uInfo.playerId == msg.node.playerId)
                    {
                        for (int i = 0; i < msg.node.occupyHeroids.Count; i++)
                        {
                            reqMsg.heroids.Add(msg.node.occupyHeroids[i]);
                        }
                        for (int i = 0; i < msg.node.occupyArmyids.Count; i++)
                        {
                            reqMsg.armyids.Add(msg.node.occupyArmyids[i]);
                        }
                        for (int i = 0; i < msg.node.occupySkills.Count; i++)
                        {
                            reqMsg.skillids.Add(msg.node.occupySkills[i]);
                        }

                        // A panel of a different kind for the same relic is recycled. A
                        // RelicPlayerMsg panel that is already open is reused and updated through
                        // SetInfo.
                        if (null != m_secondView)
                        {
                            if ((null != m_secondView.GetComponent<RelicBoss>() && m_secondView.GetComponent<RelicBoss>().RelicId == msg.node.relicwarId)
                                || (null != m_secondView.GetComponent<RelicAttack>() && m_secondView.GetComponent<RelicAttack>().RelicId == msg.node.relicwarId))
                            {
                                PoolManager.instrance.RecycleResource(m_secondView);
                                m_secondView = null;
                            }
                        }
                        if (null == m_secondView)
                        {
                            m_secondView = PoolManager.instrance.GetResource("UI_RelicPlayerMsg", transform, -1);
                        }
                        m_secondView.GetComponent<RelicPlayerMsg>().SetInfo(msg);
                        GameManager.instrance.SetRelicDefenceSquad(reqMsg.heroids, reqMsg.armyids, reqMsg.skillids);
                    }
                    else
                    {
                        for (int i = 0; i < msg.node.selfHeroids.Count; i++)
                        {
                            reqMsg.heroids.Add(msg.node.selfHeroids[i]);
                        }
                        for (int i = 0; i < msg.node.selfArmyids.Count; i++)
                        {
                            reqMsg.armyids.Add(msg.node.selfArmyids[i]);
                        }
                        for (int i = 0; i < msg.node.selfSkills.Count; i++)
                        {
                            reqMsg.skillids.Add(msg.node.selfSkills[i]);
                        }

                        // Same rule for the attack case: a boss or own-node panel for this relic
                        // gives way to a RelicAttack panel.
                        if (null != m_secondView)
                        {
                            if ((null != m_secondView.GetComponent<RelicBoss>() && m_secondView.GetComponent<RelicBoss>().RelicId == msg.node.relicwarId)
                                || (null != m_secondView.GetComponent<RelicPlayerMsg>() && m_secondView.GetComponent<RelicPlayerMsg>().RelicId == msg.node.relicwarId))
                            {
                                PoolManager.instrance.RecycleResource(m_secondView);
                                m_secondView = null;
                            }
                        }
                        if (null == m_secondView)
                        {
                            m_secondView = PoolManager.instrance.GetResource("UI_RelicAttack", transform, -1);
                        }
                        m_secondView.GetComponent<RelicAttack>().SetInfo(msg);
                        GameManager.instrance.SetRelicAttackSquad(reqMsg.heroids, reqMsg.armyids, reqMsg.skillids);
                    }
                    reqMsg = null;
                }
                break;
            case 1://编队
                // Applies the lineup from AutoSetSquad to whichever panel kind is open. m_squadMsg
                // is cleared afterwards even when no panel was open, so each lineup is applied
                // once at most.
                if (null != m_secondView && m_squadMsg !=null)
                {
                    if (null != m_secondView.GetComponent<RelicBoss>())
                    {
                        m_secondView.GetComponent<RelicBoss>().SetSquad(m_squadMsg);
                    }
                    else if (null != m_secondView.GetComponent<RelicAttack>())
                    {
                        m_secondView.GetComponent<RelicAttack>().SetSquad(m_squadMsg);
                    }
                    else if (null != m_secondView.GetComponent<RelicPlayerMsg>())
                    {
                        m_secondView.GetComponent<RelicPlayerMsg>().SetSquad(m_squadMsg);
                    }
                }
                m_squadMsg = null;
                break;
            case 2://同步遗迹信息
                Debug.Log("同步遗迹信息");
                // Each synced relic updates the first marker with a matching relicwarId,
                // repositioned on the model node at the same index. It also tells the open panel
                // to refresh, and the panel is given the relic id.
                SyncRelicwarsMsg msgSync = (SyncRelicwarsMsg)args[1];
                if (msgSync.infos.Count > 0)
                {
                    for (int i = 0; i < msgSync.infos.Count; i++)
                    {
                        //地图上节点显示更新
                        for (int j = 0; j < m_msgItemList.Count; j++)
                        {
                            if (m_msgItemList[j].m_relicInfo.relicwarId == msgSync.infos[i].relicwarId)
                            {
                                m_msgItemList[j].SetInfoMsg(msgSync.infos[i], m_modelList[j].transform);
                                break;
                            }
                        }

                        //boss界面中间血量信息更新
                        if (null != m_secondView)
                        {
                            if (null != m_secondView.GetComponent<RelicBoss>())
                            {
                                m_secondView.GetComponent<RelicBoss>().RefreshSelfInfo(msgSync.infos[i].relicwarId);
                            }
                            else if (null != m_secondView.GetComponent<RelicAttack>())
                            {
                                m_secondView.GetComponent<RelicAttack>().RefreshSelfInfo(msgSync.infos[i].relicwarId);
                            }
                            else if (null != m_secondView.GetComponent<RelicPlayerMsg>())
                            {
                                m_secondView.GetComponent<RelicPlayerMsg>().RefreshSelfInfo(msgSync.infos[i].relicwarId);
                            }
                        }
                    }
                }
                break;
        }
    }
    #endregion

    #region 协议返回方法
    /// <summary>
    /// Returns any open detail panel to the pool, whatever its kind.
    /// </summary>
    private void CloseBossPanel(params object[] args)
    {
        if (null != m_secondView)
        {
            PoolManager.instrance.RecycleResource(m_secondView);
            m_secondView = null;
        }
    }
    #endregion

    /// <summary>
    /// Records the relic as current before deciding, so InitPage can request it again after an
    /// attack. Type 0 nodes are always requested. Type 1 nodes are requested only below the cap.
    /// Type 2 nodes are requested below the cap or when the player occupies them. When blocked, a
    /// tip shows content 1450, and its button opens the recharge panel with entry target 0.
    /// </summary>
    private void ShowRelicMsg(params object[] args)
    {
        RelicwarNodeSimpleInfoMsg msg = (RelicwarNodeSimpleInfoMsg)args[0];
        GameManager.instrance.cur_relicId = msg.relicwarId;
        switch (msg.type)
        {
            case 0:
                TcpSend.ReqRelicwarNodeInfo(msg.relicwarId);
                break;
            case 1:
                if (m_selfRelicNum >= m_maxRelicNum)
                {
                    UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1450), delegate
                    {
                        UIManager.instance.SetState(UIState.UI_RechargePanel, false);
                        if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>() != null)
                        {
                            UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                        }
                    }, XMLManager.GetContentDSTplt(984));
                }
                else
                {
                    TcpSend.ReqRelicwarNodeInfo(msg.relicwarId);
                }
                break;
            case 2:
                if (msg.occupyPlayerId != GameManager.uInfo.playerId && m_selfRelicNum >= m_maxRelicNum)
                {
                    UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1450), delegate
                    {
                        UIManager.instance.SetState(UIState.UI_RechargePanel, false);
                        if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>() != null)
                        {
                            UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                        }
                    });
                }
                else
                {
                    TcpSend.ReqRelicwarNodeInfo(msg.relicwarId);
                }
                break;
        }
    }

    /// <summary>
    /// Builds and sends an automatic lineup. args are the type (0 defence, 1 attack), allowed hero
    /// ids, allowed army ids and, for type 1 only, a fourth int sent with the request. A type other
    /// than 0 or 1 builds the lineup but sends nothing.
    /// </summary>
    private void AutoSetSquad(params object[] args)
    {
        if (m_squadMsg != null)
        {
            m_squadMsg = null;
        }
        // The star limit comes from the relicwarHeroStars config, indexed by m_relicEnterType - 1,
        // so the enter type must be 1 or more.
        int star = XMLManager.GetBaseConfigDSTplt("relicwarHeroStars").config_value[UIManager.instance.m_relicEnterType - 1];
        m_squadMsg = new ReqRelicwarEmbattleMsg();

        int type = (int)args[0];
        List<int> HerosArr = (List<int>)args[1];
        List<int> ArmyArr = (List<int>)args[2];
        // GameManager's hero and army lists are rebuilt from empty, in step with m_squadMsg, so
        // both always hold exactly three entries.
        GameManager.instrance.m_heros.Clear();
        GameManager.instrance.m_armys.Clear();
        List<RelicHeroData> HeroList = new List<RelicHeroData>();
        foreach (KeyValuePair<long, HeroInfo> child in GameManager.heroDic)
        {
            //如果该英雄id HerosArr 里面没有   （单人英雄  or 大于当前星数）
            if (!HerosArr.Contains(child.Value.heroId) && (child.Value.useType == 1 || child.Value.star > star))
            {
                continue;
            }

            RelicHeroData HeroInfoTemp = new RelicHeroData();
            HeroInfoTemp.info = child.Value;
            HeroList.Add(HeroInfoTemp);
            HeroInfoTemp = null;
        }
        // Uses RelicHeroData's own ordering; slot i then takes the hero at sorted position i.
        HeroList.Sort();
        List<int> config_value = XMLManager.GetBaseConfigDSTplt("LineHeroOpenLv").config_value;
        // Three slots, each opened by the player's level reaching LineHeroOpenLv[i]. A locked slot
        // gets 0 and also skips the hero at that position. For example, with slot 0 locked, slots
        // 1 and 2 take HeroList[1] and HeroList[2].
        for (int i = 0; i < 3; i++)
        {
            if (GameManager.uInfo.level < config_value[i])
            {
                m_squadMsg.heroids.Add(0);
                GameManager.instrance.m_heros.Add(0);
                continue;
            }

            if (i < HeroList.Count)
            {
                m_squadMsg.heroids.Add(HeroList[i].info.heroId);
                GameManager.instrance.m_heros.Add(HeroList[i].info.heroId);
            }
            else
            {
                m_squadMsg.heroids.Add(0);
                GameManager.instrance.m_heros.Add(0);
            }
        }
        config_value = null;

        List<RelicArmyData> ArmyList = new List<RelicArmyData>();
        foreach (KeyValuePair<long, ArmyInfo> child in GameManager.armyDic)
        {
            // An army listed in ArmyArr is always a candidate; any other is skipped only when its
            // useType is 1. Slots follow the same level rule as heroes, using LineArmyOpenLv.
            if (!ArmyArr.Contains(child.Value.armyId) && child.Value.useType == 1)
            {
                continue;
            }

            RelicArmyData ArmyInfoTemp = new RelicArmyData();
            ArmyInfoTemp.info = child.Value;
            ArmyList.Add(ArmyInfoTemp);
            ArmyInfoTemp = null;
        }
        ArmyList.Sort();
        List<int> config_value2 = XMLManager.GetBaseConfigDSTplt("LineArmyOpenLv").config_value;
        for (int i = 0; i < 3; i++)
        {
            if (GameManager.uInfo.level < config_value2[i])
            {
                m_squadMsg.armyids.Add(0);
                GameManager.instrance.m_armys.Add(0);
                continue;
            }

            if (i < ArmyList.Count)
            {
                m_squadMsg.armyids.Add(ArmyList[i].info.armyId);
                GameManager.instrance.m_armys.Add(ArmyList[i].info.armyId);
            }
            else
            {
                m_squadMsg.armyids.Add(0);
                GameManager.instrance.m_armys.Add(0);
            }
        }
        ArmyList.Clear();

        List<OtcSkillInfo> SkillList = new List<OtcSkillInfo>();
        //遍历三个英雄，找到参与集火的英雄配置
        for (int i = m_squadMsg.heroids.Count, j = 0; j < i; j++)
        {

            if (m_squadMsg.heroids[j] > 0)
            {
                HeroInfo info = GameManager.instrance.IsContain(m_squadMsg.heroids[j], GameManager.heroDic);
                //找到的话
                if (info != null)
                {
                    for (int length = info.heroInbornSkillInfo.Count, k = 0; k < length; k++)
                    {
                        for (int n = GameManager.lineUpOtcHeroList.Count, m = 0; m < n; m++)
                        {
                            if (GameManager.lineUpOtcHeroList[m].heroId == info.heroId && GameManager.lineUpOtcHeroList[m].skillId == info.heroInbornSkillInfo[k].skillId)
                            {
                                SkillList.Add(GameManager.lineUpOtcHeroList[m]);
                                break;
                            }
                        }
                    }
                }
            }
        }
        // Compares y with x, so skills are ordered by add_power from highest to lowest. An entry
        // with add_power 8 comes before one with 5.
        SkillList.Sort(delegate(OtcSkillInfo x, OtcSkillInfo y) 
        {
            T_base_skilldetailed_Template templateX = XMLManager.GetSkilldetailedDSTplt(y.skillId);
            T_base_skilldetailed_Template templateY = XMLManager.GetSkilldetailedDSTplt(x.skillId);
            return templateX.add_power.CompareTo(templateY.add_power);
        });
        //封装发送的集火列表
        for (int j = 0; j < SkillList.Count;j++)
        {
            bool contain = false;
            for (int k = 0; k < m_squadMsg.skillids.Count; k++)
            {
                // A skill is skipped when its hero already has an entry, or when its skillId / 100
                // matches element 0 / 100 from MyTool.GetXmlChild of an existing entry. For
                // example, ids 10305 and 10312 both give 103, so only the first is kept.
                if (SkillList[j].heroId == MyTool.GetXmlChild(m_squadMsg.skillids[k])[1] || SkillList[j].skillId / 100 == MyTool.GetXmlChild(m_squadMsg.skillids[k])[0] / 100)
                {
                    contain = true;
                    break;
                }
            }
            if (contain)
            {
                continue;
            }
            // Entries take the form initSkillId#heroId, and the list stops at three.
            m_squadMsg.skillids.Add(SkillList[j].initSkillId + "#" + SkillList[j].heroId.ToString());

            if (m_squadMsg.skillids.Count == 3)
            {
                break;
            }
            
        }
        // Pads with "0" so three skill entries are always sent, matching the three hero and three
        // army slots.
        if (m_squadMsg.skillids.Count < 3)
        {
            for (int i = m_squadMsg.skillids.Count; i < 3; i++)
            {
                m_squadMsg.skillids.Add("0");
            }
        }
        SkillList.Clear();
        if (type == 0)//防守
        {
            TcpSend.ReqRelicwarEmbattle(m_squadMsg.heroids, m_squadMsg.armyids, m_squadMsg.skillids, 3);
        }
        else if (type == 1)//进攻
        {
            TcpSend.ReqRelicwarEmbattle(m_squadMsg.heroids, m_squadMsg.armyids, m_squadMsg.skillids, 3, (int)args[3]);
        }
        HeroList.Clear();
    }

    #region 界面元素响应方法
    private void ShowAddOccupyTime(params object[] args)
    {
        // Shows the player's own relic panel with the int from args[0].
        m_selfRelicMsg.SetActive(true);
        m_selfRelicMsg.GetComponent<RelicSelfMsg>().SetInfo((int)args[0]);
    }
    #endregion
    #region 协程操作
    /// <summary>
    /// Ticks once per second for as long as the coroutine runs. Both timers go down by one; the
    /// reset label is clamped at zero, and the cool label switches to content 1448 at zero or
    /// below.
    /// </summary>
    private IEnumerator CountDown()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);
            m_resetTime--;
            m_coolTime--;
            if (m_resetTime > 0)
            {
                m_msgList[0].text = MyTool.TimeFormat(m_resetTime, supperType.MINUTE);
            }
            else
            {
                m_msgList[0].text = MyTool.TimeFormat(0, supperType.MINUTE);
            }

            if (m_coolTime <= 0)
            {
                ComTool.SetLabel(m_msgList[4], 1448);
            }
            else
            {
                m_msgList[4].text = MyTool.TimeFormat(m_coolTime, supperType.MINUTE);
            }

            bool request = false;
            for (int i = 0; i < m_msgItemList.Count; i++)
            {
                // Only type 2 markers with occupy time left are ticked, so a marker's occupy time
                // reaches 0 exactly once. Its protect time goes down by one on the same tick.
                if (m_msgItemList[i].m_relicInfo.type == 2 && m_msgItemList[i].m_occupyTime > 0)
                {
                    m_msgItemList[i].m_occupyTime--;
                    m_msgItemList[i].m_protectTime--;
                    m_msgItemList[i].SetTime();
                    if (m_msgItemList[i].m_occupyTime == 0)
                    {
                        // When an occupation ends, the relic list is requested with argument 0.
                        // The break ends the scan, so one request is sent per tick.
                        if (!request)
                        {
                            TcpSend.ReqRelicwarList(0);
                            request = true;
                            break;
                        }
                    }
                }
            }
            // m_resetTime equals 0 only on the tick it crosses zero, because it keeps going down
            // after that. The list is requested then, unless an occupation already caused a
            // request on that tick.
            if (m_resetTime == 0)
            {
                if (!request)
                {
                    TcpSend.ReqRelicwarList(0);
                }
            }
        }
    }  

    #endregion

}
