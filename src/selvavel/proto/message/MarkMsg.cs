/*
 * Groups twenty-seven int fields, tags 1 to 27, into one protobuf message; each is written as a
 * varint and left out while it is 0. Because an absent field and a 0 read the same, only non-zero
 * entries appear on the wire and every other field reads as 0. No field depends on another, so
 * they can be set in any order, and the class checks no range on any of them.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MarkMsg")]
  public partial class MarkMsg : global::ProtoBuf.IExtensible
  {
    public MarkMsg() {}

    /// <summary>
    /// fundMark, like every field here, is a signed int: a negative value such as -1 is
    /// sign-extended to 64 bits and takes ten bytes, while small positive values take one.
    /// </summary>
    private int _fundMark = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fundMark", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fundMark
    {
      get { return _fundMark; }
      set { _fundMark = value; }
    }
    /// <summary>
    /// Tag numbers are the contract with the other side. Keep 2 for sevenMark even if properties
    /// are reordered, since the reader matches by tag.
    /// </summary>
    private int _sevenMark = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sevenMark", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sevenMark
    {
      get { return _sevenMark; }
      set { _sevenMark = value; }
    }
    /// <summary>
    /// Deserializing into an existing instance leaves rouletteMark as it was when tag 3 is absent,
    /// since missing fields are not reset to 0.
    /// </summary>
    private int _rouletteMark = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rouletteMark", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rouletteMark
    {
      get { return _rouletteMark; }
      set { _rouletteMark = value; }
    }
    private int _treasureMark = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"treasureMark", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int treasureMark
    {
      get { return _treasureMark; }
      set { _treasureMark = value; }
    }
    private int _onlineMark = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"onlineMark", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int onlineMark
    {
      get { return _onlineMark; }
      set { _onlineMark = value; }
    }
    /// <summary>
    /// chargeMark (tag 6) and totalChargeMark (tag 12) are separate fields with no link enforced
    /// here; setting one leaves the other unchanged.
    /// </summary>
    private int _chargeMark = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"chargeMark", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int chargeMark
    {
      get { return _chargeMark; }
      set { _chargeMark = value; }
    }
    /// <summary>
    /// consumeMark and consumeRank (tag 25) are distinct fields; any relation between them is kept
    /// by callers, not here.
    /// </summary>
    private int _consumeMark = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"consumeMark", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int consumeMark
    {
      get { return _consumeMark; }
      set { _consumeMark = value; }
    }
    private int _recommendMark = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"recommendMark", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int recommendMark
    {
      get { return _recommendMark; }
      set { _recommendMark = value; }
    }
    private int _exchangeMark = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"exchangeMark", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int exchangeMark
    {
      get { return _exchangeMark; }
      set { _exchangeMark = value; }
    }
    /// <summary>
    /// dailyRechargeMark is tag 10. With value 1 it is written as key byte 0x50 and then 0x01, two
    /// bytes in all.
    /// </summary>
    private int _dailyRechargeMark = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"dailyRechargeMark", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dailyRechargeMark
    {
      get { return _dailyRechargeMark; }
      set { _dailyRechargeMark = value; }
    }
    private int _soulStoneMark = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"soulStoneMark", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int soulStoneMark
    {
      get { return _soulStoneMark; }
      set { _soulStoneMark = value; }
    }
    private int _totalChargeMark = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"totalChargeMark", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int totalChargeMark
    {
      get { return _totalChargeMark; }
      set { _totalChargeMark = value; }
    }
    /// <summary>
    /// The spelling servenChallengeMark is part of the wire Name. Renaming only the property would
    /// not alter the binary format, only the name given in schema output.
    /// </summary>
    private int _servenChallengeMark = default(int);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"servenChallengeMark", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int servenChallengeMark
    {
      get { return _servenChallengeMark; }
      set { _servenChallengeMark = value; }
    }
    /// <summary>
    /// levelMark is the last field with a one-byte key: tag 15 shifted left three gives 120, still
    /// below 128.
    /// </summary>
    private int _levelMark = default(int);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"levelMark", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int levelMark
    {
      get { return _levelMark; }
      set { _levelMark = value; }
    }
    /// <summary>
    /// From here on tags are 16 and above, so each key is a two-byte varint. Tag 16 gives (16
    /// &lt;&lt; 3) = 128, encoded as 0x80 0x01, so a field with value 1 takes three bytes.
    /// </summary>
    private int _moneyTree = default(int);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"moneyTree", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int moneyTree
    {
      get { return _moneyTree; }
      set { _moneyTree = value; }
    }
    /// <summary>
    /// treasureHouse and moneyTree have no Mark suffix but are stored and encoded exactly like the
    /// fields above.
    /// </summary>
    private int _treasureHouse = default(int);
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"treasureHouse", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int treasureHouse
    {
      get { return _treasureHouse; }
      set { _treasureHouse = value; }
    }
    /// <summary>
    /// sevenRecharge (tag 17) is separate from sevenMark (tag 2) and servenChallengeMark (tag 13).
    /// </summary>
    private int _sevenRecharge = default(int);
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"sevenRecharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sevenRecharge
    {
      get { return _sevenRecharge; }
      set { _sevenRecharge = value; }
    }
    /// <summary>
    /// dailyHalf and dailyDouble are independent ints; nothing stops both from being non-zero at
    /// once.
    /// </summary>
    private int _dailyHalf = default(int);
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"dailyHalf", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dailyHalf
    {
      get { return _dailyHalf; }
      set { _dailyHalf = value; }
    }
    private int _dailyDouble = default(int);
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"dailyDouble", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dailyDouble
    {
      get { return _dailyDouble; }
      set { _dailyDouble = value; }
    }
    /// <summary>
    /// vipDailyWelfare, like every field from tag 16 on, costs one more key byte than the fields
    /// below tag 16.
    /// </summary>
    private int _vipDailyWelfare = default(int);
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"vipDailyWelfare", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vipDailyWelfare
    {
      get { return _vipDailyWelfare; }
      set { _vipDailyWelfare = value; }
    }
    /// <summary>
    /// superTreasureMark (tag 21) and treasureMark (tag 4) share no storage.
    /// </summary>
    private int _superTreasureMark = default(int);
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"superTreasureMark", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int superTreasureMark
    {
      get { return _superTreasureMark; }
      set { _superTreasureMark = value; }
    }
    /// <summary>
    /// chargeRank and consumeRank end in Rank but are int fields like the marks, and they default
    /// to 0 when absent.
    /// </summary>
    private int _chargeRank = default(int);
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"chargeRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int chargeRank
    {
      get { return _chargeRank; }
      set { _chargeRank = value; }
    }
    private int _openBox = default(int);
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"openBox", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int openBox
    {
      get { return _openBox; }
      set { _openBox = value; }
    }
    /// <summary>
    /// indiana is a plain int. Its key is (24 &lt;&lt; 3) = 192, written as 0xC0 0x01.
    /// </summary>
    private int _indiana = default(int);
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"indiana", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int indiana
    {
      get { return _indiana; }
      set { _indiana = value; }
    }
    private int _consumeRank = default(int);
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"consumeRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int consumeRank
    {
      get { return _consumeRank; }
      set { _consumeRank = value; }
    }
    /// <summary>
    /// newConsume holds one int; this class does not reference the NewConsumeDataMsg type.
    /// </summary>
    private int _newConsume = default(int);
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"newConsume", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int newConsume
    {
      get { return _newConsume; }
      set { _newConsume = value; }
    }
    /// <summary>
    /// dailyDraw has the highest tag, 27. Its key is (27 &lt;&lt; 3) = 216, written as 0xD8 0x01.
    /// </summary>
    private int _dailyDraw = default(int);
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"dailyDraw", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dailyDraw
    {
      get { return _dailyDraw; }
      set { _dailyDraw = value; }
    }
    /// <summary>
    /// Unknown tags, such as a tag 28 found on the wire, are stored here instead of being dropped,
    /// and they are written back on the next serialize.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
