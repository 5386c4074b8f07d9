/*
 * Holds private settlement steps. CheckLevelUp shows a pending level-up once and adjusts the
 * guide. CheckFail closes the guide tip at two fixed guide steps. ShowStarEffect raises the
 * Action_ShowStarEffect event, which SettlementView handles.
 */
using System;
using UnityEngine;

public class SettleAnimController : MonoBehaviour
{
	public SettleAnimController()
	{
	}

	private void CheckLevelUp(GameObject obj)
	{
		if (GameManager.instrance.isShowLevelUp)
		{
			GameManager.instrance.isShowLevelUp = false;
			GameManager.instrance.ShowLevelUp();
		}
		if (null != GuideManager.instance)
		{
			if (!GuideManager.instance.m_OpenGuide)
			{
				GuideManager.instance.OpenSpecialGuideAction();
			}
			if (GuideManager.instance.OpenGuide)
			{
				GuideManager.instance.CloseTipObj(null);
			}
		}
	}

	private void CheckFail()
	{
		if (null != GuideManager.instance && ((GuideManager.instance.pathIndex == 10 && GuideManager.instance.stepIndex == 2) || (GuideManager.instance.pathIndex == 21 && GuideManager.instance.stepIndex == 2)))
		{
			GuideManager.instance.CloseTipObj(null);
		}
	}

	private void ShowStarEffect()
	{
		// The event is raised by the enum member's name string, which is also the key the
		// listeners register under.
		NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ShowStarEffect), new object[0]);
	}

	public void DoEndAnimEvent()
	{
	}
}
