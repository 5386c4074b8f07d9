/*
 * Holds eleven optional values, eight ints and three strings, that protobuf-net writes and reads
 * as one message, each public property backed by a private field and tagged with its field number
 * from 1 to 11. Serializing reads the getters and deserializing calls the setters, with no checks
 * in between. Fields in the input whose numbers this class does not declare go to extensionObject
 * through the IExtensible hook, so reading a message and writing it again keeps them.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GangInfoMsg")]
  public partial class GangInfoMsg : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net calls this parameterless constructor before it fills properties from the
    /// stream, so any field missing from the input keeps its initializer value of 0 or the empty
    /// string.
    /// </summary>
    public GangInfoMsg() {}

    private int _cash = default(int);
    /// <summary>
    /// Only the number 1 reaches the wire, not the name, so changing or reusing it breaks decoding
    /// for a peer that uses the other numbering. TwosComplement writes a plain varint: cash = 300
    /// goes out as key 0x08 followed by 0xAC 0x02, while any negative value takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cash", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cash
    {
      get { return _cash; }
      set { _cash = value; }
    }
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _bossLevel = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"bossLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int bossLevel
    {
      get { return _bossLevel; }
      set { _bossLevel = value; }
    }
    private int _shopLevel = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"shopLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int shopLevel
    {
      get { return _shopLevel; }
      set { _shopLevel = value; }
    }
    private int _practiceLevel = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"practiceLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int practiceLevel
    {
      get { return _practiceLevel; }
      set { _practiceLevel = value; }
    }
    private string _gangName = "";
    /// <summary>
    /// Strings are length-delimited (wire type 2), so field 6 starts with the key (6 &lt;&lt; 3) |
    /// 2 = 0x32, then the UTF-8 byte length, then the bytes. An empty gangName matches the default
    /// and is not written, and neither is a null assigned through the setter.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"gangName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string gangName
    {
      get { return _gangName; }
      set { _gangName = value; }
    }
    private string _presidentName = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"presidentName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string presidentName
    {
      get { return _presidentName; }
      set { _presidentName = value; }
    }
    private int _menberNum = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"menberNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int menberNum
    {
      get { return _menberNum; }
      set { _menberNum = value; }
    }
    private int _rankScore = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"rankScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rankScore
    {
      get { return _rankScore; }
      set { _rankScore = value; }
    }
    private string _notice = "";
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string notice
    {
      get { return _notice; }
      set { _notice = value; }
    }
    private int _id = default(int);
    /// <summary>
    /// At 11, id has the highest number in this contract. A new field needs a number not used here,
    /// because the same number with another type would be decoded wrongly.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Starts null and is created only when protobuf-net calls with createIfMissing set, which
    /// happens when the reader meets an undeclared field number.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
