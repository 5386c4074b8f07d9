/*
 * Describes one gang applicant by nickName, playerId, level, power and vip as a protobuf message.
 * The four ints are varints and the name a length-prefixed UTF-8 string; protobuf-net omits any
 * field equal to its default, so zero numbers and an empty name cost no bytes.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GangApplyInfoMsg")]
  public partial class GangApplyInfoMsg : global::ProtoBuf.IExtensible
  {
    public GangApplyInfoMsg() {}

    private string _nickName = "";
    /// <summary>
    /// Written under key (1&lt;&lt;3)|2 = 0x0A followed by a byte-length prefix, so a name made
    /// only of multi-byte UTF-8 characters needs more bytes than its character count.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nickName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nickName
    {
      get { return _nickName; }
      set { _nickName = value; }
    }
    private int _playerId = default(int);
    /// <summary>
    /// A varint with key 0x10; playerId 0 is never written and therefore reads back the same as a
    /// missing field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _power = default(int);
    /// <summary>
    /// An int, so a power above int.MaxValue cannot be carried; values 128 and up already need two
    /// varint bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int power
    {
      get { return _power; }
      set { _power = value; }
    }
    private int _vip = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
