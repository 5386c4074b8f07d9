/*
 * Drives one summon icon in the battle UI. A press checks the unit cap and morale, then takes a
 * pooled pointer icon and ground marker from the pool and, in some modes, sets up a spawner area.
 * A drag moves the ground marker onto the point hit under the pointer. A release works out a drop
 * point and hands it either to SpawnerAreaControl or to PutArmyInBattle/PutArmy, then recycles the
 * markers. The markers live in BattleManager statics, so only one summon drag is active at a time,
 * and SetInfo must run before any press because the press reads the template and cost it sets.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class HeadIcon : MonoBehaviour {

	private UISprite m_icon;
	private int id;
	private UILabel m_NeedPowerLable;
	private int m_NeenPower;
	/// <summary>
	/// Parking spot far off screen for hidden markers. On release, a pointer icon still exactly
	/// here together with a zero m_dragPos means no ground point was picked, so a default position
	/// is used.
	/// </summary>
	private Vector3 m_farVect3 = new Vector3(10000f, 0f, 10000f);
	/// <summary>
	/// Chosen ground point, or Vector3.zero when the pointer is not over a valid surface. Press
	/// resets it, DoDrag updates it, and release uses it as the drop point.
	/// </summary>
	private Vector3 m_dragPos;
	/// <summary>
	/// Set on press when placement is allowed and cleared on release, so each press places at most
	/// once. DoDrag does nothing while it is false.
	/// </summary>
	private bool m_canPut;

	private T_base_army_Template temp;

	/// <summary>
	/// After the first real-time-battle placement sets this, later PutArmyInBattle calls go to
	/// PutArmy. Nothing in this class resets it.
	/// </summary>
	bool flag;

	/// <summary>
	/// Reused buffer, cleared before each summon request so earlier entries are not resent.
	/// </summary>
	private List<SummonHelperPosInfo> sHerlerPosList = new List<SummonHelperPosInfo>();

	private List<Vector3> armyPosList = new List<Vector3> ();
	
	#region Mono

	void Awake() {
		// m_cd and m_halo are declared further down but are cached here along with the other child
		// widgets.
		m_icon = this.transform.FindChild("Icon").GetComponent<UISprite>();
		m_NeedPowerLable = this.transform.FindChild("NeedMorale").GetComponent<UILabel>();
		m_cd = this.transform.FindChild("CD").GetComponent<UISprite>();
		m_halo = this.transform.FindChild ("Kuang");
		UIEventListener.Get(m_icon.gameObject).onPress = DoSolider;
		UIEventListener.Get(m_icon.gameObject).onDrag = DoDrag; 
		if (GameManager.instrance.instanceId == 999999) {
			this.m_cd.enabled = false;
		}
	}
	#endregion


	
	#region Us
	/// <summary>
	/// Loads the template for this id and shows its portrait and morale cost. A halo value of 1
	/// shows the Kuang frame and any other value hides it. The frame is skipped if that child is
	/// absent.
	/// </summary>
	public void SetInfo(int id, int halo) {
		this.id = id;
		temp = XMLManager.GetArmyTplt(id);
		m_icon.spriteName = temp.head_pic;
		m_NeenPower = temp.consume;
		m_NeedPowerLable.text = m_NeenPower.ToString();
		if (null != m_halo) {
			if (halo == 1) {
				m_halo.gameObject.SetActive (true);			
			} else {
				m_halo.gameObject.SetActive (false);			
			}
		}
	}

	UISprite m_cd;
	Transform m_halo;
	/// <summary>
	/// Fill is the share of the cost still missing. For example, cost 10, power 6 and fill_amount
	/// 0.5 give (10 − 6.5) / 10 = 0.35. The overlay is hidden once power reaches the cost.
	/// </summary>
	public void SetIconColor(int allPower, float fill_amount = 0) { //CD
		if (allPower >= m_NeenPower) {
			this.m_cd.enabled = false;
			
		}
		else { //CD
			this.m_cd.enabled = true;
			m_cd.fillAmount = ((float)m_NeenPower - ((float)allPower + fill_amount)) / (float)m_NeenPower;
		}
	}

	bool isDrag = false;
	bool isDragBack = false;
	/// <summary>
	/// Handles both press and release of the icon. Shared gates come first: boss killed,
	/// story-guide permission, and whether the player has control. Any work happens only in the
	/// Prepare state or during a guided summon.
	/// </summary>
	public void DoSolider(GameObject button, bool isPress) {
		// Cleared on every press and release. Only DoDrag sets it back to true, once the pointer
		// leaves the icon.
		BattleManager.instrance.isArmyDrag = false;
		if(BattleControl.instrance.battleView.beKillBoss)
			return;
		bool isGuideSummon = false;
        if (GameManager.instrance.instanceId == 999998 && StoryManager.instanrce.m_openChapStoryGuide) {
			if(!StoryManager.instanrce.CanPutArmy(id))
				return;
			isGuideSummon = true;
		}
		if (!BattleManager.instrance.GetControlle () && GameManager.instrance.instanceId != 101 && GameManager.instrance.instanceId != 999999 && !isGuideSummon)
			return;
		if (BattleState.Prepare == BattleManager.instrance.state || isGuideSummon) {
			int nMax = temp.once_num;
			if (isPress) {
				isDrag = false;
				isDragBack = false;

				// Cap of 10 units on the field. For example, 8 present plus a once_num of 3 makes
				// 11, so the press is refused with a tip.
				if (BattleManager.instrance.armyFightNum + nMax > 10) {

                    GameManager.instrance.HideTip (ref GameManager.m_flyTextObj);
					BattleControl.instrance.CreateFlyTextInBattle (XMLManager.GetContentDSTplt (1187));
					return;
				}
				// Clearing the drop point here means a release with no drag falls back to the
				// default position near the camera hero.
				m_dragPos = Vector3.zero;
				if (GameManager.instrance.instanceId % 100 == 11 && BattleManager.instrance.enemys.Count == 0) {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1133));
					return;
				}
				if (GameManager.instrance.instanceId != 999999) {
					if (!BattleManager.instrance.GetControlle () || BattleState.Prepare != BattleManager.instrance.state) {
						if (GameManager.instrance.instanceId != 101 && !isGuideSummon)
							return;
					}
				}
				// When morale is short, placement is still allowed only at guide path 1, step 6.
				// Otherwise a tip is shown and the press ends with m_canPut false.
				if (!BattleControl.instrance.battleView.CalculateMorale (m_NeenPower)) {
					if ((GuideManager.instance.pathIndex == 1 && GuideManager.instance.stepIndex == 6 && GuideManager.instance.inGuide)) {
						m_canPut = true;

						// Modes not listed here use the spawner area. The listed ones skip it and
						// place directly through PutArmyInBattle on release.
						if (!GameManager.instrance.BothPveCopter () && !GameManager.instrance.TypeRelicWar () && !GameManager.instrance.TypeRelicWarPVP ( ) && !GameManager.instrance.TypeNewLadder( ) && !GameManager.instrance.TypeMineCapturePVE()) {
							SetArmySpawnerArea ();
						}
					}
                    else {
                        GameManager.instrance.HideTip(ref GameManager.m_flyTextObj);
						BattleControl.instrance.CreateFlyTextInBattle(XMLManager.GetContentDSTplt(1047));
	
						m_canPut = false;
						isGuideSummon = false;
						return;
					}
				}
				else {
					m_canPut = true;

					if (!GameManager.instrance.BothPveCopter () && !GameManager.instrance.TypeRelicWar () && !GameManager.instrance.TypeRelicWarPVP() && !GameManager.instrance.TypeNewLadder ()&& !GameManager.instrance.TypeMineCapturePVE ()) {
						SetArmySpawnerArea ();
					}
				}

				if (m_canPut) {
					// The pointer icon is parented under BattleControl on the UI layer, and the
					// ground marker has no parent. Both are stored statically for DoDrag and the
					// release branch.
					BattleManager.solider_Obj = PoolManager.instrance.GetResource("UI_HeadIcon_Obj", BattleControl.instrance.transform, LayerMask.NameToLayer("UI"));
					BattleManager.soliderFool_Obj = PoolManager.instrance.GetResource("FX_ArmyPutPoint", null, -1);

					BattleManager.solider_Obj.transform.GetComponent<SetArmyHeadIcon> ().InitHeadData(id);
					
					var camera = UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition);
					BattleManager.soliderFool_Obj.transform.position = camera;
					// Y is flattened to ground level. A zero result, meaning no hit, parks the
					// marker far away, and the pointer icon also starts parked.
					Vector3 pos = UITool.SetUIPointToWorld(Input.mousePosition, "Spawmer");
					pos = new Vector3 (pos.x, 0f, pos.z);
					if (pos == Vector3.zero)
						pos = m_farVect3;
					BattleManager.solider_Obj.transform.position = m_farVect3;
					BattleManager.soliderFool_Obj.transform.localPosition = pos;
				}
			}
			else {
				// A release with no marker made by a press has nothing to place.
				if(null == BattleManager.solider_Obj) {
					return;
				}
				// A distance of 0.18 or less counts as releasing back over the icon itself.
				float nGetDistance = Vector3.Distance(UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition), this.transform.position);
				
				Debug.Log("mGetDistance = " + nGetDistance);
				// In that guide chapter, releasing over the icon after a drag marks a cancel.
				// Releasing there without any drag recycles the markers at once.
				if( (BattleManager.instrance.mInstanceInfo!= null && BattleManager.instrance.mInstanceInfo.state != 2)||GameManager.instrance.instanceId == 999999) {
					if(nGetDistance <= 0.18f) {
						if(isDrag) {
							if (StoryManager.instanrce.m_openChapStoryGuide
							    && GameManager.instrance.instanceId == 101
							    && StoryManager.instanrce.m_guideChapIndex == 2) {
								isDragBack = true;
							}
						}
						else {
							if (StoryManager.instanrce.m_openChapStoryGuide
							    && GameManager.instrance.instanceId == 101
							    && StoryManager.instanrce.m_guideChapIndex == 2) {
								RecycleArmyArea ();
								return;
							}
						}
					}
				}
				
				// The cap is checked again at release, and placement also needs at least one hero
				// present.
				if ( (BattleManager.instrance.armyFightNum + nMax > 10 || BattleManager.instrance.heros.Count == 0) || isDragBack) {
					RecycleArmyArea ();
					return;			
				} 
								
				// Default drop point relative to the camera hero. For example, a y angle of 90°
				// gives x = 1 and z = 0, so a unit with attack type 2 or more for side 0 lands 2
				// units behind, at (−2, 0, 0). Other attack types go 2.5 ahead with a random
				// sideways spread. The other side uses fixed world-forward offsets instead.
				if (m_dragPos == Vector3.zero && null != BattleManager.solider_Obj
				    && BattleManager.solider_Obj.transform.position == m_farVect3) {
					
					Vector3 mRoundPos = new Vector3();
					
					// Tries once to set up camera control. If there is still no camera hero, the
					// summon is cancelled.
					if (null == CameraControl.currCameraHeroCon) {
						CameraControl.instrance.OnControlCam();
						if (null == CameraControl.currCameraHeroCon) {
							RecycleArmyArea ();
							return ;
						}
					}
					
					double nAngle = System.Math.PI * CameraControl.currCameraHero.localEulerAngles.y / 180f;
					float x = (float)System.Math.Sin(nAngle);
					float z = (float)System.Math.Cos(nAngle);
					if (0 == GameManager.myself) {
						if (temp.attact_type >= 2) {
							mRoundPos = new Vector3(x,0f,z) * -2f;
						} else {
							mRoundPos = new Vector3(z * UnityEngine.Random.Range(-2.5f, 2.5f), 0f, x * UnityEngine.Random.Range(-2.5f, 2.5f))
								+ new Vector3(x,0f,z) * 2.5f;
						}
					} else {
						if (temp.attact_type >= 2) {
							mRoundPos = Vector3.forward * -2f + new Vector3(UnityEngine.Random.Range(-2.5f, 2.5f), 0f, UnityEngine.Random.Range(-2f, 0f));

						} else {
							mRoundPos = Vector3.forward * 2f + new Vector3(UnityEngine.Random.Range(-2.5f, 2.5f), 0f, UnityEngine.Random.Range(0f, 2f));
						}
					}
					
					m_dragPos = CameraControl.currCameraHero.position + mRoundPos;
				}
				// Spawner-area modes let SpawnerAreaControl place the unit. Other modes use this
				// class's placement path.
				if (m_canPut) {
					m_canPut = false;
					if (!GameManager.instrance.BothPveCopter () && !GameManager.instrance.TypeRelicWar () && !GameManager.instrance.TypeRelicWarPVP ( ) && !GameManager.instrance.TypeMineCapturePVE()) {
						if (BattleManager.m_armyAreaObj != null) {
							BattleManager.m_armyAreaObj.GetComponent<SpawnerAreaControl> ().PutArmyInBattle (m_dragPos);
						}
					} else {
						if (GameManager.instrance.instanceId == 999999
						    && m_dragPos != Vector3.zero) { //活动副本,防止不产生
							BattleControl.instrance.battleView.StartAddMorale ();
						}
						this.PutArmyInBattle (m_dragPos);
						
					}
					
				}
				// Markers are recycled after every release that gets this far, whether or not
				// anything was placed.
				RecycleArmyArea ();
			}
		}
	}

	/// <summary>
	/// Takes the spawner area from the pool only once, choosing the prefab by the value of
	/// GameManager.myself. Every call re-initialises it with this icon's id and cost.
	/// </summary>
	private void SetArmySpawnerArea() {
		if (BattleManager.m_armyAreaObj == null) {
			if (0 == GameManager.myself) {
			BattleManager.m_armyAreaObj = PoolManager.instrance.GetResource("FX_ArmySpawner", null, -1);
			} else {
			BattleManager.m_armyAreaObj = PoolManager.instrance.GetResource("FX_ArmySpawner1", null, -1);
			}
			SpawnerAreaControl a = BattleManager.m_armyAreaObj.GetComponent<SpawnerAreaControl>();
			if (a != null)
				a.SetInit(id, m_NeenPower);
		}
		else {
			SpawnerAreaControl a = BattleManager.m_armyAreaObj.GetComponent<SpawnerAreaControl>();
			if (a != null)
				a.SetInit(id, m_NeenPower);
		}
	}

	/// <summary>
	/// Picks the surface under the pointer: Spawmer in spawner-area modes, Plane otherwise. On a
	/// hit, the ground marker and m_dragPos follow the point. On a miss, m_dragPos is reset to
	/// zero, the pointer icon follows the finger offset by (0.2, 0.1), and the marker is parked.
	/// </summary>
	public void DoDrag(GameObject button, Vector2 pos) { //DragEvent
		// At guide path 1, step 11, without control, any drag cancels the summon.
		if (GuideManager.instance.m_OpenGuide && GuideManager.instance.pathIndex == 1 && GuideManager.instance.stepIndex == 11 && !BattleManager.instrance.canController) {
			RecycleArmyArea (); 
			return;
		}
		if (GameManager.instrance.instanceId == 999998 && StoryManager.instanrce.m_openChapStoryGuide && StoryManager.instanrce.m_guideChapIndex < 9)
			return;
		
		if (m_canPut) {
			Vector3 pos_ = new Vector3();
			if (!GameManager.instrance.BothPveCopter () && !GameManager.instrance.TypeRelicWar () && !GameManager.instrance.TypeRelicWarPVP ( ) && !GameManager.instrance.TypeMineCapturePVE ()) {//UI:点到范围圈范围:Spawmer
				pos_ = UITool.SetUIPointToWorld (Input.mousePosition, "Spawmer");
			}else{//UI:点到地图范围:Plane
				pos_ = UITool.SetUIPointToWorld (Input.mousePosition, "Plane");
			}
			if(pos_ != Vector3.zero)
			{
				if (null != BattleManager.soliderFool_Obj) { //有层:兵种范围圈
					pos_ = new Vector3(pos_.x, 0f, pos_.z);
					BattleManager.soliderFool_Obj.transform.localPosition = pos_;
					m_dragPos = pos_;
					if (null != BattleManager.solider_Obj) {//拖动的兵影:手指图标
						BattleManager.solider_Obj.transform.position = m_farVect3;
					}
					Vector3 nSolidIconPos = UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition);//头像位置
					// Moving more than 0.1 from the icon on x or y counts as a real drag and shows
					// the marker. Inside that box the marker is hidden.
					if (nSolidIconPos.x > this.transform.position.x + 0.1f  //距离头像位置0.1f
					    || nSolidIconPos.x < this.transform.position.x - 0.1f
					    || nSolidIconPos.y > this.transform.position.y + 0.1f
					    || nSolidIconPos.y < this.transform.position.y - 0.1f) {
					
						isDrag = true;
						BattleManager.instrance.isArmyDrag = true;
					
						if (null != BattleManager.solider_Obj && !BattleManager.soliderFool_Obj.activeSelf) //范围圈
							BattleManager.soliderFool_Obj.SetActive(true);
					}
					else {
						if (null != BattleManager.solider_Obj && BattleManager.soliderFool_Obj.activeSelf)
							BattleManager.soliderFool_Obj.SetActive(false);
					}
				}
			}else { //兵头像
				Vector3 nWorld = UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition);//位置
				m_dragPos = Vector3.zero;
				if (null != BattleManager.solider_Obj) {
					nWorld += new Vector3(0.2f, 0.1f, 0f);
					BattleManager.solider_Obj.transform.position = nWorld;
				}
				if (null != BattleManager.soliderFool_Obj) {
					BattleManager.soliderFool_Obj.transform.localPosition = m_farVect3;
				}
			}
		}
		
	}

	/// <summary>
	/// A zero drop point, or no enemies outside copter, Maze and Quartet maps, drops the spawner
	/// area and places nothing.
	/// </summary>
	private void PutArmyInBattle(Vector3 pos) {
		if (pos == Vector3.zero || (BattleManager.instrance.enemys.Count == 0 && !GameManager.instrance.TypeCopter () && GameManager.instrance.BattleMapType != MapType.Maze && GameManager.instrance.BattleMapType != MapType.Quartet)) {
			if (BattleManager.m_armyAreaObj != null) {
				PoolManager.instrance.RecycleResource(BattleManager.m_armyAreaObj, false);
				BattleManager.m_armyAreaObj = null;
			}
			return;
		}
		// The first real-time placement sends one server request with once_num positions, each
		// shifted 1 unit on x. For example, x = 3.25 with two units gives armyX values of 3250 and
		// 4250.
		if (GameManager.instrance.TypeRealTimeBattle () && !flag) { 
			flag = true;
		
			sHerlerPosList.Clear ();
			int odd = temp.once_num; 
			for (int i = 0; i < odd; i++) {
				SummonHelperPosInfo s = new SummonHelperPosInfo ();
				s.armyX = (int)((pos.x + i) * 1000);
				// z is scaled before the cast, so like x it keeps three decimals, e.g. 2.7
				// becomes 2700.
				s.armyY = (int)(pos.z * 1000); 
				sHerlerPosList.Add (s);
				
			}
			TcpSend.RequestSummonHelper (id, GameManager.myself, sHerlerPosList);
		} else {
			this.PutArmy (pos);
		}

	}
	
	private void RecycleArmyArea() {
		BattleManager.instrance.RecycleHeadIconArea();
	}

	/// <summary>
	/// Places a unit locally, but only in the four modes checked below. Before that, story-guide
	/// gates can stop it.
	/// </summary>
	private void PutArmy(Vector3 m_pos)
	{
        if (StoryManager.instanrce.m_openChapStoryGuide) {
			if (GameManager.instrance.instanceId == 101
			    || GameManager.instrance.instanceId == 102
			    || GameManager.instrance.instanceId == 103
			    || GameManager.instrance.instanceId == 999998) {
				if (StoryManager.instanrce.m_guideChapIndex < 1) {
					return;
				}
			}
		}
        if (GameManager.instrance.instanceId == 999998 && StoryManager.instanrce.m_openChapStoryGuide && StoryManager.instanrce.m_guideChapIndex == 7) {
			return;		
		}
		if ((GameManager.instrance.BothPveCopter () || GameManager.instrance.TypeRelicWar () || GameManager.instrance.TypeRelicWarPVP( ) || GameManager.instrance.TypeMineCapturePVE ())) {
			// Morale is always deducted first. Outside instance 999999, a failed deduction or an
			// id of −1 stops here.
			bool res = BattleControl.instrance.battleView.ReduceMoralePower(m_NeenPower);
			if(GameManager.instrance.instanceId != 999999){
                if(!res || id == -1) //活動副本:不发请求数据
					return;
			}

			armyPosList.Clear ();
			armyPosList.Add (m_pos);
			
            // Raises clickSoliderBtn with this id and a one-element position list. The list is
            // reused, so it is cleared first.
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(BattleUIAction), BattleUIAction.clickSoliderBtn), new object[]{ id, null, 0, armyPosList});

			if (null != GuideManager.instance && GuideManager.instance.OpenGuide && GameManager.instrance.instanceId == 999999 && !BattleManager.instrance.canController) { //带控制第一次不取消
                GuideManager.instance.StopGuide();
            }

			
			// Advances the story guide after a successful placement: closes the tip, gives the
			// player control, and turns off navigation.
			if( (BattleManager.instrance.mInstanceInfo!= null && BattleManager.instrance.mInstanceInfo.state != 2)||GameManager.instrance.instanceId == 999998) {
				if (GameManager.instrance.instanceId == 101
				    && StoryManager.instanrce.m_openChapStoryGuide
				    && StoryManager.instanrce.m_guideChapIndex == 2) {
					StoryManager.instanrce.CloseBattleGuideTip();
					BattleManager.instrance.SetControlle(true);
					BattleManager.instrance.SetAllNav(false);
					
					BattleControl.instrance.battleView.SetArmyCD();
					StoryManager.instanrce.m_guideChapIndex += 1;
				}
				else if (StoryManager.instanrce.m_openChapStoryGuide
				         && GameManager.instrance.instanceId == 999998
				         && StoryManager.instanrce.m_guideChapIndex <= 9) {
					StoryManager.instanrce.CloseBattleGuideTip();
					BattleManager.instrance.SetControlle(true);
					BattleManager.instrance.SetAllNav(false);
					
					if (StoryManager.instanrce.m_guideChapIndex == 9) {
						StoryManager.instanrce.m_guideChapIndex += 1;
					}
					// For id 20001, every enemy targets the hero object with the given model name,
					// if one exists.
					if (this.id == 20001) { //转魂引导地图
						GameObject obj = null;
						for (int i = 0; i < BattleManager.instrance.heros.Count; ++i) {
							if (BattleManager.instrance.heros [i].gameObject.name == "Model_BuBing@model_fight") {
								obj = BattleManager.instrance.heros [i].gameObject;
								break;
							}
						}

						for (int i = 0; i < BattleManager.instrance.enemys.Count; i++) { 
							if (null != obj) {
								BattleManager.instrance.enemys [i].GetComponent<Controller> ().target = obj;
							}
						}
						obj = null;

					}
					if (null != GuideManager.instance.m_guideObject) { 
						PoolManager.instrance.RecycleResource(GuideManager.instance.m_guideObject, true);
						GuideManager.instance.m_guideObject = null;
					}
				}
			}
			
			// Finishes guide path 1, step 11 by starting skill cooldowns and handing control to
			// the player.
			if (GameManager.instrance.instanceId == 999999 
			    && (GuideManager.instance.pathIndex == 1 && GuideManager.instance.stepIndex == 11)
			    && !BattleManager.instrance.canController) {
				//引导拖动取消控制
				BattleManager.instrance.SetAllNav(false);
				BattleControl.instrance.battleView.StartSkillCD();
				BattleManager.instrance.SetControlle(true);
				if (null != GuideManager.instance.m_guideObject) {
					PoolManager.instrance.RecycleResource(GuideManager.instance.m_guideObject, true);
					GuideManager.instance.m_guideObject = null;
				}
				StoryManager.instanrce.SetGuideMonster(8f, 2);//8为短箭部队的Id,2为座标
			}
			
		}
	}
	#endregion
}
