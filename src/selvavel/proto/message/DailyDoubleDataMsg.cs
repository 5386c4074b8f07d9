/*
 * Pairs an integer id with two text fields, openParameter and doubles, in a protobuf-net message.
 * The strings pass through untouched, and any structure inside them is left to the code that reads
 * them.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"DailyDoubleDataMsg")]
  public class DailyDoubleDataMsg : global::ProtoBuf.IExtensible
  {
    public DailyDoubleDataMsg() {}
    
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Starts as string.Empty rather than null, so callers can read it without a null check even
    /// when the field was absent on the wire.
    /// </summary>
    private string _openParameter = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"openParameter", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string openParameter
    {
      get { return _openParameter; }
      set { _openParameter = value; }
    }
    private string _doubles = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"doubles", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string doubles
    {
      get { return _doubles; }
      set { _doubles = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface implementation, so the method can be reached only through an
    /// IExtensible reference, which is how protobuf-net calls it.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
