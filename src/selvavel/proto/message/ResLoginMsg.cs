/*
 * Login reply that delivers a player's starting state in one message. It holds repeated lists for
 * heroes, otcSkills, armies, instances, tasks, charges, chapters and armyTrains, a nested
 * PlayerMsg and DiamonNeedMsg, and a long run of int flags and counters up to tag 38. The lists
 * are pre-allocated and never null, while the two nested messages start null and stay null unless
 * their tags arrive. Scalars default to zero or "" and protobuf-net omits any field at its
 * default, so absence and zero look the same everywhere. A new field must take an unused tag, the
 * next free one being 39.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResLoginMsg")]
  public partial class ResLoginMsg : global::ProtoBuf.IExtensible
  {
    public ResLoginMsg() {}

    /// <summary>
    /// Never null. Each HeroInfoMsg is its own tag-1 entry, and deserializing into a reused
    /// instance appends after the heroes already there.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.HeroInfoMsg> _heroInfoList = new global::System.Collections.Generic.List<global::selvavel.proto.message.HeroInfoMsg>();
    [global::ProtoBuf.ProtoMember(1, Name=@"heroInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.HeroInfoMsg> heroInfoList
    {
      get { return _heroInfoList; }
    }
    /// <summary>
    /// otcSkills holds SkillInfoMsg elements, while the ladder match reply uses LadderOtcSkillMsg
    /// for its otcSkill list. The two element types are separate and not interchangeable.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.SkillInfoMsg> _otcSkills = new global::System.Collections.Generic.List<global::selvavel.proto.message.SkillInfoMsg>();
    [global::ProtoBuf.ProtoMember(2, Name=@"otcSkills", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.SkillInfoMsg> otcSkills
    {
      get { return _otcSkills; }
    }
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.ArmyInfoMsg> _armyInfoList = new global::System.Collections.Generic.List<global::selvavel.proto.message.ArmyInfoMsg>();
    [global::ProtoBuf.ProtoMember(3, Name=@"armyInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.ArmyInfoMsg> armyInfoList
    {
      get { return _armyInfoList; }
    }
    /// <summary>
    /// instanceInfoList and taskList follow the same read-only list rule: an empty list is not
    /// written and reads back as an empty list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.InstanceMsg> _instanceInfoList = new global::System.Collections.Generic.List<global::selvavel.proto.message.InstanceMsg>();
    [global::ProtoBuf.ProtoMember(4, Name=@"instanceInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.InstanceMsg> instanceInfoList
    {
      get { return _instanceInfoList; }
    }
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.TaskInfoMsg> _taskList = new global::System.Collections.Generic.List<global::selvavel.proto.message.TaskInfoMsg>();
    [global::ProtoBuf.ProtoMember(5, Name=@"taskList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.TaskInfoMsg> taskList
    {
      get { return _taskList; }
    }
    /// <summary>
    /// A single string at tag 6, not a list. protobuf-net only moves the text, so any format inside
    /// it is opaque to this contract.
    /// </summary>
    private string _recruitAwardInfos = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"recruitAwardInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string recruitAwardInfos
    {
      get { return _recruitAwardInfos; }
      set { _recruitAwardInfos = value; }
    }
    /// <summary>
    /// chargeList, chapterList and armyTrains are further pre-allocated repeated fields at tags 7
    /// to 9, each appended in wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.ChargeInfoMsg> _chargeList = new global::System.Collections.Generic.List<global::selvavel.proto.message.ChargeInfoMsg>();
    [global::ProtoBuf.ProtoMember(7, Name=@"chargeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.ChargeInfoMsg> chargeList
    {
      get { return _chargeList; }
    }
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.ChapterStarInfoMsg> _chapterList = new global::System.Collections.Generic.List<global::selvavel.proto.message.ChapterStarInfoMsg>();
    [global::ProtoBuf.ProtoMember(8, Name=@"chapterList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.ChapterStarInfoMsg> chapterList
    {
      get { return _chapterList; }
    }
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.ArmyTrainInfoMsg> _armyTrains = new global::System.Collections.Generic.List<global::selvavel.proto.message.ArmyTrainInfoMsg>();
    [global::ProtoBuf.ProtoMember(9, Name=@"armyTrains", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.ArmyTrainInfoMsg> armyTrains
    {
      get { return _armyTrains; }
    }
    /// <summary>
    /// codUrl is a plain string defaulting to "", and protobuf-net does not check its content.
    /// </summary>
    private string _codUrl = "";
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"codUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string codUrl
    {
      get { return _codUrl; }
      set { _codUrl = value; }
    }
    private int _codeAwardNum = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"codeAwardNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int codeAwardNum
    {
      get { return _codeAwardNum; }
      set { _codeAwardNum = value; }
    }
    /// <summary>
    /// isEvaluation is an int rather than a bool, so the wire keeps whatever number the sender
    /// chose, not just 0 or 1.
    /// </summary>
    private int _isEvaluation = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"isEvaluation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isEvaluation
    {
      get { return _isEvaluation; }
      set { _isEvaluation = value; }
    }
    /// <summary>
    /// Null by default, so code reading playerInfo must handle the case where tag 13 was not sent.
    /// </summary>
    private global::selvavel.proto.message.PlayerMsg _playerInfo = null;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"playerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.PlayerMsg playerInfo
    {
      get { return _playerInfo; }
      set { _playerInfo = value; }
    }
    /// <summary>
    /// freeMoneyLottery and freeDiamondLottery are floats written FixedSize, four bytes each,
    /// unlike the varint ints around them. A value of 0.0f is omitted entirely.
    /// </summary>
    private float _freeMoneyLottery = default(float);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"freeMoneyLottery", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float freeMoneyLottery
    {
      get { return _freeMoneyLottery; }
      set { _freeMoneyLottery = value; }
    }
    private float _freeDiamondLottery = default(float);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"freeDiamondLottery", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float freeDiamondLottery
    {
      get { return _freeDiamondLottery; }
      set { _freeDiamondLottery = value; }
    }
    /// <summary>
    /// gainTime is a 32-bit int with a maximum of 2147483647, so a larger value cannot be carried
    /// in this field.
    /// </summary>
    private int _gainTime = default(int);
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"gainTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gainTime
    {
      get { return _gainTime; }
      set { _gainTime = value; }
    }
    private int _isEnterLadder = default(int);
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"isEnterLadder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isEnterLadder
    {
      get { return _isEnterLadder; }
      set { _isEnterLadder = value; }
    }
    /// <summary>
    /// freeEneygy1 and freeEneygy2 sit at tags 18 and 19 with identical encoding, so only their tag
    /// numbers tell them apart on the wire.
    /// </summary>
    private int _freeEneygy1 = default(int);
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"freeEneygy1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int freeEneygy1
    {
      get { return _freeEneygy1; }
      set { _freeEneygy1 = value; }
    }
    private int _freeEneygy2 = default(int);
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"freeEneygy2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int freeEneygy2
    {
      get { return _freeEneygy2; }
      set { _freeEneygy2 = value; }
    }
    /// <summary>
    /// lotteryDiamond and lotteryMoney are at tags 20 and 25, not next to each other, because tags
    /// here follow declaration order rather than grouping related fields.
    /// </summary>
    private int _lotteryDiamond = default(int);
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"lotteryDiamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lotteryDiamond
    {
      get { return _lotteryDiamond; }
      set { _lotteryDiamond = value; }
    }
    /// <summary>
    /// isOpenCharge, like the other is-prefixed members, is an int flag whose zero value is both
    /// the default and the omitted value.
    /// </summary>
    private int _isOpenCharge = default(int);
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"isOpenCharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isOpenCharge
    {
      get { return _isOpenCharge; }
      set { _isOpenCharge = value; }
    }
    private int _worldTreeLevel = default(int);
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"worldTreeLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int worldTreeLevel
    {
      get { return _worldTreeLevel; }
      set { _worldTreeLevel = value; }
    }
    /// <summary>
    /// ladderState and pvpState are separate ints at tags 23 and 24. The contract gives their
    /// values no meaning, and they pass through unchanged.
    /// </summary>
    private int _ladderState = default(int);
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"ladderState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ladderState
    {
      get { return _ladderState; }
      set { _ladderState = value; }
    }
    private int _pvpState = default(int);
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"pvpState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pvpState
    {
      get { return _pvpState; }
      set { _pvpState = value; }
    }
    private int _lotteryMoney = default(int);
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"lotteryMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lotteryMoney
    {
      get { return _lotteryMoney; }
      set { _lotteryMoney = value; }
    }
    /// <summary>
    /// A gangId of 0 is left off the wire, so a reader cannot tell a zero id from one that was
    /// never sent.
    /// </summary>
    private int _gangId = default(int);
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"gangId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gangId
    {
      get { return _gangId; }
      set { _gangId = value; }
    }
    /// <summary>
    /// alertName is an int despite its name, encoded as a varint like the fields around it.
    /// </summary>
    private int _alertName = default(int);
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"alertName", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int alertName
    {
      get { return _alertName; }
      set { _alertName = value; }
    }
    /// <summary>
    /// bingPhone, isTourist and bindIc at tags 28 to 30 are ints, and a negative value in any of
    /// them costs ten bytes as a two's complement varint.
    /// </summary>
    private int _bingPhone = default(int);
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"bingPhone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int bingPhone
    {
      get { return _bingPhone; }
      set { _bingPhone = value; }
    }
    private int _isTourist = default(int);
    [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"isTourist", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isTourist
    {
      get { return _isTourist; }
      set { _isTourist = value; }
    }
    private int _bindIc = default(int);
    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"bindIc", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int bindIc
    {
      get { return _bindIc; }
      set { _bindIc = value; }
    }
    /// <summary>
    /// age is an int defaulting to 0, so an unsent age and an age of 0 read back the same.
    /// </summary>
    private int _age = default(int);
    [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"age", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int age
    {
      get { return _age; }
      set { _age = value; }
    }
    /// <summary>
    /// online is a varint int at tag 32, omitted on write when it is zero.
    /// </summary>
    private int _online = default(int);
    [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"online", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int online
    {
      get { return _online; }
      set { _online = value; }
    }
    private int _skillBookPoint = default(int);
    [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"skillBookPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int skillBookPoint
    {
      get { return _skillBookPoint; }
      set { _skillBookPoint = value; }
    }
    /// <summary>
    /// Null until tag 34 arrives. Unlike the lists, a missing nested message gives null, not an
    /// empty object.
    /// </summary>
    private global::selvavel.proto.message.DiamonNeedMsg _diamonNeed = null;
    [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"diamonNeed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.DiamonNeedMsg diamonNeed
    {
      get { return _diamonNeed; }
      set { _diamonNeed = value; }
    }
    /// <summary>
    /// exploreHeardId is an int at tag 35, left off the wire when it is zero.
    /// </summary>
    private int _exploreHeardId = default(int);
    [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"exploreHeardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int exploreHeardId
    {
      get { return _exploreHeardId; }
      set { _exploreHeardId = value; }
    }
    /// <summary>
    /// falseFirstChargeMark and falseFirstCharge are distinct ints at tags 36 and 37. Swapping
    /// their tag numbers would silently exchange their values with any peer that keeps the current
    /// numbering.
    /// </summary>
    private int _falseFirstChargeMark = default(int);
    [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"falseFirstChargeMark", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int falseFirstChargeMark
    {
      get { return _falseFirstChargeMark; }
      set { _falseFirstChargeMark = value; }
    }
    private int _falseFirstCharge = default(int);
    [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"falseFirstCharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int falseFirstCharge
    {
      get { return _falseFirstCharge; }
      set { _falseFirstCharge = value; }
    }
    /// <summary>
    /// webPay holds the highest tag, 38, so the next field added should use 39.
    /// </summary>
    private int _webPay = default(int);
    [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name=@"webPay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int webPay
    {
      get { return _webPay; }
      set { _webPay = value; }
    }
    /// <summary>
    /// Created when first needed to store fields whose tags this contract does not declare, so a
    /// login reply carrying extra fields can be re-serialized without losing them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
