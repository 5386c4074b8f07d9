/*
 * Shows or hides the child "TipPoint" dot on a button, according to the BtnTipStyle set in
 * m_BtnTip. OnEnable seeds GameManager.instrance.redPointState with a false entry for the style,
 * evaluates the dot once and subscribes ShowBtnTip to the Action_ButtonTip notification; OnDisable
 * removes that subscription. ShowBtnTip ignores events for other styles and hands its own style to
 * a check method that reads shared game state (bag, heroes, equipment, tasks, friends, config
 * templates) and sets the dot. Some checks write results back to shared state (redPointState,
 * taskTips, vitalityTips) that other styles read. The union sub-styles re-raise the event for
 * BtnUnion so the combined union dot is recomputed.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto = selvavel.proto.message;
/// <summary>
///主界面按钮提示状态
/// </summary>
public class CityButtonTip : MonoBehaviour {
    /// <summary>
    /// 提示图标
    /// </summary>
    GameObject m_TipPoint;
    /// <summary>
    /// 按钮类型
    /// </summary>
    public BtnTipStyle m_BtnTip;

    /// <summary>
    /// Set by no code in this class.
    /// </summary>
    Vector3 oriPos;

    void Awake()
    {
        // Awake runs before the first OnEnable, so the dot reference exists before OnEnable calls
        // ShowBtnTip. The button needs a child named TipPoint, or reading gameObject from the null
        // result throws.
        m_TipPoint = transform.FindChild("TipPoint").gameObject;
        // Read once and cached; DoSetEquipTips compares the count of item 283 against it when
        // deciding whether god equipment can be raised.
        m_starUpNeedNum = XMLManager.GetBaseConfigDSTplt("fosterCostChaosNum").config_value[0];
    }
    /// <summary>
    /// Cleared and refilled by each DoHeroBgTip call with the ids of owned heroes that reached the
    /// advance check, then used to skip heroes the player already owns when looking for heroes that
    /// can be activated.
    /// </summary>
    List<int> m_heroId = new List<int>();
    int m_starUpNeedNum;
    /// <summary>
    /// Pairs with the AddEventHandle in OnEnable, using the same event name and the same method, so
    /// a disabled button stops reacting to tip events.
    /// </summary>
    void OnDisable()
    {
        NotifyManager.RemoveEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), ShowBtnTip);
    }
    public void OnEnable()
    {
        if (m_BtnTip != BtnTipStyle.NONE)
        {
            // Seeds the shared state with false on first enable so later lookups by this key
            // succeed; NONE is never added, and BtnEmail is left for DoEmailTip to scan and seed.
            if (m_BtnTip != BtnTipStyle.BtnEmail && !GameManager.instrance.redPointState.ContainsKey(m_BtnTip))
            {
                GameManager.instrance.redPointState.Add(m_BtnTip, false);
            }
        }

        // BtnGodResolve skips the initial evaluation but still subscribes below, so its dot only
        // changes when the event is raised for it.
        if (m_BtnTip != BtnTipStyle.BtnGodResolve)
        {

            // For every style except NONE and BtnEmail the key was just ensured, so this branch runs; the
            // stored bool is passed as haveData, which only the realtime styles (chat, challenge,
            // gain and the like) use directly.
            if (GameManager.instrance.redPointState.ContainsKey(m_BtnTip))
            {
                ShowBtnTip(m_BtnTip, GameManager.instrance.redPointState[m_BtnTip]);
            }
            else
            {
                // Reached for NONE, and for BtnEmail before any email entry exists; with a single
                // argument haveData stays false. For NONE the switch hits default and nothing
                // changes.
                ShowBtnTip(m_BtnTip);
            }
        }
        // The event name is the enum member's name as a string, so raisers must use the same
        // FunctionAction value for this handler to fire.
        NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), ShowBtnTip);
    }
    /// <summary>
    /// 亮灯
    /// </summary>
    /// <param name="args"></param>
    public void ShowBtnTip(params object[] args)
    {
        BtnTipStyle btnTipStyle = (BtnTipStyle)args[0];
        bool haveData = false;//判断是否需要传参
        if (args.Length > 1)
        {
            haveData = (bool)args[1];
        }
        // Each event is broadcast to every enabled CityButtonTip, so this filter makes only
        // buttons of the named style react. For example, raising the event with BtnUnion refreshes
        // BtnUnion buttons and leaves chat or task buttons untouched.
        if (btnTipStyle != m_BtnTip)
        {
            return;
        }
        switch (btnTipStyle)
        {
            case BtnTipStyle.BtnEmail:
                DoEmailTip();
                break;
            case BtnTipStyle.BtnHeroBg:
                DoHeroBgTip();
                break;
            case BtnTipStyle.BtnArmyBg:
                SetArmyTips();
                break;
            case BtnTipStyle.BtnCheckIn:    // 签到
                // The dot shows only when signDate is exactly 0; any other value hides it.
                if (GameManager.uInfo.signDate == 0) { m_TipPoint.SetActive(true); }
                else { m_TipPoint.SetActive(false); }
                break;
            case BtnTipStyle.BtnEnerBg:
                // A pushed true shows the dot even when both ComTool checks fail, but a pushed
                // false cannot hide it while either check holds.
                if (ComTool.CanStoneCompund() || ComTool.HaveCanOpenCommonItem() || haveData)
                {
                    m_TipPoint.SetActive(true);
                }
                else
                {
                    m_TipPoint.SetActive(false);
                }
                break;
            case BtnTipStyle.BtnChat://聊天按钮是实时
                m_TipPoint.SetActive(haveData);
                break;
            case BtnTipStyle.BtnChallege:
            case BtnTipStyle.BtnGain:
            case BtnTipStyle.BtnRelicwar:
            case BtnTipStyle.BtnTeamIns:
                // These styles do no check of their own: the dot mirrors the bool passed with the
                // event, or the value stored in redPointState when called from OnEnable.
                m_TipPoint.SetActive(haveData);
                break;
            case BtnTipStyle.BtnEquipBg:
                DoSetEquipTips();
                break;
            case BtnTipStyle.BtnTask:  // 每日任务
                DoTaskTip();
                break;
            case BtnTipStyle.BtnFriend:
                DoFriendTip();
                break;
            case BtnTipStyle.BtnActive:     // 活跃度tip
                DoActiveTip();
                break;
            case BtnTipStyle.BtnWelfare:     // 福利tip
                DoWelfareTip();
                break;
            case BtnTipStyle.BtnCasino:     // 赌坊tip
                DoCasinoTip();
                break;
            case BtnTipStyle.BtnNewCarnival:    // 全名嘉年华
                DoNewCarnivalTip();
                break;
            case BtnTipStyle.BtnGameNotice:    // 公告 trumpet
                DoGameNoticeTip();
                break;
            case BtnTipStyle.BtnShop:         // 商店图标
                DoShopTips();
                break;
            case BtnTipStyle.BtnWorldTree:
                DoWorldTreeTips();
                break;
            case BtnTipStyle.BtnGemHangup:
                DoGemHangupTips();
                break;
            case BtnTipStyle.BtnUnion:
                DoUnionTips();
                break;
            case BtnTipStyle.BtnGodLottory:
            // Both god styles share one method, which uses the style argument to decide which of
            // its two conditions drives this dot.
            case BtnTipStyle.BtnGodResolve:
                DoGodTip(btnTipStyle);
                break;
            case BtnTipStyle.applyCount:
                DoUnionApplyTip();
                break;
            case BtnTipStyle.envelope:
                DoUnionEnvelopeTip();
                break;
            case BtnTipStyle.gangBoss:
                DoUnionBossTip();
                break;
            case BtnTipStyle.practice:
                DoUnionPracticeTip();
                break;
            case BtnTipStyle.gangSign:
                DoUnionSignTip();
                break;
            case BtnTipStyle.BtnChallenge:
                DoChallengeTip();
                break;
            case BtnTipStyle.BtnVitality:
                DoVitalityTip();
                break;
            case BtnTipStyle.BtnGainPanel:
                DoGainPanelTip();
                break;
            case BtnTipStyle.BtnTaskPanel:
                DoTaskPanelTip();
                break;
            case BtnTipStyle.BtnGangChat:
                DoGangChatTip();
                break;
            case BtnTipStyle.BtnSoulMuse:
                DoetSoulTip();
                break;
            case BtnTipStyle.BtnTarget:
                DoTargetTip();
                break;
            // NONE and any style without a case here leave the dot as it was.
            default:
                break;
        }
    }
    /// <summary>
    /// 邮件提示
    /// </summary>
    private void DoEmailTip()
    {
        // Once the key exists the stored bool alone decides; the mail list is scanned only the
        // first time, when the key is missing, so later changes must come from code that updates
        // the stored value.
        if (GameManager.instrance.redPointState.ContainsKey(BtnTipStyle.BtnEmail))
        {
            m_TipPoint.SetActive(GameManager.instrance.redPointState[BtnTipStyle.BtnEmail]);
        }
        else
        {
            m_TipPoint.SetActive(false);
            // The key is added as false before the scan so it exists even if no unread mail is
            // found. With mail states {1, 0, 1} the scan stops at the second entry and stores
            // true.
            GameManager.instrance.redPointState.Add(BtnTipStyle.BtnEmail, false);
            foreach (KeyValuePair<int, MailData> item in GameManager.mailList)
            {
                if (item.Value.state == 0)
                {
                    m_TipPoint.SetActive(true);
                    GameManager.instrance.redPointState[BtnTipStyle.BtnEmail] = true;
                    break;
                }
            }
        }
    }
    /// <summary>
    /// 英雄小红点
    /// </summary>
    private void DoHeroBgTip()
    {
        // Starts hidden and returns on the first reason found, so the order of the checks below
        // sets which reason wins; the activation loop at the end runs only when no owned hero
        // qualified.
        m_TipPoint.SetActive(false);
        int nowNum = 0;
        int needNum = 0;
        int openLv = 0;
        // 专属光环开放的星级
        int exclusiveHaloOpenStar = XMLManager.GetBaseConfigDSTplt("openHalosStar").config_value[0];
        bool hasSoul = false;
        m_heroId.Clear();
        // Looks for any bag item whose template is a Book page with the HeroUpgrade use; hasSoul
        // gates only the level-up check below.
        foreach (KeyValuePair<int, BagItemInfo> item in GameManager.bagItemDic)
        {
            T_base_item_Template itemTemplate = XMLManager.GetBaseItemSDTplt(item.Value.id);
            if (itemTemplate.page_type == (int)ItemPageType.Book && itemTemplate.use_fun == (int)ItemUseFun.HeroUpgrade)
            {
                hasSoul = true;
                break;
            }
        }
        foreach (KeyValuePair<long, HeroInfo> item in GameManager.heroDic)
        {
            // Heroes with heroId 10100 or above skip every check and are not added to m_heroId.
            if (item.Value.heroId >= 10100)
            {
                continue;
            }
            // 判断英雄升级
            openLv = XMLManager.GetBaseConfigDSTplt("openHeroUpgrade").config_value[0];
            // Level-up needs such an item, a hero level below the player's, an exp template for
            // the next level and the open level. Example: player 30, hero 29, exp template 30
            // present, open level met: the dot shows.
            if (hasSoul == true &&
                item.Value.level < GameManager.uInfo.level && XMLManager.baseHeroexpDS.HasTemplate(item.Value.level + 1) && GameManager.uInfo.level >= openLv)
            {
                m_TipPoint.SetActive(true);
                return;
            }
            T_base_hero_Template heroTemplate = XMLManager.GetHeroTplt(item.Value.heroId);
            // 激活光环
            if (item.Value.halosId == 0 && item.Value.star >= exclusiveHaloOpenStar)
            {
                if (GameManager.uInfo.gold >= XMLManager.GetHalosRandom(heroTemplate.hero_halos).activate_cost)
                {
                    m_TipPoint.SetActive(true);
                    return;
                }
            }
            int skillCount = item.Value.skillList.Count;
            // 判断技能升级
            openLv = XMLManager.GetBaseConfigDSTplt("openHeroSkillsUpgrade").config_value[0];
            if (GameManager.uInfo.level >= openLv)
            {
                for (int j = 0; j < skillCount; j++)
                {
                   
                        // The next skill level has id skillId + 1; a missing template means no
                        // further level. The last two digits of skillId must be below the hero
                        // level, e.g. skillId 1205 gives 5, which passes for a level-6 hero, and
                        // gold and skill points must cover the costs.
                        if (XMLManager.baseSkilldetailedDS.HasTemplate(item.Value.skillList[j].skillId + 1))
                        {
                            T_base_skilldetailed_Template skillDetailedTplt = XMLManager.GetSkilldetailedDSTplt(item.Value.skillList[j].skillId + 1);
                            if (item.Value.skillList[j].skillId % 100 < item.Value.level && skillDetailedTplt.need_money <= GameManager.uInfo.gold &&
                                skillDetailedTplt.need_skill_point <= GameManager.uInfo.skillPoint)
                            {
                                m_TipPoint.SetActive(true);
                                return;
                            }
                        }
                    

                }
            }
            // Every earlier check for this hero returned on success, so any hero reaching this
            // line is added; by the activation loop the list holds every owned hero below 10100.
            m_heroId.Add(item.Value.heroId);
            openLv = XMLManager.GetBaseConfigDSTplt("openHeroAdvanced").config_value[0];
            // Advancing compares the count of the hero template's need_item with up_need_stone of
            // the next quality's template, and is skipped at MAX_QUALITY_NUM.
            if (item.Value.quality < GlobelManager.MAX_QUALITY_NUM && GameManager.uInfo.level >= openLv)
            {
                nowNum = GameManager.instrance.GetItemNum(heroTemplate.need_item); ;
                needNum = XMLManager.GetBaseQualityDSTplt(item.Value.quality + 1).up_need_stone;
                if (nowNum >= needNum)
                {
                    m_TipPoint.SetActive(true);
                    return;
                }
            }
            openLv = XMLManager.GetBaseConfigDSTplt("openHeroRisingStar").config_value[0];
            // 判断升星
            if (GameManager.uInfo.level >= openLv && XMLManager.baseUpstarDS.HasTemplate(item.Value.star + 1))
            {
                T_base_upstar_Template starTemplate = XMLManager.GetBaseUpstatrDSTplt(item.Value.star + 1);
                if (item.Value.level >= starTemplate.need_lv)
                {
                    bool haveItem = true;
                    // skillCount is reused here as the number of required items; need_item and
                    // need_num are read by the same index and must be the same length.
                    skillCount = starTemplate.need_item.Count;
                    for (int j = 0; j < skillCount; j++)
                    {
                        int nownum = GameManager.instrance.GetItemNum(starTemplate.need_item[j]);
                        if (nownum < starTemplate.need_num[j])
                        {
                            haveItem = false;
                            break;
                        }
                    }
                    if (haveItem)
                    {
                        // need_extra is indexed by camp - 1, so camps start at 1: a camp-2 hero
                        // uses need_extra[1].
                        int extraId = starTemplate.need_extra[heroTemplate.camp - 1];
                        int extraNum = GameManager.instrance.GetItemNum(extraId);
                        if (extraNum < starTemplate.extra_number)
                        {
                            haveItem = false;
                        }
                    }
                    if (haveItem)
                    {
                        m_TipPoint.SetActive(true);
                        return;
                    }
                }
            }
        }
        // count numbers the templates below 10100 in DataSet order, so the cutoff below can stop
        // before the last ones.
        int count = 0;

        // 激活新英雄
        openLv = XMLManager.GetBaseConfigDSTplt("openActivateHero").config_value[0];
        if (GameManager.uInfo.level >= openLv)
        {
            foreach (KeyValuePair<int, T_base_hero_Template> item in XMLManager.heroDs.DataSet)
            {
                if (item.Value.id >= 10100)
                {
                    continue;
                }
                // 由于激活需要的碎片相同 跳过
                if (count >= (XMLManager.heroDs.DataSet.Count - 3))
                {
                    count++;
                    continue;
                }
                count++;
                if (m_heroId.Contains(item.Value.id))
                {
                    continue;
                }
                // Activation compares the fragments owned (need_item) with get_need_stone of the
                // template for the hero's base quality; the first match shows the dot and ends the
                // loop.
                nowNum = GameManager.instrance.GetItemNum(item.Value.need_item);
                needNum = XMLManager.GetBaseQualityDSTplt(item.Value.quality).get_need_stone;
                if (nowNum >= needNum)
                {
                    m_TipPoint.SetActive(true);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 显示阵型界面得小红点
    /// </summary>
    private void SetArmyTips()
    {
        // Three checks run in order, each only while hasTips is still false, and the final value
        // alone sets the dot.
        bool hasTips = false;
        int armyTrainNum;
        // 是否有可以集结的兵种
        foreach (var item in GameManager.armyDic)
        {
            // Any army in armyDic with armyStatus 2 sets the dot.
            if (item.Value.armyStatus == 2)
            {
                hasTips = true;
                break;
            }
        }
        // 可以提升训练
        if (hasTips == false)
        {
            armyTrainNum = GameManager.instrance.armyTrainList.Count;
            for (int i = 0; i < armyTrainNum; i++)
            {
                // The next training level is lv + 1, and its cost comes from the hero exp table.
                // Example: train level 9, player level 12: level 10 exists and 10 <= 12, so the
                // dot depends on gold against army_train_need_money.
                int lv = GameManager.instrance.armyTrainList[i].lv + 1;
                if (XMLManager.baseHeroexpDS.HasTemplate(lv))
                {
                    T_base_exp_Template tplt = XMLManager.GetBaseHeroexpDSTplt(lv);
                    if (lv <= GameManager.uInfo.level && tplt.army_train_need_money <= GameManager.uInfo.gold)
                    {
                        hasTips = true;
                        break;
                    }
                }
            }
        }

        // 是否有可以突破的兵种
        if (hasTips == false)
        {
            int count = 0;
            List<T_base_army_Template> tList = new List<T_base_army_Template>();
            // Collects the first ARMY_COUNT templates in DataSet order; once full, continue skips
            // the remaining entries instead of ending the loop.
            foreach (var item in XMLManager.armyDS.DataSet)
            {
                if (count >= GlobelManager.ARMY_COUNT)
                {
                    continue;
                }
                count++;
                tList.Add(item.Value);
            }
            int breakNum = 1;
            armyTrainNum = tList.Count;
            // 兵种开放等级
            int openActivateSoldierLevel = XMLManager.GetBaseConfigDSTplt("openActivateSoldier").config_value[0];
            for (int i = 0; i < armyTrainNum; i++)
            {
                // A non-null result means the player owns this army and takes the break path; null
                // takes the activation path in the else branch.
                ArmyInfo armyinfo = GameManager.instrance.IsContain(tList[i].id, GameManager.armyDic);
                if (armyinfo != null)
                {
                    // A null result from the bag search means no fragments of the army's need_item
                    // are held.
                    BagItemInfo info = UIManager.instance.FindNumFromBag(XMLManager.GetArmyTplt(armyinfo.armyId).need_item);
                    // 如果突破等级还在最大等级以内，切拥有足够的碎片
                    if (armyinfo.breakNum < GlobelManager.MAX_ARMY_BREAK_LV && info != null)
                    {
                        // The next break level's template gives both the fragment cost and the
                        // player level needed. Example: breakNum 2 reads template 3; enough
                        // fragments and a player level of at least its need_player_lv show the
                        // dot.
                        if (info.num >= XMLManager.GetBaseArmyBreakDSTplt(armyinfo.breakNum + 1).need_item_num)
                        {
                            breakNum = armyinfo.breakNum + 1;
                            if (breakNum - 1 == GlobelManager.MAX_ARMY_BREAK_LV || XMLManager.GetBaseArmyBreakDSTplt(breakNum).need_player_lv > GameManager.uInfo.level)
                            {
                                // Each failing branch resets hasTips to false and the loop goes
                                // on; only a success sets true and stops it.
                                hasTips = false;
                            }
                            else
                            {
                                hasTips = true;
                                break;
                            }
                        }
                        else
                        {
                            hasTips = false;
                        }
                    }
                    else
                    {
                        hasTips = false;
                    }
                }
                else
                {
                    // Below the openActivateSoldier level, unowned armies are passed over.
                    if (GameManager.uInfo.level < openActivateSoldierLevel)
                    {
                        hasTips = false;
                        continue;
                    }
                    // 隨便一个兵种有足够的碎片也可以突破
                    BagItemInfo info = UIManager.instance.FindNumFromBag(XMLManager.GetArmyTplt(tList[i].id).need_item);
                    // Despite its name, needNum holds the number of fragments owned, 0 when none
                    // are in the bag, compared with MAX_ARMY_NEED_CARD_NUM.
                    int needNum = info == null ? 0 : info.num;
                    if (needNum >= GlobelManager.MAX_ARMY_NEED_CARD_NUM)
                    {
                        hasTips = true;
                        break;
                    }
                    else
                    {
                        hasTips = false;
                    }
                }
            }


        }
        m_TipPoint.SetActive(hasTips);
    }
    /// <summary>
    /// 装备小红点
    /// </summary>
    private void DoSetEquipTips()
    {
        // Starts hidden. Checks run in order and return on the first hit: pieces in equipList, god
        // equipment on lineup slots 0 to 2, equipment dungeons at player levels 7 to 16, then god
        // equipment that can be raised.
        m_TipPoint.SetActive(false);
        // Indexed by lineup slot below, so it needs at least MAX_INLINE_HERO_NUM entries.
        List<int> heroOpenList = XMLManager.GetBaseConfigDSTplt("LineHeroOpenLv").config_value;
        foreach (KeyValuePair<int, EquipInfo> item in GameManager.equipList)
        {
            // Entries with negative strengthenLv are skipped here; later code treats a negative
            // strengthenLv as a god equipment id to look up.
            if (item.Value.strengthenLv < 0)
            {
                continue;
            }
            // 是英雄装备
            T_base_equip_Template equipTemplate = XMLManager.GetBaseEquipDSTplt(item.Value.id);
            if (item.Value.type == (int)EquipPackType.AddGem)    // 宝石镶嵌
            {
                // For gem items, either shared check (inlay or synthesis) for this equip type and
                // position shows the dot.
                if (GameManager.instrance.CheckEquipGemFlag(equipTemplate.type, item.Value.position))
                {
                    m_TipPoint.SetActive(true);
                    return;
                }
                if (GameManager.instrance.CheckEquipSyntheticFlag(equipTemplate.type, item.Value.position))
                {
                    m_TipPoint.SetActive(true);
                    return;
                }
            }
            else if (item.Value.type == (int)EquipPackType.EquipPackage)     // 装备背包
            {
                bool flag = false;
                for (int j = 0; j < GlobelManager.MAX_INLINE_HERO_NUM; j++)
                {
                    //有空位且等级满足开启
                    if (!GameManager.EnEquipList.ContainsKey(j) && GameManager.uInfo.level >= heroOpenList[j])
                    {
                        m_TipPoint.SetActive(true);
                        return;
                    }
                    // For each filled slot, the first equipped piece with the same equip type as
                    // this piece is compared; flag records that one was found.
                    if (GameManager.EnEquipList.ContainsKey(j))
                    {
                        int num = GameManager.EnEquipList[j].Count;
                        for (int i = 0; i < num; i++)
                        {
                            if (GameManager.EnEquipList[j][i].strengthenLv < 0)
                            {
                                continue;
                            }
                            T_base_equip_Template enTemplate = XMLManager.GetBaseEquipDSTplt(GameManager.EnEquipList[j][i].id);
                            if (equipTemplate.type == enTemplate.type)
                            {
                                int quieequipOpenEquipLevel = XMLManager.GetBaseConfigDSTplt("openStrengthenEquip").config_value[0];
                                //强化等级小于玩家等级2倍且角色强化开放
                                if (GameManager.EnEquipList[j][i].strengthenLv < GameManager.uInfo.level*2 && GameManager.uInfo.level >= quieequipOpenEquipLevel)
                                {
                                    m_TipPoint.SetActive(true);
                                    return;
                                }
                                flag = true;
                                int len = equipTemplate.attr_base_value.Count;
                                //比较属性
                                for (int k = 0; k < len; k++)
                                {
                                    // Attributes are compared pairwise by index over this piece's
                                    // attr_base_value, parsed as ints. The dot shows if the
                                    // equipped value is lower, or equal while this piece has a
                                    // higher strengthen level; the equipped template needs at
                                    // least as many entries.
                                    if (int.Parse(enTemplate.attr_base_value[k]) < int.Parse(equipTemplate.attr_base_value[k]) ||
                              (int.Parse(enTemplate.attr_base_value[k]) == int.Parse(equipTemplate.attr_base_value[k]) &&
                              item.Value.strengthenLv > GameManager.EnEquipList[j][i].strengthenLv))
                                    {
                                        m_TipPoint.SetActive(true);
                                        return;
                                    }
                                }
                                // Only the first same-type piece in the slot is compared.
                                break;

                            }
                        }
                        //背包没有同类型装备
                        if (!flag)
                        {
                            m_TipPoint.SetActive(true);
                            return;
                        }
                        else
                        {
                            flag = false;
                        }
                    }

                }
            }
        }
        // 神器
        for (int i = 0; i < 3; i++)
        {
            bool flag = false;
            for (int j = 0; j < GlobelManager.MAX_EQUIP_NUM + 1; j++)
            {
                if (GameManager.EnEquipList.ContainsKey(i))
                {
                    int count = GameManager.EnEquipList[i].Count;
                    for (int k = 0; k < count; k++)
                    {
                        EquipInfo equip = GameManager.EnEquipList[i][k];
                        // A negative strengthenLv marks a god piece: its equip template id is
                        // taken from the god equipment template's equip_type, otherwise the
                        // piece's own id is used.
                        int equipid = equip.strengthenLv < 0 ? XMLManager.GetGodequip(equip.id).equip_type : equip.id;
                        if (XMLManager.GetBaseEquipDSTplt(equipid).type == (j + 1))
                        {
                            if (XMLManager.GetBaseEquipDSTplt(equipid).type == (int)EquipType.Godequip)
                            {
                                T_base_godequip_Template endequip = XMLManager.GetGodequip(equip.id);

                                if (XMLManager.baseGodequip.HasTemplate(endequip.next_id))
                                {
                                    T_base_godequip_Template template = XMLManager.GetGodequip(endequip.next_id);

                                    if (GameManager.uInfo.level >= template.limit_lv)
                                    {
                                        // This is the same config value cached in m_starUpNeedNum,
                                        // read again here.
                                        int needNum = XMLManager.GetBaseConfigDSTplt("fosterCostChaosNum").config_value[0];
                                        
                                        // With up_star_exp above 0, enough of item 283 qualifies;
                                        // with up_star_exp 0, owning at least up_need_stage other
                                        // god pieces qualifies while equip_stage is below 5.
                                        // Either path needs a next template and its limit_lv.
                                        if ((template.up_star_exp > 0 && GameManager.instrance.GetItemNum(283) >= needNum)
                                        || (template.up_star_exp == 0 && GameManager.instrance.GetGodEquipNumExcept(equip) >= template.up_need_stage && template.equip_stage < 5))
                                        {                                            
                                            flag = true;                                          
                                        }
                                        
                                    }
                                }
                            }

                        }
                    }
                }
                
            }
            // flag is tested after all types of a slot, so any qualifying piece in slots 0 to 2
            // shows the dot.
            if (flag)
            {
                m_TipPoint.SetActive(true);
                return;
            }

        }
        // 可以开启副本
        int playerLevel = 0;
        for (int i = 0; i < heroOpenList.Count; i++)
        {
            playerLevel = GameManager.uInfo.level;
            // 玩家等级足够开启第几位置
            if (playerLevel >= heroOpenList[i])
            {
                for (int j = 0; j < GlobelManager.MAX_EQUIP_NUM + 1; j++)
                {
                    // This check only runs while the player level is between 7 and 16 inclusive;
                    // equip templates 313 + j supply, per type, the instance ids in drop_tip.
                    if (j < GlobelManager.MAX_EQUIP_NUM && playerLevel <= 16 && playerLevel >= 7)
                    {
                        T_base_equip_Template template = XMLManager.GetBaseEquipDSTplt((313 + j));
                        // 装备红点
                        // 装备还没开始
                        if (GameManager.instrance.GetEquipByPosType(i, (EquipType)template.type) == null)
                        {
                            // 达到装备副本开启条件
                            for (int k = 0; k < template.drop_tip.Count; k++)
                            {
                                // The null check comes first, so the later lookups of the same id
                                // run only when an instance record exists.
                                if (GameManager.instrance.GetInstanceInfo(int.Parse(template.drop_tip[k])) != null &&
                                    GameManager.instrance.GetInstanceInfo(int.Parse(template.drop_tip[k])).state == (int)InstanceState.Done &&
                                    GameManager.instrance.GetInstanceInfo(int.Parse(template.drop_tip[k])).scoreStar == 7 &&
                                    GameManager.instrance.GetInstanceInfo(int.Parse(template.drop_tip[k])).challengeTimes > 0)
                                {
                                    m_TipPoint.SetActive(true);                              
                                    return;
                                }
                            }
                        }
                    }
                }

            }
        }
        // 是否能提升背包里星魂装备
        if (GameManager.m_equipTypeEquipDic.ContainsKey((int)EquipType.Godequip))
        {
            // Both branches need a next template whose limit_lv the player has reached and a count
            // of item 283 of at least m_starUpNeedNum. Entries with type other than 1 must also
            // resolve to a Godequip template.
            int num = GameManager.m_equipTypeEquipDic[(int)EquipType.Godequip].Count;
            for (int i = 0; i < num; i++)
            {
                if (GameManager.m_equipTypeEquipDic[(int)EquipType.Godequip][i].type == 1)
                {
                    // 在背包
                    EquipInfo info = GameManager.m_equipTypeEquipDic[(int)EquipType.Godequip][i];
                    T_base_godequip_Template template = XMLManager.GetGodequip(info.id);
                    if (XMLManager.baseGodequip.HasTemplate(template.next_id))
                    {
                        T_base_godequip_Template nextTemplate = XMLManager.GetGodequip(template.next_id);
                        if (GameManager.uInfo.level >= nextTemplate.limit_lv)
                        {
                            int hasNum = GameManager.instrance.GetItemNum(283);//洪荒，主角装备
                            if (hasNum >= m_starUpNeedNum)
                            {                                
                                m_TipPoint.SetActive(true);
                                return;
                            }
                        }
                    }
                }
                else
                {
                    // 在身上
                    EquipInfo info = GameManager.m_equipTypeEquipDic[(int)EquipType.Godequip][i];
                    T_base_godequip_Template template = XMLManager.GetGodequip(info.id);
                    int equipid = info.strengthenLv < 0 ? template.equip_type : info.id;
                    T_base_equip_Template equipTempalte = XMLManager.GetBaseEquipDSTplt(equipid);
                    if (equipTempalte.type == (int)EquipType.Godequip)
                    {
                        if (XMLManager.baseGodequip.HasTemplate(template.next_id))
                        {
                            T_base_godequip_Template nextTemplate = XMLManager.GetGodequip(template.next_id);
                            if (GameManager.uInfo.level >= nextTemplate.limit_lv)
                            {
                                int hasNum = GameManager.instrance.GetItemNum(283);
                                if (hasNum >= m_starUpNeedNum)
                                {                                   
                                    m_TipPoint.SetActive(true);
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// 显示任务提示
    /// </summary>
    private void DoTaskTip()
    {
        // Below the openRewards level the dot and the shared taskTips flag are both cleared, and
        // no tasks are read.
        int taskOpenLv = XMLManager.GetBaseConfigDSTplt("openRewards").config_value[0];
        if (GameManager.uInfo.level < taskOpenLv)
        {
            m_TipPoint.SetActive(false);
            GameManager.instrance.taskTips = false;
            return;
        }

        int taskCount = GameManager.TaskList.Count;
        List<int> ss = XMLManager.GetBaseConfigDSTplt("HalfPriceTask").config_value;

        Debug.Log(" ss = " + ss.Count);
        for (int i = 0; i < taskCount; i++)
        {
            TaskInfo info = GameManager.TaskList[i];
            // Task ids listed in the HalfPriceTask config never count toward this dot.
            if (ss.Contains(info.taskId))
            {
                continue;
            }
            // Only tasks whose need_level the player has reached and whose isExsit is 0 are
            // checked with CheckTaskComplete; a complete daily task with repeatFinish below 1
            // shows the dot.
            if (GameManager.uInfo.level >= XMLManager.GetBaseTaskDsTplt(info.taskId).need_level && info.isExsit == 0)
            {
                GameManager.instrance.CheckTaskComplete(ref info);
                if (info.taskType == (int)TaskType.dayTask && info.repeatFinish < 1 && info.isComplete)
                {
                    m_TipPoint.SetActive(true);
                    // taskTips mirrors the dot so other code can read the result without repeating
                    // the scan.
                    GameManager.instrance.taskTips = true;
                    return;
                }
            }       
        }
        m_TipPoint.SetActive(false);
        GameManager.instrance.taskTips = false;
    }
    /// <summary>
    /// 显示神抽奖,和神装回收的提示
    /// </summary>
    /// <param name="btnTipStyle"></param>
    private void DoGodTip(BtnTipStyle btnTipStyle)
    {
        // tip records whether either condition holds; resolve and lottory choose which of the two
        // conditions may set this button's own dot.
        bool tip = false;
        bool resolve = false;
        bool lottory = false;
        if (btnTipStyle == BtnTipStyle.BtnGodResolve)
        {
            resolve = true;
        }
        else if (btnTipStyle == BtnTipStyle.BtnGodLottory)
        {
            lottory = true;
        }

        bool hasWearingEquip = false;  // 有身上装备可以分解或者洪荒
        List<EquipInfo> list = new List<EquipInfo>(); // 是否有背包装备
        foreach (KeyValuePair<int, EquipInfo> item in GameManager.equipList)
        {
            // Only bag pieces with strengthenLv exactly -1 count as resolvable.
            if (item.Value.strengthenLv == -1 && item.Value.type == (int)EquipPackType.EquipPackage)    //  背包可以分解
            {              
                list.Add(item.Value);
            }
            }
        if (list.Count > 0)
        {
            hasWearingEquip = true;
        }
        // 神装商城分解界面有 1.分解装备或者洪荒精华不为零
        if (hasWearingEquip)
        {
            tip = true;
            if (resolve)
            {
                m_TipPoint.SetActive(true);
            }
        }
        else
        {
            if (resolve)
            {
                m_TipPoint.SetActive(false);
            }
        }
        // 神装商城洪荒替换可以抽奖
        bool hasEnoughProp = false;
        // The lottery condition compares the player's essence with the first relicwarLottery
        // config value.
        if (GameManager.uInfo.essence >= XMLManager.GetBaseConfigDSTplt("relicwarLottery").config_value[0])
        {
            hasEnoughProp = true;
        }
        if (hasEnoughProp)
        {
            tip = true;
            if (lottory)
            {
                m_TipPoint.SetActive(true);
            }
        }
        else
        {
            if (lottory)
            {
                m_TipPoint.SetActive(false);
            }
        }
        //换界面袋间隔一个红点
        if (tip == true && gameObject.name == "EnterShop")
        {
            int openNeedLevel = XMLManager.GetBaseConfigDSTplt("RelicwarStoreOpenLv").config_value[0];
            if (GameManager.uInfo.level < openNeedLevel)
            {
                m_TipPoint.SetActive(false);
                return;
            }
            m_TipPoint.SetActive(tip);
        }        
    }
    /// <summary>
    /// 神装界面是否有可以分解的装备
    /// </summary>
    private void DoGodResolveTip()
    {
        if (GameManager.instrance.m_ShopEnums == ShopList.ShopRuin)
        {
            if (UIManager.instance.m_lastPanel.GetComponent<ShopView>().m_RelicShopPanel.GetComponent<RelicShopView>().canResolve)
            {
                m_TipPoint.SetActive(true);
            }
            else
            {
                m_TipPoint.SetActive(false);
            }
            return;
        }
    }
    /// <summary>
    /// 神装界面是否有洪荒精华数量
    /// </summary>
    private void DoGodLottoryTip()
    {
        if (GameManager.uInfo.essence >= XMLManager.GetBaseConfigDSTplt("relicwarLottery").config_value[0])
        {
            m_TipPoint.SetActive(true);
        }
        else
        {
            m_TipPoint.SetActive(false);
        }
    }
    /// <summary>
    /// 好友小红点
    /// </summary>
    private void DoFriendTip()
    {
        bool hasTips = false;
        // 1. 是否有新好友
        if (GameManager.instrance.isNewFriendTip)
        {
            hasTips = true;
        }
        // 2. 免费点赞
        else
        {
            // Presents only count while getPresentTimes is below gainFriendCount. A friend entry
            // qualifies if it has chat info, or if its present flag on the side whose player id
            // matches this player (A or B) is 1.
            if (GameManager.uInfo.getPresentTimes < XMLManager.GetBaseConfigDSTplt("gainFriendCount").config_value[0])
            {
                int listCount = GameManager.friendList.Count;
                for (int i = 0; i < listCount; i++)
                {
                    // 免费点赞未领取
                    if (GameManager.friendList[i].isHaveChatInfo == 1||
                        (GameManager.uInfo.playerId == GameManager.friendList[i].playerIdA && GameManager.friendList[i].presentA == 1) ||
                        (GameManager.uInfo.playerId == GameManager.friendList[i].playerIdB && GameManager.friendList[i].presentB == 1))
                    {
                        hasTips = true;
                        break;
                    }
                }
            }
            // Any pending friend request also shows the dot.
            if (!hasTips && GameManager.requestFriendList.Count > 0)
            {
                hasTips = true;
            }

        }
        //3.世界树
        if (!hasTips)
        {
            // The world-tree check reuses the gainFriendCount limit, against friendGainWTNum. A
            // friend qualifies when both the friend and the player have reached openWorldTreeLevel
            // and the friend's worldTreeTime is 0.
            int limitPoint = XMLManager.GetBaseConfigDSTplt("gainFriendCount").config_value[0];
            if (GameManager.instrance.friendGainWTNum < limitPoint)
            {
                int canPointLevel = XMLManager.GetBaseConfigDSTplt("openWorldTreeLevel").config_value[0];
                foreach (KeyValuePair<int, ShowFriendInfo> item in GameManager.friendMsgDic)
                {
                    if (item.Value.friendLv >= canPointLevel && item.Value.worldTreeTime == 0 && GameManager.uInfo.level >= canPointLevel)
                    {
                        hasTips = true;
                        break;
                    }
                }
            }
        }
        m_TipPoint.SetActive(hasTips);
    }
    /// <summary>
    /// 活动提醒
    /// </summary>
    private void DoActiveTip()
    {
        // Mirrors a flag on GameManager.instrance; this class never sets activityTips,
        // welfareTips, casinoTips or newCarnivalTips, so the dot changes only when other code
        // updates them and raises the event.
        m_TipPoint.SetActive(GameManager.instrance.activityTips);
    }

    /// <summary>
    /// 福利提醒
    /// </summary>
    private void DoWelfareTip()
    {
        m_TipPoint.SetActive(GameManager.instrance.welfareTips);
    }
    /// <summary>
    /// 赌坊提示
    /// </summary>
    private void DoCasinoTip()
    {
        m_TipPoint.SetActive(GameManager.instrance.casinoTips);
    }
    private void DoNewCarnivalTip()
    {
        m_TipPoint.SetActive(GameManager.instrance.newCarnivalTips);
    }
   
    private void DoVitalityTip()
    {
        Proto.resActiveInfoMsg info;
        int vitalityType = 0;
        // The tier is chosen first: count the DailyActiveTask tasks that exist and have
        // repeatFinish 1, and the awards already taken (getAward1 to getAward5 equal to 1).
        List<int> superTaskList = XMLManager.GetBaseConfigDSTplt("DailyActiveTask").config_value;
        int finishTaskCount = 0;
        for (int i = 0; i < GameManager.TaskList.Count; i++)
        {
            TaskInfo temp = GameManager.TaskList[i];
            if (superTaskList.Contains(temp.taskId) && temp.isExsit == 0 && temp.repeatFinish == 1)
            {
                finishTaskCount++;
            }
        }
        int awardCount = 0;
        if (GameManager.vitalityInfo.getAward1 == 1)
        {
            awardCount++;
        }
        if (GameManager.vitalityInfo.getAward2 == 1)
        {
            awardCount++;
        }
        if (GameManager.vitalityInfo.getAward3 == 1)
        {
            awardCount++;
        }
        if (GameManager.vitalityInfo.getAward4 == 1)
        {
            awardCount++;
        }
        if (GameManager.vitalityInfo.getAward5 == 1)
        {
            awardCount++;
        }

        // All listed tasks finished and all 5 awards taken moves to tier 2, which uses
        // superVitalityInfo. Example: 3 listed tasks, all finished, 5 taken gives tier 2; an empty
        // task list counts as all finished.
        if (finishTaskCount == superTaskList.Count && awardCount == 5)
        {
            vitalityType = 2;
            info = GameManager.superVitalityInfo;
        }
        else
        {
            vitalityType = 1;
            info = GameManager.vitalityInfo;
        }

        int count = GameManager.TaskList.Count;
        List<int> ss = XMLManager.GetBaseConfigDSTplt("HalfPriceTask").config_value;
        Debug.Log(" ss = " + ss.Count);
        for (int i = 0; i < count; i++)
        {
            TaskInfo item = GameManager.TaskList[i];
            // Tier 2 checks dayActive tasks outside both the half-price and the daily-active
            // lists; tier 1 checks only the daily-active list. A complete task with repeatFinish
            // below 1 shows the dot.
            if (vitalityType == 2)
            {
                if (!ss.Contains(item.taskId) && !superTaskList.Contains(item.taskId) && item.isExsit == 0)
                {
                    GameManager.instrance.CheckTaskComplete(ref item);
                    if (item.taskType == (int)TaskType.dayActive && item.isComplete && item.repeatFinish < 1)
                    {
                        m_TipPoint.SetActive(true);
                        GameManager.instrance.vitalityTips = true;
                        return;
                    }
                }
            }
            else
            {
                if (superTaskList.Contains(item.taskId) && item.isExsit == 0)
                {
                    GameManager.instrance.CheckTaskComplete(ref item);
                    if (item.taskType == (int)TaskType.dayActive && item.isComplete && item.repeatFinish < 1)
                    {
                        m_TipPoint.SetActive(true);
                        GameManager.instrance.vitalityTips = true;
                        return;
                    }
                }
            }
        }
        // DailyActiveScore is parsed into thresholds read at indexes 0 to 4, so it must give at
        // least five values. Award i + 1 can be taken when activeValue reaches threshold i and its
        // getAward is 0. Example: thresholds 20, 40, activeValue 45, getAward2 0: the dot shows.
        if (info != null && info.DailyActiveScore != string.Empty)
        {
            List<int> vitalityConfigList = MyTool.GetXmlChild(info.DailyActiveScore);
            int awardCanGet = 0;
            for (int i = 0; i < 5; i++)
            {
                if (i == 0)
                {
                    awardCanGet = info.getAward1;
                }
                else if (i == 1)
                {
                    awardCanGet = info.getAward2;
                }
                else if (i == 2)
                {
                    awardCanGet = info.getAward3;
                }
                else if (i == 3)
                {
                    awardCanGet = info.getAward4;
                }
                else if (i == 4)
                {
                    awardCanGet = info.getAward5;
                }
                if (info.activeValue >= vitalityConfigList[i] && awardCanGet == 0)
                {
                    m_TipPoint.SetActive(true);
                    GameManager.instrance.vitalityTips = true;
                    return;
                }
            }
        }
        // Reached only when no task or award qualified; vitalityTips is cleared together with the
        // dot.
        m_TipPoint.SetActive(false);
        GameManager.instrance.vitalityTips = false;
    }
    /// <summary>
    /// 世界公告 
    /// </summary>
    private void DoGameNoticeTip()
    {
        bool isTrue = false;
        for (int i = 0; i < GameManager.gameNoticeTitlelList.Count; i++)
        {
            GameNoticeTitleInfo info = GameManager.gameNoticeTitlelList[i];
            // Any notice with statu 0 shows the dot.
            if (info.statu == 0)
            {
                isTrue = true;
                break;
            }
        }
        m_TipPoint.SetActive(isTrue);
    }
    /// <summary>
    /// 商城图标
    /// </summary>
    private void DoShopTips()
    {
        // The cast to UnityEngine.Object makes this use Unity's null check, so a destroyed dot
        // counts as null. If either test fails the dot is left unchanged.
        if (GameManager.storeInfo.normalLotteryInfo != null && null != (UnityEngine.Object)m_TipPoint)
        {
            // normal is the daily count from ReceivedConfig minus the times already used. Example:
            // 5 allowed, 3 used gives 2, which allows the dot.
            int normal = int.Parse(GameManager.ReceivedConfig["LotteryOfGoldAwardDailyTime"]) - GameManager.storeInfo.normalLotteryInfo.times;
            if (GameManager.uInfo.level >= XMLManager.GetBaseConfigDSTplt("openDrawLevel").config_value[0])
            {
                // The dot needs openDrawLevel, at least one of the two free counters at 0 or
                // below, and normal above 0.
                if (GameManager.uInfo.freeDiamondLottery <= 0 || GameManager.uInfo.freeMoneyLottery <= 0)
                {
                    if (normal > 0)
                    {
                        m_TipPoint.SetActive(true);
                    }
                    else
                    {
                        m_TipPoint.SetActive(false);
                    }
                }
                else
                {
                    m_TipPoint.SetActive(false);
                }
            }
            else
            {
                m_TipPoint.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 世界树提示
    /// </summary>
    private void DoWorldTreeTips()
    {           
        // Mirrors a UIManager flag; DoGainPanelTip reads this same flag.
        m_TipPoint.SetActive(UIManager.instance.m_worldTreeRedFlag);       
    }
    /// <summary>
    /// 公会红点
    /// </summary>
    private void DoApplyCountTip()
    {
        m_TipPoint.SetActive(UIManager.instance.m_worldTreeRedFlag);
    }
    private void DoGemHangupTips()
    {
        m_TipPoint.SetActive(UIManager.instance.m_gemHangUpRedFlag);
    }
    private void DoUnionTips()
    {
        // Shown only inside a gang (gangId above 0) when any of the six union sub-style entries is
        // true; a missing entry counts as false, so this never adds keys.
        m_TipPoint.SetActive(GameManager.uInfo.gangId > 0 &&
            ((GameManager.instrance.redPointState.ContainsKey(BtnTipStyle.applyCount) && GameManager.instrance.redPointState[BtnTipStyle.applyCount]) ||
            (GameManager.instrance.redPointState.ContainsKey(BtnTipStyle.gangBoss) && GameManager.instrance.redPointState[BtnTipStyle.gangBoss]) ||
            (GameManager.instrance.redPointState.ContainsKey(BtnTipStyle.practice) && GameManager.instrance.redPointState[BtnTipStyle.practice]) ||
            (GameManager.instrance.redPointState.ContainsKey(BtnTipStyle.envelope) && GameManager.instrance.redPointState[BtnTipStyle.envelope]) ||
            (GameManager.instrance.redPointState.ContainsKey(BtnTipStyle.gangSign) && GameManager.instrance.redPointState[BtnTipStyle.gangSign])||
            (GameManager.instrance.redPointState.ContainsKey(BtnTipStyle.BtnGangChat) && GameManager.instrance.redPointState[BtnTipStyle.BtnGangChat]))
            );
    }
    
    /// <summary>
    /// 公会申请提示
    /// </summary>
    private void DoUnionApplyTip()
    {
        // After setting its own dot, each union sub-style raises the event for BtnUnion so the
        // combined union dot is recomputed; ShowBtnTip's style filter sends it only to BtnUnion
        // buttons. DoGangChatTip does not raise it.
        m_TipPoint.SetActive(GameManager.uInfo.gangId > 0 && (GameManager.instrance.redPointState.ContainsKey(BtnTipStyle.applyCount) && GameManager.instrance.redPointState[BtnTipStyle.applyCount]));
        NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), BtnTipStyle.BtnUnion);
    }

    /// <summary>
    /// 公会红包提示
    /// </summary>
    private void DoUnionEnvelopeTip()
    {
        m_TipPoint.SetActive(GameManager.uInfo.gangId > 0 && (GameManager.instrance.redPointState.ContainsKey(BtnTipStyle.envelope) && GameManager.instrance.redPointState[BtnTipStyle.envelope]));
        NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), BtnTipStyle.BtnUnion);
    }

    /// <summary>
    /// 副本挑战公会提示
    /// </summary>
    private void DoUnionBossTip()
    {
        m_TipPoint.SetActive(GameManager.uInfo.gangId > 0 && (GameManager.instrance.redPointState.ContainsKey(BtnTipStyle.gangBoss) && GameManager.instrance.redPointState[BtnTipStyle.gangBoss]));
        NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), BtnTipStyle.BtnUnion);
    }

    /// <summary>
    /// 公会修行提示
    /// </summary>
    private void DoUnionPracticeTip()
    {
        m_TipPoint.SetActive(GameManager.uInfo.gangId > 0 && (GameManager.instrance.redPointState.ContainsKey(BtnTipStyle.practice) && GameManager.instrance.redPointState[BtnTipStyle.practice]));
        NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), BtnTipStyle.BtnUnion);
    }

    /// <summary>
    /// 公会签到提示
    /// </summary>
    private void DoUnionSignTip()
    {
        m_TipPoint.SetActive(GameManager.uInfo.gangId > 0 && (GameManager.instrance.redPointState.ContainsKey(BtnTipStyle.gangSign) && GameManager.instrance.redPointState[BtnTipStyle.gangSign]));
        NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), BtnTipStyle.BtnUnion);
    }

    /// <summary>
    /// 挑战界面可挑战的
    /// </summary>
    private void DoChallengeTip()
    {
        bool tip = false;
        // All five keys are ensured first so the indexer reads below cannot throw
        // KeyNotFoundException; BtnElite is seeded but is not part of the combined test.
        if (!GameManager.instrance.redPointState.ContainsKey(BtnTipStyle.BtnChallege))
        {
            GameManager.instrance.redPointState.Add(BtnTipStyle.BtnChallege, false);
        }
        if (!GameManager.instrance.redPointState.ContainsKey(BtnTipStyle.BtnGain))
        {
            GameManager.instrance.redPointState.Add(BtnTipStyle.BtnGain, false);
        }
        if (!GameManager.instrance.redPointState.ContainsKey(BtnTipStyle.BtnRelicwar))
        {
            GameManager.instrance.redPointState.Add(BtnTipStyle.BtnRelicwar, false);
        }
        // 精英副本这个位置最开始就有的不算可挑战
        if (!GameManager.instrance.redPointState.ContainsKey(BtnTipStyle.BtnElite))
        {
            GameManager.instrance.redPointState.Add(BtnTipStyle.BtnElite, false);
        }
        if (!GameManager.instrance.redPointState.ContainsKey(BtnTipStyle.BtnTeamIns))
        {
            GameManager.instrance.redPointState.Add(BtnTipStyle.BtnTeamIns, false);
        }
        // The challenge dot is the OR of the challenge, gain, relic war and team instance entries.
        if (GameManager.instrance.redPointState[BtnTipStyle.BtnChallege] ||
            GameManager.instrance.redPointState[BtnTipStyle.BtnGain] ||
            GameManager.instrance.redPointState[BtnTipStyle.BtnRelicwar] ||
            GameManager.instrance.redPointState[BtnTipStyle.BtnTeamIns])
        {
            tip = true;
        }
        else
        {
            tip = false;
        }
        m_TipPoint.SetActive(tip);
    }

    private void DoGainPanelTip()
    {
        // The gain panel dot is the OR of the world-tree and gem hang-up flags kept on UIManager.
        if (UIManager.instance.m_worldTreeRedFlag ||
            UIManager.instance.m_gemHangUpRedFlag)
        {
            m_TipPoint.SetActive(true);
        }
        else
        {
            m_TipPoint.SetActive(false);
        }
    }

    private void DoGangChatTip()
    {
        // Unlike the other union sub-styles this one does not raise the BtnUnion event.
        m_TipPoint.SetActive(GameManager.uInfo.gangId > 0 && (GameManager.instrance.redPointState.ContainsKey(BtnTipStyle.BtnGangChat) && GameManager.instrance.redPointState[BtnTipStyle.BtnGangChat]));
    }

    private void DoetSoulTip()
    {
        // Runs only while the city panel is the current UI state; otherwise the dot keeps its last
        // value.
        if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_Citypanel)
        {
            int starNum = 0;
            foreach (KeyValuePair<int, InstacneInfo> item in GameManager.instanceDic)
            {
                // Stars are summed over all instances through GetStarNum, and SetGetSoul turns the
                // total into the number used below; the dot needs that number above 0, isGetSoul 0
                // and the SoulMarkOpenLv level.
                starNum += GameManager.instrance.GetStarNum(item.Value.scoreStar);
            }
            int num = GameManager.instrance.SetGetSoul(starNum);
            //开启迷雾之眼功能需要按等级开启
            int soulOpenLevel = XMLManager.GetBaseConfigDSTplt("SoulMarkOpenLv").config_value[0];
            m_TipPoint.SetActive(GameManager.uInfo.isGetSoul == 0 && GameManager.uInfo.level >= soulOpenLevel && num > 0);
        }
    }

    private void DoTaskPanelTip()
    {
        // The first part repeats the daily-task check of DoTaskTip and returns with taskTips true
        // on a hit; below openRewards it returns before any vitality check, leaving vitalityTips
        // untouched.
        int taskOpenLv = XMLManager.GetBaseConfigDSTplt("openRewards").config_value[0];
        if (GameManager.uInfo.level < taskOpenLv)
        {
            m_TipPoint.SetActive(false);
            GameManager.instrance.taskTips = false;
            return;
        }

        int taskCount = GameManager.TaskList.Count;
        List<int> ss = XMLManager.GetBaseConfigDSTplt("HalfPriceTask").config_value;

        Debug.Log(" ss = " + ss.Count);
        for (int i = 0; i < taskCount; i++)
        {
            TaskInfo info = GameManager.TaskList[i];
            if (ss.Contains(info.taskId))
            {
                continue;
            }
            if (GameManager.uInfo.level >= XMLManager.GetBaseTaskDsTplt(info.taskId).need_level && info.isExsit == 0)
            {
                GameManager.instrance.CheckTaskComplete(ref info);
                if (info.taskType == (int)TaskType.dayTask && info.repeatFinish < 1 && info.isComplete)
                {
                    m_TipPoint.SetActive(true);
                    GameManager.instrance.taskTips = true;
                    return;
                }
            }
        }
        // No daily task qualified, so the dot and taskTips are cleared before the vitality checks
        // run.
        m_TipPoint.SetActive(false);
        GameManager.instrance.taskTips = false;
        Proto.resActiveInfoMsg info1;
        int vitalityType = 0;
        List<int> superTaskList = XMLManager.GetBaseConfigDSTplt("DailyActiveTask").config_value;
        int finishTaskCount = 0;
        for (int i = 0; i < GameManager.TaskList.Count; i++)
        {
            TaskInfo temp = GameManager.TaskList[i];
            if (superTaskList.Contains(temp.taskId) && temp.isExsit == 0 && temp.repeatFinish == 1)
            {
                finishTaskCount++;
            }
        }
        int awardCount = 0;
        // Unlike DoVitalityTip, a missing vitalityInfo is tolerated: awardCount stays 0, tier 1 is
        // chosen, info1 is null and the threshold block is skipped.
        if (GameManager.vitalityInfo != null)
        {
            if (GameManager.vitalityInfo.getAward1 == 1)
            {
                awardCount++;
            }
            if (GameManager.vitalityInfo.getAward2 == 1)
            {
                awardCount++;
            }
            if (GameManager.vitalityInfo.getAward3 == 1)
            {
                awardCount++;
            }
            if (GameManager.vitalityInfo.getAward4 == 1)
            {
                awardCount++;
            }
            if (GameManager.vitalityInfo.getAward5 == 1)
            {
                awardCount++;
            }
        }
        if (finishTaskCount == superTaskList.Count && awardCount == 5)
        {
            vitalityType = 2;
            info1 = GameManager.superVitalityInfo;
        }
        else
        {
            vitalityType = 1;
            info1 = GameManager.vitalityInfo;
        }

        Debug.Log(" ss = " + ss.Count);
        // Reuses taskCount from the first loop; the task list is not re-read between the two
        // passes.
        for (int i = 0; i < taskCount; i++)
        {
            TaskInfo item = GameManager.TaskList[i];
            if (vitalityType == 2)
            {
                if (!ss.Contains(item.taskId) && !superTaskList.Contains(item.taskId) && item.isExsit == 0)
                {
                    GameManager.instrance.CheckTaskComplete(ref item);
                    if (item.taskType == (int)TaskType.dayActive && item.isComplete && item.repeatFinish < 1)
                    {
                        m_TipPoint.SetActive(true);
                        GameManager.instrance.vitalityTips = true;
                        return;
                    }
                }
            }
            else
            {
                if (superTaskList.Contains(item.taskId) && item.isExsit == 0)
                {
                    GameManager.instrance.CheckTaskComplete(ref item);
                    if (item.taskType == (int)TaskType.dayActive && item.isComplete && item.repeatFinish < 1)
                    {
                        m_TipPoint.SetActive(true);
                        GameManager.instrance.vitalityTips = true;
                        return;
                    }
                }
            }
        }
        if (info1 != null && info1.DailyActiveScore != string.Empty)
        {
            List<int> vitalityConfigList = MyTool.GetXmlChild(info1.DailyActiveScore);
            int awardCanGet = 0;
            for (int i = 0; i < 5; i++)
            {
                if (i == 0)
                {
                    awardCanGet = info1.getAward1;
                }
                else if (i == 1)
                {
                    awardCanGet = info1.getAward2;
                }
                else if (i == 2)
                {
                    awardCanGet = info1.getAward3;
                }
                else if (i == 3)
                {
                    awardCanGet = info1.getAward4;
                }
                else if (i == 4)
                {
                    awardCanGet = info1.getAward5;
                }
                if (info1.activeValue >= vitalityConfigList[i] && awardCanGet == 0)
                {
                    m_TipPoint.SetActive(true);
                    GameManager.instrance.vitalityTips = true;
                    return;
                }
            }
        }
        // Reached only when neither the task nor the vitality checks returned early, so the panel
        // dot ends hidden and both flags end false.
        m_TipPoint.SetActive(false);
        GameManager.instrance.vitalityTips = false;
        if (GameManager.instrance.vitalityTips || GameManager.instrance.taskTips)
        {
            m_TipPoint.SetActive(true);
        }
        else
        {
            m_TipPoint.SetActive(false);
        }
    }
    /// <summary>
    /// 世界选拔赛小红点
    /// </summary>
    private void DoTargetTip()
    {
        TaskModel model = new TaskModel();
        model.Init();
        
        m_TipPoint.SetActive(false);
        // The highest instance id in instanceDic gives the chapter whose task rewards are checked.
        int lastInstanceId = 0;
        int chapterNum = 0;
        foreach (KeyValuePair<int, InstacneInfo> item in GameManager.instanceDic)
        {
            if (item.Value.id > lastInstanceId)
            {
                lastInstanceId = item.Value.id;
            }
        }
        // The chapter comes from the leading digits of that id: four digits take the first two
        // (1203 gives 12), any other length takes the first one (905 gives 9). With no instances
        // the id is 0, giving chapter 0.
        if (lastInstanceId.ToString().Length == 4)
        {
            chapterNum = int.Parse(lastInstanceId.ToString().Substring(0,2));
        }
        else
        {
            chapterNum =int.Parse( lastInstanceId.ToString().Substring(0,1));
        }
        int i=0;
        List<int> chapterList = new List<int>();
        // Builds chapters 1 to chapterNum + 1; chapter 12 gives 1 to 13, and chapter 0 gives just
        // 1.
        while (i < chapterNum+1)
        {
            i++;
            chapterList.Add(i);
        }
        for (int k = 0; k < chapterList.Count; k++)
        {
            for (int j = 0; j < GameManager.TaskList.Count; j++)
            {
                TaskInfo item = GameManager.TaskList[j];
                T_base_task_Template titem = XMLManager.GetBaseTaskDsTplt(item.taskId);
                // The two tests differ only in whether the first demand is ChallengeVictory, so a
                // complete, unclaimed (repeatFinish not 1) task of task_type 5 in any listed
                // chapter shows the dot either way. demand_list[0] must hold at least one entry.
                if (titem.task_type == 5 && titem.type == chapterList[k] && titem.demand_list[0][0]!=(int)TaskConditionType.ChallengeVictory&&item.isComplete && item.repeatFinish != 1)
                {
                    m_TipPoint.SetActive(true);
                }
                if (titem.task_type == 5 && titem.type == chapterList[k] && titem.demand_list[0][0] == (int)TaskConditionType.ChallengeVictory && item.isComplete && item.repeatFinish != 1)
                {
                    m_TipPoint.SetActive(true);
                }
            }
        }
    }

}
