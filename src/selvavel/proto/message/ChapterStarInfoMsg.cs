/*
 * Pairs an int chapterId (field 1) with a string starIsReceive (field 2) for protobuf-net. Both
 * are optional and are omitted when left at zero or at the empty string.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChapterStarInfoMsg")]
  public partial class ChapterStarInfoMsg : global::ProtoBuf.IExtensible
  {
    public ChapterStarInfoMsg() {}

    private int _chapterId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chapterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int chapterId
    {
      get { return _chapterId; }
      set { _chapterId = value; }
    }
    private string _starIsReceive = "";
    /// <summary>
    /// Stored and sent as an opaque string, with no splitting or validation of its characters here.
    /// A decoded message without field 2 keeps the initializer's value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"starIsReceive", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string starIsReceive
    {
      get { return _starIsReceive; }
      set { _starIsReceive = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
