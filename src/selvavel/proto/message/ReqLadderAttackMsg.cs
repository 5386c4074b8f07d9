/*
 * Wire message of ten fields: atcId as a 64-bit varint at tag 1, a repeated list of 64-bit defId
 * values at tag 2, and eight optional 32-bit varints at tags 3 through 10 (skillId, atcType,
 * aimPlayerId, atcX, atcY, increase, mySiteId, aimSiteId). Scalars at zero and an empty defId list
 * produce no bytes, so a reader sees zero for every field that was not set.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqLadderAttackMsg")]
  public partial class ReqLadderAttackMsg : global::ProtoBuf.IExtensible
  {
    public ReqLadderAttackMsg() {}

    private long _atcId = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"atcId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long atcId
    {
      get { return _atcId; }
      set { _atcId = value; }
    }
    /// <summary>
    /// Read-only and created with the instance, so it is never null, and decoding appends to it.
    /// IsPacked is not set, so each id goes out with its own 0x10 key byte; two ids, 4 and 9,
    /// encode as 0x10 0x04 0x10 0x09.
    /// </summary>
    private readonly global::System.Collections.Generic.List<long> _defId = new global::System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(2, Name=@"defId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> defId
    {
      get { return _defId; }
    }
    private int _skillId = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int skillId
    {
      get { return _skillId; }
      set { _skillId = value; }
    }
    private int _atcType = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"atcType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int atcType
    {
      get { return _atcType; }
      set { _atcType = value; }
    }
    private int _aimPlayerId = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"aimPlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int aimPlayerId
    {
      get { return _aimPlayerId; }
      set { _aimPlayerId = value; }
    }
    /// <summary>
    /// atcX and atcY are plain varints, so negative coordinates still round-trip, but each costs
    /// ten bytes.
    /// </summary>
    private int _atcX = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"atcX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int atcX
    {
      get { return _atcX; }
      set { _atcX = value; }
    }
    private int _atcY = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"atcY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int atcY
    {
      get { return _atcY; }
      set { _atcY = value; }
    }
    /// <summary>
    /// Key bytes grow with the tag: increase at tag 8 uses 0x40.
    /// </summary>
    private int _increase = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"increase", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int increase
    {
      get { return _increase; }
      set { _increase = value; }
    }
    private int _mySiteId = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"mySiteId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mySiteId
    {
      get { return _mySiteId; }
      set { _mySiteId = value; }
    }
    /// <summary>
    /// aimSiteId at tag 10 encodes its key as 0x50. Tags 1 to 15 fit in one key byte; tags from 16
    /// up need two.
    /// </summary>
    private int _aimSiteId = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"aimSiteId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int aimSiteId
    {
      get { return _aimSiteId; }
      set { _aimSiteId = value; }
    }
    /// <summary>
    /// Holds unrecognised tags so they survive re-serialization.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
