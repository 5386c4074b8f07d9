/*
 * Carries id, activityId and type as three varint integers in a protobuf-net message.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"ReqBackpackOneMsg")]
  public class ReqBackpackOneMsg : global::ProtoBuf.IExtensible
  {
    public ReqBackpackOneMsg() {}
    
    private int _id;
    /// <summary>
    /// All three fields default to 0 and are left out when 0, so a message with only id set writes
    /// just field 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _activityId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"activityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int activityId
    {
      get { return _activityId; }
      set { _activityId = value; }
    }
    private int _type;
    /// <summary>
    /// type is field 3 here. Reordering the properties in source does not change the wire layout;
    /// only these numbers do.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Returns the unknown-field store, creating it only when createIfMissing is true; otherwise it
    /// can return null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
