/*
 * Wire contract for a request carrying two signed integers, uId as field 1 and num as field 2,
 * serialized by protobuf-net. Each property is a plain wrapper over its backing field, so whatever
 * the caller sets is exactly what gets encoded.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqUseItemMsg")]
  public partial class ReqUseItemMsg : global::ProtoBuf.IExtensible
  {
    public ReqUseItemMsg() {}

    private int _uId = default(int);
    /// <summary>
    /// Zero equals the declared default, so protobuf-net omits the field, and a receiver cannot
    /// tell zero from absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int uId
    {
      get { return _uId; }
      set { _uId = value; }
    }
    private int _num = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
