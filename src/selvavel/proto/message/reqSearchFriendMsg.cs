/*
 * Declares reqSearchFriendMsg, a protobuf-net contract made of a string uuId (tag 1) and two
 * varint integers, type (tag 2) and functionType (tag 3). An empty uuId and zero integers are
 * skipped when serializing.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"reqSearchFriendMsg")]
  public partial class reqSearchFriendMsg : global::ProtoBuf.IExtensible
  {
    public reqSearchFriendMsg() {}

    /// <summary>
    /// uuId starts as "", so a message read without tag 1 leaves it as "" rather than null.
    /// </summary>
    private string _uuId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uuId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string uuId
    {
      get { return _uuId; }
      set { _uuId = value; }
    }
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Example: uuId "ab", type 0 and functionType 2 encode as 0A 02 61 62 18 02, with no bytes for
    /// type.
    /// </summary>
    private int _functionType = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"functionType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int functionType
    {
      get { return _functionType; }
      set { _functionType = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
