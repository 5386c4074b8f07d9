/*
 * Carries one string field, type, as a protobuf-net contract under tag 1; the serializer reads and
 * writes it through the property, and any fields it does not recognise are kept in the extension
 * object so they survive a re-send.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqLadderRankMsg")]
  public partial class ReqLadderRankMsg : global::ProtoBuf.IExtensible
  {
    public ReqLadderRankMsg() {}

    private string _type = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string type
    {
      get { return _type; }
      set { _type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
