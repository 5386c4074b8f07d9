/*
 * Pairs otcSkillId with siteId under protobuf tags 1 and 2. Each is an int varint that is omitted
 * while 0, so a receiver cannot tell a zero value from a missing one.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LadderOtcSkillMsg")]
  public partial class LadderOtcSkillMsg : global::ProtoBuf.IExtensible
  {
    public LadderOtcSkillMsg() {}

    private int _otcSkillId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"otcSkillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int otcSkillId
    {
      get { return _otcSkillId; }
      set { _otcSkillId = value; }
    }
    /// <summary>
    /// With siteId 3 the field encodes as key byte 0x10 (tag 2 shifted left three, wire type 0)
    /// followed by 0x03.
    /// </summary>
    private int _siteId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"siteId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int siteId
    {
      get { return _siteId; }
      set { _siteId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
