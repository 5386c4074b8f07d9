/*
 * Carries one notice title record (id, statu, title text and type) as a protobuf message whose
 * fields protobuf-net matches by tag number. The int fields go as varints and the title as a
 * length-prefixed UTF-8 string, each skipped when it equals its default.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameNoticeTitleMsg")]
  public partial class GameNoticeTitleMsg : global::ProtoBuf.IExtensible
  {
    public GameNoticeTitleMsg() {}

    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _statu = default(int);
    /// <summary>
    /// Sent and kept as a raw int; the class does not check its range or tie it to any enum.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"statu", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int statu
    {
      get { return _statu; }
      set { _statu = value; }
    }
    private string _title = "";
    /// <summary>
    /// Starts as "", and "" matches the DefaultValue, so an empty title is not written and an
    /// absent field leaves "" rather than null after reading.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string title
    {
      get { return _title; }
      set { _title = value; }
    }
    private int _type = default(int);
    /// <summary>
    /// A plain int with no link to E_SystemNoticeType; any int value round-trips unchanged.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
