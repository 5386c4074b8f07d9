/*
 * Empty reply contract with no declared fields, so it serializes to zero bytes and its arrival
 * alone is the signal. Any fields a peer sends anyway are kept in the extension object.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResInlayStoneMsg")]
  public partial class ResInlayStoneMsg : global::ProtoBuf.IExtensible
  {
    public ResInlayStoneMsg() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
