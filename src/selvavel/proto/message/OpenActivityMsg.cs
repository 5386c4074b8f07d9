/*
 * Pairs one playerId with a list of activity ids in a protocol buffer message.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OpenActivityMsg")]
  public partial class OpenActivityMsg : global::ProtoBuf.IExtensible
  {
    public OpenActivityMsg() {}

    private int _playerId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    /// <summary>
    /// The list is created once and has no setter, and protobuf-net appends each decoded entry to
    /// it. An empty list writes nothing, and reading into a reused instance adds to its contents
    /// rather than replacing them. Entries are not packed, so each int is written with its own tag
    /// 2.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _activityId = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"activityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> activityId
    {
      get { return _activityId; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
