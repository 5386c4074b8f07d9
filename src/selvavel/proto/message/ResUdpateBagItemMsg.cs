/*
 * Carries a list of BagItemMsg entries at protobuf-net field 1 and one integer, canOneKey, at
 * field 2.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResUdpateBagItemMsg")]
  public partial class ResUdpateBagItemMsg : global::ProtoBuf.IExtensible
  {
    public ResUdpateBagItemMsg() {}

    /// <summary>
    /// Decoding adds entries to this existing list in wire order; the list is never null, so an
    /// empty reply gives an empty list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.BagItemMsg> _bagItemList = new global::System.Collections.Generic.List<global::selvavel.proto.message.BagItemMsg>();
    [global::ProtoBuf.ProtoMember(1, Name=@"bagItemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.BagItemMsg> bagItemList
    {
      get { return _bagItemList; }
    }
    /// <summary>
    /// Zero is the default and is not written, so a reader sees zero both when the sender set zero
    /// and when the field was left out.
    /// </summary>
    private int _canOneKey = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"canOneKey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int canOneKey
    {
      get { return _canOneKey; }
      set { _canOneKey = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
