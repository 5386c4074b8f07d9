/*
 * A task row in a task list: Awake caches the row's child widgets and hooks the button click, then
 * Init fills the row from a TaskInfo and its task template. Init shows the description, icon and
 * reward icons, styles the button for complete or incomplete, and writes a progress or
 * remaining-count label. Reward icons come from a growing list of pooled TaskRewardItem objects,
 * filled through a shared write cursor and reused across Init calls, with leftover slots hidden. A
 * click either sends a reward request for a completed task or calls ChangeUI, which opens the
 * screen named by the template's change_type after level or guide checks. Awake must run before
 * Init, because Init uses the cached widgets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;
using Object = UnityEngine.Object;


/// <summary>
/// Each instance keeps its reward widgets between Init calls, so a row can be filled again with
/// another task without creating new reward objects.
/// </summary>
public class TaskItem : MonoBehaviour {
    /// <summary>
    /// These widget references are set only in Awake and are read by Init and the click handler.
    /// </summary>
    UILabel m_taskDescLab;
    UILabel m_finishTimesLab;
    UISprite m_icon;
    UISprite m_buttonSpr;
    UILabel m_buttonLab;
    UIGrid m_rewardGrid;
    UISprite m_Bg;

    /// <summary>
    /// Reward widget cache: it only grows, and slot i is reused by the i-th shown reward on each
    /// Init; slots past the current reward count are deactivated rather than removed.
    /// </summary>
    List<TaskRewardItem> m_rewardList = new List<TaskRewardItem>();
    /// <summary>
    /// Copied from the template in Init and used by the click handler to choose the screen in
    /// ChangeUI when the task is not complete.
    /// </summary>
    int m_change_type;
    public TaskInfo m_taskInfo;
    /// <summary>
    /// Holds the last pooled object fetched while adding reward slots.
    /// </summary>
    GameObject obj;
    T_base_task_Template template;

    /// <summary>
    /// If any named child is missing, FindChild returns null and the following GetComponent call
    /// throws, so the prefab must contain all of these paths.
    /// </summary>
    void Awake() {
        m_taskDescLab = transform.FindChild("TaskDesc").GetComponent<UILabel>();
        m_finishTimesLab = transform.FindChild("FinishTimes").GetComponent<UILabel>();
        m_icon = transform.FindChild("Icon").GetComponent<UISprite>();
        m_buttonSpr = transform.FindChild("Button").GetComponent<UISprite>();
        m_buttonLab = m_buttonSpr.transform.FindChild("Label").GetComponent<UILabel>();
        m_rewardGrid = transform.FindChild("RewardTable").GetComponent<UIGrid>();
        m_Bg = transform.FindChild("Bg").GetComponent<UISprite>();
        // Assigning onClick replaces any handler already set on the button, so DoTask is the only
        // click handler registered here.
        UIEventListener.Get(m_buttonSpr.gameObject).onClick = DoTask;
    }

    /// <summary>
    /// Callers pass the row index to alternate backgrounds: index 0 gets common_black_bg, index 1
    /// gets common_black_bg2, index 2 gets common_black_bg again.
    /// </summary>
    public void Init(TaskInfo info, int index) {
        if (index % 2 == 0) {
            m_Bg.spriteName = "common_black_bg";
        }
        else {
            m_Bg.spriteName = "common_black_bg2";
        }
        m_taskInfo = info;
        // Every later lookup reads this template, so a taskId with no template breaks the rest of
        // Init.
        template = XMLManager.GetBaseTaskDsTplt(info.taskId);
        m_taskDescLab.text = template.task_content;
        m_change_type = template.change_type;
        m_icon.spriteName = template.pic;
        // j is the write cursor into m_rewardList, shared by every reward section below and
        // advanced by InitTaskRewardItem through ref, so reward order is equips, items, resources,
        // then exp.
        int count = 0;
        int j = 0;
        int id = 0;
        // Each equip entry is a pair [id, amount]; ids with no base equip template are skipped and
        // use no slot, and amounts of zero or less are dropped by InitTaskRewardItem.
        if (template.award_equip_list != null && 0 < template.award_equip_list.Count) {
            count = template.award_equip_list.Count;
            for (int i = 0; i < count; i++) {
                id = template.award_equip_list[i][0];
                if (XMLManager.baseEquipDS.HasTemplate(id)) {
                    InitTaskRewardItem(template.award_equip_list[i][1], RewardType.Equip, id, ref j);
                }
            }
        }

        // Same slot logic as InitTaskRewardItem written inline, but without the positive-amount
        // check, so an item entry with amount 0 still gets a slot.
        if (template.award_item_list != null && 0 < template.award_item_list.Count) {
            count = template.award_item_list.Count;
            for (int i = 0; i < count; i++) {
                id = template.award_item_list[i][0];
                if (XMLManager.baseItemDS.HasTemplate(id)) {
                    if (j >= m_rewardList.Count) {
                        obj = PoolManager.instrance.GetResource("UI_TaskRewardItem", m_rewardGrid.transform, LayerMask.NameToLayer("UI"));
                        m_rewardList.Add(obj.GetComponent<TaskRewardItem>());
                    }
                    else {
                        m_rewardList[j].gameObject.SetActive(true);
                    }
                    m_rewardList[j].Init(RewardType.Item, id, template.award_item_list[i][1].ToString());
                    j++;
                }
            }
        }
        // Resource amounts are read by position: 0 gold, 1 diamond, 2 honor, 3 magic stone, 4
        // essence; a list shorter than 5 shows none of them, and zero amounts are skipped.
        if (template.award_resource_list.Count >= 5) {
            InitTaskRewardItem(template.award_resource_list[0], RewardType.Gold, (int)Property.gold, ref j);
            InitTaskRewardItem(template.award_resource_list[1], RewardType.Diamond, (int)Property.diamond, ref j);
            InitTaskRewardItem(template.award_resource_list[2], RewardType.Honor, (int)Property.honor, ref j);
            InitTaskRewardItem(template.award_resource_list[3], RewardType.MagicStone, (int)Property.magicstone, ref j);
            InitTaskRewardItem(template.award_resource_list[4], RewardType.Essence, (int)Property.essence, ref j);
        }
        // Exp always comes last, and only shows when award_exp is above zero.
        InitTaskRewardItem(template.award_exp, RewardType.Exp, (int)Property.exp, ref j);

        // Hides slots left over from an earlier Init: if the last fill used 5 slots and this one
        // uses 3, slots 3 and 4 are deactivated.
        if (j < m_rewardList.Count) {
            count = m_rewardList.Count;
            for (int i = j; i < count; i++) {
                m_rewardList[i].gameObject.SetActive(false);
            }
        }
        // The grid layout is requested after a 0.1 second delay rather than at once.
        StartCoroutine(Reposition());

        // Completed tasks get the yellow button with text 771 and a gold progress color; others
        // get the blue button with text 756 and a white progress color.
        if (m_taskInfo.isComplete) {
            m_buttonSpr.spriteName = "common_yellow_btn";
            ComTool.SetLabel(m_buttonLab, 771);
            m_finishTimesLab.color = new Color(225f/255f, 215f/255f, 0f);
            m_buttonLab.effectColor = new Color(145f/255f, 73f/255f, 0f);
        }
        else {
            m_buttonSpr.spriteName = "common_blue_btn";
            ComTool.SetLabel(m_buttonLab, 756);
            m_buttonLab.effectColor = new Color(11f/255f, 92f/255f, 1f);
            m_finishTimesLab.color = Color.white;
        }

        // Repeatable tasks show the remaining count: with repeat_times 5 and repeatFinish 2, the
        // label is filled with 3.
        if (template.task_type == (int)TaskType.RepeatTask) {
            //每日任务
            ComTool.SetReplaceLabel(m_finishTimesLab, 661, template.repeat_times - info.repeatFinish);
        }
        else {
            // Otherwise, show done/target pairs with each done value capped at its target: doTimes
            // [3, 7] and finishedTimes [5, 5] give "( 3/5,5/5 )".
            int doTimes = 0;
            if (info.doTimes.Count > 0) {
                doTimes = info.doTimes[0];
            }
            if (info.finishedTimes.Count > 0) {
                int finishedTimes = info.finishedTimes[0];
                m_finishTimesLab.text = "( " + (doTimes > finishedTimes ? finishedTimes : doTimes) + "/" + finishedTimes;
                count = info.finishedTimes.Count;
                // Each later pair is appended, so every pair is shown on the label. doTimes is
                // read at the same index, so it must be at least as long as finishedTimes.
                for (int i = 1; i < count; i++) {
                    doTimes = info.doTimes[i];
                    finishedTimes = info.finishedTimes[i];
                    m_finishTimesLab.text += "," + (doTimes > finishedTimes ? finishedTimes : doTimes) + "/" + finishedTimes;
                }
                m_finishTimesLab.text += " )";
            }
            else {
                // With no targets the label is cleared, so text from an earlier Init does not stay
                // on the row.
                m_finishTimesLab.text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Coroutine started by Init; it sets repositionNow once after the wait, and the grid uses that
    /// flag to lay out its children again.
    /// </summary>
    IEnumerator Reposition() {
        yield return new WaitForSeconds(0.1f);
        m_rewardGrid.repositionNow = true;
    }

    /// <summary>
    /// Counts the heroes in GameManager.heroDic whose level is at least lv: levels 10, 20 and 30
    /// with lv 20 give 2.
    /// </summary>
    int CheckHeroLevelNum(int lv) {
        int num = 0;
        foreach (var item in GameManager.heroDic) {
            if (item.Value.level >= lv) {
                num++;
            }
        }
        return num;
    }

    /// <summary>
    /// Adds one reward at cursor num only when source is above zero: it takes a new pooled object
    /// when num is past the list end, or reactivates the existing slot, then fills it and advances
    /// num.
    /// </summary>
    void InitTaskRewardItem(int source, RewardType type, int id, ref int num) {
        if (0 < source) {
            if (num >= m_rewardList.Count) {
                obj = PoolManager.instrance.GetResource("UI_TaskRewardItem", m_rewardGrid.transform, LayerMask.NameToLayer("UI"));
                m_rewardList.Add(obj.GetComponent<TaskRewardItem>());
            }
            else {
                m_rewardList[num].gameObject.SetActive(true);
            }
            m_rewardList[num].Init(type, id, source.ToString());
            num++;
        }
    }

    /// <summary>
    /// The parameter is the clicked object; it hides the obj field and is not read.
    /// </summary>
    void DoTask(GameObject obj) {
        if (m_taskInfo.isComplete) {
            Debugger.Log("领取奖励", "#ff00f0");
            // A completed task only sends the request here; the row is not changed until Init runs
            // again.
            TcpSend.ReqTaskInfo(m_taskInfo.taskId);
        }
        else {
            Debugger.Log("前往做任务", "#ff00f0");
            ChangeUI(m_change_type);
        }
    }

    /// <summary>
    /// type is cast to TaskType, so an unmatched value does nothing; most cases read an open level
    /// from config_value[0] and, when the player is below it, show a fly text and stop.
    /// </summary>
    void ChangeUI(int type) {
        int lv;
        switch ((TaskType)type) {
            case TaskType.None://0
                break;
            case TaskType.InstanceUI://副本页面
                // Instance screens need at least one hero in the lineup; otherwise fly text 717 is
                // shown.
                if (GameManager.lineUpHeroList.Count == 0) {//判断阵型是否布阵
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(717));
                    return;
                }
                // Tasks whose taskType is Daily.Norm open the general map panel; others open the
                // map at a chosen chapter.
                if (m_taskInfo.taskType == (int)Daily.Norm) {
                    UIManager.instance.SetState(UIState.UI_MapPanel_new);
                }
                else {
                    T_base_task_Template temp = XMLManager.GetBaseTaskDsTplt(m_taskInfo.taskId);
                    int chapter = 0;
                    // If the first demand's first value is 2, the chapter is its second value
                    // divided by 100 with integer division (305 gives chapter 3); otherwise the
                    // chapter of the highest known instance is used.
                    if (temp.demand_list[0][0] != 2) {
                        int id = 0;
                        // The first entry seeds id, and later entries replace it only with a
                        // larger id; with an empty instanceDic the chapter stays 0.
                        foreach (KeyValuePair<int, InstacneInfo> pair in GameManager.instanceDic) {
                            if (id == 0) {
                                id = pair.Value.id;
                                chapter = XMLManager.GetbaseInstanceDSTplt(pair.Value.id).chapter[0];
                            }
                            else {
                                if (pair.Value.id > id) {
                                    id = pair.Value.id;
                                    chapter = XMLManager.GetbaseInstanceDSTplt(pair.Value.id).chapter[0];
                                }
                            }
                        }
                    }
                    else {
                        chapter = temp.demand_list[0][1] / 100;
                    }
                    // The chapter id and Drop enter state are stored on GameManager before the map
                    // panel opens; a closed chapter shows fly text 841 instead.
                    if (GameManager.instrance.IsChapterOpen(chapter)) {
                        GameManager.instrance.curChapterMapId = chapter;
                        GameManager.instrance.mapEnterState = MapEnterState.Drop;
                        UIManager.instance.SetState(UIState.UI_MapPanel);
                    }
                    else {
                        UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(841));
                    }
                }
                break;
            // Each shop case sets m_ShopEnums before RequestStoreMsg, so the store request goes
            // out with this shop already chosen.
            case TaskType.GoldUI://声望商店
                GameManager.instrance.m_ShopEnums = ShopList.ShopReputation;
                TcpSend.RequestStoreMsg();
                break;
            case TaskType.DiamondUI://钻石商店
                GameManager.instrance.m_ShopEnums = ShopList.ShopDiamond;
                TcpSend.RequestStoreMsg();
                break;
            case TaskType.AwardUI://奖券商店
                GameManager.instrance.m_ShopEnums = ShopList.ShopLottery;
                TcpSend.RequestStoreMsg();
                break;
            case TaskType.EquipUI://装备页面
                UIManager.instance.SetState(UIState.UI_EquipPanel);
                break;
            case TaskType.HeroUI://选择英雄
                // The function state is set before the request, the same as in the OtcSkillUI
                // case.
                UIManager.funcState = UIFunction.ChooseHeroBag;
                TcpSend.ReqPlayerSkillPointMsg(1);
                break;
            case TaskType.PVPUI://竞技场
                // A player below ArenaNeedLevel sees content 821 with the required level filled
                // in; otherwise isArenaBack is cleared before the arena request.
                lv = XMLManager.GetBaseConfigDSTplt("ArenaNeedLevel").config_value[0];
                if (GameManager.uInfo.level < lv) {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(821), lv));
                    return;
                }
                UIManager.instance.isArenaBack = false;
                TcpSend.ReqMyArenaInfo();
                break;
            case TaskType.ActiveUI://活动界面
                UIManager.instance.hallView.DoOpenInterface(UIManager.instance.hallView.m_AddDynamicBtn);
                break;
            case TaskType.PacketUI://背包界面
                UIManager.instance.SetState(UIState.UI_Bag);
                break;
            case TaskType.LadderUI://阶梯
                // Level gates use each feature's own config key and content id: LadderLevel with
                // 633, CopterNeedLevel with 820.
                lv = XMLManager.GetBaseConfigDSTplt("LadderLevel").config_value[0];
                if (GameManager.uInfo.level < lv) {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(633), lv));
                    return;
                }
                TcpSend.ReqLadderData();
                break;
            case TaskType.ChuangUI://闯天关
                lv = XMLManager.GetBaseConfigDSTplt("CopterNeedLevel").config_value[0];
                if (GameManager.uInfo.level < lv) {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(820), lv));
                    return;
                }
                TcpSend.ReqCopterInfo();
                break;
            case TaskType.FirendUI://好友界面
                GameManager.instrance.reqFriendType = ReqFriendInfoType.EnterFriend;
                TcpSend.ReqShowFriendInfo();
                break;
            case TaskType.ArmyUI://阵型界面
                UIManager.instance.SetState(UIState.UI_ArmyDetailPanel);
                break;
            case TaskType.ChangeGold://兑换金币
                UIManager.instance.hallView.DoOpenInterface(UIManager.instance.hallView.m_AddGoldBtn);
                break;
            case TaskType.OtcSkillUI://仙风宝库
                // Returns without any message when the openSkillsUpgrade guide check fails.
                if (!UITool.CheckGuideIsOpen("openSkillsUpgrade")) {
                    return;
                }
                UIManager.funcState = UIFunction.ChooseHeroBag;
                TcpSend.ReqPlayerSkillPointMsg(1);
                break;
            case TaskType.WorldTree://世界树
                // After the openWorldTreeLevel check, the request is also sent only at player
                // level 28 or above.
                lv = XMLManager.GetBaseConfigDSTplt("openWorldTreeLevel").config_value[0];
                if (GameManager.uInfo.level < lv) {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(893), lv));
                    return;
                }
                if (GameManager.uInfo.level >= 28) {
                    TcpSend.RequestWorldTreeShow(0, true);
                }
                break;
            case TaskType.MineUI://神矿
                lv = XMLManager.GetBaseConfigDSTplt("openMineLevel").config_value[0];
                if (GameManager.uInfo.level < lv) {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(904), lv));
                    return;
                }
                TcpSend.ReqGodeMineShow();
                break;
            case TaskType.EliterUI://精英讨伐
                UIManager.instance.SetState(UIState.UI_ElitePlane);
                break;
            case TaskType.RelicUI:  //遗迹
                // Uses relicwarOpenLevel; below it, content 439 is shown with the level.
                int levelReicw = XMLManager.GetBaseConfigDSTplt("relicwarOpenLevel").config_value[0];
                if (GameManager.uInfo.level >= levelReicw)
                {
                    TcpSend.ReqRelicwarList(0);
                }
                else
                {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(439), levelReicw));
                }
                break;
            case TaskType.AbyssExploration: //远古深渊 
                {
                    // This fly text is shown without the required level filled in.
                    int exploreLevel = XMLManager.GetBaseConfigDSTplt("ExploreOpenLv").config_value[0];
                    if (GameManager.uInfo.level< exploreLevel)
                    {
                        UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(6138));
                        return  ;
                    }
                    TcpSend.ReqExploreInfo(1);
                }
                break;
            case TaskType.GemHangup:
                // When the openAutoOutput guide check passes, the request type is set to Hall
                // before the request, and an active special guide has its forced click closed.
                if (UITool.CheckGuideIsOpen("openAutoOutput"))
                {
                    UIManager.instance.m_gemHangUpReqType = ActivityRequestType.Hall;
                    TcpSend.ReqGameHangUpShow(true);
                    if (GuideManager.instance.m_OpebSpecialGuide)
                    {
                        GuideManager.instance.CloseNeedClick();
                    }
                }
                else
                {
                    return;
                }
                break;
            case TaskType.ShopRuin://遗迹商店
                // Shares the relicwarOpenLevel key with RelicUI, but opens the relic shop panel
                // directly with ShopRuin selected.
                int levelReic = XMLManager.GetBaseConfigDSTplt("relicwarOpenLevel").config_value[0];
                if (GameManager.uInfo.level >= levelReic)
                {
                    GameManager.instrance.m_ShopEnums = ShopList.ShopRuin;
                    UIManager.instance.SetState(UIState.UI_RelicShopPanel);
                }
                else
                {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1380), levelReic));
                }
                break;
            case TaskType.TeamInstance:  //组队副本
                // Gated by TeamOpenLv; below it, content 904 is shown with the level.
                int level8 = XMLManager.GetBaseConfigDSTplt("TeamOpenLv").config_value[0];
                if (GameManager.uInfo.level < level8)
                {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(904), level8));
                    return;
                }
                else
                {
                    TcpSend.ReqTeamRoomEnter();
                }
                break;
            case TaskType.MoShouBattle:  //魔兽战役
                lv = XMLManager.GetBaseConfigDSTplt("CampwarOpenLv").config_value[0];
                if (GameManager.uInfo.level< lv)
                {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1642), lv));
                    return;
                }
                Debugger.Log("阵营","#00ff00");
                TcpSend.ReqApplyInfos();
                break;
            case TaskType.Union:
                // Above gangOpenLevel, a player with gangId 0 gets the gang list request;
                // otherwise the gang info is requested with the player's id.
                int level= XMLManager.GetBaseConfigDSTplt("gangOpenLevel").config_value[0];
                if (GameManager.uInfo.level >= level)
                {
                    if (GameManager.uInfo.gangId == 0)
                    { 
                        TcpSend.ReqGangList(0, 1, string.Empty);
                    }
                    else
                    {
                        TcpSend.ReqGangInfo(GameManager.uInfo.playerId);
                    }
                }
                else
                {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1500), level));
                }
                break;
            case TaskType.HeroAchievement:  //武将成就
                // The request type is set to OpenUI before the collection request goes out.
                int level10 = XMLManager.GetBaseConfigDSTplt("CollectionOpenLv").config_value[0];
                if (GameManager.uInfo.level < level10)
                {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1380), level10));
                    return;
                }
                    UIManager.instance.m_reqHeroColType = HeroColReqType.OpenUI;
                    TcpSend.ReqHeroCollection();
                break;
            case TaskType.SoulMuse:
                // Gated by SoulMarkOpenLv before the soul mark panel opens.
                int soulMark = XMLManager.GetBaseConfigDSTplt("SoulMarkOpenLv").config_value[0];
                if (GameManager.uInfo.level < soulMark)
                {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1642), soulMark));
                    return;
                }
                    UIManager.instance.SetState(UIState.UI_SoulMarkPanle);
                break;
            case TaskType.ArmyTrain://武将培养
                // SetState runs first, and the ArmyDetailView is then taken from m_lastPanel to
                // open its training view.
                UIManager.instance.SetState(UIState.UI_ArmyDetailPanel);
                UIManager.instance.m_lastPanel.GetComponent<ArmyDetailView>().ShowAttTrainView(null);
                break;
            case TaskType.DeepHeart: //深海之心
                // No level or guide check applies to this case.
                TcpSend.ReqExploreHeartInfo();
                break; 
        }
    }
}
