/*
 * Controls the squad screen. Tabs switch between four sub-panels (hero, army, side-story skill and
 * equipment), and a displayed total power can carry a temporary preview adjustment. Removing a
 * hero or army unit from the lineup sends an embattle or down request. Which lists and which
 * request are used depends on UIManager's m_squadState: relic attack, relic defence, arena defence
 * and ladder defence each keep their own up-lists in GameManager, and any other state uses the
 * main lineup. Awake looks up the panels and labels that OnEnable and InitPage rely on, and the
 * static Instance lets other code reach the screen.
 */
using UnityEngine;
using System.Collections.Generic;

public class SquadView : View
{
    [HideInInspector]
    public SquadHeroView squadHeroView;         //英雄界面
    [HideInInspector]
    public SquadArmyView squadArmyView;         //兵团界面
    [HideInInspector]
    public SquadOtcSkillView squadOtcskillView;     //外传英雄技能
    [HideInInspector]
    public EquipView squadEquipView;             //装备界面
    public GameObject[] arrow;              //十字箭头
    public UISprite[] mTag;                 //各选项卡
    /// <summary>
    /// Set only by the first SquadView to run Awake, so a later instance leaves it pointing at the
    /// first.
    /// </summary>
    public static SquadView Instance = null;     //静态对象，方便调用
    private UILabel capacityLabel;          //总战力标签

    //战力变化值
    private int oriBattlePow = 0;
    /// <summary>
    /// Sum of preview deltas from TempChangetCapacity. SetPower adds it on top of the current
    /// power, and a full UpdateCapacity resets it to 0. oriBattlePow holds the last total shown,
    /// including this value.
    /// </summary>
    private int tempBattlePow = 0;

    //选择的小页面
    public int SelectTag = -1;

    /// <summary>
    /// The sub-panel ActivePanel last made visible. Opening a different panel hides this one.
    /// </summary>
    private GameObject m_lastTagObj;

    //记录选择的是那个小兵界面信息
    [HideInInspector]
    public int m_SelectTarg = 0;

    //私有存储
    private List<int> heroOpenLv = new List<int>();
    /// <summary>
    /// Like heroOpenLv, holds per-slot unlock levels read from base config in Awake. ShowModelLock
    /// reads indexes 0 to 2, and ShowArrow reads up to arrow.Length, so each config list needs at
    /// least that many entries.
    /// </summary>
    private List<int> armyOpenLv = new List<int>();
    /// <summary>
    /// One lock label per lineup slot. FixedUpdate keeps them floating above the slot models.
    /// </summary>
    private UILabel[] modelLock = new UILabel[3];
    private UITable m_commonTable;
    /// <summary>
    /// Remaining protection seconds. ShowProtectTimeText counts it down by 60 on each tick.
    /// </summary>
    private int m_protectTime = 0;

    //排兵操作界面
    public int inLineOperation = -1;

