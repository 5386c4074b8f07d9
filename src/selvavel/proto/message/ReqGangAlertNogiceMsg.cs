/*
 * Request body with a notice string at tag 1 and a playerId int at tag 2, serialized by
 * protobuf-net.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqGangAlertNogiceMsg")]
  public partial class ReqGangAlertNogiceMsg : global::ProtoBuf.IExtensible
  {
    public ReqGangAlertNogiceMsg() {}

    private string _notice = "";
    /// <summary>
    /// Sent as length-prefixed UTF-8; an empty notice equals the DefaultValue and is not written,
    /// so clearing it and omitting it look the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string notice
    {
      get { return _notice; }
      set { _notice = value; }
    }
    private int _playerId = default(int);
    /// <summary>
    /// playerId follows at tag 2 as a varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
