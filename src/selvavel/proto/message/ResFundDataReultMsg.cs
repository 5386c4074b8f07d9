/*
 * Defines a protobuf-net message holding a repeated int list lss, a string openTime and an int
 * statu, under tags 1 to 3. The list has no setter and is filled in place through its getter when
 * read.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResFundDataReultMsg")]
  public partial class ResFundDataReultMsg : global::ProtoBuf.IExtensible
  {
    public ResFundDataReultMsg() {}

    private readonly global::System.Collections.Generic.List<int> _lss = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// The list is not packed, so each element gets its own key and varint: [1, 2, 3] becomes 08 01
    /// 08 02 08 03. Order and duplicates are kept as written, and an empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"lss", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> lss
    {
      get { return _lss; }
    }
    private string _openTime = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"openTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string openTime
    {
      get { return _openTime; }
      set { _openTime = value; }
    }
    private int _statu = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"statu", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int statu
    {
      get { return _statu; }
      set { _statu = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
