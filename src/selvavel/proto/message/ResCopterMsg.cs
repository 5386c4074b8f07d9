/*
 * Response contract made of eleven signed integer fields under tags 1 to 11 and one nested
 * CopterAttriMsg under tag 12, all encoded by protobuf-net. The integers are varints written only
 * when nonzero, and the nested value is a length-delimited sub-message written only when non-null.
 * No member checks or depends on any other, so the class carries whatever combination a sender
 * sets. A receiver sees zero for every integer the sender left at zero or did not send.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCopterMsg")]
  public partial class ResCopterMsg : global::ProtoBuf.IExtensible
  {
    public ResCopterMsg() {}

    /// <summary>
    /// All eleven integer members follow the same pattern: the getter returns the backing field and
    /// the setter overwrites it, with no range check.
    /// </summary>
    private int _condition = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"condition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int condition
    {
      get { return _condition; }
      set { _condition = value; }
    }
    private int _allowLevel = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"allowLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int allowLevel
    {
      get { return _allowLevel; }
      set { _allowLevel = value; }
    }
    private int _currentLevel = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"currentLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int currentLevel
    {
      get { return _currentLevel; }
      set { _currentLevel = value; }
    }
    /// <summary>
    /// myRank uses TwosComplement like the rest, so a rank of -1 costs ten bytes while 0 costs none
    /// because it equals the default.
    /// </summary>
    private int _myRank = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"myRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int myRank
    {
      get { return _myRank; }
      set { _myRank = value; }
    }
    private int _myCopterCount = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"myCopterCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int myCopterCount
    {
      get { return _myCopterCount; }
      set { _myCopterCount = value; }
    }
    private int _forwardCount = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"forwardCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int forwardCount
    {
      get { return _forwardCount; }
      set { _forwardCount = value; }
    }
    private int _backCount = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"backCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int backCount
    {
      get { return _backCount; }
      set { _backCount = value; }
    }
    /// <summary>
    /// resetIsFirst is an int rather than a bool, so any value is carried; only 0 is left off the
    /// wire.
    /// </summary>
    private int _resetIsFirst = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"resetIsFirst", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int resetIsFirst
    {
      get { return _resetIsFirst; }
      set { _resetIsFirst = value; }
    }
    private int _resetNeedVIP = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"resetNeedVIP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int resetNeedVIP
    {
      get { return _resetNeedVIP; }
      set { _resetNeedVIP = value; }
    }
    /// <summary>
    /// For resetNeedDiamond = 50 the field encodes as key (10 &lt;&lt; 3) | 0 = 0x50 followed by
    /// the byte 0x32.
    /// </summary>
    private int _resetNeedDiamond = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"resetNeedDiamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int resetNeedDiamond
    {
      get { return _resetNeedDiamond; }
      set { _resetNeedDiamond = value; }
    }
    private int _sweepCanNot = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"sweepCanNot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sweepCanNot
    {
      get { return _sweepCanNot; }
      set { _sweepCanNot = value; }
    }
    /// <summary>
    /// Null by default and skipped on write when null. The key for this length-delimited tag 12 is
    /// (12 &lt;&lt; 3) | 2 = 0x62, and a reader must null-check the value.
    /// </summary>
    private global::selvavel.proto.message.CopterAttriMsg _attribute = null;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"attribute", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.CopterAttriMsg attribute
    {
      get { return _attribute; }
      set { _attribute = value; }
    }
    /// <summary>
    /// Holds fields read from the stream whose tags this class does not declare, so they are kept
    /// and written again when the same instance is serialized. protobuf-net creates it on first
    /// need when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
