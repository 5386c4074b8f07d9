/*
 * Defines a protobuf-net message of ten optional scalar fields, nine ints and the string item,
 * under tags 1 to 10. Callers set the properties. When writing, protobuf-net sends each value that
 * differs from its default under its tag. When reading, it routes each tag back into its private
 * field and leaves absent fields at their initializer values.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResDailyDrawMsg")]
  public partial class ResDailyDrawMsg : global::ProtoBuf.IExtensible
  {
    public ResDailyDrawMsg() {}

    /// <summary>
    /// Starts at 0 to match the DefaultValue attribute. Because IsRequired is false, protobuf-net
    /// skips a 0 when writing, so a reader cannot tell an explicit 0 from an absent buy.
    /// </summary>
    private int _buy = default(int);
    /// <summary>
    /// TwosComplement means a plain varint: 5 encodes in one byte and 300 in two (0xAC 0x02). Any
    /// negative int takes ten bytes, because it is sign-extended to 64 bits.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buy
    {
      get { return _buy; }
      set { _buy = value; }
    }
    private int _values = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"values", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int values
    {
      get { return _values; }
      set { _values = value; }
    }
    private int _valueMax = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"valueMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int valueMax
    {
      get { return _valueMax; }
      set { _valueMax = value; }
    }
    private string _item = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string item
    {
      get { return _item; }
      set { _item = value; }
    }
    private int _state = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int state
    {
      get { return _state; }
      set { _state = value; }
    }
    private int _reset = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"reset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reset
    {
      get { return _reset; }
      set { _reset = value; }
    }
    private int _status = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }
    private int _gold = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gold
    {
      get { return _gold; }
      set { _gold = value; }
    }
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _type = default(int);
    /// <summary>
    /// The wire carries tag numbers, not names. Renaming a property keeps old data readable, but
    /// renumbering a tag sends old values into another field or into the extension object.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Stores fields whose tags this class does not declare, so reading and then writing an
    /// instance keeps them. It stays null until protobuf-net asks for it with createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
