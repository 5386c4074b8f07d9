/// <summary>
/// Named only as the type of LangDBPack.records in UIDefine.cs; no member of it is read.
/// </summary>
public class DataRecord
{
}
