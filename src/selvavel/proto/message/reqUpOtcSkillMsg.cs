/*
 * Declares reqUpOtcSkillMsg, a protobuf-net contract with one optional varint integer, skillType,
 * under tag 1, skipped while it is 0.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"reqUpOtcSkillMsg")]
  public partial class reqUpOtcSkillMsg : global::ProtoBuf.IExtensible
  {
    public reqUpOtcSkillMsg() {}

    private int _skillType = default(int);
    /// <summary>
    /// Example: skillType = 150 needs two varint bytes, written with the tag as 08 96 01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"skillType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int skillType
    {
      get { return _skillType; }
      set { _skillType = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
