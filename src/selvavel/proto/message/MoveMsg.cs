/*
 * Carries uId and aimId as long varints (tags 1 and 2), then X, Y, increase, aimPlayerId,
 * aimSiteId and mySiteId as int varints (tags 3 to 8). All default to 0 and are skipped on write
 * while 0, so a message with only X set encodes as a single key and value.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MoveMsg")]
  public partial class MoveMsg : global::ProtoBuf.IExtensible
  {
    public MoveMsg() {}

    /// <summary>
    /// uId and aimId are longs while aimPlayerId is an int, so values above 2147483647 fit only in
    /// the two long fields.
    /// </summary>
    private long _uId = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long uId
    {
      get { return _uId; }
      set { _uId = value; }
    }
    private long _aimId = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"aimId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long aimId
    {
      get { return _aimId; }
      set { _aimId = value; }
    }
    /// <summary>
    /// X may be negative. With X = -2 the varint is the 64-bit two's-complement form and fills ten
    /// bytes after key 0x18.
    /// </summary>
    private int _X = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"X", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int X
    {
      get { return _X; }
      set { _X = value; }
    }
    private int _Y = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Y
    {
      get { return _Y; }
      set { _Y = value; }
    }
    /// <summary>
    /// increase is a plain int with no sign rule, so negative values encode as ten-byte varints,
    /// the same as X.
    /// </summary>
    private int _increase = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"increase", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int increase
    {
      get { return _increase; }
      set { _increase = value; }
    }
    private int _aimPlayerId = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"aimPlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int aimPlayerId
    {
      get { return _aimPlayerId; }
      set { _aimPlayerId = value; }
    }
    /// <summary>
    /// aimSiteId and mySiteId are stored independently, and equal values are accepted.
    /// </summary>
    private int _aimSiteId = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"aimSiteId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int aimSiteId
    {
      get { return _aimSiteId; }
      set { _aimSiteId = value; }
    }
    private int _mySiteId = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"mySiteId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mySiteId
    {
      get { return _mySiteId; }
      set { _mySiteId = value; }
    }
    /// <summary>
    /// Holds any fields beyond tag 8 that are read from the wire, so they are written back
    /// unchanged.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
