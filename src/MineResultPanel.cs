/*
 * Shows the outcome of a battle that ends on either a Win or a Lose subtree. Init picks the
 * subtree from BattleManager's state, plays the matching sound, reports the outcome to
 * TalkingData, and sets the label texts. Every button handler sets GameManager.switchId, loads the
 * loading scene, and returns this panel to the pool. The Lose-side buttons each lead to a
 * different view. Init switches the camera effect back to the main-city view whether the player
 * won or lost.
 */
using UnityEngine;

public class MineResultPanel : MonoBehaviour {

	private GameObject resultWin;
	private GameObject resultLose;
	
	private UILabel m_winTips;
	private UILabel m_winDesp;	
	
	private UILabel money;

	private UILabel buttonLab;
	
	void Awake () {
		resultWin = this.transform.FindChild("Win").gameObject;
		resultLose = this.transform.FindChild("Lose").gameObject;
		m_winTips = resultWin.transform.FindChild("Tips").GetComponent<UILabel>();
		m_winDesp = resultWin.transform.FindChild("Result").GetComponent<UILabel>();		
		// The money label exists only when the Tips widget has a Label child. Init writes win_tips
		// into it when mineType is not zero.
		Transform count = m_winTips.transform.FindChild ("Label"); //金钱场合
		if (null != count) {			
			money = count.GetComponent<UILabel> ();
		}
		buttonLab = this.transform.FindChild ("Button/Label").GetComponent<UILabel> ();

		UIEventListener.Get(this.transform.FindChild ("Button").gameObject).onClick = DoBackToUI;	
		UIEventListener.Get(this.transform.FindChild ("CloseBtn").gameObject).onClick = DoBackToUI;	
		UIEventListener.Get(this.transform.FindChild ("Lose/RaiseHero").gameObject).onClick = ClickRaiseHero;	
		UIEventListener.Get(this.transform.FindChild ("Lose/Strengthquip").gameObject).onClick = ClickStrengEquip;	
		UIEventListener.Get(this.transform.FindChild ("Lose/Reembattle").gameObject).onClick = ClickReembattle;	
		UIEventListener.Get(this.transform.FindChild ("Lose/RaisArmy").gameObject).onClick = ClickRaiseArmy;	
		UIEventListener.Get(this.transform.FindChild ("Lose/RaisOtcSkill").gameObject).onClick = ClickRaiseOtcSkill;	
	}
	
	/// <summary>
	/// Init should run after Awake, because it uses the cached labels and subtrees.
	/// </summary>
	public void Init(string win_tips, string win_desp, int mineType){
		GameManager.instrance.audioSource.Stop ();

		// Default button text. A non-zero mineType replaces it, and instance 103 puts it back.
		buttonLab.text = XMLManager.GetContentDSTplt (4541);  //返回城镇

	    // Only the Lose state shows the loss view. Every other battle state is treated as a win.
	    if(BattleManager.instrance.state == BattleState.Lose)
	    {
		    GameManager.instrance.PlaySound("Pvpshibai");	
		    resultWin.gameObject.SetActive(false);
		    resultLose.gameObject.SetActive(true);
			TalkingDataManager.instance.FailedBattle (GameManager.instrance.instanceType, GameManager.instrance.instanceId, "挑战失败");
	    }else{
			GameManager.instrance.PlaySound("Pvpshengli");	
			m_winDesp.text = win_desp;
			// A mineType of 0 puts win_tips in the tips label. Any other value puts it in the
			// money label instead.
			if(mineType==0){
				m_winTips.text = win_tips;
			}else{
				money.text = win_tips;
				buttonLab.text = XMLManager.GetContentDSTplt (2023);  //继续掠夺
			}

		    resultLose.gameObject.SetActive(false);
		    resultWin.gameObject.SetActive(true);
			TalkingDataManager.instance.CompletedBattle (GameManager.instrance.instanceType, GameManager.instrance.instanceId);

			// Instance 103 moves the tips label to a fixed position.
			if(GameManager.instrance.instanceId == 103){
				Vector3 pos = new Vector3(-110f, -264, 0f);
				m_winTips.transform.localPosition = pos;
				buttonLab.text = XMLManager.GetContentDSTplt (4541);  //返回城镇
			}
	    }
		GuideManager.instance.GuideCamSwitch (true, CamEffectType.BattleCameEffec); //切换主城
	}

	/// <summary>
	/// switchId must be set before JumpScene so the loading scene knows which view to open.
	/// </summary>
	private void DoBackToUI(GameObject obj) {
		GameManager.instrance.switchId = SwitchView.Back;
		GameManager.instrance.JumpScene(GameState.Loading);
		PoolManager.instrance.RecycleResource(this.gameObject, false);
	}

	private void ClickRaiseHero(GameObject obj){
		GameManager.instrance.switchId = SwitchView.RaiseHero;
		GameManager.instrance.JumpScene(GameState.Loading);
		PoolManager.instrance.RecycleResource(this.gameObject, false);
	}

	private void ClickStrengEquip(GameObject obj){
		GameManager.instrance.switchId = SwitchView.StrengEquip;
		GameManager.instrance.JumpScene(GameState.Loading);
		PoolManager.instrance.RecycleResource(this.gameObject, false);
	}

	private void ClickReembattle(GameObject obj){
		GameManager.instrance.switchId = SwitchView.eembattle;
		GameManager.instrance.JumpScene(GameState.Loading);
		PoolManager.instrance.RecycleResource(this.gameObject, false);
	}

	/// <summary>
	/// Raise-army and skill-panel exits also stop NGUI sounds before leaving.
	/// </summary>
	private void ClickRaiseArmy(GameObject obj){
		NGUITools.StopSound ();
		GameManager.instrance.switchId = SwitchView.RaiseArmy;
		GameManager.instrance.JumpScene(GameState.Loading);
		PoolManager.instrance.RecycleResource(this.gameObject, false);
	}

	private void ClickRaiseOtcSkill(GameObject obj){
		NGUITools.StopSound ();
		GameManager.instrance.switchId = SwitchView.SkillPanel;
		GameManager.instrance.JumpScene(GameState.Loading);
		PoolManager.instrance.RecycleResource(this.gameObject, false);
	}
}
