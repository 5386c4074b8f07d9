/*
 * Defines a protobuf-net message whose only field is a repeated list of OtcSkillTypeMsg entries at
 * field 1.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"resUpOtcSkillTypeMsg")]
  public partial class resUpOtcSkillTypeMsg : global::ProtoBuf.IExtensible
  {
    public resUpOtcSkillTypeMsg() {}

    /// <summary>
    /// The list is readonly with a getter only: protobuf-net appends decoded entries to this
    /// instance, and an empty list writes nothing, so it reads back empty rather than null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.OtcSkillTypeMsg> _otcSkillList = new global::System.Collections.Generic.List<global::selvavel.proto.message.OtcSkillTypeMsg>();
    [global::ProtoBuf.ProtoMember(1, Name=@"otcSkillList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.OtcSkillTypeMsg> otcSkillList
    {
      get { return _otcSkillList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
