/*
 * Defines a protobuf-net message with the ints type and count and the float cdTime under tags 1 to
 * 3. Each is omitted when it equals its zero default.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResFreeTimeMsg")]
  public partial class ResFreeTimeMsg : global::ProtoBuf.IExtensible
  {
    public ResFreeTimeMsg() {}

    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private float _cdTime = default(float);
    /// <summary>
    /// FixedSize writes the float as four IEEE 754 bytes whatever its value, so 0.5f and 12345.6f
    /// each take four bytes plus the tag, and only 0, the default, is left out. A value read back
    /// is bit-identical to the one written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cdTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float cdTime
    {
      get { return _cdTime; }
      set { _cdTime = value; }
    }
    private int _count = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
