using System;
using UnityEngine;

public class SoulStoneItem : MonoBehaviour
{
    /// <summary>
    /// Map picture sprite; its spriteName is set from the template's place_picture in DoShow.
    /// </summary>
    private UISprite m_mapTexture;
    private UILabel m_Name;
    private int m_chapter;
    private int m_mapId;
    private GameObject m_rock;
    /// <summary>
    /// True when m_mapId is found in either GameManager.instanceDic or
    /// GameManager.instanceEliteDic; ToInstance reads it to decide whether to enter the map.
    /// </summary>
    private bool m_isOpen;
    private UILabel m_challegeTimes;
    private UISprite m_bg;
    private UITable m_btnTable;
    private GameObject m_goToBtn;
    private UISprite m_sweepBtn;
    private UISprite m_sweepTenBtn;
    private UILabel m_sweepMoreLab;
    private UILabel m_vipLab;
    /// <summary>
    /// Remaining sweep count passed in by the caller through DoShow or UpdateBtnState; both sweep
    /// handlers read it.
    /// </summary>
    private int m_sweepTimes;
    private UILabel m_tips;

    private void Awake()
    {
        // Each child is found by a fixed name, so renaming a child in the prefab makes the
        // matching lookup return null and the later member access throw.
        m_mapTexture = transform.FindChild("Map").GetComponent<UISprite>();
        m_Name = transform.FindChild("Name").GetComponent<UILabel>();
        m_rock = transform.FindChild("Rock").gameObject;
        m_challegeTimes = transform.FindChild("ChallegeTimes").GetComponent<UILabel>();
        m_bg = transform.FindChild("Bg").GetComponent<UISprite>();

        m_btnTable = transform.FindChild("BtnTable").GetComponent<UITable>();
        m_goToBtn = m_btnTable.transform.FindChild("GoToBtn").gameObject;
        m_sweepBtn = m_btnTable.transform.FindChild("SweepBtn").GetComponent<UISprite>();
        m_sweepTenBtn = m_btnTable.transform.FindChild("SweepTenBtn").GetComponent<UISprite>();
        m_sweepMoreLab = m_sweepTenBtn.transform.FindChild("Label").GetComponent<UILabel>();
        m_vipLab = m_sweepTenBtn.transform.FindChild("Vip").GetComponent<UILabel>();
        m_tips = transform.FindChild("Tips").GetComponent<UILabel>();

        // When the table finishes laying out the buttons (triggered by repositionNow in DoShow),
        // ResetPosition asks the enclosing SoulStoneView to lay out its own table again.
        m_btnTable.onReposition = new UITable.OnReposition(ResetPosition);
        UIEventListener.Get(m_goToBtn).onClick = ToInstance;
        UIEventListener.Get(m_sweepBtn.gameObject).onClick = SweepInstance;
        UIEventListener.Get(m_sweepTenBtn.gameObject).onClick = SweepInstanceTenTimes;
        // The label shows the first value of the "sweepNeedVip" config; SweepInstanceTenTimes
        // checks the player's VIP level against the same value.
        m_vipLab.text = XMLManager.GetBaseConfigDSTplt("sweepNeedVip").config_value[0].ToString();
    }

