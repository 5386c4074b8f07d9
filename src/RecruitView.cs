/*
 * Runs the recruit screen. It shows the days left in the current month, either the search box or
 * the recruit name label, and a list of reward rows. Awake pre-creates ten RecruitRewardItem rows
 * from the pool and wires the buttons. While enabled, the view listens for search results
 * (ShowSearchPlayerMsg) and data refreshes (RefreshUI, which re-runs InitPage). Recruiting is a
 * sequence: DoSearchPlayer sends a search, and ShowSearchPlayerMsg opens the player popup and
 * stores the found id. DoSendRecruitPlayer then sends the recruit request for that id, or
 * DoClosePlayerMsg cancels it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RecruitView : View
{
    private UIScrollView m_scrollView;
    private UITable m_table;
    private UILabel m_resetDayLab;
    private UILabel m_recruitNameLab;
    private GameObject m_searchObj;
    private GameObject m_playerMsg;
    private UISprite m_playerIcon;
    private UILabel m_playerName;
    private UIInput m_input;
    private GameObject m_ruleObj;

    private int m_searchPlayerId;

    private List<RecruitRewardItem> m_rewardItemList = new List<RecruitRewardItem>();
    /// <summary>
    /// Unix epoch base; InitPage adds the server time to it in seconds.
    /// </summary>
    private DateTime m_dateTime = new DateTime(1970, 1, 1);

    GameObject m_obj;
    void Awake()
    {
        m_scrollView = transform.FindChild("RewardList").GetComponent<UIScrollView>();
        m_table = m_scrollView.transform.FindChild("Table").GetComponent<UITable>();
        m_resetDayLab = transform.FindChild("ResetDay").GetComponent<UILabel>();
        m_recruitNameLab = transform.FindChild("Name").GetComponent<UILabel>();
        m_searchObj = transform.FindChild("Send").gameObject;
        m_playerMsg = transform.FindChild("PlayerMsg").gameObject;
        m_playerIcon = m_playerMsg.transform.FindChild("HeadIcon").GetComponent<UISprite>();
        m_playerName = m_playerMsg.transform.FindChild("HeroName").GetComponent<UILabel>();
        m_input = transform.FindChild("Input").GetComponent<UIInput>();
        m_ruleObj = transform.FindChild("Rule").gameObject;
        m_table.onReposition = ResetPosition;
        // Starts with ten rows; Init adds more from the pool when the templates need them.
        for (int i = 0; i < 10; i++)
        {
            m_obj = PoolManager.instrance.GetResource("UI_RecruitRewardItem", m_table.transform, LayerMask.NameToLayer("UI"));
            m_rewardItemList.Add(m_obj.GetComponent<RecruitRewardItem>());
        }
        UIEventListener.Get(m_searchObj).onClick = DoSearchPlayer;
        UIEventListener.Get(m_playerMsg.transform.FindChild("Button").gameObject).onClick = DoSendRecruitPlayer;
        UIEventListener.Get(m_playerMsg.transform.FindChild("CloseBtn").gameObject).onClick = DoClosePlayerMsg;
        UIEventListener.Get(transform.FindChild("DespBtn").gameObject).onClick = DoShowRule;
        UIEventListener.Get(m_ruleObj.transform.FindChild("CloseBtn").gameObject).onClick = DoCloseRule;
    }

    void OnEnable()
    {
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RecruitShowSearchPlayerMsg), ShowSearchPlayerMsg);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RecruitRefreshData), RefreshUI);
    }

    void OnDisable()
    {
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RecruitShowSearchPlayerMsg), ShowSearchPlayerMsg);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RecruitRefreshData), RefreshUI);
    }

    public override void InitPage()
    {
        // Converts the server time plus GlobelManager.CHAT_TIMER seconds to a date. E.g. day 12 of
        // a 30-day month shows "18", and the last day shows "0".
        DateTime span = m_dateTime.AddSeconds((double)GameManager.uInfo.sysCurrentTime + (double)GlobelManager.CHAT_TIMER);
        m_resetDayLab.text = (DateTime.DaysInMonth(span.Year, span.Month) - span.Day).ToString();
        // isRecruit equal to 1 hides the search button and shows the name label; any other value
        // does the reverse.
        if (GameManager.uInfo.isRecruit == 1)
        {
            m_searchObj.SetActive(false);
            m_recruitNameLab.gameObject.SetActive(true);
        }
        else
        {
            m_searchObj.SetActive(true);
            m_recruitNameLab.gameObject.SetActive(false);
        }
        // The input field follows the search button's own active flag, set just above.
        m_input.gameObject.SetActive(m_searchObj.activeSelf);
        Init();
    }

    private void Init()
    {
        int rewardCount = 0;
        int index = 0;
        // Each template yields one row per award entry; award[i] pairs with requirement[i], so
        // requirement must be at least as long as award.
        foreach (KeyValuePair<int, T_base_recruit_award_Template> kv in XMLManager.baseRecruitAward.DataSet)
        {
            index = kv.Value.award.Count;
            for (int i = 0; i < index; i++)
            {
                if (GameManager.recruitAwardList.Count > 0)
                {
                    int length = GameManager.recruitAwardList.Count;
                    bool recruited = false;
                    for (int j = 0; j < length; j++)
                    {
                        // recruitAwardList entries are [template id, 1-based index] pairs; a match
                        // drops that entry from the list.
                        if (GameManager.recruitAwardList[j][0] == kv.Value.id && GameManager.recruitAwardList[j][1] == i + 1)
                        {
                            recruited = true;
                            break;
                        }
                    }
                    if (recruited)
                    {
                        continue;
                    }
                }
                if (rewardCount >= m_rewardItemList.Count)
                {
                    m_obj = PoolManager.instrance.GetResource("UI_RecruitRewardItem", m_table.transform, LayerMask.NameToLayer("UI"));
                    m_rewardItemList.Add(m_obj.GetComponent<RecruitRewardItem>());
                }
                else
                {
                    m_rewardItemList[rewardCount].gameObject.SetActive(true);
                }
                // reward_index is i + 1, matching the 1-based pairs in recruitAwardList;
                // rewardCount as show_index keeps the background alternation over visible rows
                // only.
                m_rewardItemList[rewardCount].Init(kv.Value.id, kv.Value.requirement[i], kv.Value.award[i], i + 1, rewardCount, m_scrollView);
                rewardCount++;
            }
        }
        // Hides rows beyond those filled in this pass, e.g. after entries drop out through
        // recruitAwardList.
        if (rewardCount < m_rewardItemList.Count)
        {
            for (int i = rewardCount; i < m_rewardItemList.Count; i++)
            {
                m_rewardItemList[i].gameObject.SetActive(false);
            }
        }
        m_table.repositionNow = true;
    }

    private void ResetPosition()
    {
        m_scrollView.ResetPosition();
    }

    private void DoSearchPlayer(GameObject obj)
    {
        int id = 0;
        // A failed parse leaves id at 0, so text like "abc", zero or a negative number all show
        // template 807.
        int.TryParse(m_input.value, out id);
        if (id > 0)
        {
            if (GameManager.uInfo.uuID == id)
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(863));
            }
            else
            {
                // Sends the raw input text, not the parsed number.
                TcpSend.ReqSearchFriend(m_input.value, 1);
            }
        }
        else
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(807));
        }
    }

    private void DoSendRecruitPlayer(GameObject obj)
    {
        m_playerMsg.SetActive(false);
        UIManager.instance.hallView.CloseMask();
        TcpSend.ReqSendRecruitFriend(m_searchPlayerId);
    }

    private void DoClosePlayerMsg(GameObject obj)
    {
        m_playerMsg.SetActive(false);
        UIManager.instance.hallView.CloseMask();
        // Closing without recruiting also empties GameManager.findFriendList.
        GameManager.findFriendList.Clear();
    }

    private void DoShowRule(GameObject obj)
    {
        m_ruleObj.SetActive(true);
    }

    private void DoCloseRule(GameObject obj)
    {
        m_ruleObj.SetActive(false);
    }

    private void ShowSearchPlayerMsg(params object[] args)
    {
        // args[0] must be a List<FriendInfo> with at least one entry; only the first entry is
        // shown.
        List<FriendInfo> list = (List<FriendInfo>)args[0];
        FriendInfo info = list[0];
        // Takes whichever of the pair's two player ids is not the current player's as the recruit
        // target.
        m_searchPlayerId = GameManager.uInfo.playerId == info.playerIdA ? info.playerIdB : info.playerIdA;
        m_playerMsg.SetActive(true);
        // Rewinds the scale tween so the popup animates in on every search result.
        m_playerMsg.GetComponent<TweenScale>().ResetToBeginning();
        m_playerMsg.GetComponent<TweenScale>().PlayForward();
        m_playerIcon.spriteName = info.friendHeadIcon;
        m_playerName.text = info.friendName;
        // The mask opened here is closed again by DoSendRecruitPlayer and DoClosePlayerMsg.
        UIManager.instance.hallView.OpenMask(false);
    }

    private void RefreshUI(params object[] args)
    {
        InitPage();
    }
}
