/*
 * Defines a protobuf-net message carrying one optional int, sysCurTime, at field 1.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"resSysCurTimeMsg")]
  public partial class resSysCurTimeMsg : global::ProtoBuf.IExtensible
  {
    public resSysCurTimeMsg() {}

    /// <summary>
    /// The value is held as a 32-bit int and omitted when it is 0, so a value of 0 and a missing
    /// field read back the same.
    /// </summary>
    private int _sysCurTime = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sysCurTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sysCurTime
    {
      get { return _sysCurTime; }
      set { _sysCurTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
