/*
 * Runs the recharge window, which has two tab panels (recharge and VIP privileges) plus a
 * month-card gift confirmation panel. Tab buttons and panels sit in two lists at matching indexes.
 * SelectPanle activates one panel, calls its InitPage and swaps the tab sprites.
 * OpenMonthCardPanel fills the gift panel from the player's month or season gift data and stores a
 * purchase callback, which BuyMonthCard runs once on confirm. SetEnterTaget switches the main
 * camera effect on, and OnDisable switches it off.
 */
using UnityEngine;
using System.Collections.Generic;
public class RechargeView : View 
{
    private UILabel m_vipRechargeTip;
    private UILabel m_vipLevelLab;
    private GameObject m_RechargeBtn;
    private GameObject m_VipPrivilgeBtn;
    private GameObject m_RechargePlanle;
    private GameObject m_VipPrivilgePlanle;
    private GameObject m_monthCardGiftPanel;
    private List<UISprite> m_List = new List<UISprite>();
    private List<GameObject> m_PlaneList = new List<GameObject>();
    private UIGrid m_rewardGrid;
    private List<MailRewardItem> m_monthOrSeasonGiftList = new List<MailRewardItem>();
    private UILabel m_monthCardDesp;
    private System.Action m_action;//保存打开月卡购买界面是购买的是月卡，还是超级月卡
    private UILabel m_giftName;

    void Awake()
    {
        m_vipLevelLab = transform.FindChild("Panel/VIPLevel").GetComponent<UILabel>();
        m_vipRechargeTip = transform.FindChild("Panel/RechargeTip").GetComponent<UILabel>();
        m_RechargeBtn = transform.FindChild("Panel/SelectBtn/RechargeBtn").gameObject;
        m_VipPrivilgeBtn = transform.FindChild("Panel/SelectBtn/VipPrivilegeBtn").gameObject;
        m_RechargePlanle = transform.FindChild("Panel/RechargePanle").gameObject;
        m_VipPrivilgePlanle = transform.FindChild("Panel/VipPrivilgePanel").gameObject;
        m_monthCardGiftPanel = transform.FindChild("Panel/MonthCardGift").gameObject;
        m_rewardGrid = m_monthCardGiftPanel.transform.FindChild("ItemList").GetComponent<UIGrid>();
        m_monthCardDesp = m_monthCardGiftPanel.transform.FindChild("Desp").GetComponent<UILabel>();
        m_giftName = m_monthCardGiftPanel.transform.FindChild("Title").GetComponent<UILabel>();

        // Index 0 is recharge and index 1 is VIP privileges in both lists; SeleceShowItem and
        // SetEnterTaget rely on this order.
        m_PlaneList.Add(m_RechargePlanle);
        m_PlaneList.Add(m_VipPrivilgePlanle);

        m_List.Add(m_RechargeBtn.GetComponent<UISprite>());
        m_List.Add(m_VipPrivilgeBtn.GetComponent<UISprite>());



        UIEventListener.Get(m_RechargeBtn).onClick = SeleceShowItem;
        UIEventListener.Get(m_VipPrivilgeBtn).onClick = SeleceShowItem;
        UIEventListener.Get(m_monthCardGiftPanel.transform.FindChild("Button").gameObject).onClick = BuyMonthCard;
        UIEventListener.Get(m_monthCardGiftPanel.transform.FindChild("CloseBtn").gameObject).onClick = CloseMonthCard;


    }

    void OnDisable()
    {
        GameManager.instrance.ControlCameraEffect(CamEffectType.MainCameEffect, false);
    }
    public override void InitPage()
    {
        int vipLevel = GameManager.uInfo.vipLv;

        m_vipLevelLab.text = vipLevel.ToString();
        if (XMLManager.baseVipDS.HasTemplate(vipLevel + 1))
        {
            // Example: if the next level needs 500 diamonds of recharge and the player has
            // recharged 320, the tip shows 180 followed by VIP and the next level number.
            int needMountsToUpLevel = XMLManager.GetBaseVipDSTplt(vipLevel + 1).need_diamond - GameManager.uInfo.recharge;

            m_vipRechargeTip.text = string.Format(XMLManager.GetContentDSTplt(1062),needMountsToUpLevel) + "VIP" + (vipLevel + 1);
        }
        else
        {
            // When the table has no template for the next level, a fixed content text is shown
            // instead of an amount.
            m_vipRechargeTip.text = XMLManager.GetContentDSTplt(1070);
        }
       
    }

