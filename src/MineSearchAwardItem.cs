/*
 * Shows the single reward in logInfo.rewardMsg: its count goes to the label and to SetShowNum, and
 * its itemId to m_showId. Type 4 picks the gold icon, and any other type picks the diamond icon.
 */
using UnityEngine;

public class MineSearchAwardItem : ItemBase
{

    private UILabel m_numLab;

    void Awake()
    {
        DoAwake();
        m_numLab = transform.FindChild("num").GetComponent<UILabel>();
    }

    public void SetInfo()
    {
        m_num = (int)UIManager.instance.m_goblinInfo.logInfo.rewardMsg.num;
        m_numLab.text = m_num.ToString();
        SetShowNum(m_num);
        
        if (UIManager.instance.m_goblinInfo.logInfo.rewardMsg.type == 4)
        {
            m_showId = (int)UIManager.instance.m_goblinInfo.logInfo.rewardMsg.itemId;
            m_icon.spriteName = "common_gold2";
            return;
        }
        else
        {
            m_showId = (int)UIManager.instance.m_goblinInfo.logInfo.rewardMsg.itemId;
            m_icon.spriteName = "common_diamond2";
            return;
        }
    }
}
