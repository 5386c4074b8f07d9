/*
 * Drives a ticket-buying dialog whose count, m_CurrentMun, starts at 1 and is kept in step by the
 * Add and Reduce buttons and by the slider. The count is mirrored into the count, score and
 * diamond labels. Ticket and score prices are read once in Awake from GameManager.ReceivedConfig,
 * while the affordable maximum is recomputed from the player's diamonds on every change. Buying
 * either sends the count to the server or, when diamonds fall short, offers the recharge panel;
 * both paths return the dialog to the pool.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuyLotteryScript : MonoBehaviour
{
    UILabel m_CurrentTicket;
    UILabel m_Integral;
    UILabel m_GetIntegralTip;
    UILabel m_BuyLotteryTip;
    UILabel m_BuyIntegralTip;

    UISlider m_BuySlider;
    //购买所需钻石
    UILabel m_NeedDiamond;
    //单张彩票的价格
    UILabel m_OneTickDiamond;

    //单张抽奖券的价格
    private int m_CasionTicketPrice;

    //单张积分价格
    private int m_CasinScorePrice;



    private void Awake()
    {
        m_CurrentTicket = transform.FindChild("Current/Num").GetComponent<UILabel>();
        m_Integral = transform.FindChild("Current/Integral").GetComponent<UILabel>();
        m_GetIntegralTip = transform.FindChild("GetIntegral").GetComponent<UILabel>();

        m_BuyLotteryTip = transform.FindChild("BuyTips/Num").GetComponent<UILabel>();
        m_BuyIntegralTip = transform.FindChild("BuyTips/Integral").GetComponent<UILabel>();

        m_BuySlider = transform.FindChild("CompareSliderSlider").GetComponent<UISlider>();

        m_NeedDiamond = transform.FindChild("BuyLotteryBtn/Diamond").GetComponent<UILabel>();
        m_OneTickDiamond = transform.FindChild("Tips/Diamond").GetComponent<UILabel>();

        // Only the first value of each config entry is used as the unit price.
        List<int> result = MyTool.GetXmlChild(GameManager.ReceivedConfig["CasinoTicketPrice"]);
        m_CasionTicketPrice = result[0];

        List<int> result1 = MyTool.GetXmlChild(GameManager.ReceivedConfig["CasinoScorePrice"]);
        m_CasinScorePrice = result1[0];

        m_OneTickDiamond.text = m_CasionTicketPrice.ToString();
        m_GetIntegralTip.text = string.Format(XMLManager.GetContentDSTplt(5380), m_CasinScorePrice);


        // 加数量
        UIEventListener.Get(transform.FindChild("Add").gameObject).onClick = AddAndReduce;
        // 减数量
        UIEventListener.Get(transform.FindChild("Reduce").gameObject).onClick = AddAndReduce;

        // 关闭界面
        UIEventListener.Get(transform.FindChild("Close").gameObject).onClick = CloseUI;

        //购买
        UIEventListener.Get(transform.FindChild("BuyLotteryBtn").gameObject).onClick = DoBuyTicket;

        //滑动条响应事件  
        EventDelegate.Add(m_BuySlider.onChange, SetNum);
    }
    /// <summary>
    /// The number of tickets to buy. OnDisable resets it to 1, so a pooled dialog reopens at one
    /// ticket.
    /// </summary>
    int m_CurrentMun = 1;

    //是否是拖动滑动条改变数值
    bool isDo;


    private void OnDisable()
    {
        m_CurrentMun = 1;
    }

    /// <summary>
    /// 关闭
    /// </summary>
    private void CloseUI(GameObject obj)
    {
        PoolManager.instrance.RecycleResource(gameObject, false);
    }

    /// <summary>
    /// 购买彩票
    /// 
    /// </summary>
    /// <param name="obj"></param>
    private void DoBuyTicket(GameObject obj)
    {
        //购买张数*单价
        int mybuyNum = m_CasionTicketPrice * m_CurrentMun;

        //假如比玩家钻石数还高
        if (mybuyNum > GameManager.uInfo.diamond)
        {
            UnityEngine.Debug.Log("钻石不足。。。。。");

            UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163),
                () =>
                {

                    UIManager.instance.SetState(UIState.UI_RechargePanel);
                    if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                    {
                        UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                    }
                    PoolManager.instrance.RecycleResource(gameObject, false);
                });

        }
        else
        {

            // The dialog is recycled right after sending, without waiting for the server reply.
            TcpSend.ReqBuyTicketMsg(m_CurrentMun);

            PoolManager.instrance.RecycleResource(gameObject, false);

        }

    }


    /// <summary>
    /// 每次调用初始数据
    /// </summary>
    public void InitData(bool flag = false)
    {
        m_CurrentTicket.text = GameManager.uInfo.ticket.ToString();
        m_Integral.text = GameManager.uInfo.score.ToString();
        // A flag of true keeps the count chosen so far; otherwise the count returns to 1 before
        // the slider and labels are reset.
        if (!flag)
        {
            m_CurrentMun = 1;
        }
        SetStarValue();

    }

    /// <summary>
    /// 增减数量
    /// </summary>
    /// <param name="obj"></param>
    private void AddAndReduce(GameObject obj)
    {
        // isDo stays raised for the whole method. If the slider change made below triggers SetNum,
        // SetNum then keeps the count set here instead of rereading it from the slider.
        isDo = true;
        //当前最多可以买多少张抽奖券
        int maxData = GameManager.uInfo.diamond / m_CasionTicketPrice;

        //增加
        if (obj.name == "Add")
        {
            int mybuyNum = m_CasionTicketPrice * m_CurrentMun;

            //假如比玩家钻石数还高
            if (mybuyNum > GameManager.uInfo.diamond)
            {
                UnityEngine.Debug.Log("钻石不足。。。。。");

                UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163),
                    () =>
                    {
                        UIManager.instance.SetState(UIState.UI_RechargePanel);
                        if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                        {
                            UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);

                        }
                        PoolManager.instrance.RecycleResource(gameObject, false);
                    });

            }

            // With exactly one affordable ticket the count is left as is; otherwise it rises by
            // one until it reaches maxData.
            if (maxData == 1)
            {

            }
            else if (m_CurrentMun < maxData)
            {
                m_CurrentMun++;
            }
        }
        /////减少
        else
        {

            // The count never goes below 1; pressing Reduce at 1 shows a message instead.
            if (m_CurrentMun > 1)
            {
                m_CurrentMun--;
            }
            else if (m_CurrentMun == 1)
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(5444));
            }

        }
        m_BuyLotteryTip.text = m_CurrentMun.ToString();
        //积分改变
        m_BuyIntegralTip.text = (m_CurrentMun * m_CasinScorePrice).ToString();

        //所需钻石改变
        m_NeedDiamond.text = (m_CurrentMun * m_CasionTicketPrice).ToString();

        //滑动条改变
        m_BuySlider.value = m_CurrentMun * 1f / maxData * 1f;

        isDo = false;
    }

    /// <summary>
    /// 拖动滑动条改变数字
    /// </summary>
    private void SetNum()
    {
        // With no affordable ticket the diamond label turns red and maxData is treated as 1, so
        // the one-ticket step below is 1 rather than infinite.
        int maxData = GameManager.uInfo.diamond / m_CasionTicketPrice;

        if (maxData == 0)
        {
            m_NeedDiamond.color = Color.red;
        }
        else
        {
            m_NeedDiamond.color = Color.white;
        }

        if (maxData == 0)
        {
            maxData = 1;
        }

        //进度条最小为一张所占比例
        float jinduBase = 1f / maxData * 1f;

        if (m_BuySlider.value < jinduBase)
        {
            m_BuySlider.value = jinduBase;
        }

        UnityEngine.Debug.Log("tt = " + m_BuySlider.value * maxData);

        // When the slider is dragged, the count is the slider value times maxData, truncated and
        // at least 1; for example, value 0.5 with maxData 9 gives 4.
        if (!isDo)
        {
            if (m_BuySlider.value * maxData < 1)
            {
                m_CurrentMun = 1;
            }
            else
            {
                m_CurrentMun = (int)(m_BuySlider.value * maxData);
            }
        }

        m_BuyLotteryTip.text = m_CurrentMun.ToString();
        //积分改变
        m_BuyIntegralTip.text = (m_CurrentMun * m_CasinScorePrice).ToString();

        //所需钻石改变
        m_NeedDiamond.text = (m_CurrentMun * m_CasionTicketPrice).ToString();


    }

    /// <summary>
    /// 设置默认状态下滑动条状态
    /// </summary>
    private void SetStarValue()
    {
        // Puts the slider on the one-ticket step, 1/maxData, whatever the current count is, and
        // refreshes the labels from m_CurrentMun.
        int maxData = GameManager.uInfo.diamond / m_CasionTicketPrice;

        if (maxData == 0)
        {
            m_NeedDiamond.color = Color.red;
        }
        else
        {
            m_NeedDiamond.color = Color.white;
        }

        if (maxData == 0)
        {
            maxData = 1;
        }

        float jinduBase = maxData * 1f;

        m_BuySlider.value = 1f / jinduBase;

        m_BuyLotteryTip.text = m_CurrentMun.ToString();
        //积分改变
        m_BuyIntegralTip.text = (m_CurrentMun * m_CasinScorePrice).ToString();

        //所需钻石改变
        m_NeedDiamond.text = (m_CurrentMun * m_CasionTicketPrice).ToString();


    }

}
