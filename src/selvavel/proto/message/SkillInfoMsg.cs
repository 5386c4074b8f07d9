/*
 * Holds four int32 fields, site, skillId, initSkillId and heroId, at protobuf-net tags 1 to 4, and
 * is the element type of ShowHeroMsg.heroSkillInfo. Each field is varint-encoded and omitted while
 * zero, so an entry with every field at zero encodes to no bytes at all. Inside the hero list,
 * such an entry still appears as a tag-11 record of length zero.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SkillInfoMsg")]
  public partial class SkillInfoMsg : global::ProtoBuf.IExtensible
  {
    public SkillInfoMsg() {}

    private int _site = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"site", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int site
    {
      get { return _site; }
      set { _site = value; }
    }
    private int _skillId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int skillId
    {
      get { return _skillId; }
      set { _skillId = value; }
    }
    private int _initSkillId = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"initSkillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int initSkillId
    {
      get { return _initSkillId; }
      set { _initSkillId = value; }
    }
    /// <summary>
    /// heroId travels inside each element under its own tag 4, independent of the enclosing
    /// ShowHeroMsg.heroId.
    /// </summary>
    private int _heroId = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
