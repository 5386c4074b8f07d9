/*
 * Carries a repeated list of HeroStateMsg entries as protobuf field 1.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SyncHeroStateMsg")]
  public partial class SyncHeroStateMsg : global::ProtoBuf.IExtensible
  {
    public SyncHeroStateMsg() {}

    /// <summary>
    /// The list is getter-only and filled by appending. An empty list produces no bytes, and
    /// decoded order matches encoded order, with one field 1 entry per hero state.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.HeroStateMsg> _heros = new global::System.Collections.Generic.List<global::selvavel.proto.message.HeroStateMsg>();
    [global::ProtoBuf.ProtoMember(1, Name=@"heros", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.HeroStateMsg> heros
    {
      get { return _heros; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
