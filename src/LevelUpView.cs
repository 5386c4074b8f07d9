/*
 * Level-up popup. Init copies the previous and new level and energy values from GameManager into
 * labels and schedules the effect. The enable/disable pair subscribes to energy-update
 * notifications and toggles the hall's city-view flag. Closing through the mask button returns the
 * object to the pool and asks the guide manager whether a guide opens at the new level.
 */
using UnityEngine;

public class LevelUpView : MonoBehaviour {

	private UILabel m_preLevelLab;
	private UILabel m_upLevelLab;
    private UILabel m_preEnergy;
    private UILabel m_upEnergy;
    private UILabel m_titleLevel;

	private GameObject m_effect;

    void Awake()
    {
		m_preLevelLab = transform.FindChild("Panel/PreLevel").GetComponent<UILabel>();
		m_upLevelLab = transform.FindChild("Panel/UpLevel").GetComponent<UILabel>();
		m_preEnergy = transform.FindChild("Panel/PreEnergy").GetComponent<UILabel>();
		m_upEnergy = transform.FindChild("Panel/UpEnergy").GetComponent<UILabel>();
        m_effect = transform.FindChild("Panel/FX_Ui_ZhangHaoShengJi").gameObject;
        m_titleLevel = transform.FindChild("Panel/Level").GetComponent<UILabel>();
		UIEventListener.Get(transform.FindChild("Panel/Button/Mask").gameObject).onClick = DoHideUI;
	}

    public void Init()
    {
        HallView.instance.isInCityView = false;
		m_preLevelLab.text = GameManager.instrance.preLevel.ToString();
        m_upLevelLab.text =  m_titleLevel.text = GameManager.instrance.upLevel.ToString();
        m_preEnergy.text = GameManager.instrance.preEnergy.ToString();
        m_upEnergy.text = GameManager.instrance.upEnergy.ToString();
        // OpenFx runs 0.2 s later. It cancels any pending CloseFx first, so a repeated Init
        // restarts the full 3-second effect instead of being cut short by the earlier timer.
        Invoke("OpenFx", 0.2f);
    }

    void OnEnable()
    {
        NotifyManager.AddEventHandle(FunctionAction.Action_UpdateLevelUpEnergy.ToString(), UpdateEnergy);

        GameManager.instrance.PlaySound("Zhanghao");
    }

    void DoHideUI(GameObject obj)
    {
        PoolManager.instrance.RecycleResource(gameObject, false);
        if(null != GuideManager.instance)
        {
            GuideManager.instance.CheckToOpenGuide(GameManager.instrance.upLevel);
            if (GuideManager.instance.m_OpenGuide)
            {
                GuideManager.instance.CloseTipObj(null);
            }
        }
	}

    void OpenFx()
    {
        CancelInvoke("CloseFx");
        CloseFx();
        m_effect.SetActive(true);
        Invoke("CloseFx", 3);
        // The guide check here runs only when both the UI and guide managers exist.
        if (null != UIManager.instance && null != GuideManager.instance && null != UIManager.instance)
        {
            GuideManager.instance.CheckToOpenGuide(GameManager.instrance.upLevel);
        }
    }

    void CloseFx()
    {
        m_effect.SetActive(false);
    }

    void OnDisable()
    {
        // Restores the flag that Init cleared, so the city view counts as active again whenever
        // the popup is disabled.
        HallView.instance.isInCityView = true;
        NotifyManager.RemoveEventHandle(FunctionAction.Action_UpdateLevelUpEnergy.ToString(), UpdateEnergy);
    }

    void UpdateEnergy(params object[] args)
    {
        // Skips the refresh while the popup is hidden, because Init reloads these labels on the
        // next showing anyway.
        if (gameObject.activeSelf == false)
            return;

        m_preEnergy.text = GameManager.instrance.preEnergy.ToString();
        m_upEnergy.text = GameManager.instrance.upEnergy.ToString();
    }
}
