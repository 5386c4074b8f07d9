/*
 * Shows the bag's map pieces as pooled reward icons and, on a click of the compose button, sends
 * every listed piece with its count to the server in one compose request. UpdateBagItem, usually
 * through Init, has to run before a click, because DoCompose reads the list it stores.
 */
using System.Collections.Generic;
using UnityEngine;
using selvavel.proto.message;

/// <summary>
/// Map compose panel of the team dungeon screen: lists the map pieces in the bag and composes a map
/// from them (TcpSend.ReqComposeMap).
/// </summary>
public class ComposeMapPanel : MonoBehaviour
{
    private UITable m_itemTable;
    private List<MailRewardItem> m_itemList = new List<MailRewardItem>();
    private List<BagItemInfo> m_itemData;

    void Awake()
    {
        m_itemTable = transform.FindChild("ItemList/Table").GetComponent<UITable>();
        UIEventListener.Get(transform.FindChild("ComposeBtn").gameObject).onClick = DoCompose;
    }

    public void Init(TeamInfoVIew view, List<BagItemInfo> item_data)
    {
        UpdateBagItem(item_data);
    }

    public void UpdateBagItem(List<BagItemInfo> item_data)
    {
        m_itemData = item_data;
        for (int i = 0; i < item_data.Count; i++)
        {
            // Icons are created only when the list grows. For example, 3 items and then 5 adds two
            // icons, and a later call with 2 hides the last three instead of freeing them.
            if (i >= m_itemList.Count)
            {
                m_itemList.Add(PoolManager.instrance.GetResource("UI_MailRewardItem", m_itemTable.transform, LayerMask.NameToLayer("UI")).GetComponent<MailRewardItem>());
            }
            m_itemList[i].gameObject.SetActive(true);
            m_itemList[i].Init(item_data[i].id, item_data[i].num, RewardType.Item);
        }
        for (int i = item_data.Count; i < m_itemList.Count; i++)
        {
            m_itemList[i].gameObject.SetActive(false);
        }
        m_itemTable.repositionNow = true;
    }

    private void DoCompose(GameObject obj)
    {
        // An empty list sends nothing.
        if (0 == m_itemData.Count)
        {
            return;
        }
        // One ItemMsg per stored entry, in the same order and with the same counts.
        List<ItemMsg> items = new List<ItemMsg>();
        for (int i = 0; i < m_itemData.Count; i++)
        {
            items.Add(new ItemMsg { id = m_itemData[i].id, num = m_itemData[i].num });
        }
        TcpSend.ReqComposeMap(items);
    }
}
