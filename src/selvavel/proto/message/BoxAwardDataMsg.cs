/*
 * Holds one award entry as a protobuf-net message: an integer id and five text fields, each under
 * a fixed field number. On read, protobuf-net builds the object through the empty constructor and
 * assigns only the fields present on the wire. Any field that is missing keeps its starting value.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"BoxAwardDataMsg")]
  public class BoxAwardDataMsg : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net calls this parameterless constructor to create the object before it assigns
    /// decoded fields, so it must stay public and take no arguments.
    /// </summary>
    public BoxAwardDataMsg() {}
    
    private int _id;
    /// <summary>
    /// The field number 1, not the name, is what goes on the wire, so renumbering breaks exchange
    /// with peers built on the old layout. Because default 0 is declared, an id of 0 is not written
    /// and reads back as 0. TwosComplement writes a plain varint, so a negative id takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private string _awardId = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"awardId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string awardId
    {
      get { return _awardId; }
      set { _awardId = value; }
    }
    private string _awardType = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"awardType", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string awardType
    {
      get { return _awardType; }
      set { _awardType = value; }
    }
    private string _awardNum = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"awardNum", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string awardNum
    {
      get { return _awardNum; }
      set { _awardNum = value; }
    }
    private string _awardSpecialType = string.Empty;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"awardSpecialType", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string awardSpecialType
    {
      get { return _awardSpecialType; }
      set { _awardSpecialType = value; }
    }
    /// <summary>
    /// probability travels as a string rather than a number, so whoever reads it must parse it;
    /// nothing here checks its format.
    /// </summary>
    private string _probability = string.Empty;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"probability", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string probability
    {
      get { return _probability; }
      set { _probability = value; }
    }
    /// <summary>
    /// Holds fields read from the wire whose numbers this class does not declare, so they can be
    /// written back out unchanged. It stays null until GetExtensionObject is asked to create it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
