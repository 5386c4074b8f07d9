/*
 * Drives the stage detail popup on the chapter map: it shows a stage's text, enemy preview,
 * lineup, drop list, star conditions and counters, and turns button clicks into fight or sweep
 * requests. Awake caches every widget and pools three skill, hero and army slots, and
 * OnEnable/OnDisable register and remove the NotifyManager handlers that push server updates back
 * in. Init must run before use: it sets the free sweep count and refresh countdown, then calls
 * SetData, which fills the panel for one stage id. The challenge-count label text doubles as
 * stored state, because the sweep and fight handlers parse it back. GameManager.lastIntanceId
 * carries the shown stage across a trip to the lineup screen.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class FBDetail : MonoBehaviour {
	/// <summary>
	/// Title label; SetData fills it from the stage template name.
	/// </summary>
	private UILabel m_title;//副本标题
	private UILabel m_fbDesp;//副本描述
	private UILabel m_deductPy;//消耗体力
	private UILabel m_challegeTimes;//挑战次数
	/// <summary>
	/// Shows the free sweep count as "current/max"; Init and UpdateSweepTimes rewrite it.
	/// </summary>
	private UILabel m_freeTimes;//免费次数
	/// <summary>
	/// Countdown label; hidden when the count is already at max or no refresh time is pending.
	/// </summary>
	private UILabel m_refreshTime;//重置时间
	/// <summary>
	/// Table holding the free-times label, the countdown and the "Add" button; repositioned
	/// whenever the countdown label is shown or hidden so the row closes up.
	/// </summary>
	private UITable m_timesTable;

	private UISprite m_sweepBtn;//扫荡按钮
	private UISprite m_sweepMoreBtn;//扫荡多次按钮
	private UILabel m_sweepMoreVipLab;
	private UILabel m_sweepMoreLab;

	private UISprite m_challegeBtn;//挑战按钮
	private UnityEngine.GameObject m_leftBtn;
	private UnityEngine.GameObject m_rightBtn;
	private UnityEngine.GameObject m_closeBtn;
	private UnityEngine.GameObject m_goToLineUp; //查看阵容

	private UITable m_heroTable;
	private UITable m_armyTable;
	private UITable m_SkillTable;

	private UITable m_rewardTable;
	private UIScrollView m_rewardScroll;
	private FBMonsterItem m_bossItem;
	private GameObject m_tipsBtn;
	/// <summary>
	/// Pooled slots, three each, filled in Awake; SetData relies on these fixed counts when it
	/// indexes skills by site and heroes and armies by lineup position.
	/// </summary>
	private List<FBMonsterItem> m_skillList = new List<FBMonsterItem>();
	private List<FBMonsterItem> m_heroList = new List<FBMonsterItem>();
	private List<FBMonsterItem> m_armyList = new List<FBMonsterItem>();
	/// <summary>
	/// Drop-item widgets reused across SetData calls: the list only grows, and entries beyond the
	/// current stage's drops are hidden rather than returned to the pool.
	/// </summary>
	private List<MailRewardItem> m_rewardList = new List<MailRewardItem>();

	private T_base_instance_Template m_temp;
	private T_base_chapterinfo_Template m_chapTemp;

	private GameObject m_accountPanel;
	private GameObject m_supplementSweepTimes;
	private GameObject m_maskObj;
	private GameObject m_SettleAccountCloseBtn;
	private GameObject m_MaskSweepTimes;
	private TweenScale m_panelTS;
	private TweenAlpha m_TwAlpha;
	private TweenAlpha m_BgMaskTwAlpha;
	/// <summary>
	/// Remaining free sweeps; set by Init and UpdateSweepTimes and read by the sweep handlers and
	/// label clamps.
	/// </summary>
	public int m_sweepTimes;
	/// <summary>
	/// Seconds left until the free sweep count refreshes; StartCountTime counts it down once per
	/// second.
	/// </summary>
	private int m_updateRefreshTime ;

	/// <summary>
	/// Upper bound on sweeps done by one multi-sweep click; every "sweep N times" label and request
	/// count is clamped to it.
	/// </summary>
	private int m_MaxSweepTimes = 10;

	private GameObject m_starDespPanel;
	private List<UILabel> m_starDespList = new List<UILabel>();
	private List<UISprite> m_star = new List<UISprite>();
	private GameObject m_starPanel;

	/// <summary>
	/// Not read or written in this class; the remembered stage lives in GameManager.lastIntanceId
	/// instead.
	/// </summary>
	private int lastIntanceId = 0;       		 //上一副本Id

	void Awake () {
		// All lookups run by child path, so renaming or moving a child in the prefab makes
		// GetComponent or .gameObject fail here at startup.
		m_panelTS = transform.FindChild ("Panel").GetComponent<TweenScale> ();
		m_fbDesp = transform.FindChild ("Panel/Desc").GetComponent<UILabel>();
		m_challegeTimes = transform.FindChild ("Panel/ChallegeTimes").GetComponent<UILabel>();
		m_bossItem = transform.FindChild ("Panel/BOSS").GetComponent<FBMonsterItem>();
		m_SkillTable = transform.FindChild ("Panel/SkillList").GetComponent<UITable>();

		m_heroTable = transform.FindChild ("Panel/HeroList").GetComponent<UITable>();
		m_armyTable = transform.FindChild ("Panel/ArmyList").GetComponent<UITable>();
		m_rewardTable = transform.FindChild ("Panel/DropOut/RewardItemList").GetComponent<UITable>();
		m_rewardScroll = transform.FindChild ("Panel/DropOut/RewardItemList").GetComponent<UIScrollView>();

		m_title = transform.FindChild ("Panel/Title").GetComponent<UILabel>();
		m_timesTable = transform.FindChild ("Panel/TimesTable").GetComponent<UITable>();
		m_freeTimes = m_timesTable.transform.FindChild("FreeTimes").GetComponent<UILabel>();
		m_refreshTime = m_timesTable.transform.FindChild ("Time").GetComponent<UILabel>();
		m_leftBtn = transform.FindChild ("Panel/LeftBtn").gameObject;
		m_rightBtn = transform.FindChild ("Panel/RightBtn").gameObject;
		m_accountPanel = transform.FindChild ("Panel/FBSettleAccount").gameObject;
		// The settlement panel's own setup is run here explicitly, so its widgets are ready even
		// while that panel starts inactive.
		m_accountPanel.GetComponent<FBSettleAccount> ().DoAwake ();
		m_supplementSweepTimes = transform.FindChild ("Panel/SupplementSweepTimes").gameObject;
		m_maskObj = transform.FindChild ("Panel/Mask").gameObject;
		m_SettleAccountCloseBtn = transform.FindChild ("Panel/FBSettleAccount/CloseBtn").gameObject;
		m_closeBtn = transform.FindChild ("Panel/CloseBtn").gameObject;

		m_goToLineUp = transform.FindChild ("Panel/ButtomHeroBg/GoToLineUp").gameObject;

		m_MaskSweepTimes = transform.FindChild ("Panel/MaskSweepTimes").gameObject;
		m_TwAlpha = m_MaskSweepTimes.GetComponent<TweenAlpha> ();

		m_BgMaskTwAlpha = transform.FindChild ("BgMask").GetComponent<TweenAlpha> ();

		m_restrainHeroIcon = transform.FindChild ("Panel/RestraintHero").GetComponent<UISprite>();
		m_additionLab = transform.FindChild ("Panel/RestraintHero/Label").GetComponent<UILabel>();

		m_sweepBtn = transform.FindChild ("Panel/MoppingupBtn").GetComponent<UISprite> ();
		m_sweepMoreBtn = transform.FindChild ("Panel/MoppingupMoreBtn").GetComponent<UISprite> ();
		m_sweepMoreVipLab =  m_sweepMoreBtn.transform.FindChild ("Vip/Label").GetComponent<UILabel> ();
		m_sweepMoreLab =  m_sweepMoreBtn.transform.FindChild ("Label").GetComponent<UILabel> ();
		m_challegeBtn = transform.FindChild ("Panel/ChallegeBtn").GetComponent<UISprite>();

		m_deductPy = transform.FindChild ("Panel/DeductPay").GetComponent<UILabel>();

		m_starDespPanel = transform.FindChild ("Panel/StarDespPanel").gameObject;
		m_starPanel = transform.FindChild ("Panel/Star").gameObject;

		// The VIP level needed for multi-sweep comes from config, and the same value gates
		// MoppingUpMoreTimes.
		m_sweepMoreVipLab.text = XMLManager.GetBaseConfigDSTplt ("sweepNeedVip").config_value [0].ToString ();
		m_instanceType = transform.FindChild ("Panel/DropOut/InstanceType").GetComponent<UILabel>();
		UIEventListener.Get(transform.FindChild("Panel/Collider").gameObject).onClick = DoClose;

		UIEventListener.Get (m_sweepBtn.gameObject).onClick = MoppingUp;
		UIEventListener.Get (m_sweepMoreBtn.gameObject).onClick = MoppingUpMoreTimes;
		UIEventListener.Get (m_challegeBtn.gameObject).onClick = Fire;
		// Both arrows share MoveToMap, which tells them apart by the clicked object's name.
		UIEventListener.Get (m_leftBtn).onClick = MoveToMap;
		UIEventListener.Get (m_rightBtn).onClick = MoveToMap;
		UIEventListener.Get (m_SettleAccountCloseBtn).onClick = CloseAccountUI;
		// Clicking the inner child of the dim mask also closes the settlement panel, not only its
		// close button.
		UIEventListener.Get (m_maskObj.transform.FindChild("Mask").gameObject).onClick = CloseAccountUI;
		UIEventListener.Get (m_timesTable.transform.FindChild("Add").gameObject).onClick = DoShowSweepTimesBuy;
		UIEventListener.Get (m_closeBtn).onClick = DoClose;
		UIEventListener.Get (m_goToLineUp).onClick = DoEnterLineUp;


		// Exactly three slots of each kind are pooled under their tables and never released here.
		for (int i = 0; i < 3; i ++) {
			GameObject obj = PoolManager.instrance.GetResource("UI_FBSkillItem",m_SkillTable.transform,LayerMask.NameToLayer("UI"));
			m_skillList.Add(obj.GetComponent<FBMonsterItem>());
		}

		for (int i = 0; i < 3; i ++) {
			GameObject obj = PoolManager.instrance.GetResource("UI_FBHeroItem",m_heroTable.transform,LayerMask.NameToLayer("UI"));
			m_heroList.Add(obj.GetComponent<FBMonsterItem>());
		}

		for (int i = 0; i < 3; i ++) {
			GameObject obj = PoolManager.instrance.GetResource("UI_FBArmyItem",m_armyTable.transform,LayerMask.NameToLayer("UI"));
			m_armyList.Add(obj.GetComponent<FBMonsterItem>());
		}

		// Starts at 1 because the children are named "Desp/1" and "Desp/2", giving two labels;
		// ShowStarDesp fills only that many conditions.
		for (int i = 1; i < 3; i++) {
			m_starDespList.Add(m_starDespPanel.transform.FindChild("Desp/"+i).GetComponent<UILabel>());
		}

		// Star sprites are named "0" to "2"; star i maps to bit i of the stage's score in SetData.
		for(int i = 0; i < 3; i ++){
			m_star.Add(m_starPanel.transform.FindChild(i.ToString()).GetComponent<UISprite>());
		}
		
		// Tables are told to lay out again after the pooled children were added.
		m_armyTable.repositionNow = true;
		m_SkillTable.repositionNow = true;
		m_heroTable.repositionNow = true;
	}

	private void OnEnable(){
		// Each handler added here has a matching removal in OnDisable; adding one without the
		// other leaves a handler pointing at a disabled popup.
		NotifyManager.AddEventHandle (Enum.GetName (typeof(FunctionAction), FunctionAction.Action_MapOpenFBAccount), ShowSettleAccount);
		NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_MapOpenSupplementTimes),ShowSupplementTimes);
		NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_MapUpdateChallegeTims),UpdateChallegeTimes);
		NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_MapUpdateSweepTimes),UpdateSweepTimes);
		NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_MapCloseMask),CloseMask);
		NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_FBHideEvent),HideEvent);
		// Replays the scale-in and background fade every time the popup is shown.
		m_panelTS.ResetToBeginning();
		m_panelTS.PlayForward();
		m_BgMaskTwAlpha.ResetToBeginning();
		m_BgMaskTwAlpha.PlayForward();
	}

	void OnDisable(){
		NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_MapOpenFBAccount),ShowSettleAccount);
		NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_MapOpenSupplementTimes),ShowSupplementTimes);
		NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_MapUpdateChallegeTims),UpdateChallegeTimes);
		NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_MapUpdateSweepTimes),UpdateSweepTimes);
		NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_MapCloseMask),CloseMask);
		NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_FBHideEvent),HideEvent);
		// The settlement panel is closed on hide so it is not still open when the popup comes
		// back.
		if(null!=m_accountPanel&&m_accountPanel.activeSelf){
			m_accountPanel.SetActive(false);
		}
        // The guide hand created in Init is returned to the pool here, and the field is cleared so
        // it is not recycled twice.
        if (null != m_guideHandTip) {
            PoolManager.instrance.RecycleResource (m_guideHandTip, false);
            m_guideHandTip = null;
        }
    }

	/// <summary>
	/// 初始化
	/// </summary>
	/// <param name="free_times">当次副本挑战扫荡免费次数</param>
	/// <param name="refresh_time">免费次数刷新时间</param>
	public void Init(int free_times, int refresh_time){

	    // While a tip guide is running, a hand pointer is spawned on the challenge button on the
	    // Guide layer.
	    if (!GuideManager.instance.IsCloseGuide () && GuideManager.instance.isTipGuide) {
            m_guideHandTip = PoolManager.instrance.GetResource("UI_GuideType_1",m_challegeBtn.gameObject.transform , LayerMask.NameToLayer("Guide")); 
        }
		// Sweep cap is the base config value plus the VIP level's mop_cap, and VIP level 0 adds
		// nothing; with a base of 20, mop_cap 5 and 12 free sweeps the label reads "12/25".
		int max = XMLManager.GetBaseConfigDSTplt("maxSweepTimes").config_value[0];

		m_sweepTimes = free_times;
		if(GameManager.uInfo.vipLv>0){
			max += XMLManager.GetBaseVipDSTplt(GameManager.uInfo.vipLv).mop_cap;
		}
		m_freeTimes.text = free_times+"/"+max;
		m_updateRefreshTime = refresh_time;

		// The string form of StopCoroutine only stops a coroutine started with the same string, so
		// the countdown must always be started by name; this keeps one countdown running per Init.
		StopCoroutine ("StartCountTime");
		// The countdown runs only if there is time left and the count is below the cap; otherwise
		// the timer label is hidden.
		if(m_updateRefreshTime>0&&free_times<max){
			m_refreshTime.gameObject.SetActive(true);
			// Unity cannot start a coroutine on an inactive object, so the countdown is skipped
			// while the popup is hidden in the hierarchy.
			if(gameObject.activeInHierarchy){
				StartCoroutine("StartCountTime");
			}
		}else{
			m_refreshTime.gameObject.SetActive(false);
		}
		m_timesTable.repositionNow = true;

		// A nonzero lastIntanceId means the player left for the lineup screen from this popup, so
		// that stage is restored instead of the current map selection.
		if(GameManager.lastIntanceId != 0){
			GameManager.instrance.instanceId = GameManager.lastIntanceId;
		}
		SetData(GameManager.instrance.instanceId,GameManager.instrance.curChapterMapId);
	}

	private UILabel m_instanceType;
	private UILabel m_additionLab;
	private UISprite m_restrainHeroIcon;

	private GameObject m_guideHandTip;

	/// <summary>
	/// 设置英雄属性加成
	/// </summary>
	/// <param name="id">Identifier.</param>
	private void SetHeroAddition(int id){
		// Stage ids ending in 10 (id % 100 == 10) highlight the lineup hero matching
		// RestraintHeroId and show that hero's icon with the bonus text.
		if(id%100 == 10){//侦查副本

			for(int i=0; i<GameManager.lineUpHeroList.Count; i++){
				if(GameManager.instrance.RestraintHeroId == GameManager.lineUpHeroList[i].heroId){
				    // Indexes the three pooled hero slots by lineup position, so this assumes the
				    // lineup holds at most three heroes.
				    m_heroList[i].setChoose(true);
				}else{
				    m_heroList[i].setChoose(false);
				}
			}
			int p_increase = XMLManager.GetBaseConfigDSTplt ("ExploreHeroIncrease").config_value [0];
			// The config value is scaled by 0.1 before formatting; a value of 150 is shown as
			// "15".
			m_additionLab.text = string.Format(XMLManager.GetContentDSTplt(2180),(p_increase*0.1f).ToString());

			T_base_hero_Template heroTem = XMLManager.GetHeroTplt (GameManager.instrance.RestraintHeroId);
			m_restrainHeroIcon.spriteName = heroTem.head_pic;
			m_restrainHeroIcon.gameObject.SetActive(true);
		}else{
			m_restrainHeroIcon.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Hides both sub-panels first so CloseMask sees them inactive and can drop the dim mask.
	/// </summary>
	public void HideUI(){
		m_accountPanel.SetActive(false);
		m_supplementSweepTimes.SetActive(false);
		CloseMask();
	}


	//出现购买扫荡次数遮罩
	private void SetBuySweepTimesMask(){
		// The buy-sweeps mask is turned off again through the hide callback SupplementSweepTimes
		// is given in ShowSupplementTimes.
		m_MaskSweepTimes.SetActive (true);
		m_TwAlpha.ResetToBeginning ();
		m_TwAlpha.PlayForward ();
	}
	//隐藏购买扫荡次数遮罩
	private void HideBuySweepTimesMask(){
		m_MaskSweepTimes.SetActive (false);
	}
		
	/// <summary>
	/// Fills the whole popup for one stage; it is called by Init and by the arrow buttons, and it
	/// records the id in GameManager.lastIntanceId first.
	/// </summary>
	public void SetData(int id, int chapter_id){
		
		GameManager.lastIntanceId = id;
		m_temp = XMLManager.GetbaseInstanceDSTplt(id);

		// Resets the saved buy-action flags in PlayerPrefs based on the current purchase state
		// before the panel is built.
		if(!UIManager.instance.BuyChallengeTimes())
		{
			PlayerPrefs.SetInt(BuyActionType.challegeType.ToString(),0);
		}
		if(GameManager.uInfo.buyEnargyTimes != 0){
			PlayerPrefs.SetInt(BuyActionType.energyType.ToString(),0);
		}

		SetHeroAddition (id);

		// Stage ids ending in 11 have no star row; CheckBtnState and ShowStarDesp treat them the
		// same way.
		if(id%100==11){
			m_starPanel.SetActive(false);
		}else{
			m_starPanel.SetActive(true);
		}

		// Looks in the normal stage dictionary first, then the elite one; if the id is in neither,
		// the method stops here and the rest of the panel keeps the previous stage's content.
		InstacneInfo instance = null;
		if(GameManager.instanceDic.ContainsKey(id)){
			instance = GameManager.instanceDic[id];
		}else if(GameManager.instanceEliteDic.ContainsKey(id)){
			instance = GameManager.instanceEliteDic[id];
		}

		if(instance == null){
			return ;
		}

		// Sweep buttons and the free-times row appear only when the stage state is 2.
		if(instance.state!=2){
			m_sweepBtn.gameObject.SetActive(false);
			m_sweepMoreBtn.gameObject.SetActive(false);
			m_timesTable.gameObject.SetActive(false);
		}else{
			m_sweepBtn.gameObject.SetActive(true);
			m_sweepMoreBtn.gameObject.SetActive(true);
			m_timesTable.gameObject.SetActive(true);
			// The multi-sweep label shows the smallest of free sweeps, the per-click cap and
			// challenges left; with 15 free, cap 10 and 3 challenges it shows 3.
			int sweep = m_sweepTimes>m_MaxSweepTimes?m_MaxSweepTimes:m_sweepTimes;
			if(sweep>instance.challengeTimes){
				sweep = instance.challengeTimes;
			}
			ComTool.SetReplaceLabel(m_sweepMoreLab,789,new object[]{sweep});
		}

		m_chapTemp = XMLManager.GetBaseChapterInfoDSTplt(chapter_id);
		m_title.text = m_temp.name;
		m_fbDesp.text = m_temp.desc;
		m_deductPy.text = m_temp.deduct_py.ToString();
		setInstanceType();
		m_challegeTimes.text = instance.challengeTimes.ToString();
		// A display_model of "0" hides the boss preview; otherwise the last entry of monster_pic
		// is used as the boss.
		if(!m_temp.display_model.Equals("0")){
			m_bossItem.gameObject.SetActive(true);
			m_bossItem.SetData(m_temp.monster_pic[m_temp.monster_pic.Count-1]);
		}else{
			m_bossItem.gameObject.SetActive(false);
		}

		//全员技能
		int loopCount = m_skillList.Count;
		// All skill slots are cleared first so slots with no skill assigned show empty.
		for (int i = 0; i < loopCount; i++) {
			m_skillList[i].SetSkillData(0);
		}

		loopCount = GameManager.otcSkillList.Count;
		for (int i = 0; i < loopCount; i++) {
			OtcSkillInfo _oskillData = GameManager.otcSkillList[i];
			// Skill sites are 1-based, so site 1 fills slot 0; a site of 0 or less means unplaced
			// and is skipped.
			if(_oskillData != null && _oskillData.site > 0){
				m_skillList[_oskillData.site-1].SetSkillData(_oskillData.skillId);
			}
		}

		loopCount = m_heroList.Count;
		for (int i = 0; i < loopCount; i++) {
			if(i < GameManager.lineUpHeroList.Count){
				m_heroList[i].SetHeroData(GameManager.lineUpHeroList[i].heroId);
			}else{
				m_heroList[i].SetHeroData(0);
			}
		}

		loopCount = m_armyList.Count;
		for (int i = 0; i < loopCount; i++) {
			if(i < GameManager.lineUpArmyList.Count){
				m_armyList[i].SetArmyData(GameManager.lineUpArmyList[i].armyId);
			}else{
				m_armyList[i].SetArmyData(0);
			}
			
		}


		// Drops fill widgets in order: gold, then experience, then nonzero item ids, then nonzero
		// equipment ids, creating a pooled widget only when the reused list runs out.
		int rewardIndex = 0;
		if(m_temp.add_money>0){
		    if(rewardIndex<m_rewardList.Count){
				m_rewardList[rewardIndex].gameObject.SetActive(true);
			}else{
				GameObject m_obj = PoolManager.instrance.GetResource("UI_MailRewardItem",m_rewardTable.transform,LayerMask.NameToLayer("UI"));
				m_rewardList.Add(m_obj.GetComponent<MailRewardItem>());
			}
			// Gold and experience use fixed display ids with the amount, while items and equipment
			// pass their id with amount 0.
			m_rewardList[rewardIndex].Init(10000,m_temp.add_money,RewardType.Gold);
			rewardIndex++;
		}
		if(m_temp.player_exp>0){
			if(rewardIndex<m_rewardList.Count){
				m_rewardList[rewardIndex].gameObject.SetActive(true);
			}else{
				GameObject m_obj = PoolManager.instrance.GetResource("UI_MailRewardItem",m_rewardTable.transform,LayerMask.NameToLayer("UI"));
				m_rewardList.Add(m_obj.GetComponent<MailRewardItem>());
			}
			m_rewardList[rewardIndex].Init(50000,m_temp.player_exp,RewardType.Exp);
			rewardIndex++;
		}
		loopCount = 	m_temp.item_pic.Count;
		for(int i = 0; i < loopCount; i ++){
			if(m_temp.item_pic[i]!=0){
				if(rewardIndex<m_rewardList.Count){
					m_rewardList[rewardIndex].gameObject.SetActive(true);
				}else{
					GameObject m_obj = PoolManager.instrance.GetResource("UI_MailRewardItem",m_rewardTable.transform,LayerMask.NameToLayer("UI"));
					m_rewardList.Add(m_obj.GetComponent<MailRewardItem>());
				}
				m_rewardList[rewardIndex].Init(m_temp.item_pic[i],0,RewardType.Item);
				rewardIndex++;
			}
		}
		loopCount = 	m_temp.equip_pic.Count;
		for(int i = 0; i < loopCount; i ++){
			if(m_temp.equip_pic[i]!=0){
				if(rewardIndex<m_rewardList.Count){
					m_rewardList[rewardIndex].gameObject.SetActive(true);
				}else{
					GameObject m_obj = PoolManager.instrance.GetResource("UI_MailRewardItem",m_rewardTable.transform,LayerMask.NameToLayer("UI"));
					m_rewardList.Add(m_obj.GetComponent<MailRewardItem>());
				}
				m_rewardList[rewardIndex].Init(m_temp.equip_pic[i],0,RewardType.Equip);
				rewardIndex++;
			}
		}

		// Leftover widgets from an earlier stage with more drops are hidden; with 5 widgets and
		// gold plus two items, entries 3 and 4 are hidden.
		if(rewardIndex<m_rewardList.Count){
			int loopLength = m_rewardList.Count;
			for(int i = rewardIndex; i < loopLength; i ++){
				m_rewardList[i].gameObject.SetActive(false);
			}
		}

		m_rewardTable.repositionNow = true;
		// The drop scroll view is reset so a new stage's list starts at the beginning instead of
		// keeping the old scroll offset.
		m_rewardScroll.ResetPosition();

		loopCount = m_star.Count;
		// The star score is a bit mask written in binary and left-padded to three digits; a score
		// of 5 becomes "101", lighting stars 0 and 2 and darkening star 1.
		string char_List = Convert.ToString(instance.scoreStar ,2);
		for (int i = char_List.Length;i <3;i ++) {
			char_List = char_List.Insert(0,"0");
		}
		for(int i = 0; i < loopCount; i ++){
			// Reading from the end of the string maps the lowest bit to star 0.
			if (int.Parse(char_List[2-i].ToString()) == 1) {
				m_star[i].color = Color.white;
			}else{
				m_star[i].color = Color.black;
			}
		}

		CheckBtnState(id);

		// Passes the free sweep and challenge counts on to the settlement panel so its buttons
		// match this popup.
		m_accountPanel.GetComponent<FBSettleAccount>().UpdateFreeTimes(m_sweepTimes,instance.challengeTimes);

		ShowStarDesp (id);
	}

	/// <summary>
	/// Returns this popup to the pool and stores the current stage id so the next Init reopens it
	/// after the lineup screen.
	/// </summary>
	void DoEnterLineUp(GameObject obj){
        PoolManager.instrance.RecycleResource(gameObject , false);
		GameManager.lastIntanceId = GameManager.instrance.instanceId;
		UIManager.instance.m_squadState = SquadState.Normal;
		UIManager.instance.SetState(UIState.UI_SquadPanel);
	}

	/// <summary>
	/// Chooses the drop-area caption by map_type: 0, 1 and 2 each have their own text, and any
	/// other value shares one fallback text.
	/// </summary>
	void setInstanceType(){
		switch (m_temp.map_type) {
		case 0:
			m_instanceType.text = XMLManager.GetContentDSTplt(2172);
			break;

		case 1:
			m_instanceType.text = XMLManager.GetContentDSTplt(2170);
			break;

		case 2:
			m_instanceType.text = XMLManager.GetContentDSTplt(2173);
			break;

		default:
			m_instanceType.text = XMLManager.GetContentDSTplt(2171);
			break;
		}
	}

	/// <summary>
	/// Clearing lastIntanceId means the next Init opens the stage chosen on the map rather than the
	/// one shown before.
	/// </summary>
	public void DoClose(GameObject obj){
		GameManager.lastIntanceId = 0;
		GameManager.instrance.HideTip(ref MapView.fbObj);
		CloseMask ();
	}

	/// <summary>
	/// Does nothing unless the settlement panel is open, so a click on the mask while only the buy
	/// panel is up leaves it open.
	/// </summary>
	private void CloseAccountUI(GameObject obj){
		if (m_accountPanel.activeSelf) {
			m_accountPanel.SetActive(false);
			CloseMask ();
		}
	}

	/// <summary>
	/// Uses the same cap formula as Init; at or above the cap a message is shown instead of the
	/// purchase panel.
	/// </summary>
	void DoShowSweepTimesBuy(GameObject obj){
		Debugger.Log("购买扫荡次数","#ff00f0");
		int max = XMLManager.GetBaseConfigDSTplt("maxSweepTimes").config_value[0];
		if(GameManager.uInfo.vipLv>0){
			max += XMLManager.GetBaseVipDSTplt(GameManager.uInfo.vipLv).mop_cap;
		}
		if (m_sweepTimes>= max) {
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1437));
			return;
		}
		SetBuySweepTimesMask ();
		ShowSupplementTimes(1,0);
	}

	/// <summary>
	/// 副本挑战属性，入口重构
	/// </summary>
	/// <param name="id">Identifier.</param>
	private void CheckBtnState(int id){
		// Stages ending in 11 have no neighbours to browse, so both arrows are hidden.
		if(id%100==11){
			m_leftBtn.SetActive(false);
			m_rightBtn.SetActive(false);
			return;
		}
		T_base_chapterinfo_Template chapTemplt = XMLManager.GetBaseChapterInfoDSTplt(GameManager.instrance.curChapterMapId);
		int index = chapTemplt.instance_id.IndexOf(id);
		// Counts the chapter's stages that exist in instanceDic, so the right arrow stops at the
		// last known stage; with chapter list [a,b,c,d] and only a,b,c known, stage c at index 2
		// hides it.
		int loopCount = 0 ;
		foreach(KeyValuePair<int,InstacneInfo> item_kvp in GameManager.instanceDic) {
			if(chapTemplt.instance_id.Contains(item_kvp.Value.id)){
				loopCount++;
			}
		}
		if(index == 0){
			m_leftBtn.SetActive(false);
		}else{
			m_leftBtn.SetActive(true);
		}
		if(index == (loopCount - 1)){
			m_rightBtn.SetActive(false);
		}else{
			m_rightBtn.SetActive(true);
		}
	}

	/// <summary>
	/// 左右按钮切换MAP  关卡刷新
	/// </summary>
	/// <param name="obj">Object.</param>
	private void MoveToMap(GameObject obj){
		// Arrow browsing is blocked while a tip guide is running so the player stays on the guided
		// stage.
		if(!GuideManager.instance.IsCloseGuide() && GuideManager.instance.isTipGuide){
			return ;
		}

		// Steps one position in the chapter's ordered stage list from the current instance id;
		// bounds come from CheckBtnState hiding the arrow at each end.
		int index = m_chapTemp.instance_id.IndexOf(GameManager.instrance.instanceId);
		if(obj.name.Equals("LeftBtn")){
			index--;
		}else{
			index++;
		}
		SetData(m_chapTemp.instance_id[index],GameManager.instrance.curChapterMapId);
		GameManager.instrance.instanceId = m_chapTemp.instance_id[index];
		CheckBtnState(m_chapTemp.instance_id[index]);
	}

	/// <summary>
	/// 扫荡1次
	/// </summary>
	/// <param name="obj">Object.</param>
	private void MoppingUp(GameObject obj){
		// Sweeping needs all three star bits set, that is a score of 7 (binary 111); a stage
		// missing from instanceDic skips this check.
		if(GameManager.instanceDic.ContainsKey (m_temp.id) && GameManager.instanceDic [m_temp.id].scoreStar < Convert.ToInt32 ("111", 2)) {
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1188));
		} else if(int.Parse(m_challegeTimes.text) == 0){
			// Stage ids ending in 0 open the buy-challenges screen for that stage, while others
			// only show a message.
			if((m_temp.id)%10 == 0){
				GameManager.instrance.instanceId = m_temp.id;
				HallView.instance.GetChallegeTimeUI();
			}else{
				ChellegeTimesShow();
			}
		}else if(m_sweepTimes == 0){
			Debugger.Log("购买扫荡次数","#ff00f0");
			// With no free sweeps the purchase panel opens with index 1; the multi-sweep path
			// passes 10 and the Add button 0.
			ShowSupplementTimes(1,1);
		}else if(GameManager.uInfo.enargy<m_temp.deduct_py){
			UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(990),EnergyTimeShow);
		}else{
             GameManager.instrance.mapEnterState = MapEnterState.PVE;
			TcpSend.RequestSingleInstanceSweepMsg(1);
		}
	}

	/// <summary>
	/// 扫荡多次，比较剩余挑战次数和免费扫荡次数
	///			挑战次数大于剩余扫荡次数 扫荡剩余次数 
	///			否则  提示挑战次数
	/// </summary>
	/// <param name="obj">Object.</param>
	private void MoppingUpMoreTimes(GameObject obj){
		// Same gates as MoppingUp plus a VIP minimum; failing the VIP check offers a jump to the
		// recharge screen.
		if(GameManager.instanceDic.ContainsKey (m_temp.id) && GameManager.instanceDic [m_temp.id].scoreStar < Convert.ToInt32 ("111", 2)) {
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1188));
			return;
		}
		if(GameManager.uInfo.vipLv<XMLManager.GetBaseConfigDSTplt("sweepNeedVip").config_value[0]){
			UIManager.instance.ShowButtonTips(string.Format(XMLManager.GetContentDSTplt(716),XMLManager.GetBaseConfigDSTplt("sweepNeedVip").config_value[0]),ShowRecharge);
			return;
		}
		int  challegeTimes= int.Parse(m_challegeTimes.text);
		if(challegeTimes == 0){
			if(m_temp.id%10 == 0){
				GameManager.instrance.instanceId = m_temp.id;
				HallView.instance.GetChallegeTimeUI();
			}else{
				ChellegeTimesShow();
			}
			return;
		}else if(m_sweepTimes==0){
			ShowSupplementTimes(1,10);
			return;
		}
		// Sweep count is clamped like the label; energy must cover all of them, so deduct_py 6 and
		// 5 sweeps needs 30.
		int times = challegeTimes>m_sweepTimes?m_sweepTimes:challegeTimes;
		if(times>m_MaxSweepTimes){
			times = m_MaxSweepTimes;
		}
		if(GameManager.uInfo.enargy<m_temp.deduct_py*times){
			UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(990),EnergyTimeShow);
		}else{
            GameManager.instrance.mapEnterState = MapEnterState.PVE;
			// Argument 2 asks the server for the multi-sweep; the count is not sent from here.
			TcpSend.RequestSingleInstanceSweepMsg(2);
		}
	}

	/// <summary>
	/// On the map screen the stage popup is hidden before switching to recharge; after the switch
	/// m_lastPanel is checked for a RechargeView and given target 0.
	/// </summary>
	private void ShowRecharge(){
		if(null != UIManager.instance && UIManager.instance.uiState == UIState.UI_MapPanel){
			UIManager.instance.m_lastPanel.GetComponent<MapView>().SetFbObjHide();
		}
		UIManager.instance.SetState(UIState.UI_RechargePanel);
		if(UIManager.instance.m_lastPanel.GetComponent<RechargeView>()){
			UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
		}
	}

	/// <summary>
	/// 挑战副本
	/// </summary>
	/// <param name="obj">Object.</param>
	private void Fire(GameObject obj){
		// Fighting checks only challenges left and energy, not stars or sweeps, and plays the fail
		// sound on each refusal.
		if (int.Parse(m_challegeTimes.text) == 0) {
			if((m_temp.id)%10 == 0){
				GameManager.instrance.instanceId = m_temp.id;
				HallView.instance.GetChallegeTimeUI();
			}else{
				ChellegeTimesShow();
			}
			GameManager.instrance.PlaySound("changeGbtn");
		}else if(GameManager.uInfo.enargy< m_temp.deduct_py){
			UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(990),EnergyTimeShow);
			GameManager.instrance.PlaySound("changeGbtn");
		}else{
			// Advances a running tip guide before entering the fight.
			if(!GuideManager.instance.IsCloseGuide() && GuideManager.instance.isTipGuide){
				GuideManager.instance.CloseTipGuideDoNext();
			}

			// An empty hero lineup blocks the fight with a message instead of sending the enter
			// request.
			if(GameManager.lineUpHeroList.Count!=0){
				GameManager.enter_fight_state = FightType.PVE;
				GameManager.instrance.PlaySound("Zhandou");
				TcpSend.RequestEnterPVE(GameManager.instrance.instanceId);
				if (GuideManager.instance.OpenGuide) {
					GameManager.instrance.isWaitReceive = true;
				}

				if (null != GuideManager.instance) {
					GuideManager.instance.CloseNeedClick ();
					GuideManager.instance.SetMaskSwitch (false);
				}
			}else{
				UIManager.instance.CreateFlyText (XMLManager.GetContentDSTplt(717));
				GameManager.instrance.PlaySound("changeGbtn");
			}
		}
	}

	/// <summary>
	/// 显示补充扫荡次数面板
	/// </summary>
	private void ShowSupplementTimes(params object[] args){
		// Arguments are unboxed as int, so the event sender and direct callers must pass int
		// values in the order type, index; only type 1 opens the panel.
		int type = (int)args[0];
		int index = (int)args[1];
		if (type == 1 && null != m_supplementSweepTimes) {
			m_supplementSweepTimes.gameObject.SetActive(true);
			m_supplementSweepTimes.GetComponent<TweenScale> ().ResetToBeginning ();
			m_supplementSweepTimes.GetComponent<TweenScale> ().PlayForward ();
			m_supplementSweepTimes.GetComponent<SupplementSweepTimes>().Init(index);
			m_supplementSweepTimes.GetComponent<SupplementSweepTimes>().AddHideEnvent(HideBuySweepTimesMask);
			// The dim mask fades in only if not already shown, so opening over the settlement
			// panel does not restart its fade.
			if (!m_maskObj.activeSelf) {
				m_maskObj.SetActive (true);
				m_maskObj.GetComponent<TweenAlpha>().ResetToBeginning();
				m_maskObj.GetComponent<TweenAlpha>().PlayForward();
			}
		}
	}

	/// <summary>
	/// 更改副本挑战次数
	/// </summary>
	private void UpdateChallegeTimes(params object[] args){
		CloseMask ();
		// Expects the new challenge count then the stage id; the label is rewritten first because
		// later handlers parse it back.
		int challegeTimes = (int)args[0];
		int id = (int)args[1];
		m_challegeTimes.text = challegeTimes.ToString();

		int times = challegeTimes>m_sweepTimes?m_sweepTimes:challegeTimes;
		if(times>m_MaxSweepTimes){
			times = m_MaxSweepTimes;
		}
		ComTool.SetReplaceLabel(m_sweepMoreLab,789,new object[]{times});

		InstacneInfo _instance = null;
		if(GameManager.instanceDic.ContainsKey(id)){
			_instance = GameManager.instanceDic[id];
		}else if(GameManager.instanceEliteDic.ContainsKey(id)){
			_instance = GameManager.instanceEliteDic[id];
		}
		if(_instance != null){
			m_accountPanel.GetComponent<FBSettleAccount>().UpdateFreeTimes(m_sweepTimes,_instance.challengeTimes);
		}
	}

	/// <summary>
	/// 更改副本扫荡次数(刷新时间到了)
	/// </summary>
	private void UpdateSweepTimes(params object[] args){
		// A refreshed sweep count closes any open purchase panel before updating labels.
		m_supplementSweepTimes.SetActive(false);
		CloseMask ();
		int sweepTimes = (int)args[0];
		int max = XMLManager.GetBaseConfigDSTplt("maxSweepTimes").config_value[0];
		m_sweepTimes = sweepTimes;
		if(GameManager.uInfo.vipLv>0){
			max += XMLManager.GetBaseVipDSTplt(GameManager.uInfo.vipLv).mop_cap;
		}
		m_freeTimes.text = m_sweepTimes+"/"+max;
		// At the cap the countdown label is hidden; this handler does not restart StartCountTime
		// below the cap.
		if(sweepTimes>=max){
			m_refreshTime.gameObject.SetActive(false);
			m_timesTable.repositionNow = true;
		}

		int challegeTimes = int.Parse(m_challegeTimes.text);
		int sweep = challegeTimes>m_sweepTimes?m_sweepTimes:challegeTimes;
		if(sweep>m_MaxSweepTimes){
			sweep = m_MaxSweepTimes;
		}
		ComTool.SetReplaceLabel(m_sweepMoreLab,789,new object[]{sweep});
		m_accountPanel.GetComponent<FBSettleAccount>().UpdateFreeTimes(m_sweepTimes,challegeTimes);
	}

	/// <summary>
	/// 关闭遮罩
	/// </summary>
	private void CloseMask(params object[] args){
		// Returns when either sub-panel reference is unset, so the mask is never touched before
		// Awake has run.
		if (null == m_accountPanel || null == m_supplementSweepTimes) {
			return;
		}
		// The mask is dropped only when neither sub-panel is still open, keeping it up while one
		// of them remains.
		if (!m_accountPanel.activeSelf && !m_supplementSweepTimes.activeSelf) {
			m_maskObj.SetActive (false);
		}
	}

	//显示展示副本界面
	private void HideEvent(params object[] args){
		// Asks the parent view to hide, then brings back the hall background and hides the hall's
		// top anchor.
		NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_FBParentHideEvent));
		UIManager.instance.HallBg.SetActive (true);
		HallView.instance.m_Anchor_Top.SetActive (false);
	}

	//查看VIP特权
	private void VIPPrerogative(){
		// Only writes a debug log.
		Debugger.Log("发送查看VIP特权协议,收到显示VIP特权信息","#00ff00");
	}

	/// <summary>
	/// 副本刷新倒计时
	/// </summary>
	private IEnumerator StartCountTime(){
		// The cap is computed once when the countdown starts, so a VIP change during the loop is
		// not picked up.
		int max = XMLManager.GetBaseConfigDSTplt("maxSweepTimes").config_value[0];
		if(GameManager.uInfo.vipLv>0){
			max += XMLManager.GetBaseVipDSTplt(GameManager.uInfo.vipLv).mop_cap;
		}
		// Ends when the time reaches 0 or UpdateSweepTimes lifts the count to the cap; from 3
		// seconds the label shows 2, 1 and 0 before the loop exits.
		while(m_updateRefreshTime>0 && m_sweepTimes<max){
			yield return new WaitForSeconds(1.0f);
			m_updateRefreshTime --;
			m_refreshTime.text = "("+MyTool.TimeFormat(m_updateRefreshTime,2)+")";
		}
		// Runs after the loop in either case, asking the server for current sweep data; its reply
		// arrives through UpdateSweepTimes.
		TcpSend.RequestInstanceSweepMsg();
	}

	private void ShowSettleAccount(params object[] args){
		// args[0] must be a BattleEndInfo; its challenge count replaces the label before the
		// settlement panel is filled for the current instance.
		BattleEndInfo _battleInfo = (BattleEndInfo)args[0];
		m_challegeTimes.text = _battleInfo.challegeTimes.ToString ();
		m_accountPanel.SetActive(true);
		m_accountPanel.GetComponent<FBSettleAccount>().Init(_battleInfo,GameManager.instrance.instanceId);
		if (!m_maskObj.activeSelf) {
			m_maskObj.SetActive (true);
			m_maskObj.GetComponent<TweenAlpha>().ResetToBeginning();
			m_maskObj.GetComponent<TweenAlpha>().PlayForward();
		}
	}

	/// <summary>
	/// 提示挑战次数已经为0
	/// </summary>
	private void ChellegeTimesShow(){
		UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1238));
	}

	/// <summary>
	/// 提示体力已经为0
	/// </summary>
	private void EnergyTimeShow(){
		// With purchases remaining the energy screen opens directly; otherwise SetBuyAction
		// decides whether to open it.
		if(GameManager.uInfo.buyEnargyTimes!=0){
			Debugger.Log("购买体力","#ff00f0");
			UIManager.instance.hallView.DoOpenInterface(UIManager.instance.hallView.m_AddDynamicBtn);
		}else{
			if (UIManager.instance.SetBuyAction(1098,BuyActionType.energyType)) {
				Debugger.Log ("购买体力", "#ff00f0");
				UIManager.instance.hallView.DoOpenInterface (UIManager.instance.hallView.m_AddDynamicBtn);
			}
		}
	}

	private void ShowStarDesp(int id){
		T_base_instance_Template temp = XMLManager.GetbaseInstanceDSTplt (id);
		int loopCount = m_starDespList.Count;
		// This reads the id argument for the no-stars rule, so it matches the stage shown.
		if (id % 100 != 11) {
			// Each description label reads a pair from clearance_star: a condition type and its
			// parameter.
			for (int i = 0; i < loopCount; i++) {
				int _condition = temp.clearance_star [i] [0];
				int _param =temp.clearance_star [i] [1];

				switch (_condition) {
				case 1:
					ComTool.SetReplaceLabel (m_starDespList [i], 880,new object[]{_param});
					break;
				case 2:
					ComTool.SetReplaceLabel (m_starDespList [i], 881,new object[]{_param});
					break;
				case 3:
					// Condition types 3 to 6 show a parameter text when it is positive and a fixed
					// text for zero or less; unknown types leave the label unchanged.
					if (_param > 0) {
						ComTool.SetReplaceLabel (m_starDespList [i], 882,new object[]{_param});
					} else {
						ComTool.SetLabel (m_starDespList [i], 1352);
					}
					break;
				case 4:
					if (_param > 0) {
						ComTool.SetReplaceLabel (m_starDespList [i], 883,new object[]{_param});
					} else {
						ComTool.SetLabel (m_starDespList [i], 1353);
					}
					break;
				case 5:
					if (_param > 0) {
						ComTool.SetReplaceLabel (m_starDespList [i], 884,new object[]{_param});
					} else {
						ComTool.SetLabel (m_starDespList [i], 1354);
					}
					break;
				case 6:
					if (_param > 0) {
						ComTool.SetReplaceLabel (m_starDespList [i], 885,new object[]{_param});
					} else {
						ComTool.SetLabel (m_starDespList [i], 1355);
					}
					break;
				default:
					break;
				}
			}
		}
	}
}
