/*
 * Drives the detail panel's single action button for one army. For an unowned army SetInfo hides
 * the button and decides whether it may be summoned; for an owned army it shows the button with
 * one of two labels depending on inLine. UpdateBtnState later switches that label when another
 * unit goes into line. A click either requests activation or opens the squad panel on its army
 * tab.
 */
using UnityEngine;
using System.Collections;

//小兵详细界面
public class ArmyDetailItem : MonoBehaviour
{
	public int m_id;

	ArmyInfo m_info;
	UISprite m_fightBtn;
	UILabel m_fightLable;

	T_base_army_Template m_temp;

	protected BagItemInfo m_bagInfo;
	protected bool m_isSummon = false;
	protected int m_bagNum;
	private void Awake()
	{
		m_fightBtn = this.transform.FindChild("FightBtn").GetComponent<UISprite>();
		m_fightLable = m_fightBtn.transform.FindChild("Label").GetComponent<UILabel>();
		
		UIEventListener.Get(m_fightBtn.gameObject).onClick = DoSummon;
		
	}
	
	public void SetInfo(int id, ArmyInfo info, bool can_levelup)
	{
		StopCoroutine("StartCountTime");
		m_info = info;
		m_id = id;
		m_temp = XMLManager.GetArmyTplt(m_id);
		if (info == null)
		{
			m_fightBtn.gameObject.SetActive(false);
			int limitLv = XMLManager.GetBaseConfigDSTplt("openActivateSoldier").config_value[0];
			if(GameManager.uInfo.level < limitLv){
				m_isSummon = false;
			}
			else {
				m_bagInfo = UIManager.instance.FindNumFromBag(m_temp.need_item);
				// A missing bag entry counts as zero cards.
				m_bagNum = (m_bagInfo == null ) ? 0 : m_bagInfo.num;

				if (m_bagNum < GlobelManager.MAX_ARMY_NEED_CARD_NUM) {  //未达到兵种激活卡数量，无法召唤
					m_isSummon = false;
				} else {
					m_isSummon = true;
				}
			}
		}
		else
		{
			m_isSummon = false;
			m_fightBtn.gameObject.SetActive(true);
			if (m_info.inLine == 1)
			{
				ComTool.SetLabel(m_fightLable, 413);
				m_fightBtn.color = Color.white;
			}
			else
			{
				ComTool.SetLabel(m_fightLable, 414);
				bool isCanLvUp = true;
				m_fightBtn.color = isCanLvUp ? Color.white : Color.black;
			}
		}


	}

	public void UpdateBtnState(int up_uid)
	{
		if(m_info == null)  
			return;
		// Any uid other than this army's marks it out of line. This writes into the ArmyInfo
		// passed to SetInfo, so the caller's object changes too.
		if (up_uid != m_info.uId)
		{
			m_info.inLine = 0;
			ComTool.SetLabel(m_fightLable, 414);
			m_fightBtn.color = Color.white;
		}
		else
		{
			ComTool.SetLabel(m_fightLable, 413);
			m_fightBtn.color = Color.white;
		}
	}

	public void UpdateLevelState()
	{
		if(m_info == null)  
			return;
		StopCoroutine("StartCountTime");
	}

	IEnumerator StartCountTime()
	{
		 // Counts armyLvTime down by frame time and stores it back each frame. The modulo test
		 // holds for every frame within a whole-minute second, for example all frames while i is
		 // between 120 and 121, so UpdateTime may fire several times.
		 for(float i = m_info.armyLvTime; i > 0; i -= Time.deltaTime)
		{
			m_info.armyLvTime = i;
			if((int)(i)%60 == 0)
			{
				NotifyManager.RaiseEventHandle("UpdateTime", i);
			}
			yield return i;
		}
	}

	void DoSummon(GameObject go)
	{
		// Summon is chosen only when SetInfo found the army unowned, the player level had reached
		// the unlock level, and the card count had reached MAX_ARMY_NEED_CARD_NUM.
		if (m_isSummon)
		{
			Debugger.Log("召唤小兵", "#00ff00");
			TcpSend.RequestArmyActivate(m_id);
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(758));
		}
		else
		{
			//布阵
			Debugger.Log("布阵界面", "#00ff00");
			UIManager.instance.m_squadState = SquadState.Normal;
			UIManager.instance.SetState(UIState.UI_SquadPanel, false);
			UIManager.instance.m_lastPanel.GetComponent<SquadView>().SetTag(SquadTag.Army);
		}
	}
}
