/*
 * Holds six optional integers, type, gainMagicStore, gainDiamond, gainEssence, worldTreeLv and
 * overplusTime, under protobuf-net field numbers 1 to 6. Each is a varint written only when it is
 * not zero. No property checks its range, so negative values pass through unchanged at a cost of
 * ten bytes each.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResUpWorldTreeLevel")]
  public partial class ResUpWorldTreeLevel : global::ProtoBuf.IExtensible
  {
    public ResUpWorldTreeLevel() {}

    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// The three gain fields are separate numbers that this class never sums or links; any total is
    /// worked out by callers.
    /// </summary>
    private int _gainMagicStore = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gainMagicStore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gainMagicStore
    {
      get { return _gainMagicStore; }
      set { _gainMagicStore = value; }
    }
    private int _gainDiamond = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gainDiamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gainDiamond
    {
      get { return _gainDiamond; }
      set { _gainDiamond = value; }
    }
    private int _gainEssence = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"gainEssence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gainEssence
    {
      get { return _gainEssence; }
      set { _gainEssence = value; }
    }
    /// <summary>
    /// A level of 10 is sent as 0x28 0x0A; a level of 0 is not sent at all.
    /// </summary>
    private int _worldTreeLv = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"worldTreeLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int worldTreeLv
    {
      get { return _worldTreeLv; }
      set { _worldTreeLv = value; }
    }
    private int _overplusTime = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"overplusTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int overplusTime
    {
      get { return _overplusTime; }
      set { _overplusTime = value; }
    }
    /// <summary>
    /// Holds any fields numbered outside 1 to 6 that arrive on the wire, so a sender's extra data
    /// survives a decode and a later re-encode.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
