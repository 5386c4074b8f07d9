/*
 * Combines an attack type, a list of DefPlayer entries and one nested OtcSkillAttackMsg as tags 1
 * to 3 of a protobuf-net contract. The nested message and each list entry are encoded as embedded
 * messages, one wire record per entry.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResOtcSkillAttackMsg")]
  public partial class ResOtcSkillAttackMsg : global::ProtoBuf.IExtensible
  {
    public ResOtcSkillAttackMsg() {}

    private int _attackType = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"attackType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int attackType
    {
      get { return _attackType; }
      set { _attackType = value; }
    }
    /// <summary>
    /// The list has no setter. Reading a message adds entries to this same instance, and callers
    /// fill or clear it in place. An empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.DefPlayer> _defList = new global::System.Collections.Generic.List<global::selvavel.proto.message.DefPlayer>();
    [global::ProtoBuf.ProtoMember(2, Name=@"defList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.DefPlayer> defList
    {
      get { return _defList; }
    }
    /// <summary>
    /// Stays null unless it is set or present in the input, so callers must check for null before
    /// reading its members.
    /// </summary>
    private global::selvavel.proto.message.OtcSkillAttackMsg _otcSkillAttack = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"otcSkillAttack", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.OtcSkillAttackMsg otcSkillAttack
    {
      get { return _otcSkillAttack; }
      set { _otcSkillAttack = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
