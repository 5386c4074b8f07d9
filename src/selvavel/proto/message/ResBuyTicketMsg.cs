/*
 * Response contract with an integer score under tag 1 and a string ticket under tag 2.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResBuyTicketMsg")]
  public partial class ResBuyTicketMsg : global::ProtoBuf.IExtensible
  {
    public ResBuyTicketMsg() {}

    private int _score = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }
    /// <summary>
    /// The string is written as a length-delimited UTF-8 field with key 0x12. It defaults to empty
    /// rather than null, and an empty value is not sent, so a decoded message without tag 2 leaves
    /// it empty.
    /// </summary>
    private string _ticket = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ticket", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string ticket
    {
      get { return _ticket; }
      set { _ticket = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
