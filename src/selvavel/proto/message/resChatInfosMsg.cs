/*
 * Declares resChatInfosMsg, a protobuf-net contract whose only field is a repeated ChatInfoMsg
 * list, chatInfos, under tag 1.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"resChatInfosMsg")]
  public partial class resChatInfosMsg : global::ProtoBuf.IExtensible
  {
    public resChatInfosMsg() {}

    /// <summary>
    /// Each ChatInfoMsg is written as 0A, its byte length, then its fields. An empty list yields an
    /// empty message, and reading appends to this readonly list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.ChatInfoMsg> _chatInfos = new global::System.Collections.Generic.List<global::selvavel.proto.message.ChatInfoMsg>();
    [global::ProtoBuf.ProtoMember(1, Name=@"chatInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.ChatInfoMsg> chatInfos
    {
      get { return _chatInfos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
