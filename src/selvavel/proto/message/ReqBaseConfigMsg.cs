/*
 * Sends one playerId as optional protocol buffer field 1, with the same shape and tag as the other
 * single-playerId messages in this namespace.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqBaseConfigMsg")]
  public partial class ReqBaseConfigMsg : global::ProtoBuf.IExtensible
  {
    public ReqBaseConfigMsg() {}

    private int _playerId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    /// <summary>
    /// Lazily created store for unrecognised fields, filled during deserialization and emitted
    /// again on serialization.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
