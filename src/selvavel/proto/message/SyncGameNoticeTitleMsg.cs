/*
 * Wraps a repeated list of GameNoticeTitleMsg entries as protobuf field 1.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SyncGameNoticeTitleMsg")]
  public partial class SyncGameNoticeTitleMsg : global::ProtoBuf.IExtensible
  {
    public SyncGameNoticeTitleMsg() {}

    /// <summary>
    /// The list is created once and exposed only through a getter, so protobuf-net fills it by
    /// appending decoded items. An empty list writes nothing, and each element is encoded as its
    /// own field 1 entry, in list order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.GameNoticeTitleMsg> _titles = new global::System.Collections.Generic.List<global::selvavel.proto.message.GameNoticeTitleMsg>();
    [global::ProtoBuf.ProtoMember(1, Name=@"titles", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.GameNoticeTitleMsg> titles
    {
      get { return _titles; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
