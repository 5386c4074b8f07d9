/*
 * Defines protobuf-net contract classes that only hold field values for messages exchanged with a
 * peer. Each property is bound to a numeric protobuf tag, and the serializer reads and writes
 * those tags, not the C# names. Every class keeps an extension object, so tags it does not declare
 * survive a read and are written back on the next write. Scalar and string members are optional on
 * the wire and are skipped when they equal their DefaultValue, so a reader cannot tell an unsent
 * field from one set to 0 or "". The classes carry no logic and need no call order: set the
 * properties and serialize, or deserialize and read them.
 */
namespace selvavel.proto.message
{
  /// <summary>
  /// Four optional ints under tags 1 to 4. Each defaults to 0, so a message with result=0,
  /// mailId=7, type=0, del=0 puts only tag 2 on the wire, and a reader rebuilds the other three as
  /// 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResReadMailMsg")]
  public class ResReadMailMsg : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Backing fields start at 0 through C# defaults, which is also the value a deserialized object
    /// keeps when the tag is absent.
    /// </summary>
    private int _result;
    private int _mailId;
    private int _type;
    private int _del;
    /// <summary>
    /// Holds tags read from the wire that no member here declares. It stays null until protobuf-net
    /// asks for it with createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// The parameterless constructor lets protobuf-net create instances while deserializing.
    /// </summary>
    public ResReadMailMsg() {}
    /// <summary>
    /// Explicit interface member, so it is reachable only through an IExtensible reference. Passing
    /// the field by ref lets Extensible create and store the extension object on first need, and
    /// return null while it is absent and not requested.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }


    /// <summary>
    /// The number 1 is the wire identity. Renaming the property is harmless, but changing the tag,
    /// or reusing it for another type, breaks exchange with peers built against the old layout.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }

    /// <summary>
    /// TwosComplement writes the int as a plain varint. 7 takes one byte after the tag, while any
    /// negative value is sign-extended and takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mailId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mailId
    {
      get { return _mailId; }
      set { _mailId = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }

    /// <summary>
    /// No range is enforced on this or the other ints; any int value round-trips unchanged.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"del", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int del
    {
      get { return _del; }
      set { _del = value; }
    }
  }
}
namespace selvavel.proto.message
{
  /// <summary>
  /// Three optional ints. Tag numbers are scoped to each contract, so sharing tags 2 and 3 with
  /// mailId and type in the neighbouring classes creates no link that the serializer checks.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqReceiveAttachmentMsg")]
  public class ReqReceiveAttachmentMsg : global::ProtoBuf.IExtensible
  {
    private int _playerId;
    private int _mailId;
    private int _type;
    private global::ProtoBuf.IExtension extensionObject;

    public ReqReceiveAttachmentMsg() {}
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }


    /// <summary>
    /// A playerId of 0 is never written, so a receiver gets the same message whether the field was
    /// set to 0 or left unset.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mailId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mailId
    {
      get { return _mailId; }
      set { _mailId = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
  }
}
namespace selvavel.proto.message
{
  /// <summary>
  /// Same tags and int types as ReqReceiveAttachmentMsg, except that tag 1 is result instead of
  /// playerId. Because both are varint ints at tag 1, bytes written from one class parse as the
  /// other without error, and the bytes alone do not say which class wrote them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResReceiveAttachmentMsg")]
  public class ResReceiveAttachmentMsg : global::ProtoBuf.IExtensible
  {
    private int _result;
    private int _mailId;
    private int _type;
    private global::ProtoBuf.IExtension extensionObject;

    public ResReceiveAttachmentMsg() {}
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }


