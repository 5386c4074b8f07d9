/*
 * Wire message carrying one string, gangName, as length-delimited protobuf field 1.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqGangCreateMsg")]
  public partial class ReqGangCreateMsg : global::ProtoBuf.IExtensible
  {
    public ReqGangCreateMsg() {}

    /// <summary>
    /// Starts as the empty string to match DefaultValue, so an empty name is not written, and a
    /// missing field reads back as empty rather than null.
    /// </summary>
    private string _gangName = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gangName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string gangName
    {
      get { return _gangName; }
      set { _gangName = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
