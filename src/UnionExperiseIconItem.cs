/*
 * Drives one icon in a scrolling list that shows either a hero (iconType 1) or an army unit
 * (iconType 2). The SetInfo overloads fill in the visuals and set iconType, and the press, drag,
 * drag-end and click listeners use iconType to pick the hero or army version of each handler. A
 * press starts a 0.15 s timer. If it fires, the later click is ignored, so holding the icon starts
 * a drag onto the formation instead of opening details. On release, a raycast under the pointer
 * finds a slot model and sends the chosen hero or unit there. Several guide states lock the target
 * to slot 1 or block clicks and scrolling.
 */
using UnityEngine;

public class UnionExperiseIconItem : MonoBehaviour {
	
	/// <summary>
	/// Five star sprites, all hidden in Awake, are later filled by UIManager.SetStar.
	/// </summary>
	public UISprite[] m_heroStar = new UISprite[5];
	public UISprite mHeroIcon;
	public UILabel mHeroLv;
	public UILabel mName;
	public UILabel consume;
	public UISprite consumeActive;
	public UISprite job;
	public GameObject battleFlag;
	public UITable StarParent;

	private HeroInfo mHeroInfo;
	private ArmyInfo mArmyInfo;
	private GameObject mRedPoint;
	/// <summary>
	/// Set to 1 by the hero overloads and 2 by the army overloads. Before any SetInfo it is 0,
	/// which the dispatchers route to the army branch.
	/// </summary>
	private int iconType;
    private UIDragScrollView m_dragscroll;
	private int heroId;
	/// <summary>
	/// Cleared on each press. Set true once a drag has left the "IconArea" and closed the list;
	/// after that, drag events show the floating icon.
	/// </summary>
	private bool pressOut;
	private T_base_army_Template mArmyTemp;
	/// <summary>
	/// Set true by ChangeType 0.15 s after a press, unless the release cancels the timer first.
	/// </summary>
	private bool isPressType = false;// 判定长按还是点击

	void Awake(){
		mRedPoint = transform.FindChild ("RedPoint").gameObject;
		m_dragscroll = gameObject.GetComponent<UIDragScrollView>();
		UIEventListener.Get (gameObject).onPress = PressIcon;
		UIEventListener.Get (gameObject).onClick = ClickHeroIcon;
		UIEventListener.Get (gameObject).onDrag = DragIcon;
		UIEventListener.Get (gameObject).onDragEnd = DragIconEnd;
		for(int i = 0; i < m_heroStar.Length; i++)
		{
			m_heroStar[i].gameObject.SetActive(false);
		}
	}

	void ShowStar(bool isOpen, int starNum){
		// When hidden, the star row is not repositioned, so SetStar is only applied while it is
		// visible.
		if (false == isOpen) {
			StarParent.gameObject.SetActive(false);
		}
		else {
			StarParent.gameObject.SetActive(true);
			UIManager.instance.SetStar (m_heroStar, starNum);
			StarParent.Reposition();
		}
	}

	public void SetInfo(HeroData data){
		iconType = 1;
		mHeroInfo = data.info;
		battleFlag.SetActive (false);
		consume.gameObject.SetActive (false);
		job.gameObject.SetActive (false);
		// The red point shows when data.advance is positive, whether or not the hero is owned.
		mRedPoint.SetActive (data.advance > 0);
		if (mHeroInfo != null) {
			gameObject.name = mHeroInfo.heroId.ToString();
			ShowStar(true, mHeroInfo.star);
			mHeroIcon.spriteName = data.template.head_pic;
			mHeroIcon.color = Color.white;
			mName.color = UIManager.instance.getHeroColor (mHeroInfo.quality);
			ComTool.SetReplaceLabel(mName, 844, data.template.name);
			mHeroLv.gameObject.SetActive(true);
			mHeroLv.text = mHeroInfo.level.ToString ();
			if (mHeroInfo.inLine == 1) {
				battleFlag.SetActive (true);
			}
		}
		else {
			// With no HeroInfo, the template overload draws the hero greyed out, with a black icon
			// and no level.
			SetInfo (data.template);
		}

		if (null != GuideManager.instance)
		{
			// During guide paths 14 or 18, or special paths 14 or 15, drag-scrolling of the list
			// is turned off. Otherwise it is turned back on, so an earlier guide state does not
			// stick.
			if (GuideManager.instance.pathIndex == 14 || GuideManager.instance.pathIndex == 18 || GuideManager.instance.SpecialpathIndex == 14 || GuideManager.instance.SpecialpathIndex == 15)
			{
				m_dragscroll.enabled = false;
			}
			else
			{
				m_dragscroll.enabled = true;
			}
		}
		else
		{
			m_dragscroll.enabled = true;
		}
	}

