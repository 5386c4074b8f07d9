/*
 * Declares protobuf-net message contracts. They are plain property bags, and their attributes tell
 * the serializer each field's number, wire encoding and default. The types nest: ResMineShow
 * carries one GoldMineInfo and a repeated list of them, one PlayerMineInfo and a repeated
 * ActivityMineral list, while the other types stand alone or hold one nested message or list. No
 * member runs logic; protobuf-net reads and writes the backing fields through the public
 * properties, fills list properties in place, and keeps unrecognised field numbers in each type's
 * extension object so a read-and-rewrite does not drop them. Wire compatibility depends on the
 * field numbers, not the property names.
 */
namespace selvavel.proto.message
{
  /// <summary>
  /// ProtoContract and ProtoContractAttribute, used by the later classes, name the same attribute,
  /// and the Name given here is the message name protobuf-net reports for this contract.
  /// Serializable is separate from protobuf-net and only marks the type for .NET formatters that
  /// work on private fields.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResMineShow")]
  public class ResMineShow : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net needs this parameterless constructor to create the instance before it assigns
    /// decoded fields; any field absent from the bytes keeps the initialiser value on its backing
    /// field.
    /// </summary>
    public ResMineShow() {}
    
    /// <summary>
    /// A nested message field where null means absent: with DefaultValue null, a null reference is
    /// not written, and decoding bytes without field 1 leaves it null, so code must check for null
    /// before using it.
    /// </summary>
    private GoldMineInfo _selfMineInfo = null;
    /// <summary>
    /// A message-typed field with DataFormat.Default is written as a length-delimited record: key
    /// (1&lt;&lt;3)|2 = 10, then the byte length of the encoded GoldMineInfo, then those bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"selfMineInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GoldMineInfo selfMineInfo
    {
      get { return _selfMineInfo; }
      set { _selfMineInfo = value; }
    }
    /// <summary>
    /// A long in TwosComplement format is written as a plain varint. A non-negative 1000 needs two
    /// bytes, but any negative value takes ten because the sign bits fill the whole 64-bit width.
    /// </summary>
    private long _sysCurTime = default(long);
    /// <summary>
    /// IsRequired = false together with DefaultValue lets protobuf-net leave the field out when it
    /// holds 0. A reader that finds no field 2 keeps the same 0 from the initialiser, so an
    /// explicit 0 and a missing field decode the same way.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sysCurTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long sysCurTime
    {
      get { return _sysCurTime; }
      set { _sysCurTime = value; }
    }
    /// <summary>
    /// A repeated field held in a readonly list that is created once per instance. With no setter,
    /// deserialization appends decoded items to this same list, so merging into an instance that
    /// already holds items adds to them rather than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GoldMineInfo> _mineList = new global::System.Collections.Generic.List<GoldMineInfo>();
    /// <summary>
    /// With no DefaultValue on a list, an empty list writes nothing. Each GoldMineInfo element
    /// becomes its own field-3 record with key (3&lt;&lt;3)|2 = 26, and the list order is kept on
    /// the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"mineList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GoldMineInfo> mineList
    {
      get { return _mineList; }
    }
  

