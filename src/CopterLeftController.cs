/*
 * Drives the left panel of a copter level screen. Awake caches child widgets by path, wires the
 * click handlers and fills the rank-award list in the rule popup once. DoAwake is called from
 * outside; it writes the level text, condition text and a strip of rewards for the current copter
 * level, reusing pooled item objects. Clicking the rank button only sends a request. While the
 * component is enabled, the reply arrives as a notification that ShowRank uses to open the rank
 * panel with a scale tween.
 */
using UnityEngine;
using System.Collections.Generic;

public class CopterLeftController : MonoBehaviour
{
    UILabel m_levelLab = null;
    UILabel m_despLab = null;
    UILabel m_recommenLvLab = null;
    GameObject m_rewardObj = null;                          //奖励
    GameObject m_rankObj = null;                            //排行
    GameObject m_DesObj = null;                             //描述
    GameObject m_MaskObj = null;                            //遮罩
    UISprite m_RlueBtn = null;                              //规则按钮
    UISprite m_RewardBtn = null;                            //奖励按钮
    GameObject m_DescUI = null;                             //描述界面UI
    GameObject m_RewardUI = null;                            //奖励头饰UI
    UITable m_awardTable = null;                            //奖励表
    UIScrollView m_UIScrollView = null;                     //滚动视图
    TweenScale m_TweenScale = null;                         //动画
    TweenScale m_TwwenScaleRank = null;                     //奖励动画
    UIScrollView m_rewardScrollView = null;
    UITable m_rewardTable = null;
    UILabel m_noRankTips = null;
    RankList rankList = null;

    /// <summary>
    /// Holds the built rank-award entries; ShowReWard treats a non-empty list as proof that the
    /// entries already exist, so they are created only once.
    /// </summary>
    List<LadderRankAwardItem> m_rankAwardItemList = new List<LadderRankAwardItem>();
    /// <summary>
    /// Reward slots reused across DoAwake calls. The list grows when a level has more rewards than
    /// before and never shrinks; surplus slots are hidden instead.
    /// </summary>
    List<GameObject> m_rewardList = new List<GameObject>();

    private void Awake()
    {
        // Each path must match the prefab hierarchy, because the results are dereferenced at once;
        // a missing child ends Awake with an exception before any handler is wired.
        m_levelLab = transform.FindChild("Level").GetComponent<UILabel>();
        m_despLab = transform.FindChild("Desp").GetComponent<UILabel>();
        m_rankObj = transform.FindChild("RankParent").gameObject;
        m_recommenLvLab = transform.FindChild("RecommendLv").GetComponent<UILabel>();
        m_DesObj = transform.FindChild("RulePlane/Parent").gameObject;
        m_MaskObj = transform.FindChild("RulePlane/Mask").gameObject;
        m_RlueBtn = transform.FindChild("RulePlane/Parent/RuleDescBtn").GetComponent<UISprite>();
        m_RewardBtn = transform.FindChild("RulePlane/Parent/RewardDescBtn").GetComponent<UISprite>();
        m_DescUI= transform.FindChild("RulePlane/Parent/Desc").gameObject;
        m_RewardUI = transform.FindChild("RulePlane/Parent/RewardList").gameObject;
        m_awardTable = transform.FindChild("RulePlane/Parent/RewardList/UITable").GetComponent<UITable>();
        m_UIScrollView = m_RewardUI.transform.GetComponent<UIScrollView>();
        m_TweenScale = m_DesObj.transform.GetComponent<TweenScale>();
        m_rewardScrollView = transform.FindChild("RewardPanel").GetComponent<UIScrollView>();
        m_rewardTable = m_rewardScrollView.transform.FindChild("Table").GetComponent<UITable>();

        // Once the reward table has laid out its children, the scroll view is reset so its
        // position fits the new content bounds.
        m_rewardTable.onReposition = ResetPoisition;

        UIEventListener.Get(transform.FindChild("RankBtn").gameObject).onClick = ClickRank;
        UIEventListener.Get(transform.FindChild("RuleBtn").gameObject).onClick = ClickRule;
        UIEventListener.Get(m_DesObj.transform.FindChild("SureBtn").gameObject).onClick = QuitRule;
        UIEventListener.Get(m_RlueBtn.gameObject).onClick = DdShowRlue;
        UIEventListener.Get(m_RewardBtn.gameObject).onClick = DoShowReWardUI;
        rankList = m_rankObj.transform.FindChild("RankPanel/ItemList").GetComponent<RankList>();
        m_TwwenScaleRank = m_rankObj.transform.FindChild("RankPanel").GetComponent<TweenScale>();
        m_noRankTips = m_TwwenScaleRank.transform.FindChild("Tips").GetComponent<UILabel>();
        // Fills the rule popup's rank-award list, so it already exists when the popup is first
        // opened.
        ShowReWard();
    }

