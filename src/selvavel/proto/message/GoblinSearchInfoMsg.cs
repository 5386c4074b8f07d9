/*
 * Carries one optional int, searchLeftTime, as protobuf-net field 1, and keeps any unknown fields
 * in extensionObject.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GoblinSearchInfoMsg")]
  public partial class GoblinSearchInfoMsg : global::ProtoBuf.IExtensible
  {
    public GoblinSearchInfoMsg() {}

    private int _searchLeftTime = default(int);
    /// <summary>
    /// A value of 0 is treated as the default and not written, so an empty message reads back as
    /// searchLeftTime 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"searchLeftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int searchLeftTime
    {
      get { return _searchLeftTime; }
      set { _searchLeftTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
