/*
 * Holds one optional integer, resetIsFirst, as tag 1 of a protobuf-net contract.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResResetCopterMsg")]
  public partial class ResResetCopterMsg : global::ProtoBuf.IExtensible
  {
    public ResResetCopterMsg() {}

    /// <summary>
    /// Any int is accepted, not only 0 or 1. 0 is the default and is not written, so only nonzero
    /// values reach the wire.
    /// </summary>
    private int _resetIsFirst = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"resetIsFirst", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int resetIsFirst
    {
      get { return _resetIsFirst; }
      set { _resetIsFirst = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
