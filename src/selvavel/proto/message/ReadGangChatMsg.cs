/*
 * Carries a single targetPlayerId as optional protocol buffer field 1.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReadGangChatMsg")]
  public partial class ReadGangChatMsg : global::ProtoBuf.IExtensible
  {
    public ReadGangChatMsg() {}

    /// <summary>
    /// An id of zero equals the default and is not written. An unset id and an id of 0 therefore
    /// decode identically, and this message alone cannot tell them apart.
    /// </summary>
    private int _targetPlayerId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"targetPlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int targetPlayerId
    {
      get { return _targetPlayerId; }
      set { _targetPlayerId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
