/*
 * Shows the enemy list using pooled LadderEnemyItem rows. SetInfo fills one row per enemy, creates
 * rows only when too few exist, and hides any leftovers. It then flags the grid for repositioning,
 * which in turn resets the scroll view.
 */
using UnityEngine;
using System.Collections.Generic;
using selvavel.proto.message;

public class LadderEnemyPanel : MonoBehaviour
{
	private UIScrollView m_enemyScrollView;
	private UIGrid m_grid;
	
	private List<LadderEnemyItem> m_enemyItemList = new List<LadderEnemyItem>();
	
	void Awake()
	{
		m_enemyScrollView = transform.FindChild("ItemList").GetComponent<UIScrollView>();
		m_grid = m_enemyScrollView.transform.FindChild("Grid").GetComponent<UIGrid>();
		m_grid.onReposition = ResetPosition;
		UIEventListener.Get(transform.FindChild("CloseBtn").gameObject).onClick = ClosePanel;
	}
	
	public void SetInfo(resEnemyInfosMsg msg,int cur_point,System.Action action)
	{
		int num = msg.enemyInfos.Count;
		
		for(int i=0;i<num;i++)
		{
			// Rows are never destroyed, so the cache only grows. For example, with 5 cached rows
			// and 3 enemies, rows 3 and 4 end up hidden by the loop below.
			if(i>=m_enemyItemList.Count)
			{
				GameObject obj = PoolManager.instrance.GetResource("UI_LadderEnemyItem",m_grid.transform);
				m_enemyItemList.Add(obj.GetComponent<LadderEnemyItem>());
			}
			else if(!m_enemyItemList[i].gameObject.activeSelf)
			{
				m_enemyItemList[i].gameObject.SetActive(true);
			}
			
			m_enemyItemList[i].SetInfo(msg.enemyInfos[i],cur_point>0,action);
		}
		
		if(num<m_enemyItemList.Count)
		{
			int count = m_enemyItemList.Count;
			
			for(int i=num;i<count;i++)
			{
				m_enemyItemList[i].gameObject.SetActive(false);
			}
		}
		
		// The grid relayout fires onReposition, which calls ResetPosition to snap the scroll view
		// back.
		m_grid.repositionNow = true;
	}
	
	void ResetPosition()
	{
		m_enemyScrollView.ResetPosition();
	}
	
	void ClosePanel(GameObject go)
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Updates every cached row, hidden ones included, using the same positive-point test as
	/// SetInfo.
	/// </summary>
	public void UpdatePoint(int curPoint)
	{
		int count = m_enemyItemList.Count;
		
		for(int i=0;i<count;i++)
		{
			m_enemyItemList[i].UpdatePoint(curPoint>0);
		}
	}
}
