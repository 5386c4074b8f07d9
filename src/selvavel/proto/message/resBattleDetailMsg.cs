/*
 * Declares resBattleDetailMsg, a protobuf-net contract of eleven scalar fields and two repeated
 * message lists under tags 1 to 13. The integers are varints and teamName is a length-prefixed
 * string; each scalar is skipped while it equals 0 or "". battleLogs holds BfBattleLogMsg entries
 * and heroInfos holds BfHeroInfoMsg entries, each element written as its own nested,
 * length-prefixed message. Reading fills an instance made by the parameterless constructor and
 * appends list elements to the existing lists.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"resBattleDetailMsg")]
  public partial class resBattleDetailMsg : global::ProtoBuf.IExtensible
  {
    public resBattleDetailMsg() {}

    /// <summary>
    /// isPromotion is an int rather than a bool, and only nonzero values reach the wire.
    /// </summary>
    private int _isPromotion = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"isPromotion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isPromotion
    {
      get { return _isPromotion; }
      set { _isPromotion = value; }
    }
    private int _battlefieldType = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"battlefieldType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int battlefieldType
    {
      get { return _battlefieldType; }
      set { _battlefieldType = value; }
    }
    private int _winNum = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"winNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int winNum
    {
      get { return _winNum; }
      set { _winNum = value; }
    }
    private int _rank = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    private int _factionType = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"factionType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int factionType
    {
      get { return _factionType; }
      set { _factionType = value; }
    }
    /// <summary>
    /// teamName starts as "" and is written at tag 6 as 32, a byte length, then the UTF-8 bytes.
    /// </summary>
    private string _teamName = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"teamName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string teamName
    {
      get { return _teamName; }
      set { _teamName = value; }
    }
    private int _totalPower = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"totalPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int totalPower
    {
      get { return _totalPower; }
      set { _totalPower = value; }
    }
    /// <summary>
    /// Each BfBattleLogMsg is written under tag 8 as 42, its byte length, then its own encoded
    /// fields, and an empty list writes nothing. The readonly list is appended to when reading, so
    /// merging into an already used instance keeps the earlier entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.BfBattleLogMsg> _battleLogs = new global::System.Collections.Generic.List<global::selvavel.proto.message.BfBattleLogMsg>();
    [global::ProtoBuf.ProtoMember(8, Name=@"battleLogs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.BfBattleLogMsg> battleLogs
    {
      get { return _battleLogs; }
    }
    /// <summary>
    /// heroInfos follows the same rule at tag 9, with tag byte 4A, and the elements keep their wire
    /// order in the list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.BfHeroInfoMsg> _heroInfos = new global::System.Collections.Generic.List<global::selvavel.proto.message.BfHeroInfoMsg>();
    [global::ProtoBuf.ProtoMember(9, Name=@"heroInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.BfHeroInfoMsg> heroInfos
    {
      get { return _heroInfos; }
    }
    /// <summary>
    /// Tags 10 to 13 come after the two lists, so their tag bytes are 50, 58, 60 and 68. Each is
    /// still one byte because every tag up to 15 fits in a single byte.
    /// </summary>
    private int _promotionBattleTimes = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"promotionBattleTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int promotionBattleTimes
    {
      get { return _promotionBattleTimes; }
      set { _promotionBattleTimes = value; }
    }
    private int _finalsBattleTimes = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"finalsBattleTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int finalsBattleTimes
    {
      get { return _finalsBattleTimes; }
      set { _finalsBattleTimes = value; }
    }
    /// <summary>
    /// Example: myTeamSize = 5 and targetTeamSize = 3 add 60 05 68 03 to the encoding; either one
    /// at 0 adds nothing.
    /// </summary>
    private int _myTeamSize = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"myTeamSize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int myTeamSize
    {
      get { return _myTeamSize; }
      set { _myTeamSize = value; }
    }
    private int _targetTeamSize = default(int);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"targetTeamSize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int targetTeamSize
    {
      get { return _targetTeamSize; }
      set { _targetTeamSize = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
