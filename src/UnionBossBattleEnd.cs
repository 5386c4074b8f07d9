/*
 * Shows the result screen after a guild boss fight and sends the player back to the guild or into
 * another attempt. Awake wires the buttons and subscribes DoKillAgain to the Action_BossEndKill
 * notification. SetBattleEndUI picks the win or lose layout from a result code. Leaving and the
 * notification both return this object to the pool.
 */
using UnityEngine;

public class UnionBossBattleEnd : MonoBehaviour {
	GameObject m_LoseObj;
	GameObject m_WinObj;
	UILabel m_EndTips;
	GameObject m_Loseback;
	GameObject m_LoseAgain;
	GameObject m_SureBtn;
	int m_Resoult;
    GameObject m_TimerOutBtn;

    UILabel getLabel;

	void Awake () {
        m_LoseObj = transform.FindChild("Panel/Lose").gameObject;
        m_WinObj = transform.FindChild("Panel/Win").gameObject;
        m_EndTips = transform.FindChild("Panel/Result").GetComponent<UILabel>();
        m_Loseback = transform.FindChild("Panel/Lose/Back").gameObject;
        m_LoseAgain = transform.FindChild("Panel/Lose/Again").gameObject;
        m_TimerOutBtn = transform.FindChild("Panel/Lose/TimerOutBack").gameObject;
        m_SureBtn = transform.FindChild("Panel/Win/SureBtn").gameObject;
        getLabel = transform.FindChild("Panel/Win/GetLabel").GetComponent<UILabel>();

       UIEventListener.Get(m_Loseback).onClick = DoEnterUnion;
       UIEventListener.Get(m_SureBtn).onClick = DoEnterUnion;
       UIEventListener.Get(m_TimerOutBtn).onClick = DoEnterUnion;
       UIEventListener.Get(m_LoseAgain).onClick = DoKillBossAgain;
       NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_BossEndKill), DoKillAgain);
	}

	public void SetBattleEndUI(int resoult)
	{
        if (null != GameManager.instrance.audioSource)
        {
            GameManager.instrance.audioSource.Stop();
        }

		m_Resoult = resoult;
        // Codes 2 and 3 are wins: the reward label shows the cash of the boss entry for the
        // current instanceId, and the tip uses text 1405 or 1419 respectively.
        if (resoult == 2 || resoult == 3)
        {
            m_WinObj.SetActive(true);
            m_LoseObj.SetActive(false);
            getLabel.gameObject.SetActive(true);
            var gangBossData = XMLManager.GetGangBoss(GameManager.instrance.instanceId);
            ComTool.SetReplaceLabel(getLabel, 1744, gangBossData.cash);
            GameManager.instrance.PlaySound("Pveshengli");
            if (resoult == 2)
            {
                m_EndTips.text = XMLManager.GetContentDSTplt(1405);
            }
            else if (resoult == 3)
            {
                m_EndTips.text = XMLManager.GetContentDSTplt(1419);
            }
            return;
        }
        m_WinObj.SetActive(false);
        m_LoseObj.SetActive(true);
		GameManager.instrance.PlaySound("Pveshibai");
        // Code 4 hides back and retry and leaves only the timeout button; every other non-win code
        // shows back and retry with text 1406.
        if (m_Resoult == 4)
        {
            m_Loseback.SetActive(false);
            m_LoseAgain.SetActive(false);
            m_EndTips.text = XMLManager.GetContentDSTplt(1407);
            m_TimerOutBtn.SetActive(true);
        }
        else
        {
            m_Loseback.SetActive(true);
            m_LoseAgain.SetActive(true);
            m_EndTips.text = XMLManager.GetContentDSTplt(1406);
            m_TimerOutBtn.SetActive(false);
        }
	}
	
	void DoEnterUnion(GameObject btn)
	{
        NGUITools.StopSound();
        // Clears the pending view switch and sets fightChoose to 1 before the loading scene
        // starts, then recycles this screen.
        GameManager.instrance.switchId = SwitchView.None;

        GameManager.instrance.fightChoose = 1;

        GameManager.instrance.JumpScene(GameState.Loading);
		PoolManager.instrance.RecycleResource (gameObject);
	}

    void DoKillBossAgain(GameObject btn)
    {
        // Once unionBossCreateDate is earlier than the server time, a retry is refused with text
        // 1417 in battle. Otherwise unionBossCutHp is set to 0 and a new battle is requested, and
        // this screen stays until Action_BossEndKill triggers DoKillAgain.
        if (GameManager.instrance.unionBossCreateDate < GameManager.uInfo.sysCurrentTime)
        {
            GameManager.instrance.HideTip(ref GameManager.m_flyTextObj);
            BattleControl.instrance.CreateFlyTextInBattle(XMLManager.GetContentDSTplt(1417));
            return;
        }
        GameManager.instrance.unionBossCutHp = 0;
        TcpSend.ReqGangBossBattle(GameManager.instrance.unionBossId);
    }

    public void DoKillAgain(params object[] args)
    {
        PoolManager.instrance.RecycleResource(gameObject);
    }
}
