/*
 * Defines a protobuf-net message pairing two nested BattleFightPlayerMsg objects, lPlayer and
 * rPlayer, with the ints instanceId and instanceType. The nested players are written as
 * length-prefixed sub-messages and are rebuilt as separate objects when read.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResEnterLadderInstanceMsg")]
  public partial class ResEnterLadderInstanceMsg : global::ProtoBuf.IExtensible
  {
    public ResEnterLadderInstanceMsg() {}

    private int _instanceId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"instanceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int instanceId
    {
      get { return _instanceId; }
      set { _instanceId = value; }
    }
    /// <summary>
    /// Starts null, and DefaultValue(null) matches that. protobuf-net writes nothing for a null
    /// player, so after reading, lPlayer is null unless tag 2 was present, and callers must check
    /// before use.
    /// </summary>
    private global::selvavel.proto.message.BattleFightPlayerMsg _lPlayer = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lPlayer", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.BattleFightPlayerMsg lPlayer
    {
      get { return _lPlayer; }
      set { _lPlayer = value; }
    }
    private global::selvavel.proto.message.BattleFightPlayerMsg _rPlayer = null;
    /// <summary>
    /// A present but empty rPlayer sub-message still decodes to a non-null BattleFightPlayerMsg
    /// whose own fields hold their defaults. That differs from rPlayer being absent, which leaves
    /// it null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rPlayer", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.BattleFightPlayerMsg rPlayer
    {
      get { return _rPlayer; }
      set { _rPlayer = value; }
    }
    private int _instanceType = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"instanceType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int instanceType
    {
      get { return _instanceType; }
      set { _instanceType = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
