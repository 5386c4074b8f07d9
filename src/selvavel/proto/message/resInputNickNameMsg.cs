/*
 * Defines a protobuf-net message with five optional scalar fields numbered 1 to 5: an int result,
 * the nickName string, two longs and an int roleLevel. Every field starts at its DefaultValue, so
 * a field left unset is not written and the receiver sees the default. A result of 0 therefore
 * reads back the same as no result at all.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"resInputNickNameMsg")]
  public partial class resInputNickNameMsg : global::ProtoBuf.IExtensible
  {
    public resInputNickNameMsg() {}

    private int _result = default(int);
    /// <summary>
    /// TwosComplement writes the int as a plain varint, so a negative value takes ten bytes on the
    /// wire, unlike ZigZag encoding.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    private string _nickName = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nickName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nickName
    {
      get { return _nickName; }
      set { _nickName = value; }
    }
    private long _roleCTime = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"roleCTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long roleCTime
    {
      get { return _roleCTime; }
      set { _roleCTime = value; }
    }
    private long _roleId = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private int _roleLevel = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"roleLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int roleLevel
    {
      get { return _roleLevel; }
      set { _roleLevel = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This creates the store for fields the contract does not declare only when asked, so those
    /// fields survive a read and a rewrite; with createIfMissing false it stays null when there are
    /// none.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
