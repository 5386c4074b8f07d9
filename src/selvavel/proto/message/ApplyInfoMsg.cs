/*
 * Describes one application entry: a list of ApplyHeroInfoMsg records plus a long uid, a string
 * teamUid and several integer codes, serialized with protobuf-net. ApplyInfosMsg holds a list of
 * these entries, so data nests from that outer list, to this entry, to its heroes. Every field is
 * independent and no setter depends on another.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ApplyInfoMsg")]
  public partial class ApplyInfoMsg : global::ProtoBuf.IExtensible
  {
    public ApplyInfoMsg() {}

    /// <summary>
    /// The list is readonly and created here, so heroInfos is never null. When a message is read,
    /// protobuf-net appends each decoded element to this list. An entry with no heroes is just an
    /// empty list and writes no bytes for tag 1.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.ApplyHeroInfoMsg> _heroInfos = new global::System.Collections.Generic.List<global::selvavel.proto.message.ApplyHeroInfoMsg>();
    [global::ProtoBuf.ProtoMember(1, Name=@"heroInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.ApplyHeroInfoMsg> heroInfos
    {
      get { return _heroInfos; }
    }
    private long _uid = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private int _isPromotion = default(int);
    /// <summary>
    /// isPromotion is an int, not a bool. With TwosComplement every value is varint-encoded: 0 is
    /// omitted, 1 takes one byte after the key 0x18, and a negative value such as -1 takes ten
    /// bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isPromotion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isPromotion
    {
      get { return _isPromotion; }
      set { _isPromotion = value; }
    }
    /// <summary>
    /// Starts as the empty string rather than null, matching the DefaultValue, so an untouched
    /// teamUid is not written and reads back as empty.
    /// </summary>
    private string _teamUid = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"teamUid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string teamUid
    {
      get { return _teamUid; }
      set { _teamUid = value; }
    }
    private int _factionType = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"factionType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int factionType
    {
      get { return _factionType; }
      set { _factionType = value; }
    }
    private int _battlefieldType = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"battlefieldType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int battlefieldType
    {
      get { return _battlefieldType; }
      set { _battlefieldType = value; }
    }
    private int _finalsRank = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"finalsRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int finalsRank
    {
      get { return _finalsRank; }
      set { _finalsRank = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
