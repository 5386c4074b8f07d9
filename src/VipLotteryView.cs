/*
 * Screen for the VIP lottery. Clicking the button checks the VIP level against the requirement and
 * sends the request. StartLottery then plays the draw on six pooled cards. Timed Invoke calls
 * chain it: ShowModel reveals each card, SpinModel spins them all, and MissModel fades the losers
 * out one by one in random order before stopping the winner. m_curIndex counts up while revealing
 * and back down while eliminating. The winner's callbacks restore the screen and music and reset
 * the cards.
 */
using System.Collections.Generic;
using UnityEngine;
using selvavel.proto.message;

public class VipLotteryView : View
{
    private GameObject m_btn;
    private GameObject m_left_title;
    private GameObject m_right_title;
    private GameObject m_mid_title;
    private GameObject m_bottomAnchor;
    private UIGrid m_parent;
    private GameObject m_mask;
    private UILabel m_price;

    private List<VipLotteryItem> vipLItems = new List<VipLotteryItem>();
    private int m_curIndex;
    /// <summary>
    /// m_nor holds the card indices 0..count-1 after Init. getMissArray consumes it into m_miss,
    /// the random order in which losing cards are hidden.
    /// </summary>
    private List<int> m_nor = new List<int>();
    private List<int> m_miss = new List<int>();
    private int count;
    private resVipLotteryMsg vipMsg;
    private List<int> vipResut = new List<int>();
    private int result;

    private Animation lotteryAnima;

    void Awake()
    {
        m_bottomAnchor = transform.FindChild("Panel/Anchor_bottom/LotteryBtn").gameObject;
        m_btn = transform.FindChild("Panel/Anchor_bottom/LotteryBtn/LotteryBtn").gameObject;
        m_parent = transform.FindChild("Panel/Anchor_bottom/HeroParent").GetComponent<UIGrid>();
        m_mask = transform.FindChild("Panel/Mask").gameObject;
        m_price = m_btn.transform.FindChild("Price").GetComponent<UILabel>();
        lotteryAnima = transform.FindChild("Panel").GetComponent<Animation>();

        m_left_title = transform.FindChild("Panel/Anchor_center/left").gameObject;
        m_right_title = transform.FindChild("Panel/Anchor_center/right").gameObject;
        m_mid_title = transform.FindChild("Panel/Anchor_center/mid").gameObject;

        // Always six cards; their order in the grid is the index used by result and m_miss.
        for (int i = 0; i < 6; i++)
        {
            GameObject go = PoolManager.instrance.GetResource("UI_VipLotteryItem", m_parent.transform, LayerMask.NameToLayer("UI"));
            VipLotteryItem vipLItem = go.GetComponent<VipLotteryItem>();
            vipLItems.Add(vipLItem);
        }
        // vipLottery[2] is shown as the price and vipLottery[1] is the minimum VIP level for
        // drawing.
        m_price.text = GameManager.uInfo.vipLottery[2].ToString();
        m_parent.repositionNow = true;

        UIEventListener.Get(m_btn).onClick = DoLottery;
    }

    void OnDisable()
    {
        // Resets every card whenever the screen is disabled.
        Init();
    }

    public override void InitPage()
    {
        m_btn.SetActive(true);
        m_mask.SetActive(false);
        // count stays 0 until InitPage runs, so Init and the loops do nothing before then.
        count = vipLItems.Count;
        Init();
        m_parent.repositionNow = true;
    }

    public void StartLottery(resVipLotteryMsg msg)
    {
        vipMsg = msg;
        vipResut.Clear();
        // result is the position of the won item in the parsed list. It must be found there and be
        // below count, because getMissArray removes that index from m_nor.
        vipResut = MyTool.GetXmlChild(msg.itemStr);
        result = vipResut.IndexOf(msg.itemId);

        Invoke("DelayCloseBgMusic", 0.2f);
        getMissArray(result);
        m_mask.SetActive(true);
        lotteryAnima.enabled = true;
        lotteryAnima.Play("VipLotteryMove");
        // Reveals one card every 0.7 seconds, starting 0.7 seconds after the animation begins.
        InvokeRepeating("ShowModel", 0.7f, 0.7f);
    }

