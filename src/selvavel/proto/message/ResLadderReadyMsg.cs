/*
 * Ladder ready reply with no declared fields, so it serializes to an empty payload. Only the
 * extension object can hold fields that arrive with tags this contract does not declare.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResLadderReadyMsg")]
  public partial class ResLadderReadyMsg : global::ProtoBuf.IExtensible
  {
    public ResLadderReadyMsg() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
