/*
 * Request body carrying one playerid int as protobuf-net tag 1.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqCopterMopupMsg")]
  public partial class ReqCopterMopupMsg : global::ProtoBuf.IExtensible
  {
    public ReqCopterMopupMsg() {}

    private int _playerid = default(int);
    /// <summary>
    /// Only tag 1 matters in the binary encoding; the lowercase Name differs from playerId in the
    /// other messages but does not affect decoding.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerid
    {
      get { return _playerid; }
      set { _playerid = value; }
    }
    /// <summary>
    /// Unknown fields land here during reads.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
