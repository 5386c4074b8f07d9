/*
 * Keeps a fixed set of 20 RankPanelItem rows under ItemList/Grid and reuses them: each refresh
 * fills and shows the first num rows and hides the rest.
 */
using UnityEngine;
using System.Collections.Generic;

public class RankRefresh : MonoBehaviour {
    private List<RankPanelItem> m_list = new List<RankPanelItem>();
    private Transform m_parent;
    public long openTime;

    private void Awake() {
        // Rows are built only while the list is empty; each comes from PoolManager and starts
        // hidden until RefreshPanel shows it.
        if (m_list.Count == 0) {
            m_parent = transform.FindChild("ItemList/Grid");
            for (int i = 0; i < 20; ++i) {
                GameObject go = PoolManager.instrance.GetResource("UI_RankItem", m_parent);
                go.SetActive(false);
                m_list.Add(go.GetComponent<RankPanelItem>());
                go = null;
            }
        }
    }

    /// <summary>
    /// 刷新当前显示的排行榜列表
    /// </summary>
    /// <param name="showType">需要显示的点数加减类型</param>
    /// <param name="num">需要显示的排行个数</param>
    /// <param name="type">排行榜类型</param>
    public void RefreshPanel(int showType,int num, int type) {
        // 0 means not yet set: the first refresh records the current system time and later
        // refreshes keep it.
        if (openTime == 0) {
            openTime = GameManager.uInfo.sysCurrentTime;
        }
        // The loop is fixed at 20, so num above 20 shows all 20 rows and num of 0 or less hides
        // all.
        for (int i = 0; i < 20; ++i) {
            if (i < num) {
                m_list[i].SetInfo(i, showType, type);
                m_list[i].gameObject.SetActive(true);
            } else {
                m_list[i].gameObject.SetActive(false);
            }
        }
    }
}
