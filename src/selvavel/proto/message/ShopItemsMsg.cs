/*
 * Wraps a repeated list of ShopItemMsg entries at protobuf-net tag 1, with each entry written as
 * its own length-delimited sub-message.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShopItemsMsg")]
  public partial class ShopItemsMsg : global::ProtoBuf.IExtensible
  {
    public ShopItemsMsg() {}

    /// <summary>
    /// The list is readonly and never null. protobuf-net has no setter to call, so reading adds
    /// entries to this existing list. Reading into an instance that is already in use appends
    /// entries rather than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.ShopItemMsg> _shopItems = new global::System.Collections.Generic.List<global::selvavel.proto.message.ShopItemMsg>();
    [global::ProtoBuf.ProtoMember(1, Name=@"shopItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.ShopItemMsg> shopItems
    {
      get { return _shopItems; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
