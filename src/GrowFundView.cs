/*
 * Shows the growth fund: its price, the VIP level needed to buy it, the overall return percentage,
 * and one GrowItem row per fund level. Awake builds the rows once from baseActivityFund and
 * computes the totals. InitPage shows or hides the buy button from growFundData.status and tells
 * each row whether its level is in growFundData.lssList. BuyFund checks VIP level, then diamonds,
 * and sends the purchase request only when both checks pass.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

//成长基金
public class GrowFundView : View
{
    private UILabel m_returnPercentLab;
    private UISprite m_buyBtn;
    private UILabel m_needDiamondLab;
    private UIGrid m_table;
    private int m_needDiamond;
    private int m_needVIP;
    private UITexture m_bg;
    private UILabel m_needVipLab;

    List<GrowItem> m_itemList = new List<GrowItem>();

    void Awake()
    {
        m_returnPercentLab = transform.FindChild("Des").GetComponent<UILabel>();
        m_buyBtn = transform.FindChild("Bottom/BuyBtn").GetComponent<UISprite>();
        m_needDiamondLab = m_buyBtn.transform.FindChild("Price").GetComponent<UILabel>();
        m_needVipLab = m_buyBtn.transform.FindChild("NeedVip").GetComponent<UILabel>();
        m_bg = transform.FindChild("Bg").GetComponent<UITexture>();
        m_table = transform.FindChild("Bottom/Table").GetComponent<UIGrid>();
        if (null == m_bg.mainTexture)
        {
            m_bg.mainTexture = (Resources.Load("NewUI/Active/GrowFund") as Texture);
        }
        UIEventListener.Get(m_buyBtn.gameObject).onClick = BuyFund;
        //找到最大的奖励钻石数量
        int maxDia = 0;
        // The largest award is the scale for every row's slider, so the biggest award fills its
        // bar.
        foreach (KeyValuePair<int, T_base_activity_fund_Template> item in XMLManager.baseActivityFund.DataSet)
        {
            if (maxDia < item.Value.award_diamond) maxDia = item.Value.award_diamond;
        }

        int totalDia = 0;
        foreach (KeyValuePair<int, T_base_activity_fund_Template> item in XMLManager.baseActivityFund.DataSet)
        {
            GrowItem resource = PoolManager.instrance.GetResource("UI_ActiveGrowItem", m_table.transform, LayerMask.NameToLayer("UI")).GetComponent<GrowItem>();
            resource.Init(item.Value, maxDia);
            m_itemList.Add(resource);
            totalDia += item.Value.award_diamond;
        }
        m_table.repositionNow = true;
        m_needDiamond = XMLManager.GetBaseConfigDSTplt("FundPrices").config_value[0];
        m_needDiamondLab.text = m_needDiamond.ToString();

        // The return percent is the sum of all awards divided by the price, truncated: awards
        // totalling 7000 at a price of 1000 give 700.
        int percent = (int)((float)totalDia / (float)m_needDiamond * 100);
        ComTool.SetReplaceLabel(m_returnPercentLab, 947, percent);

        m_needVIP = XMLManager.GetBaseConfigDSTplt("FundPricesVIP").config_value[0];
        ComTool.SetReplaceLabel(m_needVipLab, 1204, m_needVIP);
    }

    public override void InitPage()
    {
        //没有购买就显示购买按钮，已经购买了就隐藏按钮
        if (UIManager.instance.growFundData.status == 0)
        {
            m_buyBtn.gameObject.SetActive(true);
            m_needDiamondLab.gameObject.SetActive(true);
            // A shortage only tints the button black and leaves it clickable, so BuyFund handles
            // the shortage prompt.
            m_buyBtn.color = (GameManager.uInfo.diamond >= m_needDiamond) ? Color.white : Color.black;
        }
        else
        {
            m_buyBtn.gameObject.SetActive(false);
            m_needDiamondLab.gameObject.SetActive(false);
        }
        //刷新按钮状态
        int count = m_itemList.Count;
        for (int i = 0; i < count; i++)
        {
            // Rows whose level is in lssList get 1, which GrowItem treats as not claimable and
            // marks with GetFlag once the level is reached; all others get 0.
            if (UIManager.instance.growFundData.lssList.Contains(m_itemList[i].m_needLv))
            {
                m_itemList[i].RefreshBtn(1);
            }
            else
            {
                m_itemList[i].RefreshBtn(0);
            }
        }
    }

    /// <summary>
    /// 购买成长基金
    /// </summary>
    /// <param name="obj"></param>
    private void BuyFund(GameObject obj)
    {
        // The VIP check comes first, so a player short of both VIP level and diamonds sees only
        // the VIP prompt.
        if (GameManager.uInfo.vipLv < m_needVIP)
        {
            UIManager.instance.ShowButtonTips(string.Format(
                XMLManager.GetContentDSTplt(1200), m_needVIP), () =>
                {
                    // Both prompts raise the Action_CloseGangSecondUI event by its name string
                    // before opening the recharge panel on tab 0.
                    NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CloseGangSecondUI));
                    UIManager.instance.SetState(UIState.UI_RechargePanel);
                    if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                    {
                        //直接切换到充值钻石选项卡
                        UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                    }
                }, string.Empty, string.Empty, string.Empty, true);
            return;
        }
        if (GameManager.uInfo.diamond < m_needDiamond)
        {
            UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163), () =>
                {
                    NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CloseGangSecondUI));
                    UIManager.instance.SetState(UIState.UI_RechargePanel);
                    if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                    {
                        //直接切换到充值钻石选项卡
                        UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                    }
                }, string.Empty, string.Empty, string.Empty, true);
            return;
        }
        // Reached only after both checks pass; the request carries just the player id.
        TcpSend.RequestBuyFund(GameManager.uInfo.playerId);
    }
}
