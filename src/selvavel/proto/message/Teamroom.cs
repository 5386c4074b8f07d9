/*
 * Holds protobuf-net contracts for team room traffic: small request records of one or two ints,
 * and responses built from result ints, nested room objects and repeated lists. Because defaults
 * are omitted and a payload carries no type name, several requests are indistinguishable on the
 * wire. ReqTeamRoomEnterMsg, ReqTeamRoomMenberListMsg, ReqTeamRoomJoinMsg and ReqTeamRoomQuitMsg
 * all encode as one varint under field 1. ReqTeamRoomListMsg and ReqTeamRoomMatchMsg share a
 * layout, as do ResTeamRoomCreateMsg and ResTeamRoomJoinMsg, so the message kind must travel
 * outside these bytes. Nested members start null and lists start empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace selvavel.proto.message {
  /// <summary>
  /// playerId = 5 encodes as 0x08 0x05, the same two bytes a roomId of 5 produces in the join, quit
  /// or member-list request.
  /// </summary>
  [Serializable, ProtoContract(Name="ReqTeamRoomEnterMsg")]
  public class ReqTeamRoomEnterMsg : IExtensible
  {
    private int _playerId;
    [ProtoMember(1, IsRequired = false, Name="playerId", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Each nested member left null is skipped on write and read back as null, so a reader must check
  /// num, teamRoomInfo and teamMapInfo before use. The int type field keeps any integer as is.
  /// </summary>
  [Serializable, ProtoContract(Name="ResTeamRoomEnterMsg")]
  public class ResTeamRoomEnterMsg : IExtensible
  {
    private int _type;
    [ProtoMember(1, IsRequired = false, Name="type", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private TeamRoomNumMsg _num = null;
    [ProtoMember(2, IsRequired = false, Name="num", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TeamRoomNumMsg num
    {
      get { return _num; }
      set { _num = value; }
    }
    /// <summary>
    /// Repeated ints under field 3 are not packed, so each element gets tag 0x18: [1, 2] becomes
    /// 0x18 0x01 0x18 0x02. An empty list writes nothing and reads back empty.
    /// </summary>
    private readonly List<int> _mapDiff = new List<int>();
    [ProtoMember(3, Name="mapDiff", DataFormat = DataFormat.TwosComplement)]
    public List<int> mapDiff
    {
      get { return _mapDiff; }
    }
  
    private TeamRoomInfoMsg _teamRoomInfo = null;
    [ProtoMember(4, IsRequired = false, Name="teamRoomInfo", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TeamRoomInfoMsg teamRoomInfo
    {
      get { return _teamRoomInfo; }
      set { _teamRoomInfo = value; }
    }
    private TeamMapInfoMsg _teamMapInfo = null;
    [ProtoMember(5, IsRequired = false, Name="teamMapInfo", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TeamMapInfoMsg teamMapInfo
    {
      get { return _teamMapInfo; }
      set { _teamMapInfo = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// All three ints default to 0 and are omitted at 0, so a mapDiffId or itemUid of 0 looks to the
  /// receiver the same as one never set.
  /// </summary>
  [Serializable, ProtoContract(Name="ReqTeamRoomCreateMsg")]
  public class ReqTeamRoomCreateMsg : IExtensible
  {
    private int _mapTypeId;
    [ProtoMember(1, IsRequired = false, Name="mapTypeId", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mapTypeId
    {
      get { return _mapTypeId; }
      set { _mapTypeId = value; }
    }
    private int _mapDiffId;
    [ProtoMember(2, IsRequired = false, Name="mapDiffId", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mapDiffId
    {
      get { return _mapDiffId; }
      set { _mapDiffId = value; }
    }
    private int _itemUid;
    [ProtoMember(3, IsRequired = false, Name="itemUid", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int itemUid
    {
      get { return _itemUid; }
      set { _itemUid = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The room object sits at field 1 and result at field 2, exactly as in ResTeamRoomJoinMsg, so
  /// equal values give identical bytes. teamRoomInfo stays null when not sent.
  /// </summary>
  [Serializable, ProtoContract(Name="ResTeamRoomCreateMsg")]
  public class ResTeamRoomCreateMsg : IExtensible
  {
    private TeamRoomInfoMsg _teamRoomInfo = null;
    [ProtoMember(1, IsRequired = false, Name="teamRoomInfo", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TeamRoomInfoMsg teamRoomInfo
    {
      get { return _teamRoomInfo; }
      set { _teamRoomInfo = value; }
    }
    private int _result;
    [ProtoMember(2, IsRequired = false, Name="result", DataFormat = DataFormat.TwosComplement)]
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
  /// One int plus a repeated int list, with the same numbers and types as ReqTeamRoomMatchMsg, so
  /// the two encode equal values to the same bytes.
  /// </summary>
  [Serializable, ProtoContract(Name="ReqTeamRoomListMsg")]
  public class ReqTeamRoomListMsg : IExtensible
  {
    private int _mapDiffId;
    [ProtoMember(1, IsRequired = false, Name="mapDiffId", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mapDiffId
    {
      get { return _mapDiffId; }
      set { _mapDiffId = value; }
    }
    /// <summary>
    /// Readonly and filled in place. Order and duplicates are kept as added, and an empty list
    /// sends no field 2.
    /// </summary>
    private readonly List<int> _mapTypeId = new List<int>();
    [ProtoMember(2, Name="mapTypeId", DataFormat = DataFormat.TwosComplement)]
    public List<int> mapTypeId
    {
      get { return _mapTypeId; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Each entry is written as a separate length-delimited field 1 record. Reading into a reused
  /// instance appends to the existing entries.
  /// </summary>
  [Serializable, ProtoContract(Name="ResTeamRoomListMsg")]
  public class ResTeamRoomListMsg : IExtensible
  {
    private readonly List<TeamRoomMsg> _room = new List<TeamRoomMsg>();
    [ProtoMember(1, Name="room", DataFormat = DataFormat.Default)]
    public List<TeamRoomMsg> room
    {
      get { return _room; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Shares its layout with ReqTeamRoomListMsg; mapTypeId is likewise a readonly list filled with
  /// Add.
  /// </summary>
  [Serializable, ProtoContract(Name="ReqTeamRoomMatchMsg")]
  public class ReqTeamRoomMatchMsg : IExtensible
  {
    private int _mapDiffId;
    [ProtoMember(1, IsRequired = false, Name="mapDiffId", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mapDiffId
    {
      get { return _mapDiffId; }
      set { _mapDiffId = value; }
    }
    private readonly List<int> _mapTypeId = new List<int>();
    [ProtoMember(2, Name="mapTypeId", DataFormat = DataFormat.TwosComplement)]
    public List<int> mapTypeId
    {
      get { return _mapTypeId; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One varint under field 1, the same form as the join and quit requests; roomId 0 leaves the
  /// payload empty.
  /// </summary>
  [Serializable, ProtoContract(Name="ReqTeamRoomMenberListMsg")]
  public class ReqTeamRoomMenberListMsg : IExtensible
  {
    private int _roomId;
    [ProtoMember(1, IsRequired = false, Name="roomId", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int roomId
    {
      get { return _roomId; }
      set { _roomId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name="ResTeamRoomMenberListMsg")]
  public class ResTeamRoomMenberListMsg : IExtensible
  {
    /// <summary>
    /// Readonly list of nested records, each its own field 1 entry. Empty on a fresh instance and
    /// when the sender listed none.
    /// </summary>
    private readonly List<TeamMenberMsg> _menber = new List<TeamMenberMsg>();
    [ProtoMember(1, Name="menber", DataFormat = DataFormat.Default)]
    public List<TeamMenberMsg> menber
    {
      get { return _menber; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name="ReqTeamRoomJoinMsg")]
  public class ReqTeamRoomJoinMsg : IExtensible
  {
    private int _roomId;
    [ProtoMember(1, IsRequired = false, Name="roomId", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int roomId
    {
      get { return _roomId; }
      set { _roomId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A reader gets null for room whenever field 1 was not sent, so check it before use rather than
  /// relying on result alone.
  /// </summary>
  [Serializable, ProtoContract(Name="ResTeamRoomJoinMsg")]
  public class ResTeamRoomJoinMsg : IExtensible
  {
    private TeamRoomInfoMsg _room = null;
    [ProtoMember(1, IsRequired = false, Name="room", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TeamRoomInfoMsg room
    {
      get { return _room; }
      set { _room = value; }
    }
    private int _result;
    [ProtoMember(2, IsRequired = false, Name="result", DataFormat = DataFormat.TwosComplement)]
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
  /// The only request here with two ints. For example, roomId = 3 and playerId = 0 encodes as 0x08
  /// 0x03 alone, because the zero playerId is dropped.
  /// </summary>
  [Serializable, ProtoContract(Name="ReqTeamRoomTickMsg")]
  public class ReqTeamRoomTickMsg : IExtensible
  {
    private int _roomId;
    [ProtoMember(1, IsRequired = false, Name="roomId", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int roomId
    {
      get { return _roomId; }
      set { _roomId = value; }
    }
    private int _playerId;
    [ProtoMember(2, IsRequired = false, Name="playerId", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same wire form as the join request: roomId under field 1, nothing at all when it is 0.
  /// </summary>
  [Serializable, ProtoContract(Name="ReqTeamRoomQuitMsg")]
  public class ReqTeamRoomQuitMsg : IExtensible
  {
    private int _roomId;
    [ProtoMember(1, IsRequired = false, Name="roomId", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int roomId
    {
      get { return _roomId; }
      set { _roomId = value; }
    }
    private IExtension extensionObject;
    /// <summary>
    /// Uses the same lazy unknown-field store as the other types, so fields this class does not
    /// declare are kept and written back out.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
