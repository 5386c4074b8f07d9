/*
 * Defines a protobuf-net message holding the ints shopLevel and overTime, with a repeated list of
 * GangGoodInfoMsg entries between them at tag 2. Scalars equal to 0 are left out, and the list is
 * filled in place on read.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResGangShopInfoMsg")]
  public partial class ResGangShopInfoMsg : global::ProtoBuf.IExtensible
  {
    public ResGangShopInfoMsg() {}

    private int _shopLevel = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"shopLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int shopLevel
    {
      get { return _shopLevel; }
      set { _shopLevel = value; }
    }
    /// <summary>
    /// Each GangGoodInfoMsg is written as its own length-prefixed sub-message under tag 2, so an
    /// empty list adds no bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.GangGoodInfoMsg> _goodInfos = new global::System.Collections.Generic.List<global::selvavel.proto.message.GangGoodInfoMsg>();
    [global::ProtoBuf.ProtoMember(2, Name=@"goodInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.GangGoodInfoMsg> goodInfos
    {
      get { return _goodInfos; }
    }
    /// <summary>
    /// overTime is a plain int with no unit or conversion applied here. Its default is 0, and a 0
    /// is not sent.
    /// </summary>
    private int _overTime = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"overTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int overTime
    {
      get { return _overTime; }
      set { _overTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
