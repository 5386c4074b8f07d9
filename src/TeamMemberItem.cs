/*
 * Fills one row of a team's member list from a TeamMenberInfo and makes the row's single button
 * kick or quit, depending on who is viewing. Awake caches the child labels and binds the button,
 * so Init must run after Awake. Init chooses the leader/member title, the button caption and
 * whether the button shows, by comparing the row's job and playerId with GameManager.isTeamCreator
 * and the local player's id. It also records the row's flag object name in
 * GameManager.teamMemberFlagList under the playerId. leftFun then sends TcpSend.ReqTeamRoomQuit or
 * ReqTeamRoomTick for the stored playerId.
 */
using UnityEngine;

public class TeamMemberItem : MonoBehaviour
{

    private UILabel laderName;
    private UILabel m_name;
    private UILabel lv;
    private UILabel vip;
    private UILabel combat;

    private UILabel state;
    private UILabel unionName;
    private GameObject btn;
    private UILabel btnName;
    private GameObject m_flag;

    [HideInInspector]
    public int playerId;

    private void Awake()
    {
        laderName = transform.FindChild("LaderName").GetComponent<UILabel>();
        m_name = transform.FindChild("Name").GetComponent<UILabel>();
        lv = transform.FindChild("Lv").GetComponent<UILabel>();
        vip = transform.FindChild("Bg/Vip").GetComponent<UILabel>();
        state = transform.FindChild("State").GetComponent<UILabel>();
        combat = transform.FindChild("CombatNum").GetComponent<UILabel>();
        unionName = transform.FindChild("UnionName").GetComponent<UILabel>();
        btnName = transform.FindChild("TeamInfoBtn/label").GetComponent<UILabel>();
        btn = transform.FindChild("TeamInfoBtn").gameObject;
        m_flag = transform.FindChild("Flag").gameObject;

        // There is one click handler for every row; leftFun reads GameManager.isTeamCreator at
        // click time, not at Init time.
        UIEventListener.Get(btn).onClick = leftFun;
    }

    public void Init(TeamMenberInfo info)
    {
        this.playerId = info.playerId;
        btn.SetActive(true);
        // For the leader's row, only a viewer who is the team creator sees the button; every other
        // viewer gets it hidden.
        if (info.job == 1)//队长
        {
            laderName.text = XMLManager.GetContentDSTplt(2078);
            if (GameManager.isTeamCreator)
            {
                btnName.text = XMLManager.GetContentDSTplt(2079);
            }
            else
            {
                btn.SetActive(false); 
            }
        }
        else
        {
            // For a plain member's row, the creator always sees the button, a non-creator sees it
            // only on their own row, and it is hidden everywhere else.
            if (GameManager.isTeamCreator)
            {
                btnName.text = XMLManager.GetContentDSTplt(2080);
            }
            else
            {
                if (info.playerId == GameManager.uInfo.playerId)
                {
                    btnName.text = XMLManager.GetContentDSTplt(6096);
                }
                else
                {
                    btn.SetActive(false);
                }
            }
            laderName.text = XMLManager.GetContentDSTplt(2087);
        }
        m_name.text = info.name;
        unionName.text = info.gangName;
        ComTool.SetReplaceLabel(lv,980,info.level);
        vip.text = info.vip.ToString();
        combat.text = info.fight.ToString();

        if (info.online == 1)
        {
            state.text = XMLManager.GetContentDSTplt(2088);
            state.color = new Color(0.99215686f, 0, 0, 1);
        }
        else
        {
            state.text = XMLManager.GetContentDSTplt(2081);
            state.color = new Color(0.15686275f, 1, 0, 1);
        }

        // Calling Init again for the same playerId overwrites the entry rather than adding a
        // duplicate key, which Dictionary.Add would reject.
        if (GameManager.teamMemberFlagList.ContainsKey(playerId))
        {
            GameManager.teamMemberFlagList[playerId] = m_flag.name;
        }
        else
        {
            GameManager.teamMemberFlagList.Add(playerId, m_flag.name);
        }

    }

    /// <summary>
    /// When the creator clicks their own row they leave the room; clicking any other row kicks that
    /// player by the playerId stored in Init.
    /// </summary>
    private void leftFun(GameObject obj)
    {
        if (GameManager.isTeamCreator)//我是队长
        {
            if (playerId == GameManager.uInfo.playerId)
            {
                TcpSend.ReqTeamRoomQuit();
            }
            else
            {
                TcpSend.ReqTeamRoomTick(playerId);
            }
        }
        else
        {
            // A non-creator only sees the button on their own row, so this branch is the leave
            // request for the local player.
            TcpSend.ReqTeamRoomQuit();
        }
    }

}
