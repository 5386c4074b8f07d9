/*
 * Makes a head icon that acts in a battle according to the type given to SetHead. Types 0 to 3
 * show a hero, army or monster head, or a monster name label, and a click spawns the matching
 * model through DoShow. Type 4 shows a skill icon. Pressing it places a targeting indicator,
 * dragging moves the indicator and highlights targets, and releasing casts through CastSkill.
 * SetHeroSkill and SetMonsterSkill instead send a press to VirtualManager with a given skill id.
 * The targeting path shares state through BattleManager.outSide_Choose_Obj and outSide_Point,
 * GameManager.m_getOtcSkillAction, and targetListObjs.
 */
using UnityEngine;
using System.Collections.Generic;

public class VirtualHead : MonoBehaviour
{
	public UIAtlas atlasSkill;
	private UISprite m_head;

	/// <summary>
	/// Template id for the type; for type 4 it is a skill common template id.
	/// </summary>
	private int m_id;
	/// <summary>
	/// SetHead sets this to m_id * 100 + 10, so id 7 gives 710. SetHeroSkill and SetMonsterSkill
	/// overwrite it with their argument. CastSkill passes it to SetOutSideSkillInfos.
	/// </summary>
	private int skillId;
	private int m_type;
	private int attackType;
	public UILabel m_label;
	private T_base_skillcommon_Template tempSkillCom;
	/// <summary>
	/// Nearest model found while dragging a single-target skill, kept for CastSkill to use as the
	/// attack target.
	/// </summary>
	private GameObject m_SingleOtcObj;
	/// <summary>
	/// True when m_SingleOtcObj is on the side that the skill's hurt_type allows.
	/// </summary>
	private bool chooesTargetFlag;
	/// <summary>
	/// Set when the drag last rested on a model from the wrong side; CastSkill then shows text
	/// 6198, clears the flag and skips the cast.
	/// </summary>
	private bool m_TipFlag;
	/// <summary>
	/// Currently highlighted targets; each entry's selection color is switched off before the list
	/// is cleared or replaced.
	/// </summary>
	private List<GameObject> targetListObjs = new List<GameObject> ();
	/// <summary>
	/// Position used when the pointer maps to Vector3.zero; outside real-time battles, CastSkill
	/// refuses to cast while the indicator sits here.
	/// </summary>
	private Vector3 mfarVect3 = new Vector3 (10000, 0, 10000);
	public string showObjName;

	public void SetHead (int id, int type)
	{
		m_id = id;
		skillId = m_id * 100 + 10;
		m_type = type;
		m_head = GetComponent<UISprite> ();
		// Skill icons (type 4) use press and drag, so the press marks the start and the release
		// triggers the cast; every other type only reacts to a click.
		if (type != 4) {
			UIEventListener.Get (gameObject).onClick = DoShow;
		} else {
			UIEventListener.Get (gameObject).onPress = DoSkill;
			UIEventListener.Get (gameObject).onDrag = DoDrag;
			tempSkillCom = XMLManager.GetSkillCommonDSTplt (m_id);
		}
		gameObject.name = id.ToString ();
		if (type == 0) {
			m_head.spriteName = XMLManager.GetHeroTplt (id).head_pic;
			showObjName = XMLManager.GetHeroTplt (id).name;
		} else if (type == 1) {
			// Saved so DoShow can give long-range army units the ranged teammate AI.
			attackType = XMLManager.GetArmyTplt (id).attact_type;
			m_head.spriteName = XMLManager.GetArmyTplt (id).head_pic;
			showObjName = XMLManager.GetArmyTplt (id).name;
		} else if (type == 2) {
			m_head.spriteName = XMLManager.GetMonsterTplt (id).head_pic;
			showObjName = XMLManager.GetMonsterTplt (id).name;
		} else if (type == 3) {
			// Type 3 writes the monster's name into the label and leaves the sprite unchanged.
			m_label.text = XMLManager.GetMonsterTplt (id).name;
			showObjName = XMLManager.GetMonsterTplt (id).name;
		} else if (type == 4) {
			m_head.atlas = atlasSkill;
			m_head.spriteName = XMLManager.GetSkillCommonDSTplt (id).pic;
			showObjName = XMLManager.GetSkillCommonDSTplt (id).name;
		}
	}

