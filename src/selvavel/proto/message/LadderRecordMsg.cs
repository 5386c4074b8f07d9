/*
 * Holds name, result, fightCapacity and headImg as two UTF-8 strings (tags 1 and 4) and two int
 * varints (tags 2 and 3). Every field falls back to "" or 0 when it is absent on the wire.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LadderRecordMsg")]
  public partial class LadderRecordMsg : global::ProtoBuf.IExtensible
  {
    public LadderRecordMsg() {}

    private string _name = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// result is an open int: nothing here limits it to particular values, so any meaning given to
    /// its numbers lives in the code that reads it.
    /// </summary>
    private int _result = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    private int _fightCapacity = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fightCapacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fightCapacity
    {
      get { return _fightCapacity; }
      set { _fightCapacity = value; }
    }
    /// <summary>
    /// Stored as given; this class does no format check on headImg.
    /// </summary>
    private string _headImg = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"headImg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string headImg
    {
      get { return _headImg; }
      set { _headImg = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
