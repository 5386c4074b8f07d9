/*
 * Shows the win or lose panel after a team battle and leaves for another view when the background
 * is tapped. Awake caches the Win and Lose panels and their labels and binds the Bg click, so it
 * must run before ShowBattleEndInfo is called. ShowBattleEndInfo picks one outcome, first from
 * GameManager.TeamRoomState and then from the settle message's result code. It sets which panel is
 * active, the sound and the label texts. BackEvent uses the same TeamRoomState to choose the next
 * view, enters the Loading state and returns this object to the pool.
 */
using UnityEngine;

/// <summary>
/// Team battle result UI down
/// </summary>
public class TeamBattleResultView : MonoBehaviour {

    private GameObject m_BackBtn;

    private GameObject m_Lose;
    private GameObject m_Win;

    private UILabel m_LostDesc;
    private UILabel m_WineDesc;

    private int m_GetResourt;

    private UILabel m_tip2;

    void Awake()
    {
        m_Lose = transform.FindChild("Lose").gameObject;
        m_Win = transform.FindChild("Win").gameObject;
        m_LostDesc = transform.FindChild("Lose/LoseDesc").GetComponent<UILabel>();
        m_WineDesc = transform.FindChild("Win/WineDesc").GetComponent<UILabel>();
        m_tip2 = transform.FindChild("Tip2").GetComponent<UILabel>();
        // The whole Bg child acts as the back control: any tap on it runs BackEvent.
        UIEventListener.Get(transform.FindChild("Bg").gameObject).onClick = BackEvent;
    }

    /// <summary>
    /// Show battle end UI 
    /// </summary>
    /// <param name="battleEndMsg"> team battle end info</param>
    public void ShowBattleEndInfo(selvavel.proto.message.ResTeamSettleMsg battleEndMsg)
    {
        // Stops the track already playing on GameManager's audio source before the outcome sound
        // starts; the null check skips this when no source is set.
        if (null != GameManager.instrance.audioSource)
        {
            GameManager.instrance.audioSource.Stop();
        }

        // TeamRoomState is tested before the message's result code, so states 2 and 3 take
        // priority over any result value; e.g. state 3 with result 1 still shows the lose panel.
        if (GameManager.TeamRoomState == 2)  //The enemy is defeated
        {
            GameManager.instrance.PlaySound("Pveshengli");    
            m_Lose.SetActive(false);
            m_Win.SetActive(true);
            m_WineDesc.text = XMLManager.GetContentDSTplt(2143);
            m_tip2.text = XMLManager.GetContentDSTplt(2117);
        }
        else if (GameManager.TeamRoomState == 3)  ///Give up by myself
        {
            // Rounds 1 and 2 have their own text; every other round value, including 0 or 5, falls
            // through to the last branch.
            if (GameManager.teamMapInfo.round == 1)
            {
                m_LostDesc.text = XMLManager.GetContentDSTplt(2106);
            }
            else if (GameManager.teamMapInfo.round == 2)
            {
                m_LostDesc.text = XMLManager.GetContentDSTplt(2144);
            }
            else
            {
                m_LostDesc.text = XMLManager.GetContentDSTplt(2165);
            }
            GameManager.instrance.PlaySound("Pveshibai");
            m_tip2.text = XMLManager.GetContentDSTplt(2117);
            m_Lose.SetActive(true);
            m_Win.SetActive(false);
        }
        else if (battleEndMsg.result == 6)  ///Breaking the united front by friend
        { 
            GameManager.instrance.PlaySound("Pveshibai");
            m_LostDesc.text = XMLManager.GetContentDSTplt(2145);
            m_tip2.text = XMLManager.GetContentDSTplt(2117);
            m_Lose.SetActive(true);
            m_Win.SetActive(false);
        }
        else if (battleEndMsg.result == 1)///Friendly defeat the enemy
        {
            GameManager.instrance.PlaySound("Pveshengli");
            m_Lose.SetActive(false);
            m_Win.SetActive(true);
            // Both branches pass hurt as the format argument; they differ only in the template,
            // and the first is used when hurt is exactly 0.
            if (0 == battleEndMsg.hurt)
            {
                m_WineDesc.text = string.Format(XMLManager.GetContentDSTplt(2116),battleEndMsg.hurt); //BossHp is 0 or   Not Hurt
            }
            else
            {
                m_WineDesc.text = string.Format(XMLManager.GetContentDSTplt(2100), battleEndMsg.hurt);
            }
            m_tip2.text = XMLManager.GetContentDSTplt(2163);
        }
        else if (battleEndMsg.result == 2 || battleEndMsg.result == 3)  ///Friendly success finish the round
        { 
            // Results 2 and 3 share the win panel, the sound and the tip text, and differ only in
            // the description.
            GameManager.instrance.PlaySound("Pveshengli");
            m_Lose.SetActive(false);
            m_Win.SetActive(true);
            if (battleEndMsg.result == 2)
            {
               
               m_WineDesc.text = XMLManager.GetContentDSTplt(2101);
            }
            else
            {
                m_WineDesc.text = XMLManager.GetContentDSTplt(2123);
            }
            m_tip2.text = XMLManager.GetContentDSTplt(2163);
        }
        else if (battleEndMsg.result == 4)  ///Friendly Fail Round
        {
            // A result not handled here (such as 0, 5 or 7) with TeamRoomState not 2 or 3 changes
            // nothing, so the panels and labels keep whatever they showed before.
            GameManager.instrance.PlaySound("Pveshibai");
            m_LostDesc.text = XMLManager.GetContentDSTplt(2102);
            m_Lose.SetActive(true);
            m_Win.SetActive(false);
            m_tip2.text = XMLManager.GetContentDSTplt(2163);
        }
    }

    /// <summary>
    /// The callback function of back btn
    /// </summary>
    private void BackEvent(GameObject obj)
    {
        // Stops sounds played through NGUITools before the scene jump.
        NGUITools.StopSound();
        //2为胜利   3投降
        if (GameManager.TeamRoomState == 2 || GameManager.TeamRoomState == 3 || GameManager.TeamRoomState == 4)
        {
            //Return to the battle end UI
            GameManager.instrance.switchId = SwitchView.TeamEndPanel;
        }
        else
        {
            //Return to the team map UI
            GameManager.instrance.switchId = SwitchView.TeamMapPanel;
        }
        // Both GameManager fields are set before JumpScene, so they already hold the new values
        // when the Loading state is entered.
        GameManager.instrance.fightChoose = 1;
        GameManager.instrance.JumpScene(GameState.Loading);

        PoolManager.instrance.RecycleResource(gameObject, false);
    }

}
