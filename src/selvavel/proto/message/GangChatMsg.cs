/*
 * Summarises one chat partner in a gang chat list: head, name, level, logoutTime, id, mesNum and
 * vip. protobuf-net writes the strings as length-prefixed UTF-8 and the numbers as varints,
 * skipping each field that equals its default. Because logoutTime is a long while the other
 * numbers are ints, each is sized on the wire by its own value, not by its declared type.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GangChatMsg")]
  public partial class GangChatMsg : global::ProtoBuf.IExtensible
  {
    public GangChatMsg() {}

    private string _head = "";
    /// <summary>
    /// A string, defaulting to "" and sent only when non-empty under key (1&lt;&lt;3)|2 = 0x0A.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"head", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string head
    {
      get { return _head; }
      set { _head = value; }
    }
    private string _targetPlayerName = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"targetPlayerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string targetPlayerName
    {
      get { return _targetPlayerName; }
      set { _targetPlayerName = value; }
    }
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private long _logoutTime = default(long);
    /// <summary>
    /// A 64-bit varint, so a value of 0 is omitted and reads back as 0; a large positive value such
    /// as 1,000,000,000,000 takes six bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"logoutTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long logoutTime
    {
      get { return _logoutTime; }
      set { _logoutTime = value; }
    }
    private int _targetPlayerId = default(int);
    /// <summary>
    /// Tag 5 key is (5&lt;&lt;3)|0 = 0x28; this id travels alongside targetPlayerName at tag 2, and
    /// the class keeps no link between them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"targetPlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int targetPlayerId
    {
      get { return _targetPlayerId; }
      set { _targetPlayerId = value; }
    }
    private int _mesNum = default(int);
    /// <summary>
    /// An int count with no bounds check; a negative value would still encode, taking ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"mesNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mesNum
    {
      get { return _mesNum; }
      set { _mesNum = value; }
    }
    private int _vip = default(int);
    /// <summary>
    /// Same varint int as the vip fields in other messages; zero is left out of the output.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
