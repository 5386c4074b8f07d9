/*
 * A selectable VIP level button: Init sets its label and level number, and IsSelect swaps the
 * background between two sprite names.
 */
using UnityEngine;

public class VipItem : MonoBehaviour
{
    UISprite m_bgBtn;
    UILabel m_lvLab;
    bool m_select = false;
    public int m_VipLv = 0;

    public bool IsSelect
    {
        get
        {
            return m_select;
        }
        set
        {
            m_select = value;
            // Needs Awake to have run first, because m_bgBtn is found there.
            m_bgBtn.spriteName = m_select ? "vip_blue_btn" : "vip_black_btn";
        }
    }

    void Awake()
    {
        m_bgBtn = GetComponent<UISprite>();
        m_lvLab = transform.FindChild("Lv").GetComponent<UILabel>();
    }

    public void Init(int lv)
    {
        m_lvLab.text = "VIP " + lv;
        m_VipLv = lv;
    }
}
