/*
 * Shows one row of the ladder enemy list. SetInfo copies an enemy message into the labels and
 * stores the player id, the point flag and a fallback action. The two click handlers read that
 * state to open the player's info or to start a ladder battle.
 */
using UnityEngine;
using selvavel.proto.message;

public class LadderEnemyItem : MonoBehaviour
{
	private UISprite m_icon;
	private UILabel m_level;
	private UILabel m_name;
	private UILabel m_power;
	private UILabel m_vip;
	private UILabel m_score;
	private UILabel m_playerTotalScore;
	
	private int m_playerId;
	private bool m_hasPoint;
	private System.Action m_noPointAction;

	void Awake()
	{
		m_icon = transform.FindChild("PlayerMsg/Icon").GetComponent<UISprite>();
		m_level = transform.FindChild("PlayerMsg/Level").GetComponent<UILabel>();
		m_name = transform.FindChild("PlayerMsg/Name").GetComponent<UILabel>();
		m_power = transform.FindChild("PlayerMsg/Power").GetComponent<UILabel>();
		m_vip = transform.FindChild("PlayerMsg/VIP").GetComponent<UILabel>();
		m_playerTotalScore = transform.FindChild("PlayerMsg/TotalScore").GetComponent<UILabel>();
		m_score = transform.FindChild("Score").GetComponent<UILabel>();

		UIEventListener.Get(m_icon.gameObject).onClick = DoShowPlayerMsg;
		UIEventListener.Get(transform.FindChild("Button").gameObject).onClick = DoChallegeEnemy;
	}

	public void SetInfo(EnemyInfoMsg msg,bool has_point,System.Action action)
	{
		m_playerId = msg.playerId;
		m_hasPoint = has_point;
		m_noPointAction = action;
		m_icon.spriteName = msg.icon;
		m_level.text = "Lv "+msg.lv;
		m_name.text = msg.playerName;
		m_power.text = msg.power.ToString();
		m_vip.text = "VIP"+msg.vipLv;
		// The score change is shown with a leading minus sign, e.g. changeScore 15 displays "-15".
		m_score.text = "-"+msg.changeScore;
		m_playerTotalScore.text = msg.score.ToString();
	}

	void DoShowPlayerMsg(GameObject go)
	{
		UIManager.instance.ShowPlayerMsg(m_playerId,2);
	}

	void DoChallegeEnemy(GameObject go)
	{
		// Without a point, the battle request is skipped and the optional callback passed to
		// SetInfo runs instead.
		if(!m_hasPoint)
		{
			if(m_noPointAction!=null)
			{
				m_noPointAction();
			}

			return;
		}

		GameManager.enter_fight_state = FightType.NewLadder;
		GameManager.instrance.PlaySound("Zhandou");
		TcpSend.ReqLadderBattleData(m_playerId,1);
	}

	/// <summary>
	/// Lets the owning panel refresh the flag without rebuilding the row.
	/// </summary>
	public void UpdatePoint(bool has_point)
	{
		m_hasPoint = has_point;
	}
}
