/*
 * Match-found reply describing the peer: peerName, combatPower and level scalars, then repeated
 * lists of LadderHeroMsg, LadderArmyMsg and LadderOtcSkillMsg. The scalars default to "" or 0 and
 * are skipped at those values. Each list is pre-allocated, never null, and filled by appending
 * elements in the order they arrive.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResLadderMatchSucceedMsg")]
  public partial class ResLadderMatchSucceedMsg : global::ProtoBuf.IExtensible
  {
    public ResLadderMatchSucceedMsg() {}

    /// <summary>
    /// The empty string is both the default and the omitted value, so an empty peerName and an
    /// unsent one read back identically.
    /// </summary>
    private string _peerName = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"peerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string peerName
    {
      get { return _peerName; }
      set { _peerName = value; }
    }
    private int _combatPower = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"combatPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int combatPower
    {
      get { return _combatPower; }
      set { _combatPower = value; }
    }
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// Despite its name, this list holds LadderHeroMsg objects rather than bare ints, and each
    /// element is a nested message under tag 4.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.LadderHeroMsg> _heroIdList = new global::System.Collections.Generic.List<global::selvavel.proto.message.LadderHeroMsg>();
    [global::ProtoBuf.ProtoMember(4, Name=@"heroIdList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.LadderHeroMsg> heroIdList
    {
      get { return _heroIdList; }
    }
    /// <summary>
    /// Same shape as heroIdList but under tag 5. An empty list is not written at all.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.LadderArmyMsg> _armyIdList = new global::System.Collections.Generic.List<global::selvavel.proto.message.LadderArmyMsg>();
    [global::ProtoBuf.ProtoMember(5, Name=@"armyIdList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.LadderArmyMsg> armyIdList
    {
      get { return _armyIdList; }
    }
    /// <summary>
    /// Elements keep wire order, so index i in this list is the i-th skill entry the sender wrote.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.LadderOtcSkillMsg> _otcSkill = new global::System.Collections.Generic.List<global::selvavel.proto.message.LadderOtcSkillMsg>();
    [global::ProtoBuf.ProtoMember(6, Name=@"otcSkill", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.LadderOtcSkillMsg> otcSkill
    {
      get { return _otcSkill; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
