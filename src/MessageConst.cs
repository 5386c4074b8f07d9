/// <summary>
/// Holds shared protocol constants and mutable static settings: header marker and length, client id
/// and timeout.
/// </summary>
internal class MessageConst
{
    public static byte[] KEY = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

    /// <summary>
    /// 消息头为 0x71 0xAB
    /// </summary>
    public const short HEADER = 29099;
    public const int HEADER_LENGTH = 20;
    public static int ClientId = 0;
    public static int TimeOut = 50000;
}
