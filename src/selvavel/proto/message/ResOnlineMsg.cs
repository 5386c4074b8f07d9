/*
 * Holds two integers and a string, onlineTime, onlineStatus and openTime, as tags 1 to 3 of a
 * protobuf-net contract. Each field is optional, and a field left at 0 or the empty string is not
 * written. A receiver therefore reads the same value whether the sender wrote the default or wrote
 * nothing.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResOnlineMsg")]
  public partial class ResOnlineMsg : global::ProtoBuf.IExtensible
  {
    public ResOnlineMsg() {}

    private int _onlineTime = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"onlineTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int onlineTime
    {
      get { return _onlineTime; }
      set { _onlineTime = value; }
    }
    /// <summary>
    /// Any int is accepted; no value of onlineStatus is given a meaning or checked here, so sender
    /// and reader must agree on the codes.
    /// </summary>
    private int _onlineStatus = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"onlineStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int onlineStatus
    {
      get { return _onlineStatus; }
      set { _onlineStatus = value; }
    }
    /// <summary>
    /// openTime is kept as text and is never parsed here; its format is whatever sender and reader
    /// agree on.
    /// </summary>
    private string _openTime = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"openTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string openTime
    {
      get { return _openTime; }
      set { _openTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