	public void SetInfo(T_base_hero_Template info){
		UIManager.instance.SetStar (m_heroStar, info.star);
		gameObject.name = info.id.ToString ();
		iconType = 1;
		// heroId is only stored here. ClickHeroIcon uses it when mHeroInfo is null.
		heroId = info.id;
		mHeroIcon.spriteName = info.head_pic;
		mHeroIcon.color = Color.black;
		mName.color = UIManager.instance.getHeroColor (info.quality);
		ComTool.SetReplaceLabel (mName, 844, info.name);
		mHeroLv.gameObject.SetActive (false);
		battleFlag.SetActive (false);
	}

	void PressHeroIcon(bool isPress){
		if (isPress) {
			pressOut = false;
			// A press selects a hero only if it is owned, no other hero is selected and it is not
			// already in the lineup (inLine is not 1).
			if (mHeroInfo != null && UnionExperiseView.Instance.SelectHero == null && mHeroInfo.inLine != 1) {
				SquadView.Instance.ShowArrow(true, true);
				UnionExperiseView.Instance.SelectHero = mHeroInfo;
				SquadView.Instance.squadHeroView.selectId = mHeroInfo.heroId;
			}
		}
		else {
			// Unity returns RaycastAll hits in no guaranteed order, so the first "ClickModel" hit
			// in the array is the one used.
			RaycastHit[] hits = Physics.RaycastAll(UICamera.currentCamera.ScreenPointToRay(Input.mousePosition), Mathf.Infinity);
            bool isTrue = false;
            foreach (RaycastHit hit in hits) {
				if (hits.Length > 0) {
                    if (hit.collider.gameObject.CompareTag("ClickModel") && UnionExperiseView.Instance.SelectHero != null)
                    {
                        // The slot model's object name must be its slot number. A non-numeric name
                        // makes int.Parse throw.
                        int num = int.Parse(hit.collider.gameObject.name);
                        //引导的时候需要 锁定 1号位置
                        if (null != GuideManager.instance)
                        {
                            if ((GuideManager.instance.pathIndex == 14 || GuideManager.instance.pathIndex == 18) && num != 1)
                            {
                                // Breaking here leaves isTrue false, so the selection is cleared
                                // and nothing is sent.
                                break;
                            }
                        }

                        //求出挡下的位置上对应的英雄UID
                        long tt = 0;
                        // Finds the uId of the hero now in that slot, which is the one to be
                        // replaced. If several match, the last one wins, and tt stays 0 for an
                        // empty slot.
                        foreach (HeroInfo hinfo in GameManager.lineUpHeroList)
                        {
                            if (hinfo.siteId == num)
                            {
                                tt = hinfo.uId;
                            }
                        }
                        isTrue = true;
                        //新手引导处理.这里很特殊,布阵后直接开始新手战斗.由于战斗开始前要记录新手进度,而此时进度还没有变化.所以这里先改变下进度再请求服务器战斗
                        if (null != GuideManager.instance && GuideManager.instance.pathIndex == 14 && GuideManager.instance.stepIndex == 3
                            && UnionExperiseView.Instance.SelectHero.heroId == 10006)
                        {
                            RecordNoviceProcess recordInfo = new RecordNoviceProcess();
                            recordInfo.pathIndex = GuideManager.instance.pathIndex;
                            recordInfo.stepIndex = GuideManager.instance.stepIndex;
                            recordInfo.type = 0;
                            TcpSend.RequestHeroEmbattle(UnionExperiseView.Instance.SelectHero.uId, tt, num, recordInfo);

                            // 不能进行任何操作
                            GameManager.instrance.isWaitReceive = true;
                        }
                        else
                        {
                            TcpSend.RequestHeroEmbattle(UnionExperiseView.Instance.SelectHero.uId, tt, num);
                        }
                        break;
                    }
				}
			}
			if (isTrue == false)
				SquadView.Instance.squadHeroView.selectId = 0;
			// On every release, the selection and arrow are cleared and the list reopens, whether
			// or not a slot was hit.
			UnionExperiseView.Instance.SelectHero = null;
			UnionExperiseView.Instance.ShowArrow (false);
			UnionExperiseView.Instance.OpenScroll(true);
		}

	}

	void DragHero(GameObject obj, Vector2 v2){
		// The floating icon appears only after a drag event that follows the one which closed the
		// list, so the first drag out of the list just closes it.
		if (mHeroInfo != null && pressOut) {
			SquadView.Instance.squadHeroView.DragHeroIcon(mHeroIcon.spriteName);
		}
		if (SquadView.Instance.squadHeroView.IsScrollOpen ()) {
			RaycastHit[] hits = Physics.RaycastAll(UICamera.currentCamera.ScreenPointToRay(Input.mousePosition), Mathf.Infinity);
			bool isOpen = true;
			foreach (RaycastHit hit in hits) {
				if (hits.Length > 0) {
					// If any hit is named "IconArea", the pointer is still over the list, so the
					// list stays open.
					if (hit.collider.gameObject.name == "IconArea")
						isOpen = false;;
				}
			}
			if (isOpen == true){
				SquadView.Instance.squadHeroView.OpenScroll(false);
				pressOut = true;
			}
		}
	}

