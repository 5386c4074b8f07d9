/*
 * Gathers several shop states into one protobuf-net message under field numbers 1 to 12: four
 * nested messages, four lists, three integers and one string. Nested messages start as null and
 * stay null when their field is missing. Lists start empty and only grow as entries are decoded.
 * Every number from 1 to 12 fits a one-byte tag, so each value costs one byte before its payload.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResStoreMsg")]
  public partial class ResStoreMsg : global::ProtoBuf.IExtensible
  {
    public ResStoreMsg() {}

    /// <summary>
    /// Null by default, so callers must check it before use; protobuf-net writes nothing for a null
    /// value, and a message without field 1 leaves it null after decoding.
    /// </summary>
    private global::selvavel.proto.message.ResGangShopInfoMsg _gangShopInfo = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gangShopInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.ResGangShopInfoMsg gangShopInfo
    {
      get { return _gangShopInfo; }
      set { _gangShopInfo = value; }
    }
    /// <summary>
    /// Zero is not sent; a value of 60 is written as the tag byte 0x10 followed by the single byte
    /// 0x3C.
    /// </summary>
    private int _countDownTime = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"countDownTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int countDownTime
    {
      get { return _countDownTime; }
      set { _countDownTime = value; }
    }
    /// <summary>
    /// Entries are appended in wire order; two entries with the same content are kept as separate
    /// items, since a List does no duplicate check.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.DiamondStoreMsg> _diamondStoreInfo = new global::System.Collections.Generic.List<global::selvavel.proto.message.DiamondStoreMsg>();
    [global::ProtoBuf.ProtoMember(3, Name=@"diamondStoreInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.DiamondStoreMsg> diamondStoreInfo
    {
      get { return _diamondStoreInfo; }
    }
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.GoldStoreMsg> _goldStoreInfo = new global::System.Collections.Generic.List<global::selvavel.proto.message.GoldStoreMsg>();
    [global::ProtoBuf.ProtoMember(4, Name=@"goldStoreInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.GoldStoreMsg> goldStoreInfo
    {
      get { return _goldStoreInfo; }
    }
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.DiscountStoreMsg> _discountStoreMsg = new global::System.Collections.Generic.List<global::selvavel.proto.message.DiscountStoreMsg>();
    [global::ProtoBuf.ProtoMember(5, Name=@"discountStoreMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.DiscountStoreMsg> discountStoreMsg
    {
      get { return _discountStoreMsg; }
    }
    /// <summary>
    /// Sent as length-prefixed text at field 6 with tag byte 0x32; the empty default is not sent,
    /// so a reader gets the same empty string either way.
    /// </summary>
    private string _buyVipShop = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"buyVipShop", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string buyVipShop
    {
      get { return _buyVipShop; }
      set { _buyVipShop = value; }
    }
    /// <summary>
    /// Like gangShopInfo, it stays null unless field 7 arrives; normalLotteryInfo and
    /// tenLotteryInfo are independent, so either, both or neither may be present.
    /// </summary>
    private global::selvavel.proto.message.NormalLotteryMsg _normalLotteryInfo = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"normalLotteryInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.NormalLotteryMsg normalLotteryInfo
    {
      get { return _normalLotteryInfo; }
      set { _normalLotteryInfo = value; }
    }
    private global::selvavel.proto.message.TenLotteryMsg _tenLotteryInfo = null;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"tenLotteryInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.TenLotteryMsg tenLotteryInfo
    {
      get { return _tenLotteryInfo; }
      set { _tenLotteryInfo = value; }
    }
    /// <summary>
    /// Has no setter, so it cannot be swapped for another list; to reset it between uses, call
    /// Clear, because decoding into a reused object only adds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.PurchaseMsg> _purchaseInfo = new global::System.Collections.Generic.List<global::selvavel.proto.message.PurchaseMsg>();
    [global::ProtoBuf.ProtoMember(9, Name=@"purchaseInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.PurchaseMsg> purchaseInfo
    {
      get { return _purchaseInfo; }
    }
    private int _goldFreeTime = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"goldFreeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int goldFreeTime
    {
      get { return _goldFreeTime; }
      set { _goldFreeTime = value; }
    }
    private int _freshenTime = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"freshenTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int freshenTime
    {
      get { return _freshenTime; }
      set { _freshenTime = value; }
    }
    /// <summary>
    /// Field 12 is the highest number here; as a length-delimited message its tag byte is (12
    /// &lt;&lt; 3) | 2 = 98, which is 0x62.
    /// </summary>
    private global::selvavel.proto.message.LotteryInfoMsg _lotteryInfo = null;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"lotteryInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.LotteryInfoMsg lotteryInfo
    {
      get { return _lotteryInfo; }
      set { _lotteryInfo = value; }
    }
    /// <summary>
    /// Holds any fields numbered outside 1 to 12 that arrive on the wire, so they are carried along
    /// rather than dropped.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
