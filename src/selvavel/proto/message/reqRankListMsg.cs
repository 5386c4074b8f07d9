/*
 * Declares reqRankListMsg, a protobuf-net contract with three optional varint integers: type (tag
 * 1), battlefieldType (tag 2) and factionType (tag 3). Each is omitted while it holds 0.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"reqRankListMsg")]
  public partial class reqRankListMsg : global::ProtoBuf.IExtensible
  {
    public reqRankListMsg() {}

    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// battlefieldType and factionType use tags 2 and 3 here, while resBattleDetailMsg carries
    /// fields of the same names under tags 2 and 5, so the same names do not imply the same wire
    /// positions.
    /// </summary>
    private int _battlefieldType = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"battlefieldType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int battlefieldType
    {
      get { return _battlefieldType; }
      set { _battlefieldType = value; }
    }
    /// <summary>
    /// Example: type = 1, factionType = 2 and battlefieldType left at 0 encode as 08 01 18 02.
    /// </summary>
    private int _factionType = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"factionType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int factionType
    {
      get { return _factionType; }
      set { _factionType = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
