/*
 * A popup for combining gems of one level into the next level. DoShow binds the item, shows the
 * source gem (id) and the result gem (id + 1) and starts at one synthesis. SetMultItemData looks
 * up the stone template and the synthesis rule for its level and derives the maximum count (owned
 * / rule.num, integer division), the gold cost (count × rule.cost), the number of gems consumed
 * and the button shade. The slider, the +/- buttons and the count label are kept in step, as in
 * the sell popup. DoHandle sends ReqStoneSynthesis when the gold covers the cost and then closes
 * the popup.
 */
using UnityEngine;
public class BagStoneHandle : MonoBehaviour
{
    private UISlider m_slider;
    private UILabel m_sellNum;
    private UIButton m_addBtn;
    private UIButton m_reduceBtn;

    private UILabel m_price;
    private UILabel m_costNum;
    private UILabel m_tip;

    private UISprite ClickBtn;

    private T_base_stone_synthesis_Template tSynthesis;
    private TweenScale m_panelTS;
    private TweenAlpha m_maskTA;

    private BagItemInfo m_info;
    private T_base_item_Template itemBase;

    private int m_num;
    private int m_needGold;
    private bool isInit;
    /// <summary>
    /// Slot 0 shows the gem being used and slot 1 the next-level gem.
    /// </summary>
    private MossaicItem[] synthesisIcon = new MossaicItem[2];
    /// <summary>
    /// canSend goes back to true only in DoShow; once SetMultItemData clears it, it stays false
    /// until the next DoShow and only shades the button.
    /// </summary>
    bool canSend = true;
    void OnEnable()
    {
        if (!isInit)
        {
            Init();
        }
        m_maskTA.ResetToBeginning();
        m_maskTA.PlayForward();
        m_panelTS.ResetToBeginning();
        m_panelTS.PlayForward();
    }
    public void Init()
    {
        if (isInit) return;
        isInit = true;
        m_maskTA = transform.FindChild("Mask").GetComponent<TweenAlpha>();
        m_panelTS = transform.FindChild("Panel").GetComponent<TweenScale>();

        m_slider = m_panelTS.transform.FindChild("Slider").GetComponent<UISlider>();
        m_sellNum = m_panelTS.transform.FindChild("endNum").GetComponent<UILabel>();
        m_addBtn = m_panelTS.transform.FindChild("Add").GetComponent<UIButton>();
        m_reduceBtn = m_panelTS.transform.FindChild("Reduce").GetComponent<UIButton>();
        m_price = m_panelTS.transform.FindChild("Price").GetComponent<UILabel>();
        m_tip = transform.FindChild("Panel/Item/shuoming").GetComponent<UILabel>();
        m_costNum = transform.FindChild("Panel/useNum").GetComponent<UILabel>();        
        synthesisIcon[0] = transform.FindChild("Panel/Item/UI_GemItemOld").GetComponent<MossaicItem>();
        synthesisIcon[1] = transform.FindChild("Panel/Item/UI_GemItemNew").GetComponent<MossaicItem>();
        ClickBtn = m_panelTS.transform.FindChild("Handle").GetComponent<UISprite>();

        UIEventListener.Get(ClickBtn.gameObject).onClick = DoHandle;
        UIEventListener.Get(m_addBtn.gameObject).onClick = AddAndReduce;
        UIEventListener.Get(m_reduceBtn.gameObject).onClick = AddAndReduce;
        UIEventListener.Get(m_panelTS.transform.FindChild("Cancel").gameObject).onClick = CloseUI;

        UIEventListener.Get(m_panelTS.transform.FindChild("CloseBtn").gameObject).onClick = CloseUI;
        
        EventDelegate.Add(m_slider.onChange, SetNum);
    }
    public void DoShow(BagItemInfo info)
    {
        canSend = true;
        m_info = info;
        itemBase = XMLManager.GetBaseItemSDTplt(m_info.id);
        SetMultItemData(1);
        synthesisIcon[0].SetInfo(info.id);
        // The resulting gem is taken to be the next id.
        synthesisIcon[1].SetInfo(info.id + 1);
    }


