/*
 * Handles the login-phase messages the server sends to the client and turns each one into shared
 * game state. The constructor maps numeric command ids to handler methods on the TcpServer base.
 * Each handler deserializes a protobuf message from the stream with the given RuntimeTypeModel,
 * copies its fields into static GameManager and GuideManager state, and may send follow-up
 * requests through TcpSend and report events to the channel SDK that matches
 * GameManager.instrance.channelNumber. The login result (command 1) either starts the first battle
 * or requests the player login. The player info handler (4) rebuilds the hero, army, instance,
 * task and shop collections, and it finishes by emptying the bag and equipment stores and creating
 * the equipment-type buckets. The bag (21) and equipment (33) batches that follow fill those
 * stores, and the private Get* helpers convert wire messages into client info objects.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using ProtoBuf.Meta;
using selvavel.proto.message;

/// <summary>
/// Server handler for the login phase. All state it changes lives in static GameManager fields or
/// singletons, so the class itself keeps no fields.
/// </summary>
public class LoginServer : TcpServer
{
    /// <summary>
    /// 构造函数初始化命令映射表
    /// </summary>
    public LoginServer()
    {
        // Each number is a command id that the base class dispatches on, and each id is registered
        // exactly once here. Command 102 handles being logged in from elsewhere, and 5 handles a
        // reconnect that resends the full ResLoginMsg.
        AddCommandHandler(1, OnReceiveLoginData);
        AddCommandHandler(102, OnReceiveLoginOther);
        AddCommandHandler(5, OnReceiveRelogin);
        AddCommandHandler(6, OnReceiveBindUserMsg);

        // Commands 23 and 24 both decode resInputNickNameMsg. Command 23 renames an existing role
        // and reacts to the result code, while 24 sets the name chosen at role creation without
        // checking the result.
        AddCommandHandler(23, OnReceiveUpdteNickName);
        AddCommandHandler(24, OnReceiveInputName);

        // Bag (21) and equipment (33) messages can arrive in several batches. Both depend on
        // OnReceivePlayerInfo having cleared their stores and created the equipment-type buckets
        // first.
        AddCommandHandler(21, OnReceiveBag);

        AddCommandHandler(33, OnReceiveBagEquip);

        // Command 4 carries the full player snapshot. Its handler ends by clearing the bag and
        // equipment stores, so bag or equipment data that arrived before it is discarded.
        AddCommandHandler(4, OnReceivePlayerInfo);

        AddCommandHandler(35, OnReceiveBeforeError);

        AddCommandHandler(34, OnReceiveNewHeroNotice);

        // Commands 37 and 38 deliver mail and friend lists. Each handler clears its target
        // collections before refilling them, so a repeated message replaces the earlier data
        // instead of adding to it.
        AddCommandHandler(37, OnReceiveLoginMailInfo);
        AddCommandHandler(38, OnReceiveFriendInfo);
    }

    /// <summary>
    /// 创建账号返回消息
    /// </summary>
    void OnReceiveLoginData(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收登陆消息", "#00ff00");

        // Releases the waiting state before anything else, so it is cleared even when the result
        // code below is a failure.
        GameManager.instrance.WaitServier(false);

        ResCreateLoginMsg loginCreateMsg = new ResCreateLoginMsg();
        // Deserialize fills the already-created instance in place, reading m as ResCreateLoginMsg
        // through the runtime type model passed in by the caller.
        ser.Deserialize(m, loginCreateMsg, loginCreateMsg.GetType());
        // The ids, create time and progress flags are written before the result is checked, so a
        // failed login still overwrites them with whatever the message carries.
        GameManager.uInfo.playerId = loginCreateMsg.userId;

        GameManager.uInfo.createTime = loginCreateMsg.createTime;
        GameManager.uInfo.isCreateRoleName = loginCreateMsg.updateNicdName;
        GameManager.uInfo.isPassFirstBattle = loginCreateMsg.isPass;

        // The arena data keeps its own copy of the player id, taken from the same userId.
        GameManager.arenaData.OriPlayerId = loginCreateMsg.userId;

        Debugger.Log(string.Format("用户ID {0} ", loginCreateMsg.userId), "#00f0ff");

        // Result 1 is the success path. Any other code only raises Action_LoginResult with that
        // code, so login listeners can show the failure.
        if (loginCreateMsg.result == 1)
        {
            GameManager.instrance.loginType = 1;
            // When the guide is enabled and the role still has no name (isCreateRoleName 0) or has
            // not passed the first battle (isPassFirstBattle 0), the guide restarts at path 1,
            // step 1, and the first battle is prepared instead of requesting the player login. For
            // example, a name already created with isPass 0 still goes to the first battle.
            if (!GuideManager.instance.CloseGuide)
            {
                if (GameManager.uInfo.isCreateRoleName == 0 || GameManager.uInfo.isPassFirstBattle == 0)
                {
                    GuideManager.instance.pathIndex = 1;
                    GuideManager.instance.stepIndex = 1;

                    GameManager.instrance.PrepareFirstBattle();
                }
                else
                {
                    // The guide is enabled and both the name and the first battle are done, so the
                    // handler asks for the full player data, which arrives as command 4.
                    TcpSend.RequestPlayerLogin(loginCreateMsg.userId);
                }
            }
            else
            {
                // With the guide closed, the first-battle check is skipped and the player login is
                // always requested.
                TcpSend.RequestPlayerLogin(loginCreateMsg.userId);
            }

            // The event carries the result code (1 here), so the same listener handles both
            // outcomes.
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_LoginResult), loginCreateMsg.result);

            // Restores the chat-ban time from PlayerPrefs under the key that OnReceiveLoginOther
            // writes: server id, player id, then the fixed suffix. A missing key gives Unity's
            // default of 0.
            GameManager.instrance.forbitChatTime = PlayerPrefs.GetFloat(GameManager.ServerId + GameManager.uInfo.playerId + "forbitChatTime");
        }
        else
        {
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_LoginResult), loginCreateMsg.result);
        }
        //TCP，服务器登入回调
        TalkingDataManager.instance.Login();

        //收到服务器的登录成功之后发送
        if (GameManager.instrance.channelNumber == ChannelType.sy39_android)
        {
            // These channel reports come after the result branch, so they run for every result
            // code, not only for success.
            NewSDKManager.Instance.SendMsg("RecordLoginSuccess");
            NewSDKManager.Instance.SendMsg("RoleLogin", GameManager.uInfo.playerId.ToString(), GameManager.uInfo.level.ToString(), GameManager.uInfo.siteId.ToString());
        }

        //玩家登录数据回调
        if (GameManager.instrance.channelNumber == ChannelType.tanwan)
        {
            // The second argument marks the stage of the login flow: 1 here, 3 after player info
            // and 2 after role naming. site_name comes from Loginmanager's current service info.
            NewSDKManager.Instance.SendMsg("twEventSubmit", 1, GameManager.uInfo.siteId.ToString(), Loginmanager.Instance.GetServiceInfo().site_name,
                                                      GameManager.uInfo.playerId.ToString(), GameManager.uInfo.name, GameManager.uInfo.level.ToString(), GameManager.uInfo.gold);
        }

        if (GameManager.instrance.channelNumber == ChannelType.songshu_yinhu)
        {
            // For this channel, only the plain "selectServer" message is sent at this point.
            NewSDKManager.Instance.SendMsg("selectServer");
        }

        if (GameManager.instrance.channelNumber == ChannelType.new185)
        {
            // The first encodeGameData argument is "1" here, "3" in OnReceivePlayerInfo and "2" in
            // OnReceiveInputName. The role fields stay empty strings because only the selected
            // site is known at this stage.
            NewSDKManager.Instance.SendMsg(
                    "submitExtraData",
                    NewSDKManager.Instance.encodeGameData("1",
                                                          "",
                                                          "",
                                                          "",
                                                          GameManager.instrance.selectSiteId.ToString(),
                                                          GameManager.instrance.selectSiteName,
                                                          "",
                                                          "",
                                                          ""));
        }

        // Clearing the local references only drops them early. The caller's own stream variable is
        // not affected by assigning null to the parameter.
        loginCreateMsg = null;
        m = null;
    }

    /// <summary>
    /// 玩家信息请求
    /// </summary>
    void OnReceivePlayerInfo(RuntimeTypeModel ser, MemoryStream m)
    {
        // The guide is switched on again before the novice progress is parsed. Only the platform
        // check and the parsing below decide whether it stays on.
        GuideManager.instance.CloseGuide = false;
        // Vitality requests go out before the snapshot is decoded. Their replies are handled
        // elsewhere.
        TcpSend.ReqVitalityInfo();
        TcpSend.ReqSuperVitalityInfo();
        Debugger.Log("接收玩家初始信息", "#00ff00");
        // Clears the flag that marks this response as pending.
        GameManager.instrance.isWaitReceive = false;
        ResLoginMsg backloginMsg = new ResLoginMsg();
        ser.Deserialize(m, backloginMsg, backloginMsg.GetType());
        // Replaces GameManager.uInfo with a new object. GetPlayerInfo reads the old uInfo's
        // createTime before this assignment, so a create time received earlier is kept.
        GameManager.uInfo = GetPlayerInfo(backloginMsg);

        // Uses the player id just decoded, so the config request goes out for the current account.
        TcpSend.ReqConfigValue(GameManager.uInfo.playerId);

        // Stays empty when there is no novice progress. The guide flags are read from it only in
        // the non-empty branch.
        List<string> noviceProcessList = new List<string>();
        // Resets the flag that OnReceiveLoginOther sets when another device logs in.
        GameManager.instrance.m_otherLogin = false;
        if (GameManager.uInfo.noviceProcess != string.Empty)
        {
            // The progress string is split into a list of numeric strings. Index 0 is the guide
            // path id, index 1 the step within it, and indices 2 through 35 are per-feature guide
            // values.
            noviceProcessList = MyTool.GetXmlChildToString(GameManager.uInfo.noviceProcess);
            // int.Parse throws FormatException if the first entry is not an integer, so the
            // progress string must start with a number.
            int pathId = int.Parse(noviceProcessList[0]);
            if (pathId == 1)
            {
                // Path id 1 always moves the player on to path 2, and no SDK role reports are sent
                // in this case.
                GuideManager.instance.pathIndex = 2;
            }
            else
            {
                // The recorded step is compared with key_step of the guide entry at key 1 for this
                // path. For example, path 3 with step 7 and key_step 5 moves on to path 4, while
                // step 4 stays on path 3.
                GuideManager.instance.pathIndex = (int.Parse(noviceProcessList[1]) >= XMLManager.GetGuide(pathId)[1].key_step) ? pathId + 1 : pathId;
                // Role data and channel reports are sent only in this branch, that is, when the
                // saved path id is not 1.
                NewSDKManager.Instance.SubmitRoleData();
                TalkingDataManager.instance.TraceAcouunt(GameManager.uInfo.uuID.ToString(), GameManager.uInfo.siteId.ToString(), GameManager.uInfo.name, GameManager.uInfo.level);

                if (GameManager.instrance.channelNumber == ChannelType.songshu_yinhu)
                {
                    NewSDKManager.Instance.SendMsg("enterGame", GameManager.uInfo.siteId.ToString(), GameManager.instrance.selectSiteName, GameManager.uInfo.playerId.ToString(), GameManager.uInfo.name, GameManager.uInfo.level.ToString(), GameManager.uInfo.gold.ToString(), GameManager.uInfo.vipLv.ToString());
                }

                if (GameManager.instrance.channelNumber == ChannelType.new185)
                {
                    // Stage "3" is the only encodeGameData call that sends diamonds. The "2" call
                    // in OnReceiveInputName sends gold in that slot.
                    NewSDKManager.Instance.SendMsg(
                            "submitExtraData",
                            NewSDKManager.Instance.encodeGameData("3",
                                                                  GameManager.uInfo.playerId.ToString(),
                                                                  GameManager.uInfo.name,
                                                                  GameManager.uInfo.level.ToString(),
                                                                  GameManager.instrance.selectSiteId.ToString(),
                                                                  GameManager.instrance.selectSiteName,
                                                                  GameManager.uInfo.diamond.ToString(),
                                                                  GameManager.uInfo.createTime.ToString(),
                                                                  ""));
                }

                //玩家登录数据回调
                if (GameManager.instrance.channelNumber == ChannelType.tanwan)
                {
                    NewSDKManager.Instance.SendMsg("twEventSubmit", 3, GameManager.uInfo.siteId.ToString(), Loginmanager.Instance.GetServiceInfo().site_name,
                                                              GameManager.uInfo.playerId.ToString(), GameManager.uInfo.name, GameManager.uInfo.level.ToString(), GameManager.uInfo.gold);
                }

                if (GameManager.instrance.channelNumber == ChannelType.haodong_yinhu)
                {
                    // The using blocks release both Java references when the block ends. The
                    // report itself goes through NewSDKManager.
                    using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                    using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        UnityEngine.Debug.LogWarning("LoginReport " + GameManager.uInfo.name.ToString());
                        NewSDKManager.Instance.SendMsg("LoginReport", GameManager.uInfo.playerId.ToString(), GameManager.instrance.selectSiteId.ToString());
                    }
                }

                //玩家登陆通知渠道
                if (GameManager.instrance.channelNumber == ChannelType.quick)
                {
                    NewSDKManager.Instance.QuiEnterGame();
                }
                else if (GameManager.instrance.channelNumber == ChannelType.yijie)
                {
                    YiJieSDK.instance.SubmitRoleData("enterServer");
                }
            }
            // A pathIndex below DataSet.Count + 1 means guide paths remain. On any platform other
            // than the Windows editor or player, this forces the guide back on. For example, with
            // 10 paths, pathIndex 5 on Android re-enables it, while pathIndex 11 leaves it
            // unchanged.
            if (GuideManager.instance.pathIndex < XMLManager.baseGuide.DataSet.Count + 1 && Application.platform != RuntimePlatform.WindowsEditor && Application.platform != RuntimePlatform.WindowsPlayer)
            {
                GuideManager.instance.CloseGuide = false;
            }
            // The step always restarts at 1 on the chosen path, whatever step was stored in the
            // progress string.
            GuideManager.instance.stepIndex = 1;
            // With the guide on, each feature value is parsed from its fixed index. The list must
            // therefore hold at least 36 entries, or the List indexer throws. eliteBattle is the
            // one exception and is always set to 1 instead of being read.
            if (!GuideManager.instance.CloseGuide)
            {
                GuideManager.instance.heroSkillLevelUp = int.Parse(noviceProcessList[2]);
                GuideManager.instance.equipStrength = int.Parse(noviceProcessList[3]);
                GuideManager.instance.starStrength = int.Parse(noviceProcessList[4]);
                GuideManager.instance.diamondLottery = int.Parse(noviceProcessList[5]);
                GuideManager.instance.lineUpThirthHero = int.Parse(noviceProcessList[6]);
                GuideManager.instance.eliteBattle = 1;
                GuideManager.instance.getmInlay = int.Parse(noviceProcessList[7]);
                GuideManager.instance.mineBattle = int.Parse(noviceProcessList[8]);

                GuideManager.instance.areanGuide = int.Parse(noviceProcessList[9]);

                GuideManager.instance.abyssGuide = int.Parse(noviceProcessList[10]);

                GuideManager.instance.DeepHeartOpen = int.Parse(noviceProcessList[11]);

                GuideManager.instance.unionGuide = int.Parse(noviceProcessList[12]);

                GuideManager.instance.getGem = int.Parse(noviceProcessList[13]);
                GuideManager.instance.gemCompound = int.Parse(noviceProcessList[14]);

                GuideManager.instance.activateSecondeArmy = int.Parse(noviceProcessList[15]);

                GuideManager.instance.secondArmyUpLine = int.Parse(noviceProcessList[16]);
                GuideManager.instance.SoulGuideOpen = int.Parse(noviceProcessList[17]);
                GuideManager.instance.teamBattleOpen = int.Parse(noviceProcessList[18]);

                GuideManager.instance.worldTree = int.Parse(noviceProcessList[19]);
                GuideManager.instance.emigrated = int.Parse(noviceProcessList[20]);
                GuideManager.instance.ladderGuide = int.Parse(noviceProcessList[21]);
                GuideManager.instance.godEquipLottery = int.Parse(noviceProcessList[22]);
                GuideManager.instance.godEquipCross = int.Parse(noviceProcessList[23]);
                GuideManager.instance.godEquipTrian = int.Parse(noviceProcessList[24]);

                GuideManager.instance.relicWarGuide = int.Parse(noviceProcessList[25]);

                GuideManager.instance.armyTrain = int.Parse(noviceProcessList[26]);

                GuideManager.instance.goldMineGuide = int.Parse(noviceProcessList[27]);

                GuideManager.instance.thirdArmyUpLine = int.Parse(noviceProcessList[28]);

                GuideManager.instance.heroColGuide = int.Parse(noviceProcessList[29]);

                GuideManager.instance.campGuide = int.Parse(noviceProcessList[30]);

                GuideManager.instance.heroAdvance = int.Parse(noviceProcessList[31]);

                GuideManager.instance.upOtcGuide = int.Parse(noviceProcessList[32]);
                GuideManager.instance.otcRecastGuide = int.Parse(noviceProcessList[33]);
                GuideManager.instance.armyBreakGuide = int.Parse(noviceProcessList[34]);
                GuideManager.instance.heroHaloGuide = int.Parse(noviceProcessList[35]);
            }
            else
            {
                // With the guide off, every feature value is set to 1, which is the same value
                // eliteBattle always receives, so all these guides are treated the same way.
                GuideManager.instance.starStrength = 1;
                GuideManager.instance.equipStrength = 1;
                GuideManager.instance.eliteBattle = 1;
                GuideManager.instance.diamondLottery = 1;
                GuideManager.instance.getmInlay = 1;
                GuideManager.instance.mineBattle = 1;
                GuideManager.instance.areanGuide = 1;
                GuideManager.instance.unionGuide = 1;
                GuideManager.instance.activateSecondeArmy = 1;
                GuideManager.instance.secondArmyUpLine = 1;

                GuideManager.instance.getGem = 1;
                GuideManager.instance.gemCompound = 1;

                GuideManager.instance.emigrated = 1;
                GuideManager.instance.godEquipLottery = 1;
                GuideManager.instance.godEquipCross = 1;
                GuideManager.instance.relicWarGuide = 1;
                GuideManager.instance.godEquipTrian = 1;
                GuideManager.instance.worldTree = 1;
                GuideManager.instance.armyTrain = 1;
                GuideManager.instance.ladderGuide = 1;
                GuideManager.instance.thirdArmyUpLine = 1;
                GuideManager.instance.abyssGuide = 1;
                GuideManager.instance.heroColGuide = 1;
                GuideManager.instance.goldMineGuide = 1;
                GuideManager.instance.campGuide = 1;
                GuideManager.instance.heroAdvance = 1;

                GuideManager.instance.upOtcGuide = 1;
                GuideManager.instance.otcRecastGuide = 1;
                GuideManager.instance.armyBreakGuide = 1;
                GuideManager.instance.heroHaloGuide = 1;
                GuideManager.instance.lineUpThirthHero = 1;
                GuideManager.instance.teamBattleOpen = 1;
                GuideManager.instance.SoulGuideOpen = 1;
                GuideManager.instance.heroSkillLevelUp = 1;
                GuideManager.instance.DeepHeartOpen = 1;
            }


        }
        else
        {
            // An empty progress string starts a new player on path 2, step 1, and it skips all the
            // feature values above.
            GuideManager.instance.pathIndex = 2;
            GuideManager.instance.stepIndex = 1;
        }
        // A closed guide sets the path one past the last guide entry, which is the value the check
        // above treats as "no paths left".
        if (null != GuideManager.instance && GuideManager.instance.CloseGuide)
        {
            // For example, with 10 guide entries pathIndex becomes 11.
            GuideManager.instance.pathIndex = XMLManager.baseGuide.DataSet.Count + 1;
            GuideManager.instance.stepIndex = 1;
        }

        Debugger.Log(string.Format("玩家 {0} 的基础信息", GameManager.uInfo.name), "#00f0ff");

        // The off-court hero list is cleared here, together with the hero collections, and is
        // refilled from otcSkills below.
        GameManager.lineUpOtcHeroList.Clear();
        GameManager.heroDic.Clear();
        GameManager.lineUpHeroList.Clear();
        int cnt = backloginMsg.heroInfoList.Count;
        for (int i = 0; i < cnt; i++)
        {
            HeroInfo heroInfo = GetUnBattleHeroAttribute(backloginMsg.heroInfoList[i]);
            // Every hero goes into heroDic, keyed by its unique id. The line-up list holds the
            // same HeroInfo objects, not copies.
            GameManager.heroDic.Add(backloginMsg.heroInfoList[i].uId, heroInfo);
            // 添加上阵列表
            if (backloginMsg.heroInfoList[i].inLine > 0 && backloginMsg.heroInfoList[i].inLine < 3)
            {
                // Only inLine values 1 and 2 put a hero in the line-up. A value of 0, or 3 and
                // above, leaves it only in heroDic.
                GameManager.lineUpHeroList.Add(heroInfo);
            }
            heroInfo = null;
        }

        // 对上阵英雄排序
        GameManager.lineUpHeroList.Sort((p, q) =>
                                        {
                                            return p.siteId < q.siteId ? -1 : 1;
                                        });

        Debugger.Log(string.Format("接收到 {0} 个英雄信息", backloginMsg.heroInfoList.Count), "#00f0ff");
        GameManager.otcSkillList.Clear();
        cnt = backloginMsg.otcSkills.Count;
        for (int i = 0; i < cnt; i++)
        {
            OtcSkillInfo info = new OtcSkillInfo();
            info.site = backloginMsg.otcSkills[i].site;
            info.skillId = backloginMsg.otcSkills[i].skillId;
            info.initSkillId = backloginMsg.otcSkills[i].initSkillId;
            info.heroId = backloginMsg.otcSkills[i].heroId;
            // Every off-court skill entry is kept in lineUpOtcHeroList, but only those with a
            // positive site go into otcSkillList.
            GameManager.lineUpOtcHeroList.Add(info);
            if (info.site > 0)
                GameManager.otcSkillList.Add(info);
            info = null;
        }
        Debugger.Log(string.Format("接收到场外技能"), "#00f0ff");

        GameManager.armyDic.Clear();
        GameManager.lineUpArmyList.Clear();
        cnt = backloginMsg.armyInfoList.Count;
        for (int i = 0; i < cnt; i++)
        {
            ArmyInfo armyInfo = GetUnBattleArmyAttribute(backloginMsg.armyInfoList[i]);

            GameManager.armyDic.Add(backloginMsg.armyInfoList[i].uId, armyInfo);
            // Armies use a stricter test than heroes: only inLine exactly 1 puts an army in the
            // line-up.
            if (backloginMsg.armyInfoList[i].inLine == 1)
            {
                GameManager.lineUpArmyList.Add(armyInfo);
            }
            armyInfo = null;
        }

        //对上阵小兵征战显示排序
        GameManager.lineUpArmyList.Sort((p, q) =>
                                        {
                                            return p.siteId < q.siteId ? -1 : 1;
                                        });

        Debugger.Log(string.Format("接收到 {0} 个小兵信息", backloginMsg.armyInfoList.Count), "#00f0ff");

        GameManager.instanceDic.Clear();
        GameManager.instanceEliteDic.Clear();
        cnt = backloginMsg.instanceInfoList.Count;
        int num = 0;
        for (int i = 0; i < cnt; i++)
        {
            InstacneInfo insInfo = GetInstanceInfo(backloginMsg.instanceInfoList[i]);
            string idStr = backloginMsg.instanceInfoList[i].uId.ToString();
            // The last two decimal digits of the instance uId pick the dictionary: "11" means
            // elite, anything else is a normal instance. For example, 10211 is elite and 10201 is
            // normal. A uId with fewer than two digits makes Substring throw.
            idStr = idStr.Substring(idStr.Length - 2, 2);
            if (idStr != "11")  // 普通本
            {
                GameManager.instanceDic.Add(backloginMsg.instanceInfoList[i].uId, insInfo);
            }
            else  // 精英本
            {
                // Counts the elite instances that still have challenge attempts. A single one is
                // enough to light the elite button's red point.
                if (insInfo.challengeTimes > 0)
                {
                    num++;
                }
                GameManager.instanceEliteDic.Add(backloginMsg.instanceInfoList[i].uId, insInfo);
            }
            insInfo = null;
        }

        if (num > 0)
        {
            // Writes the flag whether or not the key already exists, so the red point reflects
            // this login's elite data either way.
            if (GameManager.instrance.redPointState.ContainsKey(BtnTipStyle.BtnElite))
            {
                GameManager.instrance.redPointState[BtnTipStyle.BtnElite] = true;
            }
            else
            {
                GameManager.instrance.redPointState.Add(BtnTipStyle.BtnElite, true);
            }

        }
        else
        {
            if (GameManager.instrance.redPointState.ContainsKey(BtnTipStyle.BtnElite))
            {
                GameManager.instrance.redPointState[BtnTipStyle.BtnElite] = false;
            }
            else
            {
                GameManager.instrance.redPointState.Add(BtnTipStyle.BtnElite, false);
            }

        }

        Debugger.Log(string.Format("接收到 {0} 个副本信息", backloginMsg.instanceInfoList.Count), "#00f0ff");

        GameManager.TaskList.Clear();
        cnt = backloginMsg.taskList.Count;
        for (int i = 0; i < cnt; i++)
        {
            TaskInfo info = new TaskInfo();
            info.playerId = backloginMsg.taskList[i].playerId;
            info.taskId = backloginMsg.taskList[i].taskId;
            info.taskType = backloginMsg.taskList[i].taskType;
            info.data = backloginMsg.taskList[i].data;
            info.repeatFinish = backloginMsg.taskList[i].repeatFinish;
            info.isExsit = backloginMsg.taskList[i].isExsit;
            GameManager.TaskList.Add(info);
            info = null;
        }

        Debugger.Log(string.Format("接收到 {0} 个任务信息", backloginMsg.taskList.Count), "#00f0ff");

        GameManager.recruitAwardList.Clear();
        string awardStr = backloginMsg.recruitAwardInfos;
        if (!string.IsNullOrEmpty(awardStr))
        {
            // The list cleared above is replaced by a newly parsed one when award data is present.
            // An empty or null string leaves it empty.
            GameManager.recruitAwardList = MyTool.GetXmlSecondaryChild(awardStr);
        }

        Debugger.Log(string.Format("接收到招募奖励信息"), "#00f0ff");

        GameManager.instrance.appChargeList.Clear();

        cnt = backloginMsg.chargeList.Count;

        Debug.Log("服务器返回的充值数量：" + cnt);

        // Each charge option is copied field by field into a new AppleChargeInfo. The list keeps
        // the server's order.
        for (int i = 0; i < cnt; i++)
        {
            AppleChargeInfo info = new AppleChargeInfo();
            info.name = backloginMsg.chargeList[i].name;
            info.productId = backloginMsg.chargeList[i].productId;
            info.price = backloginMsg.chargeList[i].price;
            info.diamond = backloginMsg.chargeList[i].diamond;
            info.productPic = backloginMsg.chargeList[i].productPic;
            info.productDes = backloginMsg.chargeList[i].productDes;
            info.id = backloginMsg.chargeList[i].id;
            GameManager.instrance.appChargeList.Add(info);
            info = null;
        }

        Debugger.Log(string.Format("接收到充值信息"), "#00f0ff");

        GameManager.instrance.chapterStartRewardList.Clear();
        cnt = backloginMsg.chapterList.Count;
        for (int i = 0; i < cnt; i++)
        {
            ChapterStarRewardInfo info = new ChapterStarRewardInfo();
            info.chapterId = backloginMsg.chapterList[i].chapterId;
            info.starIsReceive = backloginMsg.chapterList[i].starIsReceive;
            GameManager.instrance.chapterStartRewardList.Add(info);
            info = null;
        }
        Debugger.Log(string.Format("接收到副本宝箱领取信息"), "#00f0ff");

        GameManager.instrance.armyTrainList.Clear();
        cnt = backloginMsg.armyTrains.Count;
        for (int i = 0; i < cnt; i++)
        {
            ArmyTrainsInfo info = new ArmyTrainsInfo();
            info.trainId = backloginMsg.armyTrains[i].trainId;
            info.lv = backloginMsg.armyTrains[i].lv;
            GameManager.instrance.armyTrainList.Add(info);
            info = null;
        }
        // Training entries are sorted by trainId ascending, whatever order the server sent them
        // in.
        GameManager.instrance.armyTrainList.Sort((p, q) =>
                                        {
                                            return p.trainId < q.trainId ? -1 : 1;
                                        });

        Debugger.Log(string.Format("接收到兵种训练领取信息"), "#00f0ff");

        // Called after uInfo has been replaced, so it runs with this login's player data in place.
        GameManager.instrance.SetStartCountSysTimeAction();

        GameManager.mapHasDoAnim.Clear();

        // Builds a 0/1 entry per chapter template. The entry is 1 only when the chapter is open
        // and the first instance listed for it (instance_id[0]) is in the Passed state. This loop
        // runs after the instance collections have been rebuilt above.
        foreach (KeyValuePair<int, T_base_chapterinfo_Template> aValue in XMLManager.baseChapterInfoDS.DataSet)
        {
            int hasReward = 0;
            if (GameManager.instrance.IsChapterOpen(aValue.Value.id))
            {
                InstacneInfo info = GameManager.instrance.GetInstanceInfo(aValue.Value.instance_id[0]);
                if (info != null && info.state == (int)InstanceState.Passed)
                {
                    hasReward = 1;
                }
                info = null;
            }
            GameManager.mapHasDoAnim.Add(aValue.Value.id, hasReward);
        }

        //签到
        if (GameManager.instrance.hasCheckedIn == false)
        {
            // Sign-in info is requested only when the player has not checked in yet.
            TcpSend.RequestSignInfo();
        }
        // Code URL, code award count and evaluation flag are stored on GameManager.
        // OnReceiveRelogin copies the same three fields.
        GameManager.instrance.codUrl = backloginMsg.codUrl;
        GameManager.instrance.codeAwardNum = backloginMsg.codeAwardNum;
        GameManager.instrance.isEvaluation = backloginMsg.isEvaluation;

        //请求军演信息
        TcpSend.RequestArmyPracticeInfo();

        //清除游戏公告队列
        GameManager.gameNoticeTitlelList.Clear();
        GameManager.gameNoticeContentList.Clear();

        // Gang and team chat are requested after the core data is stored. Their replies are
        // handled elsewhere.
        TcpSend.ReqGangChatInfo();
        TcpSend.ReqTeamChatInfo();

        backloginMsg = null;
        m = null;

        // Bag and equipment stores are emptied at the very end. The bag (21) and equipment (33)
        // batches that follow then fill them from scratch.
        GameManager.bagItemDic.Clear();
        GameManager.equipList.Clear();
        GameManager.EnEquipList.Clear();
        GameManager.m_equipTypeEquipDic.Clear();
        // Creates one empty bucket per equipment type, with keys 1 through MAX_EQUIP_NUM + 1. For
        // example, a maximum of 6 gives keys 1 to 7. OnReceiveBagEquip adds to these buckets by
        // template type.
        for (int id = 0; id < GlobelManager.MAX_EQUIP_NUM + 1; id++)
        {
            List<EquipInfo> lst = new List<EquipInfo>();
            GameManager.m_equipTypeEquipDic.Add(id + 1, lst);
        }
    }

    /// <summary>
    /// 背包返回消息
    /// </summary>
    void OnReceiveBag(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收背包信息", "#00ff00");
        BagLoginMsg bagloginMsg = new BagLoginMsg();
        ser.Deserialize(m, bagloginMsg, bagloginMsg.GetType());
        int cnt = bagloginMsg.bagItemList.Count;
        // The one-key stone compose flag is taken from every bag batch, so the last batch's value
        // is the one that remains.
        GameManager.uInfo.isCanOneKeyCompStone = bagloginMsg.canOneKey;
        for (int i = 0; i < cnt; i++)
        {
            BagItemInfo bagItemInfo = GetBagItemInfo(bagloginMsg.bagItemList[i]);

            // Bag items are upserted by uId, so a later batch can overwrite an earlier entry
            // instead of failing on a duplicate.
            if (!GameManager.bagItemDic.ContainsKey(bagloginMsg.bagItemList[i].uId))
            {
                GameManager.bagItemDic.Add(bagloginMsg.bagItemList[i].uId, bagItemInfo);
            }
            else
            {
                GameManager.bagItemDic[bagloginMsg.bagItemList[i].uId] = bagItemInfo;
            }
            bagItemInfo = null;
        }
        Debugger.Log(string.Format("接收到 {0} 个背包物品信息", bagloginMsg.bagItemList.Count), "#00f0ff");
        // Only the batch marked isOver 1 moves to the Loading scene and stops the pending invoke.
        // Earlier batches only fill bagItemDic.
        if (bagloginMsg.isOver == 1)
        {
            GameManager.instrance.JumpScene(GameState.Loading);
            GameManager.instrance.StopInvoke();
        }
        bagloginMsg = null;
        m = null;

        // Releases the wait state after every batch, including the final one that has already
        // started the scene change.
        GameManager.instrance.WaitServier(false);
    }

    /// <summary>
    /// 装备返回消息
    /// </summary>
    void OnReceiveBagEquip(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("装备背包返回信息", "#00ff00");
        // 创建一个背包返回消息接收实例
        EquipLoginMsg bagEquipLoginMsg = new EquipLoginMsg();
        // 反序列化内存流到接收实例
        ser.Deserialize(m, bagEquipLoginMsg, bagEquipLoginMsg.GetType());
        // The end-of-data flag is read before the loop so the buckets are sorted once, after this
        // batch's items are added.
        int isOver = bagEquipLoginMsg.isOver;
        int equipNum = bagEquipLoginMsg.equipList.Count;
        for (int i = 0; i < equipNum; i++)
        {
            EquipInfo equip = GetEquipInfo(bagEquipLoginMsg.equipList[i]);

            // Equipped items (UseEquip) are also grouped by equip position in EnEquipList, and a
            // list is created the first time a position appears.
            if (equip.type == ((int)EquipInfo.EquipType.UseEquip))
            {
                if (GameManager.EnEquipList.ContainsKey(equip.position))
                {
                    GameManager.EnEquipList[equip.position].Add(equip);
                }
                else
                {
                    List<EquipInfo> list = new List<EquipInfo>();
                    list.Add(equip);
                    GameManager.EnEquipList[equip.position] = list;
                }
            }

            // Only the first item seen for a uId is stored in equipList. Items are still added to
            // the type bucket below even when their uId is already present.
            if (!GameManager.equipList.ContainsKey(equip.uId))
            {
                GameManager.equipList.Add(equip.uId, equip);
            }
            //map<equipType,List<equip>>
            int baseId = (equip.strengthenLv >= 0) ? equip.id : XMLManager.GetGodequip(equip.id).equip_type;
            T_base_equip_Template template = XMLManager.GetBaseEquipDSTplt(baseId);
            // Relies on the bucket for template.type existing. The buckets are created at the end
            // of OnReceivePlayerInfo for keys 1 through MAX_EQUIP_NUM + 1.
            GameManager.m_equipTypeEquipDic[template.type].Add(equip);
            equip = null;
        }
        if (isOver == 1)
        {
            // Sorting happens only on the final batch, using EquipInfo's default ordering, so
            // buckets are unsorted between batches.
            foreach (KeyValuePair<int, List<EquipInfo>> kv in GameManager.m_equipTypeEquipDic)
            {
                kv.Value.Sort();
            }
        }
        Debugger.Log(string.Format("接收到 {0} 个装备信息", bagEquipLoginMsg.equipList.Count), "#00f0ff");
        bagEquipLoginMsg = null;
        m = null;
    }

    /// <summary>
    /// 异地登陆返回
    /// </summary>
    void OnReceiveLoginOther(RuntimeTypeModel ser, MemoryStream m)
    {
        // The guide is switched back on, so the next full login decides the guide state afresh.
        GuideManager.instance.CloseGuide = false;

        Debugger.Log("异地登陆", "#00f0ff");
        ResLoginOtherMsg loginOtherMsg = new ResLoginOtherMsg();
        ser.Deserialize(m, loginOtherMsg, loginOtherMsg.GetType());
        // Returns any open battle settlement UI to the pool before the scene changes.
        if (null != BattleControl.instrance && null != BattleControl.instrance.m_uiSettlement)
        {
            PoolManager.instrance.RecycleResource(BattleControl.instrance.m_uiSettlement, false);
        }

        // The notice text is kept on GameManager after the scene switch. OnReceivePlayerInfo
        // resets m_otherLogin on the next full login.
        GameManager.instrance.m_otherLogin = true;
        GameManager.instrance.m_otherString = loginOtherMsg.notifyMsg;

        // Saves the chat-ban time under the key OnReceiveLoginData reads. This must happen before
        // playerId is set to 0 below, because the key includes the player id.
        PlayerPrefs.SetFloat(GameManager.ServerId + GameManager.uInfo.playerId + "forbitChatTime", GameManager.instrance.forbitChatTime);
        GameManager.uInfo.playerId = 0;
        // After closing the connection and setting the state, the Login scene is loaded
        // asynchronously, using the GameState enum member's name as the scene name.
        NetMgr.GetInstance().Close();
        GameManager.instrance.state = GameState.Login;
        Application.LoadLevelAsync(Enum.GetName(typeof(GameState), GameState.Login));
        loginOtherMsg = null;
        m = null;
    }

    /// <summary>
    /// 重连接受信息
    /// </summary>
    void OnReceiveRelogin(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("玩家重新登录返回", "#00f0ff");

        // A reconnect reuses the full ResLoginMsg layout but does less than OnReceivePlayerInfo.
        // It skips novice-flag parsing, the elite red point and chapter animation flags, and it
        // does not clear bag or equipment data. It also resets the heartbeat and refreshes the
        // open UI.
        ResLoginMsg backloginMsg = new ResLoginMsg();
        ser.Deserialize(m, backloginMsg, backloginMsg.GetType());
        // As in the first login, the new UserInfo keeps the previous createTime when that value is
        // non-zero.
        GameManager.uInfo = GetPlayerInfo(backloginMsg);
        // Only an empty progress string resets the guide path. Otherwise the current path index is
        // kept as it was.
        if (GameManager.uInfo.noviceProcess == string.Empty)
        {
            GuideManager.instance.pathIndex = 2;
            GuideManager.instance.stepIndex = 1;
        }
        // A closed guide again places the path one past the last guide entry.
        if (null != GuideManager.instance && GuideManager.instance.CloseGuide)
        {
            GuideManager.instance.pathIndex = XMLManager.baseGuide.DataSet.Count + 1;
            GuideManager.instance.stepIndex = 1;
        }

        Debugger.Log(string.Format("玩家 {0} 的基础信息", GameManager.uInfo.name), "#00f0ff");

        GameManager.lineUpOtcHeroList.Clear();
        GameManager.heroDic.Clear();
        GameManager.lineUpHeroList.Clear();
        int cnt = backloginMsg.heroInfoList.Count;
        for (int i = 0; i < cnt; i++)
        {
            HeroInfo heroInfo = GetUnBattleHeroAttribute(backloginMsg.heroInfoList[i]);
            // Heroes are rebuilt in the same way as in the first login: dictionary by uId, line-up
            // for inLine 1 or 2, sorted by siteId.
            GameManager.heroDic.Add(backloginMsg.heroInfoList[i].uId, heroInfo);
            // 添加上阵列表
            if (backloginMsg.heroInfoList[i].inLine > 0 && backloginMsg.heroInfoList[i].inLine < 3)
            {
                GameManager.lineUpHeroList.Add(heroInfo);
            }
            heroInfo = null;
        }

        // 对上阵英雄排序
        GameManager.lineUpHeroList.Sort((p, q) =>
                                        {
                                            return p.siteId < q.siteId ? -1 : 1;
                                        });

        Debugger.Log(string.Format("接收到 {0} 个英雄信息", backloginMsg.heroInfoList.Count), "#00f0ff");
        GameManager.otcSkillList.Clear();
        cnt = backloginMsg.otcSkills.Count;
        for (int i = 0; i < cnt; i++)
        {
            OtcSkillInfo info = new OtcSkillInfo();
            info.site = backloginMsg.otcSkills[i].site;
            info.skillId = backloginMsg.otcSkills[i].skillId;
            info.initSkillId = backloginMsg.otcSkills[i].initSkillId;
            info.heroId = backloginMsg.otcSkills[i].heroId;
            GameManager.lineUpOtcHeroList.Add(info);
            if (info.site > 0)
                GameManager.otcSkillList.Add(info);
            info = null;
        }
        Debugger.Log(string.Format("接收到场外技能"), "#00f0ff");

        GameManager.armyDic.Clear();
        GameManager.lineUpArmyList.Clear();
        cnt = backloginMsg.armyInfoList.Count;
        for (int i = 0; i < cnt; i++)
        {
            ArmyInfo armyInfo = GetUnBattleArmyAttribute(backloginMsg.armyInfoList[i]);

            GameManager.armyDic.Add(backloginMsg.armyInfoList[i].uId, armyInfo);
            if (backloginMsg.armyInfoList[i].inLine == 1)
            {
                GameManager.lineUpArmyList.Add(armyInfo);
            }
            armyInfo = null;
        }

        //对上阵小兵征战显示排序
        GameManager.lineUpArmyList.Sort((p, q) =>
                                        {
                                            return p.siteId < q.siteId ? -1 : 1;
                                        });

        Debugger.Log(string.Format("接收到 {0} 个小兵信息", backloginMsg.armyInfoList.Count), "#00f0ff");

        GameManager.instanceDic.Clear();
        GameManager.instanceEliteDic.Clear();
        cnt = backloginMsg.instanceInfoList.Count;
        for (int i = 0; i < cnt; i++)
        {
            InstacneInfo insInfo = GetInstanceInfo(backloginMsg.instanceInfoList[i]);
            string idStr = backloginMsg.instanceInfoList[i].uId.ToString();
            // Same last-two-digit split as the first login ("11" is elite), but no elite red point
            // is computed here.
            idStr = idStr.Substring(idStr.Length - 2, 2);
            if (idStr != "11")  // 普通本
            {
                GameManager.instanceDic.Add(backloginMsg.instanceInfoList[i].uId, insInfo);
            }
            else  // 精英本
            {
                GameManager.instanceEliteDic.Add(backloginMsg.instanceInfoList[i].uId, insInfo);
            }
            insInfo = null;
        }

        Debugger.Log(string.Format("接收到 {0} 个副本信息", backloginMsg.instanceInfoList.Count), "#00f0ff");

        GameManager.TaskList.Clear();
        cnt = backloginMsg.taskList.Count;
        for (int i = 0; i < cnt; i++)
        {
            TaskInfo info = new TaskInfo();
            info.playerId = backloginMsg.taskList[i].playerId;
            info.taskId = backloginMsg.taskList[i].taskId;
            info.taskType = backloginMsg.taskList[i].taskType;
            info.data = backloginMsg.taskList[i].data;
            info.repeatFinish = backloginMsg.taskList[i].repeatFinish;
            info.isExsit = backloginMsg.taskList[i].isExsit;
            GameManager.TaskList.Add(info);
            info = null;
        }

        Debugger.Log(string.Format("接收到 {0} 个任务信息", backloginMsg.taskList.Count), "#00f0ff");

        GameManager.recruitAwardList.Clear();
        string awardStr = backloginMsg.recruitAwardInfos;
        if (!string.IsNullOrEmpty(awardStr))
        {
            GameManager.recruitAwardList = MyTool.GetXmlSecondaryChild(awardStr);
        }

        Debugger.Log(string.Format("接收到招募奖励信息"), "#00f0ff");

        GameManager.instrance.appChargeList.Clear();


        cnt = backloginMsg.chargeList.Count;
        for (int i = 0; i < cnt; i++)
        {
            AppleChargeInfo info = new AppleChargeInfo();
            info.name = backloginMsg.chargeList[i].name;
            info.productId = backloginMsg.chargeList[i].productId;
            info.price = backloginMsg.chargeList[i].price;
            info.diamond = backloginMsg.chargeList[i].diamond;
            info.productPic = backloginMsg.chargeList[i].productPic;
            info.productDes = backloginMsg.chargeList[i].productDes;
            info.id = backloginMsg.chargeList[i].id;
            GameManager.instrance.appChargeList.Add(info);
            info = null;
        }

        Debugger.Log(string.Format("接收到充值信息"), "#00f0ff");

        GameManager.instrance.chapterStartRewardList.Clear();
        cnt = backloginMsg.chapterList.Count;
        for (int i = 0; i < cnt; i++)
        {
            ChapterStarRewardInfo info = new ChapterStarRewardInfo();
            info.chapterId = backloginMsg.chapterList[i].chapterId;
            info.starIsReceive = backloginMsg.chapterList[i].starIsReceive;
            GameManager.instrance.chapterStartRewardList.Add(info);
            info = null;
        }
        Debugger.Log(string.Format("接收到副本宝箱领取信息"), "#00f0ff");

        GameManager.instrance.armyTrainList.Clear();
        cnt = backloginMsg.armyTrains.Count;
        for (int i = 0; i < cnt; i++)
        {
            ArmyTrainsInfo info = new ArmyTrainsInfo();
            info.trainId = backloginMsg.armyTrains[i].trainId;
            info.lv = backloginMsg.armyTrains[i].lv;
            GameManager.instrance.armyTrainList.Add(info);
            info = null;
        }
        GameManager.instrance.armyTrainList.Sort((p, q) =>
                                        {
                                            return p.trainId < q.trainId ? -1 : 1;
                                        });

        Debugger.Log(string.Format("接收到兵种训练领取信息"), "#00f0ff");

        GameManager.instrance.SetStartCountSysTimeAction();

        //签到
        if (GameManager.instrance.hasCheckedIn == false)
        {
            TcpSend.RequestSignInfo();
        }

        //请求军演信息
        TcpSend.RequestArmyPracticeInfo();
        // Resets the heartbeat counter and stops the reconnect countdown now that the session is
        // restored.
        GameManager.HeartBeatNum = 0;
        GameManager.instrance.ReconectTimeCount(false);

        //清除在线好友的请求时间
        GameManager.instrance.reqHallFriendTime = 0;

        // UI refresh needs an existing UIManager. The bag type cache is cleared and the hall view
        // updated before the current panel is reloaded.
        if (null != UIManager.instance)
        {
            UIManager.instance.m_bagItemTypeDic.Clear();
            UIManager.instance.hallView.UpdateInfo();
            if (UIManager.instance.m_lastPanel != null)
            {
                // The last panel is reloaded only when no guide is showing. The RemanaWar state
                // requests explore page 1 again, and any other state re-initializes that panel's
                // View. With no last panel, the city panel is shown.
                if (!GuideManager.instance.m_OpenGuide && !GuideManager.instance.m_OpebSpecialGuide)
                {
                    if (UIManager.instance.uiState == UIState.UI_RemanaWar)
                    {
                        TcpSend.ReqExploreInfo(1);
                    }
                    else
                    {
                        UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
                    }
                }
            }
            else
            {
                UIManager.instance.SetState(UIState.UI_Citypanel);
            }
        }
        GameManager.instrance.codUrl = backloginMsg.codUrl;
        GameManager.instrance.codeAwardNum = backloginMsg.codeAwardNum;
        GameManager.instrance.isEvaluation = backloginMsg.isEvaluation;

        // The wait state is released only after all state and UI updates are done.
        GameManager.instrance.WaitServier(false);
        backloginMsg = null;
        m = null;
    }

    /// <summary>
    /// 玩家绑定接受信息
    /// </summary>
    void OnReceiveBindUserMsg(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收绑定账号", "#00ff00");
        ResBindUserMsg backBindUserMsg = new ResBindUserMsg();
        ser.Deserialize(m, backBindUserMsg, backBindUserMsg.GetType());
        // Binding only reports the server's result code through Action_BindUserResult, with no
        // state change here.
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_BindUserResult), backBindUserMsg.result);
        backBindUserMsg = null;
        m = null;
    }

    /// <summary>
    /// 游戏中修改玩家接收
    /// </summary>
    void OnReceiveUpdteNickName(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收游戏中修改玩家昵称", "#00f0ff");
        resInputNickNameMsg backLoginUserNameResult = new resInputNickNameMsg();
        ser.Deserialize(m, backLoginUserNameResult, backLoginUserNameResult.GetType());
        // Result 1 marks the name as changed and raises Action_UpdateHeadName with the new name
        // before uInfo.name is updated. Listeners must therefore take the name from the event
        // argument, not from uInfo.
        if (backLoginUserNameResult.result == 1)
        {
            GameManager.uInfo.isFirstChangeName = 1;
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_UpdateHeadName), backLoginUserNameResult.nickName);

            GameManager.uInfo.name = backLoginUserNameResult.nickName;

            HallView.instance.UpdateName();
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1077));
        }
        else
        {
            // Result 1 shows content 1077. On failure, result 2 shows content 847 and any other
            // code shows 802.
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(backLoginUserNameResult.result == 2 ? 847 : 802));
        }
        backLoginUserNameResult = null;
        m = null;
        // This report runs after the result check and sends uInfo.name, which still holds the old
        // name when the change failed.
        if (GameManager.instrance.channelNumber == ChannelType.haodong_yinhu)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                UnityEngine.Debug.LogWarning("ChangePlayerName " + GameManager.uInfo.name.ToString());
                NewSDKManager.Instance.SendMsg("ChangePlayerName", GameManager.uInfo.playerId.ToString(), GameManager.instrance.selectSiteId.ToString(), GameManager.uInfo.name);
            }
        }
    }

    /// <summary>
    /// 玩家昵称填写
    /// </summary>
    void OnReceiveInputName(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收创建玩家昵称", "#00f0ff");
        resInputNickNameMsg inputNameResult = new resInputNickNameMsg();
        ser.Deserialize(m, inputNameResult, inputNameResult.GetType());
        // Name, create time, role id and level are copied whatever the result code is, before the
        // result is passed on to listeners.
        GameManager.uInfo.name = inputNameResult.nickName;
        GameManager.uInfo.createTime = inputNameResult.roleCTime;
        GameManager.uInfo.uuID = inputNameResult.roleId;
        GameManager.uInfo.level = inputNameResult.roleLevel;
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_LoginUserName), inputNameResult.result);

        // Yijie uses its own SDK call tagged "createrole". Every other channel goes through
        // NewSDKManager.SubmitRoleData.
        if (GameManager.instrance.channelNumber == ChannelType.yijie)
        {
            YiJieSDK.instance.SubmitRoleData("createrole");
        }
        else
        {
            NewSDKManager.Instance.SubmitRoleData();
        }

        TalkingDataManager.instance.TraceAcouunt(GameManager.uInfo.uuID.ToString(), GameManager.uInfo.siteId.ToString(), GameManager.uInfo.name, GameManager.uInfo.level);

        if (GameManager.instrance.channelNumber == ChannelType.songshu_yinhu)
        {
            NewSDKManager.Instance.SendMsg("createRole", GameManager.uInfo.siteId.ToString(), GameManager.instrance.selectSiteName, GameManager.uInfo.playerId.ToString(), GameManager.uInfo.name, GameManager.uInfo.level.ToString(), GameManager.uInfo.gold.ToString(), GameManager.uInfo.vipLv.ToString());
        }

        // Only one of these three channel reports runs. Stage "2" and twEventSubmit value 2 mark
        // role creation.
        if (GameManager.instrance.channelNumber == ChannelType.new185)
        {
            NewSDKManager.Instance.SendMsg(
                    "submitExtraData",
                    NewSDKManager.Instance.encodeGameData("2",
                                                          GameManager.uInfo.playerId.ToString(),
                                                          GameManager.uInfo.name,
                                                          GameManager.uInfo.level.ToString(),
                                                          GameManager.instrance.selectSiteId.ToString(),
                                                          GameManager.instrance.selectSiteName,
                                                          GameManager.uInfo.gold.ToString(),
                                                          GameManager.uInfo.createTime.ToString(),
                                                          ""));
        }
        else if (GameManager.instrance.channelNumber == ChannelType.sy39_android)
        {
            NewSDKManager.Instance.SendMsg("CreateRole", GameManager.uInfo.playerId.ToString(), GameManager.uInfo.level.ToString(), GameManager.uInfo.siteId.ToString());
            NewSDKManager.Instance.SendMsg("RecordAccountID");
        }
        //角色创建回调
        else if (GameManager.instrance.channelNumber == ChannelType.tanwan)
        {
            NewSDKManager.Instance.SendMsg("twEventSubmit", 2, GameManager.uInfo.siteId.ToString(), Loginmanager.Instance.GetServiceInfo().site_name,
                                                      GameManager.uInfo.playerId.ToString(), GameManager.uInfo.name, GameManager.uInfo.level.ToString(), GameManager.uInfo.gold);
        }

        // The TalkingData custom event carries the instanceId with a "ChannelId#" prefix.
        TalkingDataManager.instance.CustomEvent("玩家自定义名字", "ChannelId#" + GameManager.instrance.instanceId);
        GameManager.instrance.WaitServier(false);
        inputNameResult = null;
        m = null;
    }

    /// <summary>
    /// 新英雄公告返回
    /// </summary>
    void OnReceiveNewHeroNotice(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("(请求新英雄公告返回)", "#00f0ff");

        resNewHeroNoticeMsg backnewHeroNoticeMsg = new resNewHeroNoticeMsg();
        ser.Deserialize(m, backnewHeroNoticeMsg, backnewHeroNoticeMsg.GetType());

        // Apart from logging, releasing the wait state is the only effect this handler has.
        GameManager.instrance.WaitServier(false);
        backnewHeroNoticeMsg = null;
        m = null;
    }

    /// <summary>
    /// 玩家进入游戏前显示错误消息
    /// </summary>
    void OnReceiveBeforeError(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("进入游戏前显示错误消息", "#00f0ff");
        resLoginErrorMsg backMsg = new resLoginErrorMsg();

        ser.Deserialize(m, backMsg, backMsg.GetType());
        // The message is shown as in-game fly text when UIManager exists, otherwise as a
        // login-screen tip. When neither exists, the text is not shown.
        if (null != UIManager.instance)
        {
            UIManager.instance.CreateFlyText(backMsg.msg);
        }
        else if (Loginmanager.Instance != null)
        {
            Loginmanager.Instance.ShowTip(backMsg.msg);
        }

        GameManager.instrance.WaitServier(false);
        backMsg = null;
        m = null;
    }

    /// <summary>
    /// 获取邮件信息
    /// </summary>
    void OnReceiveLoginMailInfo(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("进入游戏前获取邮件信息", "#00f0ff");
        MailLoginMsg backMailMsg = new MailLoginMsg();

        ser.Deserialize(m, backMailMsg, backMailMsg.GetType());


        // Mail and friend-mail collections are cleared first, so each mail message rebuilds them
        // completely.
        GameManager.mailList.Clear();
        GameManager.friendMailList.Clear();
        int cnt = backMailMsg.mailInfo.Count;
        for (int i = 0; i < cnt; i++)
        {
            MailData data = GetMailInfo(backMailMsg.mailInfo[i]);
            // Mails with sender 0, and PVP mails, go to mailList. Gang mails from a sender also go
            // there. All other mails are grouped per sender in friendMailList, keyed by sender id
            // and then by mail id.
            if (data.senderId == 0 || data.type == (int)MailType.PVP)
            {
                GameManager.mailList.Add(data.mailId, data);
                // An unread mail (state 0) in mailList sets the email red point. This handler only
                // ever sets the flag to true, and friend mails never touch it.
                if (data.state == 0)
                    GameManager.instrance.redPointState[BtnTipStyle.BtnEmail] = true;
            }
            else if (data.senderId != 0 && data.type == (int)MailType.GANG)
            {
                GameManager.mailList.Add(data.mailId, data);
                if (data.state == 0)
                    GameManager.instrance.redPointState[BtnTipStyle.BtnEmail] = true;
            }
            else if (GameManager.friendMailList.ContainsKey(data.senderId))
            {
                GameManager.friendMailList[data.senderId].Add(data.mailId, data);
            }
            else
            {
                // The first mail from a sender creates that sender's inner dictionary. Later mails
                // are added to it in the branch above.
                Dictionary<int, MailData> singlefriendMail = new Dictionary<int, MailData>();
                singlefriendMail.Add(data.mailId, data);
                GameManager.friendMailList.Add(data.senderId, singlefriendMail);
            }
            data = null;
        }
        Debugger.Log(string.Format("接收到 {0} 个邮件信息", backMailMsg.mailInfo.Count), "#00f0ff");
        // The button tip event is raised only while the city panel is showing.
        if (UIManager.instance != null && UIManager.instance.uiState == UIState.UI_Citypanel)
        {
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), BtnTipStyle.BtnEmail);
        }
        backMailMsg = null;
        m = null;
    }

    /// <summary>
    /// 获取好友信息
    /// </summary>
    void OnReceiveFriendInfo(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("进入游戏前获取好友信息", "#00f0ff");
        FriendLoginMsg backFriendMsg = new FriendLoginMsg();

        ser.Deserialize(m, backFriendMsg, backFriendMsg.GetType());

        // Request, recruit and recruit-info state are reset before the list is read, so entries
        // from an earlier message do not remain.
        GameManager.requestFriendList.Clear();
        GameManager.myRecruitInfoList.Clear(); //清空发布的招募信息（自己发布的）
        GameManager.instrance.recruitInfo = null; //清空招募信息
        GameManager.instrance.friendGainWTNum = backFriendMsg.gainNum;

        int cnt = backFriendMsg.friendList.Count;
        GameManager.friendList.Clear();
        for (int i = 0; i < cnt; i++)
        {
            FriendInfo data = GetFriendInfo(backFriendMsg.friendList[i]);

            // State 1 goes to friendList. A request is kept when the local player is side A with
            // state 3, or side B with state 2. Entries in any other state go to neither list.
            if (data.state == 1)
            {
                GameManager.friendList.Add(data);
            }
            else if ((GameManager.uInfo.playerId == data.playerIdA) && data.state == 3 ||
                     (GameManager.uInfo.playerId == data.playerIdB) && data.state == 2)
            {
                GameManager.requestFriendList.Add(data);
            }
            // recruitInfo is the entry where the local player's own recruit flag is 1. If several
            // entries match, the last one in the message wins.
            if ((data.playerIdA == GameManager.uInfo.playerId && data.recruitA == 1) ||
                (data.playerIdB == GameManager.uInfo.playerId && data.recruitB == 1))
            {
                GameManager.instrance.recruitInfo = data;
            }

            // Any entry with either side's recruit flag set is added, whichever side the local
            // player is on.
            if (data.recruitB == 1 || data.recruitA == 1)
            {
                GameManager.myRecruitInfoList.Add(data);
            }

            data = null;
        }
        // Friends are sorted with FriendInfo's default ordering after all entries are added.
        GameManager.friendList.Sort();
        Debugger.Log(string.Format("接收到 {0} 个好友信息", backFriendMsg.friendList.Count), "#00f0ff");
        backFriendMsg = null;
        m = null;
    }

    /// <summary>
    /// Builds a new UserInfo from the playerInfo sub-message plus several top-level ResLoginMsg
    /// fields. The caller assigns the result to GameManager.uInfo, so reads of GameManager.uInfo
    /// here still see the previous object.
    /// </summary>
    private UserInfo GetPlayerInfo(ResLoginMsg backLoginMsg)
    {
        UserInfo playerInfo = new UserInfo();

        playerInfo.playerId = backLoginMsg.playerInfo.userId;
        playerInfo.gold = backLoginMsg.playerInfo.gold;
        playerInfo.level = backLoginMsg.playerInfo.level;
        // The explicit cast narrows the message's exp value to int.
        playerInfo.exp = (int)backLoginMsg.playerInfo.exp;
        playerInfo.name = backLoginMsg.playerInfo.name;
        playerInfo.headIcon = backLoginMsg.playerInfo.headIcon;
        playerInfo.fightCapacity = backLoginMsg.playerInfo.fightCapacity;
        playerInfo.skillPoint = backLoginMsg.playerInfo.skillPoint;
        playerInfo.diamond = backLoginMsg.playerInfo.diamond;
        playerInfo.enargy = backLoginMsg.playerInfo.enargy;
        playerInfo.vipLv = backLoginMsg.playerInfo.vipLv;
        playerInfo.buyEnargyTimes = backLoginMsg.playerInfo.buyEnargyTimes;
        playerInfo.exchangeGoldTimes = backLoginMsg.playerInfo.exchangeGoldTimes;
        playerInfo.signTimes = backLoginMsg.playerInfo.signTimes;
        playerInfo.signDate = backLoginMsg.playerInfo.signDate;
        playerInfo.store = backLoginMsg.playerInfo.store;
        playerInfo.enargyTime = backLoginMsg.playerInfo.enargyTime;
        playerInfo.reputation = backLoginMsg.playerInfo.reputation;
        playerInfo.recharge = backLoginMsg.playerInfo.recharge;
        playerInfo.siteId = backLoginMsg.playerInfo.siteId;
        playerInfo.type = backLoginMsg.playerInfo.type;
        playerInfo.uuID = backLoginMsg.playerInfo.uuID;
        // A missing or empty vipGift string gives an empty list, so vipGiftIdList is never left
        // null.
        if (!string.IsNullOrEmpty(backLoginMsg.playerInfo.vipGift))
        {
            playerInfo.vipGiftIdList = MyTool.GetXmlChild(backLoginMsg.playerInfo.vipGift);
        }
        else
        {
            playerInfo.vipGiftIdList = new List<int>();
        }
        playerInfo.isFirstLogin = backLoginMsg.playerInfo.isFirstLogin;
        playerInfo.noviceProcess = backLoginMsg.playerInfo.noviceProcess;
        playerInfo.isRecruit = backLoginMsg.playerInfo.isRecruit;
        playerInfo.sysCurrentTime = backLoginMsg.playerInfo.sysCurrentTime;
        playerInfo.magicStone = backLoginMsg.playerInfo.magicStone;
        playerInfo.repairTimes = backLoginMsg.playerInfo.repairTimes;

        playerInfo.freeMoneyLottery = backLoginMsg.freeMoneyLottery;
        playerInfo.freeDiamondLottery = backLoginMsg.freeDiamondLottery;
        playerInfo.gainTime = backLoginMsg.gainTime;
        playerInfo.isEnterLadder = backLoginMsg.isEnterLadder;
        playerInfo.freeEneygy1 = backLoginMsg.freeEneygy1;
        playerInfo.freeEneygy2 = backLoginMsg.freeEneygy2;
        playerInfo.lotteryDiamond = backLoginMsg.lotteryDiamond;
        playerInfo.isRankNature = backLoginMsg.playerInfo.isRankNature;
        playerInfo.isMonthCard = backLoginMsg.playerInfo.isMonthCard;
        playerInfo.overplusDay = backLoginMsg.playerInfo.overplusDay;
        // firstStr and vipLottery are parsed with MyTool helpers, one into strings and the other
        // into a list of ints.
        playerInfo.firstStr = MyTool.GetXmlChildToString(backLoginMsg.playerInfo.firstStr);
        playerInfo.firstGift = backLoginMsg.playerInfo.firstGift;
        playerInfo.activityRecharge = backLoginMsg.playerInfo.activityRecharge;
        playerInfo.activityRecycleRecharge = backLoginMsg.playerInfo.circleRecharge;
        playerInfo.activityConsume = backLoginMsg.playerInfo.activityConsume;
        playerInfo.isOpenCharge = backLoginMsg.isOpenCharge;

        playerInfo.worldTreeLevel = backLoginMsg.worldTreeLevel;
        playerInfo.ladderState = backLoginMsg.ladderState;
        playerInfo.pvpState = backLoginMsg.pvpState;

        // A create time already set on the current uInfo (by the login-create or name-input
        // handlers) is carried over. A value of 0 leaves the new object's default.
        if (GameManager.uInfo.createTime != 0)
        {
            playerInfo.createTime = GameManager.uInfo.createTime;
        }
        playerInfo.lotteryMoney = backLoginMsg.lotteryMoney;
        playerInfo.gangId = backLoginMsg.gangId;
        playerInfo.getPresentTimes = backLoginMsg.playerInfo.getPresentTimes;

        playerInfo.buyChaosTimes = backLoginMsg.playerInfo.buyChaosTimes;
        playerInfo.buyEssenceTimes = backLoginMsg.playerInfo.buyEssenceTimes;
        playerInfo.seasonDay = backLoginMsg.playerInfo.seasonDay;
        playerInfo.seasonGift = backLoginMsg.playerInfo.seasonGift;
        playerInfo.essence = backLoginMsg.playerInfo.essence;
        playerInfo.vipLottery = MyTool.GetXmlChild(backLoginMsg.playerInfo.vipLottery);
        playerInfo.action = backLoginMsg.playerInfo.action;
        playerInfo.actionTime = backLoginMsg.playerInfo.actionTime;

        // Both fields take the same alertName value. OnReceiveUpdteNickName later sets
        // isFirstChangeName to 1 after a successful rename.
        playerInfo.isFirstChangeName = backLoginMsg.alertName;
        playerInfo.alertName = backLoginMsg.alertName;
        playerInfo.bingPhone = backLoginMsg.bingPhone;
        playerInfo.isTourist = backLoginMsg.isTourist;
        playerInfo.bindIc = backLoginMsg.bindIc;
        playerInfo.age = backLoginMsg.age;
        playerInfo.online = backLoginMsg.online;
        // The prevent-tip timer always starts at 0 for the new object.
        playerInfo.preventTipTime = 0;

        playerInfo.skillBookPoint = backLoginMsg.skillBookPoint;
        // The revive cost and lifetime membership flag come from the nested diamonNeed message.
        playerInfo.diamondReviveNeed = backLoginMsg.diamonNeed.heroRerith;
        playerInfo.lifeMember = backLoginMsg.diamonNeed.lifeTimeVip;
        playerInfo.exploreHeardId = backLoginMsg.exploreHeardId;
        //由于分享，第一次充值为假首冲，状态为0，第二次为带钱假首充，1
        playerInfo.falseFirstChargeMark = backLoginMsg.falseFirstChargeMark;
        playerInfo.falseFirstCharge = backLoginMsg.falseFirstCharge;
        //战魂信息
        playerInfo.soulPoint = backLoginMsg.playerInfo.soulPoint;
        playerInfo.isGetSoul = backLoginMsg.playerInfo.isGetsoul;

        playerInfo.score = backLoginMsg.playerInfo.score;
        playerInfo.isWebPay = backLoginMsg.webPay;
        playerInfo.equipQualityMax = backLoginMsg.playerInfo.equipQualityMax;
        playerInfo.godEquipQualityMax = backLoginMsg.playerInfo.godEquipQualityMax;
        playerInfo.stoneQualityMax = backLoginMsg.playerInfo.stoneQualityMax;
        playerInfo.heroQualityMax = backLoginMsg.playerInfo.heroQualityMax;
        return playerInfo;
    }

    /// <summary>
    /// Copies one friendship record. The message's presentFTimes field is stored as presentTimes.
    /// </summary>
    private FriendInfo GetFriendInfo(FriendInfoMsg info)
    {
        FriendInfo fi = new FriendInfo();
        fi.id = info.id;
        fi.playerIdA = info.playerIdA;
        fi.presentB = info.presentB;
        fi.playerIdB = info.playerIdB;
        fi.presentA = info.presentA;
        fi.playerIdA = info.playerIdA;
        fi.recruitA = info.recruitA;
        fi.recruitB = info.recruitB;
        fi.state = info.state;
        fi.friendLv = info.friendLv;
        fi.friendName = info.friendName;
        fi.friendVipLv = info.friendVipLv;
        fi.friendHeadIcon = info.friendHeadIcon;
        fi.friendLoginDays = info.friendLoginDays;
        fi.friendCharge = info.friendCharge;
        fi.presentTimes = info.presentFTimes;
        fi.presentMTimes = info.presentMTimes;
        fi.lastOnlineTime = info.lastOnlineTime;
        fi.worldTreeTime = info.worldTreeTime;
        fi.isHaveChatInfo = info.isHaveChatInfo;
        return fi;
    }

    private InstacneInfo GetInstanceInfo(InstanceMsg msg)
    {
        // Only these seven fields are copied into a new InstacneInfo.
        InstacneInfo info = new InstacneInfo()
        {
            uId = msg.uId,
            id = msg.id,
            state = msg.state,
            challengeTimes = msg.challengeTimes,
            buyChallengeTimes = msg.buyChallengeTimes,
            guideFlag = msg.guideFlag,
            scoreStar = msg.scoreStar
        };
        return info;
    }

    /// <summary>
    /// Copies a hero's stored stats. The message's position becomes siteId, which the line-up sort
    /// uses.
    /// </summary>
    private HeroInfo GetUnBattleHeroAttribute(HeroInfoMsg info)
    {
        HeroInfo heroAttribute = new HeroInfo();
        heroAttribute.heroId = info.heroId;
        heroAttribute.uId = info.uId;
        heroAttribute.level = info.level;
        heroAttribute.inLine = info.inLine;
        heroAttribute.exp = info.exp;
        heroAttribute.star = info.star;
        heroAttribute.life = info.life;
        heroAttribute.attack = info.attack;
        heroAttribute.armor = info.armor;
        heroAttribute.arpLv = info.arpLv;
        heroAttribute.hitLv = info.hitLv;
        heroAttribute.dodgeLv = info.dodgeLv;
        heroAttribute.criticaLv = info.criticaLv;
        heroAttribute.criticalEffectLv = info.criticalEffectLv;
        heroAttribute.parryLv = info.parryLv;
        heroAttribute.attackFrequency = info.attackFrequency;
        heroAttribute.dps = info.dps;
        heroAttribute.restore = info.restore;
        heroAttribute.quality = info.quality;
        heroAttribute.siteId = info.position;
        heroAttribute.attackDis = info.attackDis;
        heroAttribute.moveSpeed = info.moveSpeed;

        heroAttribute.hurtRefelectLv = info.hurtRefelectLv;
        heroAttribute.hitRestore = info.hitRestore;
        heroAttribute.attackspeedLv = info.attackSpeedLv;
        heroAttribute.resilienceLv = info.resilienceLv;
        heroAttribute.defAbility = info.defAbility;
        heroAttribute.nextStar = new HeroNextStarAttribute();
        heroAttribute.nextStar.armor = info.nextStar.armor;
        heroAttribute.nextStar.attack = info.nextStar.attack;
        heroAttribute.nextStar.life = info.nextStar.life;
        // Skills keep only their ids, in message order, for both the normal and the inborn skill
        // lists.
        List<SkillInfo> sikllInfo = new List<SkillInfo>();
        int sikllNum = info.heroSkillInfo.Count;
        for (int i = 0; i < sikllNum; i++)
        {
            SkillInfo data = new SkillInfo();
            data.skillId = info.heroSkillInfo[i].skillId;
            sikllInfo.Add(data);
        }
        heroAttribute.skillList = sikllInfo;

        List<SkillInfo> innateSikllInfo = new List<SkillInfo>();
        sikllNum = info.heroInbornSkillInfo.Count;
        for (int i = 0; i < sikllNum; i++)
        {
            SkillInfo data = new SkillInfo();
            data.skillId = info.heroInbornSkillInfo[i].skillId;
            innateSikllInfo.Add(data);
        }
        heroAttribute.heroInbornSkillInfo = innateSikllInfo;

        heroAttribute.combatPower = info.combatPower;
        heroAttribute.type = info.type;
        heroAttribute.halosId = info.halosId;
        heroAttribute.halosLv = info.halosLv;
        heroAttribute.useType = info.useType;

        // Missing soul mark data leaves all eight soul stone values at zero instead of copying
        // them from the message.
        if (info.soulMarkInfo != null)
        {
            heroAttribute.soulStoneData.attackSoulLv = info.soulMarkInfo.attackSoulLv;
            heroAttribute.soulStoneData.attackCultureTimes = info.soulMarkInfo.attackCultureTimes;
            heroAttribute.soulStoneData.attackSoulPercentage = info.soulMarkInfo.attackSoulPercentage;
            heroAttribute.soulStoneData.defenseSoulLv = info.soulMarkInfo.defenseSoulLv;
            heroAttribute.soulStoneData.defenseCultureTimes = info.soulMarkInfo.defenseCultureTimes;
            heroAttribute.soulStoneData.defenseSoulPercentage = info.soulMarkInfo.defenseSoulPercentage;
            heroAttribute.soulStoneData.dailyCultureTimes = info.soulMarkInfo.dailyCultureTimes;
            heroAttribute.soulStoneData.dailyDiamondCultureTimes = info.soulMarkInfo.dailyDiamondCultureTimes;
        }
        else
        {
            heroAttribute.soulStoneData.attackSoulLv = 0;
            heroAttribute.soulStoneData.attackCultureTimes = 0;
            heroAttribute.soulStoneData.attackSoulPercentage = 0;
            heroAttribute.soulStoneData.defenseSoulLv = 0;
            heroAttribute.soulStoneData.defenseCultureTimes = 0;
            heroAttribute.soulStoneData.defenseSoulPercentage = 0;
            heroAttribute.soulStoneData.dailyCultureTimes = 0;
            heroAttribute.soulStoneData.dailyDiamondCultureTimes = 0;
        }

        return heroAttribute;
    }

    private BagItemInfo GetBagItemInfo(BagItemMsg msg)
    {
        // A bag item needs only uId, id, count and type.
        BagItemInfo info = new BagItemInfo()
        {
            uId = msg.uId,
            id = msg.id,
            num = msg.num,
            type = msg.type
        };
        return info;
    }

    private EquipInfo GetEquipInfo(EquipMsg msg)
    {
        EquipInfo info = new EquipInfo();
        info.id = msg.id;
        info.uId = msg.uId;
        info.strengthenLv = msg.strengthenLv;
        info.type = msg.type;
        info.position = msg.position;
        info.combatPower = msg.combatPower;
        info.exp = msg.exp;
        // Quality comes from the base equipment table when the id is there. A god equipment id is
        // mapped through its equip_type to a base template. An id in neither table leaves quality
        // at its default.
        if (XMLManager.baseEquipDS.HasTemplate(info.id))
        {
            info.quality = XMLManager.GetBaseEquipDSTplt(info.id).quality;
        }
        else if (XMLManager.baseGodequip.HasTemplate(info.id))
        {
            info.quality = XMLManager.GetBaseEquipDSTplt(XMLManager.GetGodequip(info.id).equip_type).quality;
        }

        // Inlaid stones are appended to the info's own equipStones list, each with its id and
        // slot.
        int stoneNum = msg.equipStones.Count;
        for (int i = 0; i < stoneNum; i++)
        {
            EquipStoneInfo stone = new EquipStoneInfo();
            stone.id = msg.equipStones[i].id;
            stone.pos = msg.equipStones[i].pos;
            info.equipStones.Add(stone);
        }
        return info;
    }

    private MailData GetMailInfo(MailInfo mailInfo)
    {
        MailData data = new MailData();
        data.mailId = mailInfo.mailId;
        data.theme = mailInfo.theme;
        data.content = mailInfo.content;
        data.haveAttachment = mailInfo.haveAttachment;
        data.haveReceiveAttachment = mailInfo.have_receive_attachment;
        // Attachments are parallel '#'-separated lists. For example, itemId "101#102", itemNum
        // "5#1" and itemType "1#2" mean item 101 ×5 of type 1 and item 102 ×1 of type 2. With no
        // itemId, the three arrays are not assigned.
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
}
