/*
 * Shows one ladder challenge target with its hero model. It decides from the player's VIP level
 * and fight capacity whether the target can be swept. SetInfo records the target id and a numeric
 * state that DoSweep later branches on. When a point is available, DoChallege fills the lineup
 * dialog in attack mode for that id.
 */
using UnityEngine;
using selvavel;
using selvavel.proto.message;

public class LadderPlayerMsg : MonoBehaviour 
{
	private UILabel m_playerNammeLab;
	private Transform m_modelParent;
	private GameObject m_modelGo;
	private UILabel m_rankLab;
	private UILabel m_powerLab;
	private UILabel m_gangNameLab;

	private int m_playerId;
	private UISprite m_sweepBtn;
	private UISprite m_challegeBtn;

	private Vector3 m_sweepBtnPos;

	/// <summary>
	/// 1 means the VIP level is enough but the target is too strong to sweep. 2 means the VIP level
	/// is below the configured value. 3 means a sweep is allowed.
	/// </summary>
	private int m_state;

	private bool m_hasPoint;
	private System.Action m_noPointAction;
	
	public GameObject m_adjustPanel;//阵形
	public LadderAdjustView adjustView;//阵形显示

    void Awake()
	{
		m_playerNammeLab = transform.FindChild("Name").GetComponent<UILabel>();
		m_modelParent = transform.FindChild("Model");
		m_rankLab = transform.FindChild("Rank").GetComponent<UILabel>();
		m_powerLab = transform.FindChild("Power").GetComponent<UILabel>();
		m_gangNameLab = transform.FindChild("GangName").GetComponent<UILabel>();

		m_sweepBtn = transform.FindChild("SweepBtn").GetComponent<UISprite>();
		m_challegeBtn = transform.FindChild("ChallegeBtn").GetComponent<UISprite>();

		// Sweep button position taken from the prefab at Awake, restored when a later SetInfo goes
		// back to the two-button layout.
		m_sweepBtnPos = m_sweepBtn.transform.localPosition;

		UIEventListener.Get(m_challegeBtn.gameObject).onClick = DoChallege;
		UIEventListener.Get(transform.FindChild("Bg").gameObject).onClick = DoShowPlayerMsg;
		UIEventListener.Get(m_sweepBtn.gameObject).onClick = DoSweep;
	}

	public void SetInfo(ChallengeTargetMsg msg,bool has_point,System.Action action)
	{
		m_playerId = msg.playerId;
		m_hasPoint = has_point;
		m_noPointAction = action;

		m_playerNammeLab.text = msg.playerName;
		m_rankLab.text = msg.rank.ToString();
		m_powerLab.text = msg.power.ToString();

		if(!string.IsNullOrEmpty(msg.gangName))
		{
			m_gangNameLab.enabled = true;
			m_gangNameLab.text = XMLManager.GetContentDSTplt(1416) +" : "+msg.gangName;
		}
		else
		{
			m_gangNameLab.enabled = false;
		}

		// The previous target's model is returned to the pool before the new one is loaded, so at
		// most one model sits under the Model parent.
		if(null!=m_modelGo)
		{
			PoolManager.instrance.RecycleResource(m_modelGo,false);
			m_modelGo = null;
		}

		m_modelGo = PoolManager.instrance.GetResource(XMLManager.GetHeroTplt(msg.heroId).model_pic,m_modelParent,LayerMask.NameToLayer("UI"));

		if(GameManager.uInfo.vipLv>=int.Parse(GameManager.ReceivedConfig["LadderArenaSweepNeedVip"]))
		{
			// The config value is treated as per-mille of the player's capacity, and dividing by
			// 1000f keeps the fraction. E.g. 800 with capacity 10000 gives 8000, so a target with
			// power 7999 can be swept.
			if(msg.power<GameManager.uInfo.fightCapacity*(int.Parse(GameManager.ReceivedConfig["LadderArenaSweepNeedCapacity"])/1000f))
			{
				m_state = 3;
				m_challegeBtn.gameObject.SetActive(false);
				Vector3 pos = m_sweepBtn.transform.localPosition;
				// With the challenge button hidden, the sweep button is centred at x 0.
				pos.x = 0;
				m_sweepBtn.transform.localPosition = pos;
				m_sweepBtn.color = Color.white;
			}
			else
			{
				m_state = 1;
				m_challegeBtn.gameObject.SetActive(true);
				m_sweepBtn.transform.localPosition = m_sweepBtnPos;
				m_sweepBtn.color = Color.black;
			}
		}
		else
		{
			//VIP不足，显示VIP
			m_state = 2;
			// Only the tint changes here. The button layout keeps whatever an earlier SetInfo set.
			m_sweepBtn.color = Color.black;
		}
	}

	void DoSweep(GameObject go)
	{
		if(m_state==1)
		{
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(2027));
		}
		else if(m_state==2)
		{
			Debugger.Log("VIP界面","#00ff00");
			UIManager.instance.ShowButtonTips(string.Format(XMLManager.GetContentDSTplt(2028),GameManager.ReceivedConfig["LadderArenaSweepNeedVip"]),()=>{
                UIManager.instance.SetState(UIState.UI_RechargePanel);

                if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                {
                    UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                }           
            });
		}
		else
		{
			// State 3 settles the battle directly through the shared battle info with the target
			// set, rather than requesting battle data.
			GameManager.m_newladderBattleInfo.targetId = m_playerId;
			GameManager.m_newladderBattleInfo.battleType = 0;
			TcpSend.ReqSettleBattleMsg(GameManager.m_newladderBattleInfo,1,1,0);
		}
	}

	void DoChallege(GameObject go)
	{
		if(!m_hasPoint)
		{
			if(m_noPointAction!=null)
			{
				m_noPointAction();
			}

			return;
		}

        // Mode 2 shows the attack and change buttons and stores the id for them. The panel is
        // activated only after being filled.
        adjustView.setInfo(2, m_playerId);
        m_adjustPanel.SetActive(true);
    }

	void DoShowPlayerMsg(GameObject go)
	{
		UIManager.instance.ShowPlayerMsg(m_playerId,2);
	}

	public void UpdatePoint(bool has_point)
	{
		m_hasPoint = has_point;
	}
}
