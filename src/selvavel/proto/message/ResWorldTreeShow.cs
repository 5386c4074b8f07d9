/*
 * Carries eleven integers and one string, activityTime, under protobuf-net field numbers 1 to 12.
 * Several names are shared with ResWorldTreeGain but are numbered differently here: friendId is 5
 * here and 11 there, and gainDiamond is 9 here and 8 there. The numbers belong to each message on
 * its own, so copying values between the two types has to go by property, never by field number.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResWorldTreeShow")]
  public partial class ResWorldTreeShow : global::ProtoBuf.IExtensible
  {
    public ResWorldTreeShow() {}

    /// <summary>
    /// Zero is not written, so a decoded zero may mean the sender set zero or left the field out.
    /// </summary>
    private int _gainTime = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gainTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gainTime
    {
      get { return _gainTime; }
      set { _gainTime = value; }
    }
    private int _blessCount = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"blessCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int blessCount
    {
      get { return _blessCount; }
      set { _blessCount = value; }
    }
    private int _worldTreeLv = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"worldTreeLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int worldTreeLv
    {
      get { return _worldTreeLv; }
      set { _worldTreeLv = value; }
    }
    private int _transmigrate = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"transmigrate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int transmigrate
    {
      get { return _transmigrate; }
      set { _transmigrate = value; }
    }
    /// <summary>
    /// Field 5 here but field 11 in ResWorldTreeGain, so the same name sits at a different wire
    /// position in each message.
    /// </summary>
    private int _friendId = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"friendId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int friendId
    {
      get { return _friendId; }
      set { _friendId = value; }
    }
    private int _fightCapacity = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"fightCapacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fightCapacity
    {
      get { return _fightCapacity; }
      set { _fightCapacity = value; }
    }
    /// <summary>
    /// Length-prefixed text at field 7 with tag byte 0x3A; this class stores the string as given
    /// and never parses it, so its format is set entirely by the writer.
    /// </summary>
    private string _activityTime = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"activityTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string activityTime
    {
      get { return _activityTime; }
      set { _activityTime = value; }
    }
    /// <summary>
    /// Stored as a full int with no check, so any value, not only 0 or 1, is accepted and sent; 0
    /// is left off the wire.
    /// </summary>
    private int _isFreeBless = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"isFreeBless", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isFreeBless
    {
      get { return _isFreeBless; }
      set { _isFreeBless = value; }
    }
    private int _gainDiamond = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"gainDiamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gainDiamond
    {
      get { return _gainDiamond; }
      set { _gainDiamond = value; }
    }
    private int _gainEssence = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"gainEssence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gainEssence
    {
      get { return _gainEssence; }
      set { _gainEssence = value; }
    }
    private int _gainMagicStore = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"gainMagicStore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gainMagicStore
    {
      get { return _gainMagicStore; }
      set { _gainMagicStore = value; }
    }
    /// <summary>
    /// Field 12 is the last here: a value of 30 goes out as 0x60 0x1E, and a negative value takes
    /// ten bytes.
    /// </summary>
    private int _autoLeftTime = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"autoLeftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int autoLeftTime
    {
      get { return _autoLeftTime; }
      set { _autoLeftTime = value; }
    }
    /// <summary>
    /// Holds any fields numbered outside 1 to 12 that arrive on the wire; it stays null until
    /// protobuf-net requests it with createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
