/*
 * Packs an isOver int and a list of EquipMsg entries into one protobuf message that protobuf-net
 * reads and writes through the numbered ProtoMember tags.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipLoginMsg")]
  public partial class EquipLoginMsg : global::ProtoBuf.IExtensible
  {
    public EquipLoginMsg() {}

    private int _isOver = default(int);
    /// <summary>
    /// Written as a varint under tag 1 only when non-zero, because the DefaultValue attribute lets
    /// protobuf-net skip defaults; an absent field reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"isOver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isOver
    {
      get { return _isOver; }
      set { _isOver = value; }
    }
    /// <summary>
    /// Read-only and created once, so it is never null; reading appends each element to it, and an
    /// empty list writes no bytes at all.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.EquipMsg> _equipList = new global::System.Collections.Generic.List<global::selvavel.proto.message.EquipMsg>();
    [global::ProtoBuf.ProtoMember(2, Name=@"equipList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.EquipMsg> equipList
    {
      get { return _equipList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
