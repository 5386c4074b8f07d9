/*
 * Drives a health bar that follows a unit or a wall. SetVatilBar binds a target, sets the bar
 * sprites and registers OnHP with MyBattleTool's in-game delegates. OnHP uses Time.deltaTime, so
 * it is meant to run once per frame. mSlider shows current health, and a second slider trails
 * toward it for a lagging effect. SetValue updates and reveals the bar, and OnHP hides it after
 * one second without an update. At zero health, OnHP unregisters itself and recycles the bar
 * unless the unit is undead.
 */
using UnityEngine;

public class HUDHp : MonoBehaviour {
    [HideInInspector]
    public UISlider mSlider;
    private UISlider m_backGroungUISilder;
    private UISprite uiForeground;
    private UISprite uiFore;
    GameObject getObj;
    float offsetY;
    bool flag = false;
    /// <summary>
    /// Maximum life from the Status overload, used as the divisor in SetValue().
    /// </summary>
    float setSliderValue;
    Status m_getStatus = null;
    /// <summary>
    /// Seconds since the last SetValue call; reset by both SetValue overloads.
    /// </summary>
    float m_stayTime = 0.0f;

    Controller m_controller;
    /// <summary>
    /// Total hit points from the wall overload, used as the divisor in SetValue(int).
    /// </summary>
    float m_wallTotalHp;
    bool m_IsEnemy;

    void Awake()
    {
        mSlider = transform.FindChild("Slider").GetComponent<UISlider>();
        m_backGroungUISilder = transform.FindChild("Slider/Hp_Second").GetComponent<UISlider>();
        uiForeground = transform.FindChild("Slider/Foreground").GetComponent<UISprite>();
        uiFore = transform.FindChild("Slider/Hp_Second/Foreground").GetComponent<UISprite>();
    }

    void OnHP() {
        if (mSlider == null) 
        {
            // A destroyed slider makes the handler unregister itself instead of throwing.
            MyBattleTool.RemoveGameDelegate(new MyBattleTool.m_heroDelegate(OnHP));
            return;
        }

        if (mSlider.gameObject.activeSelf)
        {
            mSlider.foregroundWidget.enabled = true;
            mSlider.backgroundWidget.enabled = true;
            transform.position = UITool.SetWorldToUIPoint(getObj.transform.position, offsetY);
            // The trailing bar closes a fraction of the gap each frame. With values of 1.0 and 0.5
            // and a deltaTime of 0.02, t is 0.1 and it moves to 0.95. Within 0.01 it snaps to
            // match.
            if (Mathf.Abs(m_backGroungUISilder.value - mSlider.value) > 0.01f)
            {
                m_backGroungUISilder.value = Mathf.Lerp(m_backGroungUISilder.value, mSlider.value, Time.deltaTime * 5);
            }
            else
            {
                m_backGroungUISilder.value = mSlider.value;
            }

            if (mSlider.value <= 0)
            {
                
                // A bar with no Controller, such as one from the wall overload, is removed at
                // zero. A unit marked isUnDead keeps its bar.
                if (null == m_controller)
                {
                    MyBattleTool.RemoveGameDelegate(new MyBattleTool.m_heroDelegate(OnHP));
                    PoolManager.instrance.RecycleResource(this.gameObject, false);
                }
                else
                {
                    if (!m_controller.status.statusCal.isUnDead)
                    {
                        MyBattleTool.RemoveGameDelegate(new MyBattleTool.m_heroDelegate(OnHP));
                        m_controller.mHpBar = null;
                        PoolManager.instrance.RecycleResource(this.gameObject, false);
                    }
                }
            }
            else
            {
                // Once the slow-over effect has played, enemy bars are hidden at once.
                if (m_IsEnemy && null != BattleManager.instrance && BattleManager.instrance.hadPlayedSlowOverEffect)
                {
                    HideSlider();
                    return;
                }

                // After more than one second without SetValue, the slider is deactivated, and OnHP
                // does nothing until SetValue shows it again.
                m_stayTime += Time.deltaTime;
                if (m_stayTime > 1.0f)
                {
                    m_stayTime = 0.0f;
                    HideSlider();

                }
            }
        }
    }

