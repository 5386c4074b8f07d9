/*
 * Wraps a single int32, login_status, as protobuf-net tag 1. A zero value is not written, so an
 * empty message and one with login_status set to zero read back the same.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SevenLoginMsg")]
  public partial class SevenLoginMsg : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net creates instances through this constructor when it reads a message.
    /// </summary>
    public SevenLoginMsg() {}

    private int _login_status = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"login_status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int login_status
    {
      get { return _login_status; }
      set { _login_status = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
