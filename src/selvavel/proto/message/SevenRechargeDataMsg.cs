/*
 * Describes one entry as protobuf-net fields 1 to 4: an id, diamond and gold amounts, and a reward
 * string.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"SevenRechargeDataMsg")]
  public class SevenRechargeDataMsg : global::ProtoBuf.IExtensible
  {
    public SevenRechargeDataMsg() {}
    
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _diamond;
    /// <summary>
    /// diamond and gold are independent ints. The class does not require either to be positive or
    /// non-zero, and a value of 0 is left out when serialized.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int diamond
    {
      get { return _diamond; }
      set { _diamond = value; }
    }
    private int _gold;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int gold
    {
      get { return _gold; }
      set { _gold = value; }
    }
    private string _reward = string.Empty;
    /// <summary>
    /// reward is free text here. It matches the reward string in ResTreasureHouseMsg only in type,
    /// since the field numbers differ (4 here, 2 there).
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string reward
    {
      get { return _reward; }
      set { _reward = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// An explicit IExtensible method that protobuf-net calls to read or create the unknown-field
    /// store.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
