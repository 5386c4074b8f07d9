/*
 * Ladder attack reply with thirteen fields: atcId, the atcX/atcY position, type, atcNowHP,
 * skillId, nedDefId, a repeated defList of DefPlayer entries, the def and my player and site ids,
 * and increase. Every scalar defaults to zero and is left off the wire at zero. defList is
 * read-only and is appended to when the message is read. Ids come in two widths, long for atcId
 * and nedDefId and int for the player and site ids, so moving a value between them needs a range
 * check.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResLadderAttackMsg")]
  public partial class ResLadderAttackMsg : global::ProtoBuf.IExtensible
  {
    public ResLadderAttackMsg() {}

    /// <summary>
    /// A long at tag 1. A value above int.MaxValue, such as 3000000000, fits here but would not fit
    /// the int id fields further down.
    /// </summary>
    private long _atcId = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"atcId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long atcId
    {
      get { return _atcId; }
      set { _atcId = value; }
    }
    /// <summary>
    /// Coordinates are ints defaulting to zero, so a position of (0, 0) cannot be told apart on the
    /// wire from a position that was never sent.
    /// </summary>
    private int _atcX = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"atcX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int atcX
    {
      get { return _atcX; }
      set { _atcX = value; }
    }
    private int _atcY = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"atcY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int atcY
    {
      get { return _atcY; }
      set { _atcY = value; }
    }
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// A reported atcNowHP of zero is omitted when serialized, which reads back the same as an
    /// absent field.
    /// </summary>
    private int _atcNowHP = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"atcNowHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int atcNowHP
    {
      get { return _atcNowHP; }
      set { _atcNowHP = value; }
    }
    private int _skillId = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int skillId
    {
      get { return _skillId; }
      set { _skillId = value; }
    }
    private long _nedDefId = default(long);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"nedDefId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long nedDefId
    {
      get { return _nedDefId; }
      set { _nedDefId = value; }
    }
    /// <summary>
    /// Never null. An empty defList writes nothing, and each DefPlayer is written as its own
    /// length-delimited entry under tag 8.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.DefPlayer> _defList = new global::System.Collections.Generic.List<global::selvavel.proto.message.DefPlayer>();
    [global::ProtoBuf.ProtoMember(8, Name=@"defList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.DefPlayer> defList
    {
      get { return _defList; }
    }
    private int _defPlayerId = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"defPlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int defPlayerId
    {
      get { return _defPlayerId; }
      set { _defPlayerId = value; }
    }
    private int _defSiteId = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"defSiteId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int defSiteId
    {
      get { return _defSiteId; }
      set { _defSiteId = value; }
    }
    /// <summary>
    /// An int encoded as a varint. Negative values are allowed by the type and cost ten bytes each.
    /// </summary>
    private int _increase = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"increase", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int increase
    {
      get { return _increase; }
      set { _increase = value; }
    }
    /// <summary>
    /// The my pair at tags 12 and 13 mirrors the def pair at tags 9 and 10 in type and encoding.
    /// </summary>
    private int _myPlayerId = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"myPlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int myPlayerId
    {
      get { return _myPlayerId; }
      set { _myPlayerId = value; }
    }
    private int _mySiteId = default(int);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"mySiteId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mySiteId
    {
      get { return _mySiteId; }
      set { _mySiteId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
