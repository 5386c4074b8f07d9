/*
 * Sends a string result with a 64-bit sysTime through protobuf-net tags 1 and 2. The string is
 * length-delimited and skipped when empty, and the long is a varint skipped when zero.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqSettleCopterMsg")]
  public partial class ReqSettleCopterMsg : global::ProtoBuf.IExtensible
  {
    public ReqSettleCopterMsg() {}

    private string _result = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string result
    {
      get { return _result; }
      set { _result = value; }
    }
    private long _sysTime = default(long);
    /// <summary>
    /// As a long, sysTime takes up to ten varint bytes, and negative values always take all ten
    /// because TwosComplement applies no zigzag step.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sysTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long sysTime
    {
      get { return _sysTime; }
      set { _sysTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
