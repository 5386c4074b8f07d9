/*
 * Shows one row with a player name, a reward amount and a reward icon, using the children cached
 * in Awake.
 */
using UnityEngine;

public class UnionPlayerPacket : MonoBehaviour {

	UILabel m_playerName;					//玩家名称
	UISprite m_rewardIcon;					//奖励图标
	UILabel m_num;							//奖励数量

	private void Awake(){
		m_playerName = transform.FindChild ("Name").GetComponent<UILabel> ();
		m_rewardIcon = transform.FindChild ("Icon").GetComponent<UISprite> ();
		m_num = transform.FindChild ("Num").GetComponent<UILabel> ();
	}
	
	public void SetInfo(string player_name,int num,RewardType type){

		m_playerName.text = player_name;
		m_num.text = num.ToString ();
		if (type == RewardType.Gold) {
			m_rewardIcon.spriteName = "common_gold";
		} else {
			m_rewardIcon.spriteName = "common_diamond";
		}
		// Non-Gold types get the diamond sprite; the native size is applied first, then scaled to
		// 60%.
		m_rewardIcon.MakePixelPerfect();
		m_rewardIcon.transform.localScale = new Vector3 (0.6f, 0.6f, 1.0f);
	}
}
