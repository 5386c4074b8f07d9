/*
 * Declares resChargeConsumeRankMsg, a protobuf-net contract holding a double endTime (tag 1),
 * varint integers myScore (tag 2) and myRank (tag 3), and a repeated rankInfoMsg list, rankList
 * (tag 4). Scalars at 0 are omitted, and each list element is a nested, length-prefixed message.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"resChargeConsumeRankMsg")]
  public partial class resChargeConsumeRankMsg : global::ProtoBuf.IExtensible
  {
    public resChargeConsumeRankMsg() {}

    /// <summary>
    /// endTime uses FixedSize, so any nonzero value costs the tag byte 09 plus eight little-endian
    /// IEEE 754 bytes regardless of its magnitude; 0.0 is omitted.
    /// </summary>
    private double _endTime = default(double);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(double))]
    public double endTime
    {
      get { return _endTime; }
      set { _endTime = value; }
    }
    private int _myScore = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"myScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int myScore
    {
      get { return _myScore; }
      set { _myScore = value; }
    }
    private int _myRank = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"myRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int myRank
    {
      get { return _myRank; }
      set { _myRank = value; }
    }
    /// <summary>
    /// rankList is readonly and filled by appending. An empty list writes no tag 4 at all, so a
    /// reader cannot tell an empty ranking from an absent one.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.rankInfoMsg> _rankList = new global::System.Collections.Generic.List<global::selvavel.proto.message.rankInfoMsg>();
    [global::ProtoBuf.ProtoMember(4, Name=@"rankList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.rankInfoMsg> rankList
    {
      get { return _rankList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
