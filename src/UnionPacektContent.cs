/*
 * Shows a union red packet's claim record. Awake caches child widgets by path and wires the close
 * button and the grid's reposition callback. SetInfo fills the header, the caller's own reward and
 * a pooled list of claimer rows. Setting repositionNow makes the grid lay out again, which then
 * calls ResetPosition.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 工会红包领取记录
/// </summary>
public class UnionPacektContent : MonoBehaviour {

	private UILabel m_title;
	private UILabel m_emptyTips;
	private UILabel m_stateDesc;
	private UISprite m_rewardIcon;
	private UILabel m_rewardNum;

	private UIScrollView m_playerScrollView;		// 玩家列表
	private UIGrid m_playerItemGrid;
	/// <summary>
	/// Pooled rows kept across SetInfo calls for reuse, so active row i always shows awards[i].
	/// </summary>
	private List<UnionPlayerPacket> m_itemList = new List<UnionPlayerPacket>();


	void Awake() {
		m_title = this.transform.FindChild("Name").GetComponent<UILabel>();
		m_emptyTips = this.transform.FindChild("EmptyTips").GetComponent<UILabel>();
		m_stateDesc = this.transform.FindChild("StateDesc").GetComponent<UILabel>();
		m_rewardIcon = this.transform.FindChild("MyReward").GetComponent<UISprite>();
		m_rewardNum = m_rewardIcon.transform.FindChild("Num").GetComponent<UILabel>();

		m_playerScrollView = this.transform.FindChild("PlayerList").GetComponent<UIScrollView>();
		m_playerItemGrid = m_playerScrollView.transform.FindChild("Grid").GetComponent<UIGrid>();
		// The grid calls this after each layout, so the scroll view returns to its start when the
		// rows change.
		m_playerItemGrid.onReposition = ResetPosition;

		UIEventListener.Get(this.transform.FindChild("CloseBtn").gameObject).onClick = ClosePanel;
	}

	/// <summary>
	/// 设置信息
	/// </summary>
	/// <param name="info">Info.</param>
	public void SetInfo(selvavel.proto.message.ResGangEnvelopeAwardMsg info) {
        ComTool.SetReplaceLabel(m_title, 1319, info.envelope.sender, info.envelope.charge);
        m_stateDesc.text = string.Format(XMLManager.GetContentDSTplt(1321), info.envelope.num, info.envelope.total, info.envelope.totoalMoney);
		// Envelope type 4 appends template 746 and any other type appends 747.
		m_stateDesc.text += info.envelope.type == 4 ? XMLManager.GetContentDSTplt(746) : XMLManager.GetContentDSTplt(747);

        // info.type 0 means nothing was claimed. Type 4 shows the gold sprite and any other
        // nonzero type shows the diamond sprite.
        if (info.type == 0) { // 未领取
			m_rewardIcon.gameObject.SetActive(false);
			m_emptyTips.enabled = true;
		} else {
			m_emptyTips.enabled = false;
			m_rewardIcon.gameObject.SetActive(true);
			if (info.type == 4) { // 金币
				m_rewardIcon.spriteName = "common_gold2";
			} else {
				m_rewardIcon.spriteName = "common_diamond2";
			}
			m_rewardNum.text = info.num.ToString();
		}

		// 红包记录
		for (int i = 0; i < info.awards.Count; i++) {
			// For example, 3 awards with 5 pooled rows reuses rows 0 to 2 and hides rows 3 and 4.
			// 7 awards would instead take rows 5 and 6 from the pool.
			if (i >= m_itemList.Count) {
				GameObject go = PoolManager.instrance.GetResource("UI_PlayerRedPacket", m_playerItemGrid.transform, -1);
				m_itemList.Add(go.GetComponent<UnionPlayerPacket>());
			} else if (!m_itemList[i].gameObject.activeSelf) {
				m_itemList[i].gameObject.SetActive(true);
			}
			m_itemList[i].SetInfo(info.awards[i].name, info.awards[i].num, (RewardType)info.awards[i].type);
        }
        if (info.awards.Count < m_itemList.Count) { // 隐藏多余数据
            for (int i = info.awards.Count; i < m_itemList.Count; i++) {
                m_itemList[i].gameObject.SetActive(false);
            }
        }
		m_playerItemGrid.repositionNow = true;
	}

	// 重置位置
	void ResetPosition() {
		m_playerScrollView.ResetPosition();
	}

	void ClosePanel(GameObject obj) {
		// Only hides the panel, and the pooled rows stay in m_itemList.
		this.gameObject.SetActive(false);
	}
}
