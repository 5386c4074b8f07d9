/*
 * Renders one army slot in the squad layout. A placed army shows name, icon, break count, combat
 * power, camp, level and skill icons, while an empty slot shows only the unborn view; SetInfo
 * picks between them by whether args carry an ArmyInfo. The unborn button and Change open the army
 * detail panel, the icon opens it for the current army's id, and pressing a skill icon shows or
 * hides its tip using the id kept in the icon's name.
 */
using UnityEngine;

/// <summary>
/// 布阵中的小兵
/// </summary>
public class SquadArmyItem : SquadItemBase {
    [HideInInspector]
    public ArmyInfo info;
    private GameObject m_skill;
    private UILabel m_break;
    private UILabel m_fight;

    private void Awake() {
        // DoAwake runs before the lookups below; inherited fields such as m_unBornBtn, m_skillList
        // and m_icon are used after it.
        DoAwake();
        m_skill = transform.FindChild("SkillAndCamp").gameObject;
        m_break = transform.FindChild("Born/Break").GetComponent<UILabel>();
        m_fight = transform.FindChild("Born/CombatEffect").GetComponent<UILabel>();
        m_camp = transform.FindChild("SkillAndCamp/Camp").GetComponent<UISprite>();
        for (int i = 0; i < GlobelManager.MAX_ARMY_SKILL_NUM; i++) {
            string path = "SkillAndCamp/Skill/" + i;
            UISprite skillCom = transform.FindChild(path).GetComponent<UISprite>();
            UIEventListener.Get(skillCom.gameObject).onPress = DoShowSkillDetail;
            m_skillList.Add(skillCom);
        }
        UIEventListener.Get(m_unBornBtn.gameObject).onClick = DoChoose;
        UIEventListener.Get(transform.FindChild("Born/Change").gameObject).onClick = DoChoose;
        UIEventListener.Get(transform.FindChild("Icon").gameObject).onClick = DoEnterDetail;
    }

    public override void DoChoose(GameObject go) {
        UIManager.instance.SetState(UIState.UI_ArmyDetailPanel);
    }

    public override void DoEnterDetail(GameObject go) {
        // With no army set, a tap on the icon does nothing; otherwise selectId is written before
        // SetState.
        if (info != null) {
            Debugger.Log(string.Format("浏览{0}小兵信息", info.armyId), "#00ff00");
            UIManager.instance.selectId = info.armyId;
            UIManager.instance.SetState(UIState.UI_ArmyDetailPanel, false);
        }
    }

    /// <summary>
    /// 为界面添加小兵信息
    /// </summary>
    /// <param name="args">0:ArmyInfo</param>
    public override void SetInfo(params object[] args) {
        ArmyInfo tInfo = null;
        // A null args array clears the slot; otherwise args[0] must be an ArmyInfo or null, as the
        // cast throws on any other type.
        if (args != null) {
            tInfo = (ArmyInfo)args[0];
        }
        this.info = tInfo;
        if (tInfo != null) {
            m_born.SetActive(true);
            m_unBorn.SetActive(false);
            m_skill.SetActive(true);
            m_icon.gameObject.SetActive(true);
            T_base_army_Template template = XMLManager.GetArmyTplt(tInfo.armyId);
            m_name.text = template.name;
            m_icon.mainTexture = GameManager.Texs["MideleArmyTexture"][template.head_pic];
            m_break.text = tInfo.breakNum.ToString();
            m_fight.text = tInfo.battlePow.ToString();
            m_camp.spriteName = "camp" + template.camp;
            for (int i = 0; i < GlobelManager.MAX_ARMY_SKILL_NUM; i++) {
                m_skillList[i].spriteName = XMLManager.GetSkillCommonDSTplt(template.skill[i] / 100).pic;
                // The stored id adds breakNum to the base skill id, e.g. skill 10201 with breakNum
                // 3 gives 10204, which DoShowSkillDetail later parses.
                m_skillList[i].name = (template.skill[i] + tInfo.breakNum).ToString();
            }
            m_lv.text = tInfo.armyLv.ToString();
        } else {
            m_unBorn.SetActive(true);
            m_born.SetActive(false);
            m_icon.gameObject.SetActive(false);
            m_skill.SetActive(false);
        }
    }

    /// <summary>
    /// 按下技能图标显示详细
    /// </summary>
    private void DoShowSkillDetail(GameObject obj, bool press) {
        if (press) {
            int temp = 0;
            // A name that is not a number leaves temp at 0; the tip shows only when the common
            // template keyed by temp/100 exists, e.g. 10204 checks 102.
            int.TryParse(obj.name, out temp);
            if (XMLManager.baseSkillcommonDS.HasTemplate(temp / 100)) {
                UIManager.instance.ShowMsgTips(temp);
            }
        } else {
            GameManager.instrance.HideTip(ref UIManager.msgTipsObj);
        }
    }
}
