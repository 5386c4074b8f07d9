/*
 * Handles the server's replies to friend and recruit requests. The constructor binds each reply
 * command id to a handler. Each handler deserializes the payload with the protobuf
 * RuntimeTypeModel and turns every FriendInfoMsg into a new FriendInfo through GetFriendInfo. It
 * then updates the static collections shared on GameManager (friendList, requestFriendList,
 * findFriendList, myRecruitInfoList, friendMsgDic) and refreshes the UI or raises a NotifyManager
 * event, depending on UIManager.instance.uiState. Every handler calls
 * GameManager.instrance.WaitServier(false) on each return path, including early returns.
 */
using System.IO;
using ProtoBuf.Meta;
using UnityEngine;

/// <summary>
/// Holds no fields of its own; all state it reads and writes lives on GameManager,
/// GameManager.instrance and UIManager.instance.
/// </summary>
public class FriendServer : TcpServer {
    /// <summary>
    /// Each handler receives the serializer and the payload stream, matching the delegate shape
    /// that AddCommandHandler takes here.
    /// </summary>
    public FriendServer() {
        AddCommandHandler(CMD_BACK_C_APPLY_FRIEND, OnReceiveApplyFriend);
        AddCommandHandler(CMD_BACK_C_AGREE_FRIEND_APPLY, OnReceiveAgreeFriendApply);
        AddCommandHandler(CMD_BACK_C_PRESENT_FRIEND_ENERGY, OnReceivePresentFriendEnergy);
        AddCommandHandler(CMD_BACK_C_GET_PRESENT_ENERGY, OnReceiveGetPresentEnergy);
        AddCommandHandler(CMD_BACK_SEARCH_FRIEND, OnReceiveSearchFriend);
        AddCommandHandler(CMD_BACK_DELETE_FRIEND, OnReceiveDeleteFriend);
        AddCommandHandler(CMD_BACK_SYN_FRIEND_INFO, OnReceiveSYNFriend);
        AddCommandHandler(CMD_BACK_RECRUIT_FRIEND, OnReceiveRecuritFriend);
        AddCommandHandler(CMD_BACK_GET_RECRUIT_AWARD, OnReceiveRecuritAward);
        // Bound by a literal id instead of a named constant; its handler rebuilds the friend,
        // request and recruit lists from the reply.
        AddCommandHandler(27, OnReceiveClearRecuritData);
        AddCommandHandler(CMD_BACK_SHOW_FRIEND_INFO, OnReceiveShwoFreiend);
        AddCommandHandler(CMD_BACK_RECOMMEND_FRIEND, OnReceiveRecommandFriend);
    }
    /// <summary>
    /// Removes the player the user just applied to from the search results in findFriendList, then
    /// shows fly text 812.
    /// </summary>
    private void OnReceiveApplyFriend(RuntimeTypeModel ser, MemoryStream m) {
        var info = new selvavel.proto.message.FriendInfoMsg();
        ser.Deserialize(m, info, info.GetType());
        Debugger.Log(string.Format("接收申请好友返回 "), "#00f0ff");
        FriendInfo friendInfo = GetFriendInfo(info);
        int count = GameManager.findFriendList.Count;
        for(int i = 0;i < count;i++){
            // This test does not depend on i, so a reply whose two player ids are both zero skips
            // every pass and removes nothing.
            if(friendInfo.playerIdA == 0 && friendInfo.playerIdB == 0){
                continue;
            }
            // Matches on the other side of the record. For example, with the user's playerId 5 and
            // a reply of A=9, B=5, the first findFriendList entry whose playerIdA is 9 is removed.
            if ((GameManager.uInfo.playerId == friendInfo.playerIdB && friendInfo.playerIdA == GameManager.findFriendList[i].playerIdA) ||
                (GameManager.uInfo.playerId == friendInfo.playerIdA && friendInfo.playerIdB == GameManager.findFriendList[i].playerIdB)){
                // 申请陌生人的时候，移除点击申请的对像
                GameManager.findFriendList.RemoveAt(i);
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(812));
                // Stops after the first match. count was read before RemoveAt, so continuing could
                // index past the shortened list.
                break;
            }
        }

