#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pr = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace selvavel.proto.message {

  #region Messages
  /// <summary>
  /// Event record nested inside ResExploreNodeOpenMsg under tag 4. As a nested message it is
  /// written as a length-delimited block: an event with only id = 5 becomes the inner bytes 08 05,
  /// wrapped by the parent as 22 02 08 05.
  /// </summary>
  [global::System.Serializable, pr::ProtoContract(Name=@"ExploreEventMsg")]
  public class ExploreEventMsg : pr::IExtensible
  {
    /// <summary>
    /// The ProtoBuf deserializer creates instances through this public parameterless constructor,
    /// so field initialisers such as string.Empty run before any wire data is applied.
    /// </summary>
    public ExploreEventMsg() {}
    
    /// <summary>
    /// A zero id is never put on the wire, because the member is optional and its declared default
    /// is 0. A reader that gets no tag 1 keeps the field's own zero, so 0 and "absent" cannot be
    /// told apart.
    /// </summary>
    private int _id;
    /// <summary>
    /// The DefaultValueAttribute must match the field's initial value. If the two differed, a value
    /// equal to the attribute would be skipped on write and then read back as the initialiser's
    /// value instead.
    /// </summary>
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = pr::DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Tag 2 as a varint key is the byte 0x10, computed as (2 &lt;&lt; 3) | 0. A playerId of 1
    /// therefore costs two bytes: 10 01.
    /// </summary>
    private int _playerId;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(2, IsRequired = false, Name=@"playerId", DataFormat = pr::DataFormat.TwosComplement)]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    /// <summary>
    /// Strings are written as length-prefixed UTF-8 under wire type 2. "abc" at tag 3 becomes 1A 03
    /// 61 62 63, five bytes in all. An empty string equals the default, so it is omitted, and the
    /// reader keeps string.Empty.
    /// </summary>
    private string _playerName = string.Empty;
    [global::System.ComponentModel.DefaultValueAttribute("")]
    [pr::ProtoMember(3, IsRequired = false, Name=@"playerName", DataFormat = pr::DataFormat.Default)]
    public string playerName
    {
      get { return _playerName; }
      set { _playerName = value; }
    }
    /// <summary>
    /// Holds fields whose tag numbers this class does not declare, so a message read from a peer
    /// with more fields can be written out again without losing them. The field stays null until
    /// the serializer asks for it with createIfMissing set.
    /// </summary>
    private pr::IExtension extensionObject;
    pr::IExtension pr::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pr::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One entry of the nodes list in ResExploreInfoMsg. Each list element is encoded as its own
  /// length-delimited block. Any of its members that equal their defaults add no bytes to that
  /// block.
  /// </summary>
  [global::System.Serializable, pr::ProtoContract(Name=@"ExploreNodeInfo")]
  public class ExploreNodeInfo : pr::IExtensible
  {
    public ExploreNodeInfo() {}
    
    private int _id;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = pr::DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Under TwosComplement a negative int is sign-extended to 64 bits, so a value such as -1 takes
    /// ten varint bytes plus the key. Non-negative values below 128 take a single byte.
    /// </summary>
    private int _type;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = pr::DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _state;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(3, IsRequired = false, Name=@"state", DataFormat = pr::DataFormat.TwosComplement)]
    public int state
    {
      get { return _state; }
      set { _state = value; }
    }
    private int _configid;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(4, IsRequired = false, Name=@"configid", DataFormat = pr::DataFormat.TwosComplement)]
    public int configid
    {
      get { return _configid; }
      set { _configid = value; }
    }
    /// <summary>
    /// A long under TwosComplement uses the same varint scheme as the ints, taking one to ten bytes
    /// depending on magnitude and sign. Values up to 127 fit in one byte, and negatives always take
    /// ten.
    /// </summary>
    private long _source1;
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    [pr::ProtoMember(5, IsRequired = false, Name=@"source1", DataFormat = pr::DataFormat.TwosComplement)]
    public long source1
    {
      get { return _source1; }
      set { _source1 = value; }
    }
    /// <summary>
    /// Defaults to string.Empty rather than null, so readers can use the value without a null check
    /// when tag 6 is absent.
    /// </summary>
    private string _source2 = string.Empty;
    [global::System.ComponentModel.DefaultValueAttribute("")]
    [pr::ProtoMember(6, IsRequired = false, Name=@"source2", DataFormat = pr::DataFormat.Default)]
    public string source2
    {
      get { return _source2; }
      set { _source2 = value; }
    }
    private pr::IExtension extensionObject;
    pr::IExtension pr::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pr::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request carrying a single optional int. With type = 0 the encoded message is zero bytes long,
  /// which the reader turns into a fresh instance with type 0.
  /// </summary>
  [global::System.Serializable, pr::ProtoContract(Name=@"ReqExploreInfoMsg")]
  public class ReqExploreInfoMsg : pr::IExtensible
  {
    public ReqExploreInfoMsg() {}
    
    private int _type;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = pr::DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private pr::IExtension extensionObject;
    pr::IExtension pr::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pr::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Response with seven scalar ints and one repeated nested message. All tags are below 16, so
  /// each field key fits in one byte.
  /// </summary>
  [global::System.Serializable, pr::ProtoContract(Name=@"ResExploreInfoMsg")]
  public class ResExploreInfoMsg : pr::IExtensible
  {
    public ResExploreInfoMsg() {}
    
    private int _personSiteId;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(1, IsRequired = false, Name=@"personSiteId", DataFormat = pr::DataFormat.TwosComplement)]
    public int personSiteId
    {
      get { return _personSiteId; }
      set { _personSiteId = value; }
    }
    private int _actionCost;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(2, IsRequired = false, Name=@"actionCost", DataFormat = pr::DataFormat.TwosComplement)]
    public int actionCost
    {
      get { return _actionCost; }
      set { _actionCost = value; }
    }
    private int _battleCD;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(3, IsRequired = false, Name=@"battleCD", DataFormat = pr::DataFormat.TwosComplement)]
    public int battleCD
    {
      get { return _battleCD; }
      set { _battleCD = value; }
    }
    private int _currMapId;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(4, IsRequired = false, Name=@"currMapId", DataFormat = pr::DataFormat.TwosComplement)]
    public int currMapId
    {
      get { return _currMapId; }
      set { _currMapId = value; }
    }
    /// <summary>
    /// The list is created once and exposed without a setter, so callers fill it with Add or
    /// AddRange rather than assigning a new list. On deserialization the serializer appends the
    /// decoded elements to this same instance. Reading a second payload into one object therefore
    /// adds to the nodes already held.
    /// </summary>
    private readonly scg::List<global::selvavel.proto.message.ExploreNodeInfo> _nodes = new scg::List<global::selvavel.proto.message.ExploreNodeInfo>();
    /// <summary>
    /// A repeated member carries no DefaultValueAttribute. An empty list writes nothing, and a list
    /// of three nodes writes three separate entries, each starting with the key byte 0x2A, which is
    /// (5 &lt;&lt; 3) | 2.
    /// </summary>
    [pr::ProtoMember(5, Name=@"nodes", DataFormat = pr::DataFormat.Default)]
    public scg::List<global::selvavel.proto.message.ExploreNodeInfo> nodes
    {
      get { return _nodes; }
    }
  
    private int _outSite;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(6, IsRequired = false, Name=@"outSite", DataFormat = pr::DataFormat.TwosComplement)]
    public int outSite
    {
      get { return _outSite; }
      set { _outSite = value; }
    }
    private int _action;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(7, IsRequired = false, Name=@"action", DataFormat = pr::DataFormat.TwosComplement)]
    public int action
    {
      get { return _action; }
      set { _action = value; }
    }
    private int _actionTime;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(8, IsRequired = false, Name=@"actionTime", DataFormat = pr::DataFormat.TwosComplement)]
    public int actionTime
    {
      get { return _actionTime; }
      set { _actionTime = value; }
    }
    private pr::IExtension extensionObject;
    pr::IExtension pr::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pr::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request with two optional ints. For siteId = 3 and type = 1 the body is 08 03 10 01, four
  /// bytes; if both are 0 the body is empty.
  /// </summary>
  [global::System.Serializable, pr::ProtoContract(Name=@"ReqExploreNodeOpenMsg")]
  public class ReqExploreNodeOpenMsg : pr::IExtensible
  {
    public ReqExploreNodeOpenMsg() {}
    
    private int _siteId;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(1, IsRequired = false, Name=@"siteId", DataFormat = pr::DataFormat.TwosComplement)]
    public int siteId
    {
      get { return _siteId; }
      set { _siteId = value; }
    }
    private int _type;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = pr::DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private pr::IExtension extensionObject;
    pr::IExtension pr::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pr::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Response that returns ints plus an optional nested ExploreEventMsg. Its scalar fields reuse
  /// the same zero-means-absent rule as the other classes.
  /// </summary>
  [global::System.Serializable, pr::ProtoContract(Name=@"ResExploreNodeOpenMsg")]
  public class ResExploreNodeOpenMsg : pr::IExtensible
  {
    public ResExploreNodeOpenMsg() {}
    
    /// <summary>
    /// A negative result such as -1 costs eleven bytes on the wire: one key byte plus ten varint
    /// bytes. A zero result is not written at all.
    /// </summary>
    private int _result;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = pr::DataFormat.TwosComplement)]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    private int _personSiteId;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(2, IsRequired = false, Name=@"personSiteId", DataFormat = pr::DataFormat.TwosComplement)]
    public int personSiteId
    {
      get { return _personSiteId; }
      set { _personSiteId = value; }
    }
    private int _type;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = pr::DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Unlike the strings, this reference starts as null and the declared default is null. When tag
    /// 4 is missing, the reader leaves exploreEvent null, so consumers must check it before reading
    /// its members.
    /// </summary>
    private global::selvavel.proto.message.ExploreEventMsg _exploreEvent;
    [global::System.ComponentModel.DefaultValueAttribute((string)null)]
    [pr::ProtoMember(4, IsRequired = false, Name=@"exploreEvent", DataFormat = pr::DataFormat.Default)]
    public global::selvavel.proto.message.ExploreEventMsg exploreEvent
    {
      get { return _exploreEvent; }
      set { _exploreEvent = value; }
    }
    private int _nodeId;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(5, IsRequired = false, Name=@"nodeId", DataFormat = pr::DataFormat.TwosComplement)]
    public int nodeId
    {
      get { return _nodeId; }
      set { _nodeId = value; }
    }
    private pr::IExtension extensionObject;
    pr::IExtension pr::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pr::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request with the same shape and tag numbers as ReqExploreNodeOpenMsg. The wire bytes of the
  /// two are therefore identical for equal values, and only the type chosen by the reader tells
  /// them apart.
  /// </summary>
  [global::System.Serializable, pr::ProtoContract(Name=@"ReqExploreOpenBoxMsg")]
  public class ReqExploreOpenBoxMsg : pr::IExtensible
  {
    public ReqExploreOpenBoxMsg() {}
    
    private int _siteId;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(1, IsRequired = false, Name=@"siteId", DataFormat = pr::DataFormat.TwosComplement)]
    public int siteId
    {
      get { return _siteId; }
      set { _siteId = value; }
    }
    private int _type;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = pr::DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private pr::IExtension extensionObject;
    pr::IExtension pr::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pr::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Response pairing a repeated RewardMsg list at tag 1 with an int at tag 2.
  /// </summary>
  [global::System.Serializable, pr::ProtoContract(Name=@"ResExploreOpenBoxMsg")]
  public class ResExploreOpenBoxMsg : pr::IExtensible
  {
    public ResExploreOpenBoxMsg() {}
    
    /// <summary>
    /// Getter-only list, like nodes above. Entries are written under key byte 0x0A, which is (1
    /// &lt;&lt; 3) | 2, one entry per element, and they are appended on read.
    /// </summary>
    private readonly scg::List<global::selvavel.proto.message.RewardMsg> _rewardMsg = new scg::List<global::selvavel.proto.message.RewardMsg>();
    [pr::ProtoMember(1, Name=@"rewardMsg", DataFormat = pr::DataFormat.Default)]
    public scg::List<global::selvavel.proto.message.RewardMsg> rewardMsg
    {
      get { return _rewardMsg; }
    }
  
    private int _nodeId;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(2, IsRequired = false, Name=@"nodeId", DataFormat = pr::DataFormat.TwosComplement)]
    public int nodeId
    {
      get { return _nodeId; }
      set { _nodeId = value; }
    }
    private pr::IExtension extensionObject;
    pr::IExtension pr::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pr::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request with two optional ints, siteId at tag 1 and playerId at tag 2, both varint-encoded and
  /// left out when 0.
  /// </summary>
  [global::System.Serializable, pr::ProtoContract(Name=@"ReqExploreBattleMsg")]
  public class ReqExploreBattleMsg : pr::IExtensible
  {
    public ReqExploreBattleMsg() {}
    
    private int _siteId;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(1, IsRequired = false, Name=@"siteId", DataFormat = pr::DataFormat.TwosComplement)]
    public int siteId
    {
      get { return _siteId; }
      set { _siteId = value; }
    }
    private int _playerId;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(2, IsRequired = false, Name=@"playerId", DataFormat = pr::DataFormat.TwosComplement)]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private pr::IExtension extensionObject;
    pr::IExtension pr::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pr::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Response mixing a long, two ints and one nested ResSingInstanceInfoMsg reference.
  /// </summary>
  [global::System.Serializable, pr::ProtoContract(Name=@"ResExploreBattleMsg")]
  public class ResExploreBattleMsg : pr::IExtensible
  {
    public ResExploreBattleMsg() {}
    
    /// <summary>
    /// A long holds values past the int range. Anything above 2,147,483,647 still encodes correctly
    /// here, using up to ten varint bytes.
    /// </summary>
    private long _life;
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    [pr::ProtoMember(1, IsRequired = false, Name=@"life", DataFormat = pr::DataFormat.TwosComplement)]
    public long life
    {
      get { return _life; }
      set { _life = value; }
    }
    private int _battleCD;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(2, IsRequired = false, Name=@"battleCD", DataFormat = pr::DataFormat.TwosComplement)]
    public int battleCD
    {
      get { return _battleCD; }
      set { _battleCD = value; }
    }
    /// <summary>
    /// Nested reference with a null default. When it is null, nothing is written under tag 3, and a
    /// reader that gets no tag 3 keeps it null.
    /// </summary>
    private global::selvavel.proto.message.ResSingInstanceInfoMsg _battleInfo;
    [global::System.ComponentModel.DefaultValueAttribute((string)null)]
    [pr::ProtoMember(3, IsRequired = false, Name=@"battleInfo", DataFormat = pr::DataFormat.Default)]
    public global::selvavel.proto.message.ResSingInstanceInfoMsg battleInfo
    {
      get { return _battleInfo; }
      set { _battleInfo = value; }
    }
    private int _monsterId;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(4, IsRequired = false, Name=@"monsterId", DataFormat = pr::DataFormat.TwosComplement)]
    public int monsterId
    {
      get { return _monsterId; }
      set { _monsterId = value; }
    }
    private pr::IExtension extensionObject;
    pr::IExtension pr::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pr::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request combining an int, a string and a long. Each is omitted when it holds its default: 0,
  /// the empty string or 0L.
  /// </summary>
  [global::System.Serializable, pr::ProtoContract(Name=@"ReqExploreBattleEndMsg")]
  public class ReqExploreBattleEndMsg : pr::IExtensible
  {
    public ReqExploreBattleEndMsg() {}
    
    private int _siteId;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(1, IsRequired = false, Name=@"siteId", DataFormat = pr::DataFormat.TwosComplement)]
    public int siteId
    {
      get { return _siteId; }
      set { _siteId = value; }
    }
    /// <summary>
    /// Carried as an opaque string. Its content is not parsed by this class, only length-prefixed
    /// and copied as UTF-8.
    /// </summary>
    private string _hurt = string.Empty;
    [global::System.ComponentModel.DefaultValueAttribute("")]
    [pr::ProtoMember(2, IsRequired = false, Name=@"hurt", DataFormat = pr::DataFormat.Default)]
    public string hurt
    {
      get { return _hurt; }
      set { _hurt = value; }
    }
    /// <summary>
    /// A 64-bit varint. A zero sysTime is indistinguishable from an unset one on the receiving
    /// side.
    /// </summary>
    private long _sysTime;
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    [pr::ProtoMember(3, IsRequired = false, Name=@"sysTime", DataFormat = pr::DataFormat.TwosComplement)]
    public long sysTime
    {
      get { return _sysTime; }
      set { _sysTime = value; }
    }
    private pr::IExtension extensionObject;
    pr::IExtension pr::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pr::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Response with a result code, a repeated RewardMsg list at tag 2 and an int at tag 3. Fields
  /// may arrive in any order, and the reader matches them by tag.
  /// </summary>
  [global::System.Serializable, pr::ProtoContract(Name=@"ResExploreBattleEndMsg")]
  public class ResExploreBattleEndMsg : pr::IExtensible
  {
    public ResExploreBattleEndMsg() {}
    
    private int _result;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = pr::DataFormat.TwosComplement)]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// List entries use key byte 0x12, which is (2 &lt;&lt; 3) | 2. An empty list adds no bytes, so
    /// a response carrying only result = 0 and outId = 0 encodes to nothing.
    /// </summary>
    private readonly scg::List<global::selvavel.proto.message.RewardMsg> _rewardMsg = new scg::List<global::selvavel.proto.message.RewardMsg>();
    [pr::ProtoMember(2, Name=@"rewardMsg", DataFormat = pr::DataFormat.Default)]
    public scg::List<global::selvavel.proto.message.RewardMsg> rewardMsg
    {
      get { return _rewardMsg; }
    }
  
    private int _outId;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(3, IsRequired = false, Name=@"outId", DataFormat = pr::DataFormat.TwosComplement)]
    public int outId
    {
      get { return _outId; }
      set { _outId = value; }
    }
    private pr::IExtension extensionObject;
    pr::IExtension pr::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pr::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request holding a single optional playerId. Its encoding is zero bytes when the id is 0.
  /// </summary>
  [global::System.Serializable, pr::ProtoContract(Name=@"ReqExploreActionCostAwardMsg")]
  public class ReqExploreActionCostAwardMsg : pr::IExtensible
  {
    public ReqExploreActionCostAwardMsg() {}
    
    private int _playerId;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = pr::DataFormat.TwosComplement)]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private pr::IExtension extensionObject;
    pr::IExtension pr::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pr::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Response that puts its repeated reward list first, at tag 1, and cost at tag 2.
  /// </summary>
  [global::System.Serializable, pr::ProtoContract(Name=@"ResExploreActionCostAwardMsg")]
  public class ResExploreActionCostAwardMsg : pr::IExtensible
  {
    public ResExploreActionCostAwardMsg() {}
    
    /// <summary>
    /// The readonly field guarantees rewardMsg is never null. Deserializing into a reused instance
    /// appends to whatever entries it already holds unless the caller clears it first.
    /// </summary>
    private readonly scg::List<global::selvavel.proto.message.RewardMsg> _rewardMsg = new scg::List<global::selvavel.proto.message.RewardMsg>();
    [pr::ProtoMember(1, Name=@"rewardMsg", DataFormat = pr::DataFormat.Default)]
    public scg::List<global::selvavel.proto.message.RewardMsg> rewardMsg
    {
      get { return _rewardMsg; }
    }
  
    private int _cost;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(2, IsRequired = false, Name=@"cost", DataFormat = pr::DataFormat.TwosComplement)]
    public int cost
    {
      get { return _cost; }
      set { _cost = value; }
    }
    private pr::IExtension extensionObject;
    pr::IExtension pr::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pr::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request with two optional ints. playerId = 7 with num = 10 encodes as 08 07 10 0A.
  /// </summary>
  [global::System.Serializable, pr::ProtoContract(Name=@"ReqExploreBuyActionMsg")]
  public class ReqExploreBuyActionMsg : pr::IExtensible
  {
    public ReqExploreBuyActionMsg() {}
    
    private int _playerId;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = pr::DataFormat.TwosComplement)]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    /// <summary>
    /// A negative num is accepted by the type and encoded in ten varint bytes. Nothing in this
    /// class limits the range.
    /// </summary>
    private int _num;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = pr::DataFormat.TwosComplement)]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private pr::IExtension extensionObject;
    pr::IExtension pr::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pr::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Response carrying only a result int. A result of 0 makes the whole message body empty.
  /// </summary>
  [global::System.Serializable, pr::ProtoContract(Name=@"ResExploreBuyActionMsg")]
  public class ResExploreBuyActionMsg : pr::IExtensible
  {
    public ResExploreBuyActionMsg() {}
    
    private int _result;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = pr::DataFormat.TwosComplement)]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    private pr::IExtension extensionObject;
    pr::IExtension pr::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pr::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request with one optional playerId under tag 1. Its shape matches the other single-playerId
  /// requests below, so the message type must be known from context to decode it.
  /// </summary>
  [global::System.Serializable, pr::ProtoContract(Name=@"ReqExploreHeartInfoMsg")]
  public class ReqExploreHeartInfoMsg : pr::IExtensible
  {
    public ReqExploreHeartInfoMsg() {}
    
    private int _playerId;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = pr::DataFormat.TwosComplement)]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private pr::IExtension extensionObject;
    pr::IExtension pr::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pr::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Response with two ints. heartId goes at tag 1 and mapMaxId at tag 2, each skipped when 0.
  /// </summary>
  [global::System.Serializable, pr::ProtoContract(Name=@"ResExploreHeartInfoMsg")]
  public class ResExploreHeartInfoMsg : pr::IExtensible
  {
    public ResExploreHeartInfoMsg() {}
    
    private int _heartId;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(1, IsRequired = false, Name=@"heartId", DataFormat = pr::DataFormat.TwosComplement)]
    public int heartId
    {
      get { return _heartId; }
      set { _heartId = value; }
    }
    private int _mapMaxId;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(2, IsRequired = false, Name=@"mapMaxId", DataFormat = pr::DataFormat.TwosComplement)]
    public int mapMaxId
    {
      get { return _mapMaxId; }
      set { _mapMaxId = value; }
    }
    private pr::IExtension extensionObject;
    pr::IExtension pr::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pr::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request holding only playerId. For equal values its bytes match ReqExploreHeartInfoMsg and
  /// ReqExploreActionTimeMsg exactly.
  /// </summary>
  [global::System.Serializable, pr::ProtoContract(Name=@"ReqExploreHeartUpLevelMsg")]
  public class ReqExploreHeartUpLevelMsg : pr::IExtensible
  {
    public ReqExploreHeartUpLevelMsg() {}
    
    private int _playerId;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = pr::DataFormat.TwosComplement)]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private pr::IExtension extensionObject;
    pr::IExtension pr::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pr::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Response with result at tag 1 and heartId at tag 2. Here heartId sits at tag 2, while
  /// ResExploreHeartInfoMsg keeps it at tag 1.
  /// </summary>
  [global::System.Serializable, pr::ProtoContract(Name=@"ResExploreHeartUpLevelMsg")]
  public class ResExploreHeartUpLevelMsg : pr::IExtensible
  {
    public ResExploreHeartUpLevelMsg() {}
    
    private int _result;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = pr::DataFormat.TwosComplement)]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    private int _heartId;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(2, IsRequired = false, Name=@"heartId", DataFormat = pr::DataFormat.TwosComplement)]
    public int heartId
    {
      get { return _heartId; }
      set { _heartId = value; }
    }
    private pr::IExtension extensionObject;
    pr::IExtension pr::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pr::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request with a single optional playerId. It writes 08 followed by the varint of the id, or
  /// nothing when the id is 0.
  /// </summary>
  [global::System.Serializable, pr::ProtoContract(Name=@"ReqExploreActionTimeMsg")]
  public class ReqExploreActionTimeMsg : pr::IExtensible
  {
    public ReqExploreActionTimeMsg() {}
    
    private int _playerId;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = pr::DataFormat.TwosComplement)]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private pr::IExtension extensionObject;
    pr::IExtension pr::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pr::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Response with two int time values, both varint-encoded and each omitted when 0.
  /// </summary>
  [global::System.Serializable, pr::ProtoContract(Name=@"ResExploreActionTimeMsg")]
  public class ResExploreActionTimeMsg : pr::IExtensible
  {
    public ResExploreActionTimeMsg() {}
    
    /// <summary>
    /// An int field: values up to 127 take one varint byte after the key, and 300 takes two, AC 02,
    /// so 300 at tag 1 is written as 08 AC 02.
    /// </summary>
    private int _allRecoveryTime;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(1, IsRequired = false, Name=@"allRecoveryTime", DataFormat = pr::DataFormat.TwosComplement)]
    public int allRecoveryTime
    {
      get { return _allRecoveryTime; }
      set { _allRecoveryTime = value; }
    }
    private int _nextRecoveryTime;
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [pr::ProtoMember(2, IsRequired = false, Name=@"nextRecoveryTime", DataFormat = pr::DataFormat.TwosComplement)]
    public int nextRecoveryTime
    {
      get { return _nextRecoveryTime; }
      set { _nextRecoveryTime = value; }
    }
    private pr::IExtension extensionObject;
    pr::IExtension pr::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pr::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  #endregion
  
}

#endregion Designer generated code
