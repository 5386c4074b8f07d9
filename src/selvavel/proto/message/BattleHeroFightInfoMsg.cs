/*
 * Describes one hero's state in a battle for protobuf-net: integers x, y, nowHp, baseId, increase
 * and combatPower, a long uId and an optional nested FightInfoMsg. BattleFightPlayerMsg holds a
 * list of these. Like ArmyFightInfoMsg, it carries a FightInfoMsg of its own.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleHeroFightInfoMsg")]
  public partial class BattleHeroFightInfoMsg : global::ProtoBuf.IExtensible
  {
    public BattleHeroFightInfoMsg() {}

    private int _x = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int x
    {
      get { return _x; }
      set { _x = value; }
    }
    private int _y = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int y
    {
      get { return _y; }
      set { _y = value; }
    }
    /// <summary>
    /// A nowHp of 0 is the default and is omitted, so a reader cannot tell a zero value from one
    /// never sent; both come back as 0.
    /// </summary>
    private int _nowHp = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nowHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nowHp
    {
      get { return _nowHp; }
      set { _nowHp = value; }
    }
    /// <summary>
    /// uId here is a long, while BagItemMsg.uId is an int. Values above 2,147,483,647 fit here but
    /// would not fit if copied into that int field.
    /// </summary>
    private long _uId = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"uId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long uId
    {
      get { return _uId; }
      set { _uId = value; }
    }
    private int _baseId = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"baseId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int baseId
    {
      get { return _baseId; }
      set { _baseId = value; }
    }
    /// <summary>
    /// increase is signed. With TwosComplement, a value of -5 is sign-extended to 64 bits and
    /// written as ten varint bytes.
    /// </summary>
    private int _increase = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"increase", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int increase
    {
      get { return _increase; }
      set { _increase = value; }
    }
    private int _combatPower = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"combatPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int combatPower
    {
      get { return _combatPower; }
      set { _combatPower = value; }
    }
    /// <summary>
    /// Null unless set and skipped when null. When present, it is written as a nested message under
    /// tag 8 with key 0x42.
    /// </summary>
    private global::selvavel.proto.message.FightInfoMsg _fightInfo = null;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"fightInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.FightInfoMsg fightInfo
    {
      get { return _fightInfo; }
      set { _fightInfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
