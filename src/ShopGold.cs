/*
 * Runs the gold shop page, whose entries carry a buy limit, a gold price and a reputation need.
 * Awake makes one pooled row per entry of the shared store list. InitPage computes the seconds to
 * the weekly refresh, restarts the one-second countdown (which requests the store again at zero)
 * and calls SetListSort. SetListSort puts sold-out entries last and binds rows to entries by
 * index. While the page is enabled, the shop-reputation notification opens a display panel and
 * re-sorts.
 */
using UnityEngine;
using System.Collections; 
using System.Collections.Generic;

public class ShopGold : View
{
    const int SECONDINDAY = 24 * 3600;

    UITable m_table;
    UILabel m_refreshLabel;
    UILabel m_reputationLab;

    int m_refreshTime;
    UIScrollBar scrollBar;
    static System.Action<GoldStoreInfo> afu; 
    
    List<ShopGoldItem> m_goldGoodsList = new List<ShopGoldItem>();
    List<GoldStoreInfo> m_SetGoldGoodsSort = new List<GoldStoreInfo>();
    System.DateTime m_startTime = new System.DateTime(1970, 1, 1);


    /// <summary>
    /// Refresh schedule that InitPage reads as a day number, hours and minutes at indexes 0 to 2.
    /// </summary>
    List<int> m_goloShopRefreshValue = new List<int>(); 

    void Awake()
    {
        m_table = transform.FindChild("Anchor_bottom/ShopGold/Table").GetComponent<UITable>();
        m_refreshLabel = transform.FindChild("Anchor_bottom/RefreshTime").GetComponent<UILabel>();
        m_reputationLab = transform.FindChild("Anchor_bottom/Reputation").GetComponent<UILabel>();

        scrollBar  = transform.FindChild("scrollBar").GetComponent<UIScrollBar>();

        for (int i = 0, max = GameManager.storeInfo.goldStoreInfoList.Count; i < max; ++i)
        {
             GameObject go = PoolManager.instrance.GetResource("UI_ShopGoldItem", m_table.transform, LayerMask.NameToLayer("UI"));
            ShopGoldItem goldItem = go.GetComponent<ShopGoldItem>();
            m_goldGoodsList.Add(goldItem);
        }

        m_table.repositionNow = true;
        scrollBar.value = 0;

        m_goloShopRefreshValue = XMLManager.GetBaseConfigDSTplt("goldStoreRefreshCD").config_value;  

       
    }

    void OnEnable()
    {
        
        NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ShopReputation), BuyItemAction);
    }

    void OnDisable()
    {
       
        NotifyManager.RemoveEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ShopReputation), BuyItemAction);
    }

    public override void InitPage()
    {
        scrollBar.value = 0;
        System.DateTime timePoint = m_startTime.AddSeconds(UIManager.instance.shopRefreshTime);
        // Both times are seconds into a week that starts where DayOfWeek minus one is zero; e.g.
        // config {3, 4, 0} gives 2*86400 + 4*3600 = 187200, and server time Monday 10:00 gives
        // 36000, so 151200 seconds remain.
        int configTime = ((m_goloShopRefreshValue[0] - 1) * SECONDINDAY) + m_goloShopRefreshValue[1] * 3600 + m_goloShopRefreshValue[2] * 60;
        int serTime = ((int)timePoint.DayOfWeek - 1) * SECONDINDAY + timePoint.Hour * 3600 + timePoint.Minute * 60 + timePoint.Second;


        if (configTime > serTime)
        {
            m_refreshTime = configTime - serTime;
        }
        else
        {
            // If this week's refresh point has passed, the countdown wraps by one week: config
            // 36000 against server 187200 gives 604800 - 151200 = 453600.
            m_refreshTime = 7 * SECONDINDAY - (serTime - configTime); 
        }
      
        // The coroutine is started by name, so this stop ends any countdown left from an earlier
        // InitPage before the new one starts.
        StopCoroutine("StartTimeCount");
        StartCoroutine("StartTimeCount");

        m_reputationLab.text = GameManager.uInfo.reputation.ToString();
        SetListSort();
    } 

    void SetListSort()
    {
        m_SetGoldGoodsSort.Clear();

        // Stable partition: entries with a non-zero buy limit keep their order and come first, and
        // sold-out entries follow, e.g. limits [0, 2, 1, 0] become [2, 1, 0, 0]; the shared list
        // is then rewritten in that order.
        GameManager.storeInfo.goldStoreInfoList.ForEach(p =>
            {
                if (p.buyLimit != 0)
                {
                    m_SetGoldGoodsSort.Add(p);
                }
            });

        GameManager.storeInfo.goldStoreInfoList.ForEach(p =>
            {
                if (p.buyLimit == 0)
                {
                    m_SetGoldGoodsSort.Add(p);
                }
            });

        GameManager.storeInfo.goldStoreInfoList.Clear();
        m_SetGoldGoodsSort.ForEach(p =>
            {
                GameManager.storeInfo.goldStoreInfoList.Add(p);
            });
    
        for (int i = 0; i < m_goldGoodsList.Count; ++i)
        {
            m_goldGoodsList[i].Init(GameManager.storeInfo.goldStoreInfoList[i]);
        }
    }


    void BuyItemAction(params object[] args)
    {
        UIManager.instance.OpenDisplayPanel(new object[] { (int)args[0], (int)args[1] });
        SetListSort();
    }

    void RefreshTime(int time)
    {
        int days = 24 * 3600;
        // Splits the seconds into whole days and a remainder, e.g. 151200 gives 1 day and 64800
        // seconds.
        int day = time / days;
        time -= day * days;

        m_refreshLabel.text = string.Format(XMLManager.GetContentDSTplt(879), day) + "  " + MyTool.TimeFormat(time, 3);
    }

    IEnumerator StartTimeCount()
    {
        RefreshTime(m_refreshTime);       
      
        yield return new WaitForSeconds(1);

        if (m_refreshTime > 0)
        {
            m_refreshTime--; 
            StartCoroutine("StartTimeCount");     
        }
        else
        {
            StopCoroutine("StartTimeCount");
            GameManager.instrance.m_ShopEnums = ShopList.ShopReputation;
            TcpSend.RequestStoreMsg();
        }
    }
}
