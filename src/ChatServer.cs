/*
 * Turns chat-related server replies into client state. The constructor binds four command codes to
 * handlers. Each handler deserializes a protobuf message from the MemoryStream with the supplied
 * RuntimeTypeModel and copies its fields into ChatInfo or ChatPlayerInfo objects. It then fills
 * the shared chat lists on GameManager.instrance, the friend chat list on UIManager.instance, or
 * the roll-notice queue, and raises NotifyManager events for whichever panel is open. The
 * world-chat handler clears and rebuilds the channel lists, while the live-message handler appends
 * to them and drops the oldest entry once a list passes CHAT_MAX_NUM.
 */
using System;
using System.IO;
using UnityEngine;
using ProtoBuf;
using selvavel.proto.message;

/// <summary>
/// Keeps no fields of its own: all state it touches lives on GameManager, UIManager and
/// BattleManager singletons, so handlers rely on those being set up before replies arrive.
/// </summary>
public class ChatServer : TcpServer
{
    // 接收协议

    public ChatServer()
    {
        // Each reply code gets exactly one handler here. C_GET_WORLD_CHAT_INFO's handler replaces
        // the stored history, whereas CMD_BACK_TRANSMIT_CHAT's handler adds one message to it.
        AddCommandHandler(CMD_BACK_TRANSMIT_CHAT, new CommandHandler(OnReceiveChatData));                  // 接受返回聊天信息
        AddCommandHandler(CMD_BACK_CHAT_INFO, new CommandHandler(OnReceiveChatPlayerData));                // 接受返回聊天玩家信息
        AddCommandHandler(CMD_BACK_GET_CHAT_INFO, new CommandHandler(OnReceiveChatFriendContent));                // 接受返回聊天信息列表
        AddCommandHandler(C_GET_WORLD_CHAT_INFO, new CommandHandler(OnRecriveWorldChatInfo));
    }

