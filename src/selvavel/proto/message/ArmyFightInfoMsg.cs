/*
 * Pairs a nested FightInfoMsg with integer x and y values for one army entry, serialized by
 * protobuf-net. BattleFightPlayerMsg holds a list of these entries.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArmyFightInfoMsg")]
  public partial class ArmyFightInfoMsg : global::ProtoBuf.IExtensible
  {
    public ArmyFightInfoMsg() {}

    /// <summary>
    /// Stays null unless set. A null fightInfo writes nothing for tag 1, so a reader gets null back
    /// and must check it before use.
    /// </summary>
    private global::selvavel.proto.message.FightInfoMsg _fightInfo = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fightInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.FightInfoMsg fightInfo
    {
      get { return _fightInfo; }
      set { _fightInfo = value; }
    }
    /// <summary>
    /// 0 is the default and is not written, so after a round trip an x of 0 cannot be told apart
    /// from an unset x.
    /// </summary>
    private int _x = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int x
    {
      get { return _x; }
      set { _x = value; }
    }
    private int _y = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int y
    {
      get { return _y; }
      set { _y = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
