/*
 * Extends the DiamondStoreMsg layout for protobuf-net: the same sellType, sellPrice and contactId
 * at fields 1 to 3, plus an int index at field 4 and a long endTime at field 5. Decoding these
 * bytes as a DiamondStoreMsg keeps fields 4 and 5 in that class's extension object, so they come
 * back out if that message is re-encoded.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DiscountStoreMsg")]
  public partial class DiscountStoreMsg : global::ProtoBuf.IExtensible
  {
    public DiscountStoreMsg() {}

    private int _sellType = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sellType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sellType
    {
      get { return _sellType; }
      set { _sellType = value; }
    }
    private int _sellPrice = default(int);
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
    private int _index = default(int);
    /// <summary>
    /// index is an ordinary optional int and zero is not sent, so an entry at index 0 reads back
    /// the same as one that never set it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    private long _endTime = default(long);
    /// <summary>
    /// endTime is 64-bit, and its value is neither checked nor converted here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long endTime
    {
      get { return _endTime; }
      set { _endTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
