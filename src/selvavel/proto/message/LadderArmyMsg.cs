/*
 * Wraps a single int, armyId, as protobuf field 1. An armyId of 0 is the default, so it is not
 * written and reads back as 0, the same as an absent field.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LadderArmyMsg")]
  public partial class LadderArmyMsg : global::ProtoBuf.IExtensible
  {
    public LadderArmyMsg() {}

    private int _armyId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"armyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int armyId
    {
      get { return _armyId; }
      set { _armyId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Storage for unrecognised fields is allocated only when createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
