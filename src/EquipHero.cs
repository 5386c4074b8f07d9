/*
 * Drives an equipment screen for up to three line-up hero slots, and switches between a
 * regular-equipment view and a god-equipment view. Awake caches UI nodes by hierarchy path and
 * wires the click handlers. OnEnable subscribes to notifications and picks a view through
 * ChangeType. InitPage computes a "better" flag for each tab and then selects a slot, and SetTag
 * repaints everything for that slot: icons, red points, combat power, the hero and god-equipment
 * models, and the uid list that one-key wear sends. State shared across methods is m_lastTag (the
 * selected tab, whose name is the slot index), m_godEquipInfo (god equipment worn on that slot)
 * and m_oneKeyEquipList. The button handlers read this state, send TCP requests and raise
 * Action_EquipCloseUI, and InitDisable must run to undo the subscriptions OnEnable adds.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A View whose InitPage override is the refresh entry point; every repaint of a slot funnels
/// through SetTag.
/// </summary>
public class EquipHero : View {
    private UILabel m_heroNameLab;
    private UILabel m_lvLab;
    private UILabel m_equipCombatPower;
    private UISprite m_oneKeyTakeOff;
    private UISprite m_oneKeyWearBtn;
    private UITable m_starTable;
    /// <summary>
    /// Parent transform under which the pooled hero model is spawned by InitModel.
    /// </summary>
    private Transform ModelPos;
    /// <summary>
    /// Currently selected tab background; its name parses to the slot index 0..2. It is null before
    /// the first selection and after InitDisable, and InitPage uses that null to choose a default
    /// tab.
    /// </summary>
    private GameObject m_lastTag;

    /// <summary>
    /// Scratch reference reused by the loops in Awake; it holds nothing meaningful afterwards.
    /// </summary>
    private GameObject m_obj;

    /// <summary>
    /// One label per tab showing the level needed to unlock that tab; its Count (three) bounds the
    /// first tab loop in InitPage.
    /// </summary>
    private List<UILabel> m_equipNeedLvList = new List<UILabel>();
    private List<UILabel> m_equipStrengthenList = new List<UILabel>();

    /// <summary>
    /// Five hero star sprites, filled by UIManager.SetStar from the hero's star value.
    /// </summary>
    private UISprite[] m_stars = new UISprite[5];
   
    /// <summary>
    /// Six regular slot icons in the order Equip/1..Equip/6; each icon's node name is its equipment
    /// type number, which SetTag parses to match worn items.
    /// </summary>
    private List<UISprite> m_equipIconList = new List<UISprite>();
    private List<UISprite> m_equipQualityList = new List<UISprite>();
    private List<GameObject> m_bgList = new List<GameObject>();
    private List<GameObject> m_tagBetterFlagList = new List<GameObject>();
    private List<GameObject> m_tagSelectList = new List<GameObject>();
    private List<GameObject> m_iconList = new List<GameObject>();
    /// <summary>
    /// Uids of better equipment found by SetTag for the selected slot; DoOneKeyEquip copies them
    /// into the wear request, and the list is cleared at each SetTag.
    /// </summary>
    private List<int> m_oneKeyEquipList = new List<int>();
    /// <summary>
    /// Red-point objects for the six regular slots, indexed like m_equipIconList; ShowEquipMsg
    /// reads their active state to decide on a chapter jump.
    /// </summary>
    private List<GameObject> m_equipRedPoint = new List<GameObject>();
    /// <summary>
    /// Gem sprites per regular slot: the key is the icon index 0..5 and the list index is the
    /// mosaic position of a stone.
    /// </summary>
    private Dictionary<int, List<UISprite>> m_equipStoneList = new Dictionary<int, List<UISprite>>();

    /// <summary>
    /// Pooled hero model currently shown; InitModel compares its name with the template model_pic
    /// to avoid reloading the same model.
    /// </summary>
    private GameObject m_HeroObj;
    
    private GameObject m_noLineUpHeroTips;
    /// <summary>
    /// Root "Hero" node of the regular view; ChangeType hides it in the god view.
    /// </summary>
    private GameObject m_heroObj;

    /// <summary>
    /// Unlock level per tab index from the "LineHeroOpenLv" config; InitPage and SetTag index it
    /// with 0..2, so the config needs at least three values.
    /// </summary>
    private List<int> m_lineHeroNeedLv;
    /// <summary>
    /// Shared loop bound reused by many methods; each loop reloads it right before iterating, so a
    /// call that rewrote it inside another loop bounded by count would change that loop's bound.
    /// </summary>
    private int count;

    private GameObject m_godEquipObj;
    private UILabel m_godEquipNameLab;
    private UILabel m_godEquipFatalismDesp;
    private GameObject m_godEquipModelObj;
    private GameObject m_godModelParent;
    private GameObject m_godEffectObj;

    private UISprite m_godAutoBtn;
    private UILabel m_godAutoBtnLab;
    private UILabel m_godStageLab;
    private GameObject m_godStarsPanel;
    private UILabel m_godEquipPower;
    private UISprite m_changeBtn;
    /// <summary>
    /// God equipment worn on the selected slot. SetTag resets it and sets it again only when such
    /// an item is found; the one-key buttons, the red-point check and the auto button all read it.
    /// </summary>
    private EquipInfo m_godEquipInfo;

    /// <summary>
    /// Star sprites of the god-equipment panel, sized by GlobelManager.MAX_STAR_NUM.
    /// </summary>
    private UISprite[] m_starList = new UISprite[GlobelManager.MAX_STAR_NUM];

    /// <summary>
    /// True while SetTag is invoked by InitPage rather than by a click. It suppresses the automatic
    /// god-info popup and the type-4 close event, and SetTag clears it near its end.
    /// </summary>
    private bool m_autoOutCall = false;

    private GameObject m_GodButtonBuild;
    private GameObject m_EquipHeroBg;
    private GameObject m_GodEquipRedPoint;

    /// <summary>
    /// God-equipment collider node named "7"; ShowEquipMsg parses that name as the equipment type
    /// to show.
    /// </summary>
    private Transform m_EquipCollider;

    private UISprite m_godEquipBtn;
    private UISprite m_godEquipBtnQuality;
    private UILabel m_godEquipBtnLevel;
    private UISprite[] m_godEquipBtnStars = new UISprite[5];
    private UISprite m_godEquipRedPoint;

    /// <summary>
    /// Last value passed to ShowGoldEquipPoint; ChangeType reapplies it to the change-button red
    /// point when returning to the regular view.
    /// </summary>
    private bool isGodRedPoint;

    void Awake()
    {
        // All lookups go by fixed child paths, and a missing node throws here, so the prefab
        // hierarchy names are part of this class's contract.
        m_heroObj = transform.FindChild("Hero").gameObject;
        m_starTable = m_heroObj.transform.FindChild("TitleTable/Stars").GetComponent<UITable>();
        m_heroNameLab = m_heroObj.transform.FindChild("Name").GetComponent<UILabel>();
        m_lvLab = m_heroObj.transform.FindChild("Level").GetComponent<UILabel>();
        m_equipCombatPower = m_heroObj.transform.FindChild("EquipBonus").GetComponent<UILabel>();
        m_noLineUpHeroTips = transform.FindChild("Hero/NoLineUpTips").gameObject;
        m_oneKeyTakeOff = m_heroObj.transform.FindChild("OneKeyTakeOff").GetComponent<UISprite>();
        m_oneKeyWearBtn = m_heroObj.transform.FindChild("OneKeyEquip").GetComponent<UISprite>();
        ModelPos = m_heroObj.transform.FindChild("ModelPos");

        // The change button's node name is also used as storage for the current view type;
        // ChangeType reads and rewrites it.
        m_changeBtn = transform.FindChild("ChangeBtn").GetComponent<UISprite>();

        m_godEquipObj = transform.FindChild("GodEquip").gameObject;
        m_godEquipNameLab = m_godEquipObj.transform.FindChild("Name").GetComponent<UILabel>();
        // The child name "7" matters: ShowEquipMsg receives this object and parses its name as the
        // type.
        m_EquipCollider = m_godEquipObj.transform.FindChild("EquipCollider/7");
        m_godEquipFatalismDesp = m_godEquipObj.transform.FindChild("FatalismDesp").GetComponent<UILabel>();
        m_godModelParent = m_godEquipObj.transform.FindChild("EquipModel/Model").gameObject;
        m_godAutoBtn = m_godEquipObj.transform.FindChild("AutoEquip").GetComponent<UISprite>();
        m_godAutoBtnLab = m_godAutoBtn.transform.FindChild("Label").GetComponent<UILabel>();
        m_godStageLab = m_godEquipNameLab.transform.FindChild("Stage").GetComponent<UILabel>();
        m_godStarsPanel = m_godEquipObj.transform.FindChild("Stars").gameObject;
        m_godEquipPower = m_godEquipObj.transform.FindChild("EquipBonus").GetComponent<UILabel>();

        m_GodButtonBuild = transform.FindChild("Bg/GodDiZuo").gameObject;
        m_EquipHeroBg = transform.FindChild("Bg/EquipHeroBg").gameObject;
        m_GodEquipRedPoint = transform.FindChild("ChangeBtn/redPoint").gameObject;

        // God-equipment slot on the hero page; SetTag paints its icon, quality frame, stars and
        // stage label, and clicking it enters the god view.
        m_godEquipBtn = transform.FindChild("Hero/Equip/shenqi").GetComponent<UISprite>();
        m_godEquipBtnQuality = transform.FindChild("Hero/Equip/shenqi/Quality").GetComponent<UISprite>();
        // Five stars for the god slot button, children named 0..4.
        for (int i = 0; i < 5; i++) {
            m_godEquipBtnStars[i] = transform.FindChild("Hero/Equip/shenqi/Stars/" + i).GetComponent<UISprite>();
        }
        m_godEquipBtnLevel = transform.FindChild("Hero/Equip/shenqi/level").GetComponent<UILabel>();
        m_godEquipRedPoint = transform.FindChild("Hero/Equip/shenqi/RedPoint").GetComponent<UISprite>();
        UIEventListener.Get(m_godEquipBtn.gameObject).onClick = EnterGodEquipPanel;

        UIEventListener.Get(m_noLineUpHeroTips).onClick = ShowSquadPanel;
        UIEventListener.Get(m_oneKeyTakeOff.gameObject).onClick = DoOneKeyTakeOff;
        UIEventListener.Get(m_oneKeyWearBtn.gameObject).onClick = DoOneKeyEquip;
        UIEventListener.Get(m_changeBtn.gameObject).onClick = ChangeEquipModel;
        UIEventListener.Get(m_godAutoBtn.gameObject).onClick = DoAutoGodEquip;
        UIEventListener.Get(m_EquipCollider.gameObject).onClick = ShowEquipMsg;

        // Three tabs under Tag/0..Tag/2; each tab's clickable background is a child with the same
        // index name, so SetTag can parse the slot back from obj.name.
        string _nodeName = "Tag/";
        for (int i = 0; i < 3; i++)
        {
            m_obj = this.transform.FindChild(_nodeName + i).gameObject;
            m_iconList.Add(m_obj);
            m_tagBetterFlagList.Add(m_obj.transform.FindChild("BetterFlag").gameObject);
            m_tagSelectList.Add(m_obj.transform.FindChild("Select").gameObject);
            m_bgList.Add(m_obj.transform.FindChild(i.ToString()).gameObject);
            m_equipNeedLvList.Add(m_obj.transform.FindChild("Level").GetComponent<UILabel>());
            // m_bgList[i] was just added, so the index lines up with the tab index i.
            UIEventListener.Get(m_bgList[i]).onClick = SetTag;
        }

        // Hero star sprites are children 0..4 of the star table.
        for (int i = 0; i < 5; i++)
        {
            m_stars[i] = m_starTable.transform.FindChild(i.ToString()).GetComponent<UISprite>();
        }

        _nodeName = "Equip/";
        // Regular slots are nodes Equip/1..Equip/6, stored at list index i - 1, while the node
        // name keeps the type number.
        for (int i = 1; i < 7; i++)
        {
            m_obj = m_heroObj.transform.FindChild(_nodeName + i).gameObject;
            m_equipIconList.Add(m_obj.GetComponent<UISprite>());
            m_equipQualityList.Add(m_obj.transform.FindChild("Quality").GetComponent<UISprite>());
            m_equipStrengthenList.Add(m_obj.transform.FindChild("StrengthenLv").GetComponent<UILabel>());
            m_equipRedPoint.Add(m_obj.transform.FindChild("RedPoint").gameObject);
            List<UISprite> stoneList = new List<UISprite>();
            // One stone sprite per mosaic position, named Stone0..Stone(MAX_EQUIP_MOSAIC-1).
            for (int j = 0; j < GlobelManager.MAX_EQUIP_MOSAIC; j++)
            {
                stoneList.Add(m_obj.transform.FindChild("Stone/Stone" + j).GetComponent<UISprite>());
            }
            // Keyed by i - 1 so the dictionary key matches the index in m_equipIconList, e.g. node
            // Equip/1 is key 0.
            m_equipStoneList.Add(i - 1, stoneList);
            // The clicked icon object is passed to ShowEquipMsg, which uses its name as the
            // equipment type.
            UIEventListener.Get(m_obj).onClick = ShowEquipMsg;
        }

        for (int i = 0; i < GlobelManager.MAX_STAR_NUM; i++) {
            m_starList[i] = m_godStarsPanel.transform.FindChild("" + i).GetComponent<UISprite>();
        }

        // Read once here; later changes to the config are not picked up until the component is
        // re-created.
        m_lineHeroNeedLv = XMLManager.GetBaseConfigDSTplt("LineHeroOpenLv").config_value;
	}

    void OnEnable()
    {  
        // Subscribed on every enable and removed only in InitDisable, so InitDisable must be
        // called before the next enable to avoid double handlers.
        NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_EquipChangeGodEquip), ChangeType);
        NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_EquipCheckGodRedPoint), CheckGodEquipRedPoint);
        // The opening view follows the bag's current filter: the god-equipment filter opens view
        // 2, anything else opens view 1.
        if (UIManager.instance.equipBagShowType == (int)EquipType.GodEquip) {
            ChangeType(2);
        } else {
           
            ChangeType(1);
        }
    }

    /// <summary>
    /// Clears the tab highlight and m_lastTag, so the next InitPage picks a tab anew, then removes
    /// both notification handlers.
    /// </summary>
    public void InitDisable() {
        if (m_lastTag != null) {
            m_tagSelectList[int.Parse(m_lastTag.name)].SetActive(false);
            m_lastTag = null;
        }
        NotifyManager.RemoveEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_EquipChangeGodEquip), ChangeType);
        NotifyManager.RemoveEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_EquipCheckGodRedPoint), CheckGodEquipRedPoint);
    }

	public override void InitPage ()
	{
        // All head icons start hidden; only slots with a line-up hero are re-enabled further down.
        m_iconList.ForEach((p) => { p.GetComponent<UISprite>().enabled = false; });

        // First pass: for each unlocked tab, decide whether any regular equipment type offers an
        // improvement.
        count = m_equipNeedLvList.Count;
        for (int i = 0; i < count; i++)
        {
            m_tagBetterFlagList[i].SetActive(false);
            // A locked tab shows its unlock level through text 980 instead and skips the checks.
            if (GameManager.uInfo.level >= m_lineHeroNeedLv[i])
            {
                m_equipNeedLvList[i].gameObject.SetActive(false);
                // Checks types 1..MAX_EQUIP_NUM; the first type that has any reason to flag sets
                // the tab's BetterFlag and ends the loop.
                for (int j = 0; j < GlobelManager.MAX_EQUIP_NUM; j ++)
                {
                    EquipInfo newEquip = null;
                    EquipInfo oldEquip = null;
                    bool hasStong = false;
                    bool hasComposite = false;

                    bool chapterRedPoint = false;

                    if (GameManager.EnEquipList.ContainsKey(i))
                    {
                        int lineEquipNum = GameManager.EnEquipList[i].Count;
                        for (int k = 0; k < lineEquipNum; k++)
                        {
                            // Entries with a negative strengthenLv are god equipment and are left
                            // to the second pass.
                            if (GameManager.EnEquipList[i][k].strengthenLv < 0)
                            {
                                continue;
                            }
                            // Only the first worn item of type j + 1 is used as oldEquip; the
                            // inner loop breaks after it.
                            if (XMLManager.GetBaseEquipDSTplt(GameManager.EnEquipList[i][k].id).type == (j + 1))
                            {
                                oldEquip = GameManager.EnEquipList[i][k];
                                if (oldEquip != null)
                                {
                                    // Strengthen and gem availability are checked per slot type
                                    // and hero site, not per item.
                                    hasStong = GameManager.instrance.CheckEquipStrthenFlag(j + 1, i) || GameManager.instrance.CheckEquipGemFlag(j + 1, i);
                                    T_base_equip_Template newTemplate = XMLManager.GetBaseEquipDSTplt(oldEquip.id);
                                    int flag = 0;
                                    // A synthesis red point counts when the template has a single
                                    // non-zero synthetic id, or two ids of which either reports 1.
                                    if (newTemplate.synthetic_id.Count == 1 && newTemplate.synthetic_id[0] != 0) {
                                        flag = GameManager.instrance.CheckEquipSyntheticRedPoint(newTemplate.synthetic_id[0], flag);
                                    } else if (newTemplate.synthetic_id.Count == 2) {
                                        if (GameManager.instrance.CheckEquipSyntheticRedPoint(newTemplate.synthetic_id[0], flag) == 1
                                            || GameManager.instrance.CheckEquipSyntheticRedPoint(newTemplate.synthetic_id[1], flag) == 1) {
                                            flag = 1;
                                        }
                                    }
                                    if (flag == 1) {
                                        hasComposite = true;
                                    }
                                }
                                else
                                {
                                    hasStong = false;
                                }
                                break;
                            }
                        }
                    }


                    //武器在不在身上，副本有没有打过，副本星级是不是满星，满星完胜次数是否大于0
                    if (GameManager.uInfo.level <= 16 && GameManager.uInfo.level >= 7) {
                        // Between levels 7 and 16, reads base template 313 + j (e.g. j = 0 reads
                        // 313) to test whether its drop instances can be farmed.
                        T_base_equip_Template attackEquipTemp = XMLManager.GetBaseEquipDSTplt(313 + j);

                        // Only when the hero has nothing of that type: any listed instance with
                        // state 2, scoreStar 7 and challengeTimes above 0 sets chapterRedPoint.
                        if (GameManager.instrance.GetEquipByPosType(i, (EquipType)attackEquipTemp.type) == null)
                        {
                            for (int l = 0; l < attackEquipTemp.drop_tip.Count; l++)
                            {
                                if (GameManager.instrance.GetInstanceInfo(int.Parse(attackEquipTemp.drop_tip[l])) != null
                                    && GameManager.instrance.GetInstanceInfo(int.Parse(attackEquipTemp.drop_tip[l])).state == 2
                                    && GameManager.instrance.GetInstanceInfo(int.Parse(attackEquipTemp.drop_tip[l])).scoreStar == 7
                                    && GameManager.instrance.GetInstanceInfo(int.Parse(attackEquipTemp.drop_tip[l])).challengeTimes > 0)
                                {
                                    chapterRedPoint = true;
                                }
                            }
                        }
                    }
                    

                    // Best candidate of this type compared against what is worn; oldEquip is null
                    // for an empty slot.
                    newEquip = GameManager.instrance.GetBestEquipByType(j + 1, oldEquip);

                    // Any of the four reasons is enough to flag the tab.
                    if (newEquip != null || hasStong || hasComposite || chapterRedPoint)
                    {
                        m_tagBetterFlagList[i].SetActive(true);
                        break;
                    }
                }
            }
            else
            {
                m_equipNeedLvList[i].gameObject.SetActive(true);
                ComTool.SetReplaceLabel(m_equipNeedLvList[i], 980, m_lineHeroNeedLv[i]);
            }
        }

        // Second pass over the three tabs for god equipment; j runs to MAX_EQUIP_NUM inclusive so
        // the god type is reachable.
        for (int i = 0; i < 3; i++) {
            bool isLock = false;
            for (int j = 0; j < GlobelManager.MAX_EQUIP_NUM + 1; j++) {
                if (GameManager.EnEquipList.ContainsKey(i)) {
                    count = GameManager.EnEquipList[i].Count;
                    for (int k = 0; k < count; k++) {
                        EquipInfo newEquip = GameManager.EnEquipList[i][k];
                        // God entries store a god template id, so equip_type maps them to their
                        // base equipment template before the type test.
                        int newId = newEquip.strengthenLv >= 0 ? newEquip.id : XMLManager.GetGodequip(newEquip.id).equip_type;
                        if (XMLManager.GetBaseEquipDSTplt(newId).type == (j + 1)) {
                            if (XMLManager.GetBaseEquipDSTplt(newId).type == (int)EquipType.GodEquip) {
                                T_base_godequip_Template godTeamplate = XMLManager.GetGodequip(newEquip.id);
                                // Only when a next template exists and the player level reaches
                                // its limit_lv is an upgrade considered.
                                if (XMLManager.baseGodequip.HasTemplate(godTeamplate.next_id)) {
                                    T_base_godequip_Template nextTemplate = XMLManager.GetGodequip(godTeamplate.next_id);
                                    if (GameManager.uInfo.level >= nextTemplate.limit_lv) {
                                        int needCost = XMLManager.GetBaseConfigDSTplt("fosterCostChaosNum").config_value[0];
                                        // Two upgrade routes: a star-exp step needs at least
                                        // fosterCostChaosNum[0] of item 283, and a stage step
                                        // needs up_need_stage other god items and a stage below 5.
                                        if ((nextTemplate.up_star_exp > 0 && GameManager.instrance.GetItemNum(283) >= needCost)
                                            || (nextTemplate.up_star_exp == 0 && GameManager.instrance.GetGodEquipNumExcept(newEquip) >= nextTemplate.up_need_stage && nextTemplate.equip_stage < 5)) {
                                            // The flag is raised only while the equipment or squad
                                            // panel is the active UI state.
                                            if (UIManager.instance.uiState == UIState.UI_EquipPanel || UIManager.instance.uiState == UIState.UI_SquadPanel)
                                            {
                                                isLock = true;
                                            }                    
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (isLock) {
                //神器可以副本升级
                m_tagBetterFlagList[i].SetActive(true);
            }

        }
        
        // Shows the head of each occupied slot; equipSelectHeroSite ends as the last occupied slot
        // index until SetTag overwrites it.
        count = m_iconList.Count;
        for (int i = 0; i < count; i++)
        {
            for (int j = 0; j < GameManager.lineUpHeroList.Count; j++)
            {
                if (GameManager.lineUpHeroList[j].siteId == i)
                {
                    UIManager.instance.equipSelectHeroSite = i;
                    m_iconList[i].GetComponent<UISprite>().enabled = true;
                    m_iconList[i].GetComponent<UISprite>().spriteName = XMLManager.GetHeroTplt(GameManager.lineUpHeroList[j].heroId).head_pic;
                    break;
                }
            }
        }

        // A tab kept from an earlier visit is re-selected silently.
        if (m_lastTag != null)
        {
            m_autoOutCall = true;
            SetTag(m_lastTag);
        }
        else
        {
            // A pending god-equipment slot wins, and m_autoOutCall stays false here, so SetTag
            // acts as a click and may open the god info.
            if (UIManager.instance.selectGodEquipHeroSite >= 0) {
                SetTag(m_bgList[UIManager.instance.selectGodEquipHeroSite]);
                return;
            }
            // Default choice is the first tab with a visible head icon, or tab 0 when no slot is
            // occupied.
            int selectIdx = 0;
            count = m_iconList.Count;
            for (int i = 0; i < count; i++)
            {
                if (m_iconList[i].GetComponent<UISprite>().enabled)
                {
                    selectIdx = i;
                    break;
                }
            }
            m_autoOutCall = true;
            SetTag(m_bgList[selectIdx]);
        }
	}

    /// <summary>
    /// 点击英雄，显示布阵
    /// </summary>
    /// <param name="obj"></param>
    void ShowSquadPanel(GameObject obj) {
        // Switches state only when needed, then points the squad view at its hero tag if it
        // exists.
        if (UIManager.instance.uiState != UIState.UI_SquadPanel) {
            UIManager.instance.m_squadState = SquadState.Normal;
            UIManager.instance.SetState(UIState.UI_SquadPanel, false);
        }
        if (SquadView.Instance != null) {
            SquadView.Instance.SetTag(SquadTag.Hero);
        }
    }

    /// <summary>
    /// Declared with params so it can serve as a notification handler and be called with no
    /// arguments from SetTag.
    /// </summary>
    void CheckGodEquipRedPoint(params object[] args) {
        if (null == m_godEquipRedPoint) {
            return;
        }
        if (m_godEquipInfo != null) {
            //神器红点
            int nextID = XMLManager.GetGodequip(m_godEquipInfo.id).next_id;
            
            // Same upgrade rule as InitPage's second pass: enough of item 283 for a star step, or
            // enough other god items and stage below 5 for a stage step.
            if (XMLManager.baseGodequip.HasTemplate(nextID))
            {
                int needCost = XMLManager.GetBaseConfigDSTplt("fosterCostChaosNum").config_value[0];
                T_base_godequip_Template godTemplate = XMLManager.GetGodequip(nextID);
                if ((godTemplate.up_star_exp > 0 && GameManager.instrance.GetItemNum(283) >= needCost)
                    || (godTemplate.up_star_exp == 0 && GameManager.instrance.GetGodEquipNumExcept(m_godEquipInfo) >= godTemplate.up_need_stage && godTemplate.equip_stage < 5))
                {
                    m_godEquipRedPoint.enabled = true;
                }
                else
                {
                    m_godEquipRedPoint.enabled = false;
                }
            }
            else {
                m_godEquipRedPoint.enabled = false;
            }
        }
        else {
            m_godEquipRedPoint.enabled = false;
        }
    }
#region 按钮操作
    /// <summary>
    /// 一键卸下装备
    /// </summary>
    /// <param name="obj"></param>
    private void DoOneKeyTakeOff(GameObject obj)
    {
        // A black button colour is the disabled marker set by SetTag, so clicks are ignored while
        // it is black.
        if (m_oneKeyTakeOff.color == Color.black) {
            return;
        }
        Debugger.Log("一键卸下", "#ff00ff");
        // The worn god item's uid is sent along, or 0 when none is worn.
        int bestGodUid = 0;
        if (m_godEquipInfo != null) {
            bestGodUid = m_godEquipInfo.uId;
        }

        List<int> EquipList = new List<int>();
        // No regular gear means a missing entry, an empty list, or a single entry that is god
        // equipment; then a request goes out only if a god item is worn, with an empty list.
        if (!GameManager.EnEquipList.ContainsKey(UIManager.instance.equipSelectHeroSite) || GameManager.EnEquipList[UIManager.instance.equipSelectHeroSite].Count == 0
            || (GameManager.EnEquipList[UIManager.instance.equipSelectHeroSite].Count == 1 && GameManager.EnEquipList[UIManager.instance.equipSelectHeroSite][0].strengthenLv < 0))
        {
            if (m_godEquipInfo == null) {
                return;
            }
            TcpSend.RequestOneKeyUnload(EquipList, UIManager.instance.equipSelectHeroSite, bestGodUid);
        }
        else {
            count = GameManager.EnEquipList[UIManager.instance.equipSelectHeroSite].Count;
            // Collects uids of all worn regular items, skipping god entries by their negative
            // strengthenLv.
            for (int i = 0; i < count; i++) {
                if (GameManager.EnEquipList[UIManager.instance.equipSelectHeroSite][i].strengthenLv < 0) {
                    continue;
                }
                EquipList.Add(GameManager.EnEquipList[UIManager.instance.equipSelectHeroSite][i].uId);
            }
            TcpSend.RequestOneKeyUnload(EquipList, UIManager.instance.equipSelectHeroSite, bestGodUid);
        }

        // Raises the close event with argument 4 after the request is sent.
        NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_EquipCloseUI), 4);
    }

    /// <summary>
    /// 一键装备
    /// </summary>
    /// <param name="obj"></param>
    private void DoOneKeyEquip(GameObject obj)
    {
        if (m_oneKeyWearBtn.color == Color.black) {
            return;
        }
        
        Debugger.Log("一键装备", "#ff00ff");
        // When a god item is already worn, bestGodUid stays 0; otherwise it is the best god item
        // for the slot's hero, or the overall best when the slot is empty.
        int bestGodUid = 0;
        if (m_godEquipInfo == null) {
            HeroInfo tMainHero = null;
            count = GameManager.lineUpHeroList.Count;
            for (int i = 0; i < count; i++) {
                if (GameManager.lineUpHeroList[i].siteId == UIManager.instance.equipSelectHeroSite) {
                    tMainHero = GameManager.lineUpHeroList[i];
                    break;
                }
            }
            if (tMainHero != null) {
                EquipInfo bestGodEquip = GameManager.instrance.GetBestGodEquipByHero(tMainHero.heroId);
                if (bestGodEquip != null) {
                    bestGodUid = bestGodEquip.uId;
                }
            }
            else {
                EquipInfo bestGodEquip = GameManager.instrance.GetBestGodEquipInfo();
                if (bestGodEquip != null) {
                    bestGodUid = bestGodEquip.uId;
                }
            }
        }
        
        // Sends a copy of m_oneKeyEquipList, so later changes to the field do not alter this
        // request.
        List<int> EquipList = new List<int>();
        count = m_oneKeyEquipList.Count;
        for (int i = 0; i < count; i++)
        {
            EquipList.Add(m_oneKeyEquipList[i]);
        }
        // At guide path 5 step 3 the request carries a guide record and god uid 0, and the client
        // waits for a reply through isWaitReceive.
        if (GuideManager.instance.pathIndex == 5 && GuideManager.instance.stepIndex == 3) {
            RecordNoviceProcess recordData = new RecordNoviceProcess();
            recordData.pathIndex = GuideManager.instance.pathIndex;
            recordData.stepIndex = GuideManager.instance.stepIndex;
            recordData.type = 0;
            //下面这个一键穿戴会影响到词条的神器
            TcpSend.RequestOneKeyWear(EquipList, UIManager.instance.equipSelectHeroSite, recordData, 0);
            recordData = null;
            GameManager.instrance.isWaitReceive = true;
        } else {
            TcpSend.RequestOneKeyWear(EquipList, UIManager.instance.equipSelectHeroSite, null, bestGodUid);
        }
        NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_EquipCloseUI), 4);
    }

    void ShowEquipMsg(GameObject go) {
        // Requires a selected tab; the slot index comes from the tab name.
        int uid = int.Parse(m_lastTag.name);
        // A null sender means the god type; otherwise the node name is the type, e.g. icon "3"
        // gives 3 and the collider gives 7.
        int showType = int.Parse(go == null ? (((int)EquipType.GodEquip)+"") : go.name);
        if (GameManager.EnEquipList.ContainsKey(uid))
        {
            count = GameManager.EnEquipList[uid].Count;
            for (int i = 0; i < count; i++)
            {
                // An item must also report this slot as its position to be shown.
                if (GameManager.EnEquipList[uid][i].position == uid)
                {
                    int tId = GameManager.EnEquipList[uid][i].strengthenLv >= 0 ? GameManager.EnEquipList[uid][i].id : XMLManager.GetGodequip(GameManager.EnEquipList[uid][i].id).equip_type;  
                    T_base_equip_Template _tempate = XMLManager.GetBaseEquipDSTplt(tId);
                    if (_tempate.type == showType)
                    {
                        // The first worn item of the wanted type raises ShowInfo and ends the
                        // method.
                        NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_EquipShowInfo), GameManager.EnEquipList[uid][i]);
                        return;
                    }
                }
            }
            
        }
        //武器在不在身上，副本有没有打过，副本星级是不是满星，满星完胜次数是否大于0
        if (GameManager.uInfo.level <= 16 && GameManager.uInfo.level >= 7)
        {
            // Nothing of that type is worn: between levels 7 and 16 the click may jump to a
            // chapter instead.
            int tShowType = showType;
            // Chapter id is 312 + type with 315 and 316 swapped, e.g. type 3 gives 315 and becomes
            // 316, and type 4 gives 316 and becomes 315.
            int chapterPath = 312 + tShowType;
            //词条的位置和配置里的位置顺序正好相反
            if (chapterPath == 315) {
                chapterPath = 316;
            }
            else if (chapterPath == 316) {
                chapterPath = 315;
            }
            //如果这个位置装备有小红点，那么就跳转关卡
            if (tShowType - 1 < m_equipRedPoint.Count && m_equipRedPoint[tShowType - 1].activeSelf)
            {
                UIManager.instance.OpenInstanceInfo(chapterPath, 0);
            }
        }
    }
#endregion
    /// <summary>
    /// 选择标签
    /// </summary>
    /// <param name="obj">选择的标签</param>
    private void SetTag(GameObject obj)
    {
        // Reset so a slot without god equipment never keeps the previous slot's value.
        m_godEquipInfo = null;

        int tag = int.Parse(obj.name);
        // A locked tab only shows fly text 981 with the needed level; the selection and all views
        // stay unchanged.
        if (GameManager.uInfo.level < m_lineHeroNeedLv[tag])
        {
            UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(981), m_lineHeroNeedLv[tag]));
            return;
        }

        if (m_lastTag != null)
        {
            m_tagSelectList[int.Parse(m_lastTag.name)].SetActive(false);
        }

        m_lastTag = obj;
        m_tagSelectList[int.Parse(m_lastTag.name)].SetActive(true);

        // The selected slot is published to UIManager for the button handlers and ShowEquipMsg.
        int tHeroSite = int.Parse(obj.name);
        UIManager.instance.equipSelectHeroSite = tHeroSite;

        // Take-off starts disabled when no regular item is worn; it is re-enabled further down if
        // a god item is worn.
        if (!GameManager.EnEquipList.ContainsKey(tHeroSite) || GameManager.EnEquipList[UIManager.instance.equipSelectHeroSite].Count == 0
            || ( GameManager.EnEquipList[UIManager.instance.equipSelectHeroSite].Count == 1 && GameManager.EnEquipList[UIManager.instance.equipSelectHeroSite][0].strengthenLv < 0))
        {
            m_oneKeyTakeOff.color = Color.black;
        }
        else {
            m_oneKeyTakeOff.color = Color.white;
        }
        count = 0;
        m_oneKeyEquipList.Clear();

        // All red points are cleared before being recomputed for this slot.
        count = m_equipRedPoint.Count;
        for (int i = 0; i < count; i++)
        {
            m_equipRedPoint[i].SetActive(false);
        }

        // One iteration per type 1..MAX_EQUIP_NUM plus an extra one; the extra iteration skips the
        // chapter check.
        for (int i = 0; i < GlobelManager.MAX_EQUIP_NUM + 1; i++)
        {
            EquipInfo newEquip = null;
            EquipInfo oldEquip = null;

            if (i < GlobelManager.MAX_EQUIP_NUM)
            {
                if (GameManager.uInfo.level <= 16 && GameManager.uInfo.level >= 7)
                {
                    // Same instance test as InitPage, reading template 313 + i.
                    T_base_equip_Template attackEquipTemp = XMLManager.GetBaseEquipDSTplt(313 + i);
                    if (GameManager.instrance.GetEquipByPosType(tHeroSite, (EquipType)attackEquipTemp.type) == null)
                    {
                        for (int j = 0; j < attackEquipTemp.drop_tip.Count; j++)
                        {
                            if (GameManager.instrance.GetInstanceInfo(int.Parse(attackEquipTemp.drop_tip[j])) != null
                                && GameManager.instrance.GetInstanceInfo(int.Parse(attackEquipTemp.drop_tip[j])).state == 2
                                && GameManager.instrance.GetInstanceInfo(int.Parse(attackEquipTemp.drop_tip[j])).scoreStar == 7
                                && GameManager.instrance.GetInstanceInfo(int.Parse(attackEquipTemp.drop_tip[j])).challengeTimes > 0)
                            {
                                // Red point index swaps 2 and 3, e.g. i = 2 lights index 3,
                                // mirroring the 315/316 swap in ShowEquipMsg.
                                int idx = i;
                                if (idx == 2)
                                {
                                    idx = 3;
                                }
                                else
                                    if (idx == 3)
                                    {
                                        idx = 2;
                                    }
                                m_equipRedPoint[idx].SetActive(true);
                            }
                        }
                    }
                }
            }

            if (GameManager.EnEquipList.ContainsKey(tHeroSite))
            {
                count = GameManager.EnEquipList[tHeroSite].Count;
                for (int j = 0; j < count; j++)
                {
                    EquipInfo tEquipInfo = GameManager.EnEquipList[tHeroSite][j];
                    // God entries are mapped through their god template to a base equipment id
                    // before the type test.
                    int tId = tEquipInfo.strengthenLv >= 0 ? tEquipInfo.id : XMLManager.GetGodequip(tEquipInfo.id).equip_type;
                    int chooseTagEquipId = tId;
                    if (XMLManager.GetBaseEquipDSTplt(chooseTagEquipId).type == (i + 1))
                    {
                        T_base_equip_Template templateType = XMLManager.GetBaseEquipDSTplt(chooseTagEquipId);
                        // A god item is stored and the search stops, leaving oldEquip null for
                        // that type.
                        if (templateType.type == (int)EquipType.GodEquip)
                        {
                            m_godEquipInfo = tEquipInfo;
                            break;
                        }
                        oldEquip = tEquipInfo;
                        T_base_equip_Template newTemplate = XMLManager.GetBaseEquipDSTplt(oldEquip.id);
                        int flag = 0;
                        if (newTemplate.synthetic_id.Count == 1 && newTemplate.synthetic_id[0] != 0)
                        {
                            flag = GameManager.instrance.CheckEquipSyntheticRedPoint(newTemplate.synthetic_id[0], flag);
                        }
                        else if (newTemplate.synthetic_id.Count == 2)
                        {
                            if (GameManager.instrance.CheckEquipSyntheticRedPoint(newTemplate.synthetic_id[0], flag) == 1
                                || GameManager.instrance.CheckEquipSyntheticRedPoint(newTemplate.synthetic_id[1], flag) == 1)
                            {
                                flag = 1;
                            }
                        }

                        if (oldEquip != null)
                        {
                            // A regular slot gets a red point if strengthening, gems or synthesis
                            // is available.
                            if (GameManager.instrance.CheckEquipStrthenFlag(i + 1, tHeroSite) || GameManager.instrance.CheckEquipGemFlag(i + 1, tHeroSite) || flag == 1)
                            {
                                m_equipRedPoint[i].SetActive(true);
                            }
                        }
                        // Only the first worn item of each type is examined.
                        break;
                    }
                }
            }

            if (i <= GlobelManager.MAX_EQUIP_NUM)
            {
                // Best candidate of type i + 1; each non-null result is queued for one-key wear.
                newEquip = GameManager.instrance.GetBestEquipByType(i + 1, oldEquip);

                if (newEquip != null)
                {
                    m_oneKeyEquipList.Add(newEquip.uId);
                }
            }
        }

        // Finds the line-up hero standing in the selected slot, if any.
        HeroInfo tHeroInfo = null;

        count = GameManager.lineUpHeroList.Count;
        for (int i = 0; i < count; i++)
        {
            if (GameManager.lineUpHeroList[i].siteId == tHeroSite)
            {
                tHeroInfo = GameManager.lineUpHeroList[i];
                break;
            }
        }

        if (tHeroInfo != null)
        {
            m_noLineUpHeroTips.SetActive(false);
            m_starTable.gameObject.SetActive(true);
            T_base_hero_Template heroTemp = XMLManager.GetHeroTplt(tHeroInfo.heroId);
            m_heroNameLab.enabled = true;
            m_heroNameLab.text = heroTemp.name;
            m_heroNameLab.color = UIManager.instance.getHeroColor(tHeroInfo.quality);
            m_lvLab.gameObject.SetActive(true);
            m_lvLab.text = tHeroInfo.level.ToString() ;
            // InitModel keeps the current model when the hero's model is unchanged.
            InitModel(tHeroInfo);
            UIManager.instance.SetStar(m_stars, tHeroInfo.star);
            m_starTable.repositionNow = true;

            if (m_godEquipInfo != null) {
                m_godEquipFatalismDesp.enabled = true;
                // Text 1373 by default, or 1374 when any type-1 fatalism of this hero lists the
                // god item's base equipment id.
                int fatalismContent = 1373;
                for (int i = 0; i < heroTemp.lot.Count; ++i)
                {
                    if (XMLManager.baseFatalismDS.HasTemplate(heroTemp.lot[i]))
                    {
                        T_base_fatalism_Template tFatalism = XMLManager.GetBaseFatalismDSTplt(heroTemp.lot[i]);
                        if (tFatalism.type == 1)
                        {
                            List<int> equips = tFatalism.equip_id;
                            if (equips.Contains(XMLManager.GetGodequip(m_godEquipInfo.id).equip_type))
                            {
                                fatalismContent = 1374;
                                break;
                            }
                        }
                    }
                }
                ComTool.SetLabel(m_godEquipFatalismDesp, fatalismContent);
            }
            else {
                // With no god item the slot button shows the empty look and its label is hidden.
                m_godEquipFatalismDesp.enabled = false;
                m_godEquipBtn.spriteName = "addEquip_6";
                m_godEquipBtnQuality.spriteName = "shenqi" + 0;
                UIManager.instance.SetStar(m_godEquipBtnStars, 0);
                ComTool.SetReplaceLabel(m_godEquipBtnLevel, 1365, 0);
                m_godEquipBtnLevel.transform.gameObject.SetActive(false);
            }
        }
        else
        {
            // An empty slot hides the name, level and stars, shows the line-up tip and recycles
            // the hero model.
            m_heroNameLab.enabled = false;
            m_lvLab.gameObject.SetActive(false);
            m_noLineUpHeroTips.SetActive(true);
            m_starTable.gameObject.SetActive(false);
            InitModel(null);
            if (m_godEquipInfo != null) {
                m_godEquipFatalismDesp.enabled = true;
                ComTool.SetLabel(m_godEquipFatalismDesp, 1373);
            }
            else {
                m_godEquipFatalismDesp.enabled = false;
            }
        }

        if (m_godEquipInfo != null) {
            T_base_godequip_Template godTemplate = XMLManager.GetGodequip(m_godEquipInfo.id);
            T_base_equip_Template godBaseTemplate = XMLManager.GetBaseEquipDSTplt(godTemplate.equip_type);
            m_godEquipBtn.spriteName = godBaseTemplate.pic;
            // Quality frame sprite is "shenqi" plus quality - 1, e.g. quality 3 uses shenqi2.
            m_godEquipBtnQuality.spriteName = "shenqi" + (godBaseTemplate.quality - 1);
            UIManager.instance.SetStar(m_godEquipBtnStars, godTemplate.equip_star);
            // Stages 1..5 map to texts 2501..2505; any other stage leaves the label text as it
            // was.
            switch (godTemplate.equip_stage) {
                case 1:
                    ComTool.SetReplaceLabel(m_godEquipBtnLevel, 2501);
                    break ;
                case 2:
                    ComTool.SetReplaceLabel(m_godEquipBtnLevel, 2502);
                    break;
                case 3:
                    ComTool.SetReplaceLabel(m_godEquipBtnLevel, 2503);
                    break;
                case 4:
                    ComTool.SetReplaceLabel(m_godEquipBtnLevel, 2504);
                    break;
                case 5:
                    ComTool.SetReplaceLabel(m_godEquipBtnLevel, 2505);
                    break;
            }
            m_godEquipBtnLevel.transform.gameObject.SetActive(false);
        }
        else {
            m_godEquipBtn.spriteName = "addEquip_6";
            m_godEquipBtnQuality.spriteName = "shenqi" + 0;
            UIManager.instance.SetStar(m_godEquipBtnStars, 0);
            m_godEquipBtnLevel.transform.gameObject.SetActive(false);
        }

        // Combat power is the sum of worn regular items, plus met outfit thresholds, plus the god
        // item.
        int combatPower = 0;

        Dictionary<int, int> outfitDic = new Dictionary<int, int>();
        if (GameManager.EnEquipList.ContainsKey(tHeroSite))
        {
            for (int i = 0, icount = GameManager.EnEquipList[tHeroSite].Count; i < icount; i++)
            {
                if (GameManager.EnEquipList[tHeroSite][i].strengthenLv < 0)
                {
                    continue;
                }
                combatPower += GameManager.EnEquipList[tHeroSite][i].combatPower;
                //check套装激活属性
                T_base_equip_Template tEquip = XMLManager.GetBaseEquipDSTplt(GameManager.EnEquipList[tHeroSite][i].id);
                // Counts worn pieces per positive outfit id.
                if (tEquip.outfit > 0)
                {
                    if (outfitDic.ContainsKey(tEquip.outfit))
                    {
                        outfitDic[tEquip.outfit] += 1;
                    }
                    else
                    {
                        outfitDic.Add(tEquip.outfit, 1);
                    }
                }
            }
        }

        if (outfitDic.Count > 0)
        {
            foreach (KeyValuePair<int, int> item in outfitDic)
            {
                T_base_outfit_Template tOutfit = XMLManager.GetBaseOutfitDSTplt(item.Key);
                // Each threshold reached adds its own power, e.g. with need_count "2","4" three
                // pieces add attr_power[0] only and four pieces add both.
                for (int i = 0; i < tOutfit.need_count.Count; i++)
                {
                    if (item.Value >= int.Parse(tOutfit.need_count[i]))
                    {
                        combatPower += tOutfit.attr_power[i];
                    }
                }
            }
        }
        outfitDic = null;

        // Loads, swaps or recycles the god model and effect for the current god item.
        InitGodEquipModel(m_godEquipInfo);
        if (m_godEquipInfo != null) {
            combatPower += m_godEquipInfo.combatPower;
        }

        // Text 919 shows the total.
        ComTool.SetReplaceLabel(m_equipCombatPower, 919, combatPower);

        // Paints the six slot icons; an icon matches a worn item when its node name equals the
        // item's type.
        count = m_equipIconList.Count;
        for (int j = 0; j < count; j++)
        {
            bool hasLoad = false;
            if (GameManager.EnEquipList.ContainsKey(UIManager.instance.equipSelectHeroSite))
            {
                for (int i = 0, icount = GameManager.EnEquipList[UIManager.instance.equipSelectHeroSite].Count; i < icount; i++)
                {
                    int tId = GameManager.EnEquipList[UIManager.instance.equipSelectHeroSite][i].strengthenLv >= 0 ? GameManager.EnEquipList[UIManager.instance.equipSelectHeroSite][i].id : XMLManager.GetGodequip(GameManager.EnEquipList[UIManager.instance.equipSelectHeroSite][i].id).equip_type;
                    T_base_equip_Template _tempate = XMLManager.GetBaseEquipDSTplt(tId);
                    if (int.Parse(m_equipIconList[j].name) == _tempate.type)
                    {
                        EquipInfo tEquipInfo = GameManager.EnEquipList[UIManager.instance.equipSelectHeroSite][i];
                        m_equipIconList[j].spriteName = _tempate.pic;
                        m_equipQualityList[j].enabled = true;
                        if (_tempate.type == (int)EquipType.GodEquip) {
                            m_equipQualityList[j].spriteName = "s_quality" + _tempate.quality;
                        } else {
                            m_equipQualityList[j].spriteName = "quality" + _tempate.quality;
                        }
                        // "+N" is shown only for a strengthen level above 0.
                        m_equipStrengthenList[j].text = tEquipInfo.strengthenLv > 0 ? "+" + tEquipInfo.strengthenLv : string.Empty;
                        if (m_equipStoneList.ContainsKey(j))
                        {
                            for (int k = 0; k < m_equipStoneList[j].Count; k++)
                            {
                                bool hasStone = false;
                                // Each stone sprite k is lit when some stone reports pos k, e.g. a
                                // stone with pos 1 lights sprite 1.
                                for (int z = 0; z < tEquipInfo.equipStones.Count; z++)
                                {
                                    if (tEquipInfo.equipStones[z].pos == k)
                                    {
                                        hasStone = true;
                                        m_equipStoneList[j][k].enabled = true;
                                        m_equipStoneList[j][k].spriteName = "common_gem_" + XMLManager.GetBaseItemSDTplt(tEquipInfo.equipStones[z].id).pic_id;
                                        break;
                                    }
                                }
                                if (!hasStone)
                                {
                                    m_equipStoneList[j][k].enabled = false;
                                }
                            }
                            // The stones sit in a UITable that needs a reposition after sprites
                            // are toggled.
                            m_equipStoneList[j][0].transform.parent.GetComponent<UITable>().repositionNow = true;
                        }
                        hasLoad = true;
                        break;
                    }
                }
            }
            if (!hasLoad)
            {
                // An empty slot shows its "addEquip_" sprite by icon index and hides quality,
                // level and stones.
                m_equipIconList[j].spriteName = "addEquip_" + j;
                m_equipQualityList[j].enabled = false;
                m_equipStrengthenList[j].text = string.Empty;
                if (m_equipStoneList.ContainsKey(j))
                {
                    m_equipStoneList[j].ForEach((p) => { p.enabled = false; });
                }
            }
        }

        // Fills the god panel: name, stage text, auto button as unload, stars and power.
        if (m_godEquipInfo != null) {
            T_base_godequip_Template godTemplate = XMLManager.GetGodequip(m_godEquipInfo.id);
            T_base_equip_Template godBaseTemplate = XMLManager.GetBaseEquipDSTplt(godTemplate.equip_type);

            m_godEquipNameLab.gameObject.SetActive(true);
            m_godEquipNameLab.text = godBaseTemplate.name;
            m_godEquipNameLab.color = UIManager.instance.getColor(godBaseTemplate.quality);
            ComTool.SetReplaceLabel(m_godStageLab, 1365, GameManager.instrance.NumToString(godTemplate.equip_stage));
            m_godStageLab.color = UIManager.instance.getColor(godTemplate.equip_stage);
            m_godAutoBtn.spriteName = "common_blue_btn";
            ComTool.SetLabel(m_godAutoBtnLab, 1372);
            m_godAutoBtnLab.effectColor = new Color(0f / 255f, 89f / 255f, 124f / 255f);
            m_godStarsPanel.SetActive(true);
            UIManager.instance.SetStar(m_starList, godTemplate.equip_star);
            m_godStarsPanel.GetComponent<UITable>().repositionNow = true;
            m_godEquipPower.text = m_godEquipInfo.combatPower.ToString();
            // Only a real click opens the god item's info automatically.
            if (!m_autoOutCall) {
                ShowEquipMsg(null);
            }
        }
        else {
            m_godEquipNameLab.gameObject.SetActive(false);
            m_godAutoBtn.spriteName = "common_yellow_btn";
            ComTool.SetLabel(m_godAutoBtnLab, 1371);
            m_godAutoBtnLab.effectColor = new Color(157f / 255f, 84f / 255f, 9f / 255f);
            m_godStarsPanel.SetActive(false);
            m_godEquipPower.text = "0";
        }

        // Close type 1 is skipped while the god star-up view is open.
        if (!(EquipGodStarUp.godStarUpView != null && EquipGodStarUp.godStarUpView.gameObject.activeSelf)) {
            NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_EquipCloseUI), 1);
        }
        // Close type 4 is raised only on a click, and only when the god panel is hidden.
        if (!m_autoOutCall && !m_godEquipObj.activeSelf) {
            NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_EquipCloseUI), 4);
        }

        NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshEquipBagArrow));

        // Cleared after its last use, so later SetTag calls count as clicks unless flagged again.
        m_autoOutCall = false;
        CheckGodEquipRedPoint();

        // A worn god item alone is enough to enable take-off.
        if (m_godEquipInfo != null) {
            m_oneKeyTakeOff.color = Color.white;
        }

        //优化装备 这边的处理也同上
        bool equipFlag = false;
        // equipFlag means no god item is worn but one could be, by the same hero or global rule as
        // DoOneKeyEquip.
        HeroInfo lineuphero = null;
        count = GameManager.lineUpHeroList.Count;
        for (int i = 0; i < count; i++) {
            if (GameManager.lineUpHeroList[i].siteId == UIManager.instance.equipSelectHeroSite) {
                lineuphero = GameManager.lineUpHeroList[i];
                break;
            }
        }
        if (lineuphero != null) {
            EquipInfo bestGodEquip = GameManager.instrance.GetBestGodEquipByHero(lineuphero.heroId);
            if (bestGodEquip != null && m_godEquipInfo == null) {
                equipFlag = true;
            }
        }
        else {
            EquipInfo bestGodEquip = GameManager.instrance.GetBestGodEquipInfo();
            if (bestGodEquip != null && m_godEquipInfo == null) {
                equipFlag = true;
            }
        }
        
        // The wear button is white when there is anything to wear, black otherwise; DoOneKeyEquip
        // treats black as disabled.
        if (m_oneKeyEquipList.Count > 0 || equipFlag)
        {
            m_oneKeyWearBtn.color = Color.white;
        }
        else
        {
            m_oneKeyWearBtn.color = Color.black;
        }
    }

    /// <summary>
    /// Keeps at most one pooled hero model: the same model_pic returns early, a different one is
    /// recycled and replaced, and null recycles it.
    /// </summary>
    void InitModel(HeroInfo tHeroInfo)
    {
        if (null == m_HeroObj)
        {
            if (tHeroInfo != null)
            {
                // A new model is spawned under ModelPos on the UI layer with unit scale and a -180
                // yaw.
                m_HeroObj = PoolManager.instrance.GetResource(XMLManager.GetHeroTplt(tHeroInfo.heroId).model_pic
                            , ModelPos, LayerMask.NameToLayer("UI"));
                m_HeroObj.transform.localScale = new Vector3(1f, 1f, 1f);
                m_HeroObj.transform.eulerAngles = new Vector3(0, -180f, 0);
            }
        }
        else
        {
            if (tHeroInfo != null)
            {
                string HeroPic = XMLManager.GetHeroTplt(tHeroInfo.heroId).model_pic;
                if (HeroPic == m_HeroObj.name)
                {
                    return;
                }
                PoolManager.instrance.RecycleResource(m_HeroObj);
                m_HeroObj = null;
                m_HeroObj = PoolManager.instrance.GetResource(XMLManager.GetHeroTplt(tHeroInfo.heroId).model_pic
                            , ModelPos, LayerMask.NameToLayer("UI"));
                m_HeroObj.transform.localScale = new Vector3(1f, 1f, 1f);
                m_HeroObj.transform.eulerAngles = new Vector3(0, -180f, 0);
            }
            else {
                if (null != m_HeroObj)
                {
                    PoolManager.instrance.RecycleResource(m_HeroObj);
                    m_HeroObj = null;
                }
            }
        }
    }

    /// <summary>
    /// With no god item, the model and effect are returned to the pool and the model parent is
    /// hidden.
    /// </summary>
    void InitGodEquipModel(EquipInfo equipInfo) {
        if (equipInfo == null) {
            if (null != m_godEquipModelObj) {
                PoolManager.instrance.RecycleResource(m_godEquipModelObj);
                m_godEquipModelObj = null;
            }
            if (null != m_godEffectObj) {
                PoolManager.instrance.RecycleResource(m_godEffectObj);
                m_godEffectObj = null;
            }
            if (m_godModelParent.activeSelf) {
                m_godModelParent.SetActive(false);
            }
            return;
        }

        if (!m_godModelParent.activeSelf) {
            m_godModelParent.SetActive(true);
        }

        T_base_godequip_Template godTemplate = XMLManager.GetGodequip(equipInfo.id);
        T_base_equip_Template godBaseTemplate = XMLManager.GetBaseEquipDSTplt(godTemplate.equip_type);

        if (null == m_godEquipModelObj) {
            // The rotation tween restarts whenever a new model is loaded.
            m_godModelParent.GetComponent<TweenRotation>().ResetToBeginning();
            m_godEquipModelObj = PoolManager.instrance.GetResource(godBaseTemplate.godequip_model, m_godModelParent.transform, LayerMask.NameToLayer("UI"));
            // If the pool returns nothing for the template's model, a fixed fallback model name is
            // requested.
            if (null == m_godEquipModelObj) {
                m_godEquipModelObj = PoolManager.instrance.GetResource("Model_ShuangZhiAiShang", m_godModelParent.transform, LayerMask.NameToLayer("UI"));
            }
        }
        else {
            // The model is replaced only when its name differs from the template's godequip_model.
            if (!m_godEquipModelObj.name.Equals(godBaseTemplate.godequip_model)) {
                m_godModelParent.GetComponent<TweenRotation>().ResetToBeginning();
                PoolManager.instrance.RecycleResource(m_godEquipModelObj);
                m_godEquipModelObj = null;
                m_godEquipModelObj = PoolManager.instrance.GetResource(godBaseTemplate.godequip_model, m_godModelParent.transform, LayerMask.NameToLayer("UI")); ;
                if (null == m_godEquipModelObj) {
                    m_godEquipModelObj = PoolManager.instrance.GetResource("Model_ShuangZhiAiShang", m_godModelParent.transform, LayerMask.NameToLayer("UI"));
                }
            }
        }

        if (null == m_godEffectObj) {
            // The effect is taken from the pool under a fixed name and parented to the base node.
            m_godEffectObj = PoolManager.instrance.GetResource("FX_God_5", m_GodButtonBuild.transform, LayerMask.NameToLayer("UI"));
        }
        else {
            string tName = m_godEffectObj.name;
            if (tName != "FX_God_" + godTemplate.equip_stage) {
                PoolManager.instrance.RecycleResource(m_godEffectObj);
                m_godEffectObj = null;
                m_godEffectObj = PoolManager.instrance.GetResource("FX_God_5", m_GodButtonBuild.transform, LayerMask.NameToLayer("UI"));
            }
        }

        // When the effect has an OwnEffectControl it is switched on, scaled by 3 with
        // SetScale(350), and its inner effect is rotated and given unit scale.
        if (null != m_godEffectObj && null != m_godEffectObj.GetComponent<OwnEffectControl>())
        {
            m_godEffectObj.GetComponent<OwnEffectControl>().SetEffectOpen(true);
            m_godEffectObj.transform.localScale = new Vector3(3f, 3f, 3f);
            m_godEffectObj.GetComponent<OwnEffectControl>().SetScale(350);
            m_godEffectObj.GetComponent<OwnEffectControl>().m_ObjEffect.transform.localEulerAngles = new Vector3(-90f, -180f, 0f);
            m_godEffectObj.GetComponent<OwnEffectControl>().m_ObjEffect.transform.localScale = new Vector3(1f, 1f, 1f);
        }

        // If the model's child effect is inactive, SetScale(360) is applied to it.
        if (m_godEquipModelObj)
        {
            OwnEffectControl com = m_godEquipModelObj.GetComponentInChildren<OwnEffectControl>();
            if (com && !com.m_ObjEffect.activeSelf)
            {
                com.SetScale(360);
                Debug.Log(com.m_ObjEffect);
            }
            com = null;
        }
    }

    private void ChangeEquipModel(GameObject obj) {
        // The button name "1" means the regular view is showing, so the click switches to the god
        // view; otherwise it switches back.
        if (obj.name.Equals(1 + ""))
        {
            ChangeType(2);
            int tType = 0;
            tType = UIManager.instance.equipBagShowType;
            //如果神器没展示。展示全部
            if (tType != (int)EquipType.GodEquip) {
                // The bag filter is switched to god equipment when it is not already.
                NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_EquipShowOneType), (int)EquipType.GodEquip);
            }
            // When the model's effect is still inactive, it is rescaled and the god info is shown.
            if (m_godEquipModelObj) {
                OwnEffectControl com = m_godEquipModelObj.GetComponentInChildren<OwnEffectControl>();
                if (com && !com.m_ObjEffect.activeSelf) {
                    com.SetScale(360);
                    Debug.Log(com.m_ObjEffect);
                    ShowEquipMsg(null);
                }
                com = null;
            }
        }
        else
        {
            ChangeType(1);
            int tType = 0;
            tType = UIManager.instance.equipBagShowType;
            //如果展示类型是神器，还原
            if (tType == (int)EquipType.GodEquip) {
                // Filter 0 restores the unfiltered bag when leaving the god view.
                NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_EquipShowOneType), 0);
            }
        }
    }

    /// <summary>
    /// 布阵调用替换，按钮文字切换
    /// </summary>
    /// <param name="args"></param>
    void ChangeType(params object[] args) {
        // Registered as a notification handler; args[0] must be a boxed int, otherwise the cast
        // throws.
        if (null == m_changeBtn) {
            return;
        }
        int type = (int)args[0];

        //是同一个切换 return
        int curType = 0;
        // The current type is kept in the button name; a non-numeric name parses to 0, so types 1
        // and 2 always proceed.
        int.TryParse(m_changeBtn.name, out curType);
        if (type == curType) {
            return;
        }
        m_changeBtn.name = "" + type;
        // Type 1 shows the regular view; any other value shows the god view.
        if (type == 1)
        {
            m_changeBtn.spriteName = "common_shenqi_btn";
            m_heroObj.SetActive(true);
            m_godEquipObj.SetActive(false);
            m_GodButtonBuild.SetActive(false);
            m_EquipHeroBg.SetActive(true);
            m_lvLab.enabled = true;
            // The change-button red point follows isGodRedPoint in the regular view and is hidden
            // in the god view.
            m_GodEquipRedPoint.SetActive(isGodRedPoint);
            if (null != m_godEffectObj && null != m_godEffectObj.GetComponent<OwnEffectControl>()) {
                m_godEffectObj.GetComponent<OwnEffectControl>().SetEffectOpen(false);
            }
            // The change button itself is hidden in the regular view and shown in the god view.
            m_changeBtn.transform.gameObject.SetActive(false);
        }
        else
        {
            m_changeBtn.spriteName = "common_equip_btn";
            m_heroObj.SetActive(false);
            m_godEquipObj.SetActive(true);
            m_GodButtonBuild.SetActive(true);
            m_EquipHeroBg.SetActive(false);
            m_lvLab.enabled = false;
            m_GodEquipRedPoint.SetActive(false);
            if (null != m_godEffectObj && null != m_godEffectObj.GetComponent<OwnEffectControl>()) {
                m_godEffectObj.GetComponent<OwnEffectControl>().SetEffectOpen(true);
            }
            m_changeBtn.transform.gameObject.SetActive(true);
        }
        m_changeBtn.MakePixelPerfect();

        // Every real view change raises close type 1.
        NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_EquipCloseUI), 1);
    }

    private void DoAutoGodEquip(GameObject obj) {
        // Acts as a toggle: a worn god item is unloaded from its position, otherwise the best god
        // item is worn on the slot.
        if (m_godEquipInfo != null)
        {
            TcpSend.RequestEquipUnload(m_godEquipInfo.uId, m_godEquipInfo.position, 2);
        }
        else
        {
            HeroInfo lineuphero = null;
            count = GameManager.lineUpHeroList.Count;
            for (int i = 0; i < count; i++) {
                if (GameManager.lineUpHeroList[i].siteId == UIManager.instance.equipSelectHeroSite) {
                    lineuphero = GameManager.lineUpHeroList[i];
                    break;
                }
            }
            if (lineuphero != null) {
                EquipInfo bestGodEquip = GameManager.instrance.GetBestGodEquipByHero(lineuphero.heroId);
                if (bestGodEquip != null) {
                    TcpSend.RequestEquipWear(bestGodEquip.uId, UIManager.instance.equipSelectHeroSite, 2);
                }
            }
            else {
                EquipInfo bestGodEquip = GameManager.instrance.GetBestGodEquipInfo();
                if (bestGodEquip != null) {
                    TcpSend.RequestEquipWear(bestGodEquip.uId, UIManager.instance.equipSelectHeroSite, 2);
                }
            }
        }
        NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_EquipCloseUI), 4);
    }

    /// <summary>
    /// The red point is shown only while the button name is "1", but the value is always stored for
    /// ChangeType.
    /// </summary>
    public void ShowGoldEquipPoint(bool isShow) {
        if (m_GodEquipRedPoint.transform.parent.name == "1") {
            m_GodEquipRedPoint.SetActive(isShow);
        }
        isGodRedPoint = isShow;
    }

    /// <summary>
    /// 选英雄
    /// </summary>
    /// <param name="index"></param>
    public void SelectHeroEquip(int index) {
        // Goes through SetTag, so a locked index only shows fly text, and a click-style refresh
        // may open the god info.
        SetTag(m_bgList[index]);
    }

    void CheckGoldPoint() {
    }

    /// <summary>
    /// 进入神器界面
    /// </summary>
    /// <param name="obj"></param>
    private void EnterGodEquipPanel(GameObject obj)
    {
        // Same steps as the god branch of ChangeEquipModel.
        ChangeType(2);
        int tType = 0;
        tType = UIManager.instance.equipBagShowType;
        //如果神器没展示。展示全部
        if (tType != (int)EquipType.GodEquip) {
            NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_EquipShowOneType), (int)EquipType.GodEquip);
        }
        if (m_godEquipModelObj) {
            OwnEffectControl com = m_godEquipModelObj.GetComponentInChildren<OwnEffectControl>();
            if (com && !com.m_ObjEffect.activeSelf) {
                com.SetScale(360);
                Debug.Log(com.m_ObjEffect);
                ShowEquipMsg(null);
            }
            com = null;
        }
    }
}
