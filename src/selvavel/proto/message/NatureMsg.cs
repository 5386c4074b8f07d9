/*
 * Pairs a natureName string (tag 1) with a natureValue int (tag 2). A message with an empty name
 * and a 0 value writes no bytes at all and reads back as exactly that.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NatureMsg")]
  public partial class NatureMsg : global::ProtoBuf.IExtensible
  {
    public NatureMsg() {}

    private string _natureName = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"natureName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string natureName
    {
      get { return _natureName; }
      set { _natureName = value; }
    }
    /// <summary>
    /// A natureValue of 5 encodes as 0x10 (key = 2 &lt;&lt; 3) followed by 0x05.
    /// </summary>
    private int _natureValue = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"natureValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int natureValue
    {
      get { return _natureValue; }
      set { _natureValue = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
