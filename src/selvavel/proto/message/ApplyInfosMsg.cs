/*
 * Wraps two long values, applyStartTime and applyEndTime, a list of ApplyInfoMsg entries and a
 * playerId as one protobuf-net message. It is the outermost of the three apply types: it holds
 * ApplyInfoMsg, which in turn holds ApplyHeroInfoMsg.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ApplyInfosMsg")]
  public partial class ApplyInfosMsg : global::ProtoBuf.IExtensible
  {
    public ApplyInfosMsg() {}

    private long _applyStartTime = default(long);
    /// <summary>
    /// Nothing here orders applyStartTime against applyEndTime. Both are independent varint longs,
    /// and either one left at 0 is omitted from the written bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"applyStartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long applyStartTime
    {
      get { return _applyStartTime; }
      set { _applyStartTime = value; }
    }
    private long _applyEndTime = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"applyEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long applyEndTime
    {
      get { return _applyEndTime; }
      set { _applyEndTime = value; }
    }
    /// <summary>
    /// Repeated tag 3: each ApplyInfoMsg is written as its own length-delimited record with key
    /// 0x1A. Merging bytes into an existing instance appends entries to this list instead of
    /// replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.ApplyInfoMsg> _applyInfos = new global::System.Collections.Generic.List<global::selvavel.proto.message.ApplyInfoMsg>();
    [global::ProtoBuf.ProtoMember(3, Name=@"applyInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.ApplyInfoMsg> applyInfos
    {
      get { return _applyInfos; }
    }
    private int _playerId = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