    public void DoShow(int chapter_id, int map_id, int index, int sweep_times)
    {
        // With no template the item keeps whatever it showed before, and m_chapter and m_mapId are
        // not updated.
        if (!XMLManager.baseInstanceDS.HasTemplate(map_id))
        {
            return;
        }
        // Alternates row backgrounds by position: index 0, 2, 4 get "common_black_bg", and 1, 3, 5
        // get "common_black_bg2".
        m_bg.spriteName = index % 2 == 0 ? "common_black_bg" : "common_black_bg2";
        T_base_instance_Template t = XMLManager.GetbaseInstanceDSTplt(map_id);
        m_Name.text = t.name;
        m_mapTexture.spriteName = t.place_picture;
        m_chapter = chapter_id;
        m_mapId = map_id;
        m_tips.enabled = false;

        // The normal map table is checked before the elite one, so an id present in both is shown
        // as a normal map.
        if (GameManager.instanceDic.ContainsKey(m_mapId))
        {
            m_isOpen = true;
            m_rock.SetActive(false);
            InstacneInfo info = GameManager.instanceDic[m_mapId];
            m_challegeTimes.text = info.challengeTimes.ToString();
            // The Go button is shown unless the map has state 2 or more and scoreStar 7 or more.
            // Only in that case are the two sweep buttons shown instead.
            if (info.state < 2 || GameManager.instanceDic[m_mapId].scoreStar < 7)
            {
                m_goToBtn.SetActive(true);
                m_sweepBtn.gameObject.SetActive(false);
                m_sweepTenBtn.gameObject.SetActive(false);
                m_tips.enabled = true;
            }
            else
            {
                m_goToBtn.SetActive(false);
                m_sweepBtn.gameObject.SetActive(true);
                m_sweepTenBtn.gameObject.SetActive(true);
                int can_sweep_m = GameManager.instanceDic[m_mapId].challengeTimes;
                // m_sweepTimes still holds the value from the previous UpdateBtnState call here.
                // The colour chosen is replaced anyway by UpdateBtnState at the end of DoShow.
                if ((info.challengeTimes > 0 && m_sweepTimes > 0) || GameManager.uInfo.enargy >= XMLManager.GetbaseInstanceDSTplt(m_mapId).deduct_py)
                {
                    m_sweepBtn.color = Color.white;
                }
                else
                {
                    m_sweepBtn.color = Color.black;
                }
                if (GameManager.instanceDic[m_mapId].state == 2 && GameManager.instanceDic[m_mapId].scoreStar == 7)
                {
                    // Takes the smaller of challenge times and sweep count, capped at 10. For
                    // example, 25 challenges and 7 sweeps give 7, and 30 challenges and 40 sweeps
                    // give 10.
                    int sweep_times_1 = can_sweep_m > m_sweepTimes ? m_sweepTimes : can_sweep_m;
                    if (sweep_times_1 > 10)
                    {
                        sweep_times_1 = 10;
                    }
                    ComTool.SetReplaceLabel(m_sweepMoreLab, 789, sweep_times_1);

                    if (sweep_times_1 == 0)
                    {
                        m_sweepTenBtn.color = Color.black;
                    }
                    else if (GameManager.uInfo.enargy >= XMLManager.GetbaseInstanceDSTplt(m_mapId).deduct_py * sweep_times_1)
                    {
                        m_sweepTenBtn.color = Color.white;
                    }
                    else
                    {
                        m_sweepTenBtn.color = Color.black;
                    }
                }
                else
                {
                    m_sweepTenBtn.color = Color.black;
                }
            }
        }
        else if (GameManager.instanceEliteDic.ContainsKey(m_mapId))
        {
            m_isOpen = true;
            m_rock.SetActive(false);
            InstacneInfo info = GameManager.instanceEliteDic[m_mapId];
            m_challegeTimes.text = info.challengeTimes.ToString();
            // Elite maps never show the multi-sweep button. The single sweep looks active only
            // while challenge times remain.
            if (GameManager.instanceEliteDic[m_mapId].state < 2)
            {
                m_goToBtn.SetActive(true);
                m_sweepBtn.gameObject.SetActive(false);
                m_sweepTenBtn.gameObject.SetActive(false);
            }
            else
            {
                m_goToBtn.SetActive(false);
                m_sweepBtn.gameObject.SetActive(true);
                m_sweepTenBtn.gameObject.SetActive(false);
                m_sweepBtn.color = info.challengeTimes > 0 ? Color.white : Color.black;
            }
        }
        else
        {
            m_isOpen = false;
            m_rock.SetActive(true);
            m_challegeTimes.text = "0";

            m_goToBtn.SetActive(true);
            m_sweepBtn.gameObject.SetActive(false);
            m_sweepTenBtn.gameObject.SetActive(false);
        }
        // Runs last so its colours, based on the new sweep count, replace the ones set above for
        // opened maps.
        UpdateBtnState(sweep_times);
        // Button visibility may have changed, so the table is laid out again. This also triggers
        // ResetPosition.
        m_btnTable.repositionNow = true;
    }