	/// <summary>
	/// Only replaces the press handler; an onClick set earlier by SetHead stays in place.
	/// </summary>
	public void SetHeroSkill (int id)
	{
		skillId = id;
		UIEventListener.Get (gameObject).onPress = DoHeroSkill;
	}

	public void DoHeroSkill (GameObject button, bool isPress)
	{
		if (isPress)
			VirtualManager.instrance.ShowHeroSkill (skillId);
	}

	public void SetMonsterSkill (int id)
	{
		skillId = id;
		UIEventListener.Get (gameObject).onPress = DoMonsterSkill;
	}

	public void DoMonsterSkill (GameObject button, bool isPress)
	{
		if (isPress)
			VirtualManager.instrance.ShowMonsterSkill (skillId);
	}

	/// <summary>
	/// On press, the indicator depends on the skill. A single-target skill (is_initiatived 1) gets
	/// the single indicator. A Circle skill gets a uniform scale of find_R, and a Rect skill gets a
	/// scale of find_R on z only. Any other mode gets the unscaled circle. On release, the stored
	/// action casts and the indicator is hidden.
	/// </summary>
	public void DoSkill (GameObject button, bool isPress)
	{
		if (isPress) {
			if (tempSkillCom.is_initiatived == 1) {
				BattleManager.outSide_Choose_Obj = PoolManager.instrance.GetResource ("FX_single_outSide_skill");
			} else {
				if (tempSkillCom.find_mode == (int)SkillFindingMode.Circle) {
					BattleManager.outSide_Choose_Obj = PoolManager.instrance.GetResource ("FX_outSide_skill");
					BattleManager.outSide_Choose_Obj.transform.localScale = new Vector3 (tempSkillCom.find_R, tempSkillCom.find_R, tempSkillCom.find_R);
				} else if (tempSkillCom.find_mode == (int)SkillFindingMode.Rect) {
					BattleManager.outSide_Choose_Obj = PoolManager.instrance.GetResource ("FX_outSide_Judge");
					BattleManager.outSide_Choose_Obj.transform.localScale = new Vector3 (1, 1, tempSkillCom.find_R);
				} else {
					BattleManager.outSide_Choose_Obj = PoolManager.instrance.GetResource ("FX_outSide_skill");
				}
			}
			// A hit on the plane is flattened to y 0; a zero result is treated as a miss and moved
			// to mfarVect3.
			Vector3 destinVect = UITool.SetUIPointToWorld (Input.mousePosition, "Plane");
			if (destinVect == Vector3.zero) {
				destinVect = mfarVect3;
			} else {
				destinVect = new Vector3 (destinVect.x, 0, destinVect.z);
			}
			BattleManager.outSide_Point = destinVect;
			BattleManager.outSide_Choose_Obj.transform.localPosition = destinVect;
			// The lambda captures this icon, so the cast on release uses this icon's template and
			// targets, with isMyself at its default of true.
			GameManager.m_getOtcSkillAction = () => CastSkill();
		} else {
			BattleControl.instrance.CreateFlyTextInBattle ("投放: " + tempSkillCom.name);
			if (GameManager.m_getOtcSkillAction != null)
				GameManager.m_getOtcSkillAction ();
			// Hiding comes after the action because CastSkill reads outSide_Choose_Obj's position.
			GameManager.instrance.HideTip (ref BattleManager.outSide_Choose_Obj);
		}
	}

