/*
 * Carries eight optional int32 values about soul marks as one protobuf message, which protobuf-net
 * reads and writes; no method here does the encoding. Three fields cover the attack side (level,
 * culture count, percentage), three cover the defense side, and two are daily counters. Each field
 * has a number from 1 to 8 on the wire. A value equal to zero is left out of the encoded bytes, so
 * a receiver cannot tell an explicit zero from an absent field. Fields this class does not know
 * survive a read and rewrite through the extension object.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SoulMarkInfo")]
  public partial class SoulMarkInfo : global::ProtoBuf.IExtensible
  {
    public SoulMarkInfo() {}

    private int _attackSoulLv = default(int);
    /// <summary>
    /// The wire identifies this value only by field number 1, so renumbering any member breaks data
    /// already encoded, while renaming the property leaves the bytes unchanged. TwosComplement
    /// writes a plain varint, so a negative level takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"attackSoulLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int attackSoulLv
    {
      get { return _attackSoulLv; }
      set { _attackSoulLv = value; }
    }
    private int _attackCultureTimes = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"attackCultureTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int attackCultureTimes
    {
      get { return _attackCultureTimes; }
      set { _attackCultureTimes = value; }
    }
    private int _attackSoulPercentage = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"attackSoulPercentage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int attackSoulPercentage
    {
      get { return _attackSoulPercentage; }
      set { _attackSoulPercentage = value; }
    }
    private int _defenseSoulLv = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"defenseSoulLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int defenseSoulLv
    {
      get { return _defenseSoulLv; }
      set { _defenseSoulLv = value; }
    }
    private int _defenseCultureTimes = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"defenseCultureTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int defenseCultureTimes
    {
      get { return _defenseCultureTimes; }
      set { _defenseCultureTimes = value; }
    }
    private int _defenseSoulPercentage = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"defenseSoulPercentage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int defenseSoulPercentage
    {
      get { return _defenseSoulPercentage; }
      set { _defenseSoulPercentage = value; }
    }
    /// <summary>
    /// dailyCultureTimes and dailyDiamondCultureTimes (field 8) are separate counters. Nothing in
    /// this class ties them to each other or to the per-side culture totals.
    /// </summary>
    private int _dailyCultureTimes = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"dailyCultureTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dailyCultureTimes
    {
      get { return _dailyCultureTimes; }
      set { _dailyCultureTimes = value; }
    }
    private int _dailyDiamondCultureTimes = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"dailyDiamondCultureTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dailyDiamondCultureTimes
    {
      get { return _dailyDiamondCultureTimes; }
      set { _dailyDiamondCultureTimes = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Returns the store for unrecognized fields. protobuf-net creates it lazily, only when
    /// createIfMissing is true, so a message with no unknown data keeps null here.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
