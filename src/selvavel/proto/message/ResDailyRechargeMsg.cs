/*
 * Defines a protobuf-net message holding the ints chargeGift, totalNum and numGift, the string
 * openTime, and a repeated list of SevenLoginMsg entries under tag 2. Scalars are skipped when
 * they equal their defaults. The list is written one element per entry and is filled in place when
 * read.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResDailyRechargeMsg")]
  public partial class ResDailyRechargeMsg : global::ProtoBuf.IExtensible
  {
    public ResDailyRechargeMsg() {}

    private int _chargeGift = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chargeGift", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int chargeGift
    {
      get { return _chargeGift; }
      set { _chargeGift = value; }
    }
    /// <summary>
    /// The list is readonly and has no setter, so protobuf-net adds decoded SevenLoginMsg items to
    /// this same instance, and callers fill it through Add rather than replacing it. An empty list
    /// writes nothing, and merging into an existing object appends rather than replaces.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.SevenLoginMsg> _sevenList = new global::System.Collections.Generic.List<global::selvavel.proto.message.SevenLoginMsg>();
    [global::ProtoBuf.ProtoMember(2, Name=@"sevenList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.SevenLoginMsg> sevenList
    {
      get { return _sevenList; }
    }
    /// <summary>
    /// openTime is kept as text. This class does no parsing, so its format is whatever the sender
    /// puts in.
    /// </summary>
    private string _openTime = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"openTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string openTime
    {
      get { return _openTime; }
      set { _openTime = value; }
    }
    private int _totalNum = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"totalNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int totalNum
    {
      get { return _totalNum; }
      set { _totalNum = value; }
    }
    private int _numGift = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"numGift", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int numGift
    {
      get { return _numGift; }
      set { _numGift = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
