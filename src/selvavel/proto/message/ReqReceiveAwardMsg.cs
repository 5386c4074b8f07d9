/*
 * Collects receiveType, loginNum and playerId into a protobuf-net message with tags 1, 2 and 3.
 * Each property passes straight through to its field, and the serializer uses the tag numbers to
 * match values across the wire.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqReceiveAwardMsg")]
  public partial class ReqReceiveAwardMsg : global::ProtoBuf.IExtensible
  {
    public ReqReceiveAwardMsg() {}

    private int _receiveType = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"receiveType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int receiveType
    {
      get { return _receiveType; }
      set { _receiveType = value; }
    }
    private int _loginNum = default(int);
    /// <summary>
    /// Zero is the default and is not transmitted, so a loginNum of zero reaches the receiver only
    /// as an absent field that reads back as zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"loginNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int loginNum
    {
      get { return _loginNum; }
      set { _loginNum = value; }
    }
    private int _playerId = default(int);
    /// <summary>
    /// playerId takes tag 3 here, not the tag 1 it has in most sibling messages.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