    /// <summary>
    /// Field 4 holds a PlayerMineInfo, which has a different shape from the GoldMineInfo in fields
    /// 1 and 3 and its own numbering: mineKey is field 6 there and field 1 in GoldMineInfo.
    /// </summary>
    private PlayerMineInfo _mineInfo = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"mineInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PlayerMineInfo mineInfo
    {
      get { return _mineInfo; }
      set { _mineInfo = value; }
    }
    /// <summary>
    /// Fields 5 to 7 are separate ints with default 0; a 0 in any of them is not written, so it
    /// cannot be told apart from the field being absent.
    /// </summary>
    private int _punishLv = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"punishLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int punishLv
    {
      get { return _punishLv; }
      set { _punishLv = value; }
    }
    /// <summary>
    /// Written as a varint like its neighbours; a value such as 50 fits in one byte after the
    /// one-byte key (6&lt;&lt;3)|0 = 48.
    /// </summary>
    private int _punishPercent = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"punishPercent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int punishPercent
    {
      get { return _punishPercent; }
      set { _punishPercent = value; }
    }
    /// <summary>
    /// A 32-bit int, not a long like sysCurTime, so it is limited to the int range; a negative
    /// value is sign-extended and takes ten bytes on the wire.
    /// </summary>
    private int _punishTime = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"punishTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int punishTime
    {
      get { return _punishTime; }
      set { _punishTime = value; }
    }
    /// <summary>
    /// Strings are written as length-delimited UTF-8. The initialiser and the DefaultValue are both
    /// the empty string, so an empty value stays off the wire and a reader gets that initialiser
    /// back rather than null.
    /// </summary>
    private string _activityTime = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"activityTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string activityTime
    {
      get { return _activityTime; }
      set { _activityTime = value; }
    }
    /// <summary>
    /// A second repeated list, filled in place like mineList. Each ActivityMineral is written as a
    /// field-9 record with key (9&lt;&lt;3)|2 = 74.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ActivityMineral> _mineralList = new global::System.Collections.Generic.List<ActivityMineral>();
    [global::ProtoBuf.ProtoMember(9, Name=@"mineralList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ActivityMineral> mineralList
    {
      get { return _mineralList; }
    }
  

    /// <summary>
    /// A nested ResGoblinInfoMsg that follows the same rule as the other message fields: written
    /// only when not null, and left null by the reader when field 10 is absent.
    /// </summary>
    private ResGoblinInfoMsg _goblinInfo = null;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"goblinInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ResGoblinInfoMsg goblinInfo
    {
      get { return _goblinInfo; }
      set { _goblinInfo = value; }
    }
    /// <summary>
    /// Field 11 is the highest number in this class. Keys for field numbers up to 15 fit in one
    /// byte, so new fields 12 to 15 would cost no extra key bytes; 16 and above need two.
    /// </summary>
    private int _levelAlert = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"levelAlert", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int levelAlert
    {
      get { return _levelAlert; }
      set { _levelAlert = value; }
    }
    /// <summary>
    /// Stores the raw data of any field numbers this class does not declare, so a message with
    /// extra fields can be decoded and written back without losing them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Implemented explicitly, so it is reachable only through an IExtensible reference.
    /// Extensible.GetExtensionObject returns the stored object and creates and stores one through
    /// the ref argument only when createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two optional ints, both 0 by default. An instance with both at 0 encodes to zero bytes, yet
  /// inside mineralList it still appears as a zero-length field-9 record, so the element count
  /// survives the round trip.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"ActivityMineral")]
  public class ActivityMineral : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Needed by protobuf-net to build each list element before it assigns mineId and mineMineral.
    /// </summary>
    public ActivityMineral() {}
    
    private int _mineId = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"mineId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mineId
    {
      get { return _mineId; }
      set { _mineId = value; }
    }
    /// <summary>
    /// Field 2 is independent of mineId; a value of 300 encodes as key 0x10 followed by the varint
    /// bytes 0xAC 0x02.
    /// </summary>
    private int _mineMineral = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"mineMineral", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mineMineral
    {
      get { return _mineMineral; }
      set { _mineMineral = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Eleven optional fields numbered 1 to 11 with no gaps, mixing strings and ints, each written
  /// only when it differs from its default of "" or 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"GoldMineInfo")]
  public class GoldMineInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The parameterless constructor protobuf-net uses for the single selfMineInfo and for each
    /// mineList element in ResMineShow.
    /// </summary>
    public GoldMineInfo() {}
    
    /// <summary>
    /// mineKey is a string and mineId is an int; they are separate fields with their own numbers,
    /// and the serializer does not link them.
    /// </summary>
    private string _mineKey = "";
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"mineKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string mineKey
    {
      get { return _mineKey; }
      set { _mineKey = value; }
    }
    private int _mineId = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"mineId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mineId
    {
      get { return _mineId; }
      set { _mineId = value; }
    }
    /// <summary>
    /// An int varint; a playerId of 150 encodes as the key (3&lt;&lt;3)|0 = 24 and then the two
    /// bytes 0x96 0x01.
    /// </summary>
    private int _playerId = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private string _playerImg = "";
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"playerImg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string playerImg
    {
      get { return _playerImg; }
      set { _playerImg = value; }
    }
    /// <summary>
    /// Held as a 32-bit int and written as a varint: 3600 takes two bytes, while a negative value
    /// would be sign-extended to ten.
    /// </summary>
    private int _overplusGuardTime = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"overplusGuardTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int overplusGuardTime
    {
      get { return _overplusGuardTime; }
      set { _overplusGuardTime = value; }
    }
    private string _playerName = "";
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string playerName
    {
      get { return _playerName; }
      set { _playerName = value; }
    }
    /// <summary>
    /// The same property name has different field numbers in different messages: 7 here, 5 in
    /// PlayerMineInfo and 3 in ResCaptureMine. Copying between these types must therefore go by
    /// property in code, not by tag.
    /// </summary>
    private int _overplusCaptureTime = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"overplusCaptureTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int overplusCaptureTime
    {
      get { return _overplusCaptureTime; }
      set { _overplusCaptureTime = value; }
    }
    private int _beforeWrestId = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"beforeWrestId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int beforeWrestId
    {
      get { return _beforeWrestId; }
      set { _beforeWrestId = value; }
    }
    private string _gangName = "";
    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"gangName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string gangName
    {
      get { return _gangName; }
      set { _gangName = value; }
    }
    /// <summary>
    /// Field 10 shares its name with ReqMineExtract.mineType (field 1) and ResCaptureMine.mineType
    /// (field 9); each message numbers it separately.
    /// </summary>
    private int _mineType = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name=@"mineType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mineType
    {
      get { return _mineType; }
      set { _mineType = value; }
    }
    /// <summary>
    /// totalOutput is field 11 here but field 3 in PlayerMineInfo, although both are ints.
    /// </summary>
    private int _totalOutput = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name=@"totalOutput", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int totalOutput
    {
      get { return _totalOutput; }
      set { _totalOutput = value; }
    }
    /// <summary>
    /// Lets GoldMineInfo records nested in ResMineShow keep unknown fields of their own, separate
    /// from the outer message's extension object.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pairs a string mineKey (field 1) with an int playerId (field 2); with both at their defaults
  /// it encodes to an empty payload.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"ReqIncreaseMineTime")]
  public class ReqIncreaseMineTime : global::ProtoBuf.IExtensible
  {
    public ReqIncreaseMineTime() {}
    
    private string _mineKey = "";
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"mineKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string mineKey
    {
      get { return _mineKey; }
      set { _mineKey = value; }
    }
    /// <summary>
    /// A 0 playerId is omitted, so a receiver cannot tell 0 from an unset value.
    /// </summary>
    private int _playerId = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Here mineType is field 1 and mineKey field 2. protobuf-net matches fields by number, so the
  /// order of the properties in source has no effect on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"ReqMineExtract")]
  public class ReqMineExtract : global::ProtoBuf.IExtensible
  {
    public ReqMineExtract() {}
    
    private int _mineType = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"mineType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mineType
    {
      get { return _mineType; }
      set { _mineType = value; }
    }
    private string _mineKey = "";
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"mineKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string mineKey
    {
      get { return _mineKey; }
      set { _mineKey = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single int result. A result of 0 is not written, so an empty payload and an explicit 0
  /// decode to the same object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"ResSilverMineResult")]
  public class ResSilverMineResult : global::ProtoBuf.IExtensible
  {
    public ResSilverMineResult() {}
    
    /// <summary>
    /// Any int value is allowed, and a negative one is written as a ten-byte sign-extended varint.
    /// </summary>
    private int _result = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Nine optional fields numbered 1 to 9. Several names match GoldMineInfo, but most numbers
  /// differ (mineKey 6 against 1, totalOutput 3 against 11), so bytes of one decoded as the other
  /// would put values into the wrong properties.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"PlayerMineInfo")]
  public class PlayerMineInfo : global::ProtoBuf.IExtensible
  {
    public PlayerMineInfo() {}
    
    private string _mineName = "";
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"mineName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string mineName
    {
      get { return _mineName; }
      set { _mineName = value; }
    }
    private int _mineId = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"mineId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mineId
    {
      get { return _mineId; }
      set { _mineId = value; }
    }
    private int _totalOutput = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"totalOutput", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int totalOutput
    {
      get { return _totalOutput; }
      set { _totalOutput = value; }
    }
    private int _overplusGuardTime = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"overplusGuardTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int overplusGuardTime
    {
      get { return _overplusGuardTime; }
      set { _overplusGuardTime = value; }
    }
    private int _overplusCaptureTime = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"overplusCaptureTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int overplusCaptureTime
    {
      get { return _overplusCaptureTime; }
      set { _overplusCaptureTime = value; }
    }
    private string _mineKey = "";
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"mineKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string mineKey
    {
      get { return _mineKey; }
      set { _mineKey = value; }
    }
    /// <summary>
    /// Field 7 is an int varint. A value of 128 needs two bytes, 0x80 0x01, because each byte
    /// carries only seven value bits.
    /// </summary>
    private int _totalDiamond = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"totalDiamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int totalDiamond
    {
      get { return _totalDiamond; }
      set { _totalDiamond = value; }
    }
    /// <summary>
    /// Written only when it is not 0. A reader sees no difference between an unset addTime and one
    /// set to 0.
    /// </summary>
    private int _addTime = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"addTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int addTime
    {
      get { return _addTime; }
      set { _addTime = value; }
    }
    private string _gangName = "";
    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"gangName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string gangName
    {
      get { return _gangName; }
      set { _gangName = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// winPlayerId is text on the wire (length-delimited), not a varint like the int playerId fields
  /// in the other messages. A caller holding a numeric id sets its string form here.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"ReqCaptureMineResult")]
  public class ReqCaptureMineResult : global::ProtoBuf.IExtensible
  {
    public ReqCaptureMineResult() {}
    
    private string _mineKey = "";
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"mineKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string mineKey
    {
      get { return _mineKey; }
      set { _mineKey = value; }
    }
    private string _winPlayerId = "";
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"winPlayerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string winPlayerId
    {
      get { return _winPlayerId; }
      set { _winPlayerId = value; }
    }
    /// <summary>
    /// The only 64-bit field in this request. A value near 2^40 needs six varint bytes, since 41
    /// bits take six 7-bit groups.
    /// </summary>
    private long _sysTime = default(long);
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"sysTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long sysTime
    {
      get { return _sysTime; }
      set { _sysTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Field numbers run 1 to 5 and then 7 to 9, and 6 is not declared. A field 6 that arrives in the
  /// bytes is kept in extensionObject rather than dropped, and a new property given number 6 would
  /// start receiving that data.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"ResCaptureMine")]
  public class ResCaptureMine : global::ProtoBuf.IExtensible
  {
    public ResCaptureMine() {}
    
    private int _result = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    private int _mineId = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"mineId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mineId
    {
      get { return _mineId; }
      set { _mineId = value; }
    }
    /// <summary>
    /// Field 3 here, although GoldMineInfo uses 7 and PlayerMineInfo uses 5 for a property of the
    /// same name.
    /// </summary>
    private int _overplusCaptureTime = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"overplusCaptureTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int overplusCaptureTime
    {
      get { return _overplusCaptureTime; }
      set { _overplusCaptureTime = value; }
    }
    private int _overplusGuardTime = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"overplusGuardTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int overplusGuardTime
    {
      get { return _overplusGuardTime; }
      set { _overplusGuardTime = value; }
    }
    private int _punishLv = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"punishLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int punishLv
    {
      get { return _punishLv; }
      set { _punishLv = value; }
    }
    /// <summary>
    /// Declared as field 7 directly after field 5, which leaves the gap at 6.
    /// </summary>
    private int _money = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int money
    {
      get { return _money; }
      set { _money = value; }
    }
    private int _diamond = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int diamond
    {
      get { return _diamond; }
      set { _diamond = value; }
    }
    /// <summary>
    /// Field 9 here and field 1 in ReqMineExtract; the two messages are encoded independently.
    /// </summary>
    private int _mineType = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"mineType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mineType
    {
      get { return _mineType; }
      set { _mineType = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Eight optional scalar fields: two longs (fields 1 and 3) and six ints. A reader sees 0 for any
  /// field the sender left at 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"ResHangUpShowMsg")]
  public class ResHangUpShowMsg : global::ProtoBuf.IExtensible
  {
    public ResHangUpShowMsg() {}
    
    /// <summary>
    /// One of the two 64-bit fields in this message, with sysCurTime at field 3. Both use plain
    /// varints, so negative values take ten bytes.
    /// </summary>
    private long _itemEndTime = default(long);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"itemEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long itemEndTime
    {
      get { return _itemEndTime; }
      set { _itemEndTime = value; }
    }
    private int _hangUpCount = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"hangUpCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hangUpCount
    {
      get { return _hangUpCount; }
      set { _hangUpCount = value; }
    }
    private long _sysCurTime = default(long);
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"sysCurTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long sysCurTime
    {
      get { return _sysCurTime; }
      set { _sysCurTime = value; }
    }
    /// <summary>
    /// An int field in the same default-omitted scheme; its name is used as it stands.
    /// </summary>
    private int _itemItemes = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"itemItemes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int itemItemes
    {
      get { return _itemItemes; }
      set { _itemItemes = value; }
    }
    private int _autoGainTimes = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"autoGainTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int autoGainTimes
    {
      get { return _autoGainTimes; }
      set { _autoGainTimes = value; }
    }
    /// <summary>
    /// Fields 6 to 8 are separate int counters numbered in sequence, each omitted at 0.
    /// </summary>
    private int _buyOrdinaryStone = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"buyOrdinaryStone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buyOrdinaryStone
    {
      get { return _buyOrdinaryStone; }
      set { _buyOrdinaryStone = value; }
    }
    private int _buyRareStone = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"buyRareStone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buyRareStone
    {
      get { return _buyRareStone; }
      set { _buyRareStone = value; }
    }
    private int _buyLegendStone = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"buyLegendStone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buyLegendStone
    {
      get { return _buyLegendStone; }
      set { _buyLegendStone = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Wraps one repeated field. An empty itemList encodes to zero bytes, so an empty response and
  /// one with no items are the same on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"ResHangUpGainMsg")]
  public class ResHangUpGainMsg : global::ProtoBuf.IExtensible
  {
    public ResHangUpGainMsg() {}
    
    /// <summary>
    /// A readonly list filled in place during deserialization, like the lists in ResMineShow; items
    /// are appended in wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AddItemMsg> _itemList = new global::System.Collections.Generic.List<AddItemMsg>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"itemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AddItemMsg> itemList
    {
      get { return _itemList; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two ints around an optional nested message at field 2. exchangeType (1) and exchangeMode (3)
  /// are separate fields, and noviceProcess is written only when it is not null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"ReqHangUpExchangeMsg")]
  public class ReqHangUpExchangeMsg : global::ProtoBuf.IExtensible
  {
    public ReqHangUpExchangeMsg() {}
    
    private int _exchangeType = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"exchangeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int exchangeType
    {
      get { return _exchangeType; }
      set { _exchangeType = value; }
    }
    /// <summary>
    /// Stays null unless the sender included field 2, so code reading a decoded request must handle
    /// null here.
    /// </summary>
    private reqRecordNoviceProcessMsg _noviceProcess = null;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"noviceProcess", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public reqRecordNoviceProcessMsg noviceProcess
    {
      get { return _noviceProcess; }
      set { _noviceProcess = value; }
    }
    private int _exchangeMode = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"exchangeMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int exchangeMode
    {
      get { return _exchangeMode; }
      set { _exchangeMode = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Four optional int fields, 1 to 4, each omitted at 0. A level of 5 with every other field at 0
  /// encodes as just the two bytes 0x18 0x05.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"HeroCollectionMsg")]
  public class HeroCollectionMsg : global::ProtoBuf.IExtensible
  {
    public HeroCollectionMsg() {}
    
    private int _heroNum = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"heroNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int heroNum
    {
      get { return _heroNum; }
      set { _heroNum = value; }
    }
    private int _baseActivity = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"baseActivity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int baseActivity
    {
      get { return _baseActivity; }
      set { _baseActivity = value; }
    }
    private int _level = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// Field 4 with key (4&lt;&lt;3)|0 = 32; a star of 0 adds no bytes.
    /// </summary>
    private int _star = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int star
    {
      get { return _star; }
      set { _star = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single int playerId at field 1. A playerId of 0 gives an empty message that decodes back to
  /// 0, and 150 encodes as 0x08 0x96 0x01.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"ReqHeroCollectionMsg")]
  public class ReqHeroCollectionMsg : global::ProtoBuf.IExtensible
  {
    public ReqHeroCollectionMsg() {}
    
    private int _playerId = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    /// <summary>
    /// Keeps unknown fields of this small request, so extra fields survive if it is decoded and
    /// sent on.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
