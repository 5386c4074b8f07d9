/*
 * Drives a purchase dialog that shows a price, the remaining purchase count, and either a normal
 * description or a shortage message. A caller fills it through SetInfo, which stores the remaining
 * count and two callbacks. The buy-one and buy-five buttons then run those callbacks, while the
 * close and cancel buttons hide the panel through GameManager. When no purchases remain, the
 * buy-one button instead opens the recharge screen if a higher VIP level exists, or simply closes
 * the panel. Callbacks are cleared on disable, so SetInfo must be called again each time the panel
 * is shown.
 */
using UnityEngine;

//购买往燃料/往炼刀购买界面
public class BuyMaterialPanel : MonoBehaviour
{
    UILabel m_title;//标题
    UILabel m_normalBuyDesp;//正常购买价格说明
    UILabel m_lack_Desp;//价格不够情况下的受够说明
    UISprite m_costIcon;//花费物品的图标
    UILabel m_buyLimitTips;//购买限制
    /// <summary>
    /// Callbacks supplied by SetInfo; they are null before that call and again after OnDisable, and
    /// the buttons then do nothing.
    /// </summary>
    System.Action m_buyFiveTimesAction;
    System.Action m_buyOneTimesAction;
    UILabel btnLab;
    UISprite m_fiveBtn;
    /// <summary>
    /// Remaining purchase count from the last SetInfo; zero switches BuyOneTimes to the
    /// recharge-or-close behaviour.
    /// </summary>
    int m_curBuynum;
    TweenAlpha m_maskTa;
    GameObject cancelBtn;
    GameObject buyBtn;
    void Awake()
    {
        m_title = transform.FindChild("Panel/Title").GetComponent<UILabel>();
        m_normalBuyDesp = transform.FindChild("Panel/Normal_Desp").GetComponent<UILabel>();
        m_costIcon = m_normalBuyDesp.transform.FindChild("CostIcon").GetComponent<UISprite>();
        m_lack_Desp = transform.FindChild("Panel/Lack_Desp").GetComponent<UILabel>();
        m_buyLimitTips = transform.FindChild("Panel/BuyLimit").GetComponent<UILabel>();
        m_maskTa = transform.FindChild("TweenAlpha").GetComponent<TweenAlpha>();
        btnLab = transform.FindChild("Panel/BuyBtn/Label").GetComponent<UILabel>();
        m_fiveBtn = transform.FindChild("Panel/BuyFiveBtn").GetComponent<UISprite>();
        cancelBtn = transform.FindChild("Panel/CancelBtn").gameObject;
        buyBtn = transform.FindChild("Panel/BuyBtn").gameObject;
        UIEventListener.Get(transform.FindChild("Panel/CloseBtn").gameObject).onClick = ClosePanel;
        UIEventListener.Get(cancelBtn).onClick = ClosePanel;
        UIEventListener.Get(m_fiveBtn.gameObject).onClick = BuyFiveTimes;
        UIEventListener.Get(transform.FindChild("Panel/BuyBtn").gameObject).onClick = BuyOneTimes;
    }

    void OnEnable()
    {
        // Rewinds the mask fade so it replays from the start on every show, not only the first.
        m_maskTa.ResetToBeginning();
        m_maskTa.PlayForward();
    }

