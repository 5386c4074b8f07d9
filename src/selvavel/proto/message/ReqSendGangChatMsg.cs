/*
 * Carries a target player id and a text content under protobuf-net tags 1 and 2. The integer is a
 * varint omitted when zero, and the string is length-delimited UTF-8 omitted when empty.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqSendGangChatMsg")]
  public partial class ReqSendGangChatMsg : global::ProtoBuf.IExtensible
  {
    public ReqSendGangChatMsg() {}

    private int _targetPlayerId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"targetPlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int targetPlayerId
    {
      get { return _targetPlayerId; }
      set { _targetPlayerId = value; }
    }
    private string _content = "";
    /// <summary>
    /// No length limit is applied, so the encoded size grows with the text; a null content writes
    /// nothing and arrives as an empty string.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string content
    {
      get { return _content; }
      set { _content = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
