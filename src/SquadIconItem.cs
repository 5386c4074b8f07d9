/*
 * Shows one hero or army unit as an icon in the squad screen's scroll list and lets the player
 * drag it onto a formation seat. A SetInfo overload fills the widgets and sets iconType (1 for
 * heroes, 2 for armies), and the input listeners wired in Awake route every event by that value.
 * Pressing stores the selection in SquadHeroView.SelectHero or SquadArmyView.SelectArmy. Releasing
 * over a collider tagged ClickModel sends the embattle request for the seat whose number is that
 * collider's name. Almost every branch depends on UIManager.instance.m_squadState, and a press
 * shorter than 0.15 seconds counts as a click that opens the detail flow.
 */
using UnityEngine;

public class SquadIconItem : MonoBehaviour
{
    public UISprite mHeroIcon;
    public UILabel mHeroLv;
    public UISprite mQuality;
    public UILabel mName;
    public UILabel consume;
    public UISprite consumeActive;
    public UILabel mArmyLv;
    public UISprite job;
    public GameObject battleFlag;
    public UIGrid StarParent;//星级
    /// <summary>
    /// Five star sprites assigned in the inspector; Awake and ShowStar hide them all before
    /// UIManager.SetStar is handed the array with a star count.
    /// </summary>
    public UISprite[] m_heroStar = new UISprite[5];//星级布局
    /// <summary>
    /// Owned hero record; it stays null when only a template is shown, and then the press handlers
    /// select nothing and the release only cancels.
    /// </summary>
    private HeroInfo mHeroInfo;
    private ArmyInfo mArmyInfo;
    private GameObject mRedPoint;//红点
    /// <summary>
    /// 1 means hero and 2 means army; set by every SetInfo overload and read by PressIcon,
    /// DragIcon, DragIconEnd and ClickHeroIcon to pick the hero or army handler.
    /// </summary>
    private int iconType;
    private UIDragScrollView m_dragscroll;
    private UISprite m_RelicSprite;
    /// <summary>
    /// Template id stored by the hero-template SetInfo, so ClickHeroIcon can still select a hero
    /// that has no HeroInfo.
    /// </summary>
    private int heroId;
    /// <summary>
    /// Reset to false on each press and set to true once a drag leaves the IconArea collider; the
    /// drag handlers start the dragged image only while it is true.
    /// </summary>
    private bool pressOut;
    /// <summary>
    /// Army template kept by the template overload; ClickHeroIcon reads its id when mArmyInfo is
    /// null.
    /// </summary>
    private T_base_army_Template mArmyTemp;
    /// <summary>
    /// Set true by ChangeType 0.15 seconds after a press; ClickHeroIcon ignores the click while it
    /// is true, so only short taps open details.
    /// </summary>
    private bool isPressType;

