/*
 * Shows one hero's reward after a battle: icon, name, level, an experience number that counts up
 * and an animated experience bar. SetInfo fills in the state from the reward. With no level gain
 * it starts the repeating WaitExp and WaitExpNum straight away. With a level gain it first runs
 * WaitLvUp after 1 s, which shows the level-up effect and starts the same loops. WaitExp then
 * fills the bar once for each gained level. OnDisable cancels the loops and effects so a pooled
 * item can be reused.
 */
using UnityEngine;
using selvavel.proto.message;

public class BattleSettlementHeroItem : MonoBehaviour {

	UISprite m_icon;
	UILabel m_exp;
	UISlider m_expSlider;
	UILabel m_heroNameLab;
	UILabel m_heroLvLab;
    UILabel m_full;
    float m_newExp;
    int m_nextExp;
    float m_newSlider;
    HeroInfo info;
    int m_UpLv;
    HeroBattleReward m_heroReward;
    float m_waitTime;

    GameObject m_slideThumb;
    //hero icon effect
    GameObject m_iconEffect;
    GameObject m_levelUpEffect;
    void Awake(){
		m_icon = transform.FindChild("Icon").GetComponent<UISprite>();
		m_exp = transform.FindChild("Exp").GetComponent<UILabel>();
		m_expSlider = transform.FindChild("ExpSlider").GetComponent<UISlider>();
		m_heroNameLab = transform.FindChild("Name").GetComponent<UILabel>();
		m_heroLvLab = transform.FindChild("Level").GetComponent<UILabel>();
        m_slideThumb = transform.FindChild("ExpSlider/Thumb").gameObject;
        m_full = transform.FindChild("Full").GetComponent<UILabel>();
	}

	//空闲隐藏Active
	void OnDisable(){
        CancelInvoke("WaitExpNum");
        CancelInvoke("WaitExp");
        RemoveEffect();
        m_slideThumb.SetActive(false);
	}
    public void SetInfo(HeroBattleReward heroReward, float waitTime = 1.0f)
    {
        RemoveEffect();
        //Wait 1s to anim.
        m_waitTime = null == UIManager.instance ? waitTime : 0;
        m_heroReward = heroReward;
        info = GameManager.instrance.IsContain(m_heroReward.uId);
        // Number of levels gained; for example, beforeLv 5 and nowLv 7 give 2.
        m_UpLv = (int)(m_heroReward.nowLv - m_heroReward.beforeLv);
        // The first fill is scaled by the experience needed at the starting level.
        m_nextExp = XMLManager.GetBaseHeroexpDSTplt(m_heroReward.beforeLv).hero_need_exp;
        m_icon.spriteName = XMLManager.GetHeroTplt(info.heroId).head_pic;
        m_heroNameLab.text = XMLManager.GetHeroTplt(info.heroId).name;
        if (null != UIManager.instance)
        {
            m_heroNameLab.color = UIManager.instance.getHeroColor(info.quality);
        }
        m_heroLvLab.text = "LV" + heroReward.nowLv;
        m_exp.text = "+" + 0;

        // At or above the configured maximum level, the Full label replaces the bar.
        if (m_heroReward.beforeLv < XMLManager.GetBaseConfigDSTplt("maxLevel").config_value[0])
        {
            SetExpSlider(false);
            // For example, 30 of 120 experience starts the bar at 0.25.
            m_expSlider.value = (float)heroReward.beforeExp / m_nextExp;
        }
        else
        {
            SetExpSlider(true);
        }
        if (m_UpLv != 0)
        {
            //lv up start waitlvUp invoke.
            CancelInvoke("WaitLvUp");
            Invoke("WaitLvUp", 1.0f);
        }
        else
        {
            m_newSlider = (float)heroReward.nowExp / m_nextExp;
            // The repeat interval is the frame time when SetInfo runs, so the loop ticks about
            // once per frame.
            InvokeRepeating("WaitExp", m_waitTime, Time.deltaTime);
            InvokeRepeating("WaitExpNum", 0.5f, Time.deltaTime * 0.1f);
        }
	}

    void SetExpSlider(bool isFull)
    {
        m_expSlider.gameObject.SetActive(!isFull);
        m_full.gameObject.SetActive(isFull);
    }

