/*
 * Combines an integer, a flag and a nested reqRecordNoviceProcessMsg into one protobuf-net
 * message. The scalars go under tags 1 and 2, and the nested message is written as a
 * length-delimited sub-message under tag 3.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqNormalLotteryMsg")]
  public partial class ReqNormalLotteryMsg : global::ProtoBuf.IExtensible
  {
    public ReqNormalLotteryMsg() {}

    private int _lotteryType = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lotteryType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lotteryType
    {
      get { return _lotteryType; }
      set { _lotteryType = value; }
    }
    /// <summary>
    /// False is the declared default, so isFree is only written when true; a reader that sees no
    /// tag 2 leaves it false.
    /// </summary>
    private bool _isFree = false;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isFree", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool isFree
    {
      get { return _isFree; }
      set { _isFree = value; }
    }
    /// <summary>
    /// When null, no sub-message is written. When tag 3 arrives, protobuf-net builds the nested
    /// object, so after deserializing it is null only if the sender left it out.
    /// </summary>
    private global::selvavel.proto.message.reqRecordNoviceProcessMsg _noviceProcess = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"noviceProcess", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.reqRecordNoviceProcessMsg noviceProcess
    {
      get { return _noviceProcess; }
      set { _noviceProcess = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
