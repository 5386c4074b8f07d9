/*
 * Handles the client side of the guild (gang) protocol: guild info, membership, sign-in,
 * donations, shop, red packets, boss fights and member chat. The constructor maps each message id
 * to a handler. Each handler deserializes the stream into its protobuf message type with the given
 * RuntimeTypeModel. It then updates shared GameManager state, refreshes the open panel through
 * UIManager, or raises a NotifyManager event. Most handlers act on the UI only when
 * UIManager.uiState shows the matching panel is open. Most handlers end with WaitServier(false).
 */
using UnityEngine;
using System.IO;
using selvavel.proto.message;
using ProtoBuf.Meta;

/// <summary>
/// Holds no fields of its own; all state it reads or writes lives in GameManager, UIManager and the
/// other static managers.
/// </summary>
public class TradeUnionServer : TcpServer
{
    /// <summary>
    /// Registers one handler per message id, so a given id reaches exactly the method listed beside
    /// it.
    /// </summary>
    public TradeUnionServer()
    {
        AddCommandHandler(MessageDefine.C_GET_GANG_PRACTICE_INFO, OnReceivePracticeInfo);
        AddCommandHandler(MessageDefine.C_GET_GANG_PRACTICE_AWARD, OnReceiveAwardPractice);
        AddCommandHandler(MessageDefine.CMD_BACK_GANG_LSIT, OnReceiveGangSimpleInfo);
        AddCommandHandler(MessageDefine.CMD_BACK_GANG_CREATE, OnReceiveGangCreate);
        AddCommandHandler(MessageDefine.CMD_BACK_GANG_INFO, OnReceiveGangInfo);
        AddCommandHandler(MessageDefine.CMD_BACK_GANG_MENBER_LIST, OnReceiveGangMenber);
        AddCommandHandler(MessageDefine.CMD_BACK_GANG_APPLY_LIST, OnReceiveGangApplyList);
        AddCommandHandler(MessageDefine.CMD_BACK_GANG_APPLY, OnReceiveGangApply);
        AddCommandHandler(MessageDefine.CMD_BACK_GANG_SYNC_INFO, OnReceiveGangSyncInfo);
        AddCommandHandler(MessageDefine.CMD_BACK_GANG_UP, OnReceiveGangLevelUp);
        AddCommandHandler(MessageDefine.CMD_BACK_GANG_SET_JOB, OnReceiveGangSetJob);
        AddCommandHandler(MessageDefine.CMD_BACK_GANG_REMOVE_MENBER, OnReceiveGangRemoveMember);
        AddCommandHandler(MessageDefine.CMD_BACK_GANG_UPDATE_MENBER_INFO, OnReceiveGangUpdateMember);
        AddCommandHandler(MessageDefine.CMD_BACK_GANG_SYNCMD_BACK_GANGID, OnReceiveGangSyncGangId);
        AddCommandHandler(MessageDefine.CMD_BACK_GANG_SIGN, OnReceiveGangSign);
        AddCommandHandler(MessageDefine.CMD_BACK_GANG_CONTRIBUTION, OnReceiveGangContribution);
        AddCommandHandler(MessageDefine.CMD_BACK_GANG_SHOP_INFO, OnReceiveGangShopInfo);
        AddCommandHandler(MessageDefine.CMD_BACK_GANG_SHOP_BUY, OnReceiveGangShopbuy);
        AddCommandHandler(MessageDefine.CMD_BACK_GANG_ENVELOPE_LIST, OnReceiveGangNevelopeList);
        AddCommandHandler(MessageDefine.CMD_BACK_GANG_ENVELOPE_INFO, OnReceiveGangNevelopInfo);
        AddCommandHandler(MessageDefine.CMD_BACK_GANG_ENVELOPE_AWARD, OnReceiveGangNevelopeAward);
        AddCommandHandler(MessageDefine.CMD_BACK_GANG_BOSS_INFO_SYNC, OnReceiveGangBossInfoSync);
        AddCommandHandler(MessageDefine.CMD_BACK_GANG_BOSS_BATTLE_END, OnReceiveGangBossBattleEnd);
        AddCommandHandler(MessageDefine.CMD_BACK_GANG_BOSS_CALL, OnReceiveGangBossCall);
        AddCommandHandler(MessageDefine.CMD_BACK_GANG_RANK, OnReceiveGangRank);
        AddCommandHandler(MessageDefine.CMD_BACK_GANG_BOSS_BATTLE, OnReceiveGangBossBattle);

        AddCommandHandler(MessageDefine.CMD_BACK_GET_GANG_CHAT_INFO, OnReceiveGangChatInfo);
        // Registered by a literal id rather than a MessageDefine constant, so renumbering the
        // constants does not move this entry.
        AddCommandHandler(4025, OnReceiveGangChatRecord);
        AddCommandHandler(MessageDefine.C_GANG_CHAT_LIST, OnReceiveGangRecordList);
        AddCommandHandler(MessageDefine.C_SEND_GANG_CHAT_INFO, OnReceiveSyncGangChatInfo);
        AddCommandHandler(MessageDefine.C_SEND_GANG_CHAT, OnReceiveSyncGangChat);
        AddCommandHandler(MessageDefine.C_READ_GANG_CHAT, OnReceiveReadGangChats);
    }

