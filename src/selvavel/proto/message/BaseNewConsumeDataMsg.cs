/*
 * Describes one row with an integer id and needDiamond and four string fields, awards,
 * lotteryDiamond, stageMin and stageMax, for protobuf-net. Every field is independent and falls
 * back to 0 or the empty string when absent.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BaseNewConsumeDataMsg")]
  public partial class BaseNewConsumeDataMsg : global::ProtoBuf.IExtensible
  {
    public BaseNewConsumeDataMsg() {}

    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// needDiamond is numeric while lotteryDiamond is a string. For example, a needDiamond of 1000
    /// encodes as the key 0x10 plus two varint bytes, three bytes in all.
    /// </summary>
    private int _needDiamond = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"needDiamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int needDiamond
    {
      get { return _needDiamond; }
      set { _needDiamond = value; }
    }
    private string _awards = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string awards
    {
      get { return _awards; }
      set { _awards = value; }
    }
    private string _lotteryDiamond = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lotteryDiamond", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string lotteryDiamond
    {
      get { return _lotteryDiamond; }
      set { _lotteryDiamond = value; }
    }
    /// <summary>
    /// stageMin and stageMax are strings, so the serializer never compares them or checks that the
    /// minimum is not above the maximum. Any numeric use needs parsing by the caller.
    /// </summary>
    private string _stageMin = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"stageMin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string stageMin
    {
      get { return _stageMin; }
      set { _stageMin = value; }
    }
    private string _stageMax = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"stageMax", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string stageMax
    {
      get { return _stageMax; }
      set { _stageMax = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
