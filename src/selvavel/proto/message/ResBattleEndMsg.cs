/*
 * Response contract with ten tagged members: integer counters under tags 1, 2, 5, 6, 9 and 10, two
 * optional nested InstanceMsg values under tags 3 and 4, and two repeated lists, RewardMsg under 7
 * and HeroRewardMsg under 8. protobuf-net writes each scalar only when it differs from zero, each
 * nested message only when it is non-null, and each list element as its own length-delimited
 * entry. Absent and zero decode the same way, so a consumer reading result or exp cannot tell a
 * sender that wrote 0 from one that wrote nothing.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResBattleEndMsg")]
  public partial class ResBattleEndMsg : global::ProtoBuf.IExtensible
  {
    public ResBattleEndMsg() {}

    private int _result = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// The Name value only matters to tooling that works by name; the binary stream identifies this
    /// member solely by tag 2.
    /// </summary>
    private int _challegeTimes = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"challegeTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int challegeTimes
    {
      get { return _challegeTimes; }
      set { _challegeTimes = value; }
    }
    /// <summary>
    /// Both InstanceMsg members share a type but have separate tags, 3 and 4, so each may be
    /// present or null on its own, and a reader must null-check each one.
    /// </summary>
    private global::selvavel.proto.message.InstanceMsg _openInstance = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"openInstance", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.InstanceMsg openInstance
    {
      get { return _openInstance; }
      set { _openInstance = value; }
    }
    private global::selvavel.proto.message.InstanceMsg _openCreamInstance = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"openCreamInstance", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.InstanceMsg openCreamInstance
    {
      get { return _openCreamInstance; }
      set { _openCreamInstance = value; }
    }
    private int _exp = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    private int _gold = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gold
    {
      get { return _gold; }
      set { _gold = value; }
    }
    /// <summary>
    /// Both lists are readonly references set up at construction, so they are never null. Decoding
    /// appends, so reusing an instance for a second message would mix rewards from both unless the
    /// caller clears them first.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.RewardMsg> _rewardMsg = new global::System.Collections.Generic.List<global::selvavel.proto.message.RewardMsg>();
    [global::ProtoBuf.ProtoMember(7, Name=@"rewardMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.RewardMsg> rewardMsg
    {
      get { return _rewardMsg; }
    }
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.HeroRewardMsg> _heroRewardMsg = new global::System.Collections.Generic.List<global::selvavel.proto.message.HeroRewardMsg>();
    [global::ProtoBuf.ProtoMember(8, Name=@"heroRewardMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.HeroRewardMsg> heroRewardMsg
    {
      get { return _heroRewardMsg; }
    }
    private int _sweepTimes = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"sweepTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sweepTimes
    {
      get { return _sweepTimes; }
      set { _sweepTimes = value; }
    }
    /// <summary>
    /// Tag 10 has the key (10 &lt;&lt; 3) | 0 = 80, which is still a single byte, as it is for
    /// every tag up to 15.
    /// </summary>
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
