/*
 * Defines battleType with one protobuf enum member, BATTLE_PLAY, valued 1.
 */
namespace selvavel.proto.message
{
  [global::ProtoBuf.ProtoContract(Name=@"battleType")]
  public enum battleType
  {
    [global::ProtoBuf.ProtoEnum(Name=@"BATTLE_PLAY", Value=1)]
    BATTLE_PLAY = 1
  }
}
