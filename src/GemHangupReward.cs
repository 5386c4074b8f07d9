/*
 * Shows a pooled panel of hang-up rewards in which item entries are grouped into rows by a key
 * taken from each item template's id modulo 100. Awake caches the widgets and sends clicks on the
 * mask, background and label to CloseRewardUI. SetInitData fills the grid with pooled rows and
 * records them in m_RewardObjList. CloseRewardUI later walks that list to close and recycle each
 * row before recycling the panel itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class GemHangupReward : MonoBehaviour {

    private UILabel m_OpenTips;
    private UIGrid m_Grid;
    private BoxCollider mMask;
    private BoxCollider mBg1;

    /// <summary>
    /// Rows taken from the pool by SetInitData; CloseRewardUI returns every non-null entry to the
    /// pool and empties the list.
    /// </summary>
    private List<HangUpRewardItem> m_RewardObjList = new List<HangUpRewardItem>();

    void Awake()
    {
        m_OpenTips = transform.FindChild("Reward/OpenTips").GetComponent<UILabel>();
        m_Grid = transform.FindChild("Reward/Plane/ParentGrid").GetComponent<UIGrid>();
        mMask = transform.FindChild("Mask/Mask").gameObject.GetComponent<BoxCollider>();
        mBg1 = transform.FindChild("Mask/Bg1").gameObject.GetComponent<BoxCollider>();

        UIEventListener.Get(transform.FindChild("Mask/Mask").gameObject).onClick = CloseRewardUI;
        UIEventListener.Get(transform.FindChild("Mask/Bg1").gameObject).onClick = CloseRewardUI;
        UIEventListener.Get(transform.FindChild("Reward/Label").gameObject).onClick = CloseRewardUI;
    }

    void OnEnable()
    {
        GameManager.instrance.PlaySound("Huodewupin");
        // With these colliders off, clicks on the mask and background cannot close the panel while
        // the special guide runs.
        if (GuideManager.instance.m_OpebSpecialGuide)
        {
            mMask.enabled = false;
            mBg1.enabled = false;
        }
        else
        {
            mMask.enabled = true;
            mBg1.enabled = true;
        }
    }

    /// <summary>
    /// Each entry is [item id, count]. Entries whose id has an item template get a third value, id
    /// % 100, used as the grouping key. Entries without a template are dropped, as no row can show
    /// them.
    /// </summary>
    public void SetInitData(List<List<int>> list,int openTimer)
    {
        m_OpenTips.text = string.Format(XMLManager.GetContentDSTplt(1830), openTimer);

        // The caller's list is changed in place: keys are appended and untemplated entries
        // removed. The i-- after RemoveAt makes the loop revisit the same index, which now holds
        // the next entry.
        for (int i = 0; i < list.Count;i ++)
        {
            if (XMLManager.baseItemDS.HasTemplate(list[i][0]))
            {
                T_base_item_Template item = XMLManager.GetBaseItemSDTplt(list[i][0]);
                list[i].Add(item.id % 100);
            }
            else
            {
                list.RemoveAt(i--);
            }
        }
        // Equal keys end up in no fixed order. Only the grouping by key matters here.
        list.Sort(delegate(List<int> q, List<int>p)
        {
            return q[2].CompareTo(p[2]);
        });

        // Starting at -1 means the first entry opens a group, since id % 100 of a non-negative id
        // is never -1.
        int gemID = -1;
        List<ArenRewardItem> rewardList = new List<ArenRewardItem>();
        
        for (int i = 0; i < list.Count; i++)
        {
            // Entries are sorted by key, so a key change means the previous group is complete.
            // Example: keys 1, 1, 2 give a row at i = 2 from entries 0 and 1, titled with
            // list[1][0] % 100; entry 2 is then emitted by the last-entry branch below.
            if (gemID != list[i][2])
            {
                gemID = list[i][2];
                if (rewardList.Count != 0)
                {
                    GameObject obj = PoolManager.instrance.GetResource("UI_HangUpRewardItem", m_Grid.transform, LayerMask.NameToLayer("BlurTip"));
                    HangUpRewardItem rewardItem = obj.GetComponent<HangUpRewardItem>();
                    m_RewardObjList.Add(rewardItem);
                    rewardItem.SetData(list[i-1][0] % 100, rewardList);
                    obj = null;
                    rewardItem = null;
                    rewardList.Clear();
                }
            }
              

            if (gemID == list[i][2])
            {
                if (null != list[i])
                {
                    ArenRewardItem item = new ArenRewardItem();

                    item.id = list[i][0];
                    item.itemNum = list[i][1];
                    item.type = RewardType.Item;
                    
                    rewardList.Add(item);
                }
                    // The last group has no later key change to trigger it, so it is emitted here;
                    // a one-entry list takes this path at i = 0.
                    if (i == list.Count - 1)
                    {
                        GameObject obj = PoolManager.instrance.GetResource("UI_HangUpRewardItem", m_Grid.transform, LayerMask.NameToLayer("BlurTip"));
                        HangUpRewardItem rewardItem = obj.GetComponent<HangUpRewardItem>();
                        m_RewardObjList.Add(rewardItem);
                        rewardItem.SetData(list[i][0]%100, rewardList);
                        obj = null;
                        rewardItem = null;
                        rewardList.Clear();
                        
                    }
                
            }
        }
        rewardList = null;

        m_Grid.repositionNow = true;
    }

    private void CloseRewardUI(GameObject obj)
    {
        if (GuideManager.instance.m_OpebSpecialGuide)
        {
            // During the guide only the Reward/Label click closes the panel; Mask and Bg1 clicks
            // are ignored by name.
            if (obj.name == "Mask" || obj.name == "Bg1")
                return;
        }
            
        for (int i = 0; i < m_RewardObjList.Count; i++)
        {
            if (null != m_RewardObjList[i])
            {
                m_RewardObjList[i].CloseArwardItem();
                PoolManager.instrance.RecycleResource(m_RewardObjList[i].gameObject);
            }
        }
        m_RewardObjList.Clear();
        PoolManager.instrance.RecycleResource(gameObject,false);
    }
}
