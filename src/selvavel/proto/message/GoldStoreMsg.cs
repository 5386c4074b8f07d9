/*
 * Describes one item as six optional ints numbered 1 to 6. It is the element type of
 * GoblinShopInfoMsg.goods, where each instance becomes one length-prefixed field-2 entry. Any
 * field equal to 0 is left out of that entry, so an all-zero item still takes two bytes in the
 * list: the key 0x12 and a length of 0.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GoldStoreMsg")]
  public partial class GoldStoreMsg : global::ProtoBuf.IExtensible
  {
    public GoldStoreMsg() {}

    private int _sellType = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sellType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sellType
    {
      get { return _sellType; }
      set { _sellType = value; }
    }
    private int _sellPrice = default(int);
    /// <summary>
    /// A sellPrice of 300 is encoded as key 0x10 followed by 0xAC 0x02, and a sellPrice of 0 is not
    /// written at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sellPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sellPrice
    {
      get { return _sellPrice; }
      set { _sellPrice = value; }
    }
    private int _contactId = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"contactId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int contactId
    {
      get { return _contactId; }
      set { _contactId = value; }
    }
    private int _buyLimit = default(int);
    /// <summary>
    /// buyLimit at number 4 and maxBuyLimit at number 6 are stored independently, and the setters
    /// enforce no relation between them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"buyLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buyLimit
    {
      get { return _buyLimit; }
      set { _buyLimit = value; }
    }
    private int _reputationNeed = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"reputationNeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reputationNeed
    {
      get { return _reputationNeed; }
      set { _reputationNeed = value; }
    }
    private int _maxBuyLimit = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"maxBuyLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int maxBuyLimit
    {
      get { return _maxBuyLimit; }
      set { _maxBuyLimit = value; }
    }
    /// <summary>
    /// Keeps undeclared fields read from the input so they are written back when the item is
    /// serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
