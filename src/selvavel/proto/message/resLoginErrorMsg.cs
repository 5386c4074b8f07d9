/*
 * Defines a protobuf-net message holding one optional string, msg, at field 1.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"resLoginErrorMsg")]
  public partial class resLoginErrorMsg : global::ProtoBuf.IExtensible
  {
    public resLoginErrorMsg() {}

    /// <summary>
    /// This defaults to empty, so an unset msg is not written and deserializes as empty rather than
    /// null.
    /// </summary>
    private string _msg = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string msg
    {
      get { return _msg; }
      set { _msg = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
