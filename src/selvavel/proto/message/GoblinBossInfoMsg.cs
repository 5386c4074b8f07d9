/*
 * Wraps a single optional int, life, as protobuf-net field 1. An instance with life 0 and no kept
 * unknown fields serializes to zero bytes.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GoblinBossInfoMsg")]
  public partial class GoblinBossInfoMsg : global::ProtoBuf.IExtensible
  {
    public GoblinBossInfoMsg() {}

    private int _life = default(int);
    /// <summary>
    /// TwosComplement applies no zigzag step, so a negative life is written as a ten-byte varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"life", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int life
    {
      get { return _life; }
      set { _life = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