	/// <summary>
	/// Runs only while an indicator exists, moving it to the pointer and refreshing which targets
	/// are highlighted.
	/// </summary>
	public void DoDrag (GameObject button, Vector2 pos)
	{
		if (BattleManager.outSide_Choose_Obj) {
			Vector3 tempUIPointVect3 = UITool.SetUIPointToWorld (Input.mousePosition, "Plane");
			tempUIPointVect3 = new Vector3 (tempUIPointVect3.x, 0, tempUIPointVect3.z);
			if (tempUIPointVect3 == Vector3.zero) {
				tempUIPointVect3 = mfarVect3;
			}
			BattleManager.outSide_Point = tempUIPointVect3;
			BattleManager.outSide_Choose_Obj.transform.localPosition = tempUIPointVect3;
			// Single-target case. A nearest model on the wrong side sets the error tip and
			// m_TipFlag and clears the highlight. A model on the right side highlights it,
			// replacing any earlier target. With no model, the tip shows no error and the
			// highlight clears.
			if (tempSkillCom.is_initiatived == 1) {
				
				m_SingleOtcObj = BattleDataManager.FindNearTarget (BattleManager.instrance.allModels, BattleManager.outSide_Choose_Obj.transform.position);
				if (m_SingleOtcObj != null) {
					chooesTargetFlag = ChooseSigleTarget (m_SingleOtcObj, tempSkillCom.hurt_type);
					if (!chooesTargetFlag) {
						BattleManager.outSide_Choose_Obj.GetComponent<SingleOtcSkillTip> ().SetErrorTip (false);
						m_TipFlag = true;
						if (targetListObjs.Count != 0) {
							targetListObjs [0].GetComponent<Controller> ().SetOtcSelectColor (false);
							targetListObjs.Clear ();
						}
					} else {
						BattleManager.outSide_Choose_Obj.GetComponent<SingleOtcSkillTip> ().SetErrorTip (true);
						if (m_TipFlag) {
							m_TipFlag = false;
						}
						// In this mode the list holds at most one entry, so index 0 is always the
						// previously highlighted target.
						if (targetListObjs.Contains (m_SingleOtcObj)) {
							targetListObjs [0].GetComponent<Controller> ().SetOtcSelectColor (true);
						} else {
							if (targetListObjs.Count != 0) {
								targetListObjs [0].GetComponent<Controller> ().SetOtcSelectColor (false);
								targetListObjs.Clear ();
								targetListObjs.Add (m_SingleOtcObj);
								targetListObjs [0].GetComponent<Controller> ().SetOtcSelectColor (true);
							} else {
								targetListObjs.Add (m_SingleOtcObj);
								targetListObjs [0].GetComponent<Controller> ().SetOtcSelectColor (true);
							}
						}
					}	
				} else {
					BattleManager.outSide_Choose_Obj.GetComponent<SingleOtcSkillTip> ().SetErrorTip (true);
					if (m_TipFlag) {
						m_TipFlag = false;
					}
					if (targetListObjs.Count != 0) {
						targetListObjs [0].GetComponent<Controller> ().SetOtcSelectColor (false);
						targetListObjs.Clear ();
					}
				}
			} else {
				// Area skills rebuild the highlight set from the skill template's radius and
				// finding mode.
				FindTargetSetColor (tempSkillCom.id, tempUIPointVect3, tempSkillCom.find_mode);
			}
		}
	}


