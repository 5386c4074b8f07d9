/*
 * Hosts the casino activity tabs: four buttons named "0" to "3" under Panel/BtnList, plus the View
 * components of ViewPanel's children. The selected button shows sprite casinoBtn1 and unselected
 * ones casinoBtn2. SetBtnEvent dispatches by button name and moves that highlight. InitPage hides
 * the buttons of activities flagged 1 in activeOverFlagList, then shows and initialises the view
 * at index 1.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class CasinoView : View
{

    GameObject m_SelectBtn;  //当前选中的btn
    /// <summary>
    /// 开箱子ui
    /// </summary>
    GameObject m_OpenBoxPanel;
    //记录上一次打开的panel
    GameObject m_LastPanel;

    //默认表格
    UITable m_tagTable;
    //默认滚动视图
    UIScrollView m_tagScrollView;

    List<GameObject> m_BtnList = new List<GameObject>();

    /// <summary>
    /// Views in the child order of ViewPanel; index 1 is the one that InitPage and BtnEvent3
    /// initialise.
    /// </summary>
    List<View> m_viewList = new List<View>();
    

    private void Awake()
    {
        m_OpenBoxPanel = transform.FindChild("ViewPanel/UI_OpenBox").gameObject;
        m_tagTable = transform.FindChild("Panel/BtnList").GetComponent<UITable>();

        string TempStr = "Panel/BtnList/";
        // Button lookup depends on children named 0 to 3, and every button starts with the
        // unselected sprite.
        for (int i = 0; i < 4; i++)
        {
            GameObject temp = transform.FindChild(TempStr + i.ToString()).gameObject;
            UIEventListener.Get(temp).onClick = SetBtnEvent;
            m_BtnList.Add(temp);
            temp.GetComponent<UISprite>().spriteName = "casinoBtn2";
            temp = null;
        }

        TempStr = null;

        //添加view脚本
        Transform viewPanel = transform.FindChild("ViewPanel");
        foreach (Transform view in viewPanel)
        {
            m_viewList.Add(view.GetComponent<View>());
        }

        UIEventListener.Get(transform.FindChild("Panel/IntegralShopBtn").gameObject).onClick = GoShopEvent;

    }

    void OnEnable()
    {
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CloseActiveUi), CloseActiveUi);
        // Button 3 is marked selected on each enable, and a panel opened earlier is initialised
        // again.
        m_SelectBtn = m_BtnList[3];
        m_SelectBtn.GetComponent<UISprite>().spriteName = "casinoBtn1";
        if (null != m_LastPanel)
        {
            m_LastPanel.GetComponent<View>().InitPage();
        }
        
    }

    void OnDisable()
    {
        GameManager.instrance.activityReqType = ActivityRequestType.None;
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CloseActiveUi), CloseActiveUi);
    }

    /// <summary>
    /// 判断是否有活动开启，按钮是否存在
    /// </summary>
    public override void InitPage()
    {
        //转盘
        if (GameManager.instrance.activeOverFlagList[ActiveName.Roulette] == 1)
        {
            m_BtnList[0].SetActive(false);
        }
        else
        {
            m_BtnList[0].SetActive(true);
        }
        //时来运转
        if (GameManager.instrance.activeOverFlagList[ActiveName.TreasureBox] == 1)
        {
            m_BtnList[1].SetActive(false);
        }
        else
        {
            m_BtnList[1].SetActive(true);
        }
        //人品开箱
        if (GameManager.instrance.activeOverFlagList[ActiveName.OpenBox] == 1)
        {
            m_BtnList[2].SetActive(false);
        }
        else
        {
            m_BtnList[2].SetActive(true);
        }
        //夺宝
        m_viewList[1].gameObject.SetActive(true);
        m_viewList[1].InitPage();
        m_tagTable.repositionNow = true;

        // When the open-box button is visible, the highlight moves to button 3 through
        // SetBtnEvent, which for that name only logs.
        if (m_BtnList[2].activeSelf)
        {
            SetBtnEvent(m_BtnList[3]);
        }
    }

    /// <summary>
    /// 点击打开积分界面
    /// </summary>
    private void GoShopEvent(GameObject obj)
    {
        TcpSend.ReqCasionBaseDataMsg();
        Debug.Log("打开积分商店");
    }

    private void BtnEvent1(GameObject obj)
    {
        Debug.Log("时来运转事件");
    }

    private void BtnEvent2(GameObject obj)
    {
        Debug.Log("藏宝阁");
    }

    private void BtnEvent3(GameObject obj)
    {
        // Acts only if the open-box panel is not already showing. It hides the last opened panel,
        // shows this one, initialises view 1 again and records the panel so OnEnable can
        // re-initialise it later.
        if (!m_OpenBoxPanel.activeSelf)
        {
            Debug.Log("人品开箱");
            if (m_LastPanel != null)
            {
                m_LastPanel.SetActive(false);
            }
            m_OpenBoxPanel.SetActive(true);
            m_viewList[1].InitPage();
            m_LastPanel = m_OpenBoxPanel;
        }
    }

    private void BtnEvent4(GameObject obj)
    {
        Debug.Log("全民夺宝");
    }


    private void SetBtnEvent(GameObject obj)
    {
        if (obj.name == "0")
        {
            BtnEvent1(obj);
        }
        else if (obj.name == "1")
        {
            BtnEvent2(obj);
        }
        else if (obj.name == "2")
        {
            BtnEvent3(obj);
        }
        else if (obj.name == "3")
        {
            BtnEvent4(obj);
        }

        // The previously selected button gets casinoBtn2 back before the clicked one becomes the
        // selected button.
        m_SelectBtn.GetComponent<UISprite>().spriteName = "casinoBtn2";
        m_SelectBtn = obj;
        m_SelectBtn.GetComponent<UISprite>().spriteName = "casinoBtn1";
    }

    /// <summary>
    /// 关闭规定活动
    /// </summary>
    void CloseActiveUi(params object[] args)
    {
    }

}
