/// <summary>
/// Named only as the type of MailDatas.aw in UIDefine.cs; no member of it is read.
/// </summary>
public class AwardDetail
{
}
