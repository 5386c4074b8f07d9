/*
 * Declares reqInputNickNameMsg, a protobuf-net contract pairing a varint integer userId (tag 1)
 * with a string nickName (tag 2). A userId of 0 and an empty nickName are both left out when
 * serializing.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"reqInputNickNameMsg")]
  public partial class reqInputNickNameMsg : global::ProtoBuf.IExtensible
  {
    public reqInputNickNameMsg() {}

    private int _userId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int userId
    {
      get { return _userId; }
      set { _userId = value; }
    }
    /// <summary>
    /// The string is written as its UTF-8 byte length followed by the bytes, so the length prefix
    /// counts bytes, not characters; a two-character name outside ASCII needs more than two bytes.
    /// </summary>
    private string _nickName = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nickName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nickName
    {
      get { return _nickName; }
      set { _nickName = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
