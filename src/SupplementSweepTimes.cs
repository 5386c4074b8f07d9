/*
 * Shows a popup for buying sweep attempts with diamonds. Awake caches widgets and wires the
 * buttons, and Init fills the price label and title from config. AddHideEnvent stores a callback
 * that DoSupplement and DoCloseUI invoke first. That callback must be registered before either
 * button is clicked, since both call it directly. A purchase sends a request, while a shortfall
 * offers recharge and closes the popup with a map mask event.
 */
using UnityEngine;
using System;


public class SupplementSweepTimes : MonoBehaviour
{
    private UILabel m_title;
    private int m_num;
    private UILabel m_needDiamond;
    private UISprite m_supplementBtn;

    private Action m_hideAction;

    private void Awake()
    {
        m_title = transform.FindChild("Panel/Title").GetComponent<UILabel>();
        m_needDiamond = transform.FindChild("Panel/Diamond").GetComponent<UILabel>();
        m_supplementBtn = transform.FindChild("Panel/SupplementBtn").GetComponent<UISprite>();

        UIEventListener.Get(m_supplementBtn.gameObject).onClick = DoSupplement;
        UIEventListener.Get(transform.FindChild("Panel/CancelBtn").gameObject).onClick = DoCloseUI;
        UIEventListener.Get(transform.FindChild("Panel/CloseBtn").gameObject).onClick = DoCloseUI;
    }

    private void Start()
    {
        UIEventListener.Get(transform.FindChild("EnoughVipTip/CloseBtn").gameObject).onClick = DoEnoughClose;
        UIEventListener.Get(transform.FindChild("EnoughVipTip/Button").gameObject).onClick = DoEnoughClose;
    }

    public void Init(int do_sweep_times)
    {
        // Text 790 is filled with the buySweepTimesDiamond price and the maxSweepTimes config
        // value.
        ComTool.SetReplaceLabel(m_needDiamond, 790, XMLManager.GetBaseConfigDSTplt("buySweepTimesDiamond").config_value[0], XMLManager.GetBaseConfigDSTplt("maxSweepTimes").config_value[0]);
        ComTool.SetLabel(m_title, 964);
    }

    private void CheckEnough()
    {
        if (GameManager.uInfo.diamond >= XMLManager.GetBaseConfigDSTplt("buyChallegeTimesDiamond").config_value[0])
        {
            m_supplementBtn.color = Color.white;
        }
        else
        {
            m_supplementBtn.color = Color.black;
        }
    }

    private void DoSupplement(GameObject go)
    {
        // The hide callback runs before the affordability check, so it fires in both branches.
        m_hideAction();
        if (GameManager.uInfo.diamond >= XMLManager.GetBaseConfigDSTplt("buySweepTimesDiamond").config_value[0])
        {
            Debugger.Log("补充扫荡次数", "#00ff00");
            // The request carries the player id. This branch does not deactivate the popup.
            TcpSend.RequestBuySweepTime(GameManager.uInfo.playerId);
            TalkingDataManager.instance.CustomEvent("购买扫荡次数", new string[] { "happenTime#" + System.DateTime.Now.ToString() });
        }
        else
        {
            UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163), delegate
            {
                UIManager.instance.SetState(UIState.UI_RechargePanel, false);
                if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                {
                    UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                }
            });
            // After offering recharge, the popup hides itself and raises Action_MapCloseMask by
            // its enum name.
            base.gameObject.SetActive(false);
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_MapCloseMask));
        }
    }

    private void DoCloseUI(GameObject obj)
    {
        m_hideAction();
        base.gameObject.SetActive(false);
        // Raised with an empty argument array, unlike the call in DoSupplement.
        NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_MapCloseMask), new object[0]);
    }

    private void DoEnoughClose(GameObject obj)
    {
        // obj is a button inside EnoughVipTip, so its parent, the tip, is hidden before the full
        // close.
        obj.transform.parent.gameObject.SetActive(false);
        DoCloseUI(null);
    }

    public void AddHideEnvent(Action m_Action)
    {
        // Only one callback is held; each call replaces the previous one.
        m_hideAction = null;
        m_hideAction = m_Action;
    }
}
