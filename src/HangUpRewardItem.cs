/*
 * Shows one level's reward list. Awake caches the title label and the grid. SetData puts the level
 * into a text template and takes one pooled reward item per entry, placing it under the grid.
 * CloseArwardItem returns every tracked item to the pool. The two calls need to alternate, because
 * the tracking list is emptied only on close.
 */
using System.Collections.Generic;
using UnityEngine;

public class HangUpRewardItem:MonoBehaviour
{
    UILabel m_Title;
    UIGrid m_Grid;
    List<GameObject> m_RewardItemObjList = new List<GameObject>();
	
    void Awake()
    {
        m_Title = transform.FindChild("Title").GetComponent<UILabel>();
        m_Grid = transform.FindChild("ItemGrid").GetComponent<UIGrid>();
    }

    public void SetData(int level, List<ArenRewardItem> list)
    {
        m_Title.text = string.Format(XMLManager.GetContentDSTplt(1831),level);
        for (int i = 0; i < list.Count; i++)
        {
            GameObject go = PoolManager.instrance.GetResource("UI_RewardItem", m_Grid.transform, LayerMask.NameToLayer("BlurTip"));
            m_RewardItemObjList.Add(go);
            // Indexing by i reaches the object just added only if the list was empty on entry, so
            // CloseArwardItem must run before each new SetData.
            m_RewardItemObjList[i].GetComponent<RewardItemScript>().Init(list[i],false);
        }
        m_Grid.repositionNow = true;
    }

    public void CloseArwardItem()
    {
        for (int i = 0; i < m_RewardItemObjList.Count; i++)
        {
            if (null != m_RewardItemObjList[i])
            {
                PoolManager.instrance.RecycleResource(m_RewardItemObjList[i],true);
                m_RewardItemObjList[i] = null;
            }
        }

        m_RewardItemObjList.Clear();
    }
}
