/*
 * Carries seven int32 protobuf-net fields, id, itemId, itemType, itemQuality, needVIP, itemNum and
 * isSign, at tags 1 to 7. Every field uses varint encoding and is omitted while zero. A message
 * with only id set to 3 serializes to two bytes: the tag byte for field 1, then the value 3.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SignMsg")]
  public partial class SignMsg : global::ProtoBuf.IExtensible
  {
    public SignMsg() {}

    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _itemId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int itemId
    {
      get { return _itemId; }
      set { _itemId = value; }
    }
    private int _itemType = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"itemType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int itemType
    {
      get { return _itemType; }
      set { _itemType = value; }
    }
    private int _itemQuality = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"itemQuality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int itemQuality
    {
      get { return _itemQuality; }
      set { _itemQuality = value; }
    }
    /// <summary>
    /// needVIP follows the same rule as the other ints: zero and an absent tag 5 read back
    /// identically.
    /// </summary>
    private int _needVIP = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"needVIP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int needVIP
    {
      get { return _needVIP; }
      set { _needVIP = value; }
    }
    private int _itemNum = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"itemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int itemNum
    {
      get { return _itemNum; }
      set { _itemNum = value; }
    }
    /// <summary>
    /// isSign is a plain int32, not a bool, so any value can be sent. Only zero is dropped from the
    /// output.
    /// </summary>
    private int _isSign = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"isSign", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isSign
    {
      get { return _isSign; }
      set { _isSign = value; }
    }
    /// <summary>
    /// Unknown tags found while reading are stored here and written back out. Data from peers that
    /// send added fields is therefore not lost when this message is passed on.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
