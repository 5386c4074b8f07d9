/*
充值界面
 */
using UnityEngine;

public class PayView : MonoBehaviour {

    private GameObject m_close;

    private UILabel m_moneyLab;
    private UISprite m_zhifubao;
    private UISprite m_weixin;

    private GameObject m_sure;

    /// <summary>
    /// Selected payment method: 1 for Alipay, 2 for WeChat. It stays 0 until Init or a choice sets
    /// it.
    /// </summary>
    private int m_tag;

    void Awake()
    {
        m_close = transform.FindChild("Close").gameObject;
        m_moneyLab = transform.FindChild("Money").GetComponent<UILabel>();
        m_zhifubao = transform.FindChild("Chose1").GetComponent<UISprite>();
        m_weixin = transform.FindChild("Chose2").GetComponent<UISprite>();
        m_sure = transform.FindChild("Sure").gameObject;

        UIEventListener.Get(m_close).onClick = CloseFun;
        UIEventListener.Get(m_sure).onClick = SureFun;
        // The ChoseNSp objects are the clickable areas. The Chose1 and Chose2 sprites are the
        // marks shown for the current choice.
        UIEventListener.Get(transform.FindChild("Chose2Sp").gameObject).onClick = WeiXinPay;
        UIEventListener.Get(transform.FindChild("Chose1Sp").gameObject).onClick = ZFBPay;
    }

    public void Init(int money)
    {
        // The amount is shown as whole yuan with a fixed ".00", so 30 displays as ¥30.00. Alipay
        // is then selected by default.
        m_moneyLab.text = "¥" + money + ".00";
        ZFBPay(null);
    }

    private void CloseFun(GameObject obj)
    {
        PoolManager.instrance.RecycleResource(this.gameObject, false);
    }

    /// <summary>
    /// 确定充值
    /// </summary>
    private void SureFun(GameObject obj)
    {
        // Tag 1 sends the Alipay request to the SDK and any other value sends the WeChat one. The
        // panel goes back to the pool either way, right after sending.
        if (m_tag == 1)
        {
            NewSDKManager.Instance.SendMsg("getAliPay");
        }
        else
        {
            NewSDKManager.Instance.SendMsg("getWxPay");
        }


        PoolManager.instrance.RecycleResource(this.gameObject, false);
    }

    /// <summary>
    /// 选择微信支付
    /// </summary>
    private void WeiXinPay(GameObject obj)
    {
        m_tag = 2;
        m_weixin.gameObject.SetActive(true);
        m_zhifubao.gameObject.SetActive(false);
    }

    /// <summary>
    /// 选择支付宝
    /// </summary>
    private void ZFBPay(GameObject obj)
    {
        m_tag = 1;
        m_weixin.gameObject.SetActive(false);
        m_zhifubao.gameObject.SetActive(true);
    }
}
