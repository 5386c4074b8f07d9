/*
 * Groups an optional nested TenLotteryMsg, two lists of ResRewardMsg named rewardMsg and extras,
 * and an integer lotteryType as tags 1 to 4 of a protobuf-net contract. The lists and the nested
 * message are encoded as embedded messages.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResRewardListMsg")]
  public partial class ResRewardListMsg : global::ProtoBuf.IExtensible
  {
    public ResRewardListMsg() {}

    /// <summary>
    /// Stays null until it is set or read from input, and a null value writes nothing for tag 1.
    /// </summary>
    private global::selvavel.proto.message.TenLotteryMsg _tenLotteryMsg = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tenLotteryMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.TenLotteryMsg tenLotteryMsg
    {
      get { return _tenLotteryMsg; }
      set { _tenLotteryMsg = value; }
    }
    /// <summary>
    /// rewardMsg and extras share an element type but travel under different tags, 2 and 3, so a
    /// reader keeps them apart. Both lists are read-only and filled in place, and repeated reads
    /// append to them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.ResRewardMsg> _rewardMsg = new global::System.Collections.Generic.List<global::selvavel.proto.message.ResRewardMsg>();
    [global::ProtoBuf.ProtoMember(2, Name=@"rewardMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.ResRewardMsg> rewardMsg
    {
      get { return _rewardMsg; }
    }
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.ResRewardMsg> _extras = new global::System.Collections.Generic.List<global::selvavel.proto.message.ResRewardMsg>();
    [global::ProtoBuf.ProtoMember(3, Name=@"extras", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.ResRewardMsg> extras
    {
      get { return _extras; }
    }
    /// <summary>
    /// This lotteryType is separate from the lotteryType inside each ResRewardMsg, and nothing here
    /// keeps the two equal.
    /// </summary>
    private int _lotteryType = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lotteryType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lotteryType
    {
      get { return _lotteryType; }
      set { _lotteryType = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