    /// <summary>
    /// 返回帮会修炼信息
    /// </summary>
    void OnReceivePracticeInfo(RuntimeTypeModel ser, MemoryStream m)
    {
		Debugger.Log("返回帮会修炼信息","#00ff00");
        // The empty message is filled in place by Deserialize, using msg.GetType() to pick the
        // protobuf contract.
        ResPracticeInfoMsg msg = new ResPracticeInfoMsg();
        ser.Deserialize(m, msg, msg.GetType());
        // Opens the practice screen and hands it the whole reply as its open parameter.
        UIManager.instance.SetState(UIState.UI_GangExperise, false, msg);
        GameManager.instrance.WaitServier(false);
        msg = null;
		m = null;
    }

    /// <summary>
    /// 领取修炼奖励返回
    /// </summary>
    void OnReceiveAwardPractice(RuntimeTypeModel ser, MemoryStream m)
    {
		Debugger.Log("领取修炼奖励返回","#00ff00");
        ResAwardPracticeMsg msg = new ResAwardPracticeMsg();
        ser.Deserialize(m, msg, msg.GetType());
        // The award is shown only while the practice view exists and is the current UI state;
        // otherwise the reply is dropped after clearing the wait.
        if (UnionExperiseView.Instance != null && UIManager.instance.uiState == UIState.UI_GangExperise)
        {
            UnionExperiseView.Instance.ShowAward(msg);
        }
        GameManager.instrance.WaitServier(false);
        msg = null;
		m = null;
    }

    /// <summary>
    /// 收到帮会简易列表
    /// </summary>
    void OnReceiveGangSimpleInfo(RuntimeTypeModel ser, MemoryStream m)
    {
        ResGangListMsg msg = new ResGangListMsg();
        ser.Deserialize(m, msg, msg.GetType());

        // A gangId of 0 means the player has no guild, so the list is shown as a full panel;
        // members instead get it inside the guild's second-level UI.
        if (GameManager.uInfo.gangId == 0)
        {
            // If the list panel is already open it is re-initialised in place through the last
            // opened panel's View, rather than opened again.
            if (UIManager.instance.uiState == UIState.UI_GangListPanel)
            {
                UIManager.instance.m_lastPanel.GetComponent<View>().InitPage(msg);
            }
            else
            {
                UIManager.instance.SetState(UIState.UI_GangListPanel, false, msg);
            }
        }
        else
        {
            // Raising Action_OpenGangSecondUI with GangList and the message lets the guild panel
            // show the list without leaving the guild screen.
            NotifyManager.RaiseEventHandle(FunctionAction.Action_OpenGangSecondUI.ToString(), OpenGangSecondUIType.GangList, msg);
        }

        msg = null;
        Debugger.Log("获取帮会列表返回","#00f0ff");
        GameManager.instrance.WaitServier(false);
        msg = null;
		m = null;
    }

    /// <summary>
    /// 创建帮会返回
    /// </summary>
    void OnReceiveGangCreate(RuntimeTypeModel ser, MemoryStream m)
    {
        ResGangInfoMsg msg = new ResGangInfoMsg();
        ser.Deserialize(m, msg, msg.GetType());
        // The guild panel opens only when the server returned a real guild id; an id of 0 skips
        // it.
        if (msg.gangInfo != null && msg.gangInfo.id != 0) 
        {
            UIManager.instance.SetState(UIState.UI_UnionPanel, false, msg);
        }
        // The id is copied whenever gangInfo is present, so a returned id of 0 also resets the
        // player's gangId to 0.
        if (msg.gangInfo != null)
        {
            GameManager.uInfo.gangId = msg.gangInfo.id;
        }
        Debugger.Log("创建帮会返回","#00f0ff");
        GameManager.instrance.WaitServier(false);
        msg = null;
		m = null;
    }

