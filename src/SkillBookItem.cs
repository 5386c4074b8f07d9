/*
 * Shows one hero's portrait and talent-skill icons in a list row. Awake caches the sprites and
 * hooks press and drag-out events on each child of Skill. Init then fills them from the hero
 * template and stores each full skill id in its icon's name, so the press handler can parse it
 * back for the tip.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 英雄技能书物体
/// </summary>
public class SkillBookItem : MonoBehaviour {
    private UISprite m_bg;
    private UISprite m_heroIcon;
    private List<UISprite> m_skillIconList = new List<UISprite>();

    private void Awake() {
        m_bg = transform.FindChild("Bg").GetComponent<UISprite>();
        m_heroIcon = transform.FindChild("HeroIcon").GetComponent<UISprite>();
        Transform skillParent = transform.FindChild("Skill");
        foreach (Transform skill in skillParent) {
            // onPress fires with true on press and false on release; onDragOut hides the tip when
            // the pointer leaves the icon while held.
            UIEventListener.Get(skill.gameObject).onPress = DoShowSkillMsg;
            UIEventListener.Get(skill.gameObject).onDragOut = DoHideSkillMsg;
            m_skillIconList.Add(skill.GetComponent<UISprite>());
        }
    }

    /// <summary>
    /// 初始化英雄技能书物体信息
    /// </summary>
    public void Init(int heroId, int index) {
        // Even index uses common_black_bg and odd uses common_black_bg2, so neighbouring rows
        // alternate.
        this.m_bg.spriteName = index % 2 == 0 ? "common_black_bg" : "common_black_bg2";
        T_base_hero_Template template = XMLManager.GetHeroTplt(heroId);
        m_heroIcon.spriteName = template.head_pic;
        int count = template.talent_skills.Count;
        // talent_skills must not outnumber the children under Skill; icons past its count keep
        // their earlier sprite and name.
        for (int i = 0; i < count; i++) {
            // The common skill template is keyed by the id divided by 100, e.g. 12345 looks up
            // 123.
            m_skillIconList[i].spriteName = XMLManager.GetSkillCommonDSTplt(template.talent_skills[i] / 100).pic;
            m_skillIconList[i].name = template.talent_skills[i].ToString();
        }
    }

    /// <summary>
    /// 按下技能显示技能Tips
    /// </summary>
    private void DoShowSkillMsg(GameObject obj, bool ispress) {
        if (ispress) {
            UIManager.instance.ShowMsgTips(int.Parse(obj.name));
        } else {
            GameManager.instrance.HideTip(ref UIManager.msgTipsObj);
        }
    }

    /// <summary>
    /// 隐藏技能Tips
    /// </summary>
    private void DoHideSkillMsg(GameObject obj) {
        GameManager.instrance.HideTip(ref UIManager.msgTipsObj);
    }
}
