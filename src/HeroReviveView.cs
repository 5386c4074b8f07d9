/*
 * Drives a hero revive popup. Awake caches buttons, labels and three rows of four reward slots,
 * reads the VIP level and diamond cost a paid revive needs, and wires the handlers. InitReviveData
 * then sorts the server's reward messages by their use field into free, diamond and star lists and
 * fills the slot rows through SetAward. The free button sends a rebirth request at once; the
 * diamond button checks VIP level, then diamonds, and either offers a recharge prompt or sends the
 * request. Pressing a star icon starts a short delayed coroutine that shows that slot's tooltip.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class HeroReviveView : MonoBehaviour
{
    private GameObject m_CloseBtn;
    private GameObject m_FreeReviveBtn;
    private GameObject m_DiamondReviveBtn;

    private UILabel m_returnRate;
    private UILabel m_NeedVip;
    private UILabel m_NeedDiamond;


    private void Awake()
    {
        m_CloseBtn = transform.FindChild("ParentPanel/CloseBtn").gameObject;
        m_FreeReviveBtn = transform.FindChild("ParentPanel/FreeRevBtn").gameObject;
        m_DiamondReviveBtn = transform.FindChild("ParentPanel/DiamondRevBtn").gameObject;

        m_returnRate = transform.FindChild("ParentPanel/RevTips/ReturnRate").GetComponent<UILabel>();
        m_NeedVip = transform.FindChild("ParentPanel/RevTips/NeedVip").GetComponent<UILabel>();
        m_NeedDiamond = transform.FindChild("ParentPanel/DiamondRevBtn/Num").GetComponent<UILabel>();
        m_NoneStarTip = transform.FindChild("ParentPanel/StarAward/NoneStarTip").GetComponent<UILabel>();

        // Each row has four slots named 0 to 3. The star icons are named starIcon0 to starIcon3,
        // and CheckLongPress switches on exactly those names to pick the slot.
        for (int i = 0; i < 4; i++)
        {
            m_FreeAwardListScript.Add(transform.FindChild("ParentPanel/FreeAward/"+i).GetComponent<RewardItemScript>());
            m_DiamondAwardListScript.Add(transform.FindChild("ParentPanel/DiamondAward/" + i).GetComponent<RewardItemScript>());
            m_StarAwardListScript.Add(transform.FindChild("ParentPanel/StarAward/" + i).GetComponent<RewardItemScript>());
            UIEventListener.Get(transform.FindChild("ParentPanel/StarAward/" + i + "/starIcon" + i).gameObject).onPress = ShowMsgTips;
        }

        // Index 1 of this config list is the VIP level a diamond revive needs. It fills text 1850
        // and is kept for ReviveDiamondBtnEvent. Text 2002 starts with 100 here, and
        // InitReviveData later replaces it with the real rate.
        List<int> temp = XMLManager.GetBaseConfigDSTplt("RebirthLevel").config_value;
        m_NeedVip.text = string.Format(XMLManager.GetContentDSTplt(1850), temp[1]) + "\n" + string.Format(XMLManager.GetContentDSTplt(2002), 100);
        m_NeedReviveVipLv = temp[1];
        temp = null;
        // The diamond cost is read once per instance, here in Awake, not on each InitReviveData
        // call.
        m_NeedReviveDiamond = GameManager.uInfo.diamondReviveNeed;
        m_NeedDiamond.text = m_NeedReviveDiamond.ToString();

        UIEventListener.Get(m_CloseBtn).onClick = CloseUIEvent;
        UIEventListener.Get(m_FreeReviveBtn).onClick = ReviveFreeBtnEvent;
        UIEventListener.Get(m_DiamondReviveBtn).onClick = ReviveDiamondBtnEvent;       
    }

    /// <summary>
    /// 初始化英雄重生数据
    /// </summary>
    /// <param name="listAward"></param>
    /// <param name="rate"></param>
    public void InitReviveData(List<selvavel.proto.message.AddItemMsg> listAward,int rate)
    {
        //清除上次数据
        m_ShowFreeAwardList.Clear();
        // The lists and the id record are fields that outlive each call. Without clearing them,
        // items from an earlier call would pile up and the star deduplication would match stale
        // ids.
        m_ShowDiamondAwardList.Clear();
        m_ShowStarAwardList.Clear();
        m_RecordIdIndex.Clear();

        // rate is divided by 10 with integer division before formatting. For example, 755 shows as
        // 75 and the remainder is dropped.
        m_returnRate.text = string.Format(XMLManager.GetContentDSTplt(2002), (rate / 10));

        ArenRewardItem award;
        //添加列表显示
        for (int i = 0;i < listAward.Count;i++)
        {
           selvavel.proto.message.AddItemMsg items = listAward[i];
            // Null entries are skipped and never reach any list.
            if (items != null)
            {
                award = new ArenRewardItem();
                award.type = (RewardType)items.type;
                award.id = items.itemId;
                award.itemNum = items.num;

                //列表筛选
                if (items.use == 0)
                {
                    // The use value 0 goes to the free list, 1 to the diamond list and 2 to the
                    // star list. Any other value is discarded.
                    m_ShowFreeAwardList.Add(award);
                }
                else if(items.use == 1)
                {
                    m_ShowDiamondAwardList.Add(award);
                }
                else if(items.use == 2)
                {                   
                    // Only the first star item from each group of four ids is kept. For ids 2 then
                    // 3, only 2 is shown. Ids outside 1 to 16 are never filtered.
                    if(!IsContainsItemId(award.id))
                    {
                        m_RecordIdIndex.Add(award.id);
                        m_ShowStarAwardList.Add(award);
                    }                  
                }
            }
        }

        // Each list fills its fixed row of slots, so items past the row's slot count are not
        // shown.
        SetAward(m_ShowFreeAwardList, ref m_FreeAwardListScript);
        SetAward(m_ShowDiamondAwardList, ref m_DiamondAwardListScript);
        SetAward(m_ShowStarAwardList, ref m_StarAwardListScript);

        //提示文本显示
        m_NoneStarTip.enabled = m_ShowStarAwardList.Count > 0 ? false : true;
        // The cost label turns red while the player's diamonds are below the cost captured in
        // Awake.
        m_NeedDiamond.color = GameManager.uInfo.diamond < m_NeedReviveDiamond ? Color.red : Color.white;
    }

    private void CloseUIEvent(GameObject obj)
    {
        // Closing only returns the view to the pool and sends nothing to the server.
        PoolManager.instrance.RecycleResource(gameObject, false);
    }

    /// <summary>
    /// The loop walks the slots, not the data. Slot i shows list[i] when that entry exists and is
    /// non-null; otherwise the slot is hidden, so an empty list hides every slot.
    /// </summary>
    private void SetAward(List<ArenRewardItem> list,ref List<RewardItemScript> showAwardList)
    {
        for (int i = 0; i < showAwardList.Count; i++)
        {
            if (list.Count == 0)
            {
                showAwardList[i].gameObject.SetActive(false);
            }
            else
            {
                if (i < list.Count)
                {
                    if (list[i] != null)
                    {
                        showAwardList[i].gameObject.SetActive(true);
                        showAwardList[i].Init(list[i], false);
                    }
                    else
                        showAwardList[i].gameObject.SetActive(false);
                }
                else
                    showAwardList[i].gameObject.SetActive(false);
            }
        }
    }

    private void ReviveFreeBtnEvent(GameObject obj)
    {

        // The third argument is 0 on this free path and 1 on the diamond path. The hero comes from
        // UIManager.selectId, not from data held by this view.
        TcpSend.ReHeroRebirth(1, UIManager.instance.selectId, 0);
        PoolManager.instrance.RecycleResource(gameObject, false);
        Debug.Log("重生请求");
    }

    private void ReviveDiamondBtnEvent(GameObject obj)
    {
        // VIP level is checked before diamonds, so a player short on both sees only the VIP
        // prompt.
        if(GameManager.uInfo.vipLv < m_NeedReviveVipLv)
        {
            // The view is recycled only inside the confirm callback, after the recharge panel
            // opens and is pointed at its entry target when it has a RechargeView.
            UIManager.instance.ShowButtonTips(string.Format(XMLManager.GetContentDSTplt(1200), m_NeedReviveVipLv), delegate 
            {
                UIManager.instance.SetState(UIState.UI_RechargePanel,false);
                if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                {
                    UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget();
                }
                PoolManager.instrance.RecycleResource(gameObject, false);
            },
            string.Empty, string.Empty, string.Empty, true, null);
            Debug.Log("VIP等级不足");
        }
        else if(GameManager.uInfo.diamond < m_NeedReviveDiamond)
        {
            // Confirming here opens the hall's recharge interface instead of switching the UI
            // state.
            UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163), delegate
            {
                UIManager.instance.hallView.DoOpenInterface(UIManager.instance.hallView.m_AddRecharge);
                PoolManager.instrance.RecycleResource(gameObject, false);
            },
            string.Empty, string.Empty, string.Empty, true, null);
            Debug.Log("钻石不足");
        }
        else
        {
            // Both checks passed, so the request goes out with mode 1 and the popup is recycled.
            TcpSend.ReHeroRebirth(1, UIManager.instance.selectId, 1);
            Debug.Log("重生请求");
            PoolManager.instrance.RecycleResource(gameObject, false);
        }
    }

    /// <summary>
    /// 检查是否已经显示了这个物品
    /// </summary>
    /// <param name="itemId"></param>
    /// <returns></returns>
    private bool IsContainsItemId(int itemId)
    {
        // This reports whether any id from itemId's group of four is already recorded. For
        // example, with 6 recorded and itemId 8, ids 5 to 8 are searched and 6 yields true.
        if (itemId >= 1 && itemId <= 4)
        {
            return LoopSearchId(1, 4, ref m_RecordIdIndex);
        }
        else if (itemId >= 5 && itemId <= 8)
        {
            return LoopSearchId(5, 8, ref m_RecordIdIndex);
        }
        else if (itemId >= 9 && itemId <= 12)
        {
            return LoopSearchId(9, 12, ref m_RecordIdIndex);
        }
        else if (itemId >= 13 && itemId <= 16)
        {
            return LoopSearchId(13, 16, ref m_RecordIdIndex);
        }
        return false;
    }

    private bool LoopSearchId(int startIndex,int endIndex,ref List<int> listId)
    {
        // Both bounds are inclusive.
        for(int i = startIndex;i <= endIndex;i++)
        {
            if(listId.Contains(i))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Slot components are filled in Awake, one per slot index, and stay fixed for the view's life.
    /// </summary>
    List<RewardItemScript> m_FreeAwardListScript = new List<RewardItemScript>();
    List<RewardItemScript> m_DiamondAwardListScript = new List<RewardItemScript>();
    List<RewardItemScript> m_StarAwardListScript = new List<RewardItemScript>();

    /// <summary>
    /// These lists are rebuilt by InitReviveData. CheckLongPress reads the star list by the slot
    /// index of the pressed icon.
    /// </summary>
    List<ArenRewardItem> m_ShowFreeAwardList = new List<ArenRewardItem>();
    List<ArenRewardItem> m_ShowDiamondAwardList = new List<ArenRewardItem>();
    List<ArenRewardItem> m_ShowStarAwardList = new List<ArenRewardItem>();

    int m_NeedReviveDiamond;
    int m_NeedReviveVipLv;

    /// <summary>
    /// Holds ids of star items already shown, so IsContainsItemId can filter later items from the
    /// same group.
    /// </summary>
    List<int> m_RecordIdIndex = new List<int>();

    #region 长按显示详情
    private string m_TipBtnName;
    private UILabel m_NoneStarTip;


    private static Dictionary<string, int> replaceLabelValueCachel = null;


    /// <summary>
    /// A press records the icon name and starts the delayed tooltip. A release clears the name,
    /// stops the coroutine and hides the tip, so a tap shorter than 0.15 s shows nothing.
    /// </summary>
    public void ShowMsgTips(GameObject go, bool ispress)
    {
        if (ispress)
        {
            m_TipBtnName = go.name;
            StartCoroutine("CheckLongPress");
            
        }
        else
        {
            m_TipBtnName = null;
            StopCoroutine("CheckLongPress");
            GameManager.instrance.HideTip(ref UIManager.msgTipsObj);
        }
    }

    System.Collections.IEnumerator CheckLongPress()
    {
        // This delay is what separates a long press from a tap.
        yield return new WaitForSeconds(0.15f);

        string tip = null;
        int val = 0;
        // The icon name picks the star slot, the text template and an NGUI color tag prefix. The
        // slot's itemNum fills all four placeholders of the template.
        switch (m_TipBtnName)
        {
            case "starIcon0":               
                val = m_ShowStarAwardList[0].itemNum;
                tip = string.Format(XMLManager.GetContentDSTplt(1856), val, val, val, val);
                tip = "[6DEC2E]" + tip;
                break;
            case "starIcon1":               
                val = m_ShowStarAwardList[1].itemNum;
                tip = string.Format(XMLManager.GetContentDSTplt(1857), val, val, val, val);
                tip = "[00AEFF]" + tip;
                break;
            case "starIcon2":                
                val = m_ShowStarAwardList[2].itemNum;
                tip = string.Format(XMLManager.GetContentDSTplt(1858), val, val, val, val);
                tip = "[DA42FB]" + tip;
                break;
            case "starIcon3":                
                val = m_ShowStarAwardList[3].itemNum;
                tip = string.Format(XMLManager.GetContentDSTplt(1859), val, val, val, val);
                tip = "[FC3C53]" + tip;
                break;
        }
        UIManager.instance.ShowMsgTips(tip, "UI_StarMsgTipsPanel");
        // Toggling the object off and on makes Unity run its OnDisable and OnEnable again for the
        // new text.
        UIManager.msgTipsObj.SetActive(false);

        UIManager.msgTipsObj.SetActive(true);

        tip = null;
    }
    #endregion
}
