/*
 * An ActivityMarkMsg contract with no declared fields: everything received in it is kept only in
 * the extension object and written back unchanged on serialize.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityMarkMsg")]
  public partial class ActivityMarkMsg : global::ProtoBuf.IExtensible
  {
    public ActivityMarkMsg() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
