/*
 * Pairs an int32 skillBookId at tag 1 with an int32 num at tag 2 as a protobuf-net contract. Both
 * are varint-encoded and dropped from the output while zero.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SkillBookInfoMsg")]
  public partial class SkillBookInfoMsg : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net builds instances through this constructor when it reads a message.
    /// </summary>
    public SkillBookInfoMsg() {}

    private int _skillBookId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"skillBookId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int skillBookId
    {
      get { return _skillBookId; }
      set { _skillBookId = value; }
    }
    /// <summary>
    /// A num of 200 takes two varint bytes and 127 takes only one, because each varint byte carries
    /// seven bits of value.
    /// </summary>
    private int _num = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
