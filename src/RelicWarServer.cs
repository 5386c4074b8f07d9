/*
 * Handles the server's replies for relic war and abyss exploration commands. Each handler
 * deserializes the protobuf payload into its typed message through the shared RuntimeTypeModel,
 * then writes static GameManager state or drives the current UIManager panel. Most handlers end
 * with WaitServier(false). The two battle handlers fill skill lists, hero and army dictionaries
 * and spawn positions before calling JumpScene(Loading), so that data is in place when loading
 * begins. Several replies trigger follow-up requests through TcpSend, and panel calls are guarded
 * by uiState so that m_lastPanel is expected to carry the matching view component.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using ProtoBuf;
using ProtoBuf.Meta;
using selvavel.proto.message;
public class RelicWarServer:TcpServer {
	/// <summary>
	/// Binds each relic war and exploration command id to its handler through the base
	/// AddCommandHandler. Every handler takes the same type model and payload stream. The action
	/// refresh is registered under the literal id 39 rather than a named constant.
	/// </summary>
	public RelicWarServer(){
		//遗迹列表
		AddCommandHandler(C_RELICWAR_LIST, OnReceiveRelicList);
		//同步遗迹数据
		AddCommandHandler(C_SYNC_RELICWAR, OnReceiveSyncData);
		//据点信息
		AddCommandHandler(C_RELICWAR_NODE_INFO, OnReceiveRelicNodeInfo);
		//玩家占领遗迹战斗
		AddCommandHandler(C_RELICWAR_BATTLE, OnReceiveBattle);
		//玩家占领遗迹战斗结束
		AddCommandHandler(C_RELICWAR_BATTLE_END, OnReceiveBattleEnd);
		//遗迹布阵
		AddCommandHandler(C_RELICWAR_EMBATTLE, OnReceiveEmbattle);
		//撤销占领遗迹
		AddCommandHandler(C_RELICWAR_CANNEL_OCCUPY, OnReceiveCancelOccupy);
		//增加占领遗迹的时间
		AddCommandHandler(C_RELICWAR_ADD_OCCUPY_TIME, OnReceiveAddOccupyTime);
		//领取遗迹奖励
		AddCommandHandler(C_RELICWAR_LOTTERY, OnReceiveReliceLottery);
		//遗迹防守布阵确认
		AddCommandHandler(C_RELICWAR_EMBATTLE_SURE, OnReceiveReliceEmbattleSure);
		//定时同步主将技能朝向
		AddCommandHandler(SYNC_HERO_STATE,OnReceiveSyncHeroState);
		//定时同步兵团朝向
		AddCommandHandler(SYNC_ARMY_STATE,OnReceiveSyncArmyState);
		//探险 
		//玩家行动力刷新
		AddCommandHandler(39,OnReceiveUpdataeAction);
		//探险信息
		AddCommandHandler(C_EXPLORE_INFO,OnReceiveExploreInfo);
		//打开探险怪物
		AddCommandHandler(C_EXPLORE_NODE_OPEN,OnReceiveExploreNodeOpen);
		//开启宝箱
		AddCommandHandler(C_EXPLORE_BOX_OPEN,OnReceiveExploreBoxOpen);
		//挑战探险怪物
		AddCommandHandler(C_EXPLORE_BATTLE,OnReceiveExploreBattle);
		//探险怪物结果
		AddCommandHandler(C_EXPLORE_BATTLE_END,OnReceiveExploreBattleEnd);
		//探险停留结算行动力
		AddCommandHandler(C_EXPLORE_ACTION_COST_AWARD,OnReceiveExploreCostAward);
		//购买行动力
		AddCommandHandler(C_EXPLORE_ACTION_BUY,OnReceiveExploreBuy);
		//深渊之心信息
		AddCommandHandler(C_EXPLORE_HEART_INFO,OnReceiveExploreHeartInfo);
		//深渊之心升级
		AddCommandHandler(C_EXPLORE_HEART_UP_LEVEL,OnReceiveExploreHeroUp);
		//恢复行动力
		AddCommandHandler(C_EXPLORE_ACTION_REVOVERY,OnReceiveExploreActionTime);
	}
	/// <summary>
	/// Converts the lottery awards into ArenRewardItem entries for the reward popup. If the shop
	/// panel is showing, it then reinitialises the relic shop page.
	/// </summary>
	private void OnReceiveReliceLottery(RuntimeTypeModel ser, MemoryStream m) {
		Debugger.Log("请求遗迹抽奖返回","#00ff00");
		ResRelicwarLotteryMsg data = new ResRelicwarLotteryMsg();
		ser.Deserialize(m, data, data.GetType());
		List<ArenRewardItem> rewards = new List<ArenRewardItem>();
		int iCount = data.awards.Count;
		for(int i=0;i<iCount;++i){
			ArenRewardItem reward = new ArenRewardItem();
			reward.id = data.awards[i].id;
			reward.itemNum = data.awards[i].num;
			// The wire type is an integer cast directly to RewardType, so the server's numbering
			// must match the enum's values.
			reward.type = (RewardType)data.awards[i].type; 
			// An equipment reward is shown under its template's material_id when that id exists in
			// the god-equipment table. For example, equip 5001 with material_id 9001 present in
			// baseGodequip becomes reward id 9001. If 9001 is absent there, the reward keeps id
			// 5001.
			if (reward.type == RewardType.Equip && XMLManager.baseEquipDS.HasTemplate(reward.id)) {
				int materialId = XMLManager.GetBaseEquipDSTplt(reward.id).material_id;
				if (XMLManager.baseGodequip.HasTemplate(materialId)) {
					reward.id = materialId;
				}
			}
			rewards.Add(reward);
		}
		GameManager.instrance.GetShowRewardUI(UIManager.instance.hallView.transform, rewards);
		GameManager.instrance.WaitServier(false);
		// When uiState is the shop panel, m_lastPanel is assumed to hold a ShopView, and the View
		// on its relic shop child is reinitialised without arguments.
		if(UIManager.instance.uiState == UIState.UI_ShopPanel){
			UIManager.instance.m_lastPanel.GetComponent<ShopView>().m_RelicShopPanel.GetComponent<View>().InitPage();
		}
	}
	private void OnReceiveReliceEmbattleSure(RuntimeTypeModel ser, MemoryStream m) {
		Debugger.Log("请求遗迹防守布阵确认返回","#00ff00");
		ResRelicwarEmbattleSureMsg data = new ResRelicwarEmbattleSureMsg();
		ser.Deserialize(m, data, data.GetType());
		//如果是该遗迹战期中，且玩家全都下阵了
		if(null != UIManager.instance && data.isEmbattle == 1 && UIManager.instance.uiState == UIState.UI_SquadPanel && data.relicwarId == UIManager.instance.m_relicSquadRelicId){
			// The confirm callback of this dialog switches the UI to the relic war panel. The two
			// empty strings leave the other dialog texts blank.
			UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1468), (() =>{
					UIManager.instance.SetState(UIState.UI_RelicWarPanel, true);
					}), "", XMLManager.GetContentDSTplt(1460), "");
		}
		GameManager.instrance.WaitServier(false);
	}
	//同步主将朝向
	private void OnReceiveSyncHeroState(RuntimeTypeModel ser,MemoryStream m){
		// Copies each reported useType onto the matching hero in GameManager.heroDic. A uId that
		// is not already in the dictionary is skipped, not added.
		Debugger.Log("同步英雄状态","#00ff00");
		SyncHeroStateMsg data = new SyncHeroStateMsg();
		ser.Deserialize(m,data,data.GetType());
		
		int iCount = data.heros.Count;
		for(int i=0;i<iCount;++i) {
			if(GameManager.heroDic.ContainsKey(data.heros[i].uId) ){
				GameManager.heroDic[data.heros[i].uId].useType = data.heros[i].useType;
			}
		}
		GameManager.instrance.WaitServier(false);
	}
	//同步兵团朝向
	private void OnReceiveSyncArmyState(RuntimeTypeModel ser,MemoryStream m){
		Debugger.Log("同步英雄状态","#00ff00");
		SyncArmyStateMsg data = new SyncArmyStateMsg();
		ser.Deserialize(m,data,data.GetType());
		
		int iCount = data.armyStates.Count;
		for(int i=0;i<iCount;++i) {
			// The reported uId is cast to long because armyDic is keyed by long. Unknown ids are
			// skipped, as with heroes.
			if(GameManager.armyDic.ContainsKey((long)data.armyStates[i].uId) ){
				GameManager.armyDic[(long)data.armyStates[i].uId].useType = data.armyStates[i].useType;
			}
		}
		GameManager.instrance.WaitServier(false);
	}
	//遗迹列表
	private void OnReceiveRelicList(RuntimeTypeModel ser, MemoryStream m) {
		// Routes the list reply by isOver. A value of 0 opens the entry panel when relicwarType is
		// 0, or otherwise the list panel. Any other value sends the player back to the city.
		Debugger.Log("请求遗迹列表返回","#00ff00");
		ResRelicwarListMsg data = new ResRelicwarListMsg();
		ser.Deserialize(m, data, data.GetType());
		if(null != UIManager.instance){
			if(data.isOver == 0){
				if(data.relicwarType == 0){//进入遗迹选择面板
					UIManager.instance.SetState(UIState.UI_RelicEnterPanel, false, data.resetTime);
				}else{//进入遗迹列表面板
					// The chosen relic type is recorded first. SetState is skipped when the war
					// panel is already up, so an open panel is refreshed in place by InitPage with
					// the cooldown end, the entries and the reset time.
					UIManager.instance.m_relicEnterType = data.relicwarType;
					if(UIManager.instance.uiState != UIState.UI_RelicWarPanel)
						UIManager.instance.SetState(UIState.UI_RelicWarPanel);
					UIManager.instance.m_lastPanel.GetComponent<View>().InitPage(data.coolOverTime, data.infos, data.resetTime);
				}
			}
			else{//玩家占领的遗迹结束
				if(UIManager.instance.uiState != UIState.UI_ChallegePanel){
					// Clearing lastStateList before moving to the city drops the back-navigation
					// history. Nothing changes while the challenge panel is showing.
					UIManager.instance.lastStateList.Clear();
					UIManager.instance.SetState(UIState.UI_Citypanel);
				}
			}
		}
		GameManager.instrance.WaitServier(false);
	}
	//同步更新遗迹信息
	private void OnReceiveSyncData(RuntimeTypeModel ser, MemoryStream m) {
		Debugger.Log("同步更新遗迹信息","#00ff00");
		SyncRelicwarsMsg data = new SyncRelicwarsMsg();
		ser.Deserialize(m, data, data.GetType());
		// Refresh mode 2 hands the whole sync message to the war panel. When a different panel is
		// showing, the update is dropped, not queued.
		if(null != UIManager.instance && UIManager.instance.uiState == UIState.UI_RelicWarPanel){
			UIManager.instance.m_lastPanel.GetComponent<View>().RefreshPage(2, data);
		}
		GameManager.instrance.WaitServier(false);
	}
	//遗迹据点信息
	private void OnReceiveRelicNodeInfo(RuntimeTypeModel ser, MemoryStream m) {
		Debugger.Log("请求遗迹据点信息返回","#00ff00");
		ResRelicwarNodeInfoMsg data = new ResRelicwarNodeInfoMsg();
		ser.Deserialize(m, data, data.GetType());
		// Same guard as the sync handler, with refresh mode 0 for a single node's info.
		if(null != UIManager.instance && UIManager.instance.uiState == UIState.UI_RelicWarPanel){
			UIManager.instance.m_lastPanel.GetComponent<View>().RefreshPage(0, data);
		}
		GameManager.instrance.WaitServier(false);
	}
	//玩家占领遗迹战斗
	private void OnReceiveBattle(RuntimeTypeModel ser, MemoryStream m) {
		// Handles the reply by type. Type 1 is a successful capture and only re-requests the list
		// and node info. Type 2 is PvP and type 0 is the boss. Both start a battle only if the
		// type the client requested matches. Otherwise the handler shows a tip, closes the boss
		// panel, re-requests node info and returns.
		Debugger.Log("请求占领遗迹返回","#00ff00");
		ResRelicwarBattleMsg data = new ResRelicwarBattleMsg();
		ser.Deserialize(m, data, data.GetType());
		// relicwarType is stored before any branch, so it also records type 1 results that never
		// enter a battle.
		GameManager.instrance.relicwarType = data.type;
		//挑战boss成功
		if(data.type == 1){
			UnityEngine.Debug.Log("1占领成功");
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1471));
			TcpSend.ReqRelicwarList(0);//列表信息
			TcpSend.ReqRelicwarNodeInfo(data.relicwarNodeInfo.relicwarId);//据点上战报
			data = null;
			m = null;
			GameManager.instrance.WaitServier(false);
			return;
		}
		int iCount = 0;
		float x = 0f;
		float z = 0f;
		if(data.type == 2){//pvp
			// If the requested battle type is not 2, no fight starts. The else branch instead
			// shows a tip formatted with data.armyName.
			if(UIManager.instance.m_relicReqBattleType == 2){
				Debugger.Log("遗迹pvp","#00ff00");
				GameManager.instrance.instanceType = InstanceType.instance_relicWarPVP;
				GameManager.other = 1;
				GameManager.enemyuInfo.name = data.armyName.ToString();
				GameManager.enemyuInfo.fightCapacity = data.armyPower;
				// The opposing side is filled into the ladder* collections and rightPos, each
				// cleared first so a previous fight's entries do not remain.
				GameManager.ladderOtcSkillList.Clear();//重置对方技能
				// Sorting by ascending site makes the list index follow slot order. For example,
				// sites 3, 1, 2 are copied as 1, 2, 3.
				data.armybattleInfo.otcSkillList.Sort(delegate(SkillInfoMsg p, SkillInfoMsg q) {
							if (p.site < q.site) {
								return -1;
							}
							return 1;
							});
				iCount = data.armybattleInfo.otcSkillList.Count;
				for(int i=0;i<iCount;++i){
					GameManager.ladderOtcSkillList.Add(new OtcSkillInfo(){skillId = data.armybattleInfo.otcSkillList[i].skillId, site = data.armybattleInfo.otcSkillList[i].site, initSkillId = data.armybattleInfo.otcSkillList[i].initSkillId, heroId = data.armybattleInfo.otcSkillList[i].heroId});
				}
				GameManager.ladderFightHeroDic.Clear();
				iCount = data.armybattleInfo.heroList.Count;
				for(int i=0;i<iCount;++i) {
					// Dictionary.Add throws on a repeated key, so the reply's hero uIds must be
					// unique.
					GameManager.ladderFightHeroDic.Add(data.armybattleInfo.heroList[i].fightInfo.uId, GetHeroAttribute(data.armybattleInfo.heroList[i].fightInfo)); 
				}
				x = 0f;
				z = 0f;
				for(int i=0;i<data.armybattleInfo.posList.Count;++i){
					// Positions arrive as integer thousandths, and the wire y becomes world z. For
					// example, x 1500 and y -2000 give Vector3(1.5, 0, -2.0). rightPos needs at
					// least posList.Count slots.
					x = data.armybattleInfo.posList[i].x * 0.001f;
					z = data.armybattleInfo.posList[i].y * 0.001f;
					GameManager.rightPos[i] = new Vector3(x,0,z);
					UnityEngine.Debug.Log(i + " other_ pos = " + GameManager.rightPos[i]);
				}
				GameManager.ladderFightArmyDic.Clear();
				GameManager.LadderFightArmyUidList.Clear();
				// Enemy armies are ordered by ascending consume from their army template, so
				// LadderFightArmyUidList is built cheapest first. The templates are looked up on
				// every comparison.
				data.armybattleInfo.armyList.Sort(delegate(ArmyFightInfoMsg p, ArmyFightInfoMsg q) {
					if(XMLManager.GetArmyTplt(p.fightInfo.Id).consume < XMLManager.GetArmyTplt(q.fightInfo.Id).consume){
						return -1;
					}
					return 1;
				});
				iCount = data.armybattleInfo.armyList.Count;
				for(int i=0;i<iCount;++i){
					GameManager.ladderFightArmyDic.Add(data.armybattleInfo.armyList[i].fightInfo.uId, GetArmyAttribute(data.armybattleInfo.armyList[i]));
					LadderArmyInfo army = new LadderArmyInfo();
					// These army x and y are copied unscaled, unlike the 0.001-scaled posList
					// entries.
					army.x = data.armybattleInfo.armyList[i].x;
					army.y = data.armybattleInfo.armyList[i].y;
					army.uid = data.armybattleInfo.armyList[i].fightInfo.uId;
					army.id = data.armybattleInfo.armyList[i].fightInfo.Id;
					GameManager.LadderFightArmyUidList.Add(army);
				}
			}else{
				UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1472), data.armyName));
				NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RelicCloseBossPanel));
				TcpSend.ReqRelicwarNodeInfo(data.relicwarNodeInfo.relicwarId);//据点上战报
				data = null;
				m = null;
				GameManager.instrance.WaitServier(false);
				return;
			}
		}else if(data.type == 0){//boss
			if(UIManager.instance.m_relicReqBattleType == 0){
				Debugger.Log("遗迹BOSS PVE","#00ff00");
				GameManager.instrance.instanceType = InstanceType.instance_relicWar;
				// A life of 0 leaves relicwarBossHp as it was. Any nonzero value replaces it with
				// the boss's remaining hp.
				if(data.relicwarNodeInfo.life != 0){
					GameManager.instrance.relicwarBossHp = data.relicwarNodeInfo.life;//剩余血量
				}
			}else{
				UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1473));
				NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RelicCloseBossPanel));
				TcpSend.ReqRelicwarNodeInfo(data.relicwarNodeInfo.relicwarId);//据点上战报
				data = null;
				m = null;
				GameManager.instrance.WaitServier(false);
				return;
			}
		}
		// The current panel is returned to the pool before loading, but only if it exists and is
		// active.
		if(null != UIManager.instance.m_lastPanel && UIManager.instance.m_lastPanel.activeSelf){
			PoolManager.instrance.RecycleResource(UIManager.instance.m_lastPanel);
		}
		// Both the PvP and boss paths reach this point. They fill the player's side: skills into
		// m_relicOtcSkillList, power into m_relicFightCapacity, heroes and armies into
		// fightHeroDic and fightArmyDic, and positions into leftPos.
		GameManager.myself = 0;
		//我方锁定目标
		GameManager.m_relicOtcSkillList.Clear();//重置我方技能
		data.battleInfo.otcSkillList.Sort(delegate(SkillInfoMsg p, SkillInfoMsg q) {
					if (p.site < q.site) {
						return -1;
					}
					return 1;
					});
		iCount = data.battleInfo.otcSkillList.Count;
		for(int i=0;i<iCount;++i){
			GameManager.m_relicOtcSkillList.Add(new OtcSkillInfo(){skillId = data.battleInfo.otcSkillList[i].skillId, site = data.battleInfo.otcSkillList[i].site, initSkillId = data.battleInfo.otcSkillList[i].initSkillId, heroId = data.battleInfo.otcSkillList[i].heroId});
		}
		GameManager.m_relicFightCapacity = data.selfPower;
		//英雄属性
		GameManager.fightHeroDic.Clear();
		iCount = data.battleInfo.heroList.Count;
		for(int i=0;i<iCount;++i) {
			GameManager.fightHeroDic.Add(data.battleInfo.heroList[i].fightInfo.uId, GetHeroAttribute(data.battleInfo.heroList[i].fightInfo)); 
		}
		//佣兵属性
		GameManager.fightArmyDic.Clear();
		// The player's own armies use the same cheapest-consume-first order as the enemy side.
		data.battleInfo.armyList.Sort(delegate(ArmyFightInfoMsg p, ArmyFightInfoMsg q) {
			if(XMLManager.GetArmyTplt(p.fightInfo.Id).consume < XMLManager.GetArmyTplt(q.fightInfo.Id).consume){
				return -1;
			}
			return 1;
		});
		iCount = data.battleInfo.armyList.Count;
		for(int i=0;i<iCount;++i) {
			GameManager.fightArmyDic.Add(data.battleInfo.armyList[i].fightInfo.uId, GetArmyAttribute(data.battleInfo.armyList[i]));
		}
		x = 0f;
		z = 0f;
		for(int i=0;i<data.battleInfo.posList.Count;++i){
			x = data.battleInfo.posList[i].x * 0.001f;
			z = data.battleInfo.posList[i].y * 0.001f;
			GameManager.leftPos[i] = new Vector3(x,0,z);
			UnityEngine.Debug.Log(i + " self_ pos = " + GameManager.leftPos[i]);
		}
		// PreInstanceId keeps the instance id that was current before the fight. The scene jump
		// comes last, after every fight collection above has been filled.
		GameManager.instrance.PreInstanceId = GameManager.instrance.instanceId;
		GameManager.instrance.state = GameState.Hall;
		// 副本加载 调用过程
		GameManager.instrance.JumpScene(GameState.Loading);
		GameManager.instrance.WaitServier(false);
	}
	//玩家占领遗迹战斗结算
	private void OnReceiveBattleEnd(RuntimeTypeModel ser, MemoryStream m) {
		Debugger.Log("请求遗迹结算返回","#00ff00");
		ResRelicwarBattleEndMsg data = new ResRelicwarBattleEndMsg();
		ser.Deserialize(m, data, data.GetType());
		// Result types 0 and 1 both pass the full message to DoRelicWarOver. Any other type only
		// clears the wait.
		if(data.type == 0){
			BattleControl.instrance.DoRelicWarOver(data);
		}else if(data.type == 1){
			BattleControl.instrance.DoRelicWarOver(data);
		}
		GameManager.instrance.WaitServier(false);
	}
	//遗迹布阵
	private void OnReceiveEmbattle(RuntimeTypeModel ser, MemoryStream m) {
		Debugger.Log("请求遗迹布阵返回","#00ff00");
		ResRelicwarEmbattleMsg data = new ResRelicwarEmbattleMsg();
		ser.Deserialize(m, data, data.GetType());
		// The delta is taken before m_relicPower is overwritten. For example, old 12000 and new
		// 12500 give +500 for UpdateCapacity. The stored power updates even when result is not 1.
		int squadChangeCap = data.power - UIManager.instance.m_relicPower;
		UIManager.instance.m_relicPower = data.power;
		if(data.result == 1){
			// On success, the current m_heros and m_armys are saved with the returned skill ids.
			// They become the attack squad in the RelicAttack squad state and the defence squad in
			// any other state.
			if(UIManager.instance.m_squadState == SquadState.RelicAttack){
				GameManager.instrance.SetRelicAttackSquad(GameManager.instrance.m_heros, GameManager.instrance.m_armys, data.skillids);
			}else{
				GameManager.instrance.SetRelicDefenceSquad(GameManager.instrance.m_heros, GameManager.instrance.m_armys, data.skillids);
			}
			if(UIManager.instance.uiState == UIState.UI_RelicWarPanel){
				// The war panel gets refresh mode 1. The squad panel first shows the capacity
				// change and then reinitialises its page.
				UIManager.instance.m_lastPanel.GetComponent<View>().RefreshPage(1);
			}
			else if(UIManager.instance.uiState == UIState.UI_SquadPanel){
				SquadView.Instance.UpdateCapacity(false,squadChangeCap);
				UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
			}
		}else{
			UnityEngine.Debug.Log("布阵失败");
		}
		GameManager.instrance.WaitServier(false);
	}
	//撤销占领遗迹
	private void OnReceiveCancelOccupy(RuntimeTypeModel ser, MemoryStream m) {
		Debugger.Log("请求撤销占领遗迹返回","#00ff00");
		ResRelicwarCannelOccupyMsg data = new ResRelicwarCannelOccupyMsg();
		ser.Deserialize(m, data, data.GetType());
		// Result 0 sets the retreat flag, closes the boss panel and re-requests the list. Results
		// 1 and 2 each show a tip. Any other value only clears the wait.
		if(data.result == 0){
			Debugger.Log("撤销成功","#00ff00");
			UIManager.instance.relicWarChetui = true;
			NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RelicCloseBossPanel));
			TcpSend.ReqRelicwarList(0);//列表信息
		}else if(data.result == 1){
			Debugger.Log("占领过期","#00ff00");
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1464));
		}else if(data.result == 2){
			Debugger.Log("已被他人占领","#00ff00");
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1465));
		}
		GameManager.instrance.WaitServier(false);
	}
	//增加占领遗迹时间
	private void OnReceiveAddOccupyTime(RuntimeTypeModel ser, MemoryStream m) {
		Debugger.Log("请求增加占领遗迹时间返回","#00ff00");
		ResRelicwarAddOccupyTimeMsg data = new ResRelicwarAddOccupyTimeMsg();
		ser.Deserialize(m, data, data.GetType());
		// Result 0 re-requests the list to show the new time. Result 1 shows a fixed tip. Result 2
		// formats its tip with data.playerName.
		if(data.result == 0){
			TcpSend.ReqRelicwarList(0);//列表信息
		}else if(data.result == 1){
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1452));
		}else if(data.result == 2){
			UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1453), data.playerName));
		}
		GameManager.instrance.WaitServier(false);
	}
	
	///////////探险功能//////////////
	//请求玩家行动力
	private void OnReceiveUpdataeAction(RuntimeTypeModel ser, MemoryStream m){
		Debugger.Log("更新玩家行动力","#00ff00");
		ResSyncAction data = new ResSyncAction();
		ser.Deserialize(m, data, data.GetType());
		// Stores the current action points, the recovery start time and the cost and its reason.
		// startActionTime is restamped with real seconds since startup, marking when this reply
		// arrived.
		GameManager.uInfo.action = data.curNum;
		GameManager.uInfo.actionTime = data.startTime;
		GameManager.instrance.actionCost = data.actionCost;
		GameManager.instrance.actionCostReason = data.costReson;
		AbyssExploreView.startActionTime = Time.realtimeSinceStartup;
		// The detail refresh needs the explore panel to be showing and m_lastPanel to carry an
		// AbyssExploreView.
		if(UIManager.instance != null && UIManager.instance.uiState == UIState.UI_RemanaWar && UIManager.instance.m_lastPanel != null && UIManager.instance.m_lastPanel.GetComponent<AbyssExploreView>() != null){
			UIManager.instance.m_lastPanel.GetComponent<AbyssExploreView>().ShowDetailInfo(false);
		}
	}
	//请求探险信息
	private void OnReceiveExploreInfo(RuntimeTypeModel ser, MemoryStream m){
		Debugger.Log("请求深渊探险信息返回","#00ff00");
		ResExploreInfoMsg data = new ResExploreInfoMsg();
		ser.Deserialize(m, data, data.GetType());
		// The whole message is passed into SetState, which opens the explore panel with it.
		UIManager.instance.SetState(UIState.UI_RemanaWar, false, data);
		GameManager.instrance.WaitServier(false);
	}
	//请求探险某格子
	private void OnReceiveExploreNodeOpen(RuntimeTypeModel ser, MemoryStream m){
		Debugger.Log("探险方格返回","#00ff00");
		ResExploreNodeOpenMsg data = new ResExploreNodeOpenMsg();
		ser.Deserialize(m, data, data.GetType());
		if(UIManager.instance.uiState == UIState.UI_RemanaWar){
			// Forwards the player's site, node type, node id and triggered event to the explore
			// view. Nothing happens when another panel is showing.
			UIManager.instance.m_lastPanel.GetComponent<AbyssExploreView>().ExploreNode(data.personSiteId, data.type, data.nodeId, data.exploreEvent);
		}
		GameManager.instrance.WaitServier(false);
	}
	//请求宝箱奖励
	private void OnReceiveExploreBoxOpen(RuntimeTypeModel ser, MemoryStream m){
		Debugger.Log("开启方格宝箱返回","#00ff00");
		ResExploreOpenBoxMsg data = new ResExploreOpenBoxMsg();
		ser.Deserialize(m, data, data.GetType());
		if(UIManager.instance.uiState == UIState.UI_RemanaWar){
			// Passes the whole box reply to the explore view, only while the explore panel is
			// showing.
			UIManager.instance.m_lastPanel.GetComponent<AbyssExploreView>().ExploreOpenBox(data);
		}
		GameManager.instrance.WaitServier(false);
	}
	//挑战深渊探险BOSS
	private void OnReceiveExploreBattle(RuntimeTypeModel ser, MemoryStream m){
		// Sets up an exploration fight the same way as the relic battle's own side. It uses
		// otcSkillList instead of m_relicOtcSkillList and records no power value.
		Debugger.Log("请求方格战斗返回","#00ff00");
		ResExploreBattleMsg data = new ResExploreBattleMsg();
		ser.Deserialize(m, data, data.GetType());
		if(null != UIManager.instance.m_lastPanel && UIManager.instance.m_lastPanel.activeSelf){
			PoolManager.instrance.RecycleResource(UIManager.instance.m_lastPanel);
		}
		GameManager.myself = 0;
		//我方锁定目标
		GameManager.otcSkillList.Clear();//重置我方技能
		data.battleInfo.otcSkillList.Sort(delegate(SkillInfoMsg p, SkillInfoMsg q) {
					if (p.site < q.site) {
						return -1;
					}
					return 1;
					});
		int iCount = data.battleInfo.otcSkillList.Count;
		for(int i=0;i<iCount;++i){
			GameManager.otcSkillList.Add(new OtcSkillInfo(){skillId = data.battleInfo.otcSkillList[i].skillId, site = data.battleInfo.otcSkillList[i].site, initSkillId = data.battleInfo.otcSkillList[i].initSkillId, heroId = data.battleInfo.otcSkillList[i].heroId});
		}
		//英雄属性
		GameManager.fightHeroDic.Clear();
		iCount = data.battleInfo.heroList.Count;
		for(int i=0;i<iCount;++i) {
			GameManager.fightHeroDic.Add(data.battleInfo.heroList[i].fightInfo.uId, GetHeroAttribute(data.battleInfo.heroList[i].fightInfo)); 
		}
		//佣兵属性
		GameManager.fightArmyDic.Clear();
		data.battleInfo.armyList.Sort(delegate(ArmyFightInfoMsg p, ArmyFightInfoMsg q) {
			if(XMLManager.GetArmyTplt(p.fightInfo.Id).consume < XMLManager.GetArmyTplt(q.fightInfo.Id).consume){
				return -1;
			}
			return 1;
		});
		iCount = data.battleInfo.armyList.Count;
		for(int i=0;i<iCount;++i) {
			GameManager.fightArmyDic.Add(data.battleInfo.armyList[i].fightInfo.uId, GetArmyAttribute(data.battleInfo.armyList[i]));
		}
		float x = 0f;
		float z = 0f;
		// Exactly three positions are read, so posList must hold at least three entries or the
		// indexing throws.
		for(int i=0;i<3;++i){
			x = data.battleInfo.posList[i].x * 0.001f;
			z = data.battleInfo.posList[i].y * 0.001f;
			GameManager.leftPos[i] = new Vector3(x,0,z);
		}
		// The monster's life is cast to int here, and the monster id is kept for the battle.
		GameManager.instrance.abyssMonsterHp = (int)data.life;
		GameManager.instrance.abyssMonsterId = data.monsterId;
		// PreInstanceId is copied from the fixed instance id just set, so both hold 270.
		GameManager.instrance.instanceId = 270;
		GameManager.instrance.PreInstanceId = GameManager.instrance.instanceId;
		GameManager.instrance.instanceType = InstanceType.instance_pve;
		
		// 深渊探险:挑战探险怪物 统计
		TalkingDataManager.instance.CustomEvent("挑战深渊探险怪物", new string[]{"monsterId#" + data.monsterId.ToString()});
		GameManager.instrance.state = GameState.Hall;
		// 副本加载 调用过程
		GameManager.instrance.JumpScene(GameState.Loading);
		GameManager.instrance.WaitServier(false);
	}
	//深渊探险boss战斗结束
	private void OnReceiveExploreBattleEnd(RuntimeTypeModel ser, MemoryStream m){
		Debugger.Log("请求方格战斗结果返回","#00ff00");
		ResExploreBattleEndMsg data = new ResExploreBattleEndMsg();
		ser.Deserialize(m, data, data.GetType());
		// Only the first reward's num is passed on, and an empty reward list gives 0. outId is
		// stored after the battle control call.
		BattleControl.instrance.AbyssBossOver(data.result, data.rewardMsg.Count > 0 ? data.rewardMsg[0].num : 0);
		GameManager.instrance.abyssOutSiteId = data.outId;
		GameManager.instrance.WaitServier(false);
	}
	//消耗行动点，获取奖励
	private void OnReceiveExploreCostAward(RuntimeTypeModel ser, MemoryStream m){
		Debugger.Log("请求消耗行动点奖励返回","#00ff00");
		ResExploreActionCostAwardMsg data = new ResExploreActionCostAwardMsg();
		ser.Deserialize(m, data, data.GetType());
		// Passes the whole cost-award reply to the explore view, only while the explore panel is
		// showing.
		if(UIManager.instance.uiState == UIState.UI_RemanaWar){
			UIManager.instance.m_lastPanel.GetComponent<AbyssExploreView>().ExploreEnemyCost(data);
		}
		GameManager.instrance.WaitServier(false);
	}
	//请求购买行动力
	private void OnReceiveExploreBuy(RuntimeTypeModel ser, MemoryStream m){
		Debugger.Log("请求购买行动力返回","#00ff00");
		ResExploreBuyActionMsg data = new ResExploreBuyActionMsg();
		ser.Deserialize(m, data, data.GetType());
		GameManager.instrance.WaitServier(false);
	}
	
	///////////深渊之心功能//////////////
	//查看深渊之心信息
	private void OnReceiveExploreHeartInfo(RuntimeTypeModel ser, MemoryStream m){
		Debugger.Log("请求深渊之心信息返回","#00ff00");
		ResExploreHeartInfoMsg data = new ResExploreHeartInfoMsg();
		ser.Deserialize(m, data, data.GetType());
		// heartId is stored on uInfo before the heart panel opens with the full message.
		GameManager.uInfo.exploreHeardId = data.heartId;
		UIManager.instance.SetState(UIState.UI_RemanaHeart, false, data);
		GameManager.instrance.WaitServier(false);
	}
	//默认深渊之心升级
	private void OnReceiveExploreHeroUp(RuntimeTypeModel ser, MemoryStream m){
		Debugger.Log("深渊之心升级返回","#00ff00");
		ResExploreHeartUpLevelMsg data = new ResExploreHeartUpLevelMsg();
		ser.Deserialize(m, data, data.GetType());
		// The heart view is refreshed with the result and the new heart id, only while the heart
		// panel is showing.
		if(UIManager.instance.uiState == UIState.UI_RemanaHeart){
			UIManager.instance.m_lastPanel.GetComponent<AbyssHeartView>().RefreshPage(data.result, data.heartId);
		}
		GameManager.instrance.WaitServier(false);
	}
	//提前恢复行动力
	private void OnReceiveExploreActionTime(RuntimeTypeModel ser, MemoryStream m){
		Debugger.Log("请求行动力恢复时间返回","#00ff00");
		ResExploreActionTimeMsg data = new ResExploreActionTimeMsg();
		ser.Deserialize(m, data, data.GetType());
		// Raises the AbyssSecondView notification with the actionTime show type and both recovery
		// times. Nothing is raised when the explore panel is not showing.
		if(UIManager.instance.uiState == UIState.UI_RemanaWar){
			NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_AbyssSecondView), AbyssShowType.actionTime, data.allRecoveryTime, data.nextRecoveryTime);
		}
		GameManager.instrance.WaitServier(false);
	}
}
