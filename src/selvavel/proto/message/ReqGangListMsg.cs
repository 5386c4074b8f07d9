/*
 * Wire message of three optional fields: type and startIndex as varints in fields 1 and 2, and
 * keyWorld as a string in field 3. Each field is dropped from the encoding while it holds its
 * default, so a fresh instance serializes to zero bytes.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqGangListMsg")]
  public partial class ReqGangListMsg : global::ProtoBuf.IExtensible
  {
    public ReqGangListMsg() {}

    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _startIndex = default(int);
    /// <summary>
    /// Tag 2 gives key byte 0x10; changing any tag number here stops peers that use the old
    /// numbering from decoding the field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"startIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int startIndex
    {
      get { return _startIndex; }
      set { _startIndex = value; }
    }
    /// <summary>
    /// The empty-string default means no keyWorld bytes are sent unless a non-empty value is set.
    /// </summary>
    private string _keyWorld = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"keyWorld", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string keyWorld
    {
      get { return _keyWorld; }
      set { _keyWorld = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
