/*
 * Response contract with two signed integers, ret under tag 1 and age under tag 2, both
 * varint-encoded by protobuf-net.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResBingHopneMsg")]
  public partial class ResBingHopneMsg : global::ProtoBuf.IExtensible
  {
    public ResBingHopneMsg() {}

    private int _ret = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ret
    {
      get { return _ret; }
      set { _ret = value; }
    }
    /// <summary>
    /// Zero matches the default and is left out of the stream. For age = 300 the field encodes as
    /// key 0x10 followed by 0xAC 0x02.
    /// </summary>
    private int _age = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"age", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int age
    {
      get { return _age; }
      set { _age = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
