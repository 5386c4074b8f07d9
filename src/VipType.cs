/*
 * Enumerates VIP kinds, with vipNone as 0 and the following members counting up from 1.
 */
using UnityEngine;

public enum VipType
{
    vipNone=0,
    vipBuyEnergy,
    vipExchangeGlod,
    vipSkillPoint,
    vipChallengePoint,
    vipReputation,
    vipFocusfireTimes,
    vipGetFriendEnergy,
    vipBuyChallengTimes,
    /// <summary>
    /// Set explicitly to 10, so no member has the value 9.
    /// </summary>
    vipBuyChaosTimes = 10
}
