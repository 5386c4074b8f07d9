/*
 * Request body carrying one string, codeId, as protobuf-net tag 1.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqCodeAwerdMsg")]
  public partial class ReqCodeAwerdMsg : global::ProtoBuf.IExtensible
  {
    public ReqCodeAwerdMsg() {}

    private string _codeId = "";
    /// <summary>
    /// Written as length-prefixed UTF-8; an empty string matches the DefaultValue and is skipped,
    /// so the receiver sees empty both when unset and when blank.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"codeId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string codeId
    {
      get { return _codeId; }
      set { _codeId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