    void OnEnable()
    {
        // The handler is keyed by the enum's name string. It is added here and removed in
        // OnDisable with the same key, so rank replies are ignored while the panel is inactive.
        NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_Copter_Rank), ShowRank);
    }

    void OnDisable()
    {
        NotifyManager.RemoveEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_Copter_Rank), ShowRank);
    }

    public void DoAwake()
    {
        // Template for the player's current copter level. The level label puts that number between
        // two content strings.
        T_base_copter_instance_Template ds = XMLManager.GetCopterInstance(GameManager.instrance.copterInfo.currentLevel);
        m_levelLab.text = XMLManager.GetContentDSTplt(6101) + GameManager.instrance.copterInfo.currentLevel + XMLManager.GetContentDSTplt(6102);
        m_recommenLvLab.text = ds.level.ToString();
        // Only these two conditions set the description; any other value leaves the previous text
        // in place.
        switch (GameManager.instrance.copterInfo.condition)
        {
            case ACTIVITY_CONDITION_REQ.ROLE_LELEL:
                m_despLab.text = XMLManager.GetContentDSTplt(1003);
                break;
            case ACTIVITY_CONDITION_REQ.ROLE_FIGHT:
                m_despLab.text = XMLManager.GetContentDSTplt(1005);
                break;
        }
        // index counts filled slots. Each reward either reactivates the slot at index or takes a
        // new object from the pool, so m_rewardList[index] exists before Init. Example: with
        // money, diamonds and two items, slots 0 to 3 are used; if an earlier call made six slots,
        // slots 4 and 5 are hidden below.
        int count = 0;
        int index = 0;
        if (ds.award_money > 0)
        {
            if (index < m_rewardList.Count)
                m_rewardList[index].SetActive(true);
            else
            {
                GameObject obj = PoolManager.instrance.GetResource("UI_MailRewardItem",m_rewardTable.transform,LayerMask.NameToLayer("UI"));
                m_rewardList.Add(obj);
            }
            m_rewardList[index].GetComponent<MailRewardItem>().Init(10000, ds.award_money, RewardType.Gold);
            index++;
        }
        // Diamonds, reputation, items and equipment come only from the linked award template;
        // money is read from the level template itself.
        if (ds.award_id > 0)
        {
            T_base_copter_award_Template award = XMLManager.GetCopterAward(ds.award_id);
            if (award.award_diamond > 0)
            {
                if (index < m_rewardList.Count)
                    m_rewardList[index].SetActive(true);
                else
                {
                    GameObject obj = PoolManager.instrance.GetResource("UI_MailRewardItem", m_rewardTable.transform, LayerMask.NameToLayer("UI"));
                    m_rewardList.Add(obj);
                }
                m_rewardList[index].GetComponent<MailRewardItem>().Init(20000, award.award_diamond, RewardType.Diamond);
                index++;
            }
            if (award.award_reputation > 0)
            {
                if (index < m_rewardList.Count)
                    m_rewardList[index].SetActive(true);
                else
                {
                    GameObject obj = PoolManager.instrance.GetResource("UI_MailRewardItem", m_rewardTable.transform, LayerMask.NameToLayer("UI"));
                    m_rewardList.Add(obj);
                }
                m_rewardList[index].GetComponent<MailRewardItem>().Init(30000, award.award_reputation, RewardType.Honor);
                index++;
            }
            // Each entry is an id and count pair. Only the first entry's id is checked, so the
            // whole list is skipped when that id is zero or less.
            if (award.award_item.Count > 0 && award.award_item[0][0] > 0)
            {
                count = award.award_item.Count;
                for (int i = 0; i < count; i++)
                {
                    if (index < m_rewardList.Count)
                        m_rewardList[index].SetActive(true);
                    else
                    {
                        GameObject obj = PoolManager.instrance.GetResource("UI_MailRewardItem", m_rewardTable.transform, LayerMask.NameToLayer("UI"));
                        m_rewardList.Add(obj);
                    }
                    m_rewardList[index].GetComponent<MailRewardItem>().Init(award.award_item[i][0], award.award_item[i][1], RewardType.Item);
                    index++;
                }
            }

            if (award.award_equip.Count > 0 && award.award_equip[0][0] > 0)
            {
                count = award.award_equip.Count;
                for (int i = 0; i < count; i++)
                {
                    if (index < m_rewardList.Count)
                        m_rewardList[index].SetActive(true);
                    else
                    {
                        GameObject obj = PoolManager.instrance.GetResource("UI_MailRewardItem", m_rewardTable.transform, LayerMask.NameToLayer("UI"));
                        m_rewardList.Add(obj);
                    }
                    m_rewardList[index].GetComponent<MailRewardItem>().Init(award.award_equip[i][0], award.award_equip[i][1], RewardType.Equip);
                    index++;
                }
            }
        }

        // Hides slots left over from an earlier, longer reward set, so stale rewards do not stay
        // on screen.
        if (index < m_rewardList.Count)
        {
            count = m_rewardList.Count;
            for (int i = index; i < count; i++)
            {
                m_rewardList[i].gameObject.SetActive(false);
            }
        }
        // Asks the table to lay out again; that layout then fires onReposition, which resets the
        // scroll view.
        m_rewardTable.repositionNow = true;
    }

    void ResetPoisition()
    {
        m_rewardScrollView.ResetPosition();
    }

    void DoShowReward(GameObject obj)
    {

    }

    /// <summary>
    /// 显示规则界面
    /// </summary>
    /// <param name="obj"></param>
    private void DdShowRlue(GameObject obj)
    {
        // Switches the popup to the rule tab. Active state and sprite names change together, so
        // the highlighted button always matches the visible page.
        m_DescUI.SetActive(true);
        m_RewardUI.SetActive(false);
        m_RlueBtn.spriteName = "ladder_blue_choose";
        m_RewardBtn.spriteName = "ladder_black_unchoose";

    }

    /// <summary>
    /// 显示奖励界面
    /// </summary>
    /// <param name="obj"></param>
    private void DoShowReWardUI(GameObject obj)
    {
        // The reverse of DdShowRlue: it shows the reward list and highlights the reward button.
        m_DescUI.SetActive(false);
        m_RewardUI.SetActive(true);
        m_RlueBtn.spriteName = "ladder_black_unchoose";
        m_RewardBtn.spriteName = "ladder_blue_choose";
    }

    void ShowRank(params object[] args)
    {
        // args[0] must be a LadderRankInfo, or the cast throws. The "no rank" tip is shown only
        // when the rank list is empty.
        LadderRankInfo info = (LadderRankInfo)args[0];
        rankList.ShowRank(info);
        m_noRankTips.enabled = 0 == info.ranks.Count;
        // These show the player's own entry from info.mRank, its lv field and its integral field,
        // as plain numbers.
        m_rankObj.transform.FindChild("RankPanel/PlayerRank").GetComponent<UILabel>().text = info.mRank.lv.ToString();
        m_rankObj.transform.FindChild("RankPanel/PlayerCopterLevel").GetComponent<UILabel>().text = info.mRank.integral.ToString();
        // Assigning onClick replaces the earlier handler, so opening the panel repeatedly still
        // leaves one close handler.
        UIEventListener.Get(m_rankObj.transform.FindChild("RankPanel/Close").gameObject).onClick = QuitRankView;
        m_rankObj.SetActive(true);
        // Because QuitRankView rewinds this tween, each opening plays the scale-in from the start.
        m_TwwenScaleRank.PlayForward();
    }

    private void QuitRankView(GameObject obj)
    {
        m_TwwenScaleRank.ResetToBeginning();
        m_rankObj.SetActive(false);
    }

    /// <summary>
    /// 显示排行
    /// </summary>
    /// <param name="obj"></param>
    void ClickRank(GameObject obj)
    {
        // Sends the request only. The panel opens later, when the reply notification reaches
        // ShowRank.
        TcpSend.RequestLadderRank("coperRank");
    }

    /// <summary>
    /// 显示规则
    /// </summary>
    /// <param name="obj"></param>
    void ClickRule(GameObject obj)
    {
        // The popup always opens on the rule tab, whichever tab was showing when it closed.
        m_DesObj.SetActive(true);
        m_MaskObj.SetActive(true);
        m_DescUI.SetActive(true);
        m_RewardUI.SetActive(false);
        m_RlueBtn.spriteName = "ladder_blue_choose";
        m_RewardBtn.spriteName = "ladder_black_unchoose";
        m_TweenScale.PlayForward();
    }
    /// <summary>
    /// 结束规则
    /// </summary>
    /// <param name="obj"></param>
    void QuitRule(GameObject obj)
    {
        // Resets the reward list scroll and rewinds the tween before hiding the popup, so the next
        // ClickRule starts from a clean state.
        m_UIScrollView.ResetPosition();
        m_MaskObj.SetActive(false);
        m_TweenScale.ResetToBeginning();
        m_DesObj.SetActive(false);
    }

    void ShowReWard()
    {
        int index = 0;
        // Entries are created only on the first call; later calls just request a layout.
        if (this.m_rankAwardItemList.Count == 0)
        {
            Dictionary<int, T_base_rankaward_Template>.Enumerator itemsEnumerator = XMLManager.baseRankAwardDS.DataSet.GetEnumerator();
            while (itemsEnumerator.MoveNext())
            {
                // Only rank-award templates whose type is 5 are listed. index gives each kept
                // entry its position in the dictionary's enumeration order, counting from 0.
                if (itemsEnumerator.Current.Value.type == 5)
                {
                    GameObject itemObj = PoolManager.instrance.GetResource("UI_CpoterRankAwardItem", m_awardTable.transform, LayerMask.NameToLayer("UI"));

                    LadderRankAwardItem itemScript = itemObj.GetComponent<LadderRankAwardItem>();
                    itemScript.Init(itemsEnumerator.Current.Value, index);
                    m_rankAwardItemList.Add(itemScript);
                    index++;
                    itemObj = null;
                    itemScript = null;
                }
            }
        }
        // Set even when no entry was added, so the table lays out again on every call.
        this.m_awardTable.repositionNow = true;
    }
}
