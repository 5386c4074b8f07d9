/*
 * Response contract pairing a 64-bit resetTime with a repeated list of ArenaEnemyMsg entries under
 * tag 2.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResArenaEnemyMsg")]
  public partial class ResArenaEnemyMsg : global::ProtoBuf.IExtensible
  {
    public ResArenaEnemyMsg() {}

    /// <summary>
    /// Stored as a long and varint-encoded, so values beyond the int range survive the round trip;
    /// zero is omitted from the stream.
    /// </summary>
    private long _resetTime = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"resetTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long resetTime
    {
      get { return _resetTime; }
      set { _resetTime = value; }
    }
    /// <summary>
    /// Read-only reference that is never null. Entries are appended in wire order when decoding,
    /// and an empty list emits no tag 2 bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.ArenaEnemyMsg> _heroInfo = new global::System.Collections.Generic.List<global::selvavel.proto.message.ArenaEnemyMsg>();
    [global::ProtoBuf.ProtoMember(2, Name=@"heroInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.ArenaEnemyMsg> heroInfo
    {
      get { return _heroInfo; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
