/// <summary>
/// Item and equipment command codes under another name: the numbers are those of Cmd.
/// </summary>
public class TcpConstant : Cmd
{
}
