/*
 * Picks which units a skill affects and returns their uIds. It reads the skill's template row from
 * XMLManager and the unit lists held by BattleManager.instrance (enemys and heros). GetHurtedArmy
 * and GetOtcHurtEnemyList choose a case from needTarget, is_initiatived, hurt_type, find_mode and
 * max_num. They then hand off to FindWithinTarget or to the shape tests: a distance circle, the
 * 120° cone in SectorCalculate, and the rectangles in the JudgeInRect methods, which rest on the
 * cross-product test in isINRect on the x/z plane. A max_num of -1 lifts the head-count cap
 * wherever the cap is checked.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class BattleDataManager {
	/// <summary>
	/// Length of the rectangle built by the private JudgeInRect overload. The public overload has a
	/// parameter with this same name, which hides this field, so that overload uses its own width
	/// argument instead.
	/// </summary>
	static float LineWeight = 100;
	/// <summary>
	/// Full opening of the cone in SectorCalculate, in degrees; a unit passes when it lies within
	/// half of this (60°) of the forward vector.
	/// </summary>
	static float angle = 120;
	/// <summary>
	/// Returns the uIds hit when mySelf casts the skill with tTarget as the chosen unit. The
	/// template row is looked up by skillId/100, so ids 10201 and 10299 share row 102. needTarget
	/// comes from the caster's own ActiveSkill for the given state. The nested branches turn the
	/// template flags into a FindMode for FindWithinTarget, or add one uId directly. A find_mode
	/// outside the listed values leaves the list empty.
	/// </summary>
	public static List<long> GetHurtedArmy(GameObject mySelf,GameObject tTarget,int skillId,RState state){
		List<long> hArmyList = new List<long> ();
		T_base_skillcommon_Template tSkillInfo = XMLManager.GetSkillCommonDSTplt (skillId/100);
		ActiveSkill skill = mySelf.GetComponent<Controller>().skill.GetSkillInfo(state);
		if (skill.needTarget){ // 对选中目标下手
			if (tSkillInfo.is_initiatived != 1) { // 主动技能
				if (tSkillInfo.hurt_type == 1) { // 对敌人
					if (tSkillInfo.find_mode == 0) {           // 没有范围的
						hArmyList = FindWithinTarget (FindMode.NoFindModelHurt, mySelf, tTarget, tSkillInfo);
					} 
					else if (tSkillInfo.find_mode == 1) { // 以目标为点，一定范围（圆）
						hArmyList = FindWithinTarget (FindMode.RoundTargetHurt, mySelf, tTarget, tSkillInfo);
					} else if (tSkillInfo.find_mode == 2) {    // 以自身为顶点的扇形面积里的
						hArmyList = FindWithinTarget (FindMode.SectorSelfHurt, mySelf, tTarget, tSkillInfo);
					} else if (tSkillInfo.find_mode == 3) {    // 以施法者为起点 ，以目标为终点长方形的区域
						hArmyList = FindWithinTarget (FindMode.LineInRectHurt, mySelf, tTarget, tSkillInfo);
					} else if (tSkillInfo.find_mode == 4) {    // 以施法者为中心，长方形的区域
						hArmyList = FindWithinTarget (FindMode.JudgeInRectHurt, mySelf, tTarget, tSkillInfo);
					} 
				} else { // 对选中目标帮助(一般是主角技能)
					if (tSkillInfo.find_mode == 0) {           // 没有范围的
						hArmyList = FindWithinTarget (FindMode.NoFindModelpfull, mySelf, tTarget, tSkillInfo);
					} 
					else if (tSkillInfo.find_mode == 1) { // 以目标为点，一定范围（圆）
						hArmyList = FindWithinTarget (FindMode.RoundTargetHelpfull, mySelf, tTarget, tSkillInfo);
					} else if (tSkillInfo.find_mode == 2) {    // 以自身为顶点的扇形面积里的
						hArmyList = FindWithinTarget (FindMode.SectorTargetHelpfull, mySelf, tTarget, tSkillInfo);           // （比如城墙可全体增加士气）
					}
				}  
			} else if (tTarget.name.Contains("YanShiZhiQiang")) {
				hArmyList.Add(tTarget.GetComponent<AttackTarget>().wallUId);
			}else if (tSkillInfo.hurt_type == (int)TargetType.toMaster && tTarget != null && !mySelf.CompareTag(tTarget.tag)) {
				long tID = 0;
				
				if(tSkillInfo.hurt_type == (int)TargetType.toEinemy) {
					GameObject target = AiManager.ReleaseSkill(tSkillInfo.skill_ai,mySelf,BattleManager.instrance.enemys,skillId);
					tID = target.GetComponent<Controller>().status.statusCal.uId;
				}else {
					GameObject target = AiManager.ReleaseSkill(tSkillInfo.skill_ai,mySelf,BattleManager.instrance.heros,skillId);
					tID = target != null ? target.GetComponent<Controller>().status.statusCal.uId : 0;
				}
				
				// A zero id means no unit came back from ReleaseSkill, so the chosen target's own
				// uId is used and this path still adds exactly one entry.
				if (tID == 0){
					Debug.LogWarning("skill find a null target !!!");
					hArmyList.Add(tTarget.GetComponent<Status>().statusCal.uId);
				}else {
					hArmyList.Add(tID);
				}
			}else if(tSkillInfo.hurt_type == (int)TargetType.toEinemy && tTarget != null)
			{
				GameObject target = AiManager.ReleaseSkill(tSkillInfo.skill_ai,mySelf,BattleManager.instrance.enemys,skillId);
				if (target != null) {
					hArmyList.Add (target.GetComponent<Controller> ().status.statusCal.uId);
				} else {
					hArmyList.Add(tTarget.GetComponent<Controller>().status.statusCal.uId);
				}
			}else { 
				// 对自己
				hArmyList.Add(tTarget.GetComponent<Status>().statusCal.uId);
			}

		} else {// 不需要目标 
			if(tSkillInfo.is_initiatived != 1){ // 主动技能
				if (tSkillInfo.hurt_type == (int)TargetType.toEinemy) { // 对敌人
					if (tSkillInfo.find_mode == 0) {           // 没有范围的
						hArmyList = FindWithinTarget (FindMode.NoFindModelHurt, mySelf, tTarget, tSkillInfo);          
					} else if (tSkillInfo.find_mode == 1) {      // 以自身为点，一定的范围（圆）的
						hArmyList = FindWithinTarget (FindMode.RoundSelfHurt, mySelf, tTarget, tSkillInfo);           
					} else if (tSkillInfo.find_mode == 2) { // 以自身为顶点的扇形面积里的
						hArmyList = FindWithinTarget (FindMode.SectorSelfHurt, mySelf, tTarget, tSkillInfo); 
					} else if (tSkillInfo.find_mode == 3) {    // 以施法者为起点 ，以目标为终点长方形的区域
						hArmyList = FindWithinTarget (FindMode.LineInRectHurt, mySelf, tTarget, tSkillInfo);
					} else if (tSkillInfo.find_mode == 4) {    // 以施法者为中心，长方形的区域
						hArmyList = FindWithinTarget (FindMode.JudgeInRectHurt, mySelf, tTarget, tSkillInfo);
					}
				}else { // 对目标帮助
					// A find_R of -1 together with a ranged find_mode takes this branch; only
					// modes 1 and 2 add units here.
					if(tSkillInfo.find_R == -1 && tSkillInfo.find_mode != 0){//对主角技能 单位初始化
						if(tSkillInfo.find_mode ==1){
							 // Writes 100 into find_R on the template object itself before the
							 // round search, so the change remains on that object after this call.
							 tSkillInfo.find_R = 100;  
							hArmyList = FindWithinTarget (FindMode.RoundSelfHelpfull, mySelf, tTarget, tSkillInfo);           
						}
						else if(tSkillInfo.find_mode ==2){
							hArmyList = FindWithinTarget (FindMode.SectorSelfHelpfull, mySelf, tTarget, tSkillInfo);  
						}
					}else{
				//玩家技能
					if (tSkillInfo.find_mode == 0) {           // 没有范围的
						hArmyList = FindWithinTarget (FindMode.NoFindModelpfull, mySelf, tTarget, tSkillInfo);          
					} else if (tSkillInfo.find_mode == 1) {      // 以自身为点，一定的范围（圆）的
						hArmyList = FindWithinTarget (FindMode.RoundSelfHelpfull, mySelf, tTarget, tSkillInfo);           
					} else if (tSkillInfo.find_mode == 2) { // 以自身为顶点的扇形面积里的
						hArmyList = FindWithinTarget (FindMode.SectorSelfHelpfull, mySelf, tTarget, tSkillInfo); 
					}
					}
				}  
			} else if(tSkillInfo.hurt_type == (int)TargetType.toMaster ){// 减益 对自身
					hArmyList.Add(mySelf.GetComponent<Status>().statusCal.uId);
			}else{ // 减益  对目标
				hArmyList.Add(tTarget.GetComponent<Status>().statusCal.uId);
			}
		}
		return hArmyList;
	}

	// 以某个对象为中心，指定范围里的所有对象
	public static List<long> FindWithinTarget (FindMode mType, GameObject applyer, GameObject target,T_base_skillcommon_Template skillInfo) {
		List<long> hArmyList = new List<long> ();
		GameObject centerObj = null;
		switch (mType) {
		// Distances are measured from the caster, but the target is added first and then skipped
		// in the loop. Example: max_num 3 gives the target plus the first two enemies, in list
		// order, within find_R of the caster.
		case FindMode.RoundSelfHurt:
			centerObj = applyer;
			hArmyList.Add(target.GetComponent<Status>().statusCal.uId);
			for (int i=0,trgetCount=BattleManager.instrance.enemys.Count; i<trgetCount;i++) {
				if (BattleManager.instrance.enemys[i] != target) {
					if (Distance(centerObj, BattleManager.instrance.enemys[i]) <= skillInfo.find_R) {
						if ((hArmyList.Count < skillInfo.max_num)||(skillInfo.max_num == -1)) {
							hArmyList.Add(BattleManager.instrance.enemys[i].GetComponent<Status>().statusCal.uId);
						}
					}
				}
			}
			break;
		case FindMode.RoundTargetHurt: // 策划已经和程序讨论现在将RoundSelfHurt字段换为RoundTargetHurt
			// Same as RoundSelfHurt except that distances are measured from the target, which is
			// listed first and skipped in the loop.
			centerObj = target;
			hArmyList.Add(centerObj.GetComponent<Status>().statusCal.uId);
			BattleManager.instrance.enemys.ForEach (delegate (GameObject p) {
				if (p.gameObject != centerObj) {			
					if (Distance (centerObj, p) <= skillInfo.find_R) {
						if ((hArmyList.Count < skillInfo.max_num) || (skillInfo.max_num == -1)) {
							hArmyList.Add (p.GetComponent<Status> ().statusCal.uId);
						}
					}
				}
			});
			break;
		// The caster's distance to itself is 0, so the caster is included whenever it is in the
		// heros list and the cap allows.
		case FindMode.RoundSelfHelpfull:            
			centerObj = applyer;
			BattleManager.instrance.heros.ForEach(delegate(GameObject p) {
				if (Distance(centerObj,p) <= skillInfo.find_R) {
					if ((hArmyList.Count < skillInfo.max_num)||(skillInfo.max_num == -1)) {
						hArmyList.Add(p.GetComponent<Status>().statusCal.uId);
					}
				}
			});
			break;
		case FindMode.RoundTargetHelpfull:           
			centerObj = applyer;
			BattleManager.instrance.heros.ForEach(delegate(GameObject p) {
				if (Distance(centerObj,p) <= skillInfo.find_R) {
					if ((hArmyList.Count < skillInfo.max_num)||(skillInfo.max_num == -1)) {
						hArmyList.Add(p.GetComponent<Status>().statusCal.uId);
					}
				}
			});

			break;
		// The sector modes fill hArmyList through the ref argument. Self or Target picks the
		// cone's apex, and Hurt or Helpfull picks the enemys or heros list.
		case FindMode.SectorSelfHurt:
			SectorCalculate(applyer,BattleManager.instrance.enemys,ref hArmyList,skillInfo);        
			break;
		case FindMode.SectorTargetHurt:
			SectorCalculate(target,BattleManager.instrance.enemys,ref hArmyList,skillInfo);
			break;
		case FindMode.SectorSelfHelpfull:
			SectorCalculate(applyer,BattleManager.instrance.heros,ref hArmyList,skillInfo);
			break;
		case FindMode.SectorTargetHelpfull:
			SectorCalculate(target,BattleManager.instrance.heros,ref hArmyList,skillInfo);
			break;
		// Forward rectangle from the caster with the default half-width of 4.5, giving a box 9
		// wide and 2 × find_R long, drawn from the enemy or hero list by hurt_type.
		case FindMode.JudgeInRectHurt:
			List<GameObject> tDamageGetList = new List<GameObject>();
			if(skillInfo.hurt_type == (int)TargetType.toEinemy){
				tDamageGetList = JudgeInRect(applyer.transform,skillInfo.find_R,BattleManager.instrance.enemys,RectDirection.Forward);
			}else{
				tDamageGetList = JudgeInRect(applyer.transform,skillInfo.find_R,BattleManager.instrance.heros,RectDirection.Forward);
			}
			tDamageGetList.ForEach(delegate(GameObject p) {
				hArmyList.Add(p.GetComponent<Status>().statusCal.uId);
			});
			break;
		// Same as JudgeInRectHurt but with a half-width of 1.5. For example, find_R 5 gives a 3 by
		// 10 strip ahead of the caster.
		case FindMode.LineInRectHurt:
			List<GameObject> tLineGetList = new List<GameObject>();
			if(skillInfo.hurt_type == (int)TargetType.toEinemy){
				tLineGetList = JudgeInRect(applyer.transform,skillInfo.find_R,BattleManager.instrance.enemys,RectDirection.Forward,1.5f);
			}else{
				tLineGetList = JudgeInRect(applyer.transform,skillInfo.find_R,BattleManager.instrance.heros,RectDirection.Forward,1.5f);
			}
			tLineGetList.ForEach(delegate(GameObject p) {
				hArmyList.Add(p.GetComponent<Status>().statusCal.uId);
			});
			break;
		case FindMode.LineInRectHelpfull:
			List<GameObject> getLineList = JudgeInRect(applyer.transform,skillInfo.find_R,BattleManager.instrance.heros,RectDirection.Forward,1.5f);
			getLineList.ForEach(delegate(GameObject p) {
				hArmyList.Add(p.GetComponent<Status>().statusCal.uId);
			});
			break;
		// Distance is not checked: the target comes first, then the other enemies in list order
		// until max_num is reached.
		case FindMode.NoFindModelHurt:
			hArmyList.Add(target.GetComponent<Status>().statusCal.uId);
			// A max_num of 1 skips the loop, leaving only the target.
			if (skillInfo.max_num > 1 || skillInfo.max_num == -1) {
				BattleManager.instrance.enemys.ForEach(delegate (GameObject p) {
					if (p != target) {
						if ((hArmyList.Count < skillInfo.max_num)||(skillInfo.max_num == -1)) {
							hArmyList.Add(p.GetComponent<Status>().statusCal.uId);
						}
					}
				});
			}
			break;
		case FindMode.NoFindModelpfull:
			hArmyList.Add(target.GetComponent<Status>().statusCal.uId);
			if (skillInfo.max_num > 1 || skillInfo.max_num == -1) {
				BattleManager.instrance.heros.ForEach(delegate (GameObject p) {
					if (p != target) {
						if ((hArmyList.Count < skillInfo.max_num)||(skillInfo.max_num == -1)) {
							hArmyList.Add(p.GetComponent<Status>().statusCal.uId);
						}
					}
				});
			}
			break;
		default:
			break;
		}
		return hArmyList;
	}
	// 以扇形计算
	public static void SectorCalculate(GameObject target,List<GameObject> listTart,ref List<long> hArmyList,T_base_skillcommon_Template tSkillInfo){
		Vector3 applyerVector = target.transform.forward;
		int tTargetCount = listTart.Count;
		if(tSkillInfo.hurt_type == (int)TargetType.toMaster){
			hArmyList.Add(target.GetComponent<Status>().statusCal.uId);
		}
		for (int i=0; i<tTargetCount; i++) {
			Transform targetPoint = listTart[i].transform;
			if (Vector3.Distance (target.transform.position, targetPoint.position) < tSkillInfo.find_R && (hArmyList.Count < tSkillInfo.max_num || tSkillInfo.max_num == -1)) {
				Vector3 tVect = targetPoint.position - target.transform.position;
				float tAngle = Vector3.Angle (tVect, applyerVector);
				if (tAngle < (angle*0.5f) && tAngle > (-(angle*0.5f))) {
					if (listTart[i] != target) {
						hArmyList.Add (targetPoint.GetComponent<Status> ().statusCal.uId);
					}
				}
			}
		}
	}
	/// <summary>
	/// Gathers uIds around the world point targetVect and appends to moveIdList the ones whose
	/// Controller has isNav set. When max_num is not 1, find_mode 1 takes units within find_R of
	/// the point, capped by max_num, and find_mode 4 takes every unit in a rectangle centred on
	/// BattleManager.outSide_Choose_Obj. For toBoth, heros are checked before enemies. When max_num
	/// is 1, getList[0] is used if present, else FindNearTarget. Other combinations return an empty
	/// list.
	/// </summary>
	public static List<long> GetOtcHurtEnemyList(Vector3 targetVect,int skillId,ref List<long> moveIdList,List<GameObject> getList){
		List<long> hArmyList = new List<long> ();
		List<long> moveList = new List<long> ();
		T_base_skillcommon_Template m_skillInfo = XMLManager.GetSkillCommonDSTplt(skillId/100);
		if (m_skillInfo.max_num != 1) {// 多人的技能      发射技能
			if(m_skillInfo.hurt_type == (int)TargetType.toEinemy){ //  发动者为玩家队伍
				if (m_skillInfo.find_mode == 1) {
					BattleManager.instrance.enemys.ForEach (delegate(GameObject p) {
						if (p.transform != null && Vector3.Distance (targetVect, p.transform.position) <= m_skillInfo.find_R
						    && (hArmyList.Count < m_skillInfo.max_num || m_skillInfo.max_num == -1)) {
							long tUid = p.GetComponent<Status> ().statusCal.uId;
							hArmyList.Add (tUid);
							if (p.GetComponent<Controller>().isNav) {
								moveList.Add (tUid);
							}
						}
					});
				} else if (m_skillInfo.find_mode == 4) { // 筛选技能
					// Centre rectangle 9 wide (4.5 each side) and find_R long, running half behind
					// and half ahead of the chosen object; no max_num cap applies here.
					List<GameObject> tGetList = JudgeInRect (BattleManager.outSide_Choose_Obj.transform,m_skillInfo.find_R,BattleManager.instrance.enemys,RectDirection.Center,4.5f);
					tGetList.ForEach (delegate(GameObject p) {
						long tUid = p.GetComponent<Status> ().statusCal.uId;
						hArmyList.Add (tUid);
						if (p.GetComponent<Controller>().isNav) {
							moveList.Add (tUid);
						}
					});
				}
			}else if(m_skillInfo.hurt_type == (int)TargetType.toMaster){ // 发动者为敌人
				if (m_skillInfo.find_mode == 1) {
				BattleManager.instrance.heros.ForEach (delegate(GameObject p) {
					if (p.transform != null && Vector3.Distance (targetVect, p.transform.position) <= m_skillInfo.find_R
					    && (hArmyList.Count < m_skillInfo.max_num || m_skillInfo.max_num == -1)) {
						long tUid = p.GetComponent<Status> ().statusCal.uId;
						hArmyList.Add (tUid);
						if (p.GetComponent<Controller>().isNav) {
							moveList.Add (tUid);
						}
					}
				});
				} else if (m_skillInfo.find_mode == 4) { // 筛选技能
					List<GameObject> tGetList = JudgeInRect (BattleManager.outSide_Choose_Obj.transform,m_skillInfo.find_R,BattleManager.instrance.heros,RectDirection.Center,4.5f);
					tGetList.ForEach (delegate (GameObject p) {
						long tUid = p.GetComponent<Status> ().statusCal.uId;
						hArmyList.Add (tUid);
						if (p.GetComponent<Controller>().isNav) {
							moveList.Add (tUid);
						}
					});
				}
			}else if(m_skillInfo.hurt_type == (int)TargetType.toBoth){
				if (m_skillInfo.find_mode == 4) { // 筛选技能
					List<GameObject> tGetList = JudgeInRect (BattleManager.outSide_Choose_Obj.transform,m_skillInfo.find_R,BattleManager.instrance.heros,RectDirection.Center,4.5f);
					tGetList.ForEach (delegate(GameObject p) {
						long tUid = p.GetComponent<Status> ().statusCal.uId;
						hArmyList.Add (tUid);
						if (p.GetComponent<Controller>().isNav) {
							moveList.Add (tUid);
						}
					});
					// Clear only empties the first result; the next line replaces the reference
					// with a fresh list from JudgeInRect.
					tGetList.Clear();
					tGetList = JudgeInRect (BattleManager.outSide_Choose_Obj.transform,m_skillInfo.find_R,BattleManager.instrance.enemys,RectDirection.Center,4.5f);
					tGetList.ForEach (delegate (GameObject p) {
						long tUid = p.GetComponent<Status> ().statusCal.uId;
						hArmyList.Add (tUid);
						if (p.GetComponent<Controller>().isNav) {
							moveList.Add (tUid);
						}
					});
				}
			}

		}else if (m_skillInfo.hurt_type == (int)TargetType.toEinemy) {// 单人技能                     施展技能
			// A supplied hit list takes priority. FindNearTarget returns the first enemy within
			// 1.2 of the point, or null, in which case nothing is added.
			GameObject target = getList.Count > 0 ? getList[0] : FindNearTarget (BattleManager.instrance.enemys, targetVect);
			if (target != null) {
				long tUid = target.GetComponent<Status>().statusCal.uId;
				hArmyList.Add(tUid);
				if(target.GetComponent<Controller>().isNav){
					moveList.Add(tUid);
				}
			}
		}else if(m_skillInfo.hurt_type == (int)TargetType.toMaster){// 单人技能
			GameObject target = getList.Count > 0 ? getList[0] : FindNearTarget (BattleManager.instrance.heros, targetVect);
			if (target != null) {
				long tUid = target.GetComponent<Status>().statusCal.uId;
				hArmyList.Add(tUid);
				if(target.GetComponent<Controller>().isNav){
					moveList.Add(tUid);
				}
			}
		}else if(m_skillInfo.hurt_type == (int)TargetType.toBoth){
			if (m_skillInfo.find_mode == 4) { // 筛选技能
				List<GameObject> tGetList = JudgeInRect (BattleManager.outSide_Choose_Obj.transform,m_skillInfo.find_R,BattleManager.instrance.heros,RectDirection.Center,4.5f);
				tGetList.ForEach (delegate(GameObject p) {
					long tUid = p.GetComponent<Status> ().statusCal.uId;
					hArmyList.Add (tUid);
					if (p.GetComponent<Controller>().isNav) {
						moveList.Add (tUid);
					}
				});
				tGetList.Clear();
				tGetList = JudgeInRect (BattleManager.outSide_Choose_Obj.transform,m_skillInfo.find_R,BattleManager.instrance.enemys,RectDirection.Center,4.5f);
				tGetList.ForEach (delegate (GameObject p) {
					long tUid = p.GetComponent<Status> ().statusCal.uId;
					hArmyList.Add (tUid);
					if (p.GetComponent<Controller>().isNav) {
						moveList.Add (tUid);
					}
				});
			}
		}
		// Entries are copied into the caller's list only after every branch has run; moveIdList
		// keeps its prior contents and gains these at the end.
		for (int i = 0, count = moveList.Count; i < count; i++) {
			moveIdList.Add (moveList[i]);
		}
		return hArmyList;
	}
	// 得到离指定点最近的距离
	public static GameObject FindNearTarget(List<GameObject> listTarget,Vector3 distanceVec){
		if (listTarget.Count == 0) {
			return null;
		}
		for (int i=0; i<listTarget.Count; i++) {
			if (Vector3.Distance (listTarget[i].transform.position, distanceVec) < 1.2f) {
				return listTarget[i];
			}
		}
		return null;
	}
	// 筛选技能
	public static GameObject FindNearTarget(List<GameObject> listTarget,Vector3 distanceVec,T_base_skillcommon_Template skillInfo){
		if (listTarget.Count == 0) {
			return null;
		}
		for (int i=0; i<listTarget.Count; i++) {
			if (Vector3.Distance (listTarget[i].transform.position, distanceVec) < 1.2f) {
				if(skillInfo.hurt_type == (int)TargetType.toEinemy && listTarget[i].layer != LayerMask.NameToLayer("Hero")){
					return listTarget[i];
				}else if (skillInfo.hurt_type == (int)TargetType.toMaster && listTarget[i].layer == LayerMask.NameToLayer("Hero")){
					return listTarget[i];
				}
			}
		}
		return null;
	}
	// 筛选技能
	public static List<GameObject> JudgeInRect(Transform applyer,float lineDistance ,List<GameObject> targetList,RectDirection mRectDirection,float LineWeight = 4.5f){
		Quaternion tQua = applyer.rotation;
		Vector3 pv1 = new Vector3();
		Vector3 pv2 = new Vector3();
		Vector3 pv3=new Vector3();
		Vector3 pv4=new Vector3();
		if (mRectDirection == RectDirection.Forward) {
			pv1 = applyer.position + tQua * Vector3.left * LineWeight;
			Debug.DrawLine (applyer.position, pv1, Color.red);
			pv2 = applyer.position + tQua * Vector3.right * LineWeight;
			Debug.DrawLine (applyer.position, pv2, Color.red);
			pv3 = pv1 + tQua * Vector3.forward * lineDistance * 2;
			pv4 = pv2 + tQua * Vector3.forward * lineDistance * 2;
		} else if (mRectDirection == RectDirection.Center) {
			pv1 = applyer.position + tQua * Vector3.back * (lineDistance/2) + tQua * Vector3.left * LineWeight;
			Debug.DrawLine (applyer.position, pv1, Color.red);
			pv2 = applyer.position + tQua * Vector3.back * (lineDistance/2) + tQua * Vector3.right * LineWeight;
			Debug.DrawLine (applyer.position, pv2, Color.red);
			pv3 = pv1 + tQua * Vector3.forward *  lineDistance;
			pv4 = pv2 + tQua * Vector3.forward * lineDistance;
		}
		// Debug.DrawLine draws only in the editor's scene view and does not affect the result.
		Debug.DrawLine (pv1, pv2, Color.green);
		Debug.DrawLine (pv1, pv3, Color.blue);
		Debug.DrawLine (pv2, pv4, Color.yellow);
		Debug.DrawLine (pv3, pv4, Color.white);
		List<GameObject> tList = new List<GameObject> ();
		for (int i = 0, tCount = targetList.Count; i < tCount; i++) {
			Vector3 targetPoint = targetList[i].transform.position;
			// The corners are passed in order around the rectangle (pv3, pv4, pv2, pv1), so that
			// the edge pairs isINRect compares are opposite sides.
			if (isINRect (targetPoint, pv3, pv4, pv2, pv1)) {
				tList.Add (targetList[i]);
			}
		}
		return tList;
	}
	// pve筛选技能
	public static void JudgeInRectInPVE(Transform applyer,float lineDistance , List<GameObject> targetList,ref List<GameObject> armyList){
		Quaternion tQua = applyer.rotation;
		Vector3 pv1 = applyer.position + tQua * Vector3.left * lineDistance;
		Debug.DrawLine (applyer.position, pv1, Color.red);
		Vector3 pv2 = applyer.position + tQua * Vector3.right * lineDistance;
		Debug.DrawLine (applyer.position, pv2, Color.red);
		Vector3 pv3 = pv1 + tQua * Vector3.forward * lineDistance * 2;
		Debug.DrawLine (pv1, pv3, Color.red);
		Vector3 pv4 = pv2 + tQua * Vector3.forward * lineDistance * 2;
		Debug.DrawLine (pv2, pv4, Color.red);
		Debug.DrawLine (pv3, pv4, Color.red);
		for (int i=0;i<BattleManager.instrance.enemys.Count;i++) {
			if(null != BattleManager.instrance.enemys[i] &&BattleManager.instrance.enemys[i].activeSelf){
				Vector3 targetPoint = BattleManager.instrance.enemys[i].transform.position;
				if (isINRect (targetPoint, pv3, pv4, pv2, pv1)) {
					armyList.Add (BattleManager.instrance.enemys [i]);
				}
			}
		}
	}
	// 筛选技能
	static void JudgeInRect(Transform applyer,float lineDistance ,ref List<long> armyList){
		Quaternion tQua = applyer.rotation;
		Vector3 pv1 = applyer.position + tQua * Vector3.left * lineDistance;
		Debug.DrawLine (applyer.position, pv1, Color.red);
		Vector3 pv2 = applyer.position + tQua * Vector3.right * lineDistance;
		Debug.DrawLine (applyer.position, pv2, Color.red);
		Vector3 pv3 = pv1 + tQua * Vector3.forward * LineWeight;
		Debug.DrawLine (pv1, pv3, Color.red);
		Vector3 pv4 = pv2 + tQua * Vector3.forward * LineWeight;
		Debug.DrawLine (pv2, pv4, Color.red);
		Debug.DrawLine (pv3, pv4, Color.red);
		for (int i=0;i<BattleManager.instrance.enemys.Count;i++) {
			Vector3 targetPoint = BattleManager.instrance.enemys [i].transform.position;
			if (isINRect (targetPoint, pv3, pv4, pv2, pv1)) {
				armyList.Add (BattleManager.instrance.enemys [i].GetComponent<Status> ().statusCal.uId);
			}
		}
	}
	/// <summary>
	/// Tests point against a rectangle in the x/z plane; y is ignored. For each pair of opposite
	/// edges, the point's two cross products must differ in sign or be zero, and both pairs must
	/// pass. Example on the square v0 (0,1), v1 (1,1), v2 (1,0), v3 (0,0): point (0.5,0.5) gives
	/// -0.5·0.5 on both pairs, so it is inside. Point (2,0.5) gives -2·-1 = 2 on the second pair,
	/// so it is outside. Points on an edge count as inside.
	/// </summary>
	static bool isINRect(Vector3 point,Vector3 v0,Vector3 v1,Vector3 v2,Vector3 v3){
		float x = point.x;
		float y = point.z;
		float x0 = v0.x;
		float y0 = v0.z;
		float x1 = v1.x;
		float y1 = v1.z;
		float x2 = v2.x;
		float y2 = v2.z;
		float x3 = v3.x;
		float y3 = v3.z;
		if (Multiply (x, y, x0, y0, x1, y1) * Multiply (x, y, x3, y3, x2, y2) <= 0
			&& Multiply (x, y, x3, y3, x0, y0) * Multiply (x, y, x2, y2, x1, y1) <= 0) {
				return true;
		}
		return false;
	}
	/// <summary>
	/// 2D cross product of (p1 - p0) and (p2 - p0). Its sign tells which side of the line p0→p2 the
	/// point p1 lies on, and zero means p1 is on that line.
	/// </summary>
	static float Multiply(float p1x, float p1y, float p2x, float p2y, float p0x, float p0y) 
	{
		return ((p1x - p0x) * (p2y - p0y) - (p2x - p0x) * (p1y - p0y));
	}
	/// <summary>
	/// Full 3D distance, so height differences count in the round modes, unlike the rectangle test,
	/// which uses x/z only.
	/// </summary>
	private static float Distance(GameObject obj1,GameObject obj2){
		return Vector3.Distance(obj1.transform.position,obj2.transform.position);   
	}
	private GameObject _enemyCatain;
	public bool shallFollw;
	/// <summary>
	/// Assigning a captain also sets shallFollw to true, even when the assigned value is null;
	/// nothing in this class sets it back to false.
	/// </summary>
	public GameObject enemyCaptain{
		get{ return _enemyCatain;}
		set{ _enemyCatain = value;shallFollw = true;}
	}

}
