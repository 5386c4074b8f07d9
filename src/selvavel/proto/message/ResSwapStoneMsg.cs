/*
 * Sends a list of ItemMsg entries under protobuf-net field 1, with no other data.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResSwapStoneMsg")]
  public partial class ResSwapStoneMsg : global::ProtoBuf.IExtensible
  {
    public ResSwapStoneMsg() {}

    /// <summary>
    /// Never null and never replaced; each decoded ItemMsg is added at the end, so an empty reply
    /// leaves it empty and a reused instance keeps its old items.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.ItemMsg> _swapStones = new global::System.Collections.Generic.List<global::selvavel.proto.message.ItemMsg>();
    [global::ProtoBuf.ProtoMember(1, Name=@"swapStones", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.ItemMsg> swapStones
    {
      get { return _swapStones; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
