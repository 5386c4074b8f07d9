/*
 * Holds two int prices and two float values as a protocol buffer message that protobuf-net reads
 * and writes by the field number on each property. Each property is a plain get/set over a backing
 * field that starts at its type's default, so a field missing from the input keeps zero. Fields
 * this class does not declare are kept in the extension object and written back out.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NormalLotteryMsg")]
  public partial class NormalLotteryMsg : global::ProtoBuf.IExtensible
  {
    public NormalLotteryMsg() {}

    /// <summary>
    /// goldPrice and diamondPrice are varint ints with no range check, so a negative price still
    /// round-trips but takes ten bytes.
    /// </summary>
    private int _goldPrice = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goldPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int goldPrice
    {
      get { return _goldPrice; }
      set { _goldPrice = value; }
    }
    private int _diamondPrice = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"diamondPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int diamondPrice
    {
      get { return _diamondPrice; }
      set { _diamondPrice = value; }
    }
    /// <summary>
    /// goldFree and diamondFree use FixedSize, so each float is written as a fixed four-byte value
    /// rather than a varint. A value of 0.0 equals the DefaultValue and is not written.
    /// </summary>
    private float _goldFree = default(float);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"goldFree", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float goldFree
    {
      get { return _goldFree; }
      set { _goldFree = value; }
    }
    private float _diamondFree = default(float);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"diamondFree", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float diamondFree
    {
      get { return _diamondFree; }
      set { _diamondFree = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
