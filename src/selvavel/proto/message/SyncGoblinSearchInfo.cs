/*
 * Pairs an int32 type with two optional nested messages, a GoblinLogInfoMsg and a
 * GoblinSearchInfoMsg, as protobuf fields 1 to 3.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SyncGoblinSearchInfo")]
  public partial class SyncGoblinSearchInfo : global::ProtoBuf.IExtensible
  {
    public SyncGoblinSearchInfo() {}

    /// <summary>
    /// A type of 0 is the default and is not encoded.
    /// </summary>
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Both nested messages start null and are written only when set. Either, both or neither may
    /// be present, and the class enforces no link between them and type.
    /// </summary>
    private global::selvavel.proto.message.GoblinLogInfoMsg _logInfo = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"logInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.GoblinLogInfoMsg logInfo
    {
      get { return _logInfo; }
      set { _logInfo = value; }
    }
    /// <summary>
    /// searchInfo keeps field number 3 whatever the declaration order, and protobuf-net writes
    /// members in field-number order.
    /// </summary>
    private global::selvavel.proto.message.GoblinSearchInfoMsg _searchInfo = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"searchInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.GoblinSearchInfoMsg searchInfo
    {
      get { return _searchInfo; }
      set { _searchInfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
