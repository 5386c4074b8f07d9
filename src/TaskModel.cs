/*
 * Refreshes the completion state of every task in GameManager.TaskList, writing each result back
 * into its slot, and then sorts the list with TaskInfo's default ordering.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;
using Object = UnityEngine.Object;

public class TaskModel : Model
{
    public TaskModel() { }

    public void Init()
    {
        int length = GameManager.TaskList.Count;
        for (int i = 0; i < length; i++) {
            TaskInfo info = GameManager.TaskList[i];
            GameManager.instrance.CheckTaskComplete(ref info);
            // The write-back keeps the change in the list even when TaskInfo is a value type.
            GameManager.TaskList[i] = info;
        }
        GameManager.TaskList.Sort();
    }
}
