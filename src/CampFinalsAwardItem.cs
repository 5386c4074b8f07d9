/*
 * Builds the reward row for a finals ranking. InitAwardData turns a gold and diamond amount list
 * plus id and count pairs into reward entries, then shows them through pooled LadderRewardItem
 * views under a UITable. Views are reused across calls and are only returned to the pool when the
 * object is disabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class CampFinalsAwardItem : MonoBehaviour
{
    UITable m_Talb;
    List<ArenRewardItem> listAwardList = new List<ArenRewardItem>();
    List<LadderRewardItem> m_awardItemList = new List<LadderRewardItem>();
    void Awake()
    {
        m_Talb = transform.FindChild("IconList").GetComponent<UITable>();
    }
    /// <summary>
    /// Returns every view to the pool on disable and empties the list, so the next InitAwardData
    /// fetches fresh views.
    /// </summary>
    void OnDisable()
    {
        for (int i = 0; i < m_awardItemList.Count; i++)
        {
            PoolManager.instrance.RecycleResource(m_awardItemList[i].gameObject, false);
            m_awardItemList[i] = null;
        }
        m_awardItemList.Clear();
    }
    public void InitAwardData(List<int> listGD, List<List<int>> itemList)
    {
        listAwardList.Clear();
        // Only index 0 (gold) and index 1 (diamond) of listGD are read, and zero amounts are
        // skipped. For example, [500, 0] adds one gold entry of 500 and no diamond entry.
        for (int x = 0; x < listGD.Count; x++)
        {
            if (x == 0)
            {
                if (listGD[x] != 0)
                {
                    ArenRewardItem itemInfo = new ArenRewardItem();
                    itemInfo.type = RewardType.Gold;
                    itemInfo.id = 10000;
                    itemInfo.itemNum = listGD[x];
                    itemInfo.strName = "common_gold2";
                    listAwardList.Add(itemInfo);
                    itemInfo = null;
                }
            }
            else if (x == 1)
            {
                if (listGD[x] != 0)
                {

                    ArenRewardItem itemInfo = new ArenRewardItem();
                    itemInfo.type = RewardType.Diamond;
                    itemInfo.itemNum = listGD[x];
                    itemInfo.id = 20000;
                    itemInfo.strName = "common_diamond2";
                    listAwardList.Add(itemInfo);
                    itemInfo = null;
                }
            }
        }
        // Each inner list is read as [item id, count], so it needs at least two elements. The icon
        // comes from the item's template.
        for (int j = 0; j < itemList.Count; j++)
        {
            ArenRewardItem itemInfo = new ArenRewardItem();
            itemInfo.type = RewardType.Item;
            itemInfo.id = itemList[j][0];
            itemInfo.itemNum = itemList[j][1];
            itemInfo.strName = XMLManager.GetBaseItemSDTplt(itemList[j][0]).pic_id;
            listAwardList.Add(itemInfo);
            itemInfo = null;
        }
        // All existing views are hidden, then the first N are reused and extra ones fetched from
        // the pool. A shorter list therefore leaves surplus views hidden rather than released.
        for (int j = 0; j < m_awardItemList.Count; j++)
        {
            m_awardItemList[j].gameObject.SetActive(false);
        }
        for (int i = 0; i < listAwardList.Count; i++)
        {
            if (i < m_awardItemList.Count)
            {
                m_awardItemList[i].gameObject.SetActive(true);
                m_awardItemList[i].InitData(listAwardList[i]);
            }
            else
            {
                LadderRewardItem itemInfo = PoolManager.instrance.GetResource("UI_CampRewardItem", m_Talb.transform).GetComponent<LadderRewardItem>();
                itemInfo.InitData(listAwardList[i]);
                m_awardItemList.Add(itemInfo);
                itemInfo = null;
            }
        }
        // Asks the table to lay out the changed children.
        m_Talb.repositionNow = true;
    }
}
