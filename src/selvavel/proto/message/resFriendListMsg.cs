/*
 * Declares resFriendListMsg, a protobuf-net contract with a repeated FriendInfoMsg list,
 * friendList, under tag 1 and a varint integer totalNum under tag 2.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"resFriendListMsg")]
  public partial class resFriendListMsg : global::ProtoBuf.IExtensible
  {
    public resFriendListMsg() {}

    /// <summary>
    /// Elements are nested, length-prefixed messages that are appended to this list on read; an
    /// empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.FriendInfoMsg> _friendList = new global::System.Collections.Generic.List<global::selvavel.proto.message.FriendInfoMsg>();
    [global::ProtoBuf.ProtoMember(1, Name=@"friendList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.FriendInfoMsg> friendList
    {
      get { return _friendList; }
    }
    /// <summary>
    /// totalNum is carried separately from friendList and is not computed from the list's Count. A
    /// totalNum of 0 is omitted from the output.
    /// </summary>
    private int _totalNum = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"totalNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int totalNum
    {
      get { return _totalNum; }
      set { _totalNum = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