	void DragHeroEnd(GameObject obj){
		SquadView.Instance.squadHeroView.ResetPanel();
		SquadView.Instance.squadHeroView.DragHeroIconEnd();
	}
    
	public void SetInfo(ArmyData info){
		iconType = 2;
		mArmyInfo = info.info;
		battleFlag.SetActive (false);
		if (mArmyInfo != null) {
			T_base_army_Template template = XMLManager.GetArmyTplt(mArmyInfo.armyId);

			//检测fenjie
			mRedPoint.SetActive(false);
			// The red point shows when the next break level exists, the item count meets its
			// need_item_num and the player level meets its need_player_lv. For breakNum 2, the
			// requirements come from break template 3.
			if (XMLManager.baseArmyBreakDS.HasTemplate (mArmyInfo.breakNum + 1)) {
				T_base_armybreak_Template needInfo = XMLManager.GetBaseArmyBreakDSTplt(mArmyInfo.breakNum + 1);
                int has = GameManager.instrance.GetItemNum(template.need_item);
				if (has >= needInfo.need_item_num && GameManager.uInfo.level >= needInfo.need_player_lv) {
					mRedPoint.SetActive(true);
				}
			}

			mHeroIcon.spriteName = template.head_pic;
			mHeroIcon.color = new Color(1f, 1f, 1f);
			// The name colour follows the unit's break count, not its quality.
			mName.color = UIManager.instance.getColor(mArmyInfo.breakNum);
			mName.fontSize = 25;
			ComTool.SetReplaceLabel(mName, 844, template.name);
			if (mArmyInfo.inLine == 1) {
				battleFlag.SetActive(true);
			}
			consume.text = template.consume.ToString();
            consume.gameObject.SetActive(true);
            consumeActive.color = Color.white;
			job.spriteName = UIManager.instance.GetAttackTypeIcon(template.attact_type);
            job.gameObject.SetActive(true);
            gameObject.name = mArmyInfo.armyId.ToString();
		}
		else {
			SetInfo(info.template);
			// The object is named after the template id here, because the template overload does
			// not set it.
			gameObject.name = info.template.id.ToString();
		}
	}	
	
	public void SetInfo(T_base_army_Template info){
		iconType = 2;
		mArmyTemp = info;
        // The red point shows when the player holds at least MAX_ARMY_NEED_CARD_NUM of the unit's
        // required item.
        if (GameManager.instrance.GetItemNum(info.need_item) >= GlobelManager.MAX_ARMY_NEED_CARD_NUM)
        {
            mRedPoint.SetActive(true);
        }
        else
        {
            mRedPoint.SetActive(false);
        }
		mHeroIcon.spriteName = info.head_pic;
		mHeroIcon.color = new Color(0, 0, 0);
		// The name colour is taken from the unit's consume value.
		mName.color = UIManager.instance.getColor(info.consume);
		mName.fontSize = 25;
		ComTool.SetReplaceLabel(mName, 844, info.name);
		battleFlag.SetActive(false);
		consume.text = info.consume.ToString();
		consume.gameObject.SetActive(true);
        // A black consume indicator and black icon mark a unit with no ArmyData.info.
        consumeActive.color = Color.black;
		job.spriteName = UIManager.instance.GetAttackTypeIcon(info.attact_type);
        job.gameObject.SetActive(true);
	}

	void PressArmyIcon(bool isPress){
		if (isPress) {
			pressOut = false;
			// Works like the hero press: it selects only an owned unit that is not in the lineup
			// and only when no unit is selected yet.
			if (mArmyInfo != null && SquadArmyView.SelectArmy == null && mArmyInfo.inLine != 1) {
				SquadView.Instance.ShowArrow(true, false);
				SquadArmyView.SelectArmy = mArmyInfo;
				SquadView.Instance.squadArmyView.selectId = mArmyInfo.armyId;
			}
		}
		else {
			RaycastHit[] hits = Physics.RaycastAll(UICamera.currentCamera.ScreenPointToRay(Input.mousePosition), Mathf.Infinity);
			bool isTrue = false;
			foreach (RaycastHit hit in hits) {
				if (hits.Length > 0) {
					if (hit.collider.gameObject.CompareTag ("ClickModel")) {
						int num = int.Parse(hit.collider.gameObject.name);
						//引导的时候需要 锁定 1号位置
						if (null != GuideManager.instance)
						{
							// Only path 18 locks army placement to slot 1. The hero version also
							// locks on path 14.
							if (GuideManager.instance.pathIndex == 18 && num != 1)
							{
								break;
							}
						}
						// The chosen unit is handed to the army view with the slot number taken
						// from the hit object's name.
						SquadView.Instance.squadArmyView.AddUpArmy(mArmyInfo, num);
						isTrue = true;
						break;
					}
				}
			}
			if (isTrue == false)
				SquadView.Instance.squadArmyView.selectId = 0;
			SquadArmyView.SelectArmy = null;
			SquadView.Instance.ShowArrow(false, false);
			SquadView.Instance.squadArmyView.OpenScroll(true);
		}		
	}

