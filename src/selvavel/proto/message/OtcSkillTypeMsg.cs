/*
 * Wraps a single SkillInfoMsg as optional field 1 of a protocol buffer message.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OtcSkillTypeMsg")]
  public partial class OtcSkillTypeMsg : global::ProtoBuf.IExtensible
  {
    public OtcSkillTypeMsg() {}

    /// <summary>
    /// Starts as null and stays null when tag 1 is absent from the input, so readers must check it
    /// before use. A null value is not written.
    /// </summary>
    private global::selvavel.proto.message.SkillInfoMsg _skillInfo = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"skillInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.SkillInfoMsg skillInfo
    {
      get { return _skillInfo; }
      set { _skillInfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
