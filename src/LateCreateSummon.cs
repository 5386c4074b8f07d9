/*
 * Holds one callback that PlayOver runs once, then clears it and returns the parent object to the
 * pool; later calls do nothing until SetAction stores another.
 */
using System;
using UnityEngine;

public class LateCreateSummon : MonoBehaviour
{
    private System.Action m_action;

    public void PlayOver()
    {
        if (this.m_action != null)
        {
            m_action();
            this.m_action = null;

            PoolManager.instrance.RecycleResource(this.transform.parent.gameObject);
        }
    }

    public void SetAction(Action action)
    {
        this.m_action = action;
    }
}
