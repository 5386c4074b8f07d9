/*
 * Reports a sweep count and three lists, of RewardMsg entries, plain integers and HeroRewardMsg
 * entries, as a protobuf-net message with fields 1 to 4. All three lists are read-only references
 * that decoding appends to.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResSweepChapterMsg")]
  public partial class ResSweepChapterMsg : global::ProtoBuf.IExtensible
  {
    public ResSweepChapterMsg() {}

    /// <summary>
    /// A zero count is left off the wire and decodes back to zero.
    /// </summary>
    private int _sweepTimes = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sweepTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sweepTimes
    {
      get { return _sweepTimes; }
      set { _sweepTimes = value; }
    }
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.RewardMsg> _rewardMsg = new global::System.Collections.Generic.List<global::selvavel.proto.message.RewardMsg>();
    [global::ProtoBuf.ProtoMember(2, Name=@"rewardMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.RewardMsg> rewardMsg
    {
      get { return _rewardMsg; }
    }
    /// <summary>
    /// The member is not marked packed, so each integer is written as its own field-3 record: the
    /// tag byte 0x18, then the varint. Three values therefore cost at least six bytes. Zeros inside
    /// the list are still sent, unlike a scalar field's zero default.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _challegeTimes = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"challegeTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> challegeTimes
    {
      get { return _challegeTimes; }
    }
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.HeroRewardMsg> _heroRewardMsg = new global::System.Collections.Generic.List<global::selvavel.proto.message.HeroRewardMsg>();
    [global::ProtoBuf.ProtoMember(4, Name=@"heroRewardMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.HeroRewardMsg> heroRewardMsg
    {
      get { return _heroRewardMsg; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
