/*
 * Declares three enums used for playing animations or tweens: play direction, when to disable
 * afterwards, and how to treat disabled targets.
 */
using UnityEngine;
using AnimationOrTween;

namespace AnimationOrTween
{
    public enum Direction
    {
        /// <summary>
        /// Reverse and Forward are -1 and +1, the same signs as the matching DisableCondition
        /// members.
        /// </summary>
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
    }

    public enum DisableCondition
    {
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }

    public enum EnableCondition
    {
        DoNothing = 0,
        EnableThenPlay = 1,
        IgnoreDisabledState = 2,
    }
}
