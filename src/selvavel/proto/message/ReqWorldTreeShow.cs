/*
 * Request contract holding two signed integers, friendId under tag 1 and playerId under tag 2. The
 * tag order is the reverse of ReqWorldTreeOperation, where playerId is tag 1.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqWorldTreeShow")]
  public partial class ReqWorldTreeShow : global::ProtoBuf.IExtensible
  {
    public ReqWorldTreeShow() {}

    private int _friendId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"friendId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int friendId
    {
      get { return _friendId; }
      set { _friendId = value; }
    }
    /// <summary>
    /// Values travel by tag, so swapping these numbers would make peers read each other's ids into
    /// the wrong field.
    /// </summary>
    private int _playerId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
