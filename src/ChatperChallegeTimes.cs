/*
 * Popup for buying extra sweep times with diamonds. Awake caches the child widgets and wires the
 * three buttons. Init must run before any click, because it stores the mask object that every
 * close path hides. Supplementing checks the player's diamonds against the configured price. It
 * then either sends the purchase request or offers a jump to the recharge panel, and closes either
 * way.
 */
using UnityEngine;

public class ChatperChallegeTimes : MonoBehaviour
{
    UILabel m_title;
    int m_num;

    UILabel m_needDiamond;
    UISprite m_supplementBtn;
    GameObject m_maskObj;

    void Awake()
    {
        m_title = transform.FindChild("Title").GetComponent<UILabel>();
        m_needDiamond = transform.FindChild("Diamond").GetComponent<UILabel>();
        m_supplementBtn = transform.FindChild("SupplementBtn").GetComponent<UISprite>();
        UIEventListener.Get(m_supplementBtn.gameObject).onClick = DoSupplement;
        UIEventListener.Get(transform.FindChild("CancelBtn").gameObject).onClick = DoCloseUI;
        UIEventListener.Get(transform.FindChild("CloseBtn").gameObject).onClick = DoCloseUI;
    }

    public void Init(int do_sweep_times, ref GameObject mask)
    {
        // Fills text entry 790 with the diamond price and the maximum sweep count, both read from
        // the first value of their base config entries.
        ComTool.SetReplaceLabel(m_needDiamond, 790, XMLManager.GetBaseConfigDSTplt("buySweepTimesDiamond").config_value[0], XMLManager.GetBaseConfigDSTplt("maxSweepTimes").config_value[0]);
        ComTool.SetLabel(m_title, 964);
        m_maskObj = mask;
        m_maskObj.SetActive(true);
    }

    void CheckEnough()
    {
        // Tints the supplement button white when diamonds reach this configured cost, black
        // otherwise.
        if (GameManager.uInfo.diamond >= XMLManager.GetBaseConfigDSTplt("buyChallegeTimesDiamond").config_value[0])
        {
            m_supplementBtn.color = Color.white;
        }
        else
        {
            m_supplementBtn.color = Color.black;
        }
    }

    void DoSupplement(GameObject go)
    {
        if (GameManager.uInfo.diamond >= XMLManager.GetBaseConfigDSTplt("buySweepTimesDiamond").config_value[0])
        {
            Debugger.Log("补充扫荡次数", "#00ff00");
            TcpSend.RequestBuySweepTime(GameManager.uInfo.playerId);
            TalkingDataManager.instance.CustomEvent("购买扫荡次数", "happenTime#" + System.DateTime.Now.ToString());
            m_maskObj.SetActive(false);
            this.gameObject.SetActive(false);
        }
        else
        {
            UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163), delegate ()
            {
                UIManager.instance.SetState(UIState.UI_RechargePanel);
                // Only the panel just opened by SetState is checked, so the entry target is set
                // only if it carries a RechargeView.
                if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                {
                    UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                }
            });
            // The popup closes before the tip is answered, so the recharge jump runs with it
            // already hidden.
            m_maskObj.SetActive(false);
            this.gameObject.SetActive(false);  
        }
    }

    void DoCloseUI(GameObject obj)
    {
        m_maskObj.SetActive(false);
        this.gameObject.SetActive(false);
    }

    public void AddHideEnvent(System.Action m_Action)
    {
    }
}
