/*
 * Pairs a name with two int32 amounts, diamond and putIn, as protobuf fields 1 to 3.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TreasureBowlMessage")]
  public partial class TreasureBowlMessage : global::ProtoBuf.IExtensible
  {
    public TreasureBowlMessage() {}

    /// <summary>
    /// name starts empty and is skipped on the wire while empty.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// diamond is a plain varint, so a zero amount is omitted and a negative one costs ten bytes.
    /// </summary>
    private int _diamond = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int diamond
    {
      get { return _diamond; }
      set { _diamond = value; }
    }
    /// <summary>
    /// putIn is stored separately from diamond, and nothing here derives one from the other. Both
    /// are omitted when 0, so a zero-valued entry carries only its name.
    /// </summary>
    private int _putIn = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"putIn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int putIn
    {
      get { return _putIn; }
      set { _putIn = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
