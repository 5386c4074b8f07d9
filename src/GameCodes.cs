// Small codes of the game's screens: guide paths, request kinds, states the server sends as ints.

/// <summary>Copter entry condition, CopterInfo.condition.</summary>
public static class ACTIVITY_CONDITION_REQ
{
    public const int ROLE_LELEL = 1;
    public const int ROLE_FIGHT = 2;
}

public static class ConstanceKey
{
    public const int COMMEN_ZERO = 0;
    public const int COMMEN_ONE = 1;
}

/// <summary>Tab of the recharge screen (RechargeView.SetEnterTaget).</summary>
public static class RechargeViewTarget
{
    public const int MONEYTREE = 0;
}

public enum FUNCTION_TYPE
{
    VIP_RECHARGE = 0
}

/// <summary>Kind of rank asked with TcpSend.ReqRankInfo, one per tab of the rank screen.</summary>
public enum RankGoodsType
{
    Level = 1,
    Fight,
    Stage,
    ZXKF_NorCopter,
    Arena,
    LF9Copter
}

public static class RankType
{
    public const int LadderRank = 7;
}

/// <summary>Second argument of MyTool.TimeFormat.</summary>
public static class supperType
{
    public const int MINUTE = 3;
}

public static class TimeFormatType
{
    public const int Time_Format_TYPE_2 = 2;
}

/// <summary>RecordNoviceProcess.type: the guide moves on to its next step.</summary>
public static class RecordState
{
    public const int NEXTSTEP = 1;
}

/// <summary>GameManager.TeamRoomState after a team battle: 1 ready, 2 won, 3 given up, 4 won the round.</summary>
public static class TeamType
{
    public const int READY = 1;
    public const int WINR = 2;
    public const int LOSTR = 3;
    public const int WINNING = 4;
}

/// <summary>Guide paths and steps.</summary>
public enum GUIDE_PATH
{
    BUY_FUBEN_PASS_TIME = 12,
    BUY_TIME = 13
}

public enum Paths
{
    Download = 20
}

public enum GuideBaseStepIndex
{
    SpecialBase4 = 4,
    SpecialBase7 = 7
}

public enum OpenType
{
    GemHangup = 1
}

/// <summary>InstacneInfo.state: 1 the newest stage, 2 passed.</summary>
public enum InstanceState
{
    Done = 2,
    Passed = 2
}

public enum MailType
{
    PVP = 1,
    GANG = 2
}

public enum TipType
{
    ServerTip = 1,
    BossTip,
    WorldBossKillTip,
    ChatTip
}

public enum Daily
{
    Norm = 1
}

public enum TaskConditionType
{
    ChallengeVictory = 2
}

public enum HeroHalosChangeType
{
    HeroHalosActive = 1,
    HeroHalosChange = 2
}

public enum HeroLevelType
{
    HERO_LEVEL_TYPE_NO = 0,
    HERO_LEVEL_TYPE = 1
}

public enum HeroLevelAllType
{
    HERO_LEVEL_ALLTYPE_NO = 0,
    HERO_LEVEL_ALL_TYPE = 1
}

public enum HeroMessageType
{
    Camp = 3
}

/// <summary>HeroInfo/ArmyInfo.inLine.</summary>
public enum LineUpPos
{
    INLINE = 1
}

/// <summary>HeroInfo/ArmyInfo.useType: 0 free, 1 relic defence, 2 relic attack.</summary>
public enum SoldierType
{
    USEDEFAULT = 0,
    RELICDEF = 1,
    RELICATT = 2
}

public enum SkillState
{
    SKILL_POINT = 1
}

public enum OperatingConfig
{
    CHECKIN_BUKAO = 2
}
