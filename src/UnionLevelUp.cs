/*
 * Popup showing what a union feature gained on level-up, or a message supplied by the caller
 * through SetAbyssHeartInfo. Opening plays a scale tween and a sound. Closing runs the optional
 * callback and returns the popup to the pool, and disabling rewinds the tween for the next use.
 */
using System;
using UnityEngine;

public class UnionLevelUp : MonoBehaviour
{
    UILabel m_content;
    GameObject m_mask;
    int oldNum, newNum;
    TweenScale m_tw;
    System.Action closeAction;

    void Awake()
    {
        m_content = transform.FindChild("Reward/CurNum").GetComponent<UILabel>();
        m_mask=transform.FindChild("Mask/Mask").gameObject;
        m_tw = transform.FindChild("Reward").GetComponent<TweenScale>();
        UIEventListener.Get(m_mask).onClick = DoClose;
    }

    void OnEnable()
    {
        GameManager.instrance.PlaySound("Huodewupin");
    }

    void OnDisable()
    {
        m_tw.ResetToBeginning();
    }

    /// <summary>
    /// 设置升级信息
    /// </summary>
    /// <param name="type">升级类型</param>
    /// <param name="lv">升级等级</param>
    public void SetInfo(int type,int lv)
    {
        m_tw.PlayForward();
        int tpltId=0;
        // Types 1 and 2, and any other value except 4, compare an old and a new count from level
        // data; at lv 1 the old count is 0. For example, type 1 at lv 3 shows the member numbers
        // of level 2 and level 3.
        if (type == 1)
        {
            tpltId = 1265;
            oldNum = lv - 1 == 0 ? 0 : XMLManager.GetGangLevel(lv - 1).menberNum;
            newNum = XMLManager.GetGangLevel(lv).menberNum;
        }
        else if (type == 2)
        {
            tpltId = 1266;
            oldNum = lv - 1 == 0 ? 0 : XMLManager.GetGangBossLevel(lv - 1).boss.Count;
            newNum = XMLManager.GetGangBossLevel(lv).boss.Count;
        }
        else if (type == 4)
        {
            // Type 4 writes its own text. At lv 0 it uses template 1718 with 0 and level 1's
            // second value; at lv equal to the gang shop count it uses template 1717 with the
            // first values only.
            if (lv != 0)
            {
                if (lv == XMLManager.baseGangShop.GetCount())
                {
                    m_content.text = string.Format(XMLManager.GetContentDSTplt(1717), XMLManager.GetPracticeLevel(lv - 1).opFunction[0],  XMLManager.GetPracticeLevel(lv).opFunction[0]);
                }
                else
                {

                    int d1 = lv == 1 ? 0 : XMLManager.GetPracticeLevel(lv - 1).opFunction[0];
                    int d2 = XMLManager.GetPracticeLevel(lv).opFunction[0];
                    int m1 = lv == 1 ? 0 : XMLManager.GetPracticeLevel(lv - 1).opFunction[1];
                    int m2 = XMLManager.GetPracticeLevel(lv).opFunction[1];
                    // The template holds two lines joined by a literal backslash-n, which is
                    // turned into a newline here. A pair whose values did not change drops its
                    // line, so if d1 equals d2 only the second line is kept.
                    string text = string.Format(XMLManager.GetContentDSTplt(1716), d1, d2, m1, m2).Replace("\\n", "\n");
                    if (d1 == d2)
                    {
                        text = text.Split('\n')[1];
                    }
                    if (m1 == m2)
                    {
                        text = text.Split('\n')[0];
                    }
                    m_content.text = text;
                }
            }
            else
            {
                m_content.text = string.Format(XMLManager.GetContentDSTplt(1718), 0, XMLManager.GetPracticeLevel(1).opFunction[1]);
            }
        }
        else
        {
            tpltId = 1267;
            oldNum = lv-1 == 0 ? 0 : XMLManager.GetGangShop(lv - 1).num;
            newNum = XMLManager.GetGangShop(lv).num;
        }
        // tpltId stays 0 for type 4, so this guard keeps its text from being overwritten.
        if (type != 4)
        {
            m_content.text = string.Format(XMLManager.GetContentDSTplt(tpltId), oldNum, newNum);
        }
       
        if(GuideManager.instance.SpecialpathIndex==10)
        {
            GuideManager.instance.SetMaskSwitch(false);
        }
    }
    public void SetAbyssHeartInfo(string content, System.Action closeEvent)
    {
        m_tw.PlayForward();
        m_content.text = content;
        closeAction = closeEvent;
    }
    void DoClose(GameObject go)
    {
        // The callback runs before the popup is recycled.
        if (closeAction != null)
        {
            closeAction();
        }
        PoolManager.instrance.RecycleResource(gameObject, false);
        if (GuideManager.instance.SpecialpathIndex == 10 && GuideManager.instance.SpecialstepIndex == 5)
        {
            GuideManager.instance.CloseSpecialTipObj(null);
        }
       
    }
}
