/*
 * Records one battle log entry for protobuf-net: an id, an integer isWin, a targetName and a
 * targetPower. Each field is optional on the wire and reads back as 0 or the empty string when
 * absent.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BfBattleLogMsg")]
  public partial class BfBattleLogMsg : global::ProtoBuf.IExtensible
  {
    public BfBattleLogMsg() {}

    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// isWin is an int, so 0 and an unset field look the same on the wire. Any other value, not
    /// just 1, is kept exactly as sent.
    /// </summary>
    private int _isWin = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isWin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isWin
    {
      get { return _isWin; }
      set { _isWin = value; }
    }
    /// <summary>
    /// Strings are length-prefixed UTF-8, so a name's byte count, not its character count, sets its
    /// size. For example, three characters that each need three UTF-8 bytes take nine bytes, plus
    /// the key 0x1A and a length byte.
    /// </summary>
    private string _targetName = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"targetName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string targetName
    {
      get { return _targetName; }
      set { _targetName = value; }
    }
    private int _targetPower = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"targetPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int targetPower
    {
      get { return _targetPower; }
      set { _targetPower = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
