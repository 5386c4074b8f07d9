/*
 * Carries a list of SkillBookInfoMsg entries under protobuf-net tag 1, each written as its own
 * length-delimited sub-message, so an empty list produces no bytes for this field.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqSkillBookRecastMsg")]
  public partial class ReqSkillBookRecastMsg : global::ProtoBuf.IExtensible
  {
    public ReqSkillBookRecastMsg() {}

    /// <summary>
    /// Getter-only and readonly, so callers and the deserializer add to this one list; reading into
    /// a reused instance appends to its existing entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.SkillBookInfoMsg> _skillBookList = new global::System.Collections.Generic.List<global::selvavel.proto.message.SkillBookInfoMsg>();
    [global::ProtoBuf.ProtoMember(1, Name=@"skillBookList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.SkillBookInfoMsg> skillBookList
    {
      get { return _skillBookList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
