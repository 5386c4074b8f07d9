/*
 * Drives one skill slot button that shows a skill icon and sends a skill-down event when clicked.
 * Awake caches the Icon, Click and Bg children, Start wires the click, and Init assigns the skill
 * and its icon from the skill-common template. DoClick and ShowEffectUp both spawn a pooled effect
 * into the shared m_effect field, and a timed RemoveEffect recycles it two seconds later. Each
 * spawn first cancels any pending removal and recycles the current effect.
 */
using UnityEngine;
using System;


public class OtcSkillActiveItem : MonoBehaviour {
	/// <summary>
	/// Zero marks an empty slot: DoClick ignores clicks while it is zero.
	/// </summary>
	public int m_skillId;
	private UISprite m_icon;
	private GameObject m_clickObj;
	private bool m_isPress;
	private bool hasSkill;
	private OtcSkillInfo mSkillInfo;
	/// <summary>
	/// Holds at most one live pooled effect; whichever of DoClick or ShowEffectUp ran last owns it.
	/// </summary>
	private GameObject m_effect;
	private GameObject m_iconBg;

	public bool m_isDownSkill = true;

	void Awake(){
		m_icon = transform.FindChild ("Icon").GetComponent<UISprite>();
		m_clickObj = transform.FindChild ("Click").gameObject;
		m_iconBg = transform.FindChild ("Bg").gameObject;
	}

	void Start () {
		UIEventListener.Get (m_clickObj).onClick = DoClick;
	}

	private void DoClick(GameObject obj){
		if (m_skillId != 0) {
			// While the guide is open and pathIndex is below 18, a click only shows a fly text and
			// returns, so no event is raised and no effect plays.
			if(GuideManager.instance.m_OpenGuide)
			{
				if(GuideManager.instance.pathIndex<18)
				{
					UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(7012));
					return;
				}
			}
			// Recycle the previous effect and drop its pending timer before spawning a new one;
			// otherwise the old instance would leave m_effect unrecycled and the old timer would
			// remove the new effect early.
			CancelInvoke("RemoveEffect");
			RemoveEffect();
			// The event needs the squad view to exist and allow clicks, but the effect below plays
			// either way.
			if(SquadView.Instance!=null && SquadView.Instance.squadOtcskillView.canClick)
			{
				// The GameObject's name must parse as an integer and is sent as the slot number;
				// int.Parse throws FormatException on any other name.
				NotifyManager.RaiseEventHandle (Enum.GetName (typeof(FunctionAction), FunctionAction.Action_OtcSkillDown),m_skillId,int.Parse(name));
			}

			m_effect = PoolManager.instrance.GetResource("FX_Ui_ChangWaiJiNeng_Xia",m_iconBg.transform, LayerMask.NameToLayer("UI"));
			Invoke("RemoveEffect",2f);
		}
	}

	/// <summary>
	/// The template key is skill_id / 100, for example 10503 looks up 105. An unknown key hides the
	/// icon but keeps the id, and zero clears the id and disables the sprite. hasSkill becomes true
	/// only when a template is found.
	/// </summary>
	public void Init(int skill_id=0){
		hasSkill = false;
		if (skill_id != 0) {
			m_skillId = skill_id;
			if(XMLManager.baseSkillcommonDS.HasTemplate(skill_id / 100)){
                T_base_skillcommon_Template skillcommonTemplate = XMLManager.GetSkillCommonDSTplt(skill_id / 100);
				m_icon.spriteName = skillcommonTemplate.pic;
				hasSkill = true;
				m_icon.gameObject.SetActive(true);
				m_icon.enabled=true;
			}else{
				m_icon.enabled = false;
				m_icon.gameObject.SetActive(false);
			}
		}else{
			m_skillId = 0;
			m_icon.enabled=false;
		}
	}

	//取出来的技能 类型0：钻石 1：怒气 2：0CD
	public int GetSkillType()
	{
		// The slot name is the type: names 0 to 3 are returned as they are. Above 3, the
		// template's skill_type maps 3 to 0, 4 to 1 and anything else to 2; slot "5" holding a
		// skill_type 4 returns 1.
		int type = int.Parse (name);
		if (type > 3) 
		{
			int curType = XMLManager.GetSkillCommonDSTplt(m_skillId / 100).skill_type;

			if(curType == 3)
			{
				type = 0;
			}else if(curType == 4)
			{
				type = 1;
			}else
			{
				type = 2;
			}
		}

		return type;
	}

	public bool HasSkill()
	{
		return hasSkill;
	}

	public void SetSkill(bool getSkill)
	{
		// Overrides the flag only; the icon and m_skillId stay as Init left them.
		hasSkill = getSkill;
	}

	//技能上阵光效 0.1秒延迟
	public void ShowSkillUpEffect()
	{
		// Cancelling first means repeated calls within 0.1 seconds produce a single effect.
		CancelInvoke("ShowEffectUp");
		Invoke("ShowEffectUp",0.1f);
	}

	private void ShowEffectUp()
	{
		CancelInvoke("RemoveEffect");
		RemoveEffect();
		m_effect = PoolManager.instrance.GetResource("FX_Ui_ChangWaiJiNeng_Shang",m_icon.transform, LayerMask.NameToLayer("UI"));
		GameManager.instrance.PlaySound("Jinengshangzhen");

		// At guide path 4, step 3, placing a skill also closes the guide tip.
		if(GuideManager.instance.pathIndex == 4 && GuideManager.instance.stepIndex == 3)
		{
			GuideManager.instance.CloseTipObj(null);
		}

		Invoke("RemoveEffect",2f);
	}

	public void RemoveEffect()
	{
		// After the first recycle the field is null, so repeated calls do nothing.
		if (null != m_effect) 
		{
			PoolManager.instrance.RecycleResource(m_effect, false);
			m_effect = null;
		}
	}
}
