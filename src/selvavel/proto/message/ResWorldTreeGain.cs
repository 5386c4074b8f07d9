/*
 * Holds eleven optional integers under protobuf-net field numbers 1 to 11: gainTime, result,
 * several gain fields, magic_store, diamond, essence, transmigrate, gainNum and friendId. Field
 * numbers alone decide where each value lands on the wire. So gainDiamond at 8 and diamond at 5
 * are distinct members even though their names overlap. Every field is sent only when it is not
 * zero.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResWorldTreeGain")]
  public partial class ResWorldTreeGain : global::ProtoBuf.IExtensible
  {
    public ResWorldTreeGain() {}

    private int _gainTime = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gainTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gainTime
    {
      get { return _gainTime; }
      set { _gainTime = value; }
    }
    private int _result = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    private int _gainMagicStore = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gainMagicStore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gainMagicStore
    {
      get { return _gainMagicStore; }
      set { _gainMagicStore = value; }
    }
    /// <summary>
    /// The underscored name is used as written, both for the property and for the contract Name; on
    /// the wire only the number 4 identifies it.
    /// </summary>
    private int _magic_store = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"magic_store", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int magic_store
    {
      get { return _magic_store; }
      set { _magic_store = value; }
    }
    /// <summary>
    /// Separate from gainDiamond at field 8; this class never relates the two values, so setting
    /// one leaves the other as it was.
    /// </summary>
    private int _diamond = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int diamond
    {
      get { return _diamond; }
      set { _diamond = value; }
    }
    private int _essence = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"essence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int essence
    {
      get { return _essence; }
      set { _essence = value; }
    }
    private int _transmigrate = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"transmigrate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int transmigrate
    {
      get { return _transmigrate; }
      set { _transmigrate = value; }
    }
    private int _gainDiamond = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"gainDiamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gainDiamond
    {
      get { return _gainDiamond; }
      set { _gainDiamond = value; }
    }
    private int _gainEssence = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"gainEssence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gainEssence
    {
      get { return _gainEssence; }
      set { _gainEssence = value; }
    }
    /// <summary>
    /// Field 10 still fits a one-byte tag: (10 &lt;&lt; 3) | 0 gives 0x50, so a gainNum of 3
    /// becomes the bytes 0x50 0x03.
    /// </summary>
    private int _gainNum = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"gainNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gainNum
    {
      get { return _gainNum; }
      set { _gainNum = value; }
    }
    /// <summary>
    /// A friendId of zero is indistinguishable from a missing friendId, since zero is never written
    /// and decodes as the default.
    /// </summary>
    private int _friendId = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"friendId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int friendId
    {
      get { return _friendId; }
      set { _friendId = value; }
    }
    /// <summary>
    /// Keeps fields numbered outside 1 to 11 from the wire; it is created lazily only when
    /// protobuf-net passes createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
