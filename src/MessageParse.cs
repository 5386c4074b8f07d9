using System.IO;
using ProtoBuf.Meta;

/// <summary>
/// 消息打包/解包: 20字节消息头(Message_Head, 大端) + protobuf 消息体
/// Length counts the whole frame (head and body); CHECK_SUM is the 16-bit sum of the body bytes.
/// </summary>
public static class MessageParse
{
    /// <summary>
    /// 打包: msg 可以是任何 protobuf 对象(也可以是 List), 用运行时模型序列化
    /// </summary>
    public static byte[] Parse(object msg, int cmd, int head, int ext1, int ext2)
    {
        byte[] body;
        using (MemoryStream ms = new MemoryStream())
        {
            if (msg != null)
                RuntimeTypeModel.Default.Serialize(ms, msg);
            body = ms.ToArray();
        }
        byte[] bytes = new byte[MessageConst.HEADER_LENGTH + body.Length];
        WriteShort(bytes, 0, MessageConst.HEADER);
        WriteShort(bytes, 2, bytes.Length);
        WriteShort(bytes, 4, CheckSum(body));
        WriteShort(bytes, 6, cmd);
        WriteInt(bytes, 8, head);
        WriteInt(bytes, 12, ext1);
        WriteInt(bytes, 16, ext2);
        body.CopyTo(bytes, MessageConst.HEADER_LENGTH);
        return bytes;
    }

    /// <summary>
    /// 加密(异或, 原地): only the body, so the head stays readable; applied twice it restores the frame
    /// </summary>
    public static void Encrypt(byte[] bytes)
    {
        byte[] key = MessageConst.KEY;
        for (int i = MessageConst.HEADER_LENGTH; i < bytes.Length; i++)
        {
            bytes[i] ^= key[(i - MessageConst.HEADER_LENGTH) % key.Length];
        }
    }

    /// <summary>
    /// 读取一条完整消息; returns null when the stream ends, throws on a broken frame
    /// </summary>
    public static MessageData Read(Stream stream)
    {
        byte[] headBytes = new byte[MessageConst.HEADER_LENGTH];
        if (!ReadFull(stream, headBytes))
            return null;
        Message_Head head = new Message_Head();
        head.HEADER = ReadShort(headBytes, 0);
        head.Length = ReadShort(headBytes, 2);
        head.CHECK_SUM = ReadShort(headBytes, 4);
        head.Command = ReadShort(headBytes, 6);
        head.TOID = ReadInt(headBytes, 8);
        head.EXTID1 = ReadInt(headBytes, 12);
        head.EXTID2 = ReadInt(headBytes, 16);
        int length = (ushort)head.Length;
        if (head.HEADER != MessageConst.HEADER || length < MessageConst.HEADER_LENGTH)
            throw new IOException("bad message head");
        byte[] body = new byte[length - MessageConst.HEADER_LENGTH];
        if (!ReadFull(stream, body))
            throw new EndOfStreamException();
        MessageData data = new MessageData();
        data.head = head;
        data.body = body;
        return data;
    }

    static bool ReadFull(Stream stream, byte[] buf)
    {
        int got = 0;
        while (got < buf.Length)
        {
            int n = stream.Read(buf, got, buf.Length - got);
            if (n <= 0)
            {
                if (got == 0)
                    return false;
                throw new EndOfStreamException();
            }
            got += n;
        }
        return true;
    }

    static int CheckSum(byte[] body)
    {
        int sum = 0;
        for (int i = 0; i < body.Length; i++)
            sum += body[i];
        return sum;
    }

    static void WriteShort(byte[] b, int offset, int value)
    {
        b[offset] = (byte)(value >> 8);
        b[offset + 1] = (byte)value;
    }

    static void WriteInt(byte[] b, int offset, int value)
    {
        b[offset] = (byte)(value >> 24);
        b[offset + 1] = (byte)(value >> 16);
        b[offset + 2] = (byte)(value >> 8);
        b[offset + 3] = (byte)value;
    }

    static short ReadShort(byte[] b, int offset)
    {
        return (short)((b[offset] << 8) | b[offset + 1]);
    }

    static int ReadInt(byte[] b, int offset)
    {
        return (b[offset] << 24) | (b[offset + 1] << 16) | (b[offset + 2] << 8) | b[offset + 3];
    }
}

/// <summary>
/// 泛型反序列化: the form LadderServer calls on the model, ser.Deserialize&lt;T&gt;(m, msg)
/// </summary>
public static class TypeModelExtensions
{
    public static T Deserialize<T>(this TypeModel model, Stream source, T value)
    {
        return (T)model.Deserialize(source, value, typeof(T));
    }
}
