/*
 * Declares reqChatMsg, a protobuf-net contract holding a varint integer type (tag 1), a string msg
 * (tag 2) and a varint integer toPlayerId (tag 3). Fields equal to their declared defaults, 0 or
 * the empty string, are omitted when serializing.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"reqChatMsg")]
  public partial class reqChatMsg : global::ProtoBuf.IExtensible
  {
    public reqChatMsg() {}

    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// msg starts as the empty string rather than null, so a message read without tag 2 leaves ""
    /// here. The value "hi" is encoded as 12 02 68 69: the tag byte, the length, then the UTF-8
    /// bytes.
    /// </summary>
    private string _msg = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string msg
    {
      get { return _msg; }
      set { _msg = value; }
    }
    /// <summary>
    /// A negative toPlayerId is accepted by the int type but, under TwosComplement, costs ten bytes
    /// on the wire.
    /// </summary>
    private int _toPlayerId = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"toPlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int toPlayerId
    {
      get { return _toPlayerId; }
      set { _toPlayerId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
