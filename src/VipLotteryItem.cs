/*
 * Runs one card of the VIP lottery. It shows a burst effect and fades in a pooled hero model, then
 * spins it. A loser fades the model out and recycles it. The winner glides to aimPos while slowing
 * down, then opens the prize panel. Update drives all motion from flags that the public methods
 * set, in this order: SetInfo, ShowHero, DoSpin, then either DoMiss or DoResult. The fade-in and
 * the fade-out share the single value m_alpha.
 */
using UnityEngine;

public class VipLotteryItem : MonoBehaviour
{
    private UISprite m_norIcon;
    private GameObject m_heroParent;
    private GameObject m_hero;
    private GameObject m_eff;
    private GameObject m_eff2;

    private bool m_isSpin = false;
    /// <summary>
    /// Spin speeds in degrees per second. m_shifting is the current speed; it only ever moves in
    /// steps of 100, between half of m_initSpeed and m_maxSpeed.
    /// </summary>
    private float m_initSpeed = 800;
    private float m_maxSpeed = 1500;
    private float m_shifting;
    /// <summary>
    /// The world position and scale the winning card glides toward; it snaps to them once it is
    /// within 0.13 units.
    /// </summary>
    private Vector3 aimScale = new Vector3(2.5f, 2.5f, 2.5f);
    private Vector3 aimPos = new Vector3(0, -0.3f, 0);
    private bool m_isMove = false;
    private System.Action m_action;
    private System.Action m_resultAction;
    private Vector3 norPos;
    /// <summary>
    /// Seconds spent at the slowest speed without stopping. The winner stops only after at least
    /// 1.5 of them, and only when its yaw is near zero.
    /// </summary>
    private float m_waitTime = 0;

    private int m_awardId;
    private int m_awardNum;
    /// <summary>
    /// The three flags gate the blocks in Update: fade-in runs while m_showOver is false, fade-out
    /// while m_hideOver is false, and m_showEffectOver limits the SetOwnSwitch call to once per
    /// fade-in.
    /// </summary>
    private float m_alpha = 0;
    private bool m_showOver = false;
    private bool m_hideOver = false;
    private bool m_showEffectOver = false;

    void Awake()
    {
        m_norIcon = transform.FindChild("NorIcon").GetComponent<UISprite>();
        m_heroParent = transform.FindChild("Hero").gameObject;
        m_heroParent.SetActive(false);
        m_shifting = m_initSpeed;
    }

    private int m_heroId;

    void Update()
    {
        // Fade-in eases m_alpha toward 1 at a rate of deltaTime per second, and snaps it to 1 once
        // it passes 0.8.
        if (null != m_hero && !m_showOver)
        {
            if (m_alpha < 0.8f)
            {
                m_alpha = Mathf.Lerp(m_alpha, 1, Time.deltaTime);
                if (!m_showEffectOver)
                {
                    m_showEffectOver = true;
                    m_hero.GetComponent<SpinWithMouse1>().SetOwnSwitch((int)m_heroParent.transform.localScale.x, true);
                }
                m_hero.GetComponentInChildren<SkinnedMeshRenderer>().material.SetFloat("_Alpha", m_alpha);
            }
            else
            {
                m_showOver = true;
                m_hero.GetComponentInChildren<SkinnedMeshRenderer>().material.SetFloat("_Alpha", 1);
            }
        }

        if (m_isSpin)
        {
            transform.Rotate(0, m_shifting * Time.deltaTime, 0, Space.World);
            // Speeds up by 100 every fifth frame until it reaches m_maxSpeed; starting from 800,
            // that takes seven steps to reach 1500.
            if ((Time.frameCount % 5 == 0 && m_shifting < m_maxSpeed))
            {
                m_shifting += 100;
            }
        }

        if (m_isMove)
        {
            if (Vector3.Distance(transform.position, aimPos) < 0.13f)
            {
                transform.position = aimPos;
                transform.localScale = aimScale;

                if ((null == m_eff2))
                {
                    m_eff2 = PoolManager.instrance.GetResource("FX_Ui_VipChouJiang", transform);
                }

                // Slows by 100 every sixth frame down to 400, half of m_initSpeed. From 1500 that
                // is eleven steps, and because every change is a multiple of 100 the speed lands
                // exactly on 400, which the equality test below relies on.
                if (Time.frameCount % 6 == 0 && m_shifting > m_initSpeed * 0.5f)
                {
                    m_shifting -= 100;
                }

                if (m_shifting == m_initSpeed * 0.5f)
                {
                    // localEulerAngles.y lies between 0 and 360, so only yaws from 0 to 10 degrees
                    // count as facing front. DoShow then runs one second later.
                    if (Mathf.Abs(transform.localEulerAngles.y) <= 10 && m_waitTime >= 1.5f)
                    {
                        m_isMove = false;
                        m_waitTime = 0;
                        transform.localEulerAngles = Vector3.zero;
                        Invoke("DoShow", 1.0f);
                    }
                    else
                    {
                        m_waitTime += Time.deltaTime;
                    }
                }
            }
            else
            {
                transform.position = Vector3.Lerp(transform.position, aimPos, Time.deltaTime * 3);
                transform.localScale = Vector3.Lerp(transform.localScale, aimScale, Time.deltaTime * 3);
            }
            // Rotation continues on every frame of the move, both while gliding and after the card
            // has snapped into place.
            transform.Rotate(0, m_shifting * Time.deltaTime, 0, Space.World);
        }

        // Fade-out runs only after DoMiss. It fades twice as fast as the fade-in, then hides the
        // model, returns it to the pool and stops all motion.
        if (null != m_hero && !m_hideOver)
        {
            if (m_alpha > 0.3f)
            {
                m_alpha = Mathf.Lerp(m_alpha, 0, Time.deltaTime * 2);
                m_hero.GetComponentInChildren<SkinnedMeshRenderer>().material.SetFloat("_Alpha", m_alpha);
            }
            else
            {
                m_hideOver = true;
                m_hero.GetComponentInChildren<SkinnedMeshRenderer>().material.SetFloat("_Alpha", 0);
                m_hero.GetComponent<SpinWithMouse1>().SetOwnSwitch((int)m_heroParent.transform.localScale.x, false);
                m_heroParent.SetActive(false);
                if (null != m_hero)
                {
                    PoolManager.instrance.RecycleResource(m_hero);
                    m_hero = null;
                }
                m_isSpin = false;
                m_isMove = false;

                transform.localEulerAngles = Vector3.zero;
            }
        }
    }

