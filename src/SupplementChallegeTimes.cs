/*
 * Shows a popup for buying extra challenge attempts on the current instance. The Supplement button
 * leads to one of three outcomes: a purchase request, a prompt about too few diamonds, or a switch
 * to the recharge panel. Awake caches child widgets and wires the buttons. InitPage shows the
 * mask, calls UpdateInfo and sets the panel depth. UpdateInfo works out the maximum and remaining
 * purchases from the VIP level and the instance's buyChallengeTimes, fills the labels and prices
 * the next purchase, then calls CheckEnough to pick the button text and tip. UpdateInfo must run
 * before the button is used, because DoSupplement reads the m_remainNum, m_maxNum and playDiamond
 * fields that it fills.
 */
using UnityEngine;


public class SupplementChallegeTimes : SecondWindowBase
{
    private UILabel m_num;
    private UILabel m_needDiamond;
    private UILabel m_nextVipChTimes;
    private UILabel m_challengeOutTip;

    private int m_remainNum;
    private int m_maxNum;
    private UISprite m_supplementBtn;
    private UILabel m_supplementlabel;

    /// <summary>
    /// Awake sets this to 0, and UpdateInfo uses it as the starting maximum before adding the VIP
    /// bonus, and again when showing the next VIP level's total.
    /// </summary>
    private int baseChallengeTimes;
    private string vipChallengeTimes;

    private GameObject m_diamond;
    private int playDiamond;

    private UISprite m_mask;

    private EnoughVipTip enoughVipTip;

    GameObject mPanel;
    /// <summary>
    /// UpdateInfo sets this when a higher VIP level grants challenge purchases. CheckEnough then
    /// uses it to choose between offering the upgrade text and showing EnoughVipTip.
    /// </summary>
    bool hasNextVipToChallenge = false;

    private void Awake()
    {
        mPanel = transform.FindChild("Panel").gameObject;

        m_num = transform.FindChild("Panel/Times").GetComponent<UILabel>();
        m_needDiamond = transform.FindChild("Panel/Diamond/DiamondNum").GetComponent<UILabel>();
        m_nextVipChTimes = transform.FindChild("Panel/VipLevelTimes").GetComponent<UILabel>();
        m_supplementBtn = transform.FindChild("Panel/SupplementBtn").GetComponent<UISprite>();
        m_supplementlabel = transform.FindChild("Panel/SupplementBtn/Label").GetComponent<UILabel>();
        m_diamond = transform.FindChild("Panel/Diamond").gameObject;
        m_challengeOutTip = transform.FindChild("Panel/ChallengeOutTip").GetComponent<UILabel>();
        // The Mask child is optional. When it is absent m_mask stays null, so InitPage skips it
        // and DoCloseUI falls back to HallView.CloseMask.
        if (null != transform.FindChild("Mask"))
        {
            m_mask = transform.FindChild("Mask").GetComponent<UISprite>();
        }

        enoughVipTip = transform.FindChild("EnoughVipTip").GetComponent<EnoughVipTip>();

        UIEventListener.Get(m_supplementBtn.gameObject).onClick = DoSupplement;
        UIEventListener.Get(transform.FindChild("Panel/CloseBtn").gameObject).onClick = DoCloseUI;
        UIEventListener.Get(transform.FindChild("Panel/Cancel").gameObject).onClick = DoCloseUI;
        baseChallengeTimes = 0;
    }

    private void Start()
    {
        // Both EnoughVipTip buttons close the tip and then the whole popup through DoEnoughClose.
        UIEventListener.Get(transform.FindChild("EnoughVipTip/CloseBtn").gameObject).onClick = DoEnoughClose;
        UIEventListener.Get(transform.FindChild("EnoughVipTip/Button").gameObject).onClick = DoEnoughClose;
    }

