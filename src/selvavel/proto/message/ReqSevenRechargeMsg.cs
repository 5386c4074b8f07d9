/*
 * Wraps a single integer, id, as protobuf-net field 1.
 */
namespace selvavel.proto.message
{
  /// <summary>
  /// ProtoContract and ProtoContractAttribute name the same attribute class, so this contract works
  /// like the others. Name sets the message name protobuf-net reports for it, independent of the C#
  /// class name.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqSevenRechargeMsg")]
  public class ReqSevenRechargeMsg : global::ProtoBuf.IExtensible
  {
    public ReqSevenRechargeMsg() {}
    
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
