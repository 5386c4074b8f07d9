/*
 * Wraps a single repeated field, signMsg, which protobuf-net decodes by adding each SignMsg found
 * at field number 1 to the list in wire order.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResSignListMsg")]
  public partial class ResSignListMsg : global::ProtoBuf.IExtensible
  {
    public ResSignListMsg() {}

    /// <summary>
    /// Created once and never replaced, so callers fill it with Add; an empty list produces no
    /// bytes and reads back as empty, not null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.SignMsg> _signMsg = new global::System.Collections.Generic.List<global::selvavel.proto.message.SignMsg>();
    [global::ProtoBuf.ProtoMember(1, Name=@"signMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.SignMsg> signMsg
    {
      get { return _signMsg; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
