/*
 * Shows a popup for buying energy refills with diamonds. Awake caches widgets, wires the buy
 * button and reads the base refill count from config. UpdateInfo computes the remaining and
 * maximum refills from user data plus the VIP bonus, fills the labels and the next price, then
 * calls CheckEnough to set the button's label, colour and position. DoSupplement either sends a
 * purchase and updates local counters and energy at once, then reruns UpdateInfo, or redirects to
 * recharge. Every path ends by closing the hall interface.
 */
using UnityEngine;
using System.Collections.Generic;


public class SupplementEnergyPanel : SecondWindowBase
{
    private UILabel m_num;
    private UILabel m_needDiamond;

    private int m_remainNum;//剩余体力补充次数
    private int m_maxNum;
    private UISprite m_supplementBtn;
    private UISprite closeBtn;
    /// <summary>
    /// Refills already used this round, max minus remaining. Adding 1 selects the energy table row
    /// that prices the next refill.
    /// </summary>
    private int m_useNum;
    private UILabel m_textTip;

    private GameObject m_diamond;
    /// <summary>
    /// Set by UpdateInfo only while refills remain. With none left it keeps its last value, which
    /// DoSupplement still compares against.
    /// </summary>
    private int m_diamondNum;
    private string m_typeValue;
    private int m_buyEnergyTimes;
    private UILabel m_maxVipLevel;
    private UILabel m_SupplementLable;
    private GameObject m_ClostBtn;
    private void Awake()
    {
        Init();
        m_num = transform.FindChild("Times").GetComponent<UILabel>();
        m_needDiamond = transform.FindChild("Diamond/DiamondTip").GetComponent<UILabel>();
        m_supplementBtn = transform.FindChild("SupplementBtn").GetComponent<UISprite>();
        m_maxVipLevel = transform.FindChild("maxVipLevel").GetComponent<UILabel>();
        m_textTip = transform.FindChild("EnergyTip").gameObject.GetComponent<UILabel>();
        m_diamond = transform.FindChild("Diamond").gameObject;
        m_SupplementLable = transform.FindChild("SupplementBtn/Label").GetComponent<UILabel>();

        closeBtn = transform.FindChild("CloseBtn").GetComponent<UISprite>();
        UIEventListener.Get(m_supplementBtn.gameObject).onClick = DoSupplement;
        // The base refill count before any VIP bonus, read once when the popup wakes.
        m_buyEnergyTimes = XMLManager.GetBaseConfigDSTplt("buyEnergyTimes").config_value[0];
    }

