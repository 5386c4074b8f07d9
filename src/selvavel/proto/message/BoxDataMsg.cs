/*
 * Describes one box as a protobuf-net message: id, name, open price and award, plus two text
 * fields for special awards. The integers are sent as varints. Each property only wraps its field
 * without checks, so any value, including a negative price, is accepted and sent as given.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"BoxDataMsg")]
  public class BoxDataMsg : global::ProtoBuf.IExtensible
  {
    public BoxDataMsg() {}
    
    /// <summary>
    /// Because default 0 is declared, protobuf-net skips writing the id when it is 0. The reader
    /// then keeps its own starting 0, so an unset id and a zero id look the same.
    /// </summary>
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private string _name = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// Any int is accepted; with TwosComplement format, a negative openPrice is still encoded, as a
    /// ten-byte varint.
    /// </summary>
    private int _openPrice;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"openPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int openPrice
    {
      get { return _openPrice; }
      set { _openPrice = value; }
    }
    private int _award;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"award", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int award
    {
      get { return _award; }
      set { _award = value; }
    }
    private string _specialAward = string.Empty;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"specialAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string specialAward
    {
      get { return _specialAward; }
      set { _specialAward = value; }
    }
    /// <summary>
    /// Field 6 follows specialAward at 5. New fields must take unused numbers so that older readers
    /// can still decode these.
    /// </summary>
    private string _specialMustAward = string.Empty;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"specialMustAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string specialMustAward
    {
      get { return _specialMustAward; }
      set { _specialMustAward = value; }
    }
    /// <summary>
    /// Unknown-field store; GetExtensionObject below passes it by ref so protobuf-net can create it
    /// the first time it is needed.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
