/*
 * Stores an id and an award string as protobuf-net fields 1 and 2, and nothing more.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"DailyHalfDataMsg")]
  public class DailyHalfDataMsg : global::ProtoBuf.IExtensible
  {
    public DailyHalfDataMsg() {}
    
    private int _id;
    /// <summary>
    /// If field 1 is absent on read, the id keeps the 0 it starts with.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// award is a string here, unlike the int award in BoxDataMsg, so one cannot be copied into the
    /// other without conversion.
    /// </summary>
    private string _award = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"award", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string award
    {
      get { return _award; }
      set { _award = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
