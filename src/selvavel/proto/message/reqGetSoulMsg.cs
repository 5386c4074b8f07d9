/*
 * Declares reqGetSoulMsg, a protobuf-net contract holding one optional varint integer, rate, under
 * tag 1, not written while rate is 0.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"reqGetSoulMsg")]
  public partial class reqGetSoulMsg : global::ProtoBuf.IExtensible
  {
    public reqGetSoulMsg() {}

    private int _rate = default(int);
    /// <summary>
    /// Negative rates are legal for the int type but take ten bytes each under TwosComplement
    /// encoding.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rate
    {
      get { return _rate; }
      set { _rate = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
