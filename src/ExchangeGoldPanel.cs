/*
 * Runs a panel that trades diamonds for gold, one exchange per click or a configured batch at a
 * time, with a limited number of exchanges. The Action_ShowExchangeGold event opens it through
 * OpenPanel and InitPage. UpdateInfo then rebuilds everything shown from the player's remaining
 * count, the base limit and the VIP bonus, and picks the price tier for the next exchange. The
 * click handlers check diamonds and remaining uses, send the request, lower the local counter and
 * refresh again, or send the player to the recharge screen. Button colors only hint availability,
 * because each handler checks again.
 */
using UnityEngine;
using System;

public class ExchangeGoldPanel : SecondWindowBase
{

    private UILabel m_num;
    private UISprite m_exChangeBtn;
    private UISprite m_continuousChangeBtn;
    private UISprite closeBtn;
    private int m_remainNum;     //剩余兑换次数
    private int m_maxNum;        //最大兑换次数
    private int m_needDiamond;    //需要的钻石数
    private int m_getGold;      //最多能够兑换到的金币数
    private int m_useNum;        //使用次数
    private int m_continueTimers;   //每次连续兑换5次
    private string m_changeTimes;   //从VIP特权读取到的次数
    private int m_baseChangeTimes;  //基础兑换次数
    private UILabel m_outTipLable;
    private UILabel m_ExChangeBtnLable;
    private UILabel m_ExChangeTipsLable;
    private GameObject m_Diamond;
    /// <summary>
    /// Holds the exchange button's starting local position, captured in Awake so SetPriceNumActive
    /// can restore it after the top-VIP layout moves the button.
    /// </summary>
    private Vector3 oriClosePos = Vector3.zero;
    void Awake()
    {
        Init();
        m_num = transform.FindChild("Times").GetComponent<UILabel>();
        m_exChangeBtn = transform.FindChild("ExChangeBtn").GetComponent<UISprite>();
        closeBtn = transform.FindChild("CloseBtn").GetComponent<UISprite>();
        m_continuousChangeBtn = transform.FindChild("ContinuousChangeBtn").GetComponent<UISprite>();
        m_outTipLable = transform.FindChild("OutofTip").GetComponent<UILabel>();
        m_ExChangeBtnLable = transform.FindChild("ExChangeBtn/Label").GetComponent<UILabel>();
        m_Diamond = transform.FindChild("Diamond").gameObject;
        m_ExChangeTipsLable = transform.FindChild("Diamond/DiamondNum").GetComponent<UILabel>();

        oriClosePos = m_exChangeBtn.transform.localPosition;

        UIEventListener.Get(m_exChangeBtn.gameObject).onClick = DoChange;
        UIEventListener.Get(m_continuousChangeBtn.gameObject).onClick = DoFiveChange;
        // OpenPanel runs whenever this action event is raised, and that is how the panel becomes
        // visible.
        AddEventHandler(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ShowExchangeGold), OpenPanel);

