/// <summary>
/// Named only as the type of CopyItemModel.ItemType in UIDefine.cs; no member of it is read.
/// </summary>
public class ObjType
{
}
