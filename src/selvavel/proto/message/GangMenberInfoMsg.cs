/*
 * Carries twelve optional values for one entry as a protobuf-net contract numbered 1 to 12: ten
 * ints, the string nickName and the long logoutTime. Each property only stores and returns its
 * backing field, so serializing writes exactly what was set, apart from defaults, and
 * deserializing overwrites only the fields present in the input. Unrecognized fields are kept in
 * extensionObject through IExtensible.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GangMenberInfoMsg")]
  public partial class GangMenberInfoMsg : global::ProtoBuf.IExtensible
  {
    public GangMenberInfoMsg() {}

    private int _job = default(int);
    /// <summary>
    /// IsRequired = false together with DefaultValue(0) means a job of 0 is never written. A
    /// receiver cannot tell an explicit 0 from an absent field, and in both cases the property
    /// stays 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int job
    {
      get { return _job; }
      set { _job = value; }
    }
    private int _sgin = default(int);
    /// <summary>
    /// The wire carries only number 2. The property name and the Name argument can change without
    /// affecting the encoded bytes, but renumbering cannot.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sgin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sgin
    {
      get { return _sgin; }
      set { _sgin = value; }
    }
    private int _contribute = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"contribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int contribute
    {
      get { return _contribute; }
      set { _contribute = value; }
    }
    private int _moneyNum = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"moneyNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int moneyNum
    {
      get { return _moneyNum; }
      set { _moneyNum = value; }
    }
    private int _diamondNum = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"diamondNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int diamondNum
    {
      get { return _diamondNum; }
      set { _diamondNum = value; }
    }
    private int _playerId = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    /// <summary>
    /// A nickName of five ASCII characters costs seven bytes: the key 0x3A, a length byte of 5, and
    /// the five data bytes.
    /// </summary>
    private string _nickName = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"nickName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nickName
    {
      get { return _nickName; }
      set { _nickName = value; }
    }
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _power = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int power
    {
      get { return _power; }
      set { _power = value; }
    }
    private int _pvpScore = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"pvpScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pvpScore
    {
      get { return _pvpScore; }
      set { _pvpScore = value; }
    }
    private long _logoutTime = default(long);
    /// <summary>
    /// A long is written as a 64-bit varint with key 0x58 ((11 &lt;&lt; 3) | 0), so values beyond
    /// the int range survive. A value of 2^40 needs six bytes after the key.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"logoutTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long logoutTime
    {
      get { return _logoutTime; }
      set { _logoutTime = value; }
    }
    private int _totalContribute = default(int);
    /// <summary>
    /// Field 12 is the highest number here. Its key, (12 &lt;&lt; 3) | 0 = 96, still fits in one
    /// byte, as every key up to field 15 does.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"totalContribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int totalContribute
    {
      get { return _totalContribute; }
      set { _totalContribute = value; }
    }
    /// <summary>
    /// Holds fields read from the stream whose numbers are not 1 to 12 and hands them back to
    /// protobuf-net when it writes this object.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
