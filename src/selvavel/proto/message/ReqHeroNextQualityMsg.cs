/*
 * Wire message with a single optional 64-bit varint, herouId, tagged 1.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqHeroNextQualityMsg")]
  public partial class ReqHeroNextQualityMsg : global::ProtoBuf.IExtensible
  {
    public ReqHeroNextQualityMsg() {}

    /// <summary>
    /// Zero matches DefaultValue and is skipped; a negative herouId encodes in ten bytes.
    /// </summary>
    private long _herouId = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"herouId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long herouId
    {
      get { return _herouId; }
      set { _herouId = value; }
    }
    /// <summary>
    /// Created on demand for unknown tags.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
