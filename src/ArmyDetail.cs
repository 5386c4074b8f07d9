/*
 * Drives the soldier detail panel. DoAwake caches every label, sprite and button under this object
 * once. Doshow then fills the current-stats panel for one army id, using the player's ArmyInfo
 * when the army is unlocked or its base template when it is not. A notify event, handled by
 * ShowNextAttribute only while the object is enabled, swaps in the next-break panel showing
 * current values plus green deltas, and CloseNextDetail swaps back and restores the model.
 * ClickLevelUp starts, speeds up or hands off practice training through
 * GameManager.armyLevelUpTimeDic, and DoBreakUp sends the break request once its item, VIP,
 * diamond and player-level checks pass. The mArmyInfo, tempInfo and mArmyId values set by Doshow
 * are the shared state every handler reads, so Doshow has to run before any of them.
 */
using System.Collections.Generic;
using UnityEngine;

///小兵详情由小兵 界面和  小兵突破界面组成  
public class ArmyDetail : MonoBehaviour
{
    private GameObject m_curDetailPanel;           //当前突破数据面板
    private UILabel m_name;                       //小兵名字
    private UILabel m_dLv;                        //等级
    private UILabel m_dLife;                      //血量
    private UILabel m_dAttack;                    //攻速
    private UILabel m_dAttackTip;                 //显示攻速
    private UILabel m_dBreakLv;                   //显示突破等级
    private UILabel m_putInNumLab;                //投入人数
    private UILabel m_mainAttNameLab;              //主属性 名称
    private UILabel m_mainAttNumLab;               //主属性 数值
    private UILabel m_dConsumeNum;                //每次消耗
    private UILabel m_dexpNum;                    //训练经验
    private UILabel m_BattlePower;                //战斗力
    private UILabel m_LevelUpLab;                 //升阶按钮文字
    private UILabel m_Dps;                        //dps
    private UILabel hurtPerSecLab;                      //伤害
    private UISprite m_camp;                      //兵种类型
    private UISlider m_solider;                   //训练进度条
    private GameObject m_halos;                    //光环列表
    private GameObject m_guideMask;                 //引导遮罩
    /// <summary>
    /// The player's record for the shown army, set by Doshow; null marks the army as locked, and
    /// each handler uses that to pick its locked-army path.
    /// </summary>
    private ArmyInfo mArmyInfo;
    /// <summary>
    /// Base template for the shown army, loaded by Doshow for locked and unlocked armies alike.
    /// </summary>
    private T_base_army_Template tempInfo;
    /// <summary>
    /// True when the shown army is the one in training, either found so by Doshow or just sent for
    /// practice by ClickLevelUp; ClickLevelUp then offers the diamond speed-up instead of handing
    /// training over.
    /// </summary>
    private bool sameWithSpeedUp = false;

    /// <summary>
    /// Halo icon slots in child-name order 0 to MAX_HALOS_LENGTH - 1, filled from the front by
    /// Doshow.
    /// </summary>
    private List<UISprite> m_halosList = new List<UISprite>();

    private GameObject m_nextDetailPanel;          //突破后属性面板   
    private UILabel m_nextStrengthenLv;           //下一次强化等级
    private ArmyBreakItem m_nextBreakItem;           //升阶时需消耗的道具
    private UILabel m_nextBreakNumLab;            //显示突破人数
    private UILabel m_nextPowerLab;               //下一级战斗力
    private UILabel m_nextDpsLab;                 //下一级伤害
    private UILabel m_nextAttackTimeLab;          //下一级攻击速度
    private UILabel m_nextLifeLab;                //下一级生命
    private UILabel m_nextUpRateLab;              //下一级上阵属性占比
    private UISprite m_nextBreakBtn;               //下一级 突破按钮   
    private AddDiamondTrainBtn m_nextBreakBtn2;              //下一级 突破按钮2
    private UILabel m_nextDpsLabDesp;                 //下一级伤害描述
    private UILabel m_nextAttackTimeLabDesp;          //下一级攻击速度描述

    private UISprite lvevlBtn;