    public override void InitPage()
    {
        if (null != m_mask)
        {
            m_mask.gameObject.SetActive(true);
        }
        UpdateInfo();

        // The panel takes depth 22 instead of 17 while UIManager.SoulStonePanel is non-null.
        if (null != UIManager.SoulStonePanel)
        {
            this.GetComponent<UIPanel>().depth = 22;
        }
        else
        {
            this.GetComponent<UIPanel>().depth = 17;
        }
    }

    public override void UpdateInfo()
    {

        // The maximum is the base count plus the current VIP level's bonus. For example, a base of
        // 0 and a VIP right value of "3" give m_maxNum 3.
        m_maxNum = baseChallengeTimes;

        if (GameManager.uInfo.vipLv != 0)
        {
            {
                T_base_vip_Template temp = XMLManager.GetBaseVipDSTplt(GameManager.uInfo.vipLv);
                vipChallengeTimes = XMLManager.baseVipDS.GetVipRightValue(temp.vip_right_type, temp.vip_right_value, VipType.vipBuyChallengTimes);
                // A null right value means this level grants no bonus, so nothing is added.
                // int.Parse throws on text that is not numeric.
                if (vipChallengeTimes != null)
                {
                    m_maxNum += int.Parse(vipChallengeTimes);
                }
            }
        }
        InstacneInfo inst_info = null;
        // The instance is looked up in the normal dictionary first and in the elite one second. If
        // neither has it, m_remainNum keeps whatever value it held before.
        if (GameManager.instanceDic.ContainsKey(GameManager.instrance.instanceId))
        {
            inst_info = GameManager.instanceDic[GameManager.instrance.instanceId];
        }
        else if (GameManager.instanceEliteDic.ContainsKey(GameManager.instrance.instanceId))
        {
            inst_info = GameManager.instanceEliteDic[GameManager.instrance.instanceId];
        }
        if (inst_info != null)
        {
            // Remaining equals maximum minus purchases already made. For example, max 3 with 1
            // bought gives 2, and text 653 then shows 2 and 3.
            m_remainNum = m_maxNum - (inst_info.buyChallengeTimes);
        }
        // With zero or a negative remainder, the count label is hidden rather than showing that
        // number.
        if (m_remainNum <= 0)
        {
            m_num.enabled = false;
        }
        else
        {
            m_num.enabled = true;
            ComTool.SetReplaceLabel(m_num, 653, m_remainNum, m_maxNum);
        }
        // The next-VIP line is filled only while vipLv + 1 is within the VIP table's count;
        // otherwise text 708 is shown. GetNextVipRightValue's result is used as a VIP level, and 0
        // means no higher level grants this right.
        if (GameManager.uInfo.vipLv + 1 <= XMLManager.baseVipDS.DataSet.Count)
        {
            int vipLv = XMLManager.baseVipDS.GetNextVipRightValue(VipType.vipBuyChallengTimes);
            if (vipLv == 0)
            {
                hasNextVipToChallenge = false;
                ComTool.SetReplaceLabel(m_nextVipChTimes, 652, GameManager.uInfo.vipLv + 1, baseChallengeTimes);
            }
            else
            {
                hasNextVipToChallenge = true;
                T_base_vip_Template temp = XMLManager.GetBaseVipDSTplt(vipLv);
                string str = XMLManager.baseVipDS.GetVipRightValue(temp.vip_right_type, temp.vip_right_value, VipType.vipBuyChallengTimes);
                // The total shown for the next level is the base count plus that level's right
                // value.
                ComTool.SetReplaceLabel(m_nextVipChTimes, 652, vipLv, baseChallengeTimes + int.Parse(str));
            }

        }
        else
        {

            ComTool.SetLabel(m_nextVipChTimes, 708);
        }
        // The price grows linearly with purchases made: config price × (bought + 1). For example,
        // a price of 20 with 2 already bought gives 60.
        playDiamond = XMLManager.GetBaseConfigDSTplt("buyChallegeTimesDiamond").config_value[0] * (inst_info.buyChallengeTimes + 1);
        ComTool.SetReplaceLabel(m_needDiamond, 792, playDiamond);

        CheckEnough();
    }

