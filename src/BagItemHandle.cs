/*
 * A popup for selling or using a chosen quantity of one bag item. Init resolves the widgets and
 * wires the slider, the +/- buttons, confirm, cancel, close and drop-tip handlers; it runs once,
 * either lazily from OnEnable or when called directly. OnEnable replays the mask and panel tweens
 * each time the popup is shown. DoShow binds a BagItemInfo and its template and starts the
 * quantity at 1; Reset(type) picks sell (0) or use (any other value) and also resets to 1. The
 * quantity lives in m_num, the slider fraction and the m_sellNum text, which the handlers keep in
 * step, and DoHandle reads the text to send the request.
 */
using UnityEngine;
//道具批量出售处理  
public class BagItemHandle : MonoBehaviour
{
    private UISlider m_slider;
    private UILabel m_sellNum;
    private UIButton m_addBtn;
    private UIButton m_reduceBtn;

    private UILabel m_price;

    private UISprite m_icon;
    private UISprite m_quality;
    private UILabel m_nameLab;
    private UILabel m_numLab;
    private UISprite m_heroIcon;

    private TweenScale m_panelTS;
    private TweenAlpha m_maskTA;

    private BagItemInfo m_info;
    private T_base_item_Template itemBase;

    /// <summary>
    /// This is the current quantity, meant to stay between 1 and the owned count.
    /// </summary>
    private int m_num;
    private int m_type;
    public int M_type
    {
        get { return m_type; }
    }
    /// <summary>
    /// This flag lets Init be called both externally and from OnEnable without fetching or wiring
    /// the handlers twice.
    /// </summary>
    private bool isInit;

    void OnEnable()
    {
        if (!isInit)
        {
            Init();
        }
        // Resetting before PlayForward makes the open animation start over on every show, not only
        // on the first.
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
        m_sellNum = m_panelTS.transform.FindChild("Num").GetComponent<UILabel>();
        m_addBtn = m_panelTS.transform.FindChild("Add").GetComponent<UIButton>();
        m_reduceBtn = m_panelTS.transform.FindChild("Reduce").GetComponent<UIButton>();
        m_price = m_panelTS.transform.FindChild("Price").GetComponent<UILabel>();
        m_icon = m_panelTS.transform.FindChild("Item/Icon").GetComponent<UISprite>();
        m_quality = m_icon.transform.FindChild("Quality").GetComponent<UISprite>();
        m_heroIcon = m_icon.transform.FindChild("HeroIcon").GetComponent<UISprite>();
        m_nameLab = m_panelTS.transform.FindChild("Item/Name").GetComponent<UILabel>();
        m_numLab = m_panelTS.transform.FindChild("Item/Num").GetComponent<UILabel>();
        UIEventListener.Get(m_panelTS.transform.FindChild("Handle").gameObject).onClick = DoHandle;
        UIEventListener.Get(m_addBtn.gameObject).onClick = AddAndReduce;
        UIEventListener.Get(m_reduceBtn.gameObject).onClick = AddAndReduce;
        UIEventListener.Get(m_panelTS.transform.FindChild("Cancel").gameObject).onClick = CloseUI;

        UIEventListener.Get(m_panelTS.transform.FindChild("CloseBtn").gameObject).onClick = CloseUI;
        UIEventListener.Get(m_panelTS.transform.FindChild("Item/DropTips").gameObject).onClick = ShowDetail;
        EventDelegate.Add(m_slider.onChange, SetNum);
    }
    public void DoShow(BagItemInfo info)
    {
        m_info = info;
        itemBase = XMLManager.GetBaseItemSDTplt(m_info.id);
        // SetMultItemData reads m_info.num and itemBase.price, so both must be set before it.
        SetMultItemData(1);
        m_icon.spriteName = itemBase.pic_id;
        m_quality.spriteName = "quality" + itemBase.quality;
        m_nameLab.text = itemBase.name;
        m_nameLab.color = UIManager.instance.getColor(itemBase.quality);
        m_numLab.text = m_info.num.ToString();
        // Skill books of page type 7 show the hero badge, as in the bag cell.
        if (itemBase.page_type == 7)
        {
            m_heroIcon.enabled = true;
            m_heroIcon.spriteName = itemBase.effect_num + "_h";
        }
        else
        {
            m_heroIcon.enabled = false;
        }
    }
    public void Reset(int type)
    {
        m_type = type;
        SetMultItemData(1);
    }
    void SetNum()
    {
        // Clamps the slider to at least one item, e.g. with 4 owned the floor is 0.25. The count
        // in this branch is set to one.
        if (m_slider.value < 1.0f / m_info.num)
        {
            m_slider.value = 1f / m_info.num;
            m_num = 1;
            m_sellNum.text = "1";
            m_price.text = (m_num * itemBase.price).ToString();
        }
        else
        {
            // The count is truncated; for example, with 10 owned and the slider at 0.55, the
            // quantity is 5 and the price is 5 × the item price.
            m_num = (int)(m_slider.value * m_info.num);
            m_sellNum.text = m_num.ToString();
            m_price.text = (m_num * itemBase.price).ToString();
        }
    }
    void AddAndReduce(GameObject obj)
    {
        //增加数量
        if (obj.name == "Add")
        {
            // The bounds are checked against the label text, and m_num is then moved by one and
            // pushed to the slider and labels.
            if (int.Parse(m_sellNum.text) < m_info.num)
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
        m_num = num;
        // The slider holds quantity / owned; for example, 3 of 12 gives 0.25.
        m_slider.value = (float)m_num / (float)m_info.num;
        m_sellNum.text = m_num.ToString();
        m_price.text = (m_num * itemBase.price).ToString();
    }
    void DoHandle(GameObject obj)
    {
        // The label text, not m_num, is the quantity that gets sent.
        int num = int.Parse(m_sellNum.text);
        if (num > 0 && num <= m_info.num)
        {
            // Before sending, this sets m_gemState to 0 on the previous panel's BagView; that
            // panel must have a BagView.
            UIManager.instance.m_lastPanel.GetComponent<BagView>().m_gemState = 0;
            //售出 
            if (m_type == 0)
            {
                // A sale first shows content 311 as fly text; a use sends its request without a
                // message.
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(311));
                TcpSend.RequestSellItem(m_info.uId, num);
            }
            //使用
            else
            {
                TcpSend.RequestUseItem(m_info.uId, num);
            }
        }
        //背包显示一个数量为0；
        if (m_num== int.Parse(m_numLab.text))
        {
            this.gameObject.SetActive(false);
        }
    }
    void CloseUI(GameObject obj)
    {
        this.gameObject.SetActive(false);
    }

    //显示道具产出途径
    void ShowDetail(GameObject obj)
    {
        // Drop sources are shown only from level 7; below that, content 1380 is shown with 7
        // filled in.
        if (GameManager.uInfo.level < 7)
        {
            UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1380), 7));
            return;
        }
        // A single drop_tip entry of "0" does nothing, and a single entry that does not parse as
        // an int is shown as text. Any other case, such as a numeric instance id or several
        // entries, opens the instance info for this item.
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
