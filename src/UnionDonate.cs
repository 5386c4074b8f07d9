/*
 * Runs the guild donation panel, where the player donates gold or diamonds. Awake caches the
 * widgets, wires the three buttons and reads the donation limits and cost settings from config, so
 * it must run before SetInfo. SetInfo plays the open tweens, stores today's donation counts and
 * works out and shows each cost. The donate handlers check the limit and the balance against those
 * stored values and only then send a request. Closing rewinds both tweens and raises the close
 * event.
 */
using UnityEngine;

public class UnionDonate : MonoBehaviour {
	private UISprite m_goldBtn;
	private UILabel m_goldBtnLab;
	private UISprite m_diamondBtn;
	private UILabel m_diamondBtnLab;
	private UILabel m_needGoldLab;
	private UILabel m_needDiamondLab;
	private int m_needGold;
	private int m_needDiamond;
	/// <summary>
	/// Upper bounds on the gold and diamond counts. A count equal to or above its bound greys the
	/// button and blocks the donation.
	/// </summary>
	private int m_maxGodlTimes;
	private int m_maxDiamondTimes;
	private int m_curGoldTimes;
	private int m_curDiamondTimes;
	/// <summary>
	/// Each cost is base plus grow times the donations already made. These four values are read
	/// once in Awake.
	/// </summary>
	private int m_baseGoldCost;
	private int m_addGoldCost;
	private int m_baseDiamondCost;
	private int m_addDiamondCost;
	private TweenScale m_center;
	private TweenAlpha m_mask;

	#region 回调
	private static System.Action tm;
	private static System.Action tn;
	#endregion

	void Awake(){

		m_goldBtn = transform.FindChild ("Center/Gold/Button").GetComponent<UISprite> ();
		m_goldBtnLab = m_goldBtn.transform.FindChild ("Label").GetComponent<UILabel> ();
		m_diamondBtn = transform.FindChild ("Center/Diamond/Button").GetComponent<UISprite> ();
		m_diamondBtnLab = m_diamondBtn.transform.FindChild ("Label").GetComponent<UILabel> ();
		m_needGoldLab = transform.FindChild ("Center/Gold/needNum/Num").GetComponent<UILabel> ();
		m_needDiamondLab = transform.FindChild ("Center/Diamond/needNum/Num").GetComponent<UILabel> ();
		m_center = transform.Find ("Center").GetComponent<TweenScale>();
		m_mask = transform.Find ("Mask").GetComponent<TweenAlpha>();

		UIEventListener.Get (m_goldBtn.gameObject).onClick = DonateGold;
		UIEventListener.Get (m_diamondBtn.gameObject).onClick = DonateDiamond;
		UIEventListener.Get (transform.FindChild ("Center/CloseBtn").gameObject).onClick = ClickClose;

		m_maxGodlTimes = XMLManager.GetBaseConfigDSTplt("gangContributionCash").config_value [0];
		m_maxDiamondTimes = XMLManager.GetBaseConfigDSTplt("gangContributionDiamond").config_value [0];
		m_baseGoldCost = XMLManager.GetBaseConfigDSTplt("gangContributionCashCost").config_value [0];
		m_addGoldCost = XMLManager.GetBaseConfigDSTplt("gangContributionCashCostGrow").config_value [0];
		m_baseDiamondCost = XMLManager.GetBaseConfigDSTplt("gangContributionDiamondCost").config_value [0];
		m_addDiamondCost = XMLManager.GetBaseConfigDSTplt("gangContributionDiamondCostGrow").config_value [0];

		// Both the gold row and the diamond row read the same config entry. Element 1 goes into
		// each zijin label and element 0 into each gongxian label, each with a leading plus sign.
		transform.FindChild ("Center/Gold/zijin").GetComponent<UILabel> ().text = "+" + XMLManager.GetBaseConfigDSTplt ("gangcontribution2Cash").config_value [1];
		transform.FindChild ("Center/Gold/gongxian").GetComponent<UILabel> ().text = "+" + XMLManager.GetBaseConfigDSTplt ("gangcontribution2Cash").config_value [0];
		transform.FindChild ("Center/Diamond/zijin").GetComponent<UILabel> ().text = "+" + XMLManager.GetBaseConfigDSTplt("gangcontribution2Cash").config_value [1];
		transform.FindChild ("Center/Diamond/gongxian").GetComponent<UILabel> ().text = "+" + XMLManager.GetBaseConfigDSTplt("gangcontribution2Cash").config_value [0];
	}
    
