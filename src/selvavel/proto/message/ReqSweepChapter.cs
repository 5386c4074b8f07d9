/*
 * Wraps a single instanceId in a protobuf-net message under tag 1, written as a varint only when
 * non-zero, and keeps unknown incoming fields in extensionObject so they are emitted again on
 * re-serialization.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqSweepChapter")]
  public partial class ReqSweepChapter : global::ProtoBuf.IExtensible
  {
    public ReqSweepChapter() {}

    private int _instanceId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"instanceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int instanceId
    {
      get { return _instanceId; }
      set { _instanceId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
