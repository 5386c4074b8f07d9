/*
 * Runs the battle screen HUD. Awake binds the UI nodes, reads the power config and shows or wires
 * buttons for the current game mode; Start then seeds the battle clock, chooses which cooldown
 * coroutines to run and restores saved auto-battle. Two timed loops carry the match: Countdown2
 * ticks the clock about once per game second and spawns enemy waves by map type, while
 * ArmyPowerCoolDown fills the ten-segment power bar and, through GetPowerNum, adds to
 * model.moraleAddNum, which ReduceMoralePower spends on summons. Several coroutines repeat by
 * restarting themselves, so StopAddMorale and StopGameTime, which stop every coroutine on this
 * view, end them. Auto-battle and speed-up persist as the PlayerPrefs keys isAutoBattle and
 * isSpeedUp, and speed-up works by setting Time.timeScale to 1.8.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Registers itself as BattleControl.instrance.battleView in Awake, so other battle code reaches
/// this HUD through that field; nearly every branch below keys off mode checks on
/// GameManager.instrance.
/// </summary>
public class BattleView : View
{
	[HideInInspector]
	public BattleModel model;

	[HideInInspector]
	public List<HeadIcon> m_soliderHeadObj = new List<HeadIcon>();

	[HideInInspector]
	public List<SkillButton> m_skillObj = new List<SkillButton>();

	/// <summary>
	/// Scratch list of spawner indices for a Quartet wave. Each wave refills it with 0..n-1 and
	/// removes every pick, so no spawner is used twice in one wave.
	/// </summary>
	[HideInInspector]
	private List<int> spawnB = new List<int>();

	private UISlider mSlider;
	private UILabel nameText;

	private GameObject enemyHpBar;
	private UILabel m_gameTime;
	private UIGrid m_soliderParent;

	//all Click Obj
	[HideInInspector]
	public UITable m_skillParent;

	[HideInInspector]
	public GameObject m_autoButton;

	[HideInInspector]
	public GameObject m_speedUpButton;
	private UISprite m_speedUpSprite;

	private GameObject m_backButton;
	private UISprite m_autoSprite;

	//find army cost power
	[HideInInspector]
	public GameObject m_armyPower;

	private GameObject m_LadderPlayInfo;
	private UILabel m_MyPlayInfo;
	private UILabel m_EnemyPlayInfo;

	/// <summary>
	/// Power that the next GetPowerNum call adds. It starts at 0, so the first call adds nothing;
	/// after that it holds m_arntEachAddPower[0] for every later call.
	/// </summary>
	private int fillTime;
	private bool flag;
	/// <summary>
	/// Length of the current power-bar cycle in seconds. ArmyPowerCoolDown also writes the
	/// remaining time back into it every frame, so a mid-cycle read gives the time left.
	/// </summary>
	public float armyCDMoraleTime;
	/// <summary>
	/// The ten bar segments found in Awake under PowerTable/0..9; model.moraleAddNum is the index
	/// of the segment that is filling now.
	/// </summary>
	private List<UISprite> m_ArmyPowerListObj = new List<UISprite>();

	private UISprite m_camspriteNear;
	private UISprite m_camspriteFar;

	//the left num 
	private UILabel armyNumLab;
	private UILabel m_MonsterCoolDownTime;
	private UILabel m_MonsterCoolDownTime2;

	/// <summary>
	/// Number of maze gates already triggered by Countdown2, from 0 to 3. It picks the spawner
	/// whose distance to the camera hero is checked, and the number shown in the gate fly text.
	/// </summary>
	private int m_mazeLast;
	/// <summary>
	/// Rotations for Quartet spawns, indexed by spawner index, so the Quartet spawn can use at most
	/// four entries of CameraControl.instrance.spawnerB.
	/// </summary>
	private Vector3[] spawnBRotation =
	{
		new Vector3(0,270,0),
		new Vector3(0,180,0),
		new Vector3(0,90,0),
		new Vector3(0,0,0)
	};

	/// <summary>
	/// Rotations for maze spawns, indexed by BattleManager.instrance.mazePassIndex; entry 2 also
	/// serves the repeating boss-loop spawn at spawner 2.
	/// </summary>
	private Vector3[] spawnBRoattionMaze =
	{
		new Vector3(0,-45,0),
		new Vector3(0,45,0),
		new Vector3(0,-25,0)
	};

	private UILabel armyMoralNum;

	/// <summary>
	/// Once true, Countdown2 counts _recondInterval down and respawns a monster each time it
	/// reaches zero. In relic war it also records that the boss wave has already spawned.
	/// </summary>
	[HideInInspector]
	public bool isBossLoopMonster;

	[HideInInspector]
	public bool isTeamMonsterLoop;

	private T_base_instance_monster_Template m_instance_monster_Temp;

	//搜杀掉困难BOSS
	[HideInInspector]
	public bool beKillBoss;

	/// <summary>
	/// Trigger radius for the next maze gate: 15 for the third gate (m_mazeLast 2) and 8 otherwise.
	/// </summary>
	float mazeDistance;
	/// <summary>
	/// Full skill cooldown in seconds, read from config otcSkillCD in Start. It is the denominator
	/// of the skill fill amounts and the cast interval of the union boss.
	/// </summary>
	float mOtcSkillCD;

	/// <summary>
	/// Union boss skill ids after SetUnionBossOtcSkill has multiplied each by 100 and added a level
	/// term, so LatePlayOtc divides by 100 to reach the template id again.
	/// </summary>
	List<int> unionOtcList = new List<int>();
	/// <summary>
	/// Config armyEachAddPower. Element 0 is the power added per gain, and element 1 is both the
	/// faster-rate divisor and the enemy pool's base tick length, so the list needs at least two
	/// entries.
	/// </summary>
	List<int> m_arntEachAddPower = new List<int>();
	/// <summary>
	/// Upper limit for both the player's and the enemy's power, from config armyMaxPowerNum.
	/// </summary>
	private int maxPow;

	GameObject otcObj;
	/// <summary>
	/// Keeps the Countdown2 loop running; StartCount sets it and the loop clears it when the clock
	/// reaches zero.
	/// </summary>
	bool m_isTimeStop;

	[HideInInspector]
	public GameObject m_Anchor_ButtomL;
	UILabel vipTip;
	UILabel m_double;
	/// <summary>
	/// Elapsed battle seconds after which power regenerates at the faster rate and the xN badge
	/// appears.
	/// </summary>
	int m_armyEachPowerTime;
	/// <summary>
	/// Base power-bar cycle length in seconds, from config armyPowerCD.
	/// </summary>
	int m_armyPowerCD;

	/// <summary>
	/// Enemy wave countdown saved every tick during guides and in instance 999998, so a later
	/// guided Countdown2 run resumes from it instead of the full interval.
	/// </summary>
	int m_recondTime;
	/// <summary>
	/// False only for the first guided Countdown2 run; every later guided run takes m_recondTime.
	/// </summary>
	bool isGuideStory;

	/// <summary>
	/// Set when Awake injects a guide skill into GameManager.otcSkillList; OnDisable then removes
	/// the entry matching otcAddSkillId and clears this flag.
	/// </summary>
	[HideInInspector]
	public bool isOtcNull;

	/// <summary>
	/// Skill id that OnDisable removes from GameManager.otcSkillList when isOtcNull is set; this
	/// class only reads it.
	/// </summary>
	public int otcAddSkillId;

	/// <summary>
	/// Real time of the first back press made while the battle is not running; 0 means no such
	/// press yet.
	/// </summary>
	private float abnormalLeaveTime;

	UISprite m_bottomBg;
	UISprite m_content;

	TweenScale m_tws;
	TweenScale m_btws;

	/// <summary>
	/// Set at the end of Start so that OnEnable restores auto-battle only on later enables. On the
	/// first enable Unity calls OnEnable before Start, and Start does the restore itself.
	/// </summary>
	private bool isFirstTime;
	/// <summary>
	/// Runs before OnEnable and Start. It caches UI nodes by hierarchy path, reads the power
	/// config, sets GameManager.instrance.BattleMapType, and hides or wires the buttons per mode. A
	/// renamed or moved child makes FindChild return null and the following GetComponent throw, so
	/// these paths must match the prefab.
	/// </summary>
	private void Awake()
	{
		StoryManager.instanrce.m_openChapStoryGuide = false; 		//每次进入新的战斗  - 第一步开启剧情引导控制

		// Publishes this view on BattleControl before the model is built and initialised.
		BattleControl.instrance.battleView = this;
		model = new BattleModel();
		model.Init();

		m_gameTime = transform.FindChild("Time/Label").GetComponent<UILabel>();
		m_Anchor_ButtomL = transform.FindChild("Anchor_ButtomL").gameObject;

		m_soliderParent = transform.FindChild("Anchor_ButtomL/SoliderTable").GetComponent<UIGrid>();

		m_skillParent = transform.FindChild("Anchor_ButtomR/SkillTable").GetComponent<UITable>();
		vipTip = transform.FindChild("Anchor_ButtomR/SkillTable/VipTip").GetComponent<UILabel>();

		m_autoButton = transform.FindChild("AutoBattle").gameObject;
		m_speedUpButton = transform.FindChild("SpeedUp").gameObject;
		m_speedUpSprite = transform.FindChild("SpeedUp/Checkmark").GetComponent<UISprite>();
		m_speedUpSprite.enabled = false;		//默认关闭加速
		UIEventListener.Get(m_speedUpButton).onClick = DoSpeedUp;

		m_bottomBg = transform.FindChild("BossBottom").GetComponent<UISprite>();
		m_content = transform.FindChild("BossContent").GetComponent<UISprite>();

		m_tws = transform.FindChild("BossContent").GetComponent<TweenScale>();
		m_btws = transform.FindChild("BossBottom").GetComponent<TweenScale>();

		// The true argument makes each callback one-shot, so the boss banner chain (bottom bar,
		// then content, then the two-second hide) runs once per view.
		EventDelegate.Add(m_tws.onFinished, finishScale, true);
		EventDelegate.Add(m_btws.onFinished, finishBottomScale, true);

		m_backButton = transform.FindChild("BackButton").gameObject;
		m_autoSprite = transform.FindChild("AutoBattle/Checkmark").GetComponent<UISprite>();
		m_autoSprite.enabled = false;

		enemyHpBar = transform.FindChild("UI_Enemy_HP_Bar").gameObject;
		mSlider = transform.FindChild("UI_Enemy_HP_Bar/Slider").GetComponent<UISlider>();
		nameText = transform.FindChild("UI_Enemy_HP_Bar/enemyName").GetComponent<UILabel>();
		UILabel overLimitNum = transform.FindChild("FBName").GetComponent<UILabel>();

		m_LadderPlayInfo = transform.FindChild("LadderPlayInfo").gameObject;
		m_MyPlayInfo = transform.FindChild("LadderPlayInfo/MyPlayInfo").GetComponent<UILabel>();
		m_EnemyPlayInfo = transform.FindChild("LadderPlayInfo/EnemyPlayInfo").GetComponent<UILabel>();

		m_armyPower = transform.FindChild("ArmyPower").gameObject;
		armyNumLab = m_armyPower.transform.FindChild("Anchor_ButtomL/ArmyNum").GetComponent<UILabel>();
		armyMoralNum = m_armyPower.transform.FindChild("Anchor_ButtomL/PowerNum").GetComponent<UILabel>();
		overLimitNum.gameObject.SetActive(false);

		m_camspriteNear = transform.Find("SetCam/CamNear").GetComponent<UISprite>();
		m_camspriteFar = transform.Find("SetCam/CamFar").GetComponent<UISprite>();

		m_MonsterCoolDownTime = transform.Find("MonsterCoolDawnTime/Timer").GetComponent<UILabel>();
		m_MonsterCoolDownTime2 = transform.Find("MonsterCoolDawnTime2/Timer").GetComponent<UILabel>();
		m_double = m_armyPower.transform.FindChild("Anchor_ButtomL/Double").GetComponent<UILabel>();
		m_double.enabled = false;
		m_MonsterCoolDownTime.enabled = false;
		m_MonsterCoolDownTime2.enabled = false;
		UIEventListener.Get(m_backButton).onClick = DoEnterHall;

		m_camspriteNear.enabled = false;
		m_camspriteFar.enabled = false;

		// These values feed ArmyPowerCoolDown, EneryArmyPowerCoolDown and GetPowerNum; each list
		// needs index 0, and armyEachAddPower also needs index 1, or the later reads throw.
		m_armyEachPowerTime = XMLManager.GetBaseConfigDSTplt("armyEachPowerTime").config_value[0];
		m_arntEachAddPower = XMLManager.GetBaseConfigDSTplt("armyEachAddPower").config_value;
		m_armyPowerCD = XMLManager.GetBaseConfigDSTplt("armyPowerCD").config_value[0];

		//开启副本类型战斗
		GameManager.instrance.BattleMapType = MapType.Normal;
		// In PVE the title text and map type come from the mode. Abyss and team monsters force
		// Normal, and union boss levels read the gang boss name. Plain instances take map_type
		// from the instance template, with any value above 3 turned into Camp, e.g. map_type 5
		// becomes Camp.
		if (GameManager.instrance.TypePVE())
		{
			overLimitNum.gameObject.SetActive(true);
			if (GameManager.instrance.abyssMonsterId != 0)
			{
				overLimitNum.text = XMLManager.GetContentDSTplt(6032);
				GameManager.instrance.BattleMapType = MapType.Normal;
				m_gameTime.text = MyTool.TimeFormat((int)GlobelManager.LiveTime, 2);
				OpenCamset(false);
			}
			else if (GameManager.instrance.TeamMonsterId != 0)
			{
				overLimitNum.text = XMLManager.GetContentDSTplt(2044);
				GameManager.instrance.BattleMapType = MapType.Normal;
			}
			else if (GameManager.instrance.unionBossLv == 0)
			{
				overLimitNum.text = XMLManager.GetbaseInstanceDSTplt(GameManager.instrance.instanceId).name;
				if (XMLManager.GetbaseInstanceDSTplt(GameManager.instrance.instanceId).map_type > 3)
				{
					GameManager.instrance.BattleMapType = MapType.Camp;
				}
				else
				{
					GameManager.instrance.BattleMapType = (MapType)XMLManager.GetbaseInstanceDSTplt(GameManager.instrance.instanceId).map_type;
				}
			}
			else
			{
				overLimitNum.text = XMLManager.GetGangBoss(GameManager.instrance.instanceId).name;
				GameManager.instrance.BattleMapType = MapType.Normal;
			}
			if (!XMLReady.instance.isOpenVirtual)
			{
				// Ids whose last two digits are 11 (e.g. 211) skip the per-instance button rules
				// and always get an active auto button.
				if (GameManager.instrance.instanceId % 100 != 11)
				{
					if (GameManager.instrance.instanceId == 999999)
					{
						m_speedUpButton.SetActive(false);
						m_autoButton.SetActive(false);
						m_backButton.SetActive(false);
					}
					else
					{
						//引导减速不开启
						if (GameManager.instanceDic.ContainsKey(GameManager.instrance.instanceId))
						{
							// Instances still at state 1 with ids below 108 hide speed-up, and
							// those below 106 also hide auto. For example, instance 107 at state 1
							// keeps auto but loses speed-up.
							if (GameManager.instanceDic[GameManager.instrance.instanceId].state == 1 && GameManager.instrance.instanceId < 108)
							{
								m_speedUpButton.SetActive(false);
							}
						}

						//关掉自动引导
						if (GameManager.instanceDic.ContainsKey(GameManager.instrance.instanceId) && GameManager.instanceDic[GameManager.instrance.instanceId].state == 1 && GameManager.instrance.instanceId < 106)
						{
							m_autoButton.SetActive(false);
						}
						else if (GameManager.instrance.instanceId == 999998)
						{
							m_speedUpButton.SetActive(false);
							m_autoButton.SetActive(false);
						}
						else
						{
							m_autoButton.SetActive(true);
							UIEventListener.Get(m_autoButton).onClick = SetAutoBattle;
						}

						if (GameManager.instrance.BattleMapType == MapType.Quartet)
						{
							PoolManager.instrance.GetResource("UI_BattleTimeCount", transform, LayerMask.NameToLayer("UI"));
						}
					}
				}
				else
				{
					m_autoButton.SetActive(true);
					UIEventListener.Get(m_autoButton).onClick = SetAutoBattle;
				}
			}
			else
			{
				// In the virtual case the clock, the title and all three buttons are hidden.
				m_gameTime.parent.gameObject.SetActive(false);
				overLimitNum.gameObject.SetActive(false);

				m_speedUpButton.SetActive(false);
				m_autoButton.SetActive(false);
				m_backButton.SetActive(false);
			}

		}
		else if(GameManager.instrance.TypeRealTimeBattle())
		{
			transform.FindChild("BackButton").gameObject.SetActive(false);
			m_autoButton.SetActive(false);
			if (GameManager.uInfo.type != 1) 		//本服主页玩家进入不显示时间倒计时
			{
				PoolManager.instrance.GetResource("UI_BattleTimeCount", transform, LayerMask.NameToLayer("UI"));
			}

		}
		else if(GameManager.instrance.BothPvpMine())	//竞技场回放
		{
			transform.FindChild("BackButton").gameObject.SetActive(false);
			m_autoButton.SetActive(false);
			m_backButton.SetActive(true);
			PoolManager.instrance.GetResource("UI_BattleTimeCount", transform, LayerMask.NameToLayer("UI"));
		}
		else if (GameManager.instrance.TypeCopter())   //爬塔玩法
		{
			//开启自动
			m_autoButton.SetActive(true);
			UIEventListener.Get(m_autoButton).onClick = SetAutoBattle;
			m_gameTime.text = MyTool.TimeFormat((int)GlobelManager.LiveTime, 2);
			PoolManager.instrance.GetResource("UI_BattleCopterCondition", transform, LayerMask.NameToLayer("UI"));
		}
		else if (GameManager.instrance.TypeRelicWar())	//遗迹战争
		{
			overLimitNum.text = XMLManager.GetBaseRelic(GameManager.instrance.instanceId).name;
			GameManager.instrance.BattleMapType = MapType.Normal;
			m_autoButton.SetActive(true);
			UIEventListener.Get(m_autoButton).onClick = SetAutoBattle;
			m_instance_monster_Temp = XMLManager.GetInstanceMonster(GameManager.instrance.instance_Monster_id);

		}
		else if (GameManager.instrance.TypeRelicWarPVP() || GameManager.instrance.TypeNewLadder()) //遗迹战争-PVP
		{
			m_armyPower.SetActive(true);
			m_Anchor_ButtomL.SetActive(true);
			m_autoButton.SetActive(false);
			// WaitToAutoTime 1 lets GetPowerNum auto-place units on every power gain once
			// canController is set, even though the auto button stays hidden in these modes.
			BattleManager.instrance.WaitToAutoTime = 1;
		}
		else if (GameManager.instrance.TypeMineCapturePVE())		//挖矿-PVE
		{
			m_autoButton.SetActive(true);
			UIEventListener.Get(m_autoButton).onClick = SetAutoBattle;
		}

		// Runs only when auto is hidden and speed-up is shown; the speed button's right anchor
		// moves to -384.
		if (!m_autoButton.activeSelf && m_speedUpButton.activeSelf)
		{
			m_speedUpButton.GetComponent<UIWidget>().rightAnchor.absolute = -384;
		}

		//引导战斗状态下需要加载一张卡师为可用使用
		if (GuideManager.instance.m_OpenGuide)
		{
			// For guide instances 104 and 105 with no skills, placeholder skill 401501 is added so
			// that CreateSkill builds a slot, and isOtcNull marks the injection for OnDisable.
			if (GameManager.instrance.instanceId == 104 || GameManager.instrance.instanceId == 105)
			{
				if (GameManager.otcSkillList.Count == 0)
				{
					isOtcNull = true;
					OtcSkillInfo _skillInfo = new OtcSkillInfo();
					_skillInfo.skillId = 401501;
					GameManager.otcSkillList.Add(_skillInfo);
				}
			}
		}

		//观看录像时，不显示战力上限
		if (!GameManager.arenaData.isPlayBack)
		{
			    // CreateHead and CreateSkill must run before Start, because SetIntiOtcSkillTime
			    // and the power-bar code there index m_skillSlot and m_ArmyPowerListObj. Playback
			    // skips both, and Start skips the matching setup.
			    CreateHead();
			    CreateSkill();

			// Segments are named 0 to 9, giving exactly ten, and every one starts empty.
			for (int i = 0; i < 10; i++)
			{
				UISprite _powerObj = m_armyPower.transform.FindChild("Anchor_ButtomL/PowerTable/" + i).GetComponent<UISprite>();
				m_ArmyPowerListObj.Add(_powerObj);
				_powerObj.fillAmount = 0;
			}
		}
		else
		{
			m_armyPower.SetActive(false);
			m_backButton.SetActive(true);
			transform.FindChild("Anchor_ButtomR/SkillTable").gameObject.SetActive(false);
		}


		if (GameManager.instrance.BothPveCopter())
		{
			m_instance_monster_Temp = XMLManager.GetInstanceMonster(GameManager.instrance.instance_Monster_id);
		}
	}

	/// <summary>
	/// Registers InitSpeedUp for the time-scale notification and, on every enable after the first,
	/// reapplies saved auto-battle; see isFirstTime.
	/// </summary>
	void OnEnable()
	{
		GameManager.instrance.PlayBgSound(GameManager.instrance.battleAudio);

		NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_InitTimeScaleAfterTips), InitSpeedUp);
		if(isFirstTime)
		{
			if (PlayerPrefs.HasKey("isAutoBattle") && PlayerPrefs.GetInt("isAutoBattle") == 1)
			{
				if (PlayerPrefs.HasKey("isAutoBattle") && PlayerPrefs.GetInt("isAutoBattle") == 1)
				{
					DoAutoBattle();
				}
			}
		}
	}

	/// <summary>
	/// Undoes OnEnable's handler, stops the power cooldown and cancels every pending Invoke on this
	/// view (the boss-kill effect and the union boss skill start). It then drops the injected guide
	/// skill, removing only the first entry whose id equals otcAddSkillId.
	/// </summary>
	void OnDisable()
	{
		NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_InitTimeScaleAfterTips), InitSpeedUp);

		StopCoroutine("ArmyPowerCoolDown");
		CancelInvoke();

		//关闭强制开启的引导卡师
		if (isOtcNull)
		{
			for(int i = 0; i < GameManager.otcSkillList.Count; i++)
			{
				if(GameManager.otcSkillList[i].skillId == otcAddSkillId)
				{
					GameManager.otcSkillList.RemoveAt(i);
					break;
				}
			}
			isOtcNull = false;
		}
	}

	/// <summary>
	/// Seeds the battle clock and the power and skill timers once Awake has built the slots. The
	/// checks on m_armyPower below run in order, so a later check overrides an earlier one.
	/// </summary>
	private void Start()
	{
		InitSpeedUp();

		//初始化当局战斗的倍攻时间
		m_recondTime = 0;

		// A nonzero EliteInfo.gTime resumes a saved clock. Otherwise copter starts at 0, abyss
		// uses LiveTime and every other mode uses GameTime.
		if (StatusManager.EliteInfo.gTime == 0)
		{
			if (!GameManager.instrance.TypeCopter())
			{
				if (GameManager.instrance.abyssMonsterId == 0)
				{
					BattleManager.instrance.gameTime = (int)GlobelManager.GameTime;
				}
				else
				{
					BattleManager.instrance.gameTime = (int)GlobelManager.LiveTime;
				}
			}
			else
				BattleManager.instrance.gameTime = 0;
		}
		else
		{
			BattleManager.instrance.gameTime = (int)StatusManager.EliteInfo.gTime;
		}



		if (GameManager.instrance.abyssMonsterId > 0)
		{
			m_gameTime.text = MyTool.TimeFormat((int)GlobelManager.LiveTime, 2);
		}
		else
		{
			m_gameTime.text = MyTool.TimeFormat(BattleManager.instrance.gameTime, 2);
		}
		// Multiplying by 1.00f only turns the int config value into a float.
		mOtcSkillCD = XMLManager.GetBaseConfigDSTplt("otcSkillCD").config_value[0] * 1.00f;
		maxPow = XMLManager.GetBaseConfigDSTplt("armyMaxPowerNum").config_value[0];

		beKillBoss = false;
		// The army counter always shows a fixed denominator of 10; UpdateArmyNum writes the same
		// format.
		armyNumLab.text = BattleManager.instrance.armyFightNum + "/" + 10;

		BindAction();

		m_LadderPlayInfo.SetActive(false);

		//实时天梯，新天梯,遗迹战争 PVP 初始化战斗信息 - 天梯战斗
		if (GameManager.instrance.TypeRealTimeBattle() || GameManager.instrance.BothPvpMine() || GameManager.instrance.TypeRelicWarPVP() || GameManager.instrance.TypeNewLadder())
		{
			SetShowLadderPlayInfo();
		}

		//根据玩法类型处理是否处理 奥义神技。
		if (GameManager.otcSkillList.Count != 0 || GameManager.instrance.TypeRelicWar() || GameManager.instrance.TypeRelicWarPVP())
		{
			if (!GameManager.arenaData.isPlayBack)
			{
				SetIntiOtcSkillTime();
			}
		}


		//查找是否有布阵信息
		if (GameManager.instrance.BothPvpMine())		//如果是有竞技场回放，舍弃该界面的布阵控制
		{
			// Playback hides the power bar. Otherwise the bar shows only when a line-up exists,
			// and instance 999999 still gets its starting power through SetArmyPowerInit while the
			// bar stays hidden.
			m_armyPower.SetActive(false);
		}
		else if (GameManager.lineUpArmyList.Count != 0)
		{
			if (!GameManager.arenaData.isPlayBack)
			{
				m_armyPower.SetActive(true);
				SetArmyPowerInit();
			}
		}
		else
		{
			if (GameManager.instrance.instanceId == 999999)
			{
				SetArmyPowerInit();
			}
			m_armyPower.SetActive(false);
		}

		if (GameManager.instrance.instanceId == 999999)
		{
			m_armyPower.SetActive(false);
			m_Anchor_ButtomL.SetActive(false);
		}

		//副本没打通前没有布阵界面。
		if (GameManager.instrance.instanceId == 101 && GameManager.instrance.TypePVE())
		{
			// Reads instanceDic without a ContainsKey check, so instance 101 must be present there
			// whenever this PVE branch runs.
			int _state = GameManager.instanceDic[GameManager.instrance.instanceId].state;
			if (_state == 1)
			{
				m_armyPower.SetActive(false);
				m_Anchor_ButtomL.SetActive(false);
			}
		}

		//遗迹自己的布阵信息
		if (GameManager.instrance.TypeRelicWar() || GameManager.instrance.TypeRelicWarPVP())
		{
			if(GameManager.instrance.m_relicAttackArmyUpList.Count!=0)
			{
				m_armyPower.SetActive(true);
				m_Anchor_ButtomL.SetActive(true);
				SetArmyPowerInit();
			}
		}
		//根据 TYPE = 挖矿 不出现回复蓝条
		//5.18日完成回蓝条控制
		if (GameManager.instrance.TypePVE())
		{
			//第四关才开启掉落功能
			if (GameManager.instrance.BattleMapType != MapType.Quartet && BattleManager.instrance.canController || GameManager.instrance.instanceId % 100 == 11)
			{
				// && binds before ||, so this runs on non-Quartet maps when canController is set,
				// and on any id ending in 11 regardless of map or control.
				StartAddMorale();
			}
		}
		else
		{
			//您的队伍中没有上阵士兵，请重新布阵和奥义神技。
			//挖矿回复矿和所有魂晶
			if (GameManager.instrance.instanceId != 999999 && !GameManager.instrance.TypeCopter() && !GameManager.instrance.TypeMineCapturePVE())
			{
				// Outside PVE, morale runs everywhere except instance 999999, copter and
				// mine-capture PVE. Relic PVP, and new ladder with fighters, also start the enemy
				// power pool.
				StartAddMorale();
			}
			if(GameManager.instrance.TypeRelicWarPVP())	//遗迹的魂晶恢复
			{
				StartCoroutine("EneryArmyPowerCoolDown");
			}
			if(GameManager.instrance.TypeNewLadder())
			{
				if (GameManager.LadderFightArmyUidList.Count > 0)
				{
					StartCoroutine("EneryArmyPowerCoolDown");
				}
			}
		}


		// isFirstTime is set before the restore so that later OnEnable calls take over;
		// DoAutoBattle then places one unit per point of current power.
		isFirstTime = true;
		if (PlayerPrefs.HasKey("isAutoBattle") && PlayerPrefs.GetInt("isAutoBattle") == 1)
		{
			if (PlayerPrefs.HasKey("isAutoBattle") && PlayerPrefs.GetInt("isAutoBattle") == 1)
			{
				DoAutoBattle();
			}
		}
	}

	/// <summary>
	/// Builds one pooled head icon per model soldier and names it by its index. soliderIds and
	/// soliderHalos are read in parallel, so the halo list needs at least as many entries.
	/// repositionNow makes the UIGrid lay the icons out on its next update.
	/// </summary>
	private void CreateHead()
	{
		//如果为竞技场回放，舍弃生成我方头像
		if(GameManager.instrance.BothPvpMine())
		{
			return;
		}

		int _count = model.soliderIds.Count;
		for (int i = 0; i < _count; i++)
		{
			GameObject _obj = PoolManager.instrance.GetResource("UI_BattleHeadIcon", m_soliderParent.transform, LayerMask.NameToLayer("UI"));
			_obj.name = i.ToString();
			HeadIcon _head = _obj.GetComponent<HeadIcon>();
			_head.SetInfo(model.soliderIds[i], model.soliderHalos[i]);
			m_soliderHeadObj.Add(_head);
		}
		m_soliderParent.repositionNow = true;
	}

	[HideInInspector]
	public List<Transform> m_skillSlot = new List<Transform>();

	/// <summary>
	/// Binds the fixed slots 0, 1 and 2 to the first skills of the mode's skill list, and skills
	/// past the third get no slot. Each slot is hidden first and shown again only if it has a
	/// skill, except in instance 999999, where filled slots stay hidden but are still initialised
	/// and recorded. Entry i of m_skillObj therefore matches slot i.
	/// </summary>
	private void CreateSkill()
	{
		for (int i = 0; i < 3; i++)
		{
			m_skillSlot.Add(transform.FindChild("Anchor_ButtomR/SkillTable/"+i));
		}

		int _skillCount = 0;
		//遗迹战争
		if (GameManager.instrance.TypeRelicWar() || GameManager.instrance.TypeRelicWarPVP())
		{
			_skillCount = GameManager.instrance.m_relicAttackOtcSkillUpList.Count;
		}
		else
		{
			_skillCount = GameManager.otcSkillList.Count;
		}
		
		int count = m_skillSlot.Count;
		for (int i = 0; i < count; i++)
		{
			m_skillSlot[i].gameObject.SetActive(false);
			if (i < _skillCount)
			{
				if (GameManager.instrance.instanceId != 999999)
				{
					m_skillSlot[i].gameObject.SetActive(true);
				}
				SkillButton _skillButton = m_skillSlot[i].GetComponent<SkillButton>();
				_skillButton.Init();

				//遗迹战争
				if (GameManager.instrance.TypeRelicWar() || GameManager.instrance.TypeRelicWarPVP())
				{
					_skillButton.SetInfo(GameManager.instrance.m_relicAttackOtcSkillUpList[i].skillId, i);
				}
				else
				{
					_skillButton.SetInfo(GameManager.otcSkillList[i].skillId, i);
				}
				m_skillObj.Add(_skillButton);
			}
		}
	}

	//实时天梯天梯玩家信息
	private void SetShowLadderPlayInfo()
	{
		m_LadderPlayInfo.SetActive(true);
		string _tmpPower = XMLManager.GetContentDSTplt(415);  //战力
		if (GameManager.instrance.TypeTour() && GameManager.arenaData.isPlayBack)
		{
			m_MyPlayInfo.text = GameManager.instrance.arenaBaseInfo[0].name + " " + _tmpPower + GameManager.instrance.arenaBaseInfo[0].power;
			m_EnemyPlayInfo.text = GameManager.instrance.arenaBaseInfo[1].name + " " + _tmpPower + GameManager.instrance.arenaBaseInfo[1].power;
		}
		else if (GameManager.myself == 0)
		{
			if (GameManager.instrance.TypeRelicWarPVP())	//遗迹战力
			{
				m_MyPlayInfo.text = GameManager.uInfo.name + " " + _tmpPower + GameManager.m_relicFightCapacity;
			}
			else
			{
				m_MyPlayInfo.text = GameManager.uInfo.name + " " + _tmpPower + GameManager.uInfo.fightCapacity;
			}
			
			m_EnemyPlayInfo.text = GameManager.enemyuInfo.name + " " + _tmpPower + GameManager.enemyuInfo.fightCapacity;
		}
		else
		{
			m_EnemyPlayInfo.text = GameManager.uInfo.name + " " + _tmpPower + GameManager.uInfo.fightCapacity;
			if (GameManager.instrance.TypeRelicWarPVP())	//遗迹战力
			{
				m_MyPlayInfo.text = GameManager.uInfo.name + " " + _tmpPower + GameManager.m_relicFightCapacity;
			}
			else
			{
				m_MyPlayInfo.text = GameManager.enemyuInfo.name + " " + _tmpPower + GameManager.enemyuInfo.fightCapacity;
			}
		}
	}

	//要么是引导过程中 要么为true
	private void SetIntiOtcSkillTime()
	{
		int _skillCount = 0;
		if (GameManager.instrance.TypeRelicWar() || GameManager.instrance.TypeRelicWarPVP())
		{
			_skillCount = GameManager.instrance.m_relicAttackOtcSkillUpList.Count;
		}
		else
		{
			_skillCount = GameManager.otcSkillList.Count;
		}

		if (GameManager.instrance.instanceId == 105 && StoryManager.instanrce.m_openChapStoryGuide && StoryManager.instanrce.m_guideChapIndex >= 4)
		{
			_skillCount = 2;
		}

		for (int i = 0; i < _skillCount; i++)
		{
			m_skillSlot[i].GetComponent<SkillButton>().SetOtcSkillAtrribute();
		}
	}

	/// <summary>
	/// Routes clickSoliderBtn notifications to the model. PVE and copter, relic, new ladder and
	/// mine-capture modes summon through SummonInPVE, real-time battle through SummonInLadder, and
	/// any other mode gets no handler.
	/// </summary>
	private void BindAction()
	{
		//PVE or 实现矿脉战斗
		//NOTED:挖矿目前的策略是上阵前4个士兵，单独控制代码//挖矿- 上阵士兵ID 计算 NotifyManager.standbuttonDelegate

		//PVE
		if (GameManager.instrance.BothPveCopter() || GameManager.instrance.TypeRelicWar() || GameManager.instrance.TypeRelicWarPVP() || GameManager.instrance.TypeNewLadder())
		{
			NotifyManager.AddEventHandle(Enum.GetName(typeof(BattleUIAction), BattleUIAction.clickSoliderBtn), model.SummonInPVE);
		}
		else if (GameManager.instrance.TypeMineCapturePVE())	//目前不需要 -已完成
		{
			NotifyManager.AddEventHandle(Enum.GetName(typeof(BattleUIAction), BattleUIAction.clickSoliderBtn), model.SummonInPVE);
		}
		else if (GameManager.instrance.TypeRealTimeBattle())
		{
			NotifyManager.AddEventHandle(Enum.GetName(typeof(BattleUIAction), BattleUIAction.clickSoliderBtn), model.SummonInLadder);
		}
	}

	/// <summary>
	/// 初始化 进入战斗的计时器 - 将进度表值直接设置
	/// </summary>
	public void StartAddMorale()
	{
		if (GameManager.arenaData.isPlayBack)
		{
			//竞技场录像
			//do Nothing
		}
		else
		{
			//是己方PVP 不会执行该方法
			if (!GameManager.instrance.BothPvpMine())
			{
				if (GameManager.lineUpArmyList.Count != 0 || GameManager.instrance.instanceId == 999999|| GameManager.instrance.TypeRelicWar() || GameManager.instrance.TypeRelicWarPVP())
				{
					//修改为从config表取 | 1秒钟 攻击1次
					armyCDMoraleTime = m_armyPowerCD;
					// Ids ending in 11 resume a saved positive EliteInfo.armyCD instead of the
					// config cycle length.
					if (GameManager.instrance.instanceId % 100 == 11 && StatusManager.EliteInfo.armyCD > 0)
					{
						armyCDMoraleTime = StatusManager.EliteInfo.armyCD;
					}
					StopCoroutine("ArmyPowerCoolDown");
					// Skipped whenever the power bar is hidden, as it is in arena playback.
					if (m_armyPower.activeSelf)
					{ //对竞技场回放的支持
						StartCoroutine("ArmyPowerCoolDown");
					}
				}
			}
		}

		//是否开启奥义神技倒计时
		if (GameManager.instrance.TypeRelicWar() || GameManager.instrance.TypeRelicWarPVP())
		{
			if (GameManager.instrance.m_relicAttackOtcSkillUpList.Count != 0)
			{
				// Skill cycles are started from an IEnumerator rather than by name, so only
				// StopAllCoroutines ends them.
				StartCoroutine(OtcSkillCoolDown(mOtcSkillCD));
			}
		}
		else
		{
			if (GameManager.otcSkillList.Count != 0 && GameManager.instrance.instanceId != 999999)
			{
				// In instance 999998 on special guide path 15, the skill cooldown waits for guide
				// chapter 9 before it starts.
				if (GameManager.instrance.instanceId == 999998 && GuideManager.instance.SpecialpathIndex == 15)
				{
					if (StoryManager.instanrce.m_guideChapIndex >= 9)
					{
						//开启引导开启奥义神技倒计时
						StartCoroutine(OtcSkillCoolDown(mOtcSkillCD));
					}
				}
				else
				{
					StartCoroutine(OtcSkillCoolDown(mOtcSkillCD));
				}
			}

			//卡师不存在，强制存在
			if (GameManager.otcSkillList.Count == 0 && GuideManager.instance.m_OpenGuide)
			{
				//强制开启引导倒计时
				if (GuideManager.instance.pathIndex == 4 || GuideManager.instance.pathIndex == 7)
				{
					// Guide paths 4 and 7 run the cooldown even with an empty skill list;
					// OtcSkillCoolDown then draws no slot unless the instance 105 override
					// applies.
					StartCoroutine(OtcSkillCoolDown(mOtcSkillCD));
				}
			}
		}
	}

	/// <summary>
	/// Stops every coroutine on this view, including the Countdown2 clock and the power and skill
	/// timers, and cancels the pending boss-kill effect.
	/// </summary>
	public void StopAddMorale()
	{
		//停止刷新计时器
		StopAllCoroutines();
		CancelInvoke("SetBossKillAction");
	}

	public void StartSkillCD()
	{
		StartCoroutine(OtcSkillCoolDown(mOtcSkillCD));
	}

	/// <summary>
	/// 设置是否是自动
	/// </summary>
	/// <param name="obj"></param>
	public void SetAutoBattle(GameObject obj)
	{
		if (!BattleManager.instrance.canController)
			return;

		if (!PlayerPrefs.HasKey("isAutoBattle"))//如果没保存
		{
			PlayerPrefs.SetInt("isAutoBattle", 1);
			DoAutoSprite(true);
			DoAutoBattle();
			return;
		}
		if (PlayerPrefs.GetInt("isAutoBattle") == 0)
		{
			PlayerPrefs.SetInt("isAutoBattle", 1);
			DoAutoSprite(true);
			DoAutoBattle();
		}
		else
		{
			PlayerPrefs.SetInt("isAutoBattle", 0);
			DoAutoSprite(false);
			DoAutoBattle();
		}
	}

	/// <summary>
	/// Applies the saved auto flag. Off clears WaitToAutoTime and hides the VIP tip. On sets
	/// WaitToAutoTime to 1, grants control and spends current power at once: it calls AutoPutArmy
	/// once per point in model.moraleAddNum, e.g. 4 points give four calls, and relic PVP and new
	/// ladder also place an enemy unit each time. Later gains keep placing through GetPowerNum.
	/// </summary>
	public void DoAutoBattle()
	{
		if (PlayerPrefs.GetInt("isAutoBattle") == 0)
		{
			m_autoSprite.enabled = false;
			BattleManager.instrance.WaitToAutoTime = 0;
			ShowOtcVipTip(false);
		}
		else
		{
			ShowOtcVipTip(true);
			m_autoSprite.enabled = true;
			BattleManager.instrance.WaitToAutoTime = 1;
			BattleManager.instrance.autoArmyCount = model.moraleAddNum;
			BattleManager.instrance.canController = true;
			if (BattleManager.instrance.canController)
			{
				int _count = model.moraleAddNum;
				for (int i = 0; i < _count; i++)
				{
					if (GameManager.instrance.TypeRelicWar())
					{
						BattleManager.instrance.AutoPutArmy(GameManager.instrance.m_relicAttackArmyUpList);
					}
					else if (GameManager.instrance.TypeRelicWarPVP())
					{
						BattleManager.instrance.AutoPutArmy(GameManager.instrance.m_relicAttackArmyUpList);
						BattleManager.instrance.AutoPutEnemyArmy();
					}
					else if (GameManager.instrance.TypeNewLadder())
					{
						BattleManager.instrance.AutoPutArmy(GameManager.lineUpArmyList);
						BattleManager.instrance.AutoPutEnemyArmy();
					}
					else
					{
						BattleManager.instrance.AutoPutArmy(GameManager.lineUpArmyList);
					}
				}
			}
		}
	}

	//关闭引导时检测是否进行2倍速
	public void InitSpeedUp(params object[] args)
	{
		//检测当前按钮是否开启
		if(!m_speedUpButton.activeSelf)
		{
			return;
		}
		if (null == BattleManager.instrance ||  BattleManager.instrance.state != BattleState.Running)
		{
			return;
		}

		int _speedUpvalue = PlayerPrefs.GetInt("isSpeedUp");
		//处于引导状态中
		if (GuideManager.instance.m_OpenGuide || GuideManager.instance.m_OpebSpecialGuide)
		{
			//处于引导状态中不为开启倍速
			_speedUpvalue = 0;
			PlayerPrefs.SetInt("isSpeedUp", 0);
		}
		//限制vip等级开启
		int _speedNeedVip = XMLManager.GetBaseConfigDSTplt("SpeedUpFightingNeedVIP").config_value[0];
		if (GameManager.uInfo.level < _speedNeedVip)
		{
			_speedUpvalue = 0;
			PlayerPrefs.SetInt("isSpeedUp", 0);
		}
		if (GameManager.instrance.instanceId == 999998)
		{
			_speedUpvalue = 0;
			PlayerPrefs.SetInt("isSpeedUp", 0);
		}
		if (_speedUpvalue == 1)
		{
			m_speedUpSprite.enabled = true;
			// Unity's time scale also drives Time.deltaTime and WaitForSeconds, so every timer in
			// this class runs 1.8 times faster in real time.
			Time.timeScale = 1.8f;
		}
		else
		{
			m_speedUpSprite.enabled = false;
			Time.timeScale = 1;
		}
	}

	/// <summary>
	/// Dos the speed up.
	/// </summary>
	/// <param name="obj">Object.</param>
	public void DoSpeedUp(GameObject obj)
	{
		if (null == BattleManager.instrance || BattleManager.instrance.state != BattleState.Running)
		{
			return;
		}

		int _speedUpvalue = PlayerPrefs.GetInt("isSpeedUp");
		if (_speedUpvalue == 0)
		{
			//处于引导状态中禁止开启倍速
			if (GuideManager.instance.m_OpenGuide || GuideManager.instance.m_OpebSpecialGuide)
			{
				BattleControl.instrance.CreateFlyTextInBattle(XMLManager.GetContentDSTplt(6247));
				return;
			}

			int _speedNeedVip = XMLManager.GetBaseConfigDSTplt("SpeedUpFightingNeedVIP").config_value[0];
			if (GameManager.uInfo.level < _speedNeedVip)
			{
				string _tempWord = string.Format(XMLManager.GetContentDSTplt(6246), _speedNeedVip);
				BattleControl.instrance.CreateFlyTextInBattle(_tempWord);
				return;
			}

			m_speedUpSprite.enabled = true;
			Time.timeScale = 1.8f;
			PlayerPrefs.SetInt("isSpeedUp", 1);
		}
		else
		{
			m_speedUpSprite.enabled = false;
			Time.timeScale = 1;
			PlayerPrefs.SetInt("isSpeedUp", 0);
		}
	}

	public void DoAutoSprite(bool isOpen)
	{
		m_autoSprite.enabled = isOpen;
	}

	/// <summary>
	/// Starts the battle clock with the given number of seconds. m_isTimeStop must be true for the
	/// loop to run, and the loop clears it when time runs out.
	/// </summary>
	public void StartCount(float second)
	{
		m_isTimeStop = true;
		StartCoroutine(Countdown2(second));
	}

	/// <summary>
	/// Battle clock and enemy wave driver. It waits frame by frame until BattleManager grants
	/// control. Each pass then lowers seconds by one, updates the badge and wave text, spends about
	/// one scaled second redrawing the clock, and spawns waves by map type. A continue skips the
	/// rest of a pass, including later spawns and the guide hook, and the break in the instance 105
	/// guide case ends the clock.
	/// </summary>
	IEnumerator Countdown2(float seconds)
	{
		while (BattleManager.instrance == null || !BattleManager.instrance.GetControlle())
		{
			yield return new WaitForEndOfFrame();
		}

		int _recondInterval = 0;

		// 扇最初剧bossBoss显示的时间 
		if (GameManager.instrance.BattleMapType != MapType.Camp)
		{
			// _recondInterval is the wave countdown in clock ticks. Camp maps start at 0, so their
			// first spawn can happen on the first tick once campCanBattle is set.
			_recondInterval = m_instance_monster_Temp.interval;
		}

		//二次加载跳过引导进行开启自动战斗
		if (GuideManager.instance.m_OpenGuide && StoryManager.instanrce.m_openChapStoryGuide && StoryManager.instanrce.m_guideChapIndex >= 1)
		{
			// Each of these three guide cases keeps the full interval on the first run and resumes
			// m_recondTime on later runs. isGuideStory is shared, so whichever case runs first
			// uses up the first-run slot.
			if (!isGuideStory)
			{
				isGuideStory = true;
			}
			else
			{
				_recondInterval = m_recondTime;
			}

		}
		// 扇最初剧情开启引导的时间
		if (StoryManager.instanrce.m_openChapStoryGuide && GameManager.instrance.instanceId == 999998 && StoryManager.instanrce.m_guideChapIndex >= 1)
		{
			if (!isGuideStory)
			{
				isGuideStory = true;
			}
			else
			{
				_recondInterval = m_recondTime;
			}
		}

		if (StoryManager.instanrce.m_openChapStoryGuide && GameManager.instrance.instanceId == 104 && StoryManager.instanrce.m_guideChapIndex >= 1)
		{
			if (!isGuideStory)
			{
				isGuideStory = true;
			}
			else
			{
				_recondInterval = m_recondTime;
			}
		}

		//不等于训练营
		if (GameManager.instrance.instanceId != 999999)		
		{
			//爬塔设置
			if (GameManager.instrance.TypeCopter())
			{
				m_MonsterCoolDownTime2.enabled = true;
			}
			else if (GameManager.instrance.TypePVE() && GameManager.instrance.instanceId % 100 != 11 && GameManager.instrance.BattleMapType != MapType.Camp)
			{
				m_MonsterCoolDownTime.enabled = true;
			}
		}

		// For union boss levels, boss skills start after 5 seconds and the boss-kill effect plays
		// after config gangBossSkillCD seconds; both use Invoke, which OnDisable cancels.
		if (GameManager.instrance.unionBossLv != 0)	//天空看台特殊处理-5秒钟释放
		{
			Invoke("SetUnionBossOtcSkill", 5);
			//杀boss触发赛师动画
			T_base_config_Template _boss_config = XMLManager.GetBaseConfigDSTplt("gangBossSkillCD");
			int setTimer = _boss_config.config_value[0];
			Invoke("SetBossKillAction", setTimer);
		}

		string _curWords = XMLManager.GetContentDSTplt(5321);
		string _remain = XMLManager.GetContentDSTplt(5322);

		// The starting value is kept so that elapsed time is the start minus the current gameTime.
		// For example, a start of 180 with threshold 60 shows the badge once gameTime falls to
		// 120.
		float _getAllseondTime = seconds;
		while (m_isTimeStop)
		{
			// Decremented before the zero check, so a clock started at 3 ends on its third tick
			// (2, 1, then 0).
			seconds--;

			//出现有蓝量回复道具
			if (_getAllseondTime - BattleManager.instrance.gameTime >= m_armyEachPowerTime && GameManager.instrance.abyssMonsterId == 0 && m_double.enabled == false)
			{
				m_double.enabled = true;
				m_double.text = "x" + m_arntEachAddPower[1];
			}


			// At zero the clock shows 0, the abyss boss becomes invulnerable and CheckOver decides
			// the result before the loop exits.
			if (seconds <= 0)
			{
				BattleManager.instrance.gameTime = 0;
				m_gameTime.text = MyTool.TimeFormat(0, 2);
				m_MonsterCoolDownTime2.text = string.Empty;
				if (GameManager.instrance.abyssMonsterId != 0 && GameManager.instrance.abyssModel != null)
				{
					GameManager.instrance.abyssModel.GetComponent<Status>().statusCal.isGod = true;
				}
				BattleManager.instrance.CheckOver();
				StopCoroutine("DoCountDown");
				yield return m_isTimeStop = false;
				break;
			}
			// The wave countdown label is hidden whenever StopPutEnemyAction reports true.
			if (StoryManager.instanrce.StopPutEnemyAction())
			{
				if (m_MonsterCoolDownTime.enabled)
				{
					m_MonsterCoolDownTime.enabled = false;
				}
			}


			//开启PVE
			if (GameManager.instrance.TypeCopter() || (GameManager.instrance.TypePVE() && GameManager.instrance.instanceId % 100 != 11 && _recondInterval > 0))  //释放敌人倒计时
			{
				// Guides and instance 999998 save the interval on every tick, so a restarted clock
				// can resume from it.
				if (GuideManager.instance.m_OpenGuide || GameManager.instrance.instanceId == 999998)
				{
					m_recondTime = _recondInterval;
				}

				//过关斩将类型下一波敌人倒计时刷新
				if (GameManager.instrance.TypeCopter())
				{
					if (_recondInterval >= 0)
					{
						// Copter counts down and holds at 0 instead of going negative; for
						// example, 2 shows 1, then 0, then stays at 0 until the spawn branch
						// resets it.
						m_MonsterCoolDownTime2.text = _curWords + XMLManager.GetContentDSTplt(6204) + MyTool.TimeFormat(_recondInterval == 0 ? 0 : --_recondInterval);
					}
					else
					{
						m_MonsterCoolDownTime2.text = _curWords + XMLManager.GetContentDSTplt(6205) + MyTool.TimeFormat(0);
					}
				}
				else if (GameManager.instrance.BattleMapType == MapType.Normal)   //普通副本  倒计时刷新
				{
					// Normal maps decrement and show the countdown in the same expression.
					m_MonsterCoolDownTime.text = _curWords + XMLManager.GetContentDSTplt(6206) + MyTool.TimeFormat(--_recondInterval);
				}
				else if (GameManager.instrance.BattleMapType == MapType.Camp)     //天空看台不显示时间
				{
					m_MonsterCoolDownTime.text = string.Empty;

					// On Camp maps the hidden countdown only advances while campCanBattle is set.
					if(BattleManager.instrance.campCanBattle)
					{
						_recondInterval--;
					}
				}
				else if (GameManager.instrance.BattleMapType == MapType.Maze)	//走迷宫
				{
					//第一关开启勇者实自动派兵制
					if (isBossLoopMonster)
					{
						//只有当第一关为挑战BOSL才开启刷新
						m_MonsterCoolDownTime.text = string.Empty;
						_recondInterval--;
					}
					else
					{
						// Outside the boss loop the maze shows triggered gates out of a fixed 3
						// instead of a time.
						m_MonsterCoolDownTime.text = XMLManager.GetContentDSTplt(2176) + m_mazeLast + "/" + 3;
					}
				}
				else if (GameManager.instrance.BattleMapType == MapType.Quartet)	//寻龙之路
				{
					// Quartet shows the wave number and countdown until the last wave is reached,
					// then clears the text; e.g. index 0 of 5 waves shows 1/5.
					if (BattleManager.instrance.cur_challenges_index < BattleManager.instrance.m_instance_monster_Temp.challenges_num - 1)
					{
						m_MonsterCoolDownTime.text = _remain + "：" + (BattleManager.instrance.cur_challenges_index + 1) + "/" + BattleManager.instrance.m_instance_monster_Temp.challenges_num + "    " + _curWords + "：" + MyTool.TimeFormat(--_recondInterval);
					}
					else
					{
						m_MonsterCoolDownTime.text = string.Empty;
					}
				}
			}

			//遗迹战争
			if (GameManager.instrance.TypeRelicWar())
			{
				// The first time the relic field is cleared, the last monster_info entry spawns as
				// the boss with a plain monster beside it. The boss-kill effect is scheduled from
				// config relicwarBossSkillCD, and the clock resets to 65 seconds.
				if (BattleManager.instrance.enemys.Count == 0 && !isBossLoopMonster)
				{
					m_gameTime.color = Color.red;
					isBossLoopMonster = true;
					// A Vector4 converts to Vector3 by dropping w, so the offset is (0, 0, 4).
					Vector3 _boss_v = new Vector4(0, 0, 4);
					BattleManager.instrance.CreateMonster(CameraControl.instrance.spawnerB[0].position + _boss_v, true, Vector3.zero,
						BattleManager.instrance.m_instance_monster_Temp.monster_info.Count - 1, false, false);
					BattleManager.instrance.CreateMonster(CameraControl.instrance.spawnerB[0].position + _boss_v, false, Vector3.zero);

					//读取遗迹释放奥义神技的CD
					T_base_config_Template _boss_config = XMLManager.GetBaseConfigDSTplt("relicwarBossSkillCD");
					int setTimer = _boss_config.config_value[0];
					Invoke("SetBossKillAction", setTimer);

					//召唤出魔王 重置倒计时为将4号门的怪物打完后再次启动BOss倒计时
					seconds = 5 + 60;
				}
				if (isBossLoopMonster)
				{
					// After the boss appears, this decrement drives the relic respawn check at the
					// end of the pass.
					_recondInterval--;
				}
			}

			// Spends one scaled second in per-frame steps, rewriting gameTime and the label each
			// frame; at speed 1.8 this takes about 0.56 real seconds.
			float passTime = 1.0f;
			while (passTime > 0)
			{
				passTime -= Time.deltaTime;
				BattleManager.instrance.gameTime = (int)seconds;
				if (m_gameTime.enabled == false)
				{
					m_gameTime.enabled = true;

				}
				m_gameTime.text = MyTool.TimeFormat((int)seconds);

				yield return null;
			}


			if (GameManager.instrance.BothPveCopter() && BattleManager.instrance.state == BattleState.Running)
			{
				//野外闯关 考虑到时间不足
				if (GameManager.instrance.BattleMapType != MapType.Maze)
				{
					if (GameManager.instrance.instanceId != 999999 && _recondInterval <= 0 && !XMLReady.instance.isOpenVirtual)
					{

						if (GameManager.instrance.TypePVE() && GameManager.instrance.instanceId % 100 != 11)
						{
							//instance_normal
							if (GameManager.instrance.BattleMapType == MapType.Normal)
							{
								// In instance 105 during the chapter guide, reaching challenge
								// index 3 ends the whole clock loop, not just this pass.
								if (BattleManager.instrance.cur_challenges_index >= 3 && GameManager.instrance.instanceId == 105 && StoryManager.instanrce.m_guideChapIndex != 0)
								{
									break;
								}
								// No wave spawns while no enemy is alive, and the countdown above
								// keeps falling below zero until an enemy is alive again.
								if (BattleManager.instrance.GetEnemyAliveCount() == 0) continue;
								Vector3 ppVect = new Vector4(0, 0, 6);
								// Spawns 6 units ahead of spawner 0 on z, resets the interval and
								// advances the challenge index.
								BattleManager.instrance.CreateMonster(CameraControl.instrance.spawnerB[0].position + ppVect, false, Vector3.zero, 0, true);
								_recondInterval = m_instance_monster_Temp.interval;
								BattleManager.instrance.cur_challenges_index++;
							}
							else if (GameManager.instrance.BattleMapType == MapType.Quartet)		//寻龙之路
							{
								if (BattleManager.instrance.cur_challenges_index < BattleManager.instrance.m_instance_monster_Temp.challenges_num - 1)
								{
									BattleManager.instrance.cur_challenges_index++;
									BattleControl.instrance.CreateFlyTextInBattle(string.Format(XMLManager.GetContentDSTplt(2174), BattleManager.instrance.cur_challenges_index + 1));
									int _spawnCount = CameraControl.instrance.spawnerB.Count;
									spawnB.Clear();
									// For example, with four spawners the list is [0,1,2,3];
									// drawing index 2 spawns at spawner 2 with rotation (0,90,0)
									// and leaves [0,1,3]. Three draws need at least three
									// spawners.
									for (int i = 0; i < _spawnCount; i++)
									{
										spawnB.Add(i);
									}
									for (int i = 0; i < 3; i++)
									{
										_spawnCount = spawnB.Count;
										int index = UnityEngine.Random.Range(0, _spawnCount);
										BattleManager.instrance.CreateMonster(CameraControl.instrance.spawnerB[spawnB[index]].position, false, spawnBRotation[spawnB[index]]);
										spawnB.RemoveAt(index);
									}
									_recondInterval = m_instance_monster_Temp.interval;
								}
							}
							else if (GameManager.instrance.BattleMapType == MapType.Camp)		//11号特殊处理
							{
								// Camp spawns only at spawner 1, and only while campCanBattle is
								// set.
								if (BattleManager.instrance.campCanBattle)
								{
									BattleManager.instrance.CreateMonster(CameraControl.instrance.spawnerB[1].position, false, Vector3.zero);
									_recondInterval = m_instance_monster_Temp.interval;
								}
							}
						}
						else
						{
							if (GameManager.instrance.TypeCopter())
							{
								// Copter resets the interval before the alive check, so while no
								// enemy is alive the countdown restarts on every tick and nothing
								// spawns.
								_recondInterval = m_instance_monster_Temp.interval;
								//有怪物存活才出现倒计时
								if (BattleManager.instrance.GetEnemyAliveCount() == 0) continue;
							}
							// Copter with enemies alive, and PVE ids ending in 11, spawn 4 units
							// ahead of spawner 0 on every tick where the interval is at or below
							// zero.
							Vector3 ppVect = new Vector4(0, 0, 4);
							BattleManager.instrance.CreateMonster(CameraControl.instrance.spawnerB[0].position + ppVect, false, Vector3.zero);
						}
					}
				}
				else
				{
					//走迷宫专用（寻龙之路没有 CameraControl.currCameraHero）

					if (GameManager.instrance.BattleMapType == MapType.Maze)
					{
						// The third gate (m_mazeLast 2) uses the wider 15-unit radius.
						if (m_mazeLast == 2)
						{
							mazeDistance = 15;
						}
						else
						{
							mazeDistance = 8;
						}

						// A gate triggers once the camera hero comes within range of the spawner
						// for m_mazeLast and mazeNext is clear. Setting mazeNext blocks further
						// triggers until it is cleared, and m_mazeLast stops at 3.
						if (m_mazeLast < 3 && CameraControl.currCameraHero != null && Vector3.Distance(CameraControl.currCameraHero.localPosition, CameraControl.instrance.spawnerB[m_mazeLast].position) < mazeDistance && !BattleManager.instrance.mazeNext)
						{
							BattleManager.instrance.CreateMonster(CameraControl.instrance.spawnerB[BattleManager.instrance.mazePassIndex].position,
								true, spawnBRoattionMaze[BattleManager.instrance.mazePassIndex], BattleManager.instrance.mazePassIndex);

							m_mazeLast++;
							BattleManager.instrance.mazeNext = true;
							if (isBossLoopMonster)
							{
								BattleManager.instrance.CreateMonster(CameraControl.instrance.spawnerB[2].position, false, spawnBRoattionMaze[2]);
							}

							if (m_mazeLast < 3)
							{
								BattleControl.instrance.CreateFlyTextInBattle(string.Format(XMLManager.GetContentDSTplt(2174), m_mazeLast));
							}
						}
					}
					// The wave text branch only decrements while the interval is above zero, so it
					// settles at exactly 0, and this respawn fires and resets it.
					if (isBossLoopMonster && _recondInterval == 0)
					{
						BattleManager.instrance.CreateMonster(CameraControl.instrance.spawnerB[2].position, false, spawnBRoattionMaze[2]);
						_recondInterval = m_instance_monster_Temp.interval;
					}


					// The boss banner plays once per view, when mazePassIndex reaches 2.
					if (canPlayBossTitle && BattleManager.instrance.mazePassIndex == 2)
					{
						StartCoroutine("waiteBoss");
						canPlayBossTitle = false;
					}
				}
			}

			// After the relic boss appears, a monster spawns at spawner 1 every interval ticks:
			// the decrement earlier in the pass reaches 0 and this resets it.
			if (GameManager.instrance.TypeRelicWar() && BattleManager.instrance.state == BattleState.Running && isBossLoopMonster && _recondInterval == 0)
			{
				Vector3 _boss_v = new Vector4(0, 0, 2);
				BattleManager.instrance.CreateMonster(CameraControl.instrance.spawnerB[1].position + _boss_v, false, Vector3.zero);
				_recondInterval = m_instance_monster_Temp.interval;
			}

			//引导过程中为达成任务开启 准备剧情
			if (!GuideManager.instance.CloseGuide || GameManager.instrance.instanceId == 999998)
			{
				// Runs on every pass that is not skipped, while the guide is open or in instance
				// 999998.
				StoryManager.instanrce.BattleGuide();
			}
		}
	}

	/// <summary>
	/// Cleared after the first boss banner so the maze shows it only once.
	/// </summary>
	private bool canPlayBossTitle = true;

	/// <summary>
	/// Starts the boss banner by showing the bottom bar after one scaled second; the rest follows
	/// from the one-shot tween callbacks bound in Awake.
	/// </summary>
	IEnumerator waiteBoss()
	{
		yield return new WaitForSeconds(1f);
		//播放Boss的来袭动画
		m_bottomBg.gameObject.SetActive(true);
	}

	/// <summary>
	/// Called when the bottom bar's tween finishes; it shows the content, whose own tween ends in
	/// finishScale.
	/// </summary>
	private void finishBottomScale()
	{
		m_content.gameObject.SetActive(true);
	}
	/// <summary>
	/// Called when the content tween finishes; dispear hides both parts two seconds later.
	/// </summary>
	private void finishScale()
	{
		StartCoroutine("dispear");
	}
	IEnumerator dispear()
	{
		yield return new WaitForSeconds(2f);
		m_bottomBg.gameObject.SetActive(false);
		m_content.gameObject.SetActive(false);
	}

	IEnumerator MonstCountdown(float second)
	{
		while (BattleManager.instrance == null || !BattleManager.instrance.GetControlle())
		{
			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// Stops every coroutine on this view, including the clock, the power fills and the skill
	/// cycles, but leaves pending Invoke calls in place.
	/// </summary>
	public void StopGameTime()
	{
		StopAllCoroutines();
	}

	//退出返回大厅可能会触发的其他会议
	private void DoEnterHall(GameObject btn)
	{
		//Boss是否结束撤退引导阶段
		if(GuideManager.instance.OpenGuide || GameManager.instrance.instanceId == 999998)
		{
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1166));
			return;
		}

		if (BattleManager.instrance.state != BattleState.Running)
		{
			// realtimeSinceStartup ignores timeScale. A first press at 100.0 s is recorded, a
			// press at 102.0 does nothing and one at 103.5 leaves; the stored time is never
			// cleared, so every later press also leaves.
			if (abnormalLeaveTime == 0)
				abnormalLeaveTime = Time.realtimeSinceStartup;
			else if (Time.realtimeSinceStartup - abnormalLeaveTime > 3f)
			{
				GameManager.instrance.switchId = SwitchView.hall;
				GameManager.instrance.JumpScene(GameState.Loading);
			}
			return;
		}
		//竞技场 - 本服切换到录像后执行该方法
		if (GameManager.instrance.TypeTour() && GameManager.arenaData.isPlayBack)
		{
			BattleManager.instrance.CloseBattControll();
			GameManager.arenaData.ClearData();
			GameManager.instrance.JumpScene(GameState.Loading);
		}
		else if (GameManager.instrance.TypeRealTimeBattle())
		{
			//天空竞技场
			if (UIManager.showTip == null)
			{
				UIManager.showTip = PoolManager.instrance.GetResource("UI_TipTwoBtn", GuideManager.instance.transform, LayerMask.NameToLayer("Guide"));
			}
			string _lable = XMLManager.GetContentDSTplt(1000);
			UIManager.showTip.GetComponent<TwoButtonTip>().SetShowData(_lable, () =>
			{
				MyBattleTool.ClearAllGameDelegate();
				TcpSend.RequestQuitLadderBattle();
			}, string.Empty, string.Empty,string.Empty,true,null);
		}
		else if (GameManager.instrance.AIRun())     //战斗VP
		{
			if (UIManager.showTip == null)
			{
				UIManager.showTip = PoolManager.instrance.GetResource("UI_TipTwoBtn", GuideManager.instance.transform, LayerMask.NameToLayer("Guide"));
			}
			string _lable = XMLManager.GetContentDSTplt(1001);
			// timeScale 0 freezes the battle while the dialog is up; the confirm path sets it back
			// to 1 before the scene jump.
			Time.timeScale = 0;
			UIManager.showTip.GetComponent<TwoButtonTip>().SetShowData(_lable, () =>
			{
				// Clearing gTime and isAuto keeps the next battle from resuming this one's clock
				// or auto state.
				StatusManager.EliteInfo.gTime = 0;
				StatusManager.EliteInfo.isAuto = false;
				MyBattleTool.ClearAllGameDelegate();
				// The return view follows the instance type; PVE splits again into abyss, team and
				// plain instances.
				if (GameManager.instrance.instanceType == InstanceType.instance_corper)
				{
					GameManager.instrance.switchId = SwitchView.EnterCopter;
					TalkingDataManager.instance.CustomEvent("闯关退出统计", new string[] { "channelId#" + GameManager.instrance.instanceId });
					TalkingDataManager.instance.FailedBattle(GameManager.instrance.instanceType, GameManager.instrance.copterLastLv, "主动退出");
				}
				//判断是否进入黑暗深渊特殊字段
				else if (GameManager.instrance.instanceType == InstanceType.instance_pve)
				{
					if (GameManager.instrance.abyssMonsterId != 0)
					{

						GameManager.instrance.switchId = SwitchView.AbyssExploration; //设置黑暗深渊
						TalkingDataManager.instance.CustomEvent("深渊探险退出统计", new string[] { "channelId#" + GameManager.instrance.instanceId });
						TalkingDataManager.instance.FailedBattle(InstanceType.instance_abyss, GameManager.instrance.abyssMonsterId, "主动退出");
					}
					else if (GameManager.instrance.TeamMonsterId != 0)
					{
						GameManager.instrance.switchId = SwitchView.TeamMapPanel;
						// Team battles report the exit to the server instead of logging a failed
						// battle.
						TcpSend.ReqTeamSettle(0, 1);//组队副本战斗期间逃跑退出统一做程序异步处理
					}
					else
					{
						GameManager.instrance.switchId = SwitchView.None; //设置副本
						TalkingDataManager.instance.CustomEvent("副本退出统计", new string[] { "channelId#" + GameManager.instrance.instanceId });
						TalkingDataManager.instance.FailedBattle(GameManager.instrance.instanceType, GameManager.instrance.instanceId, "主动退出");
					}
				}
				else if (GameManager.instrance.instanceType == InstanceType.instance_pvp)
				{
					GameManager.instrance.switchId = SwitchView.ArenaTour;
					TalkingDataManager.instance.CustomEvent("竞技场退出统计", new string[] { "channelId#" + GameManager.instrance.instanceId });
					TalkingDataManager.instance.FailedBattle(GameManager.instrance.instanceType, GameManager.instrance.instanceId, "主动退出");
				}
				else if (GameManager.instrance.instanceType == InstanceType.instance_mineCapture)
				{
					GameManager.instrance.switchId = SwitchView.MinePanel; //挖矿退出系统
					TalkingDataManager.instance.CustomEvent("挖矿退出统计", new string[] { "channelId#" + GameManager.instrance.instanceId });
					TalkingDataManager.instance.FailedBattle(GameManager.instrance.instanceType, GameManager.instrance.instanceId, "主动退出");
				}
				else if (GameManager.instrance.instanceType == InstanceType.instance_relicWar || GameManager.instrance.instanceType == InstanceType.instance_relicWarPVP)//遗迹页面
				{
					GameManager.instrance.switchId = SwitchView.RelicWar;
					TalkingDataManager.instance.CustomEvent("遗迹战争退出统计", new string[] { "channelId#" + GameManager.instrance.instanceId });
					TalkingDataManager.instance.FailedBattle(GameManager.instrance.instanceType, GameManager.instrance.instanceId, "主动退出");
				}
				else if (GameManager.instrance.instanceType == InstanceType.instance_newLadder)
				{
					GameManager.instrance.switchId = SwitchView.NewLadder;
					TalkingDataManager.instance.CustomEvent("新天梯战争退出统计", new string[] { "channelId#" + GameManager.instrance.instanceId });
					TalkingDataManager.instance.FailedBattle(GameManager.instrance.instanceType, GameManager.instrance.instanceId, "主动退出");
				}


				Time.timeScale = 1;
				StatusManager.ClearEliteInfo();
				//退出返回时保证记录清空
				if (null != BattleControl.instrance && null != BattleControl.instrance.m_uiSettlement)
				{
					PoolManager.instrance.RecycleResource(BattleControl.instrance.m_uiSettlement);
				}
				GameManager.instrance.JumpScene(GameState.Loading);
			}, () => { });
		}
	}
	//奥义神技释放时间倒计时
	public IEnumerator OtcSkillCoolDown(float second)
	{
		if (!GameManager.instrance.isEnemyOtcSkillUpdate)
		{
			GameManager.instrance.isEnemyOtcSkillUpdate = true;
		}

		float mTimer = 0;
		if (StatusManager.EliteInfo.skillCD == 0)
		{
			mTimer = second;
		}
		else
		{
			mTimer = StatusManager.EliteInfo.skillCD;
		}

		int _otcListCount = 0;
		if (GameManager.instrance.TypeRelicWar() || GameManager.instrance.TypeRelicWarPVP())
		{
			_otcListCount = GameManager.instrance.m_relicAttackOtcSkillUpList.Count;
		}
		else
		{
			_otcListCount = GameManager.otcSkillList.Count;
		}

		if (GameManager.instrance.instanceId == 105 && StoryManager.instanrce.m_openChapStoryGuide && StoryManager.instanrce.m_guideChapIndex >= 4)
		{
			_otcListCount = 2;
		}

		// In instance 999999 after guide step 4, before control is granted, the cycle continues
		// from slot 0's current cdTime.
		if (GameManager.instrance.instanceId == 999999 && GuideManager.instance.stepIndex > 4 && !BattleManager.instrance.canController)
		{
			mTimer = m_skillSlot[0].GetComponent<SkillButton>().cdTime;
		}

		//扫设置title攻略-神技引导从第一步开始
		if (GameManager.instrance.instanceId == 102)
		{

			if (StoryManager.instanrce.m_guideChapIndex == 7 && GameManager.otcSkillList.Count > 1)
			{
				mTimer = m_skillSlot[0].GetComponent<SkillButton>().cdTime;
			}
			if (StoryManager.instanrce.m_guideChapIndex == 5 && GameManager.otcSkillList.Count == 1)
			{
				mTimer = m_skillSlot[0].GetComponent<SkillButton>().cdTime;
			}
		}


		//新手引导关卡副本第二关卡引导，保证获得卡师后继续倒计时开启

		if (GuideManager.instance.m_OpenGuide && GameManager.instrance.instanceId == 999998 && StoryManager.instanrce.m_openChapStoryGuide)
		{
			int _skillGetTime = (int)m_skillSlot[0].GetComponent<SkillButton>().cdTime;
			//引导值继续保持
			if (_skillGetTime != 0)
			{
				mTimer = m_skillSlot[0].GetComponent<SkillButton>().cdTime;
			}
		}

		//刷新进度条
		while (mTimer > 0)
		{
			for (int i = 0; i < _otcListCount; i++)
			{
				m_skillSlot[i].GetComponent<SkillButton>().SetSpriteFillAmount(mTimer / second, mTimer);
			}
			// Yielding a number waits one frame, and Unity ignores the value.
			yield return mTimer;
			mTimer -= Time.deltaTime;
		}
		//pve，爬塔需要记录剩余的奥义神技CD
		if (GameManager.instrance.TypePVE() || GameManager.instrance.TypeCopter() || GameManager.instrance.TypeRelicWar() || GameManager.instrance.TypeMineCapturePVE()|| GameManager.instrance.TypeMineCapturePVE())
		{
			for (int i = 0; i < _otcListCount; i++)
			{
				m_skillSlot[i].GetComponent<SkillButton>().RecordOtcCumulant(true);
			}
		}

		//清除每开一局时已输入的精英值
		StatusManager.ClearEliteInfo();
		// Resetting the slots here is what lets each slot be cast again before the next cycle
		// starts.
		SetIntiOtcSkillTime();

		//成员方法进行迭代调用
		StopCoroutine(OtcSkillCoolDown(second));
		StartCoroutine(OtcSkillCoolDown(second));
	}
		
	/// <summary>
	/// 控制奥义神技停止时间
	/// </summary>
	/// <param name="flag"></param>
	public void ControlOtcCD(bool flag)
	{
		if (GameManager.instrance.instanceType == InstanceType.instance_tour && GameManager.arenaData.isPlayBack)
		{
			return;
		}

		int _skillCount = 0;
		if (GameManager.instrance.TypeRelicWar() || GameManager.instrance.TypeRelicWarPVP())
		{
			_skillCount = GameManager.instrance.m_relicAttackOtcSkillUpList.Count;
		}
		else
		{
			_skillCount = GameManager.otcSkillList.Count;
		}

		if (GameManager.instrance.instanceId == 105 && StoryManager.instanrce.m_openChapStoryGuide && StoryManager.instanrce.m_guideChapIndex >= 4)
		{
			_skillCount = 2;
		}

		for (int i = 0; i < _skillCount; i++)
		{
			m_skillSlot[i].GetComponent<SkillButton>().SetOtcSkillCD(flag);
			if (GameManager.instrance.TypePVE() || GameManager.instrance.TypeCopter() || GameManager.instrance.TypeRelicWar() || GameManager.instrance.TypeMineCapturePVE())
			{
				m_skillSlot[i].GetComponent<SkillButton>().RecordOtcCumulant(false);
			}
		}
	}

	//河道出兵魔法值倒计时
	IEnumerator ArmyPowerCoolDown()
	{
		float allTime = GlobelManager.GameTime;
		if (GameManager.instrance.TypeCopter())
		{
			allTime = GlobelManager.LiveTime;
		}

		// After m_armyEachPowerTime elapsed seconds outside the abyss, the cycle is divided by
		// m_arntEachAddPower[1] (e.g. 4 / 2 gives 2 seconds) and the xN badge shows; before that
		// the badge is hidden.
		if (allTime - BattleManager.instrance.gameTime >= m_armyEachPowerTime)
		{
			if(GameManager.instrance.abyssMonsterId == 0)
			{
				armyCDMoraleTime /= m_arntEachAddPower[1];
				m_double.enabled = true;
				m_double.text = "x" + m_arntEachAddPower[1];
			}
		}else
		{
			m_double.enabled = false;
		}

		//引导养成
		float totalTime = (int)armyCDMoraleTime;
		// In guide step 11 of instance 999999 the cycle is cut to what the current segment still
		// needs; e.g. a segment at 0.75 with a 4-second cycle leaves 1 second.
		if (GameManager.instrance.instanceId == 999999 && !BattleManager.instrance.canController && GuideManager.instance.stepIndex == 11 && GuideManager.instance.pathIndex == 1)
		{
			if (GuideManager.instance.stepIndex > 4 && model.moraleAddNum < 10)
			{
				armyCDMoraleTime = (1 - m_ArmyPowerListObj[model.moraleAddNum].fillAmount) * armyCDMoraleTime;
			}
		}
		float j = armyCDMoraleTime;
		while (j > 0)
		{
			if (model.moraleAddNum < m_ArmyPowerListObj.Count)
			{
				m_ArmyPowerListObj[model.moraleAddNum].fillAmount = (totalTime - j) / (totalTime);
			}

			// Because the remaining time is written back, SetArmyCD, which restarts without
			// resetting the value, continues from the time left.
			armyCDMoraleTime = j;

			int _count = m_soliderHeadObj.Count;

			for (int i = 0; i < _count; i++)
			{
				m_soliderHeadObj[i].SetIconColor(model.moraleAddNum, (totalTime - j) / (totalTime));
			}
			yield return j;
			j -= Time.deltaTime;
		}
		SetArmyPowerInit(true);
		// At the cap, when moraleAddNum equals the ten segments, no new cycle starts;
		// ReduceMoralePower restarts it when power is spent from full.
		if (!flag && model.moraleAddNum < m_ArmyPowerListObj.Count)
		{
			armyCDMoraleTime = m_armyPowerCD;
			StopCoroutine("ArmyPowerCoolDown");
			StartCoroutine("ArmyPowerCoolDown");
		}

		if (GameManager.instrance.instanceId == 999998)
		{
			//下一步剧情提示
			StoryManager.instanrce.SetPutArmyStoryGuide();
		}
	}

	/// <summary>
	/// Enemy power pool for PVP modes, with no UI. It waits m_arntEachAddPower[1] seconds, or 1
	/// second once m_armyEachPowerTime has elapsed outside the abyss, adds m_arntEachAddPower[0] to
	/// model.moradeEnemyAddNum capped at maxPow, and restarts itself by name. With values 1 and 2,
	/// the enemy gains 1 every 2 seconds and later 1 every second.
	/// </summary>
	IEnumerator EneryArmyPowerCoolDown()
	{
		float allTime = GlobelManager.GameTime;
		if (GameManager.instrance.TypeCopter())
		{
			allTime = GlobelManager.LiveTime;
		}

		armyCDMoraleTime = m_arntEachAddPower[1];
		if (allTime - BattleManager.instrance.gameTime >= m_armyEachPowerTime && GameManager.instrance.abyssMonsterId == 0)
		{
			armyCDMoraleTime /= m_arntEachAddPower[1];
		}

		float j = armyCDMoraleTime;
		while (j > 0)
		{
			yield return j;
			j -= Time.deltaTime;
		}

		//达到最大10
		model.moradeEnemyAddNum += m_arntEachAddPower[0];
		if (model.moradeEnemyAddNum >= maxPow)
		{
			model.moradeEnemyAddNum = maxPow;
		}
		StopCoroutine("EneryArmyPowerCoolDown");
		StartCoroutine("EneryArmyPowerCoolDown");
	}

	/// <summary>
	/// 出兵初始化，根据时根膨大
	/// </summary>
	/// <param name="time_add">倒计时时间</param>
	public void SetArmyPowerInit(bool time_add = false)
	{
		int _getTime = 0;

		if (!BattleManager.instrance.GetControlle())
		{
			//进入战斗显示的时间 精英-从0开始 | 普通副本 从10-0
			if (GameManager.instrance.EliteNum == 0)
			{
				_getTime = 0;
			}
			else
			{
				//开启特殊倍攻显示 会显示不正常
				_getTime = (int)GlobelManager.GameTime - (int)StatusManager.EliteInfo.gTime;
			}
		}
		else if (GameManager.instrance.TypeCopter())
		{
			//爬塔条件一样
			_getTime = (int)GlobelManager.LiveTime - BattleManager.instrance.gameTime;
		}
		else
		{
			if (GameManager.instrance.EliteNum == 0)
			{
				if (GameManager.instrance.TypePVE() && GameManager.instrance.abyssMonsterId != 0)
				{
					_getTime = (int)GlobelManager.LiveTime - BattleManager.instrance.gameTime;
				}
				else
				{
					_getTime = (int)GlobelManager.GameTime - BattleManager.instrance.gameTime;
				}
			}
			else
			{
				_getTime = (int)GlobelManager.GameTime - (int)StatusManager.EliteInfo.gTime;
			}
		}
		if (!GuideManager.instance.m_OpenGuide || GuideManager.instance.pathIndex != 2 || time_add)
		{
			GetPowerNum(_getTime);
		}
		UpdateArmyPowerView(time_add);
	}

	/// <summary>
	/// 士兵界面更新
	/// </summary>
	public void UpdateArmyPowerView(bool time_add = false)
	{
		//刷新士兵消耗
		int _count = m_ArmyPowerListObj.Count;
		armyMoralNum.text = model.moraleAddNum.ToString();
		for (int i = 0; i < _count; i++)
		{
			if (i < model.moraleAddNum)
			{
				m_ArmyPowerListObj[i].alpha = 1f;
				m_ArmyPowerListObj[i].fillAmount = 1f;
				// time_add is true only after a finished cycle, so the pop animation plays on the
				// segment just earned.
				if (time_add && i == model.moraleAddNum - 1)
					m_ArmyPowerListObj[i].GetComponent<Animation>().Play();
			}
			else if (i == model.moraleAddNum)
			{
				m_ArmyPowerListObj[i].alpha = .5f;
			}
			else
			{
				m_ArmyPowerListObj[i].alpha = 0;
			}
		}
	}

	/// <summary>
	/// 减少出兵魔法值
	/// </summary>
	/// <param name="needPower"></param>
	/// <returns></returns>
	public bool ReduceMoralePower(int needPower)
	{
		if (needPower > model.moraleAddNum) return false;
		else
		{
			// At full power the fill coroutine had stopped, so spending restarts it from the base
			// cycle; e.g. 10 of 10 minus 3 leaves 7 and starts a fresh cycle.
			if (model.moraleAddNum == m_ArmyPowerListObj.Count)
			{
				// 在此处改为从config取
				armyCDMoraleTime = m_armyPowerCD;
				StopCoroutine("ArmyPowerCoolDown");
				StartCoroutine("ArmyPowerCoolDown");
			}
				
			model.moraleAddNum = model.moraleAddNum - needPower;
			UpdateArmyPowerView();
			return true;
		}
	}
		

	/// <summary>
	/// 敌人
	/// </summary>
	/// <param name="needPower"></param>
	/// <returns></returns>
	public bool ReduceEnemyMoralPower(int needPower)
	{
		if (needPower > model.moradeEnemyAddNum)
		{
			return false;
		}
		else
		{
			model.moradeEnemyAddNum = model.moradeEnemyAddNum - needPower;
			return true;
		}
	}

	/// <summary>
	/// Restarts the power fill using the current armyCDMoraleTime, which holds the remaining time
	/// if a cycle was running.
	/// </summary>
	public void SetArmyCD()
	{
		StopCoroutine("ArmyPowerCoolDown");
		StartCoroutine("ArmyPowerCoolDown");
	}

	/// <summary>
	/// Adds the stored fillTime and caps the result at maxPow. Because fillTime is set after the
	/// add, the first call adds 0 and each later call adds m_arntEachAddPower[0]; with 1, the calls
	/// give 0, then +1, then +1. With auto on (WaitToAutoTime 1, control granted, no slow-over
	/// effect) each gain places one unit, plus an enemy unit in relic PVP and new ladder.
	/// </summary>
	private void GetPowerNum(int getTime)
	{
		model.moraleAddNum += fillTime;
		fillTime = m_arntEachAddPower[0];
		if (model.moraleAddNum >= maxPow)
		{
			model.moraleAddNum = maxPow;
		}

		if (BattleManager.instrance.WaitToAutoTime == 1 && BattleManager.instrance.canController && !BattleManager.instrance.hadPlayedSlowOverEffect)
		{
			if (GameManager.instrance.TypeRelicWar())
			{
				BattleManager.instrance.AutoPutArmy(GameManager.instrance.m_relicAttackArmyUpList);
			}
			else if (GameManager.instrance.TypeRelicWarPVP())
			{
				BattleManager.instrance.AutoPutArmy(GameManager.instrance.m_relicAttackArmyUpList);
				BattleManager.instrance.AutoPutEnemyArmy();
			}
			else if (GameManager.instrance.TypeNewLadder())
			{
				BattleManager.instrance.AutoPutArmy(GameManager.lineUpArmyList);
				BattleManager.instrance.AutoPutEnemyArmy();
			}
			else
			{
				BattleManager.instrance.AutoPutArmy(GameManager.lineUpArmyList);
			}
		}
	}
	//判断是发符合出兵条件
	public bool CalculateMorale(int needPower)
	{
		if (model.moraleAddNum >= needPower)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	/// <summary>
	/// get Boss HP Bar
	/// </summary>
	/// <param name="target"></param>
	/// <param name="bloodValue"></param>
	public void SetEnemyHpBarData(GameObject target, float bloodValue)
	{
		mSlider.value = bloodValue / target.GetComponent<Status>().status.life;
		if (mSlider.value == 0)
			SetEnemyHpBarActive(false, null);
	}

	/// <summary>
	/// 设置头顶血条是否开启
	/// </summary>
	/// <param name="flag"></param>
	public void SetEnemyHpBarActive(bool flag, GameObject target)
	{
		if (flag)//如果开
		{
			enemyHpBar.SetActive(flag);
			mSlider.value = (float)target.GetComponent<Status>().statusCal.life / (float)target.GetComponent<Status>().status.life;
			if (GameManager.instrance.BothPveCopter())
			{
				if (target.CompareTag("Enemy"))
				{
					nameText.text = XMLManager.GetMonsterTplt(target.GetComponent<Status>().status.heroId).name;
				}
				else
				{
					// Integer division sorts the ids: 10023 / 10000 is 1 and uses the hero table,
					// while 20005 / 10000 is 2 and uses the army table.
					if (target.GetComponent<Status>().status.heroId / 10000 == 1)
						nameText.text = XMLManager.GetHeroTplt(target.GetComponent<Status>().status.heroId).name;
					else
						nameText.text = XMLManager.GetArmyTplt(target.GetComponent<Status>().status.heroId).name;
				}
			}
			else if (GameManager.instrance.TypeRealTimeBattle())
			{
				if (target.GetComponent<AI>().type == AIType.Soldier
				    || target.GetComponent<AI>().type == AIType.EnemySolider)
				{
					nameText.text = XMLManager.GetArmyTplt(target.GetComponent<Status>().status.heroId).name;
				}
				else
				{
					nameText.text = XMLManager.GetHeroTplt(target.GetComponent<Status>().status.heroId).name;
				}
			}

		}
		else if (enemyHpBar.activeSelf)//如果关并且是开状态
			enemyHpBar.SetActive(flag);
	}

	public void UpdateArmyNum()
	{
		armyNumLab.text = BattleManager.instrance.armyFightNum + "/" + 10;
	}

	/// <summary>
	/// Reveals the left panel and plays the opening effect on the first head icon, so at least one
	/// icon must exist.
	/// </summary>
	public void OpenLeftBtn()
	{
		m_armyPower.SetActive(true);
		m_Anchor_ButtomL.SetActive(true);
		PoolManager.instrance.GetResource("Fx_UI_kaiqi_ui", m_soliderHeadObj[0].transform, LayerMask.NameToLayer("Guide"));
	}
	
	/// <summary>
	/// Shows and decorates one slot per entry of GameManager.otcSkillList, up to the three slots,
	/// and asks the table to reposition.
	/// </summary>
	public void OpenRightBtn()
	{
		int _skillCount = GameManager.otcSkillList.Count;

		int count = m_skillSlot.Count;
		for (int i = 0; i < count; i++)
		{
			if (i < _skillCount)
			{
				m_skillSlot[i].gameObject.SetActive(true);
				PoolManager.instrance.GetResource("Fx_UI_kaiqi_ui", m_skillSlot[i].transform, LayerMask.NameToLayer("Guide"));
			}
		}
		m_skillParent.repositionNow = true;
	}

	/// <summary>
	/// Plays a skill effect at the first unit of the side it hits. The player's skills land on
	/// enemys[0], enemy skills with hurt_type 1 on heros[0], and other enemy skills on enemys[0].
	/// The template id is otcId / 100, e.g. 401502 gives 4015. If the target list is empty the
	/// method returns before any sound or effect.
	/// </summary>
	public void LatePlayOtc(int otcId, bool myself)
	{
		T_base_skillcommon_Template _skill_otc = XMLManager.GetSkillCommonDSTplt(otcId / 100);
		otcObj = null;

		if (myself)
		{
			if (BattleManager.instrance.enemys.Count != 0)
			{
				otcObj = PoolManager.instrance.GetResource("Otc_" + _skill_otc.release_effect);
				otcObj.transform.localPosition = BattleManager.instrance.enemys[0].transform.position;
			}
			else
			{
				return;
			}
		}
		else
		{
			//敌方武器
			if (_skill_otc.hurt_type == 1)
			{
				if (BattleManager.instrance.heros.Count != 0)
				{
					otcObj = PoolManager.instrance.GetResource("Otc_" + _skill_otc.release_effect);
					otcObj.transform.localPosition = BattleManager.instrance.heros[0].transform.position;
				}
				else
				{
					return;
				}
			}
			else
			{
				if (BattleManager.instrance.enemys.Count != 0)
				{
					otcObj = PoolManager.instrance.GetResource("Otc_" + _skill_otc.release_effect);
					otcObj.transform.localPosition = BattleManager.instrance.enemys[0].transform.position;
				}
				else
				{
					return;
				}
			}

		}


		//播放声音
		if (GameManager.instrance.isOpenSound)
		{
			// The voice clip path is Audio/OtcAudio/Otc/ followed by release_effect and _v; if no
			// clip loads, no sound plays.
			string _otcVioce = _skill_otc.release_effect + "_v";
			if (GameManager.instrance.isOpenSound)
			{
				AudioClip _clip = (AudioClip)Resources.Load("Audio/OtcAudio/Otc/" + _otcVioce, typeof(AudioClip));
				if (null != _clip)
				{
					NGUITools.PlaySound(_clip);
				}
			}
			_otcVioce = null;
		}

		//添加机械boss召唤的 天空状态buff
		AttackTarget _otcTarget = otcObj.GetComponent<AttackTarget>();
		if (_otcTarget != null)
		{
			bool _isMySide = myself;
			_otcTarget.SetOutSideSkillInfos(otcId, _isMySide, BattleManager.instrance.myWallUId, BattleManager.instrance.myWallHP);
		}


		otcObj = null;
	}

	/// <summary>
	/// Acts only while the battle is running. It sets beKillBoss and places the effect at height 1,
	/// 13 units behind the camera hero on z, so CameraControl.currCameraHero must be set.
	/// </summary>
	public void SetBossKillAction()
	{
		if (BattleManager.instrance.state == BattleState.Running)
		{
			beKillBoss = true;

			Vector3 _pos = new Vector3(CameraControl.currCameraHero.position.x, 1, CameraControl.currCameraHero.position.z - 13);
			GameObject _obj = PoolManager.instrance.GetResource("FX_AnYingLieYan");
			_obj.transform.position = _pos;

			if (GameManager.instrance.isOpenSound)
			{
				AudioClip _clip = (AudioClip)Resources.Load("Audio/OtcAudio/Anyinglieyan", typeof(AudioClip));
				if (null != _clip)
				{
					NGUITools.PlaySound(_clip);
				}
			}
		}
	}

	/// <summary>
	/// Casts a random union boss skill as the enemy side, waits mOtcSkillCD scaled seconds and
	/// restarts itself by name. The int overload of Random.Range excludes the upper bound, so every
	/// index drawn is valid.
	/// </summary>
	IEnumerator PlayUnionBossOtcSkill()
	{
		LatePlayOtc(unionOtcList[UnityEngine.Random.Range(0, unionOtcList.Count)], false);
		yield return new WaitForSeconds(mOtcSkillCD);
		//递归
		StopCoroutine("PlayUnionBossOtcSkill");
		StartCoroutine("PlayUnionBossOtcSkill");
	}

	//处理工会副本boss奥义神技计算
	private void SetUnionBossOtcSkill()
	{
		T_base_gang_boss_Template _gang_boss = XMLManager.GetGangBoss(GameManager.instrance.instanceId);

		unionOtcList.Clear();
		for(int i = 0;i <_gang_boss.otcSkill.Count; i++)
		{
			unionOtcList.Add(_gang_boss.otcSkill[i]);	
		}
		// Convert.ToInt32 rounds halves to even, so union level 5 gives 2.5 and adds 2 while level
		// 3 gives 1.5 and also adds 2; skill 4015 at level 4 becomes 401502.
		float _tmpLine = GameManager.instrance.unionLv * 1.00f;
		for (int i = 0; i < unionOtcList.Count; i++)
		{
			unionOtcList[i] = unionOtcList[i] * 100 + Convert.ToInt32(_tmpLine / 2);
		}

		if (unionOtcList.Count != 0)
		{
			StartCoroutine("PlayUnionBossOtcSkill");
		}
	}

	public void OpenCamset(bool isOpen)
	{
	}

	/// <summary>
	/// Auto on shows the tip only when the player has skills and vipLv is below config
	/// AutoOtcSkillNeedVIP; the text's literal \n sequences become real line breaks. Auto off
	/// always hides it, and auto on without those conditions leaves it as it was.
	/// </summary>
	private void ShowOtcVipTip(bool isAuto)
	{
		if (isAuto)
		{
			if (GameManager.uInfo.vipLv < XMLManager.GetBaseConfigDSTplt("AutoOtcSkillNeedVIP").config_value[0] && GameManager.otcSkillList.Count > 0)
			{
				vipTip.text = string.Format(XMLManager.GetContentDSTplt(1773), XMLManager.GetBaseConfigDSTplt("AutoOtcSkillNeedVIP").config_value[0].ToString()).Replace("\\n", "\n");
				vipTip.gameObject.SetActive(true);
			}
		}
		else
		{
			vipTip.gameObject.SetActive(false);
		}
	}
}
