/*
 * Response contract shaped like ResBuyTicketMsg: an integer score under tag 1 and a string goods
 * under tag 2, serialized by protobuf-net.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCasionChangetMsg")]
  public partial class ResCasionChangetMsg : global::ProtoBuf.IExtensible
  {
    public ResCasionChangetMsg() {}

    private int _score = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }
    /// <summary>
    /// goods is carried as opaque text; this class does not parse or check its content. It starts
    /// as the empty string, which is the default and therefore not written.
    /// </summary>
    private string _goods = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"goods", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string goods
    {
      get { return _goods; }
      set { _goods = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
