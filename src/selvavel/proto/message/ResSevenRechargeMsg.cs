/*
 * Returns a sign string and three integers, dayRecharge, need and count, as protobuf-net fields 1
 * to 4. Nothing here enforces any link between them.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResSevenRechargeMsg")]
  public class ResSevenRechargeMsg : global::ProtoBuf.IExtensible
  {
    public ResSevenRechargeMsg() {}
    
    private string _sign = string.Empty;
    /// <summary>
    /// sign is a string, unlike the int awardSign fields in the other messages, so readers must
    /// interpret its contents.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string sign
    {
      get { return _sign; }
      set { _sign = value; }
    }
    private int _dayRecharge;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dayRecharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int dayRecharge
    {
      get { return _dayRecharge; }
      set { _dayRecharge = value; }
    }
    private int _need;
    /// <summary>
    /// Nothing checks need against dayRecharge or count. Any combination is encoded as given, and
    /// each one is left out of the output when it is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"need", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int need
    {
      get { return _need; }
      set { _need = value; }
    }
    private int _count;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Creates the unknown-field store on demand when asked.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
