/*
 * Gathers one player's side of a battle for protobuf-net: playerId, siteId and three lists of
 * nested messages, SkillInfoMsg, BattleHeroFightInfoMsg and ArmyFightInfoMsg. The hero and army
 * entries each carry their own FightInfoMsg, so one instance can hold a tree of messages that is
 * written and read in a single pass.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleFightPlayerMsg")]
  public partial class BattleFightPlayerMsg : global::ProtoBuf.IExtensible
  {
    public BattleFightPlayerMsg() {}

    private int _playerId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private int _siteId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"siteId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int siteId
    {
      get { return _siteId; }
      set { _siteId = value; }
    }
    /// <summary>
    /// Each list here is readonly and created up front, so it is never null. Elements are written
    /// one per key in list order and read back in the same order, which is how each element's
    /// position survives a round trip.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.SkillInfoMsg> _otcSkillList = new global::System.Collections.Generic.List<global::selvavel.proto.message.SkillInfoMsg>();
    [global::ProtoBuf.ProtoMember(3, Name=@"otcSkillList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.SkillInfoMsg> otcSkillList
    {
      get { return _otcSkillList; }
    }
    /// <summary>
    /// Holds BattleHeroFightInfoMsg elements under tag 4. Each element is a length-delimited record
    /// with key 0x22, and on read each one is appended to this list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.BattleHeroFightInfoMsg> _heroInfoList = new global::System.Collections.Generic.List<global::selvavel.proto.message.BattleHeroFightInfoMsg>();
    [global::ProtoBuf.ProtoMember(4, Name=@"heroInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.BattleHeroFightInfoMsg> heroInfoList
    {
      get { return _heroInfoList; }
    }
    /// <summary>
    /// Elements use the key 0x2A, (5 &lt;&lt; 3) | 2, and each carries its own length prefix. An
    /// ArmyFightInfoMsg with every field at its default still appears as the two bytes 0x2A 0x00.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.ArmyFightInfoMsg> _armyInfoList = new global::System.Collections.Generic.List<global::selvavel.proto.message.ArmyFightInfoMsg>();
    [global::ProtoBuf.ProtoMember(5, Name=@"armyInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.ArmyFightInfoMsg> armyInfoList
    {
      get { return _armyInfoList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
