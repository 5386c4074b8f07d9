/*
 * Reply with two ints, halosId at tag 1 and type at tag 2, both varint encoded. A value of zero
 * matches the DefaultValue and is left off the wire, so a missing field and an explicit zero read
 * back the same.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResHeroHalosMsg")]
  public partial class ResHeroHalosMsg : global::ProtoBuf.IExtensible
  {
    public ResHeroHalosMsg() {}

    private int _halosId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"halosId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int halosId
    {
      get { return _halosId; }
      set { _halosId = value; }
    }
    /// <summary>
    /// TwosComplement writes a negative type as a ten-byte varint, while small non-negative values
    /// take one or two bytes.
    /// </summary>
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
