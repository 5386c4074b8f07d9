/*
 * Describes the activity data message as a protobuf-net contract. Each property maps to a numbered
 * field. Scalars and strings have defaults that are left off the wire, nested activity messages
 * stay null when absent, and repeated fields are get-only lists that reading appends to. Fields
 * the contract doesn't declare are kept in an extension object, so a message that is read and
 * written again doesn't lose them. The class is partial, so other declarations of ActivityDataMsg
 * can add members without changing these.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityDataMsg")]
  public partial class ActivityDataMsg : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net creates instances through this parameterless constructor, so the field
    /// initializers give every received message empty lists and empty strings even when the server
    /// sends none of them.
    /// </summary>
    public ActivityDataMsg() {}

    /// <summary>
    /// TwosComplement writes the int as a plain varint. Small non-negative values take one or two
    /// bytes, while any negative value takes ten.
    /// </summary>
    private int _energyFlag = default(int);
    /// <summary>
    /// With IsRequired false and a DefaultValue of 0, a value of 0 is not written at all and a
    /// reader sees 0 either way, so zero and absent can't be told apart.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"energyFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int energyFlag
    {
      get { return _energyFlag; }
      set { _energyFlag = value; }
    }
    /// <summary>
    /// Strings start as the empty string rather than null, so a received message that omits
    /// energyTime still yields an empty string; the setter itself accepts null.
    /// </summary>
    private string _energyTime = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"energyTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string energyTime
    {
      get { return _energyTime; }
      set { _energyTime = value; }
    }
    private int _energyPrize = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"energyPrize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int energyPrize
    {
      get { return _energyPrize; }
      set { _energyPrize = value; }
    }
    /// <summary>
    /// The field number, not the property name, identifies a field on the wire. daimondPrize stays
    /// field 4 whatever it is called, and changing the number breaks reading data from the other
    /// side.
    /// </summary>
    private int _daimondPrize = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"daimondPrize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int daimondPrize
    {
      get { return _daimondPrize; }
      set { _daimondPrize = value; }
    }
    /// <summary>
    /// firstChargeGift, consumeTime and chargeTime follow the same empty-string default as
    /// energyTime.
    /// </summary>
    private string _firstChargeGift = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"firstChargeGift", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string firstChargeGift
    {
      get { return _firstChargeGift; }
      set { _firstChargeGift = value; }
    }
    /// <summary>
    /// Nested messages start as null, and an omitted field leaves them null, so readers have to
    /// check clearActivityDataMsg and its siblings before using them.
    /// </summary>
    private global::selvavel.proto.message.ClearActivityDataMsg _clearActivityDataMsg = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"clearActivityDataMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.ClearActivityDataMsg clearActivityDataMsg
    {
      get { return _clearActivityDataMsg; }
      set { _clearActivityDataMsg = value; }
    }
    /// <summary>
    /// This repeated field has only a getter. The list is created once, and protobuf-net adds
    /// incoming elements to it, so reading into an instance that already holds data appends to it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _rechargeList = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// Without IsPacked, each element is written with its own tag; for example, three values
    /// produce three tag-value pairs.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, Name=@"rechargeList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> rechargeList
    {
      get { return _rechargeList; }
    }
    private string _consumeTime = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"consumeTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string consumeTime
    {
      get { return _consumeTime; }
      set { _consumeTime = value; }
    }
    /// <summary>
    /// As with rechargeList, an empty consumeList writes nothing, and a reader keeps its own empty
    /// list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _consumeList = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(9, Name=@"consumeList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> consumeList
    {
      get { return _consumeList; }
    }
    private string _chargeTime = "";
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"chargeTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string chargeTime
    {
      get { return _chargeTime; }
      set { _chargeTime = value; }
    }
    /// <summary>
    /// totalChargeList is the third int list; like the others, its getter never returns null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _totalChargeList = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(11, Name=@"totalChargeList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> totalChargeList
    {
      get { return _totalChargeList; }
    }
    /// <summary>
    /// When the same nested message field appears twice on the wire, protobuf merges the second
    /// occurrence into the first rather than replacing it.
    /// </summary>
    private global::selvavel.proto.message.ResRouletteMsg _rouletteData = null;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"rouletteData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.ResRouletteMsg rouletteData
    {
      get { return _rouletteData; }
      set { _rouletteData = value; }
    }
    private global::selvavel.proto.message.ResDailyRechargeMsg _dailyRecharge = null;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"dailyRecharge", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.ResDailyRechargeMsg dailyRecharge
    {
      get { return _dailyRecharge; }
      set { _dailyRecharge = value; }
    }
    private int _sevenChallengeDay = default(int);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"sevenChallengeDay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sevenChallengeDay
    {
      get { return _sevenChallengeDay; }
      set { _sevenChallengeDay = value; }
    }
    /// <summary>
    /// Setting dayRate back to 0 drops it from the next serialized output, since 0 equals its
    /// DefaultValue.
    /// </summary>
    private int _dayRate = default(int);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"dayRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dayRate
    {
      get { return _dayRate; }
      set { _dayRate = value; }
    }
    /// <summary>
    /// Each element is a whole PlayerActivityMsg, written as a length-prefixed entry under field
    /// 16, and the list keeps the order of the wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.PlayerActivityMsg> _challengeActivityList = new global::System.Collections.Generic.List<global::selvavel.proto.message.PlayerActivityMsg>();
    [global::ProtoBuf.ProtoMember(16, Name=@"challengeActivityList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.PlayerActivityMsg> challengeActivityList
    {
      get { return _challengeActivityList; }
    }
    /// <summary>
    /// levelData and funData share the ResFundDataReultMsg type but are separate fields, numbers 17
    /// and 24.
    /// </summary>
    private global::selvavel.proto.message.ResFundDataReultMsg _levelData = null;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"levelData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.ResFundDataReultMsg levelData
    {
      get { return _levelData; }
      set { _levelData = value; }
    }
    /// <summary>
    /// A long with TwosComplement is also a varint, so any value up to 2^63-1 fits, and its
    /// DefaultValue of 0 again keeps a zero off the wire.
    /// </summary>
    private long _exchangeEndTime = default(long);
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"exchangeEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long exchangeEndTime
    {
      get { return _exchangeEndTime; }
      set { _exchangeEndTime = value; }
    }
    /// <summary>
    /// exchangeCondition travels as length-prefixed UTF-8 text; this class does nothing further
    /// with its content.
    /// </summary>
    private string _exchangeCondition = "";
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"exchangeCondition", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string exchangeCondition
    {
      get { return _exchangeCondition; }
      set { _exchangeCondition = value; }
    }
    /// <summary>
    /// exchangeActivityList and soulStoneActList reuse the PlayerActivityMsg element type of
    /// challengeActivityList under their own field numbers, 20 and 22.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.PlayerActivityMsg> _exchangeActivityList = new global::System.Collections.Generic.List<global::selvavel.proto.message.PlayerActivityMsg>();
    [global::ProtoBuf.ProtoMember(20, Name=@"exchangeActivityList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.PlayerActivityMsg> exchangeActivityList
    {
      get { return _exchangeActivityList; }
    }
    /// <summary>
    /// soulStoneMark is a long like exchangeEndTime, so values above the int range keep their full
    /// size.
    /// </summary>
    private long _soulStoneMark = default(long);
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"soulStoneMark", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long soulStoneMark
    {
      get { return _soulStoneMark; }
      set { _soulStoneMark = value; }
    }
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.PlayerActivityMsg> _soulStoneActList = new global::System.Collections.Generic.List<global::selvavel.proto.message.PlayerActivityMsg>();
    [global::ProtoBuf.ProtoMember(22, Name=@"soulStoneActList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.PlayerActivityMsg> soulStoneActList
    {
      get { return _soulStoneActList; }
    }
    private global::selvavel.proto.message.ResSevenListMsg _sevenDays = null;
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"sevenDays", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.ResSevenListMsg sevenDays
    {
      get { return _sevenDays; }
      set { _sevenDays = value; }
    }
    private global::selvavel.proto.message.ResFundDataReultMsg _funData = null;
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"funData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.ResFundDataReultMsg funData
    {
      get { return _funData; }
      set { _funData = value; }
    }
    private global::selvavel.proto.message.ResOnlineMsg _online = null;
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"online", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.ResOnlineMsg online
    {
      get { return _online; }
      set { _online = value; }
    }
    private global::selvavel.proto.message.ResRebateMsg _rebate = null;
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"rebate", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.ResRebateMsg rebate
    {
      get { return _rebate; }
      set { _rebate = value; }
    }
    /// <summary>
    /// The setter stores whatever object it is given, null included, and serialization writes
    /// nothing for a null reference.
    /// </summary>
    private global::selvavel.proto.message.ResMoneyTreeAwardMsg _moneyTree = null;
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"moneyTree", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.ResMoneyTreeAwardMsg moneyTree
    {
      get { return _moneyTree; }
      set { _moneyTree = value; }
    }
    private global::selvavel.proto.message.ResTreasureHouseMsg _treasureHouse = null;
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"treasureHouse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.ResTreasureHouseMsg treasureHouse
    {
      get { return _treasureHouse; }
      set { _treasureHouse = value; }
    }
    private global::selvavel.proto.message.ResSevenRechargeMsg _sevenRechargeMsg = null;
    [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"sevenRechargeMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.ResSevenRechargeMsg sevenRechargeMsg
    {
      get { return _sevenRechargeMsg; }
      set { _sevenRechargeMsg = value; }
    }
    private global::selvavel.proto.message.ResDailyHalfMsg _dailyHalfMsg = null;
    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"dailyHalfMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.ResDailyHalfMsg dailyHalfMsg
    {
      get { return _dailyHalfMsg; }
      set { _dailyHalfMsg = value; }
    }
    private int _todayWeek = default(int);
    [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"todayWeek", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int todayWeek
    {
      get { return _todayWeek; }
      set { _todayWeek = value; }
    }
    private string _todayActivity = "";
    [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"todayActivity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string todayActivity
    {
      get { return _todayActivity; }
      set { _todayActivity = value; }
    }
    private global::selvavel.proto.message.ResOpenBoxMsg _openBoxMsg = null;
    [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"openBoxMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.ResOpenBoxMsg openBoxMsg
    {
      get { return _openBoxMsg; }
      set { _openBoxMsg = value; }
    }
    /// <summary>
    /// backpackMsg is the only repeated field of BackpackDataMsg; an empty list means none were
    /// sent.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.BackpackDataMsg> _backpackMsg = new global::System.Collections.Generic.List<global::selvavel.proto.message.BackpackDataMsg>();
    [global::ProtoBuf.ProtoMember(34, Name=@"backpackMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.BackpackDataMsg> backpackMsg
    {
      get { return _backpackMsg; }
    }
    /// <summary>
    /// ticket is an ordinary optional string; an empty ticket is not sent.
    /// </summary>
    private string _ticket = "";
    [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"ticket", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string ticket
    {
      get { return _ticket; }
      set { _ticket = value; }
    }
    private global::selvavel.proto.message.ResIndianaMsg _indianaMsg = null;
    [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"indianaMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.ResIndianaMsg indianaMsg
    {
      get { return _indianaMsg; }
      set { _indianaMsg = value; }
    }
    private int _vipDailyAwardSign = default(int);
    [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"vipDailyAwardSign", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vipDailyAwardSign
    {
      get { return _vipDailyAwardSign; }
      set { _vipDailyAwardSign = value; }
    }
    private global::selvavel.proto.message.ResDailyDrawMsg _dailyDrawMsg = null;
    [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name=@"dailyDrawMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.ResDailyDrawMsg dailyDrawMsg
    {
      get { return _dailyDrawMsg; }
      set { _dailyDrawMsg = value; }
    }
    /// <summary>
    /// The highest field number here is 39. A new field needs a number not used above, so that
    /// readers without it skip it as unknown.
    /// </summary>
    private global::selvavel.proto.message.NewConsumeDataMsg _newConsumeMsg = null;
    [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name=@"newConsumeMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.NewConsumeDataMsg newConsumeMsg
    {
      get { return _newConsumeMsg; }
      set { _newConsumeMsg = value; }
    }
    /// <summary>
    /// Holds fields this contract doesn't declare. protobuf-net fills it on read and writes it back
    /// on serialize, so extra fields from a newer sender survive a round trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Extensible.GetExtensionObject creates the store in extensionObject only when createIfMissing
    /// is true, so messages without unknown fields never allocate one.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