    /// <summary>
    /// 收到所在帮会详情
    /// </summary>
    void OnReceiveGangInfo(RuntimeTypeModel ser, MemoryStream m)
    {
        ResGangInfoMsg msg = new ResGangInfoMsg();
        ser.Deserialize(m, msg, msg.GetType());
        // Reads gangInfo without a null check, so this reply must carry gangInfo; the practice
        // level is kept in GameManager for other screens, and the sync handler updates it too.
        GameManager.instrance.practiceLevel = msg.gangInfo.practiceLevel;
        // Opens the guild panel only if it is not already the current state, so a repeat reply
        // does not reopen it.
        if (UIManager.instance.uiState != UIState.UI_UnionPanel)
        {
            UIManager.instance.SetState(UIState.UI_UnionPanel, false, msg);
        }
        Debugger.Log("获取帮会信息返回","#00f0ff");
        GameManager.instrance.WaitServier(false);
        msg = null;
		m = null;
    }

    /// <summary>
    /// 发送请求帮会成员列表返回
    /// </summary>
    void OnReceiveGangMenber(RuntimeTypeModel ser, MemoryStream m)
    {
    }

    /// <summary>
    /// 请求帮会申请列表返回
    /// </summary>
    void OnReceiveGangApplyList(RuntimeTypeModel ser, MemoryStream m)
    {
        ResGangApplyListMsg msg = new ResGangApplyListMsg();
        ser.Deserialize(m, msg, msg.GetType());
        if (UIManager.instance.uiState == UIState.UI_UnionPanel)
        {
            // Page code 1 tells the open guild panel's View to show the apply list from this
            // message.
            UIManager.instance.m_lastPanel.GetComponent<View>().RefreshPage(1, msg);
        }
        Debugger.Log("请求帮会申请列表返回","#00f0ff");
        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    /// <summary>
    /// 申请帮会返回
    /// </summary>
    void OnReceiveGangApply(RuntimeTypeModel ser, MemoryStream m)
    {
        ResGangApplyMsg msg = new ResGangApplyMsg();
        ser.Deserialize(m, msg, msg.GetType());
        int type = msg.result;
        Debugger.Log("申请帮会返回","#00f0ff");
        if (UIManager.instance.uiState == UIState.UI_GangListPanel)
        {
            // The server result is passed straight through as the refresh code to the list panel.
            UIManager.instance.m_lastPanel.GetComponent<View>().RefreshPage(type);
        }
        GameManager.instrance.WaitServier(false);
        msg = null;
		m = null;
    }

    /// <summary>
    /// 收到帮会在线人数
    /// </summary>
    void OnReceiveGangSinplyCount(RuntimeTypeModel ser, MemoryStream m)
    {
    }

    /// <summary>
    /// 同步帮会信息
    /// </summary>
    void OnReceiveGangSyncInfo(RuntimeTypeModel ser, MemoryStream m)
    {
        SyncGangInfoMsg msg = new SyncGangInfoMsg();
        ser.Deserialize(m, msg, msg.GetType());
        Debugger.Log("获取帮会列表返回","#00f0ff");
        // Same practice-level update as the full guild info reply, so either message keeps
        // GameManager in step.
        GameManager.instrance.practiceLevel = msg.gangInfo.practiceLevel;
        if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_UnionPanel)
        {
            // The wait is cleared only inside this branch, so when the guild panel is not open
            // this handler leaves WaitServier untouched.
            GameManager.instrance.WaitServier(false);
            // Pushes the new guild info into the UnionPanel component of the last opened panel.
            UIManager.instance.m_lastPanel.GetComponent<UnionPanel>().SetGangInfo(msg.gangInfo);

            // When a second-level panel is open and of the Building type, the event is raised
            // again so that panel redraws with the new data.
            if (
         null != UIManager.instance.m_lastPanel.GetComponent<UnionPanel>().m_unionSecondPanel
         && UIManager.instance.m_lastPanel.GetComponent<UnionPanel>().CheckType(OpenGangSecondUIType.Building)
         )
            {
                NotifyManager.RaiseEventHandle(FunctionAction.Action_OpenGangSecondUI.ToString(), OpenGangSecondUIType.Building);
            }
        }
        msg = null;
		m = null;
    }

