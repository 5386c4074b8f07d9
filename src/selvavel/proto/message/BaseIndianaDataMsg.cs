/*
 * Represents one entry as four integers, id, awardId, awardType and needCount, serialized with
 * protobuf-net. Unlike BaseDialyDrawDataMsg, its award fields are numeric rather than strings.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BaseIndianaDataMsg")]
  public partial class BaseIndianaDataMsg : global::ProtoBuf.IExtensible
  {
    public BaseIndianaDataMsg() {}

    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _awardId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"awardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int awardId
    {
      get { return _awardId; }
      set { _awardId = value; }
    }
    private int _awardType = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"awardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int awardType
    {
      get { return _awardType; }
      set { _awardType = value; }
    }
    /// <summary>
    /// needCount is a signed int with no range check. 0 means unset and is omitted, and a negative
    /// count would be accepted and sent as a ten-byte varint.
    /// </summary>
    private int _needCount = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"needCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int needCount
    {
      get { return _needCount; }
      set { _needCount = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
