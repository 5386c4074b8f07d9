/*
 * Shows one pending application in the guild panel, with agree and refuse buttons and a
 * click-through to the job dialog. UnionPanel calls SetInfo, which stores the applicant's id and
 * message for the handlers.
 */
using UnityEngine;
using selvavel.proto.message;

public class UnionApplyItem : MonoBehaviour
{
	UISprite m_bg;
	UILabel m_name;
	UILabel m_lv;
	UILabel m_fight;
	UILabel vipLv;
	GameObject agree;
	GameObject refuse;
	int playerId;
	UnionPanel unionPanel;
	GangApplyInfoMsg m_getInfo;

	void Awake()
	{
		m_bg = transform.FindChild("Bg").GetComponent<UISprite>();
		m_name = transform.FindChild("Name").GetComponent<UILabel>();
		m_lv = transform.FindChild("Lv").GetComponent<UILabel>();
		m_fight = transform.FindChild("Fight").GetComponent<UILabel>();
 		vipLv = transform.FindChild("VIPLv").GetComponent<UILabel>();
		UIEventListener.Get(transform.FindChild("Refuse").gameObject).onClick = RefuseApply;
		UIEventListener.Get(transform.FindChild("Agree").gameObject).onClick = AgreeApply;
		UIEventListener.Get(m_bg.gameObject).onClick = ShowChangeJob;
	}

	public void SetInfo(int index,GangApplyInfoMsg info,UnionPanel uPanel)
	{
		m_getInfo = info;
		unionPanel = uPanel;
		m_bg.spriteName = index % 2 == 0 ? "union_black_bg" : "union_black_bg2";
		m_name.text = info.nickName;
		playerId = info.playerId;
		m_lv.text = info.level.ToString();
		m_fight.text = info.power.ToString();
		vipLv.text = info.vip.ToString();
		gameObject.SetActive(true);
	}

	void AgreeApply(GameObject go)
	{
		Debug.Log("展示变化职位");
		TcpSend.ReqGangAgree(playerId, 0);
	}

	void RefuseApply(GameObject go)
	{
		Debug.Log("展示变化职位");
		// Sends 1 to refuse (0 agrees), then asks whichever View is UIManager's last panel to
		// refresh with type 5 and the applicant's id.
		TcpSend.ReqGangAgree(playerId, 1);
		UIManager.instance.m_lastPanel.GetComponent<View>().RefreshPage(5,playerId);
	}

	void ShowChangeJob(GameObject go)
	{
		// ShowGangJob takes a member record, so one is built from the application with job 0 and
		// only the id, name, level and power filled.
		UnionPlayerInfo tempInfo = new UnionPlayerInfo();
		tempInfo.playerId = playerId;
		tempInfo.nickName = m_getInfo.nickName;
		tempInfo.job = 0;
		tempInfo.level = m_getInfo.level;
		tempInfo.power = m_getInfo.power;
		unionPanel.ShowGangJob(transform.position, tempInfo);
	}

}
