/*
 * Defines a reply that protobuf-net fills with three integers, two strings and a list of
 * SevenLoginMsg entries. The scalars use field numbers 1 to 5 and the list uses 6. Only these
 * numbers identify values on the wire, so renaming a property changes nothing there, while
 * renumbering breaks agreement with the other side. Zero integers and empty strings are not sent,
 * so a reader cannot tell an absent field from a default one.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResSevenListMsg")]
  public partial class ResSevenListMsg : global::ProtoBuf.IExtensible
  {
    public ResSevenListMsg() {}

    private int _loginNum = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"loginNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int loginNum
    {
      get { return _loginNum; }
      set { _loginNum = value; }
    }
    /// <summary>
    /// Starts as the empty string rather than null, so code reading a message without field 2 can
    /// use it without a null check; the setter does not stop null being assigned.
    /// </summary>
    private string _openTime = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"openTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string openTime
    {
      get { return _openTime; }
      set { _openTime = value; }
    }
    private int _loginGiftStatus = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"loginGiftStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int loginGiftStatus
    {
      get { return _loginGiftStatus; }
      set { _loginGiftStatus = value; }
    }
    /// <summary>
    /// Encoded as a plain varint: 300 becomes the tag byte 0x20 followed by the two bytes 0xAC
    /// 0x02, while any negative value takes ten bytes.
    /// </summary>
    private int _buyGiftCountDown = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"buyGiftCountDown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buyGiftCountDown
    {
      get { return _buyGiftCountDown; }
      set { _buyGiftCountDown = value; }
    }
    private string _sevenGift = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"sevenGift", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string sevenGift
    {
      get { return _sevenGift; }
      set { _sevenGift = value; }
    }
    /// <summary>
    /// A read-only reference with no setter: protobuf-net adds each decoded SevenLoginMsg to this
    /// same list in wire order. Decoding into an object that already holds entries therefore
    /// appends rather than replaces. An empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.SevenLoginMsg> _sevenList = new global::System.Collections.Generic.List<global::selvavel.proto.message.SevenLoginMsg>();
    [global::ProtoBuf.ProtoMember(6, Name=@"sevenList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.SevenLoginMsg> sevenList
    {
      get { return _sevenList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