    private void Awake()
    {
        // These child paths must exist on the prefab; if FindChild finds nothing, the following
        // .gameObject or GetComponent call throws a NullReferenceException.
        mRedPoint = transform.FindChild("RedPoint").gameObject;
        m_RelicSprite = transform.FindChild("RelicState").GetComponent<UISprite>();
        // Overwrites any inspector value of StarParent with the grid found at this path.
        StarParent = transform.FindChild("Born/TitleTable/Stars").GetComponent<UIGrid>();
        m_dragscroll = this.gameObject.GetComponent<UIDragScrollView>();
        // All four listeners are on the icon's own GameObject and dispatch on iconType, so a
        // SetInfo overload has to run before the first input arrives.
        UIEventListener.Get(gameObject).onPress = PressIcon;
        UIEventListener.Get(gameObject).onClick = ClickHeroIcon;
        UIEventListener.Get(gameObject).onDrag = DragIcon;
        UIEventListener.Get(gameObject).onDragEnd = DragIconEnd;
        // Every element of m_heroStar must be assigned, or this loop throws on the first empty
        // slot.
        for (int i = 0; i < m_heroStar.Length; i++)
        {
            m_heroStar[i].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 是否显示星级
    /// </summary>
    private void ShowStar(bool isOpen, int starNum)
    {
        if (!isOpen)
        {
            StarParent.gameObject.SetActive(false);
        }
        else
        {
            StarParent.gameObject.SetActive(true);
            //隐藏星星
            for (int i = 0; i < m_heroStar.Length; i++)
            {
                m_heroStar[i].gameObject.SetActive(false);
            }
            UIManager.instance.SetStar(m_heroStar, starNum);
            // The grid is laid out again because the set of active children has just changed.
            StarParent.Reposition();
        }
    }

    /// <summary>
    /// Fills the icon for a hero from HeroData. Army-only widgets and the relic and battle markers
    /// are hidden first, so a reused icon keeps nothing from its previous content. With data.info
    /// null it falls back to the template overload. In every case it ends by turning list scrolling
    /// back on unless a guide is active.
    /// </summary>
    public void SetInfo(HeroData data)
    {
        iconType = 1;
        mHeroInfo = data.info;
        m_RelicSprite.gameObject.SetActive(false);
        battleFlag.SetActive(false);
        consume.gameObject.SetActive(false);
        job.gameObject.SetActive(false);
        mArmyLv.gameObject.SetActive(false);
        if (UIManager.instance.m_squadState == SquadState.Embattle)
        {
            // The red point shows only in the Embattle state and only when data.advance is
            // positive.
            mRedPoint.SetActive(data.advance > 0);//进阶红点
        }
        else
        {
            mRedPoint.SetActive(false);
        }
        if (mHeroInfo != null)
        {
            gameObject.name = mHeroInfo.heroId.ToString();
            ShowStar(true, mHeroInfo.star);
            mHeroIcon.spriteName = data.template.head_pic;
            mHeroIcon.color = Color.white;
            mName.color = UIManager.instance.getHeroColor(mHeroInfo.quality);
            ComTool.SetReplaceLabel(mName, 844, data.template.name);
            mHeroLv.gameObject.SetActive(true);
            mHeroLv.text = mHeroInfo.level.ToString();
            mQuality.spriteName = UIManager.instance.getHeroQuality(mHeroInfo.quality);
            mQuality.gameObject.SetActive(true);
            if (UIManager.instance.m_squadState == SquadState.RelicAttack)
            {
                // The star cap comes from the "relicwarHeroStars" config list at index
                // m_relicEnterType - 1, so enter type 1 reads the first entry. An enter type of 0
                // or one past the list length throws.
                int starDirectChallenge = XMLManager.GetBaseConfigDSTplt("relicwarHeroStars").config_value[UIManager.instance.m_relicEnterType - 1];
                // Only RELICATT and RELICDEF show a relic sprite; any other useType leaves it
                // hidden from the top of the method.
                if (mHeroInfo.useType == (int)SoldierType.RELICATT)
                {
                    m_RelicSprite.spriteName = "remanetWar_att";
                    m_RelicSprite.gameObject.SetActive(true);
                }
                else if (mHeroInfo.useType == (int)SoldierType.RELICDEF)
                {
                    m_RelicSprite.spriteName = "remanetWar_def";
                    m_RelicSprite.gameObject.SetActive(true);
                }
                // Example: with a cap of 3, a 4-star hero is drawn black and a 3-star hero white.
                // PressHeroIcon applies the same comparison and refuses to pick up the black one.
                mHeroIcon.color = (mHeroInfo.star > starDirectChallenge) ? Color.black : Color.white;
            }
            else if (UIManager.instance.m_squadState == SquadState.RelicDefence)
            {
                int starDirectChallenge = XMLManager.GetBaseConfigDSTplt("relicwarHeroStars").config_value[UIManager.instance.m_relicEnterType - 1];
                if (mHeroInfo.useType == (int)SoldierType.RELICATT)
                {
                    m_RelicSprite.spriteName = "remanetWar_att";
                    m_RelicSprite.gameObject.SetActive(true);
                }
                else if (mHeroInfo.useType == (int)SoldierType.RELICDEF)
                {
                    m_RelicSprite.spriteName = "remanetWar_def";
                    m_RelicSprite.gameObject.SetActive(true);
                }
                mHeroIcon.color = (mHeroInfo.star > starDirectChallenge) ? Color.black : Color.white;//遗迹防守上阵星级受限
            }
            else if (UIManager.instance.m_squadState == SquadState.ArenaDefence)
            {
                mHeroIcon.color = Color.white;
                // The battle flag shows when the hero id matches any entry in the arena defence up
                // list; the scan stops at the first match.
                int count = GameManager.instrance.m_arenaDefHeroUpList.Count;
                for (int i = 0; i < count; i++)
                {
                    if (mHeroInfo.heroId == GameManager.instrance.m_arenaDefHeroUpList[i].heroId)
                    {
                        battleFlag.SetActive(true);
                        break;
                    }
                }
            }
            else if (UIManager.instance.m_squadState == SquadState.LadderDefence)
            {
                mHeroIcon.color = Color.white;
                int count = GameManager.instrance.m_ladderDefHeroUpList.Count;
                for (int i = 0; i < count; i++)
                {
                    if (mHeroInfo.heroId == GameManager.instrance.m_ladderDefHeroUpList[i].heroId)
                    {
                        battleFlag.SetActive(true);
                        break;
                    }
                }
            }
            else
            {
                mHeroIcon.color = Color.white;
                // All other states, Embattle included, use the hero's own inLine flag for the
                // battle flag.
                if (mHeroInfo.inLine == (int)LineUpPos.INLINE)
                {
                    battleFlag.SetActive(true);
                }
            }
        }
        else
        {
            // Without an owned record the hero is drawn from its template: black icon, with level
            // and quality hidden.
            SetInfo(data.template);
        }
        // Scrolling is switched on again on every call because icons are reused; the guide checks
        // below may then switch it off.
        m_dragscroll.enabled = true;
        if (null != GuideManager.instance && GuideManager.instance.m_OpenGuide && GuideManager.instance.pathIndex == 14)
        {
            m_dragscroll.enabled = false;
        }
        if (GuideManager.instance.m_OpebSpecialGuide)
        {
            m_dragscroll.enabled = false;
        }
    }
    /// <summary>
    /// 设置英雄上阵界面，伙伴列表上阵未上阵头像
    /// </summary>
    public void SetInfo(T_base_hero_Template info)
    {
        // Used for heroes the player does not own; the black icon colour marks them, and the
        // level, quality, relic and battle widgets are hidden.
        UIManager.instance.SetStar(m_heroStar, info.star);
        gameObject.name = info.id.ToString();
        iconType = 1;
        heroId = info.id;
        mHeroIcon.spriteName = info.head_pic;
        mHeroIcon.color = Color.black;
        mName.color = UIManager.instance.getHeroColor(info.quality);
        ComTool.SetReplaceLabel(mName, 844, info.name);
        mHeroLv.gameObject.SetActive(false);
        battleFlag.SetActive(false);
        mQuality.gameObject.SetActive(false);
        m_RelicSprite.gameObject.SetActive(false);

    }
    /// <summary>
    /// Press down selects the hero when the current squad state allows it. Release casts a ray from
    /// the mouse to find a seat collider and sends the embattle request for that seat. Afterwards
    /// the selection, the arrow and the scroll list are always reset.
    /// </summary>
    private void PressHeroIcon(bool isPress)
    {
        if (isPress)
        {
            // Cleared so that a new drag has to leave the icon area again before the dragged image
            // appears.
            pressOut = false;
            if (mHeroInfo != null)
            {
                if (UIManager.instance.m_squadState == SquadState.RelicAttack)
                {
                    // Relic states pick up only heroes whose useType is USEDEFAULT; heroes already
                    // marked for relic attack or defence ignore the press.
                    if (mHeroInfo.useType == (int)SoldierType.USEDEFAULT)
                    {
                        int starDirectChallenge = XMLManager.GetBaseConfigDSTplt("relicwarHeroStars").config_value[UIManager.instance.m_relicEnterType - 1];
                        if (mHeroInfo.star > starDirectChallenge)
                        {
                            // A hero over the star cap gets the flying text from content 1481 and
                            // the method returns before any selection is made.
                            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1481));//上阵伙伴星级太高
                            return;
                        }
                        // The selection is recorded in three places: the arrow, the static
                        // SquadHeroView.SelectHero that the release branch reads, and the view's
                        // selectId.
                        SquadView.Instance.ShowArrow(true, true);
                        SquadHeroView.SelectHero = mHeroInfo;
                        SquadView.Instance.squadHeroView.selectId = mHeroInfo.heroId;
                    }
                }
                else if (UIManager.instance.m_squadState == SquadState.RelicDefence)
                {
                    if (mHeroInfo.useType == (int)SoldierType.USEDEFAULT)
                    {
                        int starDirectChallenge = XMLManager.GetBaseConfigDSTplt("relicwarHeroStars").config_value[UIManager.instance.m_relicEnterType - 1];
                        if (mHeroInfo.star > starDirectChallenge)
                        {
                            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1481));//上阵伙伴星级太高
                            return;
                        }
                        SquadView.Instance.ShowArrow(true, true);
                        SquadHeroView.SelectHero = mHeroInfo;
                        SquadView.Instance.squadHeroView.selectId = mHeroInfo.heroId;
                    }
                }
                else if (UIManager.instance.m_squadState == SquadState.ArenaDefence)
                {
                    // Arena defence picks up only heroes whose heroId is not already in the arena
                    // defence up list.
                    bool bFind = false;
                    int count = GameManager.instrance.m_arenaDefHeroUpList.Count;
                    for (int i = 0; i < count; i++)
                    {
                        if (mHeroInfo.heroId == GameManager.instrance.m_arenaDefHeroUpList[i].heroId)
                        {
                            bFind = true;
                            break;
                        }
                    }
                    if (!bFind)
                    {
                        SquadView.Instance.ShowArrow(true, true);
                        SquadHeroView.SelectHero = mHeroInfo;
                        SquadView.Instance.squadHeroView.selectId = mHeroInfo.heroId;
                    }
                }
                else if (UIManager.instance.m_squadState == SquadState.LadderDefence)
                {
                    // Ladder defence uses the same rule with the ladder defence up list.
                    bool bFind = false;
                    int count = GameManager.instrance.m_ladderDefHeroUpList.Count;
                    for (int i = 0; i < count; i++)
                    {
                        if (mHeroInfo.heroId == GameManager.instrance.m_ladderDefHeroUpList[i].heroId)
                        {
                            bFind = true;
                            break;
                        }
                    }
                    if (!bFind)
                    {
                        SquadView.Instance.ShowArrow(true, true);
                        SquadHeroView.SelectHero = mHeroInfo;
                        SquadView.Instance.squadHeroView.selectId = mHeroInfo.heroId;
                    }
                }
                else
                {
                    // Other states also need no current selection and a hero that is not already
                    // in line.
                    if (SquadHeroView.SelectHero == null)
                    {
                        if (mHeroInfo.inLine != (int)LineUpPos.INLINE)
                        {
                            SquadView.Instance.ShowArrow(true, true);
                            SquadHeroView.SelectHero = mHeroInfo;
                            SquadView.Instance.squadHeroView.selectId = mHeroInfo.heroId;
                        }
                    }
                }
            }
        }
        else
        {
            // Release: RaycastAll returns every collider along the ray through the mouse position,
            // in no guaranteed order. The first hit that passes the check below decides the seat.
            RaycastHit[] sphereHits = Physics.RaycastAll(UICamera.currentCamera.ScreenPointToRay(Input.mousePosition), Mathf.Infinity);
            bool isBattle = false;//判断位置是否点中
            foreach (RaycastHit hit in sphereHits)
            {
                // Only colliders tagged ClickModel count as seats. Without a selected hero nothing
                // matches, and the release just cancels.
                if (sphereHits.Length > 0 && SquadHeroView.SelectHero != null && hit.collider.gameObject.CompareTag("ClickModel"))
                {
                    // Seat collider names must be integer text: a collider named "3" gives seat 3,
                    // and a non-numeric name makes int.Parse throw a FormatException.
                    int sitId = int.Parse(hit.collider.gameObject.name);
                    //判断引导是否点击的正确位置1
                    if (null != GuideManager.instance && GuideManager.instance.m_OpenGuide && GuideManager.instance.pathIndex == 14
                        && sitId != 1)
                    {
                        break;
                    }
                    // While special guide path 4 is open, only seat 2 is accepted.
                    if (null != GuideManager.instance && GuideManager.instance.m_OpebSpecialGuide && GuideManager.instance.SpecialpathIndex == 4
                        && sitId != 2)
                    {
                        break;
                    }
                    if (GuideManager.instance.m_OpebSpecialGuide)
                    {
                        // Special guide steps 4/13 and 5/4 close their tip when a seat is hit.
                        if (GuideManager.instance.SpecialpathIndex == 4 && GuideManager.instance.SpecialstepIndex == 13)
                        {
                            GuideManager.instance.CloseSpecialTipObj();
                        }
                        if (GuideManager.instance.SpecialpathIndex == 5 && GuideManager.instance.SpecialstepIndex == 4)
                        {
                            GuideManager.instance.CloseSpecialTipObj();
                        }
                    }

                    // In Embattle, oldHeroID takes the uId of the lined-up hero on this seat, with
                    // the last match winning; an empty seat, or any other state, leaves it at 0.
                    long oldHeroID = 0;
                    if (UIManager.instance.m_squadState == SquadState.Embattle)
                    {
                        foreach (HeroInfo info in GameManager.lineUpHeroList)
                        {
                            if (info.siteId == sitId)
                            {
                                oldHeroID = info.uId;
                            }
                        }
                    }
                    // Set before the branch, so each of the branches below counts as a successful
                    // drop.
                    isBattle = true;
                    //判断引导是否点击的正确位置2
                    if (null != GuideManager.instance && GuideManager.instance.pathIndex == 14
                        && GuideManager.instance.stepIndex == 3 && (SquadHeroView.SelectHero.heroId == 10006))
                    {
                        RecordNoviceProcess record = new RecordNoviceProcess();
                        record.pathIndex = GuideManager.instance.pathIndex;
                        record.stepIndex = GuideManager.instance.stepIndex;
                        record.type = RecordState.NEXTSTEP;
                        TcpSend.RequestHeroEmbattle(SquadHeroView.SelectHero.uId, oldHeroID, sitId, record);
                        GameManager.instrance.isWaitReceive = true;
                        record = null;
                        GuideManager.instance.CloseTipObj();
                        break;
                    }
                    else if (UIManager.instance.m_squadState == SquadState.RelicAttack)
                    {
                        // Relic attack: if the seat is already taken, UpdateSkillDown gets the
                        // replaced hero id first. The seat entry in m_heros is then overwritten
                        // and the whole heros, armys and skills arrays are sent.
                        int count = GameManager.instrance.m_relicAttackHeroUpList.Count;
                        for (int i = 0; i < count; i++)
                        {
                            if (GameManager.instrance.m_relicAttackHeroUpList[i].siteId == sitId)
                            {
                                Debug.Log("遗迹英雄上阵---替换");
                                SquadView.Instance.squadOtcskillView.UpdateSkillDown(GameManager.instrance.m_relicAttackHeroUpList[i].heroId);
                                break;
                            }
                        }
                        // m_heros is indexed by seat number, so every seat name must be a valid
                        // index into it.
                        GameManager.instrance.m_heros[sitId] = SquadHeroView.SelectHero.heroId;
                        TcpSend.ReqRelicwarEmbattle(GameManager.instrance.m_heros, GameManager.instrance.m_armys, GameManager.instrance.m_skills, 0, 0);
                    }
                    else if (UIManager.instance.m_squadState == SquadState.RelicDefence)
                    {
                        int count = GameManager.instrance.m_relicDefHeroUpList.Count;
                        for (int i = 0; i < count; i++)
                        {
                            if (GameManager.instrance.m_relicDefHeroUpList[i].siteId == sitId)
                            {
                                Debug.Log("遗迹英雄上阵---替换");
                                SquadView.Instance.squadOtcskillView.UpdateSkillDown(GameManager.instrance.m_relicDefHeroUpList[i].heroId);
                                break;
                            }
                        }
                        GameManager.instrance.m_heros[sitId] = SquadHeroView.SelectHero.heroId;
                        // Same as relic attack, except the last argument carries
                        // m_relicSquadRelicId instead of 0.
                        TcpSend.ReqRelicwarEmbattle(GameManager.instrance.m_heros, GameManager.instrance.m_armys,
                            GameManager.instrance.m_skills, 0, UIManager.instance.m_relicSquadRelicId);
                    }
                    else if (UIManager.instance.m_squadState == SquadState.ArenaDefence)
                    {
                        int count = GameManager.instrance.m_arenaDefHeroUpList.Count;
                        for (int i = 0; i < count; i++)
                        {
                            if (GameManager.instrance.m_arenaDefHeroUpList[i].siteId == sitId)
                            {
                                Debug.Log("竞技场英雄上阵---替换");
                                SquadView.Instance.squadOtcskillView.UpdateSkillDown(GameManager.instrance.m_arenaDefHeroUpList[i].heroId);
                                break;
                            }
                        }
                        GameManager.instrance.m_heros[sitId] = SquadHeroView.SelectHero.heroId;
                        // Arena and ladder defence send the same request; only the last argument
                        // differs, 1 here and 2 for ladder.
                        TcpSend.ReqArenaEmbattle(GameManager.instrance.m_heros, GameManager.instrance.m_armys,
                            GameManager.instrance.m_skills, 0, 1);
                    }
                    else if (UIManager.instance.m_squadState == SquadState.LadderDefence)
                    {
                        int count = GameManager.instrance.m_ladderDefHeroUpList.Count;
                        for (int i = 0; i < count; i++)
                        {
                            if (GameManager.instrance.m_ladderDefHeroUpList[i].siteId == sitId)
                            {
                                Debug.Log("天梯英雄上阵---替换");
                                SquadView.Instance.squadOtcskillView.UpdateSkillDown(GameManager.instrance.m_ladderDefHeroUpList[i].heroId);
                                break;
                            }
                        }
                        GameManager.instrance.m_heros[sitId] = SquadHeroView.SelectHero.heroId;
                        TcpSend.ReqArenaEmbattle(GameManager.instrance.m_heros, GameManager.instrance.m_armys,
                            GameManager.instrance.m_skills, 0, 2);
                    }
                    else
                    {
                        // Default states send only the selected uId, the replaced uId (0 for an
                        // empty seat) and the seat, with no guide record.
                        TcpSend.RequestHeroEmbattle(SquadHeroView.SelectHero.uId, oldHeroID, sitId, null);
                    }

                    break;
                }
            }
            // A miss clears the view's selectId; a successful drop leaves it set.
            if (!isBattle)
            {
                SquadView.Instance.squadHeroView.selectId = 0;
            }
            // Whatever the outcome, the static selection is cleared, the arrow hidden and the
            // scroll list reopened, so the next press starts from a clean state.
            SquadHeroView.SelectHero = null;
            SquadView.Instance.ShowArrow(false, true);
            SquadView.Instance.squadHeroView.OpenScroll(true);
        }
    }
    /// <summary>
    /// While dragging, shows the dragged image once pressOut is set, and closes the scroll list
    /// when the pointer is over no collider named IconArea. pressOut is set after the image check,
    /// so the image appears from the next drag event on.
    /// </summary>
    private void DragHero(GameObject obj, Vector2 v2)
    {
        if (mHeroInfo != null && pressOut)
        {
            SquadView.Instance.squadHeroView.DragHeroIcon(mHeroIcon.spriteName);
        }
        if (SquadView.Instance.squadHeroView.IsScrollOpen())
        {
            // isScroll starts true, and any hit named IconArea clears it; an empty hit list
            // therefore also counts as outside.
            RaycastHit[] sphereHits = Physics.RaycastAll(UICamera.currentCamera.ScreenPointToRay(Input.mousePosition), Mathf.Infinity);
            bool isScroll = true;//判断位置是否点中
            foreach (RaycastHit hit in sphereHits)
            {
                if (sphereHits.Length > 0 && hit.collider.gameObject.name == "IconArea")
                {
                    isScroll = false;
                }
            }
            if (isScroll)
            {
                SquadView.Instance.squadHeroView.OpenScroll(false);
                pressOut = true;
            }
        }
    }
    /// <summary>
    /// Only resets the panel and ends the dragged image; the selection is cleaned up by the release
    /// branch of PressHeroIcon.
    /// </summary>
    private void DragHeroEnd(GameObject obj)
    {
        SquadView.Instance.squadHeroView.ResetPanel();
        SquadView.Instance.squadHeroView.DragHeroIconEnd();
    }
    /// <summary>
    /// Fills the icon for an army. With no owned record it falls back to the template overload and
    /// names the object after the template id.
    /// </summary>
    public void SetInfo(ArmyData info)
    {
        iconType = 2;
        mArmyInfo = info.info;
        battleFlag.SetActive(false);
        m_RelicSprite.gameObject.SetActive(false);
        mQuality.gameObject.SetActive(false);
        if (mArmyInfo != null)
        {
            T_base_army_Template mTemplateInfo = XMLManager.GetArmyTplt(mArmyInfo.armyId);
            mRedPoint.SetActive(false);
            if (UIManager.instance.m_squadState == SquadState.Embattle)
            {
                // In Embattle the red point needs a break template for breakNum + 1. Example:
                // breakNum 2 reads break template 3; if that template needs 10 items and the
                // player holds 12 and meets need_player_lv, the point shows.
                if (XMLManager.baseArmyBreakDS.HasTemplate(mArmyInfo.breakNum + 1))
                {
                    T_base_armybreak_Template armyBreakTpl = XMLManager.GetBaseArmyBreakDSTplt(mArmyInfo.breakNum + 1);
                    int num = GameManager.instrance.GetItemNum(mTemplateInfo.need_item);
                    if (num >= armyBreakTpl.need_item_num && GameManager.uInfo.level >= armyBreakTpl.need_player_lv)
                    {
                        mRedPoint.SetActive(true);
                    }
                }
            }
            mHeroIcon.spriteName = mTemplateInfo.head_pic;
            mHeroIcon.color = new Color(1, 1, 1);
            // The name colour follows breakNum through getColor.
            mName.color = UIManager.instance.getColor(mArmyInfo.breakNum);
            mName.fontSize = 25;
            ComTool.SetReplaceLabel(mName, 844, mTemplateInfo.name);
            if (UIManager.instance.m_squadState == SquadState.RelicAttack)
            {
                if (mArmyInfo.useType == (int)SoldierType.RELICATT)
                {
                    m_RelicSprite.spriteName = "remanetWar_att";
                    m_RelicSprite.gameObject.SetActive(true);
                }
                else if (mArmyInfo.useType == (int)SoldierType.RELICDEF)
                {
                    m_RelicSprite.spriteName = "remanetWar_def";
                    m_RelicSprite.gameObject.SetActive(true);
                }
            }
            else if (UIManager.instance.m_squadState == SquadState.RelicDefence)
            {
                if (mArmyInfo.useType == (int)SoldierType.RELICATT)
                {
                    m_RelicSprite.spriteName = "remanetWar_att";
                    m_RelicSprite.gameObject.SetActive(true);
                }
                else if (mArmyInfo.useType == (int)SoldierType.RELICDEF)
                {
                    m_RelicSprite.spriteName = "remanetWar_def";
                    m_RelicSprite.gameObject.SetActive(true);
                }
            }
            else if (UIManager.instance.m_squadState == SquadState.ArenaDefence)
            {
                int count = GameManager.instrance.m_arenaDefArmyUpList.Count;
                for (int i = 0; i < count; i++)
                {
                    if (mArmyInfo.armyId == GameManager.instrance.m_arenaDefArmyUpList[i].armyId)
                    {
                        battleFlag.SetActive(true);
                        break;
                    }
                }
            }
            else if (UIManager.instance.m_squadState == SquadState.LadderDefence)
            {
                int count = GameManager.instrance.m_ladderDefArmyUpList.Count;
                for (int i = 0; i < count; i++)
                {
                    if (mArmyInfo.armyId == GameManager.instrance.m_ladderDefArmyUpList[i].armyId)
                    {
                        battleFlag.SetActive(true);
                        break;
                    }
                }
            }
            else if (mArmyInfo.inLine == (int)LineUpPos.INLINE)
            {
                battleFlag.SetActive(true);
            }

            consume.text = mTemplateInfo.consume.ToString();
            consume.gameObject.SetActive(true);
            consumeActive.color = new Color(1, 1, 1);
            job.spriteName = UIManager.instance.GetAttackTypeIcon(mTemplateInfo.attact_type);
            job.gameObject.SetActive(true);

            // The army level goes through text template 2166.
            ComTool.SetReplaceLabel(mArmyLv, 2166, mArmyInfo.armyLv);
            mArmyLv.gameObject.SetActive(true);
            gameObject.name = mArmyInfo.armyId.ToString();
        }
        else
        {
            SetInfo(info.template);
            gameObject.name = info.template.id.ToString();
        }
    }
    /// <summary>
    /// 重载
    /// </summary>
    /// <param name="info"></param>
    public void SetInfo(T_base_army_Template info)
    {
        // Used for armies the player does not own: black icon and black consume sprite. The red
        // point shows when the held count of need_item reaches
        // GlobelManager.MAX_ARMY_NEED_CARD_NUM.
        iconType = 2;
        mArmyTemp = info;
        int num = GameManager.instrance.GetItemNum(info.need_item);
        if (num >= GlobelManager.MAX_ARMY_NEED_CARD_NUM)
        {
            mRedPoint.SetActive(true);
        }
        else
        {
            mRedPoint.SetActive(false);
        }
        mHeroIcon.spriteName = info.head_pic;
        mHeroIcon.color = new Color(0, 0, 0);
        mName.color = UIManager.instance.getColor(info.consume);
        mName.fontSize = 25;
        ComTool.SetReplaceLabel(mName, 844, info.name);
        battleFlag.SetActive(false);
        consume.text = info.consume.ToString();
        consume.gameObject.SetActive(true);
        consumeActive.color = Color.black;
        job.spriteName = UIManager.instance.GetAttackTypeIcon(info.attact_type);
        job.gameObject.SetActive(true);
        mArmyLv.gameObject.SetActive(false);
    }
    /// <summary>
    /// Army press and release work like PressHeroIcon, with two differences. Every state requires
    /// SquadArmyView.SelectArmy to be null before selecting, and placement goes through AddUpArmy
    /// instead of direct requests.
    /// </summary>
    private void PressArmyIcon(bool isPress)
    {
        if (isPress)
        {
            pressOut = false;
            if (mArmyInfo != null)
            {
                if (UIManager.instance.m_squadState == SquadState.RelicAttack)
                {
                    // Relic states pick up only armies whose useType is USEDEFAULT.
                    if (SquadArmyView.SelectArmy == null && mArmyInfo.useType == (int)SoldierType.USEDEFAULT)
                    {
                        SquadView.Instance.ShowArrow(true, false);
                        SquadArmyView.SelectArmy = mArmyInfo;
                        SquadView.Instance.squadArmyView.selectId = mArmyInfo.armyId;
                    }
                }
                else if (UIManager.instance.m_squadState == SquadState.RelicDefence)
                {
                    if (SquadArmyView.SelectArmy == null && mArmyInfo.useType == (int)SoldierType.USEDEFAULT)
                    {
                        SquadView.Instance.ShowArrow(true, false);
                        SquadArmyView.SelectArmy = mArmyInfo;
                        SquadView.Instance.squadArmyView.selectId = mArmyInfo.armyId;
                    }
                }
                else if (UIManager.instance.m_squadState == SquadState.ArenaDefence)
                {
                    if (SquadArmyView.SelectArmy == null)
                    {
                        // Arena defence skips armies whose armyId is already in the arena defence
                        // army list.
                        bool bFind = false;
                        int count = GameManager.instrance.m_arenaDefArmyUpList.Count;
                        for (int i = 0; i < count; i++)
                        {
                            if (mArmyInfo.armyId == GameManager.instrance.m_arenaDefArmyUpList[i].armyId)
                            {
                                bFind = true;
                                break;
                            }
                        }
                        if (!bFind)
                        {
                            SquadView.Instance.ShowArrow(true, false);
                            SquadArmyView.SelectArmy = mArmyInfo;
                            SquadView.Instance.squadArmyView.selectId = mArmyInfo.armyId;
                        }
                    }
                }
                else if (UIManager.instance.m_squadState == SquadState.LadderDefence)
                {
                    if (SquadArmyView.SelectArmy == null)
                    {
                        // Ladder defence skips armies whose armyId is already in the ladder
                        // defence army list.
                        bool bFind = false;
                        int count = GameManager.instrance.m_ladderDefArmyUpList.Count;
                        for (int i = 0; i < count; i++)
                        {
                            if (mArmyInfo.armyId == GameManager.instrance.m_ladderDefArmyUpList[i].armyId)
                            {
                                bFind = true;
                                break;
                            }
                        }
                        if (!bFind)
                        {
                            SquadView.Instance.ShowArrow(true, false);
                            SquadArmyView.SelectArmy = mArmyInfo;
                            SquadView.Instance.squadArmyView.selectId = mArmyInfo.armyId;
                        }
                    }
                }
                else
                {
                    if (SquadArmyView.SelectArmy == null)
                    {
                        if (mArmyInfo.inLine != (int)LineUpPos.INLINE)
                        {
                            SquadView.Instance.ShowArrow(true, false);
                            SquadArmyView.SelectArmy = mArmyInfo;
                            SquadView.Instance.squadArmyView.selectId = mArmyInfo.armyId;
                        }
                    }
                }
            }
        }
        else
        {
            RaycastHit[] sphereHits = Physics.RaycastAll(UICamera.currentCamera.ScreenPointToRay(Input.mousePosition), Mathf.Infinity);
            bool isBattle = false;//判断位置是否点中
            foreach (RaycastHit hit in sphereHits)
            {
                // SelectArmy must be this icon's own record (reference equality), so only the icon
                // that started the selection can place it.
                if (sphereHits.Length > 0 && mArmyInfo != null && SquadArmyView.SelectArmy == mArmyInfo && hit.collider.gameObject.CompareTag("ClickModel"))
                {
                    int sitId = int.Parse(hit.collider.gameObject.name);
                    // While the special guide is open, only seat 1 is accepted; any other seat
                    // cancels the drop.
                    if (null != GuideManager.instance && GuideManager.instance.m_OpebSpecialGuide
                        && sitId != 1)
                    {
                        break;
                    }
                    SquadView.Instance.squadArmyView.AddUpArmy(mArmyInfo, sitId);
                    isBattle = true;
                    break;
                }
            }

            if (!isBattle)
            {
                SquadView.Instance.squadArmyView.selectId = 0;
            }
            // As with heroes, the selection, arrow and scroll list are always reset after a
            // release.
            SquadArmyView.SelectArmy = null;
            SquadView.Instance.ShowArrow(false, false);
            SquadView.Instance.squadArmyView.OpenScroll(true);
        }
    }
    /// <summary>
    /// Same flow as DragHero, using the army view's drag image and scroll list.
    /// </summary>
    private void DragArmy(GameObject obj, Vector2 v2)
    {
        if (mArmyInfo != null && pressOut)
        {
            SquadView.Instance.squadArmyView.DragArmyIcon(mHeroIcon.spriteName);
        }

        if (SquadView.Instance.squadArmyView.IsScrollOpen())
        {
            RaycastHit[] sphereHits = Physics.RaycastAll(UICamera.currentCamera.ScreenPointToRay(Input.mousePosition), Mathf.Infinity);
            bool isScroll = true;//判断位置是否点中
            foreach (RaycastHit hit in sphereHits)
            {
                if (sphereHits.Length > 0 && hit.collider.gameObject.name == "IconArea")
                {
                    isScroll = false;
                }
            }
            if (isScroll)
            {
                SquadView.Instance.squadArmyView.OpenScroll(false);
                pressOut = true;
            }
        }
    }
    /// <summary>
    /// Only resets the army panel and ends the dragged image.
    /// </summary>
    private void DragArmyEnd(GameObject obj)
    {
        SquadView.Instance.squadArmyView.ResetPanel();
        SquadView.Instance.squadArmyView.DragArmyIconEnd();
    }

    /// <summary>
    /// Returns early in the special guide, after a long press, outside Embattle, and at the listed
    /// guide steps. A short tap then selects the hero or army and starts the detail flow.
    /// </summary>
    private void ClickHeroIcon(GameObject obj)
    {
        if (GuideManager.instance.m_OpebSpecialGuide) { return; }
        // CancelInvoke on release does not reset isPressType, so after a press of 0.15 seconds or
        // more the click that follows still sees true and is ignored.
        if (this.isPressType) return;
        if (UIManager.instance.m_squadState != SquadState.Embattle) { return; }
        if (null != GuideManager.instance)
        {
            if (GuideManager.instance.m_OpenGuide || GuideManager.instance.m_OpebSpecialGuide)
            {
                if (GuideManager.instance.pathIndex == 14 && GuideManager.instance.stepIndex == 3
                    || (GuideManager.instance.pathIndex == 18 && GuideManager.instance.stepIndex == 4)
                    || GuideManager.instance.SpecialpathIndex == 3 || GuideManager.instance.SpecialpathIndex == 14
                    || GuideManager.instance.SpecialpathIndex == 15
                    )
                {
                    return;
                }
            }
        }
        // Heroes use the owned heroId, or the stored template id when there is no record, and set
        // funcState to ChooseHero.
        if (iconType == 1)
        {
            if (mHeroInfo != null)
            {
                UIManager.instance.selectId = mHeroInfo.heroId;
            }
            else
            {
                UIManager.instance.selectId = heroId;
            }
            UIManager.funcState = UIFunction.ChooseHero;
            // If SendOtcEmbat(false) returns true, only a log line is written; otherwise the skill
            // point message is requested.
            if (SquadView.Instance.squadOtcskillView.SendOtcEmbat(false))
            {
                Debug.Log("Send Otc ");
            }
            else
            {
                TcpSend.ReqPlayerSkillPointMsg((int)SkillState.SKILL_POINT);
            }
        }
        else
        {
            if (mArmyInfo != null)
            {
                // Owned armies store their uId and unowned ones their template id, so both id
                // kinds share selectId and selectArmyId.
                UIManager.instance.selectId = mArmyInfo.uId;
                UIManager.instance.selectArmyId = mArmyInfo.uId;
            }
            else
            {
                UIManager.instance.selectId = mArmyTemp.id;
                UIManager.instance.selectArmyId = mArmyTemp.id;
            }
            SquadView.Instance.squadArmyView.isSwitch = 1;
            if (SquadView.Instance.squadOtcskillView.SendOtcEmbat(false))
            {
                Debug.Log("Send Otc ");
            }
            else
            {
                // Opens UI_ArmyDetailPanel only when SendOtcEmbat(false) returns false.
                UIManager.instance.SetState(UIState.UI_ArmyDetailPanel, false);
            }
        }
    }

    private void ChangeType()
    {
        isPressType = true;
    }
    /// <summary>
    /// Times the press for ClickHeroIcon, then forwards it by iconType. Example: a release after
    /// 0.1 seconds cancels ChangeType before it runs, so the click proceeds; a release after 0.3
    /// seconds finds isPressType already true, so the click is ignored.
    /// </summary>
    private void PressIcon(GameObject obj, bool isPress)
    {
        if (isPress)
        {
            // Touch UI is switched on for the press and off again on release.
            UIManager.instance.SetTouchUI(true);
            isPressType = false;
            Invoke("ChangeType", 0.15f);
        }
        else
        {
            UIManager.instance.SetTouchUI(false);
            CancelInvoke("ChangeType");
        }

        // Forwarded after the timing logic, so isPressType is already reset when the press handler
        // runs.
        if (iconType == 1)
        {
            PressHeroIcon(isPress);
        }
        else
        {
            PressArmyIcon(isPress);
        }
    }

    /// <summary>
    /// Forwards drag events to the hero or army drag logic by iconType.
    /// </summary>
    private void DragIcon(GameObject obj, Vector2 v2)
    {
        if (iconType == 1)
        {
            DragHero(obj, v2);
        }
        else
        {
            DragArmy(obj, v2);
        }
    }
    /// <summary>
    /// Forwards drag end to the matching handler; a value other than 1 counts as army.
    /// </summary>
    private void DragIconEnd(GameObject obj)
    {
        if (iconType == 1)
        {
            DragHeroEnd(obj);
        }
        else
        {
            DragArmyEnd(obj);
        }
    }

}
