/*
 * Mixes string and int fields in one protobuf message: name and icon are length-delimited strings
 * under tags 1 and 5, and lv, integral and playerId are varints under tags 2 to 4. Strings start
 * as empty rather than null. Both strings and ints are skipped on write while they equal their
 * declared defaults.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LadderRankInfoMsg")]
  public partial class LadderRankInfoMsg : global::ProtoBuf.IExtensible
  {
    public LadderRankInfoMsg() {}

    /// <summary>
    /// An empty name is the default, so it produces no bytes. A name such as "ab" is written as key
    /// 0x0A, then length 2, then the two UTF-8 bytes.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _lv = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lv
    {
      get { return _lv; }
      set { _lv = value; }
    }
    private int _integral = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"integral", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int integral
    {
      get { return _integral; }
      set { _integral = value; }
    }
    private int _playerId = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    /// <summary>
    /// The tag, not the order of the properties, decides where this string is read from.
    /// </summary>
    private string _icon = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
