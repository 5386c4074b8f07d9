/*
 * Wire message of five optional fields: playerId and site as 32-bit varints, UpUId and DoUId as
 * 64-bit varints, and noviceProcess as an embedded reqRecordNoviceProcessMsg. Scalars at zero and
 * a null noviceProcess are omitted on write, so only the fields that were set reach the wire.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqHeroEmbattleMsg")]
  public partial class ReqHeroEmbattleMsg : global::ProtoBuf.IExtensible
  {
    public ReqHeroEmbattleMsg() {}

    private int _playerId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    /// <summary>
    /// Long fields use the same varint encoding as ints; a value of 2^35 or more needs at least six
    /// bytes, and up to ten.
    /// </summary>
    private long _UpUId = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"UpUId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long UpUId
    {
      get { return _UpUId; }
      set { _UpUId = value; }
    }
    private long _DoUId = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"DoUId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long DoUId
    {
      get { return _DoUId; }
      set { _DoUId = value; }
    }
    private int _site = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"site", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int site
    {
      get { return _site; }
      set { _site = value; }
    }
    /// <summary>
    /// Starts null. When set, it is written as a length-delimited submessage under tag 5 with key
    /// byte 0x2A. When tag 5 is absent on read it stays null, so callers must check for null before
    /// using it.
    /// </summary>
    private global::selvavel.proto.message.reqRecordNoviceProcessMsg _noviceProcess = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"noviceProcess", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
