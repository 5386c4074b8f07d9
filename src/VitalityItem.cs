/*
 * Drives one row of a task list. Init fills the row from a TaskInfo and its base task template,
 * lays out reward icons in a grid from pooled TaskRewardItem objects, and styles the action button
 * for a claimable or a pending task. A click goes to DoTask, which sends a reward claim for a
 * completed task. Otherwise, if the level allows, it calls ChangeUI to open the screen or send the
 * request chosen by the template's change_type. The reward list outlives each Init, so a row
 * recycled for another task reuses its children and hides the spares.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class VitalityItem : MonoBehaviour
{

	private UILabel m_taskDescLab;					//任务描述
	private UILabel m_finishTimesLab;				//任务完成进度

	private UISprite m_icon;						//任务icon
	private UISprite m_buttonSpr;					//任务按钮
	private UILabel m_buttonLab;					//按钮文字
	
	private UIGrid m_rewardGrid;					//奖励Grid

	private UISprite m_Bg;
	/// <summary>
	/// Copied from template.change_type in Init and cast to TaskType in ChangeUI to pick the
	/// destination.
	/// </summary>
	private int m_change_type;						//跳转界面

	/// <summary>
	/// Set by Init; DoTask reads isComplete and taskId, and ChangeUI reads taskType.
	/// </summary>
	public TaskInfo m_taskInfo;

	/// <summary>
	/// Scratch holder for the pooled reward object, written by both reward-building paths.
	/// </summary>
	GameObject obj;
	/// <summary>
	/// Cached by Init so that DoTask can show need_level in its fly text.
	/// </summary>
	private T_base_task_Template template;

	private UILabel m_score;						//获得热情

	private GameObject m_finsh;

	/// <summary>
	/// True only between finish() and the next Init or Reset; no code in this class reads it.
	/// </summary>
	public bool m_finshTag = false;
	public bool m_canNot = false;

	


	/// <summary>
	/// Grows and never shrinks; slots below the current reward count are shown and the rest are
	/// hidden.
	/// </summary>
	private List<TaskRewardItem>  m_rewardList = new List<TaskRewardItem>();                 //任务奖励列表
	// Use this for initialization
	void Awake () {

		// Each lookup expects a child of exactly this name on the prefab; a missing child makes
		// FindChild return null and the chained call throw.
		m_taskDescLab = transform.FindChild("TaskDesc").GetComponent<UILabel>();
		m_finishTimesLab = transform.FindChild("FinishTimes").GetComponent<UILabel>();

		m_icon = transform.FindChild("Icon").GetComponent<UISprite>();
		m_buttonSpr = transform.FindChild("Button").GetComponent<UISprite>();
		m_buttonLab = m_buttonSpr.transform.FindChild("Label").GetComponent<UILabel>();

		m_rewardGrid = transform.FindChild("RewardTable").GetComponent<UIGrid>();
		m_Bg = transform.FindChild("Bg").GetComponent<UISprite>();

		m_score = transform.FindChild ("score").GetComponent<UILabel> ();
		
		m_finsh = transform.FindChild("finish").gameObject;

		// Assigning onClick replaces any handler already set on the button.
		UIEventListener.Get(m_buttonSpr.gameObject).onClick = DoTask;

		
	}

	/// <summary>
	/// Needs Awake to have run first; index only selects the alternating background.
	/// </summary>
	public void Init (TaskInfo info, int index)
	{
		// Clears the finished look left by finish() when a pooled row is reused.
		m_finshTag = false;
		m_finsh.SetActive(false);
		m_finishTimesLab.gameObject.SetActive(true);
		m_buttonSpr.gameObject.SetActive(true);


		// Even rows get the first background and odd rows the second, so rows 0, 1, 2 show bg,
		// bg2, bg.
		if (index % 2 == 0) {
			
			m_Bg.spriteName = "common_black_bg";

		} else {

			m_Bg.spriteName = "common_black_bg2";
		}

		m_taskInfo = info;
		template = XMLManager.GetBaseTaskDsTplt(info.taskId);

		m_taskDescLab.text = template.task_content;

		m_change_type = template.change_type;

		m_icon.spriteName = template.pic;

		// The score label shows entry 1 of award_resource_list, the same value later passed in as
		// the Diamond reward.
		ComTool.SetReplaceLabel (m_score, 1927, template.award_resource_list[1]);

		// rewardIndex counts filled slots across every reward category and is passed by ref so
		// each helper advances it.
		int count = 0;
		int rewardIndex = 0;
		int noTemplateId = 0;
//		#装备（可以有多个装备奖励）：装备模版ID, 数量
		if (template.award_equip_list != null && template.award_equip_list.Count>0) {
			count = template.award_equip_list.Count;
			for (int i = 0; i < count; i++) {
				noTemplateId = template.award_equip_list[i][0];
				if (XMLManager.baseEquipDS.HasTemplate(noTemplateId)) {
					InitTaskRewardItem ( template.award_equip_list[i][1], RewardType.Equip, noTemplateId, ref rewardIndex);
				}
			}
		}
		
//		#道具：道具模版ID, 数量
		if (template.award_item_list != null && template.award_item_list.Count>0) {
			count = template.award_item_list.Count;
			for (int i = 0; i < count; i++) {
				noTemplateId = template.award_item_list[i][0];
				if (XMLManager.baseItemDS.HasTemplate(noTemplateId)) {
					// Inlines the same reuse-or-create step as InitTaskRewardItem but without its
					// positive-amount test, so an item with count 0 still takes a slot.
					if (rewardIndex >= m_rewardList.Count) {
						obj = PoolManager.instrance.GetResource("UI_TaskRewardItem", m_rewardGrid.transform, LayerMask.NameToLayer("UI"));
						m_rewardList.Add(obj.GetComponent<TaskRewardItem>());
					} else {
						m_rewardList[rewardIndex].gameObject.SetActive(true);
					}
					m_rewardList[rewardIndex].Init( RewardType.Item, noTemplateId, template.award_item_list[i][1].ToString());
					rewardIndex++;
				}
			}
		}
		// Resource rewards are read only when at least five entries exist, in this fixed order
		// with fixed ids; the helper drops any entry that is zero or below.
		if (template.award_resource_list.Count >= 5) {
			InitTaskRewardItem( template.award_resource_list[0], RewardType.Gold, 10000, ref rewardIndex);		//自增reward索引加 
			InitTaskRewardItem( template.award_resource_list[1], RewardType.Diamond, 20000, ref rewardIndex);
			InitTaskRewardItem( template.award_resource_list[2], RewardType.Honor, 30000, ref rewardIndex);
			InitTaskRewardItem( template.award_resource_list[3], RewardType.MagicStone, 40000, ref rewardIndex);
			InitTaskRewardItem( template.award_resource_list[4], RewardType.Essence, 60000, ref rewardIndex);
		}

		//award_exp 是否能领取经验奖励
		InitTaskRewardItem(template.award_exp, RewardType.Exp, 2, ref rewardIndex);
		//	award_active 是否能领取活跃度奖励
		if (template.award_active > 0) {
			InitTaskRewardItem(template.award_active, RewardType.Vitality, 70000, ref rewardIndex);
		}

		// Hides leftovers from an earlier use: if the last Init filled 6 slots and this one fills
		// 4, slots 4 and 5 are deactivated.
		if (rewardIndex < m_rewardList.Count) {
			count = m_rewardList.Count;
			for (int i = rewardIndex; i < count; i++) {
				m_rewardList[i].gameObject.SetActive(false);		
			}
		}

		// Delayed so the grid lays out only after the newly activated or pooled children are in
		// place.
		StartCoroutine(Reposition());
		// Completed tasks get the yellow button with content 771; others get the blue button with
		// content 756.
		if (m_taskInfo.isComplete) {
			m_buttonSpr.spriteName = "common_yellow_btn";
			ComTool.SetLabel(m_buttonLab, 771);
			m_finishTimesLab.color = new Color(225/255.0f,215/255.0f,0,255/255.0f);
			m_buttonLab.effectColor = new Color(145/255.0f,73/255.0f,0,255/255.0f);
		}
		else {
			m_buttonSpr.spriteName = "common_blue_btn";
			ComTool.SetLabel(m_buttonLab, 756);
			m_buttonLab.effectColor = new Color(11/255.0f,92/255.0f,1.0f,255/255.0f);
			m_finishTimesLab.color = Color.white;

			m_canNot = false;
			m_buttonSpr.color = Color.white;

			// A black button marks a level lock. DoTask checks the sprite colour, not m_canNot, so
			// both must stay in step. The colour is set back to white above, so a row reused after
			// a lock loses the black button.
			if(GameManager.uInfo.level<template.need_level)
			{
				m_buttonSpr.color = Color.black;
				m_canNot = true;
			}
		}
		// Type 2 tasks show the repeats left, so repeat_times 5 with repeatFinish 2 shows 3.
		if (template.task_type == 2) {
			ComTool.SetReplaceLabel(m_finishTimesLab, 661, template.repeat_times - info.repeatFinish);
		}else {

			// Other tasks list each goal as done/target, with done capped at target; doTimes [3,7]
			// and finishedTimes [5,5] give "( 3/5 ),5/5".
			int doTimes = 0;
			// No doTimes entries counts as zero done for the first goal.
			if(info.doTimes.Count >0)
			{
				doTimes = info.doTimes[0];	
			}

			if (info.finishedTimes.Count > 0)
			{
	
				int times = info.finishedTimes[0];
				m_finishTimesLab.text = "( " + (doTimes > times ? times: doTimes) + "/" + times + " )";
				count = info.finishedTimes.Count;
				// Reads doTimes at every index of finishedTimes, so doTimes is expected to be at
				// least as long.
				for(int i = 1; i < count; ++i)
				{
					doTimes = info.doTimes[i];
					times = info.finishedTimes[i];
					m_finishTimesLab.text += "," + (doTimes > times ? times: doTimes) + "/" + times;
				}
				
			}else
			{
				// A task without goals leaves the progress label empty.
				m_finishTimesLab.text = string.Empty;
			}
		}
	}

	/// <summary>
	/// WaitForSeconds uses scaled time, and the coroutine ends if the row is deactivated before the
	/// delay passes.
	/// </summary>
	private System.Collections.IEnumerator Reposition () {
		yield return new WaitForSeconds(0.1f);
		m_rewardGrid.repositionNow = true;
	}

	/// <summary>
	/// Counts heroes in GameManager.heroDic at or above lv; levels 10, 20 and 30 with lv 20 give 2.
	/// </summary>
	int CheckHeroLevelNum(int lv)
	{
		int num = 0;
		foreach (var item in GameManager.heroDic) {
			if(item.Value.level >= lv)
			{
				num ++;
			}
		}
		return num;
	}

	/// <summary>
	/// Adds a reward only when source is positive, otherwise leaves num alone. num rises by one per
	/// slot filled, so it never passes the list count and a new pooled item lands exactly at index
	/// num.
	/// </summary>
	private void InitTaskRewardItem ( int source, RewardType type , int id, ref int num){
		if (0 < source) {
			if (num >= m_rewardList.Count) {
				// New slots come from the pool, parented under the grid on the UI layer.
				obj = PoolManager.instrance.GetResource("UI_TaskRewardItem", m_rewardGrid.transform, LayerMask.NameToLayer("UI"));
				m_rewardList.Add(obj.GetComponent<TaskRewardItem>());
			} else {
				m_rewardList[num].gameObject.SetActive(true);
			}
			m_rewardList[num].Init(type, id , source.ToString());
			num++;
		}
		
	}

	/// <summary>
	/// Completed tasks send a claim; pending ones are blocked by the level lock or forwarded to
	/// ChangeUI.
	/// </summary>
	void DoTask(GameObject obj)
	{

		if (m_taskInfo.isComplete) {
			Debugger.Log("领取奖励", "#ff00f0");
			// At guide path 19 step 4, the click prompt is closed and the claim carries a
			// RecordNoviceProcess pointing at the next step with type 0; every other claim sends
			// null.
			if(GuideManager.instance.pathIndex == 19&&GuideManager.instance.stepIndex == 4)
			{
				GuideManager.instance.CloseNeedClick();
				RecordNoviceProcess rn = new RecordNoviceProcess();
				rn.pathIndex = GuideManager.instance.pathIndex;
				rn.stepIndex = GuideManager.instance.stepIndex+1;
				rn.type = 0;
				TcpSend.ReqTaskInfo(m_taskInfo.taskId,rn);
				rn = null;
			}else
			{
				TcpSend.ReqTaskInfo (m_taskInfo.taskId, null);
			}
			
		} else {
			// The lock is read from the button colour set in Init, not from m_canNot.
			if(m_buttonSpr.color== Color.black)
			{
				// Shows the required level followed by content text 1935.
				UIManager.instance.CreateFlyText(template.need_level+XMLManager.GetContentDSTplt(1935));
				return;
			}
			Debugger.Log("前往做任务", "#ff00f0");
			ChangeUI (m_change_type);
		}
	}

	/// <summary>
	/// Casts type to TaskType; values that match no case do nothing. Most cases read an open level
	/// from the first config_value of a config entry, show a fly text with that level formatted in
	/// when the player is below it, and return.
	/// </summary>
	void ChangeUI (int type)
	{
		int taskLv = 0;
		switch ((TaskType)type) {
				case TaskType.None:
						break;
				case TaskType.InstanceUI:
						// Entering instances needs at least one hero in the lineup; otherwise
						// content 717 is shown.
						if (GameManager.lineUpHeroList.Count == 0) {
								UIManager.instance.CreateFlyText (XMLManager.GetContentDSTplt (717));
						} else {
								// Tasks of taskType 3 open the new map panel without choosing a
								// chapter.
								if (m_taskInfo.taskType == 3) {
										UIManager.instance.SetState (UIState.UI_MapPanel_new, false);
								} else {
										T_base_task_Template template = XMLManager.GetBaseTaskDsTplt (m_taskInfo.taskId);
										int curMapID = 0;


										// When the first demand's type is not 2, the chapter comes
										// from the highest instance id in instanceDic; otherwise
										// it is that demand's value divided by 100, so 305 gives
										// chapter 3.
										if (template.demand_list [0] [0] != 2) {
												int nCurID = 0;
												// With an empty instanceDic, curMapID stays 0 and
												// chapter 0 is checked.
												foreach (KeyValuePair<int, InstacneInfo> a in GameManager.instanceDic) {
														if (nCurID == 0) {
																nCurID = a.Value.id;
																curMapID = XMLManager.GetbaseInstanceDSTplt (a.Value.id).chapter [0];
														} else if (a.Value.id > nCurID) {
																nCurID = a.Value.id;
																curMapID = XMLManager.GetbaseInstanceDSTplt (a.Value.id).chapter [0];
														}
												}
										} else {
												curMapID = template.demand_list [0] [1] / 100;
										}
										// An open chapter becomes the current map and is entered
										// in the Drop state; a closed one shows content 841.
										if (GameManager.instrance.IsChapterOpen (curMapID)) {
												GameManager.instrance.curChapterMapId = curMapID;
												GameManager.instrance.mapEnterState = MapEnterState.Drop;
												UIManager.instance.SetState (UIState.UI_MapPanel);
										} else {
												UIManager.instance.CreateFlyText (XMLManager.GetContentDSTplt (841));
										}
								}
						}
						break;
				case TaskType.GoldUI:
						// Each shop case records the chosen shop in m_ShopEnums before the store
						// request is sent.
						GameManager.instrance.m_ShopEnums = ShopList.ShopReputation;
						TcpSend.RequestStoreMsg();
						break;
				case TaskType.DiamondUI:
						GameManager.instrance.m_ShopEnums = ShopList.ShopDiamond;
						TcpSend.RequestStoreMsg();
						break;
				case TaskType.AwardUI:
						GameManager.instrance.m_ShopEnums = ShopList.ShopLottery;
						TcpSend.RequestStoreMsg();
						break;
				case TaskType.EquipUI:
						UIManager.instance.SetState (UIState.UI_EquipPanel);
						break;
				case TaskType.HeroUI:
						// Same as OtcSkillUI below, except that OtcSkillUI first needs the
						// openSkillsUpgrade guide flag.
						UIManager.funcState = UIFunction.ChooseHeroBag;  

						TcpSend.ReqPlayerSkillPointMsg(1);
						
						break;
				case TaskType.PVPUI:
						taskLv = XMLManager.GetBaseConfigDSTplt ("ArenaNeedLevel").config_value [0];
					if (GameManager.uInfo.level < taskLv) {
							UIManager.instance.CreateFlyText(String.Format(XMLManager.GetContentDSTplt(821),taskLv));
							return;
					}
					UIManager.instance.isArenaBack = false;
					TcpSend.ReqMyArenaInfo();

					break;
				case TaskType.ActiveUI:
						UIManager.instance.hallView.DoOpenInterface(UIManager.instance.hallView.m_AddDynamicBtn);
						break;
				case TaskType.PacketUI:
						UIManager.instance.SetState(UIState.UI_Bag);
						break;
				case TaskType.LadderUI:
						taskLv = XMLManager.GetBaseConfigDSTplt ("LadderLevel").config_value [0];
					if (GameManager.uInfo.level < taskLv) {
							UIManager.instance.CreateFlyText (String.Format (XMLManager.GetContentDSTplt (633), taskLv));
							return;
					}
						TcpSend.ReqLadderData();
						break;
				case TaskType.ChuangUI://鎮魔甬道
				taskLv = XMLManager.GetBaseConfigDSTplt ("CopterNeedLevel").config_value [0];
					if (GameManager.uInfo.level < taskLv) {
							UIManager.instance.CreateFlyText (String.Format (XMLManager.GetContentDSTplt (820), taskLv));
							return;
					}
					TcpSend.ReqCopterInfo();
					break;
			case TaskType.FirendUI:
			GameManager.instrance.reqFriendType = ReqFriendInfoType.EnterFriend;
			TcpSend.ReqShowFriendInfo();
			break;

				case TaskType.ArmyUI:
						UIManager.instance.SetState (UIState.UI_ArmyDetailPanel);
						break;
				case TaskType.ChangeGold:
						UIManager.instance.hallView.DoOpenInterface (UIManager.instance.hallView.m_AddGoldBtn);
						break;
				case TaskType.OtcSkillUI:
						if ( !UITool.CheckGuideIsOpen("openSkillsUpgrade")) {
								return;
						}
						UIManager.funcState = UIFunction.ChooseHeroBag;
						TcpSend.ReqPlayerSkillPointMsg(1);
						break;
				case TaskType.WorldTree://世界树
				taskLv = XMLManager.GetBaseConfigDSTplt ("openWorldTreeLevel").config_value [0];
					if (GameManager.uInfo.level < taskLv) {
							UIManager.instance.CreateFlyText (String.Format (XMLManager.GetContentDSTplt (893), taskLv));
							return;
					}
					// The request also needs level 28 or more, on top of the configured level.
					if(GameManager.uInfo.level>= 28){
							TcpSend.RequestWorldTreeShow (0, true, ActivityRequestType.Hall);
					}
					break;
				case TaskType.MineUI:
						taskLv = XMLManager.GetBaseConfigDSTplt ("openMineLevel").config_value [0];
					if (GameManager.uInfo.level < taskLv) {
							UIManager.instance.CreateFlyText (String.Format (XMLManager.GetContentDSTplt (904), taskLv));
							return;
					}
					TcpSend.ReqGodeMineShow ();
					break;
				case TaskType.EliterUI:
						UIManager.instance.SetState (UIState.UI_ElitePlane);
						break;
				case TaskType.RelicUI:
						// Unlike most gates, this one does not return; it picks between the
						// request and the fly text.
						int newvalue = XMLManager.GetBaseConfigDSTplt ("relicwarOpenLevel").config_value [0];
					if (GameManager.uInfo.level >= newvalue ) {
							TcpSend.ReqRelicwarList (0);
					} else {
							UIManager.instance.CreateFlyText (String.Format (XMLManager.GetContentDSTplt (439), newvalue));
					}
					break;
			case TaskType.AbyssExploration://潜渊探索
					  int depthLv = XMLManager.GetBaseConfigDSTplt ("ExploreOpenLv").config_value [0];
					if (GameManager.uInfo.level < depthLv) {
							UIManager.instance.CreateFlyText (String.Format (XMLManager.GetContentDSTplt (6033), depthLv));
							return;
					}
					TcpSend.ReqExploreInfo(1);
					break;
				case TaskType.GemHangup:
						// Does nothing unless the openAutoOutput guide flag is set; the special
						// guide prompt is closed only when that guide is on.
						if (UITool.CheckGuideIsOpen ("openAutoOutput")) {
								UIManager.instance.m_gemHangUpReqType = ActivityRequestType.Hall;
								TcpSend.ReqGameHangUpShow (true);
								if (GuideManager.instance.m_OpebSpecialGuide) {
										GuideManager.instance.CloseNeedClick ();
								}
						}
						break;
				case TaskType.ShopRuin:
						int shopRuinLev = XMLManager.GetBaseConfigDSTplt ("RelicwarStoreOpenLv").config_value [0];
						if (GameManager.uInfo.level >= shopRuinLev) {
								GameManager.instrance.m_ShopEnums = ShopList.ShopRuin;
								UIManager.instance.SetState (UIState.UI_ShopPanel);
						} else {
								UIManager.instance.CreateFlyText (String.Format (XMLManager.GetContentDSTplt (1380), shopRuinLev));
						}
						break;
				case TaskType.HalfPrice:
						GameManager.instrance.activityReqType = ActivityRequestType.Active;
						TcpSend.ReqActiveGetOpenMask ();
						TcpSend.RequestMysteriousStore(0);
						break;
				case TaskType.Recharge:
						UIManager.instance.SetState (UIState.UI_RechargePanel);
				// Reads the panel that SetState just made current and sets its entry target to 0
				// when it has a RechargeView.
				if (UIManager.instance.m_lastPanel.GetComponent<RechargeView> ()) {
						UIManager.instance.m_lastPanel.GetComponent<RechargeView> ().SetEnterTaget(0);
				}
						break;
				case TaskType.TeamInstance:
						int lv = XMLManager.GetBaseConfigDSTplt ("TeamOpenLv").config_value [0];
					if (GameManager.uInfo.level < lv) {
							UIManager.instance.CreateFlyText (String.Format (XMLManager.GetContentDSTplt (904), lv));
					} else {
						TcpSend.ReqTeamRoomEnter();
					}
					// strongPanelType is set to 4 whether or not the level check passed.
					GameManager.strongPanelType = 4;
					break;
				case TaskType.MoShouBattle:
						taskLv = XMLManager.GetBaseConfigDSTplt ("CampwarOpenLv").config_value [0];
					if (GameManager.uInfo.level < taskLv) {
							UIManager.instance.CreateFlyText (String.Format (XMLManager.GetContentDSTplt (1642), taskLv));
							return;
					}
						Debugger.Log("阵营","#00ff00");
					TcpSend.ReqApplyInfos ();
					GameManager.strongPanelType = 4;
					break;
				case TaskType.HeroAchievement://英雄图鉴
						taskLv = XMLManager.GetBaseConfigDSTplt ("CollectionOpenLv").config_value [0];
					if (GameManager.uInfo.level < taskLv) {
							UIManager.instance.CreateFlyText (String.Format (XMLManager.GetContentDSTplt (1380), taskLv));
							return;
					}
						UIManager.instance.m_reqHeroColType = HeroColReqType.OpenUI;
						TcpSend.ReqHeroCollection ();
						GameManager.strongPanelType = 1;
						break;
				case TaskType.SoulMuse://圣印祷告
					int level = XMLManager.GetBaseConfigDSTplt ("SoulMarkOpenLv").config_value [0];
					if (GameManager.uInfo.level < level) {
							UIManager.instance.CreateFlyText (String.Format (XMLManager.GetContentDSTplt (1642), level));
							return;
					}
					UIManager.instance.SetState (UIState.UI_SoulMarkPanle);
						break;
				case TaskType.ArmyTrain:
						UIManager.instance.SetState(UIState.UI_ArmyDetailPanel);
						// Assumes SetState left an ArmyDetailView as m_lastPanel; without one,
						// GetComponent returns null and the call throws.
						UIManager.instance.m_lastPanel.GetComponent<ArmyDetailView>().ShowAttTrainView(null);
						GameManager.strongPanelType = 2;
						break;
				case TaskType.DeepHeart:
						GameManager.strongPanelType = 1;
						TcpSend.ReqExploreHeartInfo();
						break;
		}

		
	}



	/// <summary>
	/// Shows the finished marker and hides progress and button; Init or Reset reverses it.
	/// </summary>
	public void finish()
	{
		m_finshTag = true;
		m_finsh.SetActive(true);
		m_finishTimesLab.gameObject.SetActive(false);
		m_buttonSpr.gameObject.SetActive(false);
	}

	/// <summary>
	/// Mirrors the opening of Init and also clears m_canNot, but leaves the button colour and
	/// sprite as they are.
	/// </summary>
	public void Reset()
	{
		m_canNot = false;
		m_finshTag = false;
		m_finsh.SetActive(false);
		m_finishTimesLab.gameObject.SetActive(true);
		m_buttonSpr.gameObject.SetActive(true);
	}

	
}
