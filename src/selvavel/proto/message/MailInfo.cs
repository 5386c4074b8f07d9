/*
 * Carries one mail entry over the wire in thirteen protobuf fields that mix ints, strings and one
 * long. They are numbered 1 to 13, so every key fits in a single byte. Text fields default to ""
 * and numeric fields to 0, and each is dropped on write while it still holds that default.
 * MailLoginMsg collects instances of this class into a list.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MailInfo")]
  public partial class MailInfo : global::ProtoBuf.IExtensible
  {
    public MailInfo() {}

    private int _mailId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mailId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mailId
    {
      get { return _mailId; }
      set { _mailId = value; }
    }
    private string _theme = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"theme", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string theme
    {
      get { return _theme; }
      set { _theme = value; }
    }
    private string _content = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string content
    {
      get { return _content; }
      set { _content = value; }
    }
    /// <summary>
    /// haveAttachment and have_receive_attachment are plain ints, not bools, so values other than 0
    /// and 1 pass through unchanged. The class applies no link between the two.
    /// </summary>
    private int _haveAttachment = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"haveAttachment", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int haveAttachment
    {
      get { return _haveAttachment; }
      set { _haveAttachment = value; }
    }
    /// <summary>
    /// The wire name keeps the underscore spelling given in Name, which matters only for schema
    /// output; the binary format uses tag 5.
    /// </summary>
    private int _have_receive_attachment = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"have_receive_attachment", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int have_receive_attachment
    {
      get { return _have_receive_attachment; }
      set { _have_receive_attachment = value; }
    }
    /// <summary>
    /// itemId, itemNum and itemType are strings rather than ints, so whatever they hold stays as
    /// text and must be parsed by the reader; this class does no conversion.
    /// </summary>
    private string _itemId = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string itemId
    {
      get { return _itemId; }
      set { _itemId = value; }
    }
    private string _itemNum = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"itemNum", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string itemNum
    {
      get { return _itemNum; }
      set { _itemNum = value; }
    }
    private string _itemType = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"itemType", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string itemType
    {
      get { return _itemType; }
      set { _itemType = value; }
    }
    private int _state = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int state
    {
      get { return _state; }
      set { _state = value; }
    }
    /// <summary>
    /// receiveDate is a long varint. A value such as 1000 needs two bytes after its key, and larger
    /// values grow by one byte for every seven bits.
    /// </summary>
    private long _receiveDate = default(long);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"receiveDate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long receiveDate
    {
      get { return _receiveDate; }
      set { _receiveDate = value; }
    }
    private int _senderId = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"senderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int senderId
    {
      get { return _senderId; }
      set { _senderId = value; }
    }
    private string _senderName = "";
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"senderName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string senderName
    {
      get { return _senderName; }
      set { _senderName = value; }
    }
    /// <summary>
    /// type is field 13, the last one. A field numbered 14 or higher would still fit a one-byte
    /// key, but from 16 on keys need two bytes.
    /// </summary>
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Keeps fields whose tags this class does not declare, so a reader built on it can pass them
    /// back out on write instead of losing them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
