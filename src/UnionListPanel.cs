/*
 * Lists unions. SetInfo adds one pooled row per entry in the message, and the close button
 * destroys all rows and raises the event that closes the union's second-level UI.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UnionListPanel : MonoBehaviour
{
    GameObject m_closeBtn;
    UITable m_listParent;
    List<UnionListItem> unionList = new List<UnionListItem>();

    void Awake()
    {
        m_closeBtn = transform.FindChild("Bg/Close").gameObject;
        m_listParent = transform.FindChild("Bg/List").GetComponent<UITable>();
        UIEventListener.Get(m_closeBtn).onClick = DoClose;
    }

    /// <summary>
    /// 创建公会信息
    /// </summary>
    /// <param name="info"></param>
    public void SetInfo(selvavel.proto.message.ResGangListMsg info)
    {
        // Rows are appended, so calling SetInfo again before closing adds to the rows already
        // there. Each row's index also picks its background.
        int maxCount = info.gangInfos.Count;
        for (int i = 0; i < maxCount; i++)
        {
            GameObject prefab = PoolManager.instrance.GetResource("UI_UnionListItem", m_listParent.transform, -1);
            UnionListItem listItem = prefab.GetComponent<UnionListItem>();
            listItem.SetInfo(i,info.gangInfos[i]);
            unionList.Add(listItem);
        }
    }

    void DoClose(GameObject go)
    {
        if (unionList.Count > 0)
        {
            for (int i = 0; i < unionList.Count; i++)
            {
                // Rows are destroyed immediately rather than returned to the pool, and the table
                // is then told to reposition.
                DestroyImmediate(unionList[i].gameObject);
            }
            unionList.Clear();
        }
        m_listParent.repositionNow = true;
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CloseGangSecondUI));
    }

}
