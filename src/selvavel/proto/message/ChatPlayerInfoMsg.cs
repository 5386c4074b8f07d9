/*
 * Summarises a player for chat display as seven optional protobuf-net fields: three separate hero
 * ids, a fight capacity, and the player's id, name and vip. The heroes are three fixed fields
 * rather than a repeated list, so at most three can be carried. A slot left at zero is simply not
 * written.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatPlayerInfoMsg")]
  public partial class ChatPlayerInfoMsg : global::ProtoBuf.IExtensible
  {
    public ChatPlayerInfoMsg() {}

    private int _heroId1 = default(int);
    /// <summary>
    /// A decoded message with heroId2 absent reads it back as zero, the same as a hero id
    /// explicitly set to zero, so code reading these slots cannot tell the two cases apart.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroId1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int heroId1
    {
      get { return _heroId1; }
      set { _heroId1 = value; }
    }
    private int _heroId2 = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"heroId2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int heroId2
    {
      get { return _heroId2; }
      set { _heroId2 = value; }
    }
    private int _heroId3 = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"heroId3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int heroId3
    {
      get { return _heroId3; }
      set { _heroId3 = value; }
    }
    private int _fightCapacity = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"fightCapacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fightCapacity
    {
      get { return _fightCapacity; }
      set { _fightCapacity = value; }
    }
    private int _playerId = default(int);
    /// <summary>
    /// playerId is field 5 here, whereas ChatInfoMsg and BfHeroInfoMsg put playerId at field 1.
    /// Numbers are per message, so these payloads are not interchangeable.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private string _playerName = "";
    /// <summary>
    /// Field 6 carries the name as UTF-8 text after a length prefix.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string playerName
    {
      get { return _playerName; }
      set { _playerName = value; }
    }
    private int _vip = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
