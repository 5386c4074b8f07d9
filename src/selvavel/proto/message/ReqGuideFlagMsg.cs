/*
 * Wire message with one optional varint field, instanceID, at tag 1.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqGuideFlagMsg")]
  public partial class ReqGuideFlagMsg : global::ProtoBuf.IExtensible
  {
    public ReqGuideFlagMsg() {}

    /// <summary>
    /// The default of zero is both what is skipped on write and what a reader sees when tag 1 is
    /// missing.
    /// </summary>
    private int _instanceID = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"instanceID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int instanceID
    {
      get { return _instanceID; }
      set { _instanceID = value; }
    }
    /// <summary>
    /// Keeps unrecognised tags for re-serialization.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
