/*
 * Carries two integer counters, activityConsume and activityCircleRecharge, as fields 1 and 2 of a
 * protobuf-net message, with no logic beyond storing them.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"ClearActivityDataMsg")]
  public class ClearActivityDataMsg : global::ProtoBuf.IExtensible
  {
    public ClearActivityDataMsg() {}
    
    private int _activityConsume;
    /// <summary>
    /// Fields at their default of 0 are left out when serialized. A message with both counters at 0
    /// therefore writes no bytes of its own, only any unknown fields it kept.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activityConsume", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int activityConsume
    {
      get { return _activityConsume; }
      set { _activityConsume = value; }
    }
    private int _activityCircleRecharge;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"activityCircleRecharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int activityCircleRecharge
    {
      get { return _activityCircleRecharge; }
      set { _activityCircleRecharge = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
