/*
 * A Unity UI view for a roulette-style draw with a point ranking. Awake caches the child widgets,
 * collects the wheel slots, and creates one pooled reward row for each rank in the configured
 * ranges. OnEnable subscribes to two notifications, parses the roulette parameters once and
 * requests the point ranking, while InitPage fills the reward rows, the time window, the free-draw
 * state and the slot items. A click asks the server for a draw unless a spin is running, or unless
 * free draws are used up and tickets are short. Action_StartLuckyAnim then runs StartAnim, whose
 * coroutine steps a highlight around the slots and shows the reward. The shared flag
 * UIManager.instance.isLuckyAnimPlaying blocks clicks while a spin is running.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LuckyView: View
{
    private UILabel m_timeLab;
    private UISprite m_btn;
    private UILabel m_luckyDespLab;
    private UILabel m_needDiamindLab;
    private GameObject m_freeTips;
    private UILabel m_freeTiemsLab;
    private GameObject m_selectObj;

    private UILabel m_myRankLab;
    private UILabel m_myScoreLab;
    private UIScrollView m_rankScrollView;
    private UIGrid m_rankGrid;

    private List<GameObject> m_itemList = new List<GameObject>();
    private List<LuckyRewardItem> m_rankItemList = new List<LuckyRewardItem>();
    /// <summary>
    /// Slot index under the highlight, kept between spins so each spin starts where the last one
    /// stopped.
    /// </summary>
    private int m_index = 0;
    /// <summary>
    /// Ticket cost of a paid draw, read from m_paramList[1] in OnEnable and compared with
    /// GameManager.uInfo.ticket.
    /// </summary>
    private int m_needDiamond = 0;
    /// <summary>
    /// Reused holder for the current reward, filled by StartAnim and read by StartAnimation after
    /// the spin.
    /// </summary>
    private RouletteItem m_itemInfo = new RouletteItem();
    private UITexture m_circleBg;
    private UILabel m_tips;
    /// <summary>
    /// paramList[0]   免费钥匙个数
    /// paramList[1]   钥匙消耗钻石
    /// paramList[2]   每个钥匙数量
    /// </summary>
    private List<int> m_paramList = new List<int>();

    private void Awake()
    {
        m_timeLab = transform.FindChild("RightPanel/Time").GetComponent<UILabel>();
        m_selectObj = transform.FindChild("LeftPanel/Select").gameObject;
        m_luckyDespLab = transform.FindChild("RightPanel/Desp").GetComponent<UILabel>();

        m_btn = transform.FindChild("LeftPanel/Btn").GetComponent<UISprite>();

        m_needDiamindLab = m_btn.transform.FindChild("Price").GetComponent<UILabel>();
        m_freeTips = transform.FindChild("LeftPanel/FreeTips").gameObject;

        m_freeTiemsLab = transform.FindChild("LeftPanel/FreeTimes").GetComponent<UILabel>();

        m_rankScrollView = transform.FindChild("RightPanel/RankPanel").GetComponent<UIScrollView>();
        m_rankGrid = m_rankScrollView.transform.FindChild("Grid").GetComponent<UIGrid>();

        m_myRankLab = transform.FindChild("RightPanel/MyRank").GetComponent<UILabel>();
        m_myScoreLab = transform.FindChild("RightPanel/MyScore").GetComponent<UILabel>();

        m_circleBg = transform.FindChild("LeftPanel/Bg").GetComponent<UITexture>();
        // The fallback texture is loaded only when the prefab has no texture assigned.
        if (null == m_circleBg.mainTexture)
        {
            m_circleBg.mainTexture = Resources.Load("NewUI/Active/LuckBg") as Texture;
        }

        m_tips = transform.FindChild("RightPanel/Tips").GetComponent<UILabel>();

        Transform itemTrans = transform.FindChild("LeftPanel/Item");
        // Enumerating a Transform yields its direct children, so the hierarchy order under
        // LeftPanel/Item sets both the path the highlight takes and which itemMsg entry each slot
        // shows.
        foreach (Transform tran in itemTrans)
        {
            m_itemList.Add(tran.gameObject);
        }

        //生成排行奖励的item
        for (int i = 0; i < UIManager.instance.luckyRankRewardList.Count; i++)
        {
            // Both range ends are inclusive, so a range from 4 to 10 makes 7 rows. Rows are
            // created only here, which is why InitPage stops once it has used them all.
            for (int rank = UIManager.instance.luckyRankRewardList[i].start_rank; rank <= UIManager.instance.luckyRankRewardList[i].end_rank; rank++)
            {
                GameObject rankItemObj = PoolManager.instrance.GetResource("UI_LuckyRewardItem", m_rankGrid.transform, LayerMask.NameToLayer("UI"));
                m_rankItemList.Add(rankItemObj.GetComponent<LuckyRewardItem>());
            }
        }
        m_rankGrid.repositionNow = true;

        UIEventListener.Get(m_btn.gameObject).onClick = StartLottery;
    }

    private void OnEnable()
    {
        NotifyManager.AddEventHandle(FunctionAction.Action_StartLuckyAnim.ToString(), StartAnim);
        NotifyManager.AddEventHandle(FunctionAction.Action_ShowLuckyScoreRank.ToString(), LuckyScoreRank);

        // The Count check means the parameter string is parsed only on the first enable where
        // roulette info and its parameter exist.
        if (m_paramList.Count == 0 && GameManager.instrance.rouletteInfo != null && !string.IsNullOrEmpty(GameManager.instrance.rouletteInfo.parameter))
        {
            m_paramList = MyTool.GetXmlChild(GameManager.instrance.rouletteInfo.parameter);
            m_needDiamond = m_paramList[1];
            m_needDiamindLab.text = m_needDiamond.ToString();
            ComTool.SetReplaceLabel(m_luckyDespLab, 954, m_paramList[2]);
        }

        m_rankScrollView.ResetPosition();
        // The ranking reply is handled by LuckyScoreRank, which is registered above for
        // Action_ShowLuckyScoreRank.
        TcpSend.RequestLadderRank("pointRank");
    }

    private void OnDisable()
    {
        NotifyManager.RemoveEventHandle(FunctionAction.Action_StartLuckyAnim.ToString(), StartAnim);
        NotifyManager.RemoveEventHandle(FunctionAction.Action_ShowLuckyScoreRank.ToString(), LuckyScoreRank);
        // Disabling the object stops its coroutines, so the flag is cleared here; otherwise a spin
        // cut short would keep StartLottery returning early.
        UIManager.instance.isLuckyAnimPlaying = false;
    }

    public override void InitPage()
    {
        // The string form is needed to stop a coroutine started with
        // StartCoroutine("StartAnimation").
        StopCoroutine("StartAnimation");
        UIManager.instance.isLuckyAnimPlaying = false;

        //初始化奖励列表vo
        int index = 0;
        for (int i = 0; i < UIManager.instance.luckyRankRewardList.Count; i++)
        {
            for (int rank = UIManager.instance.luckyRankRewardList[i].start_rank; rank <= UIManager.instance.luckyRankRewardList[i].end_rank; rank++)
            {
                m_rankItemList[index].Init(UIManager.instance.luckyRankRewardList[i], rank);
                index++;
                if (index == m_rankItemList.Count)
                {
                    break;
                }
            }
            if (index == m_rankItemList.Count)
            {
                break;
            }
        }
        m_rankGrid.repositionNow = true;
        ComTool.SetReplaceLabel(m_tips, 1349, XMLManager.GetBaseConfigDSTplt("minimumpoints").config_value[0]);

        List<int> timeParamList = MyTool.GetXmlChild(GameManager.instrance.rouletteInfo.openTime);
        // openTime holds two second offsets from GameManager.startTime, so offsets of 0 and 604800
        // give a seven-day window.
        DateTime startTime = GameManager.startTime.AddSeconds(timeParamList[0]);
        DateTime endTime = GameManager.startTime.AddSeconds(timeParamList[1]);

        ComTool.SetReplaceLabel(m_timeLab, 936, startTime.Month, startTime.Day, endTime.Month, endTime.Day);
        int freeNum = m_paramList[0];
        // Free draws remain while rouletteNum is below freeNum. For example, freeNum 3 and
        // rouletteNum 1 show 2 of 3 and hide the price. Once they are used up, the button turns
        // black if tickets are below the cost.
        if (GameManager.instrance.rouletteInfo.rouletteNum >= freeNum)
        {
            ComTool.SetReplaceLabel(m_freeTiemsLab, 942, 0, freeNum);
            m_btn.color = GameManager.uInfo.ticket < m_needDiamond ? Color.black : Color.white;
            m_freeTips.SetActive(false);
            m_needDiamindLab.gameObject.SetActive(true);
        }
        else
        {
            ComTool.SetReplaceLabel(m_freeTiemsLab, 942, freeNum - GameManager.instrance.rouletteInfo.rouletteNum, freeNum);
            m_btn.color = Color.white;
            m_freeTips.SetActive(true);
            m_needDiamindLab.gameObject.SetActive(false);
        }

        //设置拉霸上面的item
        int count = m_itemList.Count;
        for (int i = 0; i < count; i++)
        {
            // Slots beyond the itemMsg count are left as they were.
            if (i < GameManager.instrance.rouletteInfo.itemMsg.Count)
            {
                var itemInfo = GameManager.instrance.rouletteInfo.itemMsg[i];
                m_itemList[i].GetComponent<MailRewardItem>().Init(itemInfo.itemId, itemInfo.itemNum, (RewardType)itemInfo.itemType);
            }
        }
    }

    private void StartLottery(GameObject obj)
    {
        var freeNum = m_paramList[0];
        // Clicks during a spin are ignored, because the highlight position and m_itemInfo are
        // still in use.
        if (UIManager.instance.isLuckyAnimPlaying)
        {
            return;
        }
        // The draw is refused only when free draws are used up and tickets are short; the buy
        // panel and a fly text are shown instead.
        if (GameManager.instrance.rouletteInfo.rouletteNum >= freeNum && GameManager.uInfo.ticket < m_needDiamond)
        {
            GameObject prefabObj = PoolManager.instrance.GetResource("UI_BuyLotteryPanel", UIManager.instance.uiParent.transform, LayerMask.NameToLayer("UI"));
            prefabObj.GetComponent<BuyLotteryScript>().InitData(false);
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(5448));
            return;
        }
        TcpSend.RequestRouletteActivityResult();
    }

    /// <summary>
    /// The args are expected as int item id, count and type. The flag is set before the coroutine
    /// starts, so the next click is already blocked.
    /// </summary>
    private void StartAnim(params object[] args)
    {
        m_itemInfo.itemId = (int)args[0];
        m_itemInfo.itemNum = (int)args[1];
        m_itemInfo.itemType = (int)args[2];
        UIManager.instance.isLuckyAnimPlaying = true;
        StartCoroutine("StartAnimation");
    }

    private IEnumerator StartAnimation()
    {
        float time = 0.5f;
        int index = 0;
        int count = GameManager.instrance.rouletteInfo.itemMsg.Count;
        // The target is the first itemMsg entry matching id, count and type. If none matches,
        // index stays 0.
        for (int i = 0; i < count; i++)
        {
            if (GameManager.instrance.rouletteInfo.itemMsg[i].itemId == m_itemInfo.itemId && GameManager.instrance.rouletteInfo.itemMsg[i].itemNum == m_itemInfo.itemNum && GameManager.instrance.rouletteInfo.itemMsg[i].itemType == m_itemInfo.itemType)
            {
                index = i;
                break;
            }
        }
        // Each step moves the highlight one slot, wrapping at the end. With 8 slots, m_index 3 and
        // target 5, count is 64 + (5 + 8 - 3) = 74, and (3 + 74) mod 8 = 5, so the highlight stops
        // on the target after several full laps.
        count = 64 + (index + m_itemList.Count - m_index);
        for (int i = 0; i < count; i++)
        {
            m_index++;
            if (m_index >= m_itemList.Count)
            {
                m_index = 0;
            }
            m_selectObj.transform.localPosition = m_itemList[m_index].transform.localPosition;
            // The wait starts at 0.5 s and drops by 0.05 s on each of the early steps, down to
            // about 0.05 s. On the last nine steps it grows back toward 0.5 s, so the spin speeds
            // up and then slows down.
            if (i < 10 && time > 0.05f)
            {
                time -= 0.05f;
            }
            else if (i > (count - 10) && time < 0.5f)
            {
                time += 0.05f;
            }
            yield return new WaitForSeconds(time);
        }
        List<ArenRewardItem> rewardList = new List<ArenRewardItem>();
        ArenRewardItem aritem = new ArenRewardItem();
        aritem.id = m_itemInfo.itemId;
        aritem.itemNum = m_itemInfo.itemNum;
        aritem.type = (RewardType)m_itemInfo.itemType;
        rewardList.Add(aritem);
        // The reward popup is shown only after the highlight has stopped.
        GameManager.instrance.GetShowRewardUI(UIManager.instance.hallView.transform, rewardList, null, string.Empty, string.Empty);

        int rouletteNum = m_paramList[0];

        // The free-draw display is refreshed the same way InitPage does it, because the draw may
        // have used the last free one.
        if (GameManager.instrance.rouletteInfo.rouletteNum >= rouletteNum)
        {
            ComTool.SetReplaceLabel(m_freeTiemsLab, 942, 0, rouletteNum);
            m_freeTips.SetActive(false);
            m_needDiamindLab.gameObject.SetActive(true);
        }
        else
        {            
            ComTool.SetReplaceLabel(m_freeTiemsLab, 942, rouletteNum - GameManager.instrance.rouletteInfo.rouletteNum, rouletteNum);
            m_freeTips.SetActive(true);
            m_needDiamindLab.gameObject.SetActive(false);
        }
        // The flag is cleared only after the labels are updated, so clicks stay blocked until the
        // display matches the new state.
        UIManager.instance.isLuckyAnimPlaying = false;
        m_btn.color = GameManager.uInfo.ticket < m_needDiamond ? Color.black : Color.white;
    }

    private void LuckyScoreRank(params object[] args)
    {
        LadderRankInfo ladderRankInfo = (LadderRankInfo)args[0];
        ComTool.SetReplaceLabel(m_myScoreLab, 1397, ladderRankInfo.mRank.integral);
        // A zero lv shows fixed text 1404 instead of a rank number.
        if (ladderRankInfo.mRank.lv == 0)
        {
            ComTool.SetLabel(m_myRankLab, 1404);
        }
        else
        {
            m_myRankLab.text = ladderRankInfo.mRank.lv.ToString();
        }

        int count = m_rankItemList.Count;
        for (int i = 0; i < count; i++)
        {
            // Rows beyond the ranks received are blanked, so names from an earlier response do not
            // remain.
            if (i < ladderRankInfo.ranks.Count)
            {
                m_rankItemList[i].SetPlayerMsg(ladderRankInfo.ranks[i].name, ladderRankInfo.ranks[i].integral.ToString());
            }
            else
            {
                m_rankItemList[i].SetPlayerMsg(string.Empty, string.Empty);
            }
        }

    }
}
