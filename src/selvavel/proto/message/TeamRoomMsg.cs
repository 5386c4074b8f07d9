/*
 * Describes one team room with mapTypeId, name, mapLevel, roomId, mapDiffId, menberNum and fight,
 * encoded as protobuf fields 1 to 7. All ints default to 0 and the name to empty, and those
 * defaults are never written. A room with roomId 0 is therefore indistinguishable on the wire from
 * one without an id. Unknown fields pass through the extension object.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TeamRoomMsg")]
  public partial class TeamRoomMsg : global::ProtoBuf.IExtensible
  {
    public TeamRoomMsg() {}

    private int _mapTypeId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mapTypeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mapTypeId
    {
      get { return _mapTypeId; }
      set { _mapTypeId = value; }
    }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _mapLevel = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mapLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mapLevel
    {
      get { return _mapLevel; }
      set { _mapLevel = value; }
    }
    /// <summary>
    /// roomId is field 4 even though it is declared after name and mapLevel. Matching readers
    /// depend on these numbers, not on declaration order.
    /// </summary>
    private int _roomId = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"roomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int roomId
    {
      get { return _roomId; }
      set { _roomId = value; }
    }
    private int _mapDiffId = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"mapDiffId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mapDiffId
    {
      get { return _mapDiffId; }
      set { _mapDiffId = value; }
    }
    /// <summary>
    /// menberNum is a count supplied by the sender, and nothing here checks it against any list of
    /// members.
    /// </summary>
    private int _menberNum = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"menberNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int menberNum
    {
      get { return _menberNum; }
      set { _menberNum = value; }
    }
    /// <summary>
    /// fight is int32, so its value must be below 2147483648 before assignment.
    /// </summary>
    private int _fight = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fight
    {
      get { return _fight; }
      set { _fight = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
