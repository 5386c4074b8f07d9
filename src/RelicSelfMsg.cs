/*
 * Dialog for buying extra occupation time on a relic. Awake caches the cost from config and wires
 * the buttons. SetInfo stores the relic id, computes the extension length with the VIP bonus and
 * the output it yields, and tints the button by affordability. AddTimeEvent hides the dialog, then
 * either offers a recharge or sends the add-time request. SetInfo must run first so that m_relicId
 * is set.
 */
using System;
using UnityEngine;

public class RelicSelfMsg : MonoBehaviour
{
    private UILabel m_addTimeTipsLab;    //添加时间提示文字
    private UILabel m_outputLab;     //获产量labe
    private UISprite m_addTimeBtn;   //增加时间按钮
    private UILabel m_needDiamondLab;    //所需元宝
    private int m_needDiamond;   //所需元宝
    private int m_relicId;  //遗迹Id

    private void Awake()
    {
        m_addTimeTipsLab = transform.FindChild("VipTime").GetComponent<UILabel>();
        m_outputLab = transform.FindChild("OutPut").GetComponent<UILabel>();
        m_addTimeBtn = transform.FindChild("AddTimeBtn").GetComponent<UISprite>();
        m_needDiamondLab = m_addTimeBtn.transform.FindChild("Diamond").GetComponent<UILabel>();
        UIEventListener.Get(transform.FindChild("VipBtn").gameObject).onClick = ChangeToRechargePanel;
        UIEventListener.Get(m_addTimeBtn.gameObject).onClick = AddTimeEvent;
        UIEventListener.Get(transform.FindChild("CloseBtn").gameObject).onClick = ClosePanel;
        // The cost is read once here. SetInfo and AddTimeEvent compare diamonds against this
        // cached value.
        m_needDiamond = XMLManager.GetBaseConfigDSTplt("relicwarAddOccupy").config_value[0];
        m_needDiamondLab.text = m_needDiamond.ToString();
    }

    public void SetInfo(int relic_id)
    {
        m_relicId = relic_id;
        // Integer division of the config value by 60, plus the VIP bonus only when a template
        // exists for that level. For example, 3600 / 60 = 60, plus 30 gives 90.
        int MinTps = XMLManager.GetBaseConfigDSTplt("relicwarAddOccupy").config_value[1] / 60;
        if (XMLManager.baseVipDS.HasTemplate(GameManager.uInfo.vipLv))
        {
            MinTps += XMLManager.GetBaseVipDSTplt(GameManager.uInfo.vipLv).relicwar_add_time;
        }
        ComTool.SetReplaceLabel(m_addTimeTipsLab, 1447, new object[] { GameManager.uInfo.vipLv, MinTps });
        // The integer division inside the parentheses truncates before multiplying. For example,
        // 90 × 60 / 3600 = 1, so an award of 50 shows 50.
        m_outputLab.text = (XMLManager.GetBaseRelic(relic_id).occupy_award[0][1] * (MinTps * 60 / XMLManager.GetBaseConfigDSTplt("relicwarOccupyAwardTime").config_value[0])).ToString();
        // This only tints the button. It stays clickable, and AddTimeEvent rechecks the balance.
        m_addTimeBtn.color = GameManager.uInfo.diamond >= m_needDiamond ? Color.white : Color.black;
    }

    private void ChangeToRechargePanel(GameObject obj)
    {
        gameObject.SetActive(false);
        UIManager.instance.SetState(UIState.UI_RechargePanel);
        if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
        {
            UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(1);
        }
    }

    private void AddTimeEvent(GameObject obj)
    {
        // The dialog hides before the balance check, so it closes in both branches.
        gameObject.SetActive(false);
        if (GameManager.uInfo.diamond < m_needDiamond)
        {
            UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163), new Action(() =>
            {
                UIManager.instance.SetState(UIState.UI_RechargePanel);
                if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                {
                    UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                }
            }), string.Empty, string.Empty, string.Empty);
            return;
        }

        TcpSend.ReqRelicwarAddOccupyTime(m_relicId);
    }

    private void ClosePanel(GameObject obj)
    {
        gameObject.SetActive(false);
    }
}