    /// <summary>
    /// result accepts any int; nothing here maps its values to meanings.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mailId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mailId
    {
      get { return _mailId; }
      set { _mailId = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
  }
    
  /// <summary>
  /// Holds two repeated int lists instead of scalars. The lists are created with the object and
  /// exposed only through getters, so callers fill them with Add rather than assigning new lists.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqDeleteMailMsg")]
  public class ReqDeleteMailMsg : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// readonly keeps the reference fixed. protobuf-net deserializes by calling the getter and
    /// appending into this same instance, so no setter is needed.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _mailIds = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// Without IsPacked, each element goes out as its own tag-1 varint, so [3, 5] becomes two
    /// tag-and-value pairs. An empty list writes nothing, and duplicates and order are kept as
    /// given.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"mailIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> mailIds
    {
      get { return _mailIds; }
    }

    /// <summary>
    /// Nothing here clears the list, so merging bytes into an instance that already holds entries
    /// appends to them rather than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _sysMailIds = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// Tag 2 is independent of tag 1. The two lists may differ in length, and neither is checked
    /// against the other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"sysMailIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> sysMailIds
    {
      get { return _sysMailIds; }
    }

    public ReqDeleteMailMsg() {}
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
namespace selvavel.proto.message
{
  /// <summary>
  /// Single optional int. With playerId 0 and no extension data, the serialized message is zero
  /// bytes long.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqNoticeMsg")]
  public class ReqNoticeMsg : global::ProtoBuf.IExtensible
  {
    private int _playerId;
    private global::ProtoBuf.IExtension extensionObject;

    public ReqNoticeMsg() {}
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }


    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
  }
}
namespace selvavel.proto.message
{
  /// <summary>
  /// Mixes ints, two strings and twelve reference-typed members. Any reference member whose tag is
  /// absent stays null after deserialization, so readers must null-check activity through
  /// rouletteData before use.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResNoticeMsg")]
  public class ResNoticeMsg : global::ProtoBuf.IExtensible
  {
    private int _energyFlag;
    /// <summary>
    /// Initialized to "" so a reader gets an empty string, not null, when tag 2 is absent.
    /// DefaultValue("") then stops "" from being written.
    /// </summary>
    private string _energyTime = "";
    private int _energyPrize;
    private int _daimondPrize;
    /// <summary>
    /// Reference-typed backing fields start null and stay null when their tag is missing from the
    /// input.
    /// </summary>
    private ActivityMarkMsg _activity;
    private ResSevenListMsg _sevenDays;
    private ResOnlineMsg _online;
    private ResRebateMsg _rebate;
    private ResSaveDataMsg _saveGoods;
    private ResDailyRechargeMsg _dailyRecharge;
    private ResFundDataReultMsg _funData;
    private string _firstChargeGift = "";
    private ResRouletteMsg _rouletteData;
    private global::ProtoBuf.IExtension extensionObject;

    public ResNoticeMsg() {}
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }


    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"energyFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int energyFlag
    {
      get { return _energyFlag; }
      set { _energyFlag = value; }
    }

