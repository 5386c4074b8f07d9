/*
 * Ladder status reply with group, rank, score, winNum, loseNum, countDown and isOpen as varint
 * ints at tags 1 to 7, then a repeated recordList of LadderRecordMsg at tag 8. Every int defaults
 * to zero and is omitted when zero, so a rank of 0 and an unsent rank look the same to the reader.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResLadderMsg")]
  public partial class ResLadderMsg : global::ProtoBuf.IExtensible
  {
    public ResLadderMsg() {}

    private int _group = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int group
    {
      get { return _group; }
      set { _group = value; }
    }
    private int _rank = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    private int _score = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }
    /// <summary>
    /// winNum and loseNum are separate counters. Any ratio built from them has to guard the case
    /// where both are 0, since 0 wins and 0 losses give 0/0.
    /// </summary>
    private int _winNum = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"winNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int winNum
    {
      get { return _winNum; }
      set { _winNum = value; }
    }
    private int _loseNum = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"loseNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int loseNum
    {
      get { return _loseNum; }
      set { _loseNum = value; }
    }
    /// <summary>
    /// countDown is a plain int carried as sent; the contract attaches no unit to it.
    /// </summary>
    private int _countDown = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"countDown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int countDown
    {
      get { return _countDown; }
      set { _countDown = value; }
    }
    /// <summary>
    /// isOpen is an int, not a bool, so values other than 0 and 1 pass through serialization
    /// unchanged.
    /// </summary>
    private int _isOpen = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"isOpen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isOpen
    {
      get { return _isOpen; }
      set { _isOpen = value; }
    }
    /// <summary>
    /// Read-only and never null. Records are appended in wire order, and deserializing into a
    /// reused instance adds them after any records already present.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.LadderRecordMsg> _recordList = new global::System.Collections.Generic.List<global::selvavel.proto.message.LadderRecordMsg>();
    [global::ProtoBuf.ProtoMember(8, Name=@"recordList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.LadderRecordMsg> recordList
    {
      get { return _recordList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
