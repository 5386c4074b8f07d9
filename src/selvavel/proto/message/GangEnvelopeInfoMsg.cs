/*
 * Describes one gang envelope: the sender name, charge, num, total, totoalMoney, type, id and
 * state, all of them ints except sender. protobuf-net matches each member by its tag from 1 to 8,
 * so all keys fit in one byte: key = tag<<3 for varints, giving 0x10 for charge up to 0x40 for
 * state. Fields at their default of 0 or "" are skipped, so a fresh envelope with only id set
 * encodes as just key 0x38 and its varint.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GangEnvelopeInfoMsg")]
  public partial class GangEnvelopeInfoMsg : global::ProtoBuf.IExtensible
  {
    public GangEnvelopeInfoMsg() {}

    private string _sender = "";
    /// <summary>
    /// A display string, not an id: it is written as length-prefixed UTF-8 under key 0x0A, and an
    /// empty sender is not sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sender", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string sender
    {
      get { return _sender; }
      set { _sender = value; }
    }
    private int _charge = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"charge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int charge
    {
      get { return _charge; }
      set { _charge = value; }
    }
    private int _num = default(int);
    /// <summary>
    /// Ints kept separately from total at tag 4; the class computes no relation between num and
    /// total, and each is stored exactly as set.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private int _total = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int total
    {
      get { return _total; }
      set { _total = value; }
    }
    private int _totoalMoney = default(int);
    /// <summary>
    /// The name is used as it stands and must match the peer's field name only for JSON-style
    /// tools; protobuf-net binds this member by tag 5 alone.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"totoalMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int totoalMoney
    {
      get { return _totoalMoney; }
      set { _totoalMoney = value; }
    }
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _id = default(int);
    /// <summary>
    /// Tag 7, key (7&lt;&lt;3)|0 = 0x38; like every scalar here, an id of 0 is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _state = default(int);
    /// <summary>
    /// A raw int with no range check, sent only when it is non-zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int state
    {
      get { return _state; }
      set { _state = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
