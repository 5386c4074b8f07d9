/*
 * Holds one backpack record as seven integer fields and the string update_time, exchanged through
 * protobuf-net. Every field is optional on the wire and falls back to 0 or the empty string when
 * absent. A record with only state = 1 set therefore writes just two bytes: the key 0x08 and the
 * value 0x01.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BackpackDataMsg")]
  public partial class BackpackDataMsg : global::ProtoBuf.IExtensible
  {
    public BackpackDataMsg() {}

    /// <summary>
    /// Tags 1 to 8 fix the wire layout of this record. Reordering the properties in the source does
    /// not change it, but renumbering or reusing a tag changes what existing bytes decode to.
    /// </summary>
    private int _state = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int state
    {
      get { return _state; }
      set { _state = value; }
    }
    private int _playerId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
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
    /// awardId, awardNum and awardType are separate scalar fields, so one record carries a single
    /// award triple. Nothing checks that the three are set together.
    /// </summary>
    private int _awardId = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"awardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int awardId
    {
      get { return _awardId; }
      set { _awardId = value; }
    }
    private int _awardNum = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"awardNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int awardNum
    {
      get { return _awardNum; }
      set { _awardNum = value; }
    }
    private int _awardType = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"awardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int awardType
    {
      get { return _awardType; }
      set { _awardType = value; }
    }
    /// <summary>
    /// Kept as a string, so the serializer does no parsing or range check on it. Its content is
    /// written as UTF-8 bytes after the key 0x42 and a length prefix.
    /// </summary>
    private string _update_time = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"update_time", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string update_time
    {
      get { return _update_time; }
      set { _update_time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
