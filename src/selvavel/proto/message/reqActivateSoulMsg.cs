/*
 * Carries an int32 type, a 64-bit targetId and an int32 propType as protobuf fields 1 to 3.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"reqActivateSoulMsg")]
  public partial class reqActivateSoulMsg : global::ProtoBuf.IExtensible
  {
    public reqActivateSoulMsg() {}

    /// <summary>
    /// type 0 is the default and is not encoded.
    /// </summary>
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// targetId is a long, unlike the int32 targetId in reqApplyFriendMsg. It is still a varint on
    /// the wire, so ids across the full int64 range fit, and a value of 0 is omitted.
    /// </summary>
    private long _targetId = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"targetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long targetId
    {
      get { return _targetId; }
      set { _targetId = value; }
    }
    /// <summary>
    /// propType 0 is the default and is omitted from the encoded bytes.
    /// </summary>
    private int _propType = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"propType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int propType
    {
      get { return _propType; }
      set { _propType = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
