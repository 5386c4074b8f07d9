/*
 * Wraps one GangChatMsg as optional protobuf field 1, the same shape as SyncSendGangChatInfoMsg
 * but with a different nested type.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SyncSendGangChatMsg")]
  public partial class SyncSendGangChatMsg : global::ProtoBuf.IExtensible
  {
    public SyncSendGangChatMsg() {}

    /// <summary>
    /// chat starts null, is written only when set, and stays null when absent from the input.
    /// </summary>
    private global::selvavel.proto.message.GangChatMsg _chat = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chat", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.GangChatMsg chat
    {
      get { return _chat; }
      set { _chat = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
