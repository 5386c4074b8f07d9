/*
 * Builds and drives the elite stage list panel. Awake takes 21 EliteItem cards from the pool, keys
 * each one (i+1)*100+11 and passes it a boss sprite size and position from two parallel tables.
 * After 0.3 s it either scrolls to the start or repeatedly centres on the chapter of
 * GameManager.instanceId, then turns culling on. It handles Action_ShowEliteMsg from the cards so
 * that one panel is expanded at a time, holding a busy lock for the tween duration. The buttons
 * open the line-up screen or request a sweep, and RefreshRedPoint sets the sweep dot and
 * GameManager's elite button red-point state.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 精英关卡速度框
/// </summary>
public class EliteView : View {

    private Transform m_EliteListTable;

    private UICullContent m_Cullcontent;
    private UICenterOnChild m_CenterOnChild;

    private List<EliteItem> m_EliterItemList;//精英item

    private GameObject m_LineUpBtn;//阵容

    private GameObject m_SweepBtn;//扫荡

    private GameObject m_lastSelectItem;

    private bool m_Playing = false;

    private bool m_EndPlay = false;

    private UIScrollView m_ScrollView;
    private bool isReposition = false;

    private UIScrollBar m_ScrollBar;

    private bool m_LineUpFlag = false;//上阵阵型改变后 精英副本位置不变

    /// <summary>
    /// This is also the length of m_bossWidthList and m_bossPosList, and SetCenter's clamp of 20
    /// keeps its index below it.
    /// </summary>
    private int m_MaxChapterNum = 21;

    /// <summary>
    /// Entry i of this list and of m_bossPosList belongs to card i, for i = 0..20.
    /// </summary>
    private List<int> m_bossWidthList;
    private List<Vector3> m_bossPosList;

    private UISprite m_sweepRedPoint;

    public EliteView()
    {
        m_EliterItemList = new List<EliteItem>();
        m_bossWidthList = new List<int>()
        {
            610,827,691,606,556,660,1100,624,620,570,
            620,610,685,600,883,593,1097,703,881,725,
            603
        };

        m_bossPosList = new List<Vector3>()
        {
            new Vector3(12, -235.5f, 0), new Vector3(-37.7f, -235.4f, 0), new Vector3(-34.3f, -234.2f, 0), new Vector3(7.4f, -260.9f, 0),
            new Vector3(23.1f, -235.9f, 0), new Vector3(0, -240, 0), new Vector3(20, -284.5f, 0), new Vector3(-13.5f, -236, 0), new Vector3(10, -224.1f, 0),
            new Vector3(33.5f, -240, 0), new Vector3(-4, -227.5f, 0), new Vector3(-10.6f, -236, 0), new Vector3(4.3f, -246.1f, 0), new Vector3(3.8f, -234.4f, 0),
            new Vector3(20, -240, 0), new Vector3(0, -240, 0), new Vector3(-175.6f, -268.1f, 0), new Vector3(0, -235, 0), new Vector3(-31.4f, -268.6f, 0),
            new Vector3(-41.4f, -241.6f, 0), new Vector3(8.5f, -254.7f, 0)
        };
    }

    private void Awake()
    {
        // The list is emptied before the cards' InitData calls add cleared instances again.
        GameManager.instrance.eliteFightlist.Clear();
        m_ScrollView = transform.FindChild("EliterList").GetComponent<UIScrollView>();
        m_ScrollBar = transform.FindChild("ScrollBar").GetComponent<UIScrollBar>();
        m_EliteListTable = transform.FindChild("EliterList/Table");

        m_LineUpBtn = transform.FindChild("BtnPanel/ChangeUpLinebBtn").gameObject;
        m_SweepBtn = transform.FindChild("BtnPanel/SweepBtn").gameObject;
        m_sweepRedPoint = m_SweepBtn.transform.FindChild("RedPoint").GetComponent<UISprite>();

        m_Cullcontent = m_EliteListTable.gameObject.GetComponent<UICullContent>();
        m_CenterOnChild = m_EliteListTable.GetComponent<UICenterOnChild>();

        // Each finished centre snap calls FinishCenter.
        m_CenterOnChild.onCenter = new UICenterOnChild.OnCenterCallback(FinishCenter);

        CreateEliteListItem();
        /*****************优化生成item生成慢的问题*******************/
        Invoke("FinishRepositionEven", 0.3f);

        UIEventListener.Get(m_LineUpBtn).onClick = new UIEventListener.VoidDelegate(DoEnterLineUp);
        UIEventListener.Get(m_SweepBtn).onClick = new UIEventListener.VoidDelegate(DoSweep);
    }

    public override void InitPage()
    {
        InitData();
        RefreshRedPoint();
    }

    private void OnEnable()
    {
        NotifyManager.AddEventHandle(FunctionAction.Action_ShowEliteMsg.ToString(), ShowEliteMsg);
    }

    private void OnDisable()
    {
        NotifyManager.RemoveEventHandle(FunctionAction.Action_ShowEliteMsg.ToString(), ShowEliteMsg);
        // Stops any centering still repeating if the panel is hidden partway through.
        CancelInvoke("SetCenter");
    }

    /// <summary>
    /// 生成item
    /// </summary>
    private void CreateEliteListItem()
    {
        // Reset here because each card's InitData increments it for cleared instances with
        // attempts left.
        GameManager.instrance.eliteFightNum = 0;
        // Culling stays off while the cards are created and until positioning finishes.
        m_Cullcontent.working = false;

        for (int i = 0; i < m_MaxChapterNum; i++)
        {             
            // Keys run 111, 211 … 2111 for i = 0..20.
            int key = (i + 1) * 100 + 11;
            GameObject eliteList = PoolManager.instrance.GetResource("UI_EliterItem", m_EliteListTable, LayerMask.NameToLayer("UI"));
            eliteList.name = i.ToString();
            // Cards are 530 units apart, so card 2 sits at x = 1345.
            eliteList.transform.localPosition = new Vector3(285 + 530 * i, -495, 0);
            m_EliterItemList.Add(eliteList.GetComponent<EliteItem>());
            T_base_instance_Template tem = XMLManager.GetbaseInstanceDSTplt(key);
            m_EliterItemList[i].InitData(tem, m_bossWidthList[i], m_bossPosList[i]);
            eliteList = null;
        }
        // Collects the children once all 21 cards exist.
        m_Cullcontent.CollectChild();
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    public void RefreshPanel()
    {
        // The first instanceEliteDic.Count cards are walked in list order, so the dictionary must
        // hold exactly those cards' ids.
        for (int i = 0; i < GameManager.instanceEliteDic.Count; i++)
        {
            m_EliterItemList[i].UpdateInfo();
        }
        RefreshRedPoint();
    }

    private void FinishRepositionEven()
    {
        // Centering is used only when the current instance id ends in 11; for example 711 gives
        // chapter 7.
        int eliteInstId = GameManager.instrance.instanceId % 100;
        if (eliteInstId == 11)// 从第一章开始
        {
            int chapterId = GameManager.instrance.instanceId / 100;
            // The chapter is capped at 18 before the threshold check.
            if (chapterId > 18) //无缝衔接
            {
                chapterId = 18;
            }

            // Chapters 1-3 scroll to the start and turn culling on right away.
            if (chapterId < 4)
            {
                m_ScrollBar.value = 0;
                m_ScrollView.UpdatePosition();
                m_Cullcontent.working = true;
            }
            else
            {
                // SetCenter runs now and then every 0.1 s until its fifth call cancels it.
                centerNum = 0;
                InvokeRepeating("SetCenter", 0, 0.1f);
            }
        }
        else
        {
            m_ScrollBar.value = 0;
            m_ScrollView.UpdatePosition();
            m_Cullcontent.working = true;
        }

        isReposition = true;
    }

    /// <summary>
    /// Counts SetCenter calls; FinishCenter turns culling on only from the fifth call.
    /// </summary>
    private int centerNum = 0;
    private void FinishCenter(GameObject obj)
    {
        // Centering is switched off after each snap, and SetCenter switches it back on for the
        // next attempt.
        m_CenterOnChild.enabled = false;
        if (centerNum >= 5)
        {
            m_Cullcontent.working = true;
        }
    }
    private void SetCenter()
    {
        centerNum++;
        int chapterId = GameManager.instrance.instanceId / 100;
        // The clamp to 20 keeps chapterId - 1 inside the 21 cards; chapter 19 centres on index 18.
        if (chapterId > 20) //无缝衔接
        {
            chapterId = 20;
        }
        m_CenterOnChild.enabled = true;
        m_CenterOnChild.CenterOn(m_EliterItemList[chapterId - 1].transform);

        if (centerNum >= 5)
        {
            CancelInvoke("SetCenter");
        }
    }

    /// <summary>
    /// //初始化，将所有物品置为可见, 并重置中心位置
    /// </summary>
    private void InitData()
    {
        int num = m_EliterItemList.Count;
        for (int i = 0; i < num; i++)
        {
            // Each card gets the line-up flag, so cards keep their state when the page returns
            // from the line-up screen.
            m_EliterItemList[i].SetLineUp(m_LineUpFlag);
        }

        // A normal entry after the first layout resets the list: only the first four cards stay
        // active, the scroll is reset, and FinishRepositionEven turns culling back on.
        if (isReposition && m_LineUpFlag == false)
        {
            m_Cullcontent.working = false;
            num = m_EliterItemList.Count;
            for (int i = 0; i < num; i++)
            {
                if (i < 4)//大于前四章的不设置为active true
                {
                    if (m_EliterItemList[i].gameObject.activeSelf == false)
                    {
                        m_EliterItemList[i].gameObject.SetActive(true);
                    }
                }
                else
                {
                    m_EliterItemList[i].gameObject.SetActive(false);
                }
            }
            m_ScrollBar.value = 0;

            FinishRepositionEven();
            m_lastSelectItem = null;
        }
        else
        {
            // The flag is consumed after one InitData call.
            m_LineUpFlag = false;
        }
    }


    /// <summary>
    /// 上阵
    /// </summary>
    /// <param name="obj"></param>
    void DoEnterLineUp(GameObject obj)
    {
        UIManager.instance.m_squadState = SquadState.Normal;
        UIManager.instance.SetState(UIState.UI_SquadPanel);
        // Marks the next InitPage as a return from line-up so the list keeps its position.
        m_LineUpFlag = true;
    }

    /// <summary>
    /// 扫荡
    /// </summary>
    /// <param name="obj"></param>
    void DoSweep(GameObject obj)
    {
        Debug.Log("扫荡判断");

        // The VIP threshold is the first value of config "EliteVIP"; eliteFightNum must also be
        // above zero.
        if (GameManager.uInfo.vipLv >= XMLManager.GetBaseConfigDSTplt("EliteVIP").config_value[0])
        {
            if (GameManager.instrance.eliteFightNum > 0)
            {
                Debug.Log("发送扫荡协议");
                TcpSend.RequestEliteInstanceSweepMsg(0);
            }
            else
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1283));
            }
        }
        else
        {
            // Below the threshold, a tip with text 1284 and the required level offers OpenVip
            // through its confirm button.
            UIManager.instance.ShowButtonTips(string.Format(XMLManager.GetContentDSTplt(1284), XMLManager.GetBaseConfigDSTplt("EliteVIP").config_value[0]), OpenVip, XMLManager.GetContentDSTplt(206), string.Empty, string.Empty);
        }

    }
    void OpenVip()
    {
        UIManager.instance.SetState(UIState.UI_RechargePanel);
        // m_lastPanel is read after SetState; SetEnterTaget is called only if a RechargeView
        // component is found.
        RechargeView view = UIManager.instance.m_lastPanel.GetComponent<RechargeView>();
        if (null != view)
        {
            view.SetEnterTaget(0);
        }
    }

    /// <summary>
    /// 显示精英副本扩展框
    /// </summary>
    /// <param name="args"></param>
    private void ShowEliteMsg(params object[] args)
    {  
        // Clicks that arrive while a slide is running are dropped.
        if (m_Playing)
        {
            return;
        }
        m_Playing = true;
        // With nothing selected, the clicked card expands.
        if (m_lastSelectItem == null)
        {
            m_lastSelectItem = (GameObject)args[0];
            m_lastSelectItem.GetComponent<EliteItem>().SetPlayAnim();
        }
        else
        {
            EliteItem item = m_lastSelectItem.GetComponent<EliteItem>();
            // A second click on the same card collapses it, and m_EndPlay clears the selection
            // when the lock lifts.
            if (m_lastSelectItem == (GameObject)args[0])
            {
                m_EndPlay = true;
                item.SetPlayAnim();
            }
            else
            {
                // When a different card is clicked, the old one is tweened back if active or
                // hidden at once if not, and then the new one expands.
                if (m_lastSelectItem.activeSelf)
                {
                    item.SetPlayAnim();
                }
                else
                {
                    item.SetHideAtturbie();
                }
                m_lastSelectItem = null;
                m_lastSelectItem = (GameObject)args[0];
                item = m_lastSelectItem.GetComponent<EliteItem>();
                item.SetPlayAnim();
            }            
        }
        // The lock lifts 0.05 s after the slide, so a 0.3 s tween unlocks after 0.35 s; args[1]
        // must be a boxed float.
        Invoke("SetPlayingFlag", (float)args[1] + 0.05f);
    }

    private void SetPlayingFlag()
    {
        m_Playing = false;
        if (m_EndPlay)
        {
            m_EndPlay = false;
            m_lastSelectItem = null;
        }
    }

    /// <summary>
    /// 红点提示
    /// </summary>
    public void RefreshRedPoint()
    {
        // The sweep dot uses the same two conditions that DoSweep checks before sending the
        // request.
        if (GameManager.uInfo.vipLv >= XMLManager.GetBaseConfigDSTplt("EliteVIP").config_value[0]
            && GameManager.instrance.eliteFightNum > 0)
        {
            m_sweepRedPoint.enabled = true;
        }
        else
        {
            m_sweepRedPoint.enabled = false;
        }

        // Every instance with attempts left counts here, cleared or not; one is enough to light
        // the elite button.
        int num = 0;
        foreach (var item in GameManager.instanceEliteDic)
        {
            if (item.Value.challengeTimes > 0)
            {
                ++num;
            }
        }

        if (num > 0)
        {
            GameManager.instrance.redPointState[BtnTipStyle.BtnElite] = true;
        }
        else
        {
            GameManager.instrance.redPointState[BtnTipStyle.BtnElite] = false;
        }
    }

}
