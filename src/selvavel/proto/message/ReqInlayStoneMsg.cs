/*
 * Wire message with an optional 32-bit varint, uId, at tag 1 and a repeated list of ints, sIds, at
 * tag 2.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqInlayStoneMsg")]
  public partial class ReqInlayStoneMsg : global::ProtoBuf.IExtensible
  {
    public ReqInlayStoneMsg() {}

    private int _uId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int uId
    {
      get { return _uId; }
      set { _uId = value; }
    }
    /// <summary>
    /// Read-only and never null, since it is created with the instance. Decoding appends values to
    /// this existing list. IsPacked is not set, so each element is written with its own 0x10 key,
    /// and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _sIds = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"sIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> sIds
    {
      get { return _sIds; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