	void WaitExpNum(){
        // Counts up 1.5 per tick, and MoveTowards stops at the target. For example, with addexp 10
        // the values are 1.5, 3, 4.5, 6, 7.5, 9 and 10, which takes seven ticks. The counter then
        // resets to 0.
        m_newExp = Mathf.MoveTowards(m_newExp, m_heroReward.addexp, 1.5f);
		m_exp.text = "+" + (int)m_newExp;
		if ((int)m_newExp == m_heroReward.addexp)
        {
            CancelInvoke("WaitExpNum");
            m_newExp = 0;
        }
	}

    void HideAnimation()
    {
        m_slideThumb.SetActive(false);
    }

	//等待经验动画
	void WaitExp(){
        if (!m_slideThumb.activeSelf)
        {
            m_slideThumb.SetActive(true);
        }
		float newValue = m_expSlider.value;
		// The bar moves by Time.deltaTime per tick toward m_newSlider.
		newValue = Mathf.MoveTowards(newValue, m_newSlider, Time.deltaTime);
		if (newValue < m_newSlider){//动画播放程度不足
			m_expSlider.value = newValue;
		}else{//动画播放完毕
			if(m_UpLv==0)
            {
				m_expSlider.value = m_newSlider;
                Invoke("HideAnimation", 1.5f);
				CancelInvoke("WaitExp");
            }
            else
            {
                // A full bar for a level wraps to 0. The target becomes nowExp over the need at
                // nowLv for the last level, or 1 for each level in between. For example, with
                // m_UpLv 2 the bar fills twice, and the last pass, run at once by the recursive
                // call, stops at the final fraction.
                m_expSlider.value= 0;
                m_nextExp = XMLManager.GetBaseHeroexpDSTplt(m_heroReward.nowLv).hero_need_exp;
                m_newSlider = (float)m_heroReward.nowExp / m_nextExp;
                m_UpLv--;
                if (m_UpLv == 0)
                {
                    WaitExp();
                }else
                {
                    m_newSlider = 1;
                }
            }
		}
	}
    /// <summary>
    /// 英雄升级效果
    /// </summary>
	void WaitLvUp(){
        // Without a UIManager, the effect is delayed 0.8 s; with one, it shows at once. The bar
        // target is 1 so the first level fills completely.
        CancelInvoke("ShowEffect");
        if (null == UIManager.instance) 
        {
            Invoke("ShowEffect", 0.8f);
        }
        else
        {
            ShowEffect();
        }
		m_newSlider = 1;

        InvokeRepeating("WaitExp", m_waitTime, Time.deltaTime);
        // The number counts faster here than in SetInfo, because the interval is a hundredth of a
        // frame rather than a tenth.
        InvokeRepeating("WaitExpNum", 0.5f, Time.deltaTime * 0.01f);
	}
    //展示icon升级动画
    void ShowEffect()
    {
        // A pending removal is cancelled and old effects are recycled first, so only one pair is
        // ever attached. The effects go on the UI layer with a UIManager and on BlurTip without
        // one, and are removed after 2 s.
        CancelInvoke("RemoveEffect");
        RemoveEffect();
        if (null != UIManager.instance)
        {
            m_iconEffect = PoolManager.instrance.GetResource("FX_JieSuan_YingXiongShengJi", m_icon.transform, LayerMask.NameToLayer("UI"));
            m_levelUpEffect = PoolManager.instrance.GetResource("FX_Ui_LeveUp", m_icon.transform, LayerMask.NameToLayer("UI"));
        }
        else 
        {
            m_iconEffect = PoolManager.instrance.GetResource("FX_JieSuan_YingXiongShengJi", m_icon.transform, LayerMask.NameToLayer("BlurTip"));
            m_levelUpEffect = PoolManager.instrance.GetResource("FX_Ui_LeveUp", m_icon.transform, LayerMask.NameToLayer("BlurTip"));
        }
        Invoke("RemoveEffect", 2);
    }
    void RemoveEffect()
    {
        if (null != m_iconEffect)
        {
            PoolManager.instrance.RecycleResource(m_iconEffect, false);
            m_iconEffect = null;
        }
        if (null != m_levelUpEffect)
        {
            PoolManager.instrance.RecycleResource(m_levelUpEffect, false);
            m_levelUpEffect = null;
        }
    }
}