        // Base exchange limit that every player gets; UpdateInfo adds the VIP bonus on top of it
        // to get m_maxNum.
        m_baseChangeTimes = XMLManager.GetBaseConfigDSTplt("exchangeTimes").config_value[0];

    }

    public override void InitPage()
    {
        UpdateInfo();

        // Opened over the shop, the panel gets a fixed draw depth of 17.
        if (UIManager.instance.uiState == UIState.UI_ShopPanel)
        {
            GetComponent<UIPanel>().depth = 17;
        }
    }

    public override void UpdateInfo()
    {
        m_remainNum = GameManager.uInfo.exchangeGoldTimes;
        m_maxNum = m_baseChangeTimes;
        if (GameManager.uInfo.vipLv != 0)//VIP等级为0时候不需要再获取VIP特权的次数
        {
            T_base_vip_Template _vipDST = XMLManager.GetBaseVipDSTplt(GameManager.uInfo.vipLv);
            m_changeTimes = XMLManager.baseVipDS.GetVipRightValue(_vipDST.vip_right_type,_vipDST.vip_right_value,VipType.vipExchangeGlod);
            // The bonus is added only when the VIP right lookup returns a value, so a level
            // without this right keeps the base limit.
            if (m_changeTimes != null)
            {
                m_maxNum = m_maxNum + int.Parse(m_changeTimes);
            }
        }
        ComTool.SetReplaceLabel(m_num, 655, m_remainNum, m_maxNum);

        // With no uses left the diamond price row is hidden and the count label moves up to y 130;
        // otherwise it sits at y 26.
        if (m_remainNum == 0)
        {
            m_Diamond.SetActive(false);
            m_num.gameObject.transform.localPosition = new Vector3(m_num.gameObject.transform.position.x, 130, 0);
        }
        else
        {
            m_Diamond.SetActive(true);
            m_num.gameObject.transform.localPosition = new Vector3(m_num.gameObject.transform.position.x, 26, 0);
        }

        // Example: a limit of 10 with 7 remaining gives 3 used, so price and gold come from tier
        // 4. When everything is used no tier is read, and m_needDiamond and m_getGold keep their
        // previous values.
        m_useNum = m_maxNum - m_remainNum;
        if (m_useNum == m_maxNum)
        {
            SetPriceNumActive(false);
        }
        else
        {
            m_needDiamond = XMLManager.GetbaseExchangeDSTplt(m_useNum + 1).need_diamond;
            m_getGold = XMLManager.GetbaseExchangeDSTplt(m_useNum + 1).get_gold;
            SetPriceNumActive(true);
        }

        CheckEnough();
    }

    void CheckEnough()
    {
        // The batch size is only read here on each refresh, so DoFiveChange depends on UpdateInfo
        // having run before the batch button is clicked.
        m_continueTimers = XMLManager.GetBaseConfigDSTplt("ExGlodTimers").config_value[0];

        // Out of uses: the main button becomes a buy-more entry if a higher VIP level exists, and
        // the batch button is always dimmed.
        if (m_remainNum == 0)
        {
            if (XMLManager.baseVipDS.HasTemplate(GameManager.uInfo.vipLv + 1))
            {
                m_exChangeBtn.color = Color.white;
                ComTool.SetLabel(m_ExChangeBtnLable, 817);  //购买次数
            }
            else
            {
                ComTool.SetLabel(m_ExChangeBtnLable, 206);  //兑换
            }
            m_continuousChangeBtn.color = Color.black;
        }
        else if (m_remainNum > 0)
        {
            if (m_remainNum >= m_continueTimers)
            {
                // This check multiplies the current tier's price by the batch size, while
                // DoFiveChange sums each tier's own price, so the color is only an estimate from
                // the current tier. Example: a batch of 5 at 20 diamonds needs 100 here.
                if (GameManager.uInfo.diamond >= (m_needDiamond * m_continueTimers))
                { //判断是否足够 连续兑换
                    m_continuousChangeBtn.color = Color.white;
                }
                else
                {
                    m_continuousChangeBtn.color = Color.black;
                }
            }
            else
            {
                m_continuousChangeBtn.color = Color.black;
            }

            if (GameManager.uInfo.diamond >= m_needDiamond)
            { //判断是否足够 兑换
                m_exChangeBtn.color = Color.white;
            }
            else
            {
                m_exChangeBtn.color = Color.black;
            }

            ComTool.SetLabel(m_ExChangeBtnLable, 206);  //兑换
        }
    }

    void OpenPanel(params object[] args)
    {
        gameObject.SetActive(true);
        InitPage();
    }

    void DoChange(GameObject go)
    {
        // The diamond check comes first, so with no uses left this choice only decides the
        // recharge entry target: 0 when diamonds cover the last known price, 1 otherwise.
        if (GameManager.uInfo.diamond >= m_needDiamond)
        {
            if (m_remainNum > 0)
            {
                Debugger.Log("兑换金币", "#00ff00");
                TcpSend.RequestExchangeGold(1);
                TalkingDataManager.instance.CustomEvent("购买兑换金币", new string[] { "happenTime#" + DateTime.Now.ToString() });
                // The local counter drops right after the request so the UpdateInfo call below
                // shows the new remaining count and the next tier's price.
                GameManager.uInfo.exchangeGoldTimes -= 1;
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(718) + m_needDiamond.ToString());
                UpdateInfo();
                UIManager.instance.hallView.DoCloseInterface(null); //关闭商店界面
            }
            else
            {
                UIManager.instance.hallView.DoCloseInterface(null);
                // A next VIP template means more exchanges can still be unlocked, so the player is
                // sent to recharge; at the top VIP level only message 1091 is shown.
                if (XMLManager.baseVipDS.HasTemplate(GameManager.uInfo.vipLv + 1))
                {
                    Debugger.Log("VIP界面", "#00ff00");
                    UIManager.instance.SetState(UIState.UI_RechargePanel);
                    if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                    {
                        UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                    }
                }
                else
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1091));
                }
            }
        }
        else//钻石不足
        {
            if (m_remainNum > 0)
            {
                UIManager.instance.hallView.DoCloseInterface(null);
                // 是否前往获得
                Debugger.Log("VIP界面", "#00ff00");
                // The recharge screen opens only if the player confirms this tip; the interface
                // above is closed either way.
                UIManager.instance.ShowButtonTips(
                    XMLManager.GetContentDSTplt(1163),
                    delegate
                    {
                        UIManager.instance.SetState(UIState.UI_RechargePanel);
                        if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                        {
                            UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                        }
                    },
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    true
                    );
            }
            else
            {
                UIManager.instance.hallView.DoCloseInterface(null);
                if (XMLManager.baseVipDS.HasTemplate(GameManager.uInfo.vipLv + 1))
                {
                    Debugger.Log("VIP界面", "#00ff00");
                    UIManager.instance.SetState(UIState.UI_RechargePanel);
                    if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                    {
                        UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(1);
                    }
                }
                else
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1091));
                }
            }
        }
    }

    void DoFiveChange(GameObject go)    //五个五个兑换
    {
        // Recomputes the used count from the current fields so the batch prices start at the right
        // tier.
        m_useNum = m_maxNum - m_remainNum;
        int _needDias = 0;
        // Example: 3 used with a batch of 5 adds tiers 4 through 8. With fewer uses left than a
        // batch the sum stays 0, so the diamond check passes and the inner branch reports message
        // 719.
        if (m_remainNum >= m_continueTimers)
        {
            for (int i = 0; i < m_continueTimers; i++)
            {
                _needDias = _needDias + XMLManager.GetbaseExchangeDSTplt((m_useNum + i + 1)).need_diamond;
            }
        }

        if (GameManager.uInfo.diamond >= _needDias)
        {
            if (m_remainNum > 0)
            {
                if (m_remainNum >= m_continueTimers)
                {
                    Debugger.Log("连续5次兑换金币", "#00ff00");
                    // Cleared here and set back to true in OnDisable when the panel goes away.
                    HallView.instance.isInCityView = false;
                    TcpSend.RequestFiveChangeGold(1);
                    // Lowers the local count by the whole batch so the refresh below matches the
                    // batch request, and the fly text shows the summed price.
                    GameManager.uInfo.exchangeGoldTimes -= m_continueTimers;
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(718) + _needDias.ToString());
                    TalkingDataManager.instance.CustomEvent("购买五次兑换金币", new string[] { "happenTime#" + DateTime.Now.ToString() });
                    UpdateInfo();
                    UIManager.instance.hallView.DoCloseInterface(null);
                }
                else
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(719));
                }
            }
            else
            {
                UIManager.instance.hallView.DoCloseInterface(null);
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1091));
            }
        }
        else
        {
            if (m_remainNum > 0)
            {
                UIManager.instance.hallView.DoCloseInterface(null);
                if (m_remainNum >= m_continueTimers)
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(636));
                }
                else
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(719));
                }
            }
            else
            {
                UIManager.instance.hallView.DoCloseInterface(null);
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1091));
            }
        }
    }

    //设置是否可以展示价格及数目的内容
    void SetPriceNumActive(bool flag)
    {
        //设置显示内容是否可见
        m_ExChangeTipsLable.enabled = flag;
        // The tip label shows the next tier's diamond price and gold amount, taken from the fields
        // UpdateInfo just set.
        if (flag)
        { //显示价格和可兑换数
            ComTool.SetReplaceLabel(m_ExChangeTipsLable, 649, m_needDiamond, m_getGold);
        }

        m_outTipLable.enabled = !flag;

        // Every call shows both buttons again and puts the exchange button back, undoing the
        // layout an earlier call may have set in the top-VIP branch below.
        m_exChangeBtn.gameObject.SetActive(true);
        m_continuousChangeBtn.gameObject.SetActive(true);
        m_exChangeBtn.transform.localPosition = oriClosePos;
        
        //设置超过的内容
        if (!flag)
        { //不可见的时候设置
            // Shows the limit the next VIP level would give: base plus that level's bonus, e.g.
            // base 5 and bonus 3 shows 8. This overwrites m_changeTimes with the next level's
            // value.
            if (XMLManager.baseVipDS.HasTemplate(GameManager.uInfo.vipLv + 1))
            {
                //如果存在下个VIP等级
                T_base_vip_Template _nextVipDST = XMLManager.GetBaseVipDSTplt(GameManager.uInfo.vipLv + 1);
                m_changeTimes = XMLManager.baseVipDS.GetVipRightValue(_nextVipDST.vip_right_type,_nextVipDST.vip_right_value,VipType.vipExchangeGlod);
                //拼接并设置内容
                ComTool.SetReplaceLabel(m_outTipLable, 647, GameManager.uInfo.vipLv + 1, m_baseChangeTimes + (m_changeTimes != null ? int.Parse(m_changeTimes) : 0));
            }
            else
            {
                // At the top VIP level nothing more can be unlocked, so the exchange button moves
                // to x 16.6 and turns white, and the close and batch buttons are hidden.
                ComTool.SetLabel(m_outTipLable, 1091);
                m_exChangeBtn.transform.localPosition = new Vector3(16.6f, oriClosePos.y, oriClosePos.z);
                m_exChangeBtn.color = Color.white;
                closeBtn.gameObject.SetActive(false);
                m_continuousChangeBtn.gameObject.SetActive(false);
            }
        }
    }

    void OnDisable()
    {
        // Restores the flag that DoFiveChange clears during a batch exchange.
        HallView.instance.isInCityView = true;
    }
    static Action ack;//方便回调
}
