/*
 * Describes one entry in eight optional protobuf-net fields: two strings at numbers 1 and 2, then
 * six ints. It shares names such as gangName, level, menberNum, bossLevel and shopLevel with
 * GangInfoMsg, but the field numbers and wire types differ. Field 1 is a string here and the
 * varint cash there, so bytes written for one class do not decode as the other.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GangSimpleInfoMsg")]
  public partial class GangSimpleInfoMsg : global::ProtoBuf.IExtensible
  {
    public GangSimpleInfoMsg() {}

    private string _presidentName = "";
    /// <summary>
    /// presidentName is written with key (1 &lt;&lt; 3) | 2 = 0x0A, followed by its UTF-8 length
    /// and bytes. An empty or null value writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"presidentName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string presidentName
    {
      get { return _presidentName; }
      set { _presidentName = value; }
    }
    private string _gangName = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gangName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string gangName
    {
      get { return _gangName; }
      set { _gangName = value; }
    }
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _menberNum = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"menberNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int menberNum
    {
      get { return _menberNum; }
      set { _menberNum = value; }
    }
    private int _apply = default(int);
    /// <summary>
    /// apply is a plain int with default 0. The setter passes through whatever value the sender
    /// uses, and 0 cannot be told apart from a field that was not sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"apply", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int apply
    {
      get { return _apply; }
      set { _apply = value; }
    }
    private int _id = default(int);
    /// <summary>
    /// id is number 6 here but 11 in GangInfoMsg, so code copying between the two classes has to
    /// map by property, not by field number.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _bossLevel = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"bossLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int bossLevel
    {
      get { return _bossLevel; }
      set { _bossLevel = value; }
    }
    private int _shopLevel = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"shopLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int shopLevel
    {
      get { return _shopLevel; }
      set { _shopLevel = value; }
    }
    /// <summary>
    /// Stores unknown fields met while reading and creates that store only when createIfMissing is
    /// true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
