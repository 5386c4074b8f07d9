/*
 * Renders one challenge row. SetInfo takes a template, the outer scroll view, a row index and an
 * optional player message; it fills the day, icon, text, chain progress and reward icons, then
 * calls CheckState to choose the button or tip. CheckState writes m_btnState and DoClickBtn reads
 * it to show a future-day notice, send a reward claim, or jump to another screen through ChangeUI.
 * Reward icons are kept per row and reused across SetInfo calls, with surplus ones hidden.
 * m_template is public so the page can match rows to a reply's activity id.
 */
using UnityEngine;
using System.Collections.Generic;
using selvavel.proto.message;

public class SevenChallegeItem : MonoBehaviour {

    private UILabel m_day;
    private UISprite m_icon;
    private UILabel m_content;
    private UIScrollView m_itemScrollView;
    private UIGrid m_itemGrid;

    private UISprite m_getBtn;
    private UILabel m_getBtnLab;
    private UISprite m_tips;
    private UISprite m_bg;
    public T_base_activity_challenge_Template m_template;

    /// <summary>
    /// 0 for a future day, 1 for a claimable reward, 2 for today's unfinished task. It is left
    /// unchanged in displays that hide the button.
    /// </summary>
    private int m_btnState;
    private GameObject m_itemCollider;
    private UILabel m_progressLab;
    private UILabel m_taskRate;
    /// <summary>
    /// Null whenever the template's day is still ahead, even if a message was passed in.
    /// </summary>
    private PlayerActivityMsg m_activityMsg;

    /// <summary>
    /// Position within the task chain and the chain's length, shown together in the task rate
    /// label.
    /// </summary>
    private int m_curRate;
    private int m_maxRate;

    /// <summary>
    /// Reward icon slots in display order; slots beyond the current reward count are kept but
    /// hidden.
    /// </summary>
    private List<MailRewardItem> m_itemList = new List<MailRewardItem>();

    void Awake()
    {
        m_day = transform.FindChild("Day").GetComponent<UILabel>();
        m_icon = transform.FindChild("Icon").GetComponent<UISprite>();
        m_content = transform.FindChild("Content").GetComponent<UILabel>();
        m_itemScrollView = transform.FindChild("ItemList").GetComponent<UIScrollView>();
        m_itemGrid = m_itemScrollView.transform.FindChild("Grid").GetComponent<UIGrid>();
        m_getBtn = transform.FindChild("Button").GetComponent<UISprite>();
        m_getBtnLab = m_getBtn.transform.FindChild("Label").GetComponent<UILabel>();
        m_tips = transform.FindChild("Tips").GetComponent<UISprite>();
        m_bg = transform.FindChild("Bg").GetComponent<UISprite>();
        m_itemCollider = transform.FindChild("Collider").gameObject;
        m_progressLab = transform.FindChild("Progress").GetComponent<UILabel>();

        m_taskRate = transform.FindChild("TaskRate").GetComponent<UILabel>();

        // Each layout pass of the reward grid snaps its list back to the start.
        m_itemGrid.onReposition = ResetPosition;

        UIEventListener.Get(m_getBtn.gameObject).onClick = DoClickBtn;
    }

