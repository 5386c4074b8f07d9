/// <summary>
/// Named only as the type of MailDatas.ib in UIDefine.cs; no member of it is read.
/// </summary>
public class ItemBag
{
}
