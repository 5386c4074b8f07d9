/*
 * Defines a protobuf-net message whose only content is a repeated list of GangApplyInfoMsg entries
 * under tag 1.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResGangApplyListMsg")]
  public partial class ResGangApplyListMsg : global::ProtoBuf.IExtensible
  {
    public ResGangApplyListMsg() {}

    /// <summary>
    /// The list is readonly with no setter, so protobuf-net and callers fill this one list in
    /// place. Each entry goes out as its own tag-1 sub-message, and an empty list produces an empty
    /// message.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.GangApplyInfoMsg> _applys = new global::System.Collections.Generic.List<global::selvavel.proto.message.GangApplyInfoMsg>();
    [global::ProtoBuf.ProtoMember(1, Name=@"applys", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.GangApplyInfoMsg> applys
    {
      get { return _applys; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