    public void SetInfo(T_base_activity_challenge_Template challege_temp, UIScrollView scroll_view, int index, PlayerActivityMsg msg)
    {
        // With exactly one UIDragScrollView on the collider, a second one bound to the outer list
        // is added, so dragging a row also scrolls the page. Later calls find two and add nothing.
        if (m_itemCollider.GetComponents<UIDragScrollView>().Length == 1)
        {
            m_itemCollider.AddComponent<UIDragScrollView>().scrollView = scroll_view;
        }

        m_template = challege_temp;
        if (m_template.day_type > UIManager.instance.sevenDayChallegeData.curDay)
        {
            m_activityMsg = null;
        }
        else
        {
            m_activityMsg = msg;
        }

        m_bg.spriteName = index % 2 == 0 ? "common_black_bg" : "common_black_bg2";
        ComTool.SetReplaceLabel(m_day, 1346, challege_temp.day_type);
        m_icon.spriteName = challege_temp.pic;

        m_content.text = challege_temp.content;

        // Progress counts the shown task if it has a message, plus one for each earlier task
        // reached by walking before_task, but only once the day is reached. The total then walks
        // after_task from the chain's first task. Example: for chain A -> B -> C showing B with a
        // message, current is 1 + 1 = 2 and max is 1 + 2 = 3. On a future day no backward walk
        // happens, so the total counts only from the shown task on.
        m_curRate = m_activityMsg != null ? 1 : 0;
        m_maxRate = 1;
        T_base_activity_challenge_Template tempBefore = challege_temp;
        while (m_template.day_type <= UIManager.instance.sevenDayChallegeData.curDay && tempBefore.before_task > 0)
        {
            m_curRate += 1;
            tempBefore = XMLManager.GetActiveChallege(tempBefore.before_task);
        }
        T_base_activity_challenge_Template tempAfter = tempBefore;
        while (tempAfter.after_task > 0)
        {
            m_maxRate += 1;
            tempAfter = XMLManager.GetActiveChallege(tempAfter.after_task);
        }
        ComTool.SetReplaceLabel(m_taskRate, 1430, m_curRate, m_maxRate);
        //reward

        MailRewardItem item = null;
        // reward_count is the next slot to fill: gold, then diamond, then items, then equipment. A
        // slot that exists is reused and reactivated if hidden; otherwise one is taken from the
        // pool and given a second drag bound to the outer list.
        int reward_count = 0;
        if (challege_temp.money_reward > 0)
        {
            if (reward_count >= m_itemList.Count)
            {
                item = PoolManager.instrance.GetResource("UI_MailRewardItem", m_itemGrid.transform, LayerMask.NameToLayer("UI")).GetComponent<MailRewardItem>();
                item.AddSecondDrag(scroll_view);
                m_itemList.Add(item);
            }
            else
            {
                if (!m_itemList[reward_count].gameObject.activeSelf)
                {
                    m_itemList[reward_count].gameObject.SetActive(true);
                }
            }
            m_itemList[reward_count].Init(10000, challege_temp.money_reward,RewardType.Gold);
            reward_count += 1;
        }

        if (challege_temp.diamond_reward > 0)
        {
            if (reward_count >= m_itemList.Count)
            {
                item = PoolManager.instrance.GetResource("UI_MailRewardItem", m_itemGrid.transform, LayerMask.NameToLayer("UI")).GetComponent<MailRewardItem>();
                item.AddSecondDrag(scroll_view);
                m_itemList.Add(item);
            }
            else
            {
                if (!m_itemList[reward_count].gameObject.activeSelf)
                {
                    m_itemList[reward_count].gameObject.SetActive(true);
                }
            }
            m_itemList[reward_count].Init(20000, challege_temp.diamond_reward, RewardType.Diamond);
            reward_count += 1;
        }

        int total = challege_temp.item_reward.Count;
        // Each item entry is an id and count pair. The list is used only when the first entry's id
        // is positive, and then every entry is shown.
        if (total > 0 && challege_temp.item_reward[0][0] > 0)
        {
            for (int i = 0; i < total; ++i)
            {
                if (reward_count >= m_itemList.Count)
                {
                    item = PoolManager.instrance.GetResource("UI_MailRewardItem", m_itemGrid.transform, LayerMask.NameToLayer("UI")).GetComponent<MailRewardItem>();
                    item.AddSecondDrag(scroll_view);
                    m_itemList.Add(item);
                }
                else
                {
                    if (!m_itemList[reward_count].gameObject.activeSelf)
                    {
                        m_itemList[reward_count].gameObject.SetActive(true);
                    }
                }
                m_itemList[reward_count].Init(challege_temp.item_reward[i][0], challege_temp.item_reward[i][1], RewardType.Item);
                reward_count += 1;
            }
        }

        total = challege_temp.equip_reward.Count;
        // Equipment uses the same id and count pairs as items.
        if (total > 0 && challege_temp.equip_reward[0][0] > 0)
        {
            for (int i = 0; i < total; ++i)
            {
                if (reward_count >= m_itemList.Count)
                {
                    item = PoolManager.instrance.GetResource("UI_MailRewardItem", m_itemGrid.transform, LayerMask.NameToLayer("UI")).GetComponent<MailRewardItem>();
                    item.AddSecondDrag(scroll_view);
                    m_itemList.Add(item);
                }
                else
                {
                    if (!m_itemList[reward_count].gameObject.activeSelf)
                    {
                        m_itemList[reward_count].gameObject.SetActive(true);
                    }
                }
                m_itemList[reward_count].Init(challege_temp.equip_reward[i][0], challege_temp.equip_reward[i][1], RewardType.Equip);
                reward_count += 1;
            }
        }

        // Slots left over from an earlier call that had more rewards stay under this row but are
        // hidden.
        if (reward_count < m_itemList.Count)
        {
            for (int i = reward_count; i < m_itemList.Count; ++i)
            {
                m_itemList[i].gameObject.SetActive(false);
            }
        }
        m_itemGrid.repositionNow = true;

        // With six rewards or fewer the inner list cannot scroll; with more, it can be dragged.
        if (reward_count <= 6)
        {
            m_itemScrollView.enabled = false;
        }
        else
        {
            m_itemScrollView.enabled = true;
        }

        // CheckState reads m_template and m_activityMsg set above, so it must run last.
        CheckState();
    }

