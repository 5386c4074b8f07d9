/*
 * Runs the world tree screen: the tree level, harvest amounts, bless count and cost, the countdown
 * until the harvest can be collected, and the skills the next level unlocks. Awake finds the UI
 * children by fixed paths and wires the click handlers. InitPage reads the shared state in
 * UIManager.instance.worldTreeInfo and GameManager.uInfo, fills labels and button colours, and
 * restarts the countdown coroutine. Button handlers check conditions locally and send requests
 * through TcpSend. Results come back through RefreshPage, which plays the harvest growth fade and
 * reward popup, and through NotifyManager events registered in OnEnable, which spawn pooled
 * effects that timed Invoke calls remove. ParticleScaler passes its root position and scale to its
 * material before each render.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Overrides InitPage to fill the screen from shared state and RefreshPage to react to results;
/// m_time links the countdown, bless and collect logic.
/// </summary>
public class WorldTreeView : View
{
	private UILabel m_totalStoneNum;
	private UILabel m_totalEssenceNum;
	private UILabel m_treeLvLab;
	private UILabel m_growupTimes;         //祝福等级
	private UILabel m_getStoneNum;         //可获得数量
	private UILabel m_getEssenceNum;	   //可获得数量
	private UILabel m_getDiamondNum;       //可获得数量
	private UILabel m_greetingTimes;       //今天已祝福数量
	private UILabel m_vipAddTimes;         //VIP祝福次数
	private UILabel m_greetingNeedDia;     //祝福所需钻石
	private UISprite m_blessBtn;		   //祝福按钮
	private UILabel m_getNeedTime;         //距上次领取时间
	private UISprite m_getBtn;			   //领取按钮
	/// <summary>
	/// Seconds left until the harvest can be collected. It is copied from worldTreeInfo.gainTime in
	/// InitPage and decremented each second by StartCountTime; while above zero, collecting is
	/// refused and blessing is possible.
	/// </summary>
	private int m_time;
	private GameObject m_lvUpPanel;		   //升级面板
	private UISprite m_sureLvUpBtn;		   //升级确认按钮
	/// <summary>
	/// Set by InitPage only when countdown, diamonds and daily cap all allow a bless, and cleared
	/// when the countdown ends; DoGreeting sends a bless request only while it is true.
	/// </summary>
	private bool m_canBless;			   //是否可以启动祝福领奖倒计时
	private UITable m_openSkillTable;      //当前开启技能表格
	private UISprite m_lvUpBtn;			   //升级大树按钮
	private UILabel m_lvUpNeedGold;		   //升级需要金币
	private UILabel m_growUpAdd;		   //成长提升
	private UILabel m_needLv;              //需求等级
	//=================生长动画变量=====================
	private UITexture worldTreeTex;		   //世界树mainTexture
	private UITexture worldTreeTexNew;		   //世界树newTexture
	/// <summary>
	/// Interpolation factor for OnGrowTree; reset to 0 in RefreshPage before each growth fade.
	/// </summary>
	private float m_growTime;			   //生长时间
	/// <summary>
	/// Picks the tree textures (1 gives tree1, 2 gives tree2, any other value gives tree3) and how
	/// many entries of m_effectList are active.
	/// </summary>
	private int growupLv;						// 成长的变身阶段，初始值未0
	/// <summary>
	/// Daily bless cap: config_value[3] plus the VIP bonus, e.g. base 3 with a bonus of 2 gives 5.
	/// </summary>
	private int vipBlessTimes;

	public Texture tree1;                  //世界树三个形态的图片
	public Texture tree2;
	public Texture tree3;
	/// <summary>
	/// ShowEffect activates the first growupLv entries of this list and deactivates the rest.
	/// </summary>
	public List<GameObject> m_effectList;  //记录当前状态特效的列表

	//=================================================
	private GameObject m_greeting;

	/// <summary>
	/// Skill items are reused across InitPage calls; the list only grows, and surplus items are
	/// hidden.
	/// </summary>
	private List<ArmyAttributeSkillItem> m_skillItemList = new List<ArmyAttributeSkillItem>();
	/// <summary>
	/// -1 lets InitPage reset the tree textures; RefreshPage stores args[0] here and sets it back
	/// to -1 after a harvest.
	/// </summary>
	private int refreshType = -1;
	
	private GameObject m_title;//开启技能-标题

	/// <summary>
	/// Rebuilt for each harvest in RefreshPage and handed to the reward popup by ShowReward.
	/// </summary>
	private List<ArenRewardItem> m_rewardList = new List<ArenRewardItem>();
	
	/// <summary>
	/// The one level-up or bless effect currently shown; RemoveEffect recycles it to the pool.
	/// </summary>
	private GameObject m_effect;
	
	/// <summary>
	/// "blessFunction" config: [0] base bless cost, [1] upper bound of the minute count shown in
	/// the paid-bless confirmation, [2] cost added per bless already made today, [3] base daily
	/// bless limit.
	/// </summary>
	private T_base_config_Template configTempl;
	private Transform m_effectTran;
	private GameObject m_effectMask;
	/// <summary>
	/// Makes ShowReward show the reward popup once per harvest.
	/// </summary>
	private bool m_ifGetReward;
	
	private GameObject m_rulePanel;

	private DailyDoubleTip doubleTip;
	//=================================================
	private List<int> autoWorldtree;
	private UISprite m_autoGetBtn;		//自动领取按钮
	private int m_autoGetTime;
	private int m_freeVip;				//免费开启需要vip
	private int m_comsumeDiamond;	//消耗钻石
	private GameObject openAuto;
	private UILabel m_leftAutoTime;
	private GameObject m_buyAutoTip;
	private UISprite m_buyBtn;
	private UISprite m_freeBtn;
	private UILabel m_needDiamond;

	void Awake()
	{
		// All lookups use fixed hierarchy paths, so a renamed child makes its lookup fail here.
		Transform right = this.transform.FindChild("Panel/RightPanel");
		m_totalStoneNum = this.transform.FindChild("Panel/StoneNum").GetComponent<UILabel>();
		m_totalEssenceNum = this.transform.FindChild("Panel/EssenceNum").GetComponent<UILabel>();
		m_treeLvLab = this.transform.FindChild("Panel/TreePanel/Level").GetComponent<UILabel>();
		m_growupTimes = right.transform.FindChild("GrowUpTimes").GetComponent<UILabel>();
		m_getStoneNum = right.transform.FindChild("GetStoneNum").GetComponent<UILabel>();
		m_getEssenceNum = right.transform.FindChild("GetEssenceNum").GetComponent<UILabel>();
		m_getDiamondNum = right.transform.FindChild("GetDiamondNum").GetComponent<UILabel>();
		m_greeting = right.transform.FindChild("Greeting").gameObject;


		//=========================
		m_autoGetBtn = right.transform.FindChild("Get/auto").GetComponent<UISprite>();
		openAuto = right.transform.FindChild("OpenAuto").gameObject;
		m_leftAutoTime = right.transform.FindChild("OpenAuto/leftTime").GetComponent<UILabel>();
		m_buyAutoTip = this.transform.FindChild("Panel/BuyAutoTip").gameObject;
		m_buyBtn = m_buyAutoTip.transform.FindChild("needDiamondBtn").GetComponent<UISprite>();
		m_freeBtn = m_buyAutoTip.transform.FindChild("freeBtn").GetComponent<UISprite>();
		m_needDiamond = m_buyAutoTip.transform.FindChild("needDiamondBtn/Diamond").GetComponent<UILabel>();
		//=========================
		
		m_greetingTimes = m_greeting.transform.FindChild("Times").GetComponent<UILabel>();
		m_vipAddTimes = m_greeting.transform.FindChild("VIPTimes1").GetComponent<UILabel>();
		m_blessBtn = m_greeting.transform.FindChild("Button").GetComponent<UISprite>();
		m_greetingNeedDia = m_blessBtn.transform.FindChild("Diamond").GetComponent<UILabel>();
		m_getNeedTime = right.transform.FindChild("Get/NeedTime").GetComponent<UILabel>();
		m_getBtn = right.transform.FindChild("Get/Button").GetComponent<UISprite>();
		m_lvUpPanel = this.transform.FindChild("Panel/LevelUpPanel").gameObject;
		m_lvUpNeedGold = m_lvUpPanel.transform.FindChild("Gold").GetComponent<UILabel>();
		m_needLv = m_lvUpPanel.transform.FindChild("Level").GetComponent<UILabel>();
		m_sureLvUpBtn = m_lvUpPanel.transform.FindChild("LvUpBtn").GetComponent<UISprite>();
		m_growUpAdd = m_lvUpPanel.transform.FindChild("Add").GetComponent<UILabel>();
		m_openSkillTable = this.transform.FindChild("Panel/SkillPanel/Table").GetComponent<UITable>();
		m_title = this.transform.FindChild("Panel/SkillPanel/Title").gameObject;
		//=============================

		m_lvUpBtn = this.transform.FindChild("Panel/TreePanel/LvUpBtn").GetComponent<UISprite>();
		worldTreeTex = this.transform.FindChild("Panel/TreePanel/Tree").GetComponent<UITexture>();
		worldTreeTexNew = this.transform.FindChild("Panel/TreePanel/Tree2").GetComponent<UITexture>();

		//==============================
		m_effectMask = this.transform.FindChild("Panel/EffectMask").gameObject;
		m_effectTran = this.transform.FindChild("Panel/Effects");
		//==============================

		m_rulePanel = this.transform.FindChild("Panel/RulePanel").gameObject;

		doubleTip = this.transform.FindChild("Panel/UI_DailyDoubleTip").GetComponent<DailyDoubleTip>();
		
		UIEventListener.Get(m_lvUpBtn.gameObject).onClick = ShowLvPanel;
		UIEventListener.Get(m_blessBtn.gameObject).onClick = DoGreeting;
		UIEventListener.Get(m_getBtn.gameObject).onClick = DoGain;   //领取祝福按钮
		UIEventListener.Get(m_sureLvUpBtn.gameObject).onClick = DoTreeLevelUp;
		UIEventListener.Get(m_lvUpPanel.transform.FindChild("Mask").gameObject).onClick = CloseLvPanel;
		
		UIEventListener.Get(this.transform.FindChild("Panel/RuleBtn").gameObject).onClick = ShowRulePanel;
		UIEventListener.Get(m_rulePanel.transform.FindChild("Mask").gameObject).onClick = CloseRulePanel;
		UIEventListener.Get(m_rulePanel.transform.FindChild("CloseBtn").gameObject).onClick = CloseRulePanel;
		UIEventListener.Get(m_buyAutoTip.transform.FindChild("CloseBtn1").gameObject).onClick = CloseBuyAutoPanel;
		UIEventListener.Get(m_buyAutoTip.transform.FindChild("CloseBtn").gameObject).onClick = CloseBuyAutoPanel;
		UIEventListener.Get(m_autoGetBtn.gameObject).onClick = BuyAutoPanel;
		UIEventListener.Get(m_buyBtn.gameObject).onClick = BuyAuto;
		UIEventListener.Get(m_freeBtn.gameObject).onClick = OpenAuto;
		
		// Spawns the three harvest effects; prefab suffix and target child name both use i+1, so
		// Effect1..Effect3 must exist under Panel/Effects.
		for(int i = 0; i < 3; i++)
		{
			PoolManager.instrance.GetResource("FX_ShiJieZhiShu_ShouHuo" + (i+1).ToString(), 
			                                  m_effectTran.transform.FindChild("Effect" + (i+1).ToString()), LayerMask.NameToLayer("UI"));
		}
	}

	void OnEnable()
	{
		// Registered here and removed in OnDisable, so the events only drive effects while the
		// view is active.
		NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_WorldTreeLvUp), DoShowLvUpEffect);
		NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_WorldTreeBless), DoShowBlessEffect);
	}
	
	void OnDisable()
	{
		// Also stops the growth fade and recycles any current effect, so nothing keeps running
		// while hidden.
		MyBattleTool.RemoveGameDelegate(OnGrowTree);
		NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_WorldTreeLvUp), DoShowLvUpEffect);
		NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_WorldTreeBless), DoShowBlessEffect);
		RemoveEffect();
	}
	
	//初始化页面数据
	public override void InitPage()
	{
		// The auto-collect button is always dimmed when the page is initialised.
		m_autoGetBtn.color = Color.black;

		int lv = UIManager.instance.worldTreeInfo.treeLv;
		growupLv = UIManager.instance.worldTreeInfo.transmigrate;
		m_totalStoneNum.text = GameManager.uInfo.magicStone.ToString();
		
		// If the next level has a template, the label shows "LV n" and the upgrade button appears;
		// otherwise content 770 is shown and the button is hidden.
		if(XMLManager.baseWorldTreeLevel.HasTemplate(UIManager.instance.worldTreeInfo.treeLv + 1))
		{
			m_treeLvLab.text = "LV " + lv.ToString();
			m_lvUpBtn.gameObject.SetActive(true);
		}
		else
		{
			ComTool.SetLabel(m_treeLvLab, 770);
			m_lvUpBtn.gameObject.SetActive(false);
		}
		
		m_getStoneNum.text = UIManager.instance.worldTreeInfo.gainMagicStore.ToString();
		// activeTime holds start and end offsets in seconds from GameManager.startTime; diamond
		// and essence amounts show only when server time is in [start, end). E.g. start 100, end
		// 200: time 150 shows them, time 200 hides them.
		if(!string.IsNullOrEmpty(UIManager.instance.worldTreeInfo.activeTime))
		{
		List<int> activeTime = MyTool.GetXmlChild(UIManager.instance.worldTreeInfo.activeTime);
		DateTime st = GameManager.startTime.AddSeconds(activeTime[0]);
		DateTime et = GameManager.startTime.AddSeconds(activeTime[1]);
		DateTime ct = GameManager.startTime.AddSeconds(GameManager.uInfo.sysCurrentTime);
		if (ct >= st && ct < et)
		{
			if (UIManager.instance.worldTreeInfo.gainDiamond > 0)
			{
				m_getDiamondNum.gameObject.SetActive(true);
				m_getDiamondNum.text = UIManager.instance.worldTreeInfo.gainDiamond.ToString();
			}
			else
			{
				m_getDiamondNum.gameObject.SetActive(false);
			}
			if (UIManager.instance.worldTreeInfo.gainEssence > 0)
			{
				m_totalEssenceNum.gameObject.SetActive(true);
				m_totalEssenceNum.text = GameManager.uInfo.essence.ToString();
			}
			else
			{
				m_totalEssenceNum.gameObject.SetActive(false);
			}
			int essence = UIManager.instance.worldTreeInfo.gainEssence;
			if (essence > 0)
			{
				m_getEssenceNum.gameObject.SetActive(true);
				m_getEssenceNum.text = essence.ToString();
			}
			else
			{
				m_getEssenceNum.gameObject.SetActive(false);
			}
		}
		else
		{
			m_getDiamondNum.gameObject.SetActive(false);
			m_totalEssenceNum.gameObject.SetActive(false);
			m_getEssenceNum.gameObject.SetActive(false);
		}
		}
		else
		{
			m_getDiamondNum.gameObject.SetActive(false);
			m_totalEssenceNum.gameObject.SetActive(false);
			m_getEssenceNum.gameObject.SetActive(false);
		}
		m_lvUpBtn.color = XMLManager.baseWorldTreeLevel.HasTemplate(lv + 1) ? Color.white : Color.black;
		m_time = UIManager.instance.worldTreeInfo.gainTime;
		int vipLv = GameManager.uInfo.vipLv;
		// VIP bonus: IndexOf(6) finds where right type 6 sits in vip_right_type, and the entry at
		// that position in vip_right_value is parsed as extra blesses.
		configTempl = XMLManager.GetBaseConfigDSTplt("blessFunction");
		vipBlessTimes = configTempl.config_value[3];
		
		if (vipLv == 0)
			m_vipAddTimes.text = "VIP0+" + string.Format(XMLManager.GetContentDSTplt(888), 0);
		else if (XMLManager.baseVipDS.HasTemplate(vipLv))
		{
			T_base_vip_Template vipTempl = XMLManager.GetBaseVipDSTplt(vipLv);
			int addTimes = Int32.Parse(vipTempl.vip_right_value[vipTempl.vip_right_type.IndexOf(6)]);
			vipBlessTimes += addTimes;
			m_vipAddTimes.text = "VIP" + vipLv + "+" + string.Format(XMLManager.GetContentDSTplt(888), addTimes);
		}
		
		ComTool.SetReplaceLabel(m_greetingTimes, 887, UIManager.instance.worldTreeInfo.blessCount, vipBlessTimes);
		
		// Cost grows with each bless today, e.g. base 10, step 5, two blesses made gives 10 + 5 *
		// 2 = 20; a free bless (isFreeBless == 0) costs 0.
		int needDia = configTempl.config_value[0] + configTempl.config_value[2] * UIManager.instance.worldTreeInfo.blessCount;
		if (UIManager.instance.worldTreeInfo.isFreeBless == 0)
		{
			needDia = 0;
		}
		m_greetingNeedDia.text = needDia.ToString();
		
		// Blessing needs a running countdown, enough diamonds (the cost is read back from the
		// label) and a count under the cap.
		if (m_time > 0 && Int32.Parse(m_greetingNeedDia.text) <= GameManager.uInfo.diamond 
		    && UIManager.instance.worldTreeInfo.blessCount < vipBlessTimes)
		{
			m_blessBtn.color = Color.white;
			m_canBless = true;
		}
		else
		{
			m_blessBtn.color = Color.black;
			m_canBless = false;
		}
		// The collect button turns white only once the countdown is over.
		m_getBtn.color = m_time > 0 ? Color.black : Color.white;
		int showMax = 0;
		// Lists the skills the next level unlocks; a first entry of 0 or less means none, and then
		// every item is hidden.
		if (XMLManager.baseWorldTreeLevel.HasTemplate(lv + 1))
		{
			T_world_tree_level_Template template = XMLManager.GetWorldTreeLevel(lv + 1);
			int skillCount = template.open_otc_skills.Count;
			
			if (skillCount > 0 && template.open_otc_skills[0] > 0)
			{
				for (int i = 0; i < skillCount; i++)
				{
					if(i >= m_skillItemList.Count)
					{					
						GameObject sItem = PoolManager.instrance.GetResource("UI_ArmyDetailSkillItem", m_openSkillTable.transform, LayerMask.NameToLayer("UI"));
						m_skillItemList.Add(sItem.GetComponent<ArmyAttributeSkillItem>());
					}
					else
					{
						m_skillItemList[i].gameObject.SetActive(true);
					}
					// Item i is reused when already pooled, otherwise fetched from the pool and
					// added, so indexes stay aligned with open_otc_skills.
					m_skillItemList[i].SetData(template.open_otc_skills[i], true, () =>
					                        {
					});
				}
			}
			else
			{
				skillCount = 0;
			}
			// Hides pooled items from skillCount upward, left over from a level with more skills.
			if(skillCount < m_skillItemList.Count)
			{
				showMax = m_skillItemList.Count;
				for (int i = skillCount; i < showMax; i++)
				{
					m_skillItemList[i].gameObject.SetActive(false);
				}
			}
			if (skillCount > 0)
			{
				m_openSkillTable.repositionNow = true;
			}
			m_title.SetActive(skillCount > 0 && template.open_otc_skills[0] > 0);
		}
		else
		{
			// At max level no skills are listed, so every item and the title are hidden.
			showMax = m_skillItemList.Count;
			
			for (int i = 0; i < showMax; i++)
			{
				m_skillItemList[i].gameObject.SetActive(false);
			}
			m_title.SetActive(false);
		}
		
		ComTool.SetReplaceLabel(m_growupTimes, 886, GameManager.instrance.NumToString(growupLv));
		
		//==============================
		if (refreshType == -1)
		{
			// growupLv 1 shows tree1 with tree2 behind, 2 shows tree2 with tree3, any other value
			// shows tree3 with tree1; the second texture starts transparent.
			worldTreeTex.mainTexture = growupLv == 1 ? tree1 : growupLv == 2 ? tree2 : tree3;
			worldTreeTexNew.mainTexture = growupLv == 1 ? tree2 : growupLv == 2 ? tree3 : tree1;
			worldTreeTexNew.alpha = 0;
			ShowEffect(growupLv);
		}
		// Stops any running countdown by name before starting, so only one coroutine decrements
		// m_time.
		StopCoroutine("StartCountTime");
		StartCoroutine("StartCountTime");
		
		doubleTip.Init(2);
	}
	
	#region 升级大树
	private void ShowLvPanel(GameObject obj)
	{
		if (!XMLManager.baseWorldTreeLevel.HasTemplate(UIManager.instance.worldTreeInfo.treeLv + 1))
		{
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(929));
			m_lvUpBtn.gameObject.SetActive(false);
			ComTool.SetLabel(m_treeLvLab, 770);
			return;
		}

		// Gold and player level needed come from the current level's template; the growth increase
		// comes from the next level's template, output_promote_scale * 0.1 truncated, e.g. 155
		// gives 15.
		T_world_tree_level_Template template = XMLManager.GetWorldTreeLevel(UIManager.instance.worldTreeInfo.treeLv);
		m_lvUpNeedGold.text = template.up_need_money.ToString();
		m_lvUpNeedGold.color = GameManager.uInfo.gold < template.up_need_money ? Color.red : Color.white;
		m_needLv.text = template.up_need_level.ToString();
		m_needLv.color = GameManager.uInfo.level < template.up_need_level ? Color.red : Color.white;
		T_world_tree_level_Template template2 = XMLManager.GetWorldTreeLevel(UIManager.instance.worldTreeInfo.treeLv + 1);
		ComTool.SetReplaceLabel(m_growUpAdd, 897, (int)(template2.output_promote_scale * 0.1f));
		// Only colours the confirm button; DoTreeLevelUp checks gold and level again.
		if (GameManager.uInfo.gold >= template.up_need_money
			&& GameManager.uInfo.level >= template.up_need_level)
		{
			m_sureLvUpBtn.color = Color.white;
		}
		else
		{
			m_sureLvUpBtn.color = Color.black;
		}
		m_lvUpPanel.SetActive(true);
	}
	
	private void CloseLvPanel(GameObject obj)
	{
		m_lvUpPanel.SetActive(false);
	}

	private void ShowRulePanel(GameObject obj)
	{
		// The scale tween is reset before playing so the panel scales in from its start every time
		// it opens.
		if (!m_rulePanel.activeSelf)
		{
			m_rulePanel.SetActive(true);
			m_rulePanel.GetComponent<TweenScale>().ResetToBeginning();
			m_rulePanel.GetComponent<TweenScale>().PlayForward();
		}
	}

	private void CloseRulePanel(GameObject obj)
	{
		if (m_rulePanel.activeSelf)
			m_rulePanel.SetActive(false);
	}
	
	private void CloseBuyAutoPanel(GameObject obj)
	{
		if(m_buyAutoTip.activeSelf)
		{
			m_buyAutoTip.SetActive(false);
		}
	}

	private void BuyAutoPanel(GameObject obj)
	{
		m_buyAutoTip.SetActive(true);
		// VIP at or above m_freeVip gets the free button; others see the diamond button, its cost
		// red when unaffordable.
		if(GameManager.uInfo.vipLv >= m_freeVip)
		{
			m_freeBtn.gameObject.SetActive(true);
			m_buyBtn.gameObject.SetActive(false);
		}
		else
		{
			m_freeBtn.gameObject.SetActive(false);
			m_buyBtn.gameObject.SetActive(true);
			m_needDiamond.text = m_comsumeDiamond.ToString();
			if(GameManager.uInfo.diamond >= m_comsumeDiamond)
			{
				m_needDiamond.color = Color.white;
			}
			else
			{
				m_needDiamond.color = Color.red;
			}
		}
	}

	/// <summary>
	/// Sends the request with 2 when diamonds cover the cost, otherwise offers a jump to the
	/// recharge panel; the tip closes in both cases.
	/// </summary>
	private void BuyAuto(GameObject obj)
	{
		if(GameManager.uInfo.diamond >= m_comsumeDiamond)
		{
			TcpSend.RequestOpenAutoWorldTreeGain(2);
		}
		else
		{
			UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163), delegate
			                                  {
				UIManager.instance.SetState(UIState.UI_RechargePanel);
				if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
				{
					UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);//充值系统的首个钻石面板做出修改，默认是0
				}
			});
		}
		CloseBuyAutoPanel(null);
	}

	private void OpenAuto(GameObject obj)
	{
		// Sends the free variant of the auto-collect request, 1.
		TcpSend.RequestOpenAutoWorldTreeGain(1);
		CloseBuyAutoPanel(null);
	}
	
	/// <summary>
	/// Gold is checked first; short gold closes the panel and opens the gold purchase from
	/// HallView. Low player level only shows a message; otherwise the request is sent, and the
	/// effect arrives via the level-up event.
	/// </summary>
	private void DoTreeLevelUp(GameObject obj)
	{
		T_world_tree_level_Template template = XMLManager.GetWorldTreeLevel(UIManager.instance.worldTreeInfo.treeLv);
		if (GameManager.uInfo.gold < template.up_need_money)
		{
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(635));
			m_lvUpPanel.SetActive(false);
			HallView.instance.DoOpenInterface(HallView.instance.m_AddGoldBtn);
		}
		else if (GameManager.uInfo.level < template.up_need_level)
		{
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1025));
		}
		else
		{
			TcpSend.RequestWorldTreeUpLevel();
			CloseLvPanel(null);
		}
	}
	#endregion
	
	#region 祝福
	/// <summary>
	/// A free bless is sent at once; a paid one asks for confirmation showing the cost and
	/// addCount. Otherwise a message names the first failing reason in order: countdown over, too
	/// few diamonds, cap reached.
	/// </summary>
	private void DoGreeting(GameObject obj)
	{
		int addCount;

		if (m_canBless)
		{
			if (UIManager.instance.worldTreeInfo.isFreeBless == 0)
			{
				TcpSend.RequestWorldTreeBless(null);
				if (GuideManager.instance.m_OpebSpecialGuide)
				{
					GameManager.instrance.isWaitReceive = true;
				}
			}
			else
			{
				// addCount is whole minutes left, capped by config_value[1], e.g. 1500 s gives 25,
				// and a cap of 20 gives 20.
				if (UIManager.instance.worldTreeInfo.gainTime / 60 > configTempl.config_value[1])
					addCount = configTempl.config_value[1];
				else
					addCount = UIManager.instance.worldTreeInfo.gainTime / 60;
				
				UIManager.instance.ShowButtonTips(string.Format(XMLManager.GetContentDSTplt(956), m_greetingNeedDia.text, addCount), delegate
				{
					TcpSend.RequestWorldTreeBless(null);
					TalkingDataManager.instance.CustomEvent("世界之树祝福", new string[]{ "happenTime#" + System.DateTime.Now.ToString() });
				});
			}
		}
		else if (m_time <= 0)
		{
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(962));
		}
		else if (Int32.Parse(m_greetingNeedDia.text) > GameManager.uInfo.diamond)
		{
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(636));
		}
		else if (UIManager.instance.worldTreeInfo.blessCount >= vipBlessTimes)
		{
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(963));
		}
		// The guide wait flag is set on every click while the special guide is on, whatever the
		// outcome.
		if (GuideManager.instance.m_OpebSpecialGuide)
		{
			GameManager.instrance.isWaitReceive = true;
		}
	}
	
	/// <summary>
	/// Collecting is refused while the countdown runs; otherwise the request is sent with 0.
	/// </summary>
	private void DoGain(GameObject obj)
	{
		if (m_time > 0)
		{
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(961));
		}
		else
		{
			TcpSend.RequestWorldTreeGain(0);
			if (GuideManager.instance.m_OpebSpecialGuide)
			{
				GameManager.instrance.isWaitReceive = true;
			}
		}
	}
	
	/// <summary>
	/// Updates the label each second and decrements both m_time and the shared
	/// worldTreeInfo.gainTime, so later reads of gainTime see the remaining seconds. If m_time is
	/// already 0 it goes straight to the end state: collect enabled, bless disabled.
	/// </summary>
	IEnumerator StartCountTime()
	{
		if (m_time > 0)
		{
			int remainTime = m_time;
			while (remainTime > 0)
			{
				ComTool.SetReplaceLabel(m_getNeedTime, 889, MyTool.TimeFormat(remainTime, 3));
				yield return new WaitForSeconds(1);
				m_time--;
				UIManager.instance.worldTreeInfo.gainTime--;
				remainTime--;
			}
		}
		ComTool.SetReplaceLabel(m_getNeedTime, 889, MyTool.TimeFormat(0, 3));
		m_getBtn.color = Color.white;
		m_blessBtn.color = Color.black;
		m_canBless = false;
	}

	/// <summary>
	/// Same per-second pattern for autoLeftTime; when it reaches zero the auto panel hides and both
	/// collect buttons show again.
	/// </summary>
	IEnumerator StartCountAutoTime()
	{
		if (UIManager.instance.worldTreeInfo.autoLeftTime > 0)
		{
			int remainTime = UIManager.instance.worldTreeInfo.autoLeftTime;
			while (remainTime > 0)
			{
				ComTool.SetReplaceLabel(m_leftAutoTime, 2012, MyTool.TimeFormat(remainTime, 3));
				yield return new WaitForSeconds(1);
				UIManager.instance.worldTreeInfo.autoLeftTime--;
				remainTime--;
			}
		}
		openAuto.SetActive(false);
		m_getBtn.gameObject.SetActive(true);
		m_autoGetBtn.gameObject.SetActive(true);
	}
	#endregion
	
	#region 收获奖励 生长动画
	/// <summary>
	/// args[0] is the refresh type; for 0 (harvest), args[1] is stones, args[2] essence and args[3]
	/// diamonds, all boxed ints. Stones are always added to the reward list, the other two only
	/// when above zero.
	/// </summary>
	public override void RefreshPage(params object[] args)
	{
		refreshType = (int)args[0];
		if (refreshType == 0)
		{
			m_rewardList.Clear();
			ArenRewardItem data = new ArenRewardItem();
			data.id = 40000;
			data.itemNum = (int)args[1];
			data.type = RewardType.MagicStone;
			m_rewardList.Add(data);
			data = null;
			int essenceNum = (int)args[2];
			if (essenceNum > 0)
			{
				data = new ArenRewardItem();
				data.id = 60000;
				data.itemNum = essenceNum;
				data.type = RewardType.Essence;
				m_rewardList.Add(data);
				data = null;
			}
			int diamondNum = (int)args[3];
			if (diamondNum > 0)
			{
				data = new ArenRewardItem();
				data.id = 20000;
				data.itemNum = diamondNum;
				data.type = RewardType.Diamond;
				m_rewardList.Add(data);
				data = null;
			}
			m_ifGetReward = true;

			// Restarts the growth fade: factor reset, per-frame delegate registered, textures
			// reset with the second texture transparent.
			m_growTime = 0;
			MyBattleTool.AddInGameDelegate(OnGrowTree);
			worldTreeTex.mainTexture = growupLv == 1 ? tree1 : growupLv == 2 ? tree2 : tree3;
			worldTreeTexNew.mainTexture = growupLv == 1 ? tree2 : growupLv == 2 ? tree3 : tree1;
			worldTreeTexNew.alpha = 0;
			refreshType = - 1;
			ShowEffect(growupLv);

			// The reward popup opens 1.2 s later, while the fade is still running.
			Invoke("ShowReward", 1.2f);
		}
	}
	
	//生长效果
	public void OnGrowTree()
	{
		// m_growTime rises by 0.5 per second and is the Lerp factor toward 1; once it reaches 1
		// alpha becomes 1, so the fade ends within about two seconds. At 0.99 the delegate is
		// removed and the textures reset with the second one transparent again.
		m_growTime += Time.deltaTime * 0.5f;
		worldTreeTexNew.alpha = Mathf.Lerp(worldTreeTexNew.alpha, 1f, m_growTime);
		if (worldTreeTexNew.alpha >= 0.99f)
		{
			MyBattleTool.RemoveGameDelegate(OnGrowTree);
			worldTreeTex.mainTexture = growupLv == 1 ? tree1 : growupLv == 2 ? tree2 : tree3;
			worldTreeTexNew.mainTexture = growupLv == 1 ? tree2 : growupLv == 2 ? tree3 : tree1;
			worldTreeTexNew.alpha = 0;
			refreshType = - 1;
			ShowEffect(growupLv);
		}
	}

	private void ShowEffect(int growlv)
	{
		// E.g. growlv 2 with three effects turns on entries 0 and 1 and turns off entry 2; growlv
		// 0 turns all off.
		int length = m_effectList.Count;
		for (int i = 0; i < length; i++)
		{
			if (i < growlv)
			{
				m_effectList[i].SetActive(true);
			}
			else
			{
				m_effectList[i].SetActive(false);
			}
		}
	}
	
	//产生特效效果_升级
	private void DoShowLvUpEffect(params object[] args)
	{
		// Cancels the pending removal and recycles the current effect first, so only one effect is
		// alive; args[0] == 1 also shows the mask. Removal follows after 2.5 s.
		CancelInvoke("RemoveEffect");
		RemoveEffect();
		if ((int)args[0] == 1)
		{
			m_effectMask.SetActive(true);
		}
		m_effect = PoolManager.instrance.GetResource("FX_ShiJieZhiShu_ShengJi", m_effectTran, LayerMask.NameToLayer("UI"));
		
		Invoke("RemoveEffect", 2.5f);
	}

	//产生特效效果_祝福
	private void DoShowBlessEffect(params object[] args)
	{
		// Same replace-then-schedule pattern as the level-up effect, removed after 4 s.
		CancelInvoke("RemoveEffect");
		RemoveEffect();
		m_effect = PoolManager.instrance.GetResource("FX_ShiJieZhiShu_ZhuFu", m_effectTran, LayerMask.NameToLayer("UI"));

		Invoke("RemoveEffect", 4);
	}
	
	//删除特效
	private void RemoveEffect()
	{
		// Nulling after recycling makes repeated calls harmless; the mask is hidden in every case.
		if (null != m_effect)
		{
			PoolManager.instrance.RecycleResource(m_effect, false);
			m_effect = null;
		}

		m_effectMask.SetActive(false);
	}

	private void ShowReward()
	{
		// The flag is cleared before showing, so one harvest gives one popup.
		if (m_ifGetReward)
		{
			m_ifGetReward = false;
			GameManager.instrance.GetShowRewardUI(UIManager.instance.transform, m_rewardList);
		}
	}
	#endregion
}

/// <summary>
/// Passes its root position and scale to its material each time it renders.
/// </summary>
public class ParticleScaler : MonoBehaviour 
{
    void OnWillRenderObject() 
	{
        // Camera.current is the camera rendering this object; the root position is converted into
        // that camera's view space.
        renderer.material.SetVector("_Position", Camera.current.worldToCameraMatrix.MultiplyPoint(transform.root.position));
        renderer.material.SetVector("_Scale", transform.lossyScale);
    }
}
