/*
 * Carries only lotteryType under protobuf-net tag 1, a varint written when non-zero. Unlike
 * ReqNormalLotteryMsg it has no free flag or nested sub-message, and unknown fields are kept by
 * the extension object.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqTenLotteryMsg")]
  public partial class ReqTenLotteryMsg : global::ProtoBuf.IExtensible
  {
    public ReqTenLotteryMsg() {}

    private int _lotteryType = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lotteryType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lotteryType
    {
      get { return _lotteryType; }
      set { _lotteryType = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
