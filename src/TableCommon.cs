/// <summary>
/// Names behind the check-in screen's ids: atlas keys of GameManager.AtlasDictionary, UI prefab
/// names and NotifyManager event names.
/// </summary>
public static class TableCommon
{
    public static string GetStringFromAtlasDictionary(int id)
    {
        switch ((AtlasNameEnum)id)
        {
            case AtlasNameEnum.ATLAS_COMMON:
                return "Atlas_Common";
            case AtlasNameEnum.ATLAS_ICONBASE:
                return "Atlas_IconAtlas";
            case AtlasNameEnum.ATLAS_EQUIP:
                return "Atlas_EquipAtlas";
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// The prefab carries the enum member's name.
    /// </summary>
    public static string GetStringFromUIName(int id)
    {
        return ((uiNameEnum)id).ToString();
    }

    public static string GetStringFromNotifyToken(int id)
    {
        switch ((NotifyTokenEnum)id)
        {
            case NotifyTokenEnum.CHECKINRESULT:
                // SystemServer raises the check-in result under this name.
                return "CheckInResult";
            default:
                return string.Empty;
        }
    }
}
