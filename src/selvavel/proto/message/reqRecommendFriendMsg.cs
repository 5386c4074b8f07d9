/*
 * Declares reqRecommendFriendMsg, a protobuf-net contract with one optional varint integer,
 * isChange, under tag 1, not written while it is 0.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"reqRecommendFriendMsg")]
  public partial class reqRecommendFriendMsg : global::ProtoBuf.IExtensible
  {
    public reqRecommendFriendMsg() {}

    private int _isChange = default(int);
    /// <summary>
    /// isChange is an int, not a bool, so any int value is accepted. A value of 1 encodes as 08 01,
    /// the same bytes as a protobuf bool true under tag 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"isChange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isChange
    {
      get { return _isChange; }
      set { _isChange = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