    private void ToInstance(GameObject obj)
    {
        // Text 841 is shown for a locked map, and nothing else changes.
        if (!m_isOpen)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(841));
            return;
        }
        else
        {
            // The map id is stored in both GameManager fields before the panel switch, presumably
            // so the target panel can read them.
            GameManager.instrance.instanceId = m_mapId;
            GameManager.lastIntanceId = m_mapId;
            GameManager.instrance.mapEnterState = MapEnterState.Drop;
            if (SquadView.Instance != null && SquadView.Instance.squadOtcskillView != null)
            {
                SquadView.Instance.squadOtcskillView.SendOtcEmbat(true);
            }
            // The last two digits of the id pick the target. For example, 2311 opens the elite
            // panel, while 2305 sets the chapter, opens the map panel and requests sweep data.
            if (m_mapId % 100 == 11)
            {
                UIManager.instance.SetState(UIState.UI_ElitePlane);
            }
            else
            {
                GameManager.instrance.curChapterMapId = m_chapter;
                UIManager.instance.SetState(UIState.UI_MapPanel);
                TcpSend.RequestInstanceSweepMsg();
            }
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HideSoulTag));
        }
    }

    private void SweepInstance(GameObject obj)
    {
        // With no sweeps left, the buy-sweep-times event is raised before any challenge or energy
        // check.
        if (m_sweepTimes <= 0)
        {
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_SoulStoneOpenBuySweepTimes));
            return;
        }
        // These checks apply only to normal maps. Elite maps go straight to the request once a
        // sweep is available.
        if (GameManager.instanceDic.ContainsKey(m_mapId))
        {
            if (GameManager.instanceDic[m_mapId].challengeTimes <= 0)
            {
                // Ids ending in 0 open the challenge-time UI with instanceId set to this map.
                // Other ids only show text 1238.
                if (m_mapId % 10 == 0)
                {
                    GameManager.instrance.instanceId = m_mapId;
                    HallView.instance.GetChallegeTimeUI();
                }
                else
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1238));
                }
                return;
            }
            else if (GameManager.uInfo.enargy < XMLManager.GetbaseInstanceDSTplt(m_mapId).deduct_py)
            {
                UIManager.instance.hallView.DoOpenInterface(UIManager.instance.hallView.m_AddDynamicBtn);
                return;
            }
        }
        GameManager.instrance.instanceId = m_mapId;
        // The single-sweep button sends 1. The multi-sweep handler sends 2 for the same request.
        TcpSend.RequestSingleInstanceSweepMsg(1);
    }

    private void SweepInstanceTenTimes(GameObject obj)
    {
        // The VIP gate comes first. Below the configured level, a tip built from text 716 and that
        // level is shown, and its button leads to ShowRecharge.
        int vip = XMLManager.GetBaseConfigDSTplt("sweepNeedVip").config_value[0];
        if (GameManager.uInfo.vipLv < vip)
        {
            UIManager.instance.ShowButtonTips(string.Format(XMLManager.GetContentDSTplt(716), vip), ShowRecharge);
            return;
        }
        // Stays 0 for maps missing from instanceDic, which makes the batch size computed below 0.
        int challegeTime = 0;
        if (GameManager.instanceDic.ContainsKey(m_mapId))
        {
            challegeTime = GameManager.instanceDic[m_mapId].challengeTimes;
            // Unlike SweepInstance, challenge times are checked before the sweep count, so a
            // player lacking both sees the challenge message here.
            if (challegeTime == 0)
            {
                if (m_mapId % 10 == 0)
                {
                    GameManager.instrance.instanceId = m_mapId;
                    HallView.instance.GetChallegeTimeUI();
                }
                else
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1238));
                }
                return;
            }
        }
        if (m_sweepTimes == 0)
        {
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_SoulStoneOpenBuySweepTimes));
            return;
        }
        // Same min-and-cap rule as in DoShow and UpdateBtnState, so the button label and the
        // energy cost agree.
        int sweep_times = challegeTime > m_sweepTimes ? m_sweepTimes : challegeTime;
        if (sweep_times > 10)
        {
            sweep_times = 10;
        }
        // The label is refreshed with the batch size before the energy check, so it updates even
        // when the sweep is refused.
        ComTool.SetReplaceLabel(m_sweepMoreLab, 789, sweep_times);
        if (GameManager.uInfo.enargy < XMLManager.GetbaseInstanceDSTplt(m_mapId).deduct_py * sweep_times)
        {
            UIManager.instance.hallView.DoOpenInterface(UIManager.instance.hallView.m_AddDynamicBtn);
            return;
        }
        GameManager.instrance.instanceId = m_mapId;
        TcpSend.RequestSingleInstanceSweepMsg(2);
    }

    private void ShowRecharge()
    {
        UIManager.instance.SetState(UIState.UI_RechargePanel);
        // The entry target is set only when the last panel carries a RechargeView. The soul-stone
        // tag is hidden either way.
        if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
        {
            UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
        }
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HideSoulTag));
    }

    public void UpdateBtnState(int sweep_times)
    {
        // Stores the count first, because the checks below and both click handlers read
        // m_sweepTimes.
        m_sweepTimes = sweep_times;

        if (GameManager.instanceDic.ContainsKey(m_mapId))
        {
            m_challegeTimes.text = GameManager.instanceDic[m_mapId].challengeTimes.ToString();
            // The single sweep looks active only when sweeps remain, challenge times remain, state
            // is exactly 2, scoreStar is exactly 7, and energy covers one run. Colour is only a
            // hint, because the click handlers repeat their own checks.
            if (m_sweepTimes > 0 && GameManager.instanceDic[m_mapId].challengeTimes > 0 
                && GameManager.instanceDic[m_mapId].state == 2 && GameManager.instanceDic[m_mapId].scoreStar == 7
                && GameManager.uInfo.enargy >= XMLManager.GetbaseInstanceDSTplt(m_mapId).deduct_py)
            {
                m_sweepBtn.color = Color.white;
            }
            else
            {
                m_sweepBtn.color = Color.black;
            }
            int can_sweep_m = GameManager.instanceDic[m_mapId].challengeTimes;
            // The multi-sweep button is black unless the map is fully cleared (state 2, scoreStar
            // 7). It is also black when the batch size is 0 or energy cannot cover the whole
            // batch.
            if (GameManager.instanceDic[m_mapId].state == 2 && GameManager.instanceDic[m_mapId].scoreStar == 7)
            {
                int sweep_times_1 = can_sweep_m > m_sweepTimes ? m_sweepTimes : can_sweep_m;
                if (sweep_times_1 > 10)
                {
                    sweep_times_1 = 10;
                }
                ComTool.SetReplaceLabel(m_sweepMoreLab, 789, sweep_times_1);
                if (sweep_times_1 == 0)
                {
                    m_sweepTenBtn.color = Color.black;
                }
                else if (GameManager.uInfo.enargy >= XMLManager.GetbaseInstanceDSTplt(m_mapId).deduct_py * sweep_times_1)
                {
                    m_sweepTenBtn.color = Color.white;
                }
                else
                {
                    m_sweepTenBtn.color = Color.black;
                }
            }
            else
            {
                m_sweepTenBtn.color = Color.black;
            }
        }
        else if (GameManager.instanceEliteDic.ContainsKey(m_mapId))
        {
            m_challegeTimes.text = GameManager.instanceEliteDic[m_mapId].challengeTimes.ToString();
            if (GameManager.instanceEliteDic[m_mapId].challengeTimes > 0 && GameManager.instanceEliteDic[m_mapId].state == 2)
            {
                m_sweepBtn.color = Color.white;
            }
            else
            {
                m_sweepBtn.color = Color.black;
            }
        }
    }

    private void ResetPosition()
    {
        // Skipped when the soul-stone panel does not exist, for example when the item is laid out
        // outside that panel.
        if (null != UIManager.SoulStonePanel)
        {
            UIManager.SoulStonePanel.GetComponent<SoulStoneView>().TableReposition();
        }
    }
}