    public void SetVatilBar(GameObject tarObj, float valueDistance, Status mStatus)
    {
        m_controller = tarObj.GetComponent<Controller>();
        getObj = m_controller.mHead;
        offsetY = valueDistance;
        m_getStatus = mStatus;
        // The float casts keep the ratio from truncating to an integer: 30 of 120 life gives 0.25.
        mSlider.value = (float)mStatus.statusCal.life / (float)mStatus.status.life;
        m_backGroungUISilder.value = (float)mStatus.statusCal.life / (float)mStatus.status.life;
        string fRes = string.Empty;

        flag = false;
        if (!flag)
        {
            setSliderValue = mStatus.status.life;
            flag = true;


            // Player-tagged targets get the heroHp sprite; others get enemyHp and are marked as
            // enemies for the hide rule in OnHP.
            if (tarObj.CompareTag("Player"))
            {
                fRes = "heroHp";
                m_IsEnemy = false;
            }
            else
            {
                m_IsEnemy = true;
                fRes = "enemyHp";
            }

            uiForeground.spriteName = fRes;
            uiFore.spriteName = fRes;
        }
        // The bar starts hidden until a SetValue call shows it.
        HideSlider();
        MyBattleTool.AddInGameDelegate(new MyBattleTool.m_heroDelegate(OnHP));
    }

    /// <summary>
    /// Wall overload: there is no Controller and no enemy hiding rule, and total is kept for
    /// SetValue(int).
    /// </summary>
    public void SetVatilBar(GameObject tarObj, float valueDistance, int hp, int total)
    {
        getObj = tarObj;
        offsetY = valueDistance;
        m_controller = null;
        m_IsEnemy = false;

        m_wallTotalHp = total;
        mSlider.value = (float)hp / (float)total;
        m_backGroungUISilder.value = (float)hp / (float)total;
        string fRes = string.Empty;

        flag = false;
        if (!flag)
        {
            setSliderValue = total;
            flag = true;


            if (tarObj.CompareTag("Player"))
            {
                fRes = "heroHp";
            }
            else
            {
                fRes = "enemyHp";
            }

            uiForeground.spriteName = fRes;
            uiFore.spriteName = fRes;
        }
        HideSlider();
        MyBattleTool.AddInGameDelegate(new MyBattleTool.m_heroDelegate(OnHP));
    }

    /// <summary>
    /// Reads m_getStatus, so it works only after the Status overload of SetVatilBar.
    /// </summary>
    public void SetValue()
    {
        m_stayTime = 0.0f;
        mSlider.value = m_getStatus.statusCal.life / setSliderValue;
        if (!mSlider.gameObject.activeSelf)
        {
            mSlider.foregroundWidget.enabled = false;
            mSlider.backgroundWidget.enabled = false;
        }
        if (!mSlider.gameObject.activeSelf)
        {
            // A hidden bar is shown only while player control is on and health is below full.
            if (BattleManager.instrance.GetControlle())
            {
                if (mSlider.value != 1.0f)
                {
                    mSlider.gameObject.SetActive(true);
                }
            }
        }
    }

    public void SetValue(int hp)
    {
        m_stayTime = 0.0f;
        // m_wallTotalHp is a float, so 250 of 1000 gives 0.25 rather than 0.
        mSlider.value = hp / m_wallTotalHp;
        if (!mSlider.gameObject.activeSelf)
        {
            mSlider.foregroundWidget.enabled = false;
            mSlider.backgroundWidget.enabled = false;
        }
        if (!mSlider.gameObject.activeSelf)
        {
            if (BattleManager.instrance.GetControlle())
            {
                if (mSlider.value != 1.0f)
                {
                    mSlider.gameObject.SetActive(true);
                }
            }
        }
    }


    public void HideSlider()
    {
        // The bar is moved to HP_OUT_POSITION as well as deactivated.
        transform.position = GlobelManager.HP_OUT_POSITION;
        mSlider.gameObject.SetActive(false);
    }
}
