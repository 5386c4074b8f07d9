/*
 * Describes one arena opponent for protobuf-net: integer lists heroId and powers, a site value, a
 * heroFightPower total, a name, an optional nested ResArenaAccount and an integer result. The two
 * lists are separate repeated fields, and nothing in the class ties their lengths together. Apart
 * from that, every field is an independent wrapper.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArenaEnemyMsg")]
  public partial class ArenaEnemyMsg : global::ProtoBuf.IExtensible
  {
    public ArenaEnemyMsg() {}

    /// <summary>
    /// This is a repeated int without IsPacked, so each element is written with its own key byte
    /// 0x08 followed by its varint. For example, three ids of 5, 7 and 9 take six bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _heroId = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> heroId
    {
      get { return _heroId; }
    }
    private readonly global::System.Collections.Generic.List<int> _powers = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"powers", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> powers
    {
      get { return _powers; }
    }
    private int _site = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"site", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int site
    {
      get { return _site; }
      set { _site = value; }
    }
    private int _heroFightPower = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"heroFightPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int heroFightPower
    {
      get { return _heroFightPower; }
      set { _heroFightPower = value; }
    }
    /// <summary>
    /// Starts as the empty string, which is also the DefaultValue, so an unnamed entry writes
    /// nothing for tag 5 and reads back as empty rather than null.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// Null by default and omitted when null, so a reader must check rewardInfo before using it.
    /// When it is present, it is written as a nested length-delimited message under tag 6.
    /// </summary>
    private global::selvavel.proto.message.ResArenaAccount _rewardInfo = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"rewardInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.ResArenaAccount rewardInfo
    {
      get { return _rewardInfo; }
      set { _rewardInfo = value; }
    }
    private int _result = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
