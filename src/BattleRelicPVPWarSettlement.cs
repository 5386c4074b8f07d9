/*
 * Shows the result screen after a relic-war PVP battle and leaves it when a back button is
 * pressed. Awake caches the child widgets by path and wires all three back buttons to BackEvent.
 * RelicWarPVPResultShow picks a panel and its text from the message's result code and stores that
 * code. BackEvent later reads the stored code to choose the next view, so RelicWarPVPResultShow
 * has to run before any back click.
 */
using UnityEngine;
using selvavel.proto.message;

public class BattleRelicPVPWarSettlement : MonoBehaviour {

    GameObject m_Win;
    GameObject m_Lose;
    UILabel m_ReslutText;
    GameObject m_OtherLose;
    UILabel m_OtherLostText;
    UILabel m_OtherLostTiltel;
    GameObject m_Mask;
    /// <summary>
    /// Result code from the last message shown; BackEvent reads it to pick the target view, and it
    /// is 0 until a result has been shown.
    /// </summary>
    int m_GetResourt;
    void Awake()
    {
        // FindChild returns null for a missing path, so renaming any of these children makes the
        // GetComponent or gameObject access throw here in Awake.
        m_ReslutText = transform.FindChild("Result").GetComponent<UILabel>();
        m_Mask = transform.FindChild("Mask").gameObject;
        m_Win = transform.FindChild("Win").gameObject;
        m_Lose = transform.FindChild("Lose").gameObject;
        m_OtherLose = transform.FindChild("OtherLose").gameObject;
        m_OtherLostText = transform.FindChild("OtherLose/LoseDesc").GetComponent<UILabel>();
        m_OtherLostTiltel = transform.FindChild("OtherLose/Tiltel").GetComponent<UILabel>();
        // The Win and Lose handlers sit on the Sprite child of each button, while the OtherLose
        // handler sits on the button itself.
        UIEventListener.Get(transform.FindChild("Win/BackBtn/Sprite").gameObject).onClick = BackEvent;
        UIEventListener.Get(transform.FindChild("Lose/BackBtn/Sprite").gameObject).onClick = BackEvent;
        UIEventListener.Get(transform.FindChild("OtherLose/BackBtn").gameObject).onClick = BackEvent;
        
    }

    //战斗结果
    public void RelicWarPVPResultShow(ResRelicwarBattleEndMsg battleEndMsg)
    {
        // Clears the text and hides every panel with the mask on before any branch runs, so a
        // pooled instance shown again keeps nothing from its previous result.
        m_ReslutText.text = string.Empty;
        m_Lose.SetActive(false);
        m_Win.SetActive(false);
        m_OtherLose.SetActive(false);
        m_Mask.SetActive(true);
        m_GetResourt = battleEndMsg.result;
        // Codes 1 and 0 use the Win/Lose panels and the shared result label; codes 3 to 6 use the
        // OtherLose panel and hide the mask; any other code leaves only the mask visible.
        if (battleEndMsg.result == 1)
        {
            m_ReslutText.text = XMLManager.GetContentDSTplt(6022);
            m_Lose.SetActive(false);
            m_Win.SetActive(true);
        }
        else if (battleEndMsg.result == 0)
        {
            m_ReslutText.text = XMLManager.GetContentDSTplt(6023);
            m_Lose.SetActive(true);
            m_Win.SetActive(false);
        }
        else if(battleEndMsg.result == 3)
        {
            // Codes 3, 4 and 5 put playerName into the description template with string.Format.
            m_OtherLose.SetActive(true);
            m_Mask.SetActive(false);
            m_OtherLostTiltel.text = XMLManager.GetContentDSTplt(1634);
            m_OtherLostText.text = string.Format(XMLManager.GetContentDSTplt(1635),battleEndMsg.playerName);
        }
        else if (battleEndMsg.result == 4)
        {
            m_OtherLose.SetActive(true);
            m_Mask.SetActive(false);
            m_OtherLostTiltel.text = XMLManager.GetContentDSTplt(1636);
            m_OtherLostText.text = string.Format(XMLManager.GetContentDSTplt(1631), battleEndMsg.playerName);
        }
        else if (battleEndMsg.result == 5)
        {
            m_OtherLose.SetActive(true);
            m_Mask.SetActive(false);
            m_OtherLostTiltel.text = XMLManager.GetContentDSTplt(1633);
            m_OtherLostText.text = string.Format(XMLManager.GetContentDSTplt(1632), battleEndMsg.playerName);
        }
        else if (battleEndMsg.result == 6)
        {
            // Code 6 shows a fixed description without a player name, and it is the one code that
            // BackEvent sends to the hall.
            m_OtherLostTiltel.text = XMLManager.GetContentDSTplt(1634);
            m_OtherLostText.text = XMLManager.GetContentDSTplt(2175);
            m_OtherLose.SetActive(true);
            m_Mask.SetActive(false);
        }
    }


    /// <summary>
    /// 返回按钮  行为
    /// </summary>
    /// <param name="obj"></param>
    void BackEvent(GameObject obj)
    {
        // Order: stop sounds, choose switchId (6 goes to hall; 0, 1, 3, 4, 5 go to RelicWar), set
        // fightChoose to 1, start the Loading scene, then return this screen to the pool.
        NGUITools.StopSound();
        if (m_GetResourt == 6)
        {
            GameManager.instrance.switchId = SwitchView.hall;
        }
        else
        {
            GameManager.instrance.switchId = SwitchView.RelicWar;
        }
        GameManager.instrance.fightChoose = 1;
        GameManager.instrance.JumpScene(GameState.Loading);
        // The screen goes back to the pool rather than being destroyed, which is why
        // RelicWarPVPResultShow resets every panel on each call.
        PoolManager.instrance.RecycleResource(gameObject, false);
    }
}