	void DragArmy(GameObject obj, Vector2 v2){
		if (mArmyInfo != null && pressOut) {
			SquadView.Instance.squadArmyView.DragArmyIcon(mHeroIcon.spriteName);
		}

		if (SquadView.Instance.squadArmyView.IsScrollOpen ()) {
			RaycastHit[] hits = Physics.RaycastAll(UICamera.currentCamera.ScreenPointToRay(Input.mousePosition), Mathf.Infinity);
			bool isOpen = true;
			foreach (RaycastHit hit in hits) {
				if (hits.Length > 0) {
					if (hit.collider.gameObject.name == "IconArea")
						isOpen = false;;
				}
			}

			if (isOpen == true){
				SquadView.Instance.squadArmyView.OpenScroll(false);
				pressOut = true;
			}
		}
	}
	
	void DragArmyEnd(GameObject obj){
		SquadView.Instance.squadArmyView.ResetPanel();
		SquadView.Instance.squadArmyView.DragArmyIconEnd();
	}

	void ClickHeroIcon(GameObject obj){
		// A press held past 0.15 s turns this click into a no-op, because the press was a drag.
		if (isPressType)
		{
			return;
		}
		if (null != GuideManager.instance)
		{
			if (GuideManager.instance.m_OpenGuide || GuideManager.instance.m_OpebSpecialGuide)
			{
				//引导布阵 时候 特殊修正
				if ((GuideManager.instance.pathIndex == 14 && GuideManager.instance.stepIndex == 3) || 
				(GuideManager.instance.pathIndex == 18 && GuideManager.instance.stepIndex == 4) || 
				(GuideManager.instance.SpecialpathIndex == 3
					 || GuideManager.instance.SpecialpathIndex == 14 || GuideManager.instance.SpecialpathIndex == 15))
				{
					return;
				}
			}
		}
		if (iconType == 1) {
			if (mHeroInfo != null) {
				// An owned hero is selected by heroId from its HeroInfo. Otherwise the template id
				// stored in SetInfo is used.
				UIManager.instance.selectId = mHeroInfo.heroId;
			}
			else {
				UIManager.instance.selectId = heroId;
			}
			UIManager.funcState = UIFunction.ChooseHero;
			//请求英雄数据
			TcpSend.ReqPlayerSkillPointMsg(1);
		}
		else {
			if (mArmyInfo != null) {
				// An owned unit is selected by its uId. Otherwise the template id is used for both
				// selection fields.
				UIManager.instance.selectId = mArmyInfo.uId;
				UIManager.instance.selectArmyId = mArmyInfo.uId;
			}
			else {
				UIManager.instance.selectId = mArmyTemp.id;
				UIManager.instance.selectArmyId = mArmyTemp.id;
			}
			SquadView.Instance.squadArmyView.isSwitch = 1;
			if (SquadView.Instance.squadOtcskillView.SendOtcEmbat(false)) {
				Debug.Log("Send Otc ");
			}
			else {
				UIManager.instance.SetState (UIState.UI_ArmyDetailPanel, false);
			}
			UIManager.instance.SetState (UIState.UI_ArmyDetailPanel, false);
		}
	}

	void ChangeType(){
		isPressType = true;
	}

	void PressIcon(GameObject obj,bool isPress){
		if (isPress) {
			UIManager.instance.SetTouchUI (true);	
			isPressType = false;
			// The timer is rescheduled on every press and cancelled on release. A release within
			// 0.15 s therefore leaves isPressType false, and the following click goes through.
			Invoke("ChangeType", 0.15f);
		}
		else {
			UIManager.instance.SetTouchUI (false);
			CancelInvoke("ChangeType");
		}

		if (iconType == 1) {
			PressHeroIcon (isPress);
		}
		else {
			PressArmyIcon(isPress);
		}
	}

	void DragIcon(GameObject obj, Vector2 v2){
		if (iconType == 1) {
			DragHero(obj, v2);
		}
		else {
			DragArmy(obj, v2);
		}
	}

	void DragIconEnd(GameObject obj){
		if (iconType == 1) {
			DragHeroEnd(obj);
		}
		else {
			DragArmyEnd(obj);
		}
	}
}