    /// <summary>
    /// Compares the template day with the current day and chooses one of five displays. A future
    /// day gets a black-tinted yellow button (state 0). A reached day with a claimed message shows
    /// the finished tip. One with an unclaimed message gets a claim button (state 1). Today with no
    /// message gets a blue go button with progress (state 2). An earlier day with no message shows
    /// the past tip.
    /// </summary>
    public void CheckState()
    {
        // The progress label stays off unless the today-without-message branch turns it on.
        m_progressLab.enabled = false;
        if (m_template.day_type > UIManager.instance.sevenDayChallegeData.curDay)
        {
            m_tips.enabled = false;
            m_getBtn.gameObject.SetActive(true);
            m_getBtn.spriteName = "common_yellow_btn";
            m_getBtn.color = Color.black;
            ComTool.SetLabel(m_getBtnLab, 638);
            m_btnState = 0;
        }
        else
        {
            if (m_activityMsg != null)
            {
                // getTimes above zero means the reward was claimed; zero or less keeps the claim
                // button.
                if (m_activityMsg.getTimes > 0)
                {
                    m_getBtn.gameObject.SetActive(false);
                    m_tips.enabled = true;
                    m_tips.spriteName = "active_finish";
                }
                else
                {
                    m_tips.enabled = false;
                    m_getBtn.gameObject.SetActive(true);
                    m_getBtn.spriteName = "common_yellow_btn";
                    m_getBtn.color = Color.white;
                    ComTool.SetLabel(m_getBtnLab,771);
                    m_btnState = 1;
                }
            }
            else
            {
                if (m_template.day_type == UIManager.instance.sevenDayChallegeData.curDay)
                {
                    m_tips.enabled = false;
                    m_getBtn.gameObject.SetActive(true);
                    m_getBtn.spriteName = "common_blue_btn";
                    m_getBtn.color = Color.white;
                    ComTool.SetLabel(m_getBtnLab, 756);
                    m_btnState = 2;

                    m_progressLab.enabled = true;
                    int num = 0;
                    // demand[0] selects what is measured and demand[1] is the target. num becomes
                    // the player's best value for that measure, such as the highest star among
                    // heroes.
                    switch (m_template.demand[0])
                    {
                        case 1:        //英雄星级
                            foreach(var val in GameManager.heroDic)
                            {
                                if(val.Value.star > num)
                                {
                                    num = val.Value.star;
                                }
                            }
                            break;
                        case 2:        //军团某等级
                            foreach(var val in GameManager.armyDic)
                            {
                                if(val.Value.armyLv > num)
                                {
                                    num = val.Value.armyLv;
                                }
                            }
                            break;
                        case 3:        //神像
                            num = 0;
                            break;
                        case 4:       //英雄技能最高等级
                            for(int i = 0 ;i < GameManager.lineUpOtcHeroList.Count; ++i)
                            {
                                // skillId % 100 is taken as the level; for 10305 it is 5.
                                if(GameManager.lineUpOtcHeroList[i].skillId % 100 > num)
                                {
                                    num = GameManager.lineUpOtcHeroList[i].skillId % 100;
                                }
                            }
                            break;
                        case 5:   //强化等级
                            foreach(var val in GameManager.equipList)
                            {
                                if(val.Value.strengthenLv > num)
                                {
                                    num = val.Value.strengthenLv;
                                }
                            }
                            break;
                        case 6:   //击杀x个boss
                            // Types 6 and 7 both use dayRate from the shared challenge data.
                            num = UIManager.instance.sevenDayChallegeData.dayRate;
                            break;
                        case 7:   //镇压
                            num = UIManager.instance.sevenDayChallegeData.dayRate;
                            break;
                    }
                    // Type 3 always reads (0/1), since num stays 0 for it and the target is fixed
                    // at 1.
                    if (m_template.demand[0] == 3)
                    {
                        m_progressLab.text = "(" + num + "/1)";
                    }
                    else
                    {
                        m_progressLab.text = "(" + num + "/" + m_template.demand[1] + ")";
                    }
                }
                else
                {
                    // A reached day before today with no message is shown as past, with no button.
                    m_getBtn.gameObject.SetActive(false);
                    m_tips.enabled = true;
                    m_tips.spriteName = "active_past";
                }
            }
        }
    }

    void DoClickBtn(GameObject obj)
    {
        switch (m_btnState)
        {
            case 0:
                UIManager .instance.CreateFlyText(XMLManager .GetContentDSTplt (1347));
                break;
            case 1:
                // The claimed id is stored on UIManager before the request, so the shop's
                // RefreshData can later find the matching shop item.
                UIManager.instance.sevenDayChallegeAwardId = m_template.id;
                TcpSend.ReqSevenChallengeReward(m_template.id);
                break;
            case 2:
                ChangeUI(m_template.change_type);
                break;
        }
    }

