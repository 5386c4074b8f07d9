/*
 * Sends num and stoneId under protobuf-net tags 1 and 2. Both are varint integers whose zero
 * default is omitted, so an unset stoneId arrives as zero.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqSynthesisStoneMsg")]
  public partial class ReqSynthesisStoneMsg : global::ProtoBuf.IExtensible
  {
    public ReqSynthesisStoneMsg() {}

    private int _num = default(int);
    /// <summary>
    /// The count sits at tag 1 and the id at tag 2, the reverse of ReqSwapStoneMsg, so decoding one
    /// message as the other would swap the two values.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private int _stoneId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"stoneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int stoneId
    {
      get { return _stoneId; }
      set { _stoneId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
