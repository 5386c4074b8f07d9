/*
 * Describes one gang shop item by id, gangType, costType, costNum, num and overTime in a protobuf
 * message. protobuf-net writes the five ints as varints and overTime as a 64-bit varint, each
 * under its tag and only when it differs from 0. With every tag from 1 to 6, each key fits in a
 * single byte.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GangGoodInfoMsg")]
  public partial class GangGoodInfoMsg : global::ProtoBuf.IExtensible
  {
    public GangGoodInfoMsg() {}

    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _gangType = default(int);
    /// <summary>
    /// An int category, separate from costType at tag 3; the class attaches no meaning to either
    /// value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gangType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gangType
    {
      get { return _gangType; }
      set { _gangType = value; }
    }
    private int _costType = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"costType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int costType
    {
      get { return _costType; }
      set { _costType = value; }
    }
    private int _costNum = default(int);
    /// <summary>
    /// Read together with costType; the class does not check that costNum is positive, and a
    /// negative cost would encode as ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"costNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int costNum
    {
      get { return _costNum; }
      set { _costNum = value; }
    }
    private int _num = default(int);
    /// <summary>
    /// A varint int; when it is 0 it is not written and reads back as 0, so a sold-out count and a
    /// missing field look the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private long _overTime = default(long);
    /// <summary>
    /// A long, so it can hold values beyond int range; under key (6&lt;&lt;3)|0 = 0x30 a value like
    /// 1,700,000,000,000 takes six varint bytes, and 0 is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"overTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long overTime
    {
      get { return _overTime; }
      set { _overTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
