/*
 * Reports a reward outcome as protobuf-net fields: gold, diamond and reputation amounts, two
 * sweep-related ints, and a repeated list of RewardMsg items under field 4. Field numbers, not
 * declaration order, define the layout, so diamond and reputation at 5 and 6 follow the list on
 * the wire.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CopterAwardMsg")]
  public partial class CopterAwardMsg : global::ProtoBuf.IExtensible
  {
    public CopterAwardMsg() {}

    private int _gold = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gold
    {
      get { return _gold; }
      set { _gold = value; }
    }
    private int _sweepLevel = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sweepLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sweepLevel
    {
      get { return _sweepLevel; }
      set { _sweepLevel = value; }
    }
    private int _sweepCanNot = default(int);
    /// <summary>
    /// sweepCanNot is an int rather than a bool, so the contract accepts any int; zero is omitted
    /// like every other default.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sweepCanNot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sweepCanNot
    {
      get { return _sweepCanNot; }
      set { _sweepCanNot = value; }
    }
    /// <summary>
    /// Each RewardMsg is encoded as a separate length-delimited entry under the tag (4 &lt;&lt; 3)
    /// | 2 = 0x22. The list is never null, and decoding into an instance already in use adds to
    /// what it holds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.RewardMsg> _item = new global::System.Collections.Generic.List<global::selvavel.proto.message.RewardMsg>();
    [global::ProtoBuf.ProtoMember(4, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.RewardMsg> item
    {
      get { return _item; }
    }
    private int _diamond = default(int);
    /// <summary>
    /// Amounts are TwosComplement varints, so a negative amount is legal on the wire but takes ten
    /// bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int diamond
    {
      get { return _diamond; }
      set { _diamond = value; }
    }
    private int _reputation = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"reputation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reputation
    {
      get { return _reputation; }
      set { _reputation = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
