/*
 * Describes one purchasable charge item for protobuf-net: four strings and three ints, numbered 1
 * to 7, all optional. The serializer goes through the public properties and skips any member equal
 * to its DefaultValue. Unrecognised fields are kept in the extension object, so they are
 * re-emitted on the next encode.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChargeInfoMsg")]
  public partial class ChargeInfoMsg : global::ProtoBuf.IExtensible
  {
    public ChargeInfoMsg() {}

    private string _name = "";
    /// <summary>
    /// Field numbers, not property names, identify members on the wire. A property can be renamed
    /// freely, but changing a number or reusing one for a different type breaks decoding for any
    /// peer built from the old schema.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private string _productId = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"productId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string productId
    {
      get { return _productId; }
      set { _productId = value; }
    }
    private int _price = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int price
    {
      get { return _price; }
      set { _price = value; }
    }
    private int _diamond = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int diamond
    {
      get { return _diamond; }
      set { _diamond = value; }
    }
    private string _productPic = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"productPic", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string productPic
    {
      get { return _productPic; }
      set { _productPic = value; }
    }
    private string _productDes = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"productDes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string productDes
    {
      get { return _productDes; }
      set { _productDes = value; }
    }
    private int _id = default(int);
    /// <summary>
    /// id sits at field 7 even though it is declared last. protobuf-net writes members in
    /// field-number order, so a member's position in the class does not change the bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
