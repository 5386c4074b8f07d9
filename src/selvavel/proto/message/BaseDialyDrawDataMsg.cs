/*
 * Holds one row with an integer id and quality plus four string fields, awards, awardNum,
 * awardType and needValue, serialized by protobuf-net. The award and need values are plain
 * strings, and this class neither splits nor validates their content.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BaseDialyDrawDataMsg")]
  public partial class BaseDialyDrawDataMsg : global::ProtoBuf.IExtensible
  {
    public BaseDialyDrawDataMsg() {}

    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _quality = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int quality
    {
      get { return _quality; }
      set { _quality = value; }
    }
    private string _awards = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string awards
    {
      get { return _awards; }
      set { _awards = value; }
    }
    /// <summary>
    /// This awardNum is a string, while awardNum in BackpackDataMsg is an int, so a value cannot
    /// move between the two without conversion.
    /// </summary>
    private string _awardNum = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"awardNum", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string awardNum
    {
      get { return _awardNum; }
      set { _awardNum = value; }
    }
    private string _awardType = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"awardType", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string awardType
    {
      get { return _awardType; }
      set { _awardType = value; }
    }
    /// <summary>
    /// The empty string is both the starting value and the DefaultValue, so it is never written,
    /// and a missing tag 6 reads back as empty rather than null.
    /// </summary>
    private string _needValue = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"needValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string needValue
    {
      get { return _needValue; }
      set { _needValue = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
