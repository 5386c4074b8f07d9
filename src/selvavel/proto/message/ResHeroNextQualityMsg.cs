/*
 * Reply mixing float and int stats. armor and attackDis are 32-bit floats written FixedSize, four
 * bytes each regardless of value, while attackFrequency, dps, life and moveSpeed are varint ints.
 * Every field defaults to zero and is omitted when zero, so the receiving side cannot tell an
 * unsent stat from a zero one. Changing a member's type or DataFormat alters its wire encoding and
 * breaks decoding against a peer that keeps the current one.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResHeroNextQualityMsg")]
  public partial class ResHeroNextQualityMsg : global::ProtoBuf.IExtensible
  {
    public ResHeroNextQualityMsg() {}

    /// <summary>
    /// A FixedSize float always takes exactly four little-endian payload bytes after its tag byte.
    /// For example, armor = 1.5f is written as one tag byte plus four value bytes, five in all, and
    /// the same size holds for any non-zero value.
    /// </summary>
    private float _armor = default(float);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"armor", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float armor
    {
      get { return _armor; }
      set { _armor = value; }
    }
    private float _attackDis = default(float);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"attackDis", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float attackDis
    {
      get { return _attackDis; }
      set { _attackDis = value; }
    }
    private int _attackFrequency = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"attackFrequency", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int attackFrequency
    {
      get { return _attackFrequency; }
      set { _attackFrequency = value; }
    }
    private int _dps = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dps", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dps
    {
      get { return _dps; }
      set { _dps = value; }
    }
    private int _life = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"life", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int life
    {
      get { return _life; }
      set { _life = value; }
    }
    private int _moveSpeed = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"moveSpeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int moveSpeed
    {
      get { return _moveSpeed; }
      set { _moveSpeed = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
