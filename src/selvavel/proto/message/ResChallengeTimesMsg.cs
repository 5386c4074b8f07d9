/*
 * Response contract with three signed integers under tags 1 to 3: instanceID, challengeTimes and
 * buyChallengeTimes. Each is varint-encoded by protobuf-net and omitted when zero.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResChallengeTimesMsg")]
  public partial class ResChallengeTimesMsg : global::ProtoBuf.IExtensible
  {
    public ResChallengeTimesMsg() {}

    private int _instanceID = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"instanceID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int instanceID
    {
      get { return _instanceID; }
      set { _instanceID = value; }
    }
    /// <summary>
    /// The two counters are stored independently. The class neither bounds them nor relates one to
    /// the other, so both accept any int, including negatives.
    /// </summary>
    private int _challengeTimes = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"challengeTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int challengeTimes
    {
      get { return _challengeTimes; }
      set { _challengeTimes = value; }
    }
    /// <summary>
    /// For example, challengeTimes = 3 with buyChallengeTimes = 0 writes only 0x10 0x03 for these
    /// two fields, since tag 3 equals its default and is skipped; tag 1 is added if instanceID is
    /// nonzero.
    /// </summary>
    private int _buyChallengeTimes = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"buyChallengeTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buyChallengeTimes
    {
      get { return _buyChallengeTimes; }
      set { _buyChallengeTimes = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
