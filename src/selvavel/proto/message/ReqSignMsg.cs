/*
 * Holds playerId, signPosition and signType under protobuf-net tags 1 to 3, all TwosComplement
 * varints with zero as the default, so zero values vanish from the output and come back as zero on
 * read.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqSignMsg")]
  public partial class ReqSignMsg : global::ProtoBuf.IExtensible
  {
    public ReqSignMsg() {}

    private int _playerId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private int _signPosition = default(int);
    /// <summary>
    /// Zero is a valid int but is never sent, so if zero is a meaningful position the receiver
    /// cannot tell it from an unset field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"signPosition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int signPosition
    {
      get { return _signPosition; }
      set { _signPosition = value; }
    }
    private int _signType = default(int);
    /// <summary>
    /// Stored without checks; any int passes through unchanged.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"signType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int signType
    {
      get { return _signType; }
      set { _signType = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
