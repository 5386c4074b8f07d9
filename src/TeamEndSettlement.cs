/*
 * Shows the final team settlement text and leaves the team flow when the background is tapped.
 * Awake caches the two labels and binds the Bg click. ShowBattleEndInfo picks the texts from
 * GameManager.TeamRoomState and, for state 3, from the current round. BackEvent clears the team
 * chat history and acts further only while the UI state is the team map panel.
 */
using UnityEngine;

/// <summary>
/// Team End Settlement
/// </summary>
public class TeamEndSettlement : MonoBehaviour {

    private UILabel m_desc;

    private UILabel m_tip2;

    void Awake()
    {
        m_desc = transform.FindChild("Desc").GetComponent<UILabel>();
        m_tip2 = transform.FindChild("Tip2").GetComponent<UILabel>();
        UIEventListener.Get(transform.FindChild("Bg").gameObject).onClick = BackEvent;
    }

    /// <summary>
    /// Get info to show
    /// </summary>
    public void ShowBattleEndInfo()
    {
        // Any state other than 2 or 3 falls through to the last branch.
        if (GameManager.TeamRoomState == 2)  //In result of的enemy is defeated
        {
          
            m_desc.text = XMLManager.GetContentDSTplt(2143);
            m_tip2.text = XMLManager.GetContentDSTplt(2117);
        }
        else if (GameManager.TeamRoomState == 3)//Give up by by myself
        {
            // Here round 1 takes tip text 2163, while rounds 2 and above take 2117.
            if (GameManager.teamMapInfo.round == 1)
            {
                m_desc.text = XMLManager.GetContentDSTplt(2106);
                m_tip2.text = XMLManager.GetContentDSTplt(2163);
            }
            else if (GameManager.teamMapInfo.round == 2)
            {
                m_desc.text = XMLManager.GetContentDSTplt(2144);
                m_tip2.text = XMLManager.GetContentDSTplt(2117);
            }
            else
            {
                m_desc.text = XMLManager.GetContentDSTplt(2165);
                m_tip2.text = XMLManager.GetContentDSTplt(2117);
            }
        }
        else
        {
            m_desc.text = XMLManager.GetContentDSTplt(2145);
            m_tip2.text = XMLManager.GetContentDSTplt(2117);
        }
    }

    /// <summary>
    /// Reaction of back button
    /// </summary>
    private void BackEvent(GameObject obj)
    {
        // The chat history is cleared on every tap, even when the state check below fails and the
        // panel stays open.
        GameManager.instrance.ChatTeamList.Clear();
        //返回组队房间
        if (UIManager.instance.uiState == UIState.UI_TeamMapPanel)
        {
            // Round 1 goes back through the hall view; later rounds reset the back-state list to
            // the city panel and switch to the team end panel.
            if (GameManager.teamMapInfo.round == 1)
            {
                HallView.instance.DoBack(null);
            }
            else
            {
                UIManager.instance.lastStateList.Clear();
                UIManager.instance.SetLastStateList(UIState.UI_Citypanel);
                UIManager.instance.SetState(UIState.UI_TeamEndPanel, false);
            }
            // Recycled only inside the team map branch; in any other UI state, this object stays
            // active.
            PoolManager.instrance.RecycleResource(gameObject, false);
        }   
    }
 
}
