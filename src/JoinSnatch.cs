/*
 * Lets the player choose how many times to join one draw and sends that count to the server. The
 * count is m_CurrentMun, from 1 up to m_OwnAllMun, the entries still open, and the slider stays at
 * count divided by that number. The Add and Reduce buttons change it by one, and dragging the
 * slider derives it through SetNum. SetShowSnatchData must run first because it sets the id, the
 * remaining count and a starting count of 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class JoinSnatch : MonoBehaviour
{
    UILabel m_ItemName;                                         //奖励物品的名称
    UILabel m_CompareTimer;                                     //竞拍次数信息
    UILabel m_JoinTime;                                         //参拍信息
    UILabel m_BuyTimer;                                         //当前购买数量显示
    GameObject m_JoinBtn;                                       //参拍按钮
    UISlider m_CompareSlider;                                   //比价水平滑动条
    UISlider m_BuySlider;                                       //购买进度条
    RewardItemScript m_ItemData;                                //奖品道具
    GameObject m_CloseBtn;                                      //关闭当前界面

    int m_CurrentMun;                                           //当前购买次数
    int m_OwnAllMun;                                            //剩余条件数量
    UILabel m_LotteryNum;                                       //渔币数量
    int m_GetLottery;                                           //竞拍消耗渔币数量

    ArenRewardItem m_RewardItem = new ArenRewardItem();
    int m_Id;                                                   //当参拍按钮不能点击时，传服务器所需ID

    bool isDo;                                                  //是否通过增减按钮进行设置，如果按钮设置拖动SliderSlider时将不触发SetNum方法强制设置为1

    private void Awake()
    {
        m_ItemName = transform.FindChild("ItemInfo").GetComponent<UILabel>();
        m_CompareTimer = transform.FindChild("CompareTimer").GetComponent<UILabel>();
        m_JoinTime = transform.FindChild("JoinTime").GetComponent<UILabel>();
        m_BuyTimer = transform.FindChild("BuyTimeInfo").GetComponent<UILabel>();
        m_JoinBtn = transform.FindChild("JoinBtn").gameObject;
        m_CompareSlider = transform.FindChild("CompareSliderSlider").GetComponent<UISlider>();
        m_BuySlider = transform.FindChild("BuySlider").GetComponent<UISlider>();
        m_ItemData = transform.FindChild("UI_ParReItem").GetComponent<RewardItemScript>();
        m_CloseBtn = transform.FindChild("CloseBtn").gameObject;
        m_LotteryNum = transform.FindChild("LotteryNum").GetComponent<UILabel>();

        EventDelegate.Add(m_CompareSlider.onChange, SetNum);
        UIEventListener.Get(m_CloseBtn).onClick = CloseSnathUI;
        UIEventListener.Get(m_JoinBtn).onClick = JoinEvent;
        UIEventListener.Get(transform.FindChild("Add").gameObject).onClick = AddAndReduce;
        UIEventListener.Get(transform.FindChild("Reduce").gameObject).onClick = AddAndReduce;

        //进行渔币数额的计算
        List<int> g = MyTool.GetXmlChild(GameManager.ReceivedConfig["IndianaNeedTicket"]);
        // The first value of the IndianaNeedTicket config entry is the cost per join. Labels show
        // it multiplied by the count, so a cost of 5 and a count of 3 show 15.
        m_GetLottery = g[0];
    }

    /// <summary>
    /// 关闭当前界面
    /// </summary>
    /// <param name="obj">Object.</param>
    private void CloseSnathUI(GameObject obj)
    {
        gameObject.SetActive(false);
        // Resetting to 1 on close makes the next opening start from a single join. The slider is
        // reset when SetShowSnatchData runs again.
        m_CurrentMun = 1;
        string numData = "[03FB27]" + m_CurrentMun.ToString() + "[-]";
        m_BuyTimer.text = string.Format(XMLManager.GetContentDSTplt(5466), numData);
        m_LotteryNum.text = "[03FB27]" + (m_GetLottery * m_CurrentMun).ToString();
        isDo = false;
    }

    /// <summary>
    /// 参拍按钮
    /// </summary>
    private void JoinEvent(GameObject obj)
    {

        //当奖票不足时，打开奖票购买界面
        if (GameManager.uInfo.ticket < m_CurrentMun)
        {
            // Compares the ticket balance with the chosen count. On failure nothing is sent and
            // the panel stays open.
            GameObject temp = PoolManager.instrance.GetResource("UI_BuyLotteryPanel", UIManager.instance.uiParent.transform, LayerMask.NameToLayer("UI"));
            temp.GetComponent<BuyLotteryScript>().InitData();
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(5448));
            return;
        }

        TcpSend.ReqIndianaMsg(m_Id, m_CurrentMun, 2);
        // Closing also resets the count and labels for the next opening.
        CloseSnathUI(null);
    }

    private void AddAndReduce(GameObject obj)
    {
        // Set first so that SetNum, if the slider change below triggers it, leaves the count set
        // by the button alone. It is cleared again at the end.
        isDo = true;
        if (obj.name == "Add")
        {
            // Adding is refused, and the panel closed, when the balance is already below the
            // current count.
            if (GameManager.uInfo.ticket < m_CurrentMun)
            {
                GameObject temp = PoolManager.instrance.GetResource("UI_BuyLotteryPanel", UIManager.instance.uiParent.transform, LayerMask.NameToLayer("UI"));
                temp.GetComponent<BuyLotteryScript>().InitData();
                CloseSnathUI(null);
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(5448));

                return;
            }

            // Example: with 4 entries left, the count steps 1, 2, 3, 4 and the slider 0.25, 0.5,
            // 0.75, 1. A fifth press only shows the limit message.
            if (m_CurrentMun < m_OwnAllMun)
            {
                m_CurrentMun++;
                m_CompareSlider.value = m_CurrentMun * 1.0f / m_OwnAllMun;
            }
            else
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(5447));
            }
        }
        else
        {
            // This button never takes the count below 1.
            if (m_CurrentMun > 1)
            {
                m_CurrentMun--;
                m_CompareSlider.value = m_CurrentMun * 1.0f / m_OwnAllMun;
            }
            else
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(5446));
            }
        }

        string numData = "[03FB27]" + m_CurrentMun.ToString() + "[-]";
        m_BuyTimer.text = string.Format(XMLManager.GetContentDSTplt(5466), numData);
        m_LotteryNum.text = "[03FB27]" + (m_GetLottery * m_CurrentMun).ToString();
        isDo = false;
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    private void SetMultItemData()
    {
        // SetNum is called directly so the labels are refreshed from the new slider value.
        m_CompareSlider.value = m_CurrentMun * 1.0f / m_OwnAllMun;
        SetNum();
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    private void SetNum()
    {
        // Smallest slider value that still means one join, for example 0.125 when 8 entries are
        // left. Lower values are pushed up to it.
        float value = 1.0f / m_OwnAllMun * 1.0f;

        if (m_CompareSlider.value < value)
        {
            m_CompareSlider.value = value;
        }

        // Truncates toward zero: with 8 left, a value of 0.3 gives 2.4 and so 2 joins, and 1.0
        // gives 8.
        int number = (int)(m_CompareSlider.value * m_OwnAllMun * 1.0f);

        if (!isDo)
        {
            // Acts as a floor so the count shown is never 0.
            if (number == 0)
            {
                number = 1;
            }
            m_CurrentMun = number;
            string numData = "[03FB27]" + m_CurrentMun.ToString() + "[-]";
            m_BuyTimer.text = string.Format(XMLManager.GetContentDSTplt(5466), numData);
            m_LotteryNum.text = "[03FB27]" + (m_GetLottery * m_CurrentMun).ToString();
        }
    }

    /// <summary>
    /// 设置展示报名界面的数据
    /// </summary>
    /// <param name="nInfo">N info.</param>
    public void SetShowSnatchData(IndianaDataInfo nInfo, IndianaActivityDataInfo m_IndianaActivityDataInfo)
    {
        m_Id = nInfo.id;
        // Entries still open: a needCount of 120 with 30 already joined leaves 90, so the slider
        // moves in steps of 1/90.
        m_OwnAllMun = nInfo.needCount - m_IndianaActivityDataInfo.InAllNum;

        m_CurrentMun = 1;
        SetMultItemData();

        m_RewardItem.id = nInfo.awardId;
        m_RewardItem.type = (RewardType)nInfo.awardType;

        m_ItemData.Init(m_RewardItem, false);
        m_ItemName.text = m_ItemData.GetItemName();

        int allNumberData = m_IndianaActivityDataInfo.InAllNum;
        string allNumber = "[03FB27]" + allNumberData.ToString() + "[-]";
        m_CompareTimer.text = string.Format(XMLManager.GetContentDSTplt(5430), allNumber, nInfo.needCount);

        m_JoinTime.text = string.Format(XMLManager.GetContentDSTplt(5431), m_IndianaActivityDataInfo.InNum);
        // Overall progress of the draw, for example 30 of 120 joined gives 0.25.
        m_BuySlider.value = m_IndianaActivityDataInfo.InAllNum * 1.0f / nInfo.needCount * 1.0f;
    }
}
