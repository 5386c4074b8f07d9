/*
 * Carries four optional integers, dayNum, putNum, result and gainDiamond, as tags 1 to 4 of a
 * protobuf-net contract. Each one is omitted from the output when it is 0.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResRebateMsg")]
  public partial class ResRebateMsg : global::ProtoBuf.IExtensible
  {
    public ResRebateMsg() {}

    /// <summary>
    /// Values are stored as given; no bounds or relation between dayNum and putNum is enforced
    /// here.
    /// </summary>
    private int _dayNum = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dayNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dayNum
    {
      get { return _dayNum; }
      set { _dayNum = value; }
    }
    private int _putNum = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"putNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int putNum
    {
      get { return _putNum; }
      set { _putNum = value; }
    }
    /// <summary>
    /// result is written only when it is nonzero. A reader that finds tag 3 absent gets 0 and
    /// cannot tell whether the sender set 0 or left the field out.
    /// </summary>
    private int _result = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// gainDiamond uses plain varint encoding, so 100 takes one payload byte and 1000 takes two.
    /// </summary>
    private int _gainDiamond = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"gainDiamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gainDiamond
    {
      get { return _gainDiamond; }
      set { _gainDiamond = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