	/// <summary>
	/// Clears all highlights first. For a single-target skill, it skips the cast on a pending
	/// wrong-side tip or when there is no valid target. In the one exception, when BothPveCopter is
	/// true and WaitToAutoTime is 1, it falls back to the camera hero's current target. It then
	/// spawns the release effect at outSide_Point, plays its "_v" sound if sound is on and the clip
	/// exists, and passes the skill info to the effect.
	/// </summary>
	public void CastSkill (bool isMyself = true)
	{

		for (int i = 0; i < targetListObjs.Count; i++) {
			targetListObjs [i].GetComponent<Controller> ().SetOtcSelectColor (false);
		}
		if (tempSkillCom.is_initiatived == 1) {
			if (m_TipFlag) {
				BattleControl.instrance.CreateFlyTextInBattle (XMLManager.GetContentDSTplt (6198));
				m_TipFlag = false;
				return;
			}
			if (m_SingleOtcObj == null || !chooesTargetFlag) {
				if (GameManager.instrance.BothPveCopter () && BattleManager.instrance.WaitToAutoTime == 1) {
					if (CameraControl.currCameraHero != null && CameraControl.currCameraHero.GetComponent<Controller> ().target != null) {
						m_SingleOtcObj = CameraControl.currCameraHero.GetComponent<Controller> ().target.gameObject;
						chooesTargetFlag = ChooseSigleTarget (m_SingleOtcObj, tempSkillCom.hurt_type);
					}
					if (m_SingleOtcObj == null || !chooesTargetFlag)
						return;
				} else {
					return;
				}
			}
		}

		// Reads the indicator before DoSkill hides it, which is why the action is invoked first on
		// release.
		if (!GameManager.instrance.TypeRealTimeBattle () && BattleManager.outSide_Choose_Obj.transform.position == mfarVect3) {
			return;
		}

		GameObject Otc_castObj = PoolManager.instrance.GetResource ("Otc_" + tempSkillCom.release_effect);
		Otc_castObj.transform.localPosition = BattleManager.outSide_Point;
		if (GameManager.instrance.isOpenSound) {
			string soundName = tempSkillCom.release_effect + "_v";
			if (GameManager.Audios.ContainsKey (soundName)) {
				NGUITools.PlaySound (GameManager.Audios [soundName]);
			}
		}
		AttackTarget att = Otc_castObj.GetComponent<AttackTarget> ();
		if (att != null) {
			att.SetOutSideSkillInfos (skillId, isMyself, BattleManager.instrance.myWallUId, BattleManager.instrance.myWallHP);
			if (tempSkillCom.is_initiatived == 1)
				att.mTarget = m_SingleOtcObj;
		}
	}

	/// <summary>
	/// hurt_type 1 searches enemies, 2 heroes and 3 all models; any other value highlights nothing.
	/// The radius and mode come from the template.
	/// </summary>
	private void FindTargetSetColor (int mSkillId, Vector3 destinVect, int findModel)
	{
		if (XMLManager.baseSkillcommonDS.HasTemplate (mSkillId)) {
			T_base_skillcommon_Template temp = XMLManager.GetSkillCommonDSTplt (mSkillId);
			if (temp.hurt_type == 1) {
				SortTarget (BattleManager.instrance.enemys, destinVect, temp.find_R, temp.find_mode);
				
			} else if (temp.hurt_type == 2) {
				
				SortTarget (BattleManager.instrance.heros, destinVect, temp.find_R, temp.find_mode);
			} else if (temp.hurt_type == 3) {
				
				SortTarget (BattleManager.instrance.allModels, destinVect, temp.find_R, temp.find_mode);
			}
		}
	}



	/// <summary>
	/// Circle mode keeps targets within maxDistance; with find_R 3, a target 2.5 away is
	/// highlighted and one 3.5 away is not. Any mode other than Circle or Rect leaves the list
	/// empty.
	/// </summary>
	private void SortTarget (List<GameObject> listTarget, Vector3 destinVect, float maxDistance, int findModel)
	{
		for (int i = 0; i < targetListObjs.Count; i++) {
			targetListObjs [i].GetComponent<Controller> ().SetOtcSelectColor (false);
		}
		if (targetListObjs.Count != 0)
			targetListObjs.Clear ();
	   
		if (findModel == (int)SkillFindingMode.Circle) {
			for (int i = 0; i < listTarget.Count; i++) {
				if (Vector3.Distance (listTarget [i].transform.position, destinVect) <= maxDistance) {
					targetListObjs.Add (listTarget [i]);
					listTarget [i].GetComponent<Controller> ().SetOtcSelectColor (true);
				}
			}
		} else if (findModel == (int)SkillFindingMode.Rect) {
			// The list is replaced with JudgeInRect's result, measured around the indicator's
			// transform, not filled in place.
			targetListObjs = BattleDataManager.JudgeInRect (BattleManager.outSide_Choose_Obj.transform, maxDistance, listTarget, RectDirection.Center,4.5f);
			for (int i = 0; i < targetListObjs.Count; i++) {
				targetListObjs [i].GetComponent<Controller> ().SetOtcSelectColor (true);
			}
		}
	}

