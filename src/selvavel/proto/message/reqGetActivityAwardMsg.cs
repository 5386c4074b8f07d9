/*
 * Declares reqGetActivityAwardMsg, a protobuf-net contract with a single optional varint integer,
 * activityId, under tag 1, left out of the output while it equals 0.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"reqGetActivityAwardMsg")]
  public partial class reqGetActivityAwardMsg : global::ProtoBuf.IExtensible
  {
    public reqGetActivityAwardMsg() {}

    private int _activityId = default(int);
    /// <summary>
    /// Example: activityId = 1 encodes as the two bytes 08 01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int activityId
    {
      get { return _activityId; }
      set { _activityId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
