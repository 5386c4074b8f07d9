/*
 * Request body carrying one index int as protobuf-net tag 1.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqDiscountRefreshMsg")]
  public partial class ReqDiscountRefreshMsg : global::ProtoBuf.IExtensible
  {
    public ReqDiscountRefreshMsg() {}

    private int _index = default(int);
    /// <summary>
    /// index reads back as 0 both when sent as 0 and when absent, since 0 is the DefaultValue and
    /// is skipped.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    /// <summary>
    /// Keeps unrecognised fields across a round trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
