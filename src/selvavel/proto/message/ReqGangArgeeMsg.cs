/*
 * Request body with playerId and type ints at protobuf-net tags 1 and 2, the same layout as
 * ReqGangApplyMsg apart from the first field's name.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqGangArgeeMsg")]
  public partial class ReqGangArgeeMsg : global::ProtoBuf.IExtensible
  {
    public ReqGangArgeeMsg() {}

    private int _playerId = default(int);
    /// <summary>
    /// playerId is tag 1 with key 0x08, omitted when 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private int _type = default(int);
    /// <summary>
    /// type is tag 2 with key 0x10; a negative type is accepted but costs ten value bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
