/*
 * Shows the energy panel, where the player claims energy and an optional diamond bonus within two
 * daily hour windows. Awake reads the window texts, the reward amount and the diamond cost.
 * InitPage colors the button and then either recomputes the window flags through
 * SetGetEnergyBtnColor or only refreshes which parts are visible. SetGetEnergyBtnColor, which the
 * refresh notification also triggers while the view is enabled, sets castEnergy1 and castEnergy2
 * from the current hour and the claim flags, and OpenBuyEnergyBtn shows the paid or free part
 * based on them. DoGetEnergy repeats the hour checks on click, sets the claim flag, sends the
 * restore request and shows the rewards.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class EnergyView : View
{
    //能否领取免费体力的按钮
    private UISprite m_button;
    //领取体力的描述文本
    private UILabel m_energyDesp;
    //领取钻石的标签
    private UILabel m_diamondLab;

    //领取体力界面显示时间段 14 - 18时
    private bool castEnergy1 = false;
    //领取体力界面显示时间段 18 - 24时
    private bool castEnergy2 = false;
    //消费体力界面
    private GameObject m_castEnergyObj;
    //领取体力金额
    private UILabel m_castDiamodlable;
    //免费获取体力
    private GameObject m_GetFreeEnergy;
    /// <summary>
    /// The current client time, its formatted text and the parsed hour, all refreshed by
    /// EnergyTimeInfo; m_hours drives the window checks in SetGetEnergyBtnColor.
    /// </summary>
    private long countTimer;
    private string strTimer;
    private int m_hours;

    /// <summary>
    /// Diamond amount from the ReplacementPhysical config, compared with the player's diamonds
    /// before a paid claim.
    /// </summary>
    private int m_nendeDiamond;

    private GameObject m_CastDiamondDesc;

    /// <summary>
    /// Hour that splits the claim when GetEnergyEvent is true: earlier hours set freeEneygy1 and
    /// later ones set freeEneygy2.
    /// </summary>
    int m_starTime = 18;

    private void Awake()
    {
        m_button = transform.FindChild("Button").GetComponent<UISprite>();
        m_energyDesp = transform.FindChild("Enegy").GetComponent<UILabel>();
        m_diamondLab = transform.FindChild("Diamond").GetComponent<UILabel>();
        m_castEnergyObj = transform.FindChild("Button/castEnergy").gameObject;
        m_castDiamodlable = transform.FindChild("Button/castEnergy/castDiamond").GetComponent<UILabel>();
        m_GetFreeEnergy = transform.FindChild("Button/Label").gameObject;

        m_nendeDiamond = XMLManager.GetBaseConfigDSTplt("ReplacementPhysical").config_value[0];
        m_castDiamodlable.text = m_nendeDiamond.ToString();

        m_CastDiamondDesc = transform.FindChild("CastDiamondDesc").gameObject;

        UIEventListener.Get(m_button.gameObject).onClick = DoGetEnergy;

        // The energyTime text must yield at least two entries, which are shown as the two window
        // times.
        List<string> times = MyTool.GetXmlChildToString(GameManager.instrance.noticeInfo.energyTime);
        int num = GameManager.instrance.noticeInfo.energyPrize;

        transform.FindChild("Time/0").GetComponent<UILabel>().text = times[0].ToString();
        transform.FindChild("Time/1").GetComponent<UILabel>().text = times[1].ToString();
        ComTool.SetReplaceLabel(m_energyDesp, 951, num);
    }

    private void OnEnable()
    {
        // The handler is subscribed only while the component is enabled, and OnDisable removes the
        // same handler.
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreeGetEnergyBtn), SetGetEnergyBtnColor);
    }

    private void OnDisable()
    {
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreeGetEnergyBtn), SetGetEnergyBtnColor);
    }

    public override void InitPage()
    {
        //设置能否领体力免费领取颜色
        m_button.color = GameManager.instrance.noticeInfo.energyFlag == 0 ? Color.black : Color.white;

        //钻石
        if (GameManager.instrance.noticeInfo.daimondPrize > 0)
        {
            m_diamondLab.gameObject.SetActive(true);
            m_diamondLab.text = GameManager.instrance.noticeInfo.daimondPrize.ToString();
        }
        else
        {
            m_diamondLab.gameObject.SetActive(false);
        }

        // Without the event, SetGetEnergyBtnColor(false) recomputes the hour and the window flags;
        // with it, only visibility is refreshed from the flags already held.
        if(!GameManager.instrance.GetEnergyEvent())
        {
            SetGetEnergyBtnColor(false);
        }
        else
        {
            OpenBuyEnergyBtn();
        }
    }
    /// <summary>
    /// 控制购买体力按钮的显示
    /// </summary>
    private void OpenBuyEnergyBtn()
    {
        // Either open window shows the cost part and its description and hides the free label, and
        // neither open window does the reverse. Each SetActive runs only when the state differs.
        if (castEnergy1 || castEnergy2)
        {
            if (!m_castEnergyObj.activeSelf)
                m_castEnergyObj.SetActive(true);

            if (!m_CastDiamondDesc.activeSelf)
                m_CastDiamondDesc.SetActive(true);

            if (m_GetFreeEnergy.activeSelf)
                m_GetFreeEnergy.SetActive(false);
        }
        else
        {
            if (m_castEnergyObj.activeSelf)
                m_castEnergyObj.SetActive(false);

            if (m_CastDiamondDesc.activeSelf)
                m_CastDiamondDesc.SetActive(false);

            if (!m_GetFreeEnergy.activeSelf)
                m_GetFreeEnergy.SetActive(true);
        }
    }

    private void DoGetEnergy(GameObject obj)
    {
        long clientTimer = GlobelManager.CHAT_TIMER + GameManager.uInfo.sysCurrentTime; //客户端当前时间戳
        string systemTimer = MyTool.GetSystemTime(clientTimer, 2);  //通过对应规则转化时间的戳

        // Takes the two characters starting at index 1 of the format 2 string, so it depends on
        // that layout; the result is checked against 12, 14, 18 and 24 below.
        int nowHours = int.Parse(systemTimer.Substring(1,2)); //02:33  //从时间戳中获取当前》》》小时

        systemTimer = null;
        // Without the event, each window is checked in turn. Example: at hour 15 with freeEneygy1
        // 0, 50 diamonds and a cost of 20, window one is claimed; at hour 10 no window matches and
        // text 1008 is shown.
        if (!GameManager.instrance.GetEnergyEvent())
        {
            // Flag 1 marks the first window as claimed, and text 759 is shown from hour 12 to 17.
            // At hours 12 and 13 with flag 0, control falls through to the second window checks.
            if (GameManager.uInfo.freeEneygy1 == 1)
            {
                if(nowHours >= 12 && nowHours < 18)
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(759));
                    return;
                }
            }
            else
            {
                if (nowHours >= 14 && nowHours < 18)
                {
                    if (GameManager.uInfo.diamond >= m_nendeDiamond)
                    {
                        // The flag is set locally before the request, so a repeat click in the
                        // same window reaches the claimed branch.
                        GameManager.uInfo.freeEneygy1 = 1;
                        TcpSend.RequestRestoreEnegy();
                        //打开恢复体力界面
                        List<ArenRewardItem> rewardNum = new List<ArenRewardItem>();
                        ArenRewardItem item = new ArenRewardItem();
                        // The energy reward uses id 100000 and the diamond bonus uses id 20000,
                        // and the bonus is added only when daimondPrize is positive.
                        item.id = 100000;
                        item.itemNum = GameManager.instrance.noticeInfo.energyPrize;
                        item.type = RewardType.Energy;
                        rewardNum.Add(item);
                        if (GameManager.instrance.noticeInfo.daimondPrize > 0)
                        {
                            ArenRewardItem items = new ArenRewardItem();
                            items.id = 20000;
                            items.itemNum = GameManager.instrance.noticeInfo.daimondPrize;
                            items.type = RewardType.Diamond;
                            rewardNum.Add(items);
                        }
                        GameManager.instrance.GetShowRewardUI(UIManager.instance.hallView.transform, rewardNum);
                    }
                    else
                    {
                        UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(6020));
                    }
                    // Inside the window the method returns whether or not the diamonds were
                    // enough.
                    return;
                }
            }

            if (GameManager.uInfo.freeEneygy2 == 1)
            {
                if (nowHours >= 18 && nowHours < 24)
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(759));
                    return;
                }
            }
            else
            {
                // Same flow as the first window for hours 18 to 23, with text 6021 when diamonds
                // are short.
                if (nowHours >= 18 && nowHours < 24)
                {
                    if (GameManager.uInfo.diamond >= m_nendeDiamond)
                    {
                        GameManager.uInfo.freeEneygy2 = 1;
                        TcpSend.RequestRestoreEnegy();
                        //打开恢复体力界面
                        List<ArenRewardItem> rewardNum = new List<ArenRewardItem>();
                        ArenRewardItem item = new ArenRewardItem();
                        item.id = 100000;
                        item.itemNum = GameManager.instrance.noticeInfo.energyPrize;
                        item.type = RewardType.Energy;
                        rewardNum.Add(item);
                        if (GameManager.instrance.noticeInfo.daimondPrize > 0)
                        {
                            ArenRewardItem items = new ArenRewardItem();
                            items.id = 20000;
                            items.itemNum = GameManager.instrance.noticeInfo.daimondPrize;
                            items.type = RewardType.Diamond;
                            rewardNum.Add(items);
                        }
                        GameManager.instrance.GetShowRewardUI(UIManager.instance.hallView.transform, rewardNum);
                    }
                    else
                    {
                        UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(6021));
                    }
                    return;
                }
            }

            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1008));
        }
        else
        {
            // With the event active there is no window or diamond check, and the hour only chooses
            // which flag is set.
            if (nowHours < m_starTime)
            {
                GameManager.uInfo.freeEneygy1 = 1;
            }
            else
            {
                GameManager.uInfo.freeEneygy2 = 1;
            }

            //打开恢复体力界面
            List<ArenRewardItem> rewardNum = new List<ArenRewardItem>();
            ArenRewardItem item = new ArenRewardItem();
            item.id = 100000;
            item.itemNum = GameManager.instrance.noticeInfo.energyPrize;
            item.type = RewardType.Energy;
            // Here the diamond item is added before the energy item, and the reward UI opens
            // before the request is sent.
            if (GameManager.instrance.noticeInfo.daimondPrize > 0)
            {
                ArenRewardItem items = new ArenRewardItem();
                items.id = 20000;
                items.itemNum = GameManager.instrance.noticeInfo.daimondPrize;
                items.type = RewardType.Diamond;
                rewardNum.Add(items);
            }
            rewardNum.Add(item);
            GameManager.instrance.GetShowRewardUI(UIManager.instance.hallView.transform, rewardNum);
            TcpSend.RequestRestoreEnegy();

        }
    }

    /// <summary>
    /// 设置体力领取激活
    /// </summary>
    private void SetGetEnergyBtnColor(params object[] args)
    {
        // args[0] must be a bool; true only makes the button white.
        bool isActive = (bool)args[0];
        if (isActive)
        {
            if(m_button.color != Color.white)
                m_button.color = Color.white;

        }
        else
        {
            EnergyTimeInfo();//刷新时间

            // The button starts black and turns white if the current hour falls in an unclaimed
            // window. Example: at hour 16 with freeEneygy1 0 it turns white and castEnergy1
            // becomes true, so the cost part is shown.
            if (m_button.color != Color.black)
                m_button.color = Color.black;

            if (GameManager.uInfo.freeEneygy1 == 0)
            {
                if (m_hours >= 14 && m_hours < 18)
                {
                    if (m_button.color != Color.white)
                        m_button.color = Color.white;

                    if (!castEnergy1)
                        castEnergy1 = true;
                }
                else
                {
                    if (castEnergy1)
                        castEnergy1 = false;
                }
            }
            else
            {
                if (castEnergy1)
                    castEnergy1 = false;
            }

            // The second window covers hours 18 to 23 and sets castEnergy2 in the same way.
            if (GameManager.uInfo.freeEneygy2 == 0)
            {
                if (m_hours >= 18 && m_hours < 24)
                {
                    if (m_button.color != Color.white)
                        m_button.color = Color.white;

                    if (!castEnergy2)
                        castEnergy2 = true;
                }
                else
                {
                    if (castEnergy2)
                        castEnergy2 = false;
                }
            }
            else
            {
                if (castEnergy2)
                    castEnergy2 = false;
            }

            OpenBuyEnergyBtn();
        }
    }

    //体力时间获取
    private void EnergyTimeInfo()
    {
        // Stores the current client time and its hour in fields for SetGetEnergyBtnColor, using
        // the same substring parse as DoGetEnergy.
        countTimer = GlobelManager.CHAT_TIMER + GameManager.uInfo.sysCurrentTime; //客户端当前时间戳
        strTimer = MyTool.GetSystemTime(countTimer, 2);  //通过对应规则转化时间的戳

        m_hours = int.Parse(strTimer.Substring(1, 2)); //02:33  //从时间戳中获取当前》》》小时
    }
}
