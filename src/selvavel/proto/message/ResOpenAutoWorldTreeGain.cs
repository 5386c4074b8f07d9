/*
 * Wraps a single optional integer, autoLeftTime, as tag 1 of a protobuf-net contract.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResOpenAutoWorldTreeGain")]
  public partial class ResOpenAutoWorldTreeGain : global::ProtoBuf.IExtensible
  {
    public ResOpenAutoWorldTreeGain() {}

    /// <summary>
    /// When autoLeftTime is 0 nothing is written, so an instance holding only the default encodes
    /// to zero bytes; unknown tags read from input go to extensionObject.
    /// </summary>
    private int _autoLeftTime = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"autoLeftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int autoLeftTime
    {
      get { return _autoLeftTime; }
      set { _autoLeftTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