    /// <summary>
    /// Hero ids parallel to the filled slots of m_halosList, so the icon in slot k belongs to the
    /// hero at index k; DoShowHaloMsg relies on this pairing.
    /// </summary>
    private List<int> m_halosHeroIdList = new List<int>();
    private int mArmyId;
    /// <summary>
    /// Army whose model CloseNextDetail last restored; comparing it with mArmyId tells that method
    /// whether the player switched armies or only closed the break preview.
    /// </summary>
    private int lastArmyId;
    /// <summary>
    /// VIP level needed to pay diamonds for missing break items, read once in DoAwake from the
    /// first config value.
    /// </summary>
    private int needVipLv;
    /// <summary>
    /// Diamond cost of the missing break items, computed by ShowNextAttribute and checked later by
    /// DoBreakUp, so it only holds a value after the break panel has been shown.
    /// </summary>
    private float needDiamondNum;
    /// <summary>
    /// Caches child references by fixed path names and hooks up the handlers; every other method
    /// reads these references, so this must run first, and a child missing from the prefab makes
    /// FindChild return null and throws here.
    /// </summary>
    public void DoAwake()
    {
        #region 当前数据
        m_curDetailPanel = transform.FindChild("CurDetail").gameObject;
        m_dLv = m_curDetailPanel.transform.FindChild("Lv").GetComponent<UILabel>();
        m_dLife = m_curDetailPanel.transform.FindChild("BaseAttribute/Life").GetComponent<UILabel>();
        m_mainAttNameLab = m_curDetailPanel.transform.FindChild("BaseAttribute/mainAtt/Label").GetComponent<UILabel>();
        m_mainAttNumLab = m_curDetailPanel.transform.FindChild("BaseAttribute/mainAtt").GetComponent<UILabel>();
        m_Dps = m_curDetailPanel.transform.FindChild("HurtPerSec").GetComponent<UILabel>();
        hurtPerSecLab = m_Dps.transform.GetChild(0).GetComponent<UILabel>();
        m_dAttack = m_curDetailPanel.transform.FindChild("BaseAttribute/Attack").GetComponent<UILabel>();
        m_dAttackTip = m_curDetailPanel.transform.FindChild("BaseAttribute/Attack/Label").GetComponent<UILabel>();
        m_dBreakLv = m_curDetailPanel.transform.FindChild("StrengthLevel").GetComponent<UILabel>();
        m_dConsumeNum = m_curDetailPanel.transform.FindChild("consume").GetComponent<UILabel>();
        lvevlBtn = m_curDetailPanel.transform.FindChild("levelUpBtn").GetComponent<UISprite>();
        m_LevelUpLab = lvevlBtn.transform.GetChild(0).GetComponent<UILabel>();
        m_dexpNum = m_curDetailPanel.transform.FindChild("Exp/ExpNum").GetComponent<UILabel>();
        m_solider = m_curDetailPanel.transform.FindChild("Exp").GetComponent<UISlider>();
        m_putInNumLab = m_curDetailPanel.transform.FindChild("PutInNum").GetComponent<UILabel>();
        m_guideMask = transform.FindChild("GuideMask").gameObject;
        m_practiceTips = m_curDetailPanel.transform.FindChild("PracticeTips").gameObject;
        #endregion

        #region 突破属性
        m_nextDetailPanel = transform.FindChild("NextDetail").gameObject;
        m_nextStrengthenLv = m_nextDetailPanel.transform.FindChild("StrengthLevel").GetComponent<UILabel>();
        m_nextBreakItem = m_nextDetailPanel.transform.FindChild("BreakItem").GetComponent<ArmyBreakItem>();
        m_nextBreakNumLab = m_nextDetailPanel.transform.FindChild("BreakupLab").GetComponent<UILabel>();
        m_nextPowerLab = m_nextDetailPanel.transform.FindChild("Power").GetComponent<UILabel>();
        m_nextDpsLab = m_nextDetailPanel.transform.FindChild("HurtPerSec").GetComponent<UILabel>();
        m_nextDpsLabDesp = m_nextDetailPanel.transform.FindChild("HurtPerSec/Label").GetComponent<UILabel>();
        m_nextAttackTimeLab = m_nextDetailPanel.transform.FindChild("Attack").GetComponent<UILabel>();
        m_nextAttackTimeLabDesp = m_nextDetailPanel.transform.FindChild("Attack/Label").GetComponent<UILabel>();
        m_nextLifeLab = m_nextDetailPanel.transform.FindChild("Life").GetComponent<UILabel>();
        m_nextUpRateLab = m_nextDetailPanel.transform.FindChild("UpRate").GetComponent<UILabel>();
        m_nextBreakBtn = m_nextDetailPanel.transform.FindChild("BreakupBtn").GetComponent<UISprite>();
        m_nextBreakBtn2 = m_nextDetailPanel.transform.FindChild("BreakupBtn2").GetComponent<AddDiamondTrainBtn>();
        #endregion

        #region 公用
        m_name = transform.FindChild("Name").GetComponent<UILabel>();
        m_camp = transform.FindChild("Camp").GetComponent<UISprite>();
        m_BattlePower = transform.FindChild("BattlePower").GetComponent<UILabel>();
        m_halos = m_curDetailPanel.transform.FindChild("Halos").gameObject;
        mXiaoBingJingYan = m_curDetailPanel.transform.FindChild("Exp/FX_Ui_XiaoBingJingYan").gameObject;
        #endregion
        // Halo slots are looked up by their index names; Doshow later renames each filled slot to
        // its halo id, so this lookup depends on the untouched prefab names and belongs here,
        // before any Doshow call.
        for (int i = 0; i < GlobelManager.MAX_HALOS_LENGTH; i++)
        {
            UISprite sp = m_halos.transform.FindChild(i.ToString()).GetComponent<UISprite>();
            // Pressing an icon shows its halo tip; both releasing it and dragging off it hide the
            // tip again.
            UIEventListener.Get(sp.gameObject).onPress = DoShowHaloMsg;
            UIEventListener.Get(sp.gameObject).onDragOut = DoHideHaloMsg;
            m_halosList.Add(sp);
        }
        needVipLv = XMLManager.GetBaseConfigDSTplt("ArmyBreakrDiamondNeedVip").config_value[0];
        UIEventListener.Get(lvevlBtn.gameObject).onClick = ClickLevelUp;
        // Both break buttons share DoBreakUp; ShowNextAttribute activates only one of them,
        // depending on whether the owned items cover the cost.
        UIEventListener.Get(m_nextBreakBtn.gameObject).onClick = DoBreakUp;
        UIEventListener.Get(m_nextBreakBtn2.gameObject).onClick = DoBreakUp;
        UIEventListener.Get(m_nextDetailPanel.transform.FindChild("CloseBtn").gameObject).onClick = CloseNextDetail;
    }

