/*
 * Drives the hall notification button. A red tip dot and a delayed effect appear when any of
 * several reward or pending-action conditions holds. A click opens the notification list only when
 * something is pending. SetTip rechecks everything on enable and on every Action_RefreshNoticeTip
 * event, resetting activeFlag first, while the Timepiece coroutine runs once a second and can only
 * raise the flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class NoticeTips : MonoBehaviour
{
    private GameObject m_TipPoint;
    private bool activeFlag;
    public GameObject heroRedPoint;
    public GameObject armyRedPoint;
    private GameObject effectObj;

    private List<int> m_LadderOpenTimeList = new List<int>();
    private int openDrawLevel;

    void Awake()
    {
        m_TipPoint = transform.FindChild("TipPoint").gameObject;
        effectObj = transform.FindChild("Effect").gameObject;
        UIEventListener.Get(gameObject).onClick = DoEnterNotification;
        // Player level needed before the free lottery counters count toward the tip.
        openDrawLevel = XMLManager.GetBaseConfigDSTplt("openDrawLevel").config_value[0];
    }
    void OnEnable()
    {
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshNoticeTip), RefreshNoticeTip);
        SetTip();
        // Unity stops a MonoBehaviour's coroutines when its GameObject is deactivated, so each
        // enable starts the one-second loop again.
        StartCoroutine("Timepiece");
    }
    void OnDisable()
    {
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshNoticeTip), RefreshNoticeTip);
        CancelInvoke("SetEffectActive");
    }
    void SetTip()
    {
        // The effect is switched off first and shown only two seconds after the check, through the
        // Invoke at the end.
        effectObj.SetActive(false);
        activeFlag = false;
        // Not having signed, a showing hero or army red point, or gainTime at or below zero sets
        // the tip straight away.
        if (GameManager.uInfo.signDate == 0 || heroRedPoint.activeSelf || armyRedPoint.activeSelf || GameManager.uInfo.gainTime <= 0)
        {
            activeFlag = true;
        }
        if (activeFlag == false)
        {
            // Tasks are checked only at or above the openRewards level; both branches set the tip
            // for an existing task (isExsit 0) that is complete with repeatFinish under 1.
            var openRewardLevel = XMLManager.GetBaseConfigDSTplt("openRewards").config_value[0];
            if (GameManager.uInfo.level >= openRewardLevel)
            {
                for (int i = 0; i < GameManager.TaskList.Count; i++)
                {
                    TaskInfo m_task = GameManager.TaskList[i];
                    // CheckTaskComplete takes the task by ref and can update it before the checks
                    // below.
                    GameManager.instrance.CheckTaskComplete(ref m_task);
                    if (m_task.isExsit == 0)
                    {
                        if (m_task.taskType == 3)
                        {
                            if (m_task.isComplete && m_task.repeatFinish < 1)
                            {
                                activeFlag = true;
                                break;
                            }
                        }
                        else if (m_task.taskType != 3 && m_task.isComplete && m_task.repeatFinish < 1)
                        {
                            activeFlag = true;
                            break;
                        }
                    }
                }
            }
        }
        //等级奖励
        if (!activeFlag)
        {
            if (GameManager.instrance.CheckIfRecruitAwardInActive())
            {
                activeFlag = true;
            }
        }
        //红升军团
        if (!activeFlag)
        {
            // Any army with armyStatus 2 sets the tip.
            foreach (KeyValuePair<long, ArmyInfo> valyePair in GameManager.armyDic)
            {
                if (valyePair.Value.armyStatus == 2)
                {
                    activeFlag = true;
                    break;
                }
            }
        }

        
        m_TipPoint.SetActive(activeFlag);
        // Each SetTip queues a new Invoke; OnDisable cancels any still pending.
        Invoke("SetEffectActive", 2);
    }
    void SetEffectActive()
    {
        effectObj.SetActive(activeFlag);
    }

    IEnumerator Timepiece()
    {
        if (GameManager.instrance.GetEnergyEvent())
        {
            GameManager.instrance.isCanGetEnargy = true;
            activeFlag = true;
        }
        else
        {
            GameManager.instrance.isCanGetEnargy = false;
        }
        // Nothing in this loop clears activeFlag, so once it is set it stays set until the next
        // SetTip.
        CoolDownTimeSetActive();
        m_TipPoint.SetActive(activeFlag);
        yield return new WaitForSeconds(1);
        // Starting a fresh copy of itself after one second keeps the tick going while this
        // instance ends.
        StartCoroutine("Timepiece");
    }

    void LadderTip(int m_hours, int m_minute)
    {
        //1.如果在开放时间内，已经是开发等级,当前状态没有进入过杯赛
        if (m_hours >= m_LadderOpenTimeList[0] && m_hours <= m_LadderOpenTimeList[3])
        {
            if (GameManager.uInfo.level >= XMLManager.GetBaseConfigDSTplt("minLadderLevel").config_value[0])
            {
                bool isTip = false;
                if (m_hours == m_LadderOpenTimeList[0])
                {
                    if (m_minute > m_LadderOpenTimeList[1])
                    {
                        isTip = true;
                    }
                }
                else if (m_hours == m_LadderOpenTimeList[2])
                {
                    if (m_minute < m_LadderOpenTimeList[3])
                    {
                        isTip = true;
                    }
                }
                if (isTip && GameManager.uInfo.isEnterLadder == 0)
                {
                    activeFlag = true;
                    GameManager.instrance.isFirstEnterladder = false;
                }
            }
            else
            {
                GameManager.instrance.isFirstEnterladder = false;
            }
        }
        else
        {
            GameManager.instrance.isFirstEnterladder = false;
        }
    }

    void CoolDownTimeSetActive()
    {
        // Free lotteries count only at or above openDrawLevel; either counter at zero or below
        // sets the tip.
        if (GameManager.uInfo.level >= openDrawLevel)
        {
            if (GameManager.uInfo.freeDiamondLottery <= 0 || GameManager.uInfo.freeMoneyLottery <= 0)
            {
                activeFlag = true;
            }
        }
        if (GameManager.uInfo.gainTime <= 0)
        {
            activeFlag = true;
        }
    }

    void DoEnterNotification(GameObject go)
    {
        // With nothing pending, a fly-text message is shown instead of opening the list.
        if (activeFlag)
        {
            Debugger.Log("通知界面", "#00ff00");
            HallView.instance.DoOpenNotification(armyRedPoint.activeSelf, heroRedPoint.activeSelf);
        }
        else
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1174));
        }
    }
    void RefreshNoticeTip(params object[] args)
    {
        SetTip();
    }
}
