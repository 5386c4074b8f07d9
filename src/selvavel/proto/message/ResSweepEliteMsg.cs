/*
 * Pairs a list of RewardMsg entries with a list of integer instanceId values, at protobuf-net
 * fields 1 and 2.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResSweepEliteMsg")]
  public partial class ResSweepEliteMsg : global::ProtoBuf.IExtensible
  {
    public ResSweepEliteMsg() {}

    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.RewardMsg> _rewardMsg = new global::System.Collections.Generic.List<global::selvavel.proto.message.RewardMsg>();
    [global::ProtoBuf.ProtoMember(1, Name=@"rewardMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.RewardMsg> rewardMsg
    {
      get { return _rewardMsg; }
    }
    /// <summary>
    /// Not packed, so each id is a separate record made of the tag byte 0x10 and a varint; the two
    /// lists are filled independently, and nothing in this class makes their lengths or order
    /// match.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _instanceId = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"instanceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> instanceId
    {
      get { return _instanceId; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
