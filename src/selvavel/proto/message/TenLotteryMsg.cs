/*
 * Carries two int32 prices, goldPrice and diamondPrice, as protobuf fields 1 and 2.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TenLotteryMsg")]
  public partial class TenLotteryMsg : global::ProtoBuf.IExtensible
  {
    public TenLotteryMsg() {}

    /// <summary>
    /// Each price is omitted when 0, so a zero price and a missing one decode the same. A negative
    /// price would encode as a ten-byte varint.
    /// </summary>
    private int _goldPrice = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goldPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int goldPrice
    {
      get { return _goldPrice; }
      set { _goldPrice = value; }
    }
    /// <summary>
    /// diamondPrice is independent of goldPrice, and the class does not require either to be set.
    /// </summary>
    private int _diamondPrice = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"diamondPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int diamondPrice
    {
      get { return _diamondPrice; }
      set { _diamondPrice = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
