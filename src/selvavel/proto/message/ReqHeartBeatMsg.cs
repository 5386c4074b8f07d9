/*
 * Wire message with a single optional varint, playerID, under tag 1.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqHeartBeatMsg")]
  public partial class ReqHeartBeatMsg : global::ProtoBuf.IExtensible
  {
    public ReqHeartBeatMsg() {}

    private int _playerID = default(int);
    /// <summary>
    /// With playerID at zero nothing is written and the serialized body is empty. Any other value
    /// costs a key byte plus one to five varint bytes, or ten if it is negative.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerID
    {
      get { return _playerID; }
      set { _playerID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
