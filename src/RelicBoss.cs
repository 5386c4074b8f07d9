/*
 * Shows a relic-war node that either holds a monster boss (type 0) or stands empty for occupation,
 * next to the player's three-slot lineup. Awake binds widgets and handlers once. SetInfo stores
 * the node message, swaps the pooled boss model, fills the right side for the node type, and
 * chooses between the lineup panel and the lottery tips. KillBoss checks the lineup, the battle
 * time and occupation protection before it sends the battle request. CountDown lowers m_killTime
 * each second and then asks the server for the node again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using selvavel.proto.message;


public class RelicBoss : MonoBehaviour 
{
	private GameObject m_setSquadPanel;				// 设置阵容面板
	private UISprite m_autoSetSquadBtn;				// 自动布阵按钮
	private UISprite m_chanegeSquadBtn;				// 更改布阵按钮

	private GameObject m_bossPanel;					// boss面板

	private UISprite m_killBtn;			//讨伐按钮

	private UILabel m_killBtnLab;				// boss讨伐倒计时
	private UISlider m_hpSlider;					// boss血量
	private UILabel m_hpLab;						// boss血量
	private Transform m_bossParent;					// boss位置
	private GameObject m_bossModel;					// boss具体模型

	private GameObject m_tipsPanel;					// boss被讨伐 消失Tips
	private UILabel m_relicName;					// boss所在的遗迹名称

	private GameObject m_emptyHeroTips;				// 英雄数量不足提示

	private GameObject m_emptyRelicTips;			// 没有boss提示
	private UILabel m_outputLab;					// 该地带玩家产出
	private UILabel m_occupyTimeLab;				// 章节占领倒计时
	private UILabel m_protectTimeLab;				// 章节保护倒计时

	/// <summary>
	/// Seconds until battle time, computed as battleTime minus the current server time. It is set
	/// only for type 0 nodes, and KillBoss refuses type 0 attacks while it is positive.
	/// </summary>
	private int m_killTime;							// 讨伐倒计时

	/// <summary>
	/// Kept apart from info so that CountDown can request the node again by id.
	/// </summary>
	private int m_relicId;							// 遗迹ID

	private ResRelicwarNodeInfoMsg info;			// 消息号

	private List<UISprite> m_heroIconList = new List<UISprite>();	// 阵容中英雄图标列表
	private List<UISprite> m_armyIconList = new List<UISprite>();	// 军团中英雄图标列表
	private List<UISprite> m_skillIconList = new List<UISprite>();	// 技能中英雄图标列表

	public int RelicId {
		get {
			if(info != null){
				return info.node.relicwarId;	
			}
			return 0;		
		}
	}

	private void Awake(){
		m_setSquadPanel = transform.FindChild ("Panel/LeftPanel/SetSquad").gameObject;
		m_tipsPanel = transform.FindChild ("Panel/LeftPanel/TipsPanel").gameObject;
		m_autoSetSquadBtn = m_setSquadPanel.transform.FindChild ("AutoSetSquad").GetComponent<UISprite> ();
		m_chanegeSquadBtn = m_setSquadPanel.transform.FindChild ("ChangeSquad").GetComponent<UISprite> ();

		m_killBtn = transform.FindChild ("Panel/RightPanel/KillBtn").GetComponent<UISprite> ();
		m_killBtnLab = m_killBtn.transform.FindChild ("Label").GetComponent<UILabel> ();

		m_bossPanel = transform.FindChild ("Panel/RightPanel/Boss").gameObject;
		m_hpSlider = m_bossPanel.transform.FindChild ("BossHP").GetComponent<UISlider> ();
		m_hpLab = m_hpSlider.transform.FindChild ("HP").GetComponent<UILabel> ();
		m_bossParent = m_bossPanel.transform.FindChild ("Model");
		m_relicName = m_bossPanel.transform.FindChild ("RelicName").GetComponent<UILabel> ();

		m_emptyRelicTips = transform.FindChild ("Panel/RightPanel/EmptyRelic").gameObject;
		m_outputLab = m_emptyRelicTips.transform.FindChild("Output").GetComponent<UILabel>();
		m_occupyTimeLab = m_emptyRelicTips.transform.FindChild("OccupyTime").GetComponent<UILabel>();
		m_protectTimeLab = m_emptyRelicTips.transform.FindChild("ProtectTime").GetComponent<UILabel>();

		// Found at the same path as m_tipsPanel, so both fields hold one object, whose Button
		// opens the lottery.
		m_emptyHeroTips = transform.FindChild("Panel/LeftPanel/TipsPanel").gameObject;

		for (int i = 0; i < 3 ;i ++) {
			m_heroIconList.Add (m_setSquadPanel.transform.FindChild ("Hero/"+ i).GetComponent<UISprite>());
			m_armyIconList.Add (m_setSquadPanel.transform.FindChild ("Army/"+ i).GetComponent<UISprite>());
			m_skillIconList.Add (m_setSquadPanel.transform.FindChild ("OtcSkill/"+ i).GetComponent<UISprite>());
		}

		UIEventListener.Get (transform.FindChild ("Panel/CloseBtn").gameObject).onClick = ClosePanel;

		UIEventListener.Get (m_autoSetSquadBtn.gameObject).onClick = AutoSetSquad;
		UIEventListener.Get (m_chanegeSquadBtn.gameObject).onClick = ChangeSquad;

		UIEventListener.Get (m_killBtn.gameObject).onClick = KillBoss;

		UIEventListener.Get (m_tipsPanel.transform.FindChild ("Button").gameObject).onClick = ShowLotterPanel;
	}

	/// <summary>
	/// 设置boss信息
	/// </summary>
	public void SetInfo(ResRelicwarNodeInfoMsg m_info){
		info = m_info;
		m_relicId = info.node.relicwarId;

		// Returns the previous boss model to the pool first, so repeated SetInfo calls do not
		// leave an old model under m_bossParent.
		if (null != m_bossModel) {
			PoolManager.instrance.RecycleResource(m_bossModel, false);
			m_bossModel = null;
		}
		
		// Stops any running battle-time countdown so the one started below is the only one
		// lowering m_killTime.
		StopCoroutine ("CountDown");
		T_base_relicwar_Template data = XMLManager.GetBaseRelic (info.node.relicwarId);

		if(info.node.type == 0){
			m_emptyRelicTips.SetActive(false);
			m_bossPanel.SetActive(true);
			m_relicName.text = XMLManager.GetBaseRelic(info.node.relicwarId).name;
			T_base_instance_monster_Template instance_monster = XMLManager.GetInstanceMonster (data.monster_id);
			int last_group = instance_monster.monster_info.Count;
			// The boss is the last monster of the last group; for example, with groups [1,2] and
			// [3,4,5] the id used is 5.
			T_base_monster_Template boss = XMLManager.GetMonsterTplt (instance_monster.monster_info[last_group-1][instance_monster.monster_info[last_group-1].Count-1]);

			// The slider shows current life over the template's initial life, and the label shows
			// both, with init_life cast to int.
			m_hpSlider.value = info.node.life/boss.init_life;
			m_hpLab.text = info.node.life + "/" + (int)boss.init_life;

			m_killTime = (int)(info.battleTime - GameManager.uInfo.sysCurrentTime);
			// Once battle time has passed, the button shows text 117 and stays dark only while
			// occupyCD is still in the future. Before battle time it is dark and shows the
			// countdown.
			if(m_killTime <= 0){
				ComTool.SetLabel(m_killBtnLab, 117);
				
				if(info.node.occupyCD - GameManager.uInfo.sysCurrentTime > 0){
					m_killBtn.color =Color.black;
				}else{
					m_killBtn.color =Color.white;
				}
			}else{
				m_killBtn.color =Color.black;
				m_killBtnLab.text = MyTool.TimeFormat(m_killTime,3);
			
				StartCoroutine("CountDown");
			}

			m_bossModel = PoolManager.instrance.GetResource(boss.model_pic,m_bossParent,LayerMask.NameToLayer("UI"));
		}else{
			m_emptyRelicTips.SetActive(true);
			m_bossPanel.SetActive(false);
			// The hourly output is the first occupy award amount times 60 over the
			// relicwarOccupyAwardTime value in floating point, then truncated. For example, an
			// amount of 5 with a value of 7 gives 42.86, shown as 42.
			m_outputLab.text = (int)(data.occupy_award[0][1] * (60f / XMLManager.GetBaseConfigDSTplt("relicwarOccupyAwardTime").config_value[0])) + "/小时";
			// The template's occupation and protection durations are multiplied by 60 before
			// formatting.
			m_occupyTimeLab.text = MyTool.TimeFormat (data.occupy_time*60, 3);
			m_protectTimeLab.text = MyTool.TimeFormat (data.protect_time*60, 3);
			ComTool.SetLabel(m_killBtnLab, 1457);

			if(info.node.occupyCD - GameManager.uInfo.sysCurrentTime > 0){
				m_killBtn.color =Color.black;
			}else{
				m_killBtn.color =Color.white;
			}


		}

		//是否阵容中有英雄或军团
		bool hasHero = false;
		bool hasArmy = false;
		// This loop runs over the three icon slots, so selfHeroids, selfArmyids and selfSkills
		// must each hold at least three entries.
		for (int i = 0; i < m_heroIconList.Count; i++) {
			if(info.node.selfHeroids[i] > 0){
				m_heroIconList[i].enabled = true;
				m_heroIconList[i].spriteName = XMLManager.GetHeroTplt(info.node.selfHeroids[i]).head_pic;
				hasHero = true;
			}else{
				m_heroIconList[i].enabled = false;
			}

			if(info.node.selfArmyids[i] > 0){
				m_armyIconList[i].enabled = true;
				m_armyIconList[i].spriteName = XMLManager.GetArmyTplt(info.node.selfArmyids[i]).head_pic;
				hasArmy = true;
			}else{
				m_armyIconList[i].enabled = false;
			}

			// The icon shows only when the parsed entry has at least two values and a positive
			// first one, and its template id is that value integer-divided by 100.
			List<int> skill = MyTool.GetXmlChild(info.node.selfSkills[i]);
			if (skill.Count > 1 && skill[0] > 0)
			{
				m_skillIconList[i].enabled = true;
				m_skillIconList[i].spriteName = XMLManager.GetSkillCommonDSTplt(skill[0] / 100).pic;
			}
			else
			{
				m_skillIconList[i].enabled = false;
			}
		}

		//英雄限制
		if(!hasHero )
		{
			//竞猎水晶
			int limt = XMLManager.GetBaseConfigDSTplt("relicwarHeroStars").config_value[UIManager.instance.m_relicEnterType-1];
			foreach(KeyValuePair<long,HeroInfo> i in GameManager.heroDic)
			{
				if(i.Value.useType == 0 && i.Value.star <= limt)
				{
					hasHero = true;
					break;
				}
			}

		}

		// Free armies are searched only after a hero is found. Without both, the lottery tips
		// replace the lineup panel.
		if(hasHero&&!hasArmy)
		{
			foreach(KeyValuePair<long,ArmyInfo> i in GameManager.armyDic)
			{
				if(i.Value.useType == 0)
				{
					hasArmy = true;
					break;
				}
			}
		}
	
		if(hasHero && hasArmy){
			m_setSquadPanel.SetActive(true);
			m_emptyHeroTips.SetActive(false);
		}else{
			m_setSquadPanel.SetActive(false);
			m_emptyHeroTips.SetActive(true);
		}
	}

	private void ClosePanel(GameObject obj){
		NotifyManager.RaiseEventHandle(FunctionAction.Action_RelicCloseBossPanel.ToString());
	}

	/// <summary>
	/// Sets the squad state before raising the auto-lineup event with the current hero and army
	/// ids.
	/// </summary>
	private void AutoSetSquad(GameObject obj){
		// 自动布阵
		UIManager.instance.m_squadState = SquadState.RelicAttack;
		NotifyManager.RaiseEventHandle(FunctionAction.Action_RelicAutoSquadRelic.ToString(), (int)(0),info.node.selfHeroids,info.node.selfArmyids );
		
	}

	/// <summary>
	/// Clears any squad view selection and closes this panel. It then stores the node id and powers
	/// in UIManager, which SetSquad later reads m_relicPower from, and opens the squad panel.
	/// </summary>
	private void ChangeSquad(GameObject obj){
		// 更改布阵
		if(SquadView.Instance != null)
		{
			SquadView.Instance.SelectTag =-1;
		}
		ClosePanel(null);
		UIManager.instance.m_relicSquadRelicId = info.node.relicwarId;
		UIManager.instance.m_relicPower = info.node.power;	
		UIManager.instance.m_relicEquipPower = info.node.equipPowers;
		
		UIManager.instance.m_squadState = SquadState.RelicAttack;
		UIManager.instance.SetState (UIState.UI_SquadPanel,false);
	}

	/// <summary>
	/// The checks run in order: lineup, then boss battle time, then occupation protection. The
	/// first one that fails shows its message and stops, and the instance id and level are written
	/// only after all of them pass.
	/// </summary>
	private void KillBoss(GameObject obj){

		// 检测英雄阵容 没有配置阵容无法进入
		bool isOk = false;
		// Passes when at least one hero and one army are set in any slots; the outer loop stops at
		// the first positive hero.
		for (int i = 0; i < info.node.selfHeroids.Count; ++i)
		{
			if (info.node.selfHeroids[i] > 0)
			{
				for (int j = 0; j < info.node.selfArmyids.Count; ++j)
				{
					if (info.node.selfArmyids[j] > 0)
					{
						isOk = true;
						break;
					}
				}
				break;
			}
		}
		if (!isOk)
		{
			UIManager.instance.CreateFlyText (XMLManager.GetContentDSTplt (1458));	//下阵
			return;
		}

		if(info.node.type == 0 && m_killTime > 0){
			UIManager.instance.CreateFlyText (XMLManager.GetContentDSTplt (1451));	//未到战斗时间
			return;
		}

		//没有被占领
		if(info.node.occupyCD - GameManager.uInfo.sysCurrentTime > 0){
			UIManager.instance.CreateFlyText (XMLManager.GetContentDSTplt (1466));	//被占领保护
			return;
		}

		GameManager.instrance.instanceId = info.node.relicwarId;
		GameManager.instrance.relicwarLv = XMLManager.GetBaseRelic(info.node.relicwarId).level;
		TcpSend.ReqRelicwarBattle (info.node.type, info.node.relicwarId);
		ClosePanel (null);
	}

	/// <summary>
	/// 显示抽卡
	/// </summary>
	private void ShowLotterPanel(GameObject obj){
		// Selects the lottery shop and requests the store before closing this panel.
		GameManager.instrance.m_ShopEnums = ShopList.ShopLottery;
		TcpSend.RequestStoreMsg ();
		ClosePanel (null);
	}

	/// <summary>
	/// Replaces the node's lineup lists with the embattle message and redraws the icons, so armyids
	/// and skillids must be at least as long as heroids. Each placed hero or army found in
	/// GameManager gets useType 2, so the useType 0 checks in SetInfo skip it.
	/// </summary>
	public void SetSquad(ReqRelicwarEmbattleMsg msg){
		info.node.selfHeroids.Clear ();
		info.node.selfArmyids.Clear ();
		info.node.selfSkills.Clear();
		info.node.power = UIManager.instance.m_relicPower;	
		for (int i = 0; i < msg.heroids.Count ;i ++) {
				info.node.selfHeroids.Add(msg.heroids[i]);
				info.node.selfArmyids.Add(msg.armyids[i]);
				info.node.selfSkills.Add(msg.skillids[i]);
				if(msg.heroids[i] > 0){
					m_heroIconList[i].enabled = true;
					m_heroIconList[i].spriteName = XMLManager.GetHeroTplt(msg.heroids[i]).head_pic;

					HeroInfo cur_hero = GameManager.instrance.IsContain (msg.heroids [i], GameManager.heroDic);
					if (cur_hero != null) {
							cur_hero.useType = 2;
					}
				}else{
					m_heroIconList[i].enabled = false;
				}
				
				if(msg.armyids[i] > 0){
					m_armyIconList[i].enabled = true;
					m_armyIconList[i].spriteName = XMLManager.GetArmyTplt(msg.armyids[i]).head_pic;
					
					ArmyInfo cur_army = GameManager.instrance.IsContain (msg.armyids[i], GameManager.armyDic);
					if (cur_army != null) {
							cur_army.useType = 2;
					}
				}else{
					m_armyIconList[i].enabled = false;
				}			
				
				List<int> skill = MyTool.GetXmlChild(msg.skillids[i]);
				if (skill.Count > 1 && skill[0] > 0)
				{
					m_skillIconList[i].enabled = true;
					m_skillIconList[i].spriteName = XMLManager.GetSkillCommonDSTplt(skill[0] / 100).pic;
				}
				else
				{
					m_skillIconList[i].enabled = false;
				}
		}
	}

	/// <summary>
	/// 刷新自己信息
	/// </summary>
	public void RefreshSelfInfo(int relic_id){
		// Only the node on display is refreshed, and info must already be set.
		if (relic_id == info.node.relicwarId) {
			TcpSend.ReqRelicwarNodeInfo(relic_id);
		}
	}

	/// <summary>
	/// Waits before each decrement, so starting from 2 the label reads 1 and then 0. It then
	/// requests the node again by m_relicId.
	/// </summary>
	private IEnumerator CountDown(){
		while (m_killTime > 0) {
			yield return new WaitForSeconds(1);
			m_killTime -= 1;
			m_killBtnLab.text = MyTool.TimeFormat(m_killTime,3);
		}
		TcpSend.ReqRelicwarNodeInfo(m_relicId);
		yield return null;
	}
}
