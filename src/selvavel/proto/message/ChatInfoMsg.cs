/*
 * Carries a single chat entry as a protobuf-net contract with ten optional fields: sender id and
 * name, vip and type codes, the message text, several int counters and times, and one long
 * endTime. Every field number is below 16, so each tag fits in one byte. A field equal to its
 * DefaultValue is not written, so a receiver cannot tell a zero vip or type from one that was
 * never set.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatInfoMsg")]
  public partial class ChatInfoMsg : global::ProtoBuf.IExtensible
  {
    public ChatInfoMsg() {}

    private int _playerId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private string _playerName = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string playerName
    {
      get { return _playerName; }
      set { _playerName = value; }
    }
    private int _vip = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }
    private int _type = default(int);
    /// <summary>
    /// type and gangLogType are plain ints with no enum or range check. Any value the sender sets,
    /// negatives included, passes through unchanged.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private string _msg = "";
    /// <summary>
    /// msg is sent as length-prefixed UTF-8, and this class places no limit on its length.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string msg
    {
      get { return _msg; }
      set { _msg = value; }
    }
    private int _chatTime = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"chatTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int chatTime
    {
      get { return _chatTime; }
      set { _chatTime = value; }
    }
    private int _num = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private long _endTime = default(long);
    /// <summary>
    /// This is the only 64-bit member. As a TwosComplement varint it takes one byte for values 0 to
    /// 127 and up to ten bytes for large or negative values.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long endTime
    {
      get { return _endTime; }
      set { _endTime = value; }
    }
    private int _gangLogType = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"gangLogType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gangLogType
    {
      get { return _gangLogType; }
      set { _gangLogType = value; }
    }
    private int _waitTime = default(int);
    /// <summary>
    /// waitTime at field 10 has the tag (10 &lt;&lt; 3) | 0 = 80, still a single byte; a field
    /// numbered 16 or above would need two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"waitTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int waitTime
    {
      get { return _waitTime; }
      set { _waitTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
