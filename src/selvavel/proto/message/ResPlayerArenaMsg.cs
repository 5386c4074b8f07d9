/*
 * Describes a player's arena state as a protobuf-net contract of twelve optional or repeated
 * fields, tags 1 to 12. Scalar fields are written only when they differ from 0. The four lists are
 * written as one record per element, unpacked, because none sets IsPacked. No list has a setter,
 * so deserializing into an instance that already holds data appends to the lists rather than
 * replacing them.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResPlayerArenaMsg")]
  public partial class ResPlayerArenaMsg : global::ProtoBuf.IExtensible
  {
    public ResPlayerArenaMsg() {}

    /// <summary>
    /// fightCapacity and power travel under separate tags, 1 and 11, and nothing in this class ties
    /// one to the other.
    /// </summary>
    private int _fightCapacity = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fightCapacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fightCapacity
    {
      get { return _fightCapacity; }
      set { _fightCapacity = value; }
    }
    private int _myRank = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"myRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int myRank
    {
      get { return _myRank; }
      set { _myRank = value; }
    }
    private int _challengeLeftTime = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"challengeLeftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int challengeLeftTime
    {
      get { return _challengeLeftTime; }
      set { _challengeLeftTime = value; }
    }
    /// <summary>
    /// challengeTime and resetTime are 64-bit. As varints, a value such as 1,000,000,000,000 takes
    /// six bytes, and any negative value takes ten.
    /// </summary>
    private long _challengeTime = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"challengeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long challengeTime
    {
      get { return _challengeTime; }
      set { _challengeTime = value; }
    }
    private long _resetTime = default(long);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"resetTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long resetTime
    {
      get { return _resetTime; }
      set { _resetTime = value; }
    }
    private int _myScore = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"myScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int myScore
    {
      get { return _myScore; }
      set { _myScore = value; }
    }
    /// <summary>
    /// Integer fields keep whatever value the sender writes. Nothing here bounds a count, rank or
    /// score, so zero or negative values pass through unchanged.
    /// </summary>
    private int _totalChallengeTimes = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"totalChallengeTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int totalChallengeTimes
    {
      get { return _totalChallengeTimes; }
      set { _totalChallengeTimes = value; }
    }
    /// <summary>
    /// heroids and armyids are independent lists. No code here keeps their lengths or orders
    /// aligned, so any pairing between them is left to the callers.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _heroids = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(8, Name=@"heroids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> heroids
    {
      get { return _heroids; }
    }
    private readonly global::System.Collections.Generic.List<int> _armyids = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(9, Name=@"armyids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> armyids
    {
      get { return _armyids; }
    }
    /// <summary>
    /// Unlike the other id lists, skillids holds strings, and each one is written as its own
    /// length-prefixed record under tag 10.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _skillids = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(10, Name=@"skillids", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> skillids
    {
      get { return _skillids; }
    }
    private int _power = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int power
    {
      get { return _power; }
      set { _power = value; }
    }
    /// <summary>
    /// equipPowers is a repeated varint list. For example, the values 5 and 300 become two tag-12
    /// records, with payloads of one byte and two bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _equipPowers = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(12, Name=@"equipPowers", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> equipPowers
    {
      get { return _equipPowers; }
    }
    /// <summary>
    /// Fields read with tags this contract does not know are stored here, so they survive a
    /// read-then-write round trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
