/*
 * Describes one equipment slot as a protobuf-net contract. It has int32 position, id, strengthenLv
 * and combatPower at tags 1, 2, 3 and 5, and a repeated list of EquipStoneMsg at tag 4. The scalar
 * fields are varint-encoded and skipped while zero.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShowEquipMsg")]
  public partial class ShowEquipMsg : global::ProtoBuf.IExtensible
  {
    public ShowEquipMsg() {}

    /// <summary>
    /// After a round trip, a position of zero cannot be told apart from an absent tag 1.
    /// </summary>
    private int _position = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int position
    {
      get { return _position; }
      set { _position = value; }
    }
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _strengthenLv = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"strengthenLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int strengthenLv
    {
      get { return _strengthenLv; }
      set { _strengthenLv = value; }
    }
    /// <summary>
    /// The list is created once and has no setter, so it is never null. Deserializing appends each
    /// tag-4 element, and an empty list writes nothing at all.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.EquipStoneMsg> _equipStones = new global::System.Collections.Generic.List<global::selvavel.proto.message.EquipStoneMsg>();
    [global::ProtoBuf.ProtoMember(4, Name=@"equipStones", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.EquipStoneMsg> equipStones
    {
      get { return _equipStones; }
    }
    /// <summary>
    /// protobuf-net writes members in tag order rather than declaration order. combatPower at tag 5
    /// therefore comes after the stones on the wire, even though it is declared last.
    /// </summary>
    private int _combatPower = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"combatPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int combatPower
    {
      get { return _combatPower; }
      set { _combatPower = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
