/*
 * Returns a score and five separate integer flags, awardSign1 to awardSign5, as protobuf-net
 * fields 1 through 6. The flags are independent properties, not an array, so any code that loops
 * over them must name each one.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"ResDailyHalfMsg")]
  public class ResDailyHalfMsg : global::ProtoBuf.IExtensible
  {
    public ResDailyHalfMsg() {}
    
    private int _score;
    /// <summary>
    /// score takes field 1 and each awardSignN takes field N+1; for example, awardSign3 is written
    /// under number 4.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }
    private int _awardSign1;
    /// <summary>
    /// Each sign defaults to 0 and is skipped when 0. If only awardSign2 is 1, the message writes
    /// field 3 plus score, and score only when it is not 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"awardSign1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int awardSign1
    {
      get { return _awardSign1; }
      set { _awardSign1 = value; }
    }
    private int _awardSign2;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"awardSign2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int awardSign2
    {
      get { return _awardSign2; }
      set { _awardSign2 = value; }
    }
    private int _awardSign3;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"awardSign3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int awardSign3
    {
      get { return _awardSign3; }
      set { _awardSign3 = value; }
    }
    private int _awardSign4;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"awardSign4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int awardSign4
    {
      get { return _awardSign4; }
      set { _awardSign4 = value; }
    }
    private int _awardSign5;
    /// <summary>
    /// Field 6 is the highest number declared. A further flag would need number 7 or higher so that
    /// existing decoders stay valid.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"awardSign5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int awardSign5
    {
      get { return _awardSign5; }
      set { _awardSign5 = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Any field numbered above 6 that a peer sends lands in this store instead of being dropped.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
