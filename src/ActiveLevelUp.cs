/*
 * Shows the level-up reward activity page. InitPage fills a pooled list of ActiveLevelUpItem rows,
 * one for each activity level template the player has not yet claimed, and sets the LevelUp
 * carnival red point. While the page is enabled it listens for Action_RefreshActiveLevelUpData.
 * RefreshData then either rebuilds the rows or, once every template id has been claimed, marks the
 * activity over and asks for its tab to be closed.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ActiveLevelUp : View 
{
	private UITexture m_titleBg;
	private UIScrollView m_scrollView;
	private UIGrid m_grid;
	private UILabel m_timeLab;

	private List<ActiveLevelUpItem> m_itemList = new List<ActiveLevelUpItem>();

	private void Awake()
	{
		m_titleBg = transform.FindChild("TitleBg").GetComponent<UITexture>();
		m_timeLab = m_titleBg.transform.FindChild("Time").GetComponent<UILabel>();
		m_scrollView = transform.FindChild("ItemList").GetComponent<UIScrollView>();
		m_grid = m_scrollView.transform.FindChild("Grid").GetComponent<UIGrid>();
		// Resets the scroll view after the grid finishes laying out, so the list starts at the top
		// after rows are added or hidden.
		m_grid.onReposition = ResetPosition;
		if(null == m_titleBg.mainTexture)
		{
			m_titleBg.mainTexture = Resources.Load("NewUI/Active/crazy") as Texture;
		}
	}

	private void OnEnable()
	{
		NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction),FunctionAction.Action_RefreshActiveLevelUpData),RefreshData);
	}

	private void OnDisable()
	{
		NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction),FunctionAction.Action_RefreshActiveLevelUpData),RefreshData);
	}

	public override void InitPage()
	{
		int sign = 0;
		int index = 0;
		if(null != UIManager.instance.sevenDayChallegeData)
		{
			// Remaining days are shown as 7 minus the current day; for example, day 3 gives 4.
			ComTool.SetReplaceLabel(m_timeLab,879,new object[]{7 - UIManager.instance.sevenDayChallegeData.curDay});
		}
		bool flag = false;
		foreach(KeyValuePair<int,T_base_activity_level_Template> pair in XMLManager.baseActivityLevel.DataSet)
		{
			if(UIManager.instance.activeLevelUpMsg.lss.Contains(pair.Value.id))
			{
				sign++;
			}
			else
			{
				// flag turns true on the first unclaimed template whose start_level the player has
				// reached. For example, level 30 with unclaimed levels 20 and 40 sets it through
				// 20, and it drives the red point below.
				if(!flag)
				{
					if(GameManager.uInfo.level >= pair.Value.start_level)
					{
						flag = true;
					}
				}
				// Rows are reused by position; a new pooled row is created only when the list runs
				// out.
				if(index >= m_itemList.Count)
				{
					GameObject itemObj = PoolManager.instrance.GetResource("UI_ActiveLevlItm", m_grid.transform);
					m_itemList.Add(itemObj.GetComponent<ActiveLevelUpItem>());
				}
				else if(!m_itemList[index].gameObject.activeSelf)
				{
					m_itemList[index].gameObject.SetActive(true);
				}
				m_itemList[index].InitData(pair.Value,index);
				index++;
				sign++;
			}
		}
		if(index < m_itemList.Count)
		{
			for(int i = index; i < m_itemList.Count; i++)
			{
				m_itemList[i].gameObject.SetActive(false);
			}
		}
		// Hides any row whose stored template has since been claimed.
		for(int i = 0; i < m_itemList.Count; i++)
		{
			if(UIManager.instance.activeLevelUpMsg.lss.Contains(m_itemList[i].m_levelTemplate.id))
			{
				m_itemList[i].gameObject.SetActive(false);
			}
		}
		m_grid.repositionNow = true;
		GameManager.instrance.newCarnivalRedPointFlag[(int)NewCarnivalTag.LevelUp] = flag ? 1 : 0;
		NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction),FunctionAction.Action_CheckActiveTips));
	}

	private void ResetPosition()
	{
		m_scrollView.ResetPosition();
	}

	private void RefreshData(params object[] args)
	{
		int sign = UIManager.instance.activeLevelUpMsg.lss.Count;
		// All templates claimed (the count matches and no id 0 is among them) ends the activity.
		// The close handler reads the two extra arguments as the tab and a text id.
		if(sign == XMLManager.baseActivityLevel.DataSet.Count && !UIManager.instance.activeLevelUpMsg.lss.Contains(0))
		{
			GameManager.instrance.activeOverFlagList[ActiveName.LevelUp] = 1;
			NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction),FunctionAction.Action_CloseActiveUi),NewCarnivalTag.LevelUp,1438);
		}
		else
		{
			InitPage();
		}
	}
}
