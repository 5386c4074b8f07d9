/*
 * Response contract with five members under tags 1 to 5: integer userId, 64-bit createTime,
 * integers updateNicdName and isPass, and integer result. All are varints written only when
 * nonzero, so an all-zero instance serializes to an empty message.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCreateLoginMsg")]
  public partial class ResCreateLoginMsg : global::ProtoBuf.IExtensible
  {
    public ResCreateLoginMsg() {}

    private int _userId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int userId
    {
      get { return _userId; }
      set { _userId = value; }
    }
    /// <summary>
    /// Declared as long, so values above 2,147,483,647 round-trip unchanged; zero is omitted.
    /// </summary>
    private long _createTime = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"createTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long createTime
    {
      get { return _createTime; }
      set { _createTime = value; }
    }
    private int _updateNicdName = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"updateNicdName", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int updateNicdName
    {
      get { return _updateNicdName; }
      set { _updateNicdName = value; }
    }
    /// <summary>
    /// isPass is an int, not a bool, so the contract carries any integer here; only zero cannot be
    /// told apart from absent.
    /// </summary>
    private int _isPass = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"isPass", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isPass
    {
      get { return _isPass; }
      set { _isPass = value; }
    }
    /// <summary>
    /// result is the last tag, 5. The fields are independent, so a nonzero result can arrive
    /// alongside any or all of the other values at zero.
    /// </summary>
    private int _result = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
