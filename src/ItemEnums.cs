// Item, equipment and shop codes of the game, as the item/equip tables and the server number them.

/// <summary>page_type of a gem item.</summary>
public static class BAG_TYPE
{
    public const int BAG_TYPE_GEM = 6;
}

/// <summary>Bag pages (item page_type) shown by the mosaic view.</summary>
public enum BagBtnType
{
    Diamond = 6
}

/// <summary>Bag pages, keys of UIManager.m_bagItemTypeDic (item page_type).</summary>
public enum BagItemType
{
    ITEM_TREASURE = 4
}

/// <summary>item page_type.</summary>
public enum ItemPageType
{
    Book = 4
}

public enum GameItemPageType
{
    Other = 4
}

/// <summary>item page_type of the pieces and drawings given as task rewards.</summary>
public enum ItemType
{
    Draw = 6,
    Piece = 7
}

public enum itemTypeEnum
{
    EXP = 6,
    SCRETEBOOK = 7
}

/// <summary>item use_fun.</summary>
public enum ItemUseFun
{
    HeroUpgrade = 6
}

/// <summary>item use_fun of the items that open into something.</summary>
public enum ItemUseFunc
{
    ITEM_OPEN = 2,
    ITEM_OPEN_ENERGY = 4,
    ITEM_OPEN_GIVE_ITEM = 5,
    ITEM_OPEN_GIVE_SCROLL = 7,
    ITEM_OPEN_GIVE_SAOZHUANG = 13
}

/// <summary>use_fun of the gem hang-up items.</summary>
public enum BaseSetGameHangupItemEffectType
{
    None = 0,
    Double = 1
}

/// <summary>use_type of the gem hang-up items.</summary>
public enum BaseSetUseType
{
    StoneProp = 13
}

/// <summary>EquipInfo.type of a bag equipment: 0 in the bag, 1 worn.</summary>
public enum EquipPackType
{
    EquipPackage = 0,
    AddGem = 1
}

public enum BagSubType
{
    Equipment = 0
}

/// <summary>Equipment template type of the seven-rank (god) equipment, drawn with the "s_quality" frames.</summary>
public enum EquipRank
{
    seven = 7
}

public enum EquipItemType
{
    HandSoul = 7
}

public enum EquipFrom
{
    Other = 1
}

public enum FatalismType
{
    Hero = 1,
    Equip = 2
}

public enum CollectionFallType
{
    level = 1,
    star = 2
}

public enum GoodsType
{
    item = 1,
    equip = 2
}

public enum GoodStoreType
{
    diamond = 2
}

public enum ShopType
{
    Handup = 9
}

/// <summary>Kind passed to TcpSend.RequestExchangeGold / RequestFiveChangeGold: 1 gold, 2 chaos, 3 essence.</summary>
public static class MoneyChangeType
{
    public const int ARENE_HUN_DUN = 2;
    public const int ESSENCE = 3;
}

public enum ExchangeGoldType
{
    contynueExchange = 1
}

/// <summary>Kind of a reward entry [id, count, kind]; 1 and 2 are item and equipment.</summary>
public enum ResourcesType
{
    Gold = 3,
    Diamond,
    GuildAttrib,
    MagicStone,
    Essence,
    Meritorious,
    SoulMark,
    Spiritual
}

/// <summary>Task reward resources, as item ids for the reward cells (gold 10000, diamond 20000).</summary>
public enum Property
{
    gold = 10000,
    diamond = 20000,
    honor = 30000,
    magicstone = 40000,
    essence = 50000,
    exp = 60000
}

public static class ToolUtil
{
    /// <summary>Item ids of the resources; gold 10000 and diamond 20000 as elsewhere in the game.</summary>
    public enum GoodIdType
    {
        GoldId = 10000,
        DiamondId = 20000,
        GuildAttrId = 30000,
        MagicStoneId = 40000,
        Essence = 50000,
        ActiveId = 60000,
        SperitualId = 70000
    }
}
