/*
 * Defines a protobuf-net message that pairs a repeated list of BfRankInfoMsg entries (field 1)
 * with four optional int fields: battlefieldType, myFactionType and two battle-time counts. The
 * list is created once and has no setter, so protobuf-net fills it by adding to the existing
 * instance, and senders populate it the same way. The ints default to 0 and are left off the wire
 * when they are 0.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"resRankListMsg")]
  public partial class resRankListMsg : global::ProtoBuf.IExtensible
  {
    public resRankListMsg() {}

    /// <summary>
    /// This field is readonly and never null: a message with no field-1 entries leaves it empty,
    /// and each entry that is read is appended in wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.BfRankInfoMsg> _rankInfos = new global::System.Collections.Generic.List<global::selvavel.proto.message.BfRankInfoMsg>();
    [global::ProtoBuf.ProtoMember(1, Name=@"rankInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.BfRankInfoMsg> rankInfos
    {
      get { return _rankInfos; }
    }
    private int _battlefieldType = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"battlefieldType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int battlefieldType
    {
      get { return _battlefieldType; }
      set { _battlefieldType = value; }
    }
    private int _myFactionType = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"myFactionType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int myFactionType
    {
      get { return _myFactionType; }
      set { _myFactionType = value; }
    }
    private int _promotionBattleTimes = default(int);
    /// <summary>
    /// This count is written only when it is non-zero, so a receiver cannot tell a count of 0 from
    /// an absent one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"promotionBattleTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int promotionBattleTimes
    {
      get { return _promotionBattleTimes; }
      set { _promotionBattleTimes = value; }
    }
    private int _finalsBattleTimes = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"finalsBattleTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int finalsBattleTimes
    {
      get { return _finalsBattleTimes; }
      set { _finalsBattleTimes = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
