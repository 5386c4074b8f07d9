/*
 * Sends a list of int32 ids together with one isAgree value, as protobuf fields 1 and 2.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"reqAgreeApplyMsg")]
  public partial class reqAgreeApplyMsg : global::ProtoBuf.IExtensible
  {
    public reqAgreeApplyMsg() {}

    /// <summary>
    /// The list is not packed, so each id is written as its own field 1 varint, and an empty list
    /// writes nothing. Duplicates are kept as given, and the getter-only list is filled by
    /// appending.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _ids = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> ids
    {
      get { return _ids; }
    }
    /// <summary>
    /// isAgree is an int, not a bool, so any int32 value travels. 0 is the default and is omitted.
    /// </summary>
    private int _isAgree = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isAgree", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isAgree
    {
      get { return _isAgree; }
      set { _isAgree = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