    private void CheckEnough()
    {
        // The main panel is reactivated first because one branch below hides it in favour of
        // EnoughVipTip.
        mPanel.SetActive(true);
        // This affordability check uses the unscaled config price, not playDiamond.
        if (GameManager.uInfo.diamond >= XMLManager.GetBaseConfigDSTplt("buyChallegeTimesDiamond").config_value[0])
        {
            if (m_remainNum > 0)
            {

                m_supplementlabel.text = XMLManager.GetContentDSTplt(1126);
                SetTipActiv(true);
            }
            else
            {
                // With no purchases left, the upgrade text is offered only if a next VIP template
                // exists and raises the count. Otherwise the main panel is replaced by
                // EnoughVipTip, which is given m_maxNum.
                if (XMLManager.baseVipDS.HasTemplate(GameManager.uInfo.vipLv + 1) && hasNextVipToChallenge)
                {
                    m_supplementlabel.text = XMLManager.GetContentDSTplt(206);
                    SetTipActiv(false);
                }
                else
                {
                    mPanel.SetActive(false);
                    enoughVipTip.gameObject.SetActive(true);
                    enoughVipTip.ShowTip(0, 0, m_maxNum);
                }
            }
        }
        else
        {
            // When diamonds fall short, only the label and the tip are toggled; EnoughVipTip is
            // never shown on this side.
            if (m_remainNum > 0)
            {
                SetTipActiv(true);
                m_supplementlabel.text = XMLManager.GetContentDSTplt(1126);
            }
            else
            {
                SetTipActiv(false);
                m_supplementlabel.text = XMLManager.GetContentDSTplt(206);
            }
        }
    }

