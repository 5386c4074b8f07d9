/*
 * Lets the player pick up to three heroes to apply to one camp group, with a scrollable list of
 * hero icons to choose from and three slots showing the picks. Awake caches the UI nodes and the
 * three slot widgets, and copies every hero from GameManager.heroDic into a list sorted by quality
 * and then combat power. ShowApplyInfo builds pooled icons for heroes not already applied and
 * fills the slots with this group's existing applications. Notifications registered in OnEnable
 * add or remove picks in lineUpHero, update the summed combat power and, after the first pick,
 * narrow the icon list to that hero's quality band. DoApply sends the picks to the server, and
 * closing without applying returns the icons to the pool.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Type = System.Type;
using Object = UnityEngine.Object;
public class CampApply :MonoBehaviour {
	private GameObject m_CloseBtn;
	private GameObject m_ApplyBtn;

	private UILabel m_GroupName;
	private UILabel m_BattleName;

	private UILabel m_Fight;
	private GameObject m_heroTips;
	private UITable m_Table;
	/// <summary>
	/// Group index given to ShowApplyInfo; it is shown in the title, passed to every icon and sent
	/// with the apply request.
	/// </summary>
	private int m_Index;
	//武将排序
	private List<CampHeroFightInfo> herInfoList=new List<CampHeroFightInfo>();

	//显示我拥有的武将＊
	private List<CampShowHeroInfo> mOwnherInfoList=new List<CampShowHeroInfo>();

	/// <summary>
	/// Every owned hero, sorted once in Awake. Visible icon rows are filled from the front in this
	/// list's order, so icon position and list index differ once heroes are filtered out.
	/// </summary>
	private List<HeroInfo> listHero=new List<HeroInfo>();
	[HideInInspector]
	public List<HeroInfo> lineUpHero=new List<HeroInfo>();
	/// <summary>
	/// Set by DoApply. While it is set, DoClose keeps the picks and icons instead of resetting
	/// them, and DoClose clears it afterwards.
	/// </summary>
	private bool isApplyFlag;
	private GameObject m_TipBattle;
	private GameObject m_BattleBg;

	/// <summary>
	/// -1 means nothing is picked; otherwise it holds the first pick's quality, which drives the
	/// list filter and the long-press tip.
	/// </summary>
	private int m_Qulity =-1;
	private UIScrollView m_ScrollView;

	void Awake()
	{
		m_CloseBtn = transform.FindChild("CloseBtn").gameObject;
		m_ApplyBtn = transform.FindChild("ApplyBtn").gameObject;

		m_BattleName = transform.FindChild("ShowGroupInfo/BattleName").GetComponent<UILabel>();
		m_Fight = transform.FindChild("ShowGroupInfo/BattleName/fight").GetComponent<UILabel>();
		m_heroTips = transform.FindChild("ShowGroupInfo/HeroTips").gameObject;
		m_Table = transform.FindChild("HeroIconList/Table").GetComponent<UITable>();
		m_ScrollView = transform.FindChild("HeroIconList").GetComponent<UIScrollView>();
		m_GroupName = transform.FindChild("ShowGroupInfo/GroupName").GetComponent<UILabel>();
		m_TipBattle = transform.FindChild("ShowGroupInfo/HeroTips/Bg").gameObject;
		m_BattleBg = transform.FindChild("ShowGroupInfo/BattleName/Bg").gameObject;

		herInfoList.Clear();
		mOwnherInfoList.Clear();
		// The three fixed slots live under child nodes named 0, 1 and 2.
		for(int i=0;i<3;i++)
		{
			string path="ShowGroupInfo/IconList/"+i+"/UI_CampHeroFightInfo_2";
			CampHeroFightInfo item=transform.FindChild(path).gameObject.GetComponent<CampHeroFightInfo>();
			herInfoList.Add(item);
		}
		foreach(KeyValuePair<long,HeroInfo> pair in GameManager.heroDic)
		{
			listHero.Add(pair.Value);
		}
		// Sorts higher quality first, and within equal quality higher combat power first. For
		// example, heroes with quality 3 and 5 end up with the quality 5 hero first.
		listHero.Sort(delegate(HeroInfo p,HeroInfo q) {
			if(p.quality > q.quality )
			{
				return -1;
			}
			else if(p.quality == q.quality)
			{
				if(p.combatPower > q.combatPower)
				{
					return -1;
				}
				else
				{
					return 1;
				}
			}
			else
			{
				return 1;
			}
		});



		UIEventListener.Get(m_CloseBtn).onClick = DoClose;
		UIEventListener.Get(m_ApplyBtn).onClick = DoApply;
		// Both the tip background and the battle name background open the same long-press tip.
		UIEventListener.Get(m_TipBattle.gameObject).onPress =  ShowMsgTips;
		UIEventListener.Get(m_BattleBg.gameObject).onPress = ShowMsgTips;
	}

	void OnEnable()
	{
		// Handlers are keyed by the enum member's name string and are removed again in OnDisable,
		// so a hidden panel does not react to picks.
		NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CampApply), DoShowApplyInfo);
		NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CampCanclApply), DoCanclApplyInfo);
	}
	

	void OnDisable()
	{
		// Returns the icons to the pool and blanks the slots so that the next ShowApplyInfo builds
		// them fresh.
		for(int i=0;i<mOwnherInfoList.Count;i++)
		{
			PoolManager.instrance.RecycleResource(mOwnherInfoList[i].gameObject);
			mOwnherInfoList[i]=null;
		}
		mOwnherInfoList.Clear();
		for(int i=0;i<herInfoList.Count;i++)
		{
			herInfoList[i].SetData(null,false);
		}
		NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CampApply), DoShowApplyInfo);
		NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CampCanclApply), DoCanclApplyInfo);
		lineUpHero.Clear();
	}
	
	
	public void ShowApplyInfo(List<HeroInfo> mHeroList,int index)
	{
		m_Index = index;
		m_GroupName.text = string.Format(XMLManager.GetContentDSTplt(1606),index) ;
		for(int i=0;i<herInfoList.Count;i++)
		{
			if(mHeroList!=null && mHeroList.Count!=0 && i<mHeroList.Count)
			{
				herInfoList[i].SetData(mHeroList[i],false);
			}
			else
			{
				herInfoList[i].SetData(null,false);
			}
		}
		
		if(mHeroList==null || mHeroList.Count==0)
		{
			m_heroTips.SetActive(true);
			m_BattleName.gameObject.SetActive(false);
		}
		else
		{
			m_heroTips.SetActive(false);
			m_BattleName.gameObject.SetActive(true);
			m_BattleName.text="???";
			m_Fight.text="12365";
		}
		bool  isApplyed=false;
		// Any existing application, in any group, turns on the exclusion of already-applied heroes
		// from the icon list.
		if(GameManager.instrance.m_ApplyInofList.Count!=0)
		{
			isApplyed=true;
		}
		// Icons are built only when none exist, which is after OnDisable or RestApplyData has
		// emptied the list, and only if the player owns heroes.
		if(mOwnherInfoList.Count<GameManager.heroDic.Count && mOwnherInfoList.Count==0)
		{
			for(int i=0;i<listHero.Count;i++)
			{	
				if(isApplyed)
				{
					if(IsNoContainHeroId(listHero[i].heroId))
					{
						CreatHeroIcon(listHero[i]);
					}
				}
				else
				{
					CreatHeroIcon(listHero[i]);
				}
			}
		}

		// Asks the UITable to lay out the newly added children again.
		m_Table.repositionNow=true;




		for(int i=0;i<herInfoList.Count;i++)
		{
			herInfoList[i].SetData(null,false);
		}
		// Slots are refilled with this group's applications in list order, and num counts the
		// slots used. For example, entries for groups 1, 2 and 1 with m_Index 1 fill slots 0 and
		// 1.
		int num=0;
		for(int i=0;i<GameManager.instrance.m_ApplyInofList.Count;i++)
		{

			if(GameManager.instrance.m_ApplyInofList[i].mInfo!=null && 

			   GameManager.instrance.m_ApplyInofList[i].mGroud==m_Index )
			{
					herInfoList[num].SetData(GameManager.instrance.m_ApplyInofList[i].mInfo,true);
				num++;
			}
		}
		m_heroTips.SetActive(true);
		m_BattleName.gameObject.SetActive(false);



	}


	/// <summary>
	/// Takes an icon from the pool under the table, shows it unselected and tracks it so it can be
	/// recycled later.
	/// </summary>
	void CreatHeroIcon(HeroInfo info)
	{
		CampShowHeroInfo item=PoolManager.instrance.GetResource("UI_CampApplyHeroInfo",m_Table.transform,-1)
			.GetComponent<CampShowHeroInfo>();
		item.SetData(info,m_Index,false);
		mOwnherInfoList.Add(item);


	}


	/// <summary>
	/// Hides all icons, then reuses them from the front for unapplied heroes in the same band as
	/// qulity: above 4, 3 to 4, or 1 to 2. Any other value, including -1, falls to the 1 to 2 band.
	/// Heroes already in lineUpHero are shown as selected. For example, with qulity 4 and sorted
	/// qualities 5, 4, 3, 1, icon 0 shows the quality 4 hero and icon 1 the quality 3 hero.
	/// </summary>
	void ResrSortHeroInfo(int qulity)
	{
		for(int i=0;i<mOwnherInfoList.Count;i++)
		{
			mOwnherInfoList[i].gameObject.SetActive(false);
		}
		int num=0;

		if(qulity>4)
		{
			for(int i=0;i<listHero.Count;i++)
			{
				if(listHero[i].quality>4 && IsNoContainHeroId(listHero[i].heroId))
				{
					mOwnherInfoList[num].gameObject.SetActive(true);
					if(lineUpHero.Contains(listHero[i]))
					{
						mOwnherInfoList[num].SetData(listHero[i],m_Index,true);
					}
					else
					{
						mOwnherInfoList[num].SetData(listHero[i],m_Index,false);
					}
					num++;
				}
			}
		}
		else if(2<qulity && qulity<5)
		{
			for(int i=0;i<listHero.Count;i++)
			{
				if(2<listHero[i].quality && listHero[i].quality<5 && IsNoContainHeroId(listHero[i].heroId))
				{
					mOwnherInfoList[num].gameObject.SetActive(true);
					if(lineUpHero.Contains(listHero[i]))
					{
						mOwnherInfoList[num].SetData(listHero[i],m_Index,true);
					}
					else
					{
						mOwnherInfoList[num].SetData(listHero[i],m_Index,false);
					}
					num++;
				}
			}
		}
		else
		{
			for(int i=0;i<listHero.Count;i++)
			{
				if(0<listHero[i].quality && listHero[i].quality<3 && IsNoContainHeroId(listHero[i].heroId))
				{
					mOwnherInfoList[num].gameObject.SetActive(true);
					if(lineUpHero.Contains(listHero[i]))
					{
						mOwnherInfoList[num].SetData(listHero[i],m_Index,true);
					}
					else
					{
						mOwnherInfoList[num].SetData(listHero[i],m_Index,false);
					}
					num++;
				}
			}
			
		}

		m_Table.repositionNow=true;
		// Scrolls back to the start after rows were hidden.
		m_ScrollView.ResetPosition();
	}

	//是否没有包括当前的武将Id
	private bool IsNoContainHeroId(int herId)
	{
		for(int i=0;i<GameManager.instrance.m_ApplyInofList.Count;i++)
		{
			if(GameManager.instrance.m_ApplyInofList[i].mInfo.heroId == herId)
			{
				return false;
			}
		}
		return true;
	}
	
	private void DoClose(GameObject go)
    {
		Debug.Log("关闭");
		// Closing without a successful apply discards the picks and the pooled icons.
		if(!isApplyFlag)
		{
			RestApplyData();
		}
		isApplyFlag = false;
        CampView.instance.CloseApply();
		
    }

    private void DoApply(GameObject go)
    {
		isApplyFlag = true;
		// The empty-lineup message is checked first, then the camp state.
		if(lineUpHero.Count==0)
		{
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1626));
			return;
		}
		if(CampView.instance.mCampState !=CampState.CanApply)
		{
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1627));
			return;
		}

		// Joins the uIds with '#', so uIds 101 and 205 become "101#205".
		string herid=null;
		for(int i=0;i<lineUpHero.Count;i++)
		{
		
			if(string.IsNullOrEmpty(herid))
			{
				herid=lineUpHero[i].uId.ToString();
			}
			else
			{
				herid += "#"+lineUpHero[i].uId.ToString();
			}
		}
		TcpSend.ReqFactionApply(herid,m_Index);
		herid = null;
		// isApplyFlag is true here, so DoClose skips RestApplyData.
		DoClose(go);
		Debug.Log("提交");


	}

	//显示申请武将信息
	void DoShowApplyInfo(params object[] args)
	{

		// args[0] must be a HeroInfo; any other type makes the cast throw.
		HeroInfo info = (HeroInfo)args[0];
		if(info!=null)
		{
			if(info !=null)
			{
				lineUpHero.Add(info);
			}

			// The pick goes into the first slot not yet marked as lined up.
			for(int i=0;i<herInfoList.Count;i++)
			{
				if(!herInfoList[i].m_IsLineUp)
				{
					herInfoList[i].m_IsLineUp=true;
					herInfoList[i].SetData(info,true);
					break;
				}
			}
		}

		if(lineUpHero.Count!=0)
		{
			m_heroTips.SetActive(false);
			m_BattleName.gameObject.SetActive(true);
			// The title depends on the first pick's band: 1 to 2, 3 to 4, or anything else.
			if(0<lineUpHero[0].quality && lineUpHero[0].quality<3)
			{
				m_BattleName.text = XMLManager.GetContentDSTplt(1607);
			}
			else if(2<lineUpHero[0].quality && lineUpHero[0].quality<5)
			{
				m_BattleName.text = XMLManager.GetContentDSTplt(1608);
			}
			else
			{
				m_BattleName.text = XMLManager.GetContentDSTplt(1609);
			}
			m_Qulity = lineUpHero[0].quality;
		}
		int sumFight=0;
		for(int i=0;i<lineUpHero.Count;i++)
		{
			sumFight += lineUpHero[i].combatPower;
		}
		m_Fight.text = sumFight.ToString();
		// The list is narrowed only on the first pick; later picks stay in the same band.
		if(lineUpHero.Count==1)
		{
			ResrSortHeroInfo(m_Qulity);
		}
	}

	void DoCanclApplyInfo(params object[] args)
	{
		// Blanks every slot, unselects the cancelled hero's icon, removes that hero from
		// lineUpHero and redraws the remaining picks.
		HeroInfo info = (HeroInfo)args[0];
		for(int i=0;i<herInfoList.Count;i++)
		{
			herInfoList[i].SetData(null,false);
		}
		for(int j=0;j<mOwnherInfoList.Count;j++)
		{
			if(info.heroId == mOwnherInfoList[j].mInfo.heroId)
			{
				mOwnherInfoList[j].SetData(mOwnherInfoList[j].mInfo,m_Index,false);
				break;
			}
		}

		// The i-- makes the element that shifted into index i get checked as well. For example,
		// with picks A, B and C, cancelling B leaves A in slot 0 and C in slot 1.
		for(int i=0;i<lineUpHero.Count;i++)
		{
			if(lineUpHero[i].heroId == info.heroId)
			{
				lineUpHero.RemoveAt(i);
				i--;
			}
			else
			{
				herInfoList[i].SetData(lineUpHero[i],true);
			}
		}
		if(lineUpHero.Count==0)
		{
			m_heroTips.SetActive(true);
			m_BattleName.gameObject.SetActive(false);
			m_Qulity = -1;
		}
		else
		{
			int sumFight=0;
			for(int i=0;i<lineUpHero.Count;i++)
			{
				sumFight += lineUpHero[i].combatPower;
			}
			m_Fight.text = sumFight.ToString();
		}

		int num=0;
		// When the last pick is cancelled, the filter is dropped and every unapplied hero is shown
		// again.
		if(lineUpHero.Count==0)
		{
			for(int i=0;i<mOwnherInfoList.Count;i++)
			{
				mOwnherInfoList[i].gameObject.SetActive(false);
			}
			for(int i=0;i<listHero.Count;i++)
			{
				if(IsNoContainHeroId(listHero[i].heroId))
				{
					mOwnherInfoList[num].gameObject.SetActive(true);
					mOwnherInfoList[num].SetData(listHero[i],m_Index,false);
					num++;
				}
				
			}
			m_Table.repositionNow=true;
			m_ScrollView.ResetPosition();
		}
	}

	/// <summary>
	/// Drops the picks and returns every icon to the pool, so the next ShowApplyInfo rebuilds the
	/// list.
	/// </summary>
	private void RestApplyData()
	{
		lineUpHero.Clear();

		for(int i=0;i<mOwnherInfoList.Count;i++)
		{
			PoolManager.instrance.RecycleResource(mOwnherInfoList[i].gameObject);
			mOwnherInfoList[i]=null;
		}
		mOwnherInfoList.Clear();
	}
	

	public bool FullApply()
	{
		// Three is the number of slots the panel holds.
		if(lineUpHero.Count==3)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	public void ShowMsgTips(GameObject go,bool ispress)
	{
		if(ispress)
		{
			// The coroutine is started and stopped by name, so a release within 0.15 s stops it
			// before any tip appears.
			StartCoroutine("CheckLongPress");
		}
		else
		{
			StopCoroutine("CheckLongPress");
			GameManager.instrance.HideTip(ref UIManager.msgTipsObj);
		}
		
	}
	
	IEnumerator CheckLongPress()
	{
		yield return new WaitForSeconds(0.15f);
		// With no pick a general tip is shown; otherwise the band name is formatted into another
		// template.
		if(m_Qulity == -1)
		{
			UIManager.instance.ShowMsgTips(XMLManager.GetContentDSTplt(1614), "UI_SingMsgTipsPanel");
		}
		else
		{
			string quality=null;
			if(0<m_Qulity &&m_Qulity<3)
			{
				quality = XMLManager.GetContentDSTplt(1622);
			}else if(2<m_Qulity &&m_Qulity<5)
			{
				quality = XMLManager.GetContentDSTplt(1623);
			}
			else
			{
				quality = XMLManager.GetContentDSTplt(1624);
			}
			UIManager.instance.ShowMsgTips(string.Format(XMLManager.GetContentDSTplt(1625),quality), "UI_SingMsgTipsPanel");
		}
		
		// Toggling the tip object off and on runs its OnDisable and OnEnable again.
		UIManager.msgTipsObj.SetActive(false);
		UIManager.msgTipsObj.SetActive(true);
		
		
	}
}
