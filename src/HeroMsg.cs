/*
 * Shows one hero's details in an NGUI panel: name, level and experience bar, stars, soul-stone
 * count, skills, talent skills, fatalism links, halo and combat stats, plus red dots that flag
 * actions the player can currently afford. Awake looks up child widgets by path, binds press and
 * click handlers, and registers three notify events. DoShow then fills every widget from the owned
 * HeroInfo, or from the base hero template when the hero is not owned, and returns line-up button
 * state and stone counts through ref parameters. DoShow leaves m_info, m_heroTemplate, m_hunNum,
 * m_maxNum and m_fatalismGodEquipInfo as shared state that the click and press handlers read, so
 * it must run before any of them fire. InitDisable removes the handlers Awake registered.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The four public attribute labels are not looked up in Awake, so they must be assigned from
/// outside before DoShow writes to them.
/// </summary>
public class HeroMsg : MonoBehaviour {

	//Name
	private UILabel m_name;
	//Lv
	private UILabel m_lv;
	//SoulStone
	private UILabel m_stoneLab;
	private UISprite m_stonePic;
	//Exp value
	private UISlider m_expBar;
	private UILabel m_expNum;
	//Lives
	public UILabel m_aLife;
	//DEF
	public UILabel m_aDef;
	//DPC
	public UILabel m_aDPS;
	//Attack Distance
	public UILabel m_attackDis;
	//AdvanceBtn
	private UISprite m_advanceBtn;
	private UILabel m_advanceLab;
	private GameObject m_levelUpBtn;
	//朔星
	private GameObject m_starUpBtn;
	/// <summary>
	/// Awake fills slot i from the child "Stars/Table/(i+1)", so the star children are named from 1
	/// up to MAX_STAR_NUM.
	/// </summary>
	private UISprite[] m_stars = new UISprite[GlobelManager.MAX_STAR_NUM];
	private GameObject m_skillUpBtn;
	/// <summary>
	/// Holds the two skill slots. DoShow overwrites each slot's GameObject name with a skill id,
	/// which DoShowSkillMsg parses back with int.Parse.
	/// </summary>
	private List<UISprite> m_skillList = new List<UISprite>();

    private GameObject m_talentSkillUpBtn;
    /// <summary>
    /// Holds the three talent-skill slots; like the skill slots, each GameObject name carries a
    /// skill id for the shared tooltip handler.
    /// </summary>
    private List<UISprite> m_talentSkillList = new List<UISprite>();


    /// <summary>
    /// One detail row per quality step in the fatalism panel; DoShowFatalism writes row i as the
    /// bonus at step i + 1, and m_proLabel holds each row's child "label".
    /// </summary>
    private UILabel[] m_pro = new UILabel[GlobelManager.MAX_QUALITY_NUM]; 
	private UILabel[] m_proLabel = new UILabel[GlobelManager.MAX_QUALITY_NUM];

	//红点
	private GameObject m_starUpPoint;		//朔星点击按钮红点

	private GameObject m_advancePoint;		//进阶按钮红点
	
	private GameObject m_skillPoint;		//技能升级红点
    private GameObject m_talentSkillPoint;  //天赋技能升级
    private GameObject m_expPoint;			//英雄经验物品可以使用

	/// <summary>
	/// Null when the player does not own the shown hero; DoShow, DoClickBtn and the halo handlers
	/// all branch on this.
	/// </summary>
	private HeroInfo m_info;
	private T_base_hero_Template m_heroTemplate;

	/// <summary>
	/// Count of the hero's need_item in the bag, captured by DoShow and compared with m_maxNum when
	/// Advance is clicked.
	/// </summary>
	private int m_hunNum;
	/// <summary>
	/// Stones required: get_need_stone of the hero's base quality when not owned, or up_need_stone
	/// of the next quality when owned.
	/// </summary>
	private int m_maxNum;

    /// <summary>
    /// In the fatalism panel, equip-type rows with index 5 or more are hidden; rows below that are
    /// labelled as stages 1 to 5.
    /// </summary>
    private static int GODEQUIP_MAX_QUALITY_NUM = 5;

    #region 宿命

    /// <summary>
    /// Three fatalism slots from "Advance/Fatalism/0..2"; DoShow renames each to its fatalism
    /// template id so DoShowFatalism can look it up.
    /// </summary>
    private List<UISprite> m_fatalismList = new List<UISprite>();

    private GameObject m_fatalismPanel;

    private UILabel m_lotName;

    private UILabel m_heroName;

    /// <summary>
    /// Reset to null at the start of each DoShow and set when an equipped god-equip entry matches
    /// an equip-type fatalism; DoShowFatalism uses its stage to pick the highlighted row and name
    /// colour.
    /// </summary>
    private EquipInfo m_fatalismGodEquipInfo;
    #endregion

    #region 光环
    private UISprite m_haloIcon;

    private UILabel m_haloNameLab;

    private UILabel m_tips;

    private UISprite m_halosBtn;

    private UISprite m_halosPoint;

    /// <summary>
    /// Star level at which the halo unlocks, read once in Awake from the "openHalosStar" config
    /// entry.
    /// </summary>
    private int m_halosOpenStar;

    #endregion

    /// <summary>
    /// Set by a StarUp click. While it is true, DoShow raises HeroChangeUI with StarUp at its end,
    /// so the star-up view reopens after each refresh; this class never clears it.
    /// </summary>
    [HideInInspector]
	public bool isStarUp = false;


	private void Awake() {
		// Paths must match the prefab hierarchy; a missing child makes FindChild return null and
		// the following GetComponent call throws.
		m_name = transform.FindChild("HeroTitle/Name").GetComponent<UILabel>();
		m_lv = transform.FindChild("HeroTitle/Lv").GetComponent<UILabel>();
		m_expNum = transform.FindChild("HeroTitle/exp/expNum").GetComponent<UILabel>();
		m_stoneLab = transform.FindChild("SoulStoneNum").GetComponent<UILabel>();
		m_stonePic = m_stoneLab.transform.FindChild("Stone").GetComponent<UISprite>();
		m_expBar = transform.FindChild("HeroTitle/exp").GetComponent<UISlider>();
		m_advanceBtn = transform.FindChild("SoulStoneNum/Advance").GetComponent<UISprite>();
		m_advanceLab = m_advanceBtn.transform.FindChild("Label").GetComponent<UILabel>();
		m_advancePoint = m_advanceBtn.transform.FindChild("Tips").gameObject;

		m_levelUpBtn = transform.FindChild("HeroTitle/LevelUp").gameObject;

		m_starUpBtn = transform.FindChild("Stars/StarUp").gameObject;
		m_starUpPoint = m_starUpBtn.transform.FindChild("PointTips").gameObject;

        m_skillUpBtn = transform.FindChild("Skill/SkillMessage").gameObject;
		m_skillPoint = m_skillUpBtn.transform.FindChild("Red").gameObject;

        m_talentSkillUpBtn = transform.FindChild("TalentSkill/TalentSkillMessage").gameObject;
        m_talentSkillPoint = m_talentSkillUpBtn.transform.FindChild("Red").gameObject;

		m_expPoint = m_levelUpBtn.transform.FindChild("PointTips").gameObject;

        #region 光环
        m_haloIcon = transform.FindChild("Halos/Icon").GetComponent<UISprite>();
        m_tips = transform.FindChild("Halos/Tips").GetComponent<UILabel>();
        m_haloNameLab = transform.FindChild("Halos/HaloName").GetComponent<UILabel>();
        m_halosBtn = transform.FindChild("Halos/HalosBtn").GetComponent<UISprite>();
        m_halosPoint = m_halosBtn.transform.FindChild("Red").GetComponent<UISprite>();

        m_fatalismPanel = transform.FindChild("Advance/FatalismDetail").gameObject;
        m_lotName = m_fatalismPanel.transform.FindChild("LotName").GetComponent<UILabel>();
        m_heroName = m_fatalismPanel.transform.FindChild("HeroName").GetComponent<UILabel>();
        // Builds the detail rows from children "Detail/0", "Detail/1" and so on, up to
        // MAX_QUALITY_NUM - 1.
        for (int i = 0; i < GlobelManager.MAX_QUALITY_NUM; i++)
        {
            string tempStr = "Detail/" + i;
            m_pro[i] = m_fatalismPanel.transform.FindChild(tempStr).GetComponent<UILabel>();
            m_proLabel[i] = m_pro[i].transform.FindChild("label").GetComponent<UILabel>();
        }
        // Each fatalism slot shows its detail panel while pressed and hides it again on release or
        // when the pointer drags off; the skill and halo icons use the same press/drag-out
        // pattern.
        for (int i = 0; i < 3; i++)
        {
            GameObject fatalismItem = transform.FindChild("Advance/Fatalism/" + i).gameObject;
            UIEventListener.Get(fatalismItem).onPress = DoShowFatalism;
            UIEventListener.Get(fatalismItem).onDragOut = DoHideFatalism;
            m_fatalismList.Add(fatalismItem.GetComponent<UISprite>());
        }
        #endregion

        // Child names start at 1 while array indexes start at 0, hence the i + 1.
        for (int i = 0;i < GlobelManager.MAX_STAR_NUM; i ++) {
			m_stars[i] = transform.FindChild("Stars/Table/" + (i + 1)).GetComponent<UISprite>();
		}

        //对2个技能的处理
		for (int i = 0; i < 2; i ++) {
			// Skill and talent slots share DoShowSkillMsg and DoHideSkillMsg because both store a
			// skill id in the GameObject name.
			GameObject obj = transform.FindChild("Skill/" + i).gameObject;
			UIEventListener.Get(obj).onPress = DoShowSkillMsg;
            UIEventListener.Get(obj).onDragOut = DoHideSkillMsg;
			m_skillList.Add(obj.GetComponent<UISprite>());
		}

        //对3个天赋技能的处理
        for (int i = 0; i < 3; i++)
        {
            GameObject obj = transform.FindChild("TalentSkill/" + i).gameObject;
            UIEventListener.Get(obj).onPress = DoShowSkillMsg;
            UIEventListener.Get(obj).onDragOut = DoHideSkillMsg;
            m_talentSkillList.Add(obj.GetComponent<UISprite>());
        }

        // Every button goes to DoClickBtn, which dispatches on the clicked GameObject's name, so
        // these prefab names ("Advance", "LevelUp", "StarUp", "Detail", "SkillMessage",
        // "TalentSkillMessage", "HalosBtn") must not be renamed.
        UIEventListener.Get(m_advanceBtn.gameObject).onClick = DoClickBtn;
		UIEventListener.Get(m_levelUpBtn).onClick = DoClickBtn;
		UIEventListener.Get(m_starUpBtn).onClick = DoClickBtn;
		// This child is named "Detail", so clicking it opens the detail view through the "Detail"
		// case, and it stays usable for heroes the player does not own.
		UIEventListener.Get(transform.FindChild("Advance/Detail").gameObject).onClick = DoClickBtn;
		UIEventListener.Get(m_skillUpBtn).onClick = DoClickBtn;
        UIEventListener.Get(m_talentSkillUpBtn).onClick = DoClickBtn;

        UIEventListener.Get(transform.FindChild("SoulStoneNum/Stone").gameObject).onClick = DoGetStone;
        UIEventListener.Get(m_halosBtn.gameObject).onClick = DoClickBtn;
        UIEventListener.Get(m_haloIcon.gameObject).onPress = DoShowHaloMsg;
        UIEventListener.Get(m_haloIcon.gameObject).onDragOut = DoHideHaloMsg;

        // Only the first config value is used as the unlock star.
        m_halosOpenStar = XMLManager.GetBaseConfigDSTplt("openHalosStar").config_value[0];
		// These three registrations are paired with the removals in InitDisable; without that call
		// the handlers stay registered and keep touching this component.
		NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroStarUpPoint), RefreshPointTips);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroRefreshHalo), RefreshHalo);

		NotifyManager.AddEventHandle( Enum.GetName(typeof(FunctionAction), FunctionAction.Action_AddHand), JudgeHand);
    }
	//当系统禁用
	public void InitDisable() {
		NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroStarUpPoint), RefreshPointTips);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroRefreshHalo), RefreshHalo);
		NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_AddHand), JudgeHand);
    }

	/// <summary>
	/// Refreshes the whole panel for hero_id. Writes btn_state, btn_lab and advance_btn for the
	/// caller's line-up button, hun_num with the bag stone count, and power_lab with combat power.
	/// max_num is assigned only when the hero is not owned or has a next quality, so for an owned
	/// hero at the top quality the caller's value is left unchanged.
	/// </summary>
	public void DoShow(int hero_id, ref HeroLineUpBtnState btn_state, ref UILabel btn_lab, ref UISprite advance_btn, ref int hun_num, ref int max_num, ref UILabel power_lab) {
		
		// IsContain returns the owned HeroInfo or null; this null check decides which of the two
		// large branches below runs.
		m_info = GameManager.instrance.IsContain(hero_id, GameManager.heroDic);
		m_heroTemplate = XMLManager.GetHeroTplt(hero_id);
        T_base_hero_Template heroTemplate = m_heroTemplate;
		// Cleared so an equip match found for a previously shown hero cannot colour this hero's
		// fatalism panel.
		m_fatalismGodEquipInfo = null;
		UISprite bag = m_stonePic;
		//Pic
		T_base_item_Template bagTemplate = XMLManager.GetBaseItemSDTplt(m_heroTemplate.need_item);
		bag.spriteName = bagTemplate.pic_id;

		//Name
		m_name.text = m_heroTemplate.name;
		//Star
		UIManager.instance.SetStar(m_stars, m_info == null?0:m_info.star);

		//SoulStone
		//Item from Bag
		BagItemInfo item = UIManager.instance.FindNumFromBag(m_heroTemplate.need_item);
		// Missing bag entry counts as zero stones, both in the field and in the caller's hun_num.
		m_hunNum = item==null?0:item.num;
        hun_num = item == null ? 0 : item.num;
        item = null;
		
		//Battle
		int power = 0;
		int j = 0,i = 0;
		int data = 0;
        // Every red dot is switched off first; the checks below only switch dots on, which lets
        // later loops skip work once a dot is already active.
        m_skillPoint.SetActive(false);
		m_expPoint.SetActive(false);
        m_talentSkillPoint.SetActive(false);
        m_starUpPoint.SetActive(false);
        m_halosPoint.enabled = false;
		
		//Set Grayscale
		if (m_info != null) 
        {
            m_levelUpBtn.GetComponent<UISprite>().color = Color.white;
            m_starUpBtn.GetComponent<UISprite>().color = Color.white;
            m_skillUpBtn.GetComponent<UISprite>().color = Color.white;
            m_talentSkillUpBtn.GetComponent<UISprite>().color = Color.white;
			
            power = m_info.combatPower;

            // Halo dot: the hero has no halo yet, its star level has reached the unlock star, and
            // the player's gold covers the random halo's activate_cost.
            if (m_info.halosId == 0 && m_info.star >= m_halosOpenStar)
            {
                int gold = GameManager.uInfo.gold;
                T_base_halos_random_Template tempRandom = XMLManager.GetHalosRandom(m_heroTemplate.hero_halos);
                if (gold >= tempRandom.activate_cost)
                {
                    m_halosPoint.enabled = true;
                }
            }

            //技能
            j = m_skillList.Count;
            T_base_config_Template skillsUpgradeTemplate = XMLManager.GetBaseConfigDSTplt("openHeroSkillsUpgrade");
            data = skillsUpgradeTemplate.config_value[0];

            // Assumes m_info.skillList has at least as many entries as there are skill slots
            // (two).
            for (i = 0; i < j; i++)
            {
                // The code splits a skill id as id / 100 for the common template and id % 100 for
                // the level. For example id 10305 uses common template 103 at level 5, and the
                // next level exists only if detailed template 10306 does.
                m_skillList[i].name = m_info.skillList[i].skillId.ToString();
                m_skillList[i].spriteName = XMLManager.GetSkillCommonDSTplt(m_info.skillList[i].skillId / 100).pic;
                if (!m_skillPoint.activeSelf)
                {
                    if (XMLManager.baseSkilldetailedDS.HasTemplate(m_info.skillList[i].skillId + 1) && GameManager.uInfo.level >= data)
                    {
                        T_base_skilldetailed_Template skilldetailedTemplate = XMLManager.GetSkilldetailedDSTplt(m_info.skillList[i].skillId + 1);
                        // Skill dot needs enough skill points and gold for the next level, and the
                        // skill level must be below the hero level; the player must also have
                        // reached the openHeroSkillsUpgrade level.
                        if (GameManager.uInfo.skillPoint >= skilldetailedTemplate.need_skill_point
                            && (GameManager.uInfo.gold >= skilldetailedTemplate.need_money)
                            && (m_info.skillList[i].skillId % 100 < m_info.level))
                        {
                            m_skillPoint.SetActive(true);
                        }
                    }
                }
            }

            //天赋技能
            j = m_talentSkillList.Count;
            for (i = 0; i < j; i++)
            {
                bool isContain = false;
                for (int p = 0, count = m_info.heroInbornSkillInfo.Count; p < count; p++)
                {
                    // A talent slot counts as learned when an inborn skill has the same id / 100
                    // as the template's talent_skills entry, so any level of that skill matches.
                    if (m_info.heroInbornSkillInfo[p].skillId / 100 == m_heroTemplate.talent_skills[i] / 100)
                    {
                        isContain = true;
                        m_talentSkillList[i].name = m_info.heroInbornSkillInfo[p].skillId.ToString();
                        m_talentSkillList[i].spriteName = XMLManager.GetSkillCommonDSTplt(m_info.heroInbornSkillInfo[p].skillId / 100).pic;
                        m_talentSkillList[i].color = Color.white;
                        if (!m_talentSkillPoint.activeSelf)
                        {

                            if (XMLManager.baseSkilldetailedDS.HasTemplate(m_info.heroInbornSkillInfo[p].skillId + 1))
                            {
                                // The hero-exp row for the current talent level supplies
                                // otc_skill_book; zero there means no book upgrade, so no dot is
                                // shown.
                                T_base_exp_Template heroexpTemplate = XMLManager.GetBaseHeroexpDSTplt(m_info.heroInbornSkillInfo[p].skillId % 100);
                                if (heroexpTemplate.otc_skill_book > 0)
                                {
                                    T_base_skilldetailed_Template tempDetailed = XMLManager.GetSkilldetailedDSTplt(m_info.heroInbornSkillInfo[p].skillId + 1);
                                    int tempNum = 0;
                                    T_base_skillcommon_Template tempCommon = XMLManager.GetSkillCommonDSTplt(tempDetailed.id / 100);
                                    if (XMLManager.baseItemDS.HasTemplate(tempCommon.item_id))
                                    {
                                        tempNum = GameManager.instrance.GetItemNum(tempCommon.item_id);
                                    }
                                    T_base_config_Template tempConfig = XMLManager.GetBaseConfigDSTplt("otcSkillLvParam");
                                    data = tempConfig.config_value[0];
                                    // Upgrading needs player level of at least (talent level + 1)
                                    // times otcSkillLvParam, plus enough books and magic stones.
                                    // For example talent 20502 at level 2 with a param of 10 needs
                                    // player level 30.
                                    if ((m_info.heroInbornSkillInfo[p].skillId % 100 + 1) * data <= GameManager.uInfo.level
                                        && tempNum >= tempDetailed.need_skill_point)
                                    {
                                        int magicStone = GameManager.uInfo.magicStone;
                                        heroexpTemplate = XMLManager.GetBaseHeroexpDSTplt(m_info.heroInbornSkillInfo[p].skillId % 100);
                                        if (magicStone >= heroexpTemplate.otc_skill_magic_stone)
                                        {
                                            m_talentSkillPoint.SetActive(true);
                                        }
                                    }
                                }
                            }
                        }

                        break;
                    }
                }

                // Unlearned talents are shown black and named by the template id. Their dot counts
                // the hero's own skill_book item plus the common template's item and checks the
                // magic-stone cost of hero-exp row 1.
                if (!isContain)
                {
                    m_talentSkillList[i].name = m_heroTemplate.talent_skills[i].ToString();
                    m_talentSkillList[i].spriteName = XMLManager.GetSkillCommonDSTplt(m_heroTemplate.talent_skills[i] / 100).pic;
                    m_talentSkillList[i].color = Color.black;
                    if (!m_talentSkillPoint.activeSelf)
                    {
                        T_base_exp_Template heroexpTemplate = XMLManager.GetBaseHeroexpDSTplt(m_heroTemplate.talent_skills[i] % 100);
                        if (heroexpTemplate.otc_skill_book > 0)
                        {
                            T_base_skilldetailed_Template tempDetailed = XMLManager.GetSkilldetailedDSTplt(m_heroTemplate.talent_skills[i]);
                            int tempNum = GameManager.instrance.GetItemNum(m_heroTemplate.skill_book[i]);
                            T_base_skillcommon_Template tempCommon = XMLManager.GetSkillCommonDSTplt(tempDetailed.id / 100);
                            if (XMLManager.baseItemDS.HasTemplate(tempCommon.item_id))
                            {
                                tempNum += GameManager.instrance.GetItemNum(tempCommon.item_id);
                            }
                            if (tempNum >= tempDetailed.need_skill_point)
                            {
                                int magicStone = GameManager.uInfo.magicStone;
                                heroexpTemplate = XMLManager.GetBaseHeroexpDSTplt(1);
                                if (magicStone >= heroexpTemplate.otc_skill_magic_stone)
                                {
                                    m_talentSkillPoint.SetActive(true);
                                }
                            }
                        }
                    }
                }
            }

            //可升星
            int level = GameManager.uInfo.level;
            T_base_config_Template starUpOpenLv = XMLManager.GetBaseConfigDSTplt("openHeroRisingStar");
            // Star-up dot needs the player at the openHeroRisingStar level and an upstar template
            // for the next star; none for the next star means the hero is at max star.
            if (level >= starUpOpenLv.config_value[0] && XMLManager.baseUpstarDS.HasTemplate(m_info.star + 1))
            {
                T_base_upstar_Template upStarTemplate = XMLManager.GetBaseUpstatrDSTplt(m_info.star + 1);
                if (m_info.level >= upStarTemplate.need_lv)
                {
                    int count = upStarTemplate.need_item.Count;
                    bool canStar = true;
                    // Every listed item must meet its count; the first shortfall stops the loop.
                    for (int k = 0; k < count; k++)
                    {
                        int num = GameManager.instrance.GetItemNum(upStarTemplate.need_item[k]);
                        if (num < upStarTemplate.need_num[k])
                        {
                            canStar = false;
                            break;
                        }
                    }

                    if (canStar)
                    {
                        // need_extra is indexed by camp - 1, so camp is expected to start at 1 and
                        // stay within the list.
                        int extraItemId = upStarTemplate.need_extra[m_heroTemplate.camp - 1];
                        int extraNum = GameManager.instrance.GetItemNum(extraItemId);
                        if (extraNum < upStarTemplate.extra_number)
                        {
                            canStar = false;
                        }
                    }
                    
                    if (canStar)
                    {
                        m_starUpPoint.SetActive(true);
                    }
                }
            }

            //阵容中英雄颜色
            m_name.color = UIManager.instance.getHeroColor(m_info.quality);

			//Lv
			m_lv.text = "LV" + m_info.level;
			// No exp template for the next level means max level: the bar is drawn full and the
			// number label gets fixed content.
			if (!XMLManager.baseHeroexpDS.HasTemplate(m_info.level + 1)) {
				m_expBar.value = 1;
				ComTool.SetLabel(m_expNum, 770);
			} else {
                // The float cast keeps the division from truncating; exp 150 with hero_need_exp
                // 600 gives a bar value of 0.25.
                m_expBar.value = (m_info.exp / ((float)XMLManager.GetBaseHeroexpDSTplt(m_info.level).hero_need_exp));
                m_expNum.text = m_info.exp + "/" + XMLManager.GetBaseHeroexpDSTplt(m_info.level).hero_need_exp;
			}

			//魂石
			if (!XMLManager.baseQualityDS.HasTemplate(m_info.quality + 1)) {
				ComTool.SetLabel(m_stoneLab, 711);
				m_advanceBtn.gameObject.SetActive(false);
			} else {
				m_advanceBtn.gameObject.SetActive(true);
				m_maxNum = XMLManager.GetBaseQualityDSTplt(m_info.quality + 1).up_need_stone;
				max_num = m_maxNum;
				m_stoneLab.text = m_hunNum + "/" + m_maxNum;
				ComTool.SetLabel(m_advanceLab, 419);

                data = XMLManager.GetBaseConfigDSTplt("openHeroAdvanced").config_value[0];

				// Advance dot needs enough stones and the player at the openHeroAdvanced level.
				if (m_hunNum >= m_maxNum && GameManager.uInfo.level >= data) {
					m_advancePoint.SetActive(true);
				}
				else {
					m_advancePoint.SetActive(false);
				}
			}
			
			//英雄经验
			data = XMLManager.GetBaseConfigDSTplt("openHeroUpgrade").config_value[0];
			// Exp dot needs the hero below the player's level, not at max level, the upgrade
			// feature open, and at least one bag item whose page_type and use_fun match the values
			// tested below.
			if (m_info.level < GameManager.uInfo.level && XMLManager.baseHeroexpDS.HasTemplate(m_info.level + 1) && GameManager.uInfo.level >= data) {
				foreach (KeyValuePair<int, BagItemInfo> pair in GameManager.bagItemDic) {
					T_base_item_Template itemSDTemplate = XMLManager.GetBaseItemSDTplt(pair.Value.id);
					
					if (itemSDTemplate.page_type == 4 && itemSDTemplate.use_fun == 6) {
						m_expPoint.SetActive(true);
						break;
					}
				}
			}

            

			//上掩按钮
			ComTool.SetReplaceLabel(btn_lab, 805, new object[]{ "" });
			advance_btn.gameObject.SetActive(true);
			advance_btn.color = Color.white;
			// The button defaults to line-up; if the hero's uId is already in lineUpHeroList it
			// switches to rest with a different label.
			btn_state = HeroLineUpBtnState.LineUp;	//默认上掩
			j = GameManager.lineUpHeroList.Count;
			for (i = 0; i < j; i++) {
				if (GameManager.lineUpHeroList[i].uId == m_info.uId) {
					btn_state = HeroLineUpBtnState.Rest;
					ComTool.SetLabel(btn_lab, 413);	//下掩
					break;
				}
            }

			//Attr
			m_aLife.text = m_info.life.ToString();
            // defAbility is shown as a percentage with one decimal: 0.253 becomes "25.3%".
            m_aDef.text = (m_info.defAbility * 100).ToString("f1") + "%";
			m_aDPS.text = m_info.dps.ToString();
			// Shows seconds per attack as the reciprocal of attackFrequency: a frequency of 2
			// shows "0.5 S".
			m_attackDis.text = (1 / m_info.attackFrequency).ToString("f1") + " S";

            //光环
            if (m_info.halosId > 0 && XMLManager.baseHalos.HasTemplate(m_info.halosId))
            {
                T_base_halos_Template tempHalos = XMLManager.GetHalos(m_info.halosId);
                m_haloIcon.enabled = true;
                m_haloIcon.spriteName = tempHalos.halos_pic;
                m_tips.enabled = false;
                m_haloNameLab.enabled = true;
                m_haloNameLab.text = tempHalos.halos_name;
                // The name colour comes from the random-halo template id modulo 10, not from the
                // halo itself.
                m_haloNameLab.color = UIManager.instance.getColor(XMLManager.GetHalosRandom(m_heroTemplate.hero_halos).id % 10);
                m_halosBtn.color = Color.white;
            }
            else
            {
                m_haloIcon.enabled = false;
                m_tips.enabled = true;
                m_haloNameLab.enabled = false;
                // Below the unlock star the tip shows the required star and the halo button is
                // drawn black.
                if (m_info.star >= m_halosOpenStar)
                {
                    ComTool.SetLabel(m_tips, 853);
                }
                else
                {
                    ComTool.SetReplaceLabel(m_tips, 1334, m_halosOpenStar);
                }
                if (m_info.star >= m_halosOpenStar)
                {
                    m_halosBtn.color = Color.white;
                }
                else
                {
                    m_halosBtn.color = Color.black;
                }
            }
		}
		//Not Has
		else {
            // Not-owned heroes show the template's base_power instead of a computed combat power.
            power = XMLManager.GetHeroTplt(hero_id).base_power;

			m_advanceBtn.gameObject.SetActive(true);
			ComTool.SetLabel(m_advanceLab, 766);
			
			if (null != m_levelUpBtn) {
				m_levelUpBtn.GetComponent<UISprite>().color = Color.black;
			}
			if (null != m_starUpBtn) {
				m_starUpBtn.GetComponent<UISprite>().color = Color.black;
			}
            if (null != m_skillUpBtn)
            {
                m_skillUpBtn.GetComponent<UISprite>().color = Color.black;
            }
            // The talent button's colour is set here even though DoClickBtn blocks that click for
            // a hero the player does not own.
            if (null != m_talentSkillUpBtn)
            {
                m_talentSkillUpBtn.GetComponent<UISprite>().color = Color.white;
            }

            heroTemplate = XMLManager.GetHeroTplt(hero_id);
			j = m_skillList.Count;
			for (i = 0; i < j; i++) {
                m_skillList[i].name = heroTemplate.skill[i].ToString();
                m_skillList[i].spriteName = XMLManager.GetSkillCommonDSTplt(heroTemplate.skill[i] / 100).pic;
			}

            j = m_talentSkillList.Count;
            for (i = 0; i < j; i++)
            {
                m_talentSkillList[i].name = m_heroTemplate.talent_skills[i].ToString();
                m_talentSkillList[i].spriteName = XMLManager.GetSkillCommonDSTplt(m_heroTemplate.talent_skills[i] / 100).pic;
                m_talentSkillList[i].color = Color.black;
            }

			m_name.color = UIManager.instance.getHeroColor(heroTemplate.quality);

			#region 宿命
			// Fatalism bonuses for a not-owned hero come only from hero-type links whose partner
			// hero is owned: attr_value + grow_value * (partner quality - 1). For example attr 50,
			// grow 10 and partner quality 3 give 70.
			float addDef = 0;
            float addAttack = 0;
			int lotCount = heroTemplate.lot.Count;
			for (i = 0; i < lotCount; i++) 
			{
                T_base_fatalism_Template fatalismTemplate = XMLManager.GetBaseFatalismDSTplt(heroTemplate.lot[i]);
				if (fatalismTemplate.type == (int)FatalismType.Equip)
					continue;

                HeroInfo TheHeroInfo = GameManager.instrance.IsContain(fatalismTemplate.heroId, GameManager.heroDic);
				if(TheHeroInfo!=null)
				{
					if (fatalismTemplate.fight_attr.Equals("apDefPer"))
						addDef += fatalismTemplate.attr_value + fatalismTemplate.grow_value * (TheHeroInfo.quality-1);
			                
                    if (fatalismTemplate.fight_attr.Equals("apAttackPer"))
                        addAttack += fatalismTemplate.attr_value + fatalismTemplate.grow_value * (TheHeroInfo.quality-1);
			    }
			}
			#endregion

            // The not-owned defence passes the player's level and the quality's armor percent plus
            // fatalism addDef; the other arguments are zero.
            m_aLife.text = AttributeValue.GetUnactiveHeroLife(hero_id).ToString();
            m_aDef.text = (AttributeValue.GetDefAbility(GameManager.uInfo.level, heroTemplate.init_armor, 0, 0,
                XMLManager.GetBaseQualityDSTplt(heroTemplate.quality).ap_armor_per + addDef, 0, 0, 0, 0, 0, 0, 0, 0) * 100).ToString("f1") + "%";          
			m_stoneLab.gameObject.SetActive(true);
            float cor = 1.0f / (heroTemplate.attack_time / 1000f);

            if (cor > 3) {
                cor = 3;
            }
            else if(cor < 0.5f) {
                cor = 0.5f;
            }

            // The int cast truncates the fractional part of the computed DPS before display.
            m_aDPS.text = ((int)AttributeValue.GetDps(1, 0, heroTemplate.attack_time, 0, heroTemplate.init_attack, 0, 0,
                XMLManager.GetBaseQualityDSTplt(heroTemplate.quality).ap_attack_per + addAttack, 0, 0, 0, 0, 0, 0, 0, 0, 0)).ToString();
            // attack_time is in milliseconds: 1500 shows "1.5 S".
            m_attackDis.text = (heroTemplate.attack_time / 1000f).ToString("f1") + " S";
            m_lv.text = "LV 1";
			m_expBar.value = 0;
			m_expNum.text = "0/" + XMLManager.GetBaseHeroexpDSTplt(1).hero_need_exp;
			// For a not-owned hero the required stones are get_need_stone of its base quality,
			// which the Advance click checks before summoning.
			m_maxNum = XMLManager.GetBaseQualityDSTplt(heroTemplate.quality).get_need_stone;
			max_num = m_maxNum;
			m_stoneLab.text = m_hunNum + "/" + m_maxNum;
            m_advancePoint.SetActive(m_hunNum >= m_maxNum);

			// The summon dot is switched off again when the player is below the openActivateHero
			// level.
			data = XMLManager.GetBaseConfigDSTplt("openActivateHero").config_value[0];
			if (GameManager.uInfo.level < data) {
				m_advancePoint.SetActive(false);
			}

			// The caller's button becomes a summon button and the caller's advance button is
			// hidden.
			btn_state = HeroLineUpBtnState.Call;
			ComTool.SetLabel(btn_lab, 766);
			advance_btn.gameObject.SetActive(false);

            m_halosBtn.color = Color.black;
            m_haloIcon.enabled = false;
            m_tips.enabled = true;
            m_haloNameLab.enabled = false;
            ComTool.SetReplaceLabel(m_tips, 1334, m_halosOpenStar);
        }

		// Runs for owned and not-owned heroes alike: slots beyond the template's lot count are
		// hidden, and the rest show a head icon or an equip icon depending on the fatalism type.
		for (i = 0, j = m_fatalismList.Count; i < j; i++)
        {
            if (i < m_heroTemplate.lot.Count)
            {
                T_base_fatalism_Template fatalismTemplate = XMLManager.GetBaseFatalismDSTplt(m_heroTemplate.lot[i]);
                m_fatalismList[i].gameObject.SetActive(true);
                m_fatalismList[i].name = fatalismTemplate.id.ToString();
                if (fatalismTemplate.type == (int)FatalismType.Hero)
                {
                    // The atlas is reassigned only when it differs, because a slot may switch
                    // between the head-icon and equip atlases from one hero to the next.
                    if (m_fatalismList[i].atlas != GameManager.AtlasDictionary["Atlas_HeadIcon"])
                    {
                        m_fatalismList[i].atlas = GameManager.AtlasDictionary["Atlas_HeadIcon"];
                    }
                    m_fatalismList[i].spriteName = XMLManager.GetHeroTplt(fatalismTemplate.heroId).head_pic;
                    // A hero-type link is drawn white only when the partner hero is owned.
                    m_fatalismList[i].color = GameManager.instrance.IsContain(fatalismTemplate.heroId, GameManager.heroDic) == null ? Color.black : Color.white;
                }
                else if (fatalismTemplate.type == (int)FatalismType.Equip)
                {
                    // An equip id missing from the equip table skips styling for this slot, which
                    // stays active from the earlier SetActive.
                    if (!XMLManager.baseEquipDS.HasTemplate(fatalismTemplate.equip_id[0]))
                        continue;

                    T_base_equip_Template tempTemplate = XMLManager.GetBaseEquipDSTplt(fatalismTemplate.equip_id[0]);
                    if (m_fatalismList[i].atlas != GameManager.AtlasDictionary["Atlas_EquipAtlas"])
                    {
                        m_fatalismList[i].atlas = GameManager.AtlasDictionary["Atlas_EquipAtlas"];
                    }
                    m_fatalismList[i].spriteName = tempTemplate.pic;
                    m_fatalismList[i].color = Color.black;
					// Looks through the items equipped at the hero's siteId; entries with a
					// negative strengthenLv are looked up as god equips, and one whose equip_type
					// matches the fatalism equip lights the slot and is kept for the detail panel.
					if(m_info != null && GameManager.EnEquipList.ContainsKey(m_info.siteId))
					{
						for (int j2 = 0, j2Count = GameManager.EnEquipList[m_info.siteId].Count; j2 <j2Count; j2++) 
						{
							if (GameManager.EnEquipList[m_info.siteId][j2].strengthenLv < 0)
							{
								if (tempTemplate.id == XMLManager.GetGodequip(GameManager.EnEquipList[m_info.siteId][j2].id).equip_type)
								{
									m_fatalismList[i].color = Color.white;
                                    m_fatalismGodEquipInfo = GameManager.EnEquipList[m_info.siteId][j2];
                                    // This break leaves only the equip scan; later slots can still
                                    // overwrite m_fatalismGodEquipInfo.
                                    break;
								}
							}
						}
					}
                }
            }
            else
            {
                m_fatalismList[i].gameObject.SetActive(false);
            }
        }
		
		//Fighting capacity
		ComTool.SetReplaceLabel(power_lab, 919, power);

        // After a star-up click, reopens the star-up view unless the special guide is on path
        // index 2.
        if (isStarUp && null != GuideManager.instance)
        {
            if (GuideManager.instance.m_OpebSpecialGuide && GuideManager.instance.SpecialpathIndex == 2){
            }
            else {
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroChangeUI), HeroTrainShowType.StarUp);
            }
        }
		
	}

    /// <summary>
    /// On press, reads the fatalism id from the slot name and fills the detail panel with one row
    /// per quality step; on release it hides the panel.
    /// </summary>
    private void DoShowFatalism(GameObject obj, bool press)
    {
        if (press)
        {
            int id = int.Parse(obj.name);
            T_base_fatalism_Template fatalismTemplate = XMLManager.GetBaseFatalismDSTplt(id);

            m_fatalismPanel.SetActive(true);
            if (fatalismTemplate.type == (int)FatalismType.Hero)
            {
                ComTool.SetLabel(m_lotName, 1433);
                m_heroName.text = XMLManager.GetHeroTplt(fatalismTemplate.heroId).name;
                HeroInfo TheHeroInfo = GameManager.instrance.IsContain(fatalismTemplate.heroId, GameManager.heroDic);
                // An unowned partner hero's name is shown white; an owned one takes the colour of
                // its quality.
                m_heroName.color = TheHeroInfo == null ? Color.white : UIManager.instance.getHeroColor(TheHeroInfo.quality);
            }
            else if (fatalismTemplate.type == (int)FatalismType.Equip)
            {
                ComTool.SetLabel(m_lotName, 1434);
                m_heroName.text = XMLManager.GetBaseEquipDSTplt(fatalismTemplate.equip_id[0]).name;
				// The equip name takes its stage colour only when DoShow found a matching equipped
				// god equip.
				if (m_fatalismGodEquipInfo != null && XMLManager.baseGodequip.HasTemplate(m_fatalismGodEquipInfo.id))
				{
					m_heroName.color = UIManager.instance.getColor(XMLManager.GetGodequip(m_fatalismGodEquipInfo.id).equip_stage);
				}
				else
				{
                    m_heroName.color = Color.white;
				}
            }

            for (int i = 0, count = m_pro.Length; i < count; i++)
            {
                string valueStr = string.Empty;
				T_base_fightattrname_Template fightAttrTemplate = XMLManager.GetBaseFightattrnameDSTplt(fatalismTemplate.fight_attr);
                // Attribute names containing "Per", "Count" or "apReduceHurt" are shown as
                // percentages after dividing by 10. Row i shows attr_value + i * grow_value: attr
                // 50, grow 10, row 2 gives 70 / 10 = "7%".
                if(fatalismTemplate.fight_attr.Contains("Per") || fatalismTemplate.fight_attr.Contains("Count") || fatalismTemplate.fight_attr.Contains("apReduceHurt"))
                {
                    valueStr = (( fatalismTemplate.attr_value + i * fatalismTemplate.grow_value)/10f).ToString() + "%";
                }
                else
                {
                    valueStr = (fatalismTemplate.attr_value + i * fatalismTemplate.grow_value).ToString();
                }

                m_pro[i].text = XMLManager.GetContentDSTplt(6116) + fightAttrTemplate.desc + " +" + valueStr;
                if (fatalismTemplate.type == (int)FatalismType.Hero)
                {
                    // Hero-type links reactivate every row, since an earlier equip-type press may
                    // have hidden the higher rows.
                    m_pro[i].gameObject.SetActive(true);
                    m_proLabel[i].gameObject.SetActive(true);
                    HeroInfo TheHeroInfo = GameManager.instrance.IsContain(fatalismTemplate.heroId, GameManager.heroDic);
                    int tempQuality = TheHeroInfo != null ? TheHeroInfo.quality : 1;
                    ComTool.SetLabel(m_proLabel[i], 2004 + i);
                    if (TheHeroInfo != null)
                    {
                        // Only the row matching the partner's quality (row i is quality i + 1) is
                        // coloured; a missing partner leaves all rows white.
                        if (i + 1 == tempQuality)
                        {
                            m_pro[i].color = UIManager.instance.getHeroColor(tempQuality);
                            m_proLabel[i].color = UIManager.instance.getHeroColor(tempQuality);
                        }
                        else
                        {
                            m_pro[i].color = Color.white;
                            m_proLabel[i].color = Color.white;
                        }
                    }
                    else
                    {
                        m_pro[i].color = Color.white;
                        m_proLabel[i].color = Color.white;
                    }
                }
                else if (fatalismTemplate.type == (int)FatalismType.Equip)
                {
                    // Equip links show only the first five rows, labelled by stage; the row whose
                    // number equals the equipped god equip's equip_stage is highlighted.
                    if (i < GODEQUIP_MAX_QUALITY_NUM)
                    {
						ComTool.SetReplaceLabel(m_proLabel[i], 1392, GameManager.instrance.NumToString(i + 1));
                        if (m_fatalismGodEquipInfo != null && XMLManager.baseGodequip.HasTemplate(m_fatalismGodEquipInfo.id))
                        {
                            T_base_godequip_Template godequipTemplate = XMLManager.GetGodequip(m_fatalismGodEquipInfo.id);
                            if (i + 1 == godequipTemplate.equip_stage)
                            {
                                m_pro[i].color = UIManager.instance.getColor(godequipTemplate.equip_stage);
                                m_proLabel[i].color = UIManager.instance.getColor(godequipTemplate.equip_stage);
                            }
                            else
                            {
                                m_pro[i].color = Color.white;
                                m_proLabel[i].color = Color.white;
                            }
                        }
                        else
                        {
                            m_pro[i].color = Color.white;
                            m_proLabel[i].color = Color.white;
                        }
                    }
                    else
                    {
                        m_pro[i].gameObject.SetActive(false);
                        m_proLabel[i].gameObject.SetActive(false);
                    }
                }
            }
        }
        else {
            m_fatalismPanel.SetActive(false);
        }
    }

    /// <summary>
    /// Drag-out handler for fatalism slots; hides the panel even though no release event arrives.
    /// </summary>
    private void DoHideFatalism(GameObject obj)
    {
        m_fatalismPanel.SetActive(false);
    }

	/// <summary>
	/// Uses UIManager's selected hero id, not m_heroTemplate, to find the stone item. A single
	/// drop_tip of "0" does nothing; a single non-numeric drop_tip is shown as floating text, since
	/// TryParse leaves result at 0. A single numeric tip, or any other tip count, opens the
	/// instance info for the stone item.
	/// </summary>
	private void DoGetStone(GameObject obj) {
		T_base_item_Template bagTemplate = XMLManager.GetBaseItemSDTplt(XMLManager.GetHeroTplt(UIManager.instance.selectId).need_item);

        int count = bagTemplate.drop_tip.Count;
        if (count == 1)
        {
			int result = 0;
			int.TryParse(bagTemplate.drop_tip[0], out result);
			if (bagTemplate.drop_tip[0] == "0")
			{
				return;
			}
			if ( result == 0 )
			{
            	UIManager.instance.CreateFlyText(bagTemplate.drop_tip[0]);
				return;
			}
        }

        Debugger.Log("弹出副本选择框,或者购买", "#00ff00");
        UIManager.instance.OpenInstanceInfo(bagTemplate.id,0);
	}
	
	/// <summary>
	/// For a not-owned hero only "Detail" and "Advance" continue; every other button shows a
	/// floating message and returns.
	/// </summary>
	private void DoClickBtn(GameObject obj) {
        //没有英雄时按钮不可用
		if (m_info == null )
        {
            if (!(obj.name.Equals("Detail") || obj.name.Equals("Advance")))
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1300));
                return;
            }
		}
        
		switch (obj.name) {
			case "LevelUp":
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroChangeUI), HeroTrainShowType.LevelUp);
				break;
			case "StarUp":
                isStarUp = true;
				NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroChangeUI), HeroTrainShowType.StarUp);
				break;
			case "Detail":
				NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroChangeUI), HeroTrainShowType.Detail);
				break;
			case "SkillMessage":
				NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroChangeUI), HeroTrainShowType.Skill);
				break;
            case "TalentSkillMessage":
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroChangeUI), HeroTrainShowType.TalentSkill);
                break;
			case "Advance":
                // Advance is gated by a different unlock entry depending on ownership:
                // openHeroAdvanced for an owned hero, openActivateHero for summoning.
                if (null != m_info)
                {
                    if (!UITool.CheckGuideIsOpen("openHeroAdvanced"))
                        return;
                }
                else
                {
                    if (!UITool.CheckGuideIsOpen("openActivateHero"))
                        return;
                }
                
                if (null == m_info)
                { //Not Has
                    
					// Summons only when the bag stones counted by DoShow reach the required
					// number; otherwise a floating message is shown.
					if (m_hunNum >= m_maxNum) {
                        #region 新手指导
                        // On guide path 13 the summon request carries a progress record using the
                        // key step of that path's second guide entry, and sets isWaitReceive.
                        if (null != GuideManager.instance && GuideManager.instance.m_OpenGuide && GuideManager.instance.pathIndex == 13)
                        {
                            RecordNoviceProcess thisRecordNoviceProcess = new RecordNoviceProcess();
                            thisRecordNoviceProcess.pathIndex = GuideManager.instance.pathIndex;

                            thisRecordNoviceProcess.stepIndex = XMLManager.GetGuide(GuideManager.instance.pathIndex)[1].key_step;
                            
                            thisRecordNoviceProcess.type = 0;
                            TcpSend.RequestCallHero(m_heroTemplate.id, thisRecordNoviceProcess);
                            GameManager.instrance.isWaitReceive = true;
                        }
                        else
                        {

                            TcpSend.RequestCallHero(m_heroTemplate.id, null);
                        }
                        #endregion
					}
					else {
						UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(969));
					}
				}
				else {
                    // With a next quality the server is asked for the next-quality attributes; at
                    // top quality a local event is raised instead.
                    if (XMLManager.baseQualityDS.HasTemplate(m_info.quality + 1))
                    {
                        TcpSend.RequestHeroNextQualityAttribute(m_info.uId);
                    }
                    else
                    {
                        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroShowNextAttr));
                    }
				}

                break;
            case "HalosBtn":
                // Relies on m_info being set, since the not-owned guard above has already returned
                // for this button.
                if (m_info.star < m_halosOpenStar)
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt( 1301 ));
                    return;
                }
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroChangeUI), HeroTrainShowType.Halos);
                break;
		}
	}
	
	/// <summary>
	/// Press shows the tooltip for the skill id stored in the slot name (the false argument selects
	/// skill rather than halo); release hides it.
	/// </summary>
	private void DoShowSkillMsg(GameObject obj, bool press) {
        
        if (press) 
        {
            int id = int.Parse(obj.name);
            UIManager.instance.ShowMsgTips(id, false);

        } else {
            GameManager.instrance.HideTip(ref UIManager.msgTipsObj);
        }
	}

    private void DoHideSkillMsg(GameObject obj)
    {
        GameManager.instrance.HideTip(ref UIManager.msgTipsObj);
    }

    /// <summary>
    /// Event handler for the star-up dot; args[0] must be a bool.
    /// </summary>
    private void RefreshPointTips(params object[] args)
    {
        bool state = (bool)args[0];
        if (null != m_starUpPoint)
        {
            m_starUpPoint.SetActive(state);
        }
    }

    private void DoShowHaloMsg(GameObject obj, bool press)
    {

        if (press)
        {
            // The halo tooltip appears only for an owned hero that has a halo; release always
            // hides the shared tooltip object.
            if (null != m_info && m_info.halosId > 0)
            {
                UIManager.instance.ShowMsgTips(m_info.halosId, true);
            }

        }
        else
        {
            GameManager.instrance.HideTip(ref UIManager.msgTipsObj);
        }
    }

    private void DoHideHaloMsg(GameObject obj)
    {
        GameManager.instrance.HideTip(ref UIManager.msgTipsObj);
    }

    /// <summary>
    /// 刷新光环
    /// </summary>
    private void RefreshHalo(params object[] args)
    {
        // args[0] must be an int halo id. It is written into the shared HeroInfo first; if the id
        // has no halo template, the display is left unchanged.
        m_info.halosId = (int)args[0];
        if (XMLManager.baseHalos.HasTemplate(m_info.halosId))
        {
            T_base_halos_Template tempHalos = XMLManager.GetHalos(m_info.halosId);
            m_haloIcon.enabled = true;
            m_haloIcon.spriteName = tempHalos.halos_pic;
            m_tips.enabled = false;
            m_haloNameLab.enabled = true;
            m_haloNameLab.text = tempHalos.halos_name;
            // Uses the same colour rule as DoShow so both paths show the halo name alike.
            m_haloNameLab.color = UIManager.instance.getColor(XMLManager.GetHalosRandom(m_heroTemplate.hero_halos).id % 10);
            m_halosBtn.color = Color.white;
        }
    }

	/// <summary>
	/// Event handler for the guide hand: removes the hand when the star-up dot is off, the
	/// stronger-selection mode is on, and the star-up button's parent has the same name as the
	/// guide's selected object.
	/// </summary>
	private void JudgeHand(params object[] args)
	{
		if (!m_starUpPoint.activeSelf && UIManager.instance.isSelectStronger && m_starUpPoint.transform.parent.gameObject.name == UIManager.instance.selectPathObj.name)
		{
			UIManager.instance.RemoveHandToUI();
		}
	}
}
