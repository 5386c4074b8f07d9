/*
 * Lets the player spend diamonds to shorten an army's level-up or practice timer by whole minutes.
 * SetInfo or SetPracticeInfo computes the remaining minutes, caps them at what the player can
 * afford, and positions the slider. The slider and the add and reduce buttons then move m_minute
 * within those bounds. While the panel is enabled, UpdateTime notifications recompute the
 * remaining time and shrink the choice. DoSpeedUp sends the request, stores the minutes in a
 * static value readable through GetSpeedTime, and returns the panel to the pool.
 */
using UnityEngine;


public class ArmySpeedUp : MonoBehaviour
{
    UILabel m_minLab;
    UILabel m_payDiamond;

    public UISlider m_slider;
    /// <summary>
    /// Diamond cost of one minute, read once in Awake from the armyPracticeQuicken config.
    /// </summary>
    int m_onePrice = 0;
    int m_needDiamond = 0;
    int m_minute = 0;
    /// <summary>
    /// m_maxMinute is the remaining time rounded up to whole minutes. m_limitMinute is the largest
    /// share of those the player can pay for.
    /// </summary>
    int m_maxMinute = 0;
    int m_limitMinute = 0;

    /// <summary>
    /// Static, so the last minute count sent by DoSpeedUp outlives this pooled panel.
    /// </summary>
    static int m_Upminute = 0;

    UISprite m_button;
    ArmyInfo info;
    ArmyDetailLevelUp armyLevelUp;
    bool m_isPractice = false;

    public void Awake()
    {
        m_minLab = transform.FindChild("Minute").GetComponent<UILabel>();
        m_payDiamond = transform.FindChild("Diamond").GetComponent<UILabel>();
        m_button = transform.FindChild("Button").GetComponent<UISprite>();
        m_slider = transform.FindChild("Slider").GetComponent<UISlider>();

        UIEventListener.Get(transform.FindChild("CloseButton").gameObject).onClick = CloseDetail;
        UIEventListener.Get(m_button.gameObject).onClick = DoSpeedUp;
        
        UIEventListener.Get(transform.FindChild("Add").gameObject).onClick = DoAdd;
        UIEventListener.Get(transform.FindChild("Reduce").gameObject).onClick = DoReduce;
        UIEventListener.Get(transform.FindChild("CloseButton").gameObject).onPress = StopModelDrag;
        UIEventListener.Get(m_button.gameObject).onPress = StopModelDrag;
        UIEventListener.Get(transform.FindChild("Add").gameObject).onPress = StopModelDrag;
        UIEventListener.Get(transform.FindChild("Reduce").gameObject).onPress = StopModelDrag;
        UIEventListener.Get(transform.FindChild("Mask").gameObject).onPress = StopModelDrag;
        UIEventListener.Get(m_slider.gameObject).onPress = StopModelDrag;
        m_onePrice = XMLManager.GetBaseConfigDSTplt("armyPracticeQuicken").config_value[0];
    }

    void OnEnable()
    {
        // Subscribed only while enabled; the matching removal is in OnDisable.
        NotifyManager.AddEventHandle("UpdateTime",UpdateTime);

        GetComponent<TweenScale>().ResetToBeginning();
        GetComponent<TweenScale>().PlayForward();
    }

    void OnDisable()
    {
        NotifyManager.RemoveEventHandle("UpdateTime", UpdateTime);
    }

    public void SetInfo(ArmyInfo tArmyInfo)
    {
        GuideManager.instance.GuideCamSwitch(true, CamEffectType.UiCamEffect);

        info = tArmyInfo;
        // Selects the level-up timer as the source that UpdateTime re-reads.
        m_isPractice = false;
        // Rounds seconds up to minutes: 150 s gives 2 with 30 left over, so 3 minutes.
        m_maxMinute = (int)info.armyLvTime / 60;
        if ((int)info.armyLvTime % 60 != 0)
            m_maxMinute += 1;

        m_minute = m_limitMinute = m_maxMinute;
        m_needDiamond = m_onePrice * m_minute;

        // If the player has too few diamonds for the whole time, integer division caps the choice.
        // At 5 per minute with 12 diamonds, 3 minutes (cost 15) become 2 minutes costing 10.
        if (GameManager.uInfo.diamond < m_needDiamond)
        {
            m_minute = m_limitMinute = GameManager.uInfo.diamond / m_onePrice;
            m_needDiamond = m_onePrice * m_minute;
        }

        ComTool.SetReplaceLabel(m_minLab, 875, m_minute);
        m_payDiamond.text = m_needDiamond.ToString();
        // The slider position is the chosen share of the remaining minutes; in the example above
        // it is 2/3.
        m_slider.value = (float)m_minute / m_maxMinute;

        // A black button marks that not even one minute is affordable, but clicks still reach
        // DoSpeedUp.
        if (GameManager.uInfo.diamond < m_onePrice)
            m_button.color = Color.black;
        else
            m_button.color = Color.white;
    }

    /// <summary>
    /// Same computation as SetInfo, but based on practiceTime. It also marks the panel so that
    /// UpdateTime reads GameManager.armyPracticeInfo.
    /// </summary>
    public void SetPracticeInfo(ArmyInfo tArmyInfo)
    {
        GuideManager.instance.GuideCamSwitch(true, CamEffectType.UiCamEffect);

        info = tArmyInfo;
        m_isPractice = true;
        m_maxMinute = info.practiceTime / 60;
        if (info.practiceTime % 60 != 0)
            m_maxMinute += 1;
        m_minute = m_limitMinute = m_maxMinute;
        m_needDiamond = m_onePrice * m_minute;

        if (GameManager.uInfo.diamond < m_needDiamond)
        {
            m_minute = m_limitMinute = GameManager.uInfo.diamond / m_onePrice;
            m_needDiamond = m_onePrice * m_minute;
        }

        ComTool.SetReplaceLabel(m_minLab, 875, m_minute);
        m_payDiamond.text = m_needDiamond.ToString();
        m_slider.value = (float)m_minute / m_maxMinute;

        if (GameManager.uInfo.diamond < m_onePrice)
            m_button.color = Color.black;
        else
            m_button.color = Color.white;
    }

