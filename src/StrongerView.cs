/*
 * Builds a scrolling list of improvement suggestions for four tabs and decides, for each
 * suggestion, whether its red-point effect shows. Awake finds the four tab buttons, the grid and
 * the tween components. InitPage picks the starting tab from GameManager.strongPanelType, and
 * ShowTag highlights that tab, maps its name to a StrongerType and runs ShowInfo, delayed behind a
 * fade-out when the tab changes. ShowInfo lays out pooled item objects, unlocked entries first,
 * and asks ShowRedByType about each one, which may also write a target id into
 * UIManager.instance.strongerSelectId. RefreshPage later updates entry 10007 from the hero
 * collection reply through CheckHeroColRedPoint.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using selvavel.proto.message;

/// <summary>
/// 强化界面
/// </summary>
public class StrongerView : View {

    
	/// <summary>
	/// Currently selected tab button. When another tab is chosen, this one is re-enabled and dimmed
	/// back to 0.6 alpha.
	/// </summary>
	GameObject m_lastTag;
    
    /// <summary>
    /// Tab buttons in index order 0 to 3 for the tabs named "1" to "4", so InitPage can index this
    /// list by strongPanelType minus one.
    /// </summary>
    List<GameObject> m_tagList = new List<GameObject>();
    List<GameObject> m_flagList = new List<GameObject>();
    /// <summary>
    /// Pooled item objects that are reused across tabs. Only the first m_showNum entries are active
    /// after ShowInfo; the rest are hidden rather than released.
    /// </summary>
    List<GameObject> m_itemList = new List<GameObject>();
    /// <summary>
    /// Scratch list of owned hero ids, cleared on every ShowRedByType call and filled only by case
    /// 10003.
    /// </summary>
    List<int> m_heroId = new List<int>();
	UIScrollView m_scrollView;
	UIGrid m_itemTable;
    StrongerCull cull;
    /// <summary>
    /// Number of items placed by the last ShowInfo. ResetPoisition reads it to decide whether the
    /// list can scroll.
    /// </summary>
    int m_showNum = 0;

    StrongerType m_showType;
    /// <summary>
    /// Item object that displays template 10007. RefreshPage uses it to set that entry's effect
    /// once the collection data arrives, so ShowInfo must have placed that entry first.
    /// </summary>
    GameObject achievement;

    /// <summary>
    /// Set once a different tab is selected after an earlier one. Nothing in this class clears it,
    /// so every later ShowTag call takes the animated, delayed path.
    /// </summary>
    bool m_move = false;
    /// <summary>
    /// Overlay shown while the tab-switch animation runs. It is hidden when the scroll view's
    /// TweenPosition finishes.
    /// </summary>
    GameObject m_animMask;

	void Awake () {
        m_scrollView = base.transform.FindChild("Panel/ItemList").GetComponent<UIScrollView>();
		m_itemTable = m_scrollView.transform.FindChild ("Table").GetComponent<UIGrid>();
		// After each grid layout, ResetPoisition runs so that scroll enabling and the slide-in
		// animation see the final item count.
		m_itemTable.onReposition = ResetPoisition;
        m_animMask = base.transform.FindChild("Panel/AnimMask").gameObject;

        cull = m_scrollView.transform.FindChild("Table").GetComponent<StrongerCull>();

        // i runs from 1 to 4, matching the tab objects at Tag/i/i and their Flag children, which
        // all start hidden.
        for (int i = 1; i < 5; i++)
        {
            GameObject obj = base.transform.FindChild("Panel/LeftPanel/Tag/" + i + "/" + i).gameObject;
            UIEventListener.Get(obj).onClick = ShowTag;
            m_tagList.Add(obj);
            base.transform.FindChild("Panel/LeftPanel/Tag/" + i + "/Flag").gameObject.SetActive(false);
            m_flagList.Add(base.transform.FindChild("Panel/LeftPanel/Tag/" + i + "/Flag").gameObject);
        }

        // The slide-in tween hides the input mask on completion, so the mask covers the whole
        // fade-out and slide-in sequence.
        EventDelegate.Add(m_scrollView.GetComponent<TweenPosition>().onFinished, delegate()
        { m_animMask.SetActive(false); });
	}

    void OnDisable()
    {
    }

    public override void InitPage()
    {
        // The scroll view is reset before the tab is chosen, so a reopened panel does not keep an
        // old scroll offset.
        ResetPoisition();
        // A value n other than All selects tab n-1; for example, 3 picks m_tagList[2], the tab
        // named "3". All falls back to the first tab.
        if (GameManager.strongPanelType != (int)StrongerType.All) ShowTag(m_tagList[(int)GameManager.strongPanelType - 1]);
        else ShowTag(m_tagList[0]);
    }

    void ShowTag(GameObject obj)
    {
        // On the first call there is no previous tab, so no animation is requested and ShowInfo
        // runs at once.
        if (m_lastTag != null)
        {
            m_lastTag.GetComponent<UIButton>().isEnabled = true;
            m_lastTag.GetComponent<UISprite>().MakePixelPerfect();
            m_lastTag.GetComponent<UISprite>().alpha = (float)0.6;

            // Re-selecting the same tab does not set m_move or show the mask.
            if (m_lastTag != obj) 
            {
                m_move = true;
                m_animMask.SetActive(true);
            }
        }

        m_lastTag = obj;

        // Disabling the selected button's UIButton keeps it from being clicked again while it is
        // active.
        m_lastTag.GetComponent<UIButton>().isEnabled = false;
        m_lastTag.GetComponent<UISprite>().MakePixelPerfect();
        m_lastTag.GetComponent<UISprite>().alpha = 1;

        // The tab's GameObject name chooses the type. A name outside "1" to "4" leaves m_showType
        // at its previous value.
        if (m_lastTag.name.CompareTo("1") == 0) {
            m_showType = StrongerType.Hero;
        } else if (m_lastTag.name.CompareTo("2") == 0) {
            m_showType = StrongerType.Army;
        } else if (m_lastTag.name.CompareTo("3") == 0) {
            m_showType = StrongerType.Equip;
        } else if (m_lastTag.name.CompareTo("4") == 0) {
            m_showType = StrongerType.Play;
        }

        // The fade-out plays in reverse, and ShowInfo is invoked by name 0.15 s later, so that
        // method must keep its name. The later grid reposition then calls ResetPoisition, which
        // starts DoAnimation for the slide and fade-in.
        if (m_move) 
        {
            m_scrollView.GetComponent<TweenAlpha>().PlayReverse();

            Invoke("ShowInfo", (float)0.15);
        } 
        else 
        {
            ShowInfo();
        }
    }

    /// <summary>
    /// 1. 不活跃，新手引导不能跳
    /// 2. 活跃了的内容放最下面
    /// 3. 按照优先级排序
    /// </summary>
    void ShowInfo()
    {
        // Template ids for the current type are laid out in two passes: first the entries whose
        // needLv the player has reached, then the locked ones, each pass in template order. For
        // example, at level 20 the ids A (needLv 5), B (needLv 30) and C (needLv 10) appear as A,
        // C, B.
        List<int> tempList = XMLManager.baseStronger.GetTemplateByType((int)m_showType);
        
        m_showNum = 0;
        for (int i = 0; i < tempList.Count; i++)
        {
            T_base_bestrong_Template temp = XMLManager.GetBaseStronger(tempList[i]);

            if (GameManager.uInfo.level >= temp.needLv)
            {
                // Slot m_showNum reuses an existing pooled object when one exists. Otherwise a new
                // item is fetched from the pool under the grid on the UI layer.
                if (m_showNum >= m_itemList.Count)
                {
                    GameObject resource = PoolManager.instrance.GetResource("UI_StrongerPanelItem", m_itemTable.transform, LayerMask.NameToLayer("UI"));
                    m_itemList.Add(resource);
                }
                else
                {
                    if(!m_itemList[m_showNum].gameObject.activeSelf)
                        m_itemList[m_showNum].gameObject.SetActive(true);
                }
                // The item receives the template id, its display slot and this view.
                m_itemList[m_showNum].GetComponent<StrongerItem>().Init(tempList[i], m_showNum, this);
                // ShowRedByType decides the effect, and each call can overwrite the shared
                // strongerSelectId and other UIManager selections as a side effect.
                m_itemList[m_showNum].GetComponent<StrongerItem>().SetEffect(ShowRedByType(tempList[i]));

                // For entry 10007, ShowRedByType only sends the collection request and returns
                // false. The effect is forced off here and set later by RefreshPage when the reply
                // arrives.
                if (tempList[i] == 10007)
                {
                    achievement = m_itemList[m_showNum];
                    m_itemList[m_showNum].GetComponent<StrongerItem>().SetEffect(false);
                }

                m_showNum++;
            }
        }

        // Second pass: locked entries go below every unlocked one, and their red points are still
        // evaluated.
        for (int i = 0; i < tempList.Count; i++)
        {
            T_base_bestrong_Template temp = XMLManager.GetBaseStronger(tempList[i]);
            if (GameManager.uInfo.level < temp.needLv)
            {
                if (m_showNum >= m_itemList.Count)
                {
                    GameObject resource = PoolManager.instrance.GetResource("UI_StrongerPanelItem", m_itemTable.transform, LayerMask.NameToLayer("UI"));
                    m_itemList.Add(resource);
                }
                else
                {
                    if (!m_itemList[m_showNum].gameObject.activeSelf)
                        m_itemList[m_showNum].gameObject.SetActive(true);
                }
                m_itemList[m_showNum].GetComponent<StrongerItem>().Init(tempList[i], m_showNum, this);
                m_itemList[m_showNum].GetComponent<StrongerItem>().SetEffect(ShowRedByType(tempList[i]));
                m_showNum++;
            }
        }
        // Pooled items beyond this tab's count stay in m_itemList but are hidden. For example, 9
        // pooled items with 6 shown leaves slots 6 to 8 inactive.
        if (m_showNum < m_itemList.Count)
        {
            for (int i = m_showNum; i < m_itemList.Count; i++)
            {
                m_itemList[i].gameObject.SetActive(false);
            }
        }
        // repositionNow makes the grid lay out again, which triggers onReposition and so
        // ResetPoisition. The culler then collects the placed children.
        m_itemTable.repositionNow = true;
        m_scrollView.ResetPosition();
        cull.CollectChild();
    }

    void ResetPoisition()
    {
        m_scrollView.ResetPosition();
        // Scrolling is enabled only for more than four items: four items are fixed, and five can
        // scroll.
        if (m_showNum <= 4)
            m_scrollView.enabled = false;
        else
            m_scrollView.enabled = true;
        if (m_move)
        {
            // The coroutine is stopped and restarted by name, because StopCoroutine with a string
            // only stops coroutines started with the string overload. Repeated repositions
            // therefore restart the animation instead of stacking it.
            StopCoroutine("DoAnimation");
            StartCoroutine("DoAnimation");
        }
    }

    IEnumerator DoAnimation()
    {
        // The wait matches the 0.15 s fade-out delay in ShowTag. The slide tween is then rewound
        // before both tweens play forward.
        yield return new WaitForSeconds((float)0.15);
        m_scrollView.GetComponent<TweenPosition>().ResetToBeginning();
        m_scrollView.GetComponent<TweenPosition>().PlayForward();
        m_scrollView.GetComponent<TweenAlpha>().PlayForward();
    }

    public override void RefreshPage(params object[] args)
    {
        // args[0] must be a boxed int. For type 0, args[1] must be a ResHeroCollectionMsg. Type 1
        // and any other value do nothing.
        int type = (int)args[0];
        switch (type)
        {
            case 0:
                // The collection red point is only evaluated once the player reaches the first
                // value of CollectionOpenLv.
                if (GameManager.uInfo.level >= XMLManager.GetBaseConfigDSTplt("CollectionOpenLv").config_value[0])
                {
                    ResHeroCollectionMsg tempItem = (ResHeroCollectionMsg)args[1];
                    achievement.GetComponent<StrongerItem>().SetEffect(CheckHeroColRedPoint(tempItem));
                }
                break;
            case 1:
                break;
        }
    }


    /// <summary>
    /// Reports whether the suggestion with this template id has something the player can do now.
    /// Most true results also store the hero or army to select in
    /// UIManager.instance.strongerSelectId. The equipment cases 30001 to 30004 return true without
    /// storing anything. Cases 10008 and 20005 return false directly; every other false path ends
    /// by clearing selectPath, selectArmyId and strongerSelectId. Unknown ids fall through to that
    /// cleared false.
    /// </summary>
    public bool ShowRedByType(int id)
    {
        bool isPlays = false;
        int numOfPaper = 0;
        int num = 0;

        m_heroId.Clear();
        int curExp;
        int expNeed;
        List<int> tempSkillList;
        
        bool m_firstWin = false;
        List<int> lv = new List<int>();
        List<HeroData> returnList3 = new List<HeroData>();
        // The hero list is rebuilt and sorted on every call, whatever the id. Cases that stop at
        // the first matching hero therefore pick it in this sorted order.
        HeroDetailModel heroDetailModel3 = new HeroDetailModel();
        returnList3.Clear();
        heroDetailModel3.Compare(ref returnList3);
        returnList3.Sort();
        lv.Clear();
        // Soul-stone unlock level, shared by the hero case 10008 and the army case 20005.
        int soulOpenLv = XMLManager.GetBaseConfigDSTplt("SoulMarkOpenLv").config_value[0];
        switch (id)
        {
            // First, the bag is checked for at least one item with page_type 4 and use_fun 6.
            // Without one, no hero qualifies.
            case 10001: // 升英雄  -- 按照 英雄总战力/等级 排序，条件是经验书大于0，等级不满级，经验足够
                foreach (KeyValuePair<int, BagItemInfo> pair in GameManager.bagItemDic)
                {
                    T_base_item_Template item = XMLManager.GetBaseItemSDTplt(pair.Value.id);
                    if (item.page_type == 4)
                    {
                        if (item.use_fun == 6)
                        {
                            isPlays = true;
                            break;
                        }
                    }
                }

                foreach (HeroData heroData1 in returnList3)
                {
                    if (heroData1.info == null) continue;
                    if (heroData1.info.heroId >= 10100) continue;

                    T_base_config_Template tempState3 = XMLManager.GetBaseConfigDSTplt("openHeroUpgrade");
                    numOfPaper = tempState3.config_value[0];

                    // A hero qualifies only while below the player's level: at player level 20, a
                    // hero at 19 passes and a hero at 20 does not. The next level also needs an
                    // exp template, and the player must have reached openHeroUpgrade.
                    if (isPlays && heroData1.info.level < GameManager.uInfo.level && XMLManager.baseHeroexpDS.HasTemplate(heroData1.info.level + 1) && GameManager.uInfo.level >= numOfPaper)
                    {
                        UIManager.instance.strongerSelectId = heroData1.info.heroId;
                        return true;
                    }
                }

                break;
            // For each hero below id 10100, once the player reaches openHeroRisingStar, the next
            // star's template must exist and the hero's level must meet its need_lv.
            case 10002: // 升星英雄  -- 按照 英雄总战力/等级 排序，条件是:物品足够
                foreach (HeroData hero3 in returnList3)
                {
                    if (hero3.info == null) continue;
                    if (hero3.info.heroId >= 10100) continue;
                    // 条件一：材料足够
                    T_base_hero_Template heroTemplet3 = XMLManager.GetHeroTplt(hero3.info.heroId);

                    num = XMLManager.GetBaseConfigDSTplt("openHeroRisingStar").config_value[0];

                    if (GameManager.uInfo.level >= num)
                    {
                        if (XMLManager.baseUpstarDS.HasTemplate(hero3.info.star + 1))
                        {
                            T_base_upstar_Template up = XMLManager.GetBaseUpstatrDSTplt(hero3.info.star + 1);
                            if (hero3.info.level >= up.need_lv)
                            {
                                bool isCanUp = true;
                                num = up.need_item.Count;
                                // Every listed material count must reach its matching need_num.
                                // The first shortfall rejects this hero.
                                for (int i = 0; i < num; i++)
                                {
                                    int needId = up.need_item[i];
                                    int curId = GameManager.instrance.GetItemNum(needId);
                                    if (curId < up.need_num[i])
                                    {
                                        isCanUp = false;
                                        break;
                                    }
                                }
                                if (isCanUp)
                                {
                                    // The extra material depends on the hero's camp, indexed from
                                    // 1: camp 2 uses need_extra[1], and its count must reach
                                    // extra_number.
                                    int campId = up.need_extra[heroTemplet3.camp - 1];
                                    int campNum = GameManager.instrance.GetItemNum(campId);
                                    if (campNum < up.extra_number)
                                    {
                                        isCanUp = false;
                                    }
                                }

                                if (isCanUp)
                                {
                                    UIManager.instance.strongerSelectId = hero3.info.heroId;
                                    return true;
                                }
                            }
                        }
                    }
                }

                break;

            case 10003: //激活英雄

                // Owned hero ids below 10100 are collected so that the template scan only looks at
                // heroes the player does not have yet.
                foreach (KeyValuePair<long, HeroInfo> pair in GameManager.heroDic)
                {
                    if (pair.Value.heroId >= 10100) continue;
                    m_heroId.Add(pair.Value.heroId);
                }

                int count2 = 0;

                num = XMLManager.GetBaseConfigDSTplt("openActivateHero").config_value[0];
                if (GameManager.uInfo.level >= num)
                {
                    foreach (KeyValuePair<int, T_base_hero_Template> pair in XMLManager.heroDs.DataSet)
                    {
                        if (pair.Value.id >= 10100) continue;
                        // Only the first DataSet.Count - 3 templates with id below 10100 are
                        // considered; for example, 20 templates allow at most 17. An unowned hero
                        // qualifies when the player holds at least get_need_stone of its need_item
                        // for its quality.
                        if (count2 < XMLManager.heroDs.DataSet.Count - 3)
                        {
                            count2++;

                            if (!m_heroId.Contains(pair.Value.id))
                            {
                                expNeed = GameManager.instrance.GetItemNum(pair.Value.need_item);
                                curExp = XMLManager.GetBaseQualityDSTplt(pair.Value.quality).get_need_stone;
                                if (expNeed >= curExp)
                                {
                                    UIManager.instance.strongerSelectId = pair.Value.id;
                                    return true;
                                }
                            }
                        }
                    }
                }
                break;
            case 10004://进阶英雄
                foreach (HeroData hero in returnList3)
                {
                    if (hero.info == null) continue;
                    if (hero.info.heroId >= 10100) continue;

                    T_base_hero_Template heroTemplet = XMLManager.GetHeroTplt(hero.info.heroId);
                    num = XMLManager.GetBaseConfigDSTplt("openHeroAdvanced").config_value[0];
                    // A hero below MAX_QUALITY_NUM qualifies when the count of its need_item
                    // covers up_need_stone of the next quality and the player has reached
                    // openHeroAdvanced.
                    if (hero.info.quality < GlobelManager.MAX_QUALITY_NUM && GameManager.uInfo.level >= num)
                    {
                        expNeed = GameManager.instrance.GetItemNum(heroTemplet.need_item);
                        curExp = XMLManager.GetBaseQualityDSTplt(hero.info.quality + 1).up_need_stone;
                        if (expNeed >= curExp)
                        {
                            UIManager.instance.strongerSelectId = hero.info.heroId;
                            return true;
                        }
                    }
                }
                break;
            case 10005://技能强化
                foreach (HeroData hero in returnList3)
                {
                    if (hero.info == null) continue;
                    if (hero.info.heroId >= 10100) continue;
                    num = hero.info.skillList.Count;
                    numOfPaper = XMLManager.GetBaseConfigDSTplt("openHeroSkillsUpgrade").config_value[0];
                    if (GameManager.uInfo.level >= numOfPaper)
                    {
                        for (int i = 0; i < num; i++)
                        {
                            // A skill can level when its next id has a template and its last two
                            // digits are below the hero's level. For example, skill id 30512 gives
                            // 12, which passes for a level-15 hero. Gold and skill points must
                            // also cover the next template's cost.
                            if (XMLManager.baseSkilldetailedDS.HasTemplate(hero.info.skillList[i].skillId + 1))
                            {
                                T_base_skilldetailed_Template skillTemplate = XMLManager.GetSkilldetailedDSTplt(hero.info.skillList[i].skillId + 1);
                                if (hero.info.skillList[i].skillId % 100 < hero.info.level)
                                {
                                    if (skillTemplate.need_money <= GameManager.uInfo.gold && skillTemplate.need_skill_point <= GameManager.uInfo.skillPoint)
                                    {
                                        UIManager.instance.strongerSelectId = hero.info.heroId;
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
                break;
            case 10006: // 天赋强化 -- 按照 英雄总战力/等级 排序，条件是物品足够
                foreach (HeroData hero in returnList3)
                {
                    if (hero.info == null) continue;
                    if (hero.info.heroId >= 10100) continue;
                    T_base_hero_Template hero_Temp = XMLManager.GetHeroTplt(hero.info.heroId);
                    tempSkillList = new List<int>();
                    num = hero.info.heroInbornSkillInfo.Count;
                    for (int i = 0; i < num; i++)
                    {
                        // groups is the talent's current step, taken from the last two digits of
                        // its id. The player level must reach (groups + 1) times otcSkillLvParam;
                        // for example, step 2 with a parameter of 10 needs level 30.
                        int groups = hero.info.heroInbornSkillInfo[i].skillId % 100;
                        if (XMLManager.baseSkilldetailedDS.HasTemplate(hero.info.heroInbornSkillInfo[i].skillId + 1))
                        {
                            if (GameManager.uInfo.level >= (groups + 1) * XMLManager.GetBaseConfigDSTplt("otcSkillLvParam").config_value[0])
                            {
                                T_base_skilldetailed_Template talent = XMLManager.GetSkilldetailedDSTplt(hero.info.heroInbornSkillInfo[i].skillId + 1);
                                // The book count uses skill_book at the index of the talent's base
                                // id (skillId - groups + 1) in talent_skills. It then adds the
                                // common item from the skill's common template when that item
                                // exists, and the total is compared with need_skill_point.
                                int bookNum = GameManager.instrance.GetItemNum(hero_Temp.skill_book[hero_Temp.talent_skills.IndexOf(hero.info.heroInbornSkillInfo[i].skillId - groups + 1)]);
                                T_base_skillcommon_Template common = XMLManager.GetSkillCommonDSTplt(hero.info.heroInbornSkillInfo[i].skillId / 100);
                                if (XMLManager.baseItemDS.HasTemplate(common.item_id))
                                {
                                    bookNum += GameManager.instrance.GetItemNum(common.item_id);
                                }
                                if (talent.need_skill_point <= bookNum)
                                {
                                    // The magic-stone cost is read from the exp template whose
                                    // level equals the talent step.
                                    if (XMLManager.GetBaseHeroexpDSTplt(groups).otc_skill_magic_stone <= GameManager.uInfo.magicStone)
                                    {
                                        UIManager.instance.strongerSelectId = hero.info.heroId;
                                        return true;
                                    }
                                }
                            }
                        }
                        tempSkillList.Add(hero.info.heroInbornSkillInfo[i].skillId - groups + 1);
                    }
                }
                break;
            case 10007://战斗成就数量
                //再次发送成就界面
                UIManager.instance.m_reqHeroColType = HeroColReqType.GetData;
                TcpSend.ReqHeroCollection();
                break;
            case 10008://魂石觉醒
                foreach (HeroData heroInfo in returnList3)
                {
                    if (heroInfo.info == null) continue;
                    // The first hero at or above the soul unlock level with either soul stone
                    // still at level 0 qualifies. No hero-id limit applies here.
                    if (heroInfo.info.level >= soulOpenLv)
                    {
                        if (heroInfo.info.soulStoneData.attackSoulLv == 0 || heroInfo.info.soulStoneData.defenseSoulLv == 0)
                        {
                            UIManager.instance.strongerSelectId = heroInfo.info.heroId;
                            return true;
                        }
                    }
                }
                return false;
            case 10009:
                break;
            case 20001://激活部队
                foreach (KeyValuePair<long, ArmyInfo> pair in GameManager.armyDic)
                {
                    // Any army with armyStatus 0 qualifies, and the first one found in dictionary
                    // order is selected.
                    if (pair.Value.armyStatus == 0)
                    {
                        UIManager.instance.strongerSelectId = pair.Value.armyId;
                        return true;
                    }
                }
                break;
            case 20002://碎片购买
                // m_firstWin is a local that starts false, so this block always runs. Only the
                // first ARMY_COUNT army templates in dataset order are checked.
                if (!m_firstWin)
                {
                    num = 0;
                    List<T_base_army_Template> tempArmyList = new List<T_base_army_Template>();
                    foreach (KeyValuePair<int, T_base_army_Template> pair in XMLManager.armyDS.DataSet)
                    {
                        if (num < GlobelManager.ARMY_COUNT)
                        {
                            num++;
                            tempArmyList.Add(pair.Value);
                        }
                    }

                    int limit = 1;

                    int millNum = tempArmyList.Count;
                    numOfPaper = XMLManager.GetBaseConfigDSTplt("openActivateSoldier").config_value[0];
                    for (int i = 0; i < millNum; i++)
                    {
                        ArmyInfo info = GameManager.instrance.IsContain(tempArmyList[i].id, GameManager.armyDic);
                        if (info != null)
                        {
                            BagItemInfo item = UIManager.instance.FindNumFromBag(XMLManager.GetArmyTplt(info.armyId).need_item);

                            // For an owned army below the break cap, the bag must hold the next
                            // break's need_item_num. If the player level also meets need_player_lv
                            // for that break, the army is selected and the scan stops; otherwise
                            // the scan moves on to the next army.
                            if (info.breakNum < GlobelManager.MAX_ARMY_BREAK_LV && item != null)
                            {
                                if (item.num >= XMLManager.GetBaseArmyBreakDSTplt(info.breakNum + 1).need_item_num)
                                {
                                    limit = info.breakNum + 1;
                                    if ((limit - 1 == GlobelManager.MAX_ARMY_BREAK_LV) || XMLManager.GetBaseArmyBreakDSTplt(limit).need_player_lv > GameManager.uInfo.level)
                                    {
                                        m_firstWin = false;
                                    }
                                    else
                                    {
                                        m_firstWin = true;
                                        UIManager.instance.strongerSelectId = info.armyId;
                                        break;
                                    }
                                    continue;
                                }
                            }
                            m_firstWin = false;
                        }
                        else
                        {
                            // For an unowned army, the player must have reached
                            // openActivateSoldier and hold at least MAX_ARMY_NEED_CARD_NUM of its
                            // card item. A missing bag entry counts as 0.
                            if (GameManager.uInfo.level < numOfPaper)
                            {
                                m_firstWin = false;
                                continue;
                            }

                            BagItemInfo item = UIManager.instance.FindNumFromBag(XMLManager.GetArmyTplt(tempArmyList[i].id).need_item);

                            int needNum = item == null ? 0 : item.num;
                            if (needNum >= GlobelManager.MAX_ARMY_NEED_CARD_NUM)
                            {
                                m_firstWin = true;
                                UIManager.instance.strongerSelectId = tempArmyList[i].id;
                                break;
                            }
                            else
                            {
                                m_firstWin = false;
                            }
                        }
                    }
                }
                if (m_firstWin)
                {
                    return true;
                }
                break;
            case 20003://升级军队
                // Any army with armyStatus 2 is enough. Otherwise a training slot qualifies when
                // its next level has an exp template, does not exceed the player's level, and its
                // army_train_need_money is covered by gold.
                foreach (KeyValuePair<long, ArmyInfo> pair in GameManager.armyDic)
                {
                    if (pair.Value.armyStatus == 2)
                    {
                        m_firstWin = true;
                        break;
                    }
                }


                if (!m_firstWin)
                {
                    int armyMillCount = GameManager.instrance.armyTrainList.Count;

                    for (int j = 0; j < armyMillCount; j++)
                    {
                        int nextLv = GameManager.instrance.armyTrainList[j].lv + 1;
                        if (XMLManager.baseHeroexpDS.HasTemplate(nextLv))
                        {
                            T_base_exp_Template exp = XMLManager.GetBaseHeroexpDSTplt(nextLv);
                            if (nextLv <= GameManager.uInfo.level && exp.army_train_need_money <= GameManager.uInfo.gold)
                            {
                                m_firstWin = true;
                                break;
                            }
                        }
                    }
                }

                if (m_firstWin)
                    return true;

                break;
            case 20004://军队进阶
                break;
            case 20005://军队魂石觉醒
                foreach (KeyValuePair<long, ArmyInfo> pair in GameManager.armyDic)
                {
                    if (pair.Value.armyLv >= soulOpenLv)
                    {
                        T_base_army_Template type = XMLManager.GetArmyTplt(pair.Value.armyId);
                        // A zero first property type means only the defense soul counts, and a
                        // zero second means only the attack soul counts. When both are set, either
                        // soul still at level 0 qualifies the army.
                        if (type.prop_type_id[0] == 0)
                        {
                            if (pair.Value.soulStoneData.defenseSoulLv == 0)
                            {
                                UIManager.instance.strongerSelectId = pair.Value.armyId;
                                return true;
                            }
                        }
                        else if (type.prop_type_id[1] == 0)
                        {
                            if (pair.Value.soulStoneData.attackSoulLv == 0)
                            {
                                UIManager.instance.strongerSelectId = pair.Value.armyId;
                                return true;
                            }
                        }
                        else if (pair.Value.soulStoneData.attackSoulLv == 0 || pair.Value.soulStoneData.defenseSoulLv == 0)
                        {
                            UIManager.instance.strongerSelectId = pair.Value.armyId;
                            return true;
                        }
                    }
                }
                return false;
            
            case 30001://装备强化
                // LineHeroOpenLv gives one unlock level per lineup slot. It is only read for slots
                // that have no equipment, so it must have a value for each such slot index.
                lv = XMLManager.GetBaseConfigDSTplt("LineHeroOpenLv").config_value;


                foreach (KeyValuePair<int, EquipInfo> equip in GameManager.equipList)
                {
                    if (equip.Value.strengthenLv >= 0)
                    {
                        T_base_equip_Template temp = XMLManager.GetBaseEquipDSTplt(equip.Value.id);
                        if (equip.Value.type == 1)
                            continue;

                        // Only unequipped items of type 0 start the check. In each lineup slot, an
                        // equipped item of the same template type qualifies while its strengthen
                        // level is below twice the player level (for example, below 60 at level
                        // 30) and the player has reached openStrengthenEquip.
                        if (equip.Value.type == 0)
                        {
                            for (int i = 0; i < GlobelManager.MAX_INLINE_HERO_NUM; i++)
                            {

                                if (!GameManager.EnEquipList.ContainsKey(i) && GameManager.uInfo.level >= lv[i])
                                {
                                    //空位置，等级满足
                                    continue;
                                }
                                if (GameManager.EnEquipList.ContainsKey(i))
                                {
                                    num = GameManager.EnEquipList[i].Count;
                                    for (int j = 0; j < num; j++)
                                    {
                                        EquipInfo tempEquip = GameManager.EnEquipList[i][j];
                                        if (tempEquip.strengthenLv < 0)
                                            continue;

                                        T_base_equip_Template tempTemp = XMLManager.GetBaseEquipDSTplt(tempEquip.id);
                                        if (temp.type == tempTemp.type)
                                        {
                                            numOfPaper = XMLManager.GetBaseConfigDSTplt("openStrengthenEquip").config_value[0];
                                            if (tempEquip.strengthenLv < GameManager.uInfo.level * 2 && GameManager.uInfo.level >= numOfPaper)
                                                return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                break;
            case 30002:
                lv = XMLManager.GetBaseConfigDSTplt("LineHeroOpenLv").config_value;

                foreach (KeyValuePair<int, EquipInfo> equip in GameManager.equipList)
                {
                    if (equip.Value.strengthenLv >= 0)
                    {
                        // Type 1 items are checked for synthesis through CheckEquipSyntheticFlag.
                        // Case 30003 runs the same scan with CheckEquipGemFlag instead.
                        if (equip.Value.type == 1)
                        {
                            T_base_equip_Template temp = XMLManager.GetBaseEquipDSTplt(equip.Value.id);
                            if (GameManager.instrance.CheckEquipSyntheticFlag(temp.type, equip.Value.position))
                                return true;
                        }
                    }
                }

                break;
            case 30003:
                lv = XMLManager.GetBaseConfigDSTplt("LineHeroOpenLv").config_value;

                foreach (KeyValuePair<int, EquipInfo> equip in GameManager.equipList)
                {
                    if (equip.Value.strengthenLv >= 0)
                    {
                        if (equip.Value.type == 1)
                        {
                            T_base_equip_Template temp = XMLManager.GetBaseEquipDSTplt(equip.Value.id);
                            if (GameManager.instrance.CheckEquipGemFlag(temp.type, equip.Value.position))
                                return true;
                        }
                    }
                }
                break;
            case 30004://神装
                // Only lineup slots 0 to 2 are checked, and m_firstWin is reset for each slot.
                // Equipment types 1 to MAX_EQUIP_NUM + 1 are matched in turn.
                for (int i = 0; i < 3; i++)
                {
                    m_firstWin = false;
                    for (int j = 0; j < GlobelManager.MAX_EQUIP_NUM + 1; j++)
                    {
                        if (GameManager.EnEquipList.ContainsKey(i))
                        {
                            num = GameManager.EnEquipList[i].Count;
                            for (int k = 0; k < num; k++)
                            {
                                EquipInfo tempEquip = GameManager.EnEquipList[i][k];
                                // A negative strengthen level marks a god-equip id. It is mapped
                                // to its equip_type before the base template lookup.
                                int equipId = tempEquip.strengthenLv >= 0 ? tempEquip.id : XMLManager.GetGodequip(tempEquip.id).equip_type;
                                if (XMLManager.GetBaseEquipDSTplt(equipId).type == j + 1)
                                {
                                    //神装类型
                                    if (XMLManager.GetBaseEquipDSTplt(equipId).type == 7)
                                    {
                                        T_base_godequip_Template tempEquipTemplate = XMLManager.GetGodequip(tempEquip.id);
                                        if (XMLManager.baseGodequip.HasTemplate(tempEquipTemplate.next_id))
                                        {
                                            T_base_godequip_Template nextTemplate = XMLManager.GetGodequip(tempEquipTemplate.next_id);
                                            if (GameManager.uInfo.level >= nextTemplate.limit_lv)
                                            {
                                                num = XMLManager.GetBaseConfigDSTplt("fosterCostChaosNum").config_value[0];
                                                // A type-7 piece qualifies when its next template
                                                // exists and the player meets limit_lv. Star-exp
                                                // steps also need item 283 at the fosterCostChaosNum
                                                // count; stage steps need enough other god equips
                                                // and a next stage below 5.
                                                if ((nextTemplate.up_star_exp > 0 && (GameManager.instrance.GetItemNum(283) >= num)) || (nextTemplate.up_star_exp == 0 && GameManager.instrance.GetGodEquipNumExcept(tempEquip) >= nextTemplate.up_need_stage && nextTemplate.equip_stage < 5))
                                                    m_firstWin = true;
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (m_firstWin)
                        return true;
                }
                break;
        }

        // Every false result that reaches this point clears the shared selections, so a stale
        // target from an earlier entry is not kept.
        UIManager.instance.selectPath = string.Empty;
        UIManager.instance.selectArmyId = 0;
        UIManager.instance.strongerSelectId = 0;

        return false;
    }

    /// <summary>
    /// Checks whether any hero collection record can be upgraded now. A record is considered only
    /// once the number of owned heroes reaches its heroNum.
    /// </summary>
    private bool CheckHeroColRedPoint(ResHeroCollectionMsg msg)
    {
        int heroCount = GameManager.heroDic.Count;
        for (int i = 0, len = msg.list.Count; i < len; i++)
        {
            List<T_base_hero_collection_Template> temList = XMLManager.baseHeroCollection.GetTemplateListByHeroNum(msg.list[i].heroNum);
            if (heroCount >= msg.list[i].heroNum)
            {
                // For an inactive record, the first template with two after_id entries decides:
                // enough gold returns true, and not enough stops the search for this record.
                if (msg.list[i].baseActivity == 0)
                {
                    for (int j = 0, jLen = temList.Count; j < jLen; j++)
                    {
                        T_base_hero_collection_Template temp = temList[j];
                        if (temp.after_id.Count == 2)
                        {
                            if (GameManager.uInfo.gold >= temList[j].need_price)
                            {
                                temList = null;
                                return true;
                            }
                            break;
                        }
                    }
                }
                else
                {
                    // Level track at level 0: the first template of type 1 is used. True requires
                    // gold to cover need_price and at least need_hero heroes at level type[1] or
                    // higher; for example, three heroes at 20 or more when need_hero is 3 and
                    // type[1] is 20.
                    if (msg.list[i].level == 0)
                    {
                        for (int j = 0, jLen = temList.Count; j < jLen; j++)
                        {
                            T_base_hero_collection_Template temp = temList[j];
                            if (temp.type[0] == 1)
                            {
                                if (GameManager.uInfo.gold >= temList[j].need_price)
                                {
                                    int num = 0;
                                    foreach (HeroInfo heroInfo in GameManager.heroDic.Values)
                                    {
                                        if (heroInfo.level >= temList[j].type[1])
                                        {
                                            num++;
                                            if (num >= temList[j].need_hero)
                                            {
                                                temList = null;
                                                return true;
                                            }
                                        }
                                    }
                                }
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Otherwise the next step comes from after_id[0] of the current level
                        // template, under the same gold and hero-count rule.
                        T_base_hero_collection_Template temp = XMLManager.GetHeroCollection(msg.list[i].level);
                        if (XMLManager.baseHeroCollection.HasTemplate(temp.after_id[0]))
                        {
                            T_base_hero_collection_Template nextTplt = XMLManager.GetHeroCollection(temp.after_id[0]);
                            if (GameManager.uInfo.gold >= nextTplt.need_price)
                            {
                                int num = 0;
                                foreach (HeroInfo heroInfo in GameManager.heroDic.Values)
                                {
                                    if (heroInfo.level >= nextTplt.type[1])
                                    {
                                        num++;
                                        if (num >= nextTplt.need_hero)
                                        {
                                            temList = null;
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The star track repeats the level-track logic with type 2 templates and hero
                    // stars instead of levels.
                    if (msg.list[i].star == 0)
                    {
                        for (int j = 0, jLen = temList.Count; j < jLen; j++)
                        {
                            if (temList[j].type[0] == 2)
                            {
                                if (GameManager.uInfo.gold >= temList[j].need_price)
                                {
                                    int num = 0;
                                    foreach (HeroInfo heroInfo in GameManager.heroDic.Values)
                                    {
                                        if (heroInfo.star >= temList[j].type[1])
                                        {
                                            num++;
                                            if (num >= temList[j].need_hero)
                                            {
                                                temList = null;
                                                return true;
                                            }
                                        }
                                    }
                                }
                                break;
                            }
                        }
                    }
                    else
                    {
                        T_base_hero_collection_Template temp = XMLManager.GetHeroCollection(msg.list[i].star);
                        if (XMLManager.baseHeroCollection.HasTemplate(temp.after_id[0]))
                        {
                            T_base_hero_collection_Template nextTplt = XMLManager.GetHeroCollection(temp.after_id[0]);
                            if (GameManager.uInfo.gold >= nextTplt.need_price)
                            {
                                int num = 0;
                                foreach (HeroInfo heroInfo in GameManager.heroDic.Values)
                                {
                                    if (heroInfo.star >= nextTplt.type[1])
                                    {
                                        num++;
                                        if (num >= nextTplt.need_hero)
                                        {
                                            temList = null;
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            temList = null;
        }
        return false;
    }
}
