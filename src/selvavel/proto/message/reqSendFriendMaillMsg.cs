/*
 * Declares reqSendFriendMaillMsg, a protobuf-net contract pairing a varint integer receiverId (tag
 * 1) with a string content (tag 2). Each is omitted while it equals its default of 0 or "".
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"reqSendFriendMaillMsg")]
  public partial class reqSendFriendMaillMsg : global::ProtoBuf.IExtensible
  {
    public reqSendFriendMaillMsg() {}

    private int _receiverId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"receiverId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int receiverId
    {
      get { return _receiverId; }
      set { _receiverId = value; }
    }
    /// <summary>
    /// content is prefixed with its UTF-8 byte count as a varint, so content whose encoding exceeds
    /// 127 bytes needs a two-byte length.
    /// </summary>
    private string _content = "";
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