        // Clearing these locals only drops this method's references; the caller's reference to the
        // stream is unaffected.
        info = null;
        m = null;

        if(null != UIManager.instance){
            UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
            if(UIManager.instance.uiState == UIState.UI_Citypanel){
                // On the city panel, raises the button-tip event with BtnFriend so the friend
                // button's tip can update.
                NotifyManager.RaiseEventHandle(
                    System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip),
                    new object[]{BtnTipStyle.BtnFriend});
            }
        }

        GameManager.instrance.WaitServier(false);
    }

    /// <summary>
    /// Refreshes friendList entries from the reply after energy is sent. Entries in the reply that
    /// are not already in friendList are ignored.
    /// </summary>
    private void OnReceivePresentFriendEnergy(RuntimeTypeModel ser, MemoryStream m) {
        var info = new selvavel.proto.message.resFriendListMsg();
        ser.Deserialize(m, info, info.GetType());
        Debugger.Log(string.Format("赠送好友体力返回 "), "#00f0ff");

        int count = info.friendList.Count;
        for (int i = 0; i < count; i++) {
            FriendInfo friendInfo = GetFriendInfo(info.friendList[i]);

            FriendInfo tempInfo = GameManager.instrance.IsContainsFriendInfo(friendInfo.id, GameManager.friendList);
            if (null != tempInfo) {
                // Replaces the entry at its current index, so the order of friendList is kept.
                GameManager.friendList[GameManager.friendList.IndexOf(tempInfo)] = friendInfo;
            }
        }
        UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(813));
        UIManager.instance.m_lastPanel.GetComponent<View>().InitPage(false);

        info = null;
        m = null;

        GameManager.instrance.WaitServier(false);
    }

    /// <summary>
    /// Moves accepted requests from requestFriendList into friendList, limited by the configured
    /// friendMaxNum, which is the first value of that base config entry.
    /// </summary>
    private void OnReceiveAgreeFriendApply(RuntimeTypeModel ser, MemoryStream m) {
        var info = new selvavel.proto.message.resFriendListMsg();
        ser.Deserialize(m, info, info.GetType());
        Debugger.Log(string.Format("接收同意好友申请返回  "), "#00f0ff");
        
        int frdMaxNum = XMLManager.GetBaseConfigDSTplt("friendMaxNum").config_value[0];
        int count = info.friendList.Count;
        for (int i = 0; i < count; i++) {
            FriendInfo tempInfo = GameManager.instrance.IsContainsFriendInfo(info.friendList[i].id, GameManager.requestFriendList);

            // 好友未满
            if (GameManager.friendList.Count < frdMaxNum) {
                // Only entries that are already pending requests are handled; other ids in the
                // reply are skipped.
                if (tempInfo != null) {
                    GameManager.requestFriendList.Remove(tempInfo);

                    if (GameManager.instrance.IsContainsFriendInfo(info.friendList[i].id, GameManager.friendList) == null){
                        // Only a reply state of 1 adds the friend. Any other state still removes
                        // the request without adding a friend.
                        if(1 == info.friendList[i].state){
                            // Adds the stored request object, not a fresh copy of the reply, so
                            // its fields are the ones saved when the request arrived.
                            GameManager.friendList.Add(tempInfo);
                            var _fInfo = new ShowFriendInfo();
                            _fInfo.id = tempInfo.id;
                            _fInfo.friendLv = tempInfo.friendLv;
                            _fInfo.friendName = tempInfo.friendName;
                            _fInfo.friendVipLv = tempInfo.friendVipLv;
                            _fInfo.lastOnlineTime = tempInfo.lastOnlineTime;
                            _fInfo.worldTreeTime = tempInfo.worldTreeTime;
                            _fInfo.friendHeadIcon = tempInfo.friendHeadIcon;
                            // friendMsgDic is keyed by record id. Dictionary.Add throws if that id
                            // is already present.
                            GameManager.friendMsgDic.Add(_fInfo.id, _fInfo);
                            _fInfo = null;
                            GameManager.instrance.isNewFriendTip = true;
                        }
                    }
                }
            } else if (tempInfo != null) {
                GameManager.requestFriendList.Remove(tempInfo);
            }
        }

        UIManager.instance.m_lastPanel.GetComponent<View>().InitPage(false);

        info = null;
        m = null;

        GameManager.instrance.WaitServier(false);
    }

    /// <summary>
    /// Refreshes the friendList entries that the user collected energy from and shows the total
    /// collected.
    /// </summary>
    private void OnReceiveGetPresentEnergy(RuntimeTypeModel ser, MemoryStream m) {
        var info = new selvavel.proto.message.resFriendListMsg();
        ser.Deserialize(m, info, info.GetType());
        Debugger.Log(string.Format("接收领取赠送体力返回  "), "#00f0ff");

        int count = info.friendList.Count;
        for (int i = 0; i < count; i++) {
            FriendInfo tempInfo = GameManager.instrance.IsContainsFriendInfo(
                info.friendList[i].id, GameManager.friendList);
            if (tempInfo != null) {
                GameManager.friendList[GameManager.friendList.IndexOf(tempInfo)] = GetFriendInfo(
                    info.friendList[i]);
            }
            tempInfo = null;
        }
        // Adds the number of entries in the reply, including any that were not found in
        // friendList.
        GameManager.uInfo.getPresentTimes += info.friendList.Count;
        // Template 814 is formatted with totalNum taken from the reply.
        UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(814), info.totalNum));

        UIManager.instance.m_lastPanel.GetComponent<View>().InitPage(false);

        info = null;
        m = null;

        GameManager.instrance.WaitServier(false);
    }

    /// <summary>
    /// Fills findFriendList with search results and passes them to whichever panel is open.
    /// </summary>
    private void OnReceiveSearchFriend(RuntimeTypeModel ser, MemoryStream m) {
        var info = new selvavel.proto.message.resFriendListMsg();
        ser.Deserialize(m, info, info.GetType());
        Debugger.Log(string.Format("查询好友返回  "), "#00f0ff");

        var findPlayer = new System.Collections.Generic.List<FriendInfo>();
        int count = info.friendList.Count;
        // An empty reply shows message 810 and leaves the previous findFriendList untouched.
        if (count == 0) {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(810));
        } else {
            GameManager.findFriendList.Clear();
            for (int i = 0; i < count; i++) {
                FriendInfo friendInfo = GetFriendInfo(info.friendList[i]);
                // An entry with both player ids zero ends the search with message 810. Entries
                // added before it stay in findFriendList, but no event is raised.
                if(friendInfo.playerIdA == 0 && friendInfo.playerIdB == 0){
                     UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(810));
                     GameManager.instrance.WaitServier(false);
                     return;
                }
                // findPlayer is a separate list, so the event payload does not change if
                // findFriendList is cleared later.
                findPlayer.Add(friendInfo);
                GameManager.findFriendList.Add(friendInfo);
                friendInfo = null;
            }

            // On the welfare panel the results go to the recruit search event; on any other panel
            // only the recommend-friend refresh event is raised.
            if (UIManager.instance.uiState == UIState.UI_WelfarePanel) {
                NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), 
                    FunctionAction.Action_RecruitShowSearchPlayerMsg), 
                    findPlayer);
            } else
            {
                NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), 
                    FunctionAction.Action_RefreshRecommendFriend));
            }
        }

        GameManager.instrance.WaitServier(false);

        info = null;
        m = null;
    }

    /// <summary>
    /// info.id is the friendship record id looked up in friendList; a record not found there leaves
    /// all state unchanged.
    /// </summary>
    private void OnReceiveDeleteFriend(RuntimeTypeModel ser, MemoryStream m) {
        var info = new selvavel.proto.message.FriendInfoMsg();
        ser.Deserialize(m, info, info.GetType());
        Debugger.Log(string.Format("删除好友返回  "), "#00f0ff");

        FriendInfo friendInfo = null;
        friendInfo = GameManager.instrance.IsContainsFriendInfo(info.id, GameManager.friendList);
        if (friendInfo != null) {
            GameManager.friendList.Remove(friendInfo);
            // 如果存在聊天记录，也删掉
            int otherId = friendInfo.playerIdA == GameManager.uInfo.playerId ? friendInfo.playerIdB : friendInfo.playerIdA;
            if (GameManager.friendMailList.ContainsKey(otherId)) {
                GameManager.friendMailList.Remove(otherId);
            }
        }

        // The page is redrawn only while the friend panel is open.
        if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_FriendPanel) {
            UIManager.instance.m_lastPanel.GetComponent<View>().InitPage(false);
        }

        GameManager.instrance.WaitServier(false);

        info = null;
        m = null;
    }

    // 同步好友信息
    private void OnReceiveSYNFriend(RuntimeTypeModel ser, MemoryStream m) {
        var info = new selvavel.proto.message.FriendInfoMsg();
        ser.Deserialize(m, info, info.GetType());
        Debugger.Log(string.Format("同步好友信息  "), "#00f0ff");

        // Routes a pushed record by whether it is already in friendList and by its state value.
        FriendInfo friendInfo = GameManager.instrance.IsContainsFriendInfo(info.id, GameManager.friendList);
        // Covers any record that is not yet in friendList and has a nonzero state, state 4
        // included.
        if (friendInfo == null && info.state != 0) {
            // State 2 with the user as B, or state 3 with the user as A, goes to
            // requestFriendList; every other nonzero state goes to friendList and sets the
            // new-friend tip.
            if ((info.state == 2 && GameManager.uInfo.playerId == info.playerIdB) || (info.state == 3 && GameManager.uInfo.playerId == info.playerIdA)) {
                GameManager.requestFriendList.Add(GetFriendInfo(info));
            } else {
                GameManager.friendList.Add(GetFriendInfo(info));
                GameManager.instrance.isNewFriendTip = true;
            }

            if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_Citypanel) {
                NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), 
                    new object[] { BtnTipStyle.BtnFriend });
            }
        } else if (info.state == 4 || info.state == 0) {
            if (GameManager.instrance.IsContainsFriendInfo(info.id, GameManager.friendList) != null) {
                GameManager.friendList.Remove(GameManager.instrance.IsContainsFriendInfo(info.id, GameManager.friendList));
            } else if (GameManager.instrance.IsContainsFriendInfo(info.id, GameManager.requestFriendList) != null) {
                GameManager.requestFriendList.Remove(GameManager.instrance.IsContainsFriendInfo(info.id, GameManager.requestFriendList));
            }
        } else {
            // Reached only when the record is already in friendList with a state other than 0 or
            // 4, so IndexOf finds a real position.
            GameManager.friendList[GameManager.friendList.IndexOf(friendInfo)] = GetFriendInfo(info);
        }


        // A new copy made for the recruit handling below, separate from any object placed in the
        // lists above.
        friendInfo = GetFriendInfo(info);

        // recruitInfo is set only when the recruit flag on the user's own side of the record is 1.
        if ((friendInfo.playerIdA == GameManager.uInfo.playerId && friendInfo.recruitA == 1) ||
            (friendInfo.playerIdB == GameManager.uInfo.playerId && friendInfo.recruitB == 1)){
            GameManager.instrance.recruitInfo = friendInfo;
        }

        // 刷新我的招募列表
        if(friendInfo.recruitB == 1 || friendInfo.recruitA == 1){
            bool isInclude = false;
            int count = GameManager.myRecruitInfoList.Count;
            for(int i = 0;i < count;i++){
                if(GameManager.myRecruitInfoList[i].id == friendInfo.id){
                    isInclude = true;
                    GameManager.myRecruitInfoList[i] = friendInfo;
                }
            }
            if(false == isInclude){
                GameManager.myRecruitInfoList.Add(friendInfo);
            }
        }

        if(null != UIManager.instance){
            if(UIManager.instance.uiState == UIState.UI_FriendPanel){
                // 获取好友状态信息
                TcpSend.ReqShowFriendInfo();
            } else if(UIManager.instance.uiState == UIState.UI_WelfarePanel){
                NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), 
                    FunctionAction.Action_RecruitRefreshData));
            } else if(UIManager.instance.uiState == UIState.UI_Citypanel){
                NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction),
                    FunctionAction.Action_ButtonTip), new object[]{BtnTipStyle.BtnActive});
            }
        }

        friendInfo = null;
        info = null;
        m = null;
        GameManager.instrance.WaitServier(false);
    }

    /// <summary>
    /// Applies the result of recruiting a friend: it upserts the record into friendList and
    /// myRecruitInfoList and sets recruitInfo.
    /// </summary>
    private void OnReceiveRecuritFriend(RuntimeTypeModel ser, MemoryStream m){
        var info = new selvavel.proto.message.FriendInfoMsg();
        ser.Deserialize(m, info, info.GetType());
        Debugger.Log(string.Format("招募好友返回"), "#00f0ff");

        FriendInfo friendInfo = GetFriendInfo(info);
        // Unlike the apply and search checks, a zero on either side counts as failure; it shows
        // message 878 and changes no state.
        if(friendInfo.playerIdA == 0 || friendInfo.playerIdB == 0){
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(878));
            GameManager.instrance.WaitServier(false);
            return;
        }

        FriendInfo tempInfo = GameManager.instrance.IsContainsFriendInfo(friendInfo.id, GameManager.friendList);
        // A record not yet in friendList is added only if its state is nonzero. A known record is
        // always replaced in place.
        if (tempInfo == null){
            if (friendInfo.state != 0) {
                GameManager.friendList.Add(friendInfo);
                GameManager.instrance.isNewFriendTip = true;
            }
        } else {
            GameManager.friendList[GameManager.friendList.IndexOf(tempInfo)] = friendInfo;
        }

        // Set for every successful reply, whichever side the user is on.
        GameManager.instrance.recruitInfo = friendInfo;

        if ((GameManager.uInfo.playerId == friendInfo.playerIdA && friendInfo.recruitA == 1) ||
            (GameManager.uInfo.playerId == friendInfo.playerIdB && friendInfo.recruitB == 1)){
            // Marks the user as recruited when the flag on the user's own side is 1.
            GameManager.uInfo.isRecruit = 1;
        }
        // 刷新我的招募列表
        if (friendInfo.recruitB == 1 || friendInfo.recruitA == 1)
        {
            bool isInclude = false;
            int count = GameManager.myRecruitInfoList.Count;
            for (int i = 0; i < count; i++)
            {
                if (GameManager.myRecruitInfoList[i].id == friendInfo.id)
                {
                    isInclude = true;
                    GameManager.myRecruitInfoList[i] = friendInfo;
                }
            }
            if (false == isInclude)
            {
                GameManager.myRecruitInfoList.Add(friendInfo);
            }
        }

        NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RecruitRefreshData));
        GameManager.instrance.WaitServier(false);

        friendInfo = null;
        info = null;
        m = null;
    }

    /// <summary>
    /// Applies a recruit award reply: it stores the award list and shows the rewards from the
    /// template chosen by UIManager.instance.recruitAwardId, which must already be set when the
    /// reply arrives.
    /// </summary>
    private void OnReceiveRecuritAward(RuntimeTypeModel ser, MemoryStream m){
        var info = new selvavel.proto.message.resGetRecruitAwardMsg();
        ser.Deserialize(m, info, info.GetType());
        Debugger.Log(string.Format("招募好友奖励返回"), "#00f0ff");

        string getAwardInfos = info.getAwardInfos as string;
        // A null or empty award string shows message 848 and leaves recruitAwardList as it was.
        if(!string.IsNullOrEmpty(getAwardInfos)){
            GameManager.recruitAwardList = MyTool.GetXmlSecondaryChild(getAwardInfos);

            // 显示领取奖励；
            T_base_recruit_award_detail_Template awardTplt = 
                XMLManager.GetRecruitAwardDetail(UIManager.instance.recruitAwardId);

            var getReward = new System.Collections.Generic.List<ArenRewardItem>();

            // Gold and diamond rewards are added only when their template amount is positive.
            if (awardTplt.award_money > 0)
            {
                var aMoney = new ArenRewardItem();
                aMoney.id = 10000;
                aMoney.itemNum = awardTplt.award_money;
                aMoney.type = RewardType.Gold;
                getReward.Add(aMoney);
                aMoney = null;
            }

            if (awardTplt.award_diamond > 0)
            {
                var aDiamond = new ArenRewardItem();
                aDiamond.id = 20000;
                aDiamond.itemNum = awardTplt.award_diamond;
                aDiamond.type = RewardType.Diamond;
                getReward.Add(aDiamond);
                aDiamond = null;
            }

            int count = awardTplt.award_item.Count;
            // Each award_item row is read as [id, count]. Rows are taken only when the first row's
            // id is positive. For example, [[301,2],[305,1]] gives two Item rewards, 301×2 and
            // 305×1, while a first row of [0,0] gives none.
            if (count > 0 && awardTplt.award_item[0][0] > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    var aItem = new ArenRewardItem();
                    aItem.id = awardTplt.award_item[i][0];
                    aItem.itemNum = awardTplt.award_item[i][1];
                    aItem.type = RewardType.Item;
                    getReward.Add(aItem);
                    aItem = null;
                }
            }
            
            count = awardTplt.award_equip.Count;
            // Same rule as for items: equip rows are read as [id, count] and used only when the
            // first row's id is positive.
            if(count > 0 && awardTplt.award_equip[0][0] > 0){
                for(int i = 0;i < count;i++){
                    var equipItem = new ArenRewardItem();
                    equipItem.id = awardTplt.award_equip[i][0];
                    equipItem.itemNum = awardTplt.award_equip[i][1];
                    equipItem.type = RewardType.Equip;
                    getReward.Add(equipItem);
                    equipItem = null;
                }
            }

            GameManager.instrance.GetShowRewardUI(UIManager.instance.transform, getReward, null, string.Empty, string.Empty);
            // The red-point slot is set to 1 or 0 from CheckIfRecruitAwardInActive after the award
            // is applied.
            GameManager.instrance.welfareRedPointFlag[6] = GameManager.instrance.CheckIfRecruitAwardInActive() ? 1 : 0;
            NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_UpdateActiveData));
        } else {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(848));
        }

        GameManager.instrance.WaitServier(false);

        info = null;
        m = null;
    }

    /// <summary>
    /// Rebuilds friendList, requestFriendList and myRecruitInfoList from the full record list in
    /// the reply.
    /// </summary>
    private void OnReceiveClearRecuritData(RuntimeTypeModel ser, MemoryStream m){
        var info = new selvavel.proto.message.resFriendListMsg();
        ser.Deserialize(m, info, info.GetType());
        Debugger.Log(string.Format("清空每月招募数据"), "#00f0ff");

        GameManager.requestFriendList.Clear();
        GameManager.friendList.Clear();
        GameManager.myRecruitInfoList.Clear();
        int count = info.friendList.Count;
        for(int i = 0;i < count;i++) {
            FriendInfo friendInfo = GetFriendInfo(info.friendList[i]);

            // State 1 goes to friends. State 3 with the user as A, or state 2 with the user as B,
            // goes to requests. Records in any other state appear in neither list.
            if (friendInfo.state == 1) {
                GameManager.friendList.Add(friendInfo);
            } else if ((GameManager.uInfo.playerId == friendInfo.playerIdA && friendInfo.state == 3) ||
                (GameManager.uInfo.playerId == friendInfo.playerIdB && friendInfo.state == 2)) {
                GameManager.requestFriendList.Add(friendInfo);
            }

            // When several records carry the user's own recruit flag, the last one wins. If none
            // do, recruitInfo keeps its previous value.
            if ((friendInfo.playerIdA == GameManager.uInfo.playerId && friendInfo.recruitA == 1) ||
                (friendInfo.playerIdB == GameManager.uInfo.playerId && friendInfo.recruitB == 1)){
                GameManager.instrance.recruitInfo = friendInfo;
            }

            if(friendInfo.recruitB == 1 || friendInfo.recruitA == 1){
                GameManager.myRecruitInfoList.Add(friendInfo);
            }

            friendInfo = null;
        }
        
        // List.Sort with no comparer uses FriendInfo's default comparison and throws
        // InvalidOperationException if FriendInfo has none.
        GameManager.friendList.Sort();
        Debugger.Log(string.Format( "接收到 {0} 个好友信息", info.friendList.Count), "#00f0ff");
        // findFriendList and friendMsgDic are left untouched by this reset.
        GameManager.recruitAwardList.Clear();

        if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_WelfarePanel) {
            UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
        }

        GameManager.instrance.WaitServier(false);

        info = null;
        m = null;
    }

    /// <summary>
    /// Rebuilds friendMsgDic from the display info in the reply and stores the server time and the
    /// gain count.
    /// </summary>
    private void OnReceiveShwoFreiend(RuntimeTypeModel ser, MemoryStream m) {
        Debugger.Log("返回显示好友信息", "#00f0ff");
        var info = new selvavel.proto.message.ShowFriendListMsg();
        ser.Deserialize(m, info, info.GetType());

        GameManager.friendMsgDic.Clear();
        GameManager.instrance.curSysTime = (int)info.sysCurTime;
        GameManager.instrance.friendGainWTNum = info.gainNum;
        int count = info.friendList.Count;
        for (int i = 0; i < count; i++) {
            var fInfo = new ShowFriendInfo();
            fInfo.id = info.friendList[i].id;
            fInfo.friendLv = info.friendList[i].friendLv;
            fInfo.friendName = info.friendList[i].friendName;
            fInfo.friendVipLv = info.friendList[i].friendVipLv;
            fInfo.lastOnlineTime = info.friendList[i].lastOnlineTime;
            fInfo.worldTreeTime = info.friendList[i].worldTreeTime;
            fInfo.friendHeadIcon = info.friendList[i].friendHeadIcon;
            // Ids within one reply must be distinct, because Dictionary.Add throws on a repeated
            // key.
            GameManager.friendMsgDic.Add(fInfo.id, fInfo);
            fInfo = null;
        }
        if (null != UIManager.instance) {
            // The friend panel is redrawn if it is already open. Otherwise a pending EnterFriend
            // request switches to it, and any other case only raises the friend button tip.
            if (UIManager.instance.uiState == UIState.UI_FriendPanel) {
                UIManager.instance.m_lastPanel.GetComponent<View>().InitPage(false);
            } else if (GameManager.instrance.reqFriendType == ReqFriendInfoType.EnterFriend) {
                UIManager.instance.SetState(UIState.UI_FriendPanel, false);
            } else {
                NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), new object[] { BtnTipStyle.BtnFriend });
            }
            // Runs after whichever UI branch was taken, whenever hallView exists.
            if (UIManager.instance.hallView != null) {
                UIManager.instance.hallView.OpenBingAccount();
            }
        }

        info = null;
        m = null;

        GameManager.instrance.WaitServier(false);
    }

    // 接收推荐好友
    private void OnReceiveRecommandFriend(RuntimeTypeModel ser, MemoryStream m) {
        Debugger.Log("返回推荐好友", "#00f0ff");
        var info = new selvavel.proto.message.resFriendListMsg();
        ser.Deserialize(m, info, info.GetType());

        GameManager.findFriendList.Clear();
        int count = info.friendList.Count;
        for (int i = 0; i < count; i++) {
            FriendInfo friendInfo = GetFriendInfo(info.friendList[i]);
            GameManager.findFriendList.Add(friendInfo);

            friendInfo = null;
        }

        NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshRecommendFriend));

        GameManager.instrance.WaitServier(false);

        info = null;
        m = null;
    }

    /// <summary>
    /// Copies each field into a new FriendInfo, so no handler keeps references into the
    /// deserialized message. presentFTimes is stored as presentTimes.
    /// </summary>
    private FriendInfo GetFriendInfo(selvavel.proto.message.FriendInfoMsg info){
        var _info = new FriendInfo();

        _info.id = info.id;
        _info.playerIdA = info.playerIdA;
        _info.presentB = info.presentB;
        _info.playerIdB = info.playerIdB;
        _info.presentA = info.presentA;
        _info.playerIdA = info.playerIdA;
        _info.recruitA = info.recruitA;
        _info.recruitB = info.recruitB;
        _info.state = info.state;
        _info.friendLv = info.friendLv;
        _info.friendName = info.friendName;
        _info.friendVipLv = info.friendVipLv;
        _info.friendHeadIcon = info.friendHeadIcon;
        _info.friendLoginDays = info.friendLoginDays;
        _info.friendCharge = info.friendCharge;
        _info.presentTimes = info.presentFTimes;
        _info.presentMTimes = info.presentMTimes;
        _info.lastOnlineTime = info.lastOnlineTime;
        _info.worldTreeTime = info.worldTreeTime;
        _info.isHaveChatInfo = info.isHaveChatInfo;

        return _info;
    }
}
