/*
 * Carries startTime and endTime as long varints (tags 1 and 2) and a repeated int list, itmeIds,
 * under tag 3. The class does not compare the two longs, so an endTime before startTime is
 * accepted.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LotteryInfoMsg")]
  public partial class LotteryInfoMsg : global::ProtoBuf.IExtensible
  {
    public LotteryInfoMsg() {}

    private long _startTime = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long startTime
    {
      get { return _startTime; }
      set { _startTime = value; }
    }
    private long _endTime = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long endTime
    {
      get { return _endTime; }
      set { _endTime = value; }
    }
    /// <summary>
    /// The list is readonly and has no setter. Deserializing appends each element to it, so merging
    /// data into an existing instance adds to the items already there. Without IsPacked, each id is
    /// written with its own tag.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _itmeIds = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"itmeIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> itmeIds
    {
      get { return _itmeIds; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
