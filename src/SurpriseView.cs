/*
 * Shows the surprise-store offers as a table of pooled rows and keeps them in step with purchases.
 * InitPage asks the server for the refresh time, recycles any previous rows and spawns one
 * ShopSurpriseItem per entry of GameManager.storeInfo.surpriseStoreInfoList, in list order. The
 * refresh handler depends on that order because it treats the incoming entry's index as a 1-based
 * position in m_SurpriseList. Rows go back to the pool whenever the view is disabled.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SurpriseView : View
{
    GameObject RechargeBtn; 
    UITable m_ParentTable;
    List<ShopSurpriseItem> m_SurpriseList;
    void Awake()
    {
        m_SurpriseList=new List<ShopSurpriseItem>();  
        RechargeBtn = transform.FindChild("Background/Label1/RechargeBtn").gameObject;
        m_ParentTable=transform.FindChild("ScrollView/Table/").GetComponent<UITable>();
        UIEventListener.Get(RechargeBtn).onClick = OpenRechargePanel;     

        // The handler is added in Awake and removed only in OnDestroy, so it stays registered
        // while the view is disabled and enabled again.
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_SurpriseItemRefresh), GetSurpriseRefresh);
    }

    protected override void OnDestroy()
    {
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_SurpriseItemRefresh), GetSurpriseRefresh); 
    }

    void OnDisable()
    {
        Allclear();
    }

    public override void InitPage()
    {
        TcpSend.ReqSurpriseRefreshTime();

        Allclear();
        int listCount=GameManager.storeInfo.surpriseStoreInfoList.Count;

        for(int i=0;i<listCount;i++)
        {
            ShopSurpriseItem reinforceItem = PoolManager.instrance.GetResource("UI_ShopSurpriseItem",  m_ParentTable.transform, LayerMask.NameToLayer("UI")).GetComponent<ShopSurpriseItem>();
            reinforceItem.Init(GameManager.storeInfo.surpriseStoreInfoList[i]);
            m_SurpriseList.Add(reinforceItem);
        }

        m_ParentTable.repositionNow=true;
    }

 
   

    void OpenRechargePanel(GameObject go)
    {
      
        UIManager.instance.SetState(UIState.UI_RechargePanel, false);



        if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
        {
            UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
        }
    }

  
    #region//购买根据物理UI必须显示的界面
    void GetSurpriseRefresh(params object[] args)
    {
        // The index is 1-based, so an entry with index 3 maps to m_SurpriseList[2]. That row's
        // m_showId opens the display panel, and the row is then marked as not buyable.
        SurpriseStoreInfo surpInfo = (SurpriseStoreInfo)args[0];
        UIManager.instance.OpenDisplayPanel(m_SurpriseList[surpInfo.index - 1].m_showId, 1);
        m_SurpriseList[surpInfo.index - 1].IsCanBuy(false);
    }
    #endregion




    public void Allclear()
    {
        int listCount = m_SurpriseList.Count;
        for (int i = 0; i < listCount; i++)
        {
            PoolManager.instrance.RecycleResource(m_SurpriseList[i].gameObject);
            
        }
        m_SurpriseList.Clear();
    }
}
