/*
 * Drives a leaderboard screen with six tabs, each tab sprite named Bg1 to Bg6 and paired with its
 * own RankRefresh panel. Awake keys the panels by the tab GameObject names and routes every tab
 * click to ShowPanel. ShowPanel moves the selected look and m_lastTagName to the clicked tab. It
 * then either sends TcpSend.ReqRankInfo or raises Action_RefreshRank at once. RefreshPanel handles
 * that event while the view is enabled and fills the labels and the panel from GameManager's
 * RankMyDic and RankDic, using the int key from getType. m_lastTagName is the shared current-tab
 * state that every method reads.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 排行榜界面.
/// </summary>
public class RankView : View {

	UISprite m_rank_lvbtn;
	UISprite m_rank_fightbtn;
	UISprite m_copybtn;
	UISprite m_copterbtn;
	UISprite m_arenabtn;
	UISprite m_ladderbtn;
	
	UILabel m_curValue;
	UILabel m_myrank;
	
	GameObject m_lastTagName;
	
	RankRefresh m_lvPanel;
	RankRefresh m_fightPanel;
	RankRefresh m_copyPanel;
	RankRefresh m_copterPanel;
	RankRefresh m_arenaPanel;
	RankRefresh m_ladderPanel;

	/// <summary>
	/// Maps each tab name to an int; the switch in RefreshPanel assigns the same pairs to yin.
	/// </summary>
	private static Dictionary<string,int> s_dic = new Dictionary<string, int>(){//等级
		{"Bg1",129},
		{"Bg2",1285},
		{"Bg3",1286},
		{"Bg4",1287},
		{"Bg5",1288},
		{"Bg6",922},
	};
	
	/// <summary>
	/// Maps each tab name to an int; the switch in RefreshPanel assigns the same pairs to er,
	/// including 1293 for both Bg5 and Bg6.
	/// </summary>
	private static Dictionary<string,int> s_lastvalue= new Dictionary<string, int>(){//等级
		{"Bg1",1289},
		{"Bg2",1669},
		{"Bg3",1291},
		{"Bg4",1292},
		{"Bg5",1293},
		{"Bg6",1293},
	};
	
	
	/// <summary>
	/// Filled in Awake, keyed by tab GameObject name, so the tab names must be unique or Add
	/// throws.
	/// </summary>
	Dictionary<string,RankRefresh> panelDic = new Dictionary<string, RankRefresh> ();

	void Awake()
	{
		
		m_rank_lvbtn = transform.FindChild("LeftPanel/TagPanel/Tag/Rank_Lv/Bg1").GetComponent<UISprite> ();
		m_rank_fightbtn = transform.FindChild ("LeftPanel/TagPanel/Tag/Rank_Fight/Bg2").GetComponent<UISprite>();
		m_copybtn = transform.FindChild ("LeftPanel/TagPanel/Tag/Rank_Copy/Bg3").GetComponent<UISprite>();
		m_copterbtn = transform.FindChild ("LeftPanel/TagPanel/Tag/Rank_Copter/Bg4").GetComponent<UISprite>();
		m_arenabtn = transform.FindChild ("LeftPanel/TagPanel/Tag/Rank_Arena/Bg5").GetComponent<UISprite>();
		m_ladderbtn = transform.FindChild ("LeftPanel/TagPanel/Tag/Rank_Ladder/Bg6").GetComponent<UISprite>();
		
		m_curValue = transform.FindChild("RightPanel/CurValue").GetComponent<UILabel>();//你自己的值
		m_myrank = transform.FindChild("RightPanel/CurRank").GetComponent<UILabel>();
			
		m_lvPanel = transform.FindChild("RightPanel/Panel/Rank_LvPanel").GetComponent<RankRefresh>();
		m_fightPanel = transform.FindChild ("RightPanel/Panel/Rank_FightPanel").GetComponent<RankRefresh>();
		m_copyPanel = transform.FindChild ("RightPanel/Panel/Rank_CopyPanel").GetComponent<RankRefresh>();
		m_copterPanel = transform.FindChild ("RightPanel/Panel/Rank_CopterPanel").GetComponent<RankRefresh>();
		m_arenaPanel = transform.FindChild ("RightPanel/Panel/Rank_ArenaPanel").GetComponent<RankRefresh>();
		m_ladderPanel = transform.FindChild ("RightPanel/Panel/Rank_LadderPanel").GetComponent<RankRefresh>();
		
		
		panelDic.Clear();
		
		panelDic.Add(m_rank_lvbtn.gameObject.name,m_lvPanel);
		panelDic.Add(m_rank_fightbtn.gameObject.name,m_fightPanel);
		panelDic.Add(m_copybtn.gameObject.name,m_copyPanel);
		panelDic.Add(m_copterbtn.gameObject.name,m_copterPanel);
		panelDic.Add(m_arenabtn.gameObject.name,m_arenaPanel);
		panelDic.Add(m_ladderbtn.gameObject.name,m_ladderPanel);
		
		UIEventListener.Get(m_rank_lvbtn.gameObject).onClick = ShowPanel;
		UIEventListener.Get(m_rank_fightbtn.gameObject).onClick = ShowPanel;
		UIEventListener.Get(m_copybtn.gameObject).onClick = ShowPanel;
		UIEventListener.Get(m_copterbtn.gameObject).onClick = ShowPanel;
		UIEventListener.Get(m_arenabtn.gameObject).onClick = ShowPanel;
		UIEventListener.Get(m_ladderbtn.gameObject).onClick = ShowPanel;
	}

	void OnEnable()
	{
		NotifyManager.AddEventHandle (System.Enum.GetName (typeof(FunctionAction), FunctionAction.Action_RefreshRank), RefreshPanel);//监听刷新消息
	}

	void OnDisable()
	{
		// Expects ShowPanel to have set m_lastTagName; hides that tab's panel and restores its
		// unselected sprite, and clearing the field makes the next InitPage fall back to the Bg1
		// tab.
		panelDic[m_lastTagName.name].gameObject.SetActive(false);

		m_lastTagName.GetComponent<UIButton>().normalSprite = "active_left_unchoose";
		m_lastTagName.GetComponent<UISprite>().MakePixelPerfect();
		m_lastTagName = null;

		NotifyManager.RemoveEventHandle (System.Enum.GetName (typeof(FunctionAction), FunctionAction.Action_RefreshRank), RefreshPanel);//监听刷新消息
	}

	/// <summary> 
	///  用作页面界面初始化 覆写View界面
	/// </summary>
	public override void InitPage ()
	{
		// With no tab remembered, opens the level tab (Bg1); otherwise re-runs ShowPanel on the
		// remembered tab, which takes the same-tab branch.
		if(null == m_lastTagName)
		{
			ShowPanel(m_rank_lvbtn.gameObject);
		}
		else
		{
			ShowPanel(m_lastTagName);
		}
	}

	/// <summary>
	/// 刷新排名信息
	/// </summary>
	/// <param name="args">Arguments.</param>
	void RefreshPanel(params object[] args)
	{
		// With no personal entry for the current tab's type, it only shows a fly text and leaves
		// both labels and the panel unchanged.
		if(!GameManager.instrance.RankMyDic.ContainsKey(getType(m_lastTagName.name)))
		{
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(6130));
			return ;
		}
		// Rank below 100 is formatted into the text, e.g. myRank 42 gives template 1294 with 42.
		// Otherwise, a zero myValue picks 1298 and any other value picks 1295.
		if(GameManager.instrance.RankMyDic[getType(m_lastTagName.name)].myRank < 100) 
		{
			m_myrank.text = string.Format(XMLManager.GetContentDSTplt(1294), GameManager.instrance.RankMyDic[getType(m_lastTagName.name)].myRank);
		}
		else if(GameManager.instrance.RankMyDic[getType(m_lastTagName.name)].myValue == 0)
		{
			m_myrank.text = XMLManager.GetContentDSTplt(1298);
		}
		else
		{
			m_myrank.text = XMLManager.GetContentDSTplt(1295);
		}
		
		int yin = 0;
		int er = 0;
		// Picks two text/template ids per tab: er formats the player's own value below, yin is
		// handed to the panel's RefreshPanel; an unknown name leaves both at 0.
		switch (m_lastTagName.name)
		{
			case "Bg1":
				yin = 129;
				er = 1289;
			break;
			case "Bg2":
				yin = 1285;
				er = 1669;
			break;
			case "Bg3":
				yin = 1286;
				er = 1291;
				break;
			case "Bg4":
				yin = 1287;
				er = 1292;
			break;
			case "Bg5":
				yin = 1288;
				er = 1293;
			break;
			case "Bg6":
				yin = 922;
				er = 1293;
			break;
		}
		
			
		m_curValue.text = string.Format(XMLManager.GetContentDSTplt(er),GameManager.instrance.RankMyDic[getType(m_lastTagName.name)].myValue);
		panelDic[m_lastTagName.name].gameObject.SetActive(true);
		// Indexes RankDic directly, so an entry for this type must exist whenever RankMyDic has
		// one.
		panelDic[m_lastTagName.name].RefreshPanel(yin,GameManager.instrance.RankDic[getType(m_lastTagName.name)].Count,getType(m_lastTagName.name));
	}

	/// <summary>
	/// Shows the panel.
	/// </summary>
	/// <param name="go">Tag key值.</param>
	void ShowPanel(GameObject go)
	{
		// The first selection sends a request without checking or updating the panel's openTime.
		if(null == m_lastTagName)
		{
			m_lastTagName = go;
			go.GetComponent<UIButton>().normalSprite = "active_left_choose";
			go.GetComponent<UISprite>().MakePixelPerfect();
			TcpSend.ReqRankInfo(getType(m_lastTagName.name));//发送请求排行信息
		}
		else
		{
			if(m_lastTagName == go)//说明点击的是同一个类型界面
			{
				// Re-clicking the selected tab only re-requests after 300 have passed since the
				// panel's openTime; otherwise it does nothing.
				if(GameManager.uInfo.sysCurrentTime - panelDic[m_lastTagName.name].openTime >= 300)
				{
					panelDic[m_lastTagName.name].openTime = GameManager.uInfo.sysCurrentTime;
					Debug.Log("发送请求刷新");
					TcpSend.ReqRankInfo(getType(m_lastTagName.name));//发送请求排行信息
				}
				return ;
			}
			// Switching tabs resets the old tab's sprite and hides its panel before the new tab is
			// marked.
			m_lastTagName.GetComponent<UIButton>().normalSprite = "active_left_unchoose";
			m_lastTagName.GetComponent<UISprite>().MakePixelPerfect();
			panelDic[m_lastTagName.name].gameObject.SetActive(false);

			m_lastTagName = go;
			go.GetComponent<UIButton>().normalSprite = "active_left_choose";
			go.GetComponent<UISprite>().MakePixelPerfect();
			// E.g. openTime 1000 and current time 1250 gives 250 < 300, so no request is sent and
			// the refresh event redraws from the cached data instead.
			if(GameManager.uInfo.sysCurrentTime - panelDic[m_lastTagName.name].openTime >= 300)
			{
				panelDic[m_lastTagName.name].openTime = GameManager.uInfo.sysCurrentTime;
				Debug.Log("发送请求刷新");
				TcpSend.ReqRankInfo(getType(m_lastTagName.name));//发送请求排行信息
			}
			else
			{
				NotifyManager.RaiseEventHandle (System.Enum.GetName (typeof(FunctionAction), FunctionAction.Action_RefreshRank));//监听刷新消息
			}
		}
	}

	int getType(string name)
	{
		// Names outside Bg1 to Bg6 fall back to RankGoodsType.Level.
		int sid = (int)RankGoodsType.Level;
		switch (name)
		{
			case "Bg1":
				sid = (int)RankGoodsType.Level;
				break;
			case "Bg2":
				sid = (int)RankGoodsType.Fight;
				break;
			case "Bg3":
				sid = (int)RankGoodsType.Stage;
			break;
			case "Bg4":
			//排名-天降横财已修改为中心服排名
				sid = (int)RankGoodsType.ZXKF_NorCopter;
			break;
			case "Bg5":
				sid = (int)RankGoodsType.Arena;
			break;
			case "Bg6":
				sid = (int)RankGoodsType.LF9Copter;
			break;
		}
		return sid;
	}
}
