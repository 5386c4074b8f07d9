/*
 * A popup for stopping an army's timed level-up. SetInfo stores both army records and the level's
 * experience template, then shows the name, icon and remaining minutes. FixedUpdate then refreshes
 * the time text and the cooldown fill from the old record. Stopping closes the popup and sends a
 * practice request whose last argument is 0, and an UpdateTime value at or below 1 also closes it.
 */
using UnityEngine;

public class ArmyCancel : MonoBehaviour {
    UILabel m_dis;
    UILabel mName;
    UILabel mTime;
    UISprite icon;
    UISprite cd;

    ArmyInfo m_armyInfo;
    ArmyInfo m_OldArmyInfo;
    T_base_army_Template temp;

    T_base_exp_Template expTemp;

    bool m_isLineUp;

    public void Awake()
    {
        mName = transform.FindChild("name").GetComponent<UILabel>();
        mTime = transform.FindChild("time").GetComponent<UILabel>();
        icon = transform.FindChild("Icon").GetComponent<UISprite>();
        cd = transform.FindChild("CD").GetComponent<UISprite>();

        UIEventListener.Get(transform.FindChild("BreakupBtn").gameObject).onClick = SendStopLevelUp;
        UIEventListener.Get(transform.FindChild("CancelBtn").gameObject).onClick = CloseCancel;
    }

    void OnEnable()
    {
        // The handler is registered only while the popup is enabled, so inactive pooled copies do
        // not react.
        NotifyManager.AddEventHandle("UpdateTime", UpdateTime);
    }

    void OnDisable()
    {
        NotifyManager.RemoveEventHandle("UpdateTime", UpdateTime);
    }

    void FixedUpdate()
    {
        Debug.Log("ArmyCancel");
        if (m_OldArmyInfo != null)
        {
            // The old record stays null until SetInfo, and expTemp is set in that same call. The
            // fill is elapsed time over needed time, so 60 of 120 gives 0.5.
            int value = (int)m_OldArmyInfo.armyLvTime;
            mTime.text = MyTool.TimeFormat(value);
            cd.fillAmount = (float)value / (float)expTemp.army_need_time;
        }
    }

    public void SetInfo(ArmyInfo newArmy, bool is_lineup, ArmyInfo oldArmy)
    {
        GuideManager.instance.GuideCamSwitch(true, CamEffectType.UiCamEffect);

        m_armyInfo = newArmy;
        m_OldArmyInfo = oldArmy;

        m_isLineUp = is_lineup;

        temp = XMLManager.GetArmyTplt(newArmy.armyId);

        expTemp = XMLManager.GetBaseHeroexpDSTplt(oldArmy.armyLv);

        int lastTime = 0;
        // Needed and elapsed times are both rounded up to whole minutes. Needing 125 s gives 3 and
        // 61 s elapsed gives 2, which leaves 1. With no elapsed time the result is 0.
        int needMin = expTemp.army_need_time / 60;
        if (expTemp.army_need_time % 60 != 0)
            needMin++;

        if (oldArmy.armyLvTime > 0f)
        {
            lastTime = needMin - ((int)oldArmy.armyLvTime / 60 + ((int)oldArmy.armyLvTime % 60 == 0 ? 0 : 1));
        }
        else
        {
            lastTime = 0;
        }

        string str = XMLManager.GetContentDSTplt(127);
        if (is_lineup)
            str += XMLManager.GetContentDSTplt(128);

        mName.text = XMLManager.GetArmyTplt(oldArmy.armyId).name;
        mTime.text = MyTool.TimeFormat(lastTime);
        icon.spriteName = XMLManager.GetArmyTplt(oldArmy.armyId).head_pic;
    }

    void SendStopLevelUp(GameObject obj)
    {
        // The popup is recycled before the request is sent, and the stored records still supply
        // the ids.
        CloseCancel(null);

        TcpSend.RequestArmyPractice(m_armyInfo.armyId, m_armyInfo.inLine, m_OldArmyInfo.inLine, 0);
    }

    void CloseCancel(GameObject obj)
    {
        GuideManager.instance.GuideCamSwitch(false, CamEffectType.UiCamEffect);

        ArmyDetailView.instance.CloseMask();
        PoolManager.instrance.RecycleResource(gameObject);
    }

    private void UpdateTime(params object[] args)
    {
        if (!gameObject.activeSelf)
            return;

        // The first argument is unboxed as a float.
        float fValue = (float)args[0];
        if (fValue <= 1f)
            CloseCancel(null);
    }
}
