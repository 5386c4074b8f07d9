/*
 * Pop-up menu of actions on one guild member. Awake collects the numbered option rows under the
 * grid. SetInfo shows the job options allowed for the viewer's job, while SetMemberInfo shows only
 * rows 6 to 8. Each setup resizes the background by 72 units per visible row, then
 * CheckPanelOutScreen moves the view up if its bottom would fall below the Bottom marker. Choosing
 * any option, pressing outside the background or dragging off it hides the menu.
 */
using UnityEngine;
using System.Collections.Generic;

public class UnionChangeJob : MonoBehaviour {

    UITable m_grid;

    UILabel m_name;

    UISprite m_bg;

    /// <summary>
    /// Background height as laid out in the prefab, the base that SetInfo sizes from.
    /// </summary>
    int m_maxBgHeight;
    float m_itemHeight;

    Vector3[] m_bgCorners;

    List<GameObject> m_jobList = new List<GameObject>();

       UnionPlayerInfo m_info;

       GameObject bottomFlag;

       GameObject viewPanel;

       GameObject arrowFlag;

       Vector3 viewOriPos;

    void Awake()
    {
        m_bg = transform.FindChild("Panel/Bg").GetComponent<UISprite>();
        m_grid = transform.FindChild("Panel/Grid").GetComponent<UITable>();
        m_name = m_grid.transform.FindChild("Name").GetComponent<UILabel>();

        bottomFlag = transform.FindChild("Bottom").gameObject;
        viewPanel = transform.FindChild("Panel").gameObject;
        arrowFlag = transform.FindChild("Flag").gameObject;
        viewOriPos = viewPanel.transform.localPosition;

        // Row i is the grid child named i, and its clickable button is a grandchild also named i.
        // DoChangeJob parses that button's name as the option, so the names must stay the plain
        // indices.
        for (int i = 0; i < GlobelManager.MAX_UNION_MEMBER_JOB;i++ )
        {
            GameObject job = m_grid.transform.FindChild(i.ToString()).gameObject;
            job.name = i.ToString();
            UIEventListener.Get(job.transform.FindChild(i.ToString()).gameObject).onClick = DoChangeJob;
            m_jobList.Add(job);
        }
            m_maxBgHeight = m_bg.height;
            m_itemHeight = 72f;

        UIEventListener.Get(m_bg.gameObject).onDragOut = DoClosePanel;
    }

    /// <summary>
    /// On each new left press, the world position is tested against the background corners and the
    /// menu closes when it falls outside. In NGUI's corner order (bottom-left, top-left, top-right,
    /// bottom-right), [1] gives the left and top edges and [3] the right and bottom edges.
    /// </summary>
    void Update()
    {
            if (Input.GetMouseButtonDown(0))
            {
                if (m_bgCorners != null && m_bgCorners.Length >= 4)
                {
                    Vector3 touchPos = UICamera.mainCamera.ScreenToWorldPoint(Input.mousePosition);
                    if (touchPos.x >= m_bgCorners[1].x && touchPos.x <= m_bgCorners[3].x && touchPos.y >= m_bgCorners[3].y && touchPos.y <= m_bgCorners[1].y)
                    {
                    }
                    else
                    {
                        DoClosePanel(null);
                    }
                }
            }
    }

    /// <summary>
    /// Rows other than 0 and 4 are shown, except the one at index member job - 2, which is hidden
    /// and takes 72 units off the height. Example for a HuiZhang viewer and a member with job 3:
    /// the height starts at max - 72, gains 72 back, then loses 72 for row 1, ending at max - 72.
    /// For viewer types other than the two listed, the height carries over from the previous use.
    /// </summary>
    public void SetInfo(selvavel.proto.message.GangMenberInfoMsg my_info,UnionPlayerInfo member_info)
    {
        viewPanel.SetActive(false);
        arrowFlag.SetActive(false);
        m_info = member_info;
        m_name.text = member_info.nickName;
        m_jobList[4].SetActive(true);
        switch ((JobType)my_info.job)
        {
            case JobType.HuiZhang:
                //会长界面显示如下
                if (member_info.job == 2)
                {
                    m_jobList[0].SetActive(false);
                }
                else
                {
                    m_jobList[0].SetActive(true);
                }
                m_bg.height = m_maxBgHeight-(int)m_itemHeight;
                break;
            case JobType.FuHuiZhang:
                //副会长显示如下
                m_jobList[0].SetActive(false);
                m_jobList[4].SetActive(false);
                m_bg.height = m_maxBgHeight - (int)(m_itemHeight*2f);
                break;
            default:
                break;
        }
        m_bg.height += (int)m_itemHeight;

        for (int i=0;i<m_jobList.Count;i++)
        {
            if (i == 4 || i == 0)
                continue;

            if (i == member_info.job - 2)
            {
                m_jobList[i].SetActive(false);
                m_bg.height -= (int)m_itemHeight;
            }
            else
            {
                m_jobList[i].SetActive(true);
            }
        }

        m_grid.repositionNow = true;
        m_bgCorners = m_bg.worldCorners;
        // The view stays hidden and the position check waits 0.05 s, leaving time for the table's
        // requested reposition before the bottom edge is measured.
        Invoke("CheckPanelOutScreen",0.05f);
    }

