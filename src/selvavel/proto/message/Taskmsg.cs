/*
 * Holds protobuf-net contracts for task records and daily-activity data, with no logic beyond
 * storing values. Scalar ints are written as varints under fixed field numbers, strings and the
 * one nested object as length-delimited fields, and the two lists as repeated fields. A member
 * left at its declared default is not written, so a reader cannot tell an explicit 0 or empty
 * string from an absent field. Every class also keeps unknown fields it read, so they survive a
 * read-then-write.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace selvavel.proto.message {
  /// <summary>
  /// Every member's initial value equals its DefaultValue, so a fresh instance serializes to zero
  /// bytes. For example, playerId = 300 with everything else at default encodes as 0x08 0xAC 0x02:
  /// the field 1 varint tag, then 300 split into two seven-bit groups.
  /// </summary>
  [Serializable, ProtoContract(Name="TaskInfoMsg")]
  public class TaskInfoMsg : IExtensible
  {
    private int _playerId;
    /// <summary>
    /// TwosComplement writes a plain varint, so small positive values cost one or two bytes and any
    /// negative value costs ten.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name="playerId", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private int _taskId;
    [ProtoMember(2, IsRequired = false, Name="taskId", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int taskId
    {
      get { return _taskId; }
      set { _taskId = value; }
    }
    private int _taskType;
    [ProtoMember(3, IsRequired = false, Name="taskType", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int taskType
    {
      get { return _taskType; }
      set { _taskType = value; }
    }
    /// <summary>
    /// Starts as an empty string, so a fresh instance never returns null here. An empty value is
    /// omitted on write and comes back as empty on read.
    /// </summary>
    private string _data = string.Empty;
    [ProtoMember(4, IsRequired = false, Name="data", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string data
    {
      get { return _data; }
      set { _data = value; }
    }
    private int _isComplete;
    /// <summary>
    /// Stored as an int rather than a bool, so any integer, not only 0 and 1, round-trips
    /// unchanged.
    /// </summary>
    [ProtoMember(5, IsRequired = false, Name="isComplete", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isComplete
    {
      get { return _isComplete; }
      set { _isComplete = value; }
    }
    private int _repeatFinish;
    [ProtoMember(6, IsRequired = false, Name="repeatFinish", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int repeatFinish
    {
      get { return _repeatFinish; }
      set { _repeatFinish = value; }
    }
    /// <summary>
    /// Only the number 7 reaches the wire. Renaming the property leaves payloads compatible, but
    /// changing the number does not.
    /// </summary>
    private int _isExsit;
    [ProtoMember(7, IsRequired = false, Name="isExsit", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isExsit
    {
      get { return _isExsit; }
      set { _isExsit = value; }
    }
    /// <summary>
    /// Stores fields read from the stream whose numbers this class does not declare, so they are
    /// written back out when the instance is serialized again.
    /// </summary>
    private IExtension extensionObject;
    /// <summary>
    /// The backing field is passed by ref so the helper can allocate the store lazily. With
    /// createIfMissing false it can return null, so messages without unknown fields allocate
    /// nothing.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Each element is written as its own length-delimited entry tagged with field 1. An empty list
  /// therefore produces an empty payload.
  /// </summary>
  [Serializable, ProtoContract(Name="synPlayerTaskListMsg")]
  public class synPlayerTaskListMsg : IExtensible
  {
    /// <summary>
    /// Readonly with no setter, so deserialization adds into this existing list. Fill it with Add,
    /// and note that reading again into a reused instance appends to the entries already there.
    /// </summary>
    private readonly List<TaskInfoMsg> _taskList = new List<TaskInfoMsg>();
    [ProtoMember(1, Name="taskList", DataFormat = DataFormat.Default)]
    public List<TaskInfoMsg> taskList
    {
      get { return _taskList; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// When noviceProcess is left null, field 3 is skipped on write and read back as null, so
  /// consumers must null-check it.
  /// </summary>
  [Serializable, ProtoContract(Name="ReqTaskAwardMsg")]
  public class ReqTaskAwardMsg : IExtensible
  {
    private int _playerId;
    [ProtoMember(1, IsRequired = false, Name="playerId", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private int _taskId;
    [ProtoMember(2, IsRequired = false, Name="taskId", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int taskId
    {
      get { return _taskId; }
      set { _taskId = value; }
    }
    /// <summary>
    /// Written length-delimited under field 3 with its byte length first, so a reader that does not
    /// know field 3 can skip it whole.
    /// </summary>
    private reqRecordNoviceProcessMsg _noviceProcess = null;
    [ProtoMember(3, IsRequired = false, Name="noviceProcess", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public reqRecordNoviceProcessMsg noviceProcess
    {
      get { return _noviceProcess; }
      set { _noviceProcess = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A result of 0 is omitted like any other default, so the reader sees 0 both when the sender set
  /// 0 and when it set nothing.
  /// </summary>
  [Serializable, ProtoContract(Name="ResTaskAwardMsg")]
  public class ResTaskAwardMsg : IExtensible
  {
    private int _result;
    [ProtoMember(1, IsRequired = false, Name="result", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    private int _taskId;
    [ProtoMember(2, IsRequired = false, Name="taskId", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int taskId
    {
      get { return _taskId; }
      set { _taskId = value; }
    }
    private int _curDailyActive;
    [ProtoMember(3, IsRequired = false, Name="curDailyActive", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int curDailyActive
    {
      get { return _curDailyActive; }
      set { _curDailyActive = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Five ints numbered 2 to 6 and five strings numbered 8 to 12 share the suffixes 1 to 5. Empty
  /// strings are omitted, so a record with only activeValue = 10 encodes in two bytes, 0x08 0x0A.
  /// </summary>
  [Serializable, ProtoContract(Name="resActiveInfoMsg")]
  public class resActiveInfoMsg : IExtensible
  {
    private int _activeValue;
    [ProtoMember(1, IsRequired = false, Name="activeValue", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int activeValue
    {
      get { return _activeValue; }
      set { _activeValue = value; }
    }
    private int _getAward1;
    [ProtoMember(2, IsRequired = false, Name="getAward1", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int getAward1
    {
      get { return _getAward1; }
      set { _getAward1 = value; }
    }
    private int _getAward2;
    [ProtoMember(3, IsRequired = false, Name="getAward2", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int getAward2
    {
      get { return _getAward2; }
      set { _getAward2 = value; }
    }
    private int _getAward3;
    [ProtoMember(4, IsRequired = false, Name="getAward3", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int getAward3
    {
      get { return _getAward3; }
      set { _getAward3 = value; }
    }
    private int _getAward4;
    [ProtoMember(5, IsRequired = false, Name="getAward4", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int getAward4
    {
      get { return _getAward4; }
      set { _getAward4 = value; }
    }
    private int _getAward5;
    [ProtoMember(6, IsRequired = false, Name="getAward5", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int getAward5
    {
      get { return _getAward5; }
      set { _getAward5 = value; }
    }
    private string _DailyActiveScore = string.Empty;
    [ProtoMember(7, IsRequired = false, Name="DailyActiveScore", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string DailyActiveScore
    {
      get { return _DailyActiveScore; }
      set { _DailyActiveScore = value; }
    }
    private string _DailyActiveAward1 = string.Empty;
    [ProtoMember(8, IsRequired = false, Name="DailyActiveAward1", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string DailyActiveAward1
    {
      get { return _DailyActiveAward1; }
      set { _DailyActiveAward1 = value; }
    }
    private string _DailyActiveAward2 = string.Empty;
    [ProtoMember(9, IsRequired = false, Name="DailyActiveAward2", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string DailyActiveAward2
    {
      get { return _DailyActiveAward2; }
      set { _DailyActiveAward2 = value; }
    }
    private string _DailyActiveAward3 = string.Empty;
    [ProtoMember(10, IsRequired = false, Name="DailyActiveAward3", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string DailyActiveAward3
    {
      get { return _DailyActiveAward3; }
      set { _DailyActiveAward3 = value; }
    }
    private string _DailyActiveAward4 = string.Empty;
    [ProtoMember(11, IsRequired = false, Name="DailyActiveAward4", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string DailyActiveAward4
    {
      get { return _DailyActiveAward4; }
      set { _DailyActiveAward4 = value; }
    }
    private string _DailyActiveAward5 = string.Empty;
    /// <summary>
    /// The highest field number in the class. It still needs only a one-byte tag, 0x62 for a
    /// length-delimited field, because fields 1 to 15 fit in one tag byte.
    /// </summary>
    [ProtoMember(12, IsRequired = false, Name="DailyActiveAward5", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string DailyActiveAward5
    {
      get { return _DailyActiveAward5; }
      set { _DailyActiveAward5 = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// This class does no range check on awardIndex. Any int, including 0, negatives or values past
  /// the five suffixed members of resActiveInfoMsg, serializes unchanged.
  /// </summary>
  [Serializable, ProtoContract(Name="reqGetActiveAwardMsg")]
  public class reqGetActiveAwardMsg : IExtensible
  {
    private int _awardIndex;
    [ProtoMember(1, IsRequired = false, Name="awardIndex", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int awardIndex
    {
      get { return _awardIndex; }
      set { _awardIndex = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// At result 0 the whole message encodes to zero bytes.
  /// </summary>
  [Serializable, ProtoContract(Name="resGetActiveAwardMsg")]
  public class resGetActiveAwardMsg : IExtensible
  {
    private int _result;
    [ProtoMember(1, IsRequired = false, Name="result", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// No IsPacked is set, so each element of teamInstance carries its own tag. For example, [5, 7]
  /// with both counters at 0 encodes as 0x18 0x05 0x18 0x07.
  /// </summary>
  [Serializable, ProtoContract(Name="TaskCheckDataMsg")]
  public class TaskCheckDataMsg : IExtensible
  {
    private int _deepExplore;
    [ProtoMember(1, IsRequired = false, Name="deepExplore", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int deepExplore
    {
      get { return _deepExplore; }
      set { _deepExplore = value; }
    }
    private int _deepHeart;
    [ProtoMember(2, IsRequired = false, Name="deepHeart", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int deepHeart
    {
      get { return _deepHeart; }
      set { _deepHeart = value; }
    }
    /// <summary>
    /// Filled in place like the other lists; element order is kept as written and duplicates are
    /// preserved.
    /// </summary>
    private readonly List<int> _teamInstance = new List<int>();
    [ProtoMember(3, Name="teamInstance", DataFormat = DataFormat.TwosComplement)]
    public List<int> teamInstance
    {
      get { return _teamInstance; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
