/*
 * Shows a combat power change as a counter running from the old value to the new one. Awake
 * registers the static instance and caches the panel, animations and labels. OnEnable restores
 * alpha and plays the intro animation. InitInfo sets the values and hides the added amount.
 * ShowTip starts the count in Update; on reaching the target, the added label appears with its own
 * animation. HideTip returns the object to the pool.
 */
using UnityEngine;

public class FightTip : MonoBehaviour {

    /// <summary>
    /// Each Awake overwrites this; FightNumTip reaches the animation through it.
    /// </summary>
    public static FightTip instance;
    private float m_oldFight;
    private float m_addFight;
    private float m_newFight;
    private bool m_show;      //是否显示
    private float m_time;     //延时显示时间
	// Use this for initialization
    private UILabel m_oldLabel;
    private UILabel m_addLabel;
    public Animation m_nimation;
    private Animation m_numAnimation;
    private UIPanel m_panel;

	void Awake () 
    {
        instance = this;
        m_panel = GetComponent<UIPanel>();
        m_nimation = GetComponent<Animation>();
        m_oldLabel = transform.FindChild("Bg/OldNum").GetComponent<UILabel>();
        m_addLabel = transform.FindChild("Bg/Pos/AddNum").GetComponent<UILabel>();
        m_numAnimation = m_addLabel.transform.GetComponent<Animation>();
	}

    void OnEnable()
    {
        m_panel.alpha = 1f;
        m_nimation.Play("FightTip");
    }
	
	// Update is called once per frame
	void Update () 
    {
        if (m_show)
        {
            // Each frame Lerp closes deltaTime*10 of the gap, about one sixth at 60 fps; once
            // within 10 the counter snaps to the target.
            if (Mathf.Abs(m_oldFight - m_newFight) > 10)
            {
                m_oldFight = Mathf.Lerp(m_oldFight, m_newFight, Time.deltaTime * 10);
            }
            else
            {
                m_oldFight = m_newFight;
                m_addLabel.enabled = true;
                m_numAnimation.Play();
                // Cleared so the added-amount animation plays once per ShowTip.
                m_show = false;
            }
            m_oldLabel.text = ((int)m_oldFight).ToString();
        }
	}

    /// <summary>
    /// 初始化界面信息
    /// </summary>
    /// <param name="oldFight">旧有战斗力</param>
    /// <param name="addFight">新增战斗力</param>
    public void InitInfo(float oldFight, float addFight)
    {
        m_oldFight = oldFight;
        m_addFight = addFight;
        m_newFight = m_oldFight + m_addFight;
        m_oldLabel.text = m_oldFight.ToString();
        m_addLabel.enabled = false;
        // Positive gains get "+ " (50 gives "+ 50"); others get a space (-20 gives " -20").
        m_addLabel.text = (m_addFight > 0 ? "+ " : " ") + m_addFight.ToString();
    }

    /// <summary>
    /// 显示tip界面
    /// </summary>
    public void ShowTip()
    {
        m_show = true;
    }

    /// <summary>
    /// 隐藏tip界面
    /// </summary>
    public void HideTip()
    {
        PoolManager.instrance.RecycleResource(gameObject, false);
    }
}