    void OnEnable()
    {
        // Subscribes to the next-attribute event only while enabled, paired with the removal in
        // OnDisable, so a disabled panel stops receiving it.
        NotifyManager.AddEventHandle(FunctionAction.Action_ArmyShowNextAttr.ToString(), ShowNextAttribute);
        m_guideMask.SetActive(false);
        // Resets the parent panel to depth 1, undoing the depth 3 that the tutorial path in
        // ClickLevelUp puts on this same panel (the guide mask's grandparent).
        transform.parent.GetComponent<UIPanel>().depth = 1;
    }

    void OnDisable()
    {
        NotifyManager.RemoveEventHandle(FunctionAction.Action_ArmyShowNextAttr.ToString(), ShowNextAttribute);
        m_guideMask.SetActive(false);
    }
    /// <summary>
    /// 打开小粒子特效
    /// </summary>
    /// <param name="isOpen"></param>
    public void EffectSwitch(bool isOpen)
    {
        // Toggles the training effect only when the shown army is the one currently in training;
        // for any other army the call does nothing.
        if (GameManager.armyLevelUpTimeDic != null && GameManager.armyLevelUpTimeDic.armyId == mArmyId)
        {
            mXiaoBingJingYan.SetActive(isOpen);
        }
    }
    /// <summary>
    /// Fills the current-stats panel for army_id. Unlocked armies show live values from mArmyInfo
    /// with training and halo details, and locked ones show level-1 template values with a
    /// question-mark model; both paths end by setting the level label.
    /// </summary>
    public void Doshow(int army_id)
    {
        mArmyInfo = null;
        mArmyId = army_id;
        // A missing record leaves mArmyInfo null, which the check below treats as a locked army;
        // the later handlers read the same null.
        mArmyInfo = GameManager.instrance.IsContain(army_id, GameManager.armyDic);
        tempInfo = XMLManager.GetArmyTplt(army_id);
        m_name.text = tempInfo.name;
        m_camp.spriteName = UIManager.instance.GetAttackTypeIcon(tempInfo.attact_type);
        m_putInNumLab.text = tempInfo.once_num.ToString();
        // Defaults for a locked army: level 1 is what the level label shows when no record exists.
        int lv = 1;
        int needNum = 0;
        ArmyTrainsInfo templInfo = new ArmyTrainsInfo();
        // The effect and the tip are hidden first and turned on again only when a branch below
        // finds a reason.
        mXiaoBingJingYan.SetActive(false);
        m_practiceTips.SetActive(false);

        if (mArmyInfo != null)
        {
            lv = mArmyInfo.armyLv;

            float lifeExpansion = 0;
            float attackExpansion = 0;

            m_LevelUpLab.text = XMLManager.GetContentDSTplt(6058);
            sameWithSpeedUp = false;
            lvevlBtn.color = XMLManager.baseHeroexpDS.HasTemplate(mArmyInfo.armyLv + 1) ? Color.white : Color.black;

            // This army is the one in training, so the button text switches to the in-training
            // wording and sameWithSpeedUp lets ClickLevelUp offer the speed-up.
            if (GameManager.armyLevelUpTimeDic != null && GameManager.armyLevelUpTimeDic.armyId == army_id)
            {
                m_LevelUpLab.text = XMLManager.GetContentDSTplt(6059);
                sameWithSpeedUp = true;
                // The exp effect is shown only when neither the attribute panel nor a soul stone
                // panel covers this view.
                if (!ArmyDetailView.instance.armyAttributePanel.activeSelf && null == UIManager.SoulStonePanel)
                {
                    mXiaoBingJingYan.SetActive(true);
                }
            }

            m_BattlePower.text = mArmyInfo.battlePow.ToString();

            needNum = (int)GameManager.instrance.armyTrainList.Count;
#region 常规培养的属性改变
            // Each train entry overwrites the matching expansion rather than adding to it, so if
            // two Life entries existed, the later one would win. Example: grow_value 5 at lv 10
            // with no heart bonus gives lifeExpansion 50.
            for (int i = 0; i < needNum; i++)
            {
                templInfo = GameManager.instrance.armyTrainList[i];
                switch ((TrainAttribute)templInfo.trainId)
                {
                    case TrainAttribute.Life:
                        lifeExpansion = XMLManager.GetArmyTrain(templInfo.trainId).grow_value * templInfo.lv + ComTool.GetHeartAdd("initHpPer", 2);
                        break;
                    case TrainAttribute.Attack:
                        attackExpansion = XMLManager.GetArmyTrain(templInfo.trainId).grow_value * templInfo.lv + ComTool.GetHeartAdd("initAttackPer", 2);
                        break;
                    default:
                        break;
                }
            }
#endregion
            // Expansion is in tenths of a percent, so 50 appends " [00ff00]( +5% )" to the life
            // value, and zero appends nothing.
            m_dLife.text = mArmyInfo.life.ToString() + (lifeExpansion == 0 ? string.Empty : " [00ff00]( +" + (lifeExpansion * 0.1f).ToString() + "% )");

            m_mainAttNumLab.text = mArmyInfo.attack.ToString() + (attackExpansion == 0 ? string.Empty : " [00ff00]( +" + (attackExpansion * 0.1f).ToString() + "% )");
            m_mainAttNameLab.text = tempInfo.attact_type == 3 ? XMLManager.GetContentDSTplt(1734) : XMLManager.GetContentDSTplt(1733);       //能量塔 -1734  其他战力
            // Shows seconds per attack as the inverse of the frequency: attackFrequency 0.5 gives
            // "2.00 S".
            m_dAttack.text = (1f / mArmyInfo.attackFrequency).ToString("f2") + " S";
            m_Dps.text = mArmyInfo.dps.ToString();
            if (tempInfo.attact_type == 3)
            {
                hurtPerSecLab.text = XMLManager.GetContentDSTplt(1193);     //伤害
                m_dAttackTip.text = XMLManager.GetContentDSTplt(1195);     //攻速
            }
            else
            {
                hurtPerSecLab.text = XMLManager.GetContentDSTplt(1192);     //DPS
                m_dAttackTip.text = XMLManager.GetContentDSTplt(1196);     //攻速
            }
            // The break label appears only from the first break on, as "+1", "+2" and so on.
            if (mArmyInfo.breakNum == 0)
            {
                m_dBreakLv.gameObject.SetActive(false);
            }
            else
            {
                m_dBreakLv.gameObject.SetActive(true);
                m_dBreakLv.text = "+" + mArmyInfo.breakNum;
            }
            m_dConsumeNum.gameObject.SetActive(true);
            m_dConsumeNum.text = tempInfo.consume.ToString();
            // Progress starts empty, with needTime as the level's training time in seconds; the
            // branches below either block training or fill the bar.
            float needTime = XMLManager.GetBaseHeroexpDSTplt(mArmyInfo.armyLv).army_need_time;
            m_dexpNum.text = "0/" + needTime + " S";
            m_solider.value = 0;
            lvevlBtn.color = Color.white;
            // A pending practice reward takes priority over a running timer: the tip shows, the
            // level button is greyed and the bar stays at 0.
            if (mArmyInfo.practiceTime != 0)
            {
#region 小兵阶级设置 取消培养的位置
                m_practiceTips.SetActive(true);
                lvevlBtn.color = Color.black;
#endregion
            }
            else if (mArmyInfo.armyLvTime != 0)
            {
                // armyLvTime is treated as the seconds still left, so needTime 60 with 20 left
                // shows "40/60 S" and a bar at about 0.67.
                m_dexpNum.text = (int)(needTime - mArmyInfo.armyLvTime) + "/" + needTime + " S";
                m_solider.value = (needTime - mArmyInfo.armyLvTime) / needTime;
            }

            // Cleared before every refill so the hero ids stay aligned with the halo slots filled
            // below.
            m_halosHeroIdList.Clear();
            //当前小兵是否 已上阵
            if (mArmyInfo.inLine == 1)
            {
                UISprite sp;
                T_base_halos_Template halostplt;
                int curIndex = 0;
                //英雄光环影响
                for (int i = 0; i < GameManager.lineUpHeroList.Count; i++)
                {
                    if (GameManager.lineUpHeroList[i].halosId > 0)
                    {

                        // A lined-up hero's halo counts only when the random halo from that hero's
                        // template, with its id divided by ten, matches this army's attack type.
                        if (XMLManager.GetHalosRandom(XMLManager.GetHeroTplt(GameManager.lineUpHeroList[i].heroId).hero_halos).id / 10 == tempInfo.attact_type)
                        {
                            halostplt = XMLManager.GetHalos(GameManager.lineUpHeroList[i].halosId);
                            sp = m_halosList[curIndex];
                            sp.enabled = true;
                            // The sprite is renamed to the halo id so that DoShowHaloMsg can parse
                            // the id back from the pressed object.
                            sp.name = halostplt.id.ToString();
                            sp.spriteName = halostplt.halos_pic;
                            curIndex++;
                            m_halosHeroIdList.Add(GameManager.lineUpHeroList[i].heroId);
                        }
                    }
                }
                // Unused slots are disabled so that icons from a previously shown army are not
                // left on screen.
                if (curIndex < m_halosList.Count)
                {
                    for (int i = curIndex; i < m_halosList.Count; i++)
                    {
                        m_halosList[i].enabled = false;
                    }
                }
                if (curIndex > 0)
                {
                    m_halos.SetActive(true);
                }
                else
                {
                    m_halos.SetActive(false);
                }
            }//当前兵种没有上阵  并且光环icon正在显示
            else if (m_halos.activeSelf)
            {
                m_halos.SetActive(false);
            }
            // Builds the display model at the army's current break level; ShowNextAttribute and
            // CloseNextDetail later switch this same model between levels.
            UIManager.instance.CreateModel(tempInfo.model_pic, mArmyInfo.breakNum);
        }
        else 			//小兵未开启
        {
            // Locked army: every value comes from the template at level 1 with zero bonuses, and
            // the level button is greyed.
            m_BattlePower.text = tempInfo.init_power.ToString();
            m_dLife.text = tempInfo.init_life.ToString();
            m_mainAttNumLab.text = tempInfo.init_attack.ToString();
            m_mainAttNameLab.text = tempInfo.attact_type == 3 ? XMLManager.GetContentDSTplt(1734) : XMLManager.GetContentDSTplt(1733);       //能量塔 -1734  其他战力
            lvevlBtn.color = Color.black;
            // Same seconds-per-attack display as above, computed from the template's attack_time
            // at level 1 with no bonuses.
            m_dAttack.text = (1f / AttributeValue.GetAttackTimesPerSecond(1, 0f, tempInfo.attack_time, 0f)).ToString("f2") + " S";
            if (tempInfo.attact_type == 3)
            {
                // Attack type 3 shows its initial attack directly as damage, while other types get
                // a DPS value truncated to an int.
                m_Dps.text = tempInfo.init_attack.ToString();
                hurtPerSecLab.text = XMLManager.GetContentDSTplt(1193);     //伤害
                m_dAttackTip.text = XMLManager.GetContentDSTplt(1195);     //攻速
            }
            else
            {
                m_Dps.text = ((int)AttributeValue.GetDps(1, 0f, tempInfo.attack_time, 0f, tempInfo.init_attack, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f)).ToString();
                hurtPerSecLab.text = XMLManager.GetContentDSTplt(1192);     //DPS
                m_dAttackTip.text = XMLManager.GetContentDSTplt(1196);     //攻速
            }
            m_LevelUpLab.text = XMLManager.GetContentDSTplt(422);
            float needTime = XMLManager.GetBaseHeroexpDSTplt(1).army_need_time;
            m_dexpNum.text = "0/" + needTime + " S";
            m_solider.value = 0;
            m_dBreakLv.gameObject.SetActive(false);
            // Consumption and break level are hidden, since a locked army has neither.
            m_dConsumeNum.gameObject.SetActive(false);

            if (m_halos.activeSelf)
            {
                m_halos.SetActive(false);
            }

            // Shows a question-mark placeholder model instead of the soldier.
            StartCoroutine(UIManager.instance.CreateHideModel("FX_WenHao"));


        }
        m_dLv.text = lv.ToString();
        // During the special guide, the scroll view on the previous ArmyDetailView panel is
        // switched back on.
        if (GuideManager.instance != null && GuideManager.instance.m_OpebSpecialGuide
               && UIManager.instance.m_lastPanel.GetComponent<ArmyDetailView>() != null)
        {
            UIManager.instance.m_lastPanel.GetComponent<ArmyDetailView>().m_scrollView.enabled = true;
        }
    }
    /// <summary>
    /// Advances the training bar from outside. Updates for any army other than the shown one, or
    /// arriving while a locked army is shown, are dropped. Example: tTime 30.7 with a 60 s level
    /// shows "30/60 S" and a value of about 0.51.
    /// </summary>
    public void UpdateExpSoleder(float tTime, int armyId)
    {
        if (mArmyInfo == null || armyId != mArmyInfo.armyId)
        {
            return;
        }
        float totalTime = XMLManager.GetBaseHeroexpDSTplt(mArmyInfo.armyLv).army_need_time;
        m_dexpNum.text = (int)tTime + "/" + totalTime + " S";
        m_solider.value = tTime / totalTime;
    }
    /// <summary>
    /// 获取小兵技能的值
    /// </summary>
    /// <param name="skill_list"></param>
    /// <param name="value_name"></param>
    /// <returns></returns>
    float GetSkillValue(List<int> skill_list, string value_name)
    {
        // Sums a named effect over the given skills. Each skill id divided by 100 gives its common
        // template, only skill_type 2 counts, and every effect row whose first field equals
        // value_name adds its second field parsed as an int. Example: ids 10201 and 10302 read
        // common templates 102 and 103, and a non-numeric second field makes int.Parse throw.
        float value = 0;
        int sum = skill_list.Count;
        for (int i = 0; i < sum; i++)
        {
            T_base_skillcommon_Template commonTplt = XMLManager.GetSkillCommonDSTplt(skill_list[i] / 100);
            T_base_skilldetailed_Template detailedTplt = XMLManager.GetSkilldetailedDSTplt(skill_list[i]);
            if (commonTplt.skill_type == 2)
            {
                int addCount = detailedTplt.effect.Count;
                for (int j = 0; j < addCount; j++)
                {
                    if (detailedTplt.effect[j][0] == value_name)
                    {
                        value += int.Parse(detailedTplt.effect[j][1]);
                    }
                }
            }
        }

        return value;
    }
    /// <summary>
    /// Training exp effect under the progress bar, switched on by Doshow and EffectSwitch for the
    /// army in training.
    /// </summary>
    GameObject mXiaoBingJingYan;
    GameObject m_practiceTips;     //培养待领取界面获取经验后 布阵界面的取消提示

