/*
 * Request body carrying a repeated list of CasinoAwardDataMsg entries, each serialized as a nested
 * protobuf-net message under tag 1.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqCasionBaseDataMsg")]
  public partial class ReqCasionBaseDataMsg : global::ProtoBuf.IExtensible
  {
    public ReqCasionBaseDataMsg() {}

    /// <summary>
    /// The list is created once and exposed without a setter, so callers add entries to it instead
    /// of replacing it; on deserialization protobuf-net appends into this same instance, and an
    /// empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.CasinoAwardDataMsg> _casinoAwardMsg = new global::System.Collections.Generic.List<global::selvavel.proto.message.CasinoAwardDataMsg>();
    [global::ProtoBuf.ProtoMember(1, Name=@"casinoAwardMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.CasinoAwardDataMsg> casinoAwardMsg
    {
      get { return _casinoAwardMsg; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
