/*
 * Declares reqUpdateNickNameMsg, a protobuf-net contract with a varint integer playerId under tag
 * 1 and a string newNickName under tag 2. Both are omitted while at their defaults of 0 and "".
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"reqUpdateNickNameMsg")]
  public partial class reqUpdateNickNameMsg : global::ProtoBuf.IExtensible
  {
    public reqUpdateNickNameMsg() {}

    private int _playerId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    /// <summary>
    /// Because "" is never written, a request with an empty newNickName arrives with no tag 2 and
    /// reads back as "" on the other side.
    /// </summary>
    private string _newNickName = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"newNickName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string newNickName
    {
      get { return _newNickName; }
      set { _newNickName = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
