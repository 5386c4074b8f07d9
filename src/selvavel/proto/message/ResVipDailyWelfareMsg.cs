/*
 * Returns one integer, awardSign, as protobuf-net field 1.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"ResVipDailyWelfareMsg")]
  public class ResVipDailyWelfareMsg : global::ProtoBuf.IExtensible
  {
    public ResVipDailyWelfareMsg() {}
    
    private int _awardSign;
    /// <summary>
    /// Default 0 is declared, so an awardSign of 0 adds nothing to the wire and decodes back to 0.
    /// Any other int, including a negative one, is sent as given.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"awardSign", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int awardSign
    {
      get { return _awardSign; }
      set { _awardSign = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
