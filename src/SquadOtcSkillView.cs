/*
 * Lets the player choose up to three "otc" skills from the squad's first three heroes and place
 * them in three numbered active slots, then sends the choice to the server. All edits go to the
 * static working list tempOtcUpList, which InitLineUpList rebuilds from the stored list that
 * matches the current squad state. UpOtcSkill and DoSkillDown then add or remove entries, and
 * SendOtcEmbat writes the result back and sends it. Each add or remove clones an icon, removes the
 * clone's labels and animates it between the hero grid and the active slot. canClick blocks new
 * input until that tween chain finishes.
 */
using System.Collections.Generic;
using UnityEngine;

public class SquadOtcSkillView : MonoBehaviour
{
    /// <summary>
    /// Duration of the last scale step in the removal animation only.
    /// </summary>
    private const float SkillMoveTime = 0.15f;

    public List<OtcSkillActiveItem> activeOtcList = new List<OtcSkillActiveItem>();
    public List<UILabel> m_skillLevelList = new List<UILabel>();
    /// <summary>
    /// Local positions of the active slots, captured in Awake. They are the targets of the add
    /// flight, indexed by slot (site - 1).
    /// </summary>
    private Vector3[] activeItemPosArr = new Vector3[4];

    public bool canClick = true;

    public TweenPosition tweenPosExample;
    public TweenScale tweenScaleExample;

    /// <summary>
    /// Hero skill icons, indexed [hero rank, skill index]. They are the source of an add flight and
    /// the item shown again after a removal.
    /// </summary>
    public GameObject[,] skillItems = new GameObject[3, 3];


    private OtcSkillItem[] heroGrid = new OtcSkillItem[3];

    private GameObject flyObj;
    private GameObject showObj;
    /// <summary>
    /// Slot index for the add flight, or skill index for the removal. Read by the ItemEffect
    /// callbacks once the flight ends.
    /// </summary>
    private int moveIndex = -1;
    private Vector3 endPos = Vector3.zero;
    /// <summary>
    /// X positions indexed by skill index. Together with OrderPosArrY (indexed by hero rank) they
    /// give endPos for a removal flight.
    /// </summary>
    public float[] OrderPosArrX = new float[3];

    public float[] OrderPosArrY = new float[3];

    private Animation mUICamera;

    GameObject m_skillBookPanel;
    UIScrollView m_skillBookScrollView;

    /// <summary>
    /// Static, so the working selection is shared by every instance and outlives this view. hasInit
    /// decides whether InitPage rebuilds it.
    /// </summary>
    public static List<OtcSkillInfo> tempOtcUpList = new List<OtcSkillInfo>();
    [HideInInspector]
    public bool hasInit = false;
    /// <summary>
    /// Binds three hero grid items from children "Panel/Hero/0" to "/2" and records the slot
    /// positions. It then creates one skill-book item per hero data entry whose show is not 0.
    /// index counts only the created items, so skipped entries leave no gaps.
    /// </summary>
    void Awake()
    {
        int count = 3;
        for (int i = 0; i < count; i++)
        {
            heroGrid[i] = transform.FindChild("Panel/Hero/" + i).GetComponent<OtcSkillItem>();
        }
        for (int i = 0; i < activeOtcList.Count; i++)
        {
            activeItemPosArr[i] = activeOtcList[i].transform.localPosition;
        }

        m_skillBookPanel = transform.FindChild("SkillBookPanel").gameObject;
        m_skillBookScrollView = m_skillBookPanel.transform.FindChild("ItemList").GetComponent<UIScrollView>();

        Transform tableTransform = m_skillBookScrollView.transform.FindChild("Table");

        int index = 0;
        foreach (var item in XMLManager.heroDs.DataSet)
        {
            if (item.Value.show == 0)
            {
                continue;
            }
            var pItem = PoolManager.instrance.GetResource("UI_SkillBookItem", tableTransform);
            pItem.GetComponent<SkillBookItem>().Init(item.Value .id, index) ;
            index ++;
        }
        tableTransform.GetComponent<UITable>().repositionNow = true;

        UIEventListener.Get(transform.FindChild("Panel/BookBtn").gameObject).onClick = ShowSkillBook;
        UIEventListener.Get(m_skillBookPanel.transform.FindChild("CloseBtn").gameObject).onClick = CloseSkillBook;
    }

