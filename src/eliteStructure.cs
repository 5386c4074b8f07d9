/*
 * Value struct that groups timers, counters and per-id dictionaries of attributes, positions and
 * AI types for heroes and armies.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public struct eliteStructure
{
    public float gTime;
    public int moraleANum;
    /// <summary>
    /// Because this is a struct, a default instance leaves these dictionaries null, and copies of
    /// it share the same dictionary objects.
    /// </summary>
    public Dictionary<long, Attribute> heroAtt;
    public Dictionary<long, Attribute> heroOldAtt;
    public Dictionary<long, Attribute> armyAtt;
    public Dictionary<long, Attribute> armyOldAtt;
    public Dictionary<long, AIType> armyAIType;
    public Dictionary<long, Vector3> heroPosition;
    public Dictionary<long, Vector3> armyPosition;
    public float skillCD;
    public float armyCD;
    public Dictionary<int, bool> skillState;
    public long uId;

    public int armyNum;
    public bool isAuto;
    public int putArmyIndex;
    public int otcSkillCount;
}
