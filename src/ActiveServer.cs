/*
 * Handles the server's activity replies on the client. ActiveServer binds command ids to handlers.
 * Each handler fills a new protobuf message from the stream, copies it into shared state
 * (GameManager.instrance, GameManager.uInfo, UIManager.instance and the XMLManager tables),
 * recomputes red-point slots and raises NotifyManager events by FunctionAction name. Most handlers
 * end with WaitServier(false). Activity setup runs as a chain: the open-flags reply (131) fills
 * activeOverFlagList and asks for base data. The base-data reply (132) patches templates and asks
 * for detail data. The detail reply (133) builds panel state, opens the requested panel and resets
 * activityReqType.
 */
using System;
using System.IO;
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf.Meta;
using selvavel.proto.message;

/// <summary>
/// ActiveServer gets handler registration from TcpServer. Every handler takes the type model used
/// for deserializing and the stream holding one message body.
/// </summary>
public class ActiveServer : TcpServer
{
    /// <summary>
    /// Each call binds one command id, given as a literal or as a Cmd constant, to the handler that
    /// processes replies carrying that id.
    /// </summary>
    public ActiveServer() : base()
    {
        AddCommandHandler(106, OnReceiveActivityNotice);
        AddCommandHandler(104, OnReceiveRestoreEnegy);
        AddCommandHandler(107, OnReceiveSevenActivityInfo);
        AddCommandHandler(108, OnReceiveSevenActivityResult);
        AddCommandHandler(109, OnReceiveOnlineShow);
        AddCommandHandler(110, OnReceiveOnlineResult);
        AddCommandHandler(111, OnReceiveRouletteActivityInfo);
        AddCommandHandler(112, OnReceiveRouletteActivityResult);
        AddCommandHandler(117, OnReceiveRebateActivityInfo);
        AddCommandHandler(119, OnReceiveRebateActivity);
        AddCommandHandler(113, OnReceiveSaveActivityInfo);
        AddCommandHandler(114, OnReceiveSaveActivityResult);
        AddCommandHandler(115, OnReceiveFunActivityDataResult);
        AddCommandHandler(116, OnReceiveBuyFunActivityResult);
        AddCommandHandler(120, OnReceiveActiveOver);
        AddCommandHandler(130, OnReceiveSynPlayerActivity);
        AddCommandHandler(122, OnReceiveDailyRecharge);
        AddCommandHandler(123, OnReceiveSevenChallenge);
        AddCommandHandler(124, OnReceiveSevenChallengeGoods);
        AddCommandHandler(125, OnReceiveActiveLevelUp);
        // Ids 131, 132 and 133 form the activity setup chain: each of these handlers sends the
        // request whose reply the next one handles.
        AddCommandHandler(131, OnReceiveGetOpenActivity);
        AddCommandHandler(132, OnReceiveBaseDataActivity);
        AddCommandHandler(133, OnReceiveOpenDataActivity);
        AddCommandHandler(134, OnReceiveMoneyTreeData);
        AddCommandHandler(135, OnReceiveTreasureHouseData);
        AddCommandHandler(138, OnReceiveSevenChargeData);
        AddCommandHandler(Cmd.C_OPEN_BOX_ACTIVITY, OnReceiveOpenBox);
        AddCommandHandler(Cmd.C_OPERATE_BACKPACK, OnReceiveRewardBag);
        AddCommandHandler(Cmd.C_CHARGE_CONSUME_RANK, OnReceiveChargeConsumeRankMsg);
        AddCommandHandler(Cmd.C_INDIANA_ACTIVITY, OnReceiveIndianaMsg);
        AddCommandHandler(Cmd.C_INDIANA_REFURBISH_ACTIVITY, OnReceiveIndianaRefreshMsg);
        AddCommandHandler(Cmd.C_VIP_DAILY_WELFARE, OnReceiveVipDailyWelfareMsg);
        AddCommandHandler(Cmd.C_CASINO_BASE_DATA, OnReceiveCasinoAwardDataMsg);
        AddCommandHandler(Cmd.C_CASINO_CHANGE_ACTIVITY, OnReceiveCasionChangetMsg);
        AddCommandHandler(Cmd.C_BUY_TICKET_ACTIVITY, OnReceiveBuyTicketMs);
        AddCommandHandler(139, OnReceiveHalfPriceData);
        AddCommandHandler(Cmd.C_NEW_CONSUME_ACTIVITY, OnReceiveNewConsume);  //新消费返利活动
        AddCommandHandler(Cmd.C_DAILYDRAW_ACTIVITY, OnResDailyDrawMsg);  //全民万抽活动
        AddCommandHandler(Cmd.C_DAILYDRAW_AWARD_ACTIVITY, OnResDailyDrawAward);  //全民万抽活动
        AddCommandHandler(Cmd.C_DAILYDRAW_OPERATE_ACTIVITY, OnResDailyDrawOperateMsg);  //全民万抽活动
    }
    /// <summary>
    /// Unregisters the handlers for the listed ids. It uses the same numeric values and Cmd
    /// constant as the constructor, so each removal matches its registration.
    /// </summary>
    public void CancelServer()
    {
        RemoveCommandHandler(106);
        RemoveCommandHandler(104);
        RemoveCommandHandler(107);
        RemoveCommandHandler(108);
        RemoveCommandHandler(109);
        RemoveCommandHandler(110);
        RemoveCommandHandler(111);
        RemoveCommandHandler(112);
        RemoveCommandHandler(117);
        RemoveCommandHandler(119);
        RemoveCommandHandler(113);
        RemoveCommandHandler(114);
        RemoveCommandHandler(115);
        RemoveCommandHandler(116);
        RemoveCommandHandler(120);
        RemoveCommandHandler(130);
        RemoveCommandHandler(122);
        RemoveCommandHandler(123);
        RemoveCommandHandler(124);
        RemoveCommandHandler(125);
        RemoveCommandHandler(131);
        RemoveCommandHandler(132);
        RemoveCommandHandler(133);
        RemoveCommandHandler(134);
        RemoveCommandHandler(135);
        RemoveCommandHandler(138);
        RemoveCommandHandler(139);
        RemoveCommandHandler(Cmd.C_CHARGE_CONSUME_RANK);
    }

    // 1 挑战
    private void OnReceiveActivityNotice(RuntimeTypeModel ser, MemoryStream m)
    {
        ResActivityMsg activiMsg = new ResActivityMsg();
        // protobuf-net's Deserialize with an existing instance merges the stream's fields into it.
        // Every handler passes a freshly created object, so no field from an earlier reply carries
        // over into this one.
        ser.Deserialize(m, activiMsg, activiMsg.GetType());
        Debugger.Log("挑战信息", "#00f0ff");
        // The challenge flags, unlock levels and start times are copied field by field into
        // activityInfo, overwriting what the previous reply stored. The message object itself is
        // not kept.
        GameManager.instrance.activityInfo.eliteInstance = activiMsg.eliteInstance;
        GameManager.instrance.activityInfo.copterFlag = activiMsg.copterFlag;
        GameManager.instrance.activityInfo.copterFlagLevel = activiMsg.copterFlagLevel;
        GameManager.instrance.activityInfo.ladderFlag = activiMsg.ladderFlag;
        GameManager.instrance.activityInfo.ladderLevel = activiMsg.ladderLevel;
        GameManager.instrance.activityInfo.goldMineFlag = activiMsg.goldMineFlag;
        GameManager.instrance.activityInfo.goldMineLevel = activiMsg.goldMineLevel;
        GameManager.instrance.activityInfo.arenaFlag = activiMsg.arenaFlag;
        GameManager.instrance.activityInfo.arenaFlagLevel = activiMsg.arenaFlagLevel;
        GameManager.instrance.activityInfo.copterSweepCount = activiMsg.copterSweepCount;
        GameManager.instrance.activityInfo.ladderOpenTime = activiMsg.ladderOpenTime;
        GameManager.instrance.activityInfo.goldGainTime = activiMsg.goldGainTime;
        GameManager.instrance.activityInfo.areanRank = activiMsg.areanRank;
        GameManager.instrance.activityInfo.arenaMatchFlag = activiMsg.arenaMatchFlag;
        GameManager.instrance.activityInfo.relicwarOpenLevel = activiMsg.relicwarOpenLevel;
        GameManager.instrance.activityInfo.knockoutStartTime = activiMsg.knockoutStartTime;
        GameManager.instrance.activityInfo.battlefieldStartTime = activiMsg.battlefieldStartTime;
        // If the challenge panel is already current, its view is re-initialised in place with the
        // new values and the state does not change. From the city or stronger panel the
        // one-argument SetState is used; from any other state the form with true is used.
        if (UIManager.instance.uiState == UIState.UI_ChallegePanel)
        {
            UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
        }
        else if (UIManager.instance.uiState == UIState.UI_Citypanel)
        {
            UIManager.instance.SetState(UIState.UI_ChallegePanel);
        }
        else if (UIManager.instance.uiState == UIState.UI_StrongerPanel)
        {
            UIManager.instance.SetState(UIState.UI_ChallegePanel);
        }
        else
        {
            UIManager.instance.SetState(UIState.UI_ChallegePanel, true);
        }
        // The server wait is released after the panel switch has been requested.
        GameManager.instrance.WaitServier(false);

        // Nulling the locals only drops this method's references; the objects already copied into
        // shared fields are not affected.
        activiMsg = null;
        m = null;
    }

