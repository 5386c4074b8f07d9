/*
 * Shows the popup after a shop purchase. ShowShopRewardUI plays the scale and mask tweens, fills
 * the first table with pooled UI_RewardItem instances, stores the buy-again callback and shows the
 * diamond cost. CloseRewardUI and BuyAgain share the teardown. Each one recycles every spawned row
 * and the popup itself through PoolManager, resets both tweens so the next show starts from the
 * beginning, and switches the guide camera effect off. BuyAgain differs in one way: it first runs
 * the stored callback and passes false instead of true when recycling the reward rows and the
 * popup.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class OpenBoxShowReward : MonoBehaviour {

    private TweenScale m_RewardTwSclae;                                                              //奖励的显示动画
    private GameObject m_CloseBtn;                                                                   //关闭奖励显示的按钮
    private UISprite m_Buyagain;																	//再次购买
    private UITable m_RewardTable;                                                                   //奖励列表
    private UITable m_RewardTable2;                                                                  //多余物品返回列表
    private UILabel m_neenDiamond;																	//花费钻石
    private List<GameObject> m_RewardItemObjList = new List<GameObject>();                           //奖励实例
    private List<GameObject> m_RewardItemObjList2 = new List<GameObject>();								//多余物品返回实例
    private System.Action m_BuyAction;                                                                //再次购买所需要的事件
    private int m_GetlastBuyType;
    private TweenAlpha m_maskTA;
    bool flag = true;

    private void Awake()
    {
		m_RewardTwSclae = transform.FindChild("Reward").GetComponent<TweenScale>();
		m_CloseBtn = transform.FindChild("Reward/CloseBtn").gameObject;
		m_Buyagain = transform.FindChild("Reward/Buyagine").GetComponent<UISprite>();
		m_RewardTable = transform.FindChild("Reward/Plane/Table").GetComponent<UITable>();
		m_RewardTable2 = transform.FindChild("Reward/Plane2/Table").GetComponent<UITable>();
		m_neenDiamond = transform.FindChild("Reward/neendDiamond").GetComponent<UILabel>();
        m_maskTA = transform.FindChild("Mask").GetComponent<TweenAlpha>();
        UIEventListener.Get(m_CloseBtn).onClick = CloseRewardUI;
        UIEventListener.Get(m_Buyagain.gameObject).onClick = BuyAgain;
    }

    /// <summary>
    /// This runs each time the popup becomes active, including when it is taken out of the pool
    /// again.
    /// </summary>
    void OnEnable()
    {
        GameManager.instrance.PlaySound("Huodewupin");
    }

    /// <summary>
    /// 显示商店购买奖励
    /// </summary>
    /// <param name="list">展示物品</param>
    /// <param name="needDiamond">再次购买所需钻石</param>
    /// <param name="m_action">再次购买触发方法</param>
    public void ShowShopRewardUI(List<ArenRewardItem> list, int needDiamond, Action m_action) {
        // The tip is closed only when a guide is running.
        if (null != GuideManager.instance && GuideManager.instance.m_OpenGuide) {
            GuideManager.instance.CloseTipObj (null);
        }
        // This camera effect is switched back off in CloseRewardUI and in BuyAgain.
        GuideManager.instance.GuideCamSwitch(true, CamEffectType.UiCamEffect);
        m_RewardTwSclae.PlayForward();
        m_maskTA.PlayForward();
        // The panel holding the second table is hidden, because shop rewards use only the first
        // list.
        m_RewardTable2.transform.parent.gameObject.SetActive(false);
        //奖励列表显示位置改变
        m_RewardTable.transform.localPosition = new Vector3(-20.3f,4,0);
		
        // Clearing here only drops references. The earlier instances are expected to have been
        // recycled already by CloseRewardUI or BuyAgain.
        m_RewardItemObjList.Clear();
		m_RewardItemObjList2.Clear ();
        for (int i = 0; i < list.Count; i++)
        {

            // Each reward gets its own pooled row, parented to the table and placed on the BlurTip
            // layer.
            GameObject item = PoolManager.instrance.GetResource("UI_RewardItem", m_RewardTable.transform, LayerMask.NameToLayer("BlurTip"));
            m_RewardItemObjList.Add(item);
            RewardItemScript script = item.GetComponent<RewardItemScript>();
            script.Init(list[i],false);
            item = null;
            script = null;

        }
		// This asks the UITable to lay out its new children on its next update.
		m_RewardTable.repositionNow = true;
        // This callback is kept until the next show and is invoked by BuyAgain.
        m_BuyAction = m_action;
        m_neenDiamond.text = needDiamond.ToString();
    }


    private void CloseRewardUI(GameObject obj)
    {
        GuideManager.instance.GuideCamSwitch(false, CamEffectType.UiCamEffect);
        for (int i = 0; i < m_RewardItemObjList.Count; i++)
        {
            PoolManager.instrance.RecycleResource(m_RewardItemObjList[i], true);
        }
        m_RewardItemObjList.Clear();
        for (int i = 0; i < m_RewardItemObjList2.Count; i++)
        {
            PoolManager.instrance.RecycleResource(m_RewardItemObjList2[i], true);
        }
        m_RewardItemObjList2.Clear();
		// Rewinding the tweens lets the next PlayForward animate from the start again.
		m_RewardTwSclae.ResetToBeginning ();
        m_maskTA.ResetToBeginning();
        PoolManager.instrance.RecycleResource(this.gameObject,true);
		
    }

    private void BuyAgain(GameObject obj) {
        if (flag)
        {
            // The callback runs before the popup recycles itself.
            m_BuyAction();
            for (int i = 0; i < m_RewardItemObjList.Count; i++)
            {
                PoolManager.instrance.RecycleResource(m_RewardItemObjList[i], false);
            }
            m_RewardItemObjList.Clear();
            for (int i = 0; i < m_RewardItemObjList2.Count; i++)
            {
                PoolManager.instrance.RecycleResource(m_RewardItemObjList2[i], true);
            }
            m_RewardItemObjList2.Clear();
            m_RewardTwSclae.ResetToBeginning();
            m_maskTA.ResetToBeginning();
            PoolManager.instrance.RecycleResource(this.gameObject, false);
            GuideManager.instance.GuideCamSwitch(false, CamEffectType.UiCamEffect);
        }
        else
        {
            // A value of 1 selects content 635, and any other value selects 636.
            if (m_GetlastBuyType==1)
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(635));//钻石不足请充值钻石
            }
            else
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(636));//卷轴不足请通关pve系统去获得卷轴
            }
        }
    }

   
}
