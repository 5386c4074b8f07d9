/*
 * Packs a nested OtcSkillAttackMsg with two lists of 64-bit ids into one protobuf-net message. The
 * sub-message goes under tag 1, and each list element is written as its own repeated entry under
 * tag 2 or 3.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqOtcSkillAttackMsg")]
  public partial class ReqOtcSkillAttackMsg : global::ProtoBuf.IExtensible
  {
    public ReqOtcSkillAttackMsg() {}

    private global::selvavel.proto.message.OtcSkillAttackMsg _otcSkillAttack = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"otcSkillAttack", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.OtcSkillAttackMsg otcSkillAttack
    {
      get { return _otcSkillAttack; }
      set { _otcSkillAttack = value; }
    }
    /// <summary>
    /// The list is readonly with no setter, so protobuf-net fills it by adding to the existing
    /// instance; deserializing into a reused object appends to whatever ids are already there.
    /// </summary>
    private readonly global::System.Collections.Generic.List<long> _defIdList = new global::System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(2, Name=@"defIdList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> defIdList
    {
      get { return _defIdList; }
    }
    /// <summary>
    /// Element order is kept on the wire, and duplicate ids stay as separate entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<long> _moveIdList = new global::System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(3, Name=@"moveIdList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> moveIdList
    {
      get { return _moveIdList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
