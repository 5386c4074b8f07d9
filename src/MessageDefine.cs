/// <summary>
/// Gang command codes under another name: the numbers are those of Cmd.
/// </summary>
public class MessageDefine : Cmd
{
}
