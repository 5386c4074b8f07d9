/*
 * Defines instanceWho with one protobuf enum member, player_attacker, valued 0.
 */
namespace selvavel.proto.message
{
  [global::ProtoBuf.ProtoContract(Name=@"instanceWho")]
  public enum instanceWho
  {
    [global::ProtoBuf.ProtoEnum(Name=@"player_attacker", Value=0)]
    player_attacker = 0
  }
}
