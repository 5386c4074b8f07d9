/*
 * Describes one hero as a protobuf-net contract with twelve tags. Tags 1 to 6 are int32 heroId,
 * level, position, quality, combatPower and star; tags 7 to 9 are float life, defAbility and dps;
 * tag 10 is int32 attackFrequency; tag 11 is a repeated SkillInfoMsg list; tag 12 is int32
 * halosId. Ints are varint-encoded, floats are fixed 32-bit, and every scalar equal to zero is
 * left off the wire. Each heroSkillInfo element is a nested SkillInfoMsg, written as its own
 * length-delimited record under tag 11.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShowHeroMsg")]
  public partial class ShowHeroMsg : global::ProtoBuf.IExtensible
  {
    public ShowHeroMsg() {}

    /// <summary>
    /// A heroId of zero is not written and reads back as zero, so it cannot be told apart from an
    /// absent id.
    /// </summary>
    private int _heroId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _position = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int position
    {
      get { return _position; }
      set { _position = value; }
    }
    private int _quality = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int quality
    {
      get { return _quality; }
      set { _quality = value; }
    }
    private int _combatPower = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"combatPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int combatPower
    {
      get { return _combatPower; }
      set { _combatPower = value; }
    }
    private int _star = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int star
    {
      get { return _star; }
      set { _star = value; }
    }
    /// <summary>
    /// life, defAbility and dps share the FixedSize float layout. Each present value takes a
    /// one-byte tag plus four bytes, so the three together cost at most fifteen bytes.
    /// </summary>
    private float _life = default(float);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"life", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float life
    {
      get { return _life; }
      set { _life = value; }
    }
    private float _defAbility = default(float);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"defAbility", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float defAbility
    {
      get { return _defAbility; }
      set { _defAbility = value; }
    }
    private float _dps = default(float);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"dps", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float dps
    {
      get { return _dps; }
      set { _dps = value; }
    }
    /// <summary>
    /// This is a varint like the other ints. A value of 150 needs two bytes, and a negative value
    /// needs ten because int32 is sign-extended to 64 bits.
    /// </summary>
    private int _attackFrequency = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"attackFrequency", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int attackFrequency
    {
      get { return _attackFrequency; }
      set { _attackFrequency = value; }
    }
    /// <summary>
    /// The list is readonly and never null. Deserializing adds one SkillInfoMsg per tag-11 record,
    /// so reading into an instance that already holds skills appends to them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.SkillInfoMsg> _heroSkillInfo = new global::System.Collections.Generic.List<global::selvavel.proto.message.SkillInfoMsg>();
    [global::ProtoBuf.ProtoMember(11, Name=@"heroSkillInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.SkillInfoMsg> heroSkillInfo
    {
      get { return _heroSkillInfo; }
    }
    /// <summary>
    /// halosId is declared after the list, and protobuf-net orders output by tag number, so it
    /// comes last on the wire.
    /// </summary>
    private int _halosId = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"halosId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int halosId
    {
      get { return _halosId; }
      set { _halosId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