    void OnDisable()
    {
        // Dropping the callbacks keeps a reused panel from firing a previous caller's purchase.
        m_buyFiveTimesAction = null;
        m_buyOneTimesAction = null;
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    void ClosePanel(GameObject obj)
    {
        // Passed by ref so the hide call can update the shared panel reference itself.
        GameManager.instrance.HideTip(ref UIManager.buyMaterialPanel);
    }

    public void SetInfo(string title, int cost, UIAtlas cost_atlas, string cost_icon, int material_num, UIAtlas material_atlas, string material_icon
        , int cur_buynum, int max_buynum, System.Action five_action, System.Action one_action)
    {
        m_title.text = title;
        // The atlas is reassigned only when it differs from the current one.
        if (m_costIcon.atlas != cost_atlas)
        {
            m_costIcon.atlas = cost_atlas;
        }
        m_costIcon.spriteName = cost_icon;
        ComTool.SetReplaceLabel(m_normalBuyDesp, 1493, cost, material_num);
        ComTool.SetReplaceLabel(m_buyLimitTips, 1385, cur_buynum, max_buynum);
        m_curBuynum = cur_buynum;
        m_buyFiveTimesAction = five_action;
        m_buyOneTimesAction = one_action;

        // Restores the default buy-button position and the visible side buttons, because the
        // no-higher-VIP branch below moves and hides them and the panel is reused.
        buyBtn.transform.localPosition = new Vector3(245.9f, buyBtn.transform.localPosition.y, buyBtn.transform.localPosition.z);
        m_fiveBtn.gameObject.SetActive(true);
        cancelBtn.gameObject.SetActive(true);
        if (cur_buynum == 0)
        {
            btnLab.text = XMLManager.GetContentDSTplt(4731);
            m_fiveBtn.color = Color.black;
            m_normalBuyDesp.gameObject.SetActive(false);
            m_lack_Desp.gameObject.SetActive(true);
            string tempLackDesp = string.Empty;
            // The shortage text points to the next VIP level, quoting that level and its
            // essence_num plus one.
            if (XMLManager.baseVipDS.HasTemplate(GameManager.uInfo.vipLv + 1)) { //如果可以提升VIP
                tempLackDesp = string.Format(XMLManager.GetContentDSTplt(647), GameManager.uInfo.vipLv + 1,
                                                                                (XMLManager.GetBaseVipDSTplt(GameManager.uInfo.vipLv + 1).essence_num + 1).ToString());
            }
            else
            {
                tempLackDesp = XMLManager.GetContentDSTplt(1091);
                btnLab.text = XMLManager.GetContentDSTplt(3000);
                m_fiveBtn.gameObject.SetActive(false);
                cancelBtn.gameObject.SetActive(false);
                // With no higher VIP level, only a centered buy button remains, with its label
                // changed.
                buyBtn.transform.localPosition = new Vector3(11, buyBtn.transform.localPosition.y, buyBtn.transform.localPosition.z);
            }
            m_lack_Desp.text = tempLackDesp;
            //缺少的话
            m_buyLimitTips.transform.localPosition = new Vector3(0, 108, 0);
        }
        else
        {
            m_normalBuyDesp.gameObject.SetActive(true);
            m_lack_Desp.gameObject.SetActive(false);
            m_buyLimitTips.transform.localPosition = new Vector3(0, -30, 0);
            btnLab.text = XMLManager.GetContentDSTplt(4741);
            int totalPrice = cost;
            // Estimates the five-purchase price as cost plus four more purchases, each priced
            // config_value[0] + config_value[1] * (buyEssenceTimes + i). With values 10 and 5,
            // buyEssenceTimes 2 and cost 25, the extra terms are 25, 30, 35 and 40, giving 155.
            for (int i = 1; i < 5; i++)
            {
                totalPrice += XMLManager.GetBaseConfigDSTplt("buyEssencePrice").config_value[0] + XMLManager.GetBaseConfigDSTplt("buyEssencePrice").config_value[1] * (GameManager.uInfo.buyEssenceTimes + i);
            }
            // The black tint only signals too few remaining purchases or not enough diamonds;
            // BuyFiveTimes and BuyOneTimes do not check it.
            m_fiveBtn.color = cur_buynum >= 5 && GameManager.uInfo.diamond >= totalPrice ? Color.white : Color.black;
            buyBtn.GetComponent<UISprite>().color = cur_buynum > 0 && GameManager.uInfo.diamond >= cost ? Color.white : Color.black;
        }
    }

    void BuyFiveTimes(GameObject obj)
    {
        if (m_buyFiveTimesAction != null)
        {
            m_buyFiveTimesAction();
        }
    }

    void BuyOneTimes(GameObject obj)
    {
        // Mirrors SetInfo's shortage branch: the same VIP check decides between opening recharge
        // and closing the panel.
        if (m_curBuynum == 0)
        {
            if (XMLManager.baseVipDS.HasTemplate(GameManager.uInfo.vipLv + 1))
            {
                Debugger.Log("VIP界面", "#00ff00");
                UIManager.instance.SetState(UIState.UI_RechargePanel);
                // The recharge view is looked up through m_lastPanel after SetState, and
                // SetEnterTaget(0) runs only when that panel carries a RechargeView.
                if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                {
                    UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                }
            }
            else
            {
                ClosePanel(null);
            }
            return;
        }
        if (m_buyOneTimesAction != null)
        {
            m_buyOneTimesAction();
        }
    }
}
