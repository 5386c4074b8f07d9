/*
 * Holds two integers, two strings and a list of RouletteItemMsg entries as tags 1 to 5 of a
 * protobuf-net contract. Scalar and string fields are omitted when they hold their defaults. The
 * list is filled in place because it has no setter.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResRouletteMsg")]
  public partial class ResRouletteMsg : global::ProtoBuf.IExtensible
  {
    public ResRouletteMsg() {}

    /// <summary>
    /// isFree is an int rather than a bool, so any value is accepted; 0 is the default and is not
    /// sent.
    /// </summary>
    private int _isFree = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"isFree", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isFree
    {
      get { return _isFree; }
      set { _isFree = value; }
    }
    private int _rouletteNum = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rouletteNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rouletteNum
    {
      get { return _rouletteNum; }
      set { _rouletteNum = value; }
    }
    /// <summary>
    /// parameter is opaque text to this class; it is stored and sent without being parsed.
    /// </summary>
    private string _parameter = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"parameter", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string parameter
    {
      get { return _parameter; }
      set { _parameter = value; }
    }
    /// <summary>
    /// openTime is also kept as raw text, like the field of the same name in ResOnlineMsg.
    /// </summary>
    private string _openTime = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"openTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string openTime
    {
      get { return _openTime; }
      set { _openTime = value; }
    }
    /// <summary>
    /// Each RouletteItemMsg is written as its own embedded record under tag 5, and an empty list
    /// produces no bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.RouletteItemMsg> _itemMsg = new global::System.Collections.Generic.List<global::selvavel.proto.message.RouletteItemMsg>();
    [global::ProtoBuf.ProtoMember(5, Name=@"itemMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.RouletteItemMsg> itemMsg
    {
      get { return _itemMsg; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
