/*
 * Shows one skill icon with its name and level, shows the skill detail tip while the icon is
 * pressed, and hides the tip on release.
 */
using UnityEngine;

public class ArmyDetailSkillItem : MonoBehaviour {
	UISprite m_curSkillIcon;
	UILabel m_curSkillName;
	UILabel m_curSkillLv;

	public int m_skillId;
	T_base_skillcommon_Template m_skillcomTemp;


	void Awake() {
		m_curSkillIcon = transform.FindChild("Icon").GetComponent<UISprite>();
		m_curSkillName = transform.FindChild("Name").GetComponent<UILabel>();
		m_curSkillLv = transform.FindChild("Lv").GetComponent<UILabel>();
		
		UIEventListener.Get(m_curSkillIcon.gameObject).onPress = DoShowSkillDetail;
	}
	
	void DoShowSkillDetail(GameObject obj, bool press) {
		if(press) {
			//1为技能详情
			UIManager.instance.ShowMsgTips(m_skillId, false, 0, false, 0, string.Empty, 1);
		}
		else {
			GameManager.instrance.HideTip(ref UIManager.msgTipsObj);
		}
	}


	public void SetDate(int cur_skillid)
	{
		this.m_skillId = cur_skillid;
		this.transform.name = "" + cur_skillid;
		
		// The skill id encodes both template and level: 12305 reads common template 123 and shows
		// level 5.
		m_skillcomTemp = XMLManager.GetSkillCommonDSTplt(cur_skillid / 100);
		
		m_curSkillIcon.spriteName = m_skillcomTemp.pic;
		m_curSkillName.text = m_skillcomTemp.name; 
		m_curSkillLv.text = (cur_skillid % 100).ToString();
	}
}
