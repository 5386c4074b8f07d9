/*
 * Enumerates member ranks with codes 0 to 4, then member actions with codes 5 to 8.
 */
using UnityEngine;

public enum UnionMemberJobType
{
    VicePresident = 0,
    Officer = 1,
    Eliter = 2,
    Member = 3,
    President = 4,
    MoveOutGang = 5,
    AddFrends = 6,
    CheckDetail=7,
    PriviteChat=8
}
