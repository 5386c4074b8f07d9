/*
 * Wraps a list of SkillInfoMsg entries as repeated field 1 of a protocol buffer message.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OtcSkillListMsg")]
  public partial class OtcSkillListMsg : global::ProtoBuf.IExtensible
  {
    public OtcSkillListMsg() {}

    /// <summary>
    /// Each entry is written as its own length-prefixed nested message under tag 1. The list has no
    /// setter and is filled in place on read, so an empty list sends nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.SkillInfoMsg> _skillList = new global::System.Collections.Generic.List<global::selvavel.proto.message.SkillInfoMsg>();
    [global::ProtoBuf.ProtoMember(1, Name=@"skillList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.SkillInfoMsg> skillList
    {
      get { return _skillList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
