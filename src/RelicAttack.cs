/*
 * Shows the attack panel for a relic-war node that another player holds. The left side shows the
 * player's three-slot lineup, and the right side shows the occupier's lineup, the output and the
 * timers. Awake binds the child widgets and click handlers once. SetInfo must then store a node
 * message before any button is used, because every handler reads m_infoMsg. SetSquad and
 * RefreshSelfInfo later update that same message, and the CountDown coroutine ticks the timers
 * every second and closes the panel when occupation ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using selvavel.proto.message;

public class RelicAttack : MonoBehaviour 
{
	private GameObject m_setSquadPanel;				// 设置阵容面板
	private GameObject m_emptyHeroTips;				// 英雄数量不足提示

	private UILabel m_outputLab;					// 该地带玩家产出			(征服 获得) * (60 / 每分钟bossServer中的 occupyAwardTime 配置值)
	private UILabel m_baseOutputLab;				// 该地带玩家产出
	private UILabel m_occupyTimeLab;				// 章节占领倒计时
	private UILabel m_protectTimeLab;				// 章节保护倒计时

	private UISprite m_killBtn;			//讨伐按钮

	/// <summary>
	/// Seconds left of occupation, set in SetInfo from occupyOverTime minus the current server
	/// time. CountDown lowers it by one per tick, and reaching 0 ends the loop and closes the
	/// panel.
	/// </summary>
	private int m_occupyTime = 0;
	private int m_protectTime = 0;
	private int m_killTime = 0;
	
	private ResRelicwarNodeInfoMsg m_infoMsg;		// 协议消息


	private List<UISprite> m_selfHeroIconList = new List<UISprite>();		// 玩家英雄图标列表
	private List<UISprite> m_selfArmyIconList = new List<UISprite>();		// 玩家军团图标列表
	private List<UISprite> m_selfOtcSkillIconList = new List<UISprite>();//玩家英雄技能图标列表
	private List<UISprite> m_enemyHeroIconList = new List<UISprite>();	// 敌人英雄图标列表
	private List<UISprite> m_enemyArmyIconList = new List<UISprite>();	// 敌人军团图标列表

	/// <summary>
	/// Returns 0 until SetInfo has stored a message, so an id comparison made before then never
	/// matches a real node.
	/// </summary>
	public int RelicId {
		get {
			if(m_infoMsg != null){
				return m_infoMsg.node.relicwarId;
			}
			return 0;
		}
	}

	void Awake(){
		// Slot i maps to the children named by the same number under each group, so index i in all
		// five lists always refers to the same slot.
		for (int i = 0; i < 3 ;i ++) {
			m_selfHeroIconList.Add (transform.FindChild ("Panel/LeftPanel/SetSquad/Hero/"+ i).GetComponent<UISprite>());
			m_selfArmyIconList.Add (transform.FindChild ("Panel/LeftPanel/SetSquad/Army/"+ i).GetComponent<UISprite>());
			m_selfOtcSkillIconList.Add (transform.FindChild ("Panel/LeftPanel/SetSquad/OtcSkill/"+ i).GetComponent<UISprite>());
			m_enemyHeroIconList.Add (transform.FindChild ("Panel/RightPanel/Hero/"+ i).GetComponent<UISprite>());
			m_enemyArmyIconList.Add (transform.FindChild ("Panel/RightPanel/Army/"+ i).GetComponent<UISprite>());
		}

		m_setSquadPanel = transform.FindChild ("Panel/LeftPanel/SetSquad").gameObject;
		m_emptyHeroTips = transform.FindChild("Panel/LeftPanel/TipsPanel").gameObject;

		m_outputLab = transform.FindChild ("Panel/RightPanel/OutPut").GetComponent<UILabel> ();
		m_baseOutputLab = transform.FindChild ("Panel/RightPanel/BaseOutput").GetComponent<UILabel> ();
		m_occupyTimeLab = transform.FindChild ("Panel/RightPanel/OccupyTime").GetComponent<UILabel> ();
		m_protectTimeLab = transform.FindChild ("Panel/RightPanel/ProtectTime").GetComponent<UILabel> ();
		m_killBtn = transform.FindChild ("Panel/RightPanel/Attack").GetComponent<UISprite> ();

		UIEventListener.Get (m_setSquadPanel.transform.FindChild ("AutoSetSquad").gameObject).onClick = DoAutoSetSquad;
		UIEventListener.Get (m_setSquadPanel.transform.FindChild ("ChangeSquad").gameObject).onClick = DoChangeToSquad;
		UIEventListener.Get(m_emptyHeroTips.transform.FindChild("Button").gameObject).onClick = DoChangeToLottery;
		
		UIEventListener.Get (m_killBtn.gameObject).onClick = DoAttackPlayer;

		UIEventListener.Get (transform.FindChild ("Panel/CloseBtn").gameObject).onClick = ClosePanel;
	}

	/// <summary>
	/// 设置军团信息
	/// </summary>
	public void SetInfo(ResRelicwarNodeInfoMsg info){
		m_infoMsg = info;

		m_killTime = (int)(info.battleTime - GameManager.uInfo.sysCurrentTime);

		bool hasHero = false;			//判断玩家拥有的英雄是否大于0
		bool hasArmy = false;			//判断玩家拥有的军团是否大于0
		// The loop length comes from selfHeroids.Count, but the same i indexes every other node
		// list and all five icon lists. The message must therefore carry at most three slots, with
		// army, skill and occupier lists at least as long.
		for (int i = 0; i < info.node.selfHeroids.Count; i++) {
			// 玩家阵容
			if(info.node.selfHeroids[i] > 0){
				m_selfHeroIconList[i].enabled = true;
				m_selfHeroIconList[i].spriteName = XMLManager.GetHeroTplt(info.node.selfHeroids[i]).head_pic;
				hasHero = true;
			}else{
				m_selfHeroIconList[i].enabled = false;
			}

			if(info.node.selfArmyids[i] > 0){
				m_selfArmyIconList[i].enabled = true;
				m_selfArmyIconList[i].spriteName = XMLManager.GetArmyTplt(info.node.selfArmyids[i]).head_pic;
				hasArmy = true;
			}else{
				m_selfArmyIconList[i].enabled = false;
			}
			
			// GetXmlChild splits the slot's skill entry into ints. The icon shows only when there
			// are at least two values and the first is positive. The template id is that value
			// divided by 100 with integer division, e.g. 12345 gives 123.
			List<int> skill = MyTool.GetXmlChild(info.node.selfSkills[i]);
			if (skill.Count > 1 && skill[0] > 0)
			{
				m_selfOtcSkillIconList[i].enabled = true;
				m_selfOtcSkillIconList[i].spriteName = XMLManager.GetSkillCommonDSTplt(skill[0] / 100).pic;
			}
			else
			{
				m_selfOtcSkillIconList[i].enabled = false;
			}
			
			// 敌军
			if(info.node.occupyHeroids[i] > 0){
				m_enemyHeroIconList[i].enabled = true;
				m_enemyHeroIconList[i].spriteName = XMLManager.GetHeroTplt(info.node.occupyHeroids[i]).head_pic;
			}else{
				m_enemyHeroIconList[i].enabled = false;
			}
			
			if(info.node.occupyArmyids[i] > 0){
				m_enemyArmyIconList[i].enabled = true;
				m_enemyArmyIconList[i].spriteName = XMLManager.GetArmyTplt(info.node.occupyArmyids[i]).head_pic;
			}else{
				m_enemyArmyIconList[i].enabled = false;
			}
		}

		// 该地带玩家产出
		T_base_relicwar_Template data = XMLManager.GetBaseRelic(info.node.relicwarId);

		// The output is the first occupy award amount times 60 divided by the
		// relicwarOccupyAwardTime value; for example, an amount of 5 with a value of 10 reads 30.
		m_outputLab.text =  (data.occupy_award[0][1] * (60 / XMLManager.GetBaseConfigDSTplt("relicwarOccupyAwardTime").config_value[0])).ToString();
		if(data.base_award[0].Count > 1){
			m_baseOutputLab.gameObject.SetActive(true);
			m_baseOutputLab.text = data.base_award[0][1].ToString();
		}else{
			m_baseOutputLab.gameObject.SetActive(false);
		}

		// SetInfo may be called again while a countdown runs. Stopping it first keeps two
		// coroutines from lowering the timers twice per second, and the string form matches the
		// string StartCoroutine below.
		StopCoroutine ("CountDown");

		m_occupyTime = (int)(info.node.occupyOverTime - GameManager.uInfo.sysCurrentTime);
		m_protectTime = (int)(info.node.protectOverTime - GameManager.uInfo.sysCurrentTime);

		if(m_occupyTime > 0){
			if(!m_occupyTimeLab.gameObject.activeSelf){
				m_occupyTimeLab.gameObject.SetActive(true);
			}
			m_occupyTimeLab.text = MyTool.TimeFormat(m_occupyTime, 3);
			StartCoroutine("CountDown");
		}else{
			if(m_occupyTimeLab.gameObject.activeSelf){
				m_occupyTimeLab.gameObject.SetActive(false);
			}
		}

		if(m_protectTime > 0){
			if(!m_protectTimeLab.gameObject.activeSelf){
				m_protectTimeLab.gameObject.SetActive(true);
			}
			m_protectTimeLab.text = MyTool.TimeFormat(m_protectTime, 3);
		}else{
			if(m_protectTimeLab.gameObject.activeSelf){
				m_protectTimeLab.gameObject.SetActive(false);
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

		// Free armies are searched only once a hero is known. Without both, the tips panel with
		// its lottery button replaces the lineup panel.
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

	private void DoAutoSetSquad(GameObject obj){
		UIManager.instance.m_squadState = SquadState.RelicAttack;
		// 自动布阵
        NotifyManager.RaiseEventHandle(FunctionAction.Action_RelicAutoSquadRelic.ToString(), (int)(0),m_infoMsg.node.selfHeroids,m_infoMsg.node.selfArmyids );

	}

	/// <summary>
	/// Stores the node id, power and equipment powers in UIManager before opening the squad panel.
	/// SetSquad later reads m_relicPower back from there.
	/// </summary>
	private void DoChangeToSquad(GameObject obj){
		// 更改布阵
		UIManager.instance.m_relicSquadRelicId = m_infoMsg.node.relicwarId;
		UIManager.instance.m_relicPower = m_infoMsg.node.power;	// 反回的是玩家设置的战力
		UIManager.instance.m_relicEquipPower = m_infoMsg.node.equipPowers;

		UIManager.instance.m_squadState = SquadState.RelicAttack;
		UIManager.instance.SetState (UIState.UI_SquadPanel,false);
	}

	/// <summary>
	/// 显示抽卡
	/// </summary>
	private void DoChangeToLottery(GameObject obj){

		GameManager.instrance.m_ShopEnums = ShopList.ShopLottery;
		TcpSend.RequestStoreMsg ();

		//关闭所有
		NotifyManager.RaiseEventHandle(FunctionAction.Action_RelicCloseBossPanel.ToString());
	}

	private void DoAttackPlayer(GameObject obj){
		GameManager.instrance.relicwarLv = XMLManager.GetBaseRelic(m_infoMsg.node.relicwarId).level;
		GameManager.instrance.instanceId = m_infoMsg.node.relicwarId;
		
		//界面有一支部队是空的，不能领取
		bool isOk = false;
		// The outer loop stops at the first positive hero, and the inner loop accepts any positive
		// army. The check therefore passes when one hero and one army are set anywhere, e.g.
		// heroes 0,5,0 with armies 0,0,7.
		for (int i = 0; i < m_infoMsg.node.selfHeroids.Count; ++i)
		{
			if (m_infoMsg.node.selfHeroids[i] > 0)
			{
				for (int j = 0; j < m_infoMsg.node.selfArmyids.Count; ++j)
				{
					if (m_infoMsg.node.selfArmyids[j] > 0)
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

		TcpSend.ReqRelicwarBattle (m_infoMsg.node.type, m_infoMsg.node.relicwarId);
		ClosePanel (null);
	}

	private void ClosePanel(GameObject obj){
		NotifyManager.RaiseEventHandle(FunctionAction.Action_RelicCloseBossPanel.ToString());
	}

	/// <summary>
	/// Replaces the node's hero, army and skill lists with those of the embattle message and
	/// redraws the left icons, so msg.armyids and msg.skillids must be at least as long as
	/// msg.heroids. Each placed hero or army found in GameManager's dictionaries gets useType 2, so
	/// it no longer passes the useType 0 checks in SetInfo.
	/// </summary>
	public void SetSquad(ReqRelicwarEmbattleMsg msg){
		m_infoMsg.node.selfHeroids.Clear ();
		m_infoMsg.node.selfArmyids.Clear ();
		m_infoMsg.node.selfSkills.Clear ();
		m_infoMsg.node.power = UIManager.instance.m_relicPower;	
		for (int i = 0; i < msg.heroids.Count ;i ++) {
			m_infoMsg.node.selfHeroids.Add(msg.heroids[i]);
			m_infoMsg.node.selfArmyids.Add(msg.armyids[i]);
			m_infoMsg.node.selfSkills.Add(msg.skillids[i]);
			if(msg.heroids[i] > 0){
				m_selfHeroIconList[i].enabled = true;
				m_selfHeroIconList[i].spriteName = XMLManager.GetHeroTplt(msg.heroids[i]).head_pic;
				
				HeroInfo cur_hero = GameManager.instrance.IsContain(msg.heroids[i], GameManager.heroDic);
				if (cur_hero != null)
				{	
					cur_hero.useType = 2;
				}
			}else{
				m_selfHeroIconList[i].enabled = false;
			}
			
			if(msg.armyids[i] > 0){
				m_selfArmyIconList[i].enabled = true;
				m_selfArmyIconList[i].spriteName = XMLManager.GetArmyTplt(msg.armyids[i]).head_pic;
				
				ArmyInfo cur_army = GameManager.instrance.IsContain(msg.armyids[i], GameManager.armyDic);
				if (cur_army != null)
				{	
					cur_army.useType = 2;	
				}
			}else{
				m_selfArmyIconList[i].enabled = false;
			}			

			List<int> skill = MyTool.GetXmlChild(msg.skillids[i]);
			if (skill.Count > 1 && skill[0] > 0)
			{
				m_selfOtcSkillIconList[i].enabled = true;
				m_selfOtcSkillIconList[i].spriteName = XMLManager.GetSkillCommonDSTplt(skill[0] / 100).pic;
			}
			else
			{
				m_selfOtcSkillIconList[i].enabled = false;
			}
		}
	}

	/// <summary>
	/// 刷新自己信息
	/// </summary>
	public void RefreshSelfInfo(int relic_id){
		if (relic_id == m_infoMsg.node.relicwarId) {
			TcpSend.ReqRelicwarNodeInfo(relic_id);

		}
	}

	/// <summary>
	/// Each pass lowers the timers, waits one second, then shows the new values; starting from 2,
	/// the label reads 1 and then 0 before the panel closes. The protection label hides exactly
	/// when it reaches 0, and negative values leave it untouched.
	/// </summary>
	private IEnumerator CountDown(){
		while (m_occupyTime > 0) {
			m_occupyTime -= 1;
			m_protectTime -= 1;
			m_killTime -= 1;
			yield return new WaitForSeconds(1);

			if(m_protectTime == 0){
				m_protectTimeLab.gameObject.SetActive(false);
			}else if(m_protectTime > 0){
				m_protectTimeLab.text = MyTool.TimeFormat(m_protectTime, 3);
			}
			m_occupyTimeLab.text = MyTool.TimeFormat(m_occupyTime, 3);
		}
		ClosePanel(null);
	}
}
