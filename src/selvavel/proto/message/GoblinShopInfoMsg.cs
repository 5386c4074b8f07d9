/*
 * Holds a closeTime int and a repeated list of GoldStoreMsg entries as protobuf-net fields 1 and
 * 2.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GoblinShopInfoMsg")]
  public partial class GoblinShopInfoMsg : global::ProtoBuf.IExtensible
  {
    public GoblinShopInfoMsg() {}

    private int _closeTime = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"closeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int closeTime
    {
      get { return _closeTime; }
      set { _closeTime = value; }
    }
    /// <summary>
    /// The list is created once and exposed only through a getter, so protobuf-net adds decoded
    /// items to this same instance. It is never null, and reading into an object that already has
    /// items appends to them instead of replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.GoldStoreMsg> _goods = new global::System.Collections.Generic.List<global::selvavel.proto.message.GoldStoreMsg>();
    /// <summary>
    /// Each element is written as its own length-prefixed field-2 entry in list order, and an empty
    /// list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"goods", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.GoldStoreMsg> goods
    {
      get { return _goods; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
