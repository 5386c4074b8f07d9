/*
 * Receives the server's responses about the player's heroes, troops, troop training and hero
 * collection. Each handler decodes a protobuf payload with the RuntimeTypeModel it is given and
 * folds the result into static state on GameManager: heroDic, armyDic, lineUpHeroList,
 * lineUpArmyList, otcSkillList, armyTrainList and the pending training and level-up records. The
 * constructor binds each command code to its handler through AddCommandHandler, and the base
 * TcpServer dispatches incoming packets to them. Most handlers follow one order: deserialize,
 * convert wire messages with the private Get* helpers, update dictionaries and lineups, re-sort
 * lineups by siteId, refresh the current panel or raise a NotifyManager event, then clear
 * isWaitReceive and call WaitServier(false).
 */
using ProtoBuf;
using ProtoBuf.Meta;

using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using selvavel.proto.message;

/// <summary>
/// Every handler has the (RuntimeTypeModel, MemoryStream) shape that TcpServer.CommandHandler
/// expects and returns nothing, so results reach the rest of the game only through GameManager and
/// UIManager statics and NotifyManager events. Several handlers read UIManager.instance or
/// GuideManager.instance directly, so they expect the UI to exist when a packet arrives.
/// </summary>
public class PlayerModelServer : TcpServer
{
    /// <summary>
    /// One handler is registered per response code. The skill-point response is registered under
    /// the literal code 7 rather than a named constant, and hero rebirth uses Cmd.C_HERO_REBIRTH.
    /// </summary>
    public PlayerModelServer()
    {
        AddCommandHandler(CMD_BACK_HERO_UPDATE, new TcpServer.CommandHandler(OnReceiveHeroUpdate));
        AddCommandHandler(CMD_BACK_HEROS_UPDATE, new TcpServer.CommandHandler(OnReceiveHerosUpdate));
        AddCommandHandler(CMD_BACK_HERO_UP_SKILL, new TcpServer.CommandHandler(OnReceiveHeroSkillUp));
        AddCommandHandler(CMD_BACK_HERO_LEVEL_UP, new TcpServer.CommandHandler(OnReceiveHeroLvUp));
        AddCommandHandler(7, new TcpServer.CommandHandler(OnReceivePlayerSkillPoint));
        AddCommandHandler(CMD_BACK_ARMYS_INFO_UPDATE, new TcpServer.CommandHandler(OnReceiveArmysUpdate));
        AddCommandHandler(CMD_BACK_ARMY_PRACTICE, new TcpServer.CommandHandler(OnReceiveArmysPractice));
        AddCommandHandler(CMD_BACK_ARMYS_PRACTICE_INFO, new TcpServer.CommandHandler(OnReceiveArmysPracticeInfo));
        AddCommandHandler(CMD_BACK_ARMY_TRAIN, new TcpServer.CommandHandler(OnReceiveArmysPracticeAttributeInfo));
        AddCommandHandler(CMD_BACK_ARMY_NEXT_BREAK_INFO, new TcpServer.CommandHandler(OnReceiveNextArmyBreakInfo));
        AddCommandHandler(CMD_BACK_SYN_ARMY_TRAIN, new TcpServer.CommandHandler(OnReceiveArmysPracticeSyncInfo));
        AddCommandHandler(CMD_BACK_HERO_NEXT_QUALITY, new TcpServer.CommandHandler(OnReceiveHeroNextQualityAttribute));
        AddCommandHandler(CMD_BACK_HERO_NEXT_STAR, new TcpServer.CommandHandler(OnReceiveHeroNextStarAttribute));
        AddCommandHandler(BACK_HERO_COLLECTION, new TcpServer.CommandHandler(OnReceiveHeroCollection));
        AddCommandHandler(BACK_HERO_COLLECTION_ACTIVITY, new TcpServer.CommandHandler(OnReceiveHeroCollectionActivity));
        AddCommandHandler(Cmd.C_HERO_REBIRTH, new TcpServer.CommandHandler(OnReceiveHeroRevive));
    }

