/*
 * Declares the protobuf-net contract reqBuyShopItemMsg, with two optional integers: itemId under
 * tag 1 and num under tag 2. Each is written as a varint. A field still holding 0 is left out of
 * the output, so a reader sees 0 whether it was sent or not.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"reqBuyShopItemMsg")]
  public partial class reqBuyShopItemMsg : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net calls this parameterless constructor to create the instance before filling in
    /// the fields it reads.
    /// </summary>
    public reqBuyShopItemMsg() {}

    private int _itemId = default(int);
    /// <summary>
    /// Example: itemId = 5 is written as the bytes 08 05, where 08 means field 1 with wire type 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int itemId
    {
      get { return _itemId; }
      set { _itemId = value; }
    }
    private int _num = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
