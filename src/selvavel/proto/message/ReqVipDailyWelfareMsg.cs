/*
 * Carries a single integer, type, as protobuf-net field 1.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"ReqVipDailyWelfareMsg")]
  public class ReqVipDailyWelfareMsg : global::ProtoBuf.IExtensible
  {
    public ReqVipDailyWelfareMsg() {}
    
    private int _type;
    /// <summary>
    /// No range is enforced: any int can be set, and only the value 0 is dropped on write because
    /// it matches the declared default.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Fields from a sender that declares more numbers than this class are kept here.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
