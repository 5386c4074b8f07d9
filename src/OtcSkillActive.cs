/*
 * Shows the player's skills in three categories, each with up to six slots, plus a detail pane for
 * the selected skill and a level-up popup for each category. Skill ids carry the level in their
 * last two digits: id / 100 is the common-template key and id % 100 is the level, so 50307 means
 * base 503 at level 7. InitPage fills the slots and selects the first attack slot by raising
 * Action_OtcSkillDesp, which SetOtcSkillAtturbite handles while the view is enabled. A level-up
 * sends a request carrying the category type. The reply arrives through Action_OtcSkillUpgrade,
 * and UpdateOtcSkillAtturbite then refreshes the labels, the stone count and the selection.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 觉醒技能
/// </summary>
public class OtcSkillActive : View
{
    /// <summary>
    /// 该技能的图片
    /// </summary>
    UISprite m_SkillIcon;

    /// <summary>
    /// 该技能的名字
    /// </summary>
    UILabel m_SkillName;

    /// <summary>
    /// 该技能的等级
    /// </summary>
    UILabel m_SkillLv;

    /// <summary>
    /// 该技能的额外战力
    /// </summary>
    UILabel m_fight;

    /// <summary>
    /// 该技能开启的账号等级
    /// </summary>
    UILabel m_AccountLv;

    /// <summary>
    /// 该技能的描述表
    /// </summary>
    UILabel m_SkillDesc;

    /// <summary>
    /// 下一技能的描述表
    /// </summary>
    UILabel m_NextAttribute;

    /// <summary>
    /// 布阵按钮的描述文本
    /// </summary>
    UILabel m_UplineBtnLable;


    /// <summary>
    /// 布阵按钮
    /// </summary>
    GameObject m_UpLineBtn;

    /// <summary>
    /// 可升级控件
    /// </summary>
    Transform m_Upgrade;

    /// <summary>
    /// 技能描述表控件的transform
    /// </summary>
    Transform m_SkillActionTran;

    /// <summary>
    /// 职业团队表
    /// </summary>
    GameObject m_AttackeTable;

    /// <summary>
    /// 攻击类型技能的transform
    /// </summary>
    Transform m_AttackTrans;

    /// <summary>
    /// 防御类型技能的transform
    /// </summary>
    Transform m_DefenseTrans;

    /// <summary>
    /// 治疗类型技能的transform
    /// </summary>
    Transform m_BloodTrans;

    /// <summary>
    /// 该玩家魔石的数量
    /// </summary>
    UILabel M_MagicStone;

    /// <summary>
    /// 世界之树按钮
    /// </summary>
    GameObject m_WordlTreeBtn;

    /// <summary>
    /// 攻击技能ID列表
    /// </summary>
    List<int> m_AttactSkillIdList = new List<int>();

    /// <summary>
    /// 防御技能ID列表
    /// </summary>
    List<int> m_DefenseSkillIdList = new List<int>();

    /// <summary>
    /// 治疗技能ID列表
    /// </summary>
    List<int> m_BloodSkillIdList = new List<int>();

    /// <summary>
    /// 记录上一次点中的技能
    /// </summary>
    UpOtcSkillItem m_lastOtcItem;

    /// <summary>
    /// 特效遮罩
    /// </summary>
    GameObject m_effectMask;

    /// <summary>
    /// 特效
    /// </summary>
    GameObject m_effect;

    /// <summary>
    /// 升级界面
    /// </summary>
    GameObject m_levelUpPanel;

    /// <summary>
    /// 技能类型列表
    /// </summary>
    List<UILabel> m_skillLvLabList = new List<UILabel>();

    /// <summary>
    /// 升级按钮列表
    /// </summary>
    List<UISprite> m_lvUpBtnList = new List<UISprite>();

    /// <summary>
    /// 升级技能的类型
    /// </summary>
    int m_upSkillType = 3;

    /// <summary>
    /// 升级技能类型文本
    /// </summary>
    UILabel m_upSkillTypeName;

    /// <summary>
    /// 升级花费文本
    /// </summary>
    UILabel m_upSkillNeed;

    /// <summary>
    /// 升级按钮图
    /// </summary>
    UISprite m_upBtn;

    /// <summary>
    /// 升级技能花费的魔石
    /// </summary>
    int m_upNeedStone;

    void Awake()
    {
        m_SkillActionTran = transform.FindChild("Panel/SkillAction").gameObject.transform;
        m_SkillIcon = m_SkillActionTran.FindChild("Upline/SkillIcon").GetComponent<UISprite>();
        m_SkillName = m_SkillActionTran.FindChild("Upline/SkillName").GetComponent<UILabel>();
        m_SkillLv = m_SkillActionTran.FindChild("Upline/SkillLV").GetComponent<UILabel>();
        m_fight = m_SkillActionTran.FindChild("Upline/FightNum").GetComponent<UILabel>();
        m_AccountLv = m_SkillActionTran.FindChild("Upline/NeedAccountLv").GetComponent<UILabel>();
        m_SkillDesc = m_SkillActionTran.FindChild("Upline/SkillDesc").GetComponent<UILabel>();
        m_Upgrade = m_SkillActionTran.FindChild("Upgrade").gameObject.transform;
        m_NextAttribute = m_Upgrade.FindChild("NextSkillAtturibte/HurtNum").GetComponent<UILabel>();
        m_UplineBtnLable = m_SkillActionTran.FindChild("Upline/UpLineBtn/Desc").GetComponent<UILabel>();
        m_UpLineBtn = m_SkillActionTran.FindChild("Upline/UpLineBtn").gameObject;
        m_AttackTrans = transform.FindChild("Panel/SkillType/Attack").gameObject.transform;
        m_DefenseTrans = transform.FindChild("Panel/SkillType/Defense").gameObject.transform;
        m_BloodTrans = transform.FindChild("Panel/SkillType/Blood").gameObject.transform;

        M_MagicStone = transform.FindChild("Panel/MagicStone").gameObject.GetComponent<UILabel>();
        m_WordlTreeBtn = transform.FindChild("Panel/ChooseBtn/WordTreeBtn").gameObject;
        m_effectMask = transform.FindChild("Panel/EffectMask").gameObject;
        m_levelUpPanel = transform.FindChild("Panel/LevelUp").gameObject;

        m_upSkillTypeName = m_levelUpPanel.transform.FindChild("Desp").GetComponent<UILabel>();
        m_upSkillNeed = m_levelUpPanel.transform.FindChild("Cost").GetComponent<UILabel>();
        m_upBtn = m_levelUpPanel.transform.FindChild("Button").GetComponent<UISprite>();

        // Both lists use index 0 for attack, 1 for defense and 2 for blood, the same index
        // SetOtcSkillItemInfo, GetSkillLv and ShowLevelUp use. A skill_type value from 3 to 5 maps
        // to this index by subtracting 3.
        m_skillLvLabList.Add(transform.FindChild("Panel/SkillType/Attack/Level").GetComponent<UILabel>());
        m_skillLvLabList.Add(transform.FindChild("Panel/SkillType/Defense/Level").GetComponent<UILabel>());
        m_skillLvLabList.Add(transform.FindChild("Panel/SkillType/Blood/Level").GetComponent<UILabel>());
        // The level-up buttons are named 0, 1 and 2, so ShowLevelUp can parse the clicked object's
        // name back into the category index.
        m_lvUpBtnList.Add(transform.FindChild("Panel/SkillType/Attack/0").GetComponent<UISprite>());
        m_lvUpBtnList.Add(transform.FindChild("Panel/SkillType/Defense/1").GetComponent<UISprite>());
        m_lvUpBtnList.Add(transform.FindChild("Panel/SkillType/Blood/2").GetComponent<UISprite>());
        m_lvUpBtnList.ForEach(p => {
            UIEventListener.Get(p.gameObject).onClick = ShowLevelUp;
        });

        // The category id lists are built once here from the world tree table, so InitPage can run
        // many times without rebuilding them.
        FiltrateOtcSkillId();

        // The detail pane stays hidden until the first skill is selected. ShowSkillDesp turns it
        // back on.
        m_SkillActionTran.gameObject.SetActive(false);

        UIEventListener.Get(m_UpLineBtn.gameObject).onClick = UpLineOtcSkill;

        UIEventListener.Get(m_upBtn.gameObject).onClick= UpDateOtcSkill;

        UIEventListener.Get(m_WordlTreeBtn.gameObject).onClick = EnterWorldTree;

        UIEventListener.Get(m_levelUpPanel.transform.FindChild("CloseBtn").gameObject).onClick = CloseLevelUp;
    }

    void OnEnable()
    {
        // Handlers are added on enable and removed in OnDisable, so selection and upgrade events
        // only reach this view while it is shown.
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_OtcSkillDesp), SetOtcSkillAtturbite);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_OtcSkillUpgrade), UpdateOtcSkillAtturbite);
    }

    void Update()
    {
        // Q upgrades the category in m_upSkillType when the player's level is above that
        // category's label level. m_upSkillType starts at 3, so before any popup has been opened
        // this targets attack, and UpDateOtcSkill compares against m_upNeedStone, which stays 0
        // until ShowLevelUp sets it.
        if (Input.GetKeyDown(KeyCode.Q))
        {
            if(GameManager.uInfo.level > int.Parse(m_skillLvLabList[m_upSkillType - 3].text))
            {
                UpDateOtcSkill(null);
            }
        }
    }

    void OnDisable()
    {
        // A level-up effect still on screen goes back to the pool when the view is hidden.
        RemoveEffect();

        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_OtcSkillDesp), SetOtcSkillAtturbite);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_OtcSkillUpgrade), UpdateOtcSkillAtturbite);
    }

    public override void InitPage()
    {
        // Attack is filled first because slot 0 of type 0 raises the selection event. That makes
        // it the default content of the detail pane.
        SetOtcSkillItemInfo(m_AttactSkillIdList, m_AttackTrans, 0);
        SetOtcSkillItemInfo(m_DefenseSkillIdList, m_DefenseTrans, 1);
        SetOtcSkillItemInfo(m_BloodSkillIdList, m_BloodTrans, 2);
        M_MagicStone.text = GameManager.uInfo.magicStone.ToString();
    }

    /// <summary>
    /// 筛选技能ID
    /// </summary>
    void FiltrateOtcSkillId()
    {
        m_AttactSkillIdList.Clear();
        m_DefenseSkillIdList.Clear();
        m_BloodSkillIdList.Clear();

        // Every nonzero skill id opened by any world tree level is sorted by its common template's
        // skill_type: 3 goes to attack, 4 to defense and 5 to blood, and any other type is
        // dropped. The ids keep their level digits, and only id / 100 is used for the lookup.
        foreach (KeyValuePair<int, T_world_tree_level_Template> pair in XMLManager.baseWorldTreeLevel.DataSet)
        {
            for (int i = 0; i < pair.Value.open_otc_skills.Count; i++)
            {
                if (pair.Value.open_otc_skills[i] != 0)
                {
                    int skillTye = XMLManager.GetSkillCommonDSTplt(pair.Value.open_otc_skills[i] / 100).skill_type;

                    int skillId = pair.Value.open_otc_skills[i];

                    switch (skillTye) {
                        case 3:
                            m_AttactSkillIdList.Add(skillId);
                            break;
                        case 4:
                            m_DefenseSkillIdList.Add(skillId);
                            break;
                        case 5:
                            m_BloodSkillIdList.Add(skillId);
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each category has six fixed slots, Table/0 to Table/5. A slot is bound to the lineup entry
    /// with the same base id when one exists, or else to the table id as a locked skill. Slots past
    /// the end of idList are hidden. A slot whose base id has no common template is left untouched.
    /// </summary>
    void SetOtcSkillItemInfo(List<int> idList,Transform mTrans , int skillType)
    {
        int skillLv = 0;
        for (int i = 0; i < 6; i++)
        {
            string pathStr = "Table/" + i;
            GameObject go = mTrans.FindChild(pathStr).gameObject;
            UpOtcSkillItem oi = go.GetComponent<UpOtcSkillItem>();

            int count = GameManager.lineUpOtcHeroList.Count;
            bool isInit = false;

            for (int j = 0; j < count; j++)
            {

                if (i < idList.Count && GameManager.lineUpOtcHeroList[j].skillId / 100 == idList[i] / 100)
                {
                    isInit = true;

                    // Each match overwrites skillLv, so the category label shows the level of the
                    // last matched slot. It stays 0 when none of the category's skills is in the
                    // lineup.
                    skillLv = GameManager.lineUpOtcHeroList[j].skillId % 100;

                    oi.Init(GameManager.lineUpOtcHeroList[j], skillType);
                    if (skillType == 0 && i == 0)
                    {
                        // The previous selection is cleared and nulled before the event is raised.
                        // That way SetOtcSkillAtturbite takes its first-selection branch and does
                        // not return early when the same item is selected again.
                        if (m_lastOtcItem != null)
                        {
                            m_lastOtcItem.SetSelectState(false);
                            m_lastOtcItem = null;
                        }

                        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_OtcSkillDesp), oi.m_skillId, oi);
                    }
                }
            }

            if (!isInit)
            {
                if (i < idList.Count)
                {
                    if (XMLManager.baseSkillcommonDS.HasTemplate(idList[i] / 100))
                    {
                        oi.Init(idList[i], skillType);

                        if (skillType == 0 && i == 0 && !isInit)
                        {
                            if (m_lastOtcItem != null)
                            {
                                m_lastOtcItem.SetSelectState(false);
                                m_lastOtcItem = null;
                            }

                            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_OtcSkillDesp), oi.m_skillId, oi);
                        }
                    }
                }
                else
                {
                    go.SetActive(false);
                }
            }
        }

        //显示该技能系的技能
        if (skillLv == 0)
        {
            // With no unlocked skill in the category, the level label is hidden and the level-up
            // button is tinted black.
            m_skillLvLabList[skillType].gameObject.SetActive(false);
            m_lvUpBtnList[skillType].color = Color.black;
        }
        else
        {
            m_skillLvLabList[skillType].gameObject.SetActive(true);
            m_skillLvLabList[skillType].text = skillLv.ToString();

            // The button turns white only when the player's level is above the category level and
            // an exp template exists for the next level. For example, label 7 with player level 30
            // and a template for 8 gives white, while player level 7 gives black.
            if(GameManager.uInfo.level <= GetSkillLv(skillType))
            {
                m_lvUpBtnList[skillType].color = Color.black;
            }
            else
            {
                if (!XMLManager.baseHeroexpDS.HasTemplate(int.Parse(m_skillLvLabList[skillType].text) + 1))
                {
                    m_lvUpBtnList[skillType].color = Color.black;
                }
                else
                {
                    m_lvUpBtnList[skillType].color = Color.white;
                }
            }
        }
    }

    //显示技能描述
    void ShowSkillDesp(int skill, bool isOpen)
    {
        if (!m_SkillActionTran.gameObject.activeSelf)
        {
            m_SkillActionTran.gameObject.SetActive(true);
        }

        // When the id has no detailed template nothing here changes, so the pane keeps the
        // previous skill's text.
        if (XMLManager.baseSkilldetailedDS.HasTemplate(skill))
        {
            //技能类
            T_base_skillcommon_Template sCommonTplt = XMLManager.GetSkillCommonDSTplt(skill / 100);

            //技能详情类
            T_base_skilldetailed_Template sDetailTplt = XMLManager.GetSkilldetailedDSTplt(skill);

            //该技能的图片和名字
            m_SkillIcon.spriteName = sCommonTplt.pic;

            m_SkillName.text = sCommonTplt.name;

            if (isOpen)
            {
                m_SkillLv.enabled = true;
                // For non-negative ids, skill - skill / 100 * 100 equals skill % 100, so 50307
                // shows Lv7.
                m_SkillLv.text = "Lv" + (skill - (skill / 100 * 100));
            }
            else
            {
                m_SkillLv.enabled = false;
            }
    
            m_fight.text = sDetailTplt.add_power.ToString();

            // The template text stores line breaks as a backslash followed by n. This turns them
            // into real newlines.
            m_SkillDesc.text = XMLManager.baseSkilldetailedDS.ShowSkillDesc(sDetailTplt).Replace("\\n", "\n");
        }
    }

    void SetUpLineBtn(int id, bool isOPen)
    {
        if (XMLManager.baseSkilldetailedDS.HasTemplate(id))
        {
            // An unlocked skill shows the button with text 864. The text switches to 1049 when
            // GameManager.otcSkillList holds an entry with exactly this id, level included. A
            // locked skill hides the button.
            if (isOPen)
            {
                m_UpLineBtn.SetActive(true);
                m_UplineBtnLable.text = XMLManager.GetContentDSTplt(864);
                GameManager.otcSkillList.ForEach(p => 
                {
                    //如果是觉醒技能已经解锁则显示布阵信息
                    if (p.skillId == id)
                    {
                        m_UplineBtnLable.text = XMLManager.GetContentDSTplt(1049);
                    }
                });
            }
            else
            {
                m_UpLineBtn.SetActive(false);
            }
        }
    }

    //布阵按钮
    void UpLineOtcSkill(GameObject obj)
    {
        // The squad view is read from m_lastPanel right after SetState, so this depends on
        // SetState making the squad panel the last panel.
        UIManager.instance.m_squadState = SquadState.Normal;
        UIManager.instance.SetState(UIState.UI_SquadPanel);
        UIManager.instance.m_lastPanel.GetComponent<SquadView>().SetTag(SquadTag.OtcSkill);
    }

    //设置该技能的所有属性
    void SetOtcSkillAtturbite(params object[] args)
    {
        // args holds the skill id, the clicked UpOtcSkillItem and, when sent from
        // UpdateOtcSkillAtturbite, a third value that forces a refresh.
        int id = (int)args[0];

        //将选中的技能说明设置
        if (m_lastOtcItem != null)
        {
            // Clicking the item that is already selected does nothing unless a third argument is
            // passed. An upgrade uses that argument to refresh the pane for the same item.
            if(m_lastOtcItem == (UpOtcSkillItem)args[1] && args.Length < 3)
            {
                return;
            }

            m_lastOtcItem.SetSelectState(false);
            m_lastOtcItem = (UpOtcSkillItem)args[1];
            m_lastOtcItem.SetSelectState(true);
        }
        else
        {
            m_lastOtcItem = (UpOtcSkillItem)args[1];
            m_lastOtcItem.SetSelectState(true);
        }

        bool isOpen = false;

        // A skill counts as unlocked when any lineup entry shares its base id, whatever its level.
        GameManager.lineUpOtcHeroList.ForEach(p =>
        {
            //该技能是否解锁
            if (p.skillId / 100 == id / 100)
            {
                isOpen = true;
            }
        });

        if (isOpen)
        { 
            //当前技能详情类
            T_base_skilldetailed_Template sDetailTplt = XMLManager.GetSkilldetailedDSTplt(id);            

            //如果技能可升级
            if (XMLManager.baseSkilldetailedDS.HasTemplate(sDetailTplt.next_id))
            {
                T_base_skilldetailed_Template sNextDetailTplt = XMLManager.GetSkilldetailedDSTplt(sDetailTplt.next_id);

                //下一技能描述
                string nextDes = XMLManager.baseSkilldetailedDS.ShowSkillDesc(sNextDetailTplt).Replace("\\n", "\n");

                //下一技能标题
                string title = nextDes.Substring(0, nextDes.IndexOf("\n") + 1);

                m_NextAttribute.text = nextDes.Substring(title.Length);

                m_Upgrade.gameObject.SetActive(true);

                // The stone cost comes from the exp template keyed by the current level, id % 100.
                // The button is only tinted here. UpDateOtcSkill checks against m_upNeedStone,
                // which ShowLevelUp sets.
                T_base_exp_Template bet = XMLManager.GetBaseHeroexpDSTplt(id % 100);
                int needStone = bet.otc_skill_magic_stone;
                if (GameManager.uInfo.magicStone < needStone)
                {
                    m_upBtn.color = Color.black;
                }
                else
                {
                    m_upBtn.color = Color.white;
                }

                SetOtcSkillOPenLv(id);
            }
            else
            {
                // At the last level there is no next template, so the upgrade block is hidden and
                // the open-level label is cleared.
                m_Upgrade.gameObject.SetActive(false);
                m_AccountLv.text = null;
            }

            m_SkillIcon.color = Color.white;
        }
        else
        {
            // A locked skill shows the world tree level that opens it, with a black icon and no
            // upgrade block.
            SetOtcSkillOPenLv(id);

            m_Upgrade.gameObject.SetActive(false);

            m_SkillIcon.color = Color.black;
        }

        ShowSkillDesp(id, isOpen);

        SetUpLineBtn(id, isOpen);
    }

    //升级成功,显示服务器传回来的信息
    void UpdateOtcSkillAtturbite(params object[] args)
    {
        // args[0] is the server's skill list. If something is selected, the effect plays on the
        // upgraded category. The selected item's entry, matched by base id against initSkillId, is
        // then shown again with its new id, using the forcing third argument.
        List<OtcSkillInfo> otcSkillList = (List<OtcSkillInfo>)args[0];
        if (m_lastOtcItem != null)
        {
            DoLevelUp(m_upSkillType);

            for (int i = 0; i < otcSkillList.Count; i++)
            {
                if (otcSkillList[i].initSkillId / 100 == m_lastOtcItem.m_skillId / 100)
                {
                    SetOtcSkillAtturbite(otcSkillList[i].skillId, m_lastOtcItem, true);
                    break;
                }
            }
        }
        // The category label is set from the server entry whose skill type matches the upgraded
        // category.
        for (int i = 0; i < otcSkillList.Count; i++)
        {
            if (XMLManager.GetSkillCommonDSTplt(otcSkillList[i].initSkillId / 100).skill_type == m_upSkillType)
            {
                m_skillLvLabList[m_upSkillType - 3].text = (otcSkillList[i].skillId % 100).ToString();
                break;
            }
        }
        M_MagicStone.text = GameManager.uInfo.magicStone.ToString();
    }

    //技能升级
    void UpDateOtcSkill(GameObject obj)
    {
        // ShowLevelUp sets m_upNeedStone for the category shown in the popup. With too few stones
        // a message flies up and the popup stays open.
        if(GameManager.uInfo.magicStone < m_upNeedStone)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1051));
            return;
        }

        CloseLevelUp(null);

        // The request carries the skill_type value from 3 to 5, not the 0 to 2 index. The result
        // comes back through the Action_OtcSkillUpgrade event.
        TcpSend.RequestUpOtcSkill(m_upSkillType);
    }

    //该技能的开启等级
    void SetOtcSkillOPenLv(int OtcSkill)
    {
        // break leaves only the inner loop, so the label ends up with the last world tree entry,
        // in DataSet order, that opens this base id. With no match the label keeps its earlier
        // text.
        foreach (KeyValuePair<int, T_world_tree_level_Template> pair in XMLManager.baseWorldTreeLevel.DataSet)
        {
            for (int i = 0; i < pair.Value.open_otc_skills.Count; i++)
            {
                if (pair.Value.open_otc_skills[i] != 0)
                {
                    if (OtcSkill / 100 == pair.Value.open_otc_skills[i] / 100)
                    {
                        ComTool.SetReplaceLabel(m_AccountLv, 1050, pair.Value.id);
                        break;
                    }
                }
            }
        }
    }

    //判断该技能是否可以开启
    bool OtcSkillOPen(int OtcSkill)
    {
        //基础经验表
        foreach (KeyValuePair<int, T_base_exp_Template> pair in XMLManager.baseHeroexpDS.DataSet)
        {
            // Here the ids are stored as strings and compared with the exact id, level included.
            // The first exp entry that lists the id at or below the player's level returns true.
            for(int i = 0; i<pair.Value.open_otc_skills.Count; i++)
            {
                if("0" != pair.Value.open_otc_skills[i])
                {
                    //当前技能进入开启的等级已经达到，那么返回true
                    if (OtcSkill == int.Parse(pair.Value.open_otc_skills[i]) && GameManager.uInfo.level >= pair.Value.lv)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    void NextDelegateAction()
    {
        // When exchangeGoldTimes is 0, the gold interface opens only if SetBuyAction(649, ...)
        // returns true. Otherwise it opens directly.
        if (GameManager.uInfo.exchangeGoldTimes == 0)
        {
            if (UIManager.instance.SetBuyAction(649, BuyActionType.exchangeGoldType))
            {
                UIManager.instance.hallView.DoOpenInterface(UIManager.instance.hallView.m_AddGoldBtn);
            }
        }
        else
        {
            UIManager.instance.hallView.DoOpenInterface(UIManager.instance.hallView.m_AddGoldBtn);
        }
    }

    void EnterWorldTree(GameObject obj)
    {
        // Below level 28, no world tree request is sent. Instead a message from text 893, with 28
        // filled in, flies up.
        if (GameManager.uInfo.level >= 28)
        {
            TcpSend.RequestWorldTreeShow(0, true, ActivityRequestType.Hall);
        }
        else
        {
            UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(893), 28));
        }
    }

    public void DoLevelUp(int type)
    {
        // type is a skill_type value: 4 picks defense, 5 picks blood, and anything else, 3
        // included, falls back to attack. The effect is parented to slot Table/2 of that category.
        Transform mTrans = m_AttackTrans;
        if (type == 4)
        {
            mTrans = m_DefenseTrans;
        }
        else if (type == 5)
        {
            mTrans = m_BloodTrans;
        }
        mTrans = mTrans.FindChild("Table/2");
        // The mask stays on until RemoveEffect runs through Invoke 1.5 seconds later.
        m_effectMask.SetActive(true);

        m_effect = PoolManager.instrance.GetResource("FX_Ui_JiNengShengJi", mTrans, LayerMask.NameToLayer("UI"));
        GameManager.instrance.PlaySound("Jinengshengji");
        Invoke("RemoveEffect", 1.5f);
    }

    void RemoveEffect()
    {
        m_effectMask.SetActive(false);
        // m_effect is null when no effect is playing, for example when OnDisable runs without an
        // earlier level-up.
        if (null != m_effect)
        {
            PoolManager.instrance.RecycleResource(m_effect, false);
            m_effect = null;
        }
    }


    void ShowLevelUp(GameObject obj)
    {
        // The checks run in this order. No exp template for the next level gives text 770, a
        // player level not above the category level gives 1025, and a category level of 0 gives
        // 853. Only after all three pass does the popup open.
        int type = int.Parse(obj.name);

        if (!XMLManager.baseHeroexpDS.HasTemplate(int.Parse(m_skillLvLabList[type].text) + 1))
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(770));
            return;
        }

        if (GameManager.uInfo.level <= GetSkillLv(type))
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1025));
            return;
        }

        if (GetSkillLv(type) == 0)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(853));
            return;
        }

        m_levelUpPanel.SetActive(true);
        // For example, the defense button named 1 sets m_upSkillType to 4 and the title to text
        // 988. With label 7, the cost is otc_skill_magic_stone from exp template 7.
        m_upSkillType = type + 3;
        m_upSkillTypeName.text = XMLManager.GetContentDSTplt(987 + type);

        T_base_exp_Template bet = XMLManager.GetBaseHeroexpDSTplt(int.Parse(m_skillLvLabList[type].text));
        m_upNeedStone = bet.otc_skill_magic_stone;
        m_upSkillNeed.text = m_upNeedStone.ToString();

        // When stones are short, the cost turns red and the button black, but the popup still
        // opens. UpDateOtcSkill checks again on click.
        if(GameManager.uInfo.magicStone >= m_upNeedStone)
        {
            m_upSkillNeed.color = Color.white;
            m_upBtn.color = Color.white;
        }
        else
        {
            m_upSkillNeed.color = Color.red;
            m_upBtn.color = Color.black;
        }
    }

    void CloseLevelUp(GameObject obj)
    {
        m_levelUpPanel.SetActive(false);
    }

    int GetSkillLv(int type)
    {
        // Returns the level of the first lineup entry whose skill_type minus 3 equals the 0 to 2
        // index. Returns 0 when no entry of that category is in the lineup.
        for (int i = 0; i < GameManager.lineUpOtcHeroList.Count; i++)
        {
            if (XMLManager.GetSkillCommonDSTplt(GameManager.lineUpOtcHeroList[i].initSkillId / 100).skill_type - 3== type)
            {
                return GameManager.lineUpOtcHeroList[i].skillId % 100;
            }
        }
        return 0;
    }
}