    public static int GetSpeedTime()
    {
        return m_Upminute;
    }

    void CloseDetail(GameObject obj)
    {
       
        // Closing is blocked during the special guide and at guide path 7, step 11.
        if (GuideManager.instance.m_OpebSpecialGuide)
        {
            return;
        }

        if (GuideManager.instance.pathIndex == 7 && GuideManager.instance.stepIndex == 11)
        {
            return;
        }

        GuideManager.instance.GuideCamSwitch(false, CamEffectType.UiCamEffect);
        ArmyDetailView.instance.CloseMask();
        PoolManager.instrance.RecycleResource(gameObject);
    }

    void DoSpeedUp(GameObject obj)
    {
        // Returns early only when all three conditions hold: no minutes chosen, no guide running,
        // and no level-up timers.
        if (m_minute <= 0 && !GuideManager.instance.m_OpenGuide && GameManager.armyLevelUpTimeDic == null)
            return;

        // isWaitReceive ends up false outside the guide and true while the guide runs.
        GameManager.instrance.isWaitReceive = false;
        // Sends the chosen minute count together with this army's id and its inLine value.
        TcpSend.RequestArmyPracticeQuicken(info.armyId,info.inLine,m_minute);

        if (GuideManager.instance.m_OpenGuide)
            GameManager.instrance.isWaitReceive = true;

        //TalkingData
        TalkingDataManager.instance.CustomEvent("小兵加速训练", new string[]{
            "happenTime#" + System.DateTime.Now.ToString()
        });

        m_Upminute = m_minute;
        ArmyDetailView.instance.CloseMask();
        PoolManager.instrance.RecycleResource(gameObject);
    }

    public void ChangeMinute()
    {
        // The cast truncates, so the slider maps downward: with 10 remaining minutes, a value of
        // 0.75 gives 7.
        m_minute = (int)(m_slider.value * m_maxMinute);

        // Raises zero to one minute when one minute is affordable and moves the slider to 1/max.
        // Otherwise, a value above the limit is pulled back: 7 with a limit of 4 becomes 4, and
        // the slider becomes 0.4.
        if (GameManager.uInfo.diamond >= m_onePrice && m_minute < 1)
        {
            m_minute = 1;
            m_slider.value = 1.0f / m_maxMinute;
        }
        else if (m_minute > m_limitMinute)
        {
            m_minute = m_limitMinute;
            m_slider.value = (float)m_limitMinute / m_maxMinute;
        }

        ComTool.SetReplaceLabel(m_minLab, 875, m_minute);
        m_needDiamond = m_onePrice * m_minute;
        m_payDiamond.text = m_needDiamond.ToString();
    }

    void DoAdd(GameObject obj)
    {
        if (GuideManager.instance.m_OpebSpecialGuide)
        {
            return;
        }

        // Changes only m_minute and the slider; the minute label and price are not refreshed here.
        if (m_minute >= m_limitMinute)
            return;

        m_minute++;
        m_slider.value = (float)m_minute /m_maxMinute;
    }

    void DoReduce(GameObject obj)
    {
        if (GuideManager.instance.m_OpebSpecialGuide)
        {
            return;
        }

        // Never steps below one minute.
        if (m_minute <= 1)
            return;

        m_minute--;
        m_slider.value = (float)m_minute / m_maxMinute;
    }

    void UpdateTime(params object[] args)
    {
        // Re-reads the army: the practice entry in practice mode, otherwise the armyDic entry
        // matching the detail view's selected icon.
        ArmyInfo a = m_isPractice ? GameManager.armyPracticeInfo : GameManager.instrance.IsContain(ArmyDetailView.instance.mSelectIconId,GameManager.armyDic);
        if (a != null)
        {
            int secs = m_isPractice ? a.practiceTime : (int)a.armyLvTime;
            m_maxMinute = secs / 60;
            if (secs % 60 != 0)
                m_maxMinute += 1;           
            // As time passes the remaining minutes drop, so the limit and the choice can only
            // shrink here, never grow.
            if (m_limitMinute > m_maxMinute)
                m_limitMinute = m_maxMinute;
            if (m_minute > m_limitMinute)
                m_minute = m_limitMinute;
            m_needDiamond = m_onePrice * m_minute;
            ComTool.SetReplaceLabel(m_minLab, 875, m_minute);
            m_payDiamond.text = m_needDiamond.ToString();
            m_slider.value = (float)m_minute / m_maxMinute;
            if (GameManager.uInfo.diamond < m_onePrice)
                m_button.color = Color.black;
            else
                m_button.color = Color.white;
        }

        // When no level-up timers are left, the panel closes itself and turns off the UI camera
        // effect, in either mode.
        if (GameManager.armyLevelUpTimeDic == null)
        {
            GuideManager.instance.GuideCamSwitch(false, CamEffectType.UiCamEffect);
            PoolManager.instrance.RecycleResource(gameObject);
        }
    }

    /// <summary>
    /// Holds UIManager.TouchUI true while any control, the slider or the mask is pressed.
    /// </summary>
    void StopModelDrag(GameObject obj, bool press)
    {
        if (press)
        {
            UIManager.TouchUI = true;
        }
        else
        {
            UIManager.TouchUI = false;
        }
    }
}
