/*
 * Returns a broad state snapshot as a protobuf-net message with eleven fields: five int counters
 * (free, count, needCount, one, ten), a 64-bit endTime and five strings (reward, bigRewardLog,
 * smallRewardLog, getReward, ticket). Each property only stores its value; the numbers are not
 * checked and the strings are not parsed here. On read, members missing from the wire keep their
 * starting values: 0 for numbers and an empty string for text.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResTreasureHouseMsg")]
  public class ResTreasureHouseMsg : global::ProtoBuf.IExtensible
  {
    public ResTreasureHouseMsg() {}
    
    private int _free;
    /// <summary>
    /// Numbers 1 to 11 are used without gaps, so a new member must start at 12. Reusing any of
    /// these numbers would make old and new peers decode different meanings.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"free", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int free
    {
      get { return _free; }
      set { _free = value; }
    }
    private string _reward = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string reward
    {
      get { return _reward; }
      set { _reward = value; }
    }
    private int _count;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    private int _needCount;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"needCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int needCount
    {
      get { return _needCount; }
      set { _needCount = value; }
    }
    private long _endTime;
    /// <summary>
    /// Only endTime is 64-bit. It is written as a varint, so small values still take few bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long endTime
    {
      get { return _endTime; }
      set { _endTime = value; }
    }
    private int _one;
    /// <summary>
    /// one and ten are separate int fields, numbered 6 and 7, with the same rules as count: any
    /// value is stored, and 0 is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"one", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int one
    {
      get { return _one; }
      set { _one = value; }
    }
    private int _ten;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"ten", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int ten
    {
      get { return _ten; }
      set { _ten = value; }
    }
    private string _bigRewardLog = string.Empty;
    /// <summary>
    /// Both log fields are whole strings rather than repeated messages, so any list inside them
    /// travels in a format this class does not define.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"bigRewardLog", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string bigRewardLog
    {
      get { return _bigRewardLog; }
      set { _bigRewardLog = value; }
    }
    private string _smallRewardLog = string.Empty;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"smallRewardLog", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string smallRewardLog
    {
      get { return _smallRewardLog; }
      set { _smallRewardLog = value; }
    }
    private string _getReward = string.Empty;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"getReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string getReward
    {
      get { return _getReward; }
      set { _getReward = value; }
    }
    private string _ticket = string.Empty;
    /// <summary>
    /// ticket is field 11 here, field 2 in ResBackpackMsg and field 4 in ResOpenBoxMsg; field
    /// numbers are local to each message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"ticket", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string ticket
    {
      get { return _ticket; }
      set { _ticket = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
