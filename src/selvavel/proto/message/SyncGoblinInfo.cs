/*
 * Bundles a type code, optional nested shop and boss messages, a repeated reward list and three
 * int32 values, encoded as protobuf fields 1 to 7. The sender decides which parts are filled.
 * Nothing here ties the type value to which nested messages are set, so a reader should check
 * shopInfo and bosInfo for null rather than infer them from type. Zero ints and null messages are
 * omitted on the wire.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SyncGoblinInfo")]
  public partial class SyncGoblinInfo : global::ProtoBuf.IExtensible
  {
    public SyncGoblinInfo() {}

    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private global::selvavel.proto.message.GoblinShopInfoMsg _shopInfo = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"shopInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.GoblinShopInfoMsg shopInfo
    {
      get { return _shopInfo; }
      set { _shopInfo = value; }
    }
    /// <summary>
    /// Field 3 sits between the two nested messages in numbering. The list is getter-only and
    /// filled by appending, and each RewardMsg goes out as its own field 3 entry.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.RewardMsg> _rewardMsg = new global::System.Collections.Generic.List<global::selvavel.proto.message.RewardMsg>();
    [global::ProtoBuf.ProtoMember(3, Name=@"rewardMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.RewardMsg> rewardMsg
    {
      get { return _rewardMsg; }
    }
    /// <summary>
    /// bosInfo (field 4) starts null and stays null when the field is absent from the input.
    /// </summary>
    private global::selvavel.proto.message.GoblinBossInfoMsg _bosInfo = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"bosInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.GoblinBossInfoMsg bosInfo
    {
      get { return _bosInfo; }
      set { _bosInfo = value; }
    }
    private int _attackPlayerId = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"attackPlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int attackPlayerId
    {
      get { return _attackPlayerId; }
      set { _attackPlayerId = value; }
    }
    /// <summary>
    /// kitNum and gold use plain varints, so a negative value costs ten bytes on the wire.
    /// </summary>
    private int _kitNum = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"kitNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int kitNum
    {
      get { return _kitNum; }
      set { _kitNum = value; }
    }
    private int _gold = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gold
    {
      get { return _gold; }
      set { _gold = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