    /// <summary>
    /// Casts the template's change_type to TaskType and opens that screen, mostly by setting a mode
    /// or shop type and sending a server request. In the level-gated cases, a player below the
    /// base-config level gets a flying message formatted with that level, and the method returns
    /// without a request.
    /// </summary>
    void ChangeUI(int type)
    {
        switch ((TaskType)type)
        {
            case TaskType.None:
                break;
            case TaskType.InstanceUI:
                // The instance map opens only when the line-up holds at least one hero.
                if (GameManager.lineUpHeroList.Count == 0)
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(717));
                }
                else
                {
                    UIManager.instance.SetState(UIState.UI_MapPanel_new, false);
                }
                break;
            case TaskType.GoldUI:
                GameManager.instrance.m_ShopEnums = ShopList.ShopReputation;
                TcpSend.RequestStoreMsg();
                break;
            case TaskType.DiamondUI:
                GameManager.instrance.m_ShopEnums = ShopList.ShopDiamond;
                TcpSend.RequestStoreMsg();
                break;
            case TaskType.AwardUI:
                GameManager.instrance.m_ShopEnums = ShopList.ShopLottery;
                TcpSend.RequestStoreMsg();
                break;
            case TaskType.EquipUI:
                UIManager.instance.SetState(UIState.UI_EquipPanel, false);
                break;
            case TaskType.HeroUI:
                UIManager.funcState = UIFunction.ChooseHeroBag;
                TcpSend.ReqPlayerSkillPointMsg(1);
                break;
            case TaskType.PVPUI:
                int leastLevel = XMLManager.GetBaseConfigDSTplt("ArenaNeedLevel").config_value[0];
                if (GameManager.uInfo.level < leastLevel)
                {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(821), leastLevel));
                    return;
                }
                UIManager.instance.isArenaBack = false;
                TcpSend.ReqMyArenaInfo();
                break;
            case TaskType.ActiveUI:
                UIManager.instance.hallView.DoOpenInterface(UIManager.instance.hallView.m_AddDynamicBtn);
                break;
            case TaskType.PacketUI:
                UIManager.instance.SetState(UIState.UI_Bag, false);
                break;
            case TaskType.LadderUI:
                int neededLevel = XMLManager.GetBaseConfigDSTplt("minLadderLevel").config_value[0];
                if (GameManager.uInfo.level < neededLevel)
                {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(633), neededLevel));
                    return;
                }
                TcpSend.RequestLadderInfo();
                break;
            case TaskType.ChuangUI:
                int chuangleastLevel = XMLManager.GetBaseConfigDSTplt("CopterNeedLevel").config_value[0];
                if (GameManager.uInfo.level < chuangleastLevel)
                {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(820), chuangleastLevel));
                    return;
                }
                TcpSend.ReqCopterInfo();
                break;
            case TaskType.FirendUI:
                GameManager.instrance.reqFriendType = ReqFriendInfoType.EnterFriend;
                TcpSend.ReqShowFriendInfo();
                break;
            case TaskType.ArmyUI:
                UIManager.instance.SetState(UIState.UI_ArmyDetailPanel, false);
                break;
            case TaskType.ChangeGold:
                UIManager.instance.hallView.DoOpenInterface(UIManager.instance.hallView.m_AddGoldBtn);
                break;
            case TaskType.OtcSkillUI:
                // Does nothing unless the skill-upgrade guide check passes.
                if (!UITool.CheckGuideIsOpen("openSkillsUpgrade"))
                {
                    return;
                }
                UIManager.funcState = UIFunction.ChooseHeroBag;
                TcpSend.ReqPlayerSkillPointMsg(1);
                break;
            case TaskType.WorldTree:
                int neededQTLevel = XMLManager.GetBaseConfigDSTplt("openWorldTreeLevel").config_value[0];
                if (GameManager.uInfo.level < neededQTLevel)
                {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(893), neededQTLevel));
                    return;
                }
                // After passing the config level, the request is sent only from level 28 on, so
                // between those two levels nothing happens.
                if (GameManager.uInfo.level >= 28)
                {
                    TcpSend.RequestWorldTreeShow(0, true, ActivityRequestType.Hall);
                }
                break;
            case TaskType.MineUI:
                int neededKSLevel = XMLManager.GetBaseConfigDSTplt("openMineLevel").config_value[0];
                if (GameManager.uInfo.level < neededKSLevel)
                {
                    UIManager.instance.CreateFlyText(string.Format (XMLManager .GetContentDSTplt ( 904), neededKSLevel));
                    return;
                }
                TcpSend.ReqGodeMineShow();
                break;
            case TaskType.EliterUI:
                UIManager.instance.SetState(UIState.UI_ElitePlane, false);
                break;
        }
    }

    /// <summary>
    /// Bound to the reward grid's onReposition in Awake.
    /// </summary>
    void ResetPosition()
	{
		m_itemScrollView.ResetPosition();
	}
}
