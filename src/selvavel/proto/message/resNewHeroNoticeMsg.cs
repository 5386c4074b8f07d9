/*
 * Defines a protobuf-net message with no declared fields: it carries only its type, and any fields
 * it receives are kept in the extension store.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"resNewHeroNoticeMsg")]
  public partial class resNewHeroNoticeMsg : global::ProtoBuf.IExtensible
  {
    public resNewHeroNoticeMsg() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
