/*
 * Tracks which city-hall buttons have just been unlocked and plays a one-time reveal animation for
 * each. The Check methods compare level, instance progress or lineup heroes against thresholds.
 * They mark entries of OpenState, indexed by HallOpen value, and raise hasChange and the
 * GameManager UI-change flag. ShowHallBtn sets every button's visibility but keeps flagged buttons
 * hidden. SetShow then picks the first flagged button in a fixed priority and animates it into its
 * anchor table. When an animation finishes, its flag is cleared and SetShow runs again, so pending
 * unlocks play one after another until none remain and both change flags are reset.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Values are indices into CityUIOpen.OpenState, and their names must match child object names
/// under the hall anchor tables, since the reveal code finds buttons by ToString() and parses the
/// clone name back with Enum.Parse.
/// </summary>
public enum HallOpen
{
	EnterLineUp = 13,         //出战按钮
	EnterArmyBag = 14,         //神兵按钮
	EnterLottery = 3,	    //抽奖按钮
	EnterChallege = 5,		//竞技场按钮
	EnterGongXunZhong = 2,		//功勋中按钮
	EnterDiamond = 0,		//石商人按钮
	EnterDailyTask = 4,		//每日任务按钮
	Active = 6,		//活动按钮
	EnterInform = 7,		//通知按钮
	EnterInstantMax = 9,		//iOS审核开按钮
	EnterFriend = 1,		//好友按钮
	EnterVipLottery = 11,		//VIP礼包按钮
	EnterFirstRecharge = 8,       //首充
	EnterVoucher = 10,       //红包 代金券
	EnterGain = 15,      //活动产出按钮
};

public class CityUIOpen 
{
	/// <summary>
	/// Set together with GameManager.instrance.getUIChange whenever a button is flagged for unlock;
	/// cleared, with that flag, only by SetShow when no flagged button is left.
	/// </summary>
	public bool hasChange;

	/// <summary>
	/// Type of the button currently being revealed; DoAnimation copies it onto the clone's name.
	/// </summary>
	private HallOpen m_openType;

	/// <summary>
	/// The real button under its anchor table that the running reveal animation moves toward.
	/// </summary>
	private GameObject m_openGo;

	/// <summary>
	/// Local positions of every child of the five anchor tables; the outer index is the side number
	/// used by OpenBottomBtn, filled once by SaveAllPos.
	/// </summary>
	private List<List<Vector3>> Pos = new List<List<Vector3>>();

    /// <summary>
    /// true means the button at that HallOpen index is waiting for its reveal animation, not that
    /// it is open; 21 slots cover the largest enum value, 15.
    /// </summary>
    public bool[] OpenState = new bool[21];

    /// <summary>
    /// Player level thresholds compared against the levels passed to CheckLevel or against
    /// GameManager.uInfo.level.
    /// </summary>
    int openWorldTreeLV = 23;               //世界树按钮开启等级
    int openUnionLV     = 16;               //联盟按钮开启等级
    int openChallengeLV = 12;               //竞技场按钮开启等级
    int openDiamondLV   = 20;               //拳皇系统按钮开启等级
    int openLadderLV    = 23;               //天梯按钮开启等级
    int openLineUp      = 2;                //出场战按钮开启等级
    int openArmy        = 4;                //神兵按钮开启等级
    int openGain        = 20;               //活动产出按钮开启等级
    int openSoulMuse    = 20;               //灵魂工匠按钮开启等级
    int openEnterLineUp = 2;                //首次触发出战提示等级
    int openTargetLv    = 6;                //目标按钮开启等级

    public CityUIOpen()
	{
		OpenState = new bool[21];
	}

	//-------等级状态判定------------
	public void CheckLevel(int newLevel, int oldLevel)
	{
        // The arena check and the GongXunZhong check (level 16) form an else-if chain, so a single
        // call that crosses both flags only the arena.
        if ( newLevel >= openChallengeLV && oldLevel < openChallengeLV)
        {
            OpenState[(int)HallOpen.EnterChallege] = true;
            hasChange = true;
            GameManager.instrance.getUIChange = true;
        }
        else if (newLevel >= openUnionLV && oldLevel < openUnionLV)
        {
			OpenState[(int)HallOpen.EnterGongXunZhong] = true;
			hasChange = true;
			GameManager.instrance.getUIChange = true;
		}

        if (newLevel >= openArmy && oldLevel < openArmy)
        {
            OpenState[(int)HallOpen.EnterArmyBag] = true;
            hasChange = true;
            GameManager.instrance.getUIChange = true;
        }

        // Lineup uses an exact level match instead of a crossing, and also needs at least one
        // lineup hero; CheckFirstOtcSkill flags the same button when the list holds exactly one
        // hero at that level.
        if ( newLevel == openEnterLineUp)
        {
            if(GameManager.lineUpOtcHeroList.Count > 0)
            {
                OpenState[(int)HallOpen.EnterLineUp] = true;
                hasChange = true;
                GameManager.instrance.getUIChange = true;
            }
        }

        if (newLevel >= openGain && oldLevel < openGain)        //活动产出
        {
            OpenState[(int)HallOpen.EnterGain] = true;
            hasChange = true;
            GameManager.instrance.getUIChange = true;
        }
    }
    
	/// <summary>
	/// Flags the lineup button only when the lineup hero list has exactly one entry and the player
	/// is exactly at openEnterLineUp, e.g. level 2 with one hero.
	/// </summary>
	public void CheckFirstOtcSkill()
	{
		if(GameManager.lineUpOtcHeroList.Count == 1)
		{
			if(GameManager.uInfo.level == openEnterLineUp)
			{
				OpenState[(int)HallOpen.EnterLineUp] = true;
				hasChange = true;
				GameManager.instrance.getUIChange = true;
			}
		}
	}
	
    //---------关卡副本-----------
	public void CheckInstance(int insId, int creamInsId)
	{
		// Only instance 105 matters here; treasure hunt is flagged once that instance's state in
		// instanceDic is 2 or higher.
		if (insId == 105)
        {
			if (GameManager.instanceDic.ContainsKey(105) && GameManager.instanceDic[105].state >= 2)
            {
				OpenState[(int)HallOpen.EnterLottery] = true;
                hasChange = true;
                GameManager.instrance.getUIChange = true;
            }
        }
    }

	//---------VIPLv-----------
	public void CheckVipLV(int newVipLv, int oldVipLv)
	{
    }

	//--------新手引导完成-----------
	public void CheckGuideOver()
	{
	}

	//---------功能开放-------------
	public void SetShow()
	{
		// Acts only while the city panel is the current UI state; otherwise the flags stay set for
		// a later call.
		if (UIManager.instance != null)
		{
			if (UIManager.instance.uiState == UIState.UI_Citypanel)
			{
                // Priority order: each call reveals only the first flagged button, and the rest
                // wait until its animation's finish callback calls SetShow again. The first
                // argument picks the anchor table.
                if (OpenState[(int)HallOpen.EnterLottery])      //寻宝
                {
					ShowOpenBtn(2, HallOpen.EnterLottery);
				}
                else if (OpenState[(int)HallOpen.EnterLineUp])      //出战
                {
                    ShowOpenBtn(0, HallOpen.EnterLineUp);
                }
                else if (OpenState[(int)HallOpen.EnterArmyBag])      //神兵
                {
                    ShowOpenBtn(0, HallOpen.EnterArmyBag);
                }
				else if (OpenState[(int)HallOpen.EnterChallege])    //競技场
				{
					ShowOpenBtn(1, HallOpen.EnterChallege);
				}
				else if (OpenState[(int)HallOpen.Active])      //活动
				{
					ShowOpenBtn(2, HallOpen.Active);
				}
				else if (OpenState[(int)HallOpen.EnterInform])      //通知
				{
					ShowOpenBtn(3, HallOpen.EnterInform);
				}
				else if (OpenState[(int)HallOpen.EnterFriend])      //好友
				{
					ShowOpenBtn(3, HallOpen.EnterFriend);
				}
				else if (OpenState[(int)HallOpen.EnterVipLottery])      //VIP礼包
				{
					ShowOpenBtn(3, HallOpen.EnterVipLottery);
                }
                else if (OpenState[(int)HallOpen.EnterFirstRecharge])      //首冲
                {
                    ShowOpenBtn(3, HallOpen.EnterFirstRecharge);
                }
                else if (OpenState[(int)HallOpen.EnterGain])            //活动产出
                {
                    ShowOpenBtn(0, HallOpen.EnterGain);
                }
                else
                {
                    // Nothing is left to reveal, so both change flags are reset here.
                    GameManager.instrance.getUIChange = false;
                    hasChange = false;
                }
				// Runs after every pass, including one that has just started an animation.
				if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_Citypanel)
				{
					UIManager.instance.m_lastPanel.GetComponent<CityView>().OpenLadderTip();
				}
			}
		}
	}

    //-------显示主界面功能开放-----------
	public bool ShowHallBtn()
	{
		bool isVip = false;
		bool isClose = GuideManager.instance.IsCloseGuide();

        // At exactly level 2 the lineup button also needs a lineup hero; above that level only the
        // level and the pending flag matter.
        if(GameManager.uInfo.level == openLineUp)     //如果等级是2则直接判断，不然 OpenState 判定LV是1时已开启
        {
			CityView.instance.m_lineUpBtn.SetActive(!OpenState[(int)HallOpen.EnterLineUp] && GameManager.lineUpOtcHeroList.Count > 0);   //出战	
        }
        else
        {
            CityView.instance.m_lineUpBtn.SetActive((GameManager.uInfo.level >= openLineUp) && !OpenState[(int)HallOpen.EnterLineUp]);   //出战
        }

        int index = (int)HallOpen.EnterLineUp;
        Debug.Log("(int)HallOpen.EnterLineUp = " + index + "   OpenState[(int)HallOpen.EnterLineUp] = " + OpenState[index]);

        // Buttons with a pending flag stay hidden here, so the reveal animation is what makes them
        // appear.
        CityView.instance.m_armyBagBtn.SetActive((GameManager.uInfo.level >= openArmy) && !OpenState[(int)HallOpen.EnterArmyBag]);   //神兵
        CityView.instance.m_gainBtn.SetActive((GameManager.uInfo.level >= openGain) && !OpenState[(int)HallOpen.EnterGain]);    //活动产出
        CityView.instance.m_soulMuseBtn.SetActive(GameManager.uInfo.level >= openSoulMuse);                   //灵魂工匠     

		// These two stay visible and are tinted black below their level instead of being hidden.
		CityView.instance.m_worldTreeBtn.GetComponent<UISprite>().color = GameManager.uInfo.level >= openWorldTreeLV ? Color.white : Color.black;   //世界树
		CityView.instance.m_gemHangupBtn.GetComponent<UISprite>().color = GameManager.uInfo.level >= openDiamondLV ? Color.white : Color.black;      //拳皇挂机

		// Same instance-105 condition as CheckInstance, hidden while the treasure-hunt reveal is
		// pending.
		CityView.instance.m_LotteryBtn.SetActive(((GameManager.instanceDic.ContainsKey(105) && GameManager.instanceDic[105].state >= 2) && !OpenState[(int)HallOpen.EnterLottery]) ? true : false);  //寻宝
		// Shown when vipLv reaches the first entry of vipLottery and the guide is closed.
		CityView.instance.m_VipLotteryBtn.SetActive((GameManager.uInfo.vipLv >= GameManager.uInfo.vipLottery[0]) && GuideManager.instance.IsCloseGuide());    //VIP礼包

		CityView.instance.m_newTaskBtn.SetActive((isClose && !OpenState[(int)HallOpen.EnterDailyTask]));            //每日任务
		CityView.instance.m_newCarnival.SetActive(isClose);                                      //无尽狂欢
        CityView.instance.m_Casino.SetActive(isClose);                                           //幸运赌场
        CityView.instance.m_Welfare.SetActive(isClose);                                          //贵族福利
		CityView.instance.m_strongerBtn.SetActive(isClose);                                      //变强变富
        CityView.instance.m_targetButton.SetActive(GameManager.uInfo.level >= openTargetLv);     //目标按钮
		CityView.instance.m_challegeBtn.SetActive((GameManager.uInfo.level >= openChallengeLV && !OpenState[(int)HallOpen.EnterChallege]) ? true : false);     //竞技场
        CityView.instance.m_LadderBtn.SetActive(GameManager.uInfo.level >= openLadderLV);          //天梯

		CityView.instance.m_activeBtn.SetActive((GuideManager.instance.IsCloseGuide() && !OpenState[(int)HallOpen.Active]) ? true : false);       //活动
		CityView.instance.m_shareBtn.SetActive((GuideManager.instance.IsCloseGuide() && !OpenState[(int)HallOpen.Active]) ? true : false);        //分享
		CityView.instance.m_friendBtn.SetActive((GuideManager.instance.IsCloseGuide() && !OpenState[(int)HallOpen.EnterFriend]) ? true : false);       //好友

        //首充，分开判断
		isVip = !OpenState[(int)HallOpen.EnterFirstRecharge] && (GameManager.uInfo.recharge <= 0 && GameManager.uInfo.falseFirstChargeMark == 0 ||      
             GameManager.uInfo.falseFirstCharge == 0 && GameManager.uInfo.falseFirstChargeMark == 1);
		// && binds tighter than ||, so the button shows when not pending and either recharge <= 0
		// with falseFirstChargeMark 0, or falseFirstCharge 0 with mark 1; e.g. recharge 0, mark 1,
		// falseFirstCharge 5 hides it.
		CityView.instance.m_firstRechargeBtn.SetActive(isVip ? true : false);               //首冲

		CityView.instance.m_unionBtn.SetActive(GameManager.uInfo.level >= openUnionLV);                   //联盟
        CityView.instance.m_vitalityBtn.SetActive(isClose);                                                  //体力不足时购买

		// After the visibility changes every anchor table is laid out again: the two bottom ones
		// via repositionNow, which NGUI applies on its next update, the top ones immediately with
		// Reposition().
		string path = "Anchor_LeftBottom/Table";
		Transform tGrid = CityView.instance.m_uiHallObj.transform.FindChild(path);
		tGrid.GetComponent<UIGrid>().repositionNow = true;

		path = "Anchor_RightBottom/Table";
		tGrid = CityView.instance.m_uiHallObj.transform.FindChild(path);
		tGrid.GetComponent<UITable>().repositionNow = true;

		path = "Anchor_RightTop/Table";
		tGrid = CityView.instance.m_uiHallObj.transform.FindChild(path);
		tGrid.GetComponent<UITable>().Reposition();

		path = "Anchor_RightTop/TopTable";
		tGrid = CityView.instance.m_uiHallObj.transform.FindChild(path);
		tGrid.GetComponent<UIGrid>().Reposition();

		path = "Anchor_LeftTop/Table";
		tGrid = CityView.instance.m_uiHallObj.transform.FindChild(path);
		tGrid.GetComponent<UITable>().Reposition();

		return isVip;
	}

	/// <summary>
	/// Lays out the top-right button row again and shows the target button's Effect child only
	/// while the button itself is active.
	/// </summary>
	public void RefreshRightTop()
	{
		string path = "Anchor_RightTop/TopTable";
		Transform tGrid = CityView.instance.m_uiHallObj.transform.FindChild(path);

		tGrid = CityView.instance.m_uiHallObj.transform.FindChild(path);
		tGrid.GetComponent<UIGrid>().Reposition();

        CityView.instance.m_targetButton.transform.FindChild("Effect").gameObject.SetActive(CityView.instance.m_targetButton.activeSelf);
	}



	//--------显示为开放的功能----------
	public void ShowOpenBtn(int side, HallOpen openType)
	{
		OpenBottomBtn(side, openType);
	}

	//--------打开解封----------
	void OpenBottomBtn(int side, HallOpen openType)
	{
		m_openType = openType;

		string path = string.Empty;
		// side maps to the same tables as SaveAllPos: 0 left-bottom, 1 right-bottom, 2 right-top,
		// 3 right-top row, 4 left-top; other values leave path empty.
		switch (side)
		{
		case 0:
			path = "Anchor_LeftBottom/Table";
			break;
		case 1:
			path = "Anchor_RightBottom/Table";
			break;
		case 2:
			path = "Anchor_RightTop/Table";
			break;
		case 3:
			path = "Anchor_RightTop/TopTable";
			break;
		case 4:
			path = "Anchor_LeftTop/Table";
			break;
		}


		// The mask stays open until the move tween finishes in DoAnimation.
		HallView.instance.OpenMask(true);
		Transform tGrid = CityView.instance.m_uiHallObj.transform.FindChild(path);
		// The button is found by the enum name, e.g. HallOpen.EnterChallege looks for a child
		// named EnterChallege.
		m_openGo = tGrid.FindChild(openType.ToString()).gameObject;
		// Activating it before the layout pass makes the table reserve its slot, so its
		// localPosition afterwards is the target of the move.
		m_openGo.SetActive(true);
		UITable table = tGrid.GetComponent<UITable>();
		if (null != table)
		{
			// DoAnimation runs from the layout's reposition callback, after positions are settled;
			// a UITable is tried first, then a UIGrid.
			table.onReposition = DoAnimation;
			table.repositionNow = true;
		}
		else
		{
			UIGrid grid = tGrid.GetComponent<UIGrid>();
			if (null != grid)
			{
				grid.onReposition = DoAnimation;
				grid.repositionNow = true;
			}
		}
	}

	//-----执行大地图特定区块初次打开动画------
	public void DoAnimation()
	{
		// The callback is removed first so later layout passes of the same table do not start
		// another animation.
		UITable table = m_openGo.transform.parent.GetComponent<UITable>();
		if (null != table)
		{
			table.onReposition = null;
		}
		else
		{
			UIGrid grid = m_openGo.transform.parent.GetComponent<UIGrid>();
			if (null != grid)
			{
				grid.onReposition = null;
			}
		}
		// A copy with its collider disabled, on the Guide layer, does the visible motion while the
		// real button is hidden.
		GameObject btnClone = UnityEngine.Object.Instantiate(m_openGo) as GameObject;
		btnClone.SetActive(true);
        Pool.SetLayer(btnClone, LayerMask.NameToLayer("Guide"));
		// The world position is set before reparenting, and the parent setter keeps world
		// position, so the clone starts at the world origin and then moves to a local position in
		// the same parent.
		btnClone.transform.position = Vector3.zero;
		btnClone.GetComponent<BoxCollider>().enabled = false;
		btnClone.name = m_openType.ToString();
		btnClone.transform.parent = m_openGo.transform.parent;
		// Pops from 0.2 to full scale in 0.1 s.
		btnClone.transform.localScale = new Vector3(0.2f,0.2f, 0.2f);
		TweenScale.Begin(btnClone, 0.1f, Vector3.one);
		Transform effect = btnClone.transform.FindChild("Effect");
		if (null != effect)
		{
			effect.gameObject.SetActive(false);
		}
		
		m_openGo.SetActive(false);
		
		GameObject uiObj = Resources.Load("Fx_UI_kaiqi_ui") as GameObject;
		GameObject uiEffect = UnityEngine.Object.Instantiate(uiObj) as GameObject;
		uiEffect.transform.parent = btnClone.transform;
        Pool.SetLayer(uiEffect, LayerMask.NameToLayer("Guide"));
		uiEffect.transform.localPosition = Vector3.zero;
		uiEffect.transform.localScale = Vector3.one;
		
		GameManager.instrance.PlaySound("Kaiqitubiao");
		
		// Read after the layout pass, so this is the button's final slot.
		Vector3 targetPos = m_openGo.transform.localPosition;
		
		// The move waits 1.2 s and then lasts 0.4 s, ending 1.6 s after it starts.
		TweenPosition tParent  = TweenPosition.Begin(btnClone, 0.4f, targetPos);
		tParent.delay = 1.2f;
		tParent.SetOnFinished(()=>
		{
			btnClone.SetActive(false);
			m_openGo.SetActive(true);
			// The type comes back from the clone's name set earlier; clearing its flag lets
			// SetShow move on to the next button.
			int intype = (int)System.Enum.Parse(typeof(HallOpen), btnClone.name);
			OpenState[(int)System.Enum.Parse(typeof(HallOpen), btnClone.name)] = false;
			Debug.Log("btnClone.name = " + btnClone.name + ", typeof(HallOpen) = " + typeof(HallOpen) +
				", id = " + intype + ", OpenState = " + OpenState[intype]);
			UnityEngine.Object.Destroy(btnClone);
			HallView.instance.CloseMask();
			if (null != uiEffect)
			{
				PoolManager.instrance.RecycleResource(uiEffect, false);
				uiEffect = null;
			}
			// Chains to the next flagged button, or resets the change flags when none is left.
			SetShow();
		});	
	}

	/// <summary>
	/// Returns the saved slot for tchild by counting the active siblings before it, e.g. children A
	/// active, B inactive, then tchild gives index 1 and Pos[side][1]; Vector3.zero if tchild is
	/// not a child.
	/// </summary>
	private Vector3 GetTarPos(Transform tParent, GameObject tchild, int side)
	{
		int index = 0;
		for (int i = 0; i < tParent.childCount ; i++)
		{
			if(tParent.GetChild(i).gameObject != tchild)
			{
				if(tParent.GetChild(i).gameObject.activeSelf)
				{
					index++;
				}
			}
			else
			{
				return Pos[side][index];
			}
		}

		return Vector3.zero;
	}

	public void SaveAllPos()
	{
		string path = string.Empty;
		// Positions are recorded only once; later calls return at once.
		if(Pos.Count != 0)
		{
			return;
		}
		// One list per side, in the same order as OpenBottomBtn, each holding every child's
		// localPosition, active or not, in child order at the time of the call.
		for (int side = 0; side < 5; side++)
		{
			List<Vector3> listPos = new List<Vector3>();
			Pos.Add(listPos);
			switch (side)
			{
			case 0:
				path = "Anchor_LeftBottom/Table";
				break;
			case 1:
				path = "Anchor_RightBottom/Table";
				break;
			case 2:
				path = "Anchor_RightTop/Table";
				break;
			case 3:
				path = "Anchor_RightTop/TopTable";
				break;
			case 4:
				path = "Anchor_LeftTop/Table";
				break;
			}
			
			
			Transform tGrid = CityView.instance.m_uiHallObj.transform.FindChild(path);
			for (int i = 0; i < tGrid.childCount ; i++)
			{
				Pos[side].Add(tGrid.GetChild(i).transform.localPosition);
			}	
		}
	}
}
