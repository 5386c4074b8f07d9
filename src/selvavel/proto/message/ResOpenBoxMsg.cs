/*
 * Reports an open-box result as a protobuf-net message: a log string, one nested BackpackDataMsg,
 * an end time as a 64-bit integer, a ticket string and a removeId integer.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"ResOpenBoxMsg")]
  public class ResOpenBoxMsg : global::ProtoBuf.IExtensible
  {
    public ResOpenBoxMsg() {}
    
    private string _openBoxLog = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"openBoxLog", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string openBoxLog
    {
      get { return _openBoxLog; }
      set { _openBoxLog = value; }
    }
    /// <summary>
    /// Unlike the string fields, this one starts as null and stays null if field 2 is absent, so
    /// readers must check it before use. A null value is not written.
    /// </summary>
    private global::selvavel.proto.message.BackpackDataMsg _backpack = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"backpack", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public global::selvavel.proto.message.BackpackDataMsg backpack
    {
      get { return _backpack; }
      set { _backpack = value; }
    }
    private long _endTime;
    /// <summary>
    /// A long with TwosComplement format is written as a 64-bit varint; this class does not fix the
    /// unit of endTime.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long endTime
    {
      get { return _endTime; }
      set { _endTime = value; }
    }
    private string _ticket = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ticket", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string ticket
    {
      get { return _ticket; }
      set { _ticket = value; }
    }
    private int _removeId;
    /// <summary>
    /// A removeId of 0 is left out on write and reads back as 0, so 0 cannot be told apart from an
    /// absent removeId.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"removeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int removeId
    {
      get { return _removeId; }
      set { _removeId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
