/*
 * Holds a type, an activityId, a getTimes count and a data string as protocol buffer fields 1 to
 * 4. Each is optional, with a zero or empty default that is omitted when written.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerActivityMsg")]
  public partial class PlayerActivityMsg : global::ProtoBuf.IExtensible
  {
    public PlayerActivityMsg() {}

    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _activityId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"activityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int activityId
    {
      get { return _activityId; }
      set { _activityId = value; }
    }
    /// <summary>
    /// getTimes has no lower bound here, so a negative count is accepted and encoded like any other
    /// int.
    /// </summary>
    private int _getTimes = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"getTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int getTimes
    {
      get { return _getTimes; }
      set { _getTimes = value; }
    }
    /// <summary>
    /// data is opaque text to this class and nothing here parses it. Its layout must be agreed
    /// between the code that sets it and the code that reads it.
    /// </summary>
    private string _data = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string data
    {
      get { return _data; }
      set { _data = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