    /// <summary>
    /// The height starts at one row (72) and gains 72 for each of rows 6, 7 and 8, giving 288, and
    /// every other row is hidden. The position check runs immediately rather than after a delay.
    /// </summary>
    public void SetMemberInfo(selvavel.proto.message.GangMenberInfoMsg my_info, UnionPlayerInfo member_info)
    {
        m_info = member_info;
        m_name.text = member_info.nickName;
        m_bg.height = 0;
        m_bg.height += (int)m_itemHeight;
        for (int i = 0; i < m_jobList.Count; i++)
        {
            if (i == 6 ||
                i == 7 ||
                i == 8)
            {
                m_jobList[i].SetActive(true);
                m_bg.height += (int)m_itemHeight;
            }
            else
            {
                m_jobList[i].SetActive(false);
            }
        }

        m_grid.repositionNow = true;
        m_bgCorners = m_bg.worldCorners;
        CheckPanelOutScreen();
    }

    void DoChangeJob(GameObject obj)
    {
        // The row index is cast to UnionMemberJobType. The four middle job cases add 2 to get the
        // job number sent to the server, the same offset SetInfo uses, and template 1307 + job
        // names that job. No request is made when the member already has the job.
        UnionMemberJobType jobType = (UnionMemberJobType)int.Parse(obj.name);
        switch (jobType)
        {
            case UnionMemberJobType.President:
                UIManager.instance.ShowButtonTips(string.Format(XMLManager.GetContentDSTplt(1324), m_info.nickName, XMLManager.GetContentDSTplt(1308)), () =>
                {
                    TcpSend.ReqGangSetJob(m_info.playerId, 1);
                });
                break;
            case UnionMemberJobType.VicePresident:
            case UnionMemberJobType.Officer:
            case UnionMemberJobType.Eliter:
            case UnionMemberJobType.Member:
                int newJob = (int)jobType + 2;
                if (m_info.job != newJob)
                {
                    UIManager.instance.ShowButtonTips(string.Format(XMLManager.GetContentDSTplt(1324), m_info.nickName, XMLManager.GetContentDSTplt(1307 + newJob)), () =>
                    {
                        TcpSend.ReqGangSetJob(m_info.playerId, newJob);
                    });
                }
                break;
            case UnionMemberJobType.MoveOutGang:
                UIManager.instance.ShowButtonTips(string.Format(XMLManager.GetContentDSTplt(1325), m_info.nickName), RemoveOutGang);
                break;
            case UnionMemberJobType.AddFrends:
                // A friend request is sent only for a non-zero player id.
                if (m_info.playerId != 0)
                {
                   TcpSend.ReqChatPlayerInfo(m_info.playerId);
                }
                break;
            case UnionMemberJobType.CheckDetail:
                Debug.Log("查看详情——天梯");
                Debug.Log(m_info.playerId);

                UIManager.instance.ShowPlayerMsg(m_info.playerId, 0);

                break;
            case UnionMemberJobType.PriviteChat:
                // The name and id are stored on UnionPanel only when it is the current UI state,
                // but the chat record is always requested.
                if (UIManager.instance.uiState == UIState.UI_UnionPanel)
                {
                    UIManager.instance.m_lastPanel.GetComponent<UnionPanel>().privateChatPlayerName = m_info.nickName;
                    UIManager.instance.m_lastPanel.GetComponent<UnionPanel>().privateChatPlayerId = m_info.playerId;
                }
                TcpSend.ReqGangChatRecordList(m_info.playerId);
                break;
            default:
                break;
        }
        // Every option hides the menu at once, including those that only open a confirm dialog.
        // The dialog callbacks still read m_info when confirmed.
        gameObject.SetActive(false);
    }

    void RemoveOutGang()
    {
        TcpSend.ReqGangRemove(m_info.playerId);
    }

    void DoClosePanel(GameObject obj)
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Moves the view up by the gap between the background's bottom edge (local y minus half the
    /// height, integer division) and the Bottom marker's y. Example: background y -200, height 300
    /// and marker -300 put the bottom at -350, so the view rises 50. It resets to the original
    /// position first, so repeated calls do not stack.
    /// </summary>
    void CheckPanelOutScreen()
    {
        Vector3 bgPos = m_bg.transform.localPosition;
        if (bgPos.y - m_bg.height / 2 < bottomFlag.transform.localPosition.y)
        {
            viewPanel.transform.localPosition = viewOriPos;
            Vector3 ViewPos = viewPanel.transform.localPosition;
            viewPanel.transform.localPosition = new Vector3(ViewPos.x, ViewPos.y+(bottomFlag.transform.localPosition.y-bgPos.y+m_bg.height/2), ViewPos.z);
            
        }
        else
        {
            viewPanel.transform.localPosition = viewOriPos;
        }
        m_bgCorners = m_bg.worldCorners;
        viewPanel.SetActive(true);
        arrowFlag.SetActive(true);
    }

  }
