/*
 * Returns three integers, skillBookPoint, result and skillBookId, as optional protobuf-net varints
 * at field numbers 1, 2 and 3. A value of zero is not written, so a reply where all three are zero
 * is empty on the wire.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResSkillBookRecastMsg")]
  public partial class ResSkillBookRecastMsg : global::ProtoBuf.IExtensible
  {
    public ResSkillBookRecastMsg() {}

    private int _skillBookPoint = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"skillBookPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int skillBookPoint
    {
      get { return _skillBookPoint; }
      set { _skillBookPoint = value; }
    }
    private int _result = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// An id of 0 cannot be told apart from a missing id, since both decode to the zero default; a
    /// value such as 1001 costs the tag byte 0x18 plus two varint bytes.
    /// </summary>
    private int _skillBookId = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"skillBookId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int skillBookId
    {
      get { return _skillBookId; }
      set { _skillBookId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
