/*
 * Response contract with an integer ret and a string openTime, encoded by protobuf-net as varint
 * field 1 and length-delimited UTF-8 field 2.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResArenaNotice")]
  public partial class ResArenaNotice : global::ProtoBuf.IExtensible
  {
    public ResArenaNotice() {}

    private int _ret = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ret
    {
      get { return _ret; }
      set { _ret = value; }
    }
    /// <summary>
    /// Starts as the empty string rather than null, matching the declared default. An empty value
    /// is therefore not written, and a message without tag 2 decodes back to empty.
    /// </summary>
    private string _openTime = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"openTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string openTime
    {
      get { return _openTime; }
      set { _openTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
