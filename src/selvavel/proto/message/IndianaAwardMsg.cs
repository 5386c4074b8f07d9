/*
 * Holds three optional ints, indianaId, InNum and InAllNum, as protobuf-net fields 1 to 3.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"IndianaAwardMsg")]
  public partial class IndianaAwardMsg : global::ProtoBuf.IExtensible
  {
    public IndianaAwardMsg() {}

    private int _indianaId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"indianaId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int indianaId
    {
      get { return _indianaId; }
      set { _indianaId = value; }
    }
    private int _InNum = default(int);
    /// <summary>
    /// InNum and InAllNum use the capitalised names in both the property and the Name argument, but
    /// only the numbers 2 and 3 are on the wire. The class does not compare InNum with InAllNum.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"InNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int InNum
    {
      get { return _InNum; }
      set { _InNum = value; }
    }
    private int _InAllNum = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"InAllNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int InAllNum
    {
      get { return _InAllNum; }
      set { _InAllNum = value; }
    }
    /// <summary>
    /// Keeps fields read with numbers other than 1 to 3 and hands them back when protobuf-net asks,
    /// creating the store only if createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
