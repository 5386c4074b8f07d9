/*
 * Defines a protobuf-net message with one optional string field, getAwardInfos, plus the hook that
 * keeps fields it does not declare.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"resGetRecruitAwardMsg")]
  public partial class resGetRecruitAwardMsg : global::ProtoBuf.IExtensible
  {
    public resGetRecruitAwardMsg() {}

    /// <summary>
    /// This starts empty rather than null, matching DefaultValue, so an unset or empty value is
    /// left off the wire and reads back as empty.
    /// </summary>
    private string _getAwardInfos = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"getAwardInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string getAwardInfos
    {
      get { return _getAwardInfos; }
      set { _getAwardInfos = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
