/*
 * Describes one record as protocol buffer fields 1 to 8: two ids, a playerId and nickName, a
 * probability, openTime and log as text, and a num count. Every field is optional, with ints
 * defaulting to zero and strings to an empty string. A field equal to its default is left off the
 * wire, so a reader cannot tell an unset field from one set to the default. Fields this class does
 * not declare are kept in the extension object.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OpenIndianaMsg")]
  public partial class OpenIndianaMsg : global::ProtoBuf.IExtensible
  {
    public OpenIndianaMsg() {}

    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _indianaId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"indianaId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int indianaId
    {
      get { return _indianaId; }
      set { _indianaId = value; }
    }
    private int _playerId = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private string _nickName = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nickName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nickName
    {
      get { return _nickName; }
      set { _nickName = value; }
    }
    /// <summary>
    /// probability is a plain int with no range check here. TwosComplement encoding lets a negative
    /// value round-trip, but it costs ten bytes on the wire.
    /// </summary>
    private int _probability = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"probability", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int probability
    {
      get { return _probability; }
      set { _probability = value; }
    }
    /// <summary>
    /// openTime is carried as free text, and this class does no parsing or format check on it, so
    /// any conversion to a time is up to the caller.
    /// </summary>
    private string _openTime = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"openTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string openTime
    {
      get { return _openTime; }
      set { _openTime = value; }
    }
    private string _log = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"log", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string log
    {
      get { return _log; }
      set { _log = value; }
    }
    private int _num = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
