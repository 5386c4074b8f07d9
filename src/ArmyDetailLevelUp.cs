/*
 * Shows and counts down the level-up timer of the army held in GameManager.armyLevelUpTimeDic.
 * UpdateLevelUp copies that info, shows the time label only when that army is the selected icon,
 * and restarts the StartCountTime coroutine. On each fixed step the coroutine re-reads the shared
 * remaining time and pushes it to the label, to the exp bar on armDetailView, and to the cooldown
 * sprite that ArmyDetailIconItem.ShowUpCd registered. While the component is enabled, the speed-up
 * event subtracts GetSpeedTime() minutes from the copy and restarts the countdown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ArmyDetailLevelUp : MonoBehaviour {
	public UILabel leftTime;

	public ArmyDetail armDetailView;

	ArmyInfo m_info;
	/// <summary>
	/// Units differ between writers: UpdateLevelUp stores whole minutes elapsed, while the other
	/// writers store seconds.
	/// </summary>
	int lvupTime = 0;		//已经升级时间
	int needTime = 0; 		//升级所需时间

	T_base_exp_Template expTempl = new T_base_exp_Template();
	
	void OnEnable () {
		NotifyManager.AddEventHandle(FunctionAction.Action_ArmyLevelUpTime.ToString(), UpdateLevelState);
	}
	
	void OnDisable () {
		NotifyManager.RemoveEventHandle(FunctionAction.Action_ArmyLevelUpTime.ToString(), UpdateLevelState);
	}

	//刷新升级状态
	public void UpdateLevelUp () {
		if (GameManager.armyLevelUpTimeDic == null) {
			leftTime.gameObject.SetActive(false);
		} else {
			// GetInfo dereferences armyLevelUpTimeDic, so it is only called here, after the null
			// check above.
			m_info = GetInfo();
			if (GameManager.armyLevelUpTimeDic.armyId == ArmyDetailView.instance.mSelectIconId) {
				leftTime.gameObject.SetActive(true);
				leftTime.text = MyTool.TimeFormat ((int)m_info.armyLvTime, 3) ;
			} else {
				leftTime.gameObject.SetActive(false);
			}
			
			expTempl = XMLManager.GetBaseHeroexpDSTplt(m_info.armyLv);
			needTime = expTempl.army_need_time;
			if (m_info.armyLvTime > 0f) {
				// Elapsed minutes: with army_need_time 3600 and 1200 s left, this gives (3600 -
				// 1200) / 60 = 40.
				lvupTime = (expTempl.army_need_time - (int)m_info.armyLvTime)/60;
			} else {
				lvupTime = 0;
			}
			// Stops every coroutine on this component, including a running countdown, before the
			// fresh one starts.
			StopAllCoroutines();
			ArmyDetailView.instance.ShowArmyCdCircle(GameManager.armyLevelUpTimeDic.armyId);
			
			// Unity will not start a coroutine on an inactive GameObject, so the countdown is only
			// restarted while the parent is active in the hierarchy.
			if (transform.parent.gameObject.activeInHierarchy) {
				StopCoroutine("StartCountTime");
				StartCoroutine("StartCountTime");
			}
		}
	}
	//刷新倒计时显示
	public void UpdateTimeLable () {
		if (GameManager.armyLevelUpTimeDic != null && GameManager.armyLevelUpTimeDic.armyId == ArmyDetailView.instance.mSelectIconId) {
			leftTime.gameObject.SetActive(true);
		} else {
			leftTime.gameObject.SetActive(false);
		}
	}
	//刷新关闭倒计时
	public void CloseLeftTime(bool isOpen) {
		if (isOpen) {
			if (GameManager.armyLevelUpTimeDic != null && GameManager.armyLevelUpTimeDic.armyId == ArmyDetailView.instance.mSelectIconId) {
				leftTime.gameObject.SetActive(true);
			} else {
				leftTime.gameObject.SetActive(false);
			}
		} else {
			leftTime.gameObject.SetActive(false);
		}
	}

	public void UpdateLevelState(params object[] args)  //加速成功回调
	{
		if(m_info == null)  
			return;
		StopCoroutine("StartCountTime");   //关闭协程
		// Remaining seconds drop by GetSpeedTime() minutes, so 900 s left with a value of 10 gives
		// 300 s. At or below zero the time is clamped and the whole level-up state is refreshed.
		m_info.armyLvTime -= ArmySpeedUp.GetSpeedTime () * 60;
		if (m_info.armyLvTime <= 0f) {
			m_info.armyLvTime = 0f;
			UpdateLevelUp();
		}
		if (GameManager.armyLevelUpTimeDic != null) { 
			lvupTime = expTempl.army_need_time - (int)m_info.armyLvTime;
			armDetailView.UpdateExpSoleder(lvupTime, m_info.armyId);
		}
		StartCoroutine("StartCountTime"); //开启协程

	}
	
	IEnumerator StartCountTime()
	{
		float enterTime = 0f;
		float enterTime2 = 0f;
		while (GameManager.armyLevelUpTimeDic != null && GameManager.armyLevelUpTimeDic.armyLvTime > 0f) {
			// The copy is overwritten from the shared info on every step, so local changes such as
			// the speed-up subtraction last only until the shared value is read again.
			m_info.armyLvTime = GameManager.armyLevelUpTimeDic.armyLvTime;

			leftTime.text = MyTool.TimeFormat ((int)m_info.armyLvTime, 3);
			lvupTime = expTempl.army_need_time - (int)m_info.armyLvTime;
			armDetailView.UpdateExpSoleder(lvupTime, m_info.armyId);
			if (ArmyDetailView.instance.armyUpCd != null) {
				// The fill is the remaining fraction of the total time, for example 900 s of 3600
				// s gives 0.25.
				ArmyDetailView.instance.armyUpCd.fillAmount = m_info.armyLvTime/needTime;
			}
			// A whole-minute second spans many fixed steps, so minute marks and the end are logged
			// at most once every 2 seconds of game time.
			if (((int)(expTempl.army_need_time - m_info.armyLvTime) % 60 == 0 && Time.time - enterTime > 2f) ||  m_info.armyLvTime <= 0f) {
				if (m_info.armyLvTime < 0f)  {
					m_info.armyLvTime = 0f;
				}
				enterTime = Time.time;
				Debug.Log("lvtime "+lvupTime);
			}
			// The same 2-second throttle applies to the UpdateTime broadcast, keyed on remaining
			// time rather than elapsed time.
			if((int)(m_info.armyLvTime)%60 == 0 && Time.time - enterTime2 > 2f) {
				enterTime2 = Time.time;
				NotifyManager.RaiseEventHandle("UpdateTime", m_info.armyLvTime);    //刷新时间
			}
			yield return new WaitForFixedUpdate();
		}
		// Reached when the shared info is cleared or its time runs out.
		m_info.armyLvTime = 0f;
		leftTime.gameObject.SetActive(false);
	}

	//拷贝
	public ArmyInfo GetInfo()
	{
		// Makes a field-by-field snapshot, so later edits to m_info leave the shared info
		// untouched. Skills get new SkillInfo objects that carry only skillId.
		ArmyInfo temp = new ArmyInfo();
		ArmyInfo info = GameManager.armyLevelUpTimeDic;
		temp.armor = info.armor;
		temp.armyId = info.armyId;
		temp.attackDistance = info.attackDistance;
		temp.attackSpeed = info.attackSpeed;
		temp.attackFrequency = info.attackFrequency;
		temp.breakNum = info.breakNum;
		temp.dps = info.dps;
		temp.inLine = info.inLine;
		temp.life = info.life;
		temp.moveSpeed = info.moveSpeed;
		temp.siteId = info.siteId;
		temp.uId = info.uId;
		temp.defAbility = info.defAbility;
		temp.battlePow = info.battlePow;
		temp.resilienceLv = info.resilienceLv;
		temp.arpLv = info.arpLv;
		temp.hitLv = info.hitLv;
		temp.dodgeLv = info.dodgeLv;
		temp.criticaLv = info.criticaLv;
		temp.criticalEffectLv = info.criticalEffectLv;
		temp.parryLv = info.parryLv;
		temp.restore = info.restore;
		temp.hurtRefelectLv = info.hurtRefelectLv;
		temp.hitRestore = info.hitRestore;
		temp.attack = info.attack;
		temp.armyLvTime = info.armyLvTime;
		temp.armyLv = info.armyLv;
		
		List<SkillInfo> skillInfoList = new List<SkillInfo>();
		info.skillList.ForEach(p=> { 
			SkillInfo infoSk = new SkillInfo();
			infoSk.skillId = p.skillId;
			skillInfoList.Add(infoSk); });
		temp.skillList = skillInfoList;
		temp.armyStatus = info.armyStatus; //兵种是否需要升级图标
		return temp;
	}
}
