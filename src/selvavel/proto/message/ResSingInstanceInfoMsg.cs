/*
 * Bundles a type code with four lists of SkillInfoMsg, HeroFightInfoMsg, ArmyFightInfoMsg and
 * PositionMsg entries, under protobuf-net field numbers 1 to 5. The lists have no setters and are
 * never null. The serializer appends decoded items to them in wire order and writes each entry as
 * its own length-prefixed record. Nothing in this class links the lists by index, so any pairing
 * between heroList, armyList and posList depends on the code that builds or reads them.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResSingInstanceInfoMsg")]
  public partial class ResSingInstanceInfoMsg : global::ProtoBuf.IExtensible
  {
    public ResSingInstanceInfoMsg() {}

    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Decoding only appends, so reusing one instance for a second message leaves the first
    /// message's entries in place unless the list is cleared first.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.SkillInfoMsg> _otcSkillList = new global::System.Collections.Generic.List<global::selvavel.proto.message.SkillInfoMsg>();
    [global::ProtoBuf.ProtoMember(2, Name=@"otcSkillList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.SkillInfoMsg> otcSkillList
    {
      get { return _otcSkillList; }
    }
    /// <summary>
    /// Each hero entry is a nested message at field 3: the tag byte 0x1A, then its length, then its
    /// bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.HeroFightInfoMsg> _heroList = new global::System.Collections.Generic.List<global::selvavel.proto.message.HeroFightInfoMsg>();
    [global::ProtoBuf.ProtoMember(3, Name=@"heroList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.HeroFightInfoMsg> heroList
    {
      get { return _heroList; }
    }
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.ArmyFightInfoMsg> _armyList = new global::System.Collections.Generic.List<global::selvavel.proto.message.ArmyFightInfoMsg>();
    [global::ProtoBuf.ProtoMember(4, Name=@"armyList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.ArmyFightInfoMsg> armyList
    {
      get { return _armyList; }
    }
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.PositionMsg> _posList = new global::System.Collections.Generic.List<global::selvavel.proto.message.PositionMsg>();
    [global::ProtoBuf.ProtoMember(5, Name=@"posList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.PositionMsg> posList
    {
      get { return _posList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
