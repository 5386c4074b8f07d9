/*
 * Declares a protobuf enum whose only member, etid_petrift_monster, is written as varint 1.
 */
namespace selvavel.proto.message
{
  [global::ProtoBuf.ProtoContract(Name=@"GuidId")]
  public enum GuidId
  {
    [global::ProtoBuf.ProtoEnum(Name=@"etid_petrift_monster", Value=1)]
    etid_petrift_monster = 1
  }
}
