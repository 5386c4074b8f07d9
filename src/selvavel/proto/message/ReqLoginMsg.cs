/*
 * Bundles four integers and one string into a protobuf-net message with tags 1 to 5. Each property
 * only stores into its backing field, and the serializer matches values by tag number, not by
 * declaration order or name.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqLoginMsg")]
  public partial class ReqLoginMsg : global::ProtoBuf.IExtensible
  {
    public ReqLoginMsg() {}

    private int _userId = default(int);
    /// <summary>
    /// The tag numbers, not the property names, identify each field on the wire, so renumbering any
    /// of them breaks compatibility with peers built from the same contract.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int userId
    {
      get { return _userId; }
      set { _userId = value; }
    }
    private int _loginType = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"loginType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int loginType
    {
      get { return _loginType; }
      set { _loginType = value; }
    }
    private int _chargeType = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"chargeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int chargeType
    {
      get { return _chargeType; }
      set { _chargeType = value; }
    }
    private int _channel = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"channel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int channel
    {
      get { return _channel; }
      set { _channel = value; }
    }
    /// <summary>
    /// Starts as an empty string, matching its DefaultValue, so an unset codeId is omitted when
    /// serialized; a null codeId also writes nothing for this field.
    /// </summary>
    private string _codeId = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"codeId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string codeId
    {
      get { return _codeId; }
      set { _codeId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
