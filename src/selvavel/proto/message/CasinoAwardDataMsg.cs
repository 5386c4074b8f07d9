/*
 * Holds one award entry with a string goods field and int price and id fields, numbered 1 to 3. It
 * is a flat protobuf-net contract with no logic, and members left at their defaults stay out of
 * the encoded bytes.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CasinoAwardDataMsg")]
  public partial class CasinoAwardDataMsg : global::ProtoBuf.IExtensible
  {
    public CasinoAwardDataMsg() {}

    private string _goods = "";
    /// <summary>
    /// The text is carried as given; nothing here checks or parses its contents, so any format it
    /// follows is up to the sender and the reader.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goods", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string goods
    {
      get { return _goods; }
      set { _goods = value; }
    }
    private int _price = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int price
    {
      get { return _price; }
      set { _price = value; }
    }
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
