// Battle and replay codes of the game, numbered as the server and the skill tables send them.

public enum AttackMode
{
    Long = 2
}

/// <summary>find_mode of a skill: 1 a circle round the target, 2 an area in front.</summary>
public enum SkillFindingMode
{
    Circle = 1,
    Rect = 2
}

public enum SkillBuffType
{
    useful = 1
}

/// <summary>hurt_type of a skill.</summary>
public enum TargetType
{
    toEinemy = 1,
    toMaster = 2,
    toBoth = 3
}

/// <summary>Side of a ladder battle.</summary>
public enum MyPlayer
{
    Left = 1,
    Right = 2
}

public enum FightModelType
{
    Wall = 3
}

/// <summary>Defender status that sends a unit onto its rebirth path.</summary>
public enum BattleBuffType
{
    bbt_skill = 7
}

public enum BattleSkillPlanStatus
{
    rebirth = 7
}

/// <summary>Kinds of recorded arena-tour actions, the same numbers as the cases of ArenaTourData.RunAction.</summary>
public enum BattleActionType
{
    Move = 1,
    Attack = 2,
    MoveBack = 3,
    LadderArmy = 4,
    LadderSettle = 5,
    OtcSkill = 6,
    Replication = 7,
    OtcWall = 8,
    BuffDeath = 9
}

public enum BattleOtcSkillAttackType
{
    OtcSkillAttackType = 1
}

/// <summary>Result of a ladder settle: 2 and 3 win, 4 loses.</summary>
public enum BattleResult
{
    Victory = 2,
    CountDown = 3,
    Defeated = 4
}

public enum ArenaAction
{
    AAction_QUERY_MY_PVP = 1,
    AAction_RESET_PLAYER = 2,
    AAction_RESET_RANKING = 3
}

/// <summary>Tournament rounds (currentType 1..4: 16, 8, 4, 2 players); the last is the final.</summary>
public enum ArenaTourType
{
    select = 1,
    champion = 4
}
