/*
 * Renders one row of the ladder ranking and handles its single action button. SetInfo highlights
 * the player's own row and hides its button, then picks a rank icon or label and fills in the
 * player details. It also computes a state from VIP level and target power. That state sets the
 * button label and, in DoChallegePlayer, decides whether a click settles a sweep or requests
 * battle data.
 */
using UnityEngine;
using selvavel.proto.message;

public class LadderRankItem : MonoBehaviour 
{
	private UISprite m_rankIcon;
	private UILabel m_rankLab;
	
	private UISprite m_playerIcon;
	private UILabel m_playerLv;
	private UILabel m_playerName;
	private UILabel m_playerPower;
	private UILabel m_playerVipLv;
	private UILabel m_playerScore;
	
	private GameObject m_button;
	private UILabel m_tips;
	private UISprite m_bg;
	private UILabel m_btnLab;
	
	private int m_playerId;
	private bool m_hasPoint;
	private System.Action m_noPointAction;
	
	/// <summary>
	/// Same values as in LadderPlayerMsg: 1 means the target is too strong, 2 means the VIP level
	/// is too low, and 3 means a sweep is allowed.
	/// </summary>
	private int m_state;

	void Awake()
	{
		m_rankIcon = transform.FindChild("RankIcon").GetComponent<UISprite>();
		m_rankLab = transform.FindChild("RankLab").GetComponent<UILabel>();
		
		m_playerIcon = transform.FindChild("PlayerMsg/Icon").GetComponent<UISprite>();
		m_playerLv = transform.FindChild("PlayerMsg/Level").GetComponent<UILabel>();
		m_playerName = transform.FindChild("PlayerMsg/Name").GetComponent<UILabel>();
		m_playerPower = transform.FindChild("PlayerMsg/Power").GetComponent<UILabel>();
		m_playerVipLv = transform.FindChild("PlayerMsg/VIP").GetComponent<UILabel>();
		m_playerScore = transform.FindChild("Score").GetComponent<UILabel>();
		
		m_button = transform.FindChild("Button").gameObject;
		m_btnLab = m_button.transform.FindChild("Label").GetComponent<UILabel>();
		m_tips = transform.FindChild("Tips").GetComponent<UILabel>();
		m_bg = transform.FindChild("Bg").GetComponent<UISprite>();
		
		UIEventListener.Get(m_button).onClick = DoChallegePlayer;
		UIEventListener.Get(m_playerIcon.gameObject).onClick = DoShowPlayerMsg;
	}
	
	public void SetInfo(RankInfoMsg msg,bool has_point,System.Action action,int index)
	{
		m_playerId = msg.playerId;
		m_hasPoint = has_point;
		m_noPointAction = action;
		
		if(GameManager.uInfo.playerId==m_playerId)
		{
			m_tips.enabled = true;
			m_button.SetActive(false);
			m_bg.spriteName = "common_blue_bg";
		}
		else
		{
			m_tips.enabled = false;
			m_button.SetActive(true);
			// Other players' rows alternate backgrounds by index parity, while the player's own
			// row always uses the blue background.
			m_bg.spriteName = "common_black_bg" + (index % 2 == 0 ? "" : "2");
		}
		
		// Ranks 1 to 3 map to the sprites copter_rank_1 to copter_rank_3. Higher ranks show the
		// number as text.
		if(msg.rank<=3)
		{
			m_rankIcon.enabled = true;
			m_rankLab.enabled = false;
			m_rankIcon.spriteName = "copter_rank_" +msg.rank;
		}
		else
		{
			m_rankIcon.enabled = false;
			m_rankLab.enabled = true;
			m_rankLab.text = msg.rank.ToString();
		}
		
		
		m_playerIcon.spriteName = msg.headIcon;
		m_playerLv.text = "Lv "+msg.level;
		m_playerName.text = msg.name;
		m_playerPower.text = msg.power.ToString();
		
		// A VIP level of 0 leaves the label empty instead of showing "VIP0".
		if(msg.vip==0)
		{
			m_playerVipLv.text = string.Empty;
		}
		else
		{
			m_playerVipLv.text = "VIP"+msg.vip;
		}
		
		
		m_playerScore.text = msg.value.ToString();
		
		
		if(GameManager.uInfo.vipLv>=int.Parse(GameManager.ReceivedConfig["LadderArenaSweepNeedVip"]))
		{
			// Uses the same per-mille threshold as LadderPlayerMsg. E.g. 800 with capacity 5000
			// makes targets below power 4000 sweepable.
			if(msg.power<GameManager.uInfo.fightCapacity*(int.Parse(GameManager.ReceivedConfig["LadderArenaSweepNeedCapacity"])/1000f))
			{
				m_state = 3;
				m_btnLab.text = XMLManager.GetContentDSTplt(3858);
				m_btnLab.color = Color.yellow;
			}
			else
			{
				m_state = 1;
				m_btnLab.text = XMLManager.GetContentDSTplt(4387);
				m_btnLab.color = Color.white;
			}
		}
		else
		{
			//VIP不足，显示VIP
			m_state = 2;
			// State 2 shows the same white label as state 1. Only state 3 gets the yellow label.
			m_btnLab.text = XMLManager.GetContentDSTplt(4387);
			m_btnLab.color = Color.white;
		}
		
	}
	
	void DoChallegePlayer(GameObject go)
	{
		if(!m_hasPoint)
		{
			if(m_noPointAction!=null)
			{
				m_noPointAction();
			}
			
			return;
		}

		// State 3 settles directly through the shared battle info. States 1 and 2 both request
		// battle data and set up a ladder fight.
		if(m_state==3)
		{
			GameManager.m_newladderBattleInfo.targetId = m_playerId;
			GameManager.m_newladderBattleInfo.battleType = 0;
			TcpSend.ReqSettleBattleMsg(GameManager.m_newladderBattleInfo,1,1,1);
		}
		else
		{
			GameManager.enter_fight_state = FightType.NewLadder;
			GameManager.instrance.PlaySound("Zhandou");
			TcpSend.ReqLadderBattleData(m_playerId,2);
		}
	}
	
	void DoShowPlayerMsg(GameObject go)
	{
		UIManager.instance.ShowPlayerMsg(m_playerId,2);
	}
	
	/// <summary>
	/// Refreshes the point flag without resetting the rest of the row.
	/// </summary>
	public void UpdatePoint(bool has_point)
	{
		m_hasPoint = has_point;
	}
}
