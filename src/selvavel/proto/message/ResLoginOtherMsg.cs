/*
 * Carries one text field, notifyMsg, as tag 1 of a protobuf-net contract. Its empty-string default
 * means a message holding "" writes no bytes for it, and tags this contract does not know are kept
 * through the extension object rather than dropped.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResLoginOtherMsg")]
  public partial class ResLoginOtherMsg : global::ProtoBuf.IExtensible
  {
    public ResLoginOtherMsg() {}

    private string _notifyMsg = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"notifyMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string notifyMsg
    {
      get { return _notifyMsg; }
      set { _notifyMsg = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
