/*
 * Wraps two integers, type and activityId, as protobuf-net fields 1 and 2, with no further logic.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"ReqBackpackAllMsg")]
  public class ReqBackpackAllMsg : global::ProtoBuf.IExtensible
  {
    public ReqBackpackAllMsg() {}
    
    private int _type;
    /// <summary>
    /// type is field 1 here but field 3 in ReqBackpackOneMsg, so bytes written by one class put
    /// type in a different slot from the one the other class expects.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _activityId;
    /// <summary>
    /// activityId uses the same field number, 2, as in ReqBackpackOneMsg.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"activityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int activityId
    {
      get { return _activityId; }
      set { _activityId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
