/*
 * Carries four optional integers, signType, signId, itemNum and result, under protobuf-net field
 * numbers 1 to 4. Each is written as a varint only when it is not zero. A reply with every field
 * at zero therefore serializes to no bytes at all, and a reader cannot tell a sent zero from a
 * missing field.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResSignMsg")]
  public partial class ResSignMsg : global::ProtoBuf.IExtensible
  {
    public ResSignMsg() {}

    private int _signType = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"signType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int signType
    {
      get { return _signType; }
      set { _signType = value; }
    }
    private int _signId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"signId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int signId
    {
      get { return _signId; }
      set { _signId = value; }
    }
    private int _itemNum = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"itemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int itemNum
    {
      get { return _itemNum; }
      set { _itemNum = value; }
    }
    /// <summary>
    /// Field 4 means a result of 1 goes out as the tag byte 0x20 followed by 0x01; a negative value
    /// grows to ten bytes because TwosComplement sign-extends it to 64 bits.
    /// </summary>
    private int _result = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
