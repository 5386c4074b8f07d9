/*
 * Wraps one GangChatInfoMsg as optional protobuf field 1.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SyncSendGangChatInfoMsg")]
  public partial class SyncSendGangChatInfoMsg : global::ProtoBuf.IExtensible
  {
    public SyncSendGangChatInfoMsg() {}

    /// <summary>
    /// Null by default and left out when null. A message decoded without field 1 keeps chatInfo
    /// null, so callers must check before reading it.
    /// </summary>
    private global::selvavel.proto.message.GangChatInfoMsg _chatInfo = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chatInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.GangChatInfoMsg chatInfo
    {
      get { return _chatInfo; }
      set { _chatInfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
