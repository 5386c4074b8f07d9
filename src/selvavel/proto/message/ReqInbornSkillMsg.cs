/*
 * Wire message of four optional fields: heroUid (64-bit varint, tag 1), skillId and magicStone
 * (32-bit varints, tags 2 and 3), and an embedded reqRecordNoviceProcessMsg at tag 4. Zero scalars
 * and a null noviceProcess are left off the wire.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqInbornSkillMsg")]
  public partial class ReqInbornSkillMsg : global::ProtoBuf.IExtensible
  {
    public ReqInbornSkillMsg() {}

    private long _heroUid = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long heroUid
    {
      get { return _heroUid; }
      set { _heroUid = value; }
    }
    private int _skillId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int skillId
    {
      get { return _skillId; }
      set { _skillId = value; }
    }
    /// <summary>
    /// magicStone uses key byte 0x18; a value of 0 is omitted, so a reader gets zero either way.
    /// </summary>
    private int _magicStone = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"magicStone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int magicStone
    {
      get { return _magicStone; }
      set { _magicStone = value; }
    }
    /// <summary>
    /// Null until assigned. When set, it is encoded as a length-delimited submessage under key
    /// 0x22. A reader that finds no tag 4 leaves it null.
    /// </summary>
    private global::selvavel.proto.message.reqRecordNoviceProcessMsg _noviceProcess = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"noviceProcess", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