    private void DoSupplement(GameObject go)
    {
        // Does nothing unless the instance id's last two digits equal 10. For example, 1010 passes
        // and 1011 returns.
        if (GameManager.instrance.instanceId % 100 != 10)
        {
            return;
        }

        // There are four cases: affordable or not, crossed with purchases remaining or not. Unlike
        // CheckEnough, this check compares the balance with the scaled playDiamond.
        if (GameManager.uInfo.diamond >= playDiamond)
        {
            if (m_remainNum <= 0)
            {
                Debugger.Log("显示vip特权", "#00ff00");
                DoCloseUI(null);
                #region 界面跳转条件下
                // With a UIManager, the code switches to the recharge panel in place. Without one,
                // it recycles any settlement UI, sets switchId to the recharge panel, loads the
                // Loading scene and returns this popup to the pool.
                if (null != UIManager.instance)
                {
                    UIManager.instance.SetState(UIState.UI_RechargePanel, false);
                    // SetState is called first so that m_lastPanel refers to the recharge panel
                    // when SetEnterTaget(0) is applied.
                    if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                    {
                        UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                    }
                    if (null != UIManager.SoulStonePanel)
                    {
                        UIManager.SoulStonePanel.GetComponent<SoulStoneView>().ClosePanel();
                    }
                }
                else
                {
                    if (BattleControl.instrance.m_uiSettlement != null)
                    {
                        PoolManager.instrance.RecycleResource(BattleControl.instrance.m_uiSettlement, false);
                        BattleControl.instrance.m_uiSettlement = null;
                    }
                    GameManager.instrance.switchId = SwitchView.RechargePanel;
                    GameManager.instrance.JumpScene(GameState.Loading);
                    TalkingDataManager.instance.CustomEvent("显示vip特权", new string[] { "happenTime#" + GameManager.instrance.instanceId });
                    PoolManager.instrance.RecycleResource(gameObject, false);
                }
                #endregion
            }
            else
            {
                // A purchase also requires the VIP level to reach the buyChallengeTimesMax config
                // value. Below it, text 1007 flies up and the popup stays open.
                if (GameManager.uInfo.vipLv < XMLManager.GetBaseConfigDSTplt("buyChallengeTimesMax").config_value[0])
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1007));
                    return;
                }
                Debugger.Log("补充挑战次数", "#00ff00");
                // Only the request is sent here; local counts are not changed before the popup
                // closes.
                TcpSend.RequestBuyChallgeTime(GameManager.instrance.instanceId);
                TalkingDataManager.instance.CustomEvent("购买精英挑战次数", new string[] { "happenTime#" + System.DateTime.Now.ToString() });
                DoCloseUI(null);
            }
        }
        else
        {
            // Too few diamonds with nothing remaining leads to the same recharge redirection as
            // the affordable case.
            if (m_remainNum <= 0)
            {
                Debugger.Log("显示vip特权", "#00ff00");
                DoCloseUI(null);
                #region 界面跳转条件下
                if (null != UIManager.instance)
                {
                    UIManager.instance.SetState(UIState.UI_RechargePanel, false);
                    if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                    {
                        UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                    }
                    if (null != UIManager.SoulStonePanel)
                    {
                        UIManager.SoulStonePanel.GetComponent<SoulStoneView>().ClosePanel();
                    }
                }
                else
                {
                    if (BattleControl.instrance.m_uiSettlement != null)
                    {
                        PoolManager.instrance.RecycleResource(BattleControl.instrance.m_uiSettlement, false);
                        BattleControl.instrance.m_uiSettlement = null;
                    }
                    GameManager.instrance.switchId = SwitchView.RechargePanel;
                    GameManager.instrance.JumpScene(GameState.Loading);
                    TalkingDataManager.instance.CustomEvent("显示vip特权", new string[] { "happenTime#" + GameManager.instrance.instanceId });
                    PoolManager.instrance.RecycleResource(gameObject, false);
                }
                #endregion
            }
            else
            {
                if (GameManager.uInfo.vipLv < XMLManager.GetBaseConfigDSTplt("buyChallengeTimesMax").config_value[0])
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1007));
                    return;
                }
                DoCloseUI(null);
                // The popup closes first. The delegate given to ShowButtonTips carries the
                // recharge switch, so nothing changes unless that tip invokes it.
                UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163), delegate
                {
                    UIManager.instance.SetState(UIState.UI_RechargePanel, false);
                    if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                    {
                        UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                    }
                    if (null != UIManager.SoulStonePanel)
                    {
                        UIManager.SoulStonePanel.GetComponent<SoulStoneView>().ClosePanel();
                    }
                });

            }
        }
    }

    private void DoCloseUI(GameObject obj)
    {
        // Closing also opens HallView's surprise panel. The popup then hides its own mask or, with
        // none, asks HallView to close its mask.
        gameObject.SetActive(false);

        HallView.instance.OpenSurprisePanel();
        if (null != m_mask)
        {
            m_mask.gameObject.SetActive(false);
        }
        else if (HallView.instance != null)
        {
            HallView.instance.CloseMask();
        }
    }

    private void DoEnoughClose(GameObject obj)
    {
        // obj is a button inside EnoughVipTip, so its parent is the tip itself, which is hidden
        // before the full close.
        obj.transform.parent.gameObject.SetActive(false);
        DoCloseUI(null);
    }

    //修改tip
    private void SetTipActiv(bool flag)
    {
        // The diamond price and the out-of-attempts tip are shown one at a time. When the tip is
        // shown, text 650 is filled with the next VIP level from GetNextVipRightValue.
        m_diamond.SetActive(flag);
        m_challengeOutTip.gameObject.SetActive(!flag);
        if (!flag)
        {
            ComTool.SetReplaceLabel(m_challengeOutTip, 650, XMLManager.baseVipDS.GetNextVipRightValue(VipType.vipBuyChallengTimes).ToString());
        }
    }
}