    /// <summary>
    /// A string with DataFormat.Default is written length-prefixed as UTF-8. Assigning null makes
    /// protobuf-net skip the member, so a reader gets "" from the initializer, not null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"energyTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string energyTime
    {
      get { return _energyTime; }
      set { _energyTime = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"energyPrize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int energyPrize
    {
      get { return _energyPrize; }
      set { _energyPrize = value; }
    }

    /// <summary>
    /// Tag 4 is independent of tag 3. Both default to 0 and are omitted at that value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"daimondPrize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int daimondPrize
    {
      get { return _daimondPrize; }
      set { _daimondPrize = value; }
    }

    /// <summary>
    /// With DefaultValue(null), this member is written only when it is non-null. If the tag appears
    /// more than once in incoming bytes, protobuf-net merges the later occurrence into the object
    /// it already built rather than replacing it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"activity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ActivityMarkMsg activity
    {
      get { return _activity; }
      set { _activity = value; }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"sevenDays", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ResSevenListMsg sevenDays
    {
      get { return _sevenDays; }
      set { _sevenDays = value; }
    }

    /// <summary>
    /// Like the other reference members, it is shared by reference. Assigning one object to two
    /// messages means both serialize its current state.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"online", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ResOnlineMsg online
    {
      get { return _online; }
      set { _online = value; }
    }

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"rebate", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ResRebateMsg rebate
    {
      get { return _rebate; }
      set { _rebate = value; }
    }

    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"saveGoods", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ResSaveDataMsg saveGoods
    {
      get { return _saveGoods; }
      set { _saveGoods = value; }
    }

    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"dailyRecharge", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ResDailyRechargeMsg dailyRecharge
    {
      get { return _dailyRecharge; }
      set { _dailyRecharge = value; }
    }

    /// <summary>
    /// The Name string only affects schema export; the wire uses only tag 11.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"funData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ResFundDataReultMsg funData
    {
      get { return _funData; }
      set { _funData = value; }
    }

    /// <summary>
    /// A string, not a nested object, so its content is opaque text to this class and has no
    /// structure the serializer checks.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"firstChargeGift", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string firstChargeGift
    {
      get { return _firstChargeGift; }
      set { _firstChargeGift = value; }
    }

    /// <summary>
    /// Tag 13 is the highest declared here. Incoming tags 14 and above land in the extension object
    /// and are written back out unchanged.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"rouletteData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ResRouletteMsg rouletteData
    {
      get { return _rouletteData; }
      set { _rouletteData = value; }
    }
  }
}
namespace selvavel.proto.message
{
  /// <summary>
  /// A flat record of 17 optional members: 13 ints, 3 strings and one long. With every member at 0
  /// or "", it serializes to nothing.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResActivityMsg")]
  public class ResActivityMsg : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Starts as "" so readers never see null for an absent tag 1.
    /// </summary>
    private string _eliteInstance = "";
    private int _copterFlag;
    private int _copterFlagLevel;
    private int _copterSweepCount;
    private int _ladderFlag;
    private int _ladderLevel;
    private string _ladderOpenTime = "";
    private int _goldMineFlag;
    private int _goldMineLevel;
    private int _goldGainTime;
    private int _arenaFlag;
    private int _arenaFlagLevel;
    private int _areanRank;
    private int _arenaMatchFlag;
    private int _relicwarOpenLevel;
    private string _knockoutStartTime = "";
    /// <summary>
    /// The long backing field lets tag 17 carry values outside the int range.
    /// </summary>
    private long _battlefieldStartTime;
    private global::ProtoBuf.IExtension extensionObject;

    public ResActivityMsg() {}
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }


    /// <summary>
    /// Held as text; the class neither parses nor validates it, so any string round-trips.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"eliteInstance", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string eliteInstance
    {
      get { return _eliteInstance; }
      set { _eliteInstance = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"copterFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int copterFlag
    {
      get { return _copterFlag; }
      set { _copterFlag = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"copterFlagLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int copterFlagLevel
    {
      get { return _copterFlagLevel; }
      set { _copterFlagLevel = value; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"copterSweepCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int copterSweepCount
    {
      get { return _copterSweepCount; }
      set { _copterSweepCount = value; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"ladderFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ladderFlag
    {
      get { return _ladderFlag; }
      set { _ladderFlag = value; }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"ladderLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ladderLevel
    {
      get { return _ladderLevel; }
      set { _ladderLevel = value; }
    }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"ladderOpenTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string ladderOpenTime
    {
      get { return _ladderOpenTime; }
      set { _ladderOpenTime = value; }
    }

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"goldMineFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int goldMineFlag
    {
      get { return _goldMineFlag; }
      set { _goldMineFlag = value; }
    }

    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"goldMineLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int goldMineLevel
    {
      get { return _goldMineLevel; }
      set { _goldMineLevel = value; }
    }

    /// <summary>
    /// Encoded as a varint like the other ints, so int.MaxValue takes five bytes after the tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"goldGainTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int goldGainTime
    {
      get { return _goldGainTime; }
      set { _goldGainTime = value; }
    }

    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"arenaFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int arenaFlag
    {
      get { return _arenaFlag; }
      set { _arenaFlag = value; }
    }

    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"arenaFlagLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int arenaFlagLevel
    {
      get { return _arenaFlagLevel; }
      set { _arenaFlagLevel = value; }
    }

    /// <summary>
    /// The property name and the Name string are kept exactly as written. Only tag 13 matters on
    /// the wire, so renaming either one leaves the bytes unchanged.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"areanRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int areanRank
    {
      get { return _areanRank; }
      set { _areanRank = value; }
    }

    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"arenaMatchFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int arenaMatchFlag
    {
      get { return _arenaMatchFlag; }
      set { _arenaMatchFlag = value; }
    }

    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"relicwarOpenLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int relicwarOpenLevel
    {
      get { return _relicwarOpenLevel; }
      set { _relicwarOpenLevel = value; }
    }

    /// <summary>
    /// Like the other two strings here, it is stored and sent as given, with no format check.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"knockoutStartTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string knockoutStartTime
    {
      get { return _knockoutStartTime; }
      set { _knockoutStartTime = value; }
    }

    /// <summary>
    /// A 64-bit varint with default 0L. A value such as 5,000,000,000 exceeds int.MaxValue and
    /// takes five bytes after the tag; a negative value takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"battlefieldStartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long battlefieldStartTime
    {
      get { return _battlefieldStartTime; }
      set { _battlefieldStartTime = value; }
    }
  }
}
namespace selvavel.proto.message
{
  /// <summary>
  /// One int at tag 1, the same shape as ReqNoticeMsg. The two classes produce identical bytes for
  /// the same playerId, so a payload alone does not say which class wrote it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqEnergyRestoreMsg")]
  public class ReqEnergyRestoreMsg : global::ProtoBuf.IExtensible
  {
    private int _playerId;
    private global::ProtoBuf.IExtension extensionObject;

    public ReqEnergyRestoreMsg() {}
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }


    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
  }
}
namespace selvavel.proto.message
{
  /// <summary>
  /// Two optional ints. Both are omitted at 0, so an all-zero response is an empty message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResEnergyRestoreMsg")]
  public class ResEnergyRestoreMsg : global::ProtoBuf.IExtensible
  {
    private int _eneygy;
    private int _diamond;
    private global::ProtoBuf.IExtension extensionObject;

    public ResEnergyRestoreMsg() {}
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }


    /// <summary>
    /// Name=@"eneygy" is used only for schema export; the wire carries tag 1. Renaming either the
    /// property or the Name leaves serialized bytes unchanged.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"eneygy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int eneygy
    {
      get { return _eneygy; }
      set { _eneygy = value; }
    }

    /// <summary>
    /// Tag 2 is read independently of tag 1, so either value can arrive without the other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int diamond
    {
      get { return _diamond; }
      set { _diamond = value; }
    }
  }
}
