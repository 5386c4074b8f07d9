/*
 * Request body with buyIndex and itemId ints at protobuf-net tags 1 and 2.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqDiscountMsg")]
  public partial class ReqDiscountMsg : global::ProtoBuf.IExtensible
  {
    public ReqDiscountMsg() {}

    private int _buyIndex = default(int);
    /// <summary>
    /// A buyIndex of 0 equals the DefaultValue and is not sent, so a receiver reads the missing
    /// field as index 0 anyway.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buyIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buyIndex
    {
      get { return _buyIndex; }
      set { _buyIndex = value; }
    }
    private int _itemId = default(int);
    /// <summary>
    /// itemId is tag 2; a negative value is legal but encodes to ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int itemId
    {
      get { return _itemId; }
      set { _itemId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