    public override void InitPage()
    {
        UpdateInfo();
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
        // For example, a base of 2 with a VIP bonus of "3" gives max 5. If 4 remain, then 1 has
        // been used and the price comes from row 2.
        m_remainNum = GameManager.uInfo.buyEnargyTimes;
        m_maxNum = m_buyEnergyTimes;

        if (GameManager.uInfo.vipLv != 0)
        {
            T_base_vip_Template temp = XMLManager.GetBaseVipDSTplt(GameManager.uInfo.vipLv);
            m_typeValue = XMLManager.baseVipDS.GetVipRightValue(temp.vip_right_type, temp.vip_right_value, VipType.vipBuyEnergy);
            if (m_typeValue != null)
            {
                m_maxNum += int.Parse(m_typeValue);
            }
        }

        // Negative counts are clamped to 0 so the label never shows one, and so the exact == 0
        // checks below and in CheckEnough catch them.
        if (m_remainNum <= 0)
        {
            m_remainNum = 0;
        }
        ComTool.SetReplaceLabel(m_num, 655, m_remainNum, m_maxNum);
        // m_typeValue is reused for the next level and overwrites the current level's value. The
        // label is left unchanged when that level has no value for this right.
        if (GameManager.uInfo.vipLv < XMLManager.baseVipDS.DataSet.Count)
        {
            T_base_vip_Template temp = XMLManager.GetBaseVipDSTplt(GameManager.uInfo.vipLv + 1);
            m_typeValue = XMLManager.baseVipDS.GetVipRightValue(temp.vip_right_type, temp.vip_right_value, VipType.vipBuyEnergy);
            if (m_typeValue != null)
            {
                ComTool.SetReplaceLabel(m_maxVipLevel, 652, GameManager.uInfo.vipLv + 1, m_buyEnergyTimes + int.Parse(m_typeValue));
            }
        }
        else
        {
            ComTool.SetLabel(m_maxVipLevel, 708);
        }
        m_useNum = m_maxNum - m_remainNum;
        // Out of refills: the price block gives way to a tip. If a next VIP template exists, tip
        // 647 names that level and its total; otherwise it shows text 1091.
        if (m_remainNum == 0)
        {
            SetEnergyTip(false);
            if (XMLManager.baseVipDS.HasTemplate(GameManager.uInfo.vipLv + 1))
            {
                T_base_vip_Template temp = XMLManager.GetBaseVipDSTplt(GameManager.uInfo.vipLv + 1);
                string str = XMLManager.baseVipDS.GetVipRightValue(temp.vip_right_type, temp.vip_right_value, VipType.vipBuyEnergy);
                ComTool.SetReplaceLabel(m_textTip, 647, GameManager.uInfo.vipLv + 1, int.Parse(str) + m_buyEnergyTimes);
            }
            else
            {
                ComTool.SetLabel(m_textTip, 1091);
            }
        }
        else
        {
            m_diamondNum = XMLManager.GetBaseEnergyDSTplt(m_useNum + 1).need_diamond;
            // The price comes from the energy table, and the energy per refill comes from the
            // buyEnergyNume config value.
            ComTool.SetReplaceLabel(m_needDiamond, 646, m_diamondNum, XMLManager.GetBaseConfigDSTplt("buyEnergyNume").config_value[0]);

            SetEnergyTip(true);
        }

        CheckEnough();
    }

    private void CheckEnough()
    {
        // The button's x is reset to 159.8 and the close button is shown on every call, because
        // the max-VIP branch moves the button to x 11 and hides close. Without this reset, that
        // layout would persist.
        m_supplementBtn.transform.localPosition = new Vector3(159.8f, m_supplementBtn.transform.localPosition.y, m_supplementBtn.transform.localPosition.z);
        closeBtn.gameObject.SetActive(true);

        if (m_remainNum == 0)
        {
            if (XMLManager.baseVipDS.HasTemplate(GameManager.uInfo.vipLv + 1))
            {
                ComTool.SetLabel(m_SupplementLable, 817);
                m_supplementBtn.color = Color.white;
            }
            else
            {
                ComTool.SetLabel(m_SupplementLable, 206);
                m_supplementBtn.transform.localPosition = new Vector3(11, m_supplementBtn.transform.localPosition.y, m_supplementBtn.transform.localPosition.z);
                closeBtn.gameObject.SetActive(false);
            }
        }
        else
        {
            ComTool.SetLabel(m_SupplementLable, 206);
            // The button is tinted black when the next refill is unaffordable and white otherwise.
            // The out-of-refills, no-next-VIP branch leaves the colour as it was.
            if (GameManager.uInfo.diamond >= XMLManager.GetBaseEnergyDSTplt(m_useNum + 1).need_diamond)
            {
                m_supplementBtn.color = Color.white;
            }
            else
            {
                m_supplementBtn.color = Color.black;
            }
        }
    }

