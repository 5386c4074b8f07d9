/*
 * Pairs an int32 type with one optional GoldStoreMsg, held in the property goodsInfo, as protobuf
 * fields 1 and 2.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SyncGoblinShopGodsMsg")]
  public partial class SyncGoblinShopGodsMsg : global::ProtoBuf.IExtensible
  {
    public SyncGoblinShopGodsMsg() {}

    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// The field's type is GoldStoreMsg although the property is named goodsInfo. The wire carries
    /// only field number 2 and the nested bytes, so the property name can change without affecting
    /// encoded data, but the number cannot. Null is the default and is not written.
    /// </summary>
    private global::selvavel.proto.message.GoldStoreMsg _goodsInfo = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"goodsInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.GoldStoreMsg goodsInfo
    {
      get { return _goodsInfo; }
      set { _goodsInfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
