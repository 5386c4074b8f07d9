/*
 * Sends a single integer, index, as protobuf-net field 1.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"ReqDailyHalfMsg")]
  public class ReqDailyHalfMsg : global::ProtoBuf.IExtensible
  {
    public ReqDailyHalfMsg() {}
    
    private int _index;
    /// <summary>
    /// An index of 0 equals the declared default and is not written, so the encoded message is the
    /// same as one with no index set. A receiver reads 0 in both cases.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