    private void Init()
    {
        m_curIndex = 0;
        m_nor.Clear();
        for (int i = 0; i < count; i++)
        {
            vipLItems[i].SetInfo();
            m_nor.Add(i);
        }
    }

    private void DoLottery(GameObject go)
    {
        Debug.Log("抽奖");
        if (GameManager.uInfo.vipLv >= GameManager.uInfo.vipLottery[1])
        {
            TcpSend.RequestVipStoreMsg();
        }
        else
        {
            UIManager.instance.ShowButtonTips(string.Format(XMLManager.GetContentDSTplt(1755), GameManager.uInfo.vipLottery[1]), () =>
            {
                UIManager.instance.SetState(UIState.UI_RechargePanel, false);
                if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                {
                    UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                }
            });
        }
    }

    public void ShowNoricon()
    {
        for (int i = 0; i < count; i++)
        {
            vipLItems[i].ShowNoricon();
        }
    }

    private void DelayCloseBgMusic()
    {
        if (GameManager.instrance.isOpenMusic)
        {
            GameManager.instrance.audioSource.Stop();
        }
    }

    private void ShowModel()
    {
        // The first tick shows the plain icon on every card before the first hero appears.
        if (m_curIndex == 0)
        {
            for (int i = 0; i < count; i++)
            {
                vipLItems[i].ShowNoricon();
            }
        }
        // vipResut needs at least count entries; card i shows the hero that item i's effect_num
        // points to.
        int hero_id= XMLManager.GetBaseItemSDTplt(vipResut[m_curIndex]).effect_num;
        vipLItems[m_curIndex].ShowHero(hero_id, vipMsg.itemId, vipMsg.itemNum);
        ++m_curIndex;
        if (m_curIndex >= count)
        {
            CancelInvoke("ShowModel");
            Invoke("SpinModel", 2.0f);
            // Eliminations start half a second after the spin and repeat every 1.5 seconds.
            InvokeRepeating("MissModel", 2.5f, 1.5f);
        }
    }

    private void SpinModel()
    {
        for (int i = 0; i < count; i++)
        {
            vipLItems[i].DoSpin();
        }
    }

    private void MissModel()
    {
        // m_curIndex starts at count. With six cards, ticks use m_miss[4] down to m_miss[0] while
        // m_curIndex falls from 6 to 1; the sixth tick stops the winner.
        if (m_curIndex > 1)
        {
            vipLItems[m_miss[m_curIndex - 2]].DoMiss();
            m_curIndex--;
        }
        else
        {
            // 停选的英雄
            Debug.Log("出结果");
            vipLItems[result].DoResult(() =>
                {
                    // The first callback hides the mask before the prize panel opens. The second
                    // callback resets the cards and brings back the button, the titles and the
                    // music that DelayCloseBgMusic stopped.
                    m_mask.SetActive(false);
                }, () =>
                {                    
                    Init();
                    m_btn.SetActive(true);
                    m_bottomAnchor.SetActive(true);
                    m_left_title.SetActive(true);
                    m_right_title.SetActive(true);
                    m_mid_title.SetActive(true);
                    if (GameManager.instrance.isOpenMusic)
                    {
                        GameManager.instrance.audioSource.Play();
                    }
                });
            CancelInvoke("MissModel");
        }
    }

    private void getMissArray(int result)
    {
        m_miss.Clear();
        // Relies on Init having left m_nor in order, so removing at index result removes the value
        // result.
        m_nor.RemoveAt(result);
        Debug.Log("结果" + result);
        while (m_nor.Count > 0)
        {
            // Picks a random remaining loser each pass, so m_miss ends up as a shuffle of every
            // index except result.
            int random = Random.Range(0, m_nor.Count);
            m_miss.Add(m_nor[random]);
            m_nor.RemoveAt(random);
        }
    }
}