    private void SeleceShowItem(GameObject obj)
    {
        // Buttons are told apart by GameObject name, so a renamed button no longer switches tabs.
        if (obj.name.Equals("RechargeBtn"))
        {
            SelectPanle(0);
        }
        else if (obj.name.Equals("VipPrivilegeBtn"))
        {
            SelectPanle(1);
        }
   
    }

    public void SetEnterTaget(int targetIndex = 0)
    {

        GameManager.instrance.ControlCameraEffect(CamEffectType.MainCameEffect, true);
        SelectPanle(targetIndex);
    }

    private void SelectPanle(int index)
    {
        // Each panel must carry a View component, because the selected one gets InitPage every
        // time it is chosen. An index outside 0 and 1 hides both panels.
        for (int i = 0; i < m_List.Count; i++)
        {
            if (index == i)
            {
                m_PlaneList[i].SetActive(true);
                m_PlaneList[i].GetComponent<View>().InitPage();
                m_List[i].spriteName = "vip_tag_choose";
            }
            else
            {
                m_PlaneList[i].SetActive(false);
                m_List[i].spriteName = "vip_tag_unchoose";
            }
        }   
    }
    /// <summary>
    /// 购买月卡
    /// </summary>
    private void BuyMonthCard(GameObject obj)
    {  
        if (null != m_action)
        {
            m_monthCardGiftPanel.SetActive(false);
            // The callback is cleared after it runs, so further confirm clicks do nothing until
            // OpenMonthCardPanel stores a new one.
            m_action();
            m_action = null;
        }
    }
    public void OpenMonthCardPanel(System.Action action,int id)
    {
        m_action = action;
        m_monthCardGiftPanel.SetActive(true);
        //月卡
        if (id % 100 == 0)
        {
            ComTool.SetLabel(m_giftName, 1426);

            // Every inner list but the last passes its first three values to MailRewardItem.Init,
            // with the third cast to RewardType. The last list's first two values fill description
            // template 1218, so the data needs at least one entry.
            List<List<int>> currentList = MyTool.GetXmlSecondaryChild(GameManager.uInfo.firstGift);
            int count = currentList.Count;
            for (int i = 0; i < count - 1; i++)
            {
                // Reward items are taken from the pool only when the cached list is too short;
                // existing items are reactivated and reused.
                if (i >= m_monthOrSeasonGiftList.Count)
                {
                    GameObject itemObj = PoolManager.instrance.GetResource("UI_MailRewardItem", m_rewardGrid.transform);
                    m_monthOrSeasonGiftList.Add(itemObj.GetComponent<MailRewardItem>());
                }
                else if (!m_monthOrSeasonGiftList[i].gameObject.activeSelf)
                {
                    m_monthOrSeasonGiftList[i].gameObject.SetActive(true);
                }
                m_monthOrSeasonGiftList[i].Init(currentList[i][0], currentList[i][1], (RewardType)currentList[i][2]);
            }
            // Asks the NGUI grid to lay out its children again after the items change.
            m_rewardGrid.repositionNow = true;

            ComTool.SetReplaceLabel(m_monthCardDesp, 1218, currentList[count - 1][0], currentList[count - 1][1]);
        }
        //超级月卡
        else if (id % 100 == 99)
        {
            ComTool.SetLabel(m_giftName, 1427);

            List<List<int>> currentList = MyTool.GetXmlSecondaryChild(GameManager.uInfo.seasonGift);
            int count = currentList.Count;
            for (int i = 0; i < count - 1; i++)
            {
                if (i >= m_monthOrSeasonGiftList.Count)
                {
                    GameObject itemObj = PoolManager.instrance.GetResource("UI_MailRewardItem", m_rewardGrid.transform);
                    m_monthOrSeasonGiftList.Add(itemObj.GetComponent<MailRewardItem>());
                }
                else if (!m_monthOrSeasonGiftList[i].gameObject.activeSelf)
                {
                    m_monthOrSeasonGiftList[i].gameObject.SetActive(true);
                }
                m_monthOrSeasonGiftList[i].Init(currentList[i][0], currentList[i][1], (RewardType)currentList[i][2]);
            }
            m_rewardGrid.repositionNow = true;

            ComTool.SetReplaceLabel(m_monthCardDesp, 1218, currentList[count - 1][0], currentList[count - 1][1]);
        }
    }
    private void CloseMonthCard(GameObject obj)
    {
        m_monthCardGiftPanel.SetActive(false);
    }
}
