/*
 * Combines three ints, a string and a nested RewardMsg in one protobuf-net message. The nested
 * message is created only when field 4 appears in the input, so rewardMsg otherwise stays null and
 * must be checked before use.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GoblinLogInfoMsg")]
  public partial class GoblinLogInfoMsg : global::ProtoBuf.IExtensible
  {
    public GoblinLogInfoMsg() {}

    private int _nextSearchTime = default(int);
    /// <summary>
    /// nextSearchTime is an int while lastSearchTime is a string, and this class never converts
    /// between the two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nextSearchTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nextSearchTime
    {
      get { return _nextSearchTime; }
      set { _nextSearchTime = value; }
    }
    private string _lastSearchTime = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lastSearchTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string lastSearchTime
    {
      get { return _lastSearchTime; }
      set { _lastSearchTime = value; }
    }
    private int _coin = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int coin
    {
      get { return _coin; }
      set { _coin = value; }
    }
    private global::selvavel.proto.message.RewardMsg _rewardMsg = null;
    /// <summary>
    /// The nested message is written with wire type 2: key 0x22, then the byte length of the
    /// serialized RewardMsg, then its bytes. If the property is already set when the input also
    /// holds field 4, protobuf-net merges the incoming fields into the existing object instead of
    /// replacing it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rewardMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.RewardMsg rewardMsg
    {
      get { return _rewardMsg; }
      set { _rewardMsg = value; }
    }
    private int _awardNum = default(int);
    /// <summary>
    /// A null rewardMsg is not written, just as an awardNum or coin of 0 is not.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"awardNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int awardNum
    {
      get { return _awardNum; }
      set { _awardNum = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
