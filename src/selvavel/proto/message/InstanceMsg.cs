/*
 * Holds seven optional ints as protobuf-net fields 1 to 7: uId, id, state, challengeTimes,
 * buyChallengeTimes, guideFlag and scoreStar. Every value is stored exactly as set and left out of
 * the output when it is 0. A reader that gets no field for challengeTimes, for example, cannot
 * tell that from an explicit 0.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"InstanceMsg")]
  public partial class InstanceMsg : global::ProtoBuf.IExtensible
  {
    public InstanceMsg() {}

    private int _uId = default(int);
    /// <summary>
    /// uId is an int here and is written as a varint. A negative value is sign-extended to ten
    /// bytes, not five.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int uId
    {
      get { return _uId; }
      set { _uId = value; }
    }
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _state = default(int);
    /// <summary>
    /// state is a raw int. Whatever codes the sender uses pass through unchanged, and 0 is never
    /// sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int state
    {
      get { return _state; }
      set { _state = value; }
    }
    private int _challengeTimes = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"challengeTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int challengeTimes
    {
      get { return _challengeTimes; }
      set { _challengeTimes = value; }
    }
    private int _buyChallengeTimes = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"buyChallengeTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buyChallengeTimes
    {
      get { return _buyChallengeTimes; }
      set { _buyChallengeTimes = value; }
    }
    private int _guideFlag = default(int);
    /// <summary>
    /// guideFlag is an int, not a bool, so any value from int.MinValue to int.MaxValue survives the
    /// round trip. A value of 0 is skipped like the other defaults.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"guideFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int guideFlag
    {
      get { return _guideFlag; }
      set { _guideFlag = value; }
    }
    private int _scoreStar = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"scoreStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int scoreStar
    {
      get { return _scoreStar; }
      set { _scoreStar = value; }
    }
    /// <summary>
    /// Stores undeclared fields met while reading, so they reappear when the instance is serialized
    /// again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
