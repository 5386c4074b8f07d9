/*
 * Holds one gang chat entry: the sender as an int and as a name string, a chatTime int, the
 * content text and a receive int. protobuf-net reads and writes it by tag number, leaving out
 * zeros and empty strings.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GangChatInfoMsg")]
  public partial class GangChatInfoMsg : global::ProtoBuf.IExtensible
  {
    public GangChatInfoMsg() {}

    private int _sender = default(int);
    /// <summary>
    /// An int identifier under tag 1, distinct from the name string at tag 4; the class does not
    /// keep the two in step.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sender", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sender
    {
      get { return _sender; }
      set { _sender = value; }
    }
    private int _chatTime = default(int);
    /// <summary>
    /// Held in an int varint, so any timestamp it carries must fit in 32 bits, unlike the long
    /// logoutTime in GangChatMsg.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"chatTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int chatTime
    {
      get { return _chatTime; }
      set { _chatTime = value; }
    }
    private string _content = "";
    /// <summary>
    /// Length-prefixed UTF-8 under key 0x1A; empty content is not sent, and the reader then keeps
    /// the "" set by the initializer.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string content
    {
      get { return _content; }
      set { _content = value; }
    }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _receive = default(int);
    /// <summary>
    /// A raw int with no range check, omitted from the output when it is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"receive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int receive
    {
      get { return _receive; }
      set { _receive = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
