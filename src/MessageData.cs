/// <summary>
/// 消息头定义
/// </summary>
public class Message_Head
{
    /// <summary>
    /// 消息头
    /// </summary>
    public short HEADER { get; set; }
    /// <summary>
    /// 消息长度
    /// </summary>
    public short Length { get; set; }
    /// <summary>
    /// 校验和
    /// </summary>
    public short CHECK_SUM { get; set; }
    /// <summary>
    /// 服务命令号
    /// </summary>
    public short Command { get; set; }
    /// <summary>
    /// SocketID/ClientSessionId
    /// </summary>
    public int TOID { get; set; }
    /// <summary>
    /// 扩展参数1
    /// </summary>
    public int EXTID1 { get; set; }
    /// <summary>
    /// 扩展参数2
    /// </summary>
    public int EXTID2 { get; set; }
} 

/// <summary>
/// 消息数据结构
/// </summary>
public class MessageData
{
    public Message_Head head { get; set; } //消息头
    /// <summary>
    /// ReceiveMessage wraps body in a MemoryStream, so body must be non-null for any registered
    /// command.
    /// </summary>
    public byte[] body { get; set; } //消息内容
}
