/*
 * Carries one army entry as a protobuf-net contract. It has five int32 fields, armyId, armyLv,
 * position, attackFreq and breakNum, at tags 1 to 5, and two float fields, dps and life, at tags 6
 * and 7. The ints use varint encoding, while the floats use FixedSize, so every float that is sent
 * takes four bytes whatever its value. Any field equal to zero is skipped on write, and a reader
 * fills in zero for absent tags.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShowArmyMsg")]
  public partial class ShowArmyMsg : global::ProtoBuf.IExtensible
  {
    public ShowArmyMsg() {}

    private int _armyId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"armyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int armyId
    {
      get { return _armyId; }
      set { _armyId = value; }
    }
    private int _armyLv = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"armyLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int armyLv
    {
      get { return _armyLv; }
      set { _armyLv = value; }
    }
    private int _position = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int position
    {
      get { return _position; }
      set { _position = value; }
    }
    private int _attackFreq = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"attackFreq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int attackFreq
    {
      get { return _attackFreq; }
      set { _attackFreq = value; }
    }
    private int _breakNum = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"breakNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int breakNum
    {
      get { return _breakNum; }
      set { _breakNum = value; }
    }
    /// <summary>
    /// FixedSize makes this a 32-bit fixed field, so a dps of 12.5 still takes four bytes plus its
    /// one-byte tag. Switching the DataFormat would change the wire type and break readers built
    /// from the same contract.
    /// </summary>
    private float _dps = default(float);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"dps", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float dps
    {
      get { return _dps; }
      set { _dps = value; }
    }
    /// <summary>
    /// Uses the same fixed 32-bit layout as dps. A life of zero is dropped from the output, as the
    /// int fields are.
    /// </summary>
    private float _life = default(float);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"life", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float life
    {
      get { return _life; }
      set { _life = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
