/*
 * Wraps one nested GangInfoMsg as optional field 1 of a protobuf message.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SyncGangInfoMsg")]
  public partial class SyncGangInfoMsg : global::ProtoBuf.IExtensible
  {
    public SyncGangInfoMsg() {}

    /// <summary>
    /// Starts as null. A null gangInfo is not written, and decoding a message without field 1
    /// leaves it null, so readers must check for null before use.
    /// </summary>
    private global::selvavel.proto.message.GangInfoMsg _gangInfo = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gangInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.GangInfoMsg gangInfo
    {
      get { return _gangInfo; }
      set { _gangInfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
