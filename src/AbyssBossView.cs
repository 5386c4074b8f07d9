/*
 * Shows a boss challenge panel built from fixed slot items found once in Awake. SetData fills the
 * skill, hero and army slots from the GameManager lineup lists, fills the bane slots from ids
 * parsed out of a string, reads the monster template for the labels, hp bar and challenge cost,
 * and chooses between the challenge button and the close tip. RefreshBack shows the panel again
 * and refills only the player's lineup, reusing the bane ids and template kept from the last
 * SetData. GetHeroAddition turns the number of lineup heroes found among the bane ids into a bonus
 * percentage. ClickChallenge reads the template, so SetData must run before a click.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class AbyssBossView : MonoBehaviour {
    UITable m_heroTable;
    UITable m_armyTable;
    UITable m_SkillTable;
    UITable m_baneTable;
    /// <summary>
    /// Slot items in the child order of each table's transform; slot i always shows entry i of its
    /// source list.
    /// </summary>
    List<FBMonsterItem> m_skillList = new List<FBMonsterItem>();
    List<FBMonsterItem> m_heroList = new List<FBMonsterItem>();
    List<FBMonsterItem> m_armyList = new List<FBMonsterItem>();
    List<FBMonsterItem> m_baneList = new List<FBMonsterItem>();
    UILabel suggestLevel;
    UILabel challengeCost;
    UILabel killAward;
    UILabel attackAddition;
    UILabel AdditionLab;
    UILabel expSliderLab;
    UISlider expSlider;
    UISprite bossIcon;
    /// <summary>
    /// Hero ids parsed from the string passed to SetData; kept after it so RefreshBack can recount
    /// the bonus.
    /// </summary>
    List<int> baneList = new List<int>();
    T_base_exploremonster_Template tt;
    int currentSiteId;
    /// <summary>
    /// Per-hero bonus read from config on first use and then cached; a value of 0 counts as not yet
    /// loaded.
    /// </summary>
    int addMilli;
    GameObject challengeBtn;
    GameObject closeTip;

    public bool showFirst = false;
    int mMapType;
    void Awake() {
        m_heroTable = transform.FindChild("Panel/HeroList").GetComponent<UITable>();
        m_armyTable = transform.FindChild("Panel/ArmyList").GetComponent<UITable>();
        m_SkillTable = transform.FindChild("Panel/SkillList").GetComponent<UITable>();
        m_baneTable = transform.FindChild("Panel/baneList").GetComponent<UITable>();

        suggestLevel = transform.FindChild("Panel/suggestLevel").GetComponent<UILabel>();
        challengeCost = transform.FindChild("Panel/cost").GetComponent<UILabel>();
        killAward = transform.FindChild("Panel/award").GetComponent<UILabel>();
        attackAddition = transform.FindChild("Panel/FreeTimes").GetComponent<UILabel>();
        bossIcon = transform.FindChild("Panel/BOSS").GetComponent<UISprite>();
        AdditionLab = transform.FindChild("Panel/tipLabel").GetComponent<UILabel>();

        expSlider = transform.FindChild("Panel/Slider").GetComponent<UISlider>();
        expSliderLab = transform.FindChild("Panel/Slider/Num").GetComponent<UILabel>();

        challengeBtn = transform.FindChild("Panel/ChallegeBtn").gameObject;
        closeTip = transform.FindChild("Panel/closeTip").gameObject;

        m_skillList.Clear();
        m_heroList.Clear();
        m_armyList.Clear();
        m_armyList.Clear();

        // Each table child adds one slot, so the slot count equals the child count set up in the
        // prefab.
        foreach (Transform t in m_SkillTable.transform) {
            m_skillList.Add(t.GetComponent<FBMonsterItem>());
        }
        foreach (Transform t in m_heroTable.transform) {
            m_heroList.Add(t.GetComponent<FBMonsterItem>());
        }
        foreach (Transform t in m_armyTable.transform) {
            m_armyList.Add(t.GetComponent<FBMonsterItem>());
        }
        foreach (Transform t in m_baneTable.transform) {
            m_baneList.Add(t.GetComponent<FBMonsterItem>());
        }
        // Asks each table to lay out its children again now that the slots are gathered.
        m_armyTable.repositionNow = true;
        m_SkillTable.repositionNow = true;
        m_heroTable.repositionNow = true;
        showFirst = false;
    }

    // Use this for initialization
    void Start() {
        UIEventListener.Get(transform.FindChild("Panel/changeEmbattle").gameObject).onClick = ClickChangeEmbattle;
        UIEventListener.Get(challengeBtn).onClick = ClickChallenge;
        UIEventListener.Get(transform.FindChild("Panel/CloseBtn").gameObject).onClick = ClickClose;
    }

    /// <summary>
    /// Example for each slot loop: with 3 skills and 5 skill slots, slots 0 to 2 get the skill ids
    /// and slots 3 and 4 get 0; list entries beyond the slot count are not shown.
    /// </summary>
    public void SetData(string baneStr, int monsterId, int siteId, int currHp, bool canChallenge,int mapType) {
        currentSiteId = siteId;
        mMapType = mapType;
        // Sorts the skill list before indexing so slot order follows the sorted order.
        UIManager.instance.SortOtcSkillList();
        int max = m_skillList.Count;
        for (int i = 0; i < max; i++) {
            if (i < GameManager.otcSkillList.Count) {
                m_skillList[i].SetSkillData(GameManager.otcSkillList[i].skillId);
            }
            else {
                m_skillList[i].SetSkillData(0);
            }
        }
        max = m_heroList.Count;
        for (int i = 0; i < max; i++) {
            if (i < GameManager.lineUpHeroList.Count) {
                m_heroList[i].SetHeroData(GameManager.lineUpHeroList[i].heroId);
            }
            else {
                m_heroList[i].SetHeroData(0);
            }
        }
        max = m_armyList.Count;
        for (int i = 0; i < max; i++) {
            if (i < GameManager.lineUpArmyList.Count) {
                m_armyList[i].SetArmyData(GameManager.lineUpArmyList[i].armyId);
            }
            else {
                m_armyList[i].SetArmyData(0);
            }
        }
        baneList.Clear();
        // The parsed list replaces the field and is what GetHeroAddition counts against.
        baneList = MyTool.GetXmlChild(baneStr);
        max = m_baneList.Count;
        for (int i = 0; i < max; i++) {
            if (i < baneList.Count) {
                m_baneList[i].SetHeroData(baneList[i]);
            }
            else {
                m_baneList[i].SetHeroData(0);
            }
        }
        tt = XMLManager.GetExploreMonster(monsterId);
        suggestLevel.text = tt.level.ToString();
        challengeCost.text = tt.attack_cost.ToString();
        killAward.text = tt.heart_value.ToString();
        // This text is replaced by the bonus percentage in GetHeroAddition on the next line.
        attackAddition.text = tt.level.ToString();
        bossIcon.spriteName = tt.icon;
        GetHeroAddition();

        // Total hp comes from the first entry of the instance monster's info for this template,
        // used to look up the monster template.
        int instanceMonsterId = XMLManager.GetInstanceMonster(tt.id).monster_info[0][0];
        int totalHp = (int)XMLManager.GetMonsterTplt(instanceMonsterId).init_life;
        Debug.Log("totalHp " + totalHp);
        // Fraction of hp left, e.g. currHp 300 of totalHp 1200 gives 0.25 and the label
        // "300/1200".
        expSlider.value = ((float)currHp) / (float)totalHp;
        expSliderLab.text = currHp.ToString() + "/" + totalHp.ToString();
        showFirst = false;
        // Exactly one of the close tip and the challenge button is shown.
        closeTip.SetActive(!canChallenge);
        challengeBtn.SetActive(canChallenge);
    }

    /// <summary>
    /// Bane slots, labels and hp bar are left as SetData set them; only lineup-dependent slots and
    /// the bonus are recomputed.
    /// </summary>
    public void RefreshBack() {
        gameObject.SetActive(true);
        UIManager.instance.SortOtcSkillList();
        int max = m_skillList.Count;
        for (int i = 0; i < max; i++) {
            if (i < GameManager.otcSkillList.Count) {
                m_skillList[i].SetSkillData(GameManager.otcSkillList[i].skillId);
            }
            else {
                m_skillList[i].SetSkillData(0);
            }
        }
        max = m_heroList.Count;
        for (int i = 0; i < max; i++) {
            if (i < GameManager.lineUpHeroList.Count) {
                m_heroList[i].SetHeroData(GameManager.lineUpHeroList[i].heroId);
            }
            else {
                m_heroList[i].SetHeroData(0);
            }
        }
        max = m_armyList.Count;
        for (int i = 0; i < max; i++) {
            if (i < GameManager.lineUpArmyList.Count) {
                m_armyList[i].SetArmyData(GameManager.lineUpArmyList[i].armyId);
            }
            else {
                m_armyList[i].SetArmyData(0);
            }
        }
        GetHeroAddition();
        showFirst = false;
    }

    void GetHeroAddition() {
        int heroNum = 0;
        // Each bane id counts at most once because of the break, even if it matched several lineup
        // entries.
        for (int i = 0; i < baneList.Count; i++) {
            for (int j = 0; j < GameManager.lineUpHeroList.Count; j++) {
                if (baneList[i] == GameManager.lineUpHeroList[j].heroId) {
                    heroNum++;
                    break;
                }
            }
        }
        if (addMilli == 0) {
            addMilli = XMLManager.GetBaseConfigDSTplt("ExploreHeroIncrease").config_value[0];
        }
        // Example: with a config value of 50 and 2 matching heroes, 2 * 50 * 0.1 shows "10%", and
        // the tip label gets the per-hero "5".
        attackAddition.text = (heroNum * addMilli * 0.1f).ToString() + "%";
        AdditionLab.text = string.Format(XMLManager.GetContentDSTplt(4776), (addMilli * 0.1f).ToString());
    }

    void ClickAutoEmbattle(GameObject obj) {

    }

    void ClickChangeEmbattle(GameObject obj) {
        // Sets the flag and squad state before the squad panel opens.
        GameManager.instrance.shallBossView = true;
        UIManager.instance.m_squadState = SquadState.Normal;
        // After SetState, m_lastPanel is expected to hold the squad panel, whose SquadView is then
        // set to the hero tab.
        UIManager.instance.SetState(UIState.UI_SquadPanel, false);
        UIManager.instance.m_lastPanel.GetComponent<SquadView>().SetTag(SquadTag.Hero);
    }

    void ClickChallenge(GameObject obj) {
        // Compares the player's action points with the template's cost, so tt must already be set
        // by SetData.
        if (GameManager.uInfo.action >= tt.attack_cost) {
            GameManager.instrance.abyssChallengeId = currentSiteId;
            // The site id and whether mapType was 1 are stored before the battle request is sent.
            GameManager.instrance.isBossChallenge = mMapType == 1;
            TcpSend.ReqExploreBattle(currentSiteId);
        }
        else {
            // With too few action points the panel hides and an event asks for the buy-action
            // view.
            gameObject.SetActive(false);
            NotifyManager.RaiseEventHandle(FunctionAction.Action_AbyssSecondView.ToString(), AbyssShowType.buyActionView);
        }
    }

    void ClickClose(GameObject obj) {
        gameObject.SetActive(false);
    }
}
