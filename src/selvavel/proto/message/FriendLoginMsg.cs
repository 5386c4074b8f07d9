/*
 * Carries a gainNum count and a list of FriendInfoMsg entries in one protobuf message; zero
 * gainNum and an empty list are both omitted on the wire.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FriendLoginMsg")]
  public partial class FriendLoginMsg : global::ProtoBuf.IExtensible
  {
    public FriendLoginMsg() {}

    private int _gainNum = default(int);
    /// <summary>
    /// A varint under key byte 0x08; since zero is never written, a reader cannot tell a zero count
    /// from a missing one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gainNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gainNum
    {
      get { return _gainNum; }
      set { _gainNum = value; }
    }
    /// <summary>
    /// Never null and has no setter; reading adds each length-delimited FriendInfoMsg, key
    /// (2&lt;&lt;3)|2 = 0x12, to the existing list in wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.FriendInfoMsg> _friendList = new global::System.Collections.Generic.List<global::selvavel.proto.message.FriendInfoMsg>();
    [global::ProtoBuf.ProtoMember(2, Name=@"friendList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.FriendInfoMsg> friendList
    {
      get { return _friendList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