	/// <summary>
	/// Checks m_SingleOtcObj instead of target; both callers pass that same object. hurt_type 1
	/// requires an enemy, and any other value requires a hero.
	/// </summary>
	private bool ChooseSigleTarget (GameObject target, int hurt_type)
	{
		if (hurt_type == 1) {
			if (!BattleManager.instrance.enemys.Contains (m_SingleOtcObj)) {
				return false;
			}
		} else {
			if (!BattleManager.instrance.heros.Contains (m_SingleOtcObj)) {
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Spawns the pooled model_pic + "_fight" model. Heroes and army units appear at spawnerA
	/// rotated 180 degrees on y. Monsters appear at spawnerB[0], with boss monsters moved further
	/// along z.
	/// </summary>
	private void DoShow (GameObject go)
	{
		string modelName = string.Empty;
		if (m_type == 0) {
			modelName = XMLManager.GetHeroTplt (m_id).model_pic;
		} else if (m_type == 1) {
			modelName = XMLManager.GetArmyTplt (m_id).model_pic;
		} else if (m_type == 2 || m_type == 3) {
			modelName = XMLManager.GetMonsterTplt (m_id).model_pic;
		}
		modelName += "_fight";
		GameObject model = PoolManager.instrance.GetResource (modelName);
		Vector3 vect = CameraControl.instrance.spawnerA.position;
		Vector3 vectb = CameraControl.instrance.spawnerB [0].position;
		if (m_type == 0) {			
			Attribute attr = new Attribute ();
			T_base_hero_Template temp = XMLManager.GetHeroTplt (m_id);
			attr.heroId = m_id;
			attr.uId = m_id;
			attr.life = (int)temp.init_life;
			attr.attact = (int)temp.init_attack;
            // Template armor is divided by the sum of the first values of the two config entries.
            attr.armor = temp.init_armor / (XMLManager.GetBaseConfigDSTplt("arpRateParamA").config_value[0] + XMLManager.GetBaseConfigDSTplt("arpRateParamB").config_value[0]);
			attr.moveSpeed = temp.move_speed;
			attr.attactDis = temp.attack_dis;
			attr.attackFreq = 1;
			// Uses the first two template skills, each id offset by 79, so temp.skill needs at
			// least two entries.
			for (int i = 0; i < 2; i++) {
				SkillInfo info = new SkillInfo ();
				info.skillId = temp.skill [i] + 79;
				attr.skillList.Add (info);
			}
			// Dictionary.Add throws if this hero id is already a key in fightHeroDic.
			GameManager.fightHeroDic.Add (m_id, attr);
			VirtualManager.heroIndex++;
			model.GetComponent<Status> ().SaveStatus (attr, false,0);
            // halfLife halves the computed life after SaveStatus; for example, 1000 becomes 500.
            model.GetComponent<Status>().statusCal.life = (int)(model.GetComponent<Status>().statusCal.life * (VirtualManager.halfLife ? 0.5f : 1));
			model.GetComponent<HSkill> ().InitSkill (GameManager.fightHeroDic, false);
			model.tag = "Player";
			model.layer = LayerMask.NameToLayer ("Hero");
			model.GetComponent<AI> ().type = AIType.Teammates;
			model.GetComponent<Controller> ().isSync = true;
			model.GetComponent<Controller> ().auto = true;
			model.GetComponent<Controller> ().skillId = 0;
			BattleManager.instrance.ModelInit (model, vect, new Vector3 (0, 180, 0));
			VirtualView.instance.DeathLogic ();
			VirtualManager.instrance.hero = model;
		} else if (m_type == 1) {
			Attribute attr = new Attribute ();
			T_base_army_Template temp = XMLManager.GetArmyTplt (m_id);
			attr.life = (int)temp.init_life;
			attr.attact = (int)temp.init_attack;
			attr.armor = 0;
			attr.playerId = GameManager.uInfo.playerId;
			attr.type = 1;
			attr.critical = 0;
			attr.moveSpeed = temp.move_speed;
			attr.attackFreq = 1;
			attr.attactDis = temp.attack_dis;
			// The running armyIndex serves as both uId and dictionary key, so each click on the
			// same army adds a new entry.
			attr.uId = VirtualManager.armyIndex;
			GameManager.fightArmyDic.Add (VirtualManager.armyIndex, attr);
			VirtualManager.armyIndex++;
			model.GetComponent<Status> ().SaveStatus (attr, false,0);
            model.GetComponent<Status>().statusCal.life = (int)(model.GetComponent<Status>().statusCal.life * (VirtualManager.halfLife ? 0.5f : 1));
			model.GetComponent<HSkill> ().InitSkill (GameManager.fightArmyDic, false);
			model.tag = "Player";
			model.layer = LayerMask.NameToLayer ("Hero");
			model.GetComponent<AI> ().type = attackType == (int)AttackMode.Long ? AIType.TeammatesRange : AIType.Teammates;
			model.GetComponent<Controller> ().isSync = true;
			model.GetComponent<Status> ().SetUid (m_id);
			BattleManager.instrance.ModelInit (model, vect, new Vector3 (0, 180, 0));
			VirtualView.instance.DeathLogic ();
			VirtualManager.instrance.hero = model;
		} else if (m_type == 3 || m_type == 2) {
			model.GetComponent<AI> ().SetTarPos ();
			model.GetComponent<Controller> ().isSync = false;
			model.GetComponent<Controller> ().auto = true;
			model.GetComponent<Controller> ().skillId = 0;
			model.GetComponent<EnemyController> ().isFirstMove = true;
			model.GetComponent<EnemyController> ().isInGroup = true;
			// A boss gets the enemy teammate AI and moves along z, by 6 for id 999990 and by 3.5
			// otherwise. Other monsters stay at spawnerB[0].
			if (model.layer == LayerMask.NameToLayer ("Boss")) {
				model.GetComponent<Controller> ().ai.type = AIType.EnemyTeammates;
                if (m_id == 999990)
                    vectb = vectb + new Vector3(0, 0, 6);
                else
				    vectb = vectb + new Vector3 (0, 0, 3.5f);
			} else {
				model.GetComponent<Controller> ().ai.type = AIType.EnemySolider;
				vectb = CameraControl.instrance.spawnerB [0].position;
			}
			// Monsters use the id-based SaveStatus followed by UpdateOtherStatus, and life is
			// halved only after both.
			model.GetComponent<Status> ().SaveStatus (m_id, true);
			model.GetComponent<Status> ().UpdateOtherStatus ();
            model.GetComponent<Status>().statusCal.life = (int)(model.GetComponent<Status>().statusCal.life * (VirtualManager.halfLife ? 0.5f : 1));
			model.GetComponent<HSkill> ().InitSkill (m_id, false);
			BattleManager.instrance.ModelInit (model, vectb, Vector3.zero);
			VirtualView.instance.DeathMonsterLogic ();
			VirtualManager.instrance.monster = model;
		}
		BattleControl.instrance.CreateFlyTextInBattle ("投放: " + showObjName);
	}
}