    /// <summary>
    /// 收到帮会升级返回
    /// </summary>
    void OnReceiveGangLevelUp(RuntimeTypeModel ser, MemoryStream m)
    {
        ResGangUpMsg msg = new ResGangUpMsg();
        ser.Deserialize(m, msg, msg.GetType());
        int type = msg.result;
        Debugger.Log("帮会升级返回","#00f0ff");
        // Any positive result raises Action_UpdateUnionBuild with the result and new level; only a
        // result of exactly 1 also refreshes the guild page. For example, a result of 2 raises the
        // event but skips the refresh, and 0 or below does neither.
        if (type > 0)
        {
            NotifyManager.RaiseEventHandle(FunctionAction.Action_UpdateUnionBuild.ToString(), msg.result, msg.level);
            if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_UnionPanel && type == 1)
            {
                // Page code 6 passes the new guild level to the open guild panel.
                UIManager.instance.m_lastPanel.GetComponent<View>().RefreshPage(6, msg.level);
            }
        }
        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    /// <summary>
    /// 修改成员职位返回
    /// </summary>
    void OnReceiveGangSetJob(RuntimeTypeModel ser, MemoryStream m)
    {
        ReqGangSetJobMsg msg = new ReqGangSetJobMsg();
        // The reply is only deserialized and logged; no UI or state is changed here.
        ser.Deserialize(m, msg, msg.GetType());
        Debugger.Log("修改成员职位返回","#00f0ff");
        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    /// <summary>
    /// 同步删除成员请求
    /// </summary>
    void OnReceiveGangRemoveMember(RuntimeTypeModel ser, MemoryStream m)
    {
        SyncGangRemoveMenberMsg msg = new SyncGangRemoveMenberMsg();
        ser.Deserialize(m, msg, msg.GetType());
        // The removed player's id is forwarded with page code 3 so the open guild panel can drop
        // that member.
        int playerId = msg.playerId;
        if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_UnionPanel)
        {
            UIManager.instance.m_lastPanel.GetComponent<View>().RefreshPage(3, playerId);
        }
        Debugger.Log("获取帮会列表返回","#00f0ff");
        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    /// <summary>
    /// 同步成员添加或信息修改
    /// </summary>
    void OnReceiveGangUpdateMember(RuntimeTypeModel ser, MemoryStream m)
    {
        SyncGangMenberInfoMsg msg = new SyncGangMenberInfoMsg();
        ser.Deserialize(m, msg, msg.GetType());
        if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_UnionPanel)
        {
            // The whole member message is forwarded with page code 4, covering both a newly added
            // member and changed member info.
            UIManager.instance.m_lastPanel.GetComponent<View>().RefreshPage(4, msg);
        }
        Debugger.Log("同步成员添加或信息修改","#00f0ff");
        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    /// <summary>
    /// 收到帮会信息修改
    /// </summary>
    void OnReceiveGangSyncGangId(RuntimeTypeModel ser, MemoryStream m)
    {
        SyncGangIdMsg msg = new SyncGangIdMsg();
        ser.Deserialize(m, msg, msg.GetType());
        // The server's gang id replaces the local one before any branch below reads it, so 0 here
        // means the player just left or was removed.
        GameManager.uInfo.gangId = msg.gangId;
        int id = 0;
        // Picks which text template the fly text uses: 1323 when the new id is 0, 1322 otherwise.
        if (GameManager.uInfo.gangId == 0)
        {
            id = 1323;
        }
        else
        {
            id = 1322;
        }
        bool flag = false;
        if (null != UIManager.instance)
        {
            // Leaving a guild while its panel is open sends a fresh guild list request with
            // arguments 0, 1 and an empty string instead of showing text.
            if (UIManager.instance.uiState == UIState.UI_UnionPanel && GameManager.uInfo.gangId == 0)
            {
                TcpSend.ReqGangList(0, 1, string.Empty);
                flag = true;
            }
            else if (UIManager.instance.uiState == UIState.UI_GangListPanel && GameManager.uInfo.gangId > 0)
            {
                TcpSend.ReqGangInfo(GameManager.uInfo.playerId);
                flag = true;
            }
            else
            {
                // In any other UI state the change is only announced with fly text.
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(id));
            }
        }
        else
        {
            // Without a UIManager the fly text goes through GuideManager instead.
            GuideManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(id));
        }
        Debugger.Log("同步帮会Id","#00f0ff");
        // Passes flag, which is true only when one of the follow-up requests above was sent; most
        // other handlers pass false.
        GameManager.instrance.WaitServier(flag);
        msg = null;
        m = null;
    }

    /// <summary>
    /// 帮会签到返回
    /// </summary>
    void OnReceiveGangSign(RuntimeTypeModel ser, MemoryStream m)
    {
        ResGangSignMsg msg = new ResGangSignMsg();
        ser.Deserialize(m, msg, msg.GetType());
        if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_UnionPanel)
        {
            // Page code 2 passes the sign-in result to the open guild panel.
            UIManager.instance.m_lastPanel.GetComponent<View>().RefreshPage(2, msg.result);
        }
        Debugger.Log("帮会签到返回","#00f0ff");
        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    /// <summary>
    /// 帮会捐助返回
    /// </summary>
    void OnReceiveGangContribution(RuntimeTypeModel ser, MemoryStream m)
    {
        ResGangContributeMsg msg = new ResGangContributeMsg();
        ser.Deserialize(m, msg, msg.GetType());
        int type = msg.result;
        Debugger.Log("帮会捐助返回","#00f0ff");
        // Only result 1 reopens the donate UI and shows the reward text; other results only clear
        // the wait.
        if (type == 1)
        {
            NotifyManager.RaiseEventHandle(FunctionAction.Action_OpenGangSecondUI.ToString(), OpenGangSecondUIType.GangDonate);
            // The two text arguments come from the first two entries of the gangcontribution2Cash
            // config row, so that row must hold at least two values.
            T_base_config_Template baseConfig = XMLManager.GetBaseConfigDSTplt("gangcontribution2Cash");
            UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1331), baseConfig.config_value[0], baseConfig.config_value[1]));
        }
        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    /// <summary>
    /// 请求商店信息返回
    /// </summary>
    void OnReceiveGangShopInfo(RuntimeTypeModel ser, MemoryStream m)
    {
        ResGangShopInfoMsg msg = new ResGangShopInfoMsg();
        ser.Deserialize(m, msg, msg.GetType());
        // From the guild panel the shop panel is opened first, then filled through
        // Action_RefreshShop.
        if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_UnionPanel)
        {
            UIManager.instance.SetState(UIState.UI_ShopPanel, false);
            NotifyManager.RaiseEventHandle(FunctionAction.Action_RefreshShop.ToString(), msg);
        }
        // When the current shop type is the guild shop the refresh event is raised as well; if
        // both conditions hold, the event is raised twice.
        if (GameManager.instrance.m_ShopEnums == ShopList.ShopUnion)
        {
            NotifyManager.RaiseEventHandle(FunctionAction.Action_RefreshShop.ToString(), msg);
        }
        Debugger.Log("请求商店信息返回","#00f0ff");
        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    /// <summary>
    /// 帮会购买商品返回
    /// </summary>
    void OnReceiveGangShopbuy(RuntimeTypeModel ser, MemoryStream m)
    {
        ResGangByShopMsg msg = new ResGangByShopMsg();
        ser.Deserialize(m, msg, msg.GetType());

        // Only result 1 counts as a purchase: the guild shop is requested again and the bought
        // item id and count are shown in the display panel.
        int type = msg.reult;
        if (type == 1)
        {
            TcpSend.ReqGangShop(GameManager.uInfo.playerId);
            UIManager.instance.OpenDisplayPanel(msg.id, msg.num);
        }
        Debugger.Log("帮会购买商品返回","#00f0ff");
        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    /// <summary>
    /// 请求帮会红包列表返回
    /// </summary>
    void OnReceiveGangNevelopeList(RuntimeTypeModel ser, MemoryStream m)
    {
        ResGangEnvelopeListMsg msg = new ResGangEnvelopeListMsg();
        ser.Deserialize(m, msg, msg.GetType());

        // The list is delivered to the guild's second-level UI as a RedPacket page, whatever UI
        // state is current.
        NotifyManager.RaiseEventHandle(FunctionAction.Action_OpenGangSecondUI.ToString(), OpenGangSecondUIType.RedPacket, msg);
        Debugger.Log("请求帮会红包列表返回","#00f0ff");
        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    /// <summary>
    /// 查看红包详细信息返回
    /// </summary>
    void OnReceiveGangNevelopInfo(RuntimeTypeModel ser, MemoryStream m)
    {
        ResGangEnvelopeInfoMsg msg = new ResGangEnvelopeInfoMsg();
        // The detail reply is only deserialized and logged; nothing is shown from it here.
        ser.Deserialize(m, msg, msg.GetType());

        Debugger.Log("查看帮会红包详细信息返回","#00f0ff");
        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    /// <summary>
    /// 领取帮会红包
    /// </summary>
    void OnReceiveGangNevelopeAward(RuntimeTypeModel ser, MemoryStream m)
    {
        ResGangEnvelopeAwardMsg msg = new ResGangEnvelopeAwardMsg();
        ser.Deserialize(m, msg, msg.GetType());

        // The award reply goes to whoever listens for Action_OpenRedPacket, with no UI state
        // check.
        NotifyManager.RaiseEventHandle(FunctionAction.Action_OpenRedPacket.ToString(), msg);
        Debugger.Log("领取帮会红包返回","#00f0ff");
        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    /// <summary>
    /// 收到帮会BossInfo同步
    /// </summary>
    void OnReceiveGangBossInfoSync(RuntimeTypeModel ser, MemoryStream m)
    {
        SyncGangBossInfoMsg msg = new SyncGangBossInfoMsg();
        ser.Deserialize(m, msg, msg.GetType());
        if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_UnionPanel)
        {
            // A type of 0 opens the boss page in the second-level UI; any other type refreshes the
            // open panel with page code 7. Both pass a trailing 0, where the boss call reply
            // passes 1.
            if (msg.type == 0)
            {
                NotifyManager.RaiseEventHandle(FunctionAction.Action_OpenGangSecondUI.ToString(), OpenGangSecondUIType.BOSS, msg, 0);
            }
            else
            {
                UIManager.instance.m_lastPanel.GetComponent<View>().RefreshPage(7, msg, 0);
            }
        }
        Debugger.Log("boss信息同步","#00f0ff");
        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    /// <summary>
    /// 收到帮会BossBattle按照返回
    /// </summary>
    void OnReceiveGangBossBattleEnd(RuntimeTypeModel ser, MemoryStream m)
    {
        ResGangBossBattleEndMsg msg = new ResGangBossBattleEndMsg();
        ser.Deserialize(m, msg, msg.GetType());
        Debugger.Log("帮会boss战斗结束返回","#00f0ff");
        // The wait is cleared before the battle control handles the end, using the server's type
        // value.
        GameManager.instrance.WaitServier(false);
        BattleControl.instrance.DoUnionBossOver(msg.type);
        msg = null;
        m = null;
    }


    /// <summary>
    /// 请求召唤Boss返回
    /// </summary>
    void OnReceiveGangBossCall(RuntimeTypeModel ser, MemoryStream m)
    {
        ResGangBossCallMsg msg = new ResGangBossCallMsg();
        ser.Deserialize(m, msg, msg.GetType());
        // Only bossInfo is forwarded, with a trailing 1, to the same BOSS page the sync handler
        // opens with 0.
        NotifyManager.RaiseEventHandle(FunctionAction.Action_OpenGangSecondUI.ToString(), OpenGangSecondUIType.BOSS, msg.bossInfo, 1);
        Debugger.Log("帮会购买商品返回","#00f0ff");
        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    /// <summary>
    /// 请求帮会排行榜返回
    /// </summary>
    void OnReceiveGangRank(RuntimeTypeModel ser, MemoryStream m)
    {
        ResGangRankMsg msg = new ResGangRankMsg();
        ser.Deserialize(m, msg, msg.GetType());
        if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_UnionPanel)
        {
            NotifyManager.RaiseEventHandle(FunctionAction.Action_OpenGangSecondUI.ToString(), OpenGangSecondUIType.Rank, (msg));
        }
        Debugger.Log("请求帮会排行榜返回","#00f0ff");
        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    /// <summary>
    /// 请求帮会Boss战斗返回
    /// </summary>
    void OnReceiveGangBossBattle(RuntimeTypeModel ser, MemoryStream m)
    {
        ResGangBossBattleMsg msg = new ResGangBossBattleMsg();
        ser.Deserialize(m, msg, msg.GetType());
        Debugger.Log("请求帮会boss战斗返回", "#00f0ff");
        // The last opened panel is recycled to the pool only if it exists and is active, before
        // the battle data is loaded.
        if (null != UIManager.instance.m_lastPanel && UIManager.instance.m_lastPanel.activeSelf)
        {
            PoolManager.instrance.RecycleResource(UIManager.instance.m_lastPanel, false);
        }
        // Shared battle state is reset before it is refilled from this message, so nothing from an
        // earlier fight remains.
        GameManager.myself = 0;
        GameManager.otcSkillList.Clear();

        // Sorts skills by site ascending, so GameManager.otcSkillList is filled in site order; for
        // sites 3, 1, 2 the list becomes 1, 2, 3.
        msg.battleInfo.otcSkillList.Sort(delegate(SkillInfoMsg p, SkillInfoMsg q)
        {
            if (p.site < q.site)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        });
        int tempCount = msg.battleInfo.otcSkillList.Count;
        for (int i = 0; i < tempCount; i++)
        {
            // Copies each skill into a new OtcSkillInfo so the shared list holds its own objects
            // rather than the protobuf messages.
            GameManager.otcSkillList.Add(new OtcSkillInfo
            {
                skillId = msg.battleInfo.otcSkillList[i].skillId,
                site = msg.battleInfo.otcSkillList[i].site,
                initSkillId = msg.battleInfo.otcSkillList[i].initSkillId,
                heroId = msg.battleInfo.otcSkillList[i].heroId
            });
        }

        GameManager.fightHeroDic.Clear();
        tempCount = msg.battleInfo.heroList.Count;
        for (int i = 0; i < tempCount; i++)
        {
            // Heroes are keyed by fightInfo.uId; Dictionary.Add throws if two heroes share a uId,
            // which the Clear above avoids across fights.
            GameManager.fightHeroDic.Add(msg.battleInfo.heroList[i].fightInfo.uId, GetHeroAttribute(msg.battleInfo.heroList[i].fightInfo));
        }

        GameManager.fightArmyDic.Clear();
        // Orders armies by the consume value of their army template, lowest first; for consumes 5
        // and 3, the 3 army is added first.
        msg.battleInfo.armyList.Sort(delegate(ArmyFightInfoMsg p, ArmyFightInfoMsg q)
        {
            if (XMLManager.GetArmyTplt(p.fightInfo.Id).consume < XMLManager.GetArmyTplt(q.fightInfo.Id).consume)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        });

        tempCount = msg.battleInfo.armyList.Count;
        for (int i = 0; i < tempCount; i++)
        {
            // Armies are keyed by fightInfo.uId, so that id must be unique within the reply.
            GameManager.fightArmyDic.Add(msg.battleInfo.armyList[i].fightInfo.uId, GetArmyAttribute(msg.battleInfo.armyList[i]));
        }

        float x = 0;
        float z = 0;

        // Reads exactly three positions, so posList must hold at least three entries. Each is
        // scaled by 0.001 and y becomes the z axis: x 1500 and y -2000 give Vector3(1.5, 0, -2).
        for (int i = 0; i < 3; i++)
        {
            x = msg.battleInfo.posList[i].x * 0.001f;
            z = msg.battleInfo.posList[i].y * 0.001f;
            GameManager.leftPos[i] = new Vector3(x, 0, z);
        }

        // Raises Action_BossEndKill only when there is no UIManager and the boss still has life.
        if (null == UIManager.instance && msg.bossInfo.life != 0)
        {
            NotifyManager.RaiseEventHandle(FunctionAction.Action_BossEndKill.ToString());
        }

        // Boss life and average level are kept in GameManager for the boss fight to read after the
        // scene loads.
        GameManager.instrance.unionBossHp = msg.bossInfo.life;
        GameManager.instrance.unionBossLv = msg.bossInfo.avgLevel;

        // The current instance id is saved as the previous one before the instance type is set to
        // PvE for this fight.
        GameManager.instrance.PreInstanceId = GameManager.instrance.instanceId;
        GameManager.instrance.instanceType = InstanceType.instance_pve;
		GameManager.instrance.unionBossCreateDate = msg.bossInfo.createDate;
		//公会Boss次数
		TalkingDataManager.instance.CustomEvent("挑战副本_公会Boss", new string[]{"公会boss#"+GameManager.instrance.instanceId});

        // The state is set to Hall before jumping to the loading scene; the wait is cleared only
        // after the jump has been requested.
        GameManager.instrance.state = GameState.Hall;
        GameManager.instrance.JumpScene(GameState.Loading);
        GameManager.instrance.WaitServier(false);

        msg = null;
        m = null;
    }

    /// <summary>
    /// 收到帮会聊天内容返回
    /// </summary>
    void OnReceiveGangChatInfo(RuntimeTypeModel ser, MemoryStream m)
    {
        resChatInfosMsg msg = new resChatInfosMsg();
        ser.Deserialize(m, msg, msg.GetType());

        // Entries are appended in the order the server sent them, each converted to a ChatInfo.
        for (int i = 0; i < msg.chatInfos.Count; i++)
        {
            ChatInfo info = new ChatInfo();
            info.playerId = msg.chatInfos[i].playerId;
            info.playerName = msg.chatInfos[i].playerName;
            info.vip = msg.chatInfos[i].vip;
            info.type = msg.chatInfos[i].type;
            info.msg = msg.chatInfos[i].msg;
            // The stored chat time is the server time plus GlobelManager.CHAT_TIMER.
            info.chatTime = msg.chatInfos[i].chatTime + GlobelManager.CHAT_TIMER;
            info.num = msg.chatInfos[i].num;
            info.endTime = msg.chatInfos[i].endTime;
            info.gangLogType = msg.chatInfos[i].gangLogType;
            GameManager.instrance.ChatUnionList.Add(info);
            // Keeps the shared guild chat list at CHAT_MAX_NUM entries by dropping the oldest one
            // at index 0. If the cap were 50, adding a 51st entry removes the first.
            if (GameManager.instrance.ChatUnionList.Count > GlobelManager.CHAT_MAX_NUM)
            {
                GameManager.instrance.ChatUnionList.RemoveAt(0);
            }
        }

        Debugger.Log("返回获帮会聊天内容","#00f0ff");
        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    /// <summary>
    /// 请求成员间的私聊记录返回
    /// </summary>
    void OnReceiveGangChatRecord(RuntimeTypeModel ser, MemoryStream m)
    {
        ResGangChatMsg msg = new ResGangChatMsg();
        ser.Deserialize(m, msg, msg.GetType());
        if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_UnionPanel)
        {
            // Page code 8 hands the chat record to the open guild panel; outside that panel the
            // reply is dropped.
            UIManager.instance.m_lastPanel.GetComponent<View>().RefreshPage(8, msg);
        }
        
        Debugger.Log("请求成员间的私聊记录返回","#00f0ff");
        GameManager.instrance.WaitServier(false);
        msg = null;
		m = null;
    }

    /// <summary>
    /// 请求目标玩家私聊内容列表返回
    /// </summary>
    void OnReceiveGangRecordList(RuntimeTypeModel ser, MemoryStream m)
    {
        ResGangChatListMsg msg = new ResGangChatListMsg();
        ser.Deserialize(m, msg, msg.GetType());
        if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_UnionPanel)
        {
            // Page code 9 hands the target player's chat list to the open guild panel.
            UIManager.instance.m_lastPanel.GetComponent<View>().RefreshPage(9, msg);
        }
        Debugger.Log("请求目标玩家私聊内容列表返回","#00f0ff");
        GameManager.instrance.WaitServier(false);
        msg = null;
		m = null;
    }

    /// <summary>
    /// 同步帮会成员私聊
    /// </summary>
    void OnReceiveSyncGangChatInfo(RuntimeTypeModel ser, MemoryStream m)
    {
        SyncSendGangChatInfoMsg msg = new SyncSendGangChatInfoMsg();
        ser.Deserialize(m, msg, msg.GetType());
        if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_UnionPanel)
        {
            // Page code 10 forwards a single synced chat message to the open guild panel.
            UIManager.instance.m_lastPanel.GetComponent<View>().RefreshPage(10, msg);
        }
        Debugger.Log("同步帮会成员私聊","#00f0ff");
        GameManager.instrance.WaitServier(false);
        msg = null;
		m = null;
    }

    /// <summary>
    /// 同步帮会成员私聊概要
    /// </summary>
    void OnReceiveSyncGangChat(RuntimeTypeModel ser, MemoryStream m)
    {
        SyncSendGangChatMsg msg = new SyncSendGangChatMsg();
        ser.Deserialize(m, msg, msg.GetType());
        if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_UnionPanel)
        {
            // Page code 11 forwards the chat summary to the open guild panel.
            UIManager.instance.m_lastPanel.GetComponent<View>().RefreshPage(11, msg);
        }
        Debugger.Log("同步帮会成员私聊概要","#00f0ff");
        GameManager.instrance.WaitServier(false);
        msg = null;
		m = null;
    }

    /// <summary>
    /// 读帮会成员私聊返回
    /// </summary>
    void OnReceiveReadGangChats(RuntimeTypeModel ser, MemoryStream m)
    {
        ResGangSignMsg msg = new ResGangSignMsg();
        // The reply is read as a ResGangSignMsg, and its result goes to the open guild panel with
        // page code 2.
        ser.Deserialize(m, msg, msg.GetType());
        if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_UnionPanel)
        {
            UIManager.instance.m_lastPanel.GetComponent<View>().RefreshPage(2, msg.result);
        }
        Debugger.Log("读帮会成员私聊返回","#00f0ff");
        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }
}