    void Awake()
    {
        if (Instance == null)
        {
            // The first instance to wake becomes the shared Instance.
            Instance = this;
        }

        // Starting with no tab and no lineup operation makes the first ShowTag call do a full
        // switch instead of the repeat-click refresh.
        SelectTag = -1;
        inLineOperation = -1;
        squadHeroView = transform.FindChild("HeroPanel").GetComponent<SquadHeroView>();
        squadArmyView = transform.FindChild("ArmyPanel").GetComponent<SquadArmyView>();
        squadOtcskillView = transform.FindChild("UI_OtcSkillPanel").GetComponent<SquadOtcSkillView>();
        squadEquipView = transform.FindChild("UI_EquipPanel").GetComponent<EquipView>();
        capacityLabel = transform.FindChild("HeroFlag/BattlePow").GetComponent<UILabel>();
        // config_value is a list of ints, one unlock level per lineup slot.
        heroOpenLv = XMLManager.GetBaseConfigDSTplt("LineHeroOpenLv").config_value;
        armyOpenLv = XMLManager.GetBaseConfigDSTplt("LineArmyOpenLv").config_value;
        m_commonTable = transform.FindChild("Common").GetComponent<UITable>();
        //锁定提示语
        for (int i = 0; i < GlobelManager.MAX_INLINE_HERO_NUM; i++)
        {
            // The array holds three labels, so MAX_INLINE_HERO_NUM must not exceed 3.
            modelLock[i] = transform.FindChild("HeroFlag/ModelLock/" + i).GetComponent<UILabel>();
        }

        for (int i = 0; i < mTag.Length; i++)
        {
            // Each tab's GameObject name must be its integer index, because SetMyTag parses the
            // name.
            UIEventListener.Get(mTag[i].gameObject).onClick = SetMyTag;
           
        }

        // Subscribes the skill panel to the side-skill update event, using the enum member's name
        // as the event key.
        NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_OtcSkillUpdate), squadOtcskillView.UpdateSkillDown);
    }

    void OnEnable()
    {
        // Each time the screen opens, the label is rebuilt from the current state's power and any
        // temporary preview delta is dropped. No change popup appears because isUpdate is true.
        UpdateCapacity(true, 0);
        squadOtcskillView.CheckOtcList();
    }

    void OnDisable()
    {
        if (UIManager.instance != null)
        {
            // Clears the remembered tab when leaving for the city, map, copter, side-skill or
            // ladder screens. It is also cleared when leaving for hero detail while the
            // second-to-last state is not the squad screen. Otherwise SelectTag is kept, so
            // InitPage reopens the same tab next time.
            if ((UIManager.instance.uiState == UIState.UI_Citypanel || UIManager.instance.uiState == UIState.UI_MapPanel || UIManager.instance.uiState == UIState.UI_CopterPanel || UIManager.instance.uiState == UIState.UI_OtcSkillPanel ||UIManager.instance.uiState == UIState.UI_LadderPanel) || (UIManager.instance.uiState == UIState.UI_HeroDetailPanel && UIManager.instance.lastStateList.Count > 2 && UIManager.instance.lastStateList[UIManager.instance.lastStateList.Count - 2] != UIState.UI_SquadPanel))
            {
                SelectTag = -1;
            }
            if (null != UIManager.instance)
            {
                UIManager.instance.equipSelectHeroSite = 0;
            }
        }

        squadArmyView.isOpen = false;
        squadOtcskillView.hasInit = false;
        // Stops the protection countdown started by SetProtectTime, so no texts are posted while
        // the screen is hidden.
        CancelInvoke("ShowProtectTimeText");
    }

    void FixedUpdate()
    {
        // Repositions the lock labels and arrows every fifth frame instead of every physics step.
        // Each label sits 100 UI units above its slot's projected screen point.
        if (Time.frameCount % 5 == 0)
        {
            for (int i = 0; i < GlobelManager.MAX_INLINE_HERO_NUM; i++)
            {
                if (modelLock.Length > i)
                {
                    // Uses CityView's slot anchors, so CityView.instance must exist while this
                    // screen is enabled.
                    modelLock[i].transform.position = UITool.SetWorldToUIPoint(CityView.instance.m_PosParent[i].position);
                    modelLock[i].transform.localPosition = new Vector3(modelLock[i].transform.localPosition.x, modelLock[i].transform.localPosition.y + 100f, 0);
                    arrow[i].transform.position = UITool.SetWorldToUIPoint(CityView.instance.m_PosParent[i].position);
                }
            }
        }
    }
    public override void InitPage()
    {
        // The equipment tab, index 3, is only offered in the QianDiao squad state.
        if (UIManager.instance.m_squadState == SquadState.QianDiao)
        {
            mTag[3].gameObject.SetActive(true);
        }
        else
        {
            mTag[3].gameObject.SetActive(false);
        }
        // Asks the NGUI table to re-lay out its children, since a tab may have been shown or
        // hidden.
        m_commonTable.repositionNow = true;
        // Reopens the last remembered tab, or the hero tab 0 if none is remembered.
        ShowTag(SelectTag == -1 ? 0 : SelectTag);//初始化为默认英雄箭头
    }

    /// <summary>
    /// 更新战力
    /// </summary>
    /// <param name="isUpdate">是否直接更新显示战力</param>
    /// <param name="add">动态显示战力变化数值</param>
    public void UpdateCapacity(bool isUpdate, int add)
    {
        // A full update resets the baseline and the label to the state's base power and drops
        // tempBattlePow. In both modes, SetPower then shows that state's power plus the preview
        // delta.
        if (isUpdate)
        {
            if (UIManager.instance.m_squadState == SquadState.RelicAttack)
            {
                oriBattlePow = UIManager.instance.m_relicPower;
                
            }
            else
            {
                oriBattlePow = GameManager.uInfo.fightCapacity;
            }
            tempBattlePow = 0;
            capacityLabel.text = oriBattlePow.ToString();
        }
        // Chooses the power source by state: relic power for relic attack and defence, the stored
        // arena or ladder defence power, or the player's fight capacity for everything else.
        if (UIManager.instance.m_squadState == SquadState.RelicAttack)
        {
            SetPower(isUpdate, UIManager.instance.m_relicPower, tempBattlePow, add, ref oriBattlePow);
        }
        else if (UIManager.instance.m_squadState == SquadState.RelicDefence)
        {
            SetPower(isUpdate, UIManager.instance.m_relicPower, tempBattlePow, add, ref oriBattlePow);
        }
        else if (UIManager.instance.m_squadState == SquadState.ArenaDefence)
        {
            SetPower(isUpdate, GameManager.instrance.arenaDefPower, tempBattlePow, add, ref oriBattlePow);
        }
        else if (UIManager.instance.m_squadState == SquadState.LadderDefence)
        {
            SetPower(isUpdate, GameManager.instrance.ladderDefPower, tempBattlePow, add, ref oriBattlePow);
        }
        else
        {
            SetPower(isUpdate, GameManager.uInfo.fightCapacity, tempBattlePow, add, ref oriBattlePow);
        }
    }

    void SetPower(bool isUpdate, int curPower, int tempBattlePow, int add, ref int oldPower)
    {
        // delta is the new total minus the last total shown, because oldPower already includes the
        // earlier preview. Example: with 1000 shown, curPower 1000 and tempBattlePow 50, delta is
        // 50, the label reads 1050, and the popup animates from 1000 by 50.
        int delta = curPower - oldPower + tempBattlePow;
        capacityLabel.text = (curPower + tempBattlePow).ToString();
        // oldPower refers to this same field, so the stored baseline now includes the preview. A
        // repeat call with unchanged values then gives a delta of 0.
        oriBattlePow = curPower + tempBattlePow;
        if (delta != 0)
        {
            // A full refresh never shows the popup. A preview change shows it starting from the
            // total before add was applied.
            if (isUpdate == false)
            {
                if (add > 0)
                {
                    GameManager.instrance.ShowPowerChange(curPower + tempBattlePow - add, add);
                }
                else
                {
                    GameManager.instrance.ShowPowerChange(curPower + tempBattlePow - add, add);
                }
            }
        }
    }

    /// <summary>
    /// Accumulates preview changes; for example, +30 then -10 leaves tempBattlePow at 20, and the
    /// label shows base power plus 20.
    /// </summary>
    public void TempChangetCapacity(int delta)
    {
        tempBattlePow += delta;
        UpdateCapacity(false, delta);
    }

    /// <param name="tTag">0=Hero,1=Army</param>
    public void SetTag(SquadTag tTag)
    {
        // Maps each known tab value to its index for ShowTag. Any other value does nothing.
        switch (tTag)
        {
            case SquadTag.Army:
                ShowTag((int)SquadTag.Army);
                break;
            case SquadTag.Hero:
                ShowTag((int)SquadTag.Hero);
                break;
            case SquadTag.OtcSkill:
                ShowTag((int)SquadTag.OtcSkill);
                break;
            case SquadTag.Equip:
                ShowTag((int)SquadTag.Equip);
                break;
        }
    }

    /// <summary>
    /// Takes a hero (isArmy false) or an army unit (isArmy true) off the lineup for the current
    /// squad state. In the four special states, it clears the unit's slot in GameManager's m_heros
    /// or m_armys and sends all three embattle arrays. In the main lineup, it goes through the
    /// hero's uId or squadArmyView instead.
    /// </summary>
    public void DownHero(int heroId, bool isArmy)
    {
        if (!isArmy)
        {
            // Hero removal is refused while the guide is running, and a message is shown instead.
            if (GuideManager.instance.m_OpenGuide)
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(5357));
                return;
            }

            //遗迹攻击下阵
            if (UIManager.instance.m_squadState == SquadState.RelicAttack)
            {
                Debug.Log("遗迹英雄下阵");
                int heroCount = GameManager.instrance.m_relicAttackHeroUpList.Count;
                // Every hero branch refuses to remove the last hero left, showing a message and
                // sending nothing.
                if (heroCount <= 1)
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1123));
                }
                else
                {
                    // Finds the slot that holds this hero id. If no entry matches, lastSite stays
                    // 0.
                    int lastSite = 0;
                    for (int j = 0; j < heroCount; j++)
                    {
                        if (GameManager.instrance.m_relicAttackHeroUpList[j].heroId == heroId)
                        {
                            lastSite = GameManager.instrance.m_relicAttackHeroUpList[j].siteId;
                            break;
                        }
                    }
                    GameManager.instrance.m_heros[lastSite] = 0;
                    // Sends the three arrays with the cleared slot. The fourth argument is 0 in
                    // hero branches and 1 in army branches. The last argument is 0 here and the
                    // relic id in the relic defence branch.
                    TcpSend.ReqRelicwarEmbattle(GameManager.instrance.m_heros, GameManager.instrance.m_armys, GameManager.instrance.m_skills, 0, 0);

                    // Passes the removed hero id to the same UpdateSkillDown handler that Awake
                    // registers for the skill update event.
                    Instance.squadOtcskillView.UpdateSkillDown(new object[] { heroId });
                }
            }
            //遗迹防守下阵
            else if (UIManager.instance.m_squadState == SquadState.RelicDefence)
            {
                Debug.Log("遗迹英雄下阵");
                int heroCount = GameManager.instrance.m_relicDefHeroUpList.Count;
                if (heroCount <= 1)
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1123));
                }
                else
                {
                    int lastSite = 0;
                    for (int j = 0; j < heroCount; j++)
                    {
                        if (GameManager.instrance.m_relicDefHeroUpList[j].heroId == heroId)
                        {
                            lastSite = GameManager.instrance.m_relicDefHeroUpList[j].siteId;
                            break;
                        }
                    }
                    GameManager.instrance.m_heros[lastSite] = 0;
                    TcpSend.ReqRelicwarEmbattle(GameManager.instrance.m_heros, GameManager.instrance.m_armys, GameManager.instrance.m_skills, 0, UIManager.instance.m_relicSquadRelicId);

                    Instance.squadOtcskillView.UpdateSkillDown(new object[] { heroId });
                }
            }
            else if (UIManager.instance.m_squadState == SquadState.ArenaDefence)
            {
                Debug.Log("竞技场防守英雄下阵");
                int heroCount = GameManager.instrance.m_arenaDefHeroUpList.Count;
                if (heroCount <= 1)
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1123));
                }
                else
                {
                    int lastSite = 0;
                    for (int j = 0; j < heroCount; j++)
                    {
                        if (GameManager.instrance.m_arenaDefHeroUpList[j].heroId == heroId)
                        {
                            lastSite = GameManager.instrance.m_arenaDefHeroUpList[j].siteId;
                            break;
                        }
                    }
                    GameManager.instrance.m_heros[lastSite] = 0;
                    // Arena and ladder defence share ReqArenaEmbattle. The last argument is 1 for
                    // arena and 2 for ladder.
                    TcpSend.ReqArenaEmbattle(GameManager.instrance.m_heros, GameManager.instrance.m_armys, GameManager.instrance.m_skills, 0, 1);

                    Instance.squadOtcskillView.UpdateSkillDown(new object[] { heroId });
                }
            }
            //天梯防守英雄下阵
            else if (UIManager.instance.m_squadState == SquadState.LadderDefence)
            {
                Debug.Log("天梯防守英雄下阵");
                int heroCount = GameManager.instrance.m_ladderDefHeroUpList.Count;
                if (heroCount <= 1)
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1123));
                }
                else
                {
                    int lastSite = 0;
                    for (int j = 0; j < heroCount; j++)
                    {
                        if (GameManager.instrance.m_ladderDefHeroUpList[j].heroId == heroId)
                        {
                            lastSite = GameManager.instrance.m_ladderDefHeroUpList[j].siteId;
                            break;
                        }
                    }
                    GameManager.instrance.m_heros[lastSite] = 0;
                    TcpSend.ReqArenaEmbattle(GameManager.instrance.m_heros, GameManager.instrance.m_armys, GameManager.instrance.m_skills, 0, 2);

                    Instance.squadOtcskillView.UpdateSkillDown(new object[] { heroId });
                }
            }
            else
            {
                if (GameManager.lineUpHeroList.Count <= 1)
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1123));
                }
                else
                {
                    // The main lineup is addressed by unique id, so heroId is mapped to uId. The
                    // loop has no break, so the last matching hero wins.
                    long uId = 0;
                    foreach (HeroInfo hero in GameManager.lineUpHeroList)
                    {
                        if (hero.heroId == heroId)
                        {
                            uId = hero.uId;
                        }
                    }
                    if (uId != 0)
                    {
                        TcpSend.RequestHeroDown(uId);
                    }
                    else
                    {
                        Debug.LogError("不能找到英雄Uid");
                    }
                }
            }
        }
        else
        {
            // Army removal requires the level from the openActivateSoldier config. Below that
            // level, a message formatted with the required level is shown.
            if (GameManager.uInfo.level < XMLManager.GetBaseConfigDSTplt("openActivateSoldier").config_value[0])
            {
                UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(5356), XMLManager.GetBaseConfigDSTplt("openActivateSoldier").config_value[0]));
                return;
            }

            if (UIManager.instance.m_squadState == SquadState.RelicAttack)
            {
                Debug.Log("遗迹小兵下阵");
                int heroCount = GameManager.instrance.m_relicAttackArmyUpList.Count;
                if (heroCount <= 1)
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(682));
                }
                else
                {
                    int lastSite = 0;
                    for (int j = 0; j < heroCount; j++)
                    {
                        if (GameManager.instrance.m_relicAttackArmyUpList[j].armyId == heroId)
                        {
                            // Marks the unit as unused in armyDic and removes it from the up-list
                            // before its slot is cleared.
                            GameManager.armyDic[GameManager.instrance.m_relicAttackArmyUpList[j].uId].useType = 0;
                            lastSite = GameManager.instrance.m_relicAttackArmyUpList[j].siteId;
                            GameManager.instrance.m_relicAttackArmyUpList.RemoveAt(j);
                            break;
                        }
                    }
                    GameManager.instrance.m_armys[lastSite] = 0;
                    TcpSend.ReqRelicwarEmbattle(GameManager.instrance.m_heros, GameManager.instrance.m_armys, GameManager.instrance.m_skills, 1, 0);

                }
            }
            //遗迹防守下阵
            else if (UIManager.instance.m_squadState == SquadState.RelicDefence)
            {
                Debug.Log("遗迹小兵下阵");
                int heroCount = GameManager.instrance.m_relicDefArmyUpList.Count;
                if (heroCount <= 1)
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(682));
                }
                else
                {
                    int lastSite = 0;
                    for (int j = 0; j < heroCount; j++)
                    {
                        if (GameManager.instrance.m_relicDefArmyUpList[j].armyId == heroId)
                        {
                            GameManager.armyDic[GameManager.instrance.m_relicDefArmyUpList[j].uId].useType = 0;
                            lastSite = GameManager.instrance.m_relicDefArmyUpList[j].siteId;
                            GameManager.instrance.m_relicDefArmyUpList.RemoveAt(j);
                            break;
                        }
                    }
                    GameManager.instrance.m_armys[lastSite] = 0;
                    TcpSend.ReqRelicwarEmbattle(GameManager.instrance.m_heros, GameManager.instrance.m_armys, GameManager.instrance.m_skills, 1, UIManager.instance.m_relicSquadRelicId);

                }
            }
            else if (UIManager.instance.m_squadState == SquadState.ArenaDefence)
            {
                // This branch and the ladder branch run without the count check that the relic
                // army branches use.
                Debug.Log("竞技场防守小兵下阵");
                int heroCount = GameManager.instrance.m_arenaDefArmyUpList.Count;
                int lastSite = 0;
                for (int j = 0; j < heroCount; j++)
                {
                    if (GameManager.instrance.m_arenaDefArmyUpList[j].armyId == heroId)
                    {
                        GameManager.armyDic[GameManager.instrance.m_arenaDefArmyUpList[j].uId].useType = 0;
                        lastSite = GameManager.instrance.m_arenaDefArmyUpList[j].siteId;
                        GameManager.instrance.m_arenaDefArmyUpList.RemoveAt(j);
                        break;
                    }
                }
                GameManager.instrance.m_armys[lastSite] = 0;
                TcpSend.ReqArenaEmbattle(GameManager.instrance.m_heros, GameManager.instrance.m_armys, GameManager.instrance.m_skills, 1, 1);
            }
            //天梯防守小兵下阵
            else if (UIManager.instance.m_squadState == SquadState.LadderDefence)
            {
                Debug.Log("天梯防守小兵下阵");
                int heroCount = GameManager.instrance.m_ladderDefArmyUpList.Count;
                int lastSite = 0;
                for (int j = 0; j < heroCount; j++)
                {
                    if (GameManager.instrance.m_ladderDefArmyUpList[j].armyId == heroId)
                    {
                        GameManager.armyDic[GameManager.instrance.m_ladderDefArmyUpList[j].uId].useType = 0;
                        lastSite = GameManager.instrance.m_ladderDefArmyUpList[j].siteId;
                        GameManager.instrance.m_ladderDefArmyUpList.RemoveAt(j);
                        break;
                    }
                }
                GameManager.instrance.m_armys[lastSite] = 0;
                TcpSend.ReqArenaEmbattle(GameManager.instrance.m_heros, GameManager.instrance.m_armys, GameManager.instrance.m_skills, 1, 2);
            }
            else
            {
                // Here heroId is compared with each army's uId, so callers pass a uId for the main
                // lineup. The removal itself is handed to squadArmyView.RemoveUpArmy.
                int uId = 0;
                foreach (ArmyInfo army in GameManager.lineUpArmyList)
                {
                    if (army.uId == heroId)
                    {
                        uId = army.uId;
                    }
                }
                if (uId != 0)
                {
                    Instance.squadArmyView.RemoveUpArmy(uId);
                }
                else
                {
                    Debug.LogError("不能找到小兵Uid");
                }
            }
        }
    }

    /// <summary>
    /// Starts a protection countdown. With 60 seconds or more, the first text comes after the
    /// leftover seconds and then every 60 seconds, and the stored time is rounded down to whole
    /// minutes. Example: 150 seconds shows 2 minutes at 30 s, 1 minute at 90 s, and stops at 150 s
    /// when 0 remains.
    /// </summary>
    public void SetProtectTime(int protect_time)
    {
        m_protectTime = protect_time;
        CancelInvoke("ShowProtectTimeText");
        if (m_protectTime >= 60)
        {
            InvokeRepeating("ShowProtectTimeText", m_protectTime % 60, 60);
            m_protectTime -= m_protectTime % 60; 
        }
        else
        {
            // Under a minute, a single text with the seconds is shown and nothing is scheduled.
            UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1470), m_protectTime));
        }
    }

    private void ShowProtectTimeText()
    {
        if (m_protectTime <= 0)
        {
            CancelInvoke("ShowProtectTimeText");
            return;
        }
        // Any value of a minute or more is shown as whole minutes, using integer division by 60.
        if (m_protectTime >= 60)
        {
            UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1469), m_protectTime / 60));
        }
        else
        {
            UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1470), m_protectTime));
        }
        m_protectTime -= 60;
    }

    void SetMyTag(GameObject obj)
    {
        // The tab's object name is its index. int.Parse throws if the name is not a number.
        m_SelectTarg = int.Parse(obj.name);
        ShowTag(int.Parse(obj.name));
        Debug.Log("obj.name = " + obj.name);
    }

    //私有调用
    void ShowTag(int tType)
    {
        // The skill tab, index 2, stays shut until the openSkillsUpgrade guide check passes.
        // SelectTag is left unchanged.
        if (tType == 2 && !UITool.CheckGuideIsOpen("openSkillsUpgrade"))
        {
            return;
        }

        // Re-selecting the current tab while inLineOperation is -1 rebuilds the hero view and
        // returns without switching panels.
        if (SelectTag == tType && inLineOperation == -1)
        {
            squadHeroView.ReInitHero();
            squadHeroView.InitHero(inLineOperation);
            return;
        }
        // If the equipment panel is already visible, tab 3 only refreshes it and turns its
        // background on.
        if(squadEquipView.gameObject.activeSelf && tType == 3)
        {
            UIManager.instance.EquipBg.gameObject.SetActive(true);
            squadEquipView.InitPage();
            return;
        }

        for (int i = 0; i < mTag.Length; i++)
        {
            mTag[i].spriteName = i != tType ? "squad_unchoose" : "squad_choose";
        }

        // Any tab other than 0 sets inLineOperation to 1. In this class only Awake sets it back to
        // -1, so later hero tab openings pass 1 to InitHero.
        if(tType != 0)
        {
            inLineOperation = 1;
        }
        
        switch (tType)
        {
            case 0:
                ShowModelLock(0);
                ActivePanel(squadHeroView.gameObject, true);
                if (!UIManager.instance.HallDoorTran.gameObject.activeSelf)
                {
                    UIManager.instance.HallDoorTran.gameObject.SetActive(true);
                }

                squadHeroView.InitHero(inLineOperation);
                UIManager.instance.EquipBg.gameObject.SetActive(false);
                break;
            case 1:
                ShowModelLock(1);
                ActivePanel(squadArmyView.gameObject, true);
                UIManager.instance.HallDoorTran.gameObject.SetActive(true);
                squadArmyView.InitHero();
                UIManager.instance.EquipBg.gameObject.SetActive(false);
                break;
            //外传英雄技能
            case 2:
                ShowModelLock(2);
                // Tabs 2 and 3 recycle the city models and hide the hall door. Tabs 0 and 1 show
                // the door again.
                CityView.instance.RecycleCityModel();
                ActivePanel(squadOtcskillView.gameObject, true);
                UIManager.instance.HallDoorTran.gameObject.SetActive(false);
                squadOtcskillView.InitPage();
                UIManager.instance.EquipBg.gameObject.SetActive(false);
                break;
            //装备
            case 3:
                ShowModelLock(3);
                CityView.instance.RecycleCityModel();
                ActivePanel(squadEquipView.gameObject, true);
                UIManager.instance.EquipBg.gameObject.SetActive(true);
                squadEquipView.InitPage();
                UIManager.instance.HallDoorTran.gameObject.SetActive(false);
                break;
        }
        // Recorded only after a full switch, so the early returns above keep the previous
        // selection.
        SelectTag = tType;
    }

    /// <summary>
    /// On the hero tab (0) or army tab (1), each of the three slots shows a lock label with its
    /// unlock level while the player is below that level. Every other tab hides all three labels.
    /// Example: hero levels 1, 10 and 20 at player level 12 show only the third lock, reading 20
    /// followed by the content text.
    /// </summary>
    private void ShowModelLock(int modelType)
    {
        if (modelType == 0)
        {
            for (int i = 0; i < 3; i++)
            {
                if (GameManager.uInfo.level < heroOpenLv[i])
                {
                    modelLock[i].gameObject.SetActive(true);
                    modelLock[i].text = heroOpenLv[i].ToString() + XMLManager.GetContentDSTplt(1122);
                }
                else
                {
                    modelLock[i].gameObject.SetActive(false);
                }
            }
        }
        else if (modelType == 1)
        {
            for (int i = 0; i < 3; i++)
            {
                if (GameManager.uInfo.level < armyOpenLv[i])
                {
                    modelLock[i].gameObject.SetActive(true);
                    modelLock[i].text = armyOpenLv[i].ToString() + XMLManager.GetContentDSTplt(1122);
                }
                else
                {
                    modelLock[i].gameObject.SetActive(false);
                }
            }
        }
        else
        {
            for (int i = 0; i < 3; i++)
            {
                modelLock[i].gameObject.SetActive(false);
            }
        }
    }

    //私有调用
    void ActivePanel(GameObject panel, bool isOtherOpen)
    {
        // Keeps one sub-panel visible by hiding the previously recorded one when a different panel
        // is opened. Passing the recorded panel again does nothing, so it is not re-enabled if
        // something else has hidden it.
        if (null != m_lastTagObj)
        {
            if (m_lastTagObj != panel)
            {
                m_lastTagObj.SetActive(false);
                panel.SetActive(true);
                m_lastTagObj = panel;
            }
        }
        else
        {
            panel.SetActive(true);
            m_lastTagObj = panel;
        }
    }

    /// <summary>
    /// Shows arrows only for unlocked slots, and only hero arrows get the ChangeGroup click. Arrows
    /// for slots still locked are left in whatever state they were in, not hidden.
    /// </summary>
    public void ShowArrow(bool isOpen, bool isHero)
    {
        if (isOpen)
        {
            for (int i = 0; i < arrow.Length; i++)
            {
                if (isHero)
                {
                    if (GameManager.uInfo.level >= heroOpenLv[i])
                    {
                        arrow[i].SetActive(true);
                        UIEventListener.Get(arrow[i]).onClick = ChangeGroup;
                    }
                }
                else
                {
                    if (GameManager.uInfo.level >= armyOpenLv[i])
                    {
                        arrow[i].SetActive(true);
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < arrow.Length; i++)
            {
                arrow[i].SetActive(false);
            }
        }
    }

    void ChangeGroup(GameObject obj)
    {
        // Moves the selected hero to the clicked slot. The arrow's object name is matched against
        // each lineup hero's siteId, and the hero in that slot is sent as the other party. If
        // nothing matches, otherUId and siteId stay 0.
        if (null != SquadHeroView.SelectHero)
        {
            long otherUId = 0;
            int siteId = 0;
            for (int i = 0; i < GameManager.lineUpHeroList.Count; i++)
            {
                // Uses a substring test on the name, so the first lineup hero whose siteId text
                // appears in the name is taken.
                if (obj.name.Contains(GameManager.lineUpHeroList[i].siteId.ToString()))
                {
                    siteId = GameManager.lineUpHeroList[i].siteId;
                    otherUId = GameManager.lineUpHeroList[i].uId;
                    break;
                }
            }
            TcpSend.RequestHeroEmbattle(SquadHeroView.SelectHero.uId, otherUId, siteId);
        }
    }
}
