/*
 * Request body with four ints, itemUid, equipUid, type and isDiamond, at protobuf-net tags 1 to 4;
 * every field is optional and defaults to 0, so an all-zero message serializes to no bytes at all.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqCompoundItemMsg")]
  public partial class ReqCompoundItemMsg : global::ProtoBuf.IExtensible
  {
    public ReqCompoundItemMsg() {}

    private int _itemUid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int itemUid
    {
      get { return _itemUid; }
      set { _itemUid = value; }
    }
    private int _equipUid = default(int);
    /// <summary>
    /// equipUid is tag 2; a zero here is indistinguishable on the wire from leaving it unset.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"equipUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int equipUid
    {
      get { return _equipUid; }
      set { _equipUid = value; }
    }
    private int _type = default(int);
    /// <summary>
    /// type takes any int; nothing here restricts its range.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _isDiamond = default(int);
    /// <summary>
    /// isDiamond is an int, not a bool; 1 costs one byte after the tag, and 0 is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"isDiamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isDiamond
    {
      get { return _isDiamond; }
      set { _isDiamond = value; }
    }
    /// <summary>
    /// Lazily holds unknown fields so that a rewrite keeps them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
