/*
 * Defines a protobuf-net message with one optional int, sign, under tag 1, skipped on the wire
 * when it is 0.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResFalseFirstChargeMsg")]
  public partial class ResFalseFirstChargeMsg : global::ProtoBuf.IExtensible
  {
    public ResFalseFirstChargeMsg() {}

    /// <summary>
    /// Because the format is TwosComplement, a negative sign costs ten bytes on the wire, 1 costs
    /// one byte, and 0 costs none.
    /// </summary>
    private int _sign = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sign", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sign
    {
      get { return _sign; }
      set { _sign = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
