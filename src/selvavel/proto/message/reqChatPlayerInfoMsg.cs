/*
 * Declares reqChatPlayerInfoMsg, a protobuf-net contract with one optional varint integer,
 * chatPlayerId, under tag 1, omitted from the output while it is 0.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"reqChatPlayerInfoMsg")]
  public partial class reqChatPlayerInfoMsg : global::ProtoBuf.IExtensible
  {
    public reqChatPlayerInfoMsg() {}

    private int _chatPlayerId = default(int);
    /// <summary>
    /// Because 0 is never written, a reader cannot tell an explicit 0 from an absent field; both
    /// come back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chatPlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int chatPlayerId
    {
      get { return _chatPlayerId; }
      set { _chatPlayerId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
