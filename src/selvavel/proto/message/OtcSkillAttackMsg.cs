/*
 * Describes one skill use as protocol buffer fields 1 to 7: a skill id, an integer x/y position,
 * and a site and player id for each of two sides. Every field is an independent optional int that
 * defaults to zero, with no cross-checks. The class therefore does not require the two sides to
 * differ or the position to be set. Zero is omitted on the wire, so a zero coordinate and a
 * missing one read back the same.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OtcSkillAttackMsg")]
  public partial class OtcSkillAttackMsg : global::ProtoBuf.IExtensible
  {
    public OtcSkillAttackMsg() {}

    private int _otcSkillId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"otcSkillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int otcSkillId
    {
      get { return _otcSkillId; }
      set { _otcSkillId = value; }
    }
    /// <summary>
    /// posX and posY are signed ints, so a negative coordinate still round-trips but takes ten
    /// bytes as a varint.
    /// </summary>
    private int _posX = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"posX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int posX
    {
      get { return _posX; }
      set { _posX = value; }
    }
    private int _posY = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"posY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int posY
    {
      get { return _posY; }
      set { _posY = value; }
    }
    /// <summary>
    /// The tags run in declaration order up to 7. A new field must take a higher number, because
    /// reusing an existing one would make other readers decode it as a different member.
    /// </summary>
    private int _mySiteId = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"mySiteId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mySiteId
    {
      get { return _mySiteId; }
      set { _mySiteId = value; }
    }
    private int _myPlayerId = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"myPlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int myPlayerId
    {
      get { return _myPlayerId; }
      set { _myPlayerId = value; }
    }
    private int _defSiteId = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"defSiteId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int defSiteId
    {
      get { return _defSiteId; }
      set { _defSiteId = value; }
    }
    private int _defPlayerId = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"defPlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int defPlayerId
    {
      get { return _defPlayerId; }
      set { _defPlayerId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
