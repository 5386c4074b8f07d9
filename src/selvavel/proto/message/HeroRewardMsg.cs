/*
 * Carries six optional numbers for one reward result: a long uId, an int addexp, and the pairs
 * beforeLv/beforeExp and nowLv/nowExp. Levels are ints and experience values are longs. The class
 * stores each value as given and computes nothing from the others, so any consistency between
 * addexp and the before and now values depends on the sender.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HeroRewardMsg")]
  public partial class HeroRewardMsg : global::ProtoBuf.IExtensible
  {
    public HeroRewardMsg() {}

    private long _uId = default(long);
    /// <summary>
    /// uId is a 64-bit varint, so a uId of 2^32 needs five bytes after the key 0x08.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long uId
    {
      get { return _uId; }
      set { _uId = value; }
    }
    private int _addexp = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"addexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int addexp
    {
      get { return _addexp; }
      set { _addexp = value; }
    }
    private int _beforeLv = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"beforeLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int beforeLv
    {
      get { return _beforeLv; }
      set { _beforeLv = value; }
    }
    private long _beforeExp = default(long);
    /// <summary>
    /// The experience fields are longs encoded with TwosComplement, so they can carry values above
    /// 2,147,483,647 without overflow. A value of 0 is still omitted as the default.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"beforeExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long beforeExp
    {
      get { return _beforeExp; }
      set { _beforeExp = value; }
    }
    private int _nowLv = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nowLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nowLv
    {
      get { return _nowLv; }
      set { _nowLv = value; }
    }
    private long _nowExp = default(long);
    /// <summary>
    /// nowExp is field 6, and like beforeExp it is not derived from addexp anywhere in this class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nowExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long nowExp
    {
      get { return _nowExp; }
      set { _nowExp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
