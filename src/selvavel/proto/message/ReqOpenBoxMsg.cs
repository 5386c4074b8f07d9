/*
 * Holds one integer id as protobuf-net field 1, with no other state besides the unknown-field
 * store.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"ReqOpenBoxMsg")]
  public class ReqOpenBoxMsg : global::ProtoBuf.IExtensible
  {
    public ReqOpenBoxMsg() {}
    
    private int _id;
    /// <summary>
    /// The type allows negative ids, and each one takes ten bytes on the wire in TwosComplement
    /// varint form.
    /// </summary>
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
