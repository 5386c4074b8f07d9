/*
 * Enumerates five kinds, with None as 0 and the rest numbered 1 through 4.
 */
using UnityEngine;

public enum ZyyType
{
    None =0,
    zyyTd,
    taptap,//taptap
    sdgh,
    quick

}
