/*
 * Bundles a repeated list of MailInfo under tag 1. Each element is written as its own
 * length-delimited submessage, and reading appends entries to the readonly list, which is never
 * replaced and so is never null.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MailLoginMsg")]
  public partial class MailLoginMsg : global::ProtoBuf.IExtensible
  {
    public MailLoginMsg() {}

    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.MailInfo> _mailInfo = new global::System.Collections.Generic.List<global::selvavel.proto.message.MailInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"mailInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.MailInfo> mailInfo
    {
      // Callers fill the list with Add, since it has no setter.
      get { return _mailInfo; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
