/*
 * Bundles six protocol buffer fields: a playerId, a result string, a 64-bit sysTime, an instanceId
 * and instanceStar count, and an optional nested reqRecordNoviceProcessMsg. Scalar fields default
 * to zero or an empty string and are omitted at those values. The nested message defaults to null
 * and is written only when set.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqBattleEndMsg")]
  public partial class ReqBattleEndMsg : global::ProtoBuf.IExtensible
  {
    public ReqBattleEndMsg() {}

    private int _playerId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    /// <summary>
    /// result is free text carried as-is, and this class does not parse or validate it.
    /// </summary>
    private string _result = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// sysTime is a long and keeps its full 64-bit range on the wire. No clock or unit conversion
    /// happens here.
    /// </summary>
    private long _sysTime = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sysTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long sysTime
    {
      get { return _sysTime; }
      set { _sysTime = value; }
    }
    private int _instanceId = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"instanceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int instanceId
    {
      get { return _instanceId; }
      set { _instanceId = value; }
    }
    private int _instanceStar = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"instanceStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int instanceStar
    {
      get { return _instanceStar; }
      set { _instanceStar = value; }
    }
    /// <summary>
    /// noviceProcess is written as a length-prefixed nested message only when it is non-null. When
    /// tag 6 is absent it stays null after reading, so readers must check it before dereferencing.
    /// </summary>
    private global::selvavel.proto.message.reqRecordNoviceProcessMsg _noviceProcess = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"noviceProcess", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.reqRecordNoviceProcessMsg noviceProcess
    {
      get { return _noviceProcess; }
      set { _noviceProcess = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
