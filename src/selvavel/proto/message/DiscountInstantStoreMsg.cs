/*
 * Wraps a repeated list of DiscountStoreMsg entries under field 1 as a protobuf-net contract and
 * adds nothing else.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DiscountInstantStoreMsg")]
  public partial class DiscountInstantStoreMsg : global::ProtoBuf.IExtensible
  {
    public DiscountInstantStoreMsg() {}

    /// <summary>
    /// The list is never null and has no setter, and an empty list produces an empty message. Each
    /// entry is written length-prefixed in list order, and decoding keeps that order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.DiscountStoreMsg> _discount = new global::System.Collections.Generic.List<global::selvavel.proto.message.DiscountStoreMsg>();
    [global::ProtoBuf.ProtoMember(1, Name=@"discount", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.DiscountStoreMsg> discount
    {
      get { return _discount; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
