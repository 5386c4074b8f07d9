/*
 * Declares reqPresentMsg, a protobuf-net contract whose one field is a repeated integer list, ids,
 * under tag 1, with the same wire layout as reqGetPresentMsg.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"reqPresentMsg")]
  public partial class reqPresentMsg : global::ProtoBuf.IExtensible
  {
    public reqPresentMsg() {}

    /// <summary>
    /// Each element is written as its own tag-plus-varint pair, so ids {2, 5} becomes 08 02 08 05.
    /// Deserializing appends to this readonly list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _ids = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> ids
    {
      get { return _ids; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