    /// <summary>
    /// The type argument is ignored; this only resets the count to 1.
    /// </summary>
    public void Reset(int type)
    {

        SetMultItemData(1);
    }
    void SetNum()
    {
        
        // tSynthesis is set by SetMultItemData, so DoShow must run first. For example, with 10
        // owned and rule.num 3, at most 3 can be made, the floor is 1/3, and a slider at 0.8 gives
        // 2, consuming 6.
        if (m_slider.value < 1.0f / (m_info.num / tSynthesis.num))
        {
            m_slider.value = 1f / (m_info.num / tSynthesis.num);
            m_num = 1;
            m_sellNum.text = "1";
            m_costNum.text = tSynthesis.num.ToString();
            // The price label is hidden when the cost is zero.
            if (m_num * tSynthesis.cost != 0)
            {
                m_needGold = m_num * tSynthesis.cost;
                m_price.text = m_needGold.ToString();
                m_price.gameObject.SetActive(true);
                m_price.color = GameManager.uInfo.gold < m_needGold ? Color.red : Color.white;
            }
            else
            {
                m_price.gameObject.SetActive(false);
            }
        }
        else
        {
            m_num = (int)(m_slider.value * (m_info.num / tSynthesis.num));
            m_sellNum.text = m_num.ToString();
            int number = tSynthesis.num * m_num;
            m_costNum.text = number.ToString();
            if (m_num * tSynthesis.cost != 0)
            {
                m_needGold = m_num * tSynthesis.cost;
                m_price.text = m_needGold.ToString();
                m_price.gameObject.SetActive(true);
                m_price.color = GameManager.uInfo.gold < m_needGold ? Color.red : Color.white;
            }
            else
            {
                m_price.gameObject.SetActive(false);
            }
        }
    }
    void AddAndReduce(GameObject obj)
    {
        //增加数量
        if (obj.name == "Add")
        {
            // The upper bound is the integer maximum, owned / rule.num.
            if (int.Parse(m_sellNum.text) < m_info.num/tSynthesis.num)
            {
                m_num++;
                SetMultItemData(m_num);
            }
        }
        else
        {
            if (int.Parse(m_sellNum.text) > 1)
            {
                m_num--;
                SetMultItemData(m_num);
            }
        }
    }
    void SetMultItemData(int num)
    {
        // The templates are fetched again on every call, so tSynthesis always matches the bound
        // gem's level.
        T_base_stone_Template baseSteo = XMLManager.GetBaseStone(m_info.id);
        tSynthesis = XMLManager.GetStoneSynthsis(baseSteo.level);
        int currLv = baseSteo.level;
        m_num = num;
        // For example, a count of 2 with 10 owned and rule.num 3 gives 2/3 ≈ 0.67.
        m_slider.value = (float)m_num / (float)(m_info.num/tSynthesis.num);
        m_sellNum.text = m_num.ToString();
        if (m_num * tSynthesis.cost != 0)
        {
            m_needGold = m_num * tSynthesis.cost;
            m_price.text = m_needGold.ToString();
            m_price.gameObject.SetActive(true);
            m_price.color = GameManager.uInfo.gold < m_needGold ? Color.red : Color.white;
        }
        else
        {
            m_price.gameObject.SetActive(false);
        }

        // The gems consumed are rule.num × count.
        m_costNum.text = (tSynthesis.num * m_num).ToString();        
        m_tip.text = string.Format(XMLManager.GetContentDSTplt(6222),
            tSynthesis.num.ToString(), currLv.ToString(), (currLv + 1).ToString());
        //判断道具是否充足
        if (tSynthesis.num > m_info.num || baseSteo.nextId == 0)
        {
            // The button is shaded when fewer than one batch is owned or the gem has no next level
            // (nextId 0).
            canSend = false;
        }

        if (canSend)
        {
            ClickBtn.color = Color.white;
        }
        else
        {
            ClickBtn.color = Color.black;
        }
    }
    void DoHandle(GameObject obj)
    {
        int num = int.Parse(m_sellNum.text);
        // The count from the label must lie between 1 and the integer maximum; outside that,
        // nothing is sent and the popup stays open.
        if (num > 0 && num <= m_info.num / tSynthesis.num)
        {
            // This sets m_gemState to 2 on the previous panel's BagView before sending.
            UIManager.instance.m_lastPanel.GetComponent<BagView>().m_gemState = 2;
            // Without enough gold, content 635 is shown instead of a request, and the popup closes
            // either way.
            if (GameManager.uInfo.gold >= m_needGold)
                TcpSend.ReqStoneSynthesis(m_info.id, num);
            else
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(635));

            // The guide's wait flag is set only when the request was actually sent.
            if (null != GuideManager.instance && GuideManager.instance.m_OpebSpecialGuide && GameManager.uInfo.gold >= m_needGold)
            {
                GameManager.instrance.isWaitReceive = true;
            }

            CloseUI(null);
        }
    }
    void CloseUI(GameObject obj)
    {
        this.gameObject.SetActive(false);
    }

    //显示道具产出途径
    void ShowDetail(GameObject obj)
    {
        // A single drop_tip entry of "0" does nothing, and a single non-numeric entry is shown as
        // text; anything else opens the instance info for this item, with no level check.
        int count = itemBase.drop_tip.Count;
        if (count == 1)
        {
            int num = 0;
            int.TryParse(itemBase.drop_tip[0], out num);
            if (itemBase.drop_tip[0] == "0")
            {
                return;
            }
            //这里判断是否为Int。如果是返回的是副本数字id
            if (num == 0)
            {
                //描述
                UIManager.instance.CreateFlyText(itemBase.drop_tip[0]);
                return;
            }
        }

        UIManager.instance.OpenInstanceInfo(itemBase.id, 0);

    }
}
