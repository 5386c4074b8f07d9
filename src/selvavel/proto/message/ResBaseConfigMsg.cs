/*
 * Response contract whose only content is a repeated list of configDataMsg entries under tag 1, so
 * an instance with an empty list serializes to zero bytes.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResBaseConfigMsg")]
  public partial class ResBaseConfigMsg : global::ProtoBuf.IExtensible
  {
    public ResBaseConfigMsg() {}

    /// <summary>
    /// Exposed without a setter and never null. Decoding appends entries in wire order to whatever
    /// the list already holds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.configDataMsg> _configs = new global::System.Collections.Generic.List<global::selvavel.proto.message.configDataMsg>();
    [global::ProtoBuf.ProtoMember(1, Name=@"configs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.configDataMsg> configs
    {
      get { return _configs; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
