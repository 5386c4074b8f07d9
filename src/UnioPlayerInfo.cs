/*
 * Fills one member row of the guild panel and handles its leave button and its click-through to
 * the job dialog. UnionPanel supplies the row index, the member data and itself through SetInfo.
 * SetInfo must run before any click, because both handlers read the stored member and panel.
 */
using UnityEngine;

public class UnioPlayerInfo : MonoBehaviour
{
	UISprite m_bg;
	UILabel m_name;
	UILabel m_job;
	UILabel m_lv;
	UILabel m_fight;
	UILabel m_Contribute;
	UILabel m_PVPnum;
	UILabel m_state;
	GameObject m_exitBtn;
	UnionPlayerInfo m_playerInfo;
	UnionPanel unionPanel;

	void Awake()
	{
		m_bg = transform.FindChild("Bg").GetComponent<UISprite>();
		m_name = transform.FindChild("Name").GetComponent<UILabel>();
		m_job = transform.FindChild("Job").GetComponent<UILabel>();
		m_lv = transform.FindChild("Lv").GetComponent<UILabel>();
		m_fight = transform.FindChild("Fight").GetComponent<UILabel>();
		m_Contribute = transform.FindChild("Contribute").GetComponent<UILabel>();
		m_PVPnum = transform.FindChild("PVPNum").GetComponent<UILabel>();
		m_state = transform.FindChild("State").GetComponent<UILabel>();
		m_exitBtn = transform.FindChild("Exit").gameObject;
		UIEventListener.Get(m_bg.gameObject).onClick = ShowChangeJob;
		UIEventListener.Get(m_exitBtn.gameObject).onClick = DoExitUnion;
	}

	public void SetInfo(int index,UnionPlayerInfo info,UnionPanel uPanel)
	{
		unionPanel = uPanel;
		m_playerInfo = info;
		// The local player's row gets its own background and the exit button; other rows alternate
		// backgrounds by index and show the time since logout instead.
		if (info.playerId == GameManager.uInfo.playerId)
		{
			m_bg.spriteName = "union_player_self_bg";
		}
		else
		{
			m_bg.spriteName = index % 2 == 0 ? "union_black_bg" : "union_black_bg2";
		}
		m_name.text = info.nickName;
		// Job text ids start at 1307, so job 1 reads text 1308.
		m_job.text = XMLManager.GetContentDSTplt(1307 + info.job);
		m_lv.text = info.level.ToString();
		m_fight.text = info.power.ToString();
		m_Contribute.text = info.totalContribute.ToString();
		m_PVPnum.text = info.pvpScore.ToString();
		gameObject.SetActive(true);
		if (GameManager.uInfo.playerId == info.playerId)
		{
			m_exitBtn.SetActive(true);
			m_state.enabled = false;
		}
		else
		{
			m_exitBtn.SetActive(false);
			m_state.enabled = true;
			m_state.text = CaculateLeaveTime(info.logoutTime);
		}
	}

    void DoExitUnion(GameObject go)
    {
        UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1273), ExitUnion);
    }

    private void ExitUnion()
    {
        // A member with job 1 may leave only while the member count is 1; otherwise message 1501
        // is shown and nothing is sent.
        if (m_playerInfo.job == 1)
        {
            if (unionPanel.gangInfo.menberNum != 1)
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1501));
            }
            else
            {
                TcpSend.ReqGangQuit();
            }
        }
        else
        {
            TcpSend.ReqGangQuit();
        }
    }

	/// <summary>
	/// A logoutTime of 0 gives text 1306. Otherwise the gap to the current server time is divided
	/// by 3600: 1800 gives "&lt;1", 7200 gives 2 with text 994, and 90000 gives 25, shown as 25 /
	/// 24 = 1 with text 3156.
	/// </summary>
	string CaculateLeaveTime(long lastTime)
	{
		string str;
		string word = XMLManager.GetContentDSTplt(1307);
		if (lastTime == 0)
		{
			str = XMLManager.GetContentDSTplt(1306);
		}
		else
		{
			long min = (GameManager.uInfo.sysCurrentTime - lastTime) / 3600;
			if (min < 1)
			{
				str = word + "<1" + XMLManager.GetContentDSTplt(994);
			}
			else if (min < 24)
			{
				str = word + min + XMLManager.GetContentDSTplt(994);
			}
			else
			{
				str = word + min / 24 + XMLManager.GetContentDSTplt(3156);
			}
		}
		return str;
	}

	void ShowChangeJob(GameObject go)
	{
		unionPanel.ShowGangJob(transform.position, m_playerInfo);
	}
}
