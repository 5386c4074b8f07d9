/*
 * Fills one row of a task list with a task's description, icon, rewards, progress and a single
 * action button, and handles that button. Awake caches the child widgets by name and binds the
 * button to DoTask. Init must run with a TaskInfo before the button is clicked, because DoTask and
 * ChangeUI read the m_taskInfo and template it stores. Reward slots are pooled TaskRewardItem
 * objects kept in m_rewardList and reused across Init calls, and slots left over are hidden. A
 * click either asks the server for the reward of a completed task or opens another screen chosen
 * by the template's change_type; finish and Reset only switch the finished display on or off.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HalfPriceItem : MonoBehaviour
{
    //任务描述
    private UILabel m_taskDescLab;
    //任务完成度
    private UILabel m_finishTimesLab;
    //任务图标
    private UISprite m_icon;
    //领取/前往按钮
    private UISprite m_buttonSpr;
    //按钮上的文字
    private UILabel m_buttonLab;
    //奖励物品列表
    private UIGrid m_rewardGrid;
    //Bg
    private UISprite m_Bg;
    /// <summary>
    /// Copied from template.change_type in Init and handed to ChangeUI on click, where it is cast
    /// to TaskType.
    /// </summary>
    private int m_change_type;
    //任务数据
    public TaskInfo m_taskInfo;
    //物品列表
    private List<TaskRewardItem> m_rewardList = new List<TaskRewardItem>();

    /// <summary>
    /// Holds only the object most recently taken from the pool, read right after GetResource to
    /// grab its TaskRewardItem.
    /// </summary>
    private GameObject obj;
    /// <summary>
    /// Set by Init and read again by DoTask for need_level, so a click before any Init would fail
    /// on a null reference.
    /// </summary>
    private T_base_task_Template template;
    private UILabel m_score;
    /// <summary>
    /// Finished marker: finish shows it, while Init and Reset hide it.
    /// </summary>
    private GameObject m_finsh;

    /// <summary>
    /// Only finish sets this true; Init and Reset clear it, so it reflects whether finish ran since
    /// the last Init or Reset.
    /// </summary>
    public bool m_finshTag = false;
    /// <summary>
    /// Init sets this only on the not-yet-complete path; Reset clears it.
    /// </summary>
    public bool m_canNot = false;    //任务不可领取是显示不亮

    private void Awake()
    {
        // FindChild returns null for a missing child name, so a prefab lacking any of these
        // children throws here.
        m_taskDescLab = transform.FindChild("TaskDesc").GetComponent<UILabel>();
        m_finishTimesLab = transform.FindChild("FinishTimes").GetComponent<UILabel>();
        m_icon = transform.FindChild("Icon").GetComponent<UISprite>();
        m_buttonSpr = transform.FindChild("Button").GetComponent<UISprite>();
        m_buttonLab = m_buttonSpr.transform.FindChild("Label").GetComponent<UILabel>();
        m_rewardGrid = transform.FindChild("RewardTable").GetComponent<UIGrid>();
        m_Bg = transform.FindChild("Bg").GetComponent<UISprite>();
        m_score = transform.FindChild("score").GetComponent<UILabel>();
        m_finsh = transform.FindChild("finish").gameObject;

        // Assignment with = replaces any click handler already on that listener rather than adding
        // another.
        UIEventListener.Get(m_buttonSpr.gameObject).onClick = DoTask;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init(TaskInfo info, int index)
    {
        // These four lines undo what finish did, since the same row object can be shown again for
        // another task.
        m_finshTag = false;
        m_finsh.SetActive(false);
        m_finishTimesLab.gameObject.SetActive(true);
        m_buttonSpr.gameObject.SetActive(true);
        //init bg
        if (index % 2 == 0)
        {
            // Rows alternate backgrounds by index parity: index 0, 2, 4 get this sprite and 1, 3,
            // 5 get the other.
            m_Bg.spriteName = "common_black_bg";
        }
        else
        {
            m_Bg.spriteName = "common_black_bg2";
        }

        m_taskInfo = info;

        // Everything below reads this template, so a taskId with no template entry makes Init
        // throw.
        template = XMLManager.GetBaseTaskDsTplt(info.taskId);

        m_taskDescLab.text = template.task_content;
        m_change_type = template.change_type;
        m_icon.spriteName = template.pic;

        // Index 1 of award_resource_list is the diamond amount (the Diamond reward below); the lookup
        // throws if the list has fewer than two entries.
        ComTool.SetReplaceLabel(m_score, 1927, template.award_resource_list[1]);


        // rewardIndex counts the reward slots used so far; it is passed by ref through every
        // reward kind, so the order here is the order shown in the grid.
        int countNum = 0;
        int rewardIndex = 0;
        int itemId = 0;
        // Each equip entry is a pair: [0] is the equip id and [1] the count; ids with no equip
        // template are skipped without using a slot, and InitTaskRewardItem also skips counts of
        // zero or less.
        if (template.award_equip_list != null && 0 < template.award_equip_list.Count)//装备
        {
            countNum = template.award_equip_list.Count;
            for (int i = 0; i < countNum; i++)
            {
                itemId = template.award_equip_list[i][0];
                if (!XMLManager.baseEquipDS.HasTemplate(itemId)) { continue; }
                InitTaskRewardItem(template.award_equip_list[i][1], RewardType.Equip, itemId, ref rewardIndex);
            }
        }

        // Item rewards repeat the slot logic of InitTaskRewardItem inline, with one difference:
        // the count is not checked, so an item with count 0 still takes a slot and shows "0".
        if (template.award_item_list != null && 0 < template.award_item_list.Count)//物品
        {
            countNum = template.award_item_list.Count;
            for (int i = 0; i < countNum; i++)
            {
                itemId = template.award_item_list[i][0];
                if (!XMLManager.baseItemDS.HasTemplate(itemId)) { continue; }

                if (rewardIndex >= m_rewardList.Count)
                {
                    // A new pooled object is parented under the grid on the UI layer; it is
                    // appended, so its index equals rewardIndex.
                    obj = PoolManager.instrance.GetResource("UI_TaskRewardItem", m_rewardGrid.transform, LayerMask.NameToLayer("UI"));
                    m_rewardList.Add(obj.GetComponent<TaskRewardItem>());
                }
                else
                {
                    m_rewardList[rewardIndex].gameObject.SetActive(true);
                }
                m_rewardList[rewardIndex].Init(RewardType.Item, itemId, template.award_item_list[i][1].ToString());
                rewardIndex++;
            }
        }

        // The five resource amounts are read only when the list has at least five entries, and
        // each gets a slot only when positive. For example [0, 50, 0, 0, 0] adds a single Diamond
        // slot showing "50".
        if (template.award_resource_list.Count >= 5)
        {
            InitTaskRewardItem(template.award_resource_list[0], RewardType.Gold, 10000, ref rewardIndex);
            InitTaskRewardItem(template.award_resource_list[1], RewardType.Diamond, 20000, ref rewardIndex);
            InitTaskRewardItem(template.award_resource_list[2], RewardType.Honor, 30000, ref rewardIndex);
            InitTaskRewardItem(template.award_resource_list[3], RewardType.MagicStone, 40000, ref rewardIndex);
            InitTaskRewardItem(template.award_resource_list[4], RewardType.Essence, 60000, ref rewardIndex);
        }
        // Exp is always offered, but InitTaskRewardItem adds no slot when award_exp is zero or
        // less.
        InitTaskRewardItem(template.award_exp, RewardType.Exp, 2, ref rewardIndex);
        if (template.award_active > 0)
        {
            InitTaskRewardItem(template.award_active, RewardType.Vitality, 70000, ref rewardIndex);
        }

        // Slots from an earlier, longer reward list are hidden, not removed. If the last Init used
        // 6 slots and this one uses 4, slots 4 and 5 are deactivated and kept for reuse.
        if (rewardIndex < m_rewardList.Count)
        {
            countNum = m_rewardList.Count;
            for (int i = rewardIndex; i < countNum; i++)
            {
                m_rewardList[i].gameObject.SetActive(false);
            }
        }
        // Each Init starts its own coroutine, so rapid re-inits can queue several delayed
        // repositions.
        StartCoroutine(Reposition());

        //领取按钮的显示效果
        m_buttonSpr.color = Color.white;
        // A completed task gets the yellow button with text 771; otherwise the blue button with
        // text 756 is used, and the level check below may dim it.
        if (m_taskInfo.isComplete)
        {
            m_buttonSpr.spriteName = "common_yellow_btn";
            ComTool.SetLabel(m_buttonLab, 771);
            m_finishTimesLab.color = new Color(0.88235295f, 0.84313726f, 0.00000000f);
            m_buttonLab.effectColor = new Color(0.56862748f, 0.28627452f, 0.00000000f);
        }
        else
        {
            m_buttonSpr.spriteName = "common_blue_btn";
            ComTool.SetLabel(m_buttonLab, 756);
            m_buttonLab.effectColor = new Color(0.04313726f, 0.36078432f, 1f);
            m_finishTimesLab.color = Color.white;
            // m_canNot is reset for each task, and the button colour set to black below is
            // restored to white earlier in this method.
            m_canNot = false;
            // The black tint is read back by DoTask as the level lock, so the colour itself
            // carries state between Init and a click.
            if (GameManager.uInfo.level < template.need_level)
            {
                //按钮变灰
                m_buttonSpr.color = Color.black;
                m_canNot = true;
            }
        }

        //进度描述方式
        if (template.task_type == 2)
        {
            //日常任务显示次数
            ComTool.SetReplaceLabel(m_finishTimesLab, 661, template.repeat_times - info.repeatFinish);
        }
        else
        {
            // Non-daily progress shows one done/needed pair per condition, with done capped at
            // needed. For example doTimes [7, 1] and finishedTimes [5, 3] give "( 5/5 ),1/3": the
            // first pair is in parentheses and the rest follow it after commas.
            int isdoTimes = 0;
            if (info.doTimes.Count > 0)
            {
                // An empty doTimes counts as 0 done for the first pair only.
                isdoTimes = info.doTimes[0];
            }
            if (info.finishedTimes.Count > 0)
            {
                int ff = info.finishedTimes[0];
                m_finishTimesLab.text = "( " + (isdoTimes > ff ? ff : isdoTimes) + "/" + ff + " )";
                countNum = info.finishedTimes.Count;
                // The loop runs over finishedTimes' count but indexes doTimes too, so doTimes must
                // have at least as many entries once there is more than one condition.
                for (int i = 1; i < countNum; i++)
                {
                    isdoTimes = info.doTimes[i];
                    ff = info.finishedTimes[i];
                    m_finishTimesLab.text += "," + (isdoTimes > ff ? ff : isdoTimes) + "/" + ff;
                }
            }
            else
            {
                // With no conditions the progress label is blank.
                m_finishTimesLab.text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Waits 0.1 seconds so the grid's children have been activated and set up before repositionNow
    /// asks the grid to lay them out again.
    /// </summary>
    private IEnumerator Reposition()
    {
        yield return new WaitForSeconds(0.1f);
        m_rewardGrid.repositionNow = true;
    }

    /// <summary>
    /// 计算英雄强化达到特定等级的个数
    /// </summary>
    private int CheckHeroLevelNum(int lv)
    {
        // Counts heroes in GameManager.heroDic whose level is at least lv. For example hero levels
        // 3, 5 and 8 with lv 5 give 2.
        int num = 0;
        foreach (var info in GameManager.heroDic)
        {
            if (info.Value.level >= lv)
            {
                num++;
            }
        }
        return num;
    }

    //初始化任务奖励
    private void InitTaskRewardItem(int source, RewardType type, int id, ref int num)
    {
        // Adds a slot only for a positive amount, otherwise num is left as is. Since num grows by
        // one per slot and slots are appended one at a time, num never exceeds the list's count,
        // so the Add below always lands at index num.
        if (0 < source)
        {
            if (num >= m_rewardList.Count)
            {
                obj = PoolManager.instrance.GetResource("UI_TaskRewardItem", m_rewardGrid.transform, LayerMask.NameToLayer("UI"));
                m_rewardList.Add(obj.GetComponent<TaskRewardItem>());
            }
            else
            {
                m_rewardList[num].gameObject.SetActive(true);
            }

            string str = source.ToString();
            m_rewardList[num].Init(type, id, str);
            num++;
        }
    }

    /// <summary>
    /// 前往做任务/领取奖励
    /// </summary>
    private void DoTask(GameObject obj)
    {
        // A completed task claims its reward through ReqTaskInfo; otherwise the click either shows
        // the level message or navigates.
        if (m_taskInfo.isComplete)
        {
            //领取奖励
            Debugger.Log("领取奖励", "#ff00f0");
            // While the guide is at path 19 step 4, its forced-click prompt is closed and a
            // progress record for step 5 (stepIndex + 1) is sent along with the claim; in any
            // other guide state the claim carries null.
            if (GuideManager.instance.pathIndex == 19 && GuideManager.instance.stepIndex == 4)
            {
                GuideManager.instance.CloseNeedClick();
                RecordNoviceProcess temGui = new RecordNoviceProcess();
                temGui.pathIndex = GuideManager.instance.pathIndex;
                temGui.stepIndex = GuideManager.instance.stepIndex + 1;
                temGui.type = 0;
                TcpSend.ReqTaskInfo(m_taskInfo.taskId, temGui);
            }
            else
            {
                TcpSend.ReqTaskInfo(m_taskInfo.taskId, null);
            }
        }
        else
        {
            // Black is set only by Init's level check, so this branch means the player's level is
            // below need_level; the message is need_level followed by content text 1935.
            if (m_buttonSpr.color == Color.black)
            {
                //等级不足
                UIManager.instance.CreateFlyText(template.need_level + XMLManager.GetContentDSTplt(1935));
            }
            else
            {
                //前往做任务
                Debugger.Log("前往做任务", "#ff00f0");
                ChangeUI(m_change_type);
            }
        }
    }

    /// <summary>
    /// Type : 1主界面, 2英雄界面, 3金币界面, 4钻石界面, 5奖励界面, 6装备界面, 7野外界面, 8竞技场
    /// 9冒险界面, 10消耗界面, 11限时挑战界面, 12世界BOSS界面
    /// </summary>
    private void ChangeUI(int type)
    {
        int temLv = 0;
        int chapterId = 0;
        // An int with no matching case, TaskType.None included, makes ChangeUI do nothing.
        switch ((TaskType)type)
        {
            case TaskType.None:
                break;
            case TaskType.InstanceUI:
                // An empty hero lineup blocks entry to instances and shows text 717 instead.
                if (GameManager.lineUpHeroList.Count == 0)
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(717));
                }
                else
                {
                    // Task type 3 goes straight to the newer map panel, without choosing a
                    // chapter.
                    if (m_taskInfo.taskType == 3)
                    {
                        //进入地图界面
                        UIManager.instance.SetState(UIState.UI_MapPanel_new);
                    }
                    else
                    {
                        T_base_task_Template taskNew = XMLManager.GetBaseTaskDsTplt(m_taskInfo.taskId);
                        // When the first demand's kind is not 2, the chapter comes from the
                        // player's highest instance id; otherwise it comes from the demand's value
                        // divided by 100, so with integer division 30512 gives chapter 305.
                        if (taskNew.demand_list[0][0] != 2)
                        {
                            //查找当前玩家进度最大的一章
                            int tempMaxId = 0;
                            // tempMaxId 0 marks that nothing has been picked yet, so the first
                            // entry is always taken and later ones only when their id is larger;
                            // an empty instanceDic leaves chapterId at 0.
                            foreach (var info in GameManager.instanceDic)
                            {
                                if (tempMaxId == 0)
                                {
                                    tempMaxId = info.Value.id;
                                    chapterId = XMLManager.GetbaseInstanceDSTplt(info.Value.id).chapter[0];
                                }
                                else
                                {
                                    if (info.Value.id > tempMaxId)
                                    {
                                        tempMaxId = info.Value.id;
                                        chapterId = XMLManager.GetbaseInstanceDSTplt(info.Value.id).chapter[0];
                                    }
                                }
                            }
                        }
                        else
                        {
                            chapterId = taskNew.demand_list[0][1] / 100;
                        }
                        // The chapter id and drop enter state are stored on GameManager before the
                        // map panel opens; a closed chapter shows text 841 instead.
                        if (GameManager.instrance.IsChapterOpen(chapterId))
                        {
                            GameManager.instrance.curChapterMapId = chapterId;
                            GameManager.instrance.mapEnterState = MapEnterState.Drop;
                            //进入地图界面
                            UIManager.instance.SetState(UIState.UI_MapPanel);
                        }
                        else
                        {
                            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(841));
                        }
                    }
                }
                break;
            // The three shop cases store the shop kind on GameManager before sending the store
            // request.
            case TaskType.GoldUI:
                //进入声望兑换界面
                GameManager.instrance.m_ShopEnums = ShopList.ShopReputation;
                TcpSend.RequestStoreMsg();
                break;
            case TaskType.DiamondUI:
                //进入钻石兑换界面
                GameManager.instrance.m_ShopEnums = ShopList.ShopDiamond;
                TcpSend.RequestStoreMsg();
                break;
            case TaskType.AwardUI:
                //进入抽奖界面
                GameManager.instrance.m_ShopEnums = ShopList.ShopLottery;
                TcpSend.RequestStoreMsg();
                break;
            case TaskType.EquipUI:
                //进入装备界面
                UIManager.instance.SetState(UIState.UI_EquipPanel,false);
                break;
            case TaskType.HeroUI:
                //进入英雄界面
                UIManager.funcState = UIFunction.ChooseHeroBag;
                TcpSend.ReqPlayerSkillPointMsg(1);
                break;
            case TaskType.PVPUI:
                //进入竞技场
                temLv = XMLManager.GetBaseConfigDSTplt("ArenaNeedLevel").config_value[0];
                if (GameManager.uInfo.level < temLv)
                {
                    //等级不足
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(821), temLv));
                    return;
                }
                UIManager.instance.isArenaBack = false;
                TcpSend.ReqMyArenaInfo();
                break;
            case TaskType.ActiveUI:
                //进入活跃度界面
                UIManager.instance.hallView.DoOpenInterface(UIManager.instance.hallView.m_AddDynamicBtn);
                break;
            case TaskType.PacketUI:
                //进入背包界面
                UIManager.instance.SetState(UIState.UI_Bag);
                break;
            case TaskType.LadderUI:
                //进入天梯挑战界面天天
                temLv = XMLManager.GetBaseConfigDSTplt("LadderLevel").config_value[0];
                if (GameManager.uInfo.level < temLv)
                {
                    //等级不足
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(633), temLv));
                    return;
                }
                TcpSend.ReqLadderData();
                break;
            case TaskType.ChuangUI:
                //进入创造之塔界面
                temLv = XMLManager.GetBaseConfigDSTplt("CopterNeedLevel").config_value[0];
                if (GameManager.uInfo.level < temLv)
                {
                    //等级不足
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(820), temLv));
                    return;
                }
                TcpSend.ReqCopterInfo();
                break;
            case TaskType.FirendUI:
                //进入好友界面
                GameManager.instrance.reqFriendType = ReqFriendInfoType.EnterFriend;
                TcpSend.ReqShowFriendInfo();
                break;
            case TaskType.ArmyUI:
                //进入兵团
                UIManager.instance.SetState(UIState.UI_ArmyDetailPanel);
                break;
            case TaskType.ChangeGold:
                UIManager.instance.hallView.DoOpenInterface(UIManager.instance.hallView.m_AddGoldBtn);
                break;
            case TaskType.OtcSkillUI:
                // Only continues when the guide check for "openSkillsUpgrade" passes, then does
                // the same as HeroUI.
                if (!UITool.CheckGuideIsOpen("openSkillsUpgrade")) { break; }
                UIManager.funcState = UIFunction.ChooseHeroBag;
                TcpSend.ReqPlayerSkillPointMsg(1);
                break;
            case TaskType.WorldTree:
                temLv = XMLManager.GetBaseConfigDSTplt("openWorldTreeLevel").config_value[0];
                if (GameManager.uInfo.level < temLv)
                {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(893), temLv));
                    return;
                }
                // A second, fixed level check: a player who passes the config gate but is below
                // level 28 gets neither a request nor a message.
                if (GameManager.uInfo.level >= 28)
                {
                    TcpSend.RequestWorldTreeShow(0, true, ActivityRequestType.Hall);
                }
                break;
            case TaskType.MineUI:
                temLv = XMLManager.GetBaseConfigDSTplt("openMineLevel").config_value[0];
                if (GameManager.uInfo.level < temLv)
                {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(904), temLv));
                    return;
                }
                TcpSend.ReqGodeMineShow();
                break;
            case TaskType.EliterUI:
                //进入英雄副本界面
                UIManager.instance.SetState(UIState.UI_ElitePlane);
                break;
            case TaskType.RelicUI:
                //进入荣耀证明，随后根据该返回值进入神器战争界面
                int level = XMLManager.GetBaseConfigDSTplt("relicwarOpenLevel").config_value[0]; //激活等级；
                if (GameManager.uInfo.level >= level)
                {
                    TcpSend.ReqRelicwarList(ConstanceKey.COMMEN_ZERO);
                }
                else
                {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(439), level));
                }
                break;
            case TaskType.AbyssExploration:
                //进入深渊探险前的验证
                int exploreLv = XMLManager.GetBaseConfigDSTplt("ExploreOpenLv").config_value[0];
                if (GameManager.uInfo.level < exploreLv)
                {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(6033), exploreLv));
                    return;
                }

                TcpSend.ReqExploreInfo(1);
                break;
            case TaskType.GemHangup:
                //魔石挂机
                if (m_taskInfo.taskId == 100018 && GameManager.instrance.GetItemNum(249) == 0)
                {
                    UIManager.instance.BuygemHangUp = true;
                }
                if (UITool.CheckGuideIsOpen("openAutoOutput") == true)
                {
                    UIManager.instance.m_gemHangUpReqType = ActivityRequestType.Hall;
                    TcpSend.ReqGameHangUpShow(true);
                    // The special-guide click prompt is closed only after the hang-up request is
                    // sent.
                    if (GuideManager.instance.m_OpebSpecialGuide) { GuideManager.instance.CloseNeedClick(); }
                }
                break;
            case TaskType.ShopRuin:
                //遗物商店
                if (m_taskInfo.taskId == 100020)
                {
                    UIManager.instance.BuyRelicItem = 0;
                }
                if (m_taskInfo.taskId == 100021)
                {
                    UIManager.instance.BuyRelicItem = 1;
                }
                //等级
                int ruinLevel = XMLManager.GetBaseConfigDSTplt("RelicwarStoreOpenLv").config_value[0];
                // The shop kind must be stored before the shop panel state is set; below the
                // configured level a fly text shows that level instead.
                if (GameManager.uInfo.level >= ruinLevel)
                {
                    GameManager.instrance.m_ShopEnums = ShopList.ShopRuin;
                    UIManager.instance.SetState(UIState.UI_ShopPanel);
                }
                else
                {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1380), ruinLevel));
                }
                break;
            case TaskType.HalfPrice:
                //神秘商店是否开启
                GameManager.instrance.activityReqType = ActivityRequestType.Active;
                // Both requests are sent one after the other, with the activity request type set
                // to Active first.
                TcpSend.ReqActiveGetOpenMask();
                TcpSend.RequestMysteriousStore(0);
                break;
            case TaskType.Recharge:
                //进入充值界面;
                UIManager.instance.SetState(UIState.UI_RechargePanel);
                // After SetState, m_lastPanel is checked for a RechargeView; the bool cast uses
                // Unity's object truthiness, so a missing component skips the call.
                if ((bool)UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                {
                    UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(ConstanceKey.COMMEN_ZERO);
                }
                break;
        }
    }

    /// <summary>
    /// 完成
    /// </summary>
    public void finish()
    {
        // Hides the progress label and button and shows the finished marker; Reset or the next
        // Init reverses this.
        m_finshTag = true;
        m_finsh.SetActive(true);
        m_finishTimesLab.gameObject.SetActive(false);
        m_buttonSpr.gameObject.SetActive(false);
    }

    public void Reset()
    {
        // Repeats the visibility reset at the start of Init and also clears m_canNot, but leaves
        // rewards, texts and the button tint untouched.
        m_canNot = false;
        m_finshTag = false;
        m_finsh.SetActive(false);
        m_finishTimesLab.gameObject.SetActive(true);
        m_buttonSpr.gameObject.SetActive(true);
    }
}
