/*
 * Describes one reward entry with four optional integers, itemId, num, itemType and lotteryType,
 * as tags 1 to 4 of a protobuf-net contract. It is the element type of ResRewardListMsg's
 * rewardMsg and extras lists.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResRewardMsg")]
  public partial class ResRewardMsg : global::ProtoBuf.IExtensible
  {
    public ResRewardMsg() {}

    /// <summary>
    /// An itemId of 0 is the default and is not written, so a reader cannot tell it apart from an
    /// entry sent without an id.
    /// </summary>
    private int _itemId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int itemId
    {
      get { return _itemId; }
      set { _itemId = value; }
    }
    /// <summary>
    /// num is not constrained to be positive. A negative value still round-trips but costs ten
    /// bytes as a varint.
    /// </summary>
    private int _num = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private int _itemType = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"itemType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int itemType
    {
      get { return _itemType; }
      set { _itemType = value; }
    }
    /// <summary>
    /// Repeats the list-level lotteryType on each entry, and each copy is read and written
    /// independently.
    /// </summary>
    private int _lotteryType = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lotteryType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
