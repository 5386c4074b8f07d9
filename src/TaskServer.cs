/*
 * Handles the server's replies about tasks, reputation, daily and super activity (vitality) and
 * task check data. The constructor maps each command id to a handler. Each handler deserializes
 * the stream into a fresh message object through the RuntimeTypeModel. It then writes the result
 * into static GameManager state such as TaskList, vitalityInfo, superVitalityInfo and
 * teamInstanceLv. Finally it raises NotifyManager events or reinitializes the open panel, and most
 * handlers end by calling WaitServier(false). Reward replies do not change state directly; they
 * request fresh activity info instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf.Meta;
using selvavel.proto.message;

public class TaskServer : TcpServer {



    /// <summary>
    /// Registration happens once, at construction, so a command id with no entry here gets no
    /// handler from this class.
    /// </summary>
    public TaskServer()
    {
        AddCommandHandler(CMD_BACK_PLAYER_TASKS, OnReceiveTaskInfo);
        AddCommandHandler(CMD_BACK_SYN_PLAYER_TASKS, OnReceiveSYNTaskInfo);
        AddCommandHandler(22, OnReceivePlayerReputation);
        AddCommandHandler(CMD_BACK_ACTIVE_INFO, OnReceiveVitalityInfo);
        AddCommandHandler(CMD_BACK_ACTIVE_AWARD, OnReceiveVitalityReward);
        AddCommandHandler(C_GET_SUPER_ACTIVE_INFO, OnReceiveSuperVitalityInfo);
        AddCommandHandler(C_GET_SUPER_ACTIVE_AWARD, OnReceiveSuperVitalityReward);
        AddCommandHandler(CMD_BACK_SYN_TASK_CHECK_DATA, OnReceiveTaskCheckData);
    }

    /// <summary>
    /// Answers a task reward claim: it may drop the task from the local list, refreshes the reward
    /// display, and always clears the waiting state.
    /// </summary>
    void OnReceiveTaskInfo(RuntimeTypeModel ser, MemoryStream m) {

        ResTaskAwardMsg cMsg = new ResTaskAwardMsg();
        ser.Deserialize(m, cMsg, cMsg.GetType());
        Debugger.Log(string.Format("领取完成任务奖励 "), "#00f0ff");

        //是否是每日半价任务
        TaskInfo _taskInfo = GameManager.instrance.IsContainTask(cMsg.taskId);
        List<int> _halfPriceId = XMLManager.GetBaseConfigDSTplt("HalfPriceTask").config_value;
        // A task is removed only on success when it exists locally, is not in the HalfPriceTask
        // config list, and its type is neither 3 nor 5. Example: result 1, taskType 2, not half
        // price gives removal; taskType 3 keeps it listed.
        if (cMsg.result != 0 && _taskInfo != null && !_halfPriceId.Contains(_taskInfo.taskId) && _taskInfo.taskType != 3 && _taskInfo.taskType != 5)
        {
            GameManager.TaskList.Remove(_taskInfo);
        }

        // A zero result is the failure path, so only a log entry is made: the list stays untouched
        // and no reward event is raised.
        if (cMsg.result == 0) {
            Debugger.Log("领取失败", "#00f0ff");
        }
        else
        {
            if (UIManager.instance != null)
            {
                // The new daily activity value is stored only while one of these four panels is
                // open. Otherwise it waits for the next full activity sync.
                if (UIManager.instance.uiState == UIState.UI_TaskPanel || UIManager.instance.uiState == UIState.UI_ActivePanel
                    || UIManager.instance.uiState == UIState.UI_VitalityPanel || UIManager.instance.uiState == UIState.UI_TargetPanel)
                {
                    GameManager.vitalityInfo.activeValue = cMsg.curDailyActive;
                    NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_TaskShowReward), cMsg.taskId);
                }
            }
        }
        // Both flags are reset whatever the result, so a failed claim does not leave the client
        // waiting.
        GameManager.instrance.isWaitReceive = false;
        GameManager.instrance.WaitServier(false);
    }

    /// <summary>
    /// Merges the server's task list into GameManager.TaskList, re-sorts it, then refreshes
    /// whichever panel is showing.
    /// </summary>
    void OnReceiveSYNTaskInfo(RuntimeTypeModel ser, MemoryStream m) {
        synPlayerTaskListMsg cMsg = new synPlayerTaskListMsg();
        ser.Deserialize(m, cMsg, cMsg.GetType());


        Debugger.Log(string.Format("同步玩家任务信息 "), "#00f0ff");
        int num = cMsg.taskList.Count;
        for (int i = 0; i < num; i++)
        {
            // Tasks are matched by id. A known task is updated in place, which keeps its taskId;
            // an unknown one becomes a new entry.
            TaskInfo _taskInfo = GameManager.instrance.IsContainTask(cMsg.taskList[i].taskId);
            if (_taskInfo != null)
            {
                _taskInfo.taskType = cMsg.taskList[i].taskType;
                _taskInfo.data = cMsg.taskList[i].data;
                _taskInfo.repeatFinish = cMsg.taskList[i].repeatFinish;
                _taskInfo.playerId = cMsg.taskList[i].playerId;
                _taskInfo.isExsit = cMsg.taskList[i].isExsit;
                // CheckTaskComplete receives the entry by ref on both branches, before sorting
                // and, for new tasks, before insertion.
                GameManager.instrance.CheckTaskComplete(ref _taskInfo);
            }
            else
            {
                _taskInfo = new TaskInfo();
                _taskInfo.playerId = cMsg.taskList[i].playerId;
                _taskInfo.taskId = cMsg.taskList[i].taskId;
                _taskInfo.taskType = cMsg.taskList[i].taskType;
                _taskInfo.data = cMsg.taskList[i].data;
                _taskInfo.repeatFinish = cMsg.taskList[i].repeatFinish;
                _taskInfo.isExsit = cMsg.taskList[i].isExsit;
                GameManager.instrance.CheckTaskComplete(ref _taskInfo);
                GameManager.TaskList.Add(_taskInfo);
            }
        }

        //排序
        GameManager.TaskList.Sort();

        //刷新按钮上任务状态
        if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_TaskPanel)
        {
            // The task panel is rebuilt from scratch here; the other panels are only told to
            // update through events.
            UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
        }

        if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_ActivePanel)
        {
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_UpdateHalfPrice));
        }

        if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_VitalityPanel)
        {
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_UpdateVitalityTask));
        }

        if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_TargetPanel)
        {
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_UpdateTargetTask));
        }
        if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_ShopPanel && GameManager.instrance.m_ShopEnums == ShopList.ShopRuin)
        {
            //圣物商店专门页面
            UIManager.instance.m_lastPanel.GetComponent<ShopView>().m_RelicShopPanel.GetComponent<View>().InitPage();
        }
        // The target button hint is raised on every sync, whichever panel is open.
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), BtnTipStyle.BtnTarget);

        GameManager.instrance.WaitServier(false);
    }

    void OnReceivePlayerReputation(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log(string.Format("接收声望信息 "), "#00f0ff");
        ResSynReputation cMsg = new ResSynReputation();
        ser.Deserialize(m, cMsg, cMsg.GetType());

        // Only the current reputation number is copied; the rest of the message is unused.
        GameManager.uInfo.reputation = cMsg.curNum;


        GameManager.instrance.WaitServier(false);
    }

    void OnReceiveVitalityInfo(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log(string.Format("接收活跃信息 "), "#00f0ff");
        resActiveInfoMsg cMsg = new resActiveInfoMsg();
        ser.Deserialize(m, cMsg, cMsg.GetType());

        // The whole message object replaces vitalityInfo, so an activeValue written earlier by a
        // reward claim is overwritten.
        GameManager.vitalityInfo = cMsg;
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), BtnTipStyle.BtnUnion);
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_UpdateVitality));
        GameManager.instrance.WaitServier(false);
    }

    void OnReceiveVitalityReward(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log(string.Format("返回领取活跃奖励 "), "#00f0ff");
        resGetActiveAwardMsg cMsg = new resGetActiveAwardMsg();
        ser.Deserialize(m, cMsg, cMsg.GetType());

        // The reward reply's fields are not read. The client asks again for activity info so that
        // the state comes from the server.
        TcpSend.ReqVitalityInfo();
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_GetVitalityReward));

    }

    void OnReceiveSuperVitalityInfo(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log(string.Format("返回超级活跃信息 "), "#00f0ff");
        resActiveInfoMsg cMsg = new resActiveInfoMsg();
        ser.Deserialize(m, cMsg, cMsg.GetType());

        // Super activity uses the same message type and raises the same events as daily activity,
        // but is stored in its own field.
        GameManager.superVitalityInfo = cMsg;
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), BtnTipStyle.BtnUnion);
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_UpdateVitality));
        GameManager.instrance.WaitServier(false);
    }

    void OnReceiveSuperVitalityReward(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log(string.Format("返回领取超级活跃奖励 "), "#00f0ff");
        resGetActiveAwardMsg cMsg = new resGetActiveAwardMsg();
        ser.Deserialize(m, cMsg, cMsg.GetType());

        // Mirrors the daily reward handler, but requests super activity info instead.
        TcpSend.ReqSuperVitalityInfo();
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_GetVitalityReward));

    }

    void OnReceiveTaskCheckData(RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log(string.Format("同步任务判断数据 "), "#00f0ff");
        selvavel.proto.message.TaskCheckDataMsg cMsg = new selvavel.proto.message.TaskCheckDataMsg();
        ser.Deserialize(m, cMsg, cMsg.GetType());
        GameManager.deepExplore = cMsg.deepExplore;
        GameManager.deepHeart = cMsg.deepHeart;
        

        // Clearing before copying makes the list an exact mirror of the message; an empty
        // teamInstance list leaves it empty.
        GameManager.teamInstanceLv.Clear();
        for (int i = 0; i < cMsg.teamInstance.Count; ++i)
            GameManager.teamInstanceLv.Add(cMsg.teamInstance[i]);
    }
}
