/*
 * Carries a single string, order, as a length-delimited UTF-8 field under tag 1; an empty or null
 * order is not written, so the receiver reads back an empty string in both cases.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqOrderMsg")]
  public partial class ReqOrderMsg : global::ProtoBuf.IExtensible
  {
    public ReqOrderMsg() {}

    private string _order = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"order", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string order
    {
      get { return _order; }
      set { _order = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
