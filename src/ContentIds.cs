// Ids of rows of the game's tables (content texts, config values, atlas/UI/notify names) that
// screens look up by name.

/// <summary>Content-table text ids of the hero collection screen; each name carries its id.</summary>
public static class C_HeroInterface
{
    public const int T_ID_765 = 765;
    public const int T_ID_1375 = 1375;
    public const int T_ID_1478 = 1478;
    public const int T_ID_1483 = 1483;
    public const int T_ID_1484 = 1484;
    public const int T_ID_1485 = 1485;
    public const int T_ID_1486 = 1486;
    public const int T_ID_1487 = 1487;
}

/// <summary>Content-table text ids of the god equipment attribute panel.</summary>
public enum ContentList
{
    AEPrefix = 8101,
    AttrBattleHalo,
    LockLineUp,
    FatalismNum,
    FatalismActive
}

/// <summary>Content-table text ids of the gem hang-up screen.</summary>
public enum DefineContent
{
    DiamondNotEnough = 8201,
    CantNotAddItem,
    CantAddItemMost,
    CantUsingItem,
    UseItemSuccess,
    NotEnoughGemss,
    HaveNoVipGoOn
}

/// <summary>Content-table text ids of the check-in and copter screens.</summary>
public enum E_ContentDS
{
    No_CheckedTimes = 8301,
    No_Checked,
    IS_NO_DIAMOND,
    Retroactive_Times,
    No_Retroactive,
    GetReward_Tips,
    CopterCurrentRank
}

/// <summary>Content-table text ids of the notice prefixes.</summary>
public enum powerTipsEnum
{
    bossTip = 1,
    killTip,
    serverTip,
    chatTip
}

public static class XMLParams
{
    /// <summary>Content-table text ids of the bracketed time formats.</summary>
    public enum StringId
    {
        Brackets_9_2 = 8401,
        Brackets_10,
        Brackets_11
    }
}

/// <summary>Config-table keys; the name is the key.</summary>
public enum e_TableName
{
    needDiamondRetroactive
}

/// <summary>Index into a config row's config_value.</summary>
public enum InterceptTypeEnum
{
    CHECKIN = 0
}

/// <summary>Ids handed to TableCommon for atlas, UI prefab and notify-token names.</summary>
public enum AtlasNameEnum
{
    ATLAS_COMMON = 1,
    ATLAS_ICONBASE,
    ATLAS_EQUIP
}

public enum uiNameEnum
{
    UI_CheckInItem = 1
}

public enum NotifyTokenEnum
{
    CHECKINRESULT = 1
}
