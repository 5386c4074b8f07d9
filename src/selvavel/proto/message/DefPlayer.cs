/*
 * Carries one defender's state for protobuf-net: a 64-bit id, start and end coordinates, hurt and
 * reflectHurt values, a repeated list of int status codes, a duration, current hp and a filchLife
 * value. All scalars are optional and skipped when zero, and the receiver fills any missing field
 * with zero. Field 7 is the only repeated member.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DefPlayer")]
  public partial class DefPlayer : global::ProtoBuf.IExtensible
  {
    public DefPlayer() {}

    private long _defId = default(long);
    /// <summary>
    /// defId is a long, so ids beyond int's range fit; values from 0 to 127 still take one byte
    /// after the tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"defId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long defId
    {
      get { return _defId; }
      set { _defId = value; }
    }
    private int _defX = default(int);
    /// <summary>
    /// The four coordinates travel as independent fields, and nothing here ties defX and defY to
    /// endX and endY. A zero coordinate cannot be told apart from one that was not sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"defX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int defX
    {
      get { return _defX; }
      set { _defX = value; }
    }
    private int _defY = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"defY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int defY
    {
      get { return _defY; }
      set { _defY = value; }
    }
    private int _endX = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"endX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int endX
    {
      get { return _endX; }
      set { _endX = value; }
    }
    private int _endY = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"endY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int endY
    {
      get { return _endY; }
      set { _endY = value; }
    }
    private int _hurt = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"hurt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hurt
    {
      get { return _hurt; }
      set { _hurt = value; }
    }
    /// <summary>
    /// Without IsPacked, each status int is written as its own tag plus varint, so a list of [3, 5]
    /// becomes 0x38 0x03 0x38 0x05. Duplicates and order are kept exactly, and deserializing into
    /// an instance already in use appends to the existing entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _status = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(7, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> status
    {
      get { return _status; }
    }
    private int _duration = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"duration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int duration
    {
      get { return _duration; }
      set { _duration = value; }
    }
    private int _nowHp = default(int);
    /// <summary>
    /// nowHp reads back as zero when absent, so from the bytes alone a receiver cannot tell a zero
    /// hp from an omitted field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"nowHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nowHp
    {
      get { return _nowHp; }
      set { _nowHp = value; }
    }
    private int _reflectHurt = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"reflectHurt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reflectHurt
    {
      get { return _reflectHurt; }
      set { _reflectHurt = value; }
    }
    private int _filchLife = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"filchLife", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int filchLife
    {
      get { return _filchLife; }
      set { _filchLife = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
