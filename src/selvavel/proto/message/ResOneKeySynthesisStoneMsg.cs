/*
 * Pairs an integer gold (tag 1) with a string getStone (tag 2) in a protobuf-net contract. Both
 * fields are optional and are left out of the encoded bytes while they hold their defaults.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResOneKeySynthesisStoneMsg")]
  public partial class ResOneKeySynthesisStoneMsg : global::ProtoBuf.IExtensible
  {
    public ResOneKeySynthesisStoneMsg() {}

    /// <summary>
    /// gold is encoded as a plain varint, so 0 is omitted entirely while a negative value costs ten
    /// bytes on the wire.
    /// </summary>
    private int _gold = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gold
    {
      get { return _gold; }
      set { _gold = value; }
    }
    private string _getStone = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"getStone", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string getStone
    {
      get { return _getStone; }
      set { _getStone = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
