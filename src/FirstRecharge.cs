/*
 * Runs the first-recharge activity panel: a reward list built from noticeInfo.firstChargeGift, a
 * buy button whose label and action depend on falseFirstChargeMark, and a close button that chains
 * into the next hall popup. Awake builds the rewards and the button label once. InitPage resets
 * the scroll position, sets button visibility, and retries the reward list if it is still empty.
 * When the mark is 0 the button opens the recharge panel on tab 0; otherwise it sends
 * RequestFalseFirstCharge.
 */
using UnityEngine;
using System.Collections.Generic;

//首充活动
public class FirstRecharge : View
{
    /// <summary>
    /// 图片
    /// </summary>
    private UITexture m_bg;
    /// <summary>
    /// 购买按钮
    /// </summary>
    private UISprite m_buyBtn;
    /// <summary>
    /// 滑动面板
    /// </summary>
    private UIScrollView m_scrollView;
    /// <summary>
    /// 奖励列表
    /// </summary>
    private UITable m_rewardTable;
    /// <summary>
    /// 显示的奖励数量
    /// </summary>
    private int m_showIndex = 0;

    UILabel btnLal;

    void Awake()
    {
        m_bg = transform.FindChild("Hero").GetComponent<UITexture>();
        m_scrollView = transform.FindChild("RewardPanel").GetComponent<UIScrollView>();
        m_rewardTable = m_scrollView.transform.FindChild("Table").GetComponent<UITable>();
        m_buyBtn = transform.FindChild("BuyBtn").GetComponent<UISprite>();
        btnLal = transform.FindChild("BuyBtn/Label").GetComponent<UILabel>();

        UIEventListener.Get(transform.FindChild("CloseBtn").gameObject).onClick = DoCloseView;
        UIEventListener.Get(m_buyBtn.gameObject).onClick = GoToRecharge;
        // A texture already assigned in the prefab is kept; only a missing one is loaded from
        // Resources.
        if (null == m_bg.mainTexture)
        {
            m_bg.mainTexture = (Resources.Load("NewUI/Active/GrowFundHero") as Texture);
        }
        ShowReward();
        btnLal.text = (GameManager.uInfo.falseFirstChargeMark == 1 ? XMLManager.GetContentDSTplt(771) : XMLManager.GetContentDSTplt(1060));
    }
    public override void InitPage()
    {
        // The scroll view is disabled when there are five or fewer rewards, so its position is
        // reset only while it is in use.
        if (m_scrollView.enabled)
        {
            m_scrollView.ResetPosition();
        }

        // m_showIndex stays 0 only while no rewards have been built, so ShowReward can run again
        // here without duplicating items.
        if (m_showIndex == 0)
        {
            ShowReward();
        }

        //已经充值并且未领取显示购买按钮，领取的时候也显示购买按钮
        if ((GameManager.uInfo.recharge == 0 && GameManager.uInfo.falseFirstChargeMark == 0) || (GameManager.uInfo.falseFirstCharge == 0 && GameManager.uInfo.falseFirstChargeMark == 1))
        {
            // For example, mark 1 with falseFirstCharge 0 shows the button, while mark 0 with a
            // nonzero recharge hides it.
            m_buyBtn.gameObject.SetActive(true);
        }
        else
        {
            m_buyBtn.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 去充值购买
    /// </summary>
    /// <param name="obj"></param>
    private void GoToRecharge(GameObject obj)
    {
        if (UIManager.instance.hallView != null)
        {
            UIManager.instance.hallView.CloseMask();
        }
        
        if (GameManager.uInfo.falseFirstChargeMark == 0)
        {
            gameObject.SetActive(false);
            //打开充值界面
            UIManager.instance.SetState(UIState.UI_RechargePanel);
            if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
            {
                //直接切换到充值钻石选项卡
                UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
            }
        }
        else
        {
            gameObject.SetActive(false);
            TcpSend.RequestFalseFirstCharge();
        }
    }
    /// <summary>
    /// 关闭界面
    /// </summary>
    /// <param name="obj"></param>
    private void DoCloseView(GameObject obj)
    {
        HallView.instance.CloseMask();
        gameObject.SetActive(false);
        // Closing opens one follow-up. The arena notice opens at most once, while isShowArenaTip
        // is false. Otherwise the bind-account panel opens when bingPhone or isTourist is 0 and
        // the guide is closed. Otherwise the evaluate and surprise panels open.
        if (GameManager.instrance.arenaNotice.ret == 1 && !GameManager.instrance.isShowArenaTip)
        {
            UIManager.instance.hallView.OpenArenaNotice(GameManager.instrance.arenaNotice.openTime);
            GameManager.instrance.isShowArenaTip = true;
        }
        else
        {
            if ((GameManager.uInfo.bingPhone == 0 || GameManager.uInfo.isTourist == 0) && GuideManager.instance.IsCloseGuide())
            {
                UIManager.instance.hallView.OpenBingAccount();
            }
            else
            {
                HallView.instance.OpenEvaluatePanel();
                HallView.instance.OpenSurprisePanel();
            }
        }
    }

    /// <summary>
    /// 显示充值奖励
    /// </summary>
    private void ShowReward()
    {
        // With no notice info or an empty gift string, nothing is built and m_showIndex stays 0.
        if (GameManager.instrance.noticeInfo != null && !string.IsNullOrEmpty(GameManager.instrance.noticeInfo.firstChargeGift))
        {
            // Each inner list is read as three values: the first two go to MailRewardItem.Init
            // unchanged, and the third is a type code.
            List<List<int>> rewardList = MyTool.GetXmlSecondaryChild(GameManager.instrance.noticeInfo.firstChargeGift);
            m_showIndex = rewardList.Count;
            for (int i = 0; i < m_showIndex; i++)
            {
                GameObject rewardItem = PoolManager.instrance.GetResource("UI_ReChargeRewardItem", m_rewardTable.transform, LayerMask.NameToLayer("UI"));
                RewardType rType = RewardType.None;
                // Codes 1 to 9 map to reward types; any other code leaves RewardType.None.
                switch (rewardList[i][2])
                {
                    case 1:
                        rType = RewardType.Item;
                        break;
                    case 2:
                        rType = RewardType.Equip;
                        break;
                    case 3:
                        rType = RewardType.Honor;
                        break;
                    case 4:
                        rType = RewardType.Gold;
                        break;
                    case 5:
                        rType = RewardType.Diamond;
                        break;
                    case 6:
                        rType = RewardType.MagicStone;
                        break;
                    case 7:
                        rType = RewardType.Exp;
                        break;
                    case 8:
                        rType = RewardType.Essence;
                        break;
                    case 9:
                        rType = RewardType.SoulMark;
                        break;
                }
                rewardItem.GetComponent<MailRewardItem>().Init(rewardList[i][0], rewardList[i][1], rType);
            }
            m_rewardTable.repositionNow = true;
            // Scrolling is enabled only above five items, so 6 rewards enable it and 5 leave a
            // fixed list.
            m_scrollView.enabled = (m_showIndex > 5) ? true : false;
        }
    }
}
