/*
 * Carries a single gang id as optional int32 field 1 of a protobuf message.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SyncGangIdMsg")]
  public partial class SyncGangIdMsg : global::ProtoBuf.IExtensible
  {
    public SyncGangIdMsg() {}

    /// <summary>
    /// A gangId of 0 equals the declared default and is omitted on the wire, so decoding an empty
    /// message also yields 0.
    /// </summary>
    private int _gangId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gangId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gangId
    {
      get { return _gangId; }
      set { _gangId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
