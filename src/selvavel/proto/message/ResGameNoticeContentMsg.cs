/*
 * Defines a protobuf-net message of seven optional fields under tags 1 to 7: the ints id, type and
 * days, and the strings content, startTime, endTime and awards. Each string is written as a
 * length-prefixed UTF-8 value, and every field equal to its default is left out.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResGameNoticeContentMsg")]
  public partial class ResGameNoticeContentMsg : global::ProtoBuf.IExtensible
  {
    public ResGameNoticeContentMsg() {}

    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// content starts as the empty string, which equals its DefaultValue. An empty content is
    /// therefore never written, and an absent tag 2 reads back as empty, not null.
    /// </summary>
    private string _content = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string content
    {
      get { return _content; }
      set { _content = value; }
    }
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// startTime and endTime are plain strings here. Nothing in this class parses or compares them,
    /// so any ordering between them depends on the sender.
    /// </summary>
    private string _startTime = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string startTime
    {
      get { return _startTime; }
      set { _startTime = value; }
    }
    private string _endTime = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string endTime
    {
      get { return _endTime; }
      set { _endTime = value; }
    }
    private int _days = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"days", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int days
    {
      get { return _days; }
      set { _days = value; }
    }
    /// <summary>
    /// awards is likewise an opaque string. protobuf-net stores it as given, and a null assigned
    /// here is simply not written.
    /// </summary>
    private string _awards = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string awards
    {
      get { return _awards; }
      set { _awards = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
