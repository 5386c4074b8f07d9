/*
 * Plays the hide animation on the static FightTip instance, which must already exist.
 */
using UnityEngine;

public class FightNumTip : MonoBehaviour {
    public FightNumTip()
    {

    }

    /// <summary>
    /// 隐藏tip界面
    /// </summary>
    public void HideTip()
    {
        FightTip.instance.m_nimation.Play("FightTipHide");
    }
}