    public void SetInfo()
    {
        // Resets the card for a new draw. Setting m_hideOver to true keeps the fade-out idle until
        // DoMiss. The winner's FX_Ui_VipChouJiang effect and any hero model go back to the pool.
        m_hideOver = true;
        m_showEffectOver = false;
        m_showOver = false;
        m_alpha = 0;
        m_norIcon.enabled = false;
        m_heroParent.SetActive(false);
        m_isSpin = false;
        m_isMove = false;
        if (null != m_eff2)
        {
            PoolManager.instrance.RecycleResource(m_eff2, false);
            m_eff2 = null;
        }
        transform.localEulerAngles = Vector3.zero;
        if (null != m_hero)
        {
            PoolManager.instrance.RecycleResource(m_hero);
            m_hero = null;
        }
        transform.localScale = Vector3.one;
        // norPos is the local position that ShowHero captured, so the card returns to its grid
        // slot; until ShowHero has run it is Vector3.zero.
        transform.localPosition = norPos;
    }

    public void ShowNoricon()
    {
        m_norIcon.enabled = true;
    }

    public void ShowHero(int heroId, int resultId, int num)
    {
        m_norIcon.enabled = false;
        m_eff = PoolManager.instrance.GetResource("FX_Ui_ChouJiangBaoZha", transform);
        GameManager.instrance.PlaySound("VIPchoujiang1");
        m_awardId = resultId;
        m_awardNum = num;
        norPos = transform.localPosition;
        m_heroId = heroId;
        // The model is created half a second after the burst effect starts.
        Invoke("CreateHero", 0.5f);
    }

    /// <summary>
    /// Loads the hero's model from the pool under the Hero child on the UI layer, with alpha 0, so
    /// the fade-in in Update can start from invisible.
    /// </summary>
    private void CreateHero()
    {
        //根据 heroSid 读取英雄的 modelId 然后创建
        m_hero = PoolManager.instrance.GetResource(XMLManager.GetHeroTplt(m_heroId).model_pic, m_heroParent.transform, LayerMask.NameToLayer("UI"));
        m_heroParent.SetActive(true);
        if (null != m_hero.GetComponentInChildren<SkinnedMeshRenderer>())
        {
            m_hero.GetComponentInChildren<SkinnedMeshRenderer>().material.SetFloat("_Alpha", 0);
        }
        m_hero.GetComponent<SpinWithMouse1>().SetOwnSwitch((int)m_heroParent.transform.localScale.x, false);
    }

    public void DoSpin()
    {
        // Needs m_hero, so it must run after CreateHero. Setting m_showOver and alpha to 1 ends
        // any fade-in still running.
        m_isSpin = true;
        m_shifting = m_initSpeed;
        m_showOver = true;
        m_hero.GetComponentInChildren<SkinnedMeshRenderer>().material.SetFloat("_Alpha", 1);
        GameManager.instrance.PlaySound("VIPchoujiang2");
    }

    public void DoMiss()
    {
        // Starts the fade-out in Update, which also stops the spin.
        m_hideOver = false;
    }

    public void DoResult(System.Action action, System.Action action2)
    {
        // The glide, slow-down and stop in Update follow from this. action runs just before the
        // prize panel opens, and action2 is handed to that panel.
        m_isMove = true;
        m_isSpin = false;
        m_action = action;
        m_resultAction = action2;
    }

    public void DoShow()
    {
        Debug.Log("弹出物品");
        // The first callback is cleared after use, so it runs at most once per DoResult.
        if (m_action != null)
        {
            m_action();
            m_action = null;
        }
        UIManager.instance.OpenDisplayPanel3(m_awardId, m_awardNum, 1, m_resultAction);
    }

    public bool GetIsShow()
    {
        // True from CreateHero until SetInfo or the fade-out hides the model.
        return m_heroParent.activeSelf;
    }
}
