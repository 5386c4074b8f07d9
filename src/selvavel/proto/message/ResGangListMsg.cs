/*
 * Defines a protobuf-net message whose sole field is a repeated list of GangSimpleInfoMsg entries
 * under tag 1.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResGangListMsg")]
  public partial class ResGangListMsg : global::ProtoBuf.IExtensible
  {
    public ResGangListMsg() {}

    /// <summary>
    /// There is no setter, so decoding adds to this readonly list. A fresh instance starts empty,
    /// while merging into one already filled appends the new entries after the old ones.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.GangSimpleInfoMsg> _gangInfos = new global::System.Collections.Generic.List<global::selvavel.proto.message.GangSimpleInfoMsg>();
    [global::ProtoBuf.ProtoMember(1, Name=@"gangInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.GangSimpleInfoMsg> gangInfos
    {
      get { return _gangInfos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
