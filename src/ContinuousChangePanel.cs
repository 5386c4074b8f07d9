/*
 * Shows the diamond cost and gold gain of a batch of consecutive gold exchanges and sends that
 * batch as one request. Awake caches the labels, wires the close and confirm buttons and reads the
 * batch size from base config. InitPage runs UpdateInfo, which works out how many exchanges are
 * already used, then sums cost and gain over the next batch into the diamond and gold fields.
 * DoChange reads those fields, so it relies on InitPage having run since the last change of
 * exchange counts.
 */
using System;

public class ContinuousChangePanel : View
{
    private UIButton m_submitBtn;
    
    private int m_remainNum;
    private int m_maxNum;
    private int m_useNum;
    private UILabel m_continuousTime;
    private string m_changeTimes;

    private int m_changeTimers;

    private UILabel DiamondNum;

    void Awake()
    {
        DiamondNum = transform.FindChild("Diamond/DiamondNum").GetComponent<UILabel>();
        m_submitBtn = transform.FindChild("ConfirmBtn").GetComponent<UIButton>();
        m_continuousTime = transform.FindChild("continuousTime").GetComponent<UILabel>();

        UIEventListener.Get(transform.FindChild("CloseBtn").gameObject).onClick = DoClose;
        UIEventListener.Get(m_submitBtn.gameObject).onClick = DoChange;

        m_changeTimers = XMLManager.GetBaseConfigDSTplt("ExGlodTimers").config_value[0];
    }

    public override void InitPage()
    {
        UpdateInfo();
    }

    private void UpdateInfo()
    {
        // exchangeGoldTimes is read as the count still remaining; the limit is the base config
        // value plus any VIP bonus.
        m_remainNum = GameManager.uInfo.exchangeGoldTimes;
        m_maxNum = XMLManager.GetBaseConfigDSTplt("exchangeTimes").config_value[0];

        {
            if (GameManager.uInfo.vipLv != 0)
            {
                T_base_vip_Template vipxml = XMLManager.GetBaseVipDSTplt(GameManager.uInfo.vipLv);
                m_changeTimes = XMLManager.baseVipDS.GetVipRightValue(vipxml.vip_right_type, vipxml.vip_right_value,
                    VipType.vipExchangeGlod);
                if (m_changeTimes != null)
                {
                    // The VIP right value comes back as text and is parsed; a null result adds
                    // nothing, while non-numeric text makes int.Parse throw.
                    m_maxNum += int.Parse(m_changeTimes);
                }
            }
        }
        // For example, a base limit of 10, a VIP bonus of 5 and 12 remaining give 3 used, so a
        // batch of 5 sums exchange rows 4 through 8.
        m_useNum = m_maxNum - m_remainNum;
        m_continuousTime.text = XMLManager.GetContentDSTplt(6111) + m_changeTimers.ToString() + XMLManager.GetContentDSTplt(6112);
        diamond = 0;
        gold = 0;
        for (int i = 0; i < m_changeTimers; i++)
        {
            // Exchange rows are looked up by 1-based ordinal, hence the +1 after the used count.
            diamond += XMLManager.GetbaseExchangeDSTplt(m_useNum + i + 1).need_diamond;
            gold += XMLManager.GetbaseExchangeDSTplt(m_useNum + i + 1).get_gold;
        }

        ComTool.SetReplaceLabel(DiamondNum, 649, diamond, gold);
    }

    private int diamond = 0;
    private int gold = 0;
    private void DoChange(UnityEngine.GameObject go)
    {
        Debugger.Log("5次兑换金币", "#00ff00");
        TcpSend.RequestFiveChangeGold((int) ExchangeGoldType.contynueExchange);
        // The local remaining count is lowered right away by the batch size, without waiting for
        // the server reply.
        GameManager.uInfo.exchangeGoldTimes -= m_changeTimers;
        UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(718) + diamond.ToString());
        TalkingDataManager.instance.CustomEvent("购买五次兑换金币",new string[]{"happenTime#"+DateTime.Now.ToString()});
        UIManager.instance.hallView.CloseMask();
        this.gameObject.SetActive(false);
    }

    private void DoClose(UnityEngine.GameObject go)
    {
        this.gameObject.SetActive(false);
        this.RaiseEvent(FunctionAction.Action_ShowExchangeGold.ToString());
    }

    void OnDisable()
    {
        // This panel clears the hall's city-view flag on hide, while DetailPanel sets it back on
        // its own hide.
        HallView.instance.isInCityView = false;
    }
}