	/// <summary>
	/// 传入当前贡献次数
	/// </summary>
	public void SetInfo(int gold_num, int diamond_num){
		m_center.PlayForward ();
		m_mask.PlayForward ();
		m_curGoldTimes = gold_num;
		m_curDiamondTimes = diamond_num;
		// With base 100, grow 50 and gold_num 2, the next gold donation costs 100 + 2 × 50 = 200.
		m_needGold = m_baseGoldCost + gold_num * m_addGoldCost;
		m_needDiamond = m_baseDiamondCost + diamond_num * m_addDiamondCost;
		m_needGoldLab.text = m_needGold.ToString ();
		m_needDiamondLab.text = m_needDiamond.ToString ();
		// Content 1326 is a format string filled with the cost. Content 746 or 747 is appended
		// after it.
		m_goldBtnLab.text = string.Format(XMLManager.GetContentDSTplt(1326), m_needGold) + XMLManager.GetContentDSTplt(746);
		m_diamondBtnLab.text = string.Format(XMLManager.GetContentDSTplt(1326), m_needDiamond) + XMLManager.GetContentDSTplt(747);
		// The button is tinted black when the player cannot afford the cost or has reached the
		// limit. Otherwise it is white. The click handlers do their own checks and do not rely on
		// this colour.
		m_goldBtn.color = (GameManager.uInfo.gold < m_needGold) || gold_num >= m_maxGodlTimes ? Color.black : Color.white;
		m_diamondBtn.color = (GameManager.uInfo.diamond < m_needDiamond) || diamond_num >= m_maxDiamondTimes ? Color.black : Color.white;
	}

	void DonateGold(GameObject obj){
		// The limit is checked before the balance, so a player at the limit gets the fly text even
		// if they could afford the cost. These stored counts and costs change only when SetInfo is
		// called again.
		if (m_curGoldTimes >= m_maxGodlTimes) {
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1327));
		}
		else if (GameManager.uInfo.gold < m_needGold) {
			// The callback opens the hall's add-gold interface and then raises the close event for
			// the guild sub-panel.
			UIManager.instance.ShowButtonTips (XMLManager.GetContentDSTplt(707), delegate {
				UIManager.instance.hallView.DoOpenInterface(UIManager.instance.hallView.m_AddGoldBtn);
				NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CloseGangSecondUI));
			},string.Empty,string.Empty,string.Empty,true);
		}
		else {
			// Argument 1 marks a gold donation, and DonateDiamond sends 2.
			TcpSend.ReqContribution(1);
		}
	}

	void DonateDiamond(GameObject obj){
		if (m_curDiamondTimes >= m_maxDiamondTimes) {
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1327));
		}
		else if (GameManager.uInfo.diamond < m_needDiamond) {
			UIManager.instance.ShowButtonTips (XMLManager.GetContentDSTplt(1163), delegate {
				NotifyManager.RaiseEventHandle (System.Enum.GetName (typeof(FunctionAction), FunctionAction.Action_CloseGangSecondUI));
				// The callback closes the guild sub-panel and opens the recharge panel. If the
				// last panel has a RechargeView, it sets that view's entry target to 0.
				UIManager.instance.SetState (UIState.UI_RechargePanel, false);
				if (UIManager.instance.m_lastPanel.GetComponent<RechargeView> ()) {
					UIManager.instance.m_lastPanel.GetComponent<RechargeView> ().SetEnterTaget (0);
				}
			},string.Empty,string.Empty,string.Empty,true);
		}
		else {
			TcpSend.ReqContribution(2);
		}
	}

	void ClickClose(GameObject obj){
		// Rewinding both tweens lets the next SetInfo call play the opening animation from the
		// start.
		m_center.ResetToBeginning ();
		m_mask.ResetToBeginning ();
		NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CloseGangSecondUI));
	}
}
