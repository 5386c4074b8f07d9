/*
 * Describes one team's ranking row: five scalar fields plus a repeated list of BfHeroInfoMsg
 * entries under field 6. Scalars are skipped when they equal their DefaultValue. The list is
 * written as one length-prefixed BfHeroInfoMsg per element, in list order.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BfRankInfoMsg")]
  public partial class BfRankInfoMsg : global::ProtoBuf.IExtensible
  {
    public BfRankInfoMsg() {}

    private int _rank = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    private int _factionType = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"factionType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int factionType
    {
      get { return _factionType; }
      set { _factionType = value; }
    }
    private string _teamName = "";
    /// <summary>
    /// Field 3 is length-delimited, so its tag is (3 &lt;&lt; 3) | 2 = 0x1A, followed by the UTF-8
    /// byte count and then the bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"teamName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string teamName
    {
      get { return _teamName; }
      set { _teamName = value; }
    }
    private int _totalPower = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"totalPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int totalPower
    {
      get { return _totalPower; }
      set { _totalPower = value; }
    }
    private int _winNum = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"winNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int winNum
    {
      get { return _winNum; }
      set { _winNum = value; }
    }
    /// <summary>
    /// The list is created once and exposed without a setter, so the serializer fills it by adding
    /// items rather than replacing it. Decoding into an instance that already holds heroes appends
    /// to them, and an empty list writes nothing at all.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.BfHeroInfoMsg> _heroInfos = new global::System.Collections.Generic.List<global::selvavel.proto.message.BfHeroInfoMsg>();
    [global::ProtoBuf.ProtoMember(6, Name=@"heroInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.BfHeroInfoMsg> heroInfos
    {
      get { return _heroInfos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
