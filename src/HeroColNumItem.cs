/*
 * Shows one hero-count tier: the left label gives the required number, and the right label gives
 * progress as active over max. SetActiveHeroNum sets both counters, and AddActiveNum raises the
 * active count by one. Each rewrites the right label with one NGUI color tag while below max and
 * another once max is reached.
 */
using UnityEngine;

//*************************************************
//描述    :英雄组合数量需求
//*************************************************
public class HeroColNumItem : MonoBehaviour
{
    private UILabel m_leftLab;
    private UILabel m_rightLab;

    [HideInInspector]
    public int m_needNum;

    private int m_maxNum;
    private int m_activeNum;

    void Awake()
    {
        m_leftLab = transform.FindChild("Left").GetComponent<UILabel>();
        m_rightLab = transform.FindChild("Right").GetComponent<UILabel>();
    }
    /// <summary>
    /// 设置显示信息
    /// </summary>
    /// <param name="num"></param>
    public void SetInfo(int num)
    {
        m_needNum = num;
        ComTool.SetReplaceLabel(m_leftLab, 1489, num);
    }

    /// <summary>
    /// 设置需求的信息
    /// </summary>
    /// <param name="active_num"></param>
    /// <param name="max_num"></param>
    public void SetActiveHeroNum(int active_num, int max_num)
    {
        m_activeNum = active_num;
        m_maxNum = max_num;
        if (m_activeNum < m_maxNum)
        {
            // NGUI color markup colors only the active count, and [-] ends it. Example: 3 of 5
            // uses the below-max tag, while 5 of 5 uses the other tag.
            m_rightLab.text = "[FAD509]" + m_activeNum + "[-]/" + m_maxNum;
        }
        else
        {
            m_rightLab.text = "[11fe0b]" + m_activeNum + "[-]/" + m_maxNum;
        }

    }

    /// <summary>
    /// 增加数量
    /// </summary>
    public void AddActiveNum()
    {
        // Reuses the max stored by SetActiveHeroNum, so that must run first. Counts past max keep
        // the reached color.
        m_activeNum++;
        if (m_activeNum < m_maxNum)
        {
            m_rightLab.text = "[FAD509]" + m_activeNum + "[-]/" + m_maxNum;
        }
        else
        {
            m_rightLab.text = "[11fe0b]" + m_activeNum + "[-]/" + m_maxNum;
        }

    }
}
