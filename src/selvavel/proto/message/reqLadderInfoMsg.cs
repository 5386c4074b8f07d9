/*
 * Declares reqLadderInfoMsg, a protobuf-net contract with one optional varint integer,
 * ladderState, under tag 1, omitted from the output while it is 0.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"reqLadderInfoMsg")]
  public partial class reqLadderInfoMsg : global::ProtoBuf.IExtensible
  {
    public reqLadderInfoMsg() {}

    private int _ladderState = default(int);
    /// <summary>
    /// Since a value of 0 is never sent, a receiver sees an absent tag and a sent 0 the same way.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ladderState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ladderState
    {
      get { return _ladderState; }
      set { _ladderState = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
