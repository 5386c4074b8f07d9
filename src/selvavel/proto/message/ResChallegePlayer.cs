/*
 * Response contract describing two sides: a string rName and an integer rPower under tags 1 and 2,
 * two nested ArenaFightMsg values lPlayer and rPlayer under tags 3 and 4, and an integer
 * instanceId under tag 5. The nested members are length-delimited sub-messages written only when
 * non-null, so either side may be missing after decoding.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResChallegePlayer")]
  public partial class ResChallegePlayer : global::ProtoBuf.IExtensible
  {
    public ResChallegePlayer() {}

    /// <summary>
    /// Defaults to the empty string, which equals the declared default and so is not written.
    /// </summary>
    private string _rName = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string rName
    {
      get { return _rName; }
      set { _rName = value; }
    }
    private int _rPower = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rPower
    {
      get { return _rPower; }
      set { _rPower = value; }
    }
    /// <summary>
    /// lPlayer and rPlayer share a type but not a tag, so setting one never affects the other. Each
    /// decodes to null when its tag is absent.
    /// </summary>
    private global::selvavel.proto.message.ArenaFightMsg _lPlayer = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"lPlayer", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.ArenaFightMsg lPlayer
    {
      get { return _lPlayer; }
      set { _lPlayer = value; }
    }
    private global::selvavel.proto.message.ArenaFightMsg _rPlayer = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rPlayer", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.ArenaFightMsg rPlayer
    {
      get { return _rPlayer; }
      set { _rPlayer = value; }
    }
    /// <summary>
    /// The tag 5 key byte is (5 &lt;&lt; 3) | 0 = 0x28, and zero is skipped.
    /// </summary>
    private int _instanceId = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"instanceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int instanceId
    {
      get { return _instanceId; }
      set { _instanceId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
