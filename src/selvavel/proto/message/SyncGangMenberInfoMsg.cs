/*
 * Carries a repeated list of GangMenberInfoMsg entries as protobuf field 1.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SyncGangMenberInfoMsg")]
  public partial class SyncGangMenberInfoMsg : global::ProtoBuf.IExtensible
  {
    public SyncGangMenberInfoMsg() {}

    /// <summary>
    /// Readonly and getter-only, so callers add to the existing list instead of replacing it.
    /// Merging into an already-filled instance appends rather than clears, so reusing an instance
    /// needs an explicit Clear.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.GangMenberInfoMsg> _menberInfos = new global::System.Collections.Generic.List<global::selvavel.proto.message.GangMenberInfoMsg>();
    [global::ProtoBuf.ProtoMember(1, Name=@"menberInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.GangMenberInfoMsg> menberInfos
    {
      get { return _menberInfos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
