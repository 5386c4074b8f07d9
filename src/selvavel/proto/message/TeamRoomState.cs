/*
 * Lists the nine room states, 0 to 8, that travel as a protobuf enum, from ROOM_STATE_NONE through
 * ROOM_STATE_NOBODY.
 */
namespace selvavel.proto.message
{
  /// <summary>
  /// The wire carries only each numeric Value, so the numbers must stay fixed. ROOM_STATE_NONE is
  /// 0, which is also what an unset field of this type decodes to.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"TeamRoomState")]
  public enum TeamRoomState
  {
    [global::ProtoBuf.ProtoEnum(Name=@"ROOM_STATE_NONE", Value=0)]
    ROOM_STATE_NONE = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"ROOM_STATE_APLLY", Value=1)]
    ROOM_STATE_APLLY = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"ROOM_STATE_READY", Value=2)]
    ROOM_STATE_READY = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"ROOM_STATE_BATTLE", Value=3)]
    ROOM_STATE_BATTLE = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"ROOM_STATE_SETTLE", Value=4)]
    ROOM_STATE_SETTLE = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"ROOM_STATE_NOEXIST", Value=5)]
    ROOM_STATE_NOEXIST = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"ROOM_STATE_NOFIGHTER", Value=6)]
    ROOM_STATE_NOFIGHTER = 6,
    [global::ProtoBuf.ProtoEnum(Name=@"ROOM_STATE_ARMYERROR", Value=7)]
    ROOM_STATE_ARMYERROR = 7,
    [global::ProtoBuf.ProtoEnum(Name=@"ROOM_STATE_NOBODY", Value=8)]
    ROOM_STATE_NOBODY = 8
  }
}
