/*
 * Holds one combatant's numeric state as a protobuf message: ids and level, twenty float stats,
 * two SkillInfoMsg lists and an optional SoulMarkInfo. protobuf-net maps each member by its
 * ProtoMember tag from 1 to 29, so the tag numbers fix the wire layout, not the names or member
 * order, and must stay unchanged for both sides to agree. Ints and longs travel as varints, floats
 * as fixed four-byte values, and the lists and soulMark as length-delimited nested messages. Any
 * scalar equal to its zero default is omitted, so a reader sees zero for both a missing field and
 * a zero field.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FightInfoMsg")]
  public partial class FightInfoMsg : global::ProtoBuf.IExtensible
  {
    public FightInfoMsg() {}

    private int _Id = default(int);
    /// <summary>
    /// Tag 1 with the varint wire type gives the one-byte key (1&lt;&lt;3)|0 = 0x08; the value
    /// follows as a varint, so 5 takes one byte and 300 takes the two bytes 0xAC 0x02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Id
    {
      get { return _Id; }
      set { _Id = value; }
    }
    private int _Lv = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Lv
    {
      get { return _Lv; }
      set { _Lv = value; }
    }
    private float _moveSpeed = default(float);
    /// <summary>
    /// FixedSize makes every non-zero float cost a key plus four bytes whatever its value: the key
    /// is (3&lt;&lt;3)|5 = 29, then the IEEE single-precision bytes in little-endian order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"moveSpeed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float moveSpeed
    {
      get { return _moveSpeed; }
      set { _moveSpeed = value; }
    }
    private int _life = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"life", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int life
    {
      get { return _life; }
      set { _life = value; }
    }
    private int _attact = default(int);
    /// <summary>
    /// A plain varint like the other ints; a negative value still round-trips, but it is
    /// sign-extended to 64 bits and so takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"attact", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int attact
    {
      get { return _attact; }
      set { _attact = value; }
    }
    private float _defCutHurtPer = default(float);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"defCutHurtPer", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float defCutHurtPer
    {
      get { return _defCutHurtPer; }
      set { _defCutHurtPer = value; }
    }
    private float _arp = default(float);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"arp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float arp
    {
      get { return _arp; }
      set { _arp = value; }
    }
    private float _hit = default(float);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"hit", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float hit
    {
      get { return _hit; }
      set { _hit = value; }
    }
    private float _dodge = default(float);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"dodge", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float dodge
    {
      get { return _dodge; }
      set { _dodge = value; }
    }
    private float _critical = default(float);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"critical", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float critical
    {
      get { return _critical; }
      set { _critical = value; }
    }
    private float _criticalHurt = default(float);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"criticalHurt", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float criticalHurt
    {
      get { return _criticalHurt; }
      set { _criticalHurt = value; }
    }
    private float _parry = default(float);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"parry", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float parry
    {
      get { return _parry; }
      set { _parry = value; }
    }
    private float _AttackFreq = default(float);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"AttackFreq", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float AttackFreq
    {
      get { return _AttackFreq; }
      set { _AttackFreq = value; }
    }
    private float _tenacity = default(float);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"tenacity", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float tenacity
    {
      get { return _tenacity; }
      set { _tenacity = value; }
    }
    private float _restore = default(float);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"restore", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float restore
    {
      get { return _restore; }
      set { _restore = value; }
    }
    private float _reduceHurt = default(float);
    /// <summary>
    /// From tag 16 upward the key no longer fits in one byte: (16&lt;&lt;3)|5 = 133 is written as
    /// 0x85 0x01, so every present member from 16 to 29 costs one extra key byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"reduceHurt", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float reduceHurt
    {
      get { return _reduceHurt; }
      set { _reduceHurt = value; }
    }
    private float _hitHestore = default(float);
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"hitHestore", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float hitHestore
    {
      get { return _hitHestore; }
      set { _hitHestore = value; }
    }
    private float _resistControl = default(float);
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"resistControl", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float resistControl
    {
      get { return _resistControl; }
      set { _resistControl = value; }
    }
    private float _filchLife = default(float);
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"filchLife", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float filchLife
    {
      get { return _filchLife; }
      set { _filchLife = value; }
    }
    private float _reflectHurt = default(float);
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"reflectHurt", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float reflectHurt
    {
      get { return _reflectHurt; }
      set { _reflectHurt = value; }
    }
    private float _assimilateHurt = default(float);
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"assimilateHurt", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float assimilateHurt
    {
      get { return _assimilateHurt; }
      set { _assimilateHurt = value; }
    }
    private float _attactDis = default(float);
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"attactDis", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float attactDis
    {
      get { return _attactDis; }
      set { _attactDis = value; }
    }
    private long _uId = default(long);
    /// <summary>
    /// A 64-bit varint under tag 23, so values beyond int range round-trip here, unlike the int
    /// members; its key (23&lt;&lt;3)|0 = 184 is written as 0xB8 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"uId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long uId
    {
      get { return _uId; }
      set { _uId = value; }
    }
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.SkillInfoMsg> _skillInfo = new global::System.Collections.Generic.List<global::selvavel.proto.message.SkillInfoMsg>();
    /// <summary>
    /// Each SkillInfoMsg is written as its own length-delimited entry with key (25&lt;&lt;3)|2 =
    /// 202, that is 0xCA 0x01. The list has no setter and is never null, and reading appends to it,
    /// so merging into an instance that already holds skills adds duplicate entries.
    /// </summary>
    [global::ProtoBuf.ProtoMember(25, Name=@"skillInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.SkillInfoMsg> skillInfo
    {
      get { return _skillInfo; }
    }
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.SkillInfoMsg> _inbornSkillInfo = new global::System.Collections.Generic.List<global::selvavel.proto.message.SkillInfoMsg>();
    /// <summary>
    /// Uses the same element type as skillInfo but its own tag, 26, which keeps the two lists apart
    /// on the wire; entries keep their order within each list.
    /// </summary>
    [global::ProtoBuf.ProtoMember(26, Name=@"inbornSkillInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.SkillInfoMsg> inbornSkillInfo
    {
      get { return _inbornSkillInfo; }
    }
    private int _playerId = default(int);
    /// <summary>
    /// An int, separate from the long uId; nothing in this class ties the two values together.
    /// </summary>
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private int _site = default(int);
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"site", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int site
    {
      get { return _site; }
      set { _site = value; }
    }
    /// <summary>
    /// Starts null and is written only once set, as a nested length-delimited message under tag 29;
    /// if the field is absent it stays null after reading, so callers must check it before use.
    /// </summary>
    private global::selvavel.proto.message.SoulMarkInfo _soulMark = null;
    [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"soulMark", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.SoulMarkInfo soulMark
    {
      get { return _soulMark; }
      set { _soulMark = value; }
    }
    /// <summary>
    /// Created lazily through the IExtensible hook below and filled while reading with any tags
    /// this class does not declare, so those fields survive a read followed by a write.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
