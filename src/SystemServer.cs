/*
 * Handles the server's replies for the client's system features: mail, game notices, recharge,
 * countdown timers, daily data, heartbeat, error codes, sign-in, redeem codes, idle hang-up
 * rewards, rankings, red points, account binding and config. The constructor binds each reply
 * command id to one handler. Most handlers create a fresh protobuf message, fill it from the
 * payload stream with the RuntimeTypeModel, and write the result into shared static state on
 * GameManager (mail lists, uInfo, red-point map, rank caches, config) or UIManager. The UI is
 * updated through NotifyManager.RaiseEventHandle events named after FunctionAction values, or
 * directly when the current uiState is the affected panel. Several handlers depend on each other's
 * state: the mail handlers all work on mailList and friendMailList, which OnReceiverMail fills,
 * and the hang-up reward and exchange handlers request the hang-up view again after they finish.
 * Most handlers end by calling GameManager.instrance.WaitServier(false).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using UnityEngine;
using ProtoBuf.Meta;
using selvavel.proto.message;

/// <summary>
/// Client-side dispatcher for system reply commands. It has no fields of its own, so all the state
/// it touches lives in GameManager, UIManager, GuideManager and the other singletons.
/// </summary>
public class SystemServer : TcpServer
{
	/// <summary>
	/// Pairs each reply command id with its handler through the base class's AddCommandHandler.
	/// Every handler has the same (RuntimeTypeModel, MemoryStream) signature, so the base can call
	/// any of them the same way.
	/// </summary>
	public SystemServer()
	{
        // 同步
        AddCommandHandler(Cmd.CMD_BACK_SYS_CURR_TIME, OnReceiveSysCurrTime); 
		AddCommandHandler(Cmd.CMD_BACK_SYN_COUNT_TIME, OnReceiveSyncTime);
        AddCommandHandler(Cmd.CMD_BACK_SYSTEM_NOTICE, OnReceiveSysNotice);
        AddCommandHandler(Cmd.CMD_BACK_PLAYER_CHARGE, OnReceivePlayerCharge);

        AddCommandHandler(Cmd.CMD_BACK_FALSE_FIRST_CHARGE, OnReceiveFalseFirstRecharge);
        AddCommandHandler(Cmd.CMD_BACK_GAME_NOTICE_TITLE_SEND, OnReceiveNoticeTitle);
        AddCommandHandler(Cmd.CMD_BACK_GAME_NOTICE_CONTENT_SEND, OnReceiveNoticeContent);
        AddCommandHandler(Cmd.CMD_BACK_GAME_NOTICE_SYNC_SEND, OnReceiveSyncGameNoticeTitle);
        AddCommandHandler(Cmd.CMD_BACK_REDEEM_CODE, OnReceiveRedeemCode);
        AddCommandHandler(Cmd.CMD_BACK_ERROR, OnReceiveErrorCode);
        AddCommandHandler(Cmd.CMD_BACK_GAME_SIGN_INFO, OnReceiveSignInfo);
        AddCommandHandler(Cmd.CMD_BACK_GAME_SIGN_RESULT, OnReceiveSignResult);
        AddCommandHandler(Cmd.CMD_BACK_MAIL_SEND_MAIL, OnReceiverMail);
        AddCommandHandler(Cmd.CMD_BACK_MAIL_READ_MAIL, OnReceiverReadMail);
        AddCommandHandler(Cmd.CMD_BACK_RECEIE_ATTACHMENT, OnReceiverReceieAttachment);
        AddCommandHandler(Cmd.CMD_BACK_MAIL_DELETE_MAIL, OnReceiverDeleteMail);
        AddCommandHandler(Cmd.CMD_BACK_MAIL_READ_ALL, OnReceiverReadAllMail);
        AddCommandHandler(Cmd.CMD_BACK_HEART_BEAT, OnReceiveHeartBeat);        
        AddCommandHandler(Cmd.CMD_BACK_SYN_DAILY_DATA, OnReceiveDailyData);
        AddCommandHandler(Cmd.CMD_BACK_GAME_HANG_UP_SHOW, OnReceiveHangUpShow);
        AddCommandHandler(Cmd.CMD_BACK_GAME_HANG_UP_REWARD, OnReceiveHangUpReward);        
        AddCommandHandler(Cmd.CMD_BACK_GAME_HANG_UP_EXCHANGE, OnReceiveHangUpItem);
        AddCommandHandler(Cmd.CMD_BACK_RANK_INFO, OnReceiveRankInfo);

        AddCommandHandler(Cmd.CMD_BACK_SYN_RED_POINT, OnReceiveRedPoint);

        AddCommandHandler(Cmd.CMD_BACK_BIND_PHONE, OnReceiveAccountBind);


        AddCommandHandler(Cmd.CMD_BACK_CONFIG_INFO_SEND, OnReceiveConfigData);

    }

    // 收到新邮件
    void OnReceiverMail(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收到邮件", "#00f0ff");

        // protobuf-net's Deserialize, given an existing instance, fills that instance from the
        // stream and returns it. Most handlers below open with this same pattern.
        MailInfo mailInfo = new MailInfo();
        ser.Deserialize(m, mailInfo, mailInfo.GetType());

        // Copies the message into a MailData, splitting the '#'-joined attachment fields into
        // arrays.
        MailData md = GetMailInfo(mailInfo);

        // The mail red-point flag is raised for every incoming mail, friend mail included, before
        // the code decides which store the mail goes to.
        GameManager.instrance.redPointState[BtnTipStyle.BtnEmail] = true;

        // Mail with sender 0, and mail of type 2 or 3, goes to the flat mailList keyed by mail id;
        // all other mail is grouped per sender in friendMailList. Example: senderId 0 with type 1
        // lands in mailList, while senderId 57 with type 1 lands under key 57 in friendMailList.
        if (md.senderId == 0 || md.type == 2 || md.type == 3)
        {
            GameManager.mailList.Add(md.mailId, md);

            // The mail button tip event is raised only while the city panel is showing; on any
            // other panel only the stored red-point flag changes.
            if (UIManager.instance != null && UIManager.instance.uiState == UIState.UI_Citypanel)
            {
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), BtnTipStyle.BtnEmail);
            }
        }
        else
        {
            // The mail goes into the sender's existing inner dictionary, or into a new dictionary
            // that holds just this mail. Inner dictionaries are keyed by mail id.
            if (GameManager.friendMailList.ContainsKey(md.senderId))
            {
                GameManager.friendMailList[md.senderId].Add(md.mailId, md);
            }
            else
            {
                Dictionary<int, MailData> dic = new Dictionary<int, MailData>();
                dic.Add(md.mailId, md);
                GameManager.friendMailList.Add(md.senderId, dic);
            }

            // Friend mail raises the friend button tip on the city panel, or rebuilds an open
            // friend panel through its View.InitPage.
            if (UIManager.instance != null)
            {
                if (UIManager.instance.uiState == UIState.UI_Citypanel)
                {
                    NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), BtnTipStyle.BtnFriend);
                }
                else if (UIManager.instance.uiState == UIState.UI_FriendPanel)
                {
                    UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
                }
            }
        }
        // These assignments clear only local references; the caller's stream and the stored
        // MailData are not affected. The same holds for the null assignments at the end of the
        // handlers below.
        mailInfo = null;
        md = null;
        m = null;
        GameManager.instrance.WaitServier(false);
    }

    // 阅读邮件反馈
    void OnReceiverReadMail(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收阅读邮件", "#00f0ff");

        ResReadMailMsg r = new ResReadMailMsg();
        ser.Deserialize(m, r, r.GetType());

        // Only result 1 changes the stored mail. The panel refresh after this block runs whatever
        // the result is.
        if (r.result == 1)
        {
            // The current panel, not the mail itself, decides which store is searched: the city
            // panel looks only in mailList, and the friend panel looks only in friendMailList.
            if (UIManager.instance.uiState == UIState.UI_Citypanel)
            {
                if (GameManager.mailList.ContainsKey(r.mailId))
                {
                    // The open event is raised while the entry is still present in mailList,
                    // before it is marked or removed.
                    NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_MailOpen), r.mailId, r.type);

                    // A del of 0 keeps the mail and marks it read (state 1); any other value
                    // removes it from mailList.
                    if (r.del == 0)
                    {
                        GameManager.mailList[r.mailId].state = 1;
                    }
                    else
                    {
                        GameManager.mailList.Remove(r.mailId);                        
                    }
                }
            }
            else if (UIManager.instance.uiState == UIState.UI_FriendPanel)
            {
                // Searches each sender's dictionary in turn and stops at the first one that holds
                // the mail id.
                foreach (KeyValuePair<int, Dictionary<int, MailData>> kvp in GameManager.friendMailList)
                {
                    if (kvp.Value.ContainsKey(r.mailId))
                    {
                        kvp.Value[r.mailId].state = 1;
                        break;
                    }
                }
            }
        }

        // An open friend panel rebuilds itself; on any other panel the mail button tip event is
        // raised instead.
        if (UIManager.instance.uiState == UIState.UI_FriendPanel)
        {
            UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
        }
        else
        {
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), BtnTipStyle.BtnEmail);
        }

        GameManager.instrance.WaitServier(false);

        r = null;
        m = null;
    }

    // 领取附件
    void OnReceiverReceieAttachment(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收领取附件", "#00f0ff");

        ResReceiveAttachmentMsg r = new ResReceiveAttachmentMsg();
        ser.Deserialize(m, r, r.GetType());

        // On result 1, the rewards are rebuilt from the stored mail's parallel arrays, where
        // itemId[i], itemNum[i] and itemType[i] together describe one reward. The three arrays
        // must therefore be the same length and hold integer strings. Example: itemId
        // {"101","102"}, itemNum {"5","1"} and itemType {"1","2"} give 101 x5 of type 1 and 102 x1
        // of type 2.
        if (r.result == 1)
        {
            if (GameManager.mailList.ContainsKey(r.mailId))
            {
                List<ArenRewardItem> itemList = new List<ArenRewardItem>();

                for (int i = 0; i < GameManager.mailList[r.mailId].itemId.Length; i++)
                {
                    ArenRewardItem item = new ArenRewardItem();
                    item.id = int.Parse(GameManager.mailList[r.mailId].itemId[i]);
                    item.itemNum = int.Parse(GameManager.mailList[r.mailId].itemNum[i]);
                    item.type = (RewardType)(int.Parse(GameManager.mailList[r.mailId].itemType[i]));
                    itemList.Add(item);                   
                }
                GameManager.instrance.GetShowRewardUI(UIManager.instance.transform, itemList, null);
                // Marking the attachment as taken makes OnReceiverReadAllMail skip this mail's
                // rewards later.
                GameManager.mailList[r.mailId].haveReceiveAttachment = 1;
            }
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_MailMenu), false);

            // An empty mailList clears the mail red point outright.
            if (GameManager.mailList.Count == 0)
            {
                GameManager.instrance.redPointState[BtnTipStyle.BtnEmail] = false;
            }
            else
            {
                // When mail is present, the flag is cleared and then set again only if some entry
                // in mailList still has state 0. Friend mail is not considered here.
                GameManager.instrance.redPointState[BtnTipStyle.BtnEmail] = false;
                foreach (KeyValuePair<int, MailData> kvp in GameManager.mailList)
                {
                    if (kvp.Value.state == 0)
                    {
                        GameManager.instrance.redPointState[BtnTipStyle.BtnEmail] = true;
                        break;
                    }
                }
            }
        }

        // The BtnEnerBg tip event and the wait release run whatever the result is.
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), BtnTipStyle.BtnEnerBg);
        GameManager.instrance.WaitServier(false);

        r = null;
        m = null;
    }

    // 删除邮件
    void OnReceiverDeleteMail(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收删除邮件", "#00f0ff");

        // The reply is decoded as ReqDeleteMailMsg and carries two id lists, mailIds and
        // sysMailIds, which the two loops handle in the same way.
        ReqDeleteMailMsg d = new ReqDeleteMailMsg();
        ser.Deserialize(m, d, d.GetType());

        int length = d.mailIds.Count;

        // Each id is removed from mailList if it is there, and every such removal raises a refresh
        // event. Otherwise the id is removed from the first sender dictionary in friendMailList
        // that holds it, with no refresh event. An id found in neither store is ignored.
        for (int i = 0; i < length; i++)
        {
            if (GameManager.mailList.ContainsKey(d.mailIds[i]))
            {
                GameManager.mailList.Remove(d.mailIds[i]);
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_MailRefresh));
            }
            else
            {
                foreach (KeyValuePair<int, Dictionary<int, MailData>> kvp in GameManager.friendMailList)
                {
                    if (kvp.Value.ContainsKey(d.mailIds[i]))
                    {
                        kvp.Value.Remove(d.mailIds[i]);
                        break;
                    }
                }
            }
        }

        length = d.sysMailIds.Count;

        for (int i = 0; i < length; i++)
        {
            if (GameManager.mailList.ContainsKey(d.sysMailIds[i]))
            {
                GameManager.mailList.Remove(d.sysMailIds[i]);
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_MailRefresh));
            }
            else
            {
                foreach (KeyValuePair<int, Dictionary<int, MailData>> kvp in GameManager.friendMailList)
                {
                    if (kvp.Value.ContainsKey(d.sysMailIds[i]))
                    {
                        kvp.Value.Remove(d.sysMailIds[i]);
                        break;
                    }
                }
            }
        }

        // The mail tip event is raised once, after both lists, no matter how many ids were
        // removed.
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), BtnTipStyle.BtnEmail);
        GameManager.instrance.WaitServier(false);
        d = null;
        m = null;
    }

    // 一键读取邮件
    void OnReceiverReadAllMail(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收一键读取邮件", "#00f0ff");

        // addedItems records which item ids already have a line in items, so the same id appearing
        // in several mails is added into one reward line.
        List<int> addedItems = new List<int>();
        List<ArenRewardItem> items = new List<ArenRewardItem>();

        foreach (KeyValuePair<int, MailData> kvp in GameManager.mailList)
        {
            // Only mail that has an attachment not yet taken adds rewards. Even so, every mail in
            // mailList is marked read and taken below, including mail with no attachment.
            if (kvp.Value.haveAttachment == 1 && kvp.Value.haveReceiveAttachment == 0)
            {
                for (int i = 0; i < kvp.Value.itemId.Length; i++)
                {
                    // Rewards are merged by item id alone. Example: mail A holding 101 x2 and mail
                    // B holding 101 x3 give one line, 101 x5, whose type comes from the first
                    // occurrence (A).
                    if (!addedItems.Contains(int.Parse(kvp.Value.itemId[i])))
                    {
                        addedItems.Add(int.Parse(kvp.Value.itemId[i]));
                        ArenRewardItem item = new ArenRewardItem();
                        item.id = int.Parse(kvp.Value.itemId[i]);
                        item.itemNum = int.Parse(kvp.Value.itemNum[i]);
                        item.type = (RewardType)(int.Parse(kvp.Value.itemType[i]));
                        items.Add(item);
                    }
                    else
                    {
                        int length = items.Count;
                        for (int j = 0; j < length; j++)
                        {
                            if (items[j].id == int.Parse(kvp.Value.itemId[i]))
                            {
                                items[j].itemNum += int.Parse(kvp.Value.itemNum[i]);
                                break;
                            }
                        }
                    }
                }
            }

            // All of mailList is marked read and taken; friendMailList is left untouched.
            kvp.Value.state = 1;
            kvp.Value.haveReceiveAttachment = 1;
        }

        // The reward window opens only when at least one reward was gathered.
        if (items.Count > 0)
        {
            GameManager.instrance.GetShowRewardUI(UIManager.instance.transform, items, null);
        }

        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_MailRefresh));
        GameManager.instrance.WaitServier(false);
        m = null;
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), BtnTipStyle.BtnEnerBg);
    }

    /// <summary>
    /// Title replies are dropped without reading the payload. In this class, notice titles are
    /// stored only by OnReceiveSyncGameNoticeTitle.
    /// </summary>
    void OnReceiveNoticeTitle(RuntimeTypeModel ser, MemoryStream m)
    {
        m = null;
    }

    // 请求公告内容
    void OnReceiveNoticeContent(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收游戏公告内容", "#00f0ff");

        ResGameNoticeContentMsg r = new ResGameNoticeContentMsg();
        ser.Deserialize(m, r, r.GetType());

        // Checks whether a notice with the same id is already stored. A repeated reply for a known
        // notice adds nothing, but it still raises the text event below.
        bool isContain = false;
        for (int i = 0; i < GameManager.gameNoticeContentList.Count; i++)
        {
            GameNoticeContent item = GameManager.gameNoticeContentList[i];
            if (r.id == item.id)
            {
                isContain = true;
            }
            item = null;
        }

        if (!isContain)
        {
            GameNoticeContent tempContent = new GameNoticeContent();
            tempContent.id = r.id;
            tempContent.content = r.content;
			tempContent.type = r.type;
			// startTime and endTime each keep five characters starting at index 5, so a non-empty
			// value needs at least ten characters. A null or empty value leaves the field
			// unassigned.
			if(!string.IsNullOrEmpty(r.startTime))
            	tempContent.startTime = r.startTime.Substring(5, 5);
			if(!string.IsNullOrEmpty(r.endTime))
            	tempContent.endTime = r.endTime.Substring(5, 5);
            tempContent.days = r.days;
            if(!string.IsNullOrEmpty(r.awards))
                tempContent.itemList = MyTool.GetXmlSecondaryChildToString(r.awards);

            // Type 3 notices are not added to gameNoticeContentList. Instead, the hall opens a
            // system notice tip given the number of child entries in the content, and the notice's
            // texture is loaded. Notices of every other type are appended to the list.
            if (tempContent.type == 3)
            {
                List<string> contents = MyTool.GetXmlChildToString(tempContent.content);
                HallView.instance.OpenSystemNoticeTip(contents.Count);
                GameManager.instrance.LoadGameTexture(tempContent);
                contents = null;
            }
            else
            {
                GameManager.gameNoticeContentList.Add(tempContent);
            }
            
            tempContent = null;
        }

        // The text event carries only the notice id and is raised only on the city panel.
        if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_Citypanel)
        {
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_GameNoticeText), r.id);            
        }

        GameManager.instrance.WaitServier(false);
        r = null;
        m = null;
    }

    // 同步
    void OnReceiveSyncGameNoticeTitle(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收步需要更新的游戏公告", "#00f0ff");

        SyncGameNoticeTitleMsg r = new SyncGameNoticeTitleMsg();
        ser.Deserialize(m, r, r.GetType());

        // isWait records whether this message caused any notice content request.
        bool isWait = false;

        for (int i = 0, length = r.titles.Count; i < length; i++)
        {
            GameNoticeTitleInfo tempTitle = new GameNoticeTitleInfo();
            tempTitle.id = r.titles[i].id;
            tempTitle.statu = r.titles[i].statu;
            tempTitle.title = r.titles[i].title;
            tempTitle.type = r.titles[i].type;

            // Type 3 titles are never stored as titles. When no guide is open, their content is
            // requested right away; titles of other types are appended to gameNoticeTitlelList as
            // received.
            if (tempTitle.type == 3)
            {
                if (!GuideManager.instance.OpenGuide)
                {
                    TcpSend.ReqGameNoticeContentMsg(tempTitle.id);
                    isWait = true;
                }
            }
            else
            {
                GameManager.gameNoticeTitlelList.Add(tempTitle);
            }

            tempTitle = null;
        }

		// The first-recharge popup is considered only when this message requested no content, the
		// player is above level 1, no guide is open and the city panel is showing.
		if(!isWait && GameManager.uInfo.level > 1 && !GuideManager.instance.OpenGuide && UIManager.instance.uiState == UIState.UI_Citypanel)
        {
			// 检查是否弹出首冲
			if((GameManager.uInfo.recharge == 0 && GameManager.uInfo.falseFirstChargeMark == 0) || (GameManager.uInfo.falseFirstCharge == 0 && GameManager.uInfo.falseFirstChargeMark == 1))
            {
                UIManager.instance.hallView.ShowFirstRecharge();

            }
        }

        // The notice refresh event and the wait release run in every case.
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshGameNotice));
        GameManager.instrance.WaitServier(false);
        r = null;
        m = null;
    }

    void OnReceiveSyncArenaNotice(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收步需要更新的游戏公告", "#00f0ff");

        ResArenaNotice r = new ResArenaNotice();
        ser.Deserialize(m, r, r.GetType());

        GameManager.instrance.arenaNotice.ret = r.ret;
        // openTime is rebuilt from the XML child list starting at index 1. The first kept entry is
        // used as it is, each later entry gets a ':' prefix, and a lone "0" becomes "00". Example:
        // children ["1","12","0"] give "12:00", and ["1","9","30"] give "9:30".
        List<string> times = MyTool.GetXmlChildToString(r.openTime);
        string openTime = string.Empty;
        for (int i = 1; i < times.Count; i++)
        {
            openTime += i == 1 ? times[i] : ":" + ((times[i] == "0" ? "00" : times[i]));
        }
        GameManager.instrance.arenaNotice.openTime = openTime;

        if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_Citypanel)
        {
            // Runs only on the city panel. If ret is 1, the tip has not been shown yet and no
            // guide is open, the arena notice opens with that time. Otherwise the bind-account
            // panel opens when isTourist or bingPhone is 0 and the guide is closed, and the
            // evaluate panel opens in all other cases.
            if(GameManager.instrance.arenaNotice.ret == 1 && !GameManager.instrance.isShowArenaTip && !GuideManager.instance.m_OpenGuide)
            {
                UIManager.instance.hallView.OpenArenaNotice(GameManager.instrance.arenaNotice.openTime);
            }
            else
            {
                if((GameManager.uInfo.isTourist == 0 || GameManager.uInfo.bingPhone == 0) && GuideManager.instance.IsCloseGuide())
                    UIManager.instance.hallView.OpenBingAccount();
                else
                    HallView.instance.OpenEvaluatePanel();
            }
        }
        r = null;
        m = null;
    }

    // 接收系统公告
    void OnReceiveSysNotice(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收系统公告", "#00f0ff");

        SysNoticeInfoMsg r = new SysNoticeInfoMsg();
        ser.Deserialize(m, r, r.GetType());

        // Only the public and self notice types produce output, shown as slow fly text. Any other
        // type is decoded and then dropped.
        switch (r.type)
        {
            case (int)E_SystemNoticeType.sys_public_notice:
            case (int)E_SystemNoticeType.sys_self_notice:
                if (UIManager.instance != null)
                {
                    UIManager.instance.CreateSlowFlyText(r.content);
                }
                break;
        }

        GameManager.instrance.WaitServier(false);
        r = null;
        m = null;
    }

    // 接收充值
    void OnReceivePlayerCharge(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收充值", "#00f0ff");

        resChargeMsg r = new resChargeMsg();
        ser.Deserialize(m, r, r.GetType());

        int result = r.result;
        string firstCharge = r.isFirstCharge;
        int isMonthCard = r.isMonthCard;
        int diamond = r.diamond;
        int cardDay = r.cardDay;

        // 充值失败
        if (result == 0)
        {
            // Result 0 shows content text 1101. Results other than 0 and 1 show nothing.
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1101));
        }
        // 充值成功
        else if (result == 1)
        {
            // On the recharge panel, the outcome goes to that panel's listeners (first-charge
            // string, card kind and diamonds) and the panel's buy wait is stopped. This branch
            // does not update the uInfo card days or the recharge record.
            if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_RechargePanel)
            {
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_BuyMonthCard), firstCharge, isMonthCard, diamond);
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_StopWaitBuy), false);
            }
			else
			{
	            // Away from the recharge panel, card kind 1 stores cardDay in overplusDay and kind
	            // 2 stores it in seasonDay. Any other kind stores no days.
	            if (isMonthCard == 1)
	            {
	                GameManager.uInfo.overplusDay = cardDay;
	            }
	            else if (isMonthCard == 2)
	            {
	                GameManager.uInfo.seasonDay = cardDay;
	            }

	            // GetNewRecharge runs only when CheckRechargeChange returns false for the
	            // firstCharge string.
	            if (!GameManager.instrance.CheckRechargeChange(firstCharge))
	            {
	                GameManager.instrance.GetNewRecharge(firstCharge);
	            }
			}
        }

        // Any positive amount is reported to TalkingDataManager, whatever the result was.
        if (r.amount > 0)
        {
            TalkingDataManager.instance.RechargeSuccess();
        }


        GameManager.instrance.WaitServier(false);
        r = null;
        m = null;
    }

    /// <summary>
    /// 私服·首充领取返回
    /// </summary>
    void OnReceiveFalseFirstRecharge(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收私服·首充领取返回", "#00f0ff");

        ResFalseFirstChargeMsg r = new ResFalseFirstChargeMsg();
        ser.Deserialize(m, r, r.GetType());

        // sign is stored whatever its value. OnReceiveSyncGameNoticeTitle reads this same uInfo
        // field when it decides whether to show the first-recharge popup.
        GameManager.uInfo.falseFirstCharge = r.sign;

        // 充值成功
        if (r.sign == 1)
        {
            List<ArenRewardItem> itemList = new List<ArenRewardItem>();

            // The rewards come from the client's own noticeInfo.firstChargeGift, not from the
            // reply. Each row reads as [id, count, type code], so every row needs at least three
            // values.
            List<List<int>> conf = MyTool.GetXmlSecondaryChild(GameManager.instrance.noticeInfo.firstChargeGift);

            for (int i = 0; i < conf.Count; i++)
            {
                RewardType tempT = RewardType.None;
                // Type codes 1 to 9 map to reward types; any other code leaves RewardType.None.
                switch (conf[i][2])
                {
                    case 1:
                        tempT = RewardType.Item;
                        break;
                    case 2:
                        tempT = RewardType.Equip;
                        break;
                    case 3:
                        tempT = RewardType.Honor;
                        break;
                    case 4:
                        tempT = RewardType.Gold;
                        break;
                    case 5:
                        tempT = RewardType.Diamond;
                        break;
                    case 6:
                        tempT = RewardType.MagicStone;
                        break;
                    case 7:
                        tempT = RewardType.Exp;
                        break;
                    case 8:
                        tempT = RewardType.Essence;
                        break;
                    case 9:
                        tempT = RewardType.SoulMark;
                        break;
                }
                ArenRewardItem item = new ArenRewardItem();
                item.id = conf[i][0];
                item.itemNum = conf[i][1];
                item.type = tempT;
                itemList.Add(item);
            }

            // The reward window is parented under GuideManager's transform with content text 1358,
            // and the first-recharge button on CityView is then hidden.
            GameManager.instrance.GetShowRewardUI(GuideManager.instance.transform, itemList, null, XMLManager.GetContentDSTplt(1358), string.Empty);
            CityView.instance.m_firstRechargeBtn.SetActive(false);
        }

        GameManager.instrance.WaitServier(false);
        r = null;
        m = null;
    }


    // 接收系统当前时间
    void OnReceiveSysCurrTime(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收系统当前时间", "#00ff00");

        resSysCurTimeMsg r = new resSysCurTimeMsg();
        ser.Deserialize(m, r, r.GetType());

        // The value is narrowed to int before it is stored in curSysTime. This field is separate
        // from uInfo.sysCurrentTime, which the heartbeat and daily-data handlers set.
        GameManager.instrance.curSysTime = (int)r.sysCurTime;

        GameManager.instrance.WaitServier(false);
        r = null;
        m = null;
    }

    // 返回倒计时
	void OnReceiveSyncTime(RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log("接收返回倒计时", "#00ff00");

        ResTimeMsg r = new ResTimeMsg();
        ser.Deserialize(m, r, r.GetType());

        // r.type picks one timer; types not listed here are ignored.
        switch ((CountTimeType)r.type)
        {
            case CountTimeType.GoldLottery:
                {
                    // For both lottery timers, a time of 0 only raises the shop tip and the stored
                    // timer keeps its old value. A non-zero time replaces the stored value.
                    if (r.time == 0)
                    {
                        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), BtnTipStyle.BtnShop);
                    }
                    else
                    {
                        GameManager.uInfo.freeMoneyLottery = r.time;
                    }
                }
                break;

            case CountTimeType.DiamondLottery:
                {
                    if (r.time == 0)
                    {
                        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), BtnTipStyle.BtnShop);
                    }
                    else
                    {
                        GameManager.uInfo.freeDiamondLottery = r.time;
                    }
                }
                break;

            case CountTimeType.WorldTree:
                {
                    // The world-tree timer stores only positive times; zero or negative values are
                    // ignored.
                    if (r.time > 0)
                    {
                        GameManager.uInfo.gainTime = r.time;
                    }
                }
                break;
            // 体力
            case CountTimeType.Energy:
                {
                    if (r.time > 0)
                        GameManager.uInfo.enargyTime = r.time;
                    else if (r.time == 0)
                    {
                        // At 0, the energy timer restarts from MAX_PLAYER_ENARGY_TIME, but only
                        // while energy is below the current level's player_max_energy from the
                        // hero-exp table. At full energy the old value stays, and negative times
                        // are ignored.
                        if(GameManager.uInfo.enargy < XMLManager.GetBaseHeroexpDSTplt(GameManager.uInfo.level).player_max_energy)
                        {
                            GameManager.uInfo.enargyTime = GlobelManager.MAX_PLAYER_ENARGY_TIME;
                        }
                    }
                }
                break;

        }

		
        GameManager.instrance.WaitServier(false);
        r = null;
        m = null;
	}

    // 返回每日数据
    void OnReceiveDailyData(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收每日数据", "#00f0ff");

        SynDailyDataMsg r = new SynDailyDataMsg();
        ser.Deserialize(m, r, r.GetType());

        // Overwrites the player's daily counters and sign flag with the server's values.
        GameManager.uInfo.playerId = r.playerId;
        GameManager.uInfo.buyEnargyTimes = r.buyEnergyTimes;
        GameManager.uInfo.signDate = r.isSign;
        GameManager.uInfo.sysCurrentTime = r.sysCurrentTime + 600;   // 邮件会倒着跳时间。。
        GameManager.m_setCheckInItemDataFlag = true;

        GameManager.uInfo.exchangeGoldTimes = r.exchangeMoneyTimes;

        // 更新主动招募功能
        if(null != UIManager.instance && UIManager.instance.uiState == UIState.UI_ActivePanel)
        {
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RecruitRefreshData));
        }

        GameManager.instrance.WaitServier(false);
        r = null;

        // Daily reset: both soul-stone culture counters go back to 0 for every hero in heroDic and
        // every army in armyDic. This runs after the wait state has already been released.
        foreach (KeyValuePair<long, HeroInfo> kvp in GameManager.heroDic)
        {
            kvp.Value.soulStoneData.dailyCultureTimes = 0;
            kvp.Value.soulStoneData.dailyDiamondCultureTimes = 0;
        }

        foreach (KeyValuePair<long, ArmyInfo> kvp in GameManager.armyDic)
        {
            kvp.Value.soulStoneData.dailyCultureTimes = 0;
            kvp.Value.soulStoneData.dailyDiamondCultureTimes = 0;
        }

        // An open soul-mark panel rebuilds so that it shows the reset counters.
        if(null != UIManager.instance && UIManager.instance.uiState == UIState.UI_HeroSoulMark)
        {
            UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
        }

        m = null;
    }

    void OnReceiveHeartBeat(RuntimeTypeModel ser, MemoryStream m)
    {
        ResHeartBeatMsg r = new ResHeartBeatMsg();
        ser.Deserialize(m, r, r.GetType());

        // Resets the static heartbeat counter to 0 on each reply.
        GameManager.HeartBeatNum = 0;

        int tempSysCurrTime = r.systemTime;
        // The server time overwrites uInfo.sysCurrentTime directly, without the 600 that
        // OnReceiveDailyData adds.
        GameManager.uInfo.sysCurrentTime = tempSysCurrTime;
        // 检测网络状态
        if (null != BattleManager.instrance)
        {
            // Which disconnect flag is cleared depends on whether a BattleManager instance exists:
            // disconnectNet in battle, disconnectNetInHall otherwise.
            GameManager.instrance.disconnectNet = false;
        }
        else
        {
            GameManager.instrance.disconnectNetInHall = false;
        }
		// The heartbeat tip is hidden only outside battle.
		if(BattleManager.instrance == null)
		{ 
			GameManager.instrance.HideTip(ref GameManager.HeartBeatTip);
		}

        r = null;
        m = null;
    }

    // 接收错误码
    void OnReceiveErrorCode(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收错误码", "#00f0ff");

        ErrorCodeMsg r = new ErrorCodeMsg();
        ser.Deserialize(m, r, r.GetType());

        // The wait state is released first, so the early returns below also leave it released.
        GameManager.instrance.WaitServier(false);

        // Code 910227 inside battle recycles the settlement UI, clears elite state and battle
        // delegates, picks the next view from instanceType, restores timeScale to 1 and loads. The
        // handler then returns without showing any text.
        if(r.errorCode == 910227)
        {
            if(null != BattleManager.instrance)
            {
                if (null != BattleControl.instrance && null != BattleControl.instrance.m_uiSettlement)
                    PoolManager.instrance.RecycleResource(BattleControl.instrance.m_uiSettlement);

                StatusManager.EliteInfo.gTime = 0;
                StatusManager.EliteInfo.isAuto = false;
                MyBattleTool.ClearAllGameDelegate();
                // Instance types not listed in this chain leave switchId unchanged.
                if (GameManager.instrance.instanceType == InstanceType.instance_corper)
                {
                    GameManager.instrance.switchId = SwitchView.EnterCopter;
                }
                else if (GameManager.instrance.instanceType == InstanceType.instance_pve)
                {
                    GameManager.instrance.switchId = SwitchView.None;
                }
                else if (GameManager.instrance.instanceType == InstanceType.instance_pvp)
                {
                    GameManager.instrance.switchId = SwitchView.ArenaTour;
                }
                else if (GameManager.instrance.instanceType == InstanceType.instance_mineCapture || GameManager.instrance.instanceType == InstanceType.instance_mineCapturePVE)
                {
                    GameManager.instrance.switchId = SwitchView.MinePanel;
                }
                else if (GameManager.instrance.instanceType == InstanceType.instance_relicWar || GameManager.instrance.instanceType == InstanceType.instance_relicWarPVP)
                {
                    GameManager.instrance.switchId = SwitchView.RelicWar;
                }
                Time.timeScale = 1f;
                StatusManager.ClearEliteInfo();
                GameManager.instrance.JumpScene(GameState.Loading);
                GameManager.instrance.WaitServier(false);
                r = null;
                m = null;
                return;
            }
        }
        else
        {
            // Code 910058, and code 910124 while the RemanaWar panel is up, are only logged and
            // show no text.
            if (r.errorCode == 910058)
            {
                Debug.Log("PVP异常");
                return;
            }

            if (r.errorCode == 910124 && UIManager.instance.uiState == UIState.UI_RemanaWar)
            {
                Debug.Log("abyss 深渊 错误");
                return;
            }
        }

        string content;
        // An empty context falls back to the error table's description for the code. Equals is
        // called on context here, so context must not be null.
        if (r.context.Equals(string.Empty))
        {
            content = XMLManager.GetBaseErrorCodeDSTplt(r.errorCode).desc;
        }
        else
        {
            content = r.context;
        }

        // The text goes to the first one that exists of UIManager, BattleControl and GuideManager.
        // If none exists, the message is not shown.
        if (null != UIManager.instance)
        {
            UIManager.instance.CreateFlyText(content);
        }
        else if (null != BattleControl.instrance)
        {
            BattleControl.instrance.CreateFlyTextInBattle(content);
        }
        else if (null != GuideManager.instance)
        {
            GuideManager.instance.CreateFlyText(content);
        }

        // Reached only for 910227 outside battle, because the in-battle case returned earlier.
        // Sound stops, fightChoose becomes 1 and the game loads with no target view.
        if (r.errorCode == 910227)
        {
            NGUITools.StopSound();
            GameManager.instrance.switchId = SwitchView.None;
            GameManager.instrance.fightChoose = 1;
            GameManager.instrance.JumpScene(GameState.Loading);
            // Instance id 999999 sets the level to 1 and switches the guide off entirely. Any
            // other id closes the guide's click prompt and moves path 3 from step 4 to step 5.
            if (GameManager.instrance.instanceId == 999999)
            {
                GameManager.uInfo.level = 1;
                GuideManager.instance.SetMaskSwitch(false);
                GuideManager.instance.CloseTipObj();
                GuideManager.instance.canGuide = false;
                GuideManager.instance.OpenGuide = false;
            }
            else if (null != GuideManager.instance)
            {
                GuideManager.instance.CloseNeedClick();

                if (GuideManager.instance.pathIndex == 3 && GuideManager.instance.stepIndex == 4)
                {
                    ++GuideManager.instance.stepIndex;
                }
            }
        }

        // For codes 910195 and 910224, the game loads into the mine panel when in battle;
        // otherwise the mine view is requested again through ReqGodeMineShow.
        if (r.errorCode == 910195 || r.errorCode == 910224)
        {
            Debug.Log(Cmd.CMD_BACK_SYN_OTC_SKILL);
            if (BattleManager.instrance != null) 
            {
                GameManager.instrance.switchId = SwitchView.MinePanel;
                GameManager.instrance.JumpScene(GameState.Loading);
            }
            else 
            {
                TcpSend.ReqGodeMineShow();
            }
        }

        // These four codes always request the mine view again, whether or not a battle is running.
        if (r.errorCode == 910273 || r.errorCode == 910274 || r.errorCode == 910275 || r.errorCode == 910276)
        {
            TcpSend.ReqGodeMineShow();
        }

        GameManager.instrance.WaitServier(false);
        r = null;
        m = null;
    }

    //返回签到初始化数据
    void OnReceiveSignInfo(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("返回签到初始化数据", "#00f0ff");

        ResSignListMsg r = new ResSignListMsg();
        ser.Deserialize(m, r, r.GetType());

        // The whole check-in list is replaced: it is cleared, refilled from signMsg through
        // GetSignInfo, then sorted by SignInfo's default ordering.
        GameManager.checkInList.Clear();

        for (int i = 0, length = r.signMsg.Count; i < length; i++)
        {
            GameManager.checkInList.Add(GetSignInfo(r.signMsg[i]));
        }

        GameManager.checkInList.Sort();

        // hasCheckedIn is set to true even when the reply holds no entries.
        GameManager.instrance.hasCheckedIn = true;

        if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_WelfarePanel)
        {
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshCheckInData));
        }

        GameManager.instrance.WaitServier(false);
        r = null;
        m = null;
    }

    //签到成功
    void OnReceiveSignResult(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("签到成功", "#00f0ff");

        ResSignMsg r = new ResSignMsg();
        ser.Deserialize(m, r, r.GetType());

        // Today is marked as signed and signTimes goes up by one without checking r.result. The
        // result only decides the CheckInResult value sent below: 0 gives false, anything else
        // gives true.
        GameManager.uInfo.signDate = 1;
        ++GameManager.uInfo.signTimes;

        // signType 1 decrements repairTimes and shows content text 1097.
        if (r.signType == 1)
        {
            --GameManager.uInfo.repairTimes;
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1097));
        }

        // Clears welfare red-point slot 2 before the check-in tip event is raised.
        GameManager.instrance.welfareRedPointFlag[2] = 0;
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), BtnTipStyle.BtnCheckIn);  
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CheckInReward), r.signId, r.itemNum);
        NotifyManager.RaiseEventHandle("CheckInResult", (r.result == 0 ? false : true));
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_UpdateActiveData));
        GameManager.instrance.WaitServier(false);
        r = null;
        m = null;
    }

    void OnReceiveRedeemCode(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("兑换码返回", "#00f0ff");

        resRedeemCodeMsg r = new resRedeemCodeMsg();
        ser.Deserialize(m, r, r.GetType());

        int result = r.result;
        // Only result 1 shows rewards and raises GetGift with that result. Any other result only
        // releases the wait state.
        if(result == 1)
        {
            List<ArenRewardItem> itemList = new List<ArenRewardItem>();
			for (int i = 0,length = r.itemList.Count ; i < length ; i++ )
            {
                ArenRewardItem ite = new ArenRewardItem();
                // Rewards are taken directly from the reply, with each itemType cast to
                // RewardType.
                ite.id = r.itemList[i].itemId;
                ite.type = (RewardType)r.itemList[i].itemType;
                ite.itemNum = r.itemList[i].itemNum;
                itemList.Add(ite);
                ite = null;
            }
            GameManager.instrance.GetShowRewardUI(UIManager.instance.transform, itemList, null);

            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_GetGift), result);
        }
        GameManager.instrance.WaitServier(false);
        r = null;
        m = null;
    }

    //挂机页面显示返回
    void OnReceiveHangUpShow(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("挂机页面显示返回", "#00f0ff");

        ResHangUpShowMsg r = new ResHangUpShowMsg();
        ser.Deserialize(m, r, r.GetType());

        // The reply is copied into UIManager's gemHangUpShowInfo. Without a UIManager, nothing is
        // done apart from the wait release.
        if (null != UIManager.instance)
        {
            UIManager.instance.gemHangUpShowInfo.itemEndTime = r.itemEndTime;
            UIManager.instance.gemHangUpShowInfo.hangUpCount = r.hangUpCount;
            UIManager.instance.gemHangUpShowInfo.sysCurTime = r.sysCurTime;
            UIManager.instance.gemHangUpShowInfo.itemItemes = r.itemItemes;
            UIManager.instance.gemHangUpShowInfo.autoGainTimes = r.autoGainTimes;
            UIManager.instance.gemHangUpShowInfo.buyOrdinaryStone = r.buyOrdinaryStone;
            UIManager.instance.gemHangUpShowInfo.buyRareStone = r.buyRareStone;
            UIManager.instance.gemHangUpShowInfo.buyLegendStone = r.buyLegendStone;

            // The gem hang-up red flag is set only when hangUpCount equals the first value of the
            // capacity config entry; any other count clears it. Example: with capacity 10, a
            // hangUpCount of 10 sets the flag and 9 clears it.
            if(r.hangUpCount == XMLManager.GetBaseConfigDSTplt("capacity").config_value[0])
            {
                UIManager.instance.m_gemHangUpRedFlag = true;
            }
            else
            {
                UIManager.instance.m_gemHangUpRedFlag = false;
            }

            // Exactly one of three things happens: an open hang-up panel rebuilds, a request that
            // came from the hall opens the panel, or the two button tips are raised.
            if(UIManager.instance.uiState == UIState.UI_GemHangupPanel)
            {
                UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
            }
            else if(UIManager.instance.m_gemHangUpReqType == ActivityRequestType.Hall)
            {
                // 从大厅一键领取
                UIManager.instance.SetState(UIState.UI_GemHangupPanel, false);
            }
            else
            {
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), BtnTipStyle.BtnGemHangup);
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), BtnTipStyle.BtnGainPanel);
            }
        }
        GameManager.instrance.WaitServier(false);

        r = null;
        m = null;
    }

    // 挂机奖励领取返回
    void OnReceiveHangUpReward(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("挂机奖励领取返回", "#00f0ff");

        ResHangUpGainMsg r = new ResHangUpGainMsg();
        ser.Deserialize(m, r, r.GetType());

        // Repeated itemIds are summed into one line, and every line is typed RewardType.Item.
        // Example: entries (301,2), (302,1), (301,4) give 301 x6 and 302 x1.
        List<ArenRewardItem> itemList = new List<ArenRewardItem>();
        List<int> addedItems = new List<int>();
        int length = r.itemList.Count;
        int length2 = 0;
        for (int i = 0; i < length; i++)
        {
            if (!addedItems.Contains(r.itemList[i].itemId))
            {
                ArenRewardItem item = new ArenRewardItem();
                item.id = r.itemList[i].itemId;
                item.itemNum = r.itemList[i].num;
                item.type = RewardType.Item;
                itemList.Add(item);
                addedItems.Add(r.itemList[i].itemId);
                item = null;
            }
            else
            {
                length2 = itemList.Count;
                for (int j = 0; j < length2; j++)
                {
                    if (itemList[j].id == r.itemList[i].itemId)
                    {
                        itemList[j].itemNum += r.itemList[i].num;
                        break;
                    }
                }
            }
        }

        if (null!= UIManager.instance)
        {
            GameManager.instrance.GetShowRewardUI(UIManager.instance.transform, itemList, null);
        }

        // Clears isWaitReceive if it was set.
        if (GameManager.instrance.isWaitReceive)
        {
            GameManager.instrance.isWaitReceive = false;
        }
        GameManager.instrance.WaitServier(false);
        // The request type is reset to None before the view is requested again with true, so the
        // next OnReceiveHangUpShow call does not take its hall branch.
        UIManager.instance.m_gemHangUpReqType = ActivityRequestType.None;
        TcpSend.ReqGameHangUpShow(true);
        r = null;
        m = null;
    }

    //挂机晶元兑换结果返回
    void OnReceiveHangUpItem(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("挂机晶元兑换结果返回", "#00f0ff");

        ResRandomItemGiftMsg r = new ResRandomItemGiftMsg();
        ser.Deserialize(m, r, r.GetType());
        
        if (null != UIManager.instance)
        {
            // Each added item becomes a two-value list [itemId, num], which goes to
            // OpenDisplayPanel4 together with r.num.
            List<List<int>> itemList = new List<List<int>>();
            for (int i = 0; i < r.addItems.Count; i++)
            {
                List<int> temp = new List<int>();
                temp.Add(r.addItems[i].itemId);
                temp.Add(r.addItems[i].num);
                itemList.Add(temp);
                temp = null;
            }

            UIManager.instance.OpenDisplayPanel4(itemList, r.num);
            itemList = null;
        }

        if (GameManager.instrance.isWaitReceive)
        {
            GameManager.instrance.isWaitReceive = false;
        }
        GameManager.instrance.WaitServier(false);
        // The same reset of the request type and the same view re-request as after a hang-up
        // reward.
        UIManager.instance.m_gemHangUpReqType = ActivityRequestType.None;
        TcpSend.ReqGameHangUpShow(true);
        r = null;
        m = null;
    }

    //排行榜信息返回
    void OnReceiveRankInfo(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("排行榜信息返回", "#00f0ff");

        ResRankInfoMsg r = new ResRankInfoMsg();
        ser.Deserialize(m, r, r.GetType());

        // With the ladder panel open, the whole reply goes to that panel's RefreshPage with 2 and
        // nothing is cached. Otherwise the rank list and the player's own rank and value are
        // cached per rank type, replacing any earlier entries for that type.
        if (UIManager.instance.uiState == UIState.UI_LadderPanel)
        {
            UIManager.instance.m_lastPanel.GetComponent<View>().RefreshPage(2, r);
        }
        else
        {
            // 刷新排行榜数据
            if (GameManager.instrance.RankDic.ContainsKey((int)r.type))
            {
                GameManager.instrance.RankDic[(int)r.type] = r.ranks;
            }
            else
            {
                GameManager.instrance.RankDic.Add((int)r.type, r.ranks);
            }

            // 刷新我的排名
            RankInfo tempRankInfo = new RankInfo();
            tempRankInfo.myRank = r.self.rank;
            tempRankInfo.myValue = r.self.value;

            if (GameManager.instrance.RankMyDic.ContainsKey((int)r.type))
            {
                GameManager.instrance.RankMyDic[(int)r.type] = tempRankInfo;
            }
            else
            {
                GameManager.instrance.RankMyDic.Add((int)r.type, tempRankInfo);
            }

            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshRank));
        }

        GameManager.instrance.WaitServier(false);
        r = null;
        m = null;
    }

    // 红点信息同步
    void OnReceiveRedPoint(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("红点提示", "#00f0ff");

        SyncRedPointMsg r = new SyncRedPointMsg();
        ser.Deserialize(m, r, r.GetType());

        // Each entry adds or overwrites its button's flag in redPointState, where state 0 means
        // false and any other value means true. When a UIManager exists, the tip event is also
        // raised with that button and flag. Example: type 5 with state 2 stores true for
        // (BtnTipStyle)5. Unlike most handlers, this one never calls WaitServier.
        for (int i = 0, length = r.RedPointMsg.Count; i < length; i++)
        {
            Debug.Log("info.RedPointMsg[i].type = " + (BtnTipStyle)r.RedPointMsg[i].type + ", " + r.RedPointMsg[i].state);

            if(!GameManager.instrance.redPointState.ContainsKey((BtnTipStyle)r.RedPointMsg[i].type))
            {
                GameManager.instrance.redPointState.Add((BtnTipStyle)r.RedPointMsg[i].type, 
                    (r.RedPointMsg[i].state == 0 ? false : true));
            }
            else
            {
                GameManager.instrance.redPointState[(BtnTipStyle)r.RedPointMsg[i].type] =
                    (r.RedPointMsg[i].state == 0 ? false : true);
            }

            if(null != UIManager.instance)
            {
                if(r.RedPointMsg[i].state == 0)
                {
                    NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), (BtnTipStyle)r.RedPointMsg[i].type, false);
                }
                else
                {
                    NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), (BtnTipStyle)r.RedPointMsg[i].type, true);
                }
            }
        }
    }

    // 绑定账号
    void OnReceiveAccountBind(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("绑定账号", "#00f0ff");

        ResBingHopneMsg r = new ResBingHopneMsg();
        ser.Deserialize(m, r, r.GetType());

        // On ret 1, the stored touristID preference is emptied, isTourist and bingPhone become 1,
        // and a diamond reward and a gold reward are shown. Their amounts come from the first and
        // second values of bingPhoneAward, under fixed item ids.
        if(r.ret == 1)
        {
            PlayerPrefs.SetString("touristID", string.Empty);
            GameManager.uInfo.isTourist = 1;
            GameManager.uInfo.bingPhone = 1;
            List<ArenRewardItem> itemList = new List<ArenRewardItem>();
            List<int> reward = XMLManager.GetBaseConfigDSTplt("bingPhoneAward").config_value;
            itemList.Add(new ArenRewardItem(){id = 20000, type = RewardType.Diamond, itemNum = reward[0]});
            itemList.Add(new ArenRewardItem(){id = 10000, type = RewardType.Gold, itemNum = reward[1]});
            GameManager.instrance.GetShowRewardUI(UIManager.instance.hallView.transform, itemList, null);
        }

        // Age and the prevention marker are updated for every ret value, so HallView.instance must
        // exist when this reply arrives.
        GameManager.uInfo.age = r.age;
        HallView.instance.m_Prevent.SetActive(GameManager.uInfo.isPreventing);
    }

    // 辅助方法
    MailData GetMailInfo(MailInfo mailInfo)
    {
        MailData data = new MailData();
        data.mailId = mailInfo.mailId;
        data.theme = mailInfo.theme;
        data.content = mailInfo.content;
        data.haveAttachment = mailInfo.haveAttachment;
        data.haveReceiveAttachment = mailInfo.have_receive_attachment;
        // The three attachment strings are split on '#' only when itemId is non-empty, and itemNum
        // and itemType must then be non-empty as well. When there is no attachment, the arrays are
        // not assigned. Example: itemId "101#102" becomes {"101","102"}.
        if (!string.IsNullOrEmpty(mailInfo.itemId))
        {
            data.itemId = mailInfo.itemId.Split('#');
            data.itemNum = mailInfo.itemNum.Split('#');
            data.itemType = mailInfo.itemType.Split('#');
        }
        data.state = mailInfo.state;
        data.receiveDate = mailInfo.receiveDate;
        data.senderId = mailInfo.senderId;
        data.senderName = mailInfo.senderName;
        data.type = mailInfo.type;
        return data;
    }

    SignInfo GetSignInfo(SignMsg msg)
    {
        // Copies a SignMsg field by field into a new SignInfo, which OnReceiveSignInfo adds to
        // checkInList.
        SignInfo sign = new SignInfo();
        sign.id = msg.id;
        sign.itemId = msg.itemId;
        sign.itemType = msg.itemType;
        sign.itemQuality = msg.itemQuality;
        sign.needVIP = msg.needVIP;
        sign.itemNum = msg.itemNum;
        sign.isSign = msg.isSign;
        return sign;
    }

    void OnReceiveConfigData(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收config数据", "#00f0ff");

        ResBaseConfigMsg r = new ResBaseConfigMsg();
        ser.Deserialize(m, r, r.GetType());

        // Config is rebuilt from scratch: ReceivedConfig and the prevention info are both cleared
        // before the entries are added again.
        GameManager.ReceivedConfig.Clear();

		GameManager.instrance.m_Preventinfo.AllClear();

		string key = string.Empty,content = string.Empty,minute = string.Empty;

        for (int i = 0; i < r.configs.Count; i++)
        {
            GameManager.ReceivedConfig.Add(r.configs[i].name, r.configs[i].value);

            // A few names are also copied into dedicated GameManager fields; of these, only
            // StrengthenNeedMoney is parsed as an int. The last three names collect '#'-joined
            // strings for the prevention table.
            if (r.configs[i].name == "StrengthenNeedMoney")
            {
                GameManager.StrengthenNeedMoney = int.Parse(r.configs[i].value);
            }
            else if (r.configs[i].name == "MineNpcRestTime")
            {
                GameManager.MineNpcRestTime = r.configs[i].value;
            }
            else if (r.configs[i].name == "ChargeConsumeRankNeedDiamond")
            {
                GameManager.ChargeConsumeRankNeedDiamond = r.configs[i].value;
			}
			else if (r.configs[i].name == "AccumulatedOnlineTime")
            {
			 	key = r.configs[i].value;
			}
			else if (r.configs[i].name == "ObsessedWithTips")
            {
			  	content = r.configs[i].value;
			}
			else if (r.configs[i].name == "ObsessedWithTipsTimes")
            {
			 	minute = r.configs[i].value;
			}
        }
		// The three prevention strings are split and matched by index: keys[j] pairs with
		// contents[j] and minutes[j], so contents and minutes need at least as many parts as keys.
		// Example: keys "60#120", contents "a#b" and minutes "5#10" add two items, under "60" and
		// "120".
		string[] keys = key.Split('#');
		string[] contents = content.Split('#');
		string[] minutes = minute.Split('#');
		for(int j = 0;j < keys.Length;++j)
		{
			PreventItem temp = new PreventItem();
			temp.content = contents[j];
			temp.minute = minutes[j];
			GameManager.instrance.m_Preventinfo.AddItem(keys[j],temp);
		}
        if (HallView.instance != null)
        {
            // The prevention marker shows only when isPreventing is set and uInfo.online has
            // reached Keys[0] of m_Preventinfo times 60. Example: a first key of "60" requires
            // online to be at least 3600.
            HallView.instance.m_Prevent.SetActive(GameManager.uInfo.isPreventing && GameManager.uInfo.online >= int.Parse(GameManager.instrance.m_Preventinfo.Keys[0]) * 60);
        }
    }
}
