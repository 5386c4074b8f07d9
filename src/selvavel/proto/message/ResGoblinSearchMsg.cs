/*
 * Defines a protobuf-net message holding an int type under tag 1 and a repeated list of RewardMsg
 * entries under tag 2.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResGoblinSearchMsg")]
  public partial class ResGoblinSearchMsg : global::ProtoBuf.IExtensible
  {
    public ResGoblinSearchMsg() {}

    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// The list is readonly with no setter, so callers add rewards with Add, and protobuf-net
    /// appends decoded RewardMsg items here in their wire order. An empty list writes nothing and
    /// decodes back as empty, never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.RewardMsg> _rewardMsg = new global::System.Collections.Generic.List<global::selvavel.proto.message.RewardMsg>();
    [global::ProtoBuf.ProtoMember(2, Name=@"rewardMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.RewardMsg> rewardMsg
    {
      get { return _rewardMsg; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
