/*
 * Ladder ranking reply with a string type at tag 1, a repeated list of LadderRankInfoMsg entries,
 * and a single LadderRankInfoMsg in myMsg. The list is never null, while myMsg starts null and
 * stays null unless tag 3 is present.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResLadderRankMsg")]
  public partial class ResLadderRankMsg : global::ProtoBuf.IExtensible
  {
    public ResLadderRankMsg() {}

    /// <summary>
    /// Unlike the int type fields in the other replies, this type is a string defaulting to "". It
    /// is written length-prefixed, and an empty value is omitted.
    /// </summary>
    private string _type = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string type
    {
      get { return _type; }
      set { _type = value; }
    }
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.LadderRankInfoMsg> _ranks = new global::System.Collections.Generic.List<global::selvavel.proto.message.LadderRankInfoMsg>();
    [global::ProtoBuf.ProtoMember(2, Name=@"ranks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.LadderRankInfoMsg> ranks
    {
      get { return _ranks; }
    }
    /// <summary>
    /// Uses the same element type as ranks but holds one optional message, so check it for null
    /// before reading it.
    /// </summary>
    private global::selvavel.proto.message.LadderRankInfoMsg _myMsg = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"myMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.LadderRankInfoMsg myMsg
    {
      get { return _myMsg; }
      set { _myMsg = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
