/*
 * Shows the ladder battle result. SetLadderResult switches between the win and lose effect and
 * text, fills in prestige and integral, clears the stored ladder result, plays the panel
 * animation, and stops the battle's spawner area and morale gain. The quit button clears delegates
 * and loads the ladder view through the loading scene.
 */
using UnityEngine;

public class LadderResultPanel : MonoBehaviour {

	private UILabel m_result;
	
	private UISprite m_resultBg;

	private UILabel m_prestige;

	private UILabel m_integral;

	private GameObject m_winEffect;

	private GameObject m_loseEffect;
	
	void Awake() {
		m_result = this.transform.FindChild ("Result").GetComponent<UILabel> ();
		m_resultBg = m_result.transform.FindChild ("Bg").GetComponent<UISprite> ();
		
		m_prestige = this.transform.FindChild ("Middle/prestige").GetComponent<UILabel> ();
		m_integral = this.transform.FindChild ("Middle/integral").GetComponent<UILabel> ();

		m_winEffect = this.transform.FindChild ("Win_Effect").gameObject;
		m_loseEffect = this.transform.FindChild ("Lose_Effect").gameObject;

		UIEventListener.Get (this.transform.FindChild ("QuitBtn").gameObject).onClick = DoEnterHall;
	}

	public void SetLadderResult(int result, int prestige, int integral) {
		GameManager.instrance.audioSource.Stop ();

		// Result codes 0, 3 and 5 count as a loss, and every other value is shown as a win.
		if (result == 0 || result == 3 || result == 5) { //失败
			m_winEffect.SetActive(false);
			m_loseEffect.SetActive(true);
			m_result.text = XMLManager.GetContentDSTplt(976);
			m_resultBg.color = Color.black;
		}
		else { //胜利
			m_loseEffect.SetActive(false);
			m_winEffect.SetActive(true);
			m_result.text = XMLManager.GetContentDSTplt(975);
			m_resultBg.color = Color.white;
		}

		m_prestige.text = prestige.ToString ();
		m_integral.text = integral.ToString ();

		// Set to −1 once this result has been shown.
		BattleManager.LadderResult.result = -1;

		this.animation.Play ();
		
		if (BattleManager.m_armyAreaObj != null) { //销毁
			BattleManager.m_armyAreaObj.GetComponent<SpawnerAreaControl> ().SetRecyclemArmyArea ();
		}

		BattleControl.instrance.battleView.StopAddMorale ();

	}

	/// <summary>
	/// Game delegates are cleared before the scene jump.
	/// </summary>
	private void DoEnterHall(GameObject go) {
		MyBattleTool.ClearAllGameDelegate ();
		
		GameManager.instrance.switchId = SwitchView.Ladder;
		GameManager.instrance.JumpScene(GameState.Loading);
	}

}