    /// <summary>
    /// The handler is registered under the enum member's name and removed in OnDisable, so a hidden
    /// view gets no skill-down events.
    /// </summary>
    void OnEnable()
    {
        NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_OtcSkillDown), DoSkillDown);
    }

    void OnDisable()
    {
        NotifyManager.RemoveEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_OtcSkillDown), DoSkillDown);
    }



    /// <summary>
    /// Rebuilds the working list but leaves hasInit unset. Each call until InitPage runs rebuilds
    /// it again and drops unsent edits.
    /// </summary>
    public void CheckOtcList()
    {
        if (!hasInit)
        {

            InitLineUpList();
        }
    }

    /// <summary>
    /// The working list is rebuilt only on the first call. Later calls keep edits made on this page
    /// and only refresh the hero grid and active slots.
    /// </summary>
    public void InitPage()
    {

        if (!hasInit)
        {

            InitLineUpList();
            hasInit = true;
        }
        if (UIManager.instance.m_squadState == SquadState.RelicAttack)
        {
            InitUpHeroSkill(GameManager.instrance.m_relicAttackHeroUpList);
        }
        else if (UIManager.instance.m_squadState == SquadState.RelicDefence)
        {
            InitUpHeroSkill(GameManager.instrance.m_relicDefHeroUpList);
        }
        else if (UIManager.instance.m_squadState == SquadState.ArenaDefence)
        {
            InitUpHeroSkill(GameManager.instrance.m_arenaDefHeroUpList);
        }
        else if (UIManager.instance.m_squadState == SquadState.LadderDefence)
        {
            InitUpHeroSkill(GameManager.instrance.m_ladderDefHeroUpList);
        }
        else
        {

            InitUpHeroSkill(GameManager.lineUpHeroList);
        }
        UpdateDataOtcSkill();
    }

    /// <summary>
    /// Only the first three heroes get a grid item, and a hero's rank is its index here. Grid items
    /// past the list length are hidden.
    /// </summary>
    void InitUpHeroSkill(List<HeroInfo> list)
    {
        int tCount = list.Count;
        for (int i = 0; i < 3; i++)
        {
            if (i < tCount)
            {
                heroGrid[i].gameObject.SetActive(true);
                heroGrid[i].InitHeroInfo(list[i], i);

            }
            else
            {
                heroGrid[i].gameObject.SetActive(false);
            }

        }
    }

    public void InitLineUpList()
    {
        if (UIManager.instance.m_squadState == SquadState.RelicAttack)
        {
            InitOtcInfo(GameManager.instrance.m_relicAttackOtcSkillUpList, ref GameManager.instrance.m_relicAttackHeroUpList);
        }
        else if (UIManager.instance.m_squadState == SquadState.RelicDefence)
        {
            InitOtcInfo(GameManager.instrance.m_relicDefOtcSkillUpList, ref GameManager.instrance.m_relicDefHeroUpList);
        }
        else if (UIManager.instance.m_squadState == SquadState.ArenaDefence)
        {
            InitOtcInfo(GameManager.instrance.m_arenaDefOtcSkillUpList, ref GameManager.instrance.m_arenaDefHeroUpList);
        }
        else if (UIManager.instance.m_squadState == SquadState.LadderDefence)
        {
            InitOtcInfo(GameManager.instrance.m_ladderDefOtcSkillUpList, ref GameManager.instrance.m_ladderDefHeroUpList);
        }
        else
        {
            InitOtcInfo(GameManager.otcSkillList, ref GameManager.lineUpHeroList);
        }
    }

    /// <summary>
    /// Each stored entry is copied field by field, so editing the working list leaves the stored
    /// list unchanged until SendOtcEmbat. heroRank is not copied. It is set to the position of the
    /// entry's hero in heroList: with heroes [A, B, C], a skill owned by B gets heroRank 1.
    /// </summary>
    void InitOtcInfo(List<OtcSkillInfo> otcList, ref List<HeroInfo> heroList)
    {
        int otcCount = otcList.Count;
        tempOtcUpList.Clear();
        for (int i = 0; i < otcCount; i++)
        {
            OtcSkillInfo temp = new OtcSkillInfo();
            temp.initSkillId = otcList[i].initSkillId;
            temp.site = otcList[i].site;
            temp.skillId = otcList[i].skillId;
            temp.heroId = otcList[i].heroId;
            if (temp != null)
            {

                tempOtcUpList.Add(temp);
            }
        }

        int size = 0;
        otcCount = heroList.Count;
        for (int i = 0; i < otcCount; i++)
        {
            for (int j = 0; j < tempOtcUpList.Count; j++)
            {
                if (heroList[i].heroId == tempOtcUpList[j].heroId)
                {
                    tempOtcUpList[j].heroRank = size;
                }
            }
            size++;
        }
    }

    /// <summary>
    /// 发送阵容协议 重组阵容
    /// </summary>
    public bool SendOtcEmbat(bool shallCheck = false)
    {
        // Before initialisation, nothing is sent and false is returned unless shallCheck forces
        // it.
        if (!hasInit && shallCheck == false)
        {
            return false;
        }
        if (UIManager.instance.m_squadState == SquadState.RelicAttack)
        {
            Debug.Log("遗迹天赋技能");
            GameManager.instrance.m_relicAttackOtcSkillUpList.Clear();
            for (int i = 0; i < tempOtcUpList.Count; i++)
            {
                OtcSkillInfo skillInfo = tempOtcUpList[i];
                GameManager.instrance.m_relicAttackOtcSkillUpList.Add(skillInfo);
            }
            // The three skill strings are reset to "0", then each entry writes
            // "initSkillId#heroId" at index site - 1. For example, site 2, initSkillId 501 and
            // heroId 7 give m_skills[1] = "501#7". A site outside 1 to 3 would index past the
            // array.
            int index = tempOtcUpList.Count;
            for (int i = 0; i < 3; i++)
            {
                GameManager.instrance.m_skills[i] = "0";
            }
            for (int i = 0; i < index; i++)
            {
                string skillStr = tempOtcUpList[i].initSkillId + "#" + tempOtcUpList[i].heroId;
                GameManager.instrance.m_skills[tempOtcUpList[i].site - 1] = skillStr;
            }
            TcpSend.ReqRelicwarEmbattle(GameManager.instrance.m_heros, GameManager.instrance.m_armys, GameManager.instrance.m_skills, 2, 0);
            // The special squad states always send and return false, even though the lineup
            // changes.
            return false;
        }
        else if (UIManager.instance.m_squadState == SquadState.RelicDefence)
        {
            Debug.Log("遗迹天赋技能");
            GameManager.instrance.m_relicDefOtcSkillUpList.Clear();
            for (int i = 0; i < tempOtcUpList.Count; i++)
            {
                OtcSkillInfo skillInfo = tempOtcUpList[i];
                GameManager.instrance.m_relicDefOtcSkillUpList.Add(skillInfo);
            }
            int index = tempOtcUpList.Count;
            for (int i = 0; i < 3; i++)
            {
                GameManager.instrance.m_skills[i] = "0";
            }
            for (int i = 0; i < index; i++)
            {
                string skillStr = tempOtcUpList[i].initSkillId + "#" + tempOtcUpList[i].heroId;
                GameManager.instrance.m_skills[tempOtcUpList[i].site - 1] = skillStr;
            }
            TcpSend.ReqRelicwarEmbattle(GameManager.instrance.m_heros, GameManager.instrance.m_armys, GameManager.instrance.m_skills, 2, UIManager.instance.m_relicSquadRelicId);
            return false;
        }
        else if (UIManager.instance.m_squadState == SquadState.ArenaDefence)
        {
            Debug.Log("竞技场天赋技能");
            GameManager.instrance.m_arenaDefOtcSkillUpList.Clear();
            for (int i = 0; i < tempOtcUpList.Count; i++)
            {
                OtcSkillInfo skillInfo = tempOtcUpList[i];
                GameManager.instrance.m_arenaDefOtcSkillUpList.Add(skillInfo);
            }
            int index = tempOtcUpList.Count;
            for (int i = 0; i < 3; i++)
            {
                GameManager.instrance.m_skills[i] = "0";
            }
            for (int i = 0; i < index; i++)
            {
                string skillStr = tempOtcUpList[i].initSkillId + "#" + tempOtcUpList[i].heroId;
                GameManager.instrance.m_skills[tempOtcUpList[i].site - 1] = skillStr;
            }
            TcpSend.ReqArenaEmbattle(GameManager.instrance.m_heros, GameManager.instrance.m_armys, GameManager.instrance.m_skills, 2, 1);
            return false;
        }
        else if (UIManager.instance.m_squadState == SquadState.LadderDefence)
        {
            Debug.Log("天梯天赋技能");
            GameManager.instrance.m_ladderDefOtcSkillUpList.Clear();
            for (int i = 0; i < tempOtcUpList.Count; i++)
            {
                OtcSkillInfo skillInfo = tempOtcUpList[i];
                GameManager.instrance.m_ladderDefOtcSkillUpList.Add(skillInfo);
            }
            int index = tempOtcUpList.Count;
            for (int i = 0; i < 3; i++)
            {
                GameManager.instrance.m_skills[i] = "0";
            }
            for (int i = 0; i < index; i++)
            {
                string skillStr = tempOtcUpList[i].initSkillId + "#" + tempOtcUpList[i].heroId;
                GameManager.instrance.m_skills[tempOtcUpList[i].site - 1] = skillStr;
            }
            TcpSend.ReqArenaEmbattle(GameManager.instrance.m_heros, GameManager.instrance.m_armys, GameManager.instrance.m_skills, 2, 2);
            return false;
        }

        // The normal path compares the working list with the stored list index by index. A
        // different count, or a different site or skillId at the same index, counts as a change.
        // The same skills in a different order are therefore also sent.
        int count = GameManager.otcSkillList.Count;
        bool flag = count != tempOtcUpList.Count ? true : false;
        for (int i = 0; i < count; i++)
        {
            if (count == tempOtcUpList.Count)
            {
                if (tempOtcUpList[i].site != GameManager.otcSkillList[i].site || tempOtcUpList[i].skillId != GameManager.otcSkillList[i].skillId)
                {
                    flag = true;
                    break;
                }
            }
            else
            {
                flag = true;
                break;
            }
        }
        if (flag)
        {
            // During guide path 4, the request also carries a progress record whose step comes
            // from the second guide entry of that path.
            if (GuideManager.instance.m_OpenGuide && GuideManager.instance.pathIndex == 4)
            {
                RecordNoviceProcess proce = new RecordNoviceProcess();
                proce.pathIndex = GuideManager.instance.pathIndex;
                proce.stepIndex = XMLManager.GetGuide(GuideManager.instance.pathIndex)[1].key_step;
                proce.type = 0;
                TcpSend.RequestOtcSkill(tempOtcUpList, proce);
            }
            else
            {
                TcpSend.RequestOtcSkill(tempOtcUpList);
            }
        }

        // True only when an update request was sent.
        return flag;
    }

    /// <summary>
    /// Each active slot i shows the entry whose site is i + 1, or is set to 0 (empty) when none has
    /// that site. If two entries share a site, the later one wins.
    /// </summary>
    public void UpdateDataOtcSkill()
    {
        for (int i = 0; i < activeOtcList.Count; i++)
        {
            bool flag = false;
            foreach (var item in tempOtcUpList)
            {
                if (item.site - 1 == i)
                {
                    activeOtcList[i].Init(item.skillId);
                    flag = true;
                }
            }
            if (!flag)
            {
                activeOtcList[i].Init(0);
            }
        }
    }






    /// <summary>
    /// Removes only the first working entry of the given hero. Neither the stored list nor the
    /// display is touched.
    /// </summary>
    public void UpdateSkillDown(params object[] args)
    {
        int heroId = (int)args[0];
        for (int i = 0; i < tempOtcUpList.Count; i++)
        {
            if (tempOtcUpList[i].heroId == heroId)
            {
                tempOtcUpList.RemoveAt(i);
                break;
            }
        }
    }

    /// <summary>
    /// Receives the removed skill's id and the active slot it occupied. rankSite and skillIndex
    /// fall back to 0 when no entry or grid skill matches. They decide where the icon flies back
    /// to, so they are read before the entries are removed.
    /// </summary>
    void DoSkillDown(params object[] args)
    {
        int skillId = (int)args[0];
        int activeItemIndex = (int)args[1];
        int rankSite = 0;
        int count = tempOtcUpList.Count;
        for (int i = 0; i < count; i++)
        {
            if (tempOtcUpList[i].skillId == skillId)
            {
                rankSite = tempOtcUpList[i].heroRank;
            }
        }
        int skillIndex = 0;
        for (int k = 0; k < 3; k++)
        {
            if (heroGrid[rankSite].skillIds[k] == skillId)
            {
                skillIndex = k;
                break;
            }
        }
        count = GameManager.otcSkillList.Count;
        // Only in the normal state is the stored entry also changed directly, by setting its site
        // to -1 to mark it as unplaced.
        for (int i = 0; i < count && UIManager.instance.m_squadState == SquadState.Normal; i++)
        {
            if (GameManager.otcSkillList[i].skillId == skillId)
            {
                GameManager.otcSkillList[i].site = -1;
                break;
            }
        }

        // ForEach walks a copy of the matching entries, so removing from the working list does
        // not change the list being walked.
        tempOtcUpList.FindAll(p => p.skillId == skillId).ForEach(p =>
            {

                if (p.skillId == skillId)
                {
                    tempOtcUpList.Remove(p);
                }
            });


        GetDownSkillInfo(rankSite, skillId, activeItemIndex, skillIndex);

        // Lowers the shown capacity by the skill's add_power, matching the increase made in
        // UpOtcSkill.
        SquadView.Instance.TempChangetCapacity(-XMLManager.GetSkilldetailedDSTplt(skillId).add_power);
        ItemEffect(false);


    }

    /// <summary>
    /// The return flight ends at column skillIndex and row rankSite. It starts from a clone of the
    /// active slot's icon, and the hidden grid icon in that cell is revealed when the flight ends.
    /// </summary>
    void GetDownSkillInfo(int rankSite, int id, int oriIndex, int skillIndex)
    {
        endPos.x = OrderPosArrX[skillIndex];
        endPos.y = OrderPosArrY[rankSite];
        SaveTempInfo(activeOtcList[oriIndex].gameObject, skillIndex, skillItems[rankSite, skillIndex].transform.parent, skillItems[rankSite, skillIndex].gameObject);
    }

    /// <summary>
    /// Maps Hero to 0 and HeroTwo to 1. Every other value maps to 2.
    /// </summary>
    int GetType(SquadSkillType skillType)
    {
        if (skillType == SquadSkillType.Hero)
        {
            return 0;
        }
        else if (skillType == SquadSkillType.HeroTwo)
        {
            return 1;
        }
        else
        {
            return 2;
        }
    }





    /// <summary>
    /// The clone starts at the source's world position. Its "Name" and "Lv" children are destroyed
    /// at once, so only the icon flies. A UIPanel of depth 14 is added so the clone draws above the
    /// panels. The world position is set again after reparenting and rescaling. Any tween copied
    /// from the source is disabled and restarted from the current value, so it cannot pull the
    /// clone back. Only one clone is tracked at a time.
    /// </summary>
    void SaveTempInfo(GameObject obj, int tIndex, Transform paren, GameObject tShowObj = null)
    {
        flyObj = Instantiate(obj, obj.transform.position, Quaternion.identity) as GameObject;
        if (flyObj.transform.FindChild("Name") != null)
        {
            GameObject name = flyObj.transform.FindChild("Name").gameObject;
            if (name != null)
            {
                DestroyImmediate(name);
            }
        }
        if (flyObj.transform.FindChild("Lv") != null)
        {
            GameObject lv = flyObj.transform.FindChild("Lv").gameObject;
            if (lv != null)
            {
                DestroyImmediate(lv);
            }
        }

        UIPanel tPanel = flyObj.AddComponent<UIPanel>();
        tPanel.depth = 14;
        flyObj.transform.parent = paren;
        flyObj.transform.localScale = Vector3.one;
        flyObj.transform.position = obj.transform.position;
        moveIndex = tIndex;
        showObj = tShowObj;
        if (flyObj.GetComponent<TweenPosition>() != null)
        {
            flyObj.GetComponent<TweenPosition>().enabled = false;
            flyObj.GetComponent<TweenPosition>().SetStartToCurrentValue();
        }
    }



    /// <summary>
    /// The request is refused with a message when input is blocked, when three skills are already
    /// placed, when the hero already has a skill placed, or when a placed skill has the same
    /// skillId / 100. 1203 and 1205 both give 12, so only one of them can be placed.
    /// </summary>
    public void UpOtcSkill(int skillId, int heroRankPos, HeroInfo heroInfo, int heroSkillIndex)
    {
        if (!canClick)
        {
            return;
        }
        if (tempOtcUpList.Count >= 3)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1146));
            return;
        }

        if (!CheckRepeatUp(heroInfo.heroId))
        {

            for (int i = 0; i < tempOtcUpList.Count; i++)
            {
                if ((skillId / 100) == (tempOtcUpList[i].skillId / 100))
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1237));
                    return;
                }
            }
            OtcSkillInfo tempOtc = new OtcSkillInfo();
            tempOtc.site = GetUpSite();
            tempOtc.skillId = skillId;
            // Keeps the skillId / 100 part and sets the last two digits to 01: 1205 becomes 1201.
            // SendOtcEmbat sends this value.
            tempOtc.initSkillId = (skillId / 100) * 100 + 1;
            tempOtc.heroRank = heroRankPos;
            tempOtc.heroId = heroInfo.heroId;
            tempOtcUpList.Add(tempOtc);
            // Marks the slot at index count - 1, which can differ from the slot at site - 1 that
            // the icon flies to.
            activeOtcList[tempOtcUpList.Count - 1].SetSkill(true);
            canClick = false;
            SquadView.Instance.TempChangetCapacity(XMLManager.GetSkilldetailedDSTplt(skillId).add_power);
            SaveTempInfo(skillItems[heroRankPos, heroSkillIndex].gameObject, tempOtc.site - 1, activeOtcList[0].transform.parent);
            heroGrid[heroRankPos].ChangeIconType(heroSkillIndex);
            ItemEffect(true);
        }
        else
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1236));
            return;
        }
    }

    bool CheckRepeatUp(int tHeroId)
    {
        for (int i = 0; i < tempOtcUpList.Count; i++)
        {
            if (tempOtcUpList[i].heroId == tHeroId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the lowest site from 1 to 3 that no entry uses. Sites {1, 3} give 2. It would return
    /// 4 with all three in use, but UpOtcSkill refuses a fourth entry before calling it.
    /// </summary>
    int GetUpSite()
    {
        int tempSite = 1;
        for (int i = 1; i <= 3; i++)
        {
            bool flag = false;
            for (int j = 0; j < tempOtcUpList.Count; j++)
            {
                if (tempOtcUpList[j].site == i)
                {
                    flag = true;
                    break;
                }
            }

            if (!flag)
            {
                return tempSite;
            }

            tempSite++;
        }
        return tempSite;
    }

    void PanelMoveEffect(SquadSkillType tSkillType, float moveTime)
    {
    }

    void SetOtcSkillItemInfo(float moveTime)
    {
    }

    /// <summary>
    /// Both directions chain three tweens: scale up to 1.3, move, then scale down. Each step starts
    /// from the previous one's onFinished. canClick turns true again only in the last callback, so
    /// a chain that never finishes keeps input blocked.
    /// </summary>
    public void ItemEffect(bool isUp)
    {
        canClick = false;
        if (isUp)
        {
            TweenScale tempTwScale = TweenScale.Begin(flyObj, 0.1f, new Vector3(1.3f, 1.3f, 1f));
            tempTwScale.animationCurve = tweenScaleExample.animationCurve;
            EventDelegate.Add(tempTwScale.onFinished, () =>
                {
                    // Moves to the slot position saved in Awake, in local space, because the clone
                    // was parented under the active slots.
                    TweenPosition temPos = TweenPosition.Begin(flyObj, 0.3f, activeItemPosArr[moveIndex]);
                    temPos.SetStartToCurrentValue();
                    temPos.animationCurve = tweenPosExample.animationCurve;
                    EventDelegate.Add(temPos.onFinished, () =>
                        {
                            TweenScale tempTw = TweenScale.Begin(flyObj, 0.1f, new Vector3(0.9f, 0.9f, 1f));
                            tempTw.animationCurve = tweenScaleExample.animationCurve;
                            // The camera animation is found once under the root's "Camera" child
                            // and cached for later plays.
                            if (mUICamera == null)
                            {
                                mUICamera = transform.root.FindChild("Camera").GetComponent<Animation>();
                            }
                            if (mUICamera != null)
                                mUICamera.Play();
                            EventDelegate.Add(tempTw.onFinished, () =>
                                {
                                    UpdateDataOtcSkill();
                                    // temPos sits on flyObj, so this destroys the clone.
                                    Destroy(temPos.gameObject);

                                    for (int i = 0; i < heroGrid.Length; i++)
                                    {
                                        heroGrid[i].RefrshHeroInfo();
                                    }
                                    canClick = true;

                                });
                            // The slot's effect starts when the move ends, alongside the final
                            // scale tween.
                            activeOtcList[moveIndex].GetComponent<OtcSkillActiveItem>().ShowSkillUpEffect();
                        });
                });
        }
        else
        {
            // The slot is emptied before the flight starts, because the working entry is already
            // gone.
            UpdateDataOtcSkill();
            TweenScale tempTwScale = TweenScale.Begin(flyObj, 0.1f, new Vector3(1.3f, 1.3f, 1f));
            tempTwScale.animationCurve = tweenScaleExample.animationCurve;
            EventDelegate.Add(tempTwScale.onFinished, () =>
                {
                    TweenPosition temPos = TweenPosition.Begin(flyObj, 0.3f, endPos);
                    temPos.SetStartToCurrentValue();
                    temPos.animationCurve = tweenPosExample.animationCurve;
                    EventDelegate.Add(temPos.onFinished, () =>
                        {
                            TweenScale tempTw = TweenScale.Begin(flyObj, SkillMoveTime, new Vector3(0.95f, 0.95f, 1f));
                            tempTw.animationCurve = tweenScaleExample.animationCurve;
                            EventDelegate.Add(tempTw.onFinished, () =>
                                {
                                    // Finds the hero grid item above the hidden icon's
                                    // grandparent, restores that skill's icon type, then shows the
                                    // original icon in place of the clone.
                                    OtcSkillItem otcItem = NGUITools.FindInParents<OtcSkillItem>(showObj.transform.parent.parent);
                                    otcItem.ChangeIconType(moveIndex);
                                    showObj.SetActive(true);
                                    Destroy(temPos.gameObject);

                                    for (int i = 0; i < heroGrid.Length; i++)
                                    {
                                        heroGrid[i].RefrshHeroInfo();
                                    }
                                    canClick = true;

                                });
                        });
                });
        }
    }

    /// <summary>
    /// Gives 30 or 330 degrees per axis, depending on direction. The first component comes from the
    /// y comparison. From (0,0) to (1,1), rorateY is 30 and rorateX is -30, wrapped to 330, giving
    /// (30, 330, 0).
    /// </summary>
    Vector3 GetRotateEugle(Vector3 fromV, Vector3 toV)
    {
        int rorateY = ((fromV.y < toV.y) ? 1 : -1) * 30;
        int rorateX = ((fromV.x < toV.x) ? -1 : 1) * 30;


        if (rorateY < 0)
        {
            rorateY = 360 + rorateY;
        }
        if (rorateX < 0)
        {
            rorateX = 360 + rorateX;
        }

        return new Vector3(rorateY, rorateX, 0);
    }

    /// <summary>
    /// The scroll position is reset each time the book opens, so it always starts at the top of the
    /// list.
    /// </summary>
    void ShowSkillBook(GameObject obj)
    {
        m_skillBookPanel.SetActive(true);
        m_skillBookScrollView.ResetPosition();
    }
    void CloseSkillBook(GameObject obj)
    {
        m_skillBookPanel.SetActive(false);
    }
}
