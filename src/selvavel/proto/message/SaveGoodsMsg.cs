/*
 * Holds six int32 fields, id, itemId, save, statu, price and type, which protobuf-net serializes
 * under tags 1 to 6 in that order. All use varint encoding, so small non-negative values cost one
 * or two bytes and any negative value costs ten. Each field is dropped from the output while it is
 * zero. The class has no logic, and callers fill or read the properties directly.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SaveGoodsMsg")]
  public partial class SaveGoodsMsg : global::ProtoBuf.IExtensible
  {
    public SaveGoodsMsg() {}

    /// <summary>
    /// Tag numbers, not property names, identify fields on the wire. Renumbering a ProtoMember
    /// breaks exchange with any peer built from the same contract.
    /// </summary>
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _itemId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int itemId
    {
      get { return _itemId; }
      set { _itemId = value; }
    }
    private int _save = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"save", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int save
    {
      get { return _save; }
      set { _save = value; }
    }
    private int _statu = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"statu", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int statu
    {
      get { return _statu; }
      set { _statu = value; }
    }
    private int _price = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int price
    {
      get { return _price; }
      set { _price = value; }
    }
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Lazily holds data for tags this contract does not declare, so that data survives a
    /// read-then-write round trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
