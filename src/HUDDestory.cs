/*
 * Shows a marker over a selected unit that either runs a stored action or cancels it. SetAction
 * highlights the target Controller, stores the action and follows the target's head. Update keeps
 * the marker on screen over the head and cancels once the unit's life reaches zero. Cancelling
 * asks StoryManager.OpenKillArmy and removes the marker only when that returns true.
 */
using UnityEngine;
using System;

public class HUDDestory : MonoBehaviour
{
    System.Action clickEvent;
    Controller m_controller;
    GameObject getObj;
	/// <summary>
	/// Holds the last result of OpenKillArmy; DoDestory reads it after DoCancel to decide whether
	/// it must clean up itself.
	/// </summary>
	bool isNoGuideBack = true;
    void Awake()
    {
        UIEventListener.Get(transform.FindChild("sprite").gameObject).onClick = DoDestory;
        UIEventListener.Get(transform.FindChild("mask").gameObject).onClick = DoCancel;
    }

    void Update()
    {
        // Update acts only while an action is pending, so it stops following once the action has
        // run.
        if (clickEvent != null)
        {
            if (m_controller.status.statusCal.life > 0)
            {
                transform.position = UITool.SetWorldToUIPoint(getObj.transform.position, 0.1f);
            }
            else
            {
                DoCancel(null);
            }
            
        }
    }

    public void SetAction(GameObject tarObj, System.Action action)
    {
        // Clears the previous target's highlight first, so only one unit stays highlighted.
        if (null != m_controller)
        {
            m_controller.SetOtcSelectColor(false);
        }
        m_controller = tarObj.GetComponent<Controller>();
        m_controller.SetOtcSelectColor(true);
        getObj = m_controller.mHead;
        clickEvent = action;
        StoryManager.instanrce.ColseKillArmyTip();
    }

    private void DoDestory(GameObject go)
    {
        if (clickEvent != null)
        {
            clickEvent();
            // The action is cleared before cancelling, so a second click does nothing.
            clickEvent = null;
            DoCancel(go);
            StoryManager.instanrce.DragPutArmyAgain(m_controller);
			// When DoCancel returned early, the highlight, pooled object and cancel-icon cleanup
			// it skipped happens here.
			if(!isNoGuideBack){
                m_controller.SetOtcSelectColor(false);
                PoolManager.instrance.RecycleResource(this.gameObject, false);
                BattleManager.instrance.m_battleCancelIcon = null;
			}
        }
    }

    private void DoCancel(GameObject go)
    {
        isNoGuideBack = StoryManager.instanrce.OpenKillArmy(null);
        // When OpenKillArmy returns false, the marker stays and the unit stays highlighted.
        if (!isNoGuideBack) return;
        m_controller.SetOtcSelectColor(false);
        PoolManager.instrance.RecycleResource(this.gameObject, false);
        BattleManager.instrance.m_battleCancelIcon = null;
    }
}
