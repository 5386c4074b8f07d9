using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Task screen (UI_TaskPanel) with two tags: 0 the daily tasks (taskType 3), 1 the other tasks.
/// Chapter goals (taskType 5) have their own screen and are not listed. Rows are TaskItem cells;
/// the task sync reply re-runs InitPage, and a claimed reward is shown and the list redrawn.
/// </summary>
public class TaskView : View
{
    private const int DAILY_TAG = (int)TaskShowType.DayTask;
    private const int DAILY_TASK_TYPE = (int)TaskShowType.Daily;
    private const int TARGET_TASK_TYPE = 5;

    private UIScrollView m_scrollView;
    private UIGrid m_grid;
    private List<UISprite> m_tagList = new List<UISprite>();
    private List<TaskItem> m_itemList = new List<TaskItem>();
    private TaskModel m_model;
    private int m_showTag = (int)TaskShowType.OtherTask;

    void Awake()
    {
        m_model = new TaskModel();
        m_scrollView = transform.FindChild("Panel/ItemList").GetComponent<UIScrollView>();
        m_grid = transform.FindChild("Panel/ItemList/Grid").GetComponent<UIGrid>();
        for (int i = 0; i < 2; i++)
        {
            UISprite tag = transform.FindChild("Panel/Tag/" + i).GetComponent<UISprite>();
            UIEventListener.Get(tag.gameObject).onClick = ChooseTag;
            m_tagList.Add(tag);
        }
    }

    void OnEnable()
    {
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_TaskShowReward), ShowTaskReward);
    }

    void OnDisable()
    {
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_TaskShowReward), ShowTaskReward);
    }

    public override void InitPage()
    {
        m_model.Init();
        ShowTask();
    }

    /// <summary>
    /// Opens the page on a tag, e.g. the daily tag when a daily reward waits.
    /// </summary>
    public void SetShowTag(int tag)
    {
        m_showTag = tag;
        ShowTask();
    }

    private void ChooseTag(GameObject obj)
    {
        SetShowTag(int.Parse(obj.name));
    }

    private void ShowTask()
    {
        for (int i = 0; i < m_tagList.Count; i++)
        {
            m_tagList[i].spriteName = i == m_showTag ? "vip_tag_choose" : "vip_tag_unchoose";
        }
        int count = 0;
        for (int i = 0; i < GameManager.TaskList.Count; i++)
        {
            TaskInfo info = GameManager.TaskList[i];
            // Hidden tasks, chapter goals and daily tasks already claimed are not listed.
            if (info.isExsit != 0 || info.taskType == TARGET_TASK_TYPE
                || (info.taskType == DAILY_TASK_TYPE) != (m_showTag == DAILY_TAG)
                || (info.taskType == DAILY_TASK_TYPE && info.repeatFinish >= 1))
            {
                continue;
            }
            if (count >= m_itemList.Count)
            {
                m_itemList.Add(PoolManager.instrance.GetResource("UI_TaskItem", m_grid.transform, LayerMask.NameToLayer("UI")).GetComponent<TaskItem>());
            }
            m_itemList[count].gameObject.SetActive(true);
            m_itemList[count].Init(info, count);
            count++;
        }
        for (int i = count; i < m_itemList.Count; i++)
        {
            m_itemList[i].gameObject.SetActive(false);
        }
        m_grid.repositionNow = true;
        m_scrollView.ResetPosition();
    }

    /// <summary>
    /// args[0] is the id of the task whose reward was claimed.
    /// </summary>
    private void ShowTaskReward(params object[] args)
    {
        T_base_task_Template temp = XMLManager.GetBaseTaskDsTplt((int)args[0]);
        List<ArenRewardItem> itemList = new List<ArenRewardItem>();
        for (int i = 0; null != temp.award_equip_list && i < temp.award_equip_list.Count; i++)
        {
            itemList.Add(new ArenRewardItem { type = RewardType.Equip, id = temp.award_equip_list[i][0], itemNum = temp.award_equip_list[i][1] });
        }
        for (int i = 0; null != temp.award_item_list && i < temp.award_item_list.Count; i++)
        {
            itemList.Add(new ArenRewardItem { type = RewardType.Item, id = temp.award_item_list[i][0], itemNum = temp.award_item_list[i][1] });
        }
        if (itemList.Count > 0)
        {
            GameManager.instrance.GetShowRewardUI(UIManager.instance.hallView.transform, itemList, null);
        }
        InitPage();
    }
}