    // 2
    private void OnReceiveRestoreEnegy(RuntimeTypeModel ser, MemoryStream m)
    {
        ResEnergyRestoreMsg enegy = new ResEnergyRestoreMsg();
        ser.Deserialize(m, enegy, enegy.GetType());
        Debugger.Log("返回体力恢复时间段", "#00f0ff");

        string content = string.Empty;
        // The text is formatted from the prizes stored before this reply. The new prize values are
        // written only afterwards, so moving those assignments above this point would change the
        // numbers in the text.
        if (GameManager.instrance.noticeInfo.daimondPrize != 0)
        {
            // Template 1013 takes two arguments, energy then diamonds, and is used only when a
            // diamond prize is set; otherwise 1012 gets the energy prize alone. Example:
            // energyPrize 30 and daimondPrize 0 pick 1012 with 30.
            content = string.Format(XMLManager.GetContentDSTplt(1013), GameManager.instrance.noticeInfo.energyPrize, GameManager.instrance.noticeInfo.daimondPrize);
        }
        else
        {
            content = string.Format(XMLManager.GetContentDSTplt(1012), GameManager.instrance.noticeInfo.energyPrize);
        }

        // Welfare slot 5 is cleared on every such reply. OnReceiveOpenDataActivity later sets the
        // same slot again from GetEnergyEvent.
        GameManager.instrance.welfareRedPointFlag[5] = 0;

        // The reply's eneygy and diamond amounts replace the stored prize values; they are what
        // the next call of this handler formats.
        GameManager.instrance.noticeInfo.energyPrize = enegy.eneygy;
        GameManager.instrance.noticeInfo.daimondPrize = enegy.diamond;

        // The data-update event is raised whatever panel is current.
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_UpdateActiveData));

        GameManager.instrance.WaitServier(false);

        enegy = null;
        m = null;
    }

    // 3 七天狂欢活动
    private void OnReceiveSevenActivityInfo(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("返回七天狂欢活动", "#00f0ff");
        ResSevenListMsg msg = new ResSevenListMsg();
        ser.Deserialize(m, msg, msg.GetType());

        // A new SevenListInfo replaces the previous one on every reply, so any other reference to
        // the old object keeps the old data.
        UIManager.instance.sevenListInfo = new SevenListInfo();
        UIManager.instance.sevenListInfo.loginNum = msg.loginNum;
        UIManager.instance.sevenListInfo.openTime = msg.openTime;
        UIManager.instance.sevenListInfo.loginGiftStatus = msg.loginGiftStatus;
        UIManager.instance.sevenListInfo.buyGiftCountDown = msg.buyGiftCountDown;
        UIManager.instance.sevenListInfo.sevenGift = msg.sevenGift;
        UIManager.instance.sevenListInfo.sevenList.Clear();

        // The red dot starts on when the login gift is claimable and its buy countdown has run
        // out. Any day whose login status is 1 also turns it on. Example: loginGiftStatus 1 with
        // buyGiftCountDown 30 starts at 0, and a list [2, 1, 0] raises it to 1 at the second day.
        int tip = (msg.loginGiftStatus == 1 && msg.buyGiftCountDown <= 0) ? 1 : 0;
        for (int i = 0, j = msg.sevenList.Count; i < j; i++)
        {
            SevenData data = new SevenData();
            data.loginStatus = msg.sevenList[i].login_status;
            UIManager.instance.sevenListInfo.sevenList.Add(data);
            if (tip == 0 && data.loginStatus == 1)
            {
                tip = 1;
            }

            // While activityTips is false, the button-tip event is raised for every day with
            // status 1, not once per reply. This handler never sets activityTips, so several such
            // days repeat the event.
            if (data.loginStatus == 1 && GameManager.instrance.activityTips == false)
            {
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip),
                    new object[] { BtnTipStyle.BtnNewCarnival });
            }

            data = null;
        }

        // New-carnival slot 0 holds the result. The data-update event goes out only when the
        // new-carnival panel is the current state, so other panels are not redrawn.
        GameManager.instrance.newCarnivalRedPointFlag[0] = tip;
        if (UIManager.instance.uiState == UIState.UI_NewCarnivalPanel)
        {
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_UpdateActiveData));
        }

        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    // 4 七天狂欢活动领取奖励
    private void OnReceiveSevenActivityResult(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("返回七天狂欢登录天数领取以及活动礼包购买返回", "#00f0ff");
        ResAwardResultMsg msg = new ResAwardResultMsg();
        ser.Deserialize(m, msg, msg.GetType());

        // Result 1 is success and result 0 a refusal shown as fly text. Any other result skips
        // both branches, but the wait is still released and the info is requested again. Type 0 is
        // a daily login reward; any other type is the gift bundle.
        int type = msg.type;
        int result = msg.result;
        if (result == 1)
        {
            if (type == 0)
            {
                List<ArenRewardItem> drawItemList = new List<ArenRewardItem>();
                // sevenItemRewardIndex is a zero-based index into sevenList, recorded on the UI
                // side before the request. When it is out of range nothing is marked, and an empty
                // reward list is still passed to the reward UI.
                if (UIManager.instance.sevenListInfo.sevenList.Count > UIManager.instance.sevenItemRewardIndex)
                {
                    // Status 2 marks the day as claimed locally before the re-requested list
                    // arrives.
                    UIManager.instance.sevenListInfo.sevenList[UIManager.instance.sevenItemRewardIndex].loginStatus = 2;

                    // Templates are matched by days, which counts from one: index 2 looks for days
                    // 3. The loop breaks at the first match, so a second template with the same
                    // day count is never read.
                    foreach (KeyValuePair<int, T_base_activity_seven_Template> kvp in XMLManager.baseActivitySeven.DataSet)
                    {
                        if (kvp.Value.days == UIManager.instance.sevenItemRewardIndex + 1)
                        {
                            // Gold and diamond entries are added only when their amounts are
                            // positive. Each gets a fixed id paired with its RewardType.
                            if (kvp.Value.money_reward > 0)
                            {
                                ArenRewardItem itemMoney = new ArenRewardItem();
                                itemMoney.id = 10000;
                                itemMoney.itemNum = kvp.Value.money_reward;
                                itemMoney.type = RewardType.Gold;
                                drawItemList.Add(itemMoney);
                                itemMoney = null;
                            }

                            if (kvp.Value.diamond_reward > 0)
                            {
                                ArenRewardItem itemDiamond = new ArenRewardItem();
                                itemDiamond.id = 20000;
                                itemDiamond.itemNum = kvp.Value.diamond_reward;
                                itemDiamond.type = RewardType.Diamond;
                                drawItemList.Add(itemDiamond);
                                itemDiamond = null;
                            }

                            int count = kvp.Value.item_reward.Count;
                            if (count > 0)
                            {
                                // The item list is read only when its first pair has a positive
                                // id. A table row like [[0, 0]] yields no items, while [[301, 2],
                                // [302, 1]] yields two entries with counts 2 and 1.
                                if (kvp.Value.item_reward[0][0] > 0)
                                {
                                    for (int j = 0; j < count; j++)
                                    {
                                        ArenRewardItem item = new ArenRewardItem();
                                        item.id = kvp.Value.item_reward[j][0];
                                        item.itemNum = kvp.Value.item_reward[j][1];
                                        item.type = RewardType.Item;
                                        drawItemList.Add(item);
                                        item = null;
                                    }
                                }
                            }

                            // Equipment rewards follow the same first-pair rule as items and use
                            // RewardType.Equip.
                            count = kvp.Value.equip_reward.Count;
                            if (count > 0)
                            {
                                if (kvp.Value.equip_reward[0][0] > 0)
                                {
                                    for (int k = 0; k < count; k++)
                                    {
                                        ArenRewardItem equip = new ArenRewardItem();
                                        equip.id = kvp.Value.equip_reward[k][0];
                                        equip.itemNum = kvp.Value.equip_reward[k][1];
                                        equip.type = RewardType.Equip;
                                        drawItemList.Add(equip);
                                        equip = null;
                                    }
                                }
                            }

                            // add vip reward
                            if (kvp.Value.vip_reward > 0)
                            {
                                ArenRewardItem vip = new ArenRewardItem();
                                vip.id = 90000;
                                vip.itemNum = kvp.Value.vip_reward;
                                vip.type = RewardType.Vip;
                                drawItemList.Add(vip);
                                vip = null;
                            }
                            break;
                        }
                    }
                }

                // The list is shown under the hall view's transform, even when no entry was added.
                GameManager.instrance.GetShowRewardUI(UIManager.instance.hallView.transform, drawItemList);
            }
            else
            {
                // The bundle comes from the sevenGift string stored by the last info reply, not
                // from this reply, and is parsed into rows of ints. A third column, when present,
                // is cast to RewardType; otherwise the row counts as an item. Example: [501, 3]
                // becomes 3 of item 501, and [501, 3, 2] uses (RewardType)2.
                List<List<int>> resultList = MyTool.GetXmlSecondaryChild(UIManager.instance.sevenListInfo.sevenGift);
                List<ArenRewardItem> itemList = new List<ArenRewardItem>();
                for (int i = 0, j = resultList.Count; i < j; i++)
                {
                    ArenRewardItem item = new ArenRewardItem();
                    item.id = resultList[i][0];
                    item.itemNum = resultList[i][1];
                    if (resultList[i].Count > 2)
                    {
                        item.type = (RewardType)resultList[i][2];
                    }
                    else
                    {
                        item.type = RewardType.Item;
                    }

                    itemList.Add(item);
                    item = null;
                }

                GameManager.instrance.GetShowRewardUI(UIManager.instance.hallView.transform, itemList);
                resultList.Clear();
                itemList.Clear();
            }
        }
        else if (result == 0)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(759));
        }

        GameManager.instrance.WaitServier(false);
        // The seven-day info is requested again after every result, success or not, so the server
        // can resend the claimed state rather than relying only on the local status 2.
        TcpSend.RequestSevenActivityInfo();

        msg = null;
        m = null;
    }

    // 5 返回成长计划界面信息
    private void OnReceiveFunActivityDataResult(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收成长计划数据", "#00ff00");
        ResFundDataReultMsg msg = new ResFundDataReultMsg();
        ser.Deserialize(m, msg, msg.GetType());
        // growFundData.reward takes msg.openTime and status takes statu. The previous lssList
        // contents are dropped before the reply's list is copied in.
        UIManager.instance.growFundData.reward = msg.openTime;
        UIManager.instance.growFundData.status = msg.statu;
        UIManager.instance.growFundData.lssList.Clear();

        // index pairs each lss entry with the fund template of id i + 1, so the list is read by
        // position: entry 0 against template 1, entry 1 against template 2.
        int index = 1;
        // growFundTips is reset before the scan, so it ends true only if some entry in this reply
        // qualifies.
        GameManager.instrance.growFundTips = false;
        for (int i = 0, j = msg.lss.Count; i < j; i++)
        {
            T_base_activity_fund_Template data = XMLManager.GetActivityFund(index);
            UIManager.instance.growFundData.lssList.Add(msg.lss[i]);

            // A tip is raised when three things hold: the fund is bought (statu 1), the entry
            // differs from the template's level, and the player has reached that level. Example:
            // lss [10, 0] with template levels 10 and 20 at player level 25 gives no tip for the
            // first entry and a tip for the second.
            if (msg.statu == 1 && data.lv != msg.lss[i] && GameManager.uInfo.level >= data.lv)
            {
                GameManager.instrance.growFundTips = true;
            }
            index++;
        }

        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    // 6 返回成长计划购买以及领取结果
    private void OnReceiveBuyFunActivityResult(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收成长计划", "#00ff00");
        ResFuncResultMsg msg = new ResFuncResultMsg();
        ser.Deserialize(m, msg, msg.GetType());
        // Type 0 is the fund purchase and type 1 the claim of one level reward. Both need result
        // 1; any other result only releases the wait.
        int type = msg.type;
        int result = msg.result;
        if (result == 1)
        {
            if (type == 0)
            {
                UIManager.instance.growFundData.status = 1;
                // The fly text appends the first configured FundPrices value to content 728.
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(728) + XMLManager.GetBaseConfigDSTplt("FundPrices").config_value[0]);
            }
            else if (type == 1)
            {
                GameManager.instrance.growFundTips = false;
                // growUpRewardId, recorded before the request, picks the fund template whose
                // award_diamond is shown as a single diamond reward.
                T_base_activity_fund_Template tpl = XMLManager.GetActivityFund(UIManager.instance.growUpRewardId);
                List<ArenRewardItem> drawItemList = new List<ArenRewardItem>();
                ArenRewardItem item = new ArenRewardItem();
                item.id = 20000;
                item.itemNum = tpl.award_diamond;
                item.type = RewardType.Diamond;
                drawItemList.Add(item);
                GameManager.instrance.GetShowRewardUI(UIManager.instance.hallView.transform, drawItemList);
                drawItemList = null;
                item = null;
                // Appending the template's level to lssList is what the scan below and later
                // red-point checks use, through Contains, to treat that level as claimed.
                UIManager.instance.growFundData.lssList.Add(tpl.lv);
            }

            // Slot 1 is recomputed only while the welfare panel is current. It turns on at the
            // first template whose level the player has reached but which is missing from lssList;
            // the panel's view is then re-initialised.
            if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_WelfarePanel)
            {
                GameManager.instrance.welfareRedPointFlag[1] = 0;
                int i = 0;
                foreach (KeyValuePair<int, T_base_activity_fund_Template> kvp in XMLManager.baseActivityFund.DataSet)
                {
                    if (GameManager.uInfo.level >= kvp.Value.lv)
                    {
                        if (!UIManager.instance.growFundData.lssList.Contains(kvp.Value.lv))
                        {
                            GameManager.instrance.welfareTips = true;
                            GameManager.instrance.welfareRedPointFlag[1] = 1;
                            break;
                        }
                    }
                    i++;
                }

                UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
            }
        }

        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    // 7 返回在线奖励显示
    private void OnReceiveOnlineShow(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("返回在线奖励显示", "#00f0ff");
        ResOnlineMsg msg = new ResOnlineMsg();
        ser.Deserialize(m, msg, msg.GetType());

        // onlineStatus also keys the online template of the next reward, and onlineTime is
        // compared against that template.
        UIManager.instance.onlineInfo.onlineTime = msg.onlineTime;
        UIManager.instance.onlineInfo.onlineStatus = msg.onlineStatus;

        int onlineFlag = 0;
        if (XMLManager.baseActivityOnline.DataSet.ContainsKey(msg.onlineStatus))
        {
            T_base_activity_online_Template ativeTpl = XMLManager.GetActivityOnline(msg.onlineStatus);
            // times is multiplied by 60 before the comparison. With times 5 the threshold is 300,
            // so onlineTime 320 sets the flag and 280 leaves it 0. A status with no template
            // leaves the flag at 0.
            if (msg.onlineTime >= ativeTpl.times * 60)
            {
                onlineFlag = 1;
            }
        }

        // Welfare slot 7 carries this flag. The update event goes out only while the welfare panel
        // is current.
        GameManager.instrance.welfareRedPointFlag[7] = onlineFlag;
        if (UIManager.instance.uiState == UIState.UI_WelfarePanel)
        {
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_UpdateActiveData));
        }

        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    // 8 返回在线奖励领取结果
    private void OnReceiveOnlineResult(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("返回在线奖励领取结果", "#00f0ff");
        ResAwardResultMsg msg = new ResAwardResultMsg();
        ser.Deserialize(m, msg, msg.GetType());

        int result = msg.result;
        if (result == 1)
        {
            // The claimed reward is rebuilt locally from the template at the onlineStatus stored
            // by the last show reply. That reply decides which tier's rewards are shown here.
            T_base_activity_online_Template info = XMLManager.GetActivityOnline(UIManager.instance.onlineInfo.onlineStatus);
            List<ArenRewardItem> drawItemList = new List<ArenRewardItem>();
            // award_currency holds gold at index 0 and diamonds at index 1. The diamond entry is
            // read only when the list has a second element.
            if (info.award_currency[0] > 0)
            {
                ArenRewardItem item = new ArenRewardItem();
                item.id = 10000;
                item.itemNum = info.award_currency[0];
                item.type = RewardType.Gold;
                drawItemList.Add(item);
                item = null;
            }

            if (info.award_currency.Count > 1)
            {
                if (info.award_currency[1] > 0)
                {
                    ArenRewardItem itemDiamond = new ArenRewardItem();
                    itemDiamond.id = 20000;
                    itemDiamond.itemNum = info.award_currency[1];
                    itemDiamond.type = RewardType.Diamond;
                    drawItemList.Add(itemDiamond);
                    itemDiamond = null;
                }
            }

            // Items and equipment use the first-pair rule: a non-positive first id skips the whole
            // list.
            int count = info.award_item.Count;
            if (count > 0)
            {
                if (info.award_item[0][0] > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        ArenRewardItem item = new ArenRewardItem();
                        item.id = info.award_item[i][0];
                        item.itemNum = info.award_item[i][1];
                        item.type = RewardType.Item;
                        drawItemList.Add(item);
                        item = null;
                    }
                }
            }

            count = info.award_equip.Count;
            if (count > 0)
            {
                if (info.award_equip[0][0] > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        ArenRewardItem equip = new ArenRewardItem();
                        equip.id = info.award_equip[i][0];
                        equip.itemNum = info.award_equip[i][1];
                        equip.type = RewardType.Equip;
                        drawItemList.Add(equip);
                        equip = null;
                    }
                }
            }

            GameManager.instrance.GetShowRewardUI(UIManager.instance.hallView.transform, drawItemList);
            // After a successful claim the online state is requested again with argument 0, so the
            // next tier and time come from the server.
            TcpSend.RequestOnlineActivityInfo(0);
        }

        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    // 9
    private void OnReceiveRouletteActivityInfo(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收时来运转界面信息", "#00ff00");
        ResRouletteMsg msg = new ResRouletteMsg();
        // The roulette info reply is read off the stream and dropped; no shared state changes.
        ser.Deserialize(m, msg, msg.GetType());
        msg = null;
        m = null;
    }

    // 10
    private void OnReceiveRouletteActivityResult(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收时来运转页面结果", "#00ff00");
        RouletteItemMsg msg = new RouletteItemMsg();
        ser.Deserialize(m, msg, msg.GetType());

        // Setting isFree to 1 matches the detail handler, where only isFree 0 lights casino slot
        // 0, so that slot is cleared here as well. rouletteNum counts spins since the detail
        // handler last replaced rouletteInfo.
        GameManager.instrance.rouletteInfo.isFree = 1;
        GameManager.instrance.rouletteInfo.rouletteNum++;
        GameManager.instrance.casinoRedPointFlag[0] = 0;
  
        // The spin animation gets the item id, count and type as separate event arguments; a tip
        // check follows.
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_StartLuckyAnim), msg.itemId, msg.itemNum, msg.itemType);
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CheckActiveTips));

        if (!string.IsNullOrEmpty(msg.ticket))
        {
            // The ticket string parses to a list whose element 2 is the ticket count stored in
            // uInfo. Elements 0 and 1 are the id and reward type, as the reward-bag handler reads
            // them. The score view is refreshed only on the casino panel.
            GameManager.uInfo.ticket = MyTool.GetXmlChild(msg.ticket)[2];
            if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_CasinoPanel)
            {
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshCasionScror));
            }
        }

        // The "pointRank" ladder rank is requested after every spin result.
        TcpSend.RequestLadderRank("pointRank");

        GameManager.instrance.WaitServier(false);

        msg = null;
        m = null;
    }

    // 11
    private void OnReceiveRebateActivityInfo(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收聚宝盆显示", "#00ff00");
        ResRebateMsg msg = new ResRebateMsg();
        ser.Deserialize(m, msg, msg.GetType());
        // cornucopiaRemainDay and cornucopiaPutNum come straight from the reply. They drive both
        // the display check and the next-tier check below.
        UIManager.instance.cornucopiaRemainDay = msg.dayNum;
        UIManager.instance.cornucopiaPutNum = msg.putNum;

        int result = msg.result;
        int notice = 0;
        // Activity flags use 0 for open. The regular cornucopia (variant 0 of the rebate table)
        // takes precedence. The super cornucopia (variant 1) is consulted only when the regular
        // one is not open.
        if (GameManager.instrance.activeOverFlagList[ActiveName.Treansure] == 0)
        {
            if (result == 1)
            {
                // The cornucopia result is shown only for result 1, and only when a rebate
                // template exists for the current put count in the active variant.
                if (XMLManager.baseActivityRebate.HasTemplate(UIManager.instance.cornucopiaPutNum, 0))
                {
                    NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ShowCornucopia),
                        msg.gainDiamond);
                }
            }
        }
        else
        {
            if (GameManager.instrance.activeOverFlagList[ActiveName.SuperCornucopia] == 0)
            {
                if (result == 1)
                {
                    if (XMLManager.baseActivityRebate.HasTemplate(UIManager.instance.cornucopiaPutNum, 1))
                    {
                        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ShowCornucopia),
                            msg.gainDiamond);
                    }
                }
            }
        }

        // The red point looks one tier ahead. With cornucopiaPutNum 2, tier 3's put_in is compared
        // with the player's diamonds, so put_in 500 against 600 diamonds gives notice 1. Without a
        // next tier the notice stays 0.
        if (GameManager.instrance.activeOverFlagList[ActiveName.Treansure] == 0)
        {
            if (XMLManager.baseActivityRebate.HasTemplate(UIManager.instance.cornucopiaPutNum + 1, 0))
            {
                T_base_activity_rebate_Template activityData = XMLManager.GetActivityRebate(UIManager.instance.cornucopiaPutNum + 1, 0);
                if (GameManager.uInfo.diamond >= activityData.put_in)
                {
                    notice = 1;
                }
            }
        }
        else if (GameManager.instrance.activeOverFlagList[ActiveName.SuperCornucopia] == 0)
        {
            if (XMLManager.baseActivityRebate.HasTemplate(UIManager.instance.cornucopiaPutNum + 1, 1))
            {
                T_base_activity_rebate_Template activityData = XMLManager.GetActivityRebate(UIManager.instance.cornucopiaPutNum + 1, 1);
                if (GameManager.uInfo.diamond >= activityData.put_in)
                {
                    notice = 1;
                }
            }
        }

        // The same notice drives welfare slot 9 and new-carnival slot 4. Both panels are refreshed
        // only if one of them is current.
        GameManager.instrance.welfareRedPointFlag[9] = notice;
        GameManager.instrance.newCarnivalRedPointFlag[4] = notice;
        if (UIManager.instance.uiState == UIState.UI_NewCarnivalPanel || UIManager.instance.uiState == UIState.UI_WelfarePanel)
        {
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_UpdateActiveData));
        }

        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    // 12 返回聚宝盆领取结果
    private void OnReceiveRebateActivityResult(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收聚宝盆结果", "#00ff00");
        ResAwardResultMsg msg = new ResAwardResultMsg();
        ser.Deserialize(m, msg, msg.GetType());

        // Only result 1 shows fly text 775; every result releases the wait.
        int result = msg.result;
        if (result == 1)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(775));
        }

        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    // 13 聚宝盆投入信息
    private void OnReceiveRebateActivity(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收聚宝盆信息推送", "#00ff00");
        TreasureBowlMessage msg = new TreasureBowlMessage();
        ser.Deserialize(m, msg, msg.GetType());

        // Each push carries one player's name, the diamonds gained and the diamonds put in.
        string playerName = msg.name;
        int diamond = msg.diamond;
        int putIn = msg.putIn;
        CornucopiaMsg info = new CornucopiaMsg();
        info.playerName = playerName;
        info.gainDiamond = diamond;
        info.putinDiamond = putIn;
        // A push naming the local player replaces m_myCornucopiaPutIn; it is neither added to the
        // feed nor announced.
        if (GameManager.uInfo.name.Equals(playerName))
        {
            UIManager.instance.m_myCornucopiaPutIn = info;
        }
        else
        {
            // Other players' entries go into a feed capped at 8: the ninth append removes index 0,
            // the oldest, leaving eight. The add-message event carries only the new entry.
            GameManager.instrance.cornucopiaMsgList.Add(info);
            if (GameManager.instrance.cornucopiaMsgList.Count > 8)
            {
                GameManager.instrance.cornucopiaMsgList.RemoveAt(0);
            }
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CornucopiaAddMsg),info);
        }

        GameManager.instrance.WaitServier(false);
        msg = null;
        info = null;
        m = null;
    }

    // 14 神秘商店
    private void OnReceiveSaveActivityInfo(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收神秘商店数据", "#00ff00");
        ResSaveDataMsg msg = new ResSaveDataMsg();
        ser.Deserialize(m, msg, msg.GetType());

        // The goods list is rebuilt only when a UIManager instance exists. freshTime and each
        // good's fields are copied into new SaveGood objects, so later edits such as statu changes
        // do not touch the message.
        if (null != UIManager.instance)
        {
            UIManager.instance.saveData.freshTime = msg.freshTime;
            UIManager.instance.saveData.goods.Clear();

            for (int i = 0, j = msg.goods.Count; i < j; i++)
            {
                SaveGood good = new SaveGood();
                good.id = msg.goods[i].id;
                good.itemId = msg.goods[i].itemId;
                good.save = msg.goods[i].save;
                good.statu = msg.goods[i].statu;
                good.price = msg.goods[i].price;
                good.type = msg.goods[i].type;
                UIManager.instance.saveData.goods.Add(good);
                good = null;
            }
        }

        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    // 15 神秘商店结果
    private void OnReceiveSaveActivityResult(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收神秘商店结果", "#00ff00");
        ResSaveResultMsg msg = new ResSaveResultMsg();
        ser.Deserialize(m, msg, msg.GetType());

        // Both type 0 and the other types need result 1. Type 0 only shows fly text 952 and clears
        // buyGood.
        int type = msg.type;
        int result = msg.result;
        if (result == 1)
        {
            if (type == 0)
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(952));
                UIManager.instance.buyGood = null;
            }
            else
            {
                // buyGood, recorded on the UI side, must be an element of goods. IndexOf finds it
                // and its statu becomes 1; if IndexOf returns -1, the list indexer throws
                // ArgumentOutOfRangeException.
                UIManager.instance.saveData.goods[UIManager.instance.saveData.goods.IndexOf(UIManager.instance.buyGood)].statu = 1;
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ChangeUI), ActiveTag.Discount);

                // One unit of the bought good is shown, its stored int type cast to RewardType.
                List<ArenRewardItem> drawItemList = new List<ArenRewardItem>();
                ArenRewardItem item = new ArenRewardItem();
                item.id = UIManager.instance.buyGood.itemId;
                item.itemNum = 1;
                item.type = (RewardType)UIManager.instance.buyGood.type;
                drawItemList.Add(item);

                GameManager.instrance.GetShowRewardUI(UIManager.instance.hallView.transform, drawItemList);
                item = null;
            }

            // The data-update event fires when the active, new-carnival or welfare panel is
            // current.
            if (UIManager.instance.uiState == UIState.UI_ActivePanel ||
                UIManager.instance.uiState == UIState.UI_NewCarnivalPanel || UIManager.instance.uiState == UIState.UI_WelfarePanel)
            {
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_UpdateActiveData));
            }
        }

        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    // 16 该活动是否结束
    private void OnReceiveActiveOver(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收活动是否结束返回", "#00ff00");
        ActivityMarkMsg msg = new ActivityMarkMsg();
        // The activity-over reply is deserialized but nothing from it is stored; only the wait is
        // released.
        ser.Deserialize(m, msg, msg.GetType());

        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    // 17 玩家活动
    private void OnReceiveSynPlayerActivity(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log(" 玩家活动", "#00ff00");
        PlayerActivityMsg msg = new PlayerActivityMsg();
        ser.Deserialize(m, msg, msg.GetType());
        // flag records whether an existing record with the same activityId was replaced, which
        // decides between replacing and appending.
        bool flag = false;
        switch ((ActiveDataType)msg.type)
        {
            //兑换
            case ActiveDataType.Exchange:
                // Exchange records are kept one per activityId: a match is overwritten in place,
                // otherwise the message is appended.
                for (int i = 0; i < UIManager.instance.exchangeMsgList.Count; i++)
                {
                    if (UIManager.instance.exchangeMsgList[i].activityId == msg.activityId)
                    {
                        flag = true;
                        UIManager.instance.exchangeMsgList[i] = msg;
                        break;
                    }
                }

                if (!flag)
                {
                    UIManager.instance.exchangeMsgList.Add(msg);
                }
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshExchange), msg);
                // Slot 6 is recomputed from scratch. It turns on when some task of task_type 2
                // whose type is in exchangeTypeList can be paid from held items, and its record,
                // if any, has fewer getTimes than repeat_times.
                GameManager.instrance.activityRedPointFlag[6] = 0;
                foreach (KeyValuePair<int, T_base_task_Template> kv in XMLManager.baseTaskDs.DataSet)
                {
                    if (kv.Value.task_type == 2)
                    {
                        if (UIManager.instance.exchangeTypeList.Contains(kv.Value.type))
                        {
                            bool show = true;
                            // remove_item_list rows are [item id, count], and one shortfall hides
                            // the task. Example: needing [[301, 5]] passes with 7 held and fails
                            // with 3.
                            for (int i = 0; i < kv.Value.remove_item_list.Count; i++)
                            {
                                if (GameManager.instrance.GetItemNum(kv.Value.remove_item_list[i][0]) < kv.Value.remove_item_list[i][1])
                                {
                                    show = false;
                                    break;
                                }
                            }
                            if (show)
                            {
                                // Every record with the task's id is checked; reaching
                                // repeat_times, such as getTimes 3 of 3, hides the task.
                                for (int i = 0; i < UIManager.instance.exchangeMsgList.Count; i++)
                                {
                                    if (UIManager.instance.exchangeMsgList[i].activityId == kv.Value.task_id)
                                    {
                                        if (UIManager.instance.exchangeMsgList[i].getTimes >= kv.Value.repeat_times)
                                        {
                                            show = false;
                                            break;
                                        }
                                    }
                                }
                            }
                            if (show)
                            {
                                GameManager.instrance.activityRedPointFlag[6] = 1;
                            }
                        }
                    }
                }
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CheckActiveTips));

                break;

            //灵魂石兑换
            case ActiveDataType.SoulStoneExchage:
                // Soul stone exchange records follow the same replace-or-append rule in their own
                // list.
                for (int i = 0; i < UIManager.instance.soulStoneExchangeMsgList.Count; i++)
                {
                    if (UIManager.instance.soulStoneExchangeMsgList[i].activityId == msg.activityId)
                    {
                        flag = true;
                        UIManager.instance.soulStoneExchangeMsgList[i] = msg;
                        break;
                    }
                }

                if (!flag)
                {
                    UIManager.instance.soulStoneExchangeMsgList.Add(msg);
                }
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshSoulStoneExchange), msg);
                GameManager.instrance.activityRedPointFlag[7] = 0;
                // Slot 7 checks each soul stone template in order: held items first, then gold
                // against remove_resource[0] and diamonds against remove_resource[1], each only
                // when that cost is positive, then the repeat limit. Any shortfall moves on to the
                // next template.
                for (int i = 0; i < UIManager.instance.soulStoneDataList.Count; i++)
                {
                    bool show = true;
                    for (int j = 0; j < UIManager.instance.soulStoneDataList[i].remove_item_list.Count; j++)
                    {
                        if (GameManager.instrance.GetItemNum(UIManager.instance.soulStoneDataList[i].remove_item_list[j][0]) < UIManager.instance.soulStoneDataList[i].remove_item_list[j][1])
                        {
                            show = false;
                            break;
                        }
                    }
                    if (!show)
                    {
                        continue;
                    }
                    if (UIManager.instance.soulStoneDataList[i].remove_resource.Count > 0)
                    {
                        if (UIManager.instance.soulStoneDataList[i].remove_resource[0] > 0)
                        {
                            if (GameManager.uInfo.gold < UIManager.instance.soulStoneDataList[i].remove_resource[0])
                            {
                                continue;
                            }
                        }
                    }
                    if (UIManager.instance.soulStoneDataList[i].remove_resource.Count > 1)
                    {
                        if (UIManager.instance.soulStoneDataList[i].remove_resource[1] > 0)
                        {
                            if (GameManager.uInfo.diamond < UIManager.instance.soulStoneDataList[i].remove_resource[1])
                            {
                                continue;
                            }
                        }
                    }
                    // show is always true at this point, because every shortfall above continues
                    // the loop. Only the repeat limit can still clear it.
                    if (show)
                    {
                        for (int j = 0; j < UIManager.instance.soulStoneExchangeMsgList.Count; j++)
                        {
                            if (UIManager.instance.soulStoneExchangeMsgList[j].activityId == UIManager.instance.soulStoneDataList[i].task_id)
                            {
                                if (UIManager.instance.soulStoneExchangeMsgList[j].getTimes >= UIManager.instance.soulStoneDataList[i].repeat_times)
                                {
                                    show = false;
                                    break;
                                }
                            }
                        }
                    }
                    if (show)
                    {
                        GameManager.instrance.activityRedPointFlag[7] = 1;
                    }
                }
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CheckActiveTips));
                break;
        }

        // Message types other than the two cases change nothing; only the wait is released.
        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    // 18 领取充值奖励
    private void OnReceiveDailyRecharge(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("每日充值奖励领取返回", "#00ff00");
        ResAwardResultMsg msg = new ResAwardResultMsg();
        ser.Deserialize(m, msg, msg.GetType());

        // Only result 1 changes state or shows rewards.
        if (msg.result == 1)
        {
            int type = 0; // 0 daily 1 total
            // msg.type 0 claims the daily gift: chargeGift 2 marks it claimed, and template 0 of
            // the daily-recharge table supplies the reward. Other types use
            // dailyRechargeGetReward, recorded before the request, as the template id.
            if (msg.type == 0)
            {
                 UIManager.instance.dailyRechargeMsg.chargeGift = 2;
            }
            else
            {
                type = UIManager.instance.dailyRechargeGetReward;
            }

            List<ArenRewardItem> drawItemList = new List<ArenRewardItem>();
            // The template's amounts and lists may have been replaced with server values by the
            // base-data handler, so the rewards shown follow those values.
            T_base_activity_daily_recharge_Template info = XMLManager.GetDailyRecharge(type);

            if (info.award_money > 0)
            {
                ArenRewardItem itemMoney = new ArenRewardItem();
                itemMoney.id = 10000;
                itemMoney.itemNum = info.award_money;
                itemMoney.type = RewardType.Gold;
                drawItemList.Add(itemMoney);
            }

            if (info.award_diamond > 0)
            {
                ArenRewardItem itemDiamond = new ArenRewardItem();
                itemDiamond.id = 20000;
                itemDiamond.itemNum = info.award_diamond;
                itemDiamond.type = RewardType.Diamond;
                drawItemList.Add(itemDiamond);
            }

            // Item and equipment rows follow the first-pair rule.
            int count = info.award_item.Count;
            if (count > 0)
            {
                if (info.award_item[0][0] > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        ArenRewardItem item = new ArenRewardItem();
                        item.id = info.award_item[i][0];
                        item.itemNum = info.award_item[i][1];
                        item.type = RewardType.Item;
                        drawItemList.Add(item);
                    }
                }
            }

            count = info.award_equip.Count;
            if (count > 0)
            {
                if (info.award_equip[0][0] > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        ArenRewardItem equip = new ArenRewardItem();
                        equip.id = info.award_equip[i][0];
                        equip.itemNum = info.award_equip[i][1];
                        equip.type = RewardType.Equip;
                        drawItemList.Add(equip);
                        equip = null;
                    }
                }
            }

            // This reward list is shown under UIManager's own transform, not the hall view.
            GameManager.instrance.GetShowRewardUI(UIManager.instance.transform, drawItemList);

            // The sevenList entry at position dailyRechargeGetReward - 1 is marked claimed (status
            // 2) whichever type was claimed. dailyRechargeGetReward 3 marks sevenList[2], and 0
            // marks none.
            for (int i = 0; i < UIManager.instance.dailyRechargeMsg.sevenList.Count; i++)
            {
                if (i + 1 == UIManager.instance.dailyRechargeGetReward)
                {
                    UIManager.instance.dailyRechargeMsg.sevenList[i].login_status = 2;
                    break;
                }
            }

            // The refresh event carries msg.type, so listeners can tell which part was claimed.
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshDailyRecharge), msg.type);
        }

        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    // 20
    private void OnReceiveSevenChallengeGoods(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("七天挑战特价商品购买返回", "#00ff00");
        ResSaveResultMsg msg = new ResSaveResultMsg();
        ser.Deserialize(m, msg, msg.GetType());
        if (msg.result == 1)
        {
            // Here sevenDayChallegeAwardId, set before the request, is the id of a sale template.
            // commodity rows are [id, count, reward type] and are shown only when the first id is
            // positive.
            if (XMLManager.baseActiveChallegeSale.HasTemplate(UIManager.instance.sevenDayChallegeAwardId))
            {
                T_base_activity_challenge_sale_Template sale = XMLManager.GetActiveChallegeSale(UIManager.instance.sevenDayChallegeAwardId);
                if (sale.commodity.Count > 0 && sale.commodity[0][0] > 0)
                {
                    List<ArenRewardItem> itemList = new List<ArenRewardItem>();
                    for (int i = 0; i < sale.commodity.Count; i++)
                    {
                        ArenRewardItem item = new ArenRewardItem();
                        item.id = sale.commodity[i][0];
                        item.itemNum = sale.commodity[i][1];
                        item.type = (RewardType)sale.commodity[i][2];
                        itemList.Add(item);
                        item = null;
                    }
                    GameManager.instrance.GetShowRewardUI(UIManager.instance.transform, itemList);
                    itemList = null;
                }
            }

            // The challenge entry whose activityId equals the sale's challenge_id gets data "1". A
            // non-empty data removes one of the two conditions the detail handler uses to light
            // new-carnival slot 3.
            int count = UIManager.instance.sevenDayChallegeData.sevenDayChallegeMsg.Count;
            int challengeId = XMLManager.GetActiveChallegeSale(UIManager.instance.sevenDayChallegeAwardId).challenge_id;
            for (int i = 0; i < count; i++)
            {
                if (challengeId == UIManager.instance.sevenDayChallegeData.sevenDayChallegeMsg[i].activityId)
                {
                    UIManager.instance.sevenDayChallegeData.sevenDayChallegeMsg[i].data = "1";
                    break;
                }   
            }

            // Only the shop refresh event is raised; the reward UI hangs under UIManager's
            // transform.
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshSevenChallegeShop));
        }
    }

    // 21
    private void OnReceiveSevenChallenge(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("七天挑战奖励领取返回", "#00ff00");
        ResSaveResultMsg msg = new ResSaveResultMsg();
        ser.Deserialize(m, msg, msg.GetType());
        if (msg.result == 1)
        {
            // Here sevenDayChallegeAwardId is a challenge id. The matching entry gets getTimes 1
            // and is sent with the refresh event; the challenge template's gold, diamond, item and
            // equipment rewards are then shown.
            int count = UIManager.instance.sevenDayChallegeData.sevenDayChallegeMsg.Count;
            for (int i = 0; i < count; i++)
            {
                if (UIManager.instance.sevenDayChallegeData.sevenDayChallegeMsg[i].activityId == UIManager.instance.sevenDayChallegeAwardId)
                {
                    UIManager.instance.sevenDayChallegeData.sevenDayChallegeMsg[i].getTimes = 1;
                    NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshSevenChallege),
                                UIManager.instance.sevenDayChallegeData.sevenDayChallegeMsg[i]);
                    break;
                }
            }

            // Rewards are shown only when the template exists; the entry update above does not
            // depend on it.
            if (XMLManager.baseActiveChallege.HasTemplate(UIManager.instance.sevenDayChallegeAwardId))
            {
                List<ArenRewardItem> drawItemList = new List<ArenRewardItem>();
                T_base_activity_challenge_Template _data = XMLManager.GetActiveChallege(UIManager.instance.sevenDayChallegeAwardId);
                if (_data.money_reward > 0)
                {
                    ArenRewardItem itemMoney = new ArenRewardItem();
                    itemMoney.id = 10000;
                    itemMoney.itemNum = _data.money_reward;
                    itemMoney.type = RewardType.Gold;
                    drawItemList.Add(itemMoney);
                }

                if (_data.diamond_reward > 0)
                {
                    ArenRewardItem itemDiamond = new ArenRewardItem();
                    itemDiamond.id = 20000;
                    itemDiamond.itemNum = _data.diamond_reward;
                    itemDiamond.type = RewardType.Diamond;
                    drawItemList.Add(itemDiamond);
                }

                int count_num = _data.item_reward.Count;
                if (count_num > 0)
                {
                    if (_data.item_reward[0][0] > 0)
                    {
                        for (int i = 0; i < count_num; i++)
                        {
                            ArenRewardItem item = new ArenRewardItem();
                            item.id = _data.item_reward[i][0];
                            item.itemNum = _data.item_reward[i][1];
                            item.type = RewardType.Item;
                            drawItemList.Add(item);
                        }
                    }
                }

                count_num = _data.equip_reward.Count;
                if (count_num > 0)
                {
                    if (_data.equip_reward[0][0] > 0)
                    {
                        for (int i = 0; i < count_num; i++)
                        {
                            ArenRewardItem equip = new ArenRewardItem();
                            equip.id = _data.equip_reward[i][0];
                            equip.itemNum = _data.equip_reward[i][1];
                            equip.type = RewardType.Equip;
                            drawItemList.Add(equip);
                            equip = null;
                        }
                    }
                }

                GameManager.instrance.GetShowRewardUI(UIManager.instance.transform, drawItemList);
                drawItemList = null;
            }
        }
        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }
    // 23
    private void OnReceiveActiveLevelUp(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("升级大礼奖励领取返回", "#00ff00");
        ResFuncResultMsg msg = new ResFuncResultMsg();
        ser.Deserialize(m, msg, msg.GetType());
        if (msg.result == 1)
        {
            // activeLevelAwardId names the claimed level template. Its id is appended to
            // activeLevelUpMsg.lss, the list the detail handler checks with Contains to find level
            // rewards still open.
            if (XMLManager.baseActivityLevel.HasTemplate(UIManager.instance.activeLevelAwardId))
            {
                T_base_activity_level_Template info = XMLManager.GetActivityLevel(UIManager.instance.activeLevelAwardId);
                UIManager.instance.activeLevelUpMsg.lss.Add(info.id);
                List<ArenRewardItem> drawItemList = new List<ArenRewardItem>();
                // Level gifts build only gold and diamond rewards.
                if (info.money_reward > 0)
                {
                    ArenRewardItem itemMoney = new ArenRewardItem();
                    itemMoney.id = 10000;
                    itemMoney.itemNum = info.money_reward;
                    itemMoney.type = RewardType.Gold;
                    drawItemList.Add(itemMoney);
                    itemMoney = null;
                }

                if (info.diamond_reward > 0)
                {
                    ArenRewardItem itemDiamond = new ArenRewardItem();
                    itemDiamond.id = 20000;
                    itemDiamond.itemNum = info.diamond_reward;
                    itemDiamond.type = RewardType.Diamond;
                    drawItemList.Add(itemDiamond);
                    itemDiamond = null;
                }

                GameManager.instrance.GetShowRewardUI(UIManager.instance.hallView.transform, drawItemList);
                drawItemList = null;
            }
        }
        // The refresh event is raised for every result, failures included.
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshActiveLevelUpData));
    }

    // 25
    private void OnReceiveGetOpenActivity(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("已开放活动标识返回", "#00ff00");
        MarkMsg msg = new MarkMsg();
        ser.Deserialize(m, msg, msg.GetType());
        // activeOverFlagList is cleared and refilled from MarkMsg on every reply, with 0 meaning
        // the activity is open. The other handlers read it by ActiveName key and assume these keys
        // are present.
        GameManager.instrance.activeOverFlagList.Clear();
        GameManager.instrance.activeOverFlagList.Add(ActiveName.Fund, msg.fundMark);
        GameManager.instrance.activeOverFlagList.Add(ActiveName.SevenDay, msg.sevenMark);
        GameManager.instrance.activeOverFlagList.Add(ActiveName.Roulette, msg.rouletteMark);
        GameManager.instrance.activeOverFlagList.Add(ActiveName.Treansure, msg.treasureMark);
        GameManager.instrance.activeOverFlagList.Add(ActiveName.Online, msg.onlineMark);
        GameManager.instrance.activeOverFlagList.Add(ActiveName.RecycleRecharge, msg.chargeMark);
        GameManager.instrance.activeOverFlagList.Add(ActiveName.Consume, msg.consumeMark);
        GameManager.instrance.activeOverFlagList.Add(ActiveName.Recruit, msg.recommendMark);
        GameManager.instrance.activeOverFlagList.Add(ActiveName.Exchange, msg.exchangeMark);
        GameManager.instrance.activeOverFlagList.Add(ActiveName.DaysRecharge, msg.dailyRechargeMark);
        GameManager.instrance.activeOverFlagList.Add(ActiveName.SoulStoneExchange, msg.soulStoneMark);
        GameManager.instrance.activeOverFlagList.Add(ActiveName.Charge, msg.totalChargeMark);
        GameManager.instrance.activeOverFlagList.Add(ActiveName.SevenDaysChallege, msg.servenChallengeMark);
        GameManager.instrance.activeOverFlagList.Add(ActiveName.LevelUp, msg.levelMark);
        GameManager.instrance.activeOverFlagList.Add(ActiveName.MoneyTree, msg.moneyTree);
        GameManager.instrance.activeOverFlagList.Add(ActiveName.TreasureBox, msg.treasureHouse);
        GameManager.instrance.activeOverFlagList.Add(ActiveName.SevenCharge, msg.sevenRecharge);
        GameManager.instrance.activeOverFlagList.Add(ActiveName.HalfPrice, msg.dailyHalf);
        GameManager.instrance.activeOverFlagList.Add(ActiveName.DailyDouble, msg.dailyDouble);
        GameManager.instrance.activeOverFlagList.Add(ActiveName.VipDailyWelfare, msg.vipDailyWelfare);
        GameManager.instrance.activeOverFlagList.Add(ActiveName.SuperCornucopia, msg.superTreasureMark);
        GameManager.instrance.activeOverFlagList.Add(ActiveName.ChargeRank, msg.chargeRank);
        GameManager.instrance.activeOverFlagList.Add(ActiveName.OpenBox, msg.openBox);
        GameManager.instrance.activeOverFlagList.Add(ActiveName.Indiana, msg.indiana);
        GameManager.instrance.activeOverFlagList.Add(ActiveName.ConsumeRank, msg.consumeRank);
        GameManager.instrance.activeOverFlagList.Add(ActiveName.NewConsume, msg.newConsume);  // 新消费返利
        GameManager.instrance.activeOverFlagList.Add(ActiveName.DailyLottery, msg.dailyDraw);  // 全民万抽

        // Counts how many of the six new-carnival activities are open. Example: only LevelUp open
        // gives 1, so the entry shows once GuideManager reports the guide closed; a count of 0
        // hides it.
        int isCanShowNewCarnival = 0;
        if (GameManager.instrance.activeOverFlagList[ActiveName.SevenDay] == 0)
        {
            isCanShowNewCarnival++;
        }
        if (GameManager.instrance.activeOverFlagList[ActiveName.SevenCharge] == 0)
        {
            isCanShowNewCarnival++;
        }
        if (GameManager.instrance.activeOverFlagList[ActiveName.SevenDaysChallege] == 0)
        {
            isCanShowNewCarnival++;
        }
        if (GameManager.instrance.activeOverFlagList[ActiveName.Charge] == 0)
        {
            isCanShowNewCarnival++;
        }
        if (GameManager.instrance.activeOverFlagList[ActiveName.Treansure] == 0)
        {
            isCanShowNewCarnival++;
        }
        if (GameManager.instrance.activeOverFlagList[ActiveName.LevelUp] == 0)
        {
            isCanShowNewCarnival++;
        }
        if (isCanShowNewCarnival > 0 && GuideManager.instance.IsCloseGuide())
        {
            GameManager.instrance.isOpenNewCarnival = true;
        }
        else
        {
            GameManager.instrance.isOpenNewCarnival = false;
        }
        // The city button and the right-top layout are refreshed at once from the new flag.
        CityView.instance.m_newCarnival.SetActive(GameManager.instrance.isOpenNewCarnival ? true : false);
        GameManager.instrance.cityOpen.RefreshRightTop();

        // A protocol number is the position in the array from Enum.GetValues, which .NET sorts by
        // underlying value, plus one. Example: the third value in that order adds 3 if it is open.
        // Changing ActiveName values changes the numbers sent.
        Array activeValueList = Enum.GetValues(typeof(ActiveName));
        int activeValueCount = activeValueList.Length;
        List<int> onActiveProtocol = new List<int>();
        for (int i = 0; i < activeValueCount; i++)
        {
            ActiveName activeName = (ActiveName)activeValueList.GetValue(i);
            // Names missing from activeOverFlagList are skipped, not sent.
            if (GameManager.instrance.activeOverFlagList.ContainsKey(activeName))
            {
                if (GameManager.instrance.activeOverFlagList[activeName] == 0)
                {
                    onActiveProtocol.Add(i + 1);
                }
            }
        }

        TcpSend.ReqActiveGetBaseData(onActiveProtocol);

        onActiveProtocol = null;
        msg = null;
    }

    // 26
    private void OnReceiveBaseDataActivity(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("已开放活动的基础数据", "#00ff00");
        ActivityBaseDataMsg msg = new ActivityBaseDataMsg();
        ser.Deserialize(m, msg, msg.GetType());

        // onActiveProtocol is rebuilt by the same enum-position rule as the open-flags handler, so
        // both requests name activities by the same numbers. It is forwarded for detail data at
        // the end.
        List<int> onActiveProtocol = new List<int>();
        Array activeValueList = Enum.GetValues(typeof(ActiveName));
        int activeValueCount = activeValueList.Length;
        // i is reused as a row count in several cases below.
        int i = 0;
        for (int activeIndex = 0; activeIndex < activeValueCount; activeIndex++)
        {
            ActiveName activeName = (ActiveName)activeValueList.GetValue(activeIndex);
            if (!GameManager.instrance.activeOverFlagList.ContainsKey(activeName))
            {
                continue;
            }
            if (GameManager.instrance.activeOverFlagList[activeName] == 0)
            {
                onActiveProtocol.Add(activeIndex + 1);
                switch (activeName)
                {
                    case ActiveName.Roulette:
                        // The lucky-rank reward list is rebuilt from templates whose item and
                        // equipment awards are replaced by the server's strings. Ids without a
                        // local template are skipped.
                        UIManager.instance.luckyRankRewardList.Clear();
                        i = msg.turntableAward.rank.Count;
                        if (i > 0)
                        {
                            for (int j = 0; j < i; j++)
                            {
                                if (XMLManager.baseRankAwardDS.HasTemplate(msg.turntableAward.rank[j].id))
                                {
                                    T_base_rankaward_Template info = XMLManager.GetBaseRankAwardDSTplt(msg.turntableAward.rank[j].id);
                                    info.award_item = MyTool.GetXmlSecondaryChild(msg.turntableAward.rank[j].itemAward);
                                    info.award_equip = MyTool.GetXmlSecondaryChild(msg.turntableAward.rank[j].equipAward);
                                    UIManager.instance.luckyRankRewardList.Add(info);
                                }
                            }
                        }

                        // A config entry named by the server has its config_value list replaced by
                        // the parsed value string and is stored back under the same name.
                        if (XMLManager.baseConfigDS.HasTemplate(msg.turntableAward.config.name))
                        {
                            T_base_config_Template info = XMLManager.GetBaseConfigDSTplt(msg.turntableAward.config.name);
                            info.config_value = MyTool.GetXmlChild(msg.turntableAward.config.value);
                            XMLManager.baseConfigDS.DataSet[msg.turntableAward.config.name] = info;
                        }
                        break;

                    case ActiveName.Online:
                        i = msg.onlineAward.Count;
                        if (i > 0)
                        {
                            for (int j = 0; j < i; j++)
                            {
                                if (XMLManager.baseActivityOnline.HasTemplate(msg.onlineAward[j].id))
                                {
                                    T_base_activity_online_Template info = XMLManager.GetActivityOnline(msg.onlineAward[j].id);
                                    // Online template fields are filled from generically named
                                    // server fields: times parses the diamond string, and
                                    // award_currency comes from the money string. int.Parse throws
                                    // FormatException for a non-numeric string.
                                    info.times = int.Parse(msg.onlineAward[j].diamond);
                                    info.award_currency = MyTool.GetXmlChild(msg.onlineAward[j].money);
                                    info.award_item = MyTool.GetXmlSecondaryChild(msg.onlineAward[j].item);
                                    info.award_equip = MyTool.GetXmlSecondaryChild(msg.onlineAward[j].equip);
                                    XMLManager.baseActivityOnline.DataSet[info.id] = info;
                                }
                            }
                        }
                        break;

                    case ActiveName.RecycleRecharge:
                        // Recycle-recharge tiers are built fresh, one per server row, not looked
                        // up in a table. The old list is cleared only when rows arrive, so an
                        // empty reply keeps the old tiers.
                        if (msg.chargeAward.Count > 0)
                        {
                            UIManager.instance.rechargeData.Clear();
                            for (int j = 0; j < msg.chargeAward.Count; j++)
                            {
                                T_base_activity_recharge_Template info;
                                info = new T_base_activity_recharge_Template();
                                info.repeat_rewards = int.Parse(msg.chargeAward[j].diamond);
                                info.demand_amount = int.Parse(msg.chargeAward[j].money);
                                info.award_item = MyTool.GetXmlSecondaryChild(msg.chargeAward[j].item);
                                info.award_equip = MyTool.GetXmlSecondaryChild(msg.chargeAward[j].equip);
                                UIManager.instance.rechargeData.Add(info);
                            }
                        }
                        break;

                    case ActiveName.Consume:
                        // Consume tiers are built like recycle-recharge tiers and follow the same
                        // keep-on-empty rule.
                        if (msg.consumeAward.Count > 0)
                        {
                            UIManager.instance.consumeData.Clear();
                            for (int j = 0; j < msg.consumeAward.Count; j++)
                            {
                                T_base_activity_recharge_Template info;
                                info = new T_base_activity_recharge_Template();
                                info.repeat_rewards = int.Parse(msg.consumeAward[j].diamond);
                                info.demand_amount = int.Parse(msg.consumeAward[j].money);
                                info.award_item = MyTool.GetXmlSecondaryChild(msg.consumeAward[j].item);
                                info.award_equip = MyTool.GetXmlSecondaryChild(msg.consumeAward[j].equip);
                                UIManager.instance.consumeData.Add(info);
                            }
                        }
                        break;

                    case ActiveName.Exchange:
                        // Exchange tasks are patched by id in the shared task table: the items to
                        // hand in, the resource rewards and the item rewards. Rows without a local
                        // task are ignored.
                        if (msg.holidayAward.Count > 0)
                        {
                            for (int j = 0; j < msg.holidayAward.Count; j++)
                            {
                                if (XMLManager.baseTaskDs.HasTemplate(msg.holidayAward[j].id))
                                {
                                    T_base_task_Template info = XMLManager.GetBaseTaskDsTplt(msg.holidayAward[j].id);
                                    info.remove_item_list = MyTool.GetXmlSecondaryChild(msg.holidayAward[j].removeItem);
                                    info.award_resource_list = MyTool.GetXmlChild(msg.holidayAward[j].awardResource);
                                    info.award_item_list = MyTool.GetXmlSecondaryChild(msg.holidayAward[j].awardItem);
                                    XMLManager.baseTaskDs.DataSet[msg.holidayAward[j].id] = info;
                                }
                            }
                        }
                        break;

                    case ActiveName.DaysRecharge:
                        // Daily recharge templates get their diamond and gold amounts and reward
                        // lists from the server; the daily recharge claim later reads them.
                        if (msg.dailyCharge.Count > 0)
                        {
                            for (int j = 0; j < msg.dailyCharge.Count; j++)
                            {
                                if (XMLManager.baseDailyRecharge.HasTemplate(msg.dailyCharge[j].id))
                                {
                                    T_base_activity_daily_recharge_Template info = XMLManager.GetDailyRecharge(msg.dailyCharge[j].id);
                                    info.award_diamond = int.Parse(msg.dailyCharge[j].diamond);
                                    info.award_money = int.Parse(msg.dailyCharge[j].money);
                                    info.award_item = MyTool.GetXmlSecondaryChild(msg.dailyCharge[j].item);
                                    info.award_equip = MyTool.GetXmlSecondaryChild(msg.dailyCharge[j].equip);
                                    XMLManager.baseDailyRecharge.DataSet[msg.dailyCharge[j].id] = info;
                                }
                            }
                        }
                        break;

                    case ActiveName.SoulStoneExchange:
                        // soulStoneDataList, which both exchange handlers scan for red points, is
                        // replaced by patched task templates carrying demands, costs and rewards.
                        if (msg.exchangeAward.Count > 0)
                        {
                            UIManager.instance.soulStoneDataList.Clear();
                            for (int j = 0; j < msg.exchangeAward.Count; j++)
                            {
                                if (XMLManager.baseTaskDs.HasTemplate(msg.exchangeAward[j].id))
                                {
                                    T_base_task_Template info = XMLManager.GetBaseTaskDsTplt(msg.exchangeAward[j].id);
                                    info.demand_list = MyTool.GetXmlSecondaryChild(msg.exchangeAward[j].demand);
                                    info.daily_demand = MyTool.GetXmlSecondaryChild(msg.exchangeAward[j].dailyDemand);
                                    info.remove_resource = MyTool.GetXmlChild(msg.exchangeAward[j].removeResource);
                                    info.remove_item_list = MyTool.GetXmlSecondaryChild(msg.exchangeAward[j].removeItem);
                                    info.award_resource_list = MyTool.GetXmlChild(msg.exchangeAward[j].awardResource);
                                    info.award_item_list = MyTool.GetXmlSecondaryChild(msg.exchangeAward[j].awardItem);
                                    UIManager.instance.soulStoneDataList.Add(info);
                                }
                            }
                        }
                        break;
                    case ActiveName.MoneyTree:
                        // Money tree templates take name, investment, reward rows and return time
                        // from the server. The investment is what the detail handler compares with
                        // diamonds.
                        if (msg.moneyTree.Count > 0)
                        {
                            for (int j = 0; j < msg.moneyTree.Count; j++)
                            {
                                if (XMLManager.baseActivityMoneyTree.HasTemplate(msg.moneyTree[j].id))
                                {
                                    T_base_activity_money_tree_Template info = XMLManager.GetActivityMoneyTree(msg.moneyTree[j].id);
                                    info.name = msg.moneyTree[j].name;
                                    info.investment = msg.moneyTree[j].investment;
                                    info.reward = MyTool.GetXmlSecondaryChild(msg.moneyTree[j].reward);
                                    info.return_time = msg.moneyTree[j].returnTime;
                                    XMLManager.baseActivityMoneyTree.DataSet[msg.moneyTree[j].id] = info;
                                }
                            }
                        }
                        break;

                    case ActiveName.TreasureBox:
                        // Treasure house templates receive only their reward list.
                        if (msg.treasureHouse.Count > 0)
                        {
                            for (int j = 0; j < msg.treasureHouse.Count; j++)
                            {
                                if (XMLManager.baseActivityTreasureHouse.HasTemplate(msg.treasureHouse[j].id))
                                {
                                    T_base_activity_treasure_house_Template info = XMLManager.GetActivityTreasureHouse(msg.treasureHouse[j].id);
                                    info.reward = MyTool.GetXmlChild(msg.treasureHouse[j].reward);
                                    XMLManager.baseActivityTreasureHouse.DataSet[msg.treasureHouse[j].id] = info;
                                }
                            }
                        }
                        break;

                    case ActiveName.SevenCharge:
                        // Seven-recharge awards are kept as strings by
                        // GetXmlSecondaryChildToString, not as int rows.
                        if (msg.sevenRecharge.Count > 0)
                        {
                            for (int j = 0; j < msg.sevenRecharge.Count; j++)
                            {
                                if (XMLManager.baseActivitySevenRecharge.HasTemplate(msg.sevenRecharge[j].id))
                                {
                                    T_base_activity_seven_recharge_Template info = XMLManager.GetActivitySevenRecharge(msg.sevenRecharge[j].id);
                                    info.diamond = msg.sevenRecharge[j].diamond;
                                    info.gold = msg.sevenRecharge[j].gold;
                                    info.award = MyTool.GetXmlSecondaryChildToString(msg.sevenRecharge[j].reward);
                                    XMLManager.baseActivitySevenRecharge.DataSet[msg.sevenRecharge[j].id] = info;
                                }
                            }
                        }
                        break;

                    case ActiveName.HalfPrice:
                        // Half-price data is rebuilt as new objects holding id and award.
                        if (msg.dailyHalf.Count > 0)
                        {
                            UIManager.instance.dailyHalfDataList.Clear();
                            for (int j = 0; j < msg.dailyHalf.Count; j++)
                            {
                                DailyHalfDataMsg info = new DailyHalfDataMsg();
                                info.id = msg.dailyHalf[j].id;
                                info.award = msg.dailyHalf[j].award;
                                UIManager.instance.dailyHalfDataList.Add(info);
                            }
                        }
                        break;

                    case ActiveName.DailyDouble:
                        // Daily double templates get their open parameters and double values.
                        if (msg.dailydouble.Count > 0)
                        {
                            for (int j = 0; j < msg.dailydouble.Count; j++)
                            {
                                if (XMLManager.baseActivityDouble.HasTemplate(msg.dailydouble[j].id))
                                {
                                    T_base_activity_daily_double info = XMLManager.GetActivityDouble(msg.dailydouble[j].id);
                                    info.id = msg.dailydouble[j].id;
                                    info.open_parameter = MyTool.GetXmlSecondaryChild(msg.dailydouble[j].openParameter);
                                    info.doubleValue = MyTool.GetXmlChild(msg.dailydouble[j].doubles);
                                    XMLManager.baseActivityDouble.DataSet[msg.dailydouble[j].id] = info;
                                }
                            }
                        }
                        break;

                    case ActiveName.OpenBox:
                        // Open box data fills two lists: the boxes, and the reward table with
                        // probabilities. Each list is rebuilt only when its part of the reply is
                        // non-empty.
                        if (msg.box.Count > 0)
                        {
                            UIManager.instance.openBoxBoxDataList.Clear();
                            for (int j = 0; j < msg.box.Count; j++)
                            {
                                OpenBoxInfo data = new OpenBoxInfo();
                                data.id = msg.box[j].id;
                                data.name = msg.box[j].name;
                                data.openPrice = msg.box[j].openPrice;
                                data.award = msg.box[j].award;
                                data.specialAward = msg.box[j].specialAward;
                                data.specialMustAward = msg.box[j].specialMustAward;
                                UIManager.instance.openBoxBoxDataList.Add(data);
                            }
                        }

                        if (msg.boxAward.Count > 0)
                        {
                            UIManager.instance.openBoxBoxRewardDataList.Clear();
                            for (int j = 0; j < msg.boxAward.Count; j++)
                            {
                                OpenBoxBoxRewardInfo data = new OpenBoxBoxRewardInfo();
                                data.id = msg.boxAward[j].id;
                                data.awardId = msg.boxAward[j].awardId;
                                data.awardType = msg.boxAward[j].awardType;
                                data.awardNum = msg.boxAward[j].awardNum;
                                data.awardSpecialType = msg.boxAward[j].awardSpecialType;
                                data.probability = msg.boxAward[j].probability;
                                UIManager.instance.openBoxBoxRewardDataList.Add(data);
                            }
                        }
                        break;
                    case ActiveName.Indiana:
                        // Indiana base entries record award id, type and the count needed.
                        if (msg.indiana.Count > 0)
                        {
                            UIManager.instance.baseIndianaDataInfoList.Clear();
                            for (int j = 0; j < msg.indiana.Count; j++)
                            {
                                IndianaDataInfo data = new IndianaDataInfo();
                                data.id = msg.indiana[j].id;
                                data.awardId = msg.indiana[j].awardId;
                                data.awardType = msg.indiana[j].awardType;
                                data.needCount = msg.indiana[j].needCount;
                                UIManager.instance.baseIndianaDataInfoList.Add(data);
                                data = null;
                            }
                        }
                        break;
                    case ActiveName.NewConsume:
                        // Only the first new-consume row is passed on to ActivityManager.
                        if (msg.newConsume.Count > 0)
                        {
                            BaseNewConsumeDataMsg newConsumeInfoMsg = msg.newConsume[0];
                            ActivityManager.Instance.InitNewConsumeActivity(newConsumeInfoMsg);
                        }
                        break;
                    case ActiveName.DailyLottery:
                        // Daily lottery base rows record quality, awards, count, type and the
                        // value needed.
                        if (msg.dialyDraw.Count > 0)
                        {
                            UIManager.instance.dialyDrawBaseDataList.Clear();
                            for (int j = 0; j < msg.dialyDraw.Count; j++)
                            {
                                BaseDialyDrawDataMsg data = new BaseDialyDrawDataMsg();
                                data.id = msg.dialyDraw[j].id;
                                data.quality = msg.dialyDraw[j].quality;
                                data.awards = msg.dialyDraw[j].awards;
                                data.awardNum = msg.dialyDraw[j].awardNum;
                                data.awardType = msg.dialyDraw[j].awardType;
                                data.needValue = msg.dialyDraw[j].needValue;
                                UIManager.instance.dialyDrawBaseDataList.Add(data);
                                data = null;
                            }
                        }
                        break;
                }
            }
        }

        // The detail-data request uses the same list of open activities.
        TcpSend.ReqActiveGetDetailData(onActiveProtocol);

        onActiveProtocol = null;
        msg = null;
    }

    // 27
    private void OnReceiveOpenDataActivity(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("已开放活动的活动数据", "#00ff00");
        ActivityDataMsg msg = new ActivityDataMsg();
        ser.Deserialize(m, msg, msg.GetType());
        // The notice fields and the activity totals in uInfo are always overwritten. casinoTips is
        // reset so the casino sections below decide it afresh.
        GameManager.instrance.noticeInfo.energyFlag = msg.energyFlag;
        GameManager.instrance.noticeInfo.energyTime = msg.energyTime;
        GameManager.instrance.noticeInfo.energyPrize = msg.energyPrize;
        GameManager.instrance.noticeInfo.daimondPrize = msg.daimondPrize;
        GameManager.instrance.noticeInfo.firstChargeGift = msg.firstChargeGift;
        GameManager.uInfo.activityConsume = msg.clearActivityDataMsg.activityConsume;
        GameManager.uInfo.activityRecycleRecharge = msg.clearActivityDataMsg.activityCircleRecharge;
        GameManager.instrance.casinoTips = false;
        // The game notice title is requested at most once, since gameNoticeShow is set on the
        // first request. The request also needs level above 1, canGuide false and the city panel
        // current.
        if (!GameManager.gameNoticeShow && GameManager.uInfo.level > 1 && GuideManager.instance.canGuide == false &&
            UIManager.instance.uiState == UIState.UI_Citypanel)
        {
            TcpSend.ReqGameNoticeTitle();
            GameManager.gameNoticeShow = true;
        }

        // Welfare slot 2 lights when signDate is 0, slot 5 follows GetEnergyEvent, and slot 0 is
        // cleared.
        GameManager.instrance.welfareRedPointFlag[2] = (GameManager.uInfo.signDate == 0) ? 1 : 0;
        GameManager.instrance.welfareRedPointFlag[5] = GameManager.instrance.GetEnergyEvent() ? 1 : 0;
        GameManager.instrance.welfareRedPointFlag[0] = 0;
        // Each list section applies only to an open activity. A null list from the server leaves
        // the cleared list empty.
        if (GameManager.instrance.activeOverFlagList[ActiveName.Charge] == 0)
        {
            UIManager.instance.chargeGiftRewardFlagList.Clear();
            if (msg.rechargeList != null)
            {
                for (int i = 0, j = msg.rechargeList.Count; i < j; i++)
                {
                    UIManager.instance.chargeGiftRewardFlagList.Add(msg.rechargeList[i]);
                }
            }
        }
        if (GameManager.instrance.activeOverFlagList[ActiveName.Consume] == 0)
        {
            UIManager.instance.consumeOpenTimeStr = msg.consumeTime;

            UIManager.instance.consumeFlagList.Clear();
            if (msg.consumeList != null)
            {
                for (int i = 0, j = msg.consumeList.Count; i < j; i++)
                {
                    UIManager.instance.consumeFlagList.Add(msg.consumeList[i]);
                }
            }
        }

        if (GameManager.instrance.activeOverFlagList[ActiveName.RecycleRecharge] == 0)
        {
            UIManager.instance.chargeOpenTimeStr = msg.chargeTime;

            UIManager.instance.cycleRechargeRewardFlagList.Clear();
            if (msg.totalChargeList != null)
            {
                for (int i = 0, j = msg.totalChargeList.Count; i < j; i++)
                {
                    UIManager.instance.cycleRechargeRewardFlagList.Add(msg.totalChargeList[i]);
                }
            }
        }
        // rouletteInfo is replaced by the server's object. Casino slot 0 lights when isFree is 0;
        // the spin handler reverses this by setting isFree to 1.
        if (GameManager.instrance.activeOverFlagList[ActiveName.Roulette] == 0)
        {
            GameManager.instrance.rouletteInfo = msg.rouletteData;
            GameManager.instrance.casinoRedPointFlag[0] = 0;
            if (GameManager.instrance.rouletteInfo.isFree == 0)
            {
                GameManager.instrance.casinoRedPointFlag[0] = 1;
                GameManager.instrance.casinoTips = true;
            }
        }

        if (GameManager.instrance.activeOverFlagList[ActiveName.DaysRecharge] == 0)
        {
            // A section runs when the player asked for its group's panel, or while no red dot in
            // that group has been found yet. A section that sets activityTips, newCarnivalTips or
            // welfareTips therefore stops the later sections of its group unless that group was
            // requested, so the order of sections matters.
            if (GameManager.instrance.activityReqType == ActivityRequestType.Active || GameManager.instrance.activityTips == false)
            {
                UIManager.instance.dailyRechargeMsg = msg.dailyRecharge;
                GameManager.instrance.activityRedPointFlag[4] = 0;
                // chargeGift 1 means the daily gift can be claimed. A missing daily recharge
                // part leaves the dot cleared.
                if (UIManager.instance.dailyRechargeMsg != null && UIManager.instance.dailyRechargeMsg.chargeGift == 1)
                {
                    GameManager.instrance.activityTips = true;
                    GameManager.instrance.activityRedPointFlag[4] = 1;
                }
                else if (UIManager.instance.dailyRechargeMsg != null)
                {
                    // Otherwise, any day with login_status 1 lights slot 4.
                    for (int i = 0; i < UIManager.instance.dailyRechargeMsg.sevenList.Count; i++)
                    {
                        if (UIManager.instance.dailyRechargeMsg.sevenList[i].login_status == 1)
                        {
                            GameManager.instrance.activityTips = true;
                            GameManager.instrance.activityRedPointFlag[4] = 1;
                            break;
                        }
                    }
                }
            }
        }

        if (GameManager.instrance.activeOverFlagList[ActiveName.SevenDaysChallege] == 0)
        {
            if (GameManager.instrance.activityReqType == ActivityRequestType.NewCarnival || GameManager.instrance.newCarnivalTips == false)
            {
                // A missing challenge container is created. curDay, dayRate and the entry list are
                // replaced from the reply.
                if (UIManager.instance.sevenDayChallegeData == null)
                {
                    UIManager.instance.sevenDayChallegeData = new SevenChallegeData();
                }
                UIManager.instance.sevenDayChallegeData.curDay = msg.sevenChallengeDay;
                UIManager.instance.sevenDayChallegeData.dayRate = msg.dayRate;
                UIManager.instance.sevenDayChallegeData.sevenDayChallegeMsg = msg.challengeActivityList;
                GameManager.instrance.newCarnivalRedPointFlag[3] = 0;
                if (UIManager.instance.sevenDayChallegeData.sevenDayChallegeMsg != null)
                {
                    for (int i = 0, j = UIManager.instance.sevenDayChallegeData.sevenDayChallegeMsg.Count; i < j; i++)
                    {
                        // An entry lights slot 3 once its template's day_type has been reached and
                        // either its getTimes is 0 or less or its data is empty. Example: curDay 2
                        // and an entry of day_type 2 with getTimes 1 and data "" still light it.
                        T_base_activity_challenge_Template tpl = XMLManager.GetActiveChallege(
                            UIManager.instance.sevenDayChallegeData.sevenDayChallegeMsg[i].activityId);
                        if (tpl.day_type <= UIManager.instance.sevenDayChallegeData.curDay)
                        {
                            if (UIManager.instance.sevenDayChallegeData.sevenDayChallegeMsg[i].getTimes <= 0 ||
                                string.IsNullOrEmpty(UIManager.instance.sevenDayChallegeData.sevenDayChallegeMsg[i].data))
                            {
                                GameManager.instrance.newCarnivalTips = true;
                                GameManager.instrance.newCarnivalRedPointFlag[3] = 1;
                                break;
                            }
                        }
                    }
                }
            }
        }
        if (GameManager.instrance.activeOverFlagList[ActiveName.LevelUp] == 0)
        {
            if (GameManager.instrance.activityReqType == ActivityRequestType.NewCarnival || GameManager.instrance.newCarnivalTips == false)
            {
                UIManager.instance.activeLevelUpMsg = msg.levelData;
                if (UIManager.instance.activeLevelUpMsg != null)
                {
                    int actLen = UIManager.instance.activeLevelUpMsg.lss.Count;
                    // The scan is skipped when every level template shows as claimed: lss has as
                    // many entries as the table and contains no 0. Example: with five templates,
                    // [1, 2, 3, 4, 5] skips and [1, 2, 0, 0, 0] scans. When skipped, slot 2 keeps
                    // its earlier value.
                    if (!(actLen == XMLManager.baseActivityLevel.DataSet.Count && !UIManager.instance.activeLevelUpMsg.lss.Contains(0)))
                    {
                        GameManager.instrance.newCarnivalRedPointFlag[2] = 0;
                        int i = 0;
                        foreach (KeyValuePair<int, T_base_activity_level_Template> kvp in XMLManager.baseActivityLevel.DataSet)
                        {
                            // The first template whose start_level the player has reached and
                            // whose id is not in lss lights slot 2.
                            if (GameManager.uInfo.level >= kvp.Value.start_level)
                            {
                                if (!UIManager.instance.activeLevelUpMsg.lss.Contains(kvp.Value.id))
                                {
                                    GameManager.instrance.newCarnivalTips = true;
                                    GameManager.instrance.newCarnivalRedPointFlag[2] = 1;
                                    break;
                                }
                            }
                            i++;
                        }
                    }
                }
            }
        }
        // Welfare slot 6 is cleared before the recruit check, so a closed recruit activity leaves
        // it off.
        GameManager.instrance.welfareRedPointFlag[6] = 0;
        if (GameManager.instrance.activeOverFlagList[ActiveName.Recruit] == 0)
        {
            if (GameManager.instrance.activityReqType == ActivityRequestType.Welfare || GameManager.instrance.welfareTips == false)
            {
                if (GameManager.instrance.CheckIfRecruitAwardInActive() == true)
                {
                    GameManager.instrance.welfareTips = true;
                    GameManager.instrance.welfareRedPointFlag[6] = 1;
                }
            }
        }

        // The exchange lists and slot 6 are cleared before the open check. When the section does
        // not run, they stay empty until the next push or detail reply.
        UIManager.instance.exchangeTypeList.Clear();
        UIManager.instance.exchangeMsgList.Clear();
        GameManager.instrance.activityRedPointFlag[6] = 0;
        if (GameManager.instrance.activeOverFlagList[ActiveName.Exchange] == 0)
        {
            if (GameManager.instrance.activityReqType == ActivityRequestType.Active || GameManager.instrance.activityTips == false)
            {
                UIManager.instance.exchangeOverTime = msg.exchangeEndTime;
                // exchangeTypeList holds task types parsed from exchangeCondition; only task_type
                // 2 templates whose type is listed take part.
                UIManager.instance.exchangeTypeList = MyTool.GetXmlChild(msg.exchangeCondition);
                UIManager.instance.exchangeMsgList = msg.exchangeActivityList;

                foreach (KeyValuePair<int, T_base_task_Template> kv in XMLManager.baseTaskDs.DataSet)
                {
                    if (kv.Value.task_type == 2)
                    {
                        if (UIManager.instance.exchangeTypeList.Contains(kv.Value.type))
                        {
                            bool show = true;
                            for (int i = 0; i < kv.Value.remove_item_list.Count; i++)
                            {
                                if (GameManager.instrance.GetItemNum(kv.Value.remove_item_list[i][0]) < kv.Value.remove_item_list[i][1])
                                {
                                    show = false;
                                    break;
                                }
                            }
                            // Slot 6 is set by the same items-then-repeat rule as in the exchange
                            // push handler, with a guard here for a null record list.
                            if (show && null != UIManager.instance.exchangeMsgList)
                            {
                                for (int i = 0; i < UIManager.instance.exchangeMsgList.Count; i++)
                                {
                                    if (UIManager.instance.exchangeMsgList[i].activityId == kv.Value.task_id)
                                    {
                                        if (UIManager.instance.exchangeMsgList[i].getTimes >= kv.Value.repeat_times)
                                        {
                                            show = false;
                                            break;
                                        }
                                    }
                                }
                            }
                            if (show)
                            {
                                GameManager.instrance.activityTips = true;
                                GameManager.instrance.activityRedPointFlag[6] = 1;
                            }
                        }
                    }
                }
            }
        }

        // The soul stone records and slot 7 are cleared first as well.
        UIManager.instance.soulStoneExchangeMsgList.Clear();
        GameManager.instrance.activityRedPointFlag[7] = 0;
        if (GameManager.instrance.activeOverFlagList[ActiveName.SoulStoneExchange] == 0)
        {
            if (GameManager.instrance.activityReqType == ActivityRequestType.Active || GameManager.instrance.activityTips == false)
            {
                UIManager.instance.soulStoneExchangeOverTime = msg.soulStoneMark;
                UIManager.instance.soulStoneExchangeMsgList = msg.soulStoneActList;
                if (null != UIManager.instance.soulStoneExchangeMsgList)
                {
                    for (int i = 0; i < UIManager.instance.soulStoneDataList.Count; i++)
                    {
                        T_base_task_Template tpl = UIManager.instance.soulStoneDataList[i];
                        // Only task_type 4 templates count. The checks run in order (repeat limit,
                        // held items, gold against remove_resource[0], diamonds against
                        // remove_resource[1]) and skip to the next template at the first failure.
                        // Example: a gold cost of 5000 with 4000 gold skips it.
                        if (tpl.task_type == 4)
                        {
                            bool show = true;
                            for (int j = 0; j < UIManager.instance.soulStoneExchangeMsgList.Count; j++)
                            {
                                if (UIManager.instance.soulStoneExchangeMsgList[j].activityId == tpl.task_id)
                                {
                                    if (UIManager.instance.soulStoneExchangeMsgList[j].getTimes >= tpl.repeat_times)
                                    {
                                        show = false;
                                    }
                                    break;
                                }
                            }
                            if (!show)
                            {
                                continue;
                            }
                            for (int j = 0; j < tpl.remove_item_list.Count; j++)
                            {
                                if (GameManager.instrance.GetItemNum(tpl.remove_item_list[j][0]) < tpl.remove_item_list[j][1])
                                {
                                    show = false;
                                    break;
                                }
                            }
                            if (!show)
                            {
                                continue;
                            }
                            if (tpl.remove_resource.Count > 0)
                            {
                                if (tpl.remove_resource[0] > 0)
                                {
                                    if (GameManager.uInfo.gold < tpl.remove_resource[0])
                                    {
                                        show = false;
                                    }
                                }
                            }
                            if (!show)
                            {
                                continue;
                            }
                            if (tpl.remove_resource.Count > 1)
                            {
                                if (tpl.remove_resource[1] > 0)
                                {
                                    if (GameManager.uInfo.diamond < tpl.remove_resource[1])
                                    {
                                        show = false;
                                    }
                                }
                            }
                            if (!show)
                            {
                                continue;
                            }
                            GameManager.instrance.activityTips = true;
                            GameManager.instrance.activityRedPointFlag[7] = 1;
                        }
                    }
                }
            }
        }

        if (GameManager.instrance.activeOverFlagList[ActiveName.SevenDay] == 0)
        {
            if (GameManager.instrance.activityReqType == ActivityRequestType.NewCarnival || GameManager.instrance.newCarnivalTips == false)
            {
                // The seven-day info is copied into the existing sevenListInfo, whereas the
                // seven-day info handler replaces the object.
                UIManager.instance.sevenListInfo.loginNum = msg.sevenDays.loginNum;
                UIManager.instance.sevenListInfo.openTime = msg.sevenDays.openTime;
                UIManager.instance.sevenListInfo.loginGiftStatus = msg.sevenDays.loginGiftStatus;
                UIManager.instance.sevenListInfo.buyGiftCountDown = msg.sevenDays.buyGiftCountDown;
                UIManager.instance.sevenListInfo.sevenGift = msg.sevenDays.sevenGift;
                UIManager.instance.sevenListInfo.sevenList.Clear();

                // The tip rule matches the seven-day info handler: a claimable gift after its
                // countdown, or any day with status 1.
                int tip = (msg.sevenDays.loginGiftStatus == 1 && msg.sevenDays.buyGiftCountDown <= 0) ? 1 : 0;
                for (int i = 0, j = msg.sevenDays.sevenList.Count; i < j; i++)
                {
                    SevenData data = new SevenData();
                    data.loginStatus = msg.sevenDays.sevenList[i].login_status;
                    UIManager.instance.sevenListInfo.sevenList.Add(data);
                    if (tip == 0 && data.loginStatus == 1)
                    {
                        tip = 1;
                    }
                    // Here the first qualifying day sets newCarnivalTips, so the button event
                    // fires at most once inside the loop.
                    if (data.loginStatus == 1 && GameManager.instrance.newCarnivalTips == false)
                    {
                        GameManager.instrance.newCarnivalTips = true;
                        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip),
                            new object[] { BtnTipStyle.BtnNewCarnival });
                    }
                    data = null;
                }

                // newCarnivalTips is then assigned from this section's tip alone, replacing any
                // value set by the challenge and level sections above. The button event is raised
                // once more afterwards.
                GameManager.instrance.newCarnivalRedPointFlag[0] = tip;
                if (tip == 1)
                {
                    GameManager.instrance.newCarnivalTips = true;
                }
                else
                {
                    GameManager.instrance.newCarnivalTips = false;
                }
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip),
                                new object[] { BtnTipStyle.BtnNewCarnival });
            }
        }
  
        if (GameManager.instrance.activeOverFlagList[ActiveName.Fund] == 0)
        {
            if (GameManager.instrance.activityReqType == ActivityRequestType.Welfare || GameManager.instrance.welfareTips == false)
            {
                // Fund data is copied as in the fund data handler. Slot 1 lights only when the
                // fund is bought (statu 1) and some template level the player has reached is
                // missing from lssList.
                UIManager.instance.growFundData.reward = msg.funData.openTime;
                UIManager.instance.growFundData.status = msg.funData.statu;
                UIManager.instance.growFundData.lssList.Clear();

                for (int i = 0, j = msg.funData.lss.Count; i < j; i++)
                {
                    UIManager.instance.growFundData.lssList.Add(msg.funData.lss[i]);
                }

                GameManager.instrance.welfareRedPointFlag[1] = 0;

                if (msg.funData.statu == 1)
                {
                    int i = 0;
                    foreach (KeyValuePair<int, T_base_activity_fund_Template> kvp in XMLManager.baseActivityFund.DataSet)
                    {
                        if (GameManager.uInfo.level >= kvp.Value.lv)
                        {
                            if (!UIManager.instance.growFundData.lssList.Contains(kvp.Value.lv))
                            {
                                GameManager.instrance.welfareTips = true;
                                GameManager.instrance.welfareRedPointFlag[1] = 1;
                                break;
                            }
                        }
                        i++;
                    }
                }
            }
        }

        if (GameManager.instrance.activeOverFlagList[ActiveName.Online] == 0)
        {
            if (GameManager.instrance.activityReqType == ActivityRequestType.Welfare || GameManager.instrance.welfareTips == false)
            {
                // onlineTime is checked against the template at onlineStatus using times * 60, as
                // in the online show handler; openTime is stored only here.
                UIManager.instance.onlineInfo.onlineTime = msg.online.onlineTime;
                UIManager.instance.onlineInfo.onlineStatus = msg.online.onlineStatus;
                UIManager.instance.onlineInfo.openTime = msg.online.openTime;

                int onlineFlag = 0;
                if (XMLManager.baseActivityOnline.DataSet.ContainsKey(msg.online.onlineStatus))
                {
                    T_base_activity_online_Template ativeTpl = XMLManager.GetActivityOnline(msg.online.onlineStatus);
                    if (msg.online.onlineTime >= ativeTpl.times * 60)
                    {
                        onlineFlag = 1;
                        GameManager.instrance.welfareTips = true;
                    }
                }

                GameManager.instrance.welfareRedPointFlag[7] = onlineFlag;
            }

        }

        if (GameManager.instrance.activeOverFlagList[ActiveName.Treansure] == 0)
        {
            if (GameManager.instrance.activityReqType == ActivityRequestType.NewCarnival || GameManager.instrance.newCarnivalTips == false)
            {
                // The regular cornucopia (variant 0) feeds new-carnival slot 4 and the super
                // cornucopia (variant 1) feeds welfare slot 9. Both read msg.rebate and look at
                // tier putNum + 1. When both are open, the second section writes the same
                // remaining days and put count again.
                UIManager.instance.cornucopiaRemainDay = msg.rebate.dayNum;
                UIManager.instance.cornucopiaPutNum = msg.rebate.putNum;

                int notice = 0;
                if (XMLManager.baseActivityRebate.HasTemplate(UIManager.instance.cornucopiaPutNum + 1, 0))
                {
                    T_base_activity_rebate_Template activityData = XMLManager.GetActivityRebate(
                        UIManager.instance.cornucopiaPutNum + 1, 0);
                    if (GameManager.uInfo.diamond >= activityData.put_in)
                    {
                        notice = 1;
                        GameManager.instrance.newCarnivalTips = true;
                    }
                }
                GameManager.instrance.newCarnivalRedPointFlag[4] = notice;
            }
        }

        if (GameManager.instrance.activeOverFlagList[ActiveName.SuperCornucopia] == 0)
        {
            if (GameManager.instrance.activityReqType == ActivityRequestType.Welfare || GameManager.instrance.welfareTips == false)
            {
                UIManager.instance.cornucopiaRemainDay = msg.rebate.dayNum;
                UIManager.instance.cornucopiaPutNum = msg.rebate.putNum;
                int notice = 0;
                if (XMLManager.baseActivityRebate.HasTemplate(UIManager.instance.cornucopiaPutNum + 1, 1))
                {
                    T_base_activity_rebate_Template activityData = XMLManager.GetActivityRebate(
                        UIManager.instance.cornucopiaPutNum + 1, 1);
                    if (GameManager.uInfo.diamond >= activityData.put_in)
                    {
                        notice = 1;
                        GameManager.instrance.welfareTips = true;
                    }
                }
                GameManager.instrance.welfareRedPointFlag[9] = notice;
            }
        }

        if (GameManager.instrance.activeOverFlagList[ActiveName.MoneyTree] == 0)
        {
            if (GameManager.instrance.activityReqType == ActivityRequestType.Active || GameManager.instrance.activityTips == false)
            {
                // Money tree signs are read per tree position: 1 means a reward to collect, -1 a
                // tree not yet invested. For -1 before endTime, the j-th template in the table's
                // enumeration order counts when diamonds reach its investment.
                UIManager.instance.moneyTreeMsg = msg.moneyTree;
                int notice = 0;
                List<int> signList = MyTool.GetXmlChild(msg.moneyTree.sign);
                int count = signList.Count;
                // Both times are startTime plus a number of seconds, so endTime and sysCurrentTime
                // are compared on the same base.
                DateTime endTime = GameManager.startTime.AddSeconds(msg.moneyTree.endTime);
                DateTime curTime = GameManager.startTime.AddSeconds(GameManager.uInfo.sysCurrentTime);
                for (int j = 0; j < count; j++)
                {
                    if (signList[j] == 1)
                    {
                        notice = 1;
                        GameManager.instrance.activityTips = true;
                        break;
                    }
                    if (signList[j] == -1 && endTime > curTime)
                    {
                        // Example: signs [0, -1] with endTime still ahead, a second template
                        // investing 1000 and 1200 diamonds give notice 1 and end the scan.
                        int i = 0;
                        bool flag = false;
                        foreach (KeyValuePair<int, T_base_activity_money_tree_Template> kvp in XMLManager.baseActivityMoneyTree.DataSet)
                        {
                            if (i == j)
                            {
                                if (GameManager.uInfo.diamond >= kvp.Value.investment)
                                {
                                    notice = 1;
                                    GameManager.instrance.activityTips = true;
                                    flag = true;
                                }
                                break;
                            }
                            i++;
                        }
                        if (flag)
                        {
                            break;
                        }
                    }
                }
                GameManager.instrance.activityRedPointFlag[2] = notice;
            }
        }

        if (GameManager.instrance.activeOverFlagList[ActiveName.TreasureBox] == 0)
        {
            if (GameManager.instrance.activityReqType == ActivityRequestType.Casino || GameManager.instrance.casinoTips == false)
            {
                UIManager.instance.treasureHouseMsg = msg.treasureHouse;
                int notice = 0;
                if (UIManager.instance.treasureHouseMsg != null)
                {
                    // The treasure house lights casino slot 1 when a free draw is left, or when
                    // needCount is positive and count has reached it. Count 10 of needCount 10
                    // lights it; needCount 0 never does.
                    if (msg.treasureHouse.free > 0 || (msg.treasureHouse.needCount > 0 && msg.treasureHouse.count >= msg.treasureHouse.needCount))
                    {
                        notice = 1;
                        GameManager.instrance.casinoTips = true;
                    }
                    GameManager.instrance.casinoRedPointFlag[1] = notice;
                }
            }
        }

        if (GameManager.instrance.activeOverFlagList[ActiveName.SevenCharge] == 0)
        {
            if (GameManager.instrance.activityReqType == ActivityRequestType.NewCarnival || GameManager.instrance.newCarnivalTips == false)
            {
                UIManager.instance.sevenRechargeMsg = msg.sevenRechargeMsg;
                int notice = 0;
                if (UIManager.instance.sevenRechargeMsg != null)
                {
                    // Any seven-recharge sign of 0 lights new-carnival slot 1. The loop keeps
                    // going after a match, but the outcome is the same.
                    List<int> signList = MyTool.GetXmlChild(UIManager.instance.sevenRechargeMsg.sign);
                    for (int i = 0; i < signList.Count; i++)
                    {
                        if (signList[i] == 0)
                        {
                            notice = 1;
                            GameManager.instrance.newCarnivalTips = true;
                        }
                    }
                    GameManager.instrance.newCarnivalRedPointFlag[1] = notice;
                }
            }
        }

        if (GameManager.instrance.activeOverFlagList[ActiveName.HalfPrice] == 0)
        {
            if (GameManager.instrance.activityReqType == ActivityRequestType.Active || GameManager.instrance.activityTips == false)
            {
                UIManager.instance.dailyHalfMsg = msg.dailyHalfMsg;
                int notice = 0;
                if (UIManager.instance.dailyHalfMsg != null)
                {
                    // DailyHalfScore supplies score thresholds, paired by position with awardSign1
                    // to awardSign5; a reached threshold whose sign is 0 lights slot 1. Example:
                    // thresholds [100, 200, 300], score 250 and signs 1, 0, 0 light it through the
                    // second. Beyond five thresholds the fifth sign is reused.
                    List<int> values = XMLManager.GetBaseConfigDSTplt("DailyHalfScore").config_value;
                    int index = 0;
                    for (int i = 0; i < values.Count; i++)
                    {
                        if (i == 0)
                        {
                            index = UIManager.instance.dailyHalfMsg.awardSign1;
                        }
                        else if (i == 1)
                        {
                            index = UIManager.instance.dailyHalfMsg.awardSign2;
                        }
                        else if (i == 2)
                        {
                            index = UIManager.instance.dailyHalfMsg.awardSign3;
                        }
                        else if (i == 3)
                        {
                            index = UIManager.instance.dailyHalfMsg.awardSign4;
                        }
                        else if (i == 4)
                        {
                            index = UIManager.instance.dailyHalfMsg.awardSign5;
                        }
                        if (UIManager.instance.dailyHalfMsg.score >= values[i] && index == 0)
                        {
                            notice = 1;
                            GameManager.instrance.activityTips = true;
                        }
                    }

                    // HalfPriceTask lists task ids. An existing listed task of taskType 3 that
                    // CheckTaskComplete, given the task by ref, finds complete with repeatFinish
                    // below 1 also lights the slot.
                    int count = GameManager.TaskList.Count;
                    List<int> taskIdList = XMLManager.GetBaseConfigDSTplt("HalfPriceTask").config_value;
                    for (int i = 0; i < count; i++)
                    {
                        TaskInfo data = GameManager.TaskList[i];
                        if (data.isExsit == 0)
                        {
                            if (taskIdList.Contains(data.taskId))
                            {
                                GameManager.instrance.CheckTaskComplete(ref data);
                                if (data.taskType == 3)
                                {
                                    if (data.isComplete && data.repeatFinish < 1)
                                    {
                                        notice = 1;
                                        GameManager.instrance.activityTips = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    GameManager.instrance.activityRedPointFlag[1] = notice;
                }
            }
        }
        // Today's weekday is always stored, and today's activity ids whenever the string is
        // non-empty, whether or not daily double is open.
        UIManager.dailyDoubleInfo.nowWeekDay = msg.todayWeek;
        if (!string.IsNullOrEmpty(msg.todayActivity))
        {
            UIManager.dailyDoubleInfo.currId = MyTool.GetXmlChild(msg.todayActivity);
        }
        if (GameManager.instrance.activeOverFlagList[ActiveName.DailyDouble] == 0)
        {
            if (GameManager.instrance.activityReqType == ActivityRequestType.Welfare || GameManager.instrance.welfareTips == false)
            {
                // Welfare slot 4 is set to 0 whenever this section runs.
                int tip = 0;
                GameManager.instrance.welfareRedPointFlag[4] = tip;
            }
        }

        if (GameManager.instrance.activeOverFlagList[ActiveName.OpenBox] == 0)
        {
            if (GameManager.instrance.activityReqType == ActivityRequestType.Casino || GameManager.instrance.casinoTips == false)
            {
                UIManager.instance.openBoxData = msg.openBoxMsg;
                UIManager.instance.openBoxRewardDataList.Clear();
                // Only backpack rows of type 1 belong to open box. Any such row with state 0
                // lights casino slot 2, and casinoTips is assigned from this result, replacing
                // earlier casino values.
                for (int i = 0; i < msg.backpackMsg.Count; i++)
                {
                    if (msg.backpackMsg[i].type == 1)
                    {
                        OpenBoxRewardPackInfo data = new OpenBoxRewardPackInfo();
                        data.id = msg.backpackMsg[i].id;
                        data.type = msg.backpackMsg[i].type;
                        data.playerId = msg.backpackMsg[i].playerId;
                        data.awardId = msg.backpackMsg[i].awardId;
                        data.awardNum = msg.backpackMsg[i].awardNum;
                        data.awardType = msg.backpackMsg[i].awardType;
                        data.state = msg.backpackMsg[i].state;
                        data.update_time = msg.backpackMsg[i].update_time;
                        UIManager.instance.openBoxRewardDataList.Add(data);
                    }
                }

                int tip = 0;
                for (int i = 0; i < UIManager.instance.openBoxRewardDataList.Count; i++)
                {
                    if (UIManager.instance.openBoxRewardDataList[i].state == 0)
                    {
                        tip = 1;
                        break;
                    }
                }

                if (tip == 1)
                {
                    GameManager.instrance.casinoTips = true;
                }
                else
                {
                    GameManager.instrance.casinoTips = false;
                }

                GameManager.instrance.casinoRedPointFlag[2] = tip;
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CheckActiveTips));
            }
        }

        // The ticket count is always updated from element 2 of the parsed ticket string.
        GameManager.uInfo.ticket = MyTool.GetXmlChild(msg.ticket)[2];
        if (GameManager.instrance.activeOverFlagList[ActiveName.Indiana] == 0)
        {
            if (GameManager.instrance.activityReqType == ActivityRequestType.Casino || GameManager.instrance.casinoTips == false)
            {
                // The indiana lists are rebuilt from backpack rows of type 2, the open draws and
                // the award progress. Rows with state 0 light casino slot 3 and again set
                // casinoTips outright.
                UIManager.instance.backpackDataMsgList.Clear();
                UIManager.instance.openIndianaList.Clear();
                UIManager.instance.indianaAward.Clear();
                UIManager.instance.backIndianEndTime = msg.indianaMsg.endTime;
                for (int i = 0; i < msg.backpackMsg.Count; i++)
                {
                    if (msg.backpackMsg[i] != null && msg.backpackMsg[i].type == 2)
                    {
                        UIManager.instance.backpackDataMsgList.Add(msg.backpackMsg[i]);
                    }
                }
                for (int i = 0; i < msg.indianaMsg.openIndiana.Count; i++)
                {
                    OpenIndianaDataInfo data = new OpenIndianaDataInfo();
                    data.id = msg.indianaMsg.openIndiana[i].id;
                    data.indianaId = msg.indianaMsg.openIndiana[i].indianaId;
                    data.playerId = msg.indianaMsg.openIndiana[i].playerId;
                    data.nickName = msg.indianaMsg.openIndiana[i].nickName;
                    data.probability = msg.indianaMsg.openIndiana[i].probability;
                    data.openTime = msg.indianaMsg.openIndiana[i].openTime;
                    data.log = msg.indianaMsg.openIndiana[i].log;
                    data.num = msg.indianaMsg.openIndiana[i].num;
                    UIManager.instance.openIndianaList.Add(data);
                    data = null;
                }
                for (int i = 0; i < msg.indianaMsg.indianaAward.Count; i++)
                {
                    IndianaActivityDataInfo data = new IndianaActivityDataInfo();
                    data.indianaId = msg.indianaMsg.indianaAward[i].indianaId;
                    data.InNum = msg.indianaMsg.indianaAward[i].InNum;
                    data.InAllNum = msg.indianaMsg.indianaAward[i].InAllNum;
                    UIManager.instance.indianaAward.Add(data);
                    data = null;
                }
                int tip = 0;
                for (int i = 0; i < UIManager.instance.backpackDataMsgList.Count; i++)
                {
                    if (UIManager.instance.backpackDataMsgList[i].state == 0)
                    {
                        tip = 1;
                        break;
                    }
                }
                if (tip == 1)
                {
                    GameManager.instrance.casinoTips = true;
                }
                else
                {
                    GameManager.instrance.casinoTips = false;
                }

                GameManager.instrance.casinoRedPointFlag[3] = tip;
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CheckActiveTips));
            }
        }
            
        if (GameManager.instrance.activeOverFlagList[ActiveName.VipDailyWelfare] == 0)
        {
            if (GameManager.instrance.activityReqType == ActivityRequestType.Welfare || GameManager.instrance.welfareTips == false)
            {
                UIManager.instance.vipDailySign = msg.vipDailyAwardSign;

                int tip = 0;
                // VIP daily welfare lights slot 8 when the template for the player's VIP level has
                // a nonzero daily_award_worth and vipDailySign is 1. welfareTips is assigned from
                // the result.
                foreach (KeyValuePair<int, T_base_vip_Template> kv in XMLManager.baseVipDS.DataSet)
                {
                    if (kv.Value.daily_award_worth != 0)                    
                    {
                        if ((kv.Value.lv == GameManager.uInfo.vipLv) && (UIManager.instance.vipDailySign == 1))
                        {                            
                            tip = 1;
                            break;
                        }
                    }
                }                

                if (tip == 1)
                {
                    GameManager.instrance.welfareTips = true;
                }
                else
                {
                    GameManager.instrance.welfareTips = false;

                }
                GameManager.instrance.welfareRedPointFlag[8] = tip;                
            }
        }


        if (GameManager.instrance.activeOverFlagList[ActiveName.DailyLottery] == 0)
        {
            if (GameManager.instrance.activityReqType == ActivityRequestType.Welfare || GameManager.instrance.welfareTips == false)
            {
                UIManager.instance.dialyDrawActiveData = msg.dailyDrawMsg;

                int tip = 0;
                // The daily lottery lights slot 10 when item 643 is held, when buy is 0, or when
                // values has reached valueMax. Example: 80 of 100 gives 0.8 and no tip. With
                // valueMax 0 the float division gives infinity or NaN, and only infinity passes
                // the test.
                if (GameManager.instrance.GetItemNum(643) > 0)
                {
                    tip = 1;
                }
                else
                {
                    if (UIManager.instance.dialyDrawActiveData.buy == 0)
                    {
                        tip = 1;
                    }
                    else
                    {
                        if (((float)UIManager.instance.dialyDrawActiveData.values / (float)UIManager.instance.dialyDrawActiveData.valueMax) >= 1.0f)
                        {
                            tip = 1;
                        }
                    }
                }


                if (tip == 1)
                {
                    GameManager.instrance.welfareTips = true;
                }
                else
                {
                    GameManager.instrance.welfareTips = false;

                }
                GameManager.instrance.welfareRedPointFlag[10] = tip;
            }
        }



        if (GameManager.instrance.activeOverFlagList[ActiveName.NewConsume] == 0)
        {
            if (GameManager.instrance.activityReqType == ActivityRequestType.Active ||
                GameManager.instrance.activityTips == false)
            {              
                // The new-consume state is handed to ActivityManager; no red point changes here.
                ActivityManager.Instance.InitNewConsumeInfo(msg.newConsumeMsg);
            }
        }
        // Each of the four panel groups either opens its panel, when it was the one requested, or
        // raises its button-tip event. Opening from the city or vitality panel uses the
        // one-argument SetState; from anywhere else the form with true is used.
        if (GameManager.instrance.activityReqType == ActivityRequestType.Active)
        {            
            if (null != UIManager.instance)
            {
                if (UIManager.instance.uiState == UIState.UI_Citypanel ||
                    UIManager.instance.uiState == UIState.UI_VitalityPanel )
                {
                    UIManager.instance.SetState(UIState.UI_ActivePanel);
                }
                else
                {
                    UIManager.instance.SetState(UIState.UI_ActivePanel, true);
                }
            }
            else
            {
                UIManager.instance.SetState(UIState.UI_ActivePanel, true);
            }
        }
        else
        {
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), new object[] { BtnTipStyle.BtnActive });
        }
        if (GameManager.instrance.activityReqType == ActivityRequestType.Casino)
        {                        
            // The casino panel uses the one-argument SetState only when opened from the city
            // panel.
            if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_Citypanel)
            {
                UIManager.instance.SetState(UIState.UI_CasinoPanel);
            }
            else
            {
                UIManager.instance.SetState(UIState.UI_CasinoPanel, true);
            }
        }
        else
        {
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip),  new object[] {  BtnTipStyle.BtnCasino });
        }
        if (GameManager.instrance.activityReqType == ActivityRequestType.Welfare)
        {           
            if (null != UIManager.instance)
            {
                if (UIManager.instance.uiState == UIState.UI_Citypanel ||
                    UIManager.instance.uiState == UIState.UI_VitalityPanel )
                {
                    UIManager.instance.SetState(UIState.UI_WelfarePanel);
                }
                else
                {
                    UIManager.instance.SetState(UIState.UI_WelfarePanel, true);
                }
            }
            else
            {
                UIManager.instance.SetState(UIState.UI_WelfarePanel, true);
            }
        }
        else
        {
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), new object[] { BtnTipStyle.BtnWelfare });
        }
        if (GameManager.instrance.activityReqType == ActivityRequestType.NewCarnival)
        {            
            // A requested new-carnival panel that is already current is refreshed through the
            // update event, not reopened.
            if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_NewCarnivalPanel)
            {
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_UpdateActiveData));
            }
            else
            {
                if (null != UIManager.instance)
                {
                    if (UIManager.instance.uiState == UIState.UI_Citypanel ||
                    UIManager.instance.uiState == UIState.UI_VitalityPanel )
                    {
                        UIManager.instance.SetState(UIState.UI_NewCarnivalPanel);
                    }
                    else
                    {
                        UIManager.instance.SetState(UIState.UI_NewCarnivalPanel, true);
                    }
                }
                else
                {
                    UIManager.instance.SetState(UIState.UI_NewCarnivalPanel, true);

                }
            }
        }
        else
        {
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), new object[] { BtnTipStyle.BtnNewCarnival });
        }

        if (null != UIManager.instance)
        {
            // CountDailyDouble runs after the panels have been set.
            GameManager.instrance.CountDailyDouble();
        }

        // activityReqType returns to None, so a later detail reply not tied to a request opens no
        // panel, and each group's sections then run only while that group's tips flag is false.
        GameManager.instrance.activityReqType = ActivityRequestType.None;
        GameManager.instrance.WaitServier(false);
        msg = null;
    }

    // 28
    private void OnReceiveMoneyTreeData(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收摇钱树操作返回", "#00ff00");
        ResMoneyTreeAwardMsg msg = new ResMoneyTreeAwardMsg();
        ser.Deserialize(m, msg, msg.GetType());
        // moneyTreeId and moneyTreeType, recorded on the UI side, tell which tree was acted on and
        // how. A reward is built only when that tree's template exists.
        if (XMLManager.baseActivityMoneyTree.HasTemplate(UIManager.instance.moneyTreeId))
        {
            T_base_activity_money_tree_Template drinkGold = XMLManager.GetActivityMoneyTree(UIManager.instance.moneyTreeId);
            List<ArenRewardItem> itemList = new List<ArenRewardItem>();
            if (UIManager.instance.moneyTreeType == 1)
            {
                // Type 1 rewards start from the template's rows. When the id is 1 to 5 and the
                // matching tree1 to tree5 string in moneyTreeMsg is non-empty, that string's rows
                // are used instead. Each row is [id, count, reward type].
                List<List<int>> resultList = drinkGold.reward;
                switch (UIManager.instance.moneyTreeId)
                {
                    case 1:
                        if (!string.IsNullOrEmpty(UIManager.instance.moneyTreeMsg.tree1))
                        {
                            resultList = MyTool.GetXmlSecondaryChild(UIManager.instance.moneyTreeMsg.tree1);
                        }
                        break;
                    case 2:
                        if (!string.IsNullOrEmpty(UIManager.instance.moneyTreeMsg.tree2))
                        {
                            resultList = MyTool.GetXmlSecondaryChild(UIManager.instance.moneyTreeMsg.tree2);
                        }
                        break;
                    case 3:
                        if (!string.IsNullOrEmpty(UIManager.instance.moneyTreeMsg.tree3))
                        {
                            resultList = MyTool.GetXmlSecondaryChild(UIManager.instance.moneyTreeMsg.tree3);
                        }
                        break;
                    case 4:
                        if (!string.IsNullOrEmpty(UIManager.instance.moneyTreeMsg.tree4))
                        {
                            resultList = MyTool.GetXmlSecondaryChild(UIManager.instance.moneyTreeMsg.tree4);
                        }
                        break;
                    case 5:
                        if (!string.IsNullOrEmpty(UIManager.instance.moneyTreeMsg.tree5))
                        {
                            resultList = MyTool.GetXmlSecondaryChild(UIManager.instance.moneyTreeMsg.tree5);
                        }
                        break;
                }
                for (int i = 0, j = resultList.Count; i < j; i++)
                {
                    ArenRewardItem item = new ArenRewardItem();
                    item.id = resultList[i][0];
                    item.itemNum = resultList[i][1];
                    item.type = (RewardType)resultList[i][2];
                    itemList.Add(item);
                    item = null;
                }
            }
            else if (UIManager.instance.moneyTreeType == 2)
            {
                // Type 2 shows the diamond amount returned in the reply.
                ArenRewardItem item = new ArenRewardItem();
                item.id = 20000;
                item.itemNum = msg.diamond;
                item.type = RewardType.Diamond;
                itemList.Add(item);
                item = null;
            }

            if (itemList.Count > 0)
            {
                GameManager.instrance.GetShowRewardUI(UIManager.instance.hallView.transform, itemList);
            }
            itemList = null;
            // The id and type return to 0 once used.
            UIManager.instance.moneyTreeId = 0;
            UIManager.instance.moneyTreeType = 0;
        }
        // The update event carries the sign and time from every reply, even when no template
        // matched.
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ActiveMoneyTreeUpdate), msg.sign, msg.time);

        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    // 29
    private void OnReceiveTreasureHouseData(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收藏宝阁操作返回", "#00ff00");
        ResTreasureHouseMsg msg = new ResTreasureHouseMsg();
        ser.Deserialize(m, msg, msg.GetType());
        // flag tells the update listeners what changed: 1 when the reply carries only logs, 2 when
        // a draw brought the first small log, and 0 for other draw results.
        int flag = 0;
        // A non-empty getReward marks a draw result: the counters and rewards are copied, casino
        // slot 1 is recomputed by the free-or-count rule, and the logs are merged.
        if (!string.IsNullOrEmpty(msg.getReward))
        {
            UIManager.instance.treasureHouseMsg.free = msg.free;
            UIManager.instance.treasureHouseMsg.reward = msg.reward;
            UIManager.instance.treasureHouseMsg.count = msg.count;
            UIManager.instance.treasureHouseMsg.needCount = msg.needCount;
            UIManager.instance.treasureHouseMsg.getReward = msg.getReward;
            int notice = 0;
            if (msg.free > 0 || (msg.needCount > 0 && msg.count >= msg.needCount))
            {
                notice = 1;
            }
            GameManager.instrance.casinoRedPointFlag[1] = notice;
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CheckActiveTips));

            if (!string.IsNullOrEmpty(msg.bigRewardLog))
            {
                UIManager.instance.treasureHouseMsg.bigRewardLog = msg.bigRewardLog;
            }
            // New small logs go in front of the stored ones, joined by a comma: stored "a" and new
            // "b" become "b,a". The big log is simply replaced when present.
            if (!string.IsNullOrEmpty(msg.smallRewardLog))
            {
                if (!string.IsNullOrEmpty(UIManager.instance.treasureHouseMsg.smallRewardLog))
                {
                    UIManager.instance.treasureHouseMsg.smallRewardLog = msg.smallRewardLog + "," +
                                                                       UIManager.instance.treasureHouseMsg.smallRewardLog;
                }
                else
                {
                    flag = 2;
                    UIManager.instance.treasureHouseMsg.smallRewardLog = msg.smallRewardLog;
                }
            }
        }
        else
        {
            // Without a draw, both logs are replaced outright, whether empty or not.
            UIManager.instance.treasureHouseMsg.bigRewardLog = msg.bigRewardLog;
            UIManager.instance.treasureHouseMsg.smallRewardLog = msg.smallRewardLog;
            flag = 1;
        }

        if (!string.IsNullOrEmpty(msg.ticket))
        {
            GameManager.uInfo.ticket = MyTool.GetXmlChild(msg.ticket)[2];
            if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_CasinoPanel)
            {
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshCasionScror));
            }
        }
        
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ActiveTreasureBoxUpdate), flag);

        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    // 30
    private void OnReceiveSevenChargeData(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收七日充值操作返回", "#00ff00");
        ResSevenRechargeMsg msg = new ResSevenRechargeMsg();
        ser.Deserialize(m, msg, msg.GetType());
        if (msg != null)
        {
            // The seven-recharge fields are written into the existing sevenRechargeMsg that the
            // detail reply supplied. Any sign of 0 lights new-carnival slot 1; newCarnivalTips is
            // only ever set true here.
            UIManager.instance.sevenRechargeMsg.dayRecharge = msg.dayRecharge;
            UIManager.instance.sevenRechargeMsg.sign = msg.sign;
            UIManager.instance.sevenRechargeMsg.count = msg.count;

            int notice = 0;
            List<int> signList = MyTool.GetXmlChild(msg.sign);
            for (int i = 0; i < signList.Count; i++)
            {
                if (signList[i] == 0)
                {
                    notice = 1;
                    GameManager.instrance.newCarnivalTips = true;
                }
            }
            GameManager.instrance.newCarnivalRedPointFlag[1] = notice;
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CheckActiveTips));
        }

        // The update event fires for every reply.
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_SevenRechargeUpdate));

        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    // 31
    private void OnReceiveHalfPriceData(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收天天半价的活动数据", "#00ff00");
        ResDailyHalfMsg msg = new ResDailyHalfMsg();
        ser.Deserialize(m, msg, msg.GetType());
        if (msg != null)
        {
            // The score and the five award signs update the existing dailyHalfMsg. The red point
            // is then recomputed by the same thresholds-and-tasks rule as in the detail handler.
            UIManager.instance.dailyHalfMsg.score = msg.score;
            UIManager.instance.dailyHalfMsg.awardSign1 = msg.awardSign1;
            UIManager.instance.dailyHalfMsg.awardSign2 = msg.awardSign2;
            UIManager.instance.dailyHalfMsg.awardSign3 = msg.awardSign3;
            UIManager.instance.dailyHalfMsg.awardSign4 = msg.awardSign4;
            UIManager.instance.dailyHalfMsg.awardSign5 = msg.awardSign5;
            int notice = 0;
            if (UIManager.instance.dailyHalfMsg != null)
            {
                List<int> values = XMLManager.GetBaseConfigDSTplt("DailyHalfScore").config_value;
                int index = 0;
                for (int i = 0; i < values.Count; i++)
                {
                    if (i == 0)
                    {
                        index = UIManager.instance.dailyHalfMsg.awardSign1;
                    }
                    else if (i == 1)
                    {
                        index = UIManager.instance.dailyHalfMsg.awardSign2;
                    }
                    else if (i == 2)
                    {
                        index = UIManager.instance.dailyHalfMsg.awardSign3;
                    }
                    else if (i == 3)
                    {
                        index = UIManager.instance.dailyHalfMsg.awardSign4;
                    }
                    else if (i == 4)
                    {
                        index = UIManager.instance.dailyHalfMsg.awardSign5;
                    }
                    if (UIManager.instance.dailyHalfMsg.score >= values[i] && index == 0)
                    {
                        notice = 1;
                        GameManager.instrance.activityTips = true;
                    }
                }

                int count = GameManager.TaskList.Count;
                List<int> taskIdList = XMLManager.GetBaseConfigDSTplt("HalfPriceTask").config_value;
                for (int i = 0; i < count; i++)
                {
                    TaskInfo data = GameManager.TaskList[i];
                    if (data.isExsit == 0)
                    {
                        if (taskIdList.Contains(data.taskId))
                        {
                            GameManager.instrance.CheckTaskComplete(ref data);
                            if (data.taskType == 3)
                            {
                                if (data.isComplete && data.repeatFinish < 1)
                                {
                                    notice = 1;
                                    GameManager.instrance.activityTips = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                GameManager.instrance.activityRedPointFlag[1] = notice;
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CheckActiveTips));
            }
        }

        // The reward event fires for every reply.
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_GetHalfPriceReward));

        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    // 38
    private void OnReceiveOpenBox(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("人品开箱返回", "#00ff00");
        ResOpenBoxMsg msg = new ResOpenBoxMsg();
        ser.Deserialize(m, msg, msg.GetType());
        // isNew is true only when open-box data exists and the reply brings a non-empty log that
        // differs from the stored one; that log is then kept.
        bool isNew = false;
        if (UIManager.instance.openBoxData != null && msg.openBoxLog.Length > 0 && UIManager.instance.openBoxData.openBoxLog != msg.openBoxLog)
        {
            UIManager.instance.openBoxData.openBoxLog = msg.openBoxLog;
            isNew = true;
        }

        // A log without a backpack row is announced with ALLRewardBack and the isNew flag.
        if (msg.openBoxLog.Length > 0 && msg.backpack == null)
        {
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ALLRewardBack), isNew);
        }
        
        // Only backpack rows for the local player are merged.
        if (msg.backpack != null && msg.backpack.playerId == GameManager.uInfo.playerId)
        {            
            OpenBoxRewardPackInfo data = new OpenBoxRewardPackInfo();
            data.id = msg.backpack.id;
            data.type = msg.backpack.type;
            data.playerId = msg.backpack.playerId;
            data.awardId = msg.backpack.awardId;
            data.awardNum = msg.backpack.awardNum;
            data.awardType = msg.backpack.awardType;
            data.state = msg.backpack.state;
            data.update_time = msg.backpack.update_time;
            // A row of type 1 replaces the stored row with the same id. index reaches the list
            // length only when no row matched, and then the row is appended. An empty list simply
            // gets the row.
            if (data.type == 1)
            {
                if(UIManager.instance.openBoxRewardDataList.Count > 0)
                {
                    int index = 0;
                    for (int i = 0; i < UIManager.instance.openBoxRewardDataList.Count; i++)
                    {
                        if (msg.backpack.id == UIManager.instance.openBoxRewardDataList[i].id)
                        {
                            UIManager.instance.openBoxRewardDataList[i] = data;
                            break;
                        }
                        index++;
                    }
                    if(index == UIManager.instance.openBoxRewardDataList.Count)
                    {
                        UIManager.instance.openBoxRewardDataList.Add(data);
                    }
                }
                else
                {
                    UIManager.instance.openBoxRewardDataList.Add(data);
                }   
            } 
            // After merging, the row whose id equals removeId is dropped, and OpenBoxBack carries
            // the new row.
            if (UIManager.instance.openBoxRewardDataList.Count > 0)
            {
                for (int i = 0; i < UIManager.instance.openBoxRewardDataList.Count; i++)
                {
                    if (msg.removeId == UIManager.instance.openBoxRewardDataList[i].id)
                    {
                        UIManager.instance.openBoxRewardDataList.RemoveAt(i);
                        break;
                    }
                }
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_OpenBoxBack), data);
            } 
        } 

        // On every reply, casino slot 2 and casinoTips follow whether any stored row still has
        // state 0.
        int tip = 0;
        for (int i = 0; i < UIManager.instance.openBoxRewardDataList.Count; i++)
        {
            if (UIManager.instance.openBoxRewardDataList[i].state == 0)
            {
                tip = 1;
                break;
            }
        }

        if (tip == 1)
        {
            GameManager.instrance.casinoTips = true;
        }
        else
        {
            GameManager.instrance.casinoTips = false;
        }

        GameManager.instrance.casinoRedPointFlag[2] = tip;
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), new object[] { BtnTipStyle.BtnCasino });

        if (!string.IsNullOrEmpty(msg.ticket))
        {
            GameManager.uInfo.ticket = MyTool.GetXmlChild(msg.ticket)[2];
            if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_CasinoPanel)
            {
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshCasionScror));
            }
        }

        GameManager.instrance.WaitServier(false);
        msg = null;
    }

    // 39
    private void OnReceiveRewardBag(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("奖励包返回", "#00ff00");
        ResBackpackMsg msg = new ResBackpackMsg();
        ser.Deserialize(m, msg, msg.GetType());
        // The first backpack row's type picks the branch, so the reply needs at least one row.
        // Type 2 belongs to the indiana draw and type 1 to open box.
        int type = msg.backpack[0].type;
        if( type == 2)
        {
            // Without a ticket string, each row is shown as its own reward.
            if (string.IsNullOrEmpty(msg.ticket))
            {
                List<ArenRewardItem> drawItemList = new List<ArenRewardItem>();
                for (int i = 0; i < msg.backpack.Count; i++)
                {
                    ArenRewardItem item = new ArenRewardItem();
                    item.id = msg.backpack[i].awardId;
                    item.itemNum = msg.backpack[i].awardNum;
                    item.type = (RewardType)msg.backpack[i].awardType;
                    drawItemList.Add(item);
                    item = null;
                }
                if (drawItemList.Count != 0)
                {
                    GameManager.instrance.GetShowRewardUI(UIManager.instance.hallView.transform, drawItemList);
                }
                drawItemList = null;
            }
            else
            {
                // With a ticket string, only the ticket change is shown: element 2 minus the
                // stored count. Example: stored 40 and a new count of 55 show 15. This needs the
                // stored count before it is updated at the end.
                List<ArenRewardItem> drawItemList = new List<ArenRewardItem>();
                ArenRewardItem item = new ArenRewardItem();
                List<int> tickList = MyTool.GetXmlChild(msg.ticket);
                item.id = tickList[0];
                item.type = (RewardType)tickList[1];
                item.itemNum = tickList[2] - GameManager.uInfo.ticket;
                drawItemList.Add(item);
                GameManager.instrance.GetShowRewardUI(UIManager.instance.hallView.transform, drawItemList);
                drawItemList = null;
                item = null;
            }
            int tip = 0;
            // Stored rows are replaced by reply rows with the same id. Each stored row with state
            // 0 adds to tip, which then sets casino slot 3 and casinoTips.
            for (int i = 0; i < UIManager.instance.backpackDataMsgList.Count; i++)
            {
                for (int j = 0; j < msg.backpack.Count; j++)
                {
                    if (UIManager.instance.backpackDataMsgList[i].id == msg.backpack[j].id)
                    {
                        UIManager.instance.backpackDataMsgList[i] = msg.backpack[j];
                    }
                }
                if (UIManager.instance.backpackDataMsgList[i].state == 0)
                {
                    tip++;
                }
            }
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshCompare));
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshCompareTip));
            if (tip > 0)
            {
                GameManager.instrance.casinoTips = true;
                GameManager.instrance.casinoRedPointFlag[3] = 1;
            }
            else
            {
                GameManager.instrance.casinoTips = false;
                GameManager.instrance.casinoRedPointFlag[3] = 0;
            }
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CheckActiveTips));
        }
        else if (type == 1)
        {
            List<OpenBoxRewardPackInfo> infoList = new List<OpenBoxRewardPackInfo>();
            List<OpenBoxRewardPackInfo> backpackInfoList = new List<OpenBoxRewardPackInfo>();
            infoList.Clear();
            backpackInfoList.Clear();
            // getAward rows become reward entries; backpack rows become full row copies.
            if (msg.getAward.Count != 0)
            {
                for (int i = 0; i < msg.getAward.Count; i++)
                {
                    OpenBoxRewardPackInfo info = new OpenBoxRewardPackInfo();
                    info.awardId = msg.getAward[i].itemId;
                    info.awardType = msg.getAward[i].type;
                    info.awardNum = msg.getAward[i].num;
                    infoList.Add(info);
                    info = null;
                }
            }
            if(msg.backpack.Count != 0)
            {
                for (int i = 0; i < msg.backpack.Count; i++)
                {
                    OpenBoxRewardPackInfo data = new OpenBoxRewardPackInfo();
                    data.id = msg.backpack[i].id;
                    data.type = msg.backpack[i].type;
                    data.playerId = msg.backpack[i].playerId;
                    data.awardId = msg.backpack[i].awardId;
                    data.awardNum = msg.backpack[i].awardNum;
                    data.awardType = msg.backpack[i].awardType;
                    data.state = msg.backpack[i].state;
                    data.update_time = msg.backpack[i].update_time;
                    backpackInfoList.Add(data);
                    data = null;
                }

                int tip = 0;
                // tip counts state-0 rows once per reply row, so its size grows with the reply,
                // but only whether it is above 0 matters. Casino slot 2 is updated only when the
                // reply has backpack rows.
                for (int i = 0; i < backpackInfoList.Count; i++)
                {
                    for (int j = 0; j < UIManager.instance.openBoxRewardDataList.Count; j++)
                    {
                        if (backpackInfoList[i].id == UIManager.instance.openBoxRewardDataList[j].id)
                        {
                            UIManager.instance.openBoxRewardDataList[j] = backpackInfoList[i];
                        }
                        if (UIManager.instance.openBoxRewardDataList[j].state == 0)
                        {
                            tip++;
                        }
                    }
                }

                if (tip > 0)
                {
                    GameManager.instrance.casinoTips = true;
                    GameManager.instrance.casinoRedPointFlag[2] = 1;
                }
                else
                {
                    GameManager.instrance.casinoTips = false;
                    GameManager.instrance.casinoRedPointFlag[2] = 0;
                }
            }
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), new object[] { BtnTipStyle.BtnCasino });
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CheckActiveTips));

            // The ticket entry stays empty without a ticket string. Otherwise it holds the ticket
            // id, the type and the change from the stored count.
            ArenRewardItem item = new ArenRewardItem();
            if (!string.IsNullOrEmpty(msg.ticket))
            {
                List<int> tickList = MyTool.GetXmlChild(msg.ticket);
                item.id = tickList[0];
                item.type = (RewardType)tickList[1];
                item.itemNum = tickList[2] - GameManager.uInfo.ticket;
            }
            // Listeners get the getAward entries when there are any, otherwise the backpack rows.
            if (infoList.Count > 0)
            {
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_OneRewardBack), infoList, item);
            }
            else
            {
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_OneRewardBack), backpackInfoList, item);
            }
            item = null;
            infoList = null;
            backpackInfoList = null;
        }
        // The new ticket count is stored last, so the change computations above use the old value.
        if (!string.IsNullOrEmpty(msg.ticket))
        {
            GameManager.uInfo.ticket = MyTool.GetXmlChild(msg.ticket)[2];
            if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_CasinoPanel)
            {
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshCasionScror));
            }
        }

        GameManager.instrance.WaitServier(false);
        msg = null;
    }

    private void OnReceiveChargeConsumeRankMsg(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("请求充值消费排行榜返回", "#00ff00");
        resChargeConsumeRankMsg msg = new resChargeConsumeRankMsg();
        ser.Deserialize(m, msg, msg.GetType());
        // The whole ranking reply is kept as chargeConsumeRankList, and the refresh event follows.
        UIManager.instance.chargeConsumeRankList = msg;
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshChargeConsumeRankData));
        GameManager.instrance.WaitServier(false);
        msg = null;
    }

    private void OnReceiveIndianaMsg(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("全民夺宝返回", "#00ff00");
        ResIndianaMsg msg = new ResIndianaMsg();
        ser.Deserialize(m, msg, msg.GetType());
        bool sIsOver = false;
        // The first backpack row, when present, is appended to backpackDataMsgList without a check
        // for an existing id.
        if (null != msg.backpack && msg.backpack.Count > 0 && msg.backpack[0] != null)
        {
            UIManager.instance.backpackDataMsgList.Add(msg.backpack[0]);
        }
        // The first open-draw row is merged by indianaId: a matching stored entry has every field
        // overwritten, otherwise a new entry is appended. An empty stored list always gets the
        // row.
        if (UIManager.instance.openIndianaList.Count == 0)
        {
            if (null != msg.openIndiana && msg.openIndiana.Count > 0)
            {
                OpenIndianaDataInfo data = new OpenIndianaDataInfo();
                data.id = msg.openIndiana[0].id;
                data.indianaId = msg.openIndiana[0].indianaId;
                data.playerId = msg.openIndiana[0].playerId;
                data.nickName = msg.openIndiana[0].nickName;
                data.probability = msg.openIndiana[0].probability;
                data.openTime = msg.openIndiana[0].openTime;
                data.log = msg.openIndiana[0].log;
                data.num = msg.openIndiana[0].num;
                UIManager.instance.openIndianaList.Add(data);
                data = null;
            }
        }
        else
        {
            if (null != msg.openIndiana && msg.openIndiana.Count > 0)
            {
                bool isHad = false;
                for (int i = 0; i < UIManager.instance.openIndianaList.Count; i++)
                {
                    if (UIManager.instance.openIndianaList[i].indianaId == msg.openIndiana[0].indianaId)
                    {
                        isHad = true;
                        UIManager.instance.openIndianaList[i].id = msg.openIndiana[0].id;
                        UIManager.instance.openIndianaList[i].indianaId = msg.openIndiana[0].indianaId;
                        UIManager.instance.openIndianaList[i].playerId = msg.openIndiana[0].playerId;
                        UIManager.instance.openIndianaList[i].nickName = msg.openIndiana[0].nickName;
                        UIManager.instance.openIndianaList[i].probability = msg.openIndiana[0].probability;
                        UIManager.instance.openIndianaList[i].openTime = msg.openIndiana[0].openTime;
                        UIManager.instance.openIndianaList[i].log = msg.openIndiana[0].log;
                        UIManager.instance.openIndianaList[i].num = msg.openIndiana[0].num;
                        break;
                    }
                }
                if (!isHad)
                {
                    OpenIndianaDataInfo data = new OpenIndianaDataInfo();
                    data.id = msg.openIndiana[0].id;
                    data.indianaId = msg.openIndiana[0].indianaId;
                    data.playerId = msg.openIndiana[0].playerId;
                    data.nickName = msg.openIndiana[0].nickName;
                    data.probability = msg.openIndiana[0].probability;
                    data.openTime = msg.openIndiana[0].openTime;
                    data.log = msg.openIndiana[0].log;
                    data.num = msg.openIndiana[0].num;
                    UIManager.instance.openIndianaList.Add(data);
                    data = null;
                }
            }
        }

        // Award progress is merged by indianaId the same way. isHad starts true and turns false
        // when a match is found, so true afterwards means the row is appended. InAllNum 0 in the
        // row sets sIsOver.
        if (UIManager.instance.indianaAward.Count == 0)
        {
            if (null != msg.indianaAward && msg.indianaAward.Count != 0)
            {
                IndianaActivityDataInfo data = new IndianaActivityDataInfo();
                data.indianaId = msg.indianaAward[0].indianaId;
                data.InNum = msg.indianaAward[0].InNum;
                data.InAllNum = msg.indianaAward[0].InAllNum;
                UIManager.instance.indianaAward.Add(data);
                data = null;
                if (msg.indianaAward[0].InAllNum == 0)
                {
                    sIsOver = true;  
                }
            }
        }
        else
        {
            if (null != msg.indianaAward && msg.indianaAward.Count != 0)
            {
                bool isHad = true;
                for (int i = 0; i < UIManager.instance.indianaAward.Count; i++)
                {
                    if (UIManager.instance.indianaAward[i].indianaId == msg.indianaAward[0].indianaId)
                    {   
                        isHad = false;
                        UIManager.instance.indianaAward[i].InNum = msg.indianaAward[0].InNum;
                        UIManager.instance.indianaAward[i].InAllNum = msg.indianaAward[0].InAllNum;
                        if(msg.indianaAward[0].InAllNum == 0)
                        {
                            sIsOver = true;
                        }
                        break;
                    }
                }
                if (isHad)
                {
                    IndianaActivityDataInfo data = new IndianaActivityDataInfo();
                    data.indianaId = msg.indianaAward[0].indianaId;
                    data.InNum = msg.indianaAward[0].InNum;
                    data.InAllNum = msg.indianaAward[0].InAllNum;
                    UIManager.instance.indianaAward.Add(data);
                    if (msg.indianaAward[0].InAllNum == 0)
                    {
                        sIsOver = true;
                    }
                    data = null;
                }
            }
        }

        // On the casino panel the indiana view refreshes with argument 2. Notices whose first
        // value is positive replace indianaNoticeList and trigger a refresh with argument 1.
        if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_CasinoPanel)
        {
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_IndianRefresh), new object[] { 2 });
            if (msg.indianaNotice.Count != 0)
            {
                if (msg.indianaNotice[0] > 0)
                {
                    UIManager.instance.indianaNoticeList.Clear();
                    for (int i = 0; i < msg.indianaNotice.Count; i++)
                    {
                        UIManager.instance.indianaNoticeList.Add(msg.indianaNotice[i]);
                    }
                    NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_IndianRefresh), new object[] { 1 });
                }
            }
        }

        // The ticket count is taken only from a string longer than two characters.
        if (msg.ticket != null && msg.ticket.Length > 2)
        {
            GameManager.uInfo.ticket = MyTool.GetXmlChild(msg.ticket)[2];
        }       

        // Casino slot 3 and casinoTips are recomputed only on the casino panel. The no-award tip
        // appears when some award reached InAllNum 0 and no notices are stored.
        if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_CasinoPanel)
        {
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshCasionScror));

            int isNoAward = 0;
            for (int i = 0; i < UIManager.instance.backpackDataMsgList.Count; i++)
            {
                if (UIManager.instance.backpackDataMsgList[i].state == 0)
                {
                    isNoAward = 1;
                    break;
                }
            }

            if (isNoAward == 1)
            {
                GameManager.instrance.casinoTips = true;
            }
            else
            {
                GameManager.instrance.casinoTips = false;
            }

            GameManager.instrance.casinoRedPointFlag[3] = isNoAward;
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CheckActiveTips));

            if (sIsOver && UIManager.instance.indianaNoticeList.Count == 0)
            {
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_NoIndeiAwardTip));
            }
        }

        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    private void OnReceiveIndianaRefreshMsg(RuntimeTypeModel ser, MemoryStream m)
    {
        ResIndianaMsg msg = new ResIndianaMsg();
        ser.Deserialize(m, msg, msg.GetType());

        // The three indiana lists are emptied first and rebuilt in full from the reply, skipping
        // null backpack rows; nothing is merged, unlike in the indiana reply above.
        UIManager.instance.openIndianaList.Clear();
        UIManager.instance.indianaAward.Clear();
        UIManager.instance.backpackDataMsgList.Clear();
        if (msg == null)
        {
            return;
        }
        if (null != msg.backpack )
        {
            for (int i = 0; i < msg.backpack.Count; i++)
            {
                if (msg.backpack[i] != null)
                {
                    UIManager.instance.backpackDataMsgList.Add(msg.backpack[i]);
                }
            }
        }
        if (null != msg.openIndiana )
        {
            for (int i = 0; i < msg.openIndiana.Count; i++)
            {
                OpenIndianaDataInfo data = new OpenIndianaDataInfo();
                data.id = msg.openIndiana[i].id;
                data.indianaId = msg.openIndiana[i].indianaId;
                data.playerId = msg.openIndiana[i].playerId;
                data.nickName = msg.openIndiana[i].nickName;
                data.probability = msg.openIndiana[i].probability;
                data.openTime = msg.openIndiana[i].openTime;
                data.log = msg.openIndiana[i].log;
                data.num = msg.openIndiana[i].num;
                UIManager.instance.openIndianaList.Add(data);
                data = null;
            }
        }
        if (null != msg.indianaAward)
        {
            for (int i = 0; i < msg.indianaAward.Count; i++)
            {
                IndianaActivityDataInfo data = new IndianaActivityDataInfo();
                data.indianaId = msg.indianaAward[i].indianaId;
                data.InNum = msg.indianaAward[i].InNum;
                data.InAllNum = msg.indianaAward[i].InAllNum;
                UIManager.instance.indianaAward.Add(data);
                data = null;
            }
        }
        // The notice list is replaced only when its first value is positive; otherwise the old
        // notices stay.
        if (msg.indianaNotice.Count != 0)
        {
            if (msg.indianaNotice[0] > 0)
            {
                UIManager.instance.indianaNoticeList.Clear();
                for (int i = 0; i < msg.indianaNotice.Count; i++)
                {
                    UIManager.instance.indianaNoticeList.Add(msg.indianaNotice[i]);
                }
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_IndianRefresh), new object[] { 1 });
            }
        }

        // Casino slot 3 and casinoTips are recomputed here whatever panel is current.
        int isNoAward = 0;
        for (int i = 0; i < UIManager.instance.backpackDataMsgList.Count; i++)
        {
            if (UIManager.instance.backpackDataMsgList[i].state == 0)
            {
                isNoAward = 1;
                break;
            }
        }

        if (isNoAward == 1)
        {
            GameManager.instrance.casinoTips = true;
        }
        else
        {
            GameManager.instrance.casinoTips = false;
        }
        
        GameManager.instrance.casinoRedPointFlag[3] = isNoAward;
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CheckActiveTips));
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_IndianRefresh), new object[] { 2 });
        m = null;
        msg = null;
    }

    // VIP每日福利
    private void OnReceiveVipDailyWelfareMsg(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("VIP每日福利返回", "#00ff00");
        ResVipDailyWelfareMsg msg = new ResVipDailyWelfareMsg();
        ser.Deserialize(m, msg, msg.GetType());
        // vipDailySign is the value the detail handler compares with 1 for welfare slot 8.
        UIManager.instance.vipDailySign = msg.awardSign;
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_VipDailyRewardBack));

        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    //  积分商店
    private void OnReceiveCasinoAwardDataMsg(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("VIP每日福利返回", "#00ff00");
        ReqCasionBaseDataMsg msg = new ReqCasionBaseDataMsg();
        ser.Deserialize(m, msg, msg.GetType());
        // The casino award list is replaced, then the integral shop panel is opened.
        UIManager.instance.casinoAwardDataMsgList.Clear();
        for (int i = 0; i < msg.casinoAwardMsg.Count; i++)
        {
            UIManager.instance.casinoAwardDataMsgList.Add(msg.casinoAwardMsg[i]);
        }
        UIManager.instance.SetState(UIState.UI_IntegralShopPanel);

        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    //  积分商店
    private void OnReceiveCasionChangetMsg(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("娱乐场积分商店兑换返回", "#00ff00");
        ResCasionChangetMsg msg = new ResCasionChangetMsg();
        ser.Deserialize(m, msg, msg.GetType());
        // score is overwritten from the reply before the reward is built.
        GameManager.uInfo.score = msg.score;
        if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_IntegralShopPanel)
        {
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshScore));
        }
        // The goods string parses as [id, reward type, count], the same order as the ticket
        // string, not the [id, count, type] of reward rows. Example: [501, 2, 3] shows 3 of 501
        // with (RewardType)2.
        List<int> tickList = MyTool.GetXmlChild(msg.goods);
        List<ArenRewardItem> drawItemList = new List<ArenRewardItem>();
        ArenRewardItem item = new ArenRewardItem();
        item.id = tickList[0];
        item.type = (RewardType)tickList[1];
        item.itemNum = tickList[2];
        drawItemList.Add(item);
        item = null;

        if (drawItemList.Count != 0)
        {
            GameManager.instrance.GetShowRewardUI(UIManager.instance.hallView.transform, drawItemList);
        }
        
        tickList = null;
        drawItemList = null;

        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    //  黄金宝箱购买奖票
    private void OnReceiveBuyTicketMs(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("娱乐场积分商店兑换返回", "#00ff00");
        ResBuyTicketMsg msg = new ResBuyTicketMsg();
        ser.Deserialize(m, msg, msg.GetType());

        // Here the wait is released before the score and ticket count are stored. Fly text 5445
        // follows, and the refresh event depends on the current panel.
        GameManager.instrance.WaitServier(false);
        GameManager.uInfo.score = msg.score;
        GameManager.uInfo.ticket = MyTool.GetXmlChild(msg.ticket)[2];
        if (null != UIManager.instance)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(5445));
            if (UIManager.instance.uiState == UIState.UI_IntegralShopPanel)
            {
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshScore));
            }
            else if (UIManager.instance.uiState == UIState.UI_CasinoPanel)
            {
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshCasionScror));
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ActiveTreasureBoxUpdateNew));
            }
        }
        
        msg = null;
        m = null;
    }

    /// <summary>
    /// 新消费
    /// </summary>
    private void OnReceiveNewConsume(RuntimeTypeModel ser, MemoryStream m)
    {
        // The wait is released before the reply is read. The whole message goes to the new-consume
        // award listeners.
        GameManager.instrance.WaitServier(false);
        NewConsumeDataMsg msg = new NewConsumeDataMsg();
        ser.Deserialize(m, msg, msg.GetType());
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_NewConsumeAward), msg);
    }

    private void OnResDailyDrawMsg(RuntimeTypeModel ser, MemoryStream m)
    {
        GameManager.instrance.WaitServier(false);
        ResDailyDrawMsg msg = new ResDailyDrawMsg();
        ser.Deserialize(m, msg, msg.GetType());
        // The whole daily lottery state is replaced by the reply; its values and valueMax are what
        // the detail handler divides for welfare slot 10.
        UIManager.instance.dialyDrawActiveData = msg;
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_DailyDrawBack));
    }
    private void OnResDailyDrawAward(RuntimeTypeModel ser, MemoryStream m)
    {
        GameManager.instrance.WaitServier(false);
        ResDailyDrawMsg msg = new ResDailyDrawMsg();
        ser.Deserialize(m, msg, msg.GetType());
        // Only progress, item and state change on the stored lottery data, which must already
        // exist from an earlier reply.
        UIManager.instance.dialyDrawActiveData.values = msg.values;
        UIManager.instance.dialyDrawActiveData.valueMax = msg.valueMax;
        UIManager.instance.dialyDrawActiveData.item = msg.item;
        UIManager.instance.dialyDrawActiveData.state = msg.state;
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_DailyDrawGetRewardBack));
    }

    private void OnResDailyDrawOperateMsg(RuntimeTypeModel ser, MemoryStream m)
    {
        GameManager.instrance.WaitServier(false);
        ResDailyDrawOperateMsg msg = new ResDailyDrawOperateMsg();
        ser.Deserialize(m, msg, msg.GetType());
        // The operate reply updates progress and passes typeId and itemId to the selection
        // listeners.
        UIManager.instance.dialyDrawActiveData.values = msg.values;
        UIManager.instance.dialyDrawActiveData.valueMax = msg.valueMax;
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_DailyDrawSelectRewardBack), msg.typeId, msg.itemId);
    }
}