    #region 更新玩家兵团
    /// <summary>
    /// 更新玩家兵团
    /// </summary>
    /// <param name="ser"></param>
    /// <param name="m"></param>
    private void OnReceiveArmysUpdate(RuntimeTypeModel ser, MemoryStream m)
    {
        // Decodes a troop list and applies each entry according to msg.armyType. Type 3 adds a new
        // troop, 2 announces a star-up, 1 applies level-up data, 4 and 5 replace known troops, and
        // 7 applies training progress. Any other value, including 0, upserts into armyDic and adds
        // placed troops to the lineup. After the loop the lineup is sorted and the current panel
        // is refreshed or a back navigation runs.
        Debugger.Log("更新小兵", "#00f0ff");
        selvavel.proto.message.ResArmysListMsg msg = new selvavel.proto.message.ResArmysListMsg();
        ser.Deserialize(m, msg, msg.GetType());
        int type = msg.armyType;
        // Types 0 and 5 rebuild the troop lineup from this message, so it is emptied before the
        // loop. Type 0 refills it through the default branch and type 5 through its own branch.
        if (type == 0 || type == 5)
        {
            Debug.LogWarning("Clear");
            GameManager.lineUpArmyList.Clear();
        }
        int count = msg.armyList.Count;
        for (int i = 0; i < count; i++)
        {
            // armyType is read once for the whole message, so every entry in one packet takes the
            // same branch.
            ArmyInfo armyInfo = GetUnBattleArmyAttribute(msg.armyList[i]);
            switch (type)
            {
                case 3://合成出兵
                    UIManager.active_armyId = armyInfo.armyId;
                    // Dictionary.Add throws ArgumentException when the uId is already present, so
                    // type 3 expects a troop the client does not hold yet.
                    GameManager.armyDic.Add(armyInfo.uId, armyInfo);
                    GameManager.instrance.PlaySound("Zhaohuan");
                    if (null != UIManager.instance)//data
                    {
                        if (UIManager.instance.uiState == UIState.UI_Citypanel)
                        {
                            // On the city panel the troop button tip is raised so the new troop is
                            // flagged there.
                            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), new object[] { BtnTipStyle.BtnArmyBg });
                        }
                        if (UIManager.instance.uiState == UIState.UI_ArmyDetailPanel)
                        {
                            // The detail panel receives page code 0 plus the new troop's armyId
                            // and uId, and refreshes itself in place.
                            UIManager.instance.m_lastPanel.GetComponent<View>().RefreshPage(new object[] { 0, armyInfo.armyId, armyInfo.uId });
                        }
                        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ArmyActive), new object[] { 0 });
                    }
                    break;
                case 2://合成升星
                    GameManager.instrance.PlaySound("Zhaohuan");
                    // This branch leaves armyDic untouched. Listeners get the stored troop as the
                    // first object and the incoming data as the second, so they can compare the
                    // two.
                    NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ArmyActive), new object[] { 1, GameManager.armyDic[armyInfo.uId], armyInfo });
                    break;
                case 1://小兵升级
                    // A higher incoming level than the stored one takes the level-up path; any
                    // other level keeps the entry as the pending level-up record. For example,
                    // stored level 4 with incoming level 5 takes the first path, and incoming
                    // level 4 takes the else path.
                    if (GameManager.armyDic[armyInfo.uId].armyLv < armyInfo.armyLv)
                    {
                        // The level has already advanced, so the pending level-up record is
                        // dropped.
                        GameManager.armyLevelUpTimeDic = null;
                        ArmyInfo oldInfo = GameManager.armyDic[armyInfo.uId];
                        // Keeps a copy of the stored stats on GameManager so the level-up display
                        // can show before and after values. Only the listed stat fields are
                        // copied.
                        GameManager.instrance.m_oldArmyInfo = new ArmyInfo
                        {
                            attack = oldInfo.attack,
                            life = oldInfo.life,
                            defAbility = oldInfo.defAbility,
                            criticaLv = oldInfo.criticaLv,
                            dodgeLv = oldInfo.dodgeLv,
                            parryLv = oldInfo.parryLv,
                            battlePow = oldInfo.battlePow,
                            dps = oldInfo.dps,
                            attackFrequency = oldInfo.attackFrequency
                        };
                        if (null != UIManager.instance)
                        {
                            // The level-up is shown at once only while the UI camera is active and
                            // the troop detail panel is open, and armyStatus is set to 0 first.
                            if (UIManager.instance.UICam.activeSelf && UIManager.instance.uiState == UIState.UI_ArmyDetailPanel)
                            {
                                armyInfo.armyStatus = 0;
                                // 直接执行升级
                                ArmyDetailView.instance.ShowArmyLevelUp(armyInfo);
                            }
                            if (UIManager.instance.uiState == UIState.UI_Citypanel)
                            {
                                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), new object[] { BtnTipStyle.BtnArmyBg });
                            }
                            // The floating text is shown whenever the UI exists, whatever panel is
                            // open.
                            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1247));
                        }
                    }
                    else
                    {
                        // Both paths end with the incoming entry as the pending record. When it is
                        // the same troop and the detail panel is open, the record's inLine and
                        // siteId are copied onto the new data first, so the panel keeps the
                        // placement it shows.
                        bool isFind = false;
                        if (GameManager.armyLevelUpTimeDic != null && GameManager.armyLevelUpTimeDic.uId == armyInfo.uId)
                        {
                            isFind = true;
                            if (UIManager.instance.uiState == UIState.UI_ArmyDetailPanel)
                            {
                                armyInfo.inLine = GameManager.armyLevelUpTimeDic.inLine;
                                armyInfo.siteId = GameManager.armyLevelUpTimeDic.siteId;
                            }
                            GameManager.armyLevelUpTimeDic = armyInfo;
                        }
                        if (!isFind)
                        {
                            GameManager.armyLevelUpTimeDic = armyInfo;
                        }
                    }
                    // Runs for both outcomes, so the countdown is reset from the updated records.
                    GameManager.instrance.ResetCountLevelUpTime();
                    // The armyDic indexer throws KeyNotFoundException for an unknown uId. The
                    // stored inLine and siteId are read before the entry is replaced and written
                    // back afterwards, so a level-up leaves the troop's place in the formation
                    // unchanged.
                    int inLine_lvup = GameManager.armyDic[armyInfo.uId].inLine;
                    int siteId_lvup = GameManager.armyDic[armyInfo.uId].siteId;
                    GameManager.armyDic[armyInfo.uId] = armyInfo;
                    GameManager.armyDic[armyInfo.uId].inLine = inLine_lvup;
                    GameManager.armyDic[armyInfo.uId].siteId = siteId_lvup;
                    break;
                case 4://小兵进入阵型
                    // Type 4 only updates troops the client already holds. An unknown uId is
                    // logged and skipped.
                    if (GameManager.armyDic.ContainsKey(armyInfo.uId))
                    {
                        // On the detail panel the stored inLine and siteId override the server's
                        // values, which keeps the placement the panel shows. Elsewhere the
                        // server's values are stored as sent.
                        if (UIManager.instance.uiState == UIState.UI_ArmyDetailPanel)
                        {
                            int inLine = GameManager.armyDic[armyInfo.uId].inLine;
                            int siteId = GameManager.armyDic[armyInfo.uId].siteId;
                            GameManager.armyDic[armyInfo.uId] = armyInfo;
                            GameManager.armyDic[armyInfo.uId].inLine = inLine;
                            GameManager.armyDic[armyInfo.uId].siteId = siteId;
                        }
                        else
                        {
                            GameManager.armyDic[armyInfo.uId] = armyInfo;
                        }
                    }
                    else
                    {
                        Debug.LogError("a wrong uid == " + armyInfo.uId);
                    }
                    break;
                case 5://更换战阵后的小兵更新
                    // An unknown uId is skipped here without logging. A known one is replaced in
                    // the same way as type 4.
                    if (GameManager.armyDic.ContainsKey(armyInfo.uId))
                    {
                        // In both cases the troop is also appended to the lineup, which
                        // was emptied for type 5 above.
                        if (UIManager.instance.uiState == UIState.UI_ArmyDetailPanel)
                        {
                            int inLine = GameManager.armyDic[armyInfo.uId].inLine;
                            int siteId = GameManager.armyDic[armyInfo.uId].siteId;
                            GameManager.armyDic[armyInfo.uId] = armyInfo;
                            GameManager.armyDic[armyInfo.uId].inLine = inLine;
                            GameManager.armyDic[armyInfo.uId].siteId = siteId;
                            GameManager.lineUpArmyList.Add(armyInfo);
                        }
                        else
                        {
                            GameManager.armyDic[armyInfo.uId] = armyInfo;
                            GameManager.lineUpArmyList.Add(armyInfo);
                        }
                    }
                    break;
                case 7:
                    // Training update. practiceTime is set to 0 once the troop's level reaches the
                    // player's level: with troop level 30 and player level 30, practiceTime
                    // becomes 0. OnReceiveArmysPracticeInfo later clears a training record whose
                    // practiceTime is 0 or less.
                    bool isarmyPracticeInfo = false;
                    if (armyInfo.armyLv >= GameManager.uInfo.level)
                    {
                        armyInfo.practiceTime = 0;
                    }
                    // Same pattern as the level-up record. The incoming data always becomes the
                    // training record, and for the same troop on the detail panel it first takes
                    // the record's inLine and siteId.
                    if (GameManager.armyPracticeInfo != null && GameManager.armyPracticeInfo.uId == armyInfo.uId)
                    {
                        isarmyPracticeInfo = true;

                        if (UIManager.instance.uiState == UIState.UI_ArmyDetailPanel)
                        {
                            armyInfo.inLine = GameManager.armyPracticeInfo.inLine;
                            armyInfo.siteId = GameManager.armyPracticeInfo.siteId;
                        }
                        GameManager.armyPracticeInfo = armyInfo;
                    }
                    if (!isarmyPracticeInfo)
                    {
                        GameManager.armyPracticeInfo = armyInfo;
                    }
                    // As in type 1, the stored placement is carried over so a training update does
                    // not move the troop. An unknown uId throws here.
                    int inLine_train = GameManager.armyDic[armyInfo.uId].inLine;
                    int siteId_train = GameManager.armyDic[armyInfo.uId].siteId;
                    GameManager.armyDic[armyInfo.uId] = armyInfo;
                    GameManager.armyDic[armyInfo.uId].inLine = inLine_train;
                    GameManager.armyDic[armyInfo.uId].siteId = siteId_train;

                    break;
                default:
                    // A siteId above -1 means the troop is placed in the formation. It is appended
                    // only when no lineup entry has the same armyId, so the match is by armyId
                    // rather than uId.
                    if (armyInfo.siteId > -1)
                    {
                        int count_line = GameManager.lineUpArmyList.Count;
                        bool isFind = false;
                        for (int j = 0; j < count_line; j++)
                        {
                            if (GameManager.lineUpArmyList[j].armyId == armyInfo.armyId)
                            {
                                isFind = true;
                                break;
                            }
                        }
                        if (!isFind)
                        {
                            GameManager.lineUpArmyList.Add(armyInfo);
                        }
                    }
                    // Indexer assignment inserts or replaces, so a troop missing from armyDic is
                    // added here without error.
                    GameManager.armyDic[armyInfo.uId] = armyInfo;
                    break;
            }
        }
        //阵型排序
        GameManager.lineUpArmyList.Sort(delegate(ArmyInfo a, ArmyInfo n)
        {
            if (a.siteId < n.siteId)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        });
        if (null != UIManager.instance)//data
        {
            if (UIManager.instance.uiState == UIState.UI_SquadPanel)
            {
                // The squad panel is rebuilt on every troop update so it shows the re-sorted
                // lineup.
                UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
            }
        }
        // UIFunction.Back marks a pending back navigation. When it is set, the handler navigates
        // back and resets the flag to None instead of refreshing the detail or copter panels.
        if (UIManager.funcState != UIFunction.Back)
        {
            if (null != UIManager.instance)//data
            {
                // The troop detail page is rebuilt only while it shows its main view, so a
                // sub-view stays open.
                if (UIManager.instance.uiState == UIState.UI_ArmyDetailPanel
                    && ArmyDetailView.instance != null
                    && ArmyDetailView.instance.IsInMainPanel())
                {
                    UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
                }
            }
            if (null != UIManager.instance)
            {
                if (UIManager.instance.uiState == UIState.UI_CopterPanel)
                {
                    UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
                }
            }
        }
        else if (null != UIManager.instance)
        {
            UIManager.instance.DoBack();
            UIManager.funcState = UIFunction.None;
            if (null != GuideManager.instance)
            {
                GuideManager.instance.CloseTipObj();
            }
        }
        // Only types 0, 1 and 3 end a waiting request. The flag is cleared only if it was set.
        if (type == 0 || type == 1 || type == 3)
        {
            if (GameManager.instrance.isWaitReceive)
            {
                //更换阵型
                GameManager.instrance.isWaitReceive = false;
            }
        }
        // The waiting state ends for every type, whether or not isWaitReceive was cleared.
        GameManager.instrance.WaitServier(false);

        if (null != UIManager.instance)//灵魂界面data
        {
            // The soul mark panel is refreshed on every troop update, after the wait ends.
            if (UIManager.instance.uiState == UIState.UI_HeroSoulMark)
                UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
        }
    }
    #endregion

    #region 小兵训练系统
    private void OnReceiveArmysPracticeInfo(RuntimeTypeModel ser, MemoryStream m)
    {
        // Applies a batch of troop timer states. Entries for unknown troops and entries with
        // armyStatus 2 are skipped. Status 7 becomes the training record and status 1 becomes the
        // level-up record, and records whose remaining time is 0 or less are then cleared.
        Debugger.Log("更新小兵训练信息", "#00f0ff");
        selvavel.proto.message.ResArmyPracticeInfoMsg msg = new selvavel.proto.message.ResArmyPracticeInfoMsg();
        ser.Deserialize(m, msg, msg.GetType());
        int count = msg.armyInfoList.Count;
        for (int i = 0; i < count; i++)
        {
            ArmyInfo armyInfo = GetUnBattleArmyAttribute(msg.armyInfoList[i]);
            if (GameManager.armyDic.ContainsKey(armyInfo.uId))
            {
                // The continue comes before the dictionary write, so a status 2 troop keeps its
                // previously stored data.
                if (armyInfo.armyStatus == 2)
                {
                    continue;
                }
                GameManager.armyDic[armyInfo.uId] = armyInfo;
                // When several entries share a status, the last one in the list becomes the
                // record.
                if (armyInfo.armyStatus == 7)
                {
                    GameManager.armyPracticeInfo = armyInfo;
                }
                if (armyInfo.armyStatus == 1)
                {
                    GameManager.armyLevelUpTimeDic = armyInfo;
                }
            }
        }
        bool isfinishPracInfo = false;
        // A training record with practiceTime 0 or less counts as finished: it is cleared and the
        // flag is set so the detail panel shows its finish text. For example, practiceTime 0
        // clears the record and sets isfinishPracInfo to true. The record may also be left over
        // from an earlier message.
        if (GameManager.armyPracticeInfo != null && GameManager.armyPracticeInfo.practiceTime <= 0)
        {
            isfinishPracInfo = true;
            GameManager.armyPracticeInfo = null;
        }
        // A level-up record whose armyLvTime is 0 or less is cleared in the same way, but no text
        // is shown.
        if (GameManager.armyLevelUpTimeDic != null && GameManager.armyLevelUpTimeDic.armyLvTime <= 0)
        {
            GameManager.armyLevelUpTimeDic = null;
        }
        if (null != UIManager.instance)//data
        {
            // On the troop detail panel the level-up item is refreshed. Anywhere else the troop
            // button tip and the notice tips are refreshed instead.
            if (UIManager.instance.uiState == UIState.UI_ArmyDetailPanel)
            {
                if (isfinishPracInfo)
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(2204));
                }              
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ArmyLevelUpItem));
            }
            else
            {
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), new object[] { BtnTipStyle.BtnArmyBg });
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshNoticeTip));
            }
        }
        GameManager.instrance.ResetCountLevelUpTime();
        GameManager.instrance.WaitServier(false);
    }

    private void OnReceiveArmysPractice(RuntimeTypeModel ser, MemoryStream m)
    {
        // The waiting flag is cleared before decoding. Result 0 and result 1 each raise their own
        // event. Any other result raises nothing, but still resets the countdown and ends the
        // wait.
        if (GameManager.instrance.isWaitReceive)
        {
            GameManager.instrance.isWaitReceive = false;
        }
        Debugger.Log("更新兵种训练", "#00f0ff");
        selvavel.proto.message.ResArmyPracticeMsg msg = new selvavel.proto.message.ResArmyPracticeMsg();
        ser.Deserialize(m, msg, msg.GetType());
        int type = msg.result;
        if (type == 0)
        {
            // 升级结束
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ArmyLevelUpItem));
        }
        else if (type == 1)
        {
            // 兵种升级恢复的时间
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ArmyLevelUpTime));
        }
        GameManager.instrance.ResetCountLevelUpTime();
        GameManager.instrance.WaitServier(false);
    }

    private void OnReceiveArmysPracticeSyncInfo(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收同步兵种训练信息", "#00f0ff");
        // Merges server training entries into armyTrainList by trainId. New ids are appended with
        // their level and existing ids keep their stored level. For example, a list holding
        // trainId 1 at level 2 plus a message with 1 at level 3 and 2 at level 1 ends as 1 at
        // level 2 and 2 at level 1.
        resArmyTrainListMsg msg = new resArmyTrainListMsg();
        ser.Deserialize(m, msg,msg.GetType());
        for (int i = 0, imax = msg.armyTrains.Count; i < imax; i++)
        {
            ArmyTrainsInfo armyTrains = new ArmyTrainsInfo();
            armyTrains.trainId = msg.armyTrains[i].trainId;
            armyTrains.lv = msg.armyTrains[i].lv;
            bool isHave=false;
            // The scan continues after a match and only sets the flag, so duplicates already in
            // the list are all passed over.
            for(int index=GameManager.instrance.armyTrainList.Count,j=0;j<index;j++)
            {
                if(GameManager.instrance.armyTrainList[j].trainId==armyTrains.trainId)
                {
                    isHave=true;
                }
            }
            //添加的
            if(!isHave)
            {
                GameManager.instrance.armyTrainList.Add(armyTrains);
            }

        }
        Debugger.Log(string.Format("接收到兵种训练领取信息" ),"#00f0ff");
        // The detail view recalculates training attributes only if it currently exists.
        if (ArmyDetailView.instance != null)
        {
            ArmyDetailView.instance.UpdateTrainAttribute();
        }
        GameManager.instrance.WaitServier(false);
    }

    private void OnReceiveArmysPracticeAttributeInfo(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收到兵种训练领取信息  ", "#00f0ff");
        // Applies one training level by trainId. isChange reports whether the level differed:
        // stored level 2 with message level 3 gives true. When no entry has the trainId, nothing
        // is stored and the event carries false.
        ArmyTrainInfoMsg msg=new ArmyTrainInfoMsg();
        ser.Deserialize(m,msg,msg.GetType());
        bool isChange = false;
        //遍历查找更新对应ID的属性
        for (int i = 0; i < GameManager.instrance.armyTrainList.Count;i++)
        {
           
            if (msg.trainId == GameManager.instrance.armyTrainList[i].trainId)
            {
                isChange = msg.lv == GameManager.instrance.armyTrainList[i].lv ? false : true;                
                GameManager.instrance.armyTrainList[i].lv = msg.lv;             
            }
        }
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_UpdateArmyAttribute), new object[] { isChange });
        GameManager.instrance.WaitServier(false);
    }



    #endregion

    #region 小兵升级突破后的属性预览
    private void OnReceiveNextArmyBreakInfo(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("小兵突破下一级预览", "#00f0ff");
        // The preview is not stored anywhere. It reaches the panel only as the argument of the
        // ShowNextAttr event.
        NextArmyBreakInfo msg = new NextArmyBreakInfo();
        ser.Deserialize(m, msg, msg.GetType());
        NextArmyBreak arm = new NextArmyBreak();
        arm.power = msg.power;
        arm.dps = msg.dps;
        arm.attackFreg = msg.attack;
        arm.life = msg.life;
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ArmyShowNextAttr), new object[] { arm });
        GameManager.instrance.WaitServier(false);
    }
    #endregion

    #region 更新玩家单个英雄
    /// <summary>
    /// 更新玩家单个英雄
    /// </summary>
    /// <param name="ser"></param>
    /// <param name="m"></param>
    private void OnReceiveHeroUpdate(RuntimeTypeModel ser, System.IO.MemoryStream m)
    {
        Debugger.Log("更新玩家单个英雄", "#00ff00");
        // Handles one hero. msg.type 1 raises an activation event with the summon sound, 2
        // announces a star increase, and 0 gets no announcement. Every type then upserts the hero
        // into heroDic and syncs the hero lineup by heroId according to inLine.
        selvavel.proto.message.HeroInfoMsg msg = new selvavel.proto.message.HeroInfoMsg();
        ser.Deserialize(m, msg, msg.GetType());
        HeroInfo heroInfo = GetUnBattleHeroAttribute(msg);
        if (msg.type == 0)
        {
        }
        else if (msg.type == 1)
        {
            UIManager.active_heroId = heroInfo.heroId;
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroActive), new object[] { 0, heroInfo });
            GameManager.instrance.PlaySound("Zhaohuan");
            UIManager.instance.m_reqHeroColType = HeroColReqType.GetData;
            // The reply type is set to GetData before the request, so OnReceiveHeroCollection
            // refreshes the open panel instead of opening the collection panel.
            TcpSend.ReqHeroCollection();
            //新手引导
            if (GuideManager.instance.pathIndex == 13 && GuideManager.instance.stepIndex == 4)
            {
                GuideManager.instance.CloseTipObj();
            }
        }
        else if (msg.type == 2)
        {
            // Stars are shown in groups of five. star % 5 gives the position within the group, and
            // a remainder of 0 becomes 5: star 7 gives 2, star 10 gives 5.
            int index = heroInfo.star % 5;
            UIManager.starUp_index = index == 0 ? 5 : index;
            GameManager.instrance.PlaySound("Yingxiongshengxing");
            // heroDic still holds the stored hero here, because the dictionary is written further
            // down. Listeners therefore get old then new, and an unknown uId throws.
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroStarUp),
                new object[] { GameManager.heroDic[heroInfo.uId], heroInfo });
            UIManager.instance.m_reqHeroColType = HeroColReqType.GetData;
            TcpSend.ReqHeroCollection();
        }

        // Known heroes are replaced. Only a hero added for the first time raises the hero button
        // tip on the city panel.
        if (GameManager.heroDic.ContainsKey(heroInfo.uId))
        {
            GameManager.heroDic[heroInfo.uId] = heroInfo;
        }
        else
        {
            GameManager.heroDic.Add(heroInfo.uId, heroInfo);

            if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_Citypanel)
            {
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), new object[] { BtnTipStyle.BtnHeroBg });
            }
        }

        // inLine 0 means the hero is out of the lineup, so the first entry with its heroId is
        // removed. Otherwise the entry is replaced in place, or appended when absent.
        if (heroInfo.inLine == 0)
        {
            for (int i = 0; i < GameManager.lineUpHeroList.Count; i++)
            {
                if (GameManager.lineUpHeroList[i].heroId == heroInfo.heroId)
                {
                    GameManager.lineUpHeroList.RemoveAt(i);
                    break;
                }
            }
        }
        else
        {
            bool isSame = false;
            for (int i = 0; i < GameManager.lineUpHeroList.Count; i++)
            {
                if (GameManager.lineUpHeroList[i].heroId == heroInfo.heroId)
                {
                    GameManager.lineUpHeroList[i] = heroInfo;
                    isSame = true;
                    break;
                }
            }
            if (!isSame)
            {
                GameManager.lineUpHeroList.Add(heroInfo);
            }
        }
        // Same ascending siteId order as the troop lineup. siteId comes from the message's
        // position field in GetUnBattleHeroAttribute.
        GameManager.lineUpHeroList.Sort(delegate(HeroInfo p, HeroInfo q)
        {
            if (p.siteId < q.siteId)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        });

        if (null != UIManager.instance)//data
        {
            // Every panel except the equipment panel is rebuilt after a single hero update.
            if (UIManager.instance.uiState != UIState.UI_EquipPanel)
            {
                UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
            }
        }
        // Types 1 to 4 end a waiting request. Type 0 and any other value leave isWaitReceive as it
        // was.
        if (msg.type == 1 || msg.type == 2 || msg.type == 3 || msg.type == 4)
        {
            if (GameManager.instrance.isWaitReceive)
            {
                //更换阵型
                GameManager.instrance.isWaitReceive = false;
            }
        }
        heroInfo = null;
        msg = null;
        m = null;
        GameManager.instrance.WaitServier(false);

        // Runs after the hero data and lineup are stored, so the guide check sees the current
        // state.
        GuideManager.instance.CheckHeroHaloGuide();

        if (null != UIManager.instance)//灵魂界面data
        {
            // The soul mark panel is refreshed after every single-hero update.
            if (UIManager.instance.uiState == UIState.UI_HeroSoulMark)
                UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
        }
    }
    #endregion

    #region 更新玩家英雄们列表
    /// <summary>
    /// 更新玩家英雄们列表
    /// </summary>
    /// <param name="ser"></param>
    /// <param name="m"></param>
    private void OnReceiveHerosUpdate(RuntimeTypeModel ser, System.IO.MemoryStream m)
    {
        Debugger.Log("更新玩家英雄们列表", "#00ff00");
        // Batch form of the single-hero update. Each hero in msg.heroList is upserted and its
        // lineup slot synced. A hero that leaves the lineup also loses its first otcSkillList
        // entry, and the squad skill view is told about it.
        selvavel.proto.message.ResHerosListMsg msg = new selvavel.proto.message.ResHerosListMsg();
        ser.Deserialize(m, msg, msg.GetType());
        int type = msg.type;
        bool isNeedSound = false;
        int count = msg.heroList.Count;
        for (int i = 0; i < count; i++)
        {
            HeroInfo heroInfo = GetUnBattleHeroAttribute(msg.heroList[i]);
            string soundName = string.Empty;
            // Picks the sound for the message type. Types 1 and 3 share one sound, 2 has its own,
            // and any other type plays none.
            switch (type)//激活碎片后的提示音效
            {
                case 1:
                    soundName = "Zhaohuan";
                    break;
                case 3:
                    soundName = "Zhaohuan";
                    break;
                case 2:
                    soundName = "Yingxiongshengxing";
                    break;
            }
            // The collection request sits inside the loop, so types 1, 2 and 4 send one request
            // per hero. A list of three heroes sends three requests.
            if (type == 1 || type == 2 || type == 4)
            {
                UIManager.instance.m_reqHeroColType = HeroColReqType.GetData;
                TcpSend.ReqHeroCollection();
            }

            // isNeedSound limits playback to the first hero, so the sound plays at most once per
            // message.
            if(!isNeedSound && !string.IsNullOrEmpty(soundName))
            {
                isNeedSound = true;
                GameManager.instrance.PlaySound(soundName);
            }
            
            //品质升级
            if (type == 3 && GameManager.heroDic[heroInfo.uId].quality < heroInfo.quality)
            {
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroActive), new object[] { 1, heroInfo, GameManager.heroDic[heroInfo.uId] });
            }

            if (GameManager.heroDic.ContainsKey(heroInfo.uId))
            {
                //更新数据
                GameManager.heroDic[heroInfo.uId] = heroInfo;
            }
            else
            {
                //创建
                GameManager.heroDic.Add(heroInfo.uId, heroInfo);

                if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_Citypanel)
                {
                    NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), new object[] { BtnTipStyle.BtnHeroBg });
                }
            }

            // Leaving the lineup sets the squad view's inLineOperation to 0; joining or staying
            // sets it to 1.
            if (heroInfo.inLine == 0)
            {
                if (null != SquadView.Instance)
                {
                    SquadView.Instance.inLineOperation = 0;
                }
                for (int j = 0; j < GameManager.lineUpHeroList.Count; j++)
                {
                    if (GameManager.lineUpHeroList[j].heroId == heroInfo.heroId)
                    {
                        GameManager.lineUpHeroList.RemoveAt(j);
                        // Only the first otcSkillList entry with the hero's heroId is removed.
                        for (int k = 0; k < GameManager.otcSkillList.Count; k++)
                        {
                            if (GameManager.otcSkillList[k].heroId == heroInfo.heroId)
                            {
                                GameManager.otcSkillList.RemoveAt(k);
                                break;
                            }
                        }
                        // The squad skill view is told to drop the hero's skill only while the
                        // squad panel and that view exist.
                        if (UIManager.instance.uiState == UIState.UI_SquadPanel
                            && null != SquadView.Instance
                            && null != SquadView.Instance.squadOtcskillView)
                        {
                            SquadView.Instance.squadOtcskillView.UpdateSkillDown(new object[] { heroInfo.heroId });
                        }
                        break;
                    }
                }
            }
            else
            {
                if (null != SquadView.Instance)
                {
                    SquadView.Instance.inLineOperation = 1;
                }
                bool isexist = false;
                for (int j = 0; j < GameManager.lineUpHeroList.Count; j++)
                {
                    if (GameManager.lineUpHeroList[j].heroId == heroInfo.heroId)
                    {
                        GameManager.lineUpHeroList[j] = heroInfo;
                        isexist = true;
                        break;
                    }
                }
                if (!isexist)
                {
                    GameManager.lineUpHeroList.Add(heroInfo);
                }
            }
            heroInfo = null;
        }
        // The lineup is sorted once after the whole batch, by ascending siteId.
        GameManager.lineUpHeroList.Sort(delegate(HeroInfo p, HeroInfo q)
        {
            if (p.siteId < q.siteId)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        });

        // A pending back navigation runs before the refresh, so InitPage below applies to
        // whichever panel is current after going back.
        if (null != UIManager.instance && UIManager.funcState == UIFunction.Back)
        {
            UIManager.instance.DoBack();
            UIManager.funcState = UIFunction.None;
        }
        if (null != UIManager.instance)//data
        {
            UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
        }
        // On the squad panel the city view also rebuilds its hero model, so lineup changes show
        // there.
        if (UIManager.instance.uiState == UIState.UI_SquadPanel)
        {
            CityView.instance.UpdateHeroModel();
        }

        // Types 0 to 3 end a waiting request.
        if (type == 0 || type == 1 || type == 2 || type == 3)
        {
            if (GameManager.instrance.isWaitReceive)
            {
                //更换阵型
                GameManager.instrance.isWaitReceive = false;
            }
        }
        GameManager.instrance.WaitServier(false);

        msg = null;
        m = null;
        
    }
    #endregion

    #region 英雄技能升级CD时间
    /// <summary>
    /// 英雄技能升级CD时间
    /// </summary>
    /// <param name="ser"></param>
    /// <param name="m"></param>
    private void OnReceivePlayerSkillPoint(RuntimeTypeModel ser, System.IO.MemoryStream m)
    {
        Debugger.Log("返回英雄技能升级cd时间", "#00f0ff");
        // Stores the new skill point count and its recovery cooldown on shared state before any UI
        // reacts.
        selvavel.proto.message.ResPlayerSkillPointMsg msg = new selvavel.proto.message.ResPlayerSkillPointMsg();
        ser.Deserialize(m, msg, msg.GetType());

        GameManager.uInfo.skillPoint = msg.skillPoint;
        GameManager.instrance.skillReplyTime = msg.cdTime;
        int type = msg.type;

        // When the hero detail panel is already open it is simply re-initialised. Otherwise type 1
        // opens it without further setup.
        if (null != UIManager.instance && null != UIManager.instance.m_lastPanel  
            && UIManager.instance.uiState == UIState.UI_HeroDetailPanel)
        {
            UIManager.instance.m_lastPanel.GetComponent<HeroDetailView>().InitPage();
        }
        else if (type == 1)
        {
            UIManager.instance.SetState(UIState.UI_HeroDetailPanel, false);
            // strongerSelectId is shown as a hero only when it is non-zero and below 10100.
            if (UIManager.instance.strongerSelectId != 0 && UIManager.instance.strongerSelectId < 10100)
            {
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ShowHero),
                    new object[] { UIManager.instance.strongerSelectId, true });
            }
            // When a selection path is set, a pointing hand is attached to that UI element.
            if (UIManager.instance.selectPath != string.Empty)
            {
                UIManager.instance.AddHandToUI(UIManager.instance.selectPath);
            }
        }

        // The hero button tip and the notice tips are refreshed whenever the UI exists, whatever
        // the type.
        if (null != UIManager.instance)
        {
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), new object[] { BtnTipStyle.BtnHeroBg });
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshNoticeTip));
        }
        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;

    }
    #endregion

    #region 请求英雄技能升级
    /// <summary>
    /// 请求英雄技能升级
    /// </summary>
    /// <param name="ser"></param>
    /// <param name="m"></param>
    private void OnReceiveHeroSkillUp(RuntimeTypeModel ser, System.IO.MemoryStream m)
    {
        Debugger.Log("接收英雄技能升级结果", "#00f0ff");
        // Result 1 means success. The skill ids are rebuilt into a new list and the skill points
        // and cooldown are stored. skillType 0 replaces the hero's normal skills. Any other value
        // replaces the inborn skills and moves lineup OTC entries to the upgraded ids.
        selvavel.proto.message.ResHeroSkillUpMsg msg = new selvavel.proto.message.ResHeroSkillUpMsg();
        ser.Deserialize(m, msg, msg.GetType());

        if (msg.result == 1)
        {
            int type = msg.skillType;
            GameManager.instrance.PlaySound("Yingxiongjineng");
            List<SkillInfo> skillList = new List<SkillInfo>();
            int count = msg.skillList.Count;
            for (int i = 0; i < count; i++)
            {
                SkillInfo skillInfo = new SkillInfo();
                skillInfo.skillId = msg.skillList[i].skillId;
                skillList.Add(skillInfo);
                skillInfo = null;
            }
            GameManager.uInfo.skillPoint = msg.skillPoint;
            GameManager.instrance.skillReplyTime = msg.cdTime;
            if (type == 0)
            {
                // heroDic[msg.herouId] throws KeyNotFoundException when the hero is unknown.
                GameManager.heroDic[msg.herouId].skillList = skillList;
                UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(730),msg.costMoney));
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroSkillUp), new object[] { skillList });
            }
            else
            {
                GameManager.heroDic[msg.herouId].heroInbornSkillInfo = skillList;

                // For each lineup OTC entry of this hero, the new inborn skill in the same skillId
                // / 100 group is found and both lists move to its id. For example, old 10503 and
                // new 10504 give 105 on both sides, so both entries become 10504.
                for (int j = GameManager.lineUpOtcHeroList.Count, i = 0; i < j; i++)
                {
                    if (GameManager.lineUpOtcHeroList[i].heroId == GameManager.heroDic[msg.herouId].heroId)
                    {
                        for (int k = 0; k < GameManager.heroDic[msg.herouId].heroInbornSkillInfo.Count; k++)
                        {
                            if (GameManager.heroDic[msg.herouId].heroInbornSkillInfo[k].skillId / 100 == GameManager.lineUpOtcHeroList[i].skillId / 100)
                            {
                                for (int n = 0; n < GameManager.otcSkillList.Count; n++)
                                {
                                    // Matches on the lineup entry's current skillId, so this must
                                    // run before that entry is overwritten two lines below.
                                    if (GameManager.otcSkillList[n].heroId == GameManager.lineUpOtcHeroList[i].heroId && GameManager.otcSkillList[n].skillId == GameManager.lineUpOtcHeroList[i].skillId)
                                    {
                                        GameManager.otcSkillList[n].skillId = GameManager.heroDic[msg.herouId].heroInbornSkillInfo[k].skillId;
                                    }
                                }
                                GameManager.lineUpOtcHeroList[i].skillId = GameManager.heroDic[msg.herouId].heroInbornSkillInfo[k].skillId;
                                // The first inborn skill in the matching group wins, and the
                                // search stops.
                                break;
                            }
                        }
                    }
                }
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroTalentSkillUp), new object[] { skillList });
            }
            // Both skill branches rebuild the last panel after the data changes.
            UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
            Debugger.Log("接收英雄技能升级成功", "#00f0ff");
        }
        else
        {
            Debugger.Log("英雄技能升级失败", "#00f0ff");
        }
        // The waiting flag is cleared whatever the result, so a failed upgrade still ends the
        // wait.
        if (GameManager.instrance.isWaitReceive)
        {
            GameManager.instrance.isWaitReceive = false;
        }
        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;

    }
    #endregion

    #region 接收英雄升级结果
    /// <summary>
    /// 接收英雄升级结果
    /// </summary>
    /// <param name="ser"></param>
    /// <param name="m"></param>
    private void OnReceiveHeroLvUp(RuntimeTypeModel ser, System.IO.MemoryStream m)
    {
        Debugger.Log("接收英雄升级", "#00f0ff");
        // Converts the reward message and keeps it on UIManager for the level-up display. The
        // AllUpSucc event is raised only while the hero detail panel is open.
        selvavel.proto.message.HeroRewardMsg msg = new selvavel.proto.message.HeroRewardMsg();
        ser.Deserialize(m, msg, msg.GetType());
        UIManager.instance.heroLevelUpInfo = GetHeroReward(msg);
        if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_HeroDetailPanel)
        {
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_AllUpSucc));
        }
        msg = null;
        m = null;
    }
    #endregion

    #region 品质升级的属性预览（通知界面更新）
    private void OnReceiveHeroNextStarAttribute(RuntimeTypeModel ser, System.IO.MemoryStream m)
    {
        Debugger.Log("接收英雄升级下一星级属性", "#00f0ff");
        // Expects the last panel to carry a HeroDetailView. The next-star preview is stored on
        // that view's model and the page is rebuilt so it shows.
        selvavel.proto.message.ResHeroNextAttributeMsg msg = new selvavel.proto.message.ResHeroNextAttributeMsg();
        ser.Deserialize(m, msg, msg.GetType());
        UIManager.instance.m_lastPanel.GetComponent<HeroDetailView>().model.nextStarAttribute = GetNextStarAttribute(msg);
        UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    private void OnReceiveHeroNextQualityAttribute(RuntimeTypeModel ser, System.IO.MemoryStream m)
    {
        Debugger.Log("接收英雄升级下一品质属性", "#00f0ff");
        // The next-quality preview is also stored on the detail view's model, but the panel is
        // told through an event instead of a rebuild.
        selvavel.proto.message.ResHeroNextQualityMsg msg = new selvavel.proto.message.ResHeroNextQualityMsg();
        ser.Deserialize(m, msg, msg.GetType());
        UIManager.instance.m_lastPanel.GetComponent<HeroDetailView>().model.nextQualityAttribute = GetNextQualityAttribute(msg);
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroShowNextAttr));
        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    #endregion

    #region 英雄图鉴
    private void OnReceiveHeroCollection(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("请求英雄图鉴返回", "#00f0ff");
        // m_reqHeroColType, set before the request is sent, decides how the reply is used. OpenUI
        // opens the collection panel. GetData refreshes the hero detail or stronger panel with
        // page code 0. In every case the last panel's InitPage then receives the message.
        ResHeroCollectionMsg msg = new ResHeroCollectionMsg();
        ser.Deserialize(m, msg, msg.GetType());

        if (UIManager.instance.m_reqHeroColType == HeroColReqType.OpenUI)
        {
            UIManager.instance.SetState(UIState.UI_HeroCollectionPanel, false);
        }
        else if (UIManager.instance.m_reqHeroColType == HeroColReqType.GetData)
        {
            if (UIManager.instance.uiState == UIState.UI_HeroDetailPanel ||
                UIManager.instance.uiState == UIState.UI_StrongerPanel)
            {
                UIManager.instance.m_lastPanel.GetComponent<View>().RefreshPage(new object[] { 0, msg });
            }
        }

        UIManager.instance.m_lastPanel.GetComponent<View>().InitPage(new object[] { msg });

        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    private void OnReceiveHeroCollectionActivity(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("激活英雄图鉴返回", "#00f0ff");
        // Result 1 raises the success event. Any other result is only logged, and the wait ends
        // either way.
        ResHeroCollectionActivityMsg msg = new ResHeroCollectionActivityMsg();
        ser.Deserialize(m, msg, msg.GetType());

        if (msg.result == 1)
        {
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroColActivitySuccess));
        }
        else
        {
            Debug.Log("激活失败");
        }
        if (GameManager.instrance.isWaitReceive)
        {
            GameManager.instrance.isWaitReceive = false;
        }
        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }
    #endregion

    #region 英雄重生（转换、激活）返回
    private void OnReceiveHeroRevive(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("英雄重生返回", "#00f0ff");
        // Type 0, when the UI exists, opens the revive panel from the pool with the returned items
        // and scale. Type 1 turns the returned items into reward entries and shows them. Other
        // types show nothing, and the wait ends in all cases.
        ResHeroRebirthMsg msg = new ResHeroRebirthMsg();
        ser.Deserialize(m, msg, msg.GetType());

        if (msg.type == 0 && null != UIManager.instance)
        {
            //转换到伙伴碎片界面
            GameObject panel = PoolManager.instrance.GetResource("UI_HeroRevivePanel", UIManager.instance.uiParent.transform, -1);
            // Unity's object check is false for null or a destroyed object, so no panel means
            // nothing is shown.
            if (panel)
            {
                HeroReviveView view = panel.GetComponent<HeroReviveView>();
                if (panel)
                {
                    view.InitReviveData(msg.returnItem, msg.scale);
                }
                view = null;
            }
            panel = null;
        }
        else if (msg.type == 1)
        {
            //激活伙伴
            List<ArenRewardItem> rewardList = new List<ArenRewardItem>();
            for (int i = 0; i < msg.returnItem.Count; i++)
            {
                ArenRewardItem info = new ArenRewardItem();
                // The wire type is cast to RewardType, and the item id and count are copied as
                // they are.
                info.type = (RewardType)msg.returnItem[i].type;
                info.id = msg.returnItem[i].itemId;
                info.itemNum = msg.returnItem[i].num;
                rewardList.Add(info);
                info = null;
            }
            // An empty item list shows no reward window.
            if (rewardList.Count > 0)
            {
                GameManager.instrance.GetShowRewardUI(UIManager.instance.hallView.transform, rewardList, null,
                    XMLManager.GetContentDSTplt(1854), string.Empty);
            }
            rewardList = null;
        }
        msg = null;
        m = null;

        GameManager.instrance.WaitServier(false);
    }
    #endregion

    /// <summary>
    /// 获取英雄升级
    /// </summary>
    /// <param name="p"></param>
    /// <returns></returns>
    private HeroBattleReward GetHeroReward(selvavel.proto.message.HeroRewardMsg p)
    {
        // Copies the level and experience values from before and after the level-up into a
        // HeroBattleReward.
        return new HeroBattleReward
        {
            uId = p.uId,
            addexp = p.addexp,
            beforeLv = p.beforeLv,
            beforeExp = p.beforeExp,
            nowLv = p.nowLv,
            nowExp = p.nowExp
        };
    }

    /// <summary>
    /// 获取英雄下一星级属性
    /// </summary>
    /// <param name="msg"></param>
    /// <returns></returns>
    private HeroNextStarAttribute GetNextStarAttribute(selvavel.proto.message.ResHeroNextAttributeMsg msg)
    {
        // Copies only the armor, attack and life values that the next-star preview uses.
        return new HeroNextStarAttribute
        {
            armor = msg.armor,
            attack = msg.attack,
            life = msg.life
        };
    }
    /// <summary>
    /// 获取英雄下一品质属性
    /// </summary>
    /// <param name="msg"></param>
    /// <returns></returns>
    private HeroNextQualityAttribute GetNextQualityAttribute(selvavel.proto.message.ResHeroNextQualityMsg msg)
    {
        // Copies the stat fields that the next-quality preview uses.
        return new HeroNextQualityAttribute
        {
            armor = msg.armor,

            attackDis = msg.attackDis,
            attackFrequency = msg.attackFrequency,
            dps = msg.dps,
            life = msg.life,
            moveSpeed = msg.moveSpeed
        };
    }

    #region ===获取未加入阵型的英雄属性

    /// <summary>
    /// 获取未加入阵型的英雄属性
    /// </summary>
    /// <param name="info"></param>
    /// <returns></returns>
    private HeroInfo GetUnBattleHeroAttribute(selvavel.proto.message.HeroInfoMsg info)
    {
        // Builds a HeroInfo from the wire message. Stats are copied, position is mapped to siteId
        // and nextStar is copied. Soul mark values are copied, or set to 0 when the block is
        // absent. Both skill lists are rebuilt as new SkillInfo objects that carry only skillId.
        HeroInfo heroInfo = new HeroInfo();
        heroInfo.heroId = info.heroId;
        heroInfo.uId = info.uId;
        heroInfo.level = info.level;
        heroInfo.inLine = info.inLine;
        heroInfo.exp = info.exp;
        heroInfo.star = info.star;
        heroInfo.life = info.life;
        heroInfo.attack = info.attack;
        heroInfo.armor = info.armor;
        heroInfo.arpLv = info.arpLv;
        heroInfo.hitLv = info.hitLv;
        heroInfo.dodgeLv = info.dodgeLv;
        heroInfo.criticaLv = info.criticaLv;
        heroInfo.criticalEffectLv = info.criticalEffectLv;
        heroInfo.parryLv = info.parryLv;
        heroInfo.attackFrequency = info.attackFrequency;
        heroInfo.dps = info.dps;
        heroInfo.restore = info.restore;
        heroInfo.quality = info.quality;
        // The wire field position becomes siteId, which decides lineup order when the hero lists
        // are sorted.
        heroInfo.siteId = info.position;
        heroInfo.attackDis = info.attackDis;
        heroInfo.moveSpeed = info.moveSpeed;
        heroInfo.hurtRefelectLv = info.hurtRefelectLv;
        heroInfo.hitRestore = info.hitRestore;
        heroInfo.attackspeedLv = info.attackSpeedLv;
        heroInfo.resilienceLv = info.resilienceLv;
        heroInfo.defAbility = info.defAbility;
        // Reads info.nextStar without a null check, so the message is expected to carry a
        // next-star block.
        heroInfo.nextStar = new HeroNextStarAttribute();
        heroInfo.nextStar.armor = info.nextStar.armor;
        heroInfo.nextStar.attack = info.nextStar.attack;
        heroInfo.nextStar.life = info.nextStar.life;
        // When the message has no soul mark block, every soul field is set to 0 so readers get
        // values in either case.
        if (info.soulMarkInfo != null)
        {
            heroInfo.soulStoneData.attackSoulLv = info.soulMarkInfo.attackSoulLv;
            heroInfo.soulStoneData.attackCultureTimes = info.soulMarkInfo.attackCultureTimes;
            heroInfo.soulStoneData.attackSoulPercentage = info.soulMarkInfo.attackSoulPercentage;
            heroInfo.soulStoneData.defenseSoulLv = info.soulMarkInfo.defenseSoulLv;
            heroInfo.soulStoneData.defenseCultureTimes = info.soulMarkInfo.defenseCultureTimes;
            heroInfo.soulStoneData.defenseSoulPercentage = info.soulMarkInfo.defenseSoulPercentage;
            heroInfo.soulStoneData.dailyCultureTimes = info.soulMarkInfo.dailyCultureTimes;
            heroInfo.soulStoneData.dailyDiamondCultureTimes = info.soulMarkInfo.dailyDiamondCultureTimes;
        }else
        {
            heroInfo.soulStoneData.attackSoulLv = 0;
            heroInfo.soulStoneData.attackCultureTimes = 0;
            heroInfo.soulStoneData.attackSoulPercentage = 0;
            heroInfo.soulStoneData.defenseSoulLv = 0;
            heroInfo.soulStoneData.defenseCultureTimes = 0;
            heroInfo.soulStoneData.defenseSoulPercentage = 0;
            heroInfo.soulStoneData.dailyCultureTimes = 0;
            heroInfo.soulStoneData.dailyDiamondCultureTimes = 0;
        }
        // Only skillId is carried over. An empty wire list gives an empty list, not null.
        List<SkillInfo> skillList = new List<SkillInfo>();
        int count = info.heroSkillInfo.Count;
        for (int i = 0; i < count; i++)
        {
            SkillInfo skillinfo = new SkillInfo();
            skillinfo.skillId = info.heroSkillInfo[i].skillId;
            skillList.Add(skillinfo);
        }
        heroInfo.skillList = skillList;

        // Inborn skills get their own list. OnReceiveHeroSkillUp replaces this list when a talent
        // skill is upgraded.
        List<SkillInfo> talentSkillList = new List<SkillInfo>();
        count = info.heroInbornSkillInfo.Count;
        for (int i = 0; i < count; i++)
        {
            SkillInfo skillinfo = new SkillInfo();
            skillinfo.skillId = info.heroInbornSkillInfo[i].skillId;
            talentSkillList.Add(skillinfo);
        }
        heroInfo.heroInbornSkillInfo = talentSkillList;

        heroInfo.combatPower = info.combatPower;

        heroInfo.type = info.type;
        heroInfo.halosId = info.halosId;
        heroInfo.useType = info.useType;
        return heroInfo;
    }
    #endregion
}