    private void DoSupplement(GameObject go)
    {
        if (GameManager.uInfo.diamond >= m_diamondNum)
        {
            if (m_remainNum > 0)
            {
                Debugger.Log("补充体力", "#00ff00");
                TcpSend.RequestBuyEnergy();
                TalkingDataManager.instance.CustomEvent("购买体力", new string[] { "happenTime#" + System.DateTime.Now.ToString() });

                // After sending the request, the local count drops by one and energy is set to the
                // player's maximum for their level from the hero exp table.
                GameManager.uInfo.buyEnargyTimes--;
                GameManager.uInfo.enargy = XMLManager.GetBaseHeroexpDSTplt(GameManager.uInfo.level).player_max_energy;

                List<ArenRewardItem> items = new List<ArenRewardItem>();
                ArenRewardItem arenRewardItem = new ArenRewardItem();
                // The reward popup shows a single Energy item with id 100000 and the configured
                // refill amount.
                arenRewardItem.id = 100000;
                arenRewardItem.itemNum = XMLManager.GetBaseConfigDSTplt("buyEnergyNume").config_value[0];
                arenRewardItem.type = RewardType.Energy;
                items.Add(arenRewardItem);
                GameManager.instrance.GetShowRewardUI(UIManager.instance.hallView.transform, items, null);

                // Rerunning UpdateInfo refreshes the counts, price and button from the decremented
                // counter. If a map detail object exists, it is refreshed as well.
                UpdateInfo();
                //地图信息更新
                if (MapView.fbObj != null)
                {
                    MapView.fbObj.GetComponent<FBDetail>().SetData(GameManager.instrance.instanceId, GameManager.instrance.curChapterMapId);
                }
            }
            else
            {
                // No refills left: if a higher VIP level exists, the code goes to recharge and
                // recycles any SoulStonePanel, clearing its reference. Otherwise it flies text
                // 1091.
                if (XMLManager.baseVipDS.HasTemplate(GameManager.uInfo.vipLv + 1))
                {
                    Debugger.Log("VIP界面", "#00ff00");
                    UIManager.instance.hallView.CloseMask();
                    UIManager.instance.SetState(UIState.UI_RechargePanel, false);
                    if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                    {
                        UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                    }

                    if (null != UIManager.SoulStonePanel)
                    {
                        PoolManager.instrance.RecycleResource(UIManager.SoulStonePanel, false);
                        UIManager.SoulStonePanel = null;
                    }
                }
                else
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1091));
                }
            }
        }
        else
        {
            if (m_remainNum > 0)
            {
                // Refills remain but diamonds fall short: the recharge switch sits in the delegate
                // given to ShowButtonTips.
                UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163), delegate
                {
                    UIManager.instance.SetState(UIState.UI_RechargePanel, false);
                    if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                    {
                        UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                    }

                    if (null != UIManager.SoulStonePanel)
                    {
                        PoolManager.instrance.RecycleResource(UIManager.SoulStonePanel, false);
                        UIManager.SoulStonePanel = null;
                    }
                });
            }
            else
            {
                if (XMLManager.baseVipDS.HasTemplate(GameManager.uInfo.vipLv + 1))
                {
                    Debugger.Log("VIP界面", "#00ff00");
                    UIManager.instance.hallView.CloseMask();
                    UIManager.instance.SetState(UIState.UI_RechargePanel, false);
                    if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                    {
                        // This path passes 1 to SetEnterTaget, where the other recharge
                        // redirections pass 0.
                        UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(1);
                    }

                    if (null != UIManager.SoulStonePanel)
                    {
                        PoolManager.instrance.RecycleResource(UIManager.SoulStonePanel, false);
                        UIManager.SoulStonePanel = null;
                    }
                }
                else
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1091));
                }
            }
        }
        // Runs on every path, including right after a successful purchase and UpdateInfo.
        UIManager.instance.hallView.DoCloseInterface(null);
    }
    //修改tip
    private void SetEnergyTip(bool flag)
    {
        // The price block and the text tip are shown one at a time.
        m_diamond.SetActive(flag);
        m_textTip.gameObject.SetActive(!flag);
    }

    private void OnDisable()
    {
        // Whenever this panel is disabled, HallView is marked as being in the city view.
        HallView.instance.isInCityView = true;
    }
}