    /// <summary>
    /// 接受聊天消息
    /// </summary>
    /// <param name="m"></param>
    private void OnReceiveChatData(ProtoBuf.Meta.RuntimeTypeModel ser, MemoryStream m)
    {
        ChatInfoMsg mChatInfoMsg = new ChatInfoMsg();
        // Deserialize fills the instance created above; passing its runtime type tells the model
        // which contract to read from the stream.
        ser.Deserialize(m, mChatInfoMsg, mChatInfoMsg.GetType());

        Debugger.Log(string.Format("接受聊天信息 "), "#00f0ff");

        ChatInfo mChatInfo = new ChatInfo();
        mChatInfo.playerId = mChatInfoMsg.playerId;
        mChatInfo.playerName = mChatInfoMsg.playerName;
        mChatInfo.vip = mChatInfoMsg.vip;
        mChatInfo.type = mChatInfoMsg.type;
        mChatInfo.msg = mChatInfoMsg.msg;
        // The stored time is the server value shifted by CHAT_TIMER; for example, a received
        // chatTime of 100 with CHAT_TIMER of 8 is kept as 108. The same shift is applied in both
        // list handlers below.
        mChatInfo.chatTime = mChatInfoMsg.chatTime + GlobelManager.CHAT_TIMER;
        mChatInfo.num = mChatInfoMsg.num;
        mChatInfo.endTime = mChatInfoMsg.endTime;
        mChatInfo.gangLogType = mChatInfoMsg.gangLogType;
        mChatInfo.waitTime = mChatInfoMsg.waitTime;

        // Type 4 messages never enter the channel lists or the roll notice; they only flag the
        // sender's friend entry and update the friend UI.
        if (mChatInfo.type == 4) //私聊消息数据
        {
            int leg = GameManager.friendList.Count;
            for (int i = 0; i < leg; ++i)
            {
                // A friend record holds both players' ids in either order, so the sender is
                // matched against whichever side is not the local player.
                int playerId = GameManager.friendList[i].playerIdA == GameManager.uInfo.playerId ? GameManager.friendList[i].playerIdB : GameManager.friendList[i].playerIdA;
                if (playerId == mChatInfo.playerId)
                {
                    GameManager.friendList[i].isHaveChatInfo = 1;
                    break;
                }
            }

            // With the friend panel open, the message is appended to the visible conversation, a
            // friend-info request is sent and the chat view is refreshed. Otherwise only the
            // friend button tip is raised.
            if (UIManager.instance.uiState == UIState.UI_FriendPanel)
            {
                UIManager.instance.friendChatMsgList.Add(mChatInfo);
                TcpSend.ReqShowFriendInfo();
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshFriendChat), new object[] { mChatInfo });
            }
            else
            {
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), new object[] { BtnTipStyle.BtnFriend });
            }
        }
        else
        {

            // Channel routing: type 1 goes to the current list; type 2 goes to both the trumpet
            // and current lists; types 6 and 7 go to the union list; type 8 goes to the team list.
            // Any other type skips these lists.
            if (mChatInfo.type == 1)                //当前聊天添加
            {
                GameManager.instrance.ChatCurrentList.Add(mChatInfo);
                // One item is added before each check, so removing index 0 when the count passes
                // the cap keeps the list at CHAT_MAX_NUM. For example, with a cap of 50 the 51st
                // message pushes out the oldest.
                if (GameManager.instrance.ChatCurrentList.Count > GlobelManager.CHAT_MAX_NUM)
                {
                    GameManager.instrance.ChatCurrentList.RemoveAt(0);
                }
            }
            else if (mChatInfo.type == 2)           //当前和喇叭聊天添加
            {
                GameManager.instrance.ChatTrumpertipList.Add(mChatInfo);
                if (GameManager.instrance.ChatTrumpertipList.Count > GlobelManager.CHAT_MAX_NUM)
                {
                    GameManager.instrance.ChatTrumpertipList.RemoveAt(0);
                }
                GameManager.instrance.ChatCurrentList.Add(mChatInfo);
                if (GameManager.instrance.ChatCurrentList.Count > GlobelManager.CHAT_MAX_NUM)
                {
                    GameManager.instrance.ChatCurrentList.RemoveAt(0);
                }
            }
            else if (mChatInfo.type == 6 || mChatInfo.type == 7)          //工会聊天单独添加
            {
                GameManager.instrance.ChatUnionList.Add(mChatInfo);
                if (GameManager.instrance.ChatUnionList.Count > GlobelManager.CHAT_MAX_NUM)
                {
                    GameManager.instrance.ChatUnionList.RemoveAt(0);
                }
            }
            else if(mChatInfo.type == 8)        //组队聊天单独添加
            {
                GameManager.instrance.ChatTeamList.Add(mChatInfo);
                if(GameManager.instrance.ChatTeamList.Count > GlobelManager.CHAT_MAX_NUM)
                {
                    GameManager.instrance.ChatTeamList.RemoveAt(0);
                }
            }
            // Type 5 skips both the general list and all panel refreshes. Types 7 and 8 are kept
            // out of ChatInfoList but still reach the panel checks below.
            if (mChatInfo.type != 5)        //非全服聊天
            {
                if (mChatInfo.type != 7 && mChatInfo.type != 8)
                {
                    GameManager.instrance.ChatInfoList.Add(mChatInfo);
                    if (GameManager.instrance.ChatInfoList.Count > GlobelManager.CHAT_MAX_NUM)
                    {
                        GameManager.instrance.ChatInfoList.RemoveAt(0);
                    }
                }

                if (UIManager.instance != null)
                {
                    // In the city panel, team messages (type 8) are ignored. Other types refresh
                    // the open chat view, or otherwise set the chat red point and raise its button
                    // tip. The tips refresh runs in both cases.
                    if (UIManager.instance.uiState == UIState.UI_Citypanel && mChatInfo.type != 8)
                    {
                        if (UIManager.instance.m_lastPanel.GetComponent<CityView>().ChatPlayActive())
                        {
                            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ChatInfoReFresh), new object[] { mChatInfo });
                        }
                        else
                        {
                            GameManager.instrance.redPointState[BtnTipStyle.BtnChat] = true;
                            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), new object[] { BtnTipStyle.BtnChat, GameManager.instrance.redPointState[BtnTipStyle.BtnChat] });
                        }
                        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ChatTipsReFresh), new object[] { mChatInfo });
                    }
                    else if (UIManager.instance.uiState == UIState.UI_TeamMapPanel && mChatInfo.type == 8)
                    {
                        if (UIManager.instance.m_lastPanel.GetComponent<TeamMapView>().ChatPlayActive())
                        {
                            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ChatInfoReFresh), new object[] { mChatInfo });
                        }
                        else
                        {
                            UIManager.instance.m_lastPanel.GetComponent<TeamMapView>().m_chatBtnTip.SetActive(true);
                        }
                        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ChatTipsReFresh), new object[] { mChatInfo });
                    }
                    else if (UIManager.instance.uiState == UIState.UI_TeamRoomPanel && mChatInfo.type == 8)
                    {
                        if (UIManager.instance.m_lastPanel.GetComponent<TeamRoomView>().ChatPlayActive())
                        {
                            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ChatInfoReFresh), new object[] { mChatInfo });
                        }
                        else
                        {
                            UIManager.instance.m_lastPanel.GetComponent<TeamRoomView>().m_chatBtnTip.SetActive(true);
                        }
                    }
                    else if (UIManager.instance.uiState == UIState.UI_UnionPanel && UIManager.instance.m_lastPanel.GetComponent<UnionPanel>().UnionChatIsActive())
                    {
                        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_UnionChatInfoReFresh), new object[] { mChatInfo });
                    }
                }
            }
            // Types 1, 2, 5 and 6 are also queued as scrolling notices, so type 5, which skips
            // every list above, still appears this way.
            if (mChatInfo.type == 2 || mChatInfo.type == 5 || mChatInfo.type == 1 || mChatInfo.type == 6)
            {
                string mShowTextTxt = null;
                // VIP 0 shows "name: text". A VIP level is inserted otherwise; for example, vip 3
                // yields the name, "[-] ", then "VIP3: " before the text. The colour prefixes come
                // from GlobelManager.
                if (mChatInfo.vip == 0)
                {
                    mShowTextTxt = GlobelManager.YELLOWCOLOR + mChatInfo.playerName + ": " + GlobelManager.BULECOLOR + mChatInfoMsg.msg;
                }
                else
                {
                    mShowTextTxt = GlobelManager.YELLOWCOLOR + mChatInfo.playerName + "[-] " + GlobelManager.YELLOWCOLOR + "VIP" + mChatInfo.vip.ToString() + ": " + GlobelManager.BULECOLOR + mChatInfoMsg.msg;
                }

                RollNoticeInfo mNotice = new RollNoticeInfo()
                {
                    msg = mShowTextTxt,
                    type = mChatInfo.type,
                    rollNum = mChatInfo.num,
                    endTime = mChatInfo.endTime,
                    waitTime = mChatInfo.waitTime,
                };
                GameManager.instrance.mNoticList.Add(mNotice);
                // Sort uses RollNoticeInfo's default comparer, so the new notice's place in the
                // queue depends on that ordering, not on arrival.
                GameManager.instrance.mNoticList.Sort();
                // Playback is started only when this notice is the sole queued entry; with more
                // entries nothing is started here.
                if (GameManager.instrance.mNoticList.Count == 1)
                {
                    // The display target is chosen in order: the hall view if present, else the
                    // battle scene, else GameManager's own notice control.
                    if (null != UIManager.instance && null != UIManager.instance.hallView)
                    {
                        UIManager.instance.hallView.SetNotice(0);

                    }
                    else if (null != BattleManager.instrance)
                    {
                        // The battle notice is created lazily once from the pool under
                        // BattleControl at local y 360, and DoAwake runs only on that creation.
                        if (null == BattleManager.instrance.notice)
                        {
                            BattleManager.instrance.notice = PoolManager.instrance.GetResource("UI_Notice", BattleControl.instrance.transform, -1);
                            BattleManager.instrance.notice.transform.localPosition = new Vector3(0, 360, 0);
                            BattleManager.instrance.notice.GetComponent<Notice>().DoAwake();
                        }
                        // The notice is deactivated and its play count is reset before ShowText,
                        // so playback restarts from the first notice each time.
                        BattleManager.instrance.notice.SetActive(false);
                        BattleManager.instrance.notice.GetComponent<Notice>().PLAYNUM = 0;
                        BattleManager.instrance.notice.GetComponent<Notice>().ShowText();

                    }
                    else
                    {
                        GameManager.instrance.noticePlayNum = 0;
                        GameManager.instrance.SetNoticeBackControl(true);
                    }
                }
            }
        }

        // Nulling the locals and the stream parameter only drops these references; the caller's
        // stream is not closed here.
        mChatInfo = null;
        mChatInfoMsg = null;
        m = null;
        // Clears the waiting state on every path through this handler, including private messages.
        GameManager.instrance.WaitServier(false);
    }


    /// <summary> 接受聊天玩家信息  </summary>
    /// <param name="m"></param>
    private void OnReceiveChatPlayerData(ProtoBuf.Meta.RuntimeTypeModel ser, MemoryStream m)
    {
        ChatPlayerInfoMsg mChatInfoMsg = new ChatPlayerInfoMsg();
        ser.Deserialize(m, mChatInfoMsg, mChatInfoMsg.GetType());

        Debugger.Log(string.Format("接受聊天玩家信息 "), "#00f0ff");

        ChatPlayerInfo mChatInfo = new ChatPlayerInfo();
        mChatInfo.heroId1 = mChatInfoMsg.heroId1;
        mChatInfo.heroId2 = mChatInfoMsg.heroId2;
        mChatInfo.heroId3 = mChatInfoMsg.heroId3;
        mChatInfo.fightCapacity = mChatInfoMsg.fightCapacity;
        mChatInfo.playerId = mChatInfoMsg.playerId;
        mChatInfo.playerName = mChatInfoMsg.playerName;
        mChatInfo.vip = mChatInfoMsg.vip;

        // Unity's object truth test means a destroyed hall view is also treated as absent, and the
        // reply is then dropped without opening any UI.
        if (UIManager.instance.hallView)
        {
            UIManager.instance.hallView.OpenAddFriendUI(mChatInfo);
        }

        GameManager.instrance.WaitServier(false);
        mChatInfoMsg = null;
        mChatInfo = null;
        m = null;
    }


    /// <summary> 获取聊天内容列表 </summary>
    void OnReceiveChatFriendContent(ProtoBuf.Meta.RuntimeTypeModel ser, MemoryStream m)
    {
        resChatInfosMsg mChatInfoMsg = new resChatInfosMsg();
        ser.Deserialize(m, mChatInfoMsg, mChatInfoMsg.GetType());
        Debugger.Log(string.Format("获取聊天内容 "), "#00f0ff");

        // The friend conversation is replaced, not merged, so an empty reply leaves it empty.
        // waitTime and gangLogType are not copied on this path.
        UIManager.instance.friendChatMsgList.Clear();
        int chatLeg = mChatInfoMsg.chatInfos.Count;
        for (int i = 0; i < chatLeg; ++i)
		{
            ChatInfo mChatInfo = new ChatInfo();
            mChatInfo.playerId = mChatInfoMsg.chatInfos[i].playerId;
            mChatInfo.playerName = mChatInfoMsg.chatInfos[i].playerName;
            mChatInfo.vip = mChatInfoMsg.chatInfos[i].vip;
            mChatInfo.type = mChatInfoMsg.chatInfos[i].type;
            mChatInfo.msg = mChatInfoMsg.chatInfos[i].msg;
            mChatInfo.chatTime = mChatInfoMsg.chatInfos[i].chatTime + GlobelManager.CHAT_TIMER;
            mChatInfo.num = mChatInfoMsg.chatInfos[i].num;
            mChatInfo.endTime = mChatInfoMsg.chatInfos[i].endTime;

            UIManager.instance.friendChatMsgList.Add(mChatInfo);

            mChatInfo = null;
		}

        // Raised once after the whole list is rebuilt, with no arguments; listeners read
        // friendChatMsgList themselves.
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ShowFriendMail), new object[] { });

        GameManager.instrance.WaitServier(false);
        mChatInfoMsg = null;
        m = null;
    }

    /// <summary> 聊天返回消息数组   </summary>
    /// <param name="m"></param>
    void OnRecriveWorldChatInfo(ProtoBuf.Meta.RuntimeTypeModel ser, MemoryStream m)
    {
        resChatInfosMsg mChatInfoMsg = new resChatInfosMsg();
        ser.Deserialize(m, mChatInfoMsg, mChatInfoMsg.GetType());

        // All five channel lists are emptied before the rebuild. No branch below adds type 8, so
        // ChatTeamList stays empty after this handler.
        GameManager.instrance.ChatInfoList.Clear();
        GameManager.instrance.ChatTrumpertipList.Clear();
        GameManager.instrance.ChatCurrentList.Clear();
        GameManager.instrance.ChatUnionList.Clear();
        GameManager.instrance.ChatTeamList.Clear();
        for (int k = 0; k < mChatInfoMsg.chatInfos.Count; ++k)
        {
            ChatInfo mChatInfo = new ChatInfo();
            mChatInfo.playerId = mChatInfoMsg.chatInfos[k].playerId;
            mChatInfo.playerName = mChatInfoMsg.chatInfos[k].playerName;
            mChatInfo.vip = mChatInfoMsg.chatInfos[k].vip;
            mChatInfo.type = mChatInfoMsg.chatInfos[k].type;
            mChatInfo.msg = mChatInfoMsg.chatInfos[k].msg;
            mChatInfo.chatTime = mChatInfoMsg.chatInfos[k].chatTime + GlobelManager.CHAT_TIMER;
            mChatInfo.num = mChatInfoMsg.chatInfos[k].num;
            mChatInfo.endTime = mChatInfoMsg.chatInfos[k].endTime;

            // Same routing as the live handler, minus the team case; items are appended in reply
            // order, so the cap drops the earliest ones first.
            if (mChatInfo.type == 1)                //当前聊天添加
            {
                GameManager.instrance.ChatCurrentList.Add(mChatInfo);
                if (GameManager.instrance.ChatCurrentList.Count > GlobelManager.CHAT_MAX_NUM)
                {
                    GameManager.instrance.ChatCurrentList.RemoveAt(0);
                }
            }
            else if (mChatInfo.type == 2)           //当前和喇叭聊天添加
            {
                GameManager.instrance.ChatTrumpertipList.Add(mChatInfo);
                if (GameManager.instrance.ChatTrumpertipList.Count > GlobelManager.CHAT_MAX_NUM)
                {
                    GameManager.instrance.ChatTrumpertipList.RemoveAt(0);
                }
                GameManager.instrance.ChatCurrentList.Add(mChatInfo);
                if (GameManager.instrance.ChatCurrentList.Count > GlobelManager.CHAT_MAX_NUM)
                {
                    GameManager.instrance.ChatCurrentList.RemoveAt(0);
                }
            }
            else if (mChatInfo.type == 6 || mChatInfo.type == 7)          //工会聊天单独添加
            {
                GameManager.instrance.ChatUnionList.Add(mChatInfo);
                if (GameManager.instrance.ChatUnionList.Count > GlobelManager.CHAT_MAX_NUM)
                {
                    GameManager.instrance.ChatUnionList.RemoveAt(0);
                }
            }

            // Uses the same filter as the live path: world broadcasts and types 7 and 8 stay out
            // of the general list.
            if (mChatInfo.type != 5 && mChatInfo.type != 7 && mChatInfo.type != 8)        //除开全服广播
            {
                GameManager.instrance.ChatInfoList.Add(mChatInfo);
                if (GameManager.instrance.ChatInfoList.Count > GlobelManager.CHAT_MAX_NUM)
                {
                    GameManager.instrance.ChatInfoList.RemoveAt(0);
                }
            }
            mChatInfo = null;
        }

        // Unlike the other three handlers, this one does not call WaitServier(false) and raises no
        // event; the rebuilt lists are only read when something else next uses them.
        mChatInfoMsg = null;
        m = null;

    }


}
