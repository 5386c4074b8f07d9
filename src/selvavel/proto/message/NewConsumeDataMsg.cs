/*
 * Holds consume, sign, stage, count and diamond as int varints (tags 1 to 4 and 6) and time as a
 * string under tag 5. Each field defaults to 0 or "" and is left out on write at that value, so a
 * receiver cannot tell an unset field from one set to its default.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NewConsumeDataMsg")]
  public partial class NewConsumeDataMsg : global::ProtoBuf.IExtensible
  {
    public NewConsumeDataMsg() {}

    private int _consume = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"consume", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int consume
    {
      get { return _consume; }
      set { _consume = value; }
    }
    /// <summary>
    /// sign is a signed int like the other fields; this class does not limit it to any set of
    /// values.
    /// </summary>
    private int _sign = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sign", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sign
    {
      get { return _sign; }
      set { _sign = value; }
    }
    private int _stage = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"stage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int stage
    {
      get { return _stage; }
      set { _stage = value; }
    }
    private int _count = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    /// <summary>
    /// time is carried as text, not as a number, so no parsing or range check takes place here; its
    /// default is an empty string.
    /// </summary>
    private string _time = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string time
    {
      get { return _time; }
      set { _time = value; }
    }
    /// <summary>
    /// diamond follows the string field at tag 6. A diamond of 100 encodes as 0x30 followed by
    /// 0x64.
    /// </summary>
    private int _diamond = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int diamond
    {
      get { return _diamond; }
      set { _diamond = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
