/*
 * Heartbeat reply holding a single systemTime int at tag 1. A value of zero equals the declared
 * default, so protobuf-net leaves it off the wire and a reader sees 0 either way.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResHeartBeatMsg")]
  public partial class ResHeartBeatMsg : global::ProtoBuf.IExtensible
  {
    public ResHeartBeatMsg() {}

    private int _systemTime = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"systemTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int systemTime
    {
      get { return _systemTime; }
      set { _systemTime = value; }
    }
    /// <summary>
    /// Holds fields this contract does not declare, so they survive being written back out.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