    /// <summary>
    /// 升级
    /// </summary>
    private void ClickLevelUp(GameObject obj)
    {
        // Checks run in order: guide unlock, army unlocked, no pending practice reward, army level
        // below player level. The first failing check shows its message and ends the click.
        if (!UITool.CheckGuideIsOpen("openSoldierUpgrade"))
        {
            return;
        }
        if (mArmyInfo == null)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(123));
        }
        else
        {
            if (mArmyInfo.practiceTime != 0)
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(2202));
            }
            else
            {
                // The army level must stay below the player's, so an army at level 20 can only
                // train once the player is above level 20.
                if (mArmyInfo.armyLv >= GameManager.uInfo.level)
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(871));
                }
                else
                {
                    // Some army is already in training. If it is this one, the diamond speed-up is
                    // offered; otherwise this army and the training one go to
                    // ArmyDetailView.ArmyCancelSwitch.
                    if (GameManager.armyLevelUpTimeDic != null)
                    {
                        if (sameWithSpeedUp)
                        {
                            // The speed-up costs the first value of the armyPracticeQuicken
                            // config; with too few diamonds, a two-button tip offers the recharge
                            // panel instead.
                            int needDiamond = XMLManager.GetBaseConfigDSTplt("armyPracticeQuicken").config_value[0];
                            if (GameManager.uInfo.diamond < needDiamond)
                            {
                                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(6060));
                                if (UIManager.showTip == null)
                                {
                                    // The tip object is created once and kept in UIManager.showTip
                                    // for reuse.
                                    UIManager.showTip = PoolManager.instrance.GetResource("UI_TipTwoBtn", transform.parent, LayerMask.NameToLayer("UI"));
                                }

                                string tips = XMLManager.GetContentDSTplt(1163);
                                UIManager.showTip.GetComponent<TwoButtonTip>().SetShowData(tips, () =>
                               {
                                   // Opens the recharge panel and, when it became the last panel,
                                   // sets its entry target to 0.
                                   UIManager.instance.SetState(UIState.UI_RechargePanel, false);
                                   if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                                   {
                                       UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                                   }
                               }, XMLManager.GetContentDSTplt(6061), string.Empty);

                            }
                            else
                            {
                                ArmyDetailView.instance.ArmySpeedUpSwitch(GameManager.armyLevelUpTimeDic);
                            }
                            return;
                        }
                        else
                        {
                            ArmyDetailView.instance.ArmyCancelSwitch(true, mArmyInfo, false, GameManager.armyLevelUpTimeDic);
                        }

                    }
                    else
                    {
                        //指引：培养20秒 如果培养收到时间超过30秒左右服务器顶号    
                        //指引到另一个练兵后，需要重新计时
                        GameManager.instrance.isWaitReceive = false;
                        // Tutorial paths 9 and 10 send the practice request with progress-record
                        // data and raise the mask above the panel. Any other case sends the
                        // plain practice request.
                        if (GuideManager.instance.m_OpenGuide && !GuideManager.instance.isTipGuide
                            && (GuideManager.instance.pathIndex == 9 || GuideManager.instance.pathIndex == 10))
                        {
                            // The guide mask's grandparent is this object's parent, so this raises
                            // the same panel that OnEnable and CloseGuideMask reset to depth 1.
                            m_guideMask.transform.parent.parent.GetComponent<UIPanel>().depth = 3;
                            m_guideMask.SetActive(true);
                            RecordNoviceProcess data = new RecordNoviceProcess();
                            data.pathIndex = GuideManager.instance.pathIndex;
                            // Reports the key_step of this path's second guide entry as the step
                            // that goes with the request.
                            data.stepIndex = (int)XMLManager.GetGuide(GuideManager.instance.pathIndex)[1].key_step;
                            data.type = 0;
                            TcpSend.RequestArmyPractice(mArmyInfo.armyId, mArmyInfo.inLine, mArmyInfo.inLine, 0, data);
                            // isWaitReceive was cleared above for every request and is set again
                            // only on this guided path.
                            GameManager.instrance.isWaitReceive = true;
                            GuideManager.instance.CloseNeedClick();
                            data = null;
                            // Schedules a check after 10 s for path 9 or after 35 s for path 10;
                            // if the guide has not moved past step 4 by then, the check sends the
                            // player back to login.
                            if (GuideManager.instance.pathIndex == 9)
                            {
                                Invoke("LateCheckNet", 10);
                            }
                            else
                            {
                                Invoke("LateCheckNet1", 35);
                            }
                        }
                        else
                        {
                            TcpSend.RequestArmyPractice(mArmyInfo.armyId, mArmyInfo.inLine, mArmyInfo.inLine, 0, null);
                        }
                        // Before any reply arrives, this army is marked as the one in training:
                        // the button takes the in-training text, sameWithSpeedUp is set and
                        // armyLevelUpTimeDic points here.
                        m_LevelUpLab.text = XMLManager.GetContentDSTplt(6062);
                        sameWithSpeedUp = true;
                        if (GameManager.armyLevelUpTimeDic == null)
                        {
                            GameManager.armyLevelUpTimeDic = mArmyInfo;
                        }
                    }
                }
            }

        }
    }

    /// <summary>
    /// Timed check for path 10. If the guide is still at step 4 or earlier and the army detail
    /// panel is still current, it flags a return to login and replaces any heartbeat tip with a
    /// one-button tip on the BlurTip layer.
    /// </summary>
    void LateCheckNet1()
    {
        if (GuideManager.instance.m_OpenGuide && GuideManager.instance.pathIndex == 10
            && GuideManager.instance.stepIndex <= 4 && null != UIManager.instance
        && UIManager.instance.uiState == UIState.UI_ArmyDetailPanel)
        {

            GameManager.needToBackLogin = true;
            GameManager.instrance.HideTip(ref GameManager.HeartBeatTip);
            GameManager.HeartBeatTip = PoolManager.instrance.GetResource(
                "UI_TipOneBtn", GuideManager.instance.transform, LayerMask.NameToLayer("BlurTip"));
        }
    }
    /// <summary>
    /// Same check as LateCheckNet1, but for path 9 and scheduled after 10 s.
    /// </summary>
    void LateCheckNet()
    {
        if (GuideManager.instance.m_OpenGuide && GuideManager.instance.pathIndex == 9
            && GuideManager.instance.stepIndex <= 4 && null != UIManager.instance
            && UIManager.instance.uiState == UIState.UI_ArmyDetailPanel)
        {

            GameManager.needToBackLogin = true;
            GameManager.instrance.HideTip(ref GameManager.HeartBeatTip);
            GameManager.HeartBeatTip = PoolManager.instrance.GetResource(
                "UI_TipOneBtn", GuideManager.instance.transform, LayerMask.NameToLayer("BlurTip"));
            Debug.Log("ss");
        }
    }
    /// <summary>
    /// 计算下一级属性
    /// </summary>
    /// <param name="args"></param>
    void ShowNextAttribute(params object[] args)
    {
        // Runs on the Action_ArmyShowNextAttr event with a NextArmyBreak as its first argument;
        // nothing happens for a locked army or for one already at the break cap.
        if (mArmyInfo == null || mArmyInfo.breakNum >= GlobelManager.MAX_ARMY_BREAK_LV)
        {
            return;
        }

        // Called with false here and with true in CloseNextDetail, bracketing the time the preview
        // is open.
        ArmyDetailView.instance.levelUpView.CloseLeftTime(false);
        NextArmyBreak tNextAttri = (NextArmyBreak)args[0];
        //下级战斗力
        m_nextPowerLab.text = mArmyInfo.battlePow + "[16DC28](+" + (tNextAttri.power - mArmyInfo.battlePow) + ")";
        //下级伤害
        m_nextDpsLab.text = mArmyInfo.dps + "[16DC28](+" + (tNextAttri.dps - mArmyInfo.dps) + ")";
        //下级攻击速度     
        string nextAttackTime = (1f / tNextAttri.attackFreg).ToString("f1").Equals((1f / (mArmyInfo.attackFrequency)).ToString("f1")) ? string.Empty : "[16DC28](" + (1f / tNextAttri.attackFreg).ToString("f1") + " S)";
        // The next attack time is appended only when it differs at one decimal. Frequency 0.5
        // against 0.55 gives "2.0" against "1.8", so "(1.8 S)" is added, while equal roundings add
        // nothing.
        m_nextAttackTimeLab.text = (1f / mArmyInfo.attackFrequency).ToString("f2") + " S" + nextAttackTime;   //攻速 = 帧数/30     指引端点 只 显示 一位
        //下级生命
        m_nextLifeLab.text = mArmyInfo.life + "[16DC28](+" + (tNextAttri.life - mArmyInfo.life) + ")";

        // Break 0 uses 0 instead of a template lookup for the current lineup-rate bonus.
        float curInitPer = mArmyInfo.breakNum == 0 ? 0 : XMLManager.GetBaseArmyBreakDSTplt(mArmyInfo.breakNum).init_attack_per;
        // Rates are in tenths of a percent over a base of 1000, so current 100 and next 200 show
        // "110%(+10%)".
        m_nextUpRateLab.text = (1000 + curInitPer) / 10 + "%" + "[16DC28](+" + (((XMLManager.GetBaseArmyBreakDSTplt(mArmyInfo.breakNum + 1).init_attack_per - curInitPer))) / 10 + "%)";

        //下级升阶等级
        m_nextStrengthenLv.text = "+" + (mArmyInfo.breakNum + 1);
        m_nextBreakItem.SetData(tempInfo.id, mArmyInfo.breakNum + 1);
        // Shows the next break level, in green, against the cap.
        m_nextBreakNumLab.text = "[16DC28]" + (mArmyInfo.breakNum + 1) + "[-]/" + GlobelManager.MAX_ARMY_BREAK_LV;



        // Compares owned break items with the next level's need: enough items shows the plain
        // break button, and too few shows the diamond button priced for the shortfall.
        int tNeedItemNum = GameManager.instrance.GetItemNum(tempInfo.need_item);
        int need_nextNeeditemNum = XMLManager.GetBaseArmyBreakDSTplt(mArmyInfo.breakNum + 1).need_item_num;
        //判空 置灰
        if (tNeedItemNum >= need_nextNeeditemNum)
        {
            m_nextBreakBtn.color = tNeedItemNum >= need_nextNeeditemNum ? Color.white : Color.black;
            m_nextBreakBtn.gameObject.SetActive(true);
            m_nextBreakBtn2.SetActive(false);
        }
        else
        {
            // Example: 10 needed, 4 owned and 5 diamonds each give needDiamondNum 30, which
            // DoBreakUp checks later.
            needDiamondNum = (need_nextNeeditemNum - tNeedItemNum) * XMLManager.GetDiamondAddTrain(tempInfo.need_item).diamond;
            m_nextBreakBtn2.SetInfo(needDiamondNum, 0, needVipLv);
            m_nextBreakBtn.gameObject.SetActive(false);
            m_nextBreakBtn2.SetActive(true);
        }

        //获取 突破后 小兵模型带入 
        if (UIManager.instance.m_modelObj.GetComponent<SelectLeveArmy>())
        {
            UIManager.instance.m_modelObj.GetComponent<SelectLeveArmy>().SetShowLvModel(mArmyInfo.breakNum + 1);
        }
        else
        {
            Transform showChild = UIManager.instance.m_modelObj.transform.FindChild(UIManager.instance.m_modelObj.name);
            showChild.GetComponent<SelectLeveArmy>().SetShowLvModel(mArmyInfo.breakNum + 1);
        }

        if (tempInfo.attact_type == 3)
        {
            m_nextDpsLabDesp.text = XMLManager.GetContentDSTplt(1193);          //伤害
            m_nextAttackTimeLabDesp.text = XMLManager.GetContentDSTplt(1195);    //攻速
        }
        else
        {
            m_nextDpsLabDesp.text = XMLManager.GetContentDSTplt(1192);     //DPS
            m_nextAttackTimeLabDesp.text = XMLManager.GetContentDSTplt(1196);    //攻速
        }
        // Swapping panels at the end means the early return at the top leaves the current panel in
        // place.
        m_curDetailPanel.SetActive(false);
        m_nextDetailPanel.SetActive(true);
    }

    /// <summary>
    /// 小兵升阶
    /// </summary>
    /// <param name="obj"></param>
    private void DoBreakUp(GameObject obj)
    {
        // Checks run in order: break cap, then an item shortfall paid with diamonds when VIP and
        // diamonds allow, then player level; the player-level requirement is checked only on the
        // path where the items suffice.
        int tNeedItemNum = GameManager.instrance.GetItemNum(tempInfo.need_item);
        // The next break's template is fetched before the cap check; the cap branch does not use
        // it.
        T_base_armybreak_Template tBaseArmyBreakTplt = XMLManager.GetBaseArmyBreakDSTplt(mArmyInfo.breakNum + 1);
        if (mArmyInfo.breakNum >= GlobelManager.MAX_ARMY_BREAK_LV)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(643));
        }
        else if ((tNeedItemNum < tBaseArmyBreakTplt.need_item_num))
        {
            // Diamond payment first needs the configured VIP level, and needDiamondNum comes from
            // the last ShowNextAttribute run.
            if (GameManager.uInfo.vipLv >= needVipLv)
            {
                if (GameManager.uInfo.diamond >= needDiamondNum)
                {
                    TcpSend.RequestArmyBreak(mArmyInfo.armyId);
                }
                else
                {
                    UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163), () =>
                    {
                        UIManager.instance.SetState(UIState.UI_RechargePanel, false);
                        if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                        {
                            UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                        }
                    }, string.Empty, string.Empty);
                }
            }
            else
            {
                // The VIP message is formatted with the required level, and its button opens the
                // recharge panel.
                string data = string.Format(XMLManager.GetContentDSTplt(1224), needVipLv);
                UIManager.instance.ShowButtonTips(data, () =>
                {
                    UIManager.instance.SetState(UIState.UI_RechargePanel, false);
                    if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                    {
                        UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                    }
                }, string.Empty, string.Empty);
            }
        }
        else if (tBaseArmyBreakTplt.need_player_lv > GameManager.uInfo.level)
        {
            // The message is formatted with the required player level.
            UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(642), tBaseArmyBreakTplt.need_player_lv));
        }
        else
        {
            Debugger.Log("发送突破协议,收到显示突破信息", "#00ff00");
            TcpSend.RequestArmyBreak(mArmyInfo.armyId);
        }
    }

    /// <summary>
    /// 关闭升阶属性显示界面  // 还原数据
    /// </summary>
    public void CloseNextDetail(GameObject obj)
    {
        #region  关闭 模型突破等级显示  还原小兵原来模型
        // Acts only when the army changed since the last restore or when the preview is open; a
        // repeated close for the same army skips the model work.
        if (lastArmyId != mArmyId || m_nextDetailPanel.activeSelf)
        {
            // Same army with the preview open: the model goes back from the previewed level to the
            // current break level.
            if (lastArmyId == mArmyId && m_nextDetailPanel.activeSelf)
            {  //切换阶级关闭操作
                if (UIManager.instance.m_modelObj.GetComponent<SelectLeveArmy>())
                {
                    UIManager.instance.m_modelObj.GetComponent<SelectLeveArmy>().SetShowLvModel(mArmyInfo.breakNum);
                }
                else
                {
                    Transform showChild = UIManager.instance.m_modelObj.transform.FindChild(UIManager.instance.m_modelObj.name);
                    showChild.GetComponent<SelectLeveArmy>().SetShowLvModel(mArmyInfo.breakNum);
                }
            }
            else
            {   //点击切换小兵时
                // A different army: the model is rebuilt for it, or the question-mark model is
                // shown when it is locked.
                if (mArmyInfo != null)
                {
                    UIManager.instance.CreateModel(tempInfo.model_pic, mArmyInfo.breakNum);
                }
                else
                {
                    if (mArmyInfo == null)
                    {
                        StartCoroutine(UIManager.instance.CreateHideModel("FX_WenHao"));
                    }
                }
            }
            // Remembered so the next call can tell a plain close from an army switch.
            lastArmyId = mArmyId;
        }
        #endregion
        m_nextDetailPanel.SetActive(false);
        m_curDetailPanel.SetActive(true);
        // Paired with CloseLeftTime(false) in ShowNextAttribute.
        ArmyDetailView.instance.levelUpView.CloseLeftTime(true);
    }

    //关闭引导遮罩
    public void CloseGuideMask()
    {
        // Hides the tutorial mask, and the line below returns the parent panel to depth 1, undoing
        // the depth 3 from the guided practice step.
        if (m_guideMask)
        {
            m_guideMask.SetActive(false);
        }
        transform.parent.GetComponent<UIPanel>().depth = 1;//用于onpress穿透事件判断
    }

    /// <summary>
    /// 显示光环信息
    /// </summary>
    void DoShowHaloMsg(GameObject go, bool ispress)
    {
        if (ispress)
        {
            // The pressed sprite's name holds the halo id set by Doshow, and its position in
            // m_halosList picks the matching hero id from m_halosHeroIdList.
            UIManager.instance.ShowMsgTips(int.Parse(go.name), true, m_halosHeroIdList[m_halosList.IndexOf(go.GetComponent<UISprite>())], false);
        }
        else
        {
            // Releasing the icon hides the tip through the shared msgTipsObj reference.
            GameManager.instrance.HideTip(ref UIManager.msgTipsObj);
        }
    }
    private void DoHideHaloMsg(GameObject go)
    {
        // Dragging off a halo icon hides the tip the same way as releasing it.
        GameManager.instrance.HideTip(ref UIManager.msgTipsObj);
    }
}
